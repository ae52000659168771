namespace ElnoRa.NormeLinGridView.Sort
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Provides a collection of SortDescription items that can essentially be used as one (WPF like) sort string.
    /// </summary>
    public class SortDescriptionList
    {
        private List<SortDescription> generalCollection;

        /// <summary>
        /// Gets the sort description at the specified index within the sort description list.
        /// </summary>
        /// <param name="index">The index of the sort description item to retrieve.</param>
        /// <returns>The sort description item at the specified index.</returns>
        public SortDescription this[int index]
        {
            get
            {
                // Throws ArgumentOutOfRangeException unless 0 <= index < Count.
                return this.generalCollection[index];
            }
        }

        /// <summary>
        /// Gets the number of elements actually contained in the System.Collections.Generic.List.
        /// </summary>
        /// <returns>The number of elements actually contained in the System.Collections.Generic.List.</returns>
        public int Count
        {
            get
            {
                return this.generalCollection.Count;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortDescriptionList" /> class.
        /// </summary>
        /// <param name="collection">The collection that should be added as sort collection.</param>
        public SortDescriptionList(IEnumerable<SortDescription> collection)
        {
            // The constructor copies the items into a new list, so later changes to the source
            // sequence do not affect this object. List<T> throws ArgumentNullException for a null
            // collection. Null and duplicate entries are kept as given.
            this.generalCollection = new List<SortDescription>(collection);
        }

        /// <summary>
        /// Determines whether the current sort collection contains the specified <paramref name="column" />.
        /// </summary>
        /// <param name="column">The column element.</param>
        /// <returns>Returns <c>true</c> if the <paramref name="column" /> is present in the collection; otherwise <c>false</c>.</returns>
        public bool Contain(DataGridViewColumn column)
        {
            bool flag = false;
            // The search is linear and stops at the first match. An empty list always returns
            // false.
            foreach (SortDescription description in generalCollection)
            {
                // Null entries are skipped rather than dereferenced.
                if (description != null)
                {
                    // This is a reference comparison, so only the same column object matches. A
                    // null column argument matches a description whose Column is null.
                    if (column == description.Column)
                    {
                        flag = true;
                        break;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Equal lists always have the same count, so the count is a hash code that agrees with Equals.
            return this.Count;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object</param>
        /// <returns>Returns <c>true</c> if the specified object is equal to the current object; otherwise <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Two lists are equal only when they hold equal descriptions in the same order, so
            // sort priority matters. For example, [A ascending, B descending] differs from [B
            // descending, A ascending]. Two empty lists are equal.
            if (obj is SortDescriptionList compareObject)
            {
                // Checks the count
                if (this.Count != compareObject.Count)
                {
                    return false;
                }

                // Checks the description of each element
                for (int i = 0; i < this.Count; i++)
                {
                    // Uses the SortDescription == operator, so null entries at the same position
                    // count as equal, and a null entry never equals a non-null one.
                    if(this[i] != compareObject[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a value indicating whether the specified obj1 is equal to obj2, too.
        /// </summary>
        /// <param name="obj1">The obj1 to compare with obj2.</param>
        /// <param name="obj2">The obj2 to compare with obj1.</param>
        /// <returns>Returns <c>true</c> if both objects are equal; <c>false</c> otherwise.</returns>
        public static bool operator ==(SortDescriptionList obj1, SortDescriptionList obj2)
        {
            // This has the same null rules as SortDescription: both null is equal and one null is
            // unequal, so Equals below is only reached when obj1 is not null.
            if (obj1 is null && obj2 is null)
            {
                return true;
            }

            if (obj1 is null && obj2 is not null)
            {
                return false;
            }

            if (obj1 is not null && obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Returns a value indicating whether the specified obj1 is not equal to obj2.
        /// </summary>
        /// <param name="obj1">The obj1 to compare with obj2.</param>
        /// <param name="obj2">The obj2 to compare with obj1.</param>
        /// <returns>Returns <c>true</c> if both objects are not equal; <c>false</c> otherwise.</returns>
        public static bool operator !=(SortDescriptionList obj1, SortDescriptionList obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
