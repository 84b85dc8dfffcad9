namespace GameWorld
{
    /// <summary>
    /// The tag World loads its settings and UI root with; AssetManager takes it as the number of
    /// copies to make, so UI is one copy.
    /// </summary>
    public enum AssetBundleTag
    {
        UI = 1,
    }
}
