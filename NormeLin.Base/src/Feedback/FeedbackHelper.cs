/*
 * Builds a short text label for a range of weeks, adding years only when they are needed to read
 * it.
 */
using ValvoNia.Base.Tools;
using System;

namespace NormeLin.Base.Feedback
{
    public static class FeedbackHelper
    {
        /// <summary>
        /// Returns an empty string when either bound is null. With both bounds in the current year,
        /// only the week numbers appear. With both bounds in one other year, that year is added
        /// once. With bounds in two years, both years are added.
        /// </summary>
        public static string GetWeekPeriodLabel(WeekNumber weekMin, WeekNumber weekMax)
        {
            if (weekMin != null && weekMax != null)
            {
                // Uses local time, so the current-year test follows the machine's clock around the
                // turn of the year.
                DateTime dtToday = DateTime.Now;
                var weekOfToday = WeekNumber.GetWeekNumber(dtToday.Date);

                int wkMin = weekMin.Number;

                if (weekMin.Year == weekMax.Year && weekOfToday.Year == weekMax.Year)
                {
                    return wkMin.ToString() + global::ed.azm(605608) + weekMax.Number.ToString();
                }
                else if (weekMin.Year == weekMax.Year && weekOfToday.Year != weekMax.Year)
                {
                    return wkMin.ToString() + global::ed.azm(605608) + weekMax.Number.ToString() + global::ed.azm(605612) + weekMin.Year.ToString() + global::ed.azm(605619);
                }
                else if (weekMin.Year != weekMax.Year)
                {
                    return wkMin.ToString() + global::ed.azm(605608) + weekMax.Number.ToString() + global::ed.azm(605612) + weekMin.Year.ToString() + global::ed.azm(605617) + weekMax.Year.ToString() + global::ed.azm(605619);
                }
            }

            return string.Empty;
        }
    }
}
