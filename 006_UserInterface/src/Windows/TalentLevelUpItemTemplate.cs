/*
 * List row for a talent item that shows its icon, name, level and quality and marks whether it is
 * selected. The owner fills rows with one of the FillTemplateData overloads and subscribes to
 * OnSelectEventHandle. A click on the icon reaches that handler with the bound
 * TalentLevelUpItemData. InitTalentCell must set up the icon before a data row is filled.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Common;
using UserInterface.Data;

namespace UserInterface.Windows
{
    public class TalentLevelUpItemTemplate : UIDataSource
    {
        /// <summary>
        /// Called with the bound data on a click; it may be left null.
        /// </summary>
        public Param1Handler<TalentLevelUpItemData> OnSelectEventHandle;

        [SerializeField]
        GameObject mFullGo = null;
        [SerializeField]
        UILabel mNameLabel = null;
        [SerializeField]
        UISprite mQualitySprite = null;
        [SerializeField]
        UILabel mLevelLabel = null;
        [SerializeField]
        GameObject mSelectTag = null;
        [SerializeField]
        GameObject mUnselectTag = null;
        [SerializeField]
        GameObject mNullGo = null;

        UIGridItem mGridItem = null;

        TalentLevelUpItemData mItemData = null;

        public void FillTemplateData()
        {
            if (!mNullGo.activeSelf)
            {
                mNullGo.SetActive(true);
            }

            if (mFullGo.activeSelf)
            {
                mFullGo.SetActive(false);
            }

            // Clearing the data makes clicks on a placeholder row do nothing.
            mItemData = null;
        }

        public void FillTemplateData(UIWindow win, TalentLevelUpItemData data)
        {
            if (mNullGo.activeSelf)
            {
                mNullGo.SetActive(false);
            }

            mItemData = data;

            mGridItem.SetWindow(win);
            mGridItem.ShowTalentInfo(data._itemData, 0);

            ItemCfgDataHelper itemData = ItemCfgHelper.Instance.Get(data._itemData.class_id_);
            // The level is worked out by TalentCfgHelper from the item data.
            mLevelLabel.text = "等级：" + TalentCfgHelper.Instance.GetLevel(data._itemData).ToString();
            mNameLabel.text = ColorCfgHelper.Instance.GetQualityColor((short)(itemData.data.quality_)) + itemData.data.name_ + "[-]";
            // The sprite name is the fixed prefix followed by the quality number; for example,
            // quality 2 gives "T_UI_Text_32".
            mQualitySprite.spriteName = "T_UI_Text_3" + itemData.data.quality_.ToString();

            // Exactly one of the selected and unselected marks is left active.
            if (data._isSelect)
            {// 选中
                if (!mSelectTag.activeSelf)
                {
                    mSelectTag.SetActive(true);
                }

                if (mUnselectTag.activeSelf)
                {
                    mUnselectTag.SetActive(false);
                }
            }
            else
            {// 未选中
                if (!mUnselectTag.activeSelf)
                {
                    mUnselectTag.SetActive(true);
                }

                if (mSelectTag.activeSelf)
                {
                    mSelectTag.SetActive(false);
                }
            }

            // The filled content is turned on last, after every part has been set.
            if (!mFullGo.activeSelf)
            {
                mFullGo.SetActive(true);
            }
        }

        /// <summary>
        /// 初始化道具图片
        /// </summary>
        /// <param name="gos"></param>
        /// <returns></returns>
        bool InitTalentCell(GameObject[] gos)
        {
            // Centres the first object, takes its UIGridItem, gives it slot 1 and routes its
            // clicks to OnSelect. Returns false for an empty array.
            if (gos.Length > 0)
            {
                gos[0].gameObject.transform.localPosition = Vector3.zero;
                mGridItem = gos[0].gameObject.GetComponent<UIGridItem>();
                mGridItem.Solt = 1;
                mGridItem.onClickEvent += new Param1Handler<int>(this.mGridItem_onClickEvent); 

                if (mGridItem != null)
                    return true;
            }

            return false;
        }

        void mGridItem_onClickEvent(int param)
        {
            OnSelect(null);
        }

        /// <summary>
        /// Passes the bound data to OnSelectEventHandle when the row is filled and a handler is
        /// set.
        /// </summary>
        void OnSelect(UIEventDispatcher sender)
        {
            if (mItemData == null)
                return;

            if (OnSelectEventHandle != null)
            {
                OnSelectEventHandle(mItemData);
            }
        }
    }
}
