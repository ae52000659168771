/*
 * Keys filters by integer slot, where slots 1 and 2 hold the start and end dates and slot 7 a
 * period, and decides from which slots are filled whether a date range, a period or nothing drives
 * comparison. Stepping forwards or backwards goes to the period filter or to a start-end filter
 * built once from the two dates and cached until reset.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Analysis.Filters
{
    public class GadgetSettingFilters : Dictionary<int, IGadgetFilterBase>
    {
        const Int32 StartDateFilterKey = 1;
        const Int32 EndDateFilterKey = 2;
        const Int32 PeriodFilterKey = 7;

        const Int32 NoComparisonFilter = 0;
        const Int32 PeriodComparisonFilter = 1;
        const Int32 DateRangeComparisonFilter = 2;

        GadgetStartEndDateFilter _StartEndDateFilter;

        public GadgetStartEndDateFilter StartEndDateFilter => _StartEndDateFilter;

        public Boolean HasComparisonFilters()
        {
            if ((ContainsKey(StartDateFilterKey) && ContainsKey(EndDateFilterKey)) || ContainsKey(PeriodFilterKey))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A full date range wins over a period: with slots 1, 2 and 7 filled this returns 2; with
        /// only 1 and 7 it returns 1, since a lone start date does not count.
        /// </summary>
        public Int32 GetComparisonFilters()
        {
            if (ContainsKey(StartDateFilterKey) && ContainsKey(EndDateFilterKey))
            {
                return DateRangeComparisonFilter;
            }
            else if (ContainsKey(PeriodFilterKey))
            {
                return PeriodComparisonFilter;
            }

            return NoComparisonFilter;
        }

        /// <summary>
        /// Needs slots 1 and 2 to hold date filters; once built, the cached filter is kept, so call
        /// ResetStartEndDateFilter first to pick up changed dates.
        /// </summary>
        public void InitializeStartEndDateFilter(GadgetComparison comparison)
        {
            if (_StartEndDateFilter == null)
            {
                GadgetDateTimeFilter refDto = this[StartDateFilterKey] as GadgetDateTimeFilter;
                GadgetDateTimeFilter dispDto = this[EndDateFilterKey] as GadgetDateTimeFilter;
                _StartEndDateFilter = new GadgetStartEndDateFilter(refDto.DateTime, dispDto.DateTime, comparison);
            }
        }

        public void CalcNextDates()
        {
            // The period branch runs only when slot 7 exists, so the indexer finds it; in the
            // range branch nothing moves until InitializeStartEndDateFilter has run.
            Int32 type = GetComparisonFilters();
            if (type == PeriodComparisonFilter)
            {
                GadgetPeriodFilter filter = this[PeriodFilterKey] as GadgetPeriodFilter;
                if (filter != null)
                {
                    filter.CalcNextDates();
                }
            }
            else if (type == DateRangeComparisonFilter)
            {
                if (_StartEndDateFilter != null)
                {
                    _StartEndDateFilter.CalcNextDates();
                }
            }
        }

        public void CalcPreviousDates()
        {
            Int32 type = GetComparisonFilters();
            if (type == PeriodComparisonFilter)
            {
                GadgetPeriodFilter filter = this[PeriodFilterKey] as GadgetPeriodFilter;
                if (filter != null)
                {
                    filter.CalcPreviousDates();
                }
            }
            else if (type == DateRangeComparisonFilter)
            {
                if (_StartEndDateFilter != null)
                {
                    _StartEndDateFilter.CalcPreviousDates();
                }
            }
        }

        public void ResetStartEndDateFilter()
        {
            _StartEndDateFilter = null;
        }
    }
}
