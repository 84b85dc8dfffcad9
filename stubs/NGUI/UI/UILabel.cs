// Stand-in for NGUI's UILabel: keeps its text; the printed size is estimated from the characters and the font size (no font is rendered).
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            if (autoResizeBoxCollider)
                ResizeCollider();
        }
    }

    /// <summary>
    /// The size the text takes without its markup: half the font size for a narrow character, the
    /// full size for a wide (CJK) one, one font size per line in height.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            string printed = NGUIMath.StripSymbols(mText);
            if (string.IsNullOrEmpty(printed))
                return Vector2.zero;
            string[] lines = printed.Split('\n');
            float widest = 0f;
            foreach (string line in lines)
            {
                float w = 0f;
                foreach (char c in line)
                    w += c < 0x1100 ? mFontSize * 0.5f : mFontSize;
                widest = Mathf.Max(widest, w);
            }
            return new Vector2(widest, lines.Length * mFontSize);
        }
    }
}
