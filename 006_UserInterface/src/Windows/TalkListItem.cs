/*
 * Shows one line of a talk list: the text of a button, task or task-string element, plus an
 * underscore line sized to that text. SetItemData stores the item, fills the label through the
 * overload for its element type, and then rebuilds the underline. Awake registers the click
 * handler and records the line label's initial printed width as the width of one underscore. A
 * click runs the element's events.
 */
using Data;
using UnityEngine;

using CoreSystem;
using GameObj;
using GameObj.Configs;
using GameData;
using UserInterface.Events;
using UserInterface.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using TalkElementTypes = Data.TalkElementTypes;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/TalkListItem")]
    public class TalkListItem : UIDataSource
    {
        [SerializeField]
        private UILabel _textLabel = null;
        [SerializeField]
        private UILabel _lineLabel = null;
        private float m_defLineWidth = 0;

        public TalkListItemData _itemData { get; private set; }
        /// <summary>
        /// Set only for the two task element types; a button element leaves any earlier value in
        /// place.
        /// </summary>
        public short _taskID { get; set; }

        public void SetItemData(TalkListItemData data)
        {
            this._itemData = data;
            switch (data._elemType)
            {
                case TalkElementTypes.BUTTON:
                    SetItemStr(data._elemBase as TalkElementBtn);
                    break;
                case TalkElementTypes.TASK:
                    SetItemStr(data._elemBase as TalkElementTaskItem);
                    break;
                case TalkElementTypes.TASK_STRING:
                    SetItemStr(data._elemBase as TalkElementTask);
                    break;
                default:
                    // An unknown element type only logs a warning and keeps the label text from
                    // any earlier fill, but the underline is still rebuilt.
                    CoreSystem.Assistant.DebugHelper.LogWarning("TaskInfoComponent 中解析到 不在使用中的 TalkElementTypes ： " + data._elemType);
                    break;
            }
            UpdateLineLabel();
        }

        private void Awake()
        {
            UIEventListener.Get(gameObject).onClick += OnClicked;
            if(_lineLabel != null)
            {
                // The line label's width before any fill is taken as the width of one underscore.
                m_defLineWidth = _lineLabel.printedSize.x;
            }
        }

        private void OnClicked(GameObject go)
        {
            EventParams obj = new EventParams();
            // A new, empty EventParams is passed to the element's events on every click.
            _itemData._elemBase.events.Execute(obj);
        }

        private void SetItemStr(TalkElementTaskItem taskItemElem)
        {
            TaskDataHelper helper = TaskCfgHelper.Instance.Get(taskItemElem.taskID);

            // An unknown task id logs an exception and leaves both the text and _taskID unchanged.
            if (helper == null)
            {
                CoreSystem.Assistant.DebugHelper.LogException(new System.Exception("TalkListItem 任务配置TaskID 错误" + taskItemElem.taskID));
                return;
            }

            _taskID = taskItemElem.taskID;
            _textLabel.text = helper.data.name_;
        }

        private void SetItemStr(TalkElementTask taskElem)
        {
            _taskID = taskElem.taskID;
            _textLabel.text = taskElem.text;
        }

        private void SetItemStr(TalkElementBtn btnElem)
        {
            _textLabel.text = btnElem.text;
        }

        private void UpdateLineLabel()
        {
            // Counts the underscores needed to span the text: a text width of 260 with a unit
            // width of 100 gives RoundToInt(2.6) = 3.
            int cnt = Mathf.RoundToInt((_textLabel.printedSize.x / m_defLineWidth));
            string lineStr = "";
            for (int i = 0; i < cnt; i++)
            {
                lineStr += "_";
            }
            _lineLabel.text = lineStr;
        }
    }
}
