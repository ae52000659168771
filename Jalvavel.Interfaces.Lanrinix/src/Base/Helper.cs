/*
 * Date helpers for the Lanrinix export: they name the weekly feedback workbook from a week number,
 * split a date range into week-long intervals, format day ranges, convert dates to and from
 * YYYYMMDD integers and pick the export range. FromIntervalToDateTimeEveryWeek is the main
 * consumer of the other helpers. It starts from the week holding the end date, walks backwards
 * with GetPreviousWeekInterval and CompareWeek, and then reverses what it collected. All methods
 * are static and keep no state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Lanrinix.Base
{
    internal static class Helper
    {
        /// <summary>
        /// Title of excel feedback 
        /// </summary>
        private const string FeedbackFileName = "I10 - Semaine ";

        /// <summary>
        /// Name of sheets in feedback
        /// </summary>
        public const string SheetName = "Reprise Heures";

        /// <summary>
        /// Get file name of feedback
        /// </summary>
        public static string GetFeedbackFileName(DateTime date)
        {
            // The week number is appended directly after the trailing space of the prefix, so week
            // 3 yields "I10 - Semaine 3".
            return $"{FeedbackFileName}{ValvoNia.Base.Tools.DateTimeFunctions.GetWeekNumber(date)}";
        }

        public static (DateTime start, DateTime end) GetPreviousWeekInterval(DateTime startOfWeek)
        {
            DateTime monday, sunday;
            // Remaps DayOfWeek so that Monday is 0 and Sunday is 6: Sunday (0) becomes 6 and
            // Wednesday (3) becomes 2.
            int day = ((int)startOfWeek.DayOfWeek + 6) % 7;
            // Stepping back day days reaches this week's Monday, and 7 more reach the previous
            // one, so a Wednesday moves back 9 days and a Sunday 13; the time of day is kept.
            monday = startOfWeek.AddDays(-day - 7);
            sunday = monday.AddDays(6);
            return (monday, sunday);
        }
        /// <summary>
        /// From interval date (start date , end date) we return array intervals having the format (date day,number week)
        /// </summary>
        public static IEnumerable<DateTime[]> FromIntervalToDateTimeEveryWeek(DateTime startDate, DateTime endDate)
        {
            // Reversed ranges are rejected, while equal dates fall through to the same-week branch
            // below.
            if (startDate > endDate)
            {
                throw new Exception("Interval date is wrong: startDate" + startDate.ToString("dd/MM/yy")
                    + "SendDate" + endDate.ToString());
            }
            List<DateTime[]> retval = new List<DateTime[]>();
            DateTime firstdayEnddate; DateTime lastdayEnddate;
            // When both dates share a week, the single interval returned is the whole week of
            // endDate and is not clipped to either date.
            if (WeekNumber.GetWeekNumber(startDate).UniversalNumber == WeekNumber.GetWeekNumber(endDate).UniversalNumber)
            {
                firstdayEnddate = ValvoNia.Base.Tools.DateTimeFunctions.GetFirstDayOfWeek(endDate);
                lastdayEnddate = ValvoNia.Base.Tools.DateTimeFunctions.GetLastDayOfWeek(endDate);

                DateTime[] interval = new DateTime[] { firstdayEnddate, lastdayEnddate };
                retval.Add(interval);
                return Enumerable.Reverse(retval.ToArray());
            }

            DateTime firstDayEndDate, lastDayEndDate;
            firstDayEndDate = ValvoNia.Base.Tools.DateTimeFunctions.GetFirstDayOfWeek(endDate);
            lastDayEndDate = ValvoNia.Base.Tools.DateTimeFunctions.GetLastDayOfWeek(endDate);
            DateTime[] intervalEnd = new DateTime[] { firstDayEndDate, lastDayEndDate };
            // The week holding endDate is always added whole, so the last interval in the result
            // may run past endDate.
            retval.Add(intervalEnd);

            DateTime endWeek = lastDayEndDate;

            // CompareWeek compares full DateTime values, so the walk goes on while startDate is
            // strictly earlier than the latest week start reached, time of day included.
            while (CompareWeek(startDate, endWeek) == -1)
            {
                var (start, end) = GetPreviousWeekInterval(endWeek);
                // Only the earliest week is clipped: its start becomes startDate itself, keeping
                // startDate's time, and the walk stops there.
                if (start.Date < startDate.Date)
                {
                    DateTime[] lastinterval = new DateTime[] { startDate, end };
                    retval.Add(lastinterval);
                    break;
                }
                // The Monday just found feeds the next GetPreviousWeekInterval call; its day
                // offset is 0, so each step goes back exactly 7 days.
                endWeek = start;
                DateTime[] interval = new DateTime[] { start, end };
                retval.Add(interval);
            }

            // The list was filled from the latest week backwards, and reversing it yields the
            // intervals in chronological order.
            return Enumerable.Reverse(retval.ToArray());
        }

        /// <summary>
        /// From date start and date end , we return a string that descript the interval
        /// </summary>
        public static string GetDayIntervalString(DateTime start, DateTime end)
        {
            // Only calendar days are compared, so times are ignored; the "/" in the format is
            // replaced by the current culture's date separator.
            if (start.Date == end.Date)
            {
                return start.ToString("dd/MM/yy");
            }
            else
            {
                return start.ToString("dd/MM/yy") + " - " + end.ToString("dd/MM/yy");
            }
        }

        /// <summary>
        /// From date to number with format YYYYMMDD
        /// </summary>
        public static int DateFromDateTimeToInt(DateTime date)
        {
            // Year fills the leading digits, and month and day take two digits each; for example,
            // month 7 and day 4 add 704 to Year*10000.
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }

        /// <summary>
        /// From number in format YYYYMMDD to date
        /// </summary>
        public static DateTime IntToDate(int dateIntFormat)
        {
            string dateString = dateIntFormat.ToString();
            // Values that are not exactly eight characters long are refused before parsing, so
            // years below 1000 cannot round-trip.
            if (dateString.Length != 8)
            {
                throw new ArgumentException("L'entier doit être au format YYYYMMDD.");
            }
            // Eight digits that do not form a real date, such as month 13, fail here and reach the
            // second exception.
            if (DateTime.TryParseExact(dateString, "yyyyMMdd", null, DateTimeStyles.None, out var result))
            {
                return result;
            }
            throw new ArgumentException("L'entier ne représente pas une date valide.");
        }

        /// <summary>
        /// If <paramref name="endDate"/> have value we compute range period between them
        /// otherwise we take previous week as end date.
        /// </summary>
        public static (DateTime start, DateTime end) ComputeExportDates(DateTime startExportDate, DateTime? endDate = null)
        {
            // Without an end date, the end becomes the last day reported by
            // DateTimeFunctions.GetPreviousWeekPeriod; the start is always returned unchanged and
            // is never checked against the end.
            if (endDate == null)
            {
                var lastWeekFirstDay = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek - 6);
                var lastWeekLastDay = lastWeekFirstDay.AddDays(6);
                DateTimeFunctions.GetPreviousWeekPeriod(out lastWeekFirstDay, out lastWeekLastDay);
                return new ValueTuple<DateTime, DateTime>(startExportDate, lastWeekLastDay);
            }
            else
            {
                return new ValueTuple<DateTime, DateTime>(startExportDate, endDate.Value);
            }
        }
        private static int CompareWeek(DateTime date, DateTime weekC)
        {
            var dateS = $"{date.Date.Year}{DateTimeFunctions.GetWeekNumber(date)}";
            var weekCS = $"{weekC.Date.Year}{DateTimeFunctions.GetWeekNumber(weekC)}";
            // Returns -1, 0 or 1 from a direct comparison of the two DateTime values, including
            // their time of day.
            if (date == weekC)
            {
                return 0;
            }
            else if (date < weekC)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

    }
}
