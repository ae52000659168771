namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// There is no zero member, and there are gaps: 2 to 10.
    /// </summary>
    public enum WorkloadStatus
    {
        Scheduled=1,
        Check=2,
        Produced=10,
        // Other-version state that Jalvavel.Processes.Plm's FeedbackProcess (082) sets; own value (chosen).
        Processing=11,
        // Other-version state that 053's workload calendar (MixedResourcesData) shows as parked; own value (chosen).
        OnHold=12,
    }
}
