/*
 * Tells whether a KPI reads as neutral (0, the default), positive or negative.
 */
namespace ZalneBex.Enums.Analysis.Kpi
{
    public enum KpiImpact
    {
        Neutral,
        Positive,
        Negative
    }
}
