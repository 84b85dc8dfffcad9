/*
 * Defines one reward slot: RewardListItemData pairs a reward type constant with its display text,
 * and RewardListItemTemplate activates itself and shows the single child element for that type.
 * Each ShowXElement hides the other three before showing its own, so at most one child is visible.
 */
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// A type code and the text shown for one reward; the codes select the child element in
    /// RewardListItemTemplate.ShowElement.
    /// </summary>
    public sealed class RewardListItemData
    {
        public const sbyte type_coin	= 0;
        public const sbyte type_gold	= 1;
        public const sbyte type_item	= 2;
        public const sbyte  type_exp		= 3;
        public RewardListItemData( sbyte type, string str	 )
        {
            type_   = type;
            str_	= str;
        }
        public sbyte type_ {get;private set;}
        public string str_ {get;private set;}
    }

    [AddComponentMenu("SylaNo/UIElement/RewardListItemTemplate")]
    public sealed class RewardListItemTemplate : UIDataSource
    {
        [System.Serializable][HideInInspector]
        private sealed class ElementBase
        {
            [SerializeField] private GameObject _parent = null;
            [SerializeField] private UILabel _label = null;

            /// <summary>
            /// Activates the parent only when it is inactive, then sets the text.
            /// </summary>
            public void ShowElement( string str	 )
            {
                if (!_parent.activeSelf)
                    _parent.SetActive(true);

                _label.text = str;
            }

            public void HideElement()
            {
                if (_parent.activeSelf)
                    _parent.SetActive(false);
            }
        }

        [SerializeField] private ElementBase _coinElement = null;
        [SerializeField] private ElementBase _goldElement = null;
        [SerializeField] private ElementBase _itemElement = null;
        [SerializeField] private ElementBase _expElement = null;

        private void ShowCoinElement(string str)
        {
            _expElement.HideElement();
            _goldElement.HideElement();
            _itemElement.HideElement();
            _coinElement.ShowElement(str);
        }

        private void ShowGoldElement(string str)
        {
            _expElement.HideElement();
            _itemElement.HideElement();
            _coinElement.HideElement();
            _goldElement.ShowElement(str);	
        }

        private void ShowItemElement(string str)
        {
            _expElement.HideElement();
            _goldElement.HideElement();
            _coinElement.HideElement();
            _itemElement.ShowElement(str);	
        }

        private void ShowExpElement(string str)
        {
            _coinElement.HideElement();
            _goldElement.HideElement();
            _itemElement.HideElement();
            _expElement.ShowElement(str);
        }

        public void HideElement()
        {
            if (this.gameObject.activeSelf)
                this.gameObject.SetActive(false);
        }
        /// <summary>
        /// A type code outside the four constants still activates the slot but leaves the child
        /// elements as they were.
        /// </summary>
        public void ShowElement(RewardListItemData data)
        {
            if (!this.gameObject.activeSelf)
                this.gameObject.SetActive(true);
            switch (data.type_)
            {
                case RewardListItemData.type_coin:
                    ShowCoinElement(data.str_);
                    break;
                case RewardListItemData.type_exp:
                    ShowExpElement(data.str_);
                    break;
                case RewardListItemData.type_gold:
                    ShowGoldElement(data.str_);
                    break;
                case RewardListItemData.type_item:
                    ShowItemElement(data.str_);
                    break;
            }
        }
    }
}
