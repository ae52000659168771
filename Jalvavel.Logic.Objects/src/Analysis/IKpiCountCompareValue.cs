/*
 * A compared KPI count carrying its value, its impact and a percentage.
 */
using ZalneBex.Enums.Analysis.Kpi;

namespace Jalvavel.Logic.Objects.Analysis;

public interface IKpiCountCompareValue
{
    int Value { get; }
    KpiImpact KpiImpact { get; }
    double Percent { get; }
}
