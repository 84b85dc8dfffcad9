/*
 * Queues floating tips and shows them one at a time from a pool of tip objects. PushFlyTips is the
 * static entry point: it uses the cached window, or looks the window up, or else stores the text
 * in ms_PendingList and opens the window. The window's show callback caches it and drains the
 * pending list. OnUpdate starts at most one queued tip per frame, and only once _spaceTime real
 * seconds have passed since the last one.
 */
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIPanels/FlyTipsWindow")]
	public class FlyTipsWindow : Basis.UIWindow
	{
		public static List<string> ms_PendingList = new List<string>();
		public static FlyTipsWindow ms_FlyTipsWindow = null;
		private List<FlyTipsObject> _flyTipsPool = new List<FlyTipsObject>();
		private List<string> _dataPool = new List<string>();
		private float _lastTime = 0;
		[SerializeField]
		private float _spaceTime = 0;

		protected override void OnUpdate()
		{
			if (_dataPool.Count > 0 && Time.realtimeSinceStartup - _lastTime > _spaceTime && null != GetFree())
			{
				string fly_str = _dataPool[0];
				GetFree().Fly(fly_str);
				_dataPool.RemoveAt(0);			// 添加时push_back，因此把vector头部的任务弹走
				_lastTime = Time.realtimeSinceStartup;
			}

			base.OnUpdate();
		}

		protected override void OnShutdown()
		{
			base.OnShutdown();
		}

		public static void PushFlyTips(string str)
		{
			if (null != ms_FlyTipsWindow)
			{
				ms_FlyTipsWindow.AddFlyTips(str);
			}
			else
			{
				ms_FlyTipsWindow = Basis.UIManager.Window<FlyTipsWindow>();

				if (null != ms_FlyTipsWindow)
				{
					// The window is now cached, so the recursive call takes the first branch and
					// queues the text directly.
					PushFlyTips(str);
					
					return;
				}

				ms_PendingList.Add(str);

				Basis.UIManager.Show<FlyTipsWindow>( (Basis.UIWindow win, object data) => 
				                                    {
														FlyTipsWindow fly_win = win as FlyTipsWindow;
														ms_FlyTipsWindow = fly_win;

														for (int i = 0; i < ms_PendingList.Count; i++)
														{
															fly_win.AddFlyTips(ms_PendingList[i]);
														}

														ms_PendingList.Clear();
				                                    } );
			}
		}

		public static void ShowErrorMessage(int error_id)
		{
			string msg = GameObj.Configs.MessageCfgHelper.Instance.Get(error_id);
			
			// The message table's literal text "null" marks an id with no message, and nothing is
			// shown for it.
			if (msg == "null")
			{
				return;
			}
			FlyTipsWindow.PushFlyTips(msg);
		}

		public void AddFlyTips(string str)
		{
			_dataPool.Add(str);
		}

		private void InitFlyTipsPool(GameObject[] gos)
		{
			for (int i = 0; i < gos.Length; ++i)
			{
				FlyTipsObject script = gos[i].GetComponent<FlyTipsObject>();

				_flyTipsPool.Add(script);
			}
		}

		private FlyTipsObject GetFree()
		{
			if (_flyTipsPool.Count == 0)
			{
				return null;
			}
			else
			{
				// Always hands out the first pooled object, so each tip reuses it. It returns null
				// when the pool is empty, which holds back the queue.
				return _flyTipsPool[0];
			}
		}
	}
}
