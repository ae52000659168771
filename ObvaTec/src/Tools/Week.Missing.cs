using System;
using System.Globalization;

namespace ObvaTec.Tools;

/// <summary>
/// Written for the build: the constructor and comparison that WeekContext calls, which no piece holds, as the sibling
/// version (ValvoNia.Base.Tools.WeekNumber) has them with the context's first day of the week in place of the
/// application setting. A week runs from the first day of the week to the sixth day after it; it is numbered by the
/// first-four-day rule, a week holding most of the next year's first days counting as week 1 of that year. Weeks
/// compare and equal by year and number, so a week built from any date of a stored week finds it.
/// </summary>
public partial class Week
{
    internal Week(WeekContext context, DateTime firstDate, int universalNumber)
    {
        this.context = context;
        var firstDayOfWeek = context.FirstDayOfWeek;
        int year, nextWeekNum;
        bool checkDate = false;
        while (firstDate.DayOfWeek != firstDayOfWeek)
        {
            if (firstDate == DateTime.MinValue)
            {
                checkDate = true;
                break;
            }
            firstDate = firstDate.AddDays(-1);
        }
        FirstDate = firstDate;
        DateTime nextWeekDate = DateTime.MinValue;
        if (!checkDate)
        {
            LastDate = firstDate.AddDays(6);
            nextWeekDate = firstDate.AddDays(7);
        }
        else
        {
            LastDate = firstDate;
            while (LastDate.DayOfWeek != firstDayOfWeek)
                LastDate = LastDate.AddDays(1);
            LastDate = LastDate.AddDays(-1);
        }
        var calendar = CultureInfo.InvariantCulture.Calendar;
        int firstNum = calendar.GetWeekOfYear(firstDate, CalendarWeekRule.FirstFourDayWeek, firstDayOfWeek);
        nextWeekNum = calendar.GetWeekOfYear(nextWeekDate, CalendarWeekRule.FirstFourDayWeek, firstDayOfWeek);
        year = firstDate.Year;
        if (firstNum != 1 && nextWeekNum == 2)
        {
            firstNum = 1;
            year++;
        }
        if (firstDate.Year == nextWeekDate.Year && nextWeekNum == 1)
            year--;
        Number = firstNum;
        Year = year;
        UniversalNumber = universalNumber;
    }

    public override bool Equals(object obj)
    {
        return obj is Week week && week.Number == Number && week.Year == Year;
    }

    public int CompareTo(object obj)
    {
        if (obj is Week week)
        {
            var result = Year.CompareTo(week.Year);
            if (result == 0)
                result = Number.CompareTo(week.Number);
            return result;
        }
        return -1;
    }
}
