/*
 * Wraps an ActivityInfo set through Init and reads or writes statuses by activity ID. Rank is a
 * static list shared by all instances.
 */
using System;
using System.Collections.Generic;

namespace GameObj.Components
{
	public class ActivityComponent
	{
		private ActivityInfo activitys;

		public static List<RankInfo> Rank = new List<RankInfo>();

		public void Init(ActivityInfo activitys)
		{
			this.activitys = activitys;
		}

		public ActivityInfo GetActivityInfo() { return activitys; }

		public ActivityStatus GetActivityStatus(Int16 activity_id)
		{
			return activitys.activity_info[activity_id];
		}

		/// <summary>
		/// Any exception during the write, such as when Init has not run, is swallowed and reported
		/// as false.
		/// </summary>
		public bool SetActivityStatus(Int16 activity_id, ActivityStatus activity_status)
		{
            try
            {
                activitys.activity_info[activity_id] = activity_status;
            }
            catch
            {
                return false;
            }

			return true;
		}

	}
}
