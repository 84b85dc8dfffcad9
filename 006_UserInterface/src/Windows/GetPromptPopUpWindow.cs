/*
 * Queues obtained rewards as items and shows them one at a time on pooled prompt templates. The
 * Add methods turn items, currency, servant covenants, and power or energy into ItemDataBase
 * entries appended to dataList. OnUpdate shows the front entry once at least _spaceTime seconds of
 * real time have passed since the last one and a template is free. Reset hides every template and
 * drops anything still queued.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using GameObj;
using GameObj.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using UserInterface.Events;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIPanels/GetPromptPopUpWindow")]
    public class GetPromptPopUpWindow : UserInterface.Basis.UIWindow
    {
        /// <summary>
        /// template存储池
        /// </summary>
        private List<GetPromptTemplate> _Pool = new List<GetPromptTemplate>();
        /// <summary>
        /// 临时变量，用于间隔output子集设置
        /// </summary>
        private float _lastTime = 0f;
        /// <summary>
        /// 间隔时间
        /// </summary>
        [SerializeField]
        private float _spaceTime = 0f;

        /// <summary>
        /// Pending rewards in arrival order; index 0 is shown next.
        /// </summary>
        private List<ItemDataBase> dataList = new List<ItemDataBase>();

        protected override void OnUpdate()
        {
            if (dataList.Count > 0)
            {
                // realtimeSinceStartup ignores Time.timeScale, so the spacing holds while the game
                // is paused. With _spaceTime 0.5 and the last prompt at 10.0, the next one appears
                // on the first update after 10.5.
                if (Time.realtimeSinceStartup - _lastTime > _spaceTime)
                {
                    GetPromptTemplate template = GetFree();
                    // With no free template, the entry stays queued and _lastTime is unchanged, so
                    // the next update tries again.
                    if (template != null)
                    {
                        template.gameObject.SetActive(true);
                        template.FillData(dataList[0]);
                        _lastTime = Time.realtimeSinceStartup;
                        dataList.RemoveAt(0);
                    }
                }
            }

            base.OnUpdate();
        }

        /// <summary>
        /// 设置道具
        /// </summary>
        /// <param name="item"></param>
        public void AddGetItem(ItemDataBase item)
        {
            dataList.Add(item);
        }
        /// <summary>
        /// 添加货币
        /// </summary>
        /// <param name="count"></param>
        /// <param name="moneyType"></param>
        public void AddGetMoney(System.Int64 count, sbyte moneyType)
        {
            int cid = 0;
            // moneyType 1, 0 and 3 map to the gold, silver and soul item ids; any other value
            // leaves cid at 0.
            if (moneyType == 1)
            {
                cid = GlobalConstCfgHelper.Instance.gold_item_id_;
            }
            else if (moneyType == 0)
            {
                cid = GlobalConstCfgHelper.Instance.silver_item_id_;
            }
            else if (moneyType == 3)
            {
                cid = GlobalConstCfgHelper.Instance.soul_item_id_;
            }
            // count is narrowed to int, which in an unchecked context wraps values outside the int
            // range. Only a non-null item from ItemFactory is queued.
            ItemDataBase item = ItemFactory.CreateItem(cid, (int)count, 0);
            if (item != null)
            {
                dataList.Add(item);
            }
            return;
        }
        /// <summary>
        /// 添加契约获取战队
        /// </summary>
        /// <param name="servantID"></param>
        /// <param name="covenantNum"></param>
        public void AddGetCovenant(short servantID, short covenantNum)
        {
            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantID);
            if (attrCfg != null)
            {
                // A covenant is shown as covenantNum of the servant's fragment item. An unknown
                // servant adds nothing.
                ItemDataBase item = ItemFactory.CreateItem(attrCfg.fragment_item_id, covenantNum, 0);
                if (item != null)
                {
                    dataList.Add(item);
                }
            }
            return;
        }
        /// <summary>
        /// 添加体力或者耐力
        /// </summary>
        /// <param name="count"></param>
        /// <param name="type"></param>
        public void AddPowerOrEnergy(int count, sbyte type)
        {
            int ItemClassID = 0;
            // type 0 selects power and 1 selects energy; any other value calls ItemFactory with
            // class id 0.
            if (type == 0)
            {
                ItemClassID = GlobalConstCfgHelper.Instance.power_item_id_;
            }
            else if (type == 1)
            {
                ItemClassID = GlobalConstCfgHelper.Instance.energy_item_id_;
            }
            ItemDataBase item = ItemFactory.CreateItem(ItemClassID, count, 0);
            if (item != null)
            {
                dataList.Add(item);
            }
        }

        public void Reset()
        {
            // Hiding every template makes all of them free for GetFree again.
            for (int i = 0; i < _Pool.Count; ++i)
            {
                _Pool[i].gameObject.SetActive(false);
            }
            dataList.Clear();
        }

        private void InitPool(GameObject[] gos)
        {
            for (int index = 0; index < gos.Length; ++index)
            {
                // The pool keeps each object's GetPromptTemplate in array order, and GetFree scans
                // in that same order.
                GetPromptTemplate template = gos[index].GetComponent<GetPromptTemplate>();
                _Pool.Add(template);
            }
        }

        private GetPromptTemplate GetFree()
        {
            // Returns the first inactive template in the last run of inactive ones, because an
            // active template resets choose. For example, inactive, active, inactive, inactive,
            // active gives index 2. An empty pool, or one where every template is active, returns
            // null.
            int freeIndex = -1;
            bool choose = false;
            if (_Pool.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < _Pool.Count; ++i)
            {
                if (!_Pool[i].gameObject.activeSelf)
                {
                    if(!choose)
                    {
                        freeIndex = i;
                        choose = true;
                    }
                }
                else 
                {
                    choose = false;
                }
            }
            if (freeIndex != -1)
            {
                return _Pool[freeIndex];
            }
            return null;
        }
    }
}
