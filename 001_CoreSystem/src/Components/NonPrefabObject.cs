using UnityEngine;
using CoreSystem;
using CoreSystem.App;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.Components;

namespace CoreSystem.Components
{
	/// <summary>
	/// 非通过预设物来添加的游戏对象用这个组件
	/// </summary>
	[AddComponentMenu("SylaNo/Basis/NonPrefabObject")]
	public class NonPrefabObject : MonoBehaviour
	{

	}
}
