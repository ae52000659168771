/*
 * Builds KPI descriptors and KPI values for alarm counts and message counts. Two static lists,
 * each filled lazily by FillKpiList, pair each KPI kind with a fixed Guid. The list methods turn
 * each entry into a descriptor that holds its period, item id, Guid and translated label, and they
 * fetch no data. The data methods map a Guid from such a descriptor back to its kind and load
 * alarm and message summaries from the injected service. They then pick the current and compare
 * summaries and map them to a response. Only the two count kinds give a response; any other kind
 * returns null.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Analysis;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Analysis.Helpers;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Analysis.Kpi;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Services.Analysis
{
    public class FeedbackCslKpiService : ServiceBase, IFeedbackCslKpiService
    {
        /// <summary>
        /// Lazy, so the alarm and message service is only resolved when a data method needs
        /// summaries.
        /// </summary>
        private readonly Lazy<IFeedbackCslAlarmMessageService> feedbackCslAlarmsMessagesService;

        /// <summary>
        /// Entries pair a KPI kind with the Guid that clients send back; both lists come from
        /// FillKpiList and so hold the same pairs.
        /// </summary>
        private static readonly Lazy<List<(KpiKeyByPeriod, Guid)>> kpiByPeriodList;
        private static readonly Lazy<List<(KpiKeyByPeriod, Guid)>> kpiByWorkstationList;

        public FeedbackCslKpiService(Lazy<IFeedbackCslAlarmMessageService> feedbackCslAlarmsMessagesService)
        {
            // Only the Lazy wrapper is checked; its Value is not created here.
            if (feedbackCslAlarmsMessagesService is null)
            {
                throw new ArgumentNullException(nameof(feedbackCslAlarmsMessagesService));
            }

            this.feedbackCslAlarmsMessagesService = feedbackCslAlarmsMessagesService;
        }

        /// <summary>
        /// Lazy built from a delegate defaults to ExecutionAndPublication, so each list is filled
        /// at most once, even on concurrent first use.
        /// </summary>
        static FeedbackCslKpiService()
        {
            kpiByPeriodList = new Lazy<List<(KpiKeyByPeriod, Guid)>>(() =>
            {
                return FillKpiList();
            });
            kpiByWorkstationList = new Lazy<List<(KpiKeyByPeriod, Guid)>>(() =>
            {
                return FillKpiList();
            });
        }

        /// <summary>
        /// Returns one descriptor per entry, in list order, each keyed to workstationId and to the
        /// current and, if any, compare period.
        /// </summary>
        public List<IKpiByPeriodDto> GetKpiListByPeriod(int companyId, int workstationId, PeriodType periodType, int periodIndex, int comparePeriodIndex)
        {
            var kpiResultList = new List<IKpiByPeriodDto>();
            foreach (var item in kpiByPeriodList.Value)
            {
                kpiResultList.Add(ComputeKpiKeyByPeriod(workstationId, periodType, item, periodIndex, comparePeriodIndex));
            }

            return kpiResultList;
        }

        public IKpiResponseDto GetKpiDataByPeriod(Guid kpiGuidType, int companyId, int workstationId, List<IAnalysisPeriod> analysisPeriodList, IAnalysisPeriod analysisPeriodCompare = null)
        {
            var kpiType = KpiKeyByPeriod.AlarmsCount;
            // With no matching Guid, Find returns a default tuple, so kpiType becomes the enum's
            // zero value rather than keeping the AlarmsCount set above.
            var kpiItem = kpiByPeriodList.Value.Find(kpiItemList => kpiItemList.Item2.Equals(kpiGuidType));
            kpiType = kpiItem.Item1;

            if (analysisPeriodList is null)
            {
                throw new ArgumentNullException(nameof(analysisPeriodList));
            }

            if (kpiType == KpiKeyByPeriod.AlarmsCount || kpiType == KpiKeyByPeriod.MessagesCount)
            {
                List<IAlarmAndMessageSummaryDto> alarmAndMessageSummaryList = null;

                // A workstationId of zero or less asks for the company-wide summary, which also
                // receives the compare period; a workstation-specific request passes only the
                // period list.
                if (workstationId <= 0)
                {
                    alarmAndMessageSummaryList = feedbackCslAlarmsMessagesService.Value.GetGlobalAlarmAndMessageSummary(companyId, analysisPeriodList, analysisPeriodCompare);
                }
                else
                {
                    alarmAndMessageSummaryList = feedbackCslAlarmsMessagesService.Value.GetAlarmAndMessageSummariesByWorkstation(companyId, analysisPeriodList, workstationId);
                }
                // The current summary is the one whose period index and type match the first entry
                // of analysisPeriodList; Find yields null when none matches.
                var sumForCurrent = alarmAndMessageSummaryList.Find(e => e.AnalysisPeriod.PeriodIndex == analysisPeriodList[0].PeriodIndex && e.AnalysisPeriod.PeriodType == analysisPeriodList[0].PeriodType);

                var sumForCompare = (IAlarmAndMessageSummaryDto)null;
                if (!(analysisPeriodCompare is null))
                {
                    sumForCompare = alarmAndMessageSummaryList.Find(e => e.AnalysisPeriod.PeriodIndex == analysisPeriodCompare.PeriodIndex && e.AnalysisPeriod.PeriodType == analysisPeriodCompare.PeriodType);
                }

                // The mapper receives both summaries, either of which may be null, plus data
                // chosen by the KPI kind.
                return KpiResponseMapper.ToDto.KpiResponseDto(sumForCurrent, sumForCompare, KpiResponseMapper.ToDto.GetAlarmOrMessageData(kpiType));
            }

            return null;
        }

        public IKpiResponseDto GetKpiDataByWorkstation(Guid kpiGuidType, int companyId, int workstationId, PeriodType periodType, int periodIndex, int compareWorkstationId)
        {
            var kpiType = KpiKeyByPeriod.AlarmsCount;
            var kpiItem = kpiByWorkstationList.Value.Find(kpiItemList => kpiItemList.Item2.Equals(kpiGuidType));
            kpiType = kpiItem.Item1;

            if (kpiType == KpiKeyByPeriod.AlarmsCount || kpiType == KpiKeyByPeriod.MessagesCount)
            {
                List<IAlarmAndMessageSummaryDto> alarmAndMessageSummaryList = null;

                // The company-wide overload takes the raw period type and index; the
                // per-workstation path wraps them in a one-element period list instead.
                if (workstationId <= 0)
                {
                    alarmAndMessageSummaryList = feedbackCslAlarmsMessagesService.Value.GetGlobalAlarmAndMessageSummary(companyId, workstationId, periodType, periodIndex, compareWorkstationId);
                }
                else
                {
                    var analysisPeriodList = new List<IAnalysisPeriod>
                    {
                        PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex)
                    };

                    alarmAndMessageSummaryList = feedbackCslAlarmsMessagesService.Value.GetAlarmAndMessageSummariesByWorkstation(companyId, analysisPeriodList, workstationId, compareWorkstationId);
                }

                // If no summary has workstationId, the first one is used, e.g. workstationId -1
                // with summaries for stations 3 then 5 picks station 3; First throws
                // InvalidOperationException on an empty list.
                var sumForCurrent = alarmAndMessageSummaryList.Find(e => e.WorkstationId == workstationId);

                if (sumForCurrent is null)
                {
                    sumForCurrent = alarmAndMessageSummaryList.First();
                }

                var sumForCompare = (IAlarmAndMessageSummaryDto)null;
                // Equal ids mean no comparison; otherwise a missing compare summary leaves it
                // null, e.g. compareWorkstationId -1.
                if (workstationId != compareWorkstationId)
                {
                    sumForCompare = alarmAndMessageSummaryList.Find(e => e.WorkstationId == compareWorkstationId);
                }

                return KpiResponseMapper.ToDto.KpiResponseDto(sumForCurrent, sumForCompare, KpiResponseMapper.ToDto.GetAlarmOrMessageData(kpiType));
            }

            return null;
        }

        /// <summary>
        /// Creates a new list on each call, so the two static lists are separate instances.
        /// </summary>
        private static List<(KpiKeyByPeriod, Guid)> FillKpiList()
        {
            return new List<(KpiKeyByPeriod, Guid)>()
            {
                (KpiKeyByPeriod.AlarmsCount, new Guid("8DBFAF72-C9A9-4B55-BE3E-FB3BAD0D1CD8")),
                (KpiKeyByPeriod.MessagesCount, new Guid("93ECD8FA-03EB-484A-A679-90447CF69312"))
            };
        }

        /// <summary>
        /// The helper's first period is the current one and a second, when present, becomes the
        /// compare period.
        /// </summary>
        private IKpiByPeriodDto ComputeKpiKeyByPeriod(int itemId, PeriodType periodType, (KpiKeyByPeriod, Guid) kpiItem, int periodIndex, int comparePeriodIndex)
        {
            var allPeriods = PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex, comparePeriodIndex).ToList();
            return new KpiByPeriodDto()
            {
                Key = ComputeKpiKeyResponse(itemId, kpiItem.Item2, allPeriods[0], allPeriods.Count > 1 ? allPeriods[1] : null),

                Label = kpiItem.Item1.GetTrad()
            };
        }

        /// <summary>
        /// The period list always has one element, so ComparePeriod stays unset and the comparison
        /// is carried only by compareWorkstationId.
        /// </summary>
        private IKpiByWorkstationDto ComputeKpiKeyByWorkstation(int itemId, PeriodType periodType, (KpiKeyByPeriod, Guid) kpiItem, int periodIndex, int? compareWorkstationId = null)
        {
            var allPeriods = new List<IAnalysisPeriod>
            {
                PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex)
            };
            return new KpiByWorkstationDto()
            {
                Key = ComputeKpiKeyResponse(itemId, kpiItem.Item2, allPeriods[0], allPeriods.Count > 1 ? allPeriods[1] : null, compareWorkstationId),

                Label = kpiItem.Item1.GetTrad()
            };
        }

        /// <summary>
        /// Period is required; ComparePeriod is set only when given, and CompareItemId is always
        /// assigned, null when no compare workstation applies.
        /// </summary>
        private IKpiKeyResponseDto ComputeKpiKeyResponse(int itemId, Guid typeGuid, IAnalysisPeriod period, IAnalysisPeriod comparePeriod = null, int? compareWorkstationId = null)
        {
            if (period is null)
            {
                throw new ArgumentNullException(nameof(period));
            }

            var data = new KpiKeyResponseDto()
            {
                Period = AnalysisPeriodMapper.ToDto.AnalysisPeriodDto(period),

                ItemId = itemId,

                Type = typeGuid
            };

            if (!(comparePeriod is null))
            {
                data.ComparePeriod = AnalysisPeriodMapper.ToDto.AnalysisPeriodDto(comparePeriod);
            }

            data.CompareItemId = compareWorkstationId;

            return data;
        }

        public List<IKpiByWorkstationDto> GetKpiListByWorkstation(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Day, int periodIndex = 0, int compareWorkstationId = -1)
        {
            var kpiResultList = new List<IKpiByWorkstationDto>();

            // -1 means no comparison and becomes null, e.g. 7 stays 7 but -1 leaves CompareItemId
            // null in every descriptor.
            var cmpId = compareWorkstationId != -1 ? (int?)compareWorkstationId : null;
            foreach (var item in kpiByWorkstationList.Value)
            {
                kpiResultList.Add(ComputeKpiKeyByWorkstation(workstationId, periodType, item, periodIndex, cmpId));
            }

            return kpiResultList;
        }
    }
}
