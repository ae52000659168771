/*
 * Builds grouped alarm and message chart DTOs per workstation and analysis period. One path copies
 * existing series: it maps the period through AnalysisPeriodMapper and rebuilds each alarm and
 * message point as a new AnalysisPeriodPointDto, and the list overload runs every series through
 * it in order. The other path creates one entry with two empty series for every pairing of
 * workstation and period. The overloads share names and are chosen by argument type: a series
 * object, a series list, a workstation sequence or a single workstation id.
 */
using Jalvavel.Logic.Objects.Analysis;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Mappers.Analysis
{
    internal static class GroupedAlarmAndMessageDetailsMapper
    {
        internal static class ToDto
        {
            /// <summary>
            /// Returns null for a null series; otherwise it fills WorkstationId, the mapped period
            /// and both point series.
            /// </summary>
            internal static GroupedAlarmAndMessageDetailsDto GroupedAlarmAndMessageDetailsDto(IGroupedAlarmAndMessageSeries alarmsAndMessagesDetailsCount,
                                                                                              int comparePeriodIndex = 0)
            {
                GroupedAlarmAndMessageDetailsDto alarmsAndMessagesDetailsCountDto = null;

                if (alarmsAndMessagesDetailsCount != null)
                {
                    alarmsAndMessagesDetailsCountDto = new GroupedAlarmAndMessageDetailsDto();

                    alarmsAndMessagesDetailsCountDto.WorkstationId = alarmsAndMessagesDetailsCount.WorkstationId;
                    alarmsAndMessagesDetailsCountDto.Period = AnalysisPeriodMapper.ToDto.AnalysisPeriodDto(alarmsAndMessagesDetailsCount.Period);

                    // AlarmSerie and MessageSerie must both be non-null, because Select on a null
                    // source throws ArgumentNullException; an empty series gives an empty list.
                    // Each point is rebuilt from Index, Value and Label, so the DTO holds new
                    // point objects.
                    var alarmSeries = new List<IAnalysisPeriodPointDto>();
                    alarmSeries.AddRange(alarmsAndMessagesDetailsCount.AlarmSerie
                               .Select((analysisPoint) => new AnalysisPeriodPointDto(analysisPoint.Index,
                                                                                     analysisPoint.Value,
                                                                                     analysisPoint.Label)));
                    alarmsAndMessagesDetailsCountDto.AlarmSerie = alarmSeries;

                    var msgSeries = new List<IAnalysisPeriodPointDto>();
                    msgSeries.AddRange(alarmsAndMessagesDetailsCount.MessageSerie
                                .Select((analysisPoint) => new AnalysisPeriodPointDto(analysisPoint.Index,
                                                                                      analysisPoint.Value,
                                                                                      analysisPoint.Label)));

                    alarmsAndMessagesDetailsCountDto.MessageSerie = msgSeries;
                }

                return alarmsAndMessagesDetailsCountDto;
            }

            /// <summary>
            /// Keeps input order and length; a null element maps to a null entry because the
            /// single-series overload returns null for it. A null list returns null, not an empty
            /// list.
            /// </summary>
            internal static List<IGroupedAlarmAndMessageDetailsDto> GroupedAlarmAndMessageDetailsDto(List<IGroupedAlarmAndMessageSeries> alarmsAndMessagesDetailsCountList, int comparePeriodIndex = 0)
            {
                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessagesGroupedDetailsList = null;

                if (alarmsAndMessagesDetailsCountList != null)
                {
                    alarmsAndMessagesGroupedDetailsList = new List<IGroupedAlarmAndMessageDetailsDto>();

                    foreach (var item in alarmsAndMessagesDetailsCountList)
                    {
                        var alarmsAndMessagesDetailsCount = GroupedAlarmAndMessageDetailsDto(item, comparePeriodIndex);
                        alarmsAndMessagesGroupedDetailsList.Add(alarmsAndMessagesDetailsCount);
                    }
                }

                return alarmsAndMessagesGroupedDetailsList;
            }

            /// <summary>
            /// The output is grouped by workstation. With workstations 3 and 7 and periods P1, P2
            /// and P3, the list holds 3/P1, 3/P2, 3/P3, 7/P1, 7/P2 and 7/P3, six entries. A null
            /// period list returns null before workstationIds is read; otherwise workstationIds
            /// must not be null, since foreach over null throws NullReferenceException.
            /// </summary>
            internal static List<IGroupedAlarmAndMessageDetailsDto> AlarmsAndMessagesDetailsCountDto(List<IAnalysisPeriod> analysisPeriodList, IEnumerable<int> workstationIds)
            {
                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessagesDetailsCountDtoList = null;

                if (analysisPeriodList != null)
                {
                    alarmsAndMessagesDetailsCountDtoList = new List<IGroupedAlarmAndMessageDetailsDto>();

                    foreach (var item in workstationIds)
                    {
                        // Passing an int selects the per-workstation overload below rather than
                        // this one, so there is no recursion.
                        var alarmsAndMessagesDetailsCountDto = AlarmsAndMessagesDetailsCountDto(analysisPeriodList, item);
                        alarmsAndMessagesDetailsCountDtoList.AddRange(alarmsAndMessagesDetailsCountDto);
                    }
                }

                return alarmsAndMessagesDetailsCountDtoList;
            }

            internal static List<IGroupedAlarmAndMessageDetailsDto> AlarmsAndMessagesDetailsCountDto(List<IAnalysisPeriod> analysisPeriodList, int workstationId)
            {
                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessagesDetailsCountDtoList = null;

                if (analysisPeriodList != null)
                {
                    alarmsAndMessagesDetailsCountDtoList = new List<IGroupedAlarmAndMessageDetailsDto>();

                    foreach (var item in analysisPeriodList)
                    {
                        // Every entry gets fresh, empty AlarmSerie and MessageSerie lists, never
                        // null, so callers can enumerate or add points without checks; an empty
                        // period list yields an empty result.
                        var alarmsAndMessagesDetailsCountDto = new GroupedAlarmAndMessageDetailsDto();

                        alarmsAndMessagesDetailsCountDto.AlarmSerie = new List<IAnalysisPeriodPointDto>();
                        alarmsAndMessagesDetailsCountDto.MessageSerie = new List<IAnalysisPeriodPointDto>();
                        alarmsAndMessagesDetailsCountDto.WorkstationId = workstationId;
                        alarmsAndMessagesDetailsCountDto.Period = AnalysisPeriodMapper.ToDto.AnalysisPeriodDto(item);
                        alarmsAndMessagesDetailsCountDtoList.Add(alarmsAndMessagesDetailsCountDto);
                    }
                }

                return alarmsAndMessagesDetailsCountDtoList;
            }
        }
    }
}
