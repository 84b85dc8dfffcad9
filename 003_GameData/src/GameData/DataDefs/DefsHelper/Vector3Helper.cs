/*
 * Groups conversion and factory helpers for game data. Coodinate3DHelper scales vectors to integer
 * coordinates in hundredths and back, and returns a shared static instance from From and Sub.
 * ItemDataBaseHelper and ServantItemDataHelper build new records whose guid is the current tick
 * plus a per-class counter that grows by 100 on each call. ServantInfoHelper copies servant stats
 * into a ServantInfo, or builds a ServantItemData from guard data plus level-based bonuses.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using UnityEngine;

namespace GameData.DataDefs.DefsHelper
{
	public class Coodinate3DHelper
	{
		/// <summary>
		/// Shared result of From and Sub. Each call overwrites it, so copy the values before the
		/// next call.
		/// </summary>
		static Coodinate3D result = new Coodinate3D();

		public static void Set(Coodinate3D dest, Vector3 rVal)
		{
			dest.x_ = (int)(rVal.x * 100.0f);
			dest.y_ = (int)(rVal.y * 100.0f);
			dest.z_ = (int)(rVal.z * 100.0f);
		}

		public static Coodinate3D From(Vector3 rVal)
		{
			result.x_ = (int)(rVal.x * 100.0f);
			result.y_ = (int)(rVal.y * 100.0f);
			result.z_ = (int)(rVal.z * 100.0f);
			return result;
		}

		public static Coodinate3D Sub(Coodinate3D lVal, Coodinate3D rVal)
		{
			result.x_ = lVal.x_ - rVal.x_;
			result.y_ = lVal.y_ - rVal.y_;
			result.z_ = lVal.z_ - rVal.z_;
			return result;
		}

		/// <summary>
		/// Drops y and maps z to the 2D y, matching the axis choice in Coodinate2DHelper.
		/// </summary>
		public static Vector2 GetVector2(Coodinate3D val)
		{
			Vector2 result = default(Vector2); 
			result.x = (float)val.x_ / 100.0f;
			result.y = (float)val.z_ / 100.0f;
			return result;
		}
		
		public static Vector3 GetVector3(Coodinate3D val)
		{
			Vector3 result = default(Vector3);
			result.x = (float)val.x_ / 100.0f;
			result.y = (float)val.y_ / 100.0f;
			result.z = (float)val.z_ / 100.0f;
			return result;
		}


	}

    public class ItemDataBaseHelper
    {
        /// <summary>
        /// Grows by 100 per Create, so on one tick T successive items get T, then T+100, then
        /// T+200.
        /// </summary>
        static Int64 index = 0;
        public static ItemDataBase Create(Int32 classID ,Int32 count ,List<ItemAttrChangeInfo> attrs,List<ItemExtraAttrChangeInfo> rate_attrs)
        {
            ItemDataBase item = new ItemDataBase();
            item.guid_ = GameCommon.Timer.Ticker.GetTick() + index;
            item.class_id_ = classID;
            item.count_ = count;
            // Null lists become empty ones, so none of the four attribute lists is null on return.
            if(attrs == null) attrs = new List<ItemAttrChangeInfo>();
            if (rate_attrs == null) rate_attrs = new List<ItemExtraAttrChangeInfo>();
            item.attrs_ = attrs;
            item.rate_attrs_ = rate_attrs;
            item.enhanced_attrs_ = new List<ItemAttrChangeInfo>();
            item.extra_attrs_ = new List<ItemExtraAttrChangeInfo>();
            index += 100;
            return item;
        }
    }

    public class ServantInfoHelper
    {
        public static void FromServantData(ServantInfo dest, ServantItemData data, sbyte job)
        {
            dest.equips_ = data.equips_;
            dest.class_id_ = data.class_id_;
            dest.level_ = data.level_;
            dest.hp_ = data.hp_;
            dest.atk_ = data.atk_;
            dest.def_ = data.def_;
            dest.hit_ = data.hit_; 
            dest.gradation_ = data.gradation_;
			dest.grade_ = data.grade_;
            // max_hp_ starts equal to the current hp_.
            dest.max_hp_ = data.hp_;
            dest.learned_skills_ = data.learned_skills_;
            dest.learned_talents_ = data.talents_.learned_talents_;
            dest.job_ = job;
            // job_type_ mirrors job_.
            dest.job_type_ = dest.job_;
        }

        public static ServantItemData ToServantItemData(ServantGuardData data, BuildProduceData level_data)
        {
            ServantItemData ret = new ServantItemData();

			int value = 0;
            // A missing attribute counts as 0, so the result is just the level bonus.
            if (!data.attr_.TryGetValue((sbyte)BaseAttrType.ATK, out value))
            {
                value = 0;
            }
			// Narrowed to Int16, so 100 from attr_ plus a bonus of 20 gives 120. A sum above 32767
			// wraps in the default unchecked context.
			ret.atk_ = (Int16)(value + (Int16)level_data.servant_adv_attr_[(sbyte)BaseAttrType.ATK]);
            if (!data.attr_.TryGetValue((sbyte)BaseAttrType.DEF, out value))
            {
                value = 0;
            }
            ret.def_ = (Int16)(value + (Int16)level_data.servant_adv_attr_[(sbyte)BaseAttrType.DEF]);
            if (!data.attr_.TryGetValue((sbyte)BaseAttrType.HP, out value))
            {
                value = 0;
            }
            // HP stays 32-bit; only ATK and DEF are narrowed.
            ret.hp_ = (Int32)(value + level_data.servant_adv_attr_[(sbyte)BaseAttrType.HP]);
            ret.talents_ = data.talents_;
            ret.learned_skills_ = data.learned_skills_;
            ret.class_id_ = data.classid_;
            ret.guid_ = data.guid_;
            return ret;
        }
    }

    public class ServantItemDataHelper
    {
        /// <summary>
        /// Kept apart from the item helper's counter and also advanced by 100 per call.
        /// </summary>
        static Int32 index = 0;
        public static ServantItemData Create(Int16 classID)
        {
            ServantItemData item = new ServantItemData();
            item.guid_ = GameCommon.Timer.Ticker.GetTick() + index;
            item.class_id_ = classID;
            // Fixed starting stats. Level, talents and skills are not set here.
            item.hp_ = 100;
            item.atk_ = 30;
            item.def_ = 30;
            index += 100;
            return item;
        }
    }
}
