using System;
using System.Collections.Generic;
using ZalneBex.Enums.Analysis;

namespace Jalvavel.Logic.Objects.Analysis;

/// <summary>
/// Query Object used to send the query to execute
/// </summary>
public interface IFeedbackCslAlarmMessageQueryObject : ILogicObject
{
    /// <summary>
    /// These members are get-only, so a query is fixed once it is built.
    /// </summary>
    FeedbackAnalysisStatMode FeedbackAnalysisStatMode { get; } // Global or Detailed
    FeedbackCslDataViewQuery FeedbackCslDataViewQuery { get; } // View to Query (One view for All queries).
    FeedbackAnalysisQueryMode FeedbackAnalysisQueryMode { get; } //Query Request by time or by type
    int CompanyId { get; }
    /// <summary>
    /// A HashSet, so each workstation is queried once.
    /// </summary>
    HashSet<int> WorkstationIds { get; }
    IEnumerable<IAnalysisPeriod> AnalysisPeriods { get; }
    /// <summary>
    /// Used when a single workstation is targeted, as opposed to WorkstationIds or
    /// RequestDataForAllWorkstations.
    /// </summary>
    int UniqueWorkstationId { get; }
    bool RequestDataForAllWorkstations { get; }
}
