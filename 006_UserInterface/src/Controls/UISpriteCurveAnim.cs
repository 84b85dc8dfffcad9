/*
 * Moves a sprite from where BeginMove finds it toward a target. X moves linearly with elapsed
 * curve time, Y follows motionCurve, scale follows scaleCurve, and speedCurve sets how fast that
 * time advances. Once the time used passes 1, OnReachTarget fires every frame until a handler
 * stops it.
 */
using UnityEngine;
using CoreSystem.Basis;

namespace UserInterface.Controls
{
	public class UISpriteCurveAnim : MonoBehaviour 
	{
		[SerializeField] AnimationCurve motionCurve;
		[SerializeField] AnimationCurve speedCurve;
		[SerializeField] AnimationCurve scaleCurve;

		public event Param1Handler<GameObject> OnReachTarget;

		float curTime; 

		Vector3 startPos;
		Vector3 targetPos;
		Vector3 initScale;

		public void BeginMove(GameObject target)
		{
			startPos = transform.position;
			targetPos = target.transform.position;
			initScale = transform.localScale;
			curTime = 0;
		}

		void Update()
		{
			float inrollTime = curTime;

			// Z is never set, so the sprite is always placed at z = 0.
			Vector3 pos = Vector3.zero;
			pos.x = Mathf.Lerp( startPos.x, targetPos.x, inrollTime );
			pos.y = Mathf.Lerp( startPos.y, targetPos.y, motionCurve.Evaluate(inrollTime) );
			transform.position = pos;
			transform.localScale = initScale*scaleCurve.Evaluate(curTime);

 			// Time advances by speedCurve at the current time, so a curve value of 0 stalls the
 			// motion.
 			curTime += Time.deltaTime*speedCurve.Evaluate(curTime);

			// Tests the time used this frame, before the increment.
			if( inrollTime > 1 )	if( OnReachTarget != null ) OnReachTarget( gameObject );
		}
	}
}
