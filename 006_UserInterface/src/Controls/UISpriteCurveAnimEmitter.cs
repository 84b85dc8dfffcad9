/*
 * Pools sprites that fly from a point in the scene to a target in the UI. Start fills the pool
 * with capacity copies of prefab, each with a UISpriteCurveAnim and each inactive. EmitScreen
 * takes one from the pool, maps the world position through the scene camera into UI camera space,
 * and starts its move. On arrival the emitter re-raises OnReachTarget, then hides the sprite and
 * returns it to the pool. Emit needs Start to have run first.
 */
using UnityEngine;

using CoreSystem.Basis;
using CoreSystem.App;

using EngineCommon.Basis;
using EngineCommon;

namespace UserInterface.Controls
{
	public class UISpriteCurveAnimEmitter : MonoBehaviour 
	{
		public event Param1Handler<GameObject> OnReachTarget; 

		[SerializeField] GameObject prefab;
		[SerializeField] Transform parent;
		[SerializeField] GameObject target;
		[SerializeField] int capacity;

		PoolGenerator<GameObject> spritePool;

		static Param1Handler<GameObject> cp;

		public void Emit(Vector3 worldPos)
		{
			EmitScreen(worldPos);
		}
		/// <summary>
		/// Multiplies local scales up the parent chain, ignoring rotation; for example, a local 2
		/// under a parent of 0.5 gives 1.
		/// </summary>
		public static Vector3 GetWorldScale(Transform transform)
		{
			Vector3 worldScale = transform.localScale;
			Transform parent = transform.parent;
			while (parent != null)
			{
				worldScale = Vector3.Scale(worldScale,parent.localScale);
				parent = parent.parent;
			}
			return worldScale;
		}
		public void EmitScreen(Vector3 worldPos)
		{
			GameObject newObj = spritePool.Generate();

			Vector3 spritePos = AppInstance.sceneCamera.WorldToScreenPoint(worldPos);
			// Screen depth is forced to 0 before the point is converted back into the UI camera's
			// world space.
			Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(spritePos.x, spritePos.y, 0));

			newObj.transform.position = pos;
			newObj.transform.localScale = prefab.transform.localScale;

			UISpriteCurveAnim curveAnim = newObj.GetComponent<UISpriteCurveAnim>();
			curveAnim.BeginMove(target);
		}
		void Start()
		{
			spritePool = new PoolGenerator<GameObject>();
			spritePool.BuildEvent += (obj)=>
			{
				if( parent != null ) obj.transform.parent = parent;
				else					obj.transform.parent = transform;

				UISpriteCurveAnim curveAnim = obj.GetComponent<UISpriteCurveAnim>();
				if( curveAnim == null )
					curveAnim = obj.AddComponent<UISpriteCurveAnim>();
				// Hiding and collecting the sprite here also stops the per-frame repeat of the
				// arrival event.
				curveAnim.OnReachTarget += (sprObj)=>
				{
					if( OnReachTarget != null ) OnReachTarget( sprObj );
					sprObj.SetActive(false); spritePool.Collect( sprObj );
				};
				obj.gameObject.SetActive(false);
			};
			spritePool.GenerateEvent += (obj)=>
			{
				obj.gameObject.SetActive(true);
			};

			spritePool.Build(prefab,capacity,false);
		}
		void Update()
		{

		}
	}
}
