/*
 * Provides date arithmetic and labels for analysis periods, where a PeriodType names the size of
 * the detail slots inside a period. GetDateRangeAnalysisDetailWithLabelList is the main path. For
 * Week it groups the period's days through GetWeekWithDates. For other types it steps slot by slot
 * with NextDateAnalysisDetails, capped by GetMaxIndexAnalysisDetails, and labels each slot with
 * GetLabelAnalysisDetail. GetLabelAnalysis labels the enclosing period instead, one level coarser
 * than the slots. Unsupported types throw LogicException in the detail methods but give null from
 * GetLabelAnalysis.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Objects.Analysis.Helpers
{
    public static class DateAnalysisHelper
    {
        /// <summary>
        /// Adds the week to the date.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="weeks">The weeks.</param>
        /// <returns></returns>
        public static DateTime AddWeeks(this DateTime date, int weeks) 
        {
            // Drops the time of day first, so the result is always at midnight; e.g. a Tuesday at
            // 14:30 with weeks = 2 gives the Tuesday fourteen days later at 00:00, and negative
            // weeks move backwards.
            DateTime trimmedDate = new DateTime(date.Year, date.Month, date.Day);
            return trimmedDate.AddDays((int)(weeks * 7));
        }

        /// <summary>
        /// Parses the date as int in format YYYYMMDD
        /// </summary>
        /// <param name="dateInt">The date number.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static DateTime ParseDate(int dateInt) 
        {
            var dateString = dateInt.ToString();
            // Only eight-character strings pass, so years below 1000 cannot be written; a negative
            // value such as -1234567 also passes, with "-123" as its year, and is then rejected by
            // the constructor below.
            if (dateString.Length != 8) 
            {
                throw new ArgumentException("Invalid date format");
            }

            int year = int.Parse(dateString.Substring(0, 4));
            int month = int.Parse(dateString.Substring(4, 2));
            int day = int.Parse(dateString.Substring(6, 2));

            // The DateTime constructor applies calendar rules, including month lengths and leap
            // years; e.g. 12341340 splits into year 1234, month 13, day 40 and fails, and that
            // out-of-range error is rethrown as ArgumentException so both checks give the same
            // exception type.
            try
            {
                return new DateTime(year, month, day);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentException("Invalid date parts");
            }
        }

        /// <summary>
        /// Gets the week with dates.
        /// </summary>
        /// <param name="analysisPeriod">The analysis period.</param>
        public static Dictionary<WeekNumber, List<DateTime>> GetWeekWithDates(IAnalysisPeriod analysisPeriod)
        {
            Dictionary<WeekNumber, List<DateTime>> weekWithDates = new Dictionary<WeekNumber, List<DateTime>>();
            // Steps one day at a time from StartDate up to but excluding EndDate; with a month
            // range from PeriodTypeHelper, which ends at 23:59:59 on the last day, the last day's
            // midnight is still before EndDate and is included.
            for (DateTime date = analysisPeriod.StartDate.ToDateTime(); date < analysisPeriod.EndDate; date = date.AddDays(1))
            {
                var weekNumber = WeekNumber.GetWeekNumber(date);
                if (weekNumber is null)
                    throw new LogicException(ZalneBex.Enums.ErrorCode.Error, "Week number is null for date ");
                // Each distinct week number becomes one key, and days are appended in visiting
                // order, so each list is already ascending.
                if (!weekWithDates.ContainsKey(weekNumber))
                    weekWithDates.Add(weekNumber, new List<DateTime>());
                weekWithDates[weekNumber].Add(date);
            }
            return weekWithDates;
        }

        /// <summary>
        /// Gets the next date.
        /// </summary>
        /// <param name="datetime">The datetime.</param>
        /// <param name="periodType">Type of the period.</param>
        /// <param name="init">if set to <c>true</c> [init].</param>
        /// <returns></returns>
        /// <exception cref="Jalvavel.Logic.Objects.Exceptions.LogicException"></exception>
        public static (DateTime start, DateTime end) NextDateAnalysisDetails(DateTime datetime, PeriodType periodType, bool init = false)
        {
            DateTime nextDate = init ? datetime : DateTime.MinValue;

            switch (periodType)
            {
                case PeriodType.Null:
                case PeriodType.Hour:
                case PeriodType.Week:
                    throw new LogicException(ZalneBex.Enums.ErrorCode.Argument, $"{periodType} is not supported");
                case PeriodType.Day:
                    // With init the slot starts at datetime itself; otherwise datetime is taken as
                    // the previous slot's start and the result begins one day later, e.g. a
                    // previous start on Monday gives (Tuesday, Wednesday), so consecutive slots
                    // share a boundary.
                    nextDate = datetime.AddDays(1);
                    return init
                        ? (datetime, nextDate)
                        : (nextDate, nextDate.AddDays(1));
                case PeriodType.Month:
                    // AddMonths clamps to the last day of shorter months, so a start on the 31st
                    // moves to the 30th or to the end of February, and later slots continue from
                    // that clamped day.
                    nextDate = datetime.AddMonths(1);
                    return init
                        ? (datetime, nextDate)
                        : (nextDate, nextDate.AddMonths(1));
                default:
                    throw new LogicException(ZalneBex.Enums.ErrorCode.Argument, $"{periodType} is not supported");
            }
        }

        /// <summary>
        /// Gets the date range with id for analysis detail.
        /// </summary>
        /// <param name="analysisPeriod">The analysis period.</param>
        /// <returns></returns>
        /// <exception cref="Jalvavel.Logic.Objects.Exceptions.LogicException"></exception>
        public static List<(DateTime Start, DateTime End, int Id, string Label)> GetDateRangeAnalysisDetailWithLabelList(this IAnalysisPeriod analysisPeriod)
        {
            // A null period gives null rather than an empty list.
            if (analysisPeriod is null)
                return null;
            var retVal = new List<(DateTime start, DateTime end, int id, string label)>();

            var periodType = analysisPeriod.PeriodType;
            // Day gives 7 slots and Month gives 12; Hour, Null and any other type give -1, so the
            // loop below never runs and an empty list comes back, while Week takes its own branch
            // before the cap matters.
            int maxIndex = GetMaxIndexAnalysisDetails(periodType);
            int i = 0;
            // MinValue in tempDate marks that no slot has been made yet, and the loop uses it to
            // choose the first-slot path.
            DateTime tempDate = DateTime.MinValue;
            DateTime semiTempDate = DateTime.MinValue;
            if (periodType == PeriodType.Week)
            {
                foreach (var item in GetWeekWithDates(analysisPeriod))
                {
                    // First and Last are the earliest and latest days of that week inside the
                    // period, so a week cut off by the period's start or end gets a shorter range.
                    var weekWithDates = item.Value.OrderBy(d => d).ToList();
                    WeekNumber weekNumber = item.Key;
                    tempDate = weekWithDates.First();
                    semiTempDate = weekWithDates.Last();
                    var label = GetLabelAnalysisDetail(periodType, tempDate);
                    // In this branch the end is the last day itself rather than the next slot's
                    // start, and the id is the week's UniversalNumber rather than a running index.
                    retVal.Add((tempDate, semiTempDate, weekNumber.UniversalNumber, label));
                }
                return retVal;
            }

            // Stops after maxIndex slots, or once the start of the last added slot is no longer
            // before EndDate; e.g. Month over a year range from PeriodTypeHelper gives twelve
            // slots with ids 0 to 11, each starting on the first of a month.
            while (i < maxIndex && tempDate < analysisPeriod.EndDate)
            {
                string label;
                // On the first pass the slot starts exactly at the period start.
                if (tempDate == DateTime.MinValue)
                {
                    tempDate = analysisPeriod.StartDate.ToDateTime();
                    (tempDate, semiTempDate) = NextDateAnalysisDetails(tempDate, periodType, true);
                    label = GetLabelAnalysisDetail(periodType, tempDate);

                }
                else
                {
                    (tempDate, semiTempDate) = NextDateAnalysisDetails(tempDate, periodType);
                    // Each later pass moves forward from the previous slot's start by one unit of
                    // periodType.
                    label = GetLabelAnalysisDetail(periodType, tempDate);
                }

                // The id is the slot's zero-based position.
                retVal.Add((tempDate, semiTempDate, i, label));
                i++;

            }
            return retVal;
        }

        /// <summary>
        /// Gets the label for the analysis.
        /// </summary>
        /// <param name="periodType">Type of the period.</param>
        /// <param name="startDate">The start date.</param>
        /// <returns></returns>
        /// <exception cref="Jalvavel.Logic.Objects.Exceptions.LogicException"></exception>
        public static string GetLabelAnalysisDetail(PeriodType periodType, DateTime startDate)
        {
            // Hour falls into default and throws as well, so only Day, Week and Month produce
            // detail labels; the Day label uses the current culture's short date format.
            switch (periodType)
            {
                case PeriodType.Null:
                default:
                    throw new LogicException(ZalneBex.Enums.ErrorCode.Argument, $"{periodType} is not supported as analysis period type detail");
                case PeriodType.Day:
                    return startDate.ToShortDateString();
                case PeriodType.Week:
                    var weekNumber = WeekNumber.GetWeekNumber(startDate).Number;
                    // Pads to two digits, e.g. week 7 gives "07 / Y" where Y is the start date's
                    // calendar year; the month label below is padded the same way.
                    string weekNumberString = weekNumber < 10 ? $"0{weekNumber}" : weekNumber.ToString();
                    return $"{weekNumberString} / {startDate.Year}";
                case PeriodType.Month:
                    string monthString = startDate.Month < 10 ? $"0{startDate.Month}" : startDate.Month.ToString();
                    return $"{monthString} / {startDate.Year}";
            }
        }

        /// <summary>
        /// Gets the label for the analysis.
        /// </summary>
        /// <param name="periodType">Type of the period.</param>
        /// <param name="startDate">The start date.</param>
        /// <returns></returns>
        public static string GetLabelAnalysis(PeriodType periodType, DateTime startDate)
        {
            // Labels the whole enclosing period, one level coarser than the detail slots: Hour
            // gives the day, Day the week, Week the month and Month the year; Null and unknown
            // types return null instead of throwing.
            switch (periodType)
            {
                case PeriodType.Null:
                default:
                    return null;
                case PeriodType.Hour:
                    return startDate.ToShortDateString();
                case PeriodType.Day:
                    var weekNumber = WeekNumber.GetWeekNumber(startDate).Number;
                    string weekNumberString = weekNumber < 10 ? $"0{weekNumber}" : weekNumber.ToString();
                    return $"Week {weekNumberString} / {startDate.Year}";
                case PeriodType.Week:
                    string monthString = startDate.Month < 10 ? $"0{startDate.Month}" : startDate.Month.ToString();
                    return $"Month {monthString} / {startDate.Year}";
                case PeriodType.Month:
                    return startDate.Year.ToString();
            }
        }

        /// <summary>
        /// Gets the index of the max.
        /// </summary>
        /// <param name="periodType">Type of the period.</param>
        /// <returns></returns>
        private static int GetMaxIndex(PeriodType periodType)
            => periodType switch
            {
                PeriodType.Null => -1,
                PeriodType.Hour => 7,
                PeriodType.Day => 54,
                PeriodType.Week => 12,
                _ => -1,
            };

        /// <summary>
        /// Gets the index of the max.
        /// </summary>
        /// <param name="periodType">Type of the period.</param>
        /// <returns></returns>
        private static int GetMaxIndexAnalysisDetails(PeriodType periodType)
            => periodType switch
            {
                PeriodType.Null => -1,
                PeriodType.Day => 7,
                PeriodType.Week => 54,
                PeriodType.Month => 12,
                _ => -1,
            };
    }
}
