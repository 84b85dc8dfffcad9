/*
 * Shows one grid cell: an icon loaded through a window, a frame sprite picked by quality, a
 * coloured name and a number label. The cell can hold an item, equipment, a talent, a skill,
 * money, experience or a servant. A window has to be attached before the other Show methods run,
 * either with SetWindow or through the ShowItem and ShowAllItem overloads that call it, because
 * those methods queue icon loads on it and call BeginLoad. Click, press, double-click and drag-end
 * callbacks go to the subscribed handlers with the cell's slot number. This happens only after
 * Solt has set a slot of 0 or more, and only while the mask is hidden.
 */
using UnityEngine;
using System;
using UserInterface.Basis;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/UIGridItem")]
    public class UIGridItem : UIDataSource
    {
        [SerializeField]
        private UILabel num = null;
        [SerializeField]
        private UISprite backGround = null;
        [SerializeField]
        private UITexture icon = null;
        [SerializeField]
        private UILabel itemName = null;
        [SerializeField]
        private UISprite mask = null;
        [SerializeField]
        private UISprite fate = null;
        [SerializeField]
        private UITexture convantTag = null;
        [SerializeField]
        private UISpriteAnimation m_CircleAnim = null; 
        /// <summary>
        /// Slot number passed to the event handlers. -1 means unassigned, and every input callback
        /// returns early until Solt sets a value of 0 or more.
        /// </summary>
        private int solt = -1;
        /// <summary>
        /// Folder prefixes that are joined to a resource name from configuration to form the path
        /// handed to RequestLoad.
        /// </summary>
        private string iconPath = "Textures/UI/Icon/";
        private string headPath = "Textures/UI/Head/";
        /// <summary>
        /// Frame sprite prefix. The code appends quality + 1, so quality 0 gives the sprite ending
        /// in 01 and quality 2 the one ending in 03.
        /// </summary>
        private string framestr = "UI_Common_IconWindow_0";
        private string green_str = "UI_ItemIcon_134";
        private string white_str = "UI_ItemIcon_135";
        private string blue_str = "UI_ItemIcon_136";
        /// <summary>
        /// Window that loads icons for this cell. SetWindow sets it, and every Show method uses it
        /// except ShowMoney and ShowExp, which take a window parameter instead.
        /// </summary>
        private UIWindow win = null;
        /// <summary>
        /// When true, ShowServantInfo keeps whatever the number label already holds instead of
        /// clearing it.
        /// </summary>
        private bool isSoul = false;

        public event Param1Handler<int> onClickEvent;

        public event Param1Handler<int> onDoubleClickEvent;

        public event Param1Handler<int> onPressEvent;

        public event Param1Handler<int> onDragEndEvent;

        public string Num
        {
            set
            {
                num.text = value;
            }
        }

        /// <summary>
        /// Negative values are ignored, so a slot once set cannot be put back to -1 through this
        /// property.
        /// </summary>
        public int Solt
        {
            set
            {
                if (value >= 0)
                {
                    solt = value;
                }
            }
        }

        public UILabel NameLabel
        {
            get
            {
                return itemName;
            }
        }
        void OnClick()
        {
            if (solt < 0)
            {
                return;
            }

            // A visible mask blocks the callback; the slot test above runs first.
            if (onClickEvent != null && !IsMask())
            {
                onClickEvent(solt);
            }

        }

        void OnPress(bool isPressed)
        {
            if (solt < 0)
            {
                return;
            }
            // Handlers get the same call on press and on release, with no flag saying which one
            // happened.
            if (isPressed)
            {
                if (onPressEvent != null && !IsMask())
                {
                    onPressEvent(solt);
                }
            }
            else
            {
                if (onPressEvent != null && !IsMask())
                {
                    onPressEvent(solt);
                }
            }
        }

        void OnDoubleClick()
        {
            if (solt < 0)
            {
                return;
            }
            if (onDoubleClickEvent != null && !IsMask())
            {
                onDoubleClickEvent(solt);
            }
        }
        
        /// <summary>
        /// 拖拽道具，并不拖拽物品
        /// </summary>
        void OnDragEnd()
        {
            if (solt < 0)
            {
                return;
            }
            if (onDragEndEvent != null && !IsMask())
            {
                onDragEndEvent(solt);
            }
        }

        public void SetWindow(UIWindow window)
        {
            win = window;
            // The fate marker is kept only for these five window types and destroyed for any
            // other. A later SetWindow cannot bring it back, so the first window type attached
            // decides.
            if (!(win is BackPackWindow) && !(win is TalentWindow) && !(win is ServantInfoWindow)
                && !(win is AtlasPopUpWindow) && !(win is RankServantInfoWindow)
                )
            {
                CoreUtility.Destroy(this.fate);
            }

			// The circle animation is kept only for these two window types; ShowEffect returns
			// early when the animation field is null.
			if (!(win is SignDayWindow) && !(win is MysteryShopWindow))
            {
                CoreUtility.Destroy(this.m_CircleAnim);
            }
        }


        public void IsTrigger(bool flag)
        {
            // Does nothing when this object has no BoxCollider.
            BoxCollider bc = this.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.enabled = flag;
            }
        }

        /// <summary>
        /// 改变层截
        /// </summary>
        /// <param name="depth"></param>
        public void ChangeDepth(int depth)
        {
            // Adds the offset to the current depths, so repeated calls add up. The mask, fate, tag
            // and animation widgets keep their depth.
            num.depth += depth;
            itemName.depth += depth;
            icon.depth += depth;
            backGround.depth += depth;
        }
        /// <summary>
        /// 名称
        /// </summary>
        /// <param name="flag"></param>
        public void ShowName(bool flag)
        {
            itemName.gameObject.SetActive(flag);
        }
        /// <summary>
        /// 数量
        /// </summary>
        /// <param name="flag"></param>
        public void ShowNum(bool flag)
        {
            num.gameObject.SetActive(flag);
        }
        /// <summary>
        /// 蒙版
        /// </summary>
        /// <param name="flag"></param>
        public void ShowMask(bool flag)
        {
            mask.gameObject.SetActive(flag);
        }

        /// <summary>
        /// 命格标识
        /// </summary>
        /// <param name="flag"></param>
        public void ShowFate(bool flag)
        {
            fate.gameObject.SetActive(flag);
        }

        public void ShowConvantTag(bool flag)
        {
            convantTag.gameObject.SetActive(flag);
        }

        /// <summary>
        /// 展示物品和装备
        /// </summary>
        /// <param name="item"></param>
        /// <param name="icontype"></param>
        public void ShowItemInfo(ItemDataBase item, int icontype = 9)
        {
            string path = "";
            if (item == null)
            {
                // Placeholder: the icon name is UI_Icon_0 followed by icontype, so the default 9
                // gives UI_Icon_09. The frame is the one for quality 0.
                itemName.text ="";
                num.text = "";
                path = iconPath + ("UI_Icon_0" + icontype.ToString());
                backGround.spriteName = framestr + "1";
            }
            else
            {
                ItemCfgDataHelper itemData = ItemCfgHelper.Instance.Get(item.class_id_);
                if (itemData == null)
                {
                    // An unknown class id falls back to the placeholder with the default icontype,
                    // not the one passed in.
                    ShowItemInfo(null);
                    return;
                }
                short quality = 0;
                // Items without equipment data take their quality from configuration and show
                // their count. Equipment takes its quality and enhancement level from its extra
                // attributes and shows the level when it is not zero.
                if (itemData.equipData == null)
                {
                    quality = itemData.data.quality_;
                    // Counts of 0 and 1 are not shown; the number label is cleared instead.
                    if (item.count_ != 0 && item.count_ != 1)
                    {
                        num.text = item.count_.ToString();
                    }
                    else
                    {
                        num.text = "";
                    }
                }
                else
                {
                    quality = (CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipExAttr.EEA_Quality, item));
                    short intensifyLevel = (CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipExAttr.EEA_IntensifyLevel, item));
                    if (intensifyLevel != 0)
                    {
                        num.text = intensifyLevel.ToString();
                    }
                    else
                    {
                        num.text = "";
                    }
                }
                backGround.spriteName = framestr + (quality + 1).ToString();
                // The name is prefixed with the colour markup returned for the quality.
                itemName.text = ColorCfgHelper.Instance.GetQualityColor(quality) + itemData.data.name_;
                // Fragment type 3 uses an image from the head folder instead of the icon folder.
                if (itemData.data.fragment_type == 3)
                {
                    path = headPath + itemData.data.icon_id_;
                }
                else
                {
                    path = iconPath + itemData.data.icon_id_;
                }
            }
            // The load is queued on the window, and BeginLoad then starts it.
            if (path != "")
            {
                path += ".png";
                win.RequestLoad(path, icon);
                win.BeginLoad();
            }
        }
        /// <summary>
        /// 展示技能
        /// </summary>
        /// <param name="skillID"></param>
        /// <param name="level"></param>
        public void ShowSkillInfo(int skillID, short level = 0)
        {
            SkillLearnCfgData skilldata = SkillLearnCfgHelper.Instance.Get(skillID);
            string path = "";
            // A missing skill gets the placeholder frame and icon. Otherwise the level is shown
            // only when it is not zero, and the frame and name colour follow the skill's quality.
            if (skilldata == null)
            {
                num.text = string.Empty;
                itemName.text = string.Empty;
                backGround.spriteName = framestr + "1";
                path = iconPath + "UI_Icon_09";
            }
            else
            {
                if (level != 0)
                {
                    num.text = level.ToString();
                }
                else
                {
                    num.text = string.Empty;
                }
                backGround.spriteName = framestr + (skilldata.quality_ + 1).ToString();
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)skilldata.quality_) + skilldata.name_;
                path = iconPath + skilldata.skill_icon_;
            }
            if (path != "")
            {
                path += ".png";
                win.RequestLoad(path, icon);
                win.BeginLoad();
            }
        }
        /// <summary>
        /// 展示天赋
        /// </summary>
        /// <param name="talentData"></param>
        /// <param name="pos"></param>
        public void ShowTalentInfo(ItemDataBase talentData, sbyte pos = 0)
        {
            string path = "";
            if (talentData == null)
            {
                num.text = "";
                itemName.text = "";
                backGround.spriteName = framestr + "1";
                // With no talent, pos 0 gives the general placeholder and pos 1 to 4 each give
                // their own empty icon. Any other pos leaves path empty, so no load is requested
                // and the icon keeps its previous texture.
                switch (pos)
                {
                    case 0:
                        path = iconPath + "UI_Icon_09";
                        break;
                    case 1:
                        path = iconPath + "UI_CreatureInfo_Tian";
                        break;
                    case 2:
                        path = iconPath + "UI_CreatureInfo_Di";
                        break;
                    case 3:
                        path = iconPath + "UI_CreatureInfo_Xuan";
                        break;
                    case 4:
                        path = iconPath + "UI_CreatureInfo_Huang";
                        break;
                }
            }
            else
            {
                TalentCfgData talentdata = TalentCfgHelper.Instance.Get(talentData.class_id_);
                if (talentdata == null)
                {
                    // An unknown talent class falls back to the pos-0 placeholder.
                    ShowTalentInfo(null);
                    return;
                }
                backGround.spriteName = framestr + (talentdata.quality_ + 1).ToString();
                // The number label always shows the level from TalentCfgHelper, including 0.
                num.text = TalentCfgHelper.Instance.GetLevel(talentData).ToString();
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)talentdata.quality_) + talentdata.name_;
                path = iconPath + talentdata.icon;
            }
            if (path != "")
            {
                path += ".png";
                win.RequestLoad(path, icon);
                win.BeginLoad();
            }
        }


        public void ShowMoney(UIWindow win, long count, sbyte moneyType)
        {
            int itemid = 0;
            // Any type other than GOLD is treated as silver. This method loads through the window
            // passed in, not the field set by SetWindow, and it does nothing when the currency
            // item is missing from configuration.
            if (moneyType == (sbyte)PackType.GOLD)
            {
                itemid = GlobalConstCfgHelper.Instance.gold_item_id_;
            }
            else
            {
                itemid = GlobalConstCfgHelper.Instance.silver_item_id_;
            }
            ItemCfgDataHelper item = ItemCfgHelper.Instance.Get(itemid);
            if (item != null)
            {
                // Amounts above 10000 show in units of 10000, truncated: 25999 gives 2W. Smaller
                // amounts show as they are.
                if (count > 10000)
                {
                    num.text = (count / 10000).ToString() + "W";
                }
                else
                {
                    num.text = count.ToString();
                }
                itemName.text = item.data.name_;
                win.RequestLoad(iconPath + item.data.icon_id_ + ".png", icon);
                win.BeginLoad();
            }
        }

        public void ShowExp(UIWindow win, long count, int expType)
        {
            num.text = count.ToString();
            win.RequestLoad(iconPath + "UI_Window_EXP.png", icon);
            win.BeginLoad();
            // expType 0 uses the first name label; any other value uses the second.
            if (expType == 0)
            {
                itemName.text = "经验";
            }
            else
            {
                itemName.text = "副将经验";
            }
        }

        /// <summary>
        /// 显示不同的名将品质的头像和框
        /// </summary>
        /// <param name="_val"></param>
        public void ShowServantColor(ServantQualities _val)
        {
            num.text = "";
            itemName.text = "";
            // White, green and blue map to frames 1, 2 and 3 with their matching icons; any other
            // quality gets frame 1 and the placeholder icon.
            if(_val == ServantQualities.WHITE)
            {
                backGround.spriteName = framestr + "1";
                win.RequestLoad(iconPath + white_str + ".png", icon);
            }
            else if (_val == ServantQualities.GREEN)
            {
                backGround.spriteName = framestr + "2";
                win.RequestLoad(iconPath + green_str + ".png", icon);
            }
            else if (_val == ServantQualities.BLUE)
            {
                backGround.spriteName = framestr + "3";
                win.RequestLoad(iconPath + blue_str + ".png", icon);
            }
            else
            {
                backGround.spriteName = framestr + "1";
                win.RequestLoad(iconPath + "UI_Icon_09.png", icon);
            }
            win.BeginLoad();
        }

        public void ShowServantInfo(ServantItemData servantData, int type = 0)
        {


            // With no servant the placeholder is shown. Otherwise the frame, the coloured name and
            // the head image come from the servant's attribute and head configuration.
            if (servantData == null)
            {
                num.text = "";
                itemName.text = "";
                win.RequestLoad(iconPath + "UI_Icon_09.png", icon);
                backGround.spriteName = framestr + "1";
            }
            else
            {

                ServantAttrCfg servantInfo = ServantCfgHelper.Instance.GetAttrCfg(servantData.class_id_);
                backGround.spriteName = framestr + (servantInfo.quality_ + 1).ToString();
                // The number is cleared unless SetSoul(true) was called, which lets a caller keep
                // a value written through SetNum or Num.
                if (!isSoul)
                {
                  
                     num.text= "";
                }
              
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)servantInfo.quality_) + servantInfo.name_;
                string headfilth = HeadResCfgHelper.Instance.Get(servantInfo.icon_id_);
                // An empty head name falls back to the placeholder icon.
                if (headfilth != string.Empty)
                {
                    win.RequestLoad(headPath + headfilth, icon);
                }
                else
                {
                    win.RequestLoad(iconPath + "UI_Icon_09.png", icon);
                }
                // Showing a servant always hides the mask, so the input callbacks work again.
                this.mask.gameObject.SetActive(false);
            }
            win.BeginLoad();
        }

        /// <summary>
        /// 展示物品带数量 放在这里只是为了实现UIGridData接口
        /// </summary>
        /// <param name="win"></param>
        /// <param name="classId"></param>
        /// <param name="param"></param>
        public void ShowItem(UIWindow win, int classId, params object[] param)
        {
            // The window is attached first, so the fate and animation rules of SetWindow apply on
            // each call.
            SetWindow(win);

            ItemCfgDataHelper commonData = ItemCfgHelper.Instance.Get(classId);
            if (commonData == null)
            {
                DebugHelper.Log("Set UIGridItem Data Error ! classID : " + classId);
                return;
            }
            ItemDataBase itemData = null;
            // Type 1 is equipment built from the class id and a quality in param[0]. Type 0 is a
            // plain item whose count comes from param[0] when given and is 0 otherwise, which
            // ShowItemInfo leaves blank. Type 2 is a talent at the level in param[0]. Other types
            // draw nothing.
            if (commonData.data.item_type_ == 1)
            {
                sbyte quality = Convert.ToSByte(param[0]);
                itemData = GameObj.Assistant.ItemFactory.CreateEquip(classId, quality);
                ShowItemInfo(itemData);
            }
            else if (commonData.data.item_type_ == 0)
            {
                int count = 0;
                if (param != null && param.Length > 0)
                {
                    count = Convert.ToInt32(param[0]);
                }
                itemData = GameObj.Assistant.ItemFactory.CreateItem(classId, count, commonData.data.quality_);
                ShowItemInfo(itemData);
            }
            else if (commonData.data.item_type_ == 2)
            {
                short level = Convert.ToInt16(param[0]);
                itemData = TalentCfgHelper.Instance.CreateTalentItemData(classId, level);
                ShowTalentInfo(itemData);
            }
        }

        /// <summary>
        /// 展示物品
        /// </summary>
        /// <param name="win"></param>
        /// <param name="itemData"></param>
        /// <param name="param"></param>
        public void ShowItem(UIWindow win, ItemDataBase itemData, params object[] param)
        {
            SetWindow(win);

            // Uses the given item data as it is: types 0 and 1 both go to ShowItemInfo, and type 2
            // goes to ShowTalentInfo.
            ItemCfgDataHelper commonData = ItemCfgHelper.Instance.Get(itemData.class_id_);
            if (commonData == null)
            {
                DebugHelper.Log("Set UIGridItem Data Error ! classID : " + itemData.class_id_);
                return;
            }

            if (commonData.data.item_type_ == 1)
            {
                ShowItemInfo(itemData);
            }
            else if (commonData.data.item_type_ == 0)
            {
                ShowItemInfo(itemData);
            }
            else if (commonData.data.item_type_ == 2)
            {
                ShowTalentInfo(itemData);
            }
        }

        /// <summary>
        /// 展示物品
        /// </summary>
        /// <param name="win"></param>
        /// <param name="classId"></param>
        /// <param name="param"></param>
        public void ShowAllItem(UIWindow win, int classId, params object[] param)
        {
            SetWindow(win);

            ItemCfgDataHelper commonData = ItemCfgHelper.Instance.Get(classId);
            if (commonData == null)
            {
                DebugHelper.Log("Set UIGridItem Data Error ! classID : " + classId);
                return;
            }
            ItemDataBase itemData = null;
            if (commonData.data.item_type_ == 1)
            {
                sbyte quality = Convert.ToSByte(param[0]);
                itemData = GameObj.Assistant.ItemFactory.CreateEquip(classId, quality);
                ShowItemInfo(itemData);
            }
            else if (commonData.data.item_type_ == 0)
            {
                // Unlike ShowItem, this reads a plain item's count from param[1]. Callers
                // therefore put the quality or level in param[0] and the count in param[1], for
                // example (win, id, 0, 5) for five of an item.
                int count = Convert.ToInt32(param[1]);
                itemData = GameObj.Assistant.ItemFactory.CreateItem(classId, count, commonData.data.quality_);
                ShowItemInfo(itemData);
            }
            else if (commonData.data.item_type_ == 2)
            {
                short level = Convert.ToInt16(param[0]);
                itemData = TalentCfgHelper.Instance.CreateTalentItemData(classId, level);
                ShowTalentInfo(itemData);
            }
        }




        /// <summary>
        /// 展示物品，只改变边框和底色
        /// </summary>
        /// <param name="tempType"></param>
        public void OnlyShowFrameColor(int tempType)
        {
            // 1 shows the green frame and icon and 3 the white ones. 2 only makes the background
            // visible with its current sprite, and any other value hides the background.
            if (tempType == 1)
            {
                backGround.spriteName = framestr + "2";
                backGround.gameObject.SetActive(true);
                win.RequestLoad(iconPath + green_str + ".png", icon);
                win.BeginLoad();
            }
            else if (tempType == 2)
            {
                backGround.gameObject.SetActive(true);
            }
            else if (tempType == 3)
            {
                backGround.spriteName = framestr + "1";
                backGround.gameObject.SetActive(true);
                win.RequestLoad(iconPath + white_str + ".png", icon);
                win.BeginLoad();
            }
            else
            {
                backGround.gameObject.SetActive(false);
            }
        }
        public bool IsUsed()
        {
            // A cell counts as filled when its name label is not empty. The placeholder paths
            // clear the name, so those cells read as unused.
            return itemName.text != "";
        }

        private bool IsMask()
        {
            // Checks activeSelf, so a mask that is hidden only because a parent is inactive still
            // blocks the callbacks.
            if (mask.gameObject.activeSelf)
            {
                return true;
            }
            return false;
        }

        public void SetNum(int _val, bool isW = false)
        {
            // Without isW the value gets an X in front, for example X25. With isW it shows tens of
            // thousands with one truncated decimal: 25999 becomes 2.5999, so h is 2, y is 5 and
            // the text is 2.5W.
            if (!isW)
                num.text = "X" + _val;
            else
            {
                double val = _val / 10000.0;
                int h = (int)val;
                int y = (int)((val - h) * 10);
                num.text = h + "." + y + "W";
            }


        }

        public void SetSoul(bool _val)
        {
            isSoul = _val;
        }

        public void SetBackground(string backgroundName)
        {
            backGround.spriteName = backgroundName;
        }

        /// <summary>
        /// 显示特效
        /// </summary>
        /// <param name="bol"></param>
        public void ShowEffect(bool bol)
        {
            if(m_CircleAnim == null)
            {
                return;
            }
            // Turning the effect on restarts the animation only when it was hidden, so repeated
            // calls do not restart it; turning it off only hides it.
            if (bol == true)
            {
                if(m_CircleAnim.gameObject.activeSelf == false)
                {
                    m_CircleAnim.gameObject.SetActive(true);
                    m_CircleAnim.ResetToBeginning();
                }
            }
            else
            {
                if(m_CircleAnim.gameObject.activeSelf == true)
                {
                    m_CircleAnim.gameObject.SetActive(false);
                }
                
            }
        }
        
        
    }
}
