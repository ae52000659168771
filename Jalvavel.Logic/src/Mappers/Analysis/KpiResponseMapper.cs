/*
 * Builds KPI responses that compare a count from a reference object with one from a compared
 * object. GetAlarmOrMessageData picks the accessor for the alarm or the message count.
 * KpiResponseDto applies it to both objects, wrapping the reference count and, when a compared
 * object exists, a percentage comparison from the private helper.
 */
using System;
using ZalneBex.Enums.Analysis.Kpi;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Mappers.Analysis
{
    public static class KpiResponseMapper
    {
        internal static class ToDto
        {
            /// <summary>
            /// Only the Alarm and Message keys have accessors; any other key throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public static Func<IAlarmAndMessageSummaryDto, int> GetAlarmOrMessageData(KpiKeyByPeriod kpiKeyByPeriod)
            {
                Func<IAlarmAndMessageSummaryDto, int> getValue = null;

                if (kpiKeyByPeriod == KpiKeyByPeriod.Alarm)
                {
                    getValue = (obj) => obj.AlarmCount;
                }
                else if (kpiKeyByPeriod == KpiKeyByPeriod.Message)
                {
                    getValue = (obj) => obj.MessageCount;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("kpiKeyByPeriod");
                }

                return getValue;
            }

            public static IKpiResponseDto KpiResponseDto<T>(T referenceObject, T comparedObject, Func<T, int> getValue)
            {
                IKpiResponseDto kpiResponseDto = null;

                if (referenceObject != null)
                {
                    kpiResponseDto = new KpiResponseDto();
                    // The response type is set to KpiType.Alarm whichever accessor is used.
                    KpiType kpiType = KpiType.Alarm;
                    IKpiCountValueDto kpiCountValueDto = new KpiCountValueDto();
                    IKpiCountDataDto kpiCountDataDto = null;
                    kpiCountValueDto.Value = getValue(referenceObject);

                    if (comparedObject != null)
                    {
                        // The arguments are swapped here, so the helper treats comparedObject as
                        // its reference. Example: a reference count of 8 and a compared count of
                        // 10 give Value 10 and Percent 10 / 8 * 100 - 100 = 25.
                        IKpiCountCompareValueDto kpiCountCompareValueDto = GetCountCompareValueDtoFromObjects(comparedObject, referenceObject, getValue);
                        kpiCountDataDto = new KpiCountDataDto();
                        kpiCountDataDto.Value = kpiCountValueDto;
                        kpiCountDataDto.CompareValue = kpiCountCompareValueDto;
                        // The helper leaves KpiImpact unset, so it is assigned here, and every
                        // comparison is marked Neutral.
                        kpiCountCompareValueDto.KpiImpact = KpiImpact.Neutral;

                    }
                    else
                    {
                        kpiCountDataDto = new KpiCountDataDto();
                        kpiCountDataDto.Value = kpiCountValueDto;
                        kpiCountDataDto.CompareValue = null;
                    }

                    kpiResponseDto.Type = kpiType;
                    kpiResponseDto.Count = kpiCountDataDto;
                }

                return kpiResponseDto;
            }

            private static IKpiCountCompareValueDto GetCountCompareValueDtoFromObjects<T>(T referenceObject, T comparedObject, Func<T, int> getValue)
            {
                int referenceValue = getValue(referenceObject);
                int comparedValue = getValue(comparedObject);
                double percent = 0;
                IKpiCountCompareValueDto kpiCountCompareValueDto = new KpiCountCompareValueDto();

                // When both counts are zero there is no change. A zero divisor with a nonzero
                // reference is reported as a flat 100 percent instead of dividing by zero.
                // Otherwise 15 against 10 gives 50 and 5 against 10 gives -50.
                if (referenceValue == 0 && comparedValue == 0)
                {
                    percent = 0;
                }
                else if (comparedValue == 0)
                {
                    percent = 100;
                }
                else
                {
                    percent = ((double)referenceValue / comparedValue * 100) - 100;
                }

                kpiCountCompareValueDto.Value = referenceValue;
                kpiCountCompareValueDto.Percent = percent;

                return kpiCountCompareValueDto;
            }
        }
    }
}
