/*
 * Wraps a ServantBagData and reads and writes it in place through bagDataRef. Lookups by guid are
 * linear scans of items_. The fight slots map a position to a ServantRune that carries a servant
 * guid.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
namespace GameObj.Components
{
    public class ServantBag
    {
        public delegate void ServantChangeHandler(byte pos, ServantItemData item);

        public ServantBagData bagDataRef;

        public ServantBag(ServantBagData bagData)
        {
            bagDataRef = bagData;
        }

        public ServantBagData Data
        {
            get
            {
                return bagDataRef;
            }
        }
        public int Size
        {
            get
            {
                return bagDataRef.items_.Count;
            }
        }
        /// <summary>
        /// Full once the item count reaches capacity_. Add does not check this, so
        /// ServantComponent.Add checks it first.
        /// </summary>
        public bool IsFull
        {
            get
            {
                return bagDataRef.capacity_ <= Size;
            }
        }

        public bool HasFightServant
        {
            get { return bagDataRef.fight_servant_guid_.Count == 0 ? false : true; }
        }
        public Map<sbyte, ServantRune> FightServants
        {
            get { return bagDataRef.fight_servant_guid_; }
        }
        /// <summary>
        /// Returns the bag item only when the guid sits in a fight slot. A slot guid that has no
        /// matching item in items_ gives null.
        /// </summary>
        public ServantItemData GetFightServant(long guid)
        {
            if (bagDataRef.fight_servant_guid_.Count == 0)
            {
                return null;
            }
            else
            {
                Map<sbyte, ServantRune>.Enumerator iter = bagDataRef.fight_servant_guid_.GetEnumerator();
                while (iter.MoveNext())
                {
                    if (iter.Current.Value.guid_ == guid)
                    {
                        return Get(iter.Current.Value.guid_);
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// True if any servant of this class has status 1 or 2.
        /// </summary>
        public bool CheckFate(short classID)
        {
            for (int i = 0; i < bagDataRef.items_.Count; i++)
            {
                if (bagDataRef.items_[i].class_id_ == classID)
                {
                    if (bagDataRef.items_[i].status_ == 1 || bagDataRef.items_[i].status_ == 2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public ServantItemData Get(long guid)
        {
            for (int i = 0; i < bagDataRef.items_.Count; i++)
            {
                if (bagDataRef.items_[i].guid_ == guid)
                { 
                    return bagDataRef.items_[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first item with the guid. An unknown guid leaves the bag unchanged.
        /// </summary>
        public void Remove(long guid)
        {
            for (int i = 0; i < bagDataRef.items_.Count; i++)
            {
                if (bagDataRef.items_[i].guid_ == guid)
                {
                    bagDataRef.items_.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// Appends with no capacity or duplicate check and always returns true.
        /// </summary>
        public bool Add(ServantItemData item)
        {
            DebugHelper.Log("2222222222222");
            bagDataRef.items_.Add(item);
            return true;
        }

    }
}
