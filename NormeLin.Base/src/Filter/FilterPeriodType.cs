namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Custom is zero, so the default is a user-defined period.
    /// </summary>
    public enum FilterPeriodType
    {
        Custom = 0,
        PreviousWeek,
        CurrentWeek,
        PreviousMonth,
        CurrentMonth,
        PreviousYear,
        CurrentYear,
        // Other-version member that Jalvavel.Edition's ReportTableLoader (196) compares with: no period type; a value of its own.
        None
    }
}
