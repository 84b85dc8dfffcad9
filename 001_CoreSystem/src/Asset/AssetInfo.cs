/*
 * Records one loaded asset: a strong reference to the main asset, weak references to its source
 * objects and clones, and per-id link counts. An entry reports alive when it is immortal, any
 * tracked weak reference is alive, or any link remains. Sources are stored in both the source list
 * and the object list, so the same liveness check covers them and clones alike. Each added object
 * or source also extends a lifetime counter by an amount that grows with activity, capped at
 * thirty minutes.
 */
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Basis;
using UnityEngine;

namespace CoreSystem.Asset
{
	[System.Serializable]
	public class AssetInfo
	{
		public int			assetId			= 0;
		public bool			immortal		= false;
		public Object		asset			= null;
		public float		incrementPower	= 1.0f;
		public float		initialLife		= 10.0f;
		
		private float					m_CurrentLifeTime	= 0f;
		private float					m_LastCheckTime		= 0f;
		private float					m_LastAddTime		= 0f;
		private float					m_ActiveTimes		= 0f;
		protected Map<int, int>			m_LinkMap			= new Map<int, int>();
		private List<Object>			m_TempObjects		= new List<Object>();
		private List<System.WeakReference>	m_SourceList		= new List<System.WeakReference>();
		private List<System.WeakReference>	m_ObjectList		= new List<System.WeakReference>();
		private List<System.WeakReference>	m_NeedRemoved		= new List<System.WeakReference>();

		public AssetInfo(Object assetObject, Object[] assetObjects, int id)
		{
			this.assetId			= id;
			this.asset				= assetObject;
			this.sources			= assetObjects;
			this.m_CurrentLifeTime	= this.initialLife;
			this.m_LastCheckTime	= UnityEngine.Time.time;
			this.m_LastAddTime		= UnityEngine.Time.time;
		}

		public bool isAlive
		{
			get { return CheckAlive(); }
		}

		/// <summary>
		/// The getter returns only live targets and gives null rather than an empty array when none
		/// remain.
		/// </summary>
		public Object[] sources
		{
			get
			{
				this.m_TempObjects.Clear();
				for (int i = 0; i < this.m_SourceList.Count; i++)
				{
					var weakRef = this.m_SourceList[i];
					Object obj = weakRef.Target as Object;
					if (weakRef.IsAlive && obj != null)
					{
						this.m_TempObjects.Add(obj);
					}
				}

				if (this.m_TempObjects.Count == 0)
					return null;

				Object[] ret = this.m_TempObjects.ToArray();
				this.m_TempObjects.Clear();
				return ret;
			}
			set
			{
				// Old source references are removed from the object list too, so replaced sources
				// no longer keep the entry alive.
				for (int i = 0; i < this.m_SourceList.Count; i++)
				{
					this.m_ObjectList.Remove(this.m_SourceList[i]);
				}
				this.m_SourceList.Clear();
				if (value == null)
					return;

				for (int i = 0; i < value.Length; i++)
				{
					this.m_SourceList.Add(new System.WeakReference(value[i], false));
				}
				this.m_ObjectList.AddRange(this.m_SourceList);

				int count = this.m_SourceList.Count;
				// Each new source counts as one added object for the lifetime calculation.
				while (count-- > 0)
				{
					OnAddObject();
				}
			}
		}

		public virtual void AddObject(object newObject)
		{
			if (newObject == null)
				return;

			this.m_ObjectList.Add(new System.WeakReference(newObject, false));
			OnAddObject();
		}

		public virtual void AddObject(object[] newObjects)
		{
			if (newObjects == null)
				return;

			foreach (object obj in newObjects)
			{
				AddObject(obj);
			}
		}

		public void AddLink(int assetId)
		{
			if (!this.m_LinkMap.ContainsKey(assetId))
				this.m_LinkMap.Add(assetId, 0);
			// Links are counted, so adding the same id twice needs two RemoveLink calls before it
			// disappears.
			this.m_LinkMap[assetId]++;
		}

		public void RemoveLink(int assetId)
		{
			// Removing an unknown id does nothing; a count reaching zero deletes the key.
			if (!this.m_LinkMap.ContainsKey(assetId))
				return;

			int old = this.m_LinkMap[assetId];
			old--;
			if (old <= 0)
			{
				this.m_LinkMap.Remove(assetId);
			}
			else
			{
				this.m_LinkMap[assetId] = old;
			}
		}

		public void ForeachLink(Param2ReturnHandler<int, int, bool> handler)
		{
			this.m_LinkMap.Begin();
			while (this.m_LinkMap.Next())
			{
				// A handler returning true stops the iteration early.
				if (handler(this.m_LinkMap.Key, this.m_LinkMap.Value))
					break;
			}
		}

		public void ClearUnused()
		{
			this.m_NeedRemoved.Clear();

			int count = this.m_ObjectList.Count;
			for (int i = 0; i < count; i++)
			{
				var weakRef = this.m_ObjectList[i];

				if (!weakRef.IsAlive || weakRef.Target == null)
				{
					this.m_NeedRemoved.Add(weakRef);
				}
				else if (weakRef.Target is Object && (weakRef.Target as Object) == null)
				{
					this.m_NeedRemoved.Add(weakRef);
				}
			}

			count = this.m_NeedRemoved.Count;
			for (int i = 0; i < count; i++)
			{
				this.m_ObjectList.Remove(this.m_NeedRemoved[i]);
				// Removing from both lists keeps sources a subset of the tracked objects.
				this.m_SourceList.Remove(this.m_NeedRemoved[i]);
			}

			this.m_NeedRemoved.Clear();
		}

		protected virtual bool CheckAlive()
		{
			if (this.immortal)
				return true;

			// Reading isAlive has side effects: it consumes elapsed time from the lifetime counter
			// and moves the check time.
			float deltaTime = UnityEngine.Time.time - this.m_LastCheckTime;
			this.m_LastCheckTime = UnityEngine.Time.time;

			this.m_CurrentLifeTime -= deltaTime;
			for (int i = 0, count = this.m_ObjectList.Count; i < count; i++)
			{
				System.WeakReference reference = this.m_ObjectList[i];
				if (reference.IsAlive)
					return true;
			}

			if (this.m_LinkMap.Count > 0)
				return true;

			return false;
		}

		protected virtual void OnAddObject()
		{
			float time = UnityEngine.Time.time - this.m_LastAddTime;
			this.m_LastAddTime = UnityEngine.Time.time;

			// With incrementPower 1, m_ActiveTimes 2 and 5 seconds since the last add, val is 3 ×
			// 0.1 + 5 = 5.3 added to the lifetime, capped at 1800 seconds.
			float val = (this.m_ActiveTimes + 1) * 0.1f + time;
			this.m_CurrentLifeTime += this.incrementPower * val;
			this.m_CurrentLifeTime = UnityEngine.Mathf.Min(30f * 60f, this.m_CurrentLifeTime);

			this.m_ActiveTimes++;
		}
	}
}
