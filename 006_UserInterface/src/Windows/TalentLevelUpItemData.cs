/*
 * Pairs a talent item with a selection flag for one row of the talent level-up list; the item is
 * fixed at construction, while the flag can be changed later.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    public class TalentLevelUpItemData
    {
        public TalentLevelUpItemData(ItemDataBase data, bool bol)
        {
            _itemData = data;
            _isSelect = bol;
        }

        public ItemDataBase _itemData { get; private set; }

        public bool _isSelect { get; set; }
    }
}
