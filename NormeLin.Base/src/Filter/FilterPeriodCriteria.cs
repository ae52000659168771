using System;

namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Filter criteria for an period.
    /// </summary>
    public class FilterPeriodCriteria : FilterCriteria
    {
        /// <summary>
        /// 'hidden' value for <see cref="StartDate"/>.
        /// </summary>
        private DateTime startDate = DateTime.MinValue;

        /// <summary>
        /// 'hidden' value for <see cref="EndDate"/>.
        /// </summary>
        private DateTime endDate = DateTime.MinValue;

        /// <summary>
        /// 'hidden' value for <see cref="UseStartDate"/>.
        /// </summary>
        private bool useStartDate;

        /// <summary>
        /// 'hidden' value for <see cref="UseEndDate"/>.
        /// </summary>
        private bool useEndDate;

        /// <summary>
        /// 'hidden' value for <see cref="PeriodType"/>.
        /// </summary>
        private FilterPeriodType periodType;


        /// <summary>
        /// Number of field to be filtered.
        /// </summary>
        protected override int FieldCount
        { get { return 2; } }

        /// <summary>
        /// Gets or sets whether this filter is checked or active.
        /// </summary>
        public override bool Check
        {
            get
            {
                return base.Check;
            }
            set
            {
                if (base.Check != value)
                {
                    base.Check = value;
                    // Unchecking resets both dates to DateTime.MinValue, but UseStartDate,
                    // UseEndDate and PeriodType keep their values.
                    if (!base.Check)
                    {
                        startDate = DateTime.MinValue;
                        endDate = DateTime.MinValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        public DateTime StartDate { get { return startDate; } set { startDate = value; } }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        public DateTime EndDate { get { return endDate; } set { endDate = value; } }

        /// <summary>
        /// Gets or sets whether the start date should be used.
        /// </summary>
        public bool UseStartDate { get { return useStartDate; } set { useStartDate = value; } }

        /// <summary>
        /// Gets or sets whether the end date should be used.
        /// </summary>
        public bool UseEndDate { get { return useEndDate; } set { useEndDate = value; } }

        /// <summary>
        /// Gets or sets the period type to be used.
        /// </summary>
        public FilterPeriodType PeriodType { get { return periodType; } set { periodType = value; } }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="type">The filter data type</param>
        /// <param name="tablesLinkDescription">The tables names and field names to be linked.<param>
        public FilterPeriodCriteria(FilterDataType type, string tablesLinkDescription) : base(type, tablesLinkDescription)
        {
            // New instances start with a custom period rather than the enum's default value.
            PeriodType = FilterPeriodType.Custom;
        }

        /// <summary>
        /// Copies all settings from given filter criteria.
        /// </summary>
        /// <param name="otherCriteria">Other criteria from where to copy setting.</param>
        public override void CopyFrom(FilterCriteria otherCriteria)
        {
            base.CopyFrom(otherCriteria);
            // The cast throws InvalidCastException if the source is not a period criteria.
            FilterPeriodCriteria periodCriteria = (FilterPeriodCriteria)otherCriteria;
            UseStartDate = periodCriteria.UseStartDate;
            UseEndDate = periodCriteria.UseEndDate;
            // The dates are copied after base.CopyFrom, so they overwrite any reset done when
            // Check was turned off.
            StartDate = periodCriteria.StartDate;
            EndDate = periodCriteria.EndDate;
            PeriodType = periodCriteria.PeriodType;
        }
    }
}
