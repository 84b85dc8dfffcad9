/*
 * Shows one block of title and text and reports when its table layout has settled. FillData with
 * content shows the element and shows or hides the title and text labels depending on whether each
 * string is empty. It then repositions the UITable on the same GameObject. When the table's
 * onReposition fires, the handler unsubscribes and calls OnRepositionEventHandle. The
 * parameterless FillData only hides the element.
 */
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ContentTextElement")]
    public sealed class ContentTextElement : UIDataSource
    {
        [SerializeField]
        UILabel _titleLable = null;
        [SerializeField]
        UILabel _textLabel = null;
        [HideInInspector]
        public DefaultHandler OnRepositionEventHandle = null;
        private UITable mTable = null;

        private void Awake()
        {
            // The table is looked up on this GameObject once, and OnTableReposition returns early
            // when it is missing.
            mTable = gameObject.GetComponent<UITable>();
        }

        public void FillData()
        {
            HideElement();
        }

        public void FillData(Content data)
        {
            ShowElement();
            if (string.IsNullOrEmpty(data.title_))
            {
                HideTitle();
            }
            else
            {
                ShowTitle(data.title_);
            }

            if (string.IsNullOrEmpty(data.content_))
            {
                HideText();
            }
            else
            {
                ShowText(data.content_);
            }

            // Runs after both labels are updated, so the layout uses their final visibility and
            // text.
            OnTableReposition();
        }

        private void OnTableReposition()
        {
            if (mTable == null)
            {
                return;
            }

            // The subscription is removed in OnTableRepositionComplete, so each FillData call adds
            // one handler that lasts for a single reposition.
            mTable.onReposition += OnTableRepositionComplete;
            mTable.Reposition();
        }

        private void ShowElement()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }

        private void HideElement()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }

        private void HideTitle()
        {
            // Both label fields are optional; a missing label makes its show and hide calls do
            // nothing.
            if (_titleLable == null)
            {
                return;
            }
            if (_titleLable.gameObject.activeSelf)
            {
                _titleLable.gameObject.SetActive(false);
            }
        }

        private void ShowTitle(string str)
        {
            if (_titleLable == null)
            {
                return;
            }
            if (!_titleLable.gameObject.activeSelf)
            {
                _titleLable.gameObject.SetActive(true);
            }
            _titleLable.text = str;
        }

        private void HideText()
        {
            if (_textLabel == null)
            {
                return;
            }
            if (_textLabel.gameObject.activeSelf)
            {
                _textLabel.gameObject.SetActive(false);
            }
        }

        private void ShowText(string str)
        {
            if (_textLabel == null)
            {
                return;
            }
            if (!_textLabel.gameObject.activeSelf)
            {
                _textLabel.gameObject.SetActive(true);
            }

            // The literal token 'Enter', quotes included, becomes a CRLF line break; for example,
            // a'Enter'b shows as a and b on two lines.
            str = str.Replace("'Enter'", "\r\n");
            _textLabel.text = str;
            // The collider is resized after the text changes so it matches the label's new size.
            _textLabel.ResizeCollider();
        }

        void OnTableRepositionComplete()
        {
            mTable.onReposition -= OnTableRepositionComplete;

            if (OnRepositionEventHandle != null)
            {
                OnRepositionEventHandle();
            }
        }
    }

}
