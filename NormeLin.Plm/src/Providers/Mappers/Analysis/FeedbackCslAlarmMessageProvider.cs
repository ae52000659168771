/*
 * Loads alarm and message feedback for each analysis period of a query and turns it into a
 * per-workstation status result. Each public method asks GetAnalysisDataByAnalysisPeriodProvider
 * for a delegate chosen by the query's data view and stat mode. It calls that delegate once per
 * period to get a DataTable from FeedbackAlrCsl_Factory over the base connection, and keeps the
 * (period, table) pairs. Only the first period's table then goes to
 * ToFeedbackWorkstationCollectionResult, together with a method-specific row classifier that
 * decides each workstation's status. The summary method also maps every period's rows to summary
 * objects; the other methods pass null for that part of the result.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Providers;
using NormeLin.Plm.Feedback.FeedbackAlrCsl;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Providers.Analysis;
using ZalneBex.Enums.Analysis;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace NormeLin.Plm.Providers.Mappers.Analysis
{
    /// <summary>
    /// Reads through the connection held by ProviderBase, which is built from the IDbParams given
    /// to the constructor. The class keeps no per-call state, so each call rebuilds its delegate
    /// and tables from scratch.
    /// </summary>
    internal class FeedbackCslAlarmMessageProvider : ProviderBase, IFeedbackCslAlarmAndMessageProvider
    {
        private const string WorkstationIdFieldName = "WS_ID";
        private const string WorkstationNameFieldName = "WS_NAM";

        public FeedbackCslAlarmMessageProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// Needs a query whose data view is AlarmMessageSummary with stat mode Count; any other
        /// pairing yields a null delegate and the ArgumentNullException below. With no analysis
        /// periods the method returns null rather than a status result.
        /// </summary>
        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageSummary(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            // A null query is reported through the result status instead of an exception, with
            // every other part of the result null.
            if (null == queryObject) return new FeedbackDataAnalysisPeriodResult(null, null, FeedbackAnalysisQueryResultStatus.InvalidFeedbackQueryObject, null, null);

            // Get value function to extract the analysis data (DataTable).
            var getAnalysisDataByAnalysisPeriod = GetAnalysisDataByAnalysisPeriodProvider(queryObject);
            // A null delegate means the view and stat mode pair is not one the selector
            // recognises.
            if (null == getAnalysisDataByAnalysisPeriod)
                throw new ArgumentNullException();

            var analysisPeriods = queryObject.AnalysisPeriods;

            // This list contains the datatables containing the analysis values
            var analysisDataCollection = new List<(IAnalysisPeriod analysisPeriod, DataTable dataTable)>();
            // This dictionary contains the feedbackLogs & alarms summaries for each period.
            var feedbackLogAndAlarmSummariesByPeriod = new Dictionary<IAnalysisPeriod, List<IFeedbackCslAlarmAndMessageSummary>>();
            foreach (var analysisPeriod in analysisPeriods)
            {
                // Each period triggers its own factory call, so the number of factory calls equals
                // the number of periods.
                var datatable = getAnalysisDataByAnalysisPeriod(analysisPeriod);
                analysisDataCollection.Add((analysisPeriod, datatable));
                // Every period's rows are mapped here, not just the first period's; a null table
                // from the factory would fail on Rows.
                var feedbackLogAndAlarmSummaries = FeedbackCslAlarmAndMessageSummaryMapper.ToPoco.FeedbackCslAlarmsAndMessagesSummary(datatable.Rows, analysisPeriod, true, -1);
                // Dictionary.Add throws ArgumentException if two periods of the query compare
                // equal as keys.
                feedbackLogAndAlarmSummariesByPeriod.Add(analysisPeriod, feedbackLogAndAlarmSummaries);
            }

            IFeedbackDataAnalysisPeriodResult result = null;

            // Zero periods leave the collection empty, so result stays null.
            if (analysisDataCollection.Count > 0)
            {

                // Only the first period's table feeds the workstation statuses; later periods
                // reach the caller only through the table collection and the per-period summaries.
                var dataTable = analysisDataCollection[0].dataTable;
                // This function transforms each data row (from the DataTable) into a FeedbackAnalysisQueryResultStatus enum value.
                Func<DataRow, FeedbackAnalysisQueryResultStatus> stateformatter = (da) => {
                    // When one of the summary values is missing, then the Feedback is Empty.
                    if (
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.NbAlarms)}"].IsNullOrDbNull() ||
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.NbMessages)}"].IsNullOrDbNull() ||
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FirstOccurrenceDate)}"].IsNullOrDbNull()
                    )
                        return FeedbackAnalysisQueryResultStatus.EmptyFeedback;
                    else
                        return FeedbackAnalysisQueryResultStatus.Ok;
                };
                // The classifier reads columns named after the summary interface's properties, so
                // the table must carry columns with exactly those names; a missing column makes
                // the DataRow indexer throw. A row with NbAlarms, NbMessages and
                // FirstOccurrenceDate all present is Ok, and any one of them null or DBNull makes
                // it EmptyFeedback.
                var feedbackWorkstationsResult = ToFeedbackWorkstationCollectionResult(dataTable, queryObject, stateformatter);
                var periodLogAndAlarmWorkstationsDictionary = feedbackLogAndAlarmSummariesByPeriod;
                Func<KeyValuePair<IAnalysisPeriod, List<IFeedbackCslAlarmAndMessageSummary>>, IAnalysisPeriod> getkeyFunc = (kvp) => kvp.Key;
                Func<KeyValuePair<IAnalysisPeriod, List<IFeedbackCslAlarmAndMessageSummary>>, List<object>> getValueFunc = (kvp) => kvp.Value.Cast<object>().ToList();
                // The summaries are re-typed as List<object> per period to fit the result's
                // dictionary type, keyed by the same period objects.
                Dictionary<IAnalysisPeriod, List<object>> feedbackAuditEntriesByPeriod = periodLogAndAlarmWorkstationsDictionary.ToDictionary(getkeyFunc, getValueFunc);
                // The overall status is Ok even if every workstation came out EmptyFeedback or
                // invalid, so callers must read the workstation collection for per-row state.
                result = new FeedbackDataAnalysisPeriodResult(queryObject, feedbackWorkstationsResult, FeedbackAnalysisQueryResultStatus.Ok, analysisDataCollection, feedbackAuditEntriesByPeriod);
            }

            return result;
        }


        /// <summary>
        /// Needs data view AlarmMessageCountDetail with stat mode Count. Unlike the summary method,
        /// no per-period summary objects are built, and that part of the result is null.
        /// </summary>
        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCount(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (null == queryObject) return new FeedbackDataAnalysisPeriodResult(null, null, FeedbackAnalysisQueryResultStatus.InvalidFeedbackQueryObject, null, null);

            // Get value function to extract the analysis data (DataTable).
            var getAnalysisDataByAnalysisPeriod = GetAnalysisDataByAnalysisPeriodProvider(queryObject);
            if (null == getAnalysisDataByAnalysisPeriod)
                throw new ArgumentNullException();

            var analysisPeriods = queryObject.AnalysisPeriods;

            // This list contains the datatables containing the analysis values
            var analysisDataCollection = new List<(IAnalysisPeriod analysisPeriod, DataTable dataTable)>();

            foreach (var analysisPeriod in analysisPeriods)
            {
                var datatable = getAnalysisDataByAnalysisPeriod(analysisPeriod);
                analysisDataCollection.Add((analysisPeriod, datatable));
            }

            IFeedbackDataAnalysisPeriodResult result = null;

            if (analysisDataCollection.Count > 0)
            {

                var dataTable = analysisDataCollection[0].dataTable;
                // This function transforms each data row (from the DataTable) into a FeedbackAnalysisQueryResultStatus enum value.
                Func<DataRow, FeedbackAnalysisQueryResultStatus> stateformatter = (da) => {
                    // When one of the count values is missing, then the Feedback is Empty.
                    if (
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FormName)}"].IsNullOrDbNull() ||
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.NbMessages)}"].IsNullOrDbNull() ||
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.NbAlarms)}"].IsNullOrDbNull()
                    )
                        return FeedbackAnalysisQueryResultStatus.EmptyFeedback;
                    // If the first occurrence date has no value, then record is incomplete.
                    else if (da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FirstOccurrenceDate)}"].IsNullOrDbNull())
                        return FeedbackAnalysisQueryResultStatus.IncompleteFeedbackRecord;
                    else
                        return FeedbackAnalysisQueryResultStatus.Ok;
                };
                // Rows missing FormName, NbMessages or NbAlarms are EmptyFeedback, and rows that
                // have those but no FirstOccurrenceDate are IncompleteFeedbackRecord. For example,
                // FormName set, NbMessages 4, NbAlarms 0 and FirstOccurrenceDate DBNull gives
                // IncompleteFeedbackRecord, since a count of 0 is still a value.
                var feedbackWorkstationsResult = ToFeedbackWorkstationCollectionResult(dataTable, queryObject, stateformatter);
                result = new FeedbackDataAnalysisPeriodResult(queryObject, feedbackWorkstationsResult, FeedbackAnalysisQueryResultStatus.Ok, analysisDataCollection, null);
            }

            return result;
        }

        /// <summary>
        /// Needs data view AlarmMessageTimeDetail with stat mode Hours. The row classification
        /// matches GetAlarmAndMessageDetailCount, so the hours table must expose FormName,
        /// NbMessages, NbAlarms and FirstOccurrenceDate columns.
        /// </summary>
        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailTime(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (null == queryObject) return new FeedbackDataAnalysisPeriodResult(null, null, FeedbackAnalysisQueryResultStatus.InvalidFeedbackQueryObject, null, null);

            // Get value function to extract the analysis data (DataTable).
            var getAnalysisDataByAnalysisPeriod = GetAnalysisDataByAnalysisPeriodProvider(queryObject);
            if (null == getAnalysisDataByAnalysisPeriod)
                throw new ArgumentNullException();

            var analysisPeriods = queryObject.AnalysisPeriods;

            // This list contains the datatables containing the analysis values
            var analysisDataCollection = new List<(IAnalysisPeriod analysisPeriod, DataTable dataTable)>();

            foreach (var analysisPeriod in analysisPeriods)
            {
                var datatable = getAnalysisDataByAnalysisPeriod(analysisPeriod);
                analysisDataCollection.Add((analysisPeriod, datatable));
            }

            IFeedbackDataAnalysisPeriodResult result = null;

            if (analysisDataCollection.Count > 0)
            {

                var dataTable = analysisDataCollection[0].dataTable;
                // This function transforms each data row (from the DataTable) into a FeedbackAnalysisQueryResultStatus enum value.
                Func<DataRow, FeedbackAnalysisQueryResultStatus> stateformatter = (da) => {
                    // When one of the time values is missing, then the Feedback is Empty.
                    if (
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FormName)}"].IsNullOrDbNull() ||
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.NbMessages)}"].IsNullOrDbNull() ||
                        da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.NbAlarms)}"].IsNullOrDbNull()
                    )
                        return FeedbackAnalysisQueryResultStatus.EmptyFeedback;
                    // If the first occurrence date has no value, then record is incomplete.
                    else if (da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FirstOccurrenceDate)}"].IsNullOrDbNull())
                        return FeedbackAnalysisQueryResultStatus.IncompleteFeedbackRecord;
                    else
                        return FeedbackAnalysisQueryResultStatus.Ok;
                };
                var feedbackWorkstationsResult = ToFeedbackWorkstationCollectionResult(dataTable, queryObject, stateformatter);
                result = new FeedbackDataAnalysisPeriodResult(queryObject, feedbackWorkstationsResult, FeedbackAnalysisQueryResultStatus.Ok, analysisDataCollection, null);
            }

            return result;
        }


        /// <summary>
        /// Needs data view AlarmMessageCountDetailForType with stat mode Count. There is no null
        /// check on the query here, so a null query makes GetAnalysisDataByAnalysisPeriodProvider
        /// throw ArgumentNullException instead of returning an InvalidFeedbackQueryObject result.
        /// </summary>
        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailCountForType(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            // Get value function to extract the analysis data (DataTable).
            var getAnalysisDataByAnalysisPeriod = GetAnalysisDataByAnalysisPeriodProvider(queryObject);
            if (null == getAnalysisDataByAnalysisPeriod)
                throw new ArgumentNullException();

            // This list contains the datatables containing the analysis values
            var analysisDataCollection = new List<(IAnalysisPeriod analysisPeriod, DataTable dataTable)>();

            foreach (var analysisPeriod in queryObject.AnalysisPeriods)
            {
                var datatable = getAnalysisDataByAnalysisPeriod(analysisPeriod);
                analysisDataCollection.Add((analysisPeriod, datatable));
            }

            // This function transforms each data row (from the DataTable) into a FeedbackAnalysisQueryResultStatus enum value.
            Func<DataRow, FeedbackAnalysisQueryResultStatus> dataRowtoPocoFunc = (da) => {
                // When no FormName, then the Feedback is Empty.
                if (da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FormName)}"].IsNullOrDbNull())
                    return FeedbackAnalysisQueryResultStatus.EmptyFeedback;
                // If the first occurrence date has no value, then record is incomplete.
                else if (da[$"{nameof(IFeedbackCslAlarmAndMessageSummary.FirstOccurrenceDate)}"].IsNullOrDbNull())
                    return FeedbackAnalysisQueryResultStatus.IncompleteFeedbackRecord;
                else
                    return FeedbackAnalysisQueryResultStatus.Ok;
            };

            IFeedbackDataAnalysisPeriodResult result = null;

            if (analysisDataCollection.Count > 0)
            {
                var dataTable = analysisDataCollection[0].dataTable;

                // Only FormName decides emptiness here; NbMessages and NbAlarms are not read, so a
                // row with FormName and FirstOccurrenceDate set is Ok even when its counts are
                // null.
                var feedbackWorkstationsResult = ToFeedbackWorkstationCollectionResult(dataTable, queryObject, dataRowtoPocoFunc);
                result = new FeedbackDataAnalysisPeriodResult(queryObject, feedbackWorkstationsResult, FeedbackAnalysisQueryResultStatus.Ok, analysisDataCollection, null);
            }

            return result;
        }

        /// <summary>
        /// Needs data view AlarmMessageItemDetail with stat mode ItemDetail; the classifier reads
        /// the WorkstationId and Lifecycle columns named after IAlarmAndMessageDetailsItem
        /// properties.
        /// </summary>
        public IFeedbackDataAnalysisPeriodResult GetAlarmAndMessageDetailsItem(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (null == queryObject) return new FeedbackDataAnalysisPeriodResult(null, null, FeedbackAnalysisQueryResultStatus.InvalidFeedbackQueryObject, null, null);

            // Get value function to extract the analysis data (DataTable).
            var getAnalysisDataByAnalysisPeriod = GetAnalysisDataByAnalysisPeriodProvider(queryObject);
            if (null == getAnalysisDataByAnalysisPeriod)
                throw new ArgumentNullException();

            var analysisPeriods = queryObject.AnalysisPeriods;

            // This list contains the datatables containing the analysis values
            var analysisDataCollection = new List<(IAnalysisPeriod analysisPeriod, DataTable dataTable)>();

            var feedbackLogSummariesByPeriod = new Dictionary<IAnalysisPeriod, List<IAlarmAndMessageDetailsItem>>();
            foreach (var analysisPeriod in analysisPeriods)
            {
                var datatable = getAnalysisDataByAnalysisPeriod(analysisPeriod);
                analysisDataCollection.Add((analysisPeriod, datatable));
            }

            // This function transforms each data row (from the DataTable) into a FeedbackAnalysisQueryResultStatus enum value.
            Func<DataRow, FeedbackAnalysisQueryResultStatus> dataRowtoPocoFunc = (da) => {
                // When no WorkstationId, then the workstation is invalid.
                if (da[$"{nameof(IAlarmAndMessageDetailsItem.WorkstationId)}"].IsNullOrDbNull())
                    return FeedbackAnalysisQueryResultStatus.InvalidFeedbackWorkstation;
                // If the lifecycle has no value, then record is incomplete.
                else if (da[$"{nameof(IAlarmAndMessageDetailsItem.Lifecycle)}"].IsNullOrDbNull())
                    return FeedbackAnalysisQueryResultStatus.IncompleteFeedbackRecord;
                else
                    return FeedbackAnalysisQueryResultStatus.Ok;

            };
            IFeedbackDataAnalysisPeriodResult result = null;

            if (analysisDataCollection.Count > 0)
            {
                var dataTable = analysisDataCollection[0].dataTable;
                // A row without WorkstationId becomes InvalidFeedbackWorkstation, and one with a
                // WorkstationId but no Lifecycle becomes IncompleteFeedbackRecord. Matching rows
                // to workstations still uses the helper's default key column, not the
                // WorkstationId column.
                var feedbackWorkstationsResult = ToFeedbackWorkstationCollectionResult(dataTable, queryObject, dataRowtoPocoFunc);
                result = new FeedbackDataAnalysisPeriodResult(queryObject, feedbackWorkstationsResult, FeedbackAnalysisQueryResultStatus.Ok, analysisDataCollection, null);
            }

            return result;
        }

        /// <summary>
        /// Builds status entries per workstation from a single DataTable. Rows are matched by the
        /// integer in column fieldName, which defaults to the name of
        /// FeedbackAnalysisQueryWorkstation.Key. When stateFieldName is given, it names a column
        /// whose trimmed text becomes the entry title; no caller here passes it, so titles stay
        /// null.
        /// </summary>
        IFeedbackWorkstationCollectionResult ToFeedbackWorkstationCollectionResult(DataTable dataTable, IFeedbackCslAlarmMessageQueryObject queryObject, Func<DataRow, FeedbackAnalysisQueryResultStatus> stateformatter, string fieldName = nameof(FeedbackAnalysisQueryWorkstation.Key), string stateFieldName = null)
        {
            if (null == queryObject)
            {
                throw new ArgumentNullException();
            }
            var workstationIds = queryObject.WorkstationIds;


            if (null == stateformatter)
            {
                throw new ArgumentNullException();
            }


            // A positive UniqueWorkstationId selects single-workstation mode; zero or a negative
            // value goes straight to the list build below.
            int workstationId = queryObject.UniqueWorkstationId;
            var requestDataForAllWorkstations = queryObject.RequestDataForAllWorkstations;

            DataRow dataRow = null;
            // Retrieving the DataRow corresponding to the WorkstationId
            if (workstationId > 0)
            {
                // With a primary key, the row is located by key value through Rows.Find, so the
                // key column rather than fieldName decides the match on this path.
                if (null != dataTable.PrimaryKey && dataTable.PrimaryKey.Length > 0)
                {
                    dataRow = workstationId >= 0 ? dataTable.Rows.Find(workstationId) : null;
                }
                else
                {
                    // Without a primary key, rows are scanned in order and the first whose
                    // fieldName value converts to the requested id wins. ToInt32 is given -1 here,
                    // a value no positive id equals.
                    foreach (DataRow da in dataTable.Rows)
                    {
                        if (da[fieldName].ToInt32(-1) == workstationId)
                        {
                            dataRow = da;
                            break;
                        }
                    }
                }
            }



            // Create workstation object
            string title = null;
            // A title is read only when a row was found and a title column name was supplied.
            if (null != dataRow && !string.IsNullOrEmpty(stateFieldName))
            {
                title = dataRow[stateFieldName].ToString().Trim();
            }


            // The collection starts from UninitialisedWorkstation as its initial status, and the
            // list path relies on that status to find workstations no row has set.
            var workstations = new FeedbackWorkstationCollectionResult(queryObject, FeedbackAnalysisQueryResultStatus.UninitialisedWorkstation);

            bool createEntry = false;

            // When ID is specific & row exists => create entry based on row
            if (null != dataRow)
            {
                // A single matching row gives a one-entry result keyed by the requested id, and
                // the list scan and invalid marking below are skipped.
                workstations.Upsert(workstationId, title, stateformatter(dataRow));
                createEntry = true;
            }

            // When the entry was not created, create a list from existing rows
            if (false == createEntry)
            {
                bool includeTitle = !string.IsNullOrEmpty(stateFieldName);

                foreach (DataRow dr in dataTable.Rows)
                {
                    int drWksId = dr[fieldName].ToInt32(0);
                    string drTitle = includeTitle ? dr[stateFieldName].ToString().Trim() : null;
                    // Stop once every requested workstation has been initialised.
                    if (!requestDataForAllWorkstations && workstationIds.Count() == workstations.Count() && !workstations.Any(ws => ws.Item3 == FeedbackAnalysisQueryResultStatus.UninitialisedWorkstation))
                    {
                        // For example, with WorkstationIds {3, 7}, not all workstations requested,
                        // and rows with ids 3, 5, 7, 9: row 3 is upserted, 5 is skipped and 7 is
                        // upserted. At row 9 the check finds two requested ids, two entries and
                        // none uninitialised, so the scan stops there. With
                        // RequestDataForAllWorkstations set, the scan never stops early.
                        break;
                    }

                    // Ids outside WorkstationIds are skipped unless every workstation was
                    // requested. The condition below then holds for each remaining row, so each is
                    // upserted with the classifier's status in table order.
                    if (!requestDataForAllWorkstations && !workstationIds.Contains(drWksId)) continue;
                    if ((!requestDataForAllWorkstations && workstationIds.Contains(drWksId)) || requestDataForAllWorkstations)
                    {
                        workstations.Upsert(drWksId, drTitle, stateformatter(dr));
                    }
                    
                }

                // Marking all entries that are still uninitialised as invalid workstations.
                var results = workstations.Where(wsEntry => wsEntry.Item3 == FeedbackAnalysisQueryResultStatus.UninitialisedWorkstation).ToList();
                // Requested workstations that no row set end up InvalidFeedbackWorkstation, such
                // as id 7 in the example above if the table had no row 7. The matches are copied
                // to a list first because entries are changed through the indexer during this
                // loop.
                foreach (var entry in results)
                {
                    workstations[entry.Item1] = FeedbackAnalysisQueryResultStatus.InvalidFeedbackWorkstation;
                }
            }

            return workstations;
        }

        /// <summary>
        /// Returns the factory query for the query's data view and stat mode as a per-period
        /// delegate. The delegate captures the company id, the unique workstation id, the
        /// workstation id list and the base connection, and converts each period's start and end
        /// dates with ToDateTime(true) when called. The recognised pairs are
        /// AlarmMessageSummary/Count, AlarmMessageCountDetail/Count, AlarmMessageTimeDetail/Hours,
        /// AlarmMessageCountDetailForType/Count and AlarmMessageItemDetail/ItemDetail. Any other
        /// pair returns null, which each caller here turns into ArgumentNullException.
        /// </summary>
        Func<IAnalysisPeriod, DataTable> GetAnalysisDataByAnalysisPeriodProvider(IFeedbackCslAlarmMessageQueryObject queryObject)
        {
            if (null == queryObject)
            {
                throw new ArgumentNullException();
            }

            var queryMode = queryObject.FeedbackCslDataViewQuery;
            var statMode = queryObject.FeedbackAnalysisStatMode;

            var workstationId = queryObject.UniqueWorkstationId;
            var workstationIds = queryObject.WorkstationIds;
            var companyId = queryObject.CompanyId;
            var requestDataForAllWorkstations = queryObject.RequestDataForAllWorkstations;

            // The enum's default value counts as no view chosen and throws before any delegate is
            // built.
            if (queryMode == default(FeedbackCslDataViewQuery))
            {
                throw new InvalidOperationException();
            }

            Func<IAnalysisPeriod, DataTable> getAnalysisDataByAnalysisPeriod = null;

            if (queryMode == FeedbackCslDataViewQuery.AlarmMessageSummary)
            {
                if (statMode == FeedbackAnalysisStatMode.Count)
                {
                     // Nothing is queried yet; the factory runs only when a caller invokes the
                     // delegate for a period.
                     getAnalysisDataByAnalysisPeriod = analysisPeriod => FeedbackAlrCsl_Factory.GetAlarmAndMessageCountSummary(analysisPeriod.StartDate.ToDateTime(true), analysisPeriod.EndDate.ToDateTime(true), companyId, workstationId, workstationIds, base.Connection);
                }
            }
            else if (queryMode == FeedbackCslDataViewQuery.AlarmMessageCountDetail)
            {
                if (statMode == FeedbackAnalysisStatMode.Count)
                {
                    getAnalysisDataByAnalysisPeriod = analysisPeriod => FeedbackAlrCsl_Factory.GetByWsIdAndPeriodAlarmAndMessageCount(analysisPeriod.StartDate.ToDateTime(true), analysisPeriod.EndDate.ToDateTime(true), companyId, workstationId, workstationIds, base.Connection);
                }
                
            }
            else if (queryMode == FeedbackCslDataViewQuery.AlarmMessageTimeDetail)
            {
                if (statMode == FeedbackAnalysisStatMode.Hours)
                {
                    getAnalysisDataByAnalysisPeriod = analysisPeriod => FeedbackAlrCsl_Factory.GetAlarmsAndMessagesNbHoursByWsId(analysisPeriod.StartDate.ToDateTime(true), analysisPeriod.EndDate.ToDateTime(true), companyId, workstationId, workstationIds, base.Connection);
                }
                
            }
            else if (queryMode == FeedbackCslDataViewQuery.AlarmMessageCountDetailForType)
            {
                if (statMode == FeedbackAnalysisStatMode.Count)
                {
                    getAnalysisDataByAnalysisPeriod = analysisPeriod => FeedbackAlrCsl_Factory.GetAlarmsAndMessagesTypeCountByWsId(analysisPeriod.StartDate.ToDateTime(true), analysisPeriod.EndDate.ToDateTime(true), companyId, workstationId, workstationIds, base.Connection);
                }

            }
            else if (queryMode == FeedbackCslDataViewQuery.AlarmMessageItemDetail && statMode == FeedbackAnalysisStatMode.ItemDetail)
            {
                getAnalysisDataByAnalysisPeriod = analysisPeriod => FeedbackAlrCsl_Factory.GetAlarmAndMessageInfoDetails(analysisPeriod.StartDate.ToDateTime(true), analysisPeriod.EndDate.ToDateTime(true), companyId, workstationId, workstationIds, base.Connection);
            }

            // This is null when the view is recognised but its stat mode does not match, or when
            // the view is none of the listed ones.
            return getAnalysisDataByAnalysisPeriod;
        }
    }
}
