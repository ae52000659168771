/*
 * Holds one filter value as a display text plus the text used in the filter expression, and
 * defines equality on it. Values are compared by display text, falling back to the SQL text only
 * when both display texts are null. A value whose two texts are both null counts as equal to null
 * through the == and != operators.
 */
namespace ElnoRa.NormeLinGridView.Filters
{
    public class FilterValue
    {
        private string displayValue;
        /// <summary>
        /// Texte d'affichage du filtre
        /// </summary>
        public string Value
        {
            get
            {
                return displayValue;
            }
            set
            {
                displayValue = value;
            }
        }
        private string sqlFilterValue;
        /// <summary>
        /// Chaine de caractère utilisé pour le filtre.
        /// </summary>
        public string SqlValue
        {
            get
            {
                return sqlFilterValue;
            }
            internal set
            {
                sqlFilterValue = value;
            }
        }
        /// <summary>
        /// Creates an empty value; such a value compares equal to null with ==.
        /// </summary>
        internal FilterValue()
            : this(null, null)
        {
        }
        internal FilterValue(
            string value,
            string sqlValue)
        {
            displayValue = value;
            sqlFilterValue = sqlValue;
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Example: ("A","x") equals ("A","y") because only display texts are compared; (null,"x")
        /// equals (null,"x") but not (null,"y"); ("A","x") never equals (null,"x").
        /// </summary>
        public override bool Equals(object obj)
        {
            FilterValue f = obj as FilterValue;
            if (f != null)
            {
                if ((Value == null) && (f.Value == null))
                    return SqlValue == f.SqlValue;
                else
                    return Value == f.Value;
            }

            // Reached when obj is null or not a FilterValue: the result is true only for an empty
            // value.
            if ((SqlValue == null) && (Value == null))
                return true;
            return false;
        }
        public override string ToString()
        {
            return Value;
        }
        /// <summary>
        /// Compare 2 FilterValue pour voir si ils sont identique
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(FilterValue obj1, FilterValue obj2)
        {
            // The casts to object keep this operator from calling itself; a single null side is
            // handed to Equals(null) on the other side, so new FilterValue() == null is true.
            if (((object)obj1 == null) && ((object)obj2 == null))
                return true;
            else if (((object)obj1 != null) && ((object)obj2 == null))
                return obj1.Equals(null);
            else if (((object)obj1 == null) && ((object)obj2 != null))
                return obj2.Equals(null);
            else
                return obj1.Equals(obj2);
        }
        /// <summary>
        /// /// Compare 2 FilterValue pour voir si ils sont différent
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(FilterValue obj1, FilterValue obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
