namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Filter criteria with string values.
    /// </summary>
    public class FilterStringCriteria : FilterCriteria
    {
        /// <summary>
        /// The text of this filter.
        /// </summary>
        private string text = string.Empty;

        /// <summary>
        /// The period type to used.
        /// </summary>
        private FilterPeriodType periodType;


        /// <summary>
        /// Number of field to be filtered.
        /// </summary>
        protected override int FieldCount
        { get { return 2; } }


        /// <summary>
        /// Gets or sets whether the criteria is checked or active.
        /// </summary>
        public override bool Check
        {
            get
            {
                return base.Check;
            }
            set
            {
                // Unlike the other criteria, unchecking does not clear Text or PeriodType.
                if (base.Check != value)
                {
                    base.Check = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text used to filter.
        /// </summary>
        public string Text { get { return text; } set { text = value; } }

        /// <summary>
        /// Gets or sets the period type to be used.
        /// </summary>
        public FilterPeriodType PeriodType { get { return periodType; } set { periodType = value; } }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="type">The filter data type</param>
        /// <param name="tablesLinkDescription">The tables names and field names to be linked.<param>
        public FilterStringCriteria(FilterDataType type, string tablesLinkDescription) : base(type, tablesLinkDescription)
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
            // The cast throws if the source is another kind of criteria.
            Text = ((FilterStringCriteria)otherCriteria).Text;
            PeriodType = ((FilterStringCriteria)otherCriteria).PeriodType;
        }
    }
}
