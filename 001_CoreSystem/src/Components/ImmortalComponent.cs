using UnityEngine;

namespace CoreSystem.Components
{
	/// <summary>
	/// Keeps its object (and its root) alive across scene loads.
	/// </summary>
	[AddComponentMenu("SylaNo/Basis/ImmortalComponent")]
	public class ImmortalComponent : MonoBehaviour
	{
		private void Awake()
		{
			DontDestroyOnLoad(transform.root.gameObject);
		}
	}
}
