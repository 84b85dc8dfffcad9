/*
 * Runs an in-battle tutorial overlay. Each refresh reads a request array holding a tip sprite name
 * and a guide type, shows the tip, and then either points at a HUD control or plays a gesture
 * animation. Types 5, 7 and 8 look up a control on UnsafeHUDWindow and pass it to FillOpGuideData,
 * which stores it as the target. DrawOpGuideInfo then fits a clickable trigger frame over the
 * target, tweens a finger beside it and, for compulsory guides, cuts a hole in a shader mask. Game
 * time is frozen with Time.timeScale = 0 while a guide is up, and OnGuideEnd or the gesture
 * handlers set it back to 1.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using EngineCommon.Basis;
using GameObj;
using GameObj.Assistant;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/FightGuideWindow")]
	public class FightGuideWindow : UIWindow
	{
		/// <summary>
		/// Wraps the tip sprite: showing it reactivates the sprite and swaps its sprite name, and
		/// hiding it deactivates it. When no sprite is assigned, both calls do nothing.
		/// </summary>
		[Serializable]
		[HideInInspector]
		private sealed class LabelTipsElement
		{
			public UISprite tips = null;

			public void ShowElement(string sname)
			{
				if (tips == null)
				{
					return;
				}
				if (!tips.gameObject.activeSelf)
				{
					tips.gameObject.SetActive(true);
				}
				tips.spriteName = sname;
			}

			public void HideElement()
			{
				if (tips == null)
				{
					return;
				}
				if (tips.gameObject.activeSelf)
				{
					tips.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Groups the gesture-guide animations under one parent with an optional mask. ShowAnim
		/// selects animations by their SkillOpTypes tag.
		/// </summary>
		[Serializable]
		[HideInInspector]
		private sealed class OpFingerGuideElement
		{
			public GameObject parent = null;

			public GameObject mask = null;

			/// <summary>
			/// Each entry is matched against the guide type in ShowAnim. The array has no null
			/// check in ShowAnim or HideAnim, so it must be assigned.
			/// </summary>
			public OpAnim[] anims = null;

			public void ShowElement()
			{
				if (parent == null)
				{
					return;
				}
				if (!parent.activeSelf)
				{
					parent.SetActive(true);
				}
			}

			public void HideElement()
			{
				if (parent == null)
				{
					return;
				}
				if (parent.activeSelf)
				{
					parent.SetActive(false);
				}
			}

			/// <summary>
			/// Every animation whose _type equals opType is shown at (x, y), and all others are
			/// hidden, so switching guide types never leaves an earlier animation visible. Entries
			/// that share a type all appear at the same position.
			/// </summary>
			public void ShowAnim(SkillOpTypes opType, int x, int y)
			{
				for (int i = 0; i < anims.Length; i++)
				{
					if (anims[i]._type == opType)
					{
						anims[i].ShowAnim(x, y);
					}
					else
					{
						anims[i].HideAnim();
					}
				}
			}

			public void HideAnim()
			{
				for (int i = 0; i < anims.Length; i++)
				{
					anims[i].HideAnim();
				}
			}

			public void ShowMask()
			{
				if (mask == null)
				{
					return;
				}
				if (!mask.activeSelf)
				{
					mask.SetActive(true);
				}
			}

			public void HideMask()
			{
				if (mask == null)
				{
					return;
				}
				if (mask.activeSelf)
				{
					mask.SetActive(false);
				}
			}
		}

		/// <summary>
		/// One gesture animation tagged with the guide type that selects it. _parent is used
		/// without a null check, so it must be assigned in the inspector.
		/// </summary>
		[Serializable]
		[HideInInspector]
		private sealed class OpAnim
		{
			public GameObject _parent = null;

			public SkillOpTypes _type = SkillOpTypes.NONE;

			public void ShowAnim(int xpos, int ypos)
			{
				if (!_parent.activeSelf)
				{
					_parent.SetActive(true);
				}
				// The position is built from two ints, so z is always 0.
				_parent.transform.localPosition = new Vector3(xpos, ypos);
			}

			public void HideAnim()
			{
				if (_parent.activeSelf)
				{
					_parent.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Overlay that points at one specific control: a mask with a hole, a frame, a clickable
		/// trigger sprite over the target, and a finger animated by position and rotation tweens.
		/// </summary>
		[Serializable]
		[HideInInspector]
		private sealed class OpTriggerGuideElement
		{
			public GameObject parment = null;

			public UITexture maskTexture = null;

			public UISprite frameSprite = null;

			public UISprite triggerSprite = null;

			public GameObject fingerParent = null;

			public UISprite fingerSprite = null;

			/// <summary>
			/// Per-direction offsets that ShowFinger adds to the midpoint of the target's edge, so
			/// the finger sits just outside the control.
			/// </summary>
			public Vector3 topPos = Vector3.zero;

			public Vector3 bottomPos = Vector3.zero;

			public Vector3 leftPos = Vector3.zero;

			public Vector3 rightPos = Vector3.zero;

			/// <summary>
			/// Cached by InitOpTriggerGuideElement and used by ShowFinger without a null check, so
			/// fingerParent must carry both a TweenPosition and a TweenRotation.
			/// </summary>
			private TweenPosition fingerPosTween = null;

			private TweenRotation fingertRotTween = null;

			/// <summary>
			/// Must run before the first ShowFinger call, and OnInitialized calls it for that
			/// reason.
			/// </summary>
			public void InitOpTriggerGuideElement()
			{
				if (fingerParent != null)
				{
					fingerPosTween = fingerParent.GetComponent<TweenPosition>();
					fingertRotTween = fingerParent.GetComponent<TweenRotation>();
				}
			}

			public void ShowElement()
			{
				if (parment == null)
				{
					return;
				}
				if (!parment.activeSelf)
				{
					parment.SetActive(true);
				}
			}

			public void HideElement()
			{
				if (parment == null)
				{
					return;
				}
				if (parment.activeSelf)
				{
					parment.SetActive(false);
				}
			}

			/// <summary>
			/// Expects bounds in viewport coordinates, as GetGoBounds produces them, and passes
			/// min.x, min.y, max.x, max.y to the shader's _LoopholesRect. A new Material is built
			/// from the shader on every call before the rect is set.
			/// </summary>
			public void FillMask(Bounds bounds)
			{
				if (maskTexture == null)
				{
					return;
				}
				if (!maskTexture.gameObject.activeSelf)
				{
					maskTexture.gameObject.SetActive(true);
				}
				maskTexture.material = new Material(maskTexture.shader);
				maskTexture.material.SetVector("_LoopholesRect", new Vector4(bounds.min.x, bounds.min.y, bounds.max.x, bounds.max.y));
			}

			public void HideMask()
			{
				if (maskTexture.gameObject.activeSelf)
				{
					maskTexture.gameObject.SetActive(false);
				}
			}

			/// <summary>
			/// The direction picks which preset offset is added to centerPos; NONE adds no offset.
			/// The position tween runs from zero to that point. The rotation's z angle is the
			/// enum's integer value times 90, so an enum value of 2 gives 180 degrees; the enum's
			/// numbering therefore decides the finger's angle.
			/// </summary>
			public void ShowFinger(FingerDirection direction, Vector3 centerPos)
			{
				if (!fingerParent.gameObject.activeSelf)
				{
					fingerParent.gameObject.SetActive(true);
				}
				switch (direction)
				{
				case FingerDirection.BOTTOM:
					centerPos += bottomPos;
					break;
				case FingerDirection.LEFT:
					centerPos += leftPos;
					break;
				case FingerDirection.RIGHT:
					centerPos += rightPos;
					break;
				case FingerDirection.TOP:
					centerPos += topPos;
					break;
				}
				fingerPosTween.from = Vector3.zero;
				fingerPosTween.to = centerPos;
				fingertRotTween.from = Vector3.zero;
				fingertRotTween.to = new Vector3(0f, 0f, (int)direction * 90f);
				// Resetting before PlayForward makes every call replay from the start, even when a
				// tween has already finished.
				fingerPosTween.ResetToBeginning();
				fingertRotTween.ResetToBeginning();
				fingerPosTween.PlayForward();
				fingertRotTween.PlayForward();
			}

			public void HideFigher()
			{
				if (fingerParent.gameObject.activeSelf)
				{
					fingerParent.gameObject.SetActive(false);
				}
			}

			/// <summary>
			/// The trigger and the frame are both placed at pos and sized width by height.
			/// ResizeCollider makes the trigger's click area match the new size. Either sprite may
			/// be unassigned.
			/// </summary>
			public void ShowTrigger(Vector3 pos, int width, int height)
			{
				if (triggerSprite != null)
				{
					if (!triggerSprite.gameObject.activeSelf)
					{
						triggerSprite.gameObject.SetActive(true);
					}
					triggerSprite.gameObject.transform.localPosition = pos;
					triggerSprite.width = width;
					triggerSprite.height = height;
					triggerSprite.ResizeCollider();
				}
				if (frameSprite != null)
				{
					if (!frameSprite.gameObject.activeSelf)
					{
						frameSprite.gameObject.SetActive(true);
					}
					frameSprite.gameObject.transform.localPosition = pos;
					frameSprite.width = width;
					frameSprite.height = height;
				}
			}

			/// <summary>
			/// Refits the trigger collider once the window is shown, and only while the trigger is
			/// active.
			/// </summary>
			public void RefreshTriggerBox()
			{
				if (!triggerSprite.gameObject.activeSelf)
				{
					return;
				}
				triggerSprite.ResizeCollider();
			}

			public void HideTrigger()
			{
				if (triggerSprite.gameObject.activeSelf)
				{
					triggerSprite.gameObject.SetActive(false);
				}
				if (frameSprite.gameObject.activeSelf)
				{
					frameSprite.gameObject.SetActive(false);
				}
			}
		}

		[SerializeField]
		private LabelTipsElement labeltipsElement = null;

		[SerializeField]
		private OpFingerGuideElement opFingerGuideElement = null;

		[SerializeField]
		private OpTriggerGuideElement opTriggerGuideElement = null;

		/// <summary>
		/// True while a HUD control is the target; OnUpdate redraws only while it is set.
		/// </summary>
		private bool isOpGuide = false;

		/// <summary>
		/// The targeted HUD control. A click on the trigger sprite is forwarded to it.
		/// </summary>
		private GameObject BeTriggerGo = null;

		/// <summary>
		/// Stored by FillOpGuideData so later redraws from OnUpdate keep the same finger direction
		/// and mask setting.
		/// </summary>
		private FingerDirection tempDire = FingerDirection.NONE;

		private bool tempCompulsory = false;

		/// <summary>
		/// Last seen local position of the target. OnUpdate compares against it to detect movement.
		/// </summary>
		private Vector3 tempPosition = Vector3.zero;

		public FightGuideWindow()
		{
		}

		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}

		protected override bool OnInitialized()
		{
			if (opTriggerGuideElement != null)
			{
				opTriggerGuideElement.InitOpTriggerGuideElement();
			}
			return base.OnInitialized();
		}

		/// <summary>
		/// Everything is hidden first, so nothing from the previous request stays on screen.
		/// </summary>
		protected override void OnRefresh()
		{
			if (labeltipsElement != null)
			{
				labeltipsElement.HideElement();
			}
			if (opTriggerGuideElement != null)
			{
				opTriggerGuideElement.HideElement();
			}
			if (opFingerGuideElement != null)
			{
				opFingerGuideElement.HideElement();
			}
			isOpGuide = false;
			// With no request data, the window stays empty.
			if (requestDataArray == null)
			{
				base.OnRefresh();
				return;
			}
			// Entry 0 must be a string and entry 1 must fit in an sbyte; Convert.ToSByte throws
			// for a value such as 200.
			string sname = (string)requestDataArray[0];
			sbyte guideType = Convert.ToSByte(requestDataArray[1]);
			int xPos = 0;
			int yPos = 0;
			if (labeltipsElement != null)
			{
				labeltipsElement.ShowElement(sname);
			}
			// Type -1 shows only the tip and leaves game time running.
			if (guideType == -1)
			{
				base.OnRefresh();
				return;
			}
			// Type 7 targets the first assist skill cell, with the finger coming from the left and
			// the mask applied.
			if (guideType == 7)
			{
				Time.timeScale = 0f;
				UnsafeHUDWindow hudWindow = UIManager.Window<UnsafeHUDWindow>();
				// Time is already frozen here, so OnGuideEnd is needed to restore it before the
				// tip is hidden.
				if (hudWindow == null)
				{
					OnGuideEnd();
					if (labeltipsElement != null)
					{
						labeltipsElement.HideElement();
					}
					return;
				}
				AssisSkillCellTemplate assisSkill = hudWindow.GetAssisSkill(0);
				if (assisSkill == null)
				{
					OnGuideEnd();
					if (labeltipsElement != null)
					{
						labeltipsElement.HideElement();
					}
					return;
				}
				FillOpGuideData(assisSkill.gameObject, FingerDirection.LEFT, true);
			}
			else if (guideType == 5)
			{
				Time.timeScale = 0f;
				UnsafeHUDWindow hudWindow = UIManager.Window<UnsafeHUDWindow>();
				if (hudWindow == null)
				{
					OnGuideEnd();
					if (labeltipsElement != null)
					{
						labeltipsElement.HideElement();
					}
					return;
				}
				GameObject angerButton = null;
				angerButton = hudWindow.GetAngerButton();
				if (angerButton == null)
				{
					OnGuideEnd();
					if (labeltipsElement != null)
					{
						labeltipsElement.HideElement();
					}
					return;
				}
				FillOpGuideData(angerButton, FingerDirection.TOP, true);
			}
			else if (guideType == 8)
			{
				Time.timeScale = 0f;
				UnsafeHUDWindow hudWindow = UIManager.Window<UnsafeHUDWindow>();
				if (hudWindow == null)
				{
					OnGuideEnd();
					if (labeltipsElement != null)
					{
						labeltipsElement.HideElement();
					}
					return;
				}
				FightHeadPortrait fightPortrail = hudWindow.GetFightPortrail(0);
				if (fightPortrail == null)
				{
					OnGuideEnd();
					if (labeltipsElement != null)
					{
						labeltipsElement.HideElement();
					}
					return;
				}
				FillOpGuideData(fightPortrail.gameObject, FingerDirection.RIGHT, true);
			}
			else
			{
				Time.timeScale = 0f;
				if (guideType == 1 || guideType == 2)
				{
					// For types 1 and 2, a position is read only when the array has exactly four
					// entries; otherwise the animation plays at (0, 0).
					if (requestDataArray.Length == 4)
					{
						xPos = Convert.ToInt32(requestDataArray[2]);
						yPos = Convert.ToInt32(requestDataArray[3]);
					}
				}
				else if (guideType == 4)
				{
					// The hold and slide handlers unsubscribe themselves after their first
					// qualifying event.
					InputManager.Instance.HoldingEvent += TouchHoldingGuideEndEvent;
				}
				else if (guideType == 3)
				{
					InputManager.Instance.SlidingEvent += TouchSlidingGuideEndEvent;
				}
				if (opFingerGuideElement != null)
				{
					opFingerGuideElement.ShowElement();
					opFingerGuideElement.ShowMask();
					opFingerGuideElement.ShowAnim((SkillOpTypes)guideType, xPos, yPos);
				}
			}
			base.OnRefresh();
		}

		/// <summary>
		/// Refits the trigger collider after the window is shown, in case the trigger was sized
		/// while the window was inactive.
		/// </summary>
		protected override void OnPostShow()
		{
			if (opTriggerGuideElement != null)
			{
				opTriggerGuideElement.RefreshTriggerBox();
			}
			base.OnPostShow();
		}

		/// <summary>
		/// Stops OnUpdate tracking; BeTriggerGo itself is not cleared here.
		/// </summary>
		protected override void OnPostHide()
		{
			isOpGuide = false;
			base.OnPostHide();
		}

		/// <summary>
		/// Redraws only when the target's local position changes, so movement caused by a parent
		/// transform is not picked up. Both early returns skip base.OnUpdate.
		/// </summary>
		protected override void OnUpdate()
		{
			if (!isOpGuide)
			{
				return;
			}
			if (BeTriggerGo == null)
			{
				return;
			}
			if (tempPosition != BeTriggerGo.transform.localPosition)
			{
				tempPosition = BeTriggerGo.transform.localPosition;
				DrawOpGuideInfo();
			}
			base.OnUpdate();
		}

		/// <summary>
		/// Time scale is restored only when it is exactly 0, so any other scale set elsewhere is
		/// left alone. The tip label is not hidden here, so callers hide it themselves.
		/// </summary>
		private void OnGuideEnd()
		{
			if (Time.timeScale == 0f)
			{
				Time.timeScale = 1f;
			}
			if (opTriggerGuideElement != null)
			{
				opTriggerGuideElement.HideElement();
			}
			if (opFingerGuideElement != null)
			{
				opFingerGuideElement.HideElement();
			}
		}

		/// <summary>
		/// Ends the guide and sends the active servant to the walkable point under the cursor,
		/// flagged to attack on arrival. If the raycast misses, the destination is Vector3.zero.
		/// </summary>
		private void OnClickComponent(UIEventDispatcher sender)
		{
			OnGuideEnd();
			Vector3 pos = ScreenToWorldPosition(Input.mousePosition);
			LocalServant activedServant = DataProvider.SceneObjProvider.GetActivedServant();
			activedServant.ClearMoveTarget();
			activedServant.IsAttendToAttack = true;
			activedServant.MoveToPos(pos, true);
		}

		private void OnDClickComponent(UIEventDispatcher sender)
		{
			OnGuideEnd();
			LocalServant activedServant = DataProvider.SceneObjProvider.GetActivedServant();
			activedServant.PlaySkill(SkillOpTypes.DOUBLE_CLICk, ScreenToWorldPosition(Input.mousePosition));
		}

		/// <summary>
		/// Only a one-finger slide completes the guide. Events with more touches are ignored, and
		/// the handler stays subscribed.
		/// </summary>
		private void TouchSlidingGuideEndEvent(List<PositionInfo> args)
		{
			if (args.Count == 0)
			{
				return;
			}
			if (args.Count == 1)
			{
				Time.timeScale = 1f;
				InputManager.Instance.SlidingEvent -= TouchSlidingGuideEndEvent;
				LocalServant activedServant = DataProvider.SceneObjProvider.GetActivedServant();
				PositionInfo positionInfo = args[0];
				Vector3 startPos = ScreenToWorldPosition(positionInfo.start);
				Vector3 currentPos = ScreenToWorldPosition(positionInfo.current);
				// The servant is moved by the slide's world-space delta. With start (0,0,0),
				// current (3,0,1) and the servant at (10,0,10), the skill targets (13,0,11).
				Vector3 pos = activedServant.Pos + (currentPos - startPos);
				activedServant.PlaySkill(SkillOpTypes.RIGHT_SLIDER, pos);
				OnGuideEnd();
			}
		}

		/// <summary>
		/// The first touch with id 0 fires the hold skill at its current position, then the handler
		/// unsubscribes and the guide ends.
		/// </summary>
		private void TouchHoldingGuideEndEvent(List<PositionInfo> args)
		{
			for (int i = 0; i < args.Count; i++)
			{
				PositionInfo positionInfo = args[i];
				if (positionInfo.id == 0)
				{
					Time.timeScale = 1f;
					InputManager.Instance.HoldingEvent -= TouchHoldingGuideEndEvent;
					LocalServant activedServant = DataProvider.SceneObjProvider.GetActivedServant();
					activedServant.PlaySkill(SkillOpTypes.LEFT_HOLD, ScreenToWorldPosition(positionInfo.current));
					OnGuideEnd();
					break;
				}
			}
		}

		/// <summary>
		/// Same pattern as the hold handler, but it fires the double-click skill and detaches from
		/// DoubleClickEvent.
		/// </summary>
		private void TouchDoubleClickGuideEndEvent(List<PositionInfo> args)
		{
			for (int i = 0; i < args.Count; i++)
			{
				PositionInfo positionInfo = args[i];
				if (positionInfo.id == 0)
				{
					Time.timeScale = 1f;
					InputManager.Instance.DoubleClickEvent -= TouchDoubleClickGuideEndEvent;
					LocalServant activedServant = DataProvider.SceneObjProvider.GetActivedServant();
					activedServant.PlaySkill(SkillOpTypes.DOUBLE_CLICk, ScreenToWorldPosition(positionInfo.current));
					OnGuideEnd();
					break;
				}
			}
		}

		/// <summary>
		/// Casts from the input camera up to 100 units against the walkable layer only. A miss
		/// returns Vector3.zero, which cannot be told apart from a real hit at the origin.
		/// </summary>
		private static Vector3 ScreenToWorldPosition(Vector3 screenPos)
		{
			Camera camera = InputManager.Instance.camera;
			Ray ray = camera.ScreenPointToRay(screenPos);
			RaycastHit hitInfo = default(RaycastHit);
			int typeMask = LayerHelper.GetTypeMask(LayerType.Walkable);
			if (!Physics.Raycast(ray, out hitInfo, 100f, typeMask))
			{
				return Vector3.zero;
			}
			return hitInfo.point;
		}

		/// <summary>
		/// Unions the world rectangles (corners 0 and 2) of every active child widget, then
		/// converts the result to viewport coordinates of UICamera.currentCamera for the mask
		/// shader. With no widgets, the bounds stay at zero.
		/// </summary>
		private Bounds GetGoBounds(GameObject go)
		{
			UIWidget[] componentsInChildren = go.GetComponentsInChildren<UIWidget>();
			Bounds result = default(Bounds);
			result.min = Vector3.zero;
			result.max = Vector3.zero;
			if (componentsInChildren != null && componentsInChildren.Length > 0)
			{
				bool isFirst = true;
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					UIWidget widget = componentsInChildren[i];
					if (isFirst)
					{
						result.min = widget.worldCorners[0];
						result.max = widget.worldCorners[2];
						isFirst = false;
					}
					else
					{
						result.Encapsulate(new Bounds
						{
							min = widget.worldCorners[0],
							max = widget.worldCorners[2]
						});
					}
				}
				result.min = UICamera.currentCamera.WorldToViewportPoint(result.min);
				result.max = UICamera.currentCamera.WorldToViewportPoint(result.max);
				// Viewport conversion can swap min and max on an axis, so AdjustBounds reorders
				// them.
				result = AdjustBounds(result);
			}
			return result;
		}

		/// <summary>
		/// Takes the per-axis minimum and maximum. For example, min (0.6,0.2) and max (0.4,0.5)
		/// become min (0.4,0.2) and max (0.6,0.5).
		/// </summary>
		private Bounds AdjustBounds(Bounds bounds)
		{
			Vector3 min = bounds.min;
			Vector3 max = bounds.max;
			bounds.min = new Vector3(Math.Min(min.x, max.x), Math.Min(min.y, max.y), Math.Min(min.z, max.z));
			bounds.max = new Vector3(Math.Max(min.x, max.x), Math.Max(min.y, max.y), Math.Max(min.z, max.z));
			return bounds;
		}

		/// <summary>
		/// Corners follow NGUI's worldCorners order: bottom-left, top-left, top-right,
		/// bottom-right. The midpoint of the edge facing the finger is returned in window-local
		/// space. For a bottom edge from (0,0) to (4,0), the result is (2,0).
		/// </summary>
		private Vector3 GetGoCenterPos(Vector3[] elementVector, FingerDirection direction)
		{
			switch (direction)
			{
			case FingerDirection.BOTTOM:
			{
				Vector3 position3 = (elementVector[0] + elementVector[3]) * 0.5f;
				return base.gameObject.transform.InverseTransformPoint(position3);
			}
			case FingerDirection.LEFT:
			{
				Vector3 position = (elementVector[0] + elementVector[1]) * 0.5f;
				return base.gameObject.transform.InverseTransformPoint(position);
			}
			case FingerDirection.RIGHT:
			{
				Vector3 position2 = (elementVector[2] + elementVector[3]) * 0.5f;
				return base.gameObject.transform.InverseTransformPoint(position2);
			}
			case FingerDirection.TOP:
			{
				Vector3 position4 = (elementVector[1] + elementVector[2]) * 0.5f;
				return base.gameObject.transform.InverseTransformPoint(position4);
			}
			default:
				return Vector3.zero;
			}
		}

		/// <summary>
		/// Chooses a direction from the quadrant of the world position. x≥0 with y≥0 gives BOTTOM,
		/// x≥0 with y&lt;0 gives TOP, x&lt;0 with y≥0 gives LEFT, and the rest give RIGHT; the
		/// exact origin gives TOP.
		/// </summary>
		private FingerDirection GetGoDirection(GameObject go)
		{
			FingerDirection result = FingerDirection.NONE;
			if (go.transform.position.x == 0f && go.transform.position.y == 0f)
			{
				result = FingerDirection.TOP;
			}
			else if (go.transform.position.x >= 0f)
			{
				if (go.transform.position.y >= 0f)
				{
					result = FingerDirection.BOTTOM;
				}
				else
				{
					result = FingerDirection.TOP;
				}
			}
			else if (go.transform.position.y >= 0f)
			{
				result = FingerDirection.LEFT;
			}
			else
			{
				result = FingerDirection.RIGHT;
			}
			return result;
		}

		/// <summary>
		/// Includes inactive children and pushes each corner outward, component by component, to
		/// cover every widget. With no widgets, it returns four zero vectors.
		/// </summary>
		public Vector3[] GetMaxWidgetVector(GameObject go)
		{
			UIWidget[] componentsInChildren = go.GetComponentsInChildren<UIWidget>(true);
			Vector3[] corners = new Vector3[4];
			if (componentsInChildren != null && componentsInChildren.Length > 0)
			{
				corners = componentsInChildren[0].worldCorners;
				for (int i = 1; i < componentsInChildren.Length; i++)
				{
					if (corners[0].x > componentsInChildren[i].worldCorners[0].x)
					{
						corners[0].x = componentsInChildren[i].worldCorners[0].x;
					}
					if (corners[0].y > componentsInChildren[i].worldCorners[0].y)
					{
						corners[0].y = componentsInChildren[i].worldCorners[0].y;
					}
					if (corners[1].x > componentsInChildren[i].worldCorners[1].x)
					{
						corners[1].x = componentsInChildren[i].worldCorners[1].x;
					}
					if (corners[1].y < componentsInChildren[i].worldCorners[1].y)
					{
						corners[1].y = componentsInChildren[i].worldCorners[1].y;
					}
					if (corners[2].x < componentsInChildren[i].worldCorners[2].x)
					{
						corners[2].x = componentsInChildren[i].worldCorners[2].x;
					}
					if (corners[2].y < componentsInChildren[i].worldCorners[2].y)
					{
						corners[2].y = componentsInChildren[i].worldCorners[2].y;
					}
					if (corners[3].x < componentsInChildren[i].worldCorners[3].x)
					{
						corners[3].x = componentsInChildren[i].worldCorners[3].x;
					}
					if (corners[3].y > componentsInChildren[i].worldCorners[3].y)
					{
						corners[3].y = componentsInChildren[i].worldCorners[3].y;
					}
				}
			}
			return corners;
		}

		/// <summary>
		/// Stores the target and its settings for later redraws, then draws at once.
		/// </summary>
		private void FillOpGuideData(GameObject go, FingerDirection direction, bool compulsory)
		{
			isOpGuide = true;
			BeTriggerGo = go;
			tempPosition = go.transform.localPosition;
			tempDire = direction;
			tempCompulsory = compulsory;
			DrawOpGuideInfo();
		}

		/// <summary>
		/// Width comes from the top edge and height from the left edge, both in window-local space.
		/// With topLeft (-50,30), topRight (70,30) and bottomLeft (-50,-10), the result is width
		/// 120 and height 40.
		/// </summary>
		private void DrawOpGuideInfo()
		{
			Vector3[] maxWidgetVector = GetMaxWidgetVector(BeTriggerGo);
			Vector3 goCenterPos = GetGoCenterPos(maxWidgetVector, tempDire);
			Vector3 bottomLeft = base.gameObject.transform.InverseTransformPoint(maxWidgetVector[0]);
			Vector3 topLeft = base.gameObject.transform.InverseTransformPoint(maxWidgetVector[1]);
			Vector3 topRight = base.gameObject.transform.InverseTransformPoint(maxWidgetVector[2]);
			int width = Convert.ToInt32(Math.Abs(topRight.x - topLeft.x));
			int height = Convert.ToInt32(Math.Abs(bottomLeft.y - topLeft.y));
			if (tempCompulsory)
			{
				Bounds goBounds = GetGoBounds(BeTriggerGo);
				opTriggerGuideElement.FillMask(goBounds);
			}
			else
			{
				opTriggerGuideElement.HideMask();
			}
			opTriggerGuideElement.ShowElement();
			opTriggerGuideElement.ShowFinger(tempDire, goCenterPos);
			// The trigger and frame are anchored at the target's top-left corner.
			opTriggerGuideElement.ShowTrigger(topLeft, width, height);
		}

		/// <summary>
		/// Broadcasts OnClick to the target and its children so the real control still reacts. It
		/// then clears the target and ends the guide.
		/// </summary>
		private void OnTriggerSpriteClicked(UIEventDispatcher sender)
		{
			if (BeTriggerGo != null)
			{
				BeTriggerGo.BroadcastMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			if (labeltipsElement != null)
			{
				labeltipsElement.HideElement();
			}
			isOpGuide = false;
			BeTriggerGo = null;
			OnGuideEnd();
		}
	}
}
