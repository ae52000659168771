/*
 * Converts alarm and message summaries into AlarmAndMessageSummaryDto objects for a given analysis
 * period. The single-summary overload builds the period from the period type and index through
 * PeriodTypeHelper, then copies the workstation id and both counts. The list overload calls it
 * once per summary. A second overload produces a zero-count DTO for a known period and
 * workstation, for periods with no recorded summary. Each method returns null rather than an empty
 * object when its main input is null.
 */
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Analysis.Helpers;
using ZalneBex.Enums.Analysis;
using System.Collections.Generic;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Mappers.Analysis
{
    internal static class AlarmAndMessageSummaryMapper
    {
        internal static class ToDto
        {
            /// <summary>
            /// The reported period is built from periodType and periodIndex, not from the summary's
            /// own AnalysisPeriod, so the caller decides which index appears in the DTO.
            /// </summary>
            internal static AlarmAndMessageSummaryDto AlarmAndMessagesSummaryDto(IFeedbackCslAlarmAndMessageSummary feedbackCslAlarmsAndMessagesSummary, PeriodType periodType, int periodIndex, int comparePeriodIndex = 0)
            {
                AlarmAndMessageSummaryDto alarmAndMessageSummaryDto = null;

                if (feedbackCslAlarmsAndMessagesSummary != null)
                {
                    IAnalysisPeriod analysisPeriod = PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex);
                    alarmAndMessageSummaryDto = new AlarmAndMessageSummaryDto();
                    alarmAndMessageSummaryDto.WorkstationId = feedbackCslAlarmsAndMessagesSummary.WorkstationId;
                    alarmAndMessageSummaryDto.AnalysisPeriod = AnalysisPeriodMapper.ToDto.AnalysisPeriodDto(analysisPeriod);
                    alarmAndMessageSummaryDto.MessageCount = feedbackCslAlarmsAndMessagesSummary.MessageCount;
                    alarmAndMessageSummaryDto.AlarmCount = feedbackCslAlarmsAndMessagesSummary.AlarmCount;
                }

                return alarmAndMessageSummaryDto;
            }

            /// <summary>
            /// Both counts are set to zero explicitly, so the result stands for a period in which
            /// the workstation raised no alarms or messages.
            /// </summary>
            internal static AlarmAndMessageSummaryDto AlarmAndMessagesSummaryDto(IAnalysisPeriod analysisPeriod, int workstationId, int comparePeriodIndex = 0)
            {
                AlarmAndMessageSummaryDto alarmAndMessageSummaryDto = null;

                if (analysisPeriod != null)
                {
                    alarmAndMessageSummaryDto = new AlarmAndMessageSummaryDto();
                    alarmAndMessageSummaryDto.AnalysisPeriod = AnalysisPeriodMapper.ToDto.AnalysisPeriodDto(analysisPeriod);
                    alarmAndMessageSummaryDto.WorkstationId = workstationId;
                    alarmAndMessageSummaryDto.MessageCount = 0;
                    alarmAndMessageSummaryDto.AlarmCount = 0;
                }

                return alarmAndMessageSummaryDto;
            }

            internal static List<IAlarmAndMessageSummaryDto> AlarmsAndMessagesSummaryDto(List<IFeedbackCslAlarmAndMessageSummary> feedbackCslAlarmAndMessagesSummaryList, PeriodType periodType, int periodIndex)
            {
                List<IAlarmAndMessageSummaryDto> alarmAndMessageSummaryList = null;

                if (feedbackCslAlarmAndMessagesSummaryList != null)
                {
                    alarmAndMessageSummaryList = new List<IAlarmAndMessageSummaryDto>();

                    foreach (IFeedbackCslAlarmAndMessageSummary feedbackCslAlarmAndMessageSummary in feedbackCslAlarmAndMessagesSummaryList)
                    {
                        // Each element's own PeriodIndex is passed, so every summary keeps its own
                        // period. Each element and its AnalysisPeriod must be non-null, because
                        // PeriodIndex is read before the call.
                        alarmAndMessageSummaryList.Add(AlarmAndMessagesSummaryDto(feedbackCslAlarmAndMessageSummary, periodType, feedbackCslAlarmAndMessageSummary.AnalysisPeriod.PeriodIndex));
                    }
                }

                return alarmAndMessageSummaryList;
            }
        }
    }
}
