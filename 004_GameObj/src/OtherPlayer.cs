/*
 * Represents a player other than the local one: it holds its fighting and assisting servant items
 * and keeps its AI id at -1 when logic components start.
 */
using GameData.DataDefs;
using CoreSystem.Basis;
using GameObj.Assistant;
using GameObj.Configs;
using GameObj.Components;
using System.Collections.Generic;

namespace GameObj
{
    public class OtherPlayer : Player
    {
        public Map<sbyte, ServantItemData> FightServantItems = null;
        Map<sbyte, ServantItemData> assistServantItems = null;
        public List<ServantItemData> OtherAssistServantList = new List<ServantItemData>();
        public OtherPlayer(PlayerInfo data)
            : base(data)
        {
        }

        public Map<sbyte,ServantItemData> AssistServantItems
        {
            get
            {
                return assistServantItems;
            }
            // Each assignment appends the new map's values to OtherAssistServantList without
            // clearing it. The list therefore holds the values of every map assigned so far, in
            // enumeration order.
            set
            {
                assistServantItems = value;
                var infos = assistServantItems.GetEnumerator();
                while (infos.MoveNext())
                {
                    OtherAssistServantList.Add(infos.Current.Value);
                }
            }
        }
        

        protected override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            return true;
        }

        protected override void InitLogicComponents()
        {
            // Set before base.InitLogicComponents so the base setup sees -1 as the AI id.
            creatureData.ai_id_ = -1;
            base.InitLogicComponents();
        }

    }
}
