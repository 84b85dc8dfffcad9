// Stand-in for NGUI's TypewriterEffect: reveals the label's text a few characters per second, then fires onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    float mShown = 0f;
    bool mActive = false;
    bool mReset = true;

    /// <summary>
    /// Starts again from an empty label, typing whatever text the label holds now.
    /// </summary>
    public void ResetToBeginning()
    {
        mReset = true;
        mActive = true;
        mShown = 0f;
    }

    /// <summary>
    /// Shows the whole text at once and fires onFinished.
    /// </summary>
    public void Finish()
    {
        if (!mActive)
            return;
        mActive = false;
        if (!mReset && mLabel != null)
            mLabel.text = mFullText;
        mReset = false;
        EventDelegate.Execute(onFinished);
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
        mShown = 0f;
    }

    void Update()
    {
        if (!mActive)
            return;
        if (mReset)
        {
            mReset = false;
            mLabel = GetComponent<UILabel>();
            mFullText = mLabel != null ? mLabel.text : "";
            mShown = 0f;
        }
        if (mLabel == null)
        {
            Finish();
            return;
        }
        mShown += Mathf.Max(1, charsPerSecond) * Time.deltaTime;
        int count = Mathf.Min(mFullText.Length, (int)mShown);
        mLabel.text = mFullText.Substring(0, count);
        if (count >= mFullText.Length)
            Finish();
    }
}
