/*
 * Builds IAnalysisPeriod values relative to the current local time: a PeriodType and a signed
 * index pick one enclosing range, where 0 is the current range and -1 the one before it.
 * GetDateRange computes that range, and ToAnalysisPeriod copies it, with the type and index, into
 * a new AnalysisPeriod. The overload that takes a compare index adds a second period for
 * comparison. Each computed range runs from its first instant to one second before the next range
 * begins, and unknown types get null bounds.
 */
using ZalneBex.Enums.Analysis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Objects.Analysis.Helpers
{
    public static class PeriodTypeHelper
    {
        /// <summary>
        /// Converts the specified period type to analysis period.
        /// </summary>
        /// <param name="periodType">Type of the period.</param>
        /// <param name="periodIndex">The period index.</param>
        /// <returns></returns>
        public static IAnalysisPeriod ToAnalysisPeriod(this PeriodType periodType, int periodIndex)
        {
            var analysisPeriod = new AnalysisPeriod();
            var (StartDate, EndDate) = GetDateRange(periodType, periodIndex);
            analysisPeriod.StartDate = StartDate;
            analysisPeriod.EndDate = EndDate;
            analysisPeriod.PeriodType = periodType;
            analysisPeriod.PeriodIndex = periodIndex;
            return analysisPeriod;

        }

        public static IEnumerable<IAnalysisPeriod> ToAnalysisPeriod(this PeriodType periodType, int periodIndex, int comparePeriodIndex)
        {
            List<IAnalysisPeriod> retVal = new List<IAnalysisPeriod>();
            retVal.Add(ToAnalysisPeriod(periodType, periodIndex));
            // Equal indexes would give the same range, so only one period is returned then, and
            // the requested period always comes first.
            if (comparePeriodIndex != periodIndex)
            {
                retVal.Add(ToAnalysisPeriod(periodType, comparePeriodIndex));
            }

            return retVal.AsEnumerable();
        }

        /// <summary>
        /// Gets the date range.
        /// </summary>
        /// <param name="periodType">Type of the period.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private static (DateTime? StartDate, DateTime? EndDate) GetDateRange(PeriodType periodType, int index)
        {
            DateTime? startDate;
            DateTime? endDate;

            // The range follows the local clock, so two calls that straddle midnight or a month
            // boundary can return different ranges for the same index.
            var now = DateTime.Now;
            switch (periodType)
            {
                // Null and Hour select a single day, index days from today; e.g. -1 runs from
                // yesterday 00:00:00 to 23:59:59.
                case PeriodType.Null:
                case PeriodType.Hour:
                    var startDateTime = now.Date;
                    startDate = startDateTime.AddDays(index);
                    startDateTime = startDate.Value.AddDays(1);
                    endDate = startDateTime.AddSeconds(-1);
                    break;
                case PeriodType.Day:
                    startDateTime = now.Date;
                    // Shifts DayOfWeek so that Monday is 0 and Sunday is 6, e.g. Sunday (0)
                    // becomes 6 and Wednesday (3) becomes 2, which gives this week's Monday; index
                    // then moves whole weeks and the range ends Sunday at 23:59:59.
                    var monday = startDateTime.AddDays(-(((int)now.DayOfWeek + 6) % 7)); // Monday
                    startDate = monday.AddWeeks(index);
                    startDateTime = startDate.Value.AddDays(7);
                    endDate = startDateTime.AddSeconds(-1);
                    break;
                case PeriodType.Week:
                    // Gives a month range, index months from the first of the current month; e.g.
                    // -1 covers the whole previous month up to 23:59:59 on its last day.
                    startDateTime = new DateTime(now.Year, now.Month, 1);
                    startDate = startDateTime.AddMonths(index);
                    startDateTime = startDate.Value.AddMonths(1);
                    endDate = startDateTime.AddSeconds(-1);
                    break;
                case PeriodType.Month:
                    // Gives a year range from the first of January, moved by index years.
                    startDateTime = new DateTime(now.Year, 1, 1);
                    startDate = startDateTime.AddYears(index);
                    startDateTime = startDate.Value.AddYears(1);
                    endDate = startDateTime.AddSeconds(-1);
                    break;
                default:
                    return (null, null); // no constraint
            }

            return (startDate, endDate);
        }
    }
}
