namespace ValvoNia.Cad.Tekla
{
    /// <summary>
    /// Success is 2, not 0. Test for the Success member itself rather than for a zero value.
    /// </summary>
    public enum TeklaFilteringStatus
    {
        Unknown,
        PhaseNotFound,
        Success,
        FilteringError,
        FilteringCancelled,
        InvalidModel,
        // Another version's outcomes that QuavoRio's TeklaLink (017) returns; own values (chosen).
        NoFilterApplied = 6,
        NotModelOpen = 7
    }
}
