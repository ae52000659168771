namespace ZalneBex.Enums.Analysis.Kpi
{
    /// <summary>
    /// Count is the only KPI type.
    /// </summary>
    public enum KpiType
    {
        Count,
        /// <summary>
        /// An alarm indicator (062's KpiResponseMapper); chosen value.
        /// </summary>
        Alarm = 1
    }
}
