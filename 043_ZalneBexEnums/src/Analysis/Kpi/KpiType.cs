namespace ZalneBex.Enums.Analysis.Kpi
{
    /// <summary>
    /// Count is the only KPI type.
    /// </summary>
    public enum KpiType
    {
        Count
    }
}
