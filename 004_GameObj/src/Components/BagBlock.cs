/*
 * Wraps one block's guid-keyed item dictionary and reports every change in item count to
 * ItemCountChange. Init reports all existing items, Replace applies a single item update and
 * reports the signed difference, and ApplyBagChange copies the capacity and runs Replace for each
 * listed item.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameObj;

namespace GameObj.Components
{
    public class BagBlock
    {
        BagBlockData blockDataRef;
        /// <summary>
        /// Called with the item, the signed change in count and whether the item's guid was newly
        /// added. It is invoked without a null check, so it must be set before Init or Replace.
        /// </summary>
        public ItemCountChangeHandler ItemCountChange;

        public BagBlock(BagBlockData blockData)
        {
            blockDataRef = blockData;            
        }

        public BagBlockData Data
        {
            get { return blockDataRef; }
        }

        public int Size
        {
            get { return blockDataRef.items_.Count; }
        }

        public void Init()
        {
            // Reports each existing item's full count as a positive change with the added flag
            // off, which builds the owner's totals without marking loaded items as new.
            foreach (var kv in blockDataRef.items_)
            {
                ItemDataBase item = kv.Value;
                ItemCountChange(item, item.count_,false);
            }
        }

        /// <summary>
        /// 根据GUID获取物品
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public ItemDataBase Get(long guid)
        {
            ItemDataBase item = null;
            blockDataRef.items_.TryGetValue(guid, out item);
            return item;
        }

        /// <summary>
        /// 根据物品ID获取第一个同类型物品
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public ItemDataBase GetItem(int classID)
        {
            // Returns whichever matching item the dictionary enumerates first.
            foreach (var kv in blockDataRef.items_)
            {
                if (kv.Value.class_id_ == classID)
                    return kv.Value;
            }
            return null;
        }

        /// <summary>
        /// 替换新物品
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="item"></param>
        public void Replace(long guid, ItemDataBase item)
        {
            int prev = 0;
            int change = 0;

            bool IsAdd = false;

            // The previous count comes from the entry stored under guid, but a stored item goes
            // under item.guid_.
            ItemDataBase itemTmp = Get(guid);

            if (itemTmp != null)
            {
                prev = itemTmp.count_;
            }

            if ((item == null) || (item.count_ == 0))
            {
                blockDataRef.items_.Remove(guid);
                change = 0 - prev;
            }
            else
            {
                if (!blockDataRef.items_.ContainsKey(item.guid_))
                {
                    IsAdd = true;
                }

                blockDataRef.items_[item.guid_] = item;
                // Example: a previous count of 5 and a new count of 3 give -2. Removing a 5-count
                // item gives -5, and inserting a new 4-count item gives 4 with IsAdd set.
                change = item.count_ - prev;
            }

            // A zero change, such as an unchanged count or the removal of an absent guid, is not
            // reported.
            if (change != 0)
            {
                // Removing with a null item passes the removed item to the handler, and the handler
                // reads item fields.
                ItemCountChange(item ?? itemTmp, change,IsAdd);
            }
        }

        public void ApplyBagChange(BagBlockData change)
        {
            // Both capacity fields are overwritten, and each listed item goes through Replace, so
            // a count of 0 or a null item removes that item.
            blockDataRef.capacity_ = change.capacity_;
            blockDataRef.max_capacity_ = change.max_capacity_;

            foreach (var kv in change.items_)
            {
                Replace(kv.Key, kv.Value);
            }            
        }
    }
}
