using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// Compares two rows by one property, ascending or descending, turning DBNull into null and
    /// optionally letting a FormattedValue handler replace each value before comparing.
    /// </summary>
    public class PropertyComparer<T> : System.Collections.Generic.IComparer<T>
    {
        /// <summary>
        /// Event used to customize the presentation of a value. Only if you need used it, a normal user no.
        /// </summary>
        public event FormattedValueRequiredEventHandler FormattedValue;

        /// <summary>
        /// Property to use into this comparer
        /// </summary>
        public PropertyDescriptor PropertyDescriptor
        {
            get
            {
                return propertyDescriptor;
            }
        }

        /// <summary>
        /// Return true if comparer know how alphanumeric sorting -> alphanumerics strings "1, 2, 11" it sorting to "1, 2, 11", not to "1, 11, 2"
        /// </summary>
        public bool StringAlphaNumeric
        {
            get
            {
                return stringAlphaNumeric;
            }
        }

        // Compare using an IComparer
        private IComparer comparer;
        // PropertyDescriptor as Reference
        private PropertyDescriptor propertyDescriptor;
        /// <summary>
        /// 1 for ascending, -1 for descending; Compare multiplies the raw result by this to flip
        /// the order.
        /// </summary>
        protected int reverse;
        private bool stringAlphaNumeric = true;

        /// <summary>
        /// Init the instance to sort to property
        /// </summary>
        /// <param name="property">to sort</param>
        /// <param name="direction">to sort</param>
        /// <param name="stringAlphaNumeric">Set true to sort a["1, 2, 11"] to a["1, 2, 11"]. Set false to sort a["1, 2, 11"] to a["1, 11, 2"]</param>
        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction, bool stringAlphaNumeric = true)
        {
            this.stringAlphaNumeric = stringAlphaNumeric;

            SetPropertyAndDirection(property, direction, stringAlphaNumeric);

            // Comparer<PropertyType>.Default is built by reflection because the property type is
            // only known at run time; for a string property it gives the ordinary culture
            // comparison.
            Type comparerForPropertyType = typeof(Comparer<>).MakeGenericType(property.PropertyType);

            this.comparer = (IComparer)comparerForPropertyType.InvokeMember("Default",
            BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.Public, null, null, null);
        }

        private void SetPropertyDescritor(PropertyDescriptor propertyDescriptor)
        {
            this.propertyDescriptor = propertyDescriptor;
        }

        // Converts a DBNull value to null
        private Object Filter(Object value)
        {
            if (value != null)
            {
                if (value.GetType() == typeof(DBNull))
                    return null;
            }
            return value;
        }

        /// <summary>
        /// Set the direction of sorting ascending/descending
        /// </summary>
        /// <param name="direction">to sort</param>
        private void SetPropertyDirection(ListSortDirection direction)
        {
            reverse = (direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        /// <summary>
        /// Gets the value of the specified property, i.e. value for the specified row
        /// </summary>
        /// <param name="obj">Row</param>
        /// <returns>Value for the specified property</returns>
        public Object GetValue(T obj)
        {
            // DBNull is filtered before the handler runs, so handlers see null rather than DBNull.
            Object retorno = this.Filter(propertyDescriptor.GetValue(obj));
            if (FormattedValue != null)
            {
                FormattedValueRequiredEventArgs arg = new FormattedValueRequiredEventArgs(propertyDescriptor.Name, retorno);
                FormattedValue(this, arg);
                // The formatted value replaces the raw one only when the handler sets Handle;
                // otherwise the raw value is compared.
                if (arg.Handle)
                {
                    retorno = arg.FormattedValue;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns comparison of first row and second row for the current property
        /// 1 if x more than y (in this current property)
        /// 0 if x = y
        /// -1 if x less than y
        /// </summary>
        /// <param name="x">first row to compare</param>
        /// <param name="y">second row to compare</param>
        /// <returns>Comparison value of first row and second row</returns>
        public virtual int Compare(T x, T y)
        {
            object valueX = GetValue(x);
            object valueY = GetValue(y);
            // Init the comparer to use
            IComparer comparer = this.comparer;

            // Natural ordering is used only when both values are strings after formatting, so a
            // handler that turns numbers into text also gets natural ordering.
            if(stringAlphaNumeric)
            {
                // Check if property is a string or another object?
                if (valueX is string && valueY is string)
                {
                    // if is string, then check if together is Alphanumeric
                    // construct a AlphanumStringComparer to compare together are alphanumeric string "2000" more that "19"
                    comparer = new AlphanumStringComparer();
                }
            }

            // Any exception from the comparer, such as values of types it cannot compare after
            // formatting, makes the two rows count as equal instead of aborting the sort.
            try
            {
                return reverse * comparer.Compare(valueX, valueY);
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Set Property and direction for the sort
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="direction"></param>
        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction, bool stringAlphaNumeric = true)
        {
            // Changing the property here does not rebuild the comparer, which stays bound to the
            // property type given in the constructor.
            this.stringAlphaNumeric = stringAlphaNumeric;
            SetPropertyDirection(direction);
            SetPropertyDescritor(descriptor);
        }

        /// <summary>
        /// Return comparison of p1 and p2, performing a null check
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public int CompareProperties(Object p1, Object p2)
        {
            // Unlike Compare, this ignores direction and formatting, and null or DBNull sorts
            // after every value.
            bool nullP1 = false;
            if (p1 == null || p1 == System.DBNull.Value)
                nullP1 = true;

            bool nullP2 = false;
            if (p2 == null || p2 == System.DBNull.Value)
                nullP2 = true;

            if (!nullP1 && !nullP2)
                return this.comparer.Compare(p1, p2);

            if (nullP1 && nullP2)
                return 0;

            // p1 empty and p2 not: p1 goes last.
            if (nullP1)
                return 1;

            if (!nullP1 && nullP2)
                return -1;

            return 0;
        }


    }
}
