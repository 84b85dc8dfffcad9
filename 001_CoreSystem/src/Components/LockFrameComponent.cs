using UnityEngine;

namespace CoreSystem.Components
{
	/// <summary>
	/// Holds the game to lockFrameRate frames per second; 0 leaves the rate free.
	/// </summary>
	[AddComponentMenu("SylaNo/Basis/LockFrameComponent")]
	public class LockFrameComponent : MonoBehaviour
	{
		public float lockFrameRate = 0f;

		private void Update()
		{
			int rate = lockFrameRate > 0f ? Mathf.RoundToInt(lockFrameRate) : -1;
			if (Application.targetFrameRate != rate)
				Application.targetFrameRate = rate;
		}
	}
}
