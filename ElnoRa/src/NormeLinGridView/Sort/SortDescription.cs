namespace ElnoRa.NormeLinGridView.Sort
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Provides sort information for a <see cref="DataGridViewColumn"/> object.
    /// </summary>
    public class SortDescription
    {
        private DataGridViewColumn column;

        private ListSortDirection direction;

        private bool alphanumeric;

        /// <summary>
        /// Gets the column object associated with this <see cref="SortDescription" /> object.
        /// </summary>
        public DataGridViewColumn Column
        {
            get
            {
                return this.column;
            }
        }

        /// <summary>
        /// Gets the sort direction for the column.
        /// </summary>
        public ListSortDirection Direction
        {
            get
            {
                return this.direction;
            }
        }

        /// <summary>
        /// Gets whether to sort the text values of the column as alphanumeric (true) or as alphabetic (false).
        /// </summary>
        public bool AlphaNumeric
        {
            get
            {
                return this.alphanumeric;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortDescription" /> class.
        /// </summary>
        /// <param name="column">The column that is to be sorted.</param>
        /// <param name="direction">The column&#39;s sort direction.</param>
        /// <param name="alphanumeric">Whether to sort the text values of the column as alphanumeric (<c>true</c>) or as
        /// alphabetic (<c>false</c>).</param>
        public SortDescription(DataGridViewColumn column, ListSortDirection direction, bool alphanumeric)
        {
            // The column is stored as given and is not checked, so a description may hold a null
            // column.
            this.column = column;
            this.direction = direction;
            this.alphanumeric = alphanumeric;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.column == null ? 0 : this.column.GetHashCode();
                hash = (hash * 397) ^ (int)this.direction;
                hash = (hash * 397) ^ (this.alphanumeric ? 1 : 0);
                return hash;
            }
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

            // Only another SortDescription can match; a derived type is compared on the same three
            // values.
            if (obj is SortDescription compareObject)
            {
                // Columns are compared by reference, so two descriptions match only when they
                // point to the same DataGridViewColumn object; a null column matches only another
                // null column.
                return compareObject.Direction == this.Direction && compareObject.Column == this.Column &&
                    compareObject.AlphaNumeric == this.AlphaNumeric;
            }

            return false;
        }

        /// <summary>
        /// Returns a value indicating whether the specified obj1 is equal to obj2, too.
        /// </summary>
        /// <param name="obj1">The obj1 to compare with obj2.</param>
        /// <param name="obj2">The obj2 to compare with obj1.</param>
        /// <returns>Returns <c>true</c> if both objects are equal; <c>false</c> otherwise.</returns>
        public static bool operator ==(SortDescription obj1, SortDescription obj2)
        {
            // Two null references count as equal, and null never equals a non-null description, so
            // the call below always runs on a non-null obj1.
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
        public static bool operator !=(SortDescription obj1, SortDescription obj2)
        {
            // Defined through == so that the null handling and the value comparison stay in one
            // place.
            return !(obj1 == obj2);
        }
    }
}
