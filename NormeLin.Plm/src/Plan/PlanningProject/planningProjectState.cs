namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// State of a planning project against its end date, as PlanningProject_Row works it out: no date, on time, within the
    /// critical duration before the end, past the end.
    /// </summary>
    public enum planningProjectState
    {
        undefined,
        normal,
        alert,
        critical,
    }
}
