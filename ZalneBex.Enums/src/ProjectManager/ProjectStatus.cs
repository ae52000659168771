namespace ZalneBex.Enums.ProjectManager
{
    /// <summary>
    /// Tracking states of a programme (pgm_ArchivePgmTrackingState) that Nesting_Factory selects between. Values
    /// chosen after the same factory's other filter on that column, "in (1,2,3)" for running, to be closed and ended.
    /// </summary>
    public enum ProjectStatus
    {
        ProgramForProduction = 1,
        Archived = 3
    }
}
