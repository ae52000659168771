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
        CurrentYear
    }
}
