/*
 * Loads a configured asset path when the component awakes, parents each returned GameObject under
 * this object, and then notifies listeners. Awake subscribes a filtering handler to
 * AssetManager.AssetLoadedEvent, starts the load and records the returned handle in a list shared
 * by all instances. When the matching event arrives, the handle is removed and the static
 * PendingCompletedEvent fires once the list is empty. The results are then forwarded by
 * SendMessage and by the instance AssetLoadedEvent.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UnityEngine;
using Object=UnityEngine.Object;

namespace CoreSystem.Components
{
	[AddComponentMenu("SylaNo/Basis/AssetLoaderComponent")]
	public class AssetLoaderComponent : MonoBehaviour
	{
		[SerializeField]private int    m_LoadCount   = 1;
		[SerializeField]private bool   m_IsActive    = true;
		[SerializeField]private string m_AssetPath   = String.Empty;
		[SerializeField]private GameObject m_EventReceiver = null;
		[SerializeField]private string m_EventMethod   = String.Empty;
		
		/// <summary>
		/// Static, so it spans every instance: it holds each handle started in Awake that has not
		/// yet been matched by a load event with results.
		/// </summary>
		private static List<int> ms_PendingList = new List<int>();

        public static event DefaultHandler PendingCompletedEvent;
        public event Param2Handler<AssetLoaderComponent, Object[]> AssetLoadedEvent;
		
		/// <summary>
		/// True while at least one load started by any instance is still unreported; false once the
		/// shared list is empty.
		/// </summary>
		public static bool HasPending { get {return ms_PendingList.Count == 0 ? false: true;}}

		private void Awake()
		{
			// With an empty path nothing is loaded and no handle is added, so this instance never
			// affects HasPending.
			if(m_AssetPath == String.Empty)
				return;
			
			int handleId = 0;
			AssetEventHandler h = null;
			// The lambda captures the variable, not its value, so it compares against the id that
			// LoadObject assigns below.
			h = (AssetEventArgs args) => {

				// Events for other handles are ignored. A matching event with null results is
				// ignored too, which leaves the handle pending.
				if(args.handleId != handleId || args.results == null)
					return;
				
				ms_PendingList.Remove(args.handleId);
				if(ms_PendingList.Count == 0 && PendingCompletedEvent != null)
					PendingCompletedEvent();
				
				if(m_EventReceiver != null && m_EventMethod != String.Empty)
					m_EventReceiver.SendMessage(m_EventMethod, args.results, SendMessageOptions.DontRequireReceiver);

                if(AssetLoadedEvent != null)
                    AssetLoadedEvent(this, args.results);
			};
			
			AssetManager.AssetLoadedEvent += h;
			handleId = AssetManager.LoadObject(m_AssetPath,m_LoadCount,null, (AssetEventArgs args) => {
				if(args.results == null)
					return;
					
				// Each GameObject result is attached under this transform and then activated or
				// deactivated according to m_IsActive; null and non-GameObject results are
				// skipped.
				for(int i = 0; i < args.results.Length; ++i)
				{
					Object o = args.results[i];
					if(o != null && o is GameObject)
					{
						GameObject go = o as GameObject;
						CoreUtility.SaveLocalTransform	(go.transform);
						CoreUtility.AttachChild			(transform, go.transform);
						CoreUtility.NormalizeTransform	(go.transform);
						go.SetActive					(m_IsActive);
					}
				}			
			});
            ms_PendingList.Add(handleId);
		}
	}
}
