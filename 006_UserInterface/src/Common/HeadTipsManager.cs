/*
 * Keeps pooled overhead tips pinned to game objects on screen. Initialize builds the pool under a
 * HeadTipsPool child of the owner. GenerateHeadTips binds a tip to a target and records it in
 * m_HeadTipsList, where the Touch, Change and Collect methods find it again by target. Update must
 * run every frame: it projects each tip's anchor through the scene camera into the UI camera,
 * counts down lifetimes, and hides tips whose target is inactive, whose time is up, or whose
 * anchor is off screen. The Collect methods return tips to the pool and drop them from the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.App;
using EngineCommon.Basis;
using EngineCommon.Assistant;
using EngineCommon.Components;

namespace UserInterface.Common
{
	public class HeadTipsManager
	{
		/// <summary>
		/// Seconds a tip stays shown after GenerateHeadTips or TouchHeadTips unless alwaysDisplay
		/// is set. Update drains it by Time.deltaTime, so the default 3 at 60 frames per second
		/// lasts about 180 frames.
		/// </summary>
		public float headTipsLifeTime = 3f;
		
		private PoolGenerator<HeadTipsObject> m_HeadTipsPool = null;
		/// <summary>
		/// Tips bound to a target. Hidden or expired tips stay listed until they are collected, so
		/// the target keeps its instance.
		/// </summary>
		private List<HeadTipsObject> m_HeadTipsList = new List<HeadTipsObject>();

		public void Initialize(Transform ownTrans, HeadTipsObject tempalte)
		{
			Initialize(ownTrans, tempalte, 20);
		}
		
		public void Initialize(Transform ownTrans, HeadTipsObject tempalte, int poolSize)
		{
			if (tempalte == null)
			{
				DebugHelper.LogError("Head tips template is null.");
				return;
			}

			// An existing HeadTipsPool child is reused, so repeated Initialize calls on the same
			// owner share one root.
			Transform headTipsPoolRoot = ownTrans.FindChild("HeadTipsPool");
			if (headTipsPoolRoot == null)
			{
				headTipsPoolRoot = new GameObject("HeadTipsPool").transform;
				TransformHelper.AttachChild(ownTrans, headTipsPoolRoot);
				TransformHelper.NormalizeTransform(headTipsPoolRoot.transform);
			}
			
			m_HeadTipsPool = new PoolGenerator<HeadTipsObject>();
			// New pool instances are parented under the root, have their transform reset and start
			// deactivated.
			m_HeadTipsPool.BuildEvent += delegate(HeadTipsObject headTips)
			{
				TransformHelper.AttachChild(headTipsPoolRoot, headTips.transform);
				TransformHelper.NormalizeTransform(headTips.transform);
				headTips.gameObject.SetActive(false);
			};
			// Returned tips are reset, deactivated and given zero lifetime, so a reused tip starts
			// hidden.
			m_HeadTipsPool.CollectEvent += delegate(HeadTipsObject headTips)
			{
				TransformHelper.NormalizeTransform(headTips.transform);
				HideHeadTips(headTips);
			};
			m_HeadTipsPool.Build(tempalte, poolSize, false);
		}
		
		public void Shutdown()
		{
			m_HeadTipsList.Clear();
			m_HeadTipsPool.Clear();
		}
		
		/// <summary>
		/// Each tip is handled in this order. A hidden tip is reconsidered only if alwaysDisplay is
		/// set and its target is active. A shown tip is hidden if its target is inactive,
		/// repositioned if alwaysDisplay is set, hidden if its lifetime is used up, and otherwise
		/// counted down and repositioned. At timeScale 0 nothing runs, so positions freeze as well.
		/// </summary>
		public void Update()
		{
			// 时间暂停时不刷新头衔显示
			if (Time.timeScale == 0f)
				return;
			
			for (int i = 0; i < m_HeadTipsList.Count; ++i)
			{
				HeadTipsObject headTips = m_HeadTipsList[i];
				// A hidden tip without alwaysDisplay stays hidden here even with time left; only
				// TouchHeadTips shows it again.
				if (!headTips.gameObject.activeSelf)
				{
					if (headTips.alwaysDisplay && headTips.target.activeSelf)
					{
						RefreshHeadTipsPos(headTips);
					}
				}

				// 如果目标对象不显示时也隐藏头衔
				else if (!headTips.target.activeSelf)
				{
					HideHeadTips(headTips);
				}
				else if (headTips.alwaysDisplay)
				{
					RefreshHeadTipsPos(headTips);
				}
				// 隐藏该头衔
				else if (headTips.lifeTime <= 0f)
				{
					HideHeadTips(headTips);
				}
				// 倒数计时, 并刷新头衔显示
				else
				{
					headTips.lifeTime -= Time.deltaTime;
					RefreshHeadTipsPos(headTips);
				}
			}
		}
		
		/// <summary>
		/// 生成游戏对象的头衔显示
		/// </summary>
		public void GenerateHeadTips(GameObject go)
		{
			GenerateHeadTips(go, 3);
		}
		
		/// <summary>
		/// 生成游戏对象的头衔显示
		/// 不会刷新同一游戏对象(直接重复调用该函数会造成多个头衔显示)
		/// '内容标识'可使用'或'逻辑以实现显示含有多个元素的头衔
		/// </summary>
		/// <param name="go">游戏对象</param>
		/// <param name="contentMask">内容标识</param>
		public void GenerateHeadTips(GameObject go, int contentMask)
		{
			GenerateHeadTips(go, contentMask, false);
		}

		/// <summary>
		/// 生成游戏对象的头衔显示
		/// 不会刷新同一游戏对象(直接重复调用该函数会造成多个头衔显示)
		/// </summary>
		/// <param name="go">游戏对象</param>
		/// <param name="contentMask">内容标识</param>
		public void GenerateHeadTips(GameObject go, int contentMask, bool alwaysDisplay)
		{
			// A target that already has a tip gets that tip reset and reused, so repeated calls
			// leave one entry per target.
			HeadTipsObject headTips = GetHeadTips(go);
			if (headTips == null)
			{
				headTips = m_HeadTipsPool.Generate();
			}
			
			headTips.target = go;
			headTips.lifeTime = headTipsLifeTime;
			headTips.alwaysDisplay = alwaysDisplay;
			headTips.lifeTime = headTipsLifeTime;
			// normalHP is optional on the template, like bossHP.
			if (headTips.normalHP != null)
			{
				headTips.normalHP.value = 1f;
			}
			if (headTips.bossHP != null)
			{
				headTips.bossHP.value = 1f;
			}
			// The tip starts hidden. Update shows an alwaysDisplay tip once its anchor is on
			// screen; other tips wait for TouchHeadTips.
			headTips.SetActive(false);
			
			if (headTips.nameLabel != null)
			{
				// Children whose bit is clear are deactivated, so a reused tip drops parts shown
				// under an earlier mask.
				bool isActive = (contentMask & (int)HeadTipsContentMask.NameMask) != 0;
				headTips.nameLabel.SetActive(isActive);
			}
			if (headTips.normalHP != null)
			{
				bool isActive = (contentMask & (int)HeadTipsContentMask.NormalHPMask) != 0;
				headTips.normalHP.SetActive(isActive);
			}
			if (headTips.bossHP != null)
			{
				bool isActive = (contentMask & (int)HeadTipsContentMask.BossHPMask) != 0;
				headTips.bossHP.SetActive(isActive);
			}

			// The hang point is cleared first so a reused tip drops the old anchor. Without a
			// HangPointComponent, the target's own position is used.
			headTips.hangPoint = null;
			HangPointComponent hpComp = go.GetComponent<HangPointComponent>();
			if (hpComp != null)
			{
				headTips.hangPoint = hpComp.hangPoint;
			}

			if (!m_HeadTipsList.Contains(headTips))
			{
				m_HeadTipsList.Add(headTips);
			}
		}

		/// <summary>
		/// 删除游戏对象的头衔显示
		/// 每个显示对象唯一
		/// </summary>
		/// <param name="go">游戏对象</param>
		public void CollectHeadTips(GameObject go)
		{
			HeadTipsObject headTips = GetHeadTips(go);
			if (headTips == null)
			{
				return;
			}

			// The pool's CollectEvent hides the tip before it leaves the list. A target without a
			// tip is ignored.
			m_HeadTipsPool.Collect(headTips);
			m_HeadTipsList.Remove(headTips);
		}
		
		/// <summary>
		/// 删除所有的头衔显示
		/// </summary>
		public void CollectHeadTipsAll()
		{
			m_HeadTipsPool.CollectAll();
			m_HeadTipsList.Clear();
		}

		/// <summary>
		/// 对时效性头衔触发更新
		/// 每个显示对象唯一
		/// </summary>
		/// <param name="go">游戏对象</param>
		public void TouchHeadTips(GameObject go)
		{
			HeadTipsObject headTips = GetHeadTips(go);
			if (headTips == null)
			{
				return;
			}

			// Refills the lifetime, requests a table relayout and positions the tip at once. The
			// tip shows only if its anchor is within the screen margin; otherwise a
			// non-alwaysDisplay tip stays hidden.
			headTips.lifeTime = headTipsLifeTime;
            headTips.table.repositionNow = true;
			if (UpdateAndCheckHeadTipsPos(headTips) && !headTips.gameObject.activeSelf)
			{
				headTips.SetActive(true);
			}
		}
		
		/// <summary>
		/// 改变名称显示
		/// 每个显示对象唯一
		/// </summary>
		/// <param name="go">游戏对象</param>
		public bool ChangeName(GameObject go, string showName)
		{
			return ChangeName(go, showName, Color.white);
		}

		/// <summary>
		/// 改变名称显示
		/// 每个显示对象唯一
		/// </summary>
		/// <param name="go">游戏对象</param>
		public bool ChangeName(GameObject go, string showName, Color color)
		{
			HeadTipsObject headTips = GetHeadTips(go);
			if (headTips == null || headTips.nameLabel == null)
			{
				return false;
			}

			headTips.nameLabel.text = showName;
			headTips.nameLabel.color = color;

            
			return true;
		}

		/// <summary>
		/// 改变血量显示
		/// </summary>
		public bool ChangeHP(GameObject go, float hp)
		{
			return ChangeHP(go, hp, Color.white);
		}
		
		/// <summary>
		/// 改变血量显示
		/// </summary>
		public bool ChangeHP(GameObject go, float hp, Color color)
		{
			// Returns true once a tip exists, even if it has neither slider. Both sliders get the
			// same value and foreground colour.
			HeadTipsObject headTips = GetHeadTips(go);
			if (headTips == null)
			{
				return false;
			}
			if (headTips.normalHP != null)
			{
				headTips.normalHP.value = hp;
				if (headTips.normalHP.foregroundWidget != null)
				{
					headTips.normalHP.foregroundWidget.color = color;
				}
			}
			if (headTips.bossHP != null)
			{
				headTips.bossHP.value = hp;
				if (headTips.bossHP.foregroundWidget != null)
				{
					headTips.bossHP.foregroundWidget.color = color;
				}
			}
			return true;
		}

		private void RefreshHeadTipsPos(HeadTipsObject headTips)
		{
			if (headTips == null || AppInstance.sceneCamera == null)
			{
				return;
			}
			// An off-screen anchor hides the tip, and an on-screen one shows it if hidden; this is
			// how alwaysDisplay tips reappear.
			if (!UpdateAndCheckHeadTipsPos(headTips))
			{
				//该头衔对象所属的目标对象已经设置为不可见
				//直接禁用相关组件
				headTips.SetActive(false);
			}
			else
			{
				if(!headTips.gameObject.activeSelf)
					headTips.SetActive(true);
			}
		}
		
		private bool UpdateAndCheckHeadTipsPos(HeadTipsObject headTips)
		{
			// Projects the anchor through the scene camera, lifts it 20 pixels, and unprojects at
			// depth 0 through the UI camera. The tip moves even when it is then reported as off
			// screen.
			Vector3 worldPos = headTips.target.transform.position;
			if (headTips.hangPoint != null)
			{
				worldPos = headTips.hangPoint.position;
			}

			Vector3 screenPos = AppInstance.sceneCamera.WorldToScreenPoint(worldPos);
			Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y + 20, 0));
			headTips.transform.position = pos;

			// The screen is widened by 10% per side. At 1920 by 1080, x from -192 to 2112 and y
			// from -108 to 1188 still count as on screen.
			float safeOffset = Screen.width * 0.1f;
			float safeOffset2 = Screen.height * 0.1f;
			if (screenPos.x < -safeOffset || screenPos.x > Screen.width + safeOffset
				|| screenPos.y < -safeOffset2 || screenPos.y > Screen.height + safeOffset2)
			{
				//超出屏幕
				return false;
			}
			
			return true;
		}
		
		private void HideHeadTips(HeadTipsObject headTips)
		{
			headTips.SetActive(false);
			headTips.lifeTime = 0f;
		}
		
		private HeadTipsObject GetHeadTips(GameObject go)
		{
			// Linear search by target reference that returns the first match or null.
			for (int i = 0; i < m_HeadTipsList.Count; ++i)
			{
				HeadTipsObject headTips = m_HeadTipsList[i];
				if (headTips.target == go)
				{
					return headTips;
				}
			}
			return null;
		}

		private Vector3 WorldToScreenPosition(Vector3 worldPos)
		{
			// Projects through Camera.main and adds no 20-pixel lift.
			var screenPos = Camera.main.WorldToScreenPoint(worldPos);
			var uiPos = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0));
			return uiPos;
		}
	}
}
