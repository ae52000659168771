namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// How a drafted entity stands against the model: drawn new, or an existing one changed.
    /// </summary>
    public enum DraftView
    {
        New,
        Updated
    }
}
