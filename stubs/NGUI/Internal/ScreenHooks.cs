// Stand-in's own link to the engine stand-in's screen dump: how each NGUI widget describes itself (text, sprite, value) for `screen`.
using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine;

static class ScreenHooks
{
#pragma warning disable CA2255 // the stand-in registers itself when its assembly loads
    [ModuleInitializer]
    internal static void Register()
    {
        PlayerLoop.describeComponent = Describe;
    }

    /// <summary>
    /// What a player would see of the widget; null for other components and for disabled widgets.
    /// </summary>
    internal static string Describe(Component c)
    {
        Behaviour b = c as Behaviour;
        if (b == null || !b.enabled)
            return null;
        if (c is UILabel)
            return Quote(((UILabel)c).text);
        if (c is UISprite)
            return "sprite=" + ((UISprite)c).spriteName;
        if (c is UITexture)
        {
            Texture tex = ((UITexture)c).mainTexture;
            return "texture=" + (tex != null ? tex.name : "");
        }
        if (c is UIInput)
        {
            UIInput input = (UIInput)c;
            string shown = input.inputType == UIInput.InputType.Password ? new string('*', input.value.Length) : input.value;
            return "input=" + Quote(shown);
        }
        if (c is UIToggle)
            return "toggle=" + (((UIToggle)c).value ? "on" : "off");
        if (c is UIProgressBar)
            return "value=" + ((UIProgressBar)c).value.ToString("0.##", CultureInfo.InvariantCulture);
        if (c is UIPopupList)
            return "choice=" + Quote(((UIPopupList)c).value);
        if (c is UIButton)
            return ((UIButton)c).isEnabled ? "button" : "button (disabled)";
        return null;
    }

    static string Quote(string s)
    {
        return "\"" + (s ?? "").Replace("\n", "\\n") + "\"";
    }
}
