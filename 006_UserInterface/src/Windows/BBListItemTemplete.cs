/*
 * Draws one row of the notice list: the notice's tag name, an optional tag icon, and a selected or
 * default colour state. BulletinBoardWindow binds rows with notice data through FillData, blanks
 * rows past the end of its list with the parameterless FillData, toggles highlighting through
 * ChangeSelect and reads a row's notice back with GetData.
 */
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
      [AddComponentMenu("SylaNo/UIElement/BBListItemTemplete")]
    public sealed class BBListItemTemplete : UIDataSource
    {
        [SerializeField]
        GameObject iconNode = null;
        [SerializeField]
        UITexture icon = null;
        [SerializeField]
        UIWidget selectWidget = null;
        [SerializeField]
        UILabel _nameLabel = null;
        [SerializeField]
        Color nameDefaultColor = Color.white;
        [SerializeField]
        Color nameSelectColor = Color.black;
        [SerializeField]
        UISprite _background = null;
        [SerializeField]
        Color bgDefaultColor = Color.white;
        [SerializeField]
        Color bgSelectColor = Color.black;

        private bool isSelect = false;
        private NoticeInfoHelper curData = null;

        /// <summary>
        /// Rows are reused by the list, so this reactivates the row and replaces any earlier
        /// notice.
        /// </summary>
        public void FillData(UIWindow win, NoticeInfoHelper data, bool select)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            curData = data;
            _nameLabel.text = data.defData.tag_name_;
            // An empty icon path hides the icon node; otherwise the icon is requested into the
            // texture and loading is started.
            if (string.IsNullOrEmpty(data.defData.tag_icon_))
            {
                if (iconNode.activeSelf)
                {
                    iconNode.SetActive(false);
                }
            }
            else
            {
                if (!iconNode.activeSelf)
                {
                    iconNode.SetActive(true);
                }
                win.RequestLoad(data.defData.tag_icon_, icon);
                win.BeginLoad();
            }
            ChangeSelect(select);
        }

        /// <summary>
        /// Used for list slots with no notice: it hides the row and clears its data, so GetData
        /// then returns null.
        /// </summary>
        public void FillData()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
            curData = null;
            ChangeSelect(false);
        }

        public void ChangeSelect(bool bol)
        {
            // Repeat calls with the same state do nothing. Because isSelect starts false, a first
            // call with false leaves the colours and the select widget as they were set in the
            // scene.
            if (isSelect==bol)
            {
                return;
            }
            isSelect = bol;
            if (isSelect)
            {
                _nameLabel.color = nameSelectColor;
                _background.color = bgSelectColor;
                if (!selectWidget.gameObject.activeSelf)
                {
                    selectWidget.gameObject.SetActive(true);
                }
            }
            else
            {
                _nameLabel.color = nameDefaultColor;
                _background.color = bgDefaultColor;
                if (selectWidget.gameObject.activeSelf)
                {
                    selectWidget.gameObject.SetActive(false);
                }
            }
        }

        public NoticeInfoHelper GetData()
        {
            return curData;
        }
    }
}
