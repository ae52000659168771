/*
 * Read-only filter row: id, display name and ProjectAnalysisFilter level.
 */
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis
{
    public interface IFilterRow
    {
        int FilterId { get; }
        string DisplayName { get; }
        ProjectAnalysisFilter Level { get; }
    }
}
