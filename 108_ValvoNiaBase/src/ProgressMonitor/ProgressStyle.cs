namespace ValvoNia.Base.ProgressMonitor
{
    /// <summary>
    /// Direction in which a progress monitor bar fills.
    /// </summary>
    public enum ProgressStyle
    {
        Horizontal,
        Vertical,
        // Other-version member: the vertical gauge with its percentage that 141's workstation tile draws; own value (chosen).
        VerticalPercent
    }
}
