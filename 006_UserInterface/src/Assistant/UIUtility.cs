/*
 * Shared string constants: four menu-path prefixes, each ending in a slash so a component name can
 * be appended directly, plus three fixed window key strings.
 */
namespace UserInterface.Assistant
{
    public static class UIUtility
    {
        public const string UIControls = "SylaNo/UIControls/";
        public const string UIPanels = "SylaNo/UIPanels/";
        public const string UIWindows = "SylaNo/UIWindows/";
        public const string UIElement = "SylaNo/UIElement/";

        public const string UIFirstLoginServer = "UI_WINDOW_SERVER_LOGIN_FIRST";
        public const string UISecondLoginServer = "UI_WINDOW_SERVER_LOGIN_SECOND";
        public const string UILastLoginServer = "UI_WINDOW_SERVER_LOGIN_LAST";
    }
}
