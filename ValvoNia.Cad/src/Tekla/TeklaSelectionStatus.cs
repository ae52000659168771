namespace ValvoNia.Cad.Tekla
{
    /// <summary>
    /// Success is 3 here, not 2 as in TeklaFilteringStatus. Do not cast between these two enums.
    /// </summary>
    public enum TeklaSelectionStatus
    {
        Unknown,
        PhaseNotFound,
        NoComponentFound,
        Success,
        SelectionError,
        SelectionCancelled,
        InvalidModel,
        // Another version's outcomes that QuavoRio's TeklaLink (017) returns; own values (chosen).
        NoElementSelected = 7,
        NotModelOpen = 8
    }
}
