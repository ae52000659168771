using System.Collections.Generic;

namespace NormeLin.Base.Filter
{
    /// <summary>
    /// Filter criteria with multiple integer values.
    /// </summary>
    public class FilterIdListCriteria : FilterCriteria
    {
        /// <summary>
        /// 'hidden' value for <see cref="Values"/>
        /// </summary>
        private SortedSet<int> values;
        /// <summary>
        /// Contains the values of this filter criteria.
        /// </summary>
        public SortedSet<int> Values { get { return values; } }


        /// <summary>
        /// Number of field to be filtered.
        /// </summary>
        protected override int FieldCount
        { get { return 1; } }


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
                // Values are cleared only on a real transition to unchecked; setting false when
                // already false keeps them.
                if (base.Check != value)
                {
                    base.Check = value;
                    if (!base.Check)
                    {
                        values.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="type">The filter data type.</param>
        /// <param name="tablesLinkDescription">The tables names and field names to be linked.<param>
        public FilterIdListCriteria(FilterDataType type, string tablesLinkDescription) : base(type, tablesLinkDescription)
        {
            values = new SortedSet<int>();
        }

        /// <summary>
        /// Copies all settings from given filter criteria.
        /// </summary>
        /// <param name="otherCriteria">Other criteria from where to copy setting.</param>
        public override void CopyFrom(FilterCriteria otherCriteria)
        {
            // The base copy runs first, so if the source is unchecked this instance clears its own
            // values before the copy.
            base.CopyFrom(otherCriteria);
            if (!ReferenceEquals(otherCriteria, this))
            {
                values.Clear();
            }
            // The cast throws InvalidCastException if the other criteria is of a different kind.
            using (SortedSet<int>.Enumerator enumerator = ((FilterIdListCriteria)otherCriteria).Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int value = enumerator.Current;
                    // Values are replaced: existing entries were cleared above, so only the
                    // source entries remain. SortedSet.Add already ignores duplicates.
                    if (!Values.Contains(value))
                    {
                        Values.Add(value);
                    }
                }
            }
        }
    }
}
