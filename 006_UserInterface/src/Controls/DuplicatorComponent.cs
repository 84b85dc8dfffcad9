using UnityEngine;

/// <summary>
/// Marks the object whose copies a window fills; PvpRuleWindow keeps one in its inspector data.
/// </summary>
[AddComponentMenu("SylaNo/UIControls/DuplicatorComponent")]
public class DuplicatorComponent : MonoBehaviour
{
}
