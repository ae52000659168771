/*
 * A collection of query result statuses kept per workstation, each entry a workstation id, its
 * name and a status, read as tuples by enumeration and by workstation id through the indexer, with
 * several ways to add, update or upsert entries.
 */
using System.Collections.Generic;
using ZalneBex.Enums.Analysis;

namespace Jalvavel.Logic.Objects.Analysis;

public interface IFeedbackWorkstationCollectionResult : ILogicObject, IEnumerable<(int workstationId, string workstationName, FeedbackAnalysisQueryResultStatus resultStatus)>
{
    FeedbackAnalysisQueryResultStatus this[int workstationId] { get; set; }
    void Add(int workstationId, string workstationName, FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType);
    /// <summary>
    /// This overload adds several workstations at once under one shared status and takes no
    /// workstation names.
    /// </summary>
    void Add(IEnumerable<int> workstationIds, FeedbackAnalysisQueryResultStatus resultStatus);
    bool TryAdd(int workstationId, string workstationName, FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType);
    bool Update(int workstationId, string newWorkstationName, FeedbackAnalysisQueryResultStatus newQueryResultType);
    bool Contains(int workstationId);
    void Upsert(int workstationId, string workstationName, FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType);
}
