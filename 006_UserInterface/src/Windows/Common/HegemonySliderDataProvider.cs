/*
 * Shows one of four panels in a list item, chosen by the item's index, and fills in that panel's
 * data. BindData first hides every panel and container. For index 0 to 3 it turns on one panel. It
 * then finds that panel by checking which one is active, calls Init and then FlushData on its
 * template component, and shows the container that goes with it. Any other index leaves the item
 * blank. Items whose GameObject is inactive are not touched.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Controls;
using UserInterface.Windows.Popup;
using GameObj;
using GameObj.Configs;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameCommon;

namespace UserInterface.Windows.Common
{
    class HegemonySliderDataProvider : UIListViewItem
    {
        /// <summary>
        /// Each of these four panels is switched on for a single index: shuai_yin for 0, xiao_chang
        /// for 1, jun_ji_yin for 2 and shu_yuan for 3.
        /// </summary>
        public GameObject jun_ji_yin = null;
        public GameObject shuai_yin = null;
        public GameObject shu_yuan = null;
        public GameObject xiao_chang = null;
        public UILabel item_name = null;
        /// <summary>
        /// Each container is shown only after its panel's template has been refreshed in BindData.
        /// </summary>
        public GameObject shuai_yin_container = null;
        public GameObject xiao_chang_container = null;
        public GameObject dian_tang_container = null;
        public GameObject shu_yuan_container = null;
        
        
        /// <summary>
        /// Left empty, because all setup happens in BindData each time the item is bound.
        /// </summary>
        public override void Initialize(UIListView listView, GameObject go)
        {
            
        }
        
        public override bool BindData(GameObject go, int index)
        {
            // An inactive item is skipped, so it keeps whatever panels it had from its last bind.
            if(go.activeSelf)
            {
                // Everything is hidden first so that a reused item does not keep the panel or
                // container from the index it was bound to before.
                shuai_yin.gameObject.SetActive(false);
                xiao_chang.gameObject.SetActive(false);
                jun_ji_yin.gameObject.SetActive(false);
                shu_yuan.gameObject.SetActive(false);
                shuai_yin_container.gameObject.SetActive(false);
                xiao_chang_container.gameObject.SetActive(false);
                dian_tang_container.gameObject.SetActive(false);
                shu_yuan_container.gameObject.SetActive(false);
                // For example, index 1 leaves only xiao_chang active, so the second branch below
                // runs and shows xiao_chang_container.
                switch (index)
                {
                    case 0:
                        {
                            shuai_yin.gameObject.SetActive(true);
                            xiao_chang.gameObject.SetActive(false);
                            jun_ji_yin.gameObject.SetActive(false);
                            shu_yuan.gameObject.SetActive(false);
                            break;
                        }
                    case 1:
                        {
                            shuai_yin.gameObject.SetActive(false);
                            xiao_chang.gameObject.SetActive(true);
                            jun_ji_yin.gameObject.SetActive(false);
                            shu_yuan.gameObject.SetActive(false);
                            break;
                        }
                    case 2:
                        {
                            shuai_yin.gameObject.SetActive(false);
                            xiao_chang.gameObject.SetActive(false);
                            jun_ji_yin.gameObject.SetActive(true);
                            shu_yuan.gameObject.SetActive(false);
                            break;
                        }
                    case 3:
                        {
                            shuai_yin.gameObject.SetActive(false);
                            xiao_chang.gameObject.SetActive(false);
                            jun_ji_yin.gameObject.SetActive(false);
                            shu_yuan.gameObject.SetActive(true);
                            break;
                        }
                    // An index outside 0 to 3 leaves all four panels hidden, so none of the
                    // branches below runs and no template is refreshed.
                    default:
                        break;
                }
                // The branch is picked by which panel is now active. Init is always called before
                // FlushData on the same component.
                if (shuai_yin.activeSelf)
                {
                    shuai_yin.GetComponent<HegemonyShuaiYinTemplate>().Init();
                    shuai_yin.GetComponent<HegemonyShuaiYinTemplate>().FlushData();
                    shuai_yin_container.SetActive(true);
                }
                else if(xiao_chang.activeSelf)
                {
                    xiao_chang.GetComponent<HegemonyXiaoChangTemplate>().Init();
                    xiao_chang.GetComponent<HegemonyXiaoChangTemplate>().FlushData();
                    xiao_chang_container.SetActive(true);
                }
                else if(jun_ji_yin.activeSelf)
                {
                    jun_ji_yin.GetComponent<HegemonyXiaoChangTemplate>().Init();
                    jun_ji_yin.GetComponent<HegemonyXiaoChangTemplate>().FlushData();
                    dian_tang_container.SetActive(true);
                }
                else if(shu_yuan.activeSelf)
                {
                    shu_yuan.GetComponent<HegemonyXiaoChangTemplate>().Init();
                    shu_yuan.GetComponent<HegemonyXiaoChangTemplate>().FlushData();
                    shu_yuan_container.SetActive(true);
                }
            }
            // Returns true whether or not anything was bound.
            return true;
        }
    }
}
