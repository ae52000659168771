/*
 * Holds the result of a feedback analysis run over one or more analysis periods, plus the period
 * and per-workstation summary types it uses. FeedbackDataAnalysisPeriodResult takes every part
 * through its constructor: the query object, the per-workstation status collection, an overall
 * status, the raw DataTable for each period and the processed rows grouped by period. It exposes
 * them through getter-only properties. The collections are stored and returned as given, so
 * whoever builds the result shares them with every reader.
 */
using ZalneBex.Enums.Analysis;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Logic.Objects.Analysis
{
    /// <summary>
    /// AnalysisPeriod declares no equality members, so when an instance is a key in the Results
    /// dictionary, lookups match it by reference, not by its index, type or dates.
    /// </summary>
    public class AnalysisPeriod : IAnalysisPeriod
    {
        public int PeriodIndex { get; set; }
        public PeriodType PeriodType { get; set; }
        public System.DateTime? EndDate { get; set; }
        public System.DateTime? StartDate { get; set; }
    }

    public class FeedbackCslAlarmAndMessageSummary : IFeedbackCslAlarmAndMessageSummary
    {
        public int WorkstationId { get; set; }
        public IAnalysisPeriod AnalysisPeriod { get; set; }
        public int MessageCount { get; set; }
        public int AlarmCount { get; set; }
        /// <summary>
        /// NbAlarms and NbMessages have no storage of their own: reading or writing them reads or
        /// writes AlarmCount and MessageCount, so both names always show the same number.
        /// </summary>
        public int NbAlarms { get => AlarmCount; set => AlarmCount = value; }
        public int NbMessages { get => MessageCount; set => MessageCount = value; }
        public System.DateTime? FirstOccurrenceDate { get; set; }
        public string FormName { get; set; }
    }

    public class FeedbackDataAnalysisPeriodResult : IFeedbackDataAnalysisPeriodResult
    {
        private IFeedbackCslAlarmMessageQueryObject feedbackCslAlarmMessageQueryObject;
        private IFeedbackWorkstationCollectionResult workstationCollectionResult;
        private FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType;
        /// <summary>
        /// The element names in this tuple are only for the compiler; the RawResults property
        /// exposes the same sequence under the names analysisPeriod and data.
        /// </summary>
        private IEnumerable<(IAnalysisPeriod AnalysisPeriod, DataTable)> rawResults;
        private Dictionary<IAnalysisPeriod, List<object>> results;

        public FeedbackDataAnalysisPeriodResult(
            IFeedbackCslAlarmMessageQueryObject feedbackCslAlarmMessageQueryObject,
            IFeedbackWorkstationCollectionResult workstationCollectionResult,
            FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType,
            IEnumerable<(IAnalysisPeriod AnalysisPeriod, DataTable)> rawResults,
            Dictionary<IAnalysisPeriod, List<object>> results)
        {
            this.feedbackCslAlarmMessageQueryObject = feedbackCslAlarmMessageQueryObject;
            this.workstationCollectionResult = workstationCollectionResult;
            this.feedbackAnalysisQueryResultType = feedbackAnalysisQueryResultType;
            this.rawResults = rawResults;
            this.results = results;
        }

        public IFeedbackCslAlarmMessageQueryObject QueryObject => feedbackCslAlarmMessageQueryObject;

        public IFeedbackWorkstationCollectionResult ProcessedWorkstationResult => workstationCollectionResult;

        public FeedbackAnalysisQueryResultStatus ResultStatus => feedbackAnalysisQueryResultType;

        public IEnumerable<(IAnalysisPeriod analysisPeriod, DataTable data)> RawResults => rawResults;

        /// <summary>
        /// The dictionary is returned as given, so callers can add or remove rows for any period
        /// after construction.
        /// </summary>
        public Dictionary<IAnalysisPeriod, List<object>> Results => results;
    }
}
