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
        VerticalPercent,
        // Other-version member: the round gauge that 141's shipping calendar items ask for; own value (chosen). Draw knows no such style and draws nothing for it (the item prints the percentage itself).
        Circle
    }
}
