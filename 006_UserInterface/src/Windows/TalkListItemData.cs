/*
 * Pairs a talk element with the type it is displayed as, for TalkListItem.SetItemData. Both values
 * are set only by the constructor.
 */
using Data;
using GameObj.Configs;
using TalkElementTypes = Data.TalkElementTypes;

namespace UserInterface.Windows
{
    public class TalkListItemData
    {
        public TalkListItemData(TalkElementTypes type, TalkElementBase data)
        {
            _elemType = type;
            _elemBase = data;
        }

        public TalkElementTypes _elemType
        {
            get;
            private set;
        }

        public TalkElementBase _elemBase
        {
            get;
            private set;
        }
    }
}
