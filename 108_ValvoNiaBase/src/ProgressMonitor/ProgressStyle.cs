namespace ValvoNia.Base.ProgressMonitor
{
    /// <summary>
    /// Direction in which a progress monitor bar fills.
    /// </summary>
    public enum ProgressStyle
    {
        Horizontal,
        Vertical
    }
}
