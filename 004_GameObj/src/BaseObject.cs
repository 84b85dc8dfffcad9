using System;
using UnityEngine;
using EngineCommon;
using EngineCommon.Components;
using GameData;
using GameCommon;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj.Configs;
using GameObj.Components;
using GameObj.Interfaces;
using Object = UnityEngine.Object;

namespace GameObj
{
	/// <summary>
	/// Common base for scene objects: loads its asset over several frames, then keeps its position,
	/// direction and visibility in step with the prefab.
	/// </summary>
	public class BaseObject
	{
		//! The effection.
		protected EffectComponent effection;

		//! The prefab.
		protected GameObject prefab;

		//! The curr scene.
		private WeakReference currScene;

		//! The curr object res controller.
		private WeakReference currObjectResController;

		//! The data speed.
		protected double dataSpeed;

		//! The data direction.
		protected Vector3 dataDirection;

		//! The data position.
		protected Vector3 dataPosition;

		//! The init object complete.
		protected bool isObjectReady = false;

		// 当前显示状态 
		protected bool isShow = true;

		//! The active.
		protected bool isActive = true;

		//! The show modified.
		protected bool showModified = false;

		//! The remove flag.
		protected bool removeFlag = false;

		//! The Object's transform.
		private Transform transform = null;

		//! is loaded.
		protected bool isResLoading = false;

		//! The prefab is ready.
		protected bool isPrefabReady = false;

		//! The classfied effects.
		protected ClassfiedEffects classfiedEffects = null;

		public BaseObject()
		{
		}

		/// <summary>
		/// Gets a value indicating whether this instance is init complete.
		/// </summary>
		/// <value><c>true</c> if this instance is init complete; otherwise, <c>false</c>.</value>
		public bool IsInitComplete
		{
			get { return isObjectReady; }
		}

		public ISceneOpInterface CurrScene
		{
			// The scene and the res controller are held through weak references, so a removed
			// scene can be collected and these getters may then return null.
			get { return currScene == null ? null : (ISceneOpInterface)currScene.Target; }
			set { currScene = value == null ? null : new WeakReference(value); }
		}

		public IObjectResController CurrObjectResController
		{
			get { return currObjectResController == null ? null : (IObjectResController)currObjectResController.Target; }
			set { currObjectResController = value == null ? null : new WeakReference(value); }
		}

		public bool Active
		{
			// An object marked for removal reports inactive even when isActive is still true.
			get { return isActive && !removeFlag; }
			set
			{
				isActive = value;
				showModified = true;
				// Show runs before the scene is notified, so a scene handler already sees the new
				// visibility.
				Show(value);
				if (CurrScene != null)
				{
					CurrScene.OnObjectActive(this, value);
				}
			}
		}

		public bool RemoveFlag
		{
			get { return removeFlag; }
			set { removeFlag = value; }
		}

		/// <summary>
		/// Gets the transform.
		/// </summary>
		/// <value>The transform.</value>
		public Transform Transform
		{
			get
			{
				// The transform is cached on first access after the prefab exists; Destroy clears
				// the cache.
				if (this.transform != null)
					return this.transform;
				if (prefab == null)
					return null;
				this.transform = prefab.transform;
				return this.transform;
			}
		}

		/// <summary>
		/// Gets or sets the speed.
		/// </summary>
		/// <value>The speed.</value>
		public double DataSpeed
		{
			get { return dataSpeed; }
			set
			{
				dataSpeed = value;
				OnSetDataSpeed(value);
			}
		}

		public double IdleSpeed { get; set; }

		public double FightSpeed { get; set; }

		/// <param name="speed">Speed.</param>
		protected virtual void OnSetDataSpeed(double speed)
		{
		}

		/// <summary>
		/// Gets or sets the direction.
		/// </summary>
		/// <value>The direction.</value>
		public Vector3 DataDirection
		{
			get { return dataDirection; }
			set
			{
				dataDirection = value;
				OnSetDataDirection(value);
			}
		}

		/// <param name="dir">Dir.</param>
		protected virtual void OnSetDataDirection(Vector3 dir)
		{
		}

		/// <summary>
		/// Gets or sets the direction.
		/// </summary>
		/// <value>The direction.</value>
		public Vector3 Direction
		{
			get { return dataDirection; }
			set
			{
				DataDirection = value;
				OnSetDirection(value);
			}
		}

		/// <param name="dir">Dir.</param>
		protected virtual void OnSetDirection(Vector3 dir)
		{
		}

		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		/// <value>The position.</value>
		public Vector3 DataPosition
		{
			get { return dataPosition; }
			set
			{
				dataPosition = value;
				OnSetDataPosition(value);
			}
		}

		public Vector3 Pos
		{
			// Before the prefab loads, the logical DataPosition stands in for the transform
			// position.
			get { return Transform != null ? Transform.position : DataPosition; }
			set
			{
				// Both are written, so the position survives until the prefab exists and Init can
				// apply it.
				if (Transform != null) Transform.position = value;
				DataPosition = value;
			}
		}

		/// <param name="pos">Position.</param>
		protected virtual void OnSetDataPosition(Vector3 pos)
		{
		}

		/// <summary>
		/// Gets the can move position.
		/// </summary>
		/// <returns>The can move position.</returns>
		/// <param name="targetPos">Target position.</param>
		public virtual Vector3 GetCanMovePos(Vector3 targetPos)
		{
			return targetPos;
		}

		/* 是否可见
		 */

		public bool IsShow { get { return isShow; } }

		public EffectComponent Effection { get { return effection; } }

		/// <summary>
		/// Prefabs the add component.
		/// </summary>
		/// <returns>The add component.</returns>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		public T PrefabAddComponent<T>() where T : Component
		{
			// Returns the existing component when there is one, so calling this more than once
			// never adds duplicates.
			T component = prefab.GetComponent<T>();
			if (component != null) return component;
			return prefab.AddComponent<T>();
		}

		/* 设置可见
		 */

		public virtual void Show(bool show)
		{
			// Repeated calls with the same value do nothing; before the prefab exists only the
			// flag is kept, and Update applies it once loading finishes.
			if (isShow == show)
				return;

			isShow = show;

			if (prefab != null)
			{
				if (!isShow)
				{
					// Effects are stopped before the object is deactivated. This needs
					// OnAssetLoaded to have set effection whenever prefab is set.
					effection.StopAll();
				}

				prefab.gameObject.SetActive(isShow);
			}
		}

		/* 是否初始化好, 用于资源初始化完成前不进行一些操作
		 */

		public virtual bool IsReady()
		{
			return isObjectReady;
		}

		public virtual void ReEnterScene()
		{
			OnInitComplete();
		}

		public virtual void Destroy()
		{
			// The references are dropped first so nothing reaches the scene while the prefab is
			// being torn down.
			CurrScene = null;
			CurrObjectResController = null;

			CoreUtility.Destroy(prefab);

			isObjectReady = false;
			transform = null;
			prefab = null;
		}

		#region 

		static public bool PickTerrainPos(Vector3 pos, ref Vector3 outPos)
		{
			RaycastHit result;
			// The ray starts at height 50 and runs 100 down, so it finds terrain between y = 50
			// and y = -50, against the Terrain layer only.
			Vector3 from = new Vector3(pos.x, 50, pos.z);

			Ray ray = new Ray(from, Vector3.down);
			
			int layerBit = 1 << LayerMask.NameToLayer("Terrain");
			
			if (Physics.Raycast(ray, out result, 100, layerBit))
			{
				outPos = result.point;
				return true;
			}
			else
			{
				// On a miss the input position is returned unchanged and the result is false.
				outPos = pos;
				return false;
			}
		}

		#endregion

		#region Init

		public virtual CountedEffectCacheInfo GetClassfiedEffect(int classfiedID)
		{
			if (classfiedEffects == null) return null;

			CountedEffectCacheInfo countedEffect = null;
			if (classfiedEffects.effects_.TryGetValue(classfiedID, out countedEffect) == false)
				return null;

			return countedEffect;
		}

		protected virtual void InitAsset()
		{
		}

		protected virtual bool IsAssetReady()
		{
			return prefab != null && isPrefabReady;
		}

		protected virtual void OnAssetLoaded()
		{
			effection = PrefabAddComponent<EffectComponent>();
		}

		protected virtual void OnInitComplete()
		{
		}

		#endregion

		/// <summary>
		/// Init this instance.
		/// </summary>
		protected virtual bool Init()
		{
			// The first call only starts the asset load and returns false. Later calls poll
			// IsAssetReady until it holds.
			if (!isResLoading)
			{
				isResLoading = true;
				InitAsset();
				return false;
			}

			return IsAssetReady();
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		public virtual void Update()
		{
			if (!isObjectReady)
			{
				// Init is retried each frame until it succeeds. OnUpdate does not run until then.
				isObjectReady = Init();
				if (!isObjectReady)
					return;

				// An object flagged for removal while loading never gets OnInitComplete, so it
				// never enters the scene.
				if (RemoveFlag)
					return;

				// 初始化完成后调用
				OnInitComplete();

				// 设置初始化后, 马上调用设置显示
				if (isShow != prefab.gameObject.activeSelf)
				{
					prefab.gameObject.SetActive(isShow);
				}
			}
			else if (isActive)
			{
				OnUpdate();
			}
		}

		public virtual void OnUpdate()
		{
		}

		public virtual void OnEndUpdate()
		{
		}

		public virtual void SetCamp(sbyte destCamp)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public virtual sbyte GetCamp()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
