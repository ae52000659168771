/*
 * Holds an explicit start and end date with a comparison mode, and offers navigation and text for
 * arbitrary ranges rather than named periods. Moving the range forward or back and deriving the
 * comparison range are done by DateTimeFunctions helpers that change both bounds in place.
 * CalcComparisonDates reads the main range, so it must run after that range is final.
 */
using System;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using static ValvoNia.Base.Variables;
using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.Filters
{
    public class GadgetStartEndDateFilter
    {
        public DateTime StartDate { get { return startDate; } }
        public DateTime EndDate { get { return endDate; } }
        public DateTime ComparisonStartDate { get { return comparisonStartDate; } }
        public DateTime ComparisonEndDate { get { return comparisonEndDate; } }

        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

        private GadgetComparison comparison;
        private DateTime comparisonStartDate = DateTime.Now;
        private DateTime comparisonEndDate = DateTime.Now;

        public GadgetStartEndDateFilter(DateTime start, DateTime end, GadgetComparison comparison)
        {
            startDate = start;
            endDate = end;
            this.comparison = comparison;
        }

        public void CalcNextDates()
        {
            DateTimeFunctions.GetNextPeriod(ref startDate, ref endDate);
        }

        public void CalcPreviousDates()
        {
            DateTimeFunctions.GetPreviousPeriod(ref startDate, ref endDate);
        }

        public void CalcComparisonDates()
        {
            // Any comparison other than None, PreviousYear included, takes the range just before
            // the main one. With None, the comparison range equals the main range.
            comparisonStartDate = startDate;
            comparisonEndDate = endDate;

            if (comparison != GadgetComparison.None)
                DateTimeFunctions.GetPreviousPeriod(ref comparisonStartDate, ref comparisonEndDate);
        }

        public string GetPeriodText()
        {
            // Both bounds are always shown, joined by single-space chars, whatever the range's
            // length.
            return Traduction.TradWord("Du") + ' ' + startDate.ToShortDateString() + ' ' + Traduction.TradWord("à") + ' ' + endDate.ToShortDateString();
        }

        public string GetComparisonPeriodText()
        {
            return Traduction.TradWord("Du") + ' ' + comparisonStartDate.ToShortDateString() + ' ' + Traduction.TradWord("à") + ' ' + comparisonEndDate.ToShortDateString();
        }
    }
}
