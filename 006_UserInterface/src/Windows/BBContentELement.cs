/*
 * Lays out a notice's body inside an optional scroll view. It resets the scroll, loads or hides a
 * title texture and then fills the text control with the notice contents. The steps are chained by
 * callbacks: the title's completion starts the text fill, the text control's reposition event
 * triggers the table reposition, and the table's reposition event sets the text control's x
 * position. Each handler removes itself when it runs.
 */
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    public class BBContentELement : UIDataSource
    {
        [HideInInspector]
        [System.Serializable]
        private sealed class TitleElement
        {
            [SerializeField]
            public UITexture _titleTexture = null;

            public void FillData(UIWindow win, string iconPath, DefaultEventHandler dataComplete)
            {
                // With no icon path the texture is hidden and dataComplete runs at once, so the
                // text is still filled.
                if (string.IsNullOrEmpty(iconPath))
                {
                    if (_titleTexture.gameObject.activeSelf)
                    {
                        _titleTexture.gameObject.SetActive(false);
                    }
                    dataComplete();
                }
                else
                {
                    // Loading goes through the owning window, and BeginLoad starts it after the
                    // request. The callback runs dataComplete whether or not a Texture came back.
                    win.RequestLoad(iconPath, (int)UIAssetType.UITEXTURE, (args) =>
                    {
                        var texture = args.source as Texture;
                        if (texture != null)
                        {
                            if (!_titleTexture.gameObject.activeSelf)
                            {
                                _titleTexture.gameObject.SetActive(true);
                            }
                            _titleTexture.mainTexture = texture;
                        }
                        else
                        {
                            // When the loaded asset is not a Texture, the texture is cleared but
                            // its active state is left as it was.
                            _titleTexture.mainTexture = null;
                        }
                        dataComplete();
                    });
                    win.BeginLoad();
                }
            }
        }

        [SerializeField]
        TitleElement titleElement = null;
        [SerializeField]
        ContentTextControl textControlElement = null;

        [SerializeField]
        private UITable mTable = null;
        /// <summary>
        /// Taken from the same GameObject in Awake; it may be absent, so FillData checks for null.
        /// </summary>
        private UIScrollView mScrollView = null;

        private void Awake()
        {
            mScrollView = gameObject.GetComponent<UIScrollView>();
        }

        public virtual void FillData(UIWindow win, NoticeInfoHelper data)
        {
            if (mScrollView != null)
            {
                // A drag amount of zero on both axes moves the view back to its origin before the
                // new content is laid out.
                mScrollView.SetDragAmount(0,0,false);
            }
            titleElement.FillData(win, data.defData.content_.title_icon_, () =>
            {
                // Subscribing before the fill call means the handler is already in place even if
                // the control raises its event during FillData.
                textControlElement.OnRepositionEventHandle += OnTextControlRepositionComplete;
                textControlElement.FillData(data.defData.content_.contents_);
            });
        }

        void OnTextControlRepositionComplete()
        {
            textControlElement.OnRepositionEventHandle -= OnTextControlRepositionComplete;

            mTable.onReposition += OnRepositionComplete;
            mTable.Reposition();
        }

        void OnRepositionComplete()
        {
            mTable.onReposition -= OnRepositionComplete;

            // After the table has placed its children, the text control's x is set to 10, while y
            // and z keep the values the table gave them.
            textControlElement.gameObject.transform.localPosition = new Vector3(10,
                textControlElement.gameObject.transform.localPosition.y,
                textControlElement.gameObject.transform.localPosition.z);
        }
    }
}
