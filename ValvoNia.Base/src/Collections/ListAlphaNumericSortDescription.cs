using System.ComponentModel;

namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// Provide the sort for everuy property (To use into ListSortDescriptionCollection)
    /// </summary>
    public class ListAlphaNumericSortDescription : ListSortDescription
    {
        /// <summary>
        /// If "true" when sort a string, this sort ["0","1", "2", "10"], if "false" ["0","1", "10", "2"]
        /// </summary>
        public bool AlphaNumeric
        {
            // Read by PropertiesComparer only when the comparers are built, so a later change
            // takes effect after SetSorts.
            get { return alphaNumeric; }
            set { alphaNumeric = value; }
        }

        /// <summary>
        /// Defaults to natural ordering, matching plain ListSortDescription entries.
        /// </summary>
        private bool alphaNumeric = true;

        /// <summary>
        /// Init the instance to sort for the property
        /// </summary>
        /// <param name="property">of T object</param>
        /// <param name="direction">to sort</param>
        /// <param name="alphaNumeric">If "true" when sort a string, this sort ["0","1", "2", "10"], if "false" ["0","1", "10", "2"]</param>
        public ListAlphaNumericSortDescription(PropertyDescriptor property, ListSortDirection direction, bool alphaNumeric) : base(property, direction) { this.alphaNumeric = alphaNumeric; }
    }
}
