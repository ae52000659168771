/*
 * Turns feedback alarm and message data from the analysis repository into DTOs for reports by
 * period and by workstation. Each public method builds a FeedbackCslAlarmMessageQueryObject from
 * the company, workstation and period arguments, runs one repository call and hands the result to
 * a mapper. Summary methods convert the repository's per-period dictionary into summary DTOs, and
 * the global variants then sum those DTOs into totals marked with workstation id -1. Detail
 * methods pass the repository's raw per-period row tables to private builders, which walk the
 * workstation status list and fill an alarm series and a message series for each workstation
 * before the grouped mapper shapes the output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Analysis;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Analysis.Helpers;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Services.Analysis
{
    internal partial class FeedbackCslAlarmMessageService : ServiceBase, IFeedbackCslAlarmMessageService
    {
        #region Members
        /// <summary>
        /// Repository injected through the constructor and used by every public method; the class
        /// keeps no other state, so each call depends only on its arguments and the repository
        /// response.
        /// </summary>
        private readonly IFeedbackCslAlarmMessageRepository
            feedbackCslAlarmMessagesRepository;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores the repository as given; no null check is made, so a null argument only surfaces
        /// when a public method first calls the repository.
        /// </summary>
        public FeedbackCslAlarmMessageService(
            IFeedbackCslAlarmMessageRepository feedbackCslAlarmMessagesRepository)
        {
            this.feedbackCslAlarmMessagesRepository = feedbackCslAlarmMessagesRepository;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns count-mode alarm and message summaries for one workstation, flattened across all
        /// requested periods: the repository answers with a dictionary keyed by period, and the
        /// mapper tags each period's rows with that period's type and index before they are
        /// appended to one list.
        /// </summary>
        public List<IAlarmAndMessageSummaryDto> GetAlarmAndMessageSummaries(int companyId, int workstationId,
            List<IAnalysisPeriod> analysisPeriodList)
        {
            IAnalysisPeriod currentPeriod; // current period
            var data =
                new List<IAlarmAndMessageSummaryDto>(); // the list to store the data retrieved from the repository

            // The trailing null is the workstation array argument; only the single workstationId
            // is passed here, unlike the by-workstation variant, which also sends a two-element
            // array.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Count,
                FeedbackCslDataViewQuery.AlarmMessageSummary, // querying for alarm and message summary
                FeedbackAnalysisQueryMode.ALL_AT_ONCE,
                analysisPeriodList, // int the given period
                companyId, workstationId, null // for a single company and workstation
            );

            // repository call - to query and get the values
            var feedbackDataAnalysisPeriodResult
                = feedbackCslAlarmMessagesRepository.GetAlarmAndMessageSummary(
                    queryObject
                );
            // Results holds untyped objects per period; Cast throws InvalidCastException if any
            // item is not an IFeedbackCslAlarmAndMessageSummary, so the repository must return
            // that type for this query view.
            var feedbackDataDict = feedbackDataAnalysisPeriodResult.Results.ToDictionary(
                kvp => kvp.Key, kvp => kvp.Value.Cast<IFeedbackCslAlarmAndMessageSummary>().ToList()
            );

            // Output follows the dictionary's enumeration order, so the periods are not sorted
            // here; a caller that needs them in order must sort by AnalysisPeriod.
            foreach (var kvp in feedbackDataDict)
            {
                currentPeriod = kvp.Key;

                // The period type and index come from the dictionary key rather than from the
                // rows, so every DTO produced for this key carries the period it was queried
                // under.
                var itemAlarmsAndMessagesSummaryDtoList = AlarmAndMessageSummaryMapper.ToDto
                    .AlarmsAndMessagesSummaryDto(
                        kvp.Value,
                        currentPeriod.PeriodType,
                        currentPeriod.PeriodIndex);

                data.AddRange(itemAlarmsAndMessagesSummaryDtoList);
            }

            // With no periods returned by the repository, the result is an empty list, not null.
            return data;
        }

        /// <summary>
        /// Collapses per-workstation summaries into at most two totals: one for all periods other
        /// than the compare period, and one for the compare period. When analysisPeriodCompare is
        /// null, every DTO lands in the first total and the list has a single item.
        /// </summary>
        public List<IAlarmAndMessageSummaryDto> GetGlobalAlarmAndMessageSummary(int companyId,
            List<IAnalysisPeriod> analysisPeriodList, IAnalysisPeriod analysisPeriodCompare = null)
        {
            // Passes -1 as the workstation id and builds on the per-period summary method, so the
            // same mapper output is aggregated here.
            var alarmAndMessageSummaryDtoList = GetAlarmAndMessageSummaries(companyId, -1, analysisPeriodList);

            // getting the period index items
            var periodIndexDtoCollection = alarmAndMessageSummaryDtoList.Where(dto =>
                dto.AnalysisPeriod.PeriodType != analysisPeriodCompare?.PeriodType ||
                dto.AnalysisPeriod.PeriodIndex != analysisPeriodCompare?.PeriodIndex).ToList();

            // This filter and the one above split the list into two disjoint groups: a DTO matches
            // the compare period only when both its type and index equal it. With a null compare
            // period the lifted comparisons make "!=" true and "==" false, so the compare group is
            // empty.
            var comparedPeriodIndexDtoCollection = alarmAndMessageSummaryDtoList.Where(dto =>
                (dto.AnalysisPeriod.PeriodType == analysisPeriodCompare?.PeriodType) &&
                dto.AnalysisPeriod.PeriodIndex == analysisPeriodCompare?.PeriodIndex).ToList();

            // Items are added in a fixed order, the non-compare total first and the compare total
            // second, so callers can tell them apart by position as well as by AnalysisPeriod.
            var dtoList = new List<IAlarmAndMessageSummaryDto>();
            // Skips the total entirely when the group is empty, because Aggregate with a null seed
            // would otherwise return null and put a null entry in the result.
            if (periodIndexDtoCollection.Count() > 0)
            {
                // Seeding with null lets the first step build a fresh DTO instead of changing one
                // of the source DTOs; later steps add onto that fresh object. Example: alarm
                // counts 2, 3 and 5 give a total of 10.
                var periodIndexAlarmAndMessageSummaryDto = periodIndexDtoCollection.Aggregate(
                    (IAlarmAndMessageSummaryDto)null, (previous, next) =>
                    {
                        if (previous == null)
                        {
                            IAlarmAndMessageSummaryDto summaryDto = new AlarmAndMessageSummaryDto();
                            // The total takes the period of the group's first item, so when
                            // several non-compare periods are summed together only the first one's
                            // period is reported.
                            summaryDto.AnalysisPeriod = periodIndexDtoCollection.First().AnalysisPeriod;
                            // -1 marks the DTO as a total across workstations, the same value
                            // passed to the summary query above.
                            summaryDto.WorkstationId = -1;
                            summaryDto.AlarmCount = next.AlarmCount;
                            summaryDto.MessageCount = next.MessageCount;
                            return summaryDto;
                        }

                        // Adds in place on the accumulator created in the first step, which is
                        // safe because that object belongs to this method alone.
                        previous.AlarmCount += next.AlarmCount;
                        previous.MessageCount += next.MessageCount;

                        return previous;
                    });

                dtoList.Add(periodIndexAlarmAndMessageSummaryDto);
            }

            // Same folding as above for the compare-period group; it is present only when the
            // repository returned rows for the compare period.
            if (comparedPeriodIndexDtoCollection.Count() > 0)
            {
                // Identical accumulation: the first item creates a new DTO with workstation id -1
                // and the first item's period, and later items add their alarm and message counts
                // to it.
                var comparedPeriodIndexAlarmAndMessageSummaryDto = comparedPeriodIndexDtoCollection.Aggregate(
                    (IAlarmAndMessageSummaryDto)null, (previous, next) =>
                    {
                        if (previous == null)
                        {
                            IAlarmAndMessageSummaryDto summaryDto = new AlarmAndMessageSummaryDto();
                            summaryDto.AnalysisPeriod = comparedPeriodIndexDtoCollection.First().AnalysisPeriod;
                            summaryDto.WorkstationId = -1;
                            summaryDto.AlarmCount = next.AlarmCount;
                            summaryDto.MessageCount = next.MessageCount;
                            return summaryDto;
                        }

                        previous.AlarmCount += next.AlarmCount;
                        previous.MessageCount += next.MessageCount;

                        return previous;
                    });

                dtoList.Add(comparedPeriodIndexAlarmAndMessageSummaryDto);
            }


            // Holds zero, one or two DTOs depending on which groups had data.
            return dtoList;
        }

        /// <summary>
        /// Like the per-period summary method, but the query also carries both workstation ids so
        /// the repository can return rows for the compared workstation as well; the result is
        /// flattened across periods in dictionary order.
        /// </summary>
        public List<IAlarmAndMessageSummaryDto>
            GetAlarmAndMessageSummariesByWorkstation(
                int companyId,
                List<IAnalysisPeriod> analysisPeriodList,
                int workstationId, int compareWorkstationId)
        {
            IAnalysisPeriod currentPeriod; // current period

            var data =
                new List<IAlarmAndMessageSummaryDto>(); // the list to store the data retrieved from the repository
            // create array for matching specified workstation IDs
            var workstations = new int[] { workstationId, compareWorkstationId };

            // workstationId is passed both as the main id and as the first element of the array;
            // the array always has two entries, even when compareWorkstationId equals
            // workstationId or is unset.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Count,
                FeedbackCslDataViewQuery.AlarmMessageSummary, // querying for alarm and message summary
                FeedbackAnalysisQueryMode.ALL_AT_ONCE,
                analysisPeriodList, // int the given period
                companyId, workstationId, workstations
            );

            // repository call - to query and get the values
            var feedbackDataAnalysisPeriodResult
                = feedbackCslAlarmMessagesRepository.GetAlarmAndMessageSummary(
                    queryObject
                );
            // Same conversion as in the per-period method: the values must be
            // IFeedbackCslAlarmAndMessageSummary, or Cast throws on enumeration.
            var feedbackDataDict = feedbackDataAnalysisPeriodResult.Results.ToDictionary(
                kvp => kvp.Key,
                kvp => kvp.Value.Cast<IFeedbackCslAlarmAndMessageSummary>()
                    .ToList()
            );

            // Each period's DTOs are tagged with that period's type and index and added in
            // dictionary order.
            foreach (var kvp in feedbackDataDict)
            {
                currentPeriod = kvp.Key;

                var itemAlarmsAndMessagesSummaryDtoList = AlarmAndMessageSummaryMapper.ToDto
                    .AlarmsAndMessagesSummaryDto(
                        kvp.Value,
                        currentPeriod.PeriodType,
                        currentPeriod.PeriodIndex);

                data.AddRange(itemAlarmsAndMessagesSummaryDtoList);
            }


            // Empty when the repository returned no periods.
            return data;
        }

        /// <summary>
        /// Builds one period from periodType and periodIndex, fetches summaries for the workstation
        /// pair and reduces them to a single DTO, or to none when nothing came back.
        /// </summary>
        public List<IAlarmAndMessageSummaryDto> GetGlobalAlarmAndMessageSummary(int companyId, int workstationId,
            PeriodType periodType,
            int periodIndex, int compareWorkstationId)
        {
            // Only one period is requested, so every DTO returned belongs to that period.
            var data = new List<IAnalysisPeriod>()
                { periodType.ToAnalysisPeriod(periodIndex) };


            // The compared workstation's rows can be part of this list; how they are reduced
            // depends on the branch below.
            var alarmAndMessageSummaryDtoList =
                GetAlarmAndMessageSummariesByWorkstation(companyId, data, workstationId, compareWorkstationId);

            var dtoList = new List<IAlarmAndMessageSummaryDto>();

            // A non-positive workstationId selects the global case: every returned DTO, including
            // any for the compare workstation, is summed into one total with workstation id -1.
            // Example: two DTOs with alarms 4 and 6 and messages 1 and 2 give 10 alarms and 3
            // messages.
            if (workstationId <= 0 && alarmAndMessageSummaryDtoList.Count > 0)
            {
                // The null seed makes the first step create a new DTO, so the DTOs returned by the
                // repository mapping stay unchanged.
                var globalAlarmMsg = alarmAndMessageSummaryDtoList.Aggregate((IAlarmAndMessageSummaryDto)null,
                    (previous, next) =>
                    {
                        if (previous == null)
                        {
                            IAlarmAndMessageSummaryDto summaryDto = new AlarmAndMessageSummaryDto();
                            summaryDto.WorkstationId = -1;
                            // With a single requested period, taking the first DTO's period gives
                            // the requested period.
                            summaryDto.AnalysisPeriod = alarmAndMessageSummaryDtoList.First().AnalysisPeriod;
                            summaryDto.AlarmCount = next.AlarmCount;
                            summaryDto.MessageCount = next.MessageCount;
                            return summaryDto;
                        }

                        previous.AlarmCount += next.AlarmCount;
                        previous.MessageCount += next.MessageCount;

                        return previous;
                    });

                dtoList.Add(globalAlarmMsg);
            }
            else if (workstationId > 0 && alarmAndMessageSummaryDtoList.Count > 0)
            {
                // For a positive workstationId only the first DTO in the list is copied, so its
                // counts are reported under workstationId whichever workstation that row came
                // from; any further DTOs are dropped.
                IAlarmAndMessageSummaryDto currentWorkstAlarmMsg = new AlarmAndMessageSummaryDto();
                // A copy is built instead of returning the first DTO directly, so the result is a
                // new object with its WorkstationId set explicitly.
                currentWorkstAlarmMsg.AlarmCount = alarmAndMessageSummaryDtoList.First().AlarmCount;
                currentWorkstAlarmMsg.MessageCount = alarmAndMessageSummaryDtoList.First().MessageCount;
                currentWorkstAlarmMsg.WorkstationId = workstationId;
                currentWorkstAlarmMsg.AnalysisPeriod = alarmAndMessageSummaryDtoList.First().AnalysisPeriod;

                dtoList.Add(currentWorkstAlarmMsg);
            }

            // Empty when the repository returned no summaries, in both branches.
            return dtoList;
        }
        #endregion

        /// <summary>
        /// Returns count-based alarm and message series for one workstation across a period and its
        /// compare period, one grouped series per period and workstation status entry. Only month
        /// and year periods are accepted.
        /// </summary>
        public List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountByPeriod(int companyId,
            int workstationId, PeriodType periodType,
            int periodIndex, int comparePeriodIndex)
        {
            // Day and week are rejected before any repository call, so a caller passing them gets
            // LogicException with OperationInvalid instead of an empty result.
            if (periodType == PeriodType.Day || periodType == PeriodType.Week)
            {
                throw new LogicException(
                    ErrorCode.OperationInvalid,
                    null,
                    string.Format(
                        "[{0}] - This type analysis operation can only support Month/Year !", periodType
                    ),
                    null);
            }

            // The two-index overload builds the period list for periodIndex and
            // comparePeriodIndex, which the repository queries together.
            var data = PeriodTypeHelper.ToAnalysisPeriod(
                periodType,
                periodIndex, comparePeriodIndex
            );

            // No workstation array is passed, so the processed workstation list in the result
            // decides which ids get series.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Count,
                FeedbackCslDataViewQuery.AlarmMessageCountDetail,
                FeedbackAnalysisQueryMode.ALL_AT_ONCE,
                data,
                companyId,
                workstationId
            );

            // The count-detail call returns raw row tables per period together with a
            // per-workstation status list; both are read by GetAlarmAndMessageDetails.
            var repositoryResults
                = feedbackCslAlarmMessagesRepository.GetAlarmAndMessageCountDetail(queryObject);

            // GetAlarmAndMessageDetails can throw on an empty-feedback status and returns an empty
            // list when the workstation limit status appears; both outcomes pass through unchanged
            // to the mapper.
            return GroupedAlarmAndMessageDetailsMapper.ToDto.GroupedAlarmAndMessageDetailsDto(
                GetAlarmAndMessageDetails(
                    FeedbackAnalysisStatMode.Count,
                    repositoryResults 
                ),
                0
            );
        }

        /// <summary>
        /// Count-based series for one period, compared across two workstations; the query is built
        /// with INDIVIDUALLY mode and both ids, and only month and year periods are accepted.
        /// </summary>
        public List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountByWorkstation(int companyId,
            int workstationId, PeriodType periodType,
            int periodIndex, int compareWorkstationId)
        {
            // Same month/year guard as the by-period methods, raised before any query is built.
            if (periodType == PeriodType.Day || periodType == PeriodType.Week)
            {
                throw new LogicException(
                    ErrorCode.OperationInvalid,
                    null,
                    string.Format(
                        "[{0}] - This type analysis operation can only support Month/Year !", periodType
                    ),
                    null);
            }

            // get current period
            var analysisPeriod = PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex);

            // create and period collection
            List<IAnalysisPeriod> analysisPeriodCollection = new List<IAnalysisPeriod>();
            // Only one period is queried; the comparison here is between workstations, not
            // periods.
            analysisPeriodCollection.Add(analysisPeriod);

            // create array for matching specified workstation IDs
            var singleWorkstations = new int[] { workstationId, compareWorkstationId };


            // The workstation pair is passed both through workstationId and the two-element array,
            // and the INDIVIDUALLY mode differs from the by-period methods, which use ALL_AT_ONCE.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Count,
                FeedbackCslDataViewQuery.AlarmMessageCountDetail,
                FeedbackAnalysisQueryMode.INDIVIDUALLY,
                analysisPeriodCollection,
                companyId,
                workstationId,
                singleWorkstations
            );

            // query underlying data schema
            var repositoryResults
                = feedbackCslAlarmMessagesRepository.GetAlarmAndMessageCountDetail(queryObject);

            // Series come back per workstation listed in the repository's processed result, each
            // with one point per date range of the single period.
            return GroupedAlarmAndMessageDetailsMapper.ToDto.GroupedAlarmAndMessageDetailsDto(
                GetAlarmAndMessageDetails(
                    FeedbackAnalysisStatMode.Count,
                    repositoryResults 
                ),
                0
            );
        }

        /// <summary>
        /// Hours-based alarm and message series across a period and its compare period for one
        /// workstation; only month and year periods pass the guard.
        /// </summary>
        public List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsTimeByPeriod(int companyId,
            int workstationId, PeriodType periodType,
            int periodIndex, int comparePeriodIndex)
        {
            // Rejects day and week with LogicException before querying, as the count variants do.
            if (periodType == PeriodType.Day || periodType == PeriodType.Week)
            {
                throw new LogicException(
                    ErrorCode.OperationInvalid,
                    null,
                    string.Format(
                        "[{0}] - This type analysis operation can only support Month/Year !", periodType
                    ),
                    null);
            }

            // Builds the current and compare periods together so that one query covers both.
            var analysisPeriodCollection = PeriodTypeHelper.ToAnalysisPeriod(
                periodType,
                periodIndex, comparePeriodIndex
            );

            // The stat mode here is Hours, and GetAlarmAndMessageDetailTime fills points only in
            // that mode; changing it would return series with no points.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Hours,
                FeedbackCslDataViewQuery.AlarmMessageTimeDetail,
                FeedbackAnalysisQueryMode.ALL_AT_ONCE,
                analysisPeriodCollection,
                companyId,
                workstationId);

            // The time-detail repository call returns the same result shape as the count call, raw
            // rows per period plus workstation statuses.
            var repositoryResults =
                feedbackCslAlarmMessagesRepository.GetAlarmAndMessageDetailTime(
                    queryObject
                );

            // The builder's Hours argument must match the query's stat mode for points to be
            // produced.
            return GroupedAlarmAndMessageDetailsMapper.ToDto.GroupedAlarmAndMessageDetailsDto(
                GetAlarmAndMessageDetailTime(
                    FeedbackAnalysisStatMode.Hours,
                    repositoryResults),
                0
            );
        }

        /// <summary>
        /// Hours-based series for one period across a workstation and its compare workstation; only
        /// month and year periods pass the guard.
        /// </summary>
        public List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsTimeByWorkstation(int companyId,
            int workstationId, PeriodType periodType,
            int periodIndex, int compareWorkstationId)
        {
            // Same day/week rejection as the other detail methods.
            if (periodType == PeriodType.Day || periodType == PeriodType.Week)
            {
                throw new LogicException(
                    ErrorCode.OperationInvalid,
                    null,
                    string.Format(
                        "[{0}] - This type analysis operation can only support Month/Year !", periodType
                    ),
                    null);
            }

            // A single period is queried; the two series to compare come from the two workstation
            // ids.
            var analysisPeriod = PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex);
            var analysisPeriodCollection = new List<IAnalysisPeriod>() { analysisPeriod };

            // Always two entries, the main workstation first and the compare workstation second.
            var singleWorkstations = new int[] { workstationId, compareWorkstationId };

            // Uses INDIVIDUALLY mode with the workstation array, as the count-by-workstation
            // method does, but with Hours stat mode and the time detail view.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Hours,
                FeedbackCslDataViewQuery.AlarmMessageTimeDetail,
                FeedbackAnalysisQueryMode.INDIVIDUALLY,
                analysisPeriodCollection,
                companyId,
                workstationId,
                singleWorkstations
            );

            // Statuses in the result decide whether series are built, an empty list is returned,
            // or an exception is thrown.
            var repositoryResults =
                feedbackCslAlarmMessagesRepository.GetAlarmAndMessageDetailTime(
                    queryObject
                );

            // Series points hold hour totals per date range, computed by the row helper.
            return GroupedAlarmAndMessageDetailsMapper.ToDto.GroupedAlarmAndMessageDetailsDto(
                GetAlarmAndMessageDetailTime(
                    FeedbackAnalysisStatMode.Hours,
                    repositoryResults),
                0
            );
        }

        /// <summary>
        /// Per-type counts across a period and its compare period; unlike the plain count and time
        /// methods, no month/year guard is applied, so day and week periods reach the repository.
        /// </summary>
        public List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountForTypeByPeriod(int companyId,
            int workstationId, PeriodType periodType,
            int periodIndex, int comparePeriodIndex)
        {
            // Builds the current and compare periods for one ALL_AT_ONCE query.
            var data = PeriodTypeHelper.ToAnalysisPeriod(
                periodType,
                periodIndex, comparePeriodIndex
            );

            // The view is the per-type count detail, whose rows carry an item count, an item count
            // sum and a name column that GetAlarmAndMessageDetailsCountForType reads.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Count,
                FeedbackCslDataViewQuery.AlarmMessageCountDetailForType,
                FeedbackAnalysisQueryMode.ALL_AT_ONCE,
                data, companyId, workstationId
            );

            // The repository returns raw rows per period and the workstation status list, as the
            // other detail calls do.
            var repositoryResults =
                feedbackCslAlarmMessagesRepository
                    .GetAlarmAndMessageDetailCountForType(queryObject);

            // In Count mode the builder adds one grouped series per period and workstation, with
            // points keyed by name instead of by date range.
            return GroupedAlarmAndMessageDetailsMapper.ToDto.GroupedAlarmAndMessageDetailsDto(
                GetAlarmAndMessageDetailsCountForType(
                    FeedbackAnalysisStatMode.Count,
                    repositoryResults),
                0);
        }

        /// <summary>
        /// Per-type counts for one period compared across two workstations; no period type guard is
        /// applied here either.
        /// </summary>
        public List<IGroupedAlarmAndMessageDetailsDto> GetAlarmAndMessageDetailsCountForTypeByWorkstation(
            int companyId, int workstationId, PeriodType periodType, int periodIndex, int compareWorkstationId)
        {
            // Create analysis period collection
            var analysisPeriod = PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex);
            // A single-period list; the comparison comes from the workstation array below.
            var analysisPeriodCollection = new List<IAnalysisPeriod>() { analysisPeriod };

            // create array for IDs
            var singleWorkstations = new int[] { workstationId, compareWorkstationId };

            // INDIVIDUALLY mode with both workstation ids, matching the other by-workstation
            // detail methods.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.Count,
                FeedbackCslDataViewQuery.AlarmMessageCountDetailForType,
                FeedbackAnalysisQueryMode.INDIVIDUALLY,
                analysisPeriodCollection,
                companyId,
                workstationId,
                singleWorkstations
            );

            // Query data
            var repositoryResults =
                feedbackCslAlarmMessagesRepository
                    .GetAlarmAndMessageDetailCountForType(queryObject);

            // Each workstation in the processed result gets its own named alarm and message points
            // for the period.
            return GroupedAlarmAndMessageDetailsMapper.ToDto.GroupedAlarmAndMessageDetailsDto(
                GetAlarmAndMessageDetailsCountForType(
                    FeedbackAnalysisStatMode.Count,
                    repositoryResults),
                0
            );
        }

        /// <summary>
        /// Returns the item-level alarm and message details for one workstation and period, ordered
        /// by Id, or null when the repository returned no period at all.
        /// </summary>
        public List<IAlarmAndMessageItemDetailsDto> GetAlarmsAndMessageDetailsItem(int companyId, int workstationId,
            PeriodType periodType, int periodIndex)
        {
            // Only this period object is queried, and it is also used later as the dictionary key
            // for the lookup.
            var analysisPeriod = PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex);
            var analysisPeriodCollection = new List<IAnalysisPeriod>() { analysisPeriod };

            // ItemDetail stat mode with the item detail view; the returned objects are expected to
            // be IAlarmAndMessageDetailsItem.
            var queryObject = new FeedbackCslAlarmMessageQueryObject(
                FeedbackAnalysisStatMode.ItemDetail,
                FeedbackCslDataViewQuery.AlarmMessageItemDetail,
                FeedbackAnalysisQueryMode.ALL_AT_ONCE,
                analysisPeriodCollection, companyId, workstationId
            );

            // Results maps each period to untyped objects; it is re-typed below with Cast, which
            // throws if an object is of another type.
            Dictionary<IAnalysisPeriod, List<object>> feedbackDataDict
                = feedbackCslAlarmMessagesRepository.GetAlarmsAndMessageDetailsItem(
                    queryObject
                ).Results;

            // converting dictionary to dictionary and grouping by period 
            Dictionary<IAnalysisPeriod, List<IAlarmAndMessageDetailsItem>> dataItem =
                feedbackDataDict.ToDictionary(
                    kvp => kvp.Key, kvp => kvp.Value.Cast<IAlarmAndMessageDetailsItem>().ToList()
                );

            // An empty dictionary returns null, not an empty list, so callers must handle null.
            if (dataItem.Count() > 0)
            {
                // The indexer needs the repository's key to equal analysisPeriod under the
                // dictionary's comparer; if the dictionary holds data under a key that does not
                // match, KeyNotFoundException is thrown.
                var alarmAndMessageDetailsItemDto =
                    AlarmAndMessageDetailsItemMapper.ToDto
                        .AlarmAndMessageDetailsItemDto(dataItem[analysisPeriod]);

                // Sorted by Id so the output order does not depend on the repository row order.
                return alarmAndMessageDetailsItemDto.OrderBy(item => item.Id).ToList();
            }

            // Null here means no period came back, which differs from a period with zero items;
            // that case returns an empty list from the branch above.
            return null;
        }

        #region Private Methods

        /// <summary>
        /// Method will generate AlarmAndMessages Collections based on the given repository results as a parameter
        /// </summary>
        /// <param name="feedbackStatMode"></param>
        /// <param name="feedbackDataAnalysisPeriodResult"></param>
        /// <returns></returns>
        /// <exception cref="LogicException"></exception>
        private List<IGroupedAlarmAndMessageSeries> GetAlarmAndMessageDetails(
            FeedbackAnalysisStatMode feedbackStatMode,
            IFeedbackDataAnalysisPeriodResult feedbackDataAnalysisPeriodResult)
        {
            // Null is returned only when the repository result itself is null; otherwise the list
            // exists, although it can be empty.
            List<IGroupedAlarmAndMessageSeries> returnGroupedDetails = null;

            if (feedbackDataAnalysisPeriodResult != null)
            {
                // Each status entry is a tuple of workstation id, an id string and a query status;
                // the same status list is walked again for every period, so each period gets one
                // series per listed workstation.
                var strIds = feedbackDataAnalysisPeriodResult.ProcessedWorkstationResult;
                returnGroupedDetails = new List<IGroupedAlarmAndMessageSeries>();
                // Each raw result pairs a period with its row table; series are built per period
                // first and then per workstation.
                foreach (var eachResult in feedbackDataAnalysisPeriodResult.RawResults)
                {
                    IAnalysisPeriod currentPeriod = eachResult.Item1;
                    // Rows are copied once per period so every workstation and date range below
                    // matches against the same collection.
                    var dataRowColl = eachResult.Item2.Rows.ToDataRowCollection();
                    // The ids string in the tuple is not read here; only the numeric id and the
                    // status drive the matching.
                    foreach ((int id, string ids, FeedbackAnalysisQueryResultStatus status) idStatus in strIds
                                 .AsEnumerable())
                    {
                        int id = idStatus.id;
                        var idStatusResult = idStatus.status;

                        // A limit-exceeded status throws away every series built so far, including
                        // those from earlier periods, and returns an empty list at once.
                        if (idStatusResult == FeedbackAnalysisQueryResultStatus.WORKSTATIONS_LIMIT_EXCEEDED)
                        {
                            returnGroupedDetails.Clear();
                            return returnGroupedDetails;
                        }

                        // An empty-feedback status for any workstation aborts the whole call with
                        // LogicException, even if other workstations had data.
                        if (idStatusResult == FeedbackAnalysisQueryResultStatus.EmptyFeedback)
                        {
                            throw new LogicException(
                                ErrorCode.OperationInvalid,
                                "The current workstation has no workstation data associated with !",
                                null,
                                null
                            );
                        }

                        // instantiate grouped alarm and message details
                        IGroupedAlarmAndMessageSeries groupedDetails
                            = new GroupedAlarmAndMessageSeries();

                        // The series is tied to both the workstation and the period, so the same
                        // workstation appears once for each period in the result.
                        groupedDetails.WorkstationId = id;
                        groupedDetails.Period = currentPeriod;
                        groupedDetails.AlarmSerie = new List<IAnalysisPeriodPoint>();
                        groupedDetails.MessageSerie = new List<IAnalysisPeriodPoint>();

                        // Go through all period points
                        var datePeriodLabel = currentPeriod.GetDateRangeAnalysisDetailWithLabelList();

                        // Each entry is a date range with an index and label for the period, one
                        // chart point per entry. The points come from the period alone, so ranges
                        // without matching rows still get a point, with whatever total the helper
                        // computes for no rows.
                        foreach (var periodDetail in datePeriodLabel)
                        {
                            DateTime begin = periodDetail.Item1;
                            DateTime end = periodDetail.Item2;
                            // The point index and label come from the period, so alarm and message
                            // points for the same range share both.
                            int index = periodDetail.Item3;
                            string label = periodDetail.Item4;

                            // matching datarows for currect id and time range
                            IEnumerable<DataRow> matchedDataRows =
                                DataRowAlarmAndMessageHelper.MatchDataRows(
                                    dataRowColl, new ValueTuple<DateTime, DateTime>(begin, end), id);

                            // Points are added only in Count mode; in any other mode the
                            // workstation still gets a series, but its alarm and message lists
                            // stay empty.
                            if (feedbackStatMode == FeedbackAnalysisStatMode.Count)
                            {
                                // Sum of the all alarms and message
                                (double alarmCount, double messageCount) =
                                    DataRowAlarmAndMessageHelper.ComputeFeedbackAlarmsAndMessageCount(
                                        matchedDataRows);

                                // An alarm point and a message point are added for each date
                                // range, keeping the two series the same length and aligned by
                                // index.
                                IAnalysisPeriodPoint alarmPoint = new AnalysisPeriodPoint();
                                alarmPoint.Index = index;
                                alarmPoint.Label = label;
                                alarmPoint.Value = alarmCount;
                                groupedDetails.AlarmSerie.Add(alarmPoint);

                                IAnalysisPeriodPoint messagePoint = new AnalysisPeriodPoint();
                                messagePoint.Index = index;
                                messagePoint.Label = label;
                                messagePoint.Value = messageCount;
                                groupedDetails.MessageSerie.Add(messagePoint);
                            }
                        }

                        // Added after all date ranges, so the series for a workstation is complete
                        // before the next status entry is processed.
                        returnGroupedDetails.Add(groupedDetails);
                    }
                }
            }

            // Null for a null input, empty after a limit-exceeded status, otherwise one series per
            // period and processed workstation.
            return returnGroupedDetails;
        }

        /// <summary>
        /// Method will generate Alarms and messages time collections based on the given repository results
        /// </summary>
        /// <param name="feedbackAnalysisStatMode"></param>
        /// <param name="repositoryResults"></param>
        /// <returns></returns>
        /// <exception cref="LogicException"></exception>
        private List<IGroupedAlarmAndMessageSeries> GetAlarmAndMessageDetailTime(
            FeedbackAnalysisStatMode feedbackAnalysisStatMode,
            IFeedbackDataAnalysisPeriodResult repositoryResults)
        {
            // Same control flow as GetAlarmAndMessageDetails, except that the point values are
            // hour totals instead of counts.
            List<IGroupedAlarmAndMessageSeries> returnGroupedDetails = null;

            // A null repository result gives null; callers pass this through to the mapper
            // unchanged.
            if (repositoryResults != null)
            {
                var strIds = repositoryResults.ProcessedWorkstationResult;
                returnGroupedDetails = new List<IGroupedAlarmAndMessageSeries>();
                // One row table per period; every status entry is matched against it.
                foreach (var eachResult in repositoryResults.RawResults)
                {
                    IAnalysisPeriod currentPeriod = eachResult.Item1;
                    var dataRowColl = eachResult.Item2.Rows.ToDataRowCollection();

                    // Walks the workstation statuses in repository order; the returned series
                    // follow this order within each period.
                    foreach ((int id, string ids, FeedbackAnalysisQueryResultStatus status) idStatus in strIds
                                 .AsEnumerable())
                    {
                        int id = idStatus.id;
                        var idStatusResult = idStatus.status;

                        // Limit exceeded clears everything built so far and returns an empty list,
                        // which also skips any remaining periods.
                        if (idStatusResult == FeedbackAnalysisQueryResultStatus.WORKSTATIONS_LIMIT_EXCEEDED)
                        {
                            returnGroupedDetails.Clear();
                            return returnGroupedDetails;
                        }

                        // Any empty-feedback status stops the whole call with LogicException.
                        if (idStatusResult == FeedbackAnalysisQueryResultStatus.EmptyFeedback)
                        {
                            throw new LogicException(
                                ErrorCode.OperationInvalid,
                                "The current workstation has no workstation data associated with !",
                                null,
                                null
                            );
                        }

                        // A new series is built for each workstation and period, with both point
                        // lists empty until the loop below runs.
                        IGroupedAlarmAndMessageSeries groupedDetails =
                            new GroupedAlarmAndMessageSeries();

                        groupedDetails.WorkstationId = id;
                        groupedDetails.AlarmSerie = new List<IAnalysisPeriodPoint>();
                        groupedDetails.MessageSerie = new List<IAnalysisPeriodPoint>();
                        groupedDetails.Period = currentPeriod;

                        // The date ranges and labels come from the period, so every workstation
                        // gets the same set of points for a given period.
                        var dateDetailWithLabel = currentPeriod.GetDateRangeAnalysisDetailWithLabelList();

                        // The tuple is deconstructed by name: begin and end bound the rows to
                        // match, and index and label name the point.
                        foreach ((DateTime begin, DateTime end, int index, string label) periodDetail in
                                 dateDetailWithLabel)
                        {
                            // Rows are filtered by the workstation id and by the begin/end range;
                            // the helper decides whether the bounds are inclusive.
                            IEnumerable<DataRow> matchingDataRow =
                                DataRowAlarmAndMessageHelper.MatchDataRows(
                                    dataRowColl, new ValueTuple<DateTime, DateTime>(periodDetail.begin,
                                        periodDetail.end), id);

                            (double alarmHr, double messageHr) = DataRowAlarmAndMessageHelper
                                .ComputeFeedbackAlarmsAndMessagesHours(matchingDataRow);

                            IAnalysisPeriodPoint alarmAnalysisDetail;
                            IAnalysisPeriodPoint messageAnalysisDetail;

                            // Hours are computed for every range, but points are added only in
                            // Hours mode; with another mode the workstation keeps empty series.
                            if (feedbackAnalysisStatMode == FeedbackAnalysisStatMode.Hours)
                            {
                                alarmAnalysisDetail
                                    = new AnalysisPeriodPoint();
                                alarmAnalysisDetail.Value = alarmHr;
                                alarmAnalysisDetail.Index = periodDetail.index;
                                alarmAnalysisDetail.Label = periodDetail.label;
                                groupedDetails.AlarmSerie.Add(alarmAnalysisDetail);

                                messageAnalysisDetail
                                    = new AnalysisPeriodPoint();
                                messageAnalysisDetail.Value = messageHr;
                                messageAnalysisDetail.Index = periodDetail.index;
                                messageAnalysisDetail.Label = periodDetail.label;
                                groupedDetails.MessageSerie.Add(messageAnalysisDetail);
                            }
                        }

                        // One series per workstation and period, added even when its point lists
                        // are empty.
                        returnGroupedDetails.Add(groupedDetails);
                    }
                }
            }

            // Null only for a null input; an empty list after a limit-exceeded status.
            return returnGroupedDetails;
        }

        /// <summary>
        /// Method will generate Alarms and messages counts collections based on the given repository results
        /// </summary>
        /// <param name="feedbackAnalysisStatMode"></param>
        /// <param name="repositoryResults"></param>
        /// <returns></returns>
        /// <exception cref="LogicException"></exception>
        private List<IGroupedAlarmAndMessageSeries> GetAlarmAndMessageDetailsCountForType(
            FeedbackAnalysisStatMode feedbackAnalysisStatMode,
            IFeedbackDataAnalysisPeriodResult repositoryResults)
        {
            // Builds per-name point series in place of per-date-range ones, adding a series only
            // in Count mode.
            List<IGroupedAlarmAndMessageSeries> returnGroupedDetails = null;

            if (repositoryResults != null)
            {
                var strIds = repositoryResults.ProcessedWorkstationResult;
                returnGroupedDetails = new List<IGroupedAlarmAndMessageSeries>();
                foreach (var eachResult in repositoryResults.RawResults)
                {
                    IAnalysisPeriod currentPeriod = eachResult.Item1;
                    // Rows are ordered descending by the sum column when it is positive and by the
                    // item count otherwise, so names with the largest totals come first and get
                    // the lowest indexes below. This query is lazy and is sorted again each time a
                    // workstation's rows are matched.
                    var sortedDataRow = eachResult.Item2.Rows.ToDataRowCollection().OrderByDescending(dr =>
                        dr[DatabaseSchema.AlarmMessageItemCountsSum].ToInt32() > 0
                            ? dr[DatabaseSchema.AlarmMessageItemCountsSum].ToInt32()
                            : dr[DatabaseSchema.AlarmMessageItemCounts].ToInt32());
                    // Status handling matches the other builders: limit exceeded empties and
                    // returns, empty feedback throws.
                    foreach ((int id, string ids, FeedbackAnalysisQueryResultStatus status) idStatus in strIds.AsEnumerable())
                    {
                        int id = idStatus.id;
                        var idStatusResult = idStatus.status;

                        // Returns an empty list at once, discarding series built for earlier
                        // periods or workstations.
                        if (idStatusResult == FeedbackAnalysisQueryResultStatus.WORKSTATIONS_LIMIT_EXCEEDED)
                        {
                            returnGroupedDetails.Clear();
                            return returnGroupedDetails;
                        }

                        if (idStatusResult == FeedbackAnalysisQueryResultStatus.EmptyFeedback)
                        {
                            throw new LogicException(
                                ErrorCode.OperationInvalid,
                                "The current workstation has no workstation data associated with !",
                                null,
                                null
                            );
                        }

                        // Series are created for every workstation but added to the result only in
                        // Count mode, unlike the other two builders, which always add them.
                        IGroupedAlarmAndMessageSeries groupedDetails =
                            new GroupedAlarmAndMessageSeries();

                        groupedDetails.AlarmSerie = new List<IAnalysisPeriodPoint>();
                        groupedDetails.MessageSerie = new List<IAnalysisPeriodPoint>();
                        groupedDetails.Period = currentPeriod;

                        groupedDetails.WorkstationId = id;

                        // Any other stat mode produces no series for this workstation.
                        if (feedbackAnalysisStatMode == FeedbackAnalysisStatMode.Count)
                        {
                            // One counter is shared by both series, so indexes follow the order in
                            // which names first appear across alarm and message points together.
                            // Example: row A with count 4 and sum 0 gives alarm A index 1, row B
                            // with count 0 and sum 7 gives message B index 2, and a later row A
                            // with count 2 raises alarm A to 6 without a new index.
                            var i = 0;
                            // Define loop for each group details and query for details
                            foreach (DataRow dr in DataRowAlarmAndMessageHelper.MatchDataRows(sortedDataRow, id))
                            {
                                // Points are keyed by the name column, so repeated rows with the
                                // same name add to one point instead of creating duplicates.
                                IAnalysisPeriodPoint alarmPoint = groupedDetails.AlarmSerie.Find(
                                    e => e.Label == dr[DatabaseSchema.AlarmMessageName].ToString()
                                );
                                // The item count column feeds the alarm series and the sum column
                                // feeds the message series.
                                int messageItemCount = dr[DatabaseSchema.AlarmMessageItemCounts].ToInt32();

                                // Zero or negative counts add nothing, so a name appears in the
                                // alarm series only if at least one of its rows has a positive
                                // count.
                                if (messageItemCount > 0)
                                {
                                    // The point is added to the list before its fields are set;
                                    // since it is the same object, setting the fields afterwards
                                    // still updates the stored point.
                                    if (alarmPoint == null)
                                    {
                                        alarmPoint = new AnalysisPeriodPoint();
                                        groupedDetails.AlarmSerie.Add(alarmPoint);
                                        alarmPoint.Value = messageItemCount.ToDouble();
                                        alarmPoint.Label = dr[DatabaseSchema.AlarmMessageName].ToString();
                                        // Pre-increment makes indexes start at 1.
                                        alarmPoint.Index = ++i;
                                    }
                                    else
                                    {
                                        // Later rows with the same name add their count to the
                                        // existing point and keep its original index.
                                        alarmPoint.Value += messageItemCount.ToDouble();
                                    }
                                }

                                // Read for every row, independently of the count check above, so
                                // one row can add to both series.
                                int messageItemCountSummary =
                                    dr[DatabaseSchema.AlarmMessageItemCountsSum].ToInt32();

                                // Only positive sums create or update a message point.
                                if (messageItemCountSummary > 0)
                                {
                                    // The lookup uses the same name key as the alarm series, but
                                    // each series keeps its own points.
                                    IAnalysisPeriodPoint messagePoint = groupedDetails.MessageSerie
                                        .Find(e => e.Label == dr[DatabaseSchema.AlarmMessageName].ToString());

                                    if (messagePoint == null)
                                    {
                                        messagePoint = new AnalysisPeriodPoint();
                                        groupedDetails.MessageSerie.Add(messagePoint);
                                        messagePoint.Value = messageItemCountSummary;
                                        messagePoint.Label = dr[DatabaseSchema.AlarmMessageName].ToString();
                                        // The shared counter means message indexes continue from
                                        // the alarm indexes given so far, so neither series is
                                        // guaranteed to be numbered 1, 2, 3 in sequence.
                                        messagePoint.Index = ++i;
                                    }
                                    else
                                    {
                                        messagePoint.Value += messageItemCountSummary.ToDouble();
                                    }
                                }
                            }

                            groupedDetails.AlarmSerie.OrderBy(e => e.Index);
                            groupedDetails.MessageSerie.OrderBy(e => e.Index);

                            // Added only inside the Count branch, once per workstation and period.
                            returnGroupedDetails.Add(groupedDetails);
                        }
                    }
                }
            }

            // Null only when the repository result was null; otherwise a list that is empty after
            // a limit-exceeded status or in modes other than Count.
            return returnGroupedDetails;
        }
        #endregion
    }
}
