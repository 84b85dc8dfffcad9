// Stand-in for NGUI's Localization and UILocalize: keys looked up in the "Localization" text asset (CSV: KEY,value), the key itself when missing.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static Dictionary<string, string> mDictionary;

    /// <summary>
    /// The text for the key from Resources/Localization (first column the key, second the text);
    /// a key that is not there comes back as it is.
    /// </summary>
    public static string Get(string key)
    {
        if (string.IsNullOrEmpty(key))
            return key;
        if (mDictionary == null)
            Load();
        string val;
        return mDictionary.TryGetValue(key, out val) ? val : key;
    }

    static void Load()
    {
        mDictionary = new Dictionary<string, string>();
        TextAsset asset = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
        if (asset == null || string.IsNullOrEmpty(asset.text))
            return;
        bool header = true;
        foreach (string raw in asset.text.Split('\n'))
        {
            string line = raw.TrimEnd('\r');
            if (line.Length == 0)
                continue;
            List<string> cells = SplitCsv(line);
            if (header)
            {
                header = false;
                if (cells[0] == "KEY")
                    continue;
            }
            if (cells.Count > 1)
                mDictionary[cells[0]] = cells[1].Replace("\\n", "\n");
        }
    }

    // One CSV line: commas separate cells, double quotes enclose a cell and "" stands for a quote.
    static List<string> SplitCsv(string line)
    {
        List<string> cells = new List<string>();
        System.Text.StringBuilder cell = new System.Text.StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                    quoted = false;
                else
                    cell.Append(c);
            }
            else if (c == '"')
                quoted = true;
            else if (c == ',')
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
            }
            else
                cell.Append(c);
        }
        cells.Add(cell.ToString());
        return cells;
    }
}

/// <summary>
/// Puts the localized text of its key into the label (or the sprite name) on the same object.
/// </summary>
public class UILocalize : MonoBehaviour
{
    public string key;

    public string value
    {
        set
        {
            if (string.IsNullOrEmpty(value))
                return;
            UILabel lbl = GetComponent<UILabel>();
            if (lbl != null)
            {
                lbl.text = value;
                return;
            }
            UISprite sp = GetComponent<UISprite>();
            if (sp != null)
                sp.spriteName = value;
        }
    }

    void OnEnable()
    {
        if (!string.IsNullOrEmpty(key))
            value = Localization.Get(key);
    }
}
