namespace NormeLin.Plm.WorkResource
{
    /// <summary>
    /// How a resource event repeats, as stored in its REV_REC column. NONE is 0 (ScheduleModelFactory treats any value
    /// above 0 as recurring); the values of the others are chosen.
    /// </summary>
    public enum RecurType
    {
        NONE = 0,
        DAILY = 1,
        WEEKLY = 2,
        MONTHLY = 3
    }
}
