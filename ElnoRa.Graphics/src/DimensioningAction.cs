namespace ElnoRa.Graphics
{
    /// <summary>
    /// The dimensioning command a viewport is running.
    /// </summary>
    public enum DimensioningAction
    {
        None,
        Linear,
        Radial,
        Angular,
        Auto,
        Delete,
        Clear,
    }
}
