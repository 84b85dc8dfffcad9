// Stand-in for NGUI's UIInput: keeps its value (shown on its label, or the default text when empty), takes typed text and fires onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum InputType
    {
        Standard,
        AutoCorrect,
        Password,
    }

    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public int characterLimit = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mValue = "";
    [SerializeField] protected string mDefaultText = "";

    bool mStarted = false;

    /// <summary>
    /// The text in the field, cut to characterLimit; a change updates the label and fires onChange.
    /// </summary>
    public string value
    {
        get { return mValue ?? ""; }
        set
        {
            Start();
            string text = value ?? "";
            if (characterLimit > 0 && text.Length > characterLimit)
                text = text.Substring(0, characterLimit);
            if (text == mValue)
                return;
            mValue = text;
            UpdateLabel();
            EventDelegate.Execute(onChange);
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value)
                selection = this;
            else if (selection == this)
                selection = null;
        }
    }

    void Start()
    {
        if (mStarted)
            return;
        mStarted = true;
        if (label == null)
            label = GetComponentInChildren<UILabel>();
        if (label != null && string.IsNullOrEmpty(mDefaultText))
            mDefaultText = label.text;
        UpdateLabel();
    }

    void OnDisable()
    {
        isSelected = false;
    }

    void OnClick()
    {
        isSelected = true;
    }

    /// <summary>
    /// What the player types: the field is selected and its value becomes the text.
    /// </summary>
    void OnTypeText(string text)
    {
        isSelected = true;
        value = text;
    }

    // The label shows the value (stars for a password), or the default text when the value is empty.
    void UpdateLabel()
    {
        if (label == null)
            return;
        if (string.IsNullOrEmpty(mValue))
            label.text = mDefaultText;
        else
            label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
    }
}
