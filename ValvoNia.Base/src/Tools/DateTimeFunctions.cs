using System;
using System.Globalization;

namespace ValvoNia.Base.Tools;

public static class DateTimeFunctions
{
    /// <summary>The date and time in the ISO 8601 form yyyy-MM-ddTHH:mm:ss.</summary>
    public static string DateTimeToStringIso8601(DateTime dateTime)
    {
        return dateTime.ToString("s", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Get the number of the week of a year.
    /// </summary>
    /// <param name="dateTime">The object to count.</param>
    /// <returns>The number of the week of a year.</returns>
    public static int GetWeekNumber(DateTime dateTime)
    {
        return GetWeekNumber(dateTime, Variables.Culture);
    }

    /// <summary>
    /// Get the number of the week of a year.
    /// </summary>
    /// <param name="fromDate">The object to count.</param>
    /// <param name="cultureInfo">The currect culture to get Calendar.</param>
    /// <returns>The number of the week of a year.</returns>
    public static int GetWeekNumber(DateTime fromDate, CultureInfo cultureInfo = null)
    {
        // Day arithmetic keeps the time of day, so the year boundaries below carry the same time
        // as fromDate; only whole days of the difference are used.
        DateTime firstDayOfCurrentMonth =
            fromDate.AddDays(-fromDate.Day + 1); // first day of the month where the DateTime is located

        DateTime firstDayOfYear = firstDayOfCurrentMonth.AddMonths(-fromDate.Month + 1);
        DateTime firstDayOfNextYear = firstDayOfYear.AddYears(1);
        DateTime lastDayOfYear = firstDayOfNextYear.AddDays(-1);
        int[] offsetDayofWeek = { 6, 7, 8, 9, 10, 4, 5 }; // offset by the day of week of January 1st, indexed from Sunday
        DayOfWeek day2Week = firstDayOfYear.DayOfWeek;


        TimeSpan ts = fromDate.Subtract(firstDayOfYear);
        // Offset table plus days since January 1st, divided by 7, gives the week. Example: January
        // 1st on a Thursday gives offset 10, so Jan 1 is (0+10)/7 = 1; on a Friday the offset is
        // 4, so Jan 1 to Jan 3 give 0.
        int weekNumber = (ts.Days + offsetDayofWeek[(int)day2Week]) / 7;


        // A result of 0 recurses with December 31st of the previous year, so those days take that
        // year's last week number.
        if (weekNumber == 0) // the first days of the year belong to the last week of the previous year
        {
            // The recursion goes back at most one year, because December 31st never yields 0.
            return GetWeekNumber(firstDayOfYear.AddDays(-1));
        }

        // Week 53 is kept only when December 31st falls on Thursday, Friday or Saturday; Sunday to
        // Wednesday make it week 1 of the next year.
        if (weekNumber == 53)
        {
            if (lastDayOfYear.DayOfWeek < DayOfWeek.Thursday)
            {
                return 1; // the last days of the year belong to the first week of the next year
            }

            return weekNumber;
        }

        return weekNumber;
    }

    /// <summary>
    /// Starts at December 31st and steps back past days counted as week 1 of the next year; the
    /// first other day holds the year's last week number, 52 or 53.
    /// </summary>
    public static int GetYearWeekCount(int year)
    {
        var firstDayOfNext = new DateTime(year, 12, 31);
        var weekNumber = GetWeekNumber(firstDayOfNext);
        while (weekNumber <= 1)
        {
            firstDayOfNext = firstDayOfNext.AddDays(-1);
            weekNumber = GetWeekNumber(firstDayOfNext);
        }

        return weekNumber;
    }

    /// <summary>
    /// Counts how many final days of the previous year still belong to week 1 (returned as 1);
    /// their count is how far Jan 1st sits after the first day of week 1.
    /// </summary>
    public static int GetJan1stWeekOffset(int year)
    {
        int offset = 0;
        // Example: if Dec 31 is week 1 but Dec 30 is week 52, the loop steps once and the offset
        // is 1.
        var firstDayOfLast = new DateTime(year - 1, 12, 31);
        var weekNumber = GetWeekNumber(firstDayOfLast);
        while (weekNumber <= 1)
        {
            firstDayOfLast = firstDayOfLast.AddDays(-1);
            weekNumber = GetWeekNumber(firstDayOfLast);
            ++offset;
        }

        return offset;
    }

    /// <summary>
    ///  get the first day of the week according to the culture
    /// </summary>
    /// <param name="dateTime">the dateTime object to count</param>
    /// <returns></returns>
    public static DateTime GetFirstDayOfWeek(DateTime dateTime)
    {
        return GetFirstDayOfWeek(dateTime, Variables.Culture);
    }

    /// <summary>
    /// get the first day of the week according to the dayOfWeek
    /// </summary>
    /// <param name="dateTime"></param>
    /// <param name="firstDayOfWeek"> dayOfWeek</param>
    /// <returns></returns>
    public static DateTime GetFirstDayOfWeek(DateTime dateTime, DayOfWeek firstDayOfWeek)
    {
        DateTime resultTime = dateTime.Date;
        // Steps back at most six days; the time of day is dropped first so the result is midnight.
        while (resultTime.DayOfWeek != firstDayOfWeek)
        {
            resultTime = resultTime.AddDays(-1);
        }

        return resultTime;
    }

    /// <summary>
    /// get the first day of the week according to the cultureInfo
    /// </summary>
    /// <param name="dateTime"></param>
    /// <param name="cultureInfo"></param>
    /// <returns></returns>
    public static DateTime GetFirstDayOfWeek(DateTime dateTime, CultureInfo cultureInfo)
    {
        return GetFirstDayOfWeek(dateTime, cultureInfo.DateTimeFormat.FirstDayOfWeek);
    }

    /// <summary>
    /// get the first day of the week according to the yearNumber and weekNumber
    /// </summary>
    /// <param name="year"></param>
    /// <param name="week"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public static DateTime GetFirstDayOfWeek(int year, int week)
    {
        // Week must lie from 1 to the year's week count; GetYearWeekCount is called again to build
        // the message.
        if (week > GetYearWeekCount(year) || week <= 0)
        {
            throw new Exception(string.Format("Year {0} only have {1} weeks.", year, GetYearWeekCount(year)));
        }

        var firstDay = GetFirstDayOfFirstWeekOfYear(year);
        // Whole weeks from the first day of week 1 give that week's start.
        DateTime result = firstDay.AddDays((week - 1) * 7);
        result = result.Date; // adjust the time
        return result;
    }

    /// <summary>
    /// get the last day of the week according to the yearNumber and weekNumber
    /// </summary>
    /// <param name="year"></param>
    /// <param name="week"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public static DateTime GetLastDayOfWeek(int year, int week)
    {
        var firstDay = GetFirstDayOfWeek(year, week);
        // Seven days later minus one second gives 23:59:59 on the sixth day after the returned
        // start.
        return firstDay.AddDays(7).AddSeconds(-1);
    }

    /// <summary>
    /// get the last day of the week according to the dateTime object
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public static DateTime GetLastDayOfWeek(DateTime dateTime)
    {
        var firstDay = GetFirstDayOfWeek(dateTime);
        DateTime result = firstDay.AddDays(6);
        result = result.AddHours(23); // adjust the hour to the last day of the week
        result = result.AddMinutes(59); // adjust the minute to the last day of the week
        result = result.AddSeconds(59); // adjust the seconds to the last day of the week
        return result;
    }

    public static DateTime GetLastDayOfWeek(DateTime dateTime, DayOfWeek firstDayOfWeek)
    {
        var firstDay = GetFirstDayOfWeek(dateTime, firstDayOfWeek);
        DateTime result = firstDay.AddDays(6);
        result = result.AddHours(23); // adjust the hour to the last day of the week
        result = result.AddMinutes(59); // adjust the minute to the last day of the week
        result = result.AddSeconds(59); // adjust the seconds to the last day of the week
        return result;
    }

    public static DateTime GetFirstDayOfMonth(DateTime dateTime)
    {
        return new DateTime(dateTime.Year, dateTime.Month, 1);
    }

    public static DateTime GetLastDayOfMonth(DateTime dateTime)
    {
        // Month length comes from the shared culture's calendar, not from the date's own calendar.
        return new DateTime(dateTime.Year, dateTime.Month, Variables.Culture.Calendar.GetDaysInMonth(dateTime.Year, dateTime.Month));
    }

    public static DateTime GetFirstDayOfNextMonths(DateTime dateTime, int period)
    {
        // Period must be at least 1; zero or negative throws.
        if (period <= 0)
        {
            throw new ArgumentOutOfRangeException();
        }

        return GetFirstDayOfMonth(dateTime).AddMonths(period);
    }

    /// <summary>
    /// get the first day of the year
    /// </summary>
    /// <param name="dateTime">a date in the year</param>
    /// <returns></returns>
    public static DateTime GetFirstDayOfYear(DateTime dateTime)
    {
        return new DateTime(dateTime.Year, 1, 1);
    }

    public static DateTime GetFirstDayOfFirstWeekOfYear(int year)
    {
        DateTime firstDayOfFirstWeekYear = new DateTime(year, 1, 1);
        firstDayOfFirstWeekYear = firstDayOfFirstWeekYear.AddDays(-GetJan1stWeekOffset(year));
        while (GetWeekNumber(firstDayOfFirstWeekYear) != 1)
        {
            firstDayOfFirstWeekYear = firstDayOfFirstWeekYear.AddDays(1);
        }

        return firstDayOfFirstWeekYear;
    }

    public static DateTime GetFirstDayOfNextYears(DateTime dateTime, int period)
    {
        if (period <= 0)
        {
            throw new ArgumentOutOfRangeException();
        }

        return new DateTime(dateTime.Year + period, 1, 1);
    }

    public static DateTime UnixTimestampToDateTime(double ts)
    {
        // create unix timestamp start version to transmit to c#
        System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        startTime = startTime.AddSeconds(ts);
        return startTime;
    }

    public static double DateTimeToUnixTimestamp(DateTime dt)
    {
        return (dt - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds;
    }

    /// <summary>
    /// Converts time to an integer (if possible) for easier storage in the database.
    /// </summary>
    /// <param name="time">For example 10:00 AM</param>
    /// <returns>Time formated as hhmm like 1000 for 10:00 AM -OR- 0 if invalid time was given.</returns>
    public static int TimeToInt(string time)
    {
        int timeInt;
        int h;
        bool am;

        if (string.IsNullOrWhiteSpace(time))
        {
            return 0;
        }

        var tmp = time.ToUpper();

        am = tmp.EndsWith("AM");

        if (tmp.EndsWith("PM"))
        {
            tmp = tmp.Replace("PM", "").Trim();
        }
        else
        {
            if (am)
            {
                tmp = tmp.Replace("AM", "").Trim();
            }
        }

        // Splits on the single ':' character; "10:00" gives two parts, "10:00:00" three.
        var parts = tmp.Split(":"[0]);

        h = 0;

        // The hour is read apart for input with minutes; with a single part h stays 0 and the
        // parts are joined as digits below.
        if (parts.Length >= 2)
        {
            int.TryParse(parts[0], out h);

            if (am)
            {
                // An AM suffix maps 12 AM to 0 and keeps other hours; a PM suffix adds 12 hours,
                // so 12 PM stays 12.
                h = h % 12;
            }
            else if (time.ToUpper().EndsWith("PM"))
            {
                h = h % 12 + 12;
            }
        }

        timeInt = 0;
        
        // Hour and remaining parts are concatenated as text, so "10:30:15" gives 103015 and
        // "10:30" gives 1030. An unparsable result gives 0.
        if (int.TryParse(h + (parts.Length > 1 ? parts[1] : "") + (parts.Length > 2 ? parts[2] : ""), out timeInt))
        {
            return timeInt;
        }

        return 0;
    }


    public static int TimeToSeconds(string time)
    {    
        int h;

        if (string.IsNullOrWhiteSpace(time))
        {
            return 0;
        }

        var tmp = time.ToUpper();

        var am = tmp.EndsWith("AM");

        if (tmp.EndsWith("PM"))
        {
            tmp = tmp.Replace("PM", "").Trim();
        }
        else
        {
            if (am)
            {
                tmp = tmp.Replace("AM", "").Trim();
            }
        }
 
        var parts = tmp.Split(":"[0]);

        h = 0;

        if (parts.Length >= 2)
        {
            int.TryParse(parts[0], out h);

            if (am)
            {
                h = h % 12;
            }
            else if (time.ToUpper().EndsWith("PM"))
            {
                h = h % 12 + 12;
            }
        }

        // Minutes and seconds that fail to parse count as 0 rather than rejecting the string.
        var timeInt = h * 60 * 60;

        if (parts.Length > 1)
        {
            int m = 0;
            int.TryParse(parts[1], out m);
            timeInt += m * 60;
        }
        if (parts.Length > 2)
        {
            int s = 0;
            int.TryParse(parts[2], out s);
            timeInt += s;
        }
        return timeInt;
    }

    public static void GetPreviousWeekPeriod(out DateTime start, out DateTime end)
    {
        if (Variables.Culture.DateTimeFormat.FirstDayOfWeek == DayOfWeek.Sunday)
        {
            // For Sunday-first weeks, steps back to this week's Sunday and then one more week.
            start = DateTime.Today.AddDays(-(int)DateTime.Now.DayOfWeek - 7);
        }
        else
        {
            // Otherwise the week starts on Monday: (DayOfWeek + 6) % 7 is days since Monday, e.g.
            // Sunday gives 6.
            start = DateTime.Today.AddDays(-(((int)DateTime.Now.DayOfWeek + 6) % 7) - 7);
        }

        end = start.AddDays(6);
        end = end.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetCurrentWeekPeriod(out DateTime start, out DateTime end, DayOfWeek? firstDayOfWeek = null)
    {
        if (firstDayOfWeek == null)
        {
            firstDayOfWeek = Variables.Culture.DateTimeFormat.FirstDayOfWeek;
        }

        start = GetFirstDayOfWeek(DateTime.Today, (DayOfWeek)firstDayOfWeek);
        end = start.AddDays(6);
        end = end.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetPreviousMonthPeriod(out DateTime start, out DateTime end)
    {
        var fDay = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        start = fDay.AddMonths(-1);
        // End is the last day of the previous month at 23:59:59.
        end = fDay.AddDays(-1);
        end = end.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetOneDayPeriod(ref DateTime start, out DateTime end)
    {
        start = new DateTime(start.Year, start.Month, start.Day);
        end = start.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetCurrentMonthPeriod(out DateTime start, out DateTime end)
    {
        start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        end = start.AddMonths(1);
        end = end.AddDays(-1);
        end = end.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetPreviousYearPeriod(out DateTime start, out DateTime end)
    {
        start = new DateTime(DateTime.Today.Year - 1, 1, 1);
        end = start.AddYears(1);
        end = end.AddDays(-1);
        end = end.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetCurrentYearPeriod(out DateTime start, out DateTime end)
    {
        start = new DateTime(DateTime.Today.Year, 1, 1);
        end = start.AddYears(1);
        end = end.AddDays(-1);
        end = end.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetTodayPeriod(out DateTime start, out DateTime end)
    {
        start = DateTime.Today;
        end = start.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetYesterdayPeriod(out DateTime start, out DateTime end)
    {
        end = DateTime.Today;
        // End is reused to hold today's midnight, then overwritten with yesterday 23:59:59.
        start = end.AddDays(-1);
        end = start.AddHours(23);
        end = end.AddMinutes(59);
        end = end.AddSeconds(59);
    }

    public static void GetLastYearSamePeriod(ref DateTime start, ref DateTime end)
    {
        start = start.AddYears(-1);
        end = end.AddYears(-1);
    }

    public static void ResetTime(ref DateTime dateTime)
    {
        // Sub-second ticks, seconds, minutes and hours are removed.
        dateTime = dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.TicksPerSecond));
        dateTime = dateTime.AddSeconds(-dateTime.Second);
        dateTime = dateTime.AddMinutes(-dateTime.Minute);
        dateTime = dateTime.AddHours(-dateTime.Hour);
    }

    public static DateTime SetToTimeToStartOfDay(DateTime dateTime)
    {
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
    }

    public static DateTime SetToTimeToEndOfDay(DateTime dateTime)
    {
        var returnVal = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);

        returnVal = returnVal.AddHours(23);
        returnVal = returnVal.AddMinutes(59);
        returnVal = returnVal.AddSeconds(59);

        return returnVal;
    }

    public static DateTime RemoveMs(DateTime dateTime)
    {
        // Rebuilding from parts drops milliseconds and leaves Kind as Unspecified.
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
    }

    public static void GetPreviousPeriod(ref DateTime start, ref DateTime end)
    {
        // The span between start and end is kept; the new period ends one second before the old
        // start.
        var ts = end.Subtract(start);
        end = start.AddSeconds(-1);
        start = end.AddSeconds(ts.TotalSeconds * -1);
    }

    public static void GetNextPeriod(ref DateTime start, ref DateTime end)
    {
        var ts = end.Subtract(start);
        // The new period starts one second after the old end and keeps the old span.
        start = end.AddSeconds(1);
        end = start.AddSeconds(ts.TotalSeconds);
    }

    public static DateTime? TicksToDateTime(long ticks, DateTime? defaultDt = null)
    {
        DateTime? returnVal = defaultDt;
        // Zero or negative ticks return the default unchanged.
        if (ticks > 0)
        {
            returnVal = new DateTime(ticks);
            DateTime? nullableDate = returnVal;
            DateTime epoch = DateTimeFunctions.UnixTimestampToDateTime(0);
            // Dates at or before 1970-01-01 also fall back to the default.
            if (nullableDate > epoch != true)
            {
                returnVal = defaultDt;
            }
        }

        return returnVal;
    }
}
