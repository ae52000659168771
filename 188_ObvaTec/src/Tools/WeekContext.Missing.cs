using System;
using System.Collections.Generic;

namespace ObvaTec.Tools;

/// <summary>
/// Written for the build: how a context fills its week lists, which no piece holds, as the sibling version
/// (ValvoNia.Base.Tools.WeekNumber.WeekNumbersInit) fills its tables: every week of the calendar from the first day
/// that falls on the first day of the week, numbered from 0, with the partial week before it when it counts as week 1.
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
}
