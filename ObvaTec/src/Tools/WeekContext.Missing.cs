using System;
using System.Collections.Generic;

namespace ObvaTec.Tools;

/// <summary>
/// Written for the build: how a context fills its week lists, which no piece holds, as the sibling version
/// (ValvoNia.Base.Tools.WeekNumber.WeekNumbersInit) fills its tables: every week of the calendar from the first day
/// that falls on the first day of the week, numbered from 0, with the partial week before it when it counts as week 1.
/// Also the look-up by year and week number that 035's scheduling dashboard calls, as the sibling version has it.
/// </summary>
public partial class WeekContext
{
    public WeekContext(DayOfWeek firstDayOfWeek)
    {
        FirstDayOfWeek = firstDayOfWeek;
        _weekList = new SortedList<Week, Week>();
        _dicWeek = new Dictionary<int, Week>();
        var firstDate = DateTime.MinValue;
        var universal = 0;
        while (firstDate.DayOfWeek != firstDayOfWeek)
            firstDate += TimeSpan.FromDays(1);
        var firstWeek = new Week(this, firstDate, universal);
        if (firstWeek.Number == 2)
        {
            var t = new Week(this, DateTime.MinValue, universal);
            if (t.Number == 1)
            {
                _weekList.Add(t, t);
                _dicWeek.Add(universal, t);
                universal++;
            }
        }
        while (firstDate < DateTime.MaxValue - TimeSpan.FromDays(7))
        {
            var week = new Week(this, firstDate, universal);
            _weekList.Add(week, week);
            _dicWeek.Add(universal, week);
            universal++;
            firstDate += TimeSpan.FromDays(7);
        }
    }

    /// <summary>
    /// The week of the given number in the given year: scans the running numbers from the week holding 1 January of
    /// the previous year up to the week holding 31 December of the next year; null when no such week is held.
    /// </summary>
    public Week? GetWeekNumber(int year, int number)
    {
        try {
            var min = GetWeekNumber(new DateTime(year - 1, 1, 1));
            var max = GetWeekNumber(new DateTime(year + 1, 12, 31));
            if (min is null || max is null)
                return null;
            for (int i = min.UniversalNumber; i < max.UniversalNumber; i++)
            {
                var week = GetWeekNumber(i);
                if (week is not null && week.Year == year && week.Number == number)
                    return week;
            }
            return null;
        } catch (Exception) {
            return null;
        }
    }
}
