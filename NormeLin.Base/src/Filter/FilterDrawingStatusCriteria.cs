using ValvoNia.Base.Enums;

namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Criteria for drawing status.
    /// </summary>
    public class FilterDrawingStatusCriteria : FilterCriteria
    {
        /// <summary>
        /// 'hidden' value for <see cref="Status"/>.
        /// </summary>
        ValvoNia.Base.Enums.DrawingStatus[] selectedStatus = null;

        /// <summary>
        /// Number of field to be filtered.
        /// </summary>
        protected override int FieldCount
        { get { return 1; } }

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
                    // Unchecking sets the selection to null, not to an empty array, so readers of
                    // Status must handle null.
                    if (!base.Check)
                    {
                        selectedStatus = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected status.
        /// </summary>
        public ValvoNia.Base.Enums.DrawingStatus[] Status { get { return selectedStatus; } set { selectedStatus = value; } }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="type">The filter data type</param>
        /// <param name="tablesLinkDescription">The tables names and field names to be linked.<param>
        public FilterDrawingStatusCriteria(FilterDataType type, string tablesLinkDescription) : base(type, tablesLinkDescription)
        {
        }

        /// <summary>
        /// Copies all settings from given filter criteria.
        /// </summary>
        /// <param name="otherCriteria">Other criteria from where to copy setting.</param>
        public override void CopyFrom(FilterCriteria otherCriteria)
        {
            base.CopyFrom(otherCriteria);
            // The array reference is shared with the source, so changing an element in one
            // criteria changes it in the other.
            selectedStatus = ((FilterDrawingStatusCriteria)otherCriteria).Status;
        }
    }
}
