using UnityEngine;

/// <summary>
/// Fills its object with copies of a template when it wakes: count copies under this object,
/// named after the template and numbered from 0 and each keeping the template's active flag as
/// Instantiate does, then hands them to functionName
/// of this object or one above it: void Handler(GameObject[] copies). A pool window gets its
/// slots this way (FlyTipsWindow.InitFlyTipsPool, GetPromptPopUpWindow.InitPool).
/// </summary>
[AddComponentMenu("SylaNo/UIControls/DuplicatorComponent")]
public class DuplicatorComponent : MonoBehaviour
{
    public GameObject template = null;
    public int count = 1;
    public string functionName = string.Empty;

    void Awake()
    {
        if (template == null)
        {
            return;
        }
        GameObject[] copies = new GameObject[count];
        for (int i = 0; i < count; ++i)
        {
            copies[i] = (GameObject)Instantiate(template, transform);
            copies[i].name = template.name + i;
        }
        if (!string.IsNullOrEmpty(functionName))
        {
            SendMessageUpwards(functionName, copies, SendMessageOptions.DontRequireReceiver);
        }
    }
}
