// Stand-in for NGUI's UIProgressBar and UISlider: a 0..1 value shown as the foreground's fill (sprite) or width, with onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    int mFullWidth = 0;

    public UIWidget foregroundWidget
    {
        get { return mFG; }
        set { mFG = value; }
    }

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v)
                return;
            mValue = v;
            ForceUpdate();
            EventDelegate.Execute(onChange);
        }
    }

    void Start()
    {
        ForceUpdate();
    }

    // A sprite foreground shows the value as its fill amount; another widget as a share of its full width.
    void ForceUpdate()
    {
        if (mFG == null)
            return;
        UISprite sprite = mFG as UISprite;
        if (sprite != null)
        {
            sprite.fillAmount = mValue;
            return;
        }
        if (mFullWidth <= 0)
            mFullWidth = mFG.width;
        mFG.width = Mathf.RoundToInt(mFullWidth * mValue);
    }
}

public class UISlider : UIProgressBar
{
}
