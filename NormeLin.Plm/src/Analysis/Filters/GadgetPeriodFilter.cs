/*
 * Holds a relative period, such as the current week or the previous month, with an optional
 * comparison mode, and turns them into concrete date ranges and display text. Only the two enum
 * values are persisted, through SerializeValue and DeserialiseValue. CalcDates fills the main
 * range, CalcNextDates and CalcPreviousDates move it a whole period at a time, and
 * CalcComparisonDates derives the comparison range from it, so it must run after the main range is
 * final. Each text method reads the range it describes.
 */
using System;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using static ValvoNia.Base.Variables;
using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.Filters
{
    public class GadgetPeriodFilter : IGadgetFilterBase
    {
        /// <summary>
        /// Leaves both enum fields at their zero value until DeserialiseValue sets them.
        /// </summary>
        public GadgetPeriodFilter()
        {

        }

        /// <summary>
        /// The dates are not computed here, so all four bounds keep their construction-time value
        /// until the Calc methods run.
        /// </summary>
        public GadgetPeriodFilter(GadgetPeriodType periodType, GadgetComparison comparison = GadgetComparison.None)
        {
            this.periodType = periodType;
            this.comparison = comparison;
        }

        public GadgetPeriodType PeriodType { get { return periodType; } }
        GadgetFilterType IGadgetFilterBase.Type => GadgetFilterType.Period;

        public DateTime StartDate { get { return startDate; } }
        public DateTime EndDate { get { return endDate; } }
        public GadgetComparison Comparison { get { return comparison; } }
        public DateTime ComparisonStartDate { get { return comparisonStartDate; } }
        public DateTime ComparisonEndDate { get { return comparisonEndDate; } }

        private GadgetPeriodType periodType;

        /// <summary>
        /// These hold the construction time until CalcDates, CalcNextDates or CalcPreviousDates
        /// replaces them.
        /// </summary>
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

        private GadgetComparison comparison;
        /// <summary>
        /// Only CalcComparisonDates writes these, and before it runs they hold the construction
        /// time.
        /// </summary>
        private DateTime comparisonStartDate = DateTime.Now;
        private DateTime comparisonEndDate = DateTime.Now;

        /// <summary>
        /// Writes the two enums as integers joined by a colon, so values 3 and 1 give "3:1". No
        /// dates are stored, so CalcDates must run again after loading.
        /// </summary>
        public string SerializeValue()
        {
            return string.Format("{0}:{1}", (int)periodType, (int)comparison);
        }

        public void DeserialiseValue(string value)
        {
            // A colon after the first character splits the text into period and comparison parts.
            // Without a colon, the whole string is the period and the comparison text stays null.
            int separator = value.IndexOf(':');
            string periodTypeStr = StringFunctions.SP_Substring(value, 0, (separator > 0) ? separator : value.Length);
            string comparisonStr = null;

            if (separator > 0)
                comparisonStr = StringFunctions.SP_Substring(value, separator + 1);

            // Convert.ToInt32 throws on non-numeric text, and a number that is not a defined
            // member leaves the field unchanged. Null text converts to 0, so a value with no colon
            // sets comparison to the member with value 0 if one is defined.
            if (Enum.IsDefined(typeof(GadgetPeriodType), Convert.ToInt32(periodTypeStr)))
                periodType = (GadgetPeriodType)Convert.ToInt32(periodTypeStr);
            if (Enum.IsDefined(typeof(GadgetComparison), Convert.ToInt32(comparisonStr)))
                comparison = (GadgetComparison)Convert.ToInt32(comparisonStr);
        }

        /// <summary>
        /// Each case calls the helper that fills both bounds for that period type. CurrentDay and
        /// any type without its own case fall back to today's range.
        /// </summary>
        public void CalcDates()
        {
            switch (periodType)
            {
                case GadgetPeriodType.PreviousWeek:
                    DateTimeFunctions.GetPreviousWeekPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.CurrentWeek:
                    DateTimeFunctions.GetCurrentWeekPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.PreviousMonth:
                    DateTimeFunctions.GetPreviousMonthPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.CurrentMonth:
                    DateTimeFunctions.GetCurrentMonthPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.PreviousYear:
                    DateTimeFunctions.GetPreviousYearPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.CurrentYear:
                    DateTimeFunctions.GetCurrentYearPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.PreviousDay:
                    DateTimeFunctions.GetYesterdayPeriod(out startDate, out endDate);
                    break;

                case GadgetPeriodType.CurrentDay:
                default:
                    DateTimeFunctions.GetTodayPeriod(out startDate, out endDate);
                    break;
            }
        }

        /// <summary>
        /// Moves both bounds forward one unit of the period's length, so the Current and Previous
        /// variants behave alike once a range exists, and PreviousDay takes the one-day default.
        /// AddMonths clamps the day, so a bound on the 31st moved into a 30-day month lands on the
        /// 30th.
        /// </summary>
        public void CalcNextDates()
        {
            switch (periodType)
            {
                case GadgetPeriodType.CurrentWeek:
                case GadgetPeriodType.PreviousWeek:
                    startDate = startDate.AddDays(7);
                    endDate = endDate.AddDays(7);
                    break;

                case GadgetPeriodType.CurrentMonth:
                case GadgetPeriodType.PreviousMonth:
                    startDate = startDate.AddMonths(1);
                    endDate = endDate.AddMonths(1);
                    break;

                case GadgetPeriodType.CurrentYear:
                case GadgetPeriodType.PreviousYear:
                    startDate = startDate.AddYears(1);
                    endDate = endDate.AddYears(1);
                    break;

                case GadgetPeriodType.CurrentDay:
                default:
                    startDate = startDate.AddDays(1);
                    endDate = endDate.AddDays(1);
                    break;
            }
        }

        /// <summary>
        /// Mirrors CalcNextDates with negative steps. Because of month-end clamping, a month
        /// forward and then back can land on a different day than the one it started from.
        /// </summary>
        public void CalcPreviousDates()
        {
            switch (periodType)
            {
                case GadgetPeriodType.CurrentWeek:
                case GadgetPeriodType.PreviousWeek:
                    startDate = startDate.AddDays(-7);
                    endDate = endDate.AddDays(-7);
                    break;

                case GadgetPeriodType.CurrentMonth:
                case GadgetPeriodType.PreviousMonth:
                    startDate = startDate.AddMonths(-1);
                    endDate = endDate.AddMonths(-1);
                    break;

                case GadgetPeriodType.CurrentYear:
                case GadgetPeriodType.PreviousYear:
                    startDate = startDate.AddYears(-1);
                    endDate = endDate.AddYears(-1);
                    break;

                case GadgetPeriodType.CurrentDay:
                default:
                    startDate = startDate.AddDays(-1);
                    endDate = endDate.AddDays(-1);
                    break;
            }
        }

        public void CalcComparisonDates()
        {
            // Starting from the main range means any comparison other than the two handled below
            // yields an identical range. This reads startDate and endDate, so call it after the
            // main range is set.
            comparisonStartDate = startDate;
            comparisonEndDate = endDate;

            // PreviousPeriod steps back one unit of the period length, the same shift
            // CalcPreviousDates applies; a month range, for example, moves to the month before.
            if (comparison == GadgetComparison.PreviousPeriod)
            {
                switch (periodType)
                {
                    case GadgetPeriodType.CurrentWeek:
                    case GadgetPeriodType.PreviousWeek:
                        comparisonStartDate = startDate.AddDays(-7);
                        comparisonEndDate = endDate.AddDays(-7);
                        break;

                    case GadgetPeriodType.CurrentMonth:
                    case GadgetPeriodType.PreviousMonth:
                        comparisonStartDate = startDate.AddMonths(-1);
                        comparisonEndDate = endDate.AddMonths(-1);
                        break;

                    case GadgetPeriodType.CurrentYear:
                    case GadgetPeriodType.PreviousYear:
                        comparisonStartDate = startDate.AddYears(-1);
                        comparisonEndDate = endDate.AddYears(-1);
                        break;

                    case GadgetPeriodType.CurrentDay:
                    case GadgetPeriodType.PreviousDay:
                    default:
                        comparisonStartDate = startDate.AddDays(-1);
                        comparisonEndDate = endDate.AddDays(-1);
                        break;
                }
            }
            else if (comparison == GadgetComparison.PreviousYear)
                DateTimeFunctions.GetLastYearSamePeriod(ref comparisonStartDate, ref comparisonEndDate);
        }

        public string GetPeriodText()
        {
            string prefix = null;
            // This translated from-to text is the default. Only the week case keeps it and puts a
            // week label in front; every other case replaces it.
            string output = " " + Traduction.TradWord("De") + " " + startDate.ToShortDateString() + " " + Traduction.TradWord("à") + " " + endDate.ToShortDateString();

            switch (periodType)
            {
                case GadgetPeriodType.CurrentWeek:
                case GadgetPeriodType.PreviousWeek:
                    // The week number comes from the end date, using the culture's calendar, week
                    // rule and first day of week.
                    int weekNb = Culture.DateTimeFormat.Calendar.GetWeekOfYear(endDate, Culture.DateTimeFormat.CalendarWeekRule, Culture.DateTimeFormat.FirstDayOfWeek);
                    output = string.Format("{0} n°{1}", Traduction.TradWord("S"), weekNb) + output;
                    break;

                case GadgetPeriodType.CurrentMonth:
                case GadgetPeriodType.PreviousMonth:
                    // Month periods show only the culture's month name and the start date's year.
                    output = string.Format("{0} {1}", Culture.DateTimeFormat.GetMonthName(startDate.Month), startDate.Year);
                    break;

                case GadgetPeriodType.CurrentYear:
                case GadgetPeriodType.PreviousYear:
                    // The year text begins with a space so that it stays separated from the
                    // translated prefix.
                    prefix = Traduction.TradWord("Année");
                    output = string.Format(" {0}", startDate.Year);
                    break;

                case GadgetPeriodType.CurrentDay:
                case GadgetPeriodType.PreviousDay:
                default:
                    // Day periods show a single date, the start date.
                    output = Traduction.TradWord("Du") + " " + startDate.ToShortDateString();
                    break;
            }
            // prefix is null for every case except years, and concatenating null with a string
            // yields just the string.
            return prefix + output;
        }

        public string GetComparisonPeriodText()
        {
            string prefix = null;
            // Uses the same layout as GetPeriodText but for the comparison range, and day ranges
            // use "Le" instead of "Du". Run CalcComparisonDates first so that these fields are
            // current.
            string output = " " + Traduction.TradWord("De") + " " + comparisonStartDate.ToShortDateString() + " " + Traduction.TradWord("à") + " " + comparisonEndDate.ToShortDateString();

            switch (periodType)
            {
                case GadgetPeriodType.CurrentWeek:
                case GadgetPeriodType.PreviousWeek:
                    // Here the week number is taken from the comparison end date.
                    int weekNb = Culture.DateTimeFormat.Calendar.GetWeekOfYear(comparisonEndDate, Culture.DateTimeFormat.CalendarWeekRule, Culture.DateTimeFormat.FirstDayOfWeek);
                    output = string.Format("{0} n°{1}", Traduction.TradWord("S"), weekNb) + output;
                    break;

                case GadgetPeriodType.CurrentMonth:
                case GadgetPeriodType.PreviousMonth:
                    output = string.Format("{0} {1}", Culture.DateTimeFormat.GetMonthName(comparisonStartDate.Month), comparisonStartDate.Year);
                    break;

                case GadgetPeriodType.CurrentYear:
                case GadgetPeriodType.PreviousYear:
                    prefix = Traduction.TradWord("Année");
                    output = string.Format(" {0}", comparisonStartDate.Year);
                    break;

                case GadgetPeriodType.CurrentDay:
                case GadgetPeriodType.PreviousDay:
                default:
                    output = Traduction.TradWord("Le") + " " + comparisonStartDate.ToShortDateString();
                    break;
            }
            return prefix + output;
        }
    }
}
