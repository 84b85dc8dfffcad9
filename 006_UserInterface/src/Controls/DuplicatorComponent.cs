using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills its object with copies of a template when it wakes: count copies under this object
/// (more than one named after the template and numbered from 0), each keeping the template's
/// active flag as Instantiate does, then hands them to functionName of the nearest object, this one or one
/// above, that has it: void Handler(GameObject[] copies). A pool window gets its slots this way
/// (FlyTipsWindow.InitFlyTipsPool, GetPromptPopUpWindow.InitPool); a list cell's icon goes to the
/// cell's own OnDuplicateEnd, not also to a template above the list that has one of the same name.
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
            if (count > 1)
            {
                copies[i].name = template.name + i;
            }
        }
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (HasHandler(t.gameObject))
            {
                t.gameObject.SendMessage(functionName, copies, SendMessageOptions.DontRequireReceiver);
                return;
            }
        }
    }

    private bool HasHandler(GameObject go)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            for (System.Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(flags | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == functionName)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
