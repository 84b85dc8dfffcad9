/*
 * Holds the per-tip state that HeadTipsManager reads and writes: the followed target and optional
 * hang point, the optional name label, HP sliders and table, the display mode and the remaining
 * lifetime.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.App;
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using EngineCommon.Components;
using EngineCommon.Basis;
using UserInterface.Controls;
using UserInterface.Assistant;

namespace UserInterface.Common
{
	[AddComponentMenu("SylaNo/UIPanels/HeadTipsObject")]
	public sealed class HeadTipsObject : MonoBehaviour
	{
		[HideInInspector]
		[SerializeField]
		public GameObject target = null;
		[HideInInspector]
		[SerializeField]
		public Transform hangPoint = null;
		
		public UILabel nameLabel = null;
		public UISlider normalHP = null;
		public UISlider bossHP = null;
        public UITableEx table = null;

		[HideInInspector]
		[SerializeField]
		public bool alwaysDisplay = false;
		/// <summary>
		/// Counted down by HeadTipsManager.Update; zero or less counts as expired.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		public float lifeTime = 0f;
	}
}
