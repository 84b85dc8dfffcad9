/*
 * Caches shop shelves by shelf id and purchase-limit records by item class id. Init must run
 * first: it stores the given purchase map and starts an empty shelf map with update time 0.
 * ApplyShopInfo and UpdatePurchaseTrack merge incoming entries, replacing by key and keeping keys
 * that the update does not mention.
 */
using GameObj;
using GameObj.Configs;
using CoreSystem.Basis;

namespace GameObj.Components
{
    public class ShopComponent
    {
        public ShopComponent()
        {

        }

        public void Init(Map<int, PurchaseLimitData> purchase_info)
        {
            purchase_track_ = purchase_info;
            commodity_map = new Map<sbyte, ShopShelfData>();
            update_time = 0;
        }

        public long GetUpdateTime()
        {
            return update_time;
        }

        public Map<sbyte, ShopShelfData> GetAllCommodity()
        {
            return commodity_map;
        }

        public ShopShelfData GetShelfInfo(sbyte shelf_id)
        {
            ShopShelfData shelf = null;
            commodity_map.TryGetValue(shelf_id, out shelf);
            return shelf;
        }

        /// <summary>
        /// Returns the first commodity of the class on the shelf, or null when the shelf is unknown
        /// or has no match.
        /// </summary>
        public CommodityCommonData GetCommodityInfo(sbyte shelf_id, int class_id)
        {
            ShopShelfData shelf = GetShelfInfo(shelf_id);
            if (shelf != null)
            {
                for (int i = 0; i < shelf.commodity_list_.Count; i++)
                {
                    if (shelf.commodity_list_[i].class_id_ == class_id)
                        return shelf.commodity_list_[i];
                }
            }
            return null;
        }

        public void ApplyShopInfo(Map<sbyte, ShopShelfData> data, long time)
        {
            Map<sbyte, ShopShelfData>.Enumerator iter = data.GetEnumerator();
            while (iter.MoveNext())
            {
                commodity_map[iter.Current.Key] = iter.Current.Value;
            }
            // Set even when data is empty, so an empty refresh still moves the update time.
            update_time = time;
        }

        public Map<int, PurchaseLimitData> GetAllPurchaseTrack()
        {
            return purchase_track_;
        }

        /// <summary>
        /// Scans the keys one by one and returns null when the class has no record.
        /// </summary>
        public PurchaseLimitData GetPurchaseTrack(int class_id)
        {
            Map<int, PurchaseLimitData>.Enumerator iter = purchase_track_.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Key == class_id)
                    return iter.Current.Value;
            }
            return null;
        }

        public void UpdatePurchaseTrack(Map<int, PurchaseLimitData> new_data)
        {
            Map<int, PurchaseLimitData>.Enumerator iter = new_data.GetEnumerator();
            while (iter.MoveNext())
            {
                purchase_track_[iter.Current.Key] = iter.Current.Value;
            }
        }

        private Map<sbyte, ShopShelfData> commodity_map;
        private Map<int, PurchaseLimitData> purchase_track_;
        private long update_time;
    }

}
