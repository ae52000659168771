namespace ElnoRa.Graphics
{
    /// <summary>
    /// The kind of tab a viewport stands in.
    /// </summary>
    public enum TabType
    {
        Unknown,
        Tab2D,
        Tab3D,
        TabImage,
        TabEyeshot2D,
    }
}
