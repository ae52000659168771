using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// Compares rows by several properties in the order of the sort collection; the first property
    /// that differs decides.
    /// </summary>
    public class PropertiesComparer<T> : System.Collections.Generic.IComparer<T>
    {
        /// <summary>
        /// Event used to customize the presentation of a value. Only if you need used it, a normal user no.
        /// </summary>
        public event FormattedValueRequiredEventHandler FormattedValue;

        /// <summary>
        /// Kept only as a reference; comparing uses the comparers list built from it.
        /// </summary>
        private ListSortDescriptionCollection sorts;
        // List of PropertyComparer, each for every different property into a sorts to set
        private List<PropertyComparer<T>> comparers;

        /// <summary>
        /// Construct a PropertyComparer for every property contains into the collection sorts
        /// </summary>
        /// <param name="sorts"></param>
        public PropertiesComparer(ListSortDescriptionCollection sorts)
        {
            if (sorts == null)
                throw new ArgumentNullException("sorts is null");

            SetSorts(sorts);
        }

        /// <summary>
        /// Compare all the properties contains on comparer, stop when result of a property compare is != 0, property's order is important
        /// 1 if x more than y (in this current property)
        /// 0 if x = y
        /// -1 if x less than y
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public virtual int Compare(T x, T y)
        {
            // With no sort descriptions every pair is equal.
            int compare = 0;

            // for each PropertyComparer into comparers
            if (comparers != null)
            {
                foreach (PropertyComparer<T> comparer in comparers)
                {
                    // compare the property to this comparer
                    compare = comparer.Compare(x, y);

                    // if compare return result is 0, comparer not found differenzies into current properties to this comparer
                    if (compare != 0)
                    {
                        // Goto next, set the return as result, and stops compare the next properties
                        return compare;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the per-property comparers; old ones are unhooked first so they no longer
        /// forward formatting requests.
        /// </summary>
        public void SetSorts(ListSortDescriptionCollection sorts)
        {
            if (sorts == null)
                throw new ArgumentNullException("sorts is null");

            this.sorts = sorts;
            if (comparers != null)
            {
                foreach (PropertyComparer<T> comparer in comparers)
                {
                    comparer.FormattedValue -= ComparerFormattedValue;
                }
                comparers.Clear();
            }
            else
            {
                comparers = new List<PropertyComparer<T>>();
            }
            foreach (ListSortDescription sort in sorts)
            {
                bool alpha = true;
                // A plain ListSortDescription always gets natural string ordering; only the
                // subclass can turn it off.
                if (sort is ListAlphaNumericSortDescription)
                    alpha = ((ListAlphaNumericSortDescription)sort).AlphaNumeric;
                PropertyComparer<T> comparer = new PropertyComparer<T>(sort.PropertyDescriptor, sort.SortDirection, alpha);
                comparer.FormattedValue += ComparerFormattedValue;
                comparers.Add(comparer);
            }
        }

        /// <summary>
        /// Forwards each inner comparer's formatting request, with that comparer as sender, so one
        /// handler serves every property.
        /// </summary>
        private void ComparerFormattedValue(object sender, FormattedValueRequiredEventArgs e)
        {
            if (FormattedValue != null)
                FormattedValue(sender, e);
        }
    }
}
