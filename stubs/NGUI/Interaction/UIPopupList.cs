// Stand-in for NGUI's UIPopupList: a list of items and the chosen value; choosing fires onChange (no popup is drawn, a click chooses the next item).
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value)
                return;
            mSelectedItem = value;
            EventDelegate.Execute(onChange);
        }
    }

    void OnClick()
    {
        if (!enabled || items.Count == 0)
            return;
        value = items[(items.IndexOf(mSelectedItem) + 1) % items.Count];
    }
}
