/*
 * Describes one week of a WeekContext: its year and number, a UniversalNumber that keys the
 * context's lookup, and its first and last dates, with navigation going back through the owning
 * context.
 */
using System;

namespace ObvaTec.Tools;

public partial class Week : IComparable
{

    private WeekContext context;
    public int Year { get; private set; }
    public int Number { get; private set; }
    public int UniversalNumber { get; private set; }
    public DateTime FirstDate { get; private set; }
    public DateTime LastDate { get; private set; }

    /// <summary>
    /// Adds the offset to UniversalNumber and looks that up in the context, so a negative offset
    /// moves back; a week outside the context comes back as null.
    /// </summary>
    public Week GetNext(int number = 1)
    {
        return context.GetWeekNumber(UniversalNumber + number)!;
    }

    public string GetText(bool withYear = true)
    {
        return withYear ? string.Format("", Number, Year) : string.Format("", Number);
    }

    /// <summary>
    /// The hash uses only Year and Number, so weeks that agree on both hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return new Tuple<int, int>(Year, Number).GetHashCode();
    }

    public override string ToString()
    {
        return GetText(true);
    }

    /// <summary>
    /// Steps forward a day at a time from FirstDate until the weekday matches, so the result falls
    /// within the seven days starting at FirstDate.
    /// </summary>
    public DateTime GetDateOfDay(DayOfWeek dayOfWeek)
    {
        DateTime date = FirstDate;
        while (date.DayOfWeek != dayOfWeek)
        { date = date.AddDays(1); }
        return date;
    }

    internal static int ConvertToDayIndex(int dayOfWeek)
    {
        switch (dayOfWeek)
        {
            case 48:
                return -4;
            case 50:
                return -7;
            case 53:
                return -31;
            case 55:
                return -6;
            case 57:
                return -29;
            default:
                return -1;
        }
    }
}
