using UnityEngine;

/// <summary>
/// Fills a window with copies of a template: when it wakes it puts count copies under its own
/// object and hands them to the method named functionName, void F(GameObject[] gos), of the
/// scripts on its object and on the objects above (for example SkillOpenTipsWindow.InitSkillCell).
/// PvpRuleWindow keeps one in its inspector data.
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
        GameObject[] gos = new GameObject[count];
        for (int i = 0; i < count; ++i)
        {
            gos[i] = (GameObject)Instantiate(template);
            gos[i].transform.SetParent(transform, false);
        }
        for (Transform t = transform; t != null; t = t.parent)
        {
            t.gameObject.SendMessage(functionName, gos, SendMessageOptions.DontRequireReceiver);
        }
    }
}
