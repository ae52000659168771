using System.Collections.Generic;
using System.Data;
using ZalneBex.Enums.Analysis;

namespace Jalvavel.Logic.Objects.Analysis;

/// <summary>
/// The interface for the data analysis result.
/// This object will contain all result for all workstations and will segregate the result per workstations
/// </summary>
public interface IFeedbackDataAnalysisPeriodResult : IFeedbackAnalysisProviderResult, ILogicObject
{
    /// <summary>
    /// The query that produced this result, kept so results can be traced back to their inputs.
    /// </summary>
    IFeedbackCslAlarmMessageQueryObject QueryObject { get; }
    IFeedbackWorkstationCollectionResult ProcessedWorkstationResult { get; }
    FeedbackAnalysisQueryResultStatus ResultStatus { get; }
    /// <summary>
    /// One raw DataTable for each analysis period, before any processing.
    /// </summary>
    IEnumerable<(IAnalysisPeriod analysisPeriod, DataTable data)> RawResults { get; }
    /// <summary>
    /// Processed rows keyed by period. Keys are IAnalysisPeriod references, so lookups depend on
    /// that type's equality.
    /// </summary>
    Dictionary<IAnalysisPeriod, List<object>> Results { get; }
}
