/*
 * Holds the weeks of a calendar indexed two ways, by UniversalNumber in a dictionary and by week
 * in a sorted list.
 */
using System;
using System.Collections.Generic;

namespace ObvaTec.Tools;

public partial class WeekContext
{
    private SortedList<Week, Week>? _weekList;
    private Dictionary<int, Week>? _dicWeek;

    public System.DayOfWeek FirstDayOfWeek { get; private set; }

    private SortedList<Week, Week>? WeekList {
        get {
            return _weekList;
        }
    }

    private Dictionary<int, Week>? DicWeek {
        get {
            return _dicWeek;
        }
    }

    public Week? GetWeekNumber(int universalNumber)
    {
        try {
            // A missing key makes the indexer throw, which is caught so the method returns null;
            // null is also returned while the dictionary is unset.
            return DicWeek?[universalNumber];
        } catch {
            return null;
        }
    }

    public Week? GetWeekNumber(DateTime date)
    {
        try {
            // A probe week built from the date serves as the key, so the match relies on how Week
            // instances compare.
            return WeekList?[new Week(this, date, -1)];
        } catch (Exception) {
            return null;
        }
    }
}
