namespace UserInterface.Data
{
    /// <summary>
    /// Values of UiEnvData.LoginType, which is 0 on a fresh login and is set when the game goes
    /// back to the role panel.
    /// </summary>
    public static class EnvDataManager
    {
        public enum LOGIN_TYPE
        {
            LOGIN_NORMAL = 0,
            LOGIN_BACK_TO_ROLE_PANEL = 1,
        }
    }
}
