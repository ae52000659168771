/*
 * A list of enum items whose text form is each item's Value joined with ";". When ShowText is set,
 * it uses Trad instead, falling back to Text. The debugger display, ToString and both CompareTo
 * overloads use that same string, so two collections order by their joined text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base.Collections;

namespace ValvoNia.Base

{
    [DebuggerDisplay("{this.GetStringValue()}")]
    public class EnumItemCollection : System.Collections.Generic.List<IEnumItem>, System.IComparable,System.IComparable<EnumItemCollection>
    {
        #region DEBUG
        public bool ShowText { get; set; }

        public EnumItemCollection() : base()
        {
        }

        public EnumItemCollection(bool showText) : this()
        {
            this.ShowText = showText;
        }

        public EnumItemCollection(IEnumerable<IEnumItem> collection) : this(collection, false)
        {
        }

        public EnumItemCollection(IEnumerable<IEnumItem> collection, bool showText) : base(collection)
        {
            this.ShowText = showText;
        }

        public string GetStringValue()
        {
            return string.Join(@";", this.Select(a => Convert.ToString(this.ShowText ? a.Trad ?? a.Text : a.Value)));
        }

        public override string ToString()
        {
            return this.GetStringValue();
        }

        public void NumericSort()
        {
            this.Sort((itm1, itm2) => Convert.ToDouble(itm1.Value).CompareTo(Convert.ToDouble(itm2.Value)));
        }

        public int CompareTo(EnumItemCollection other)
        {
            return CompareTo((object)other);
        }

        /// <summary>
        /// Null sorts before any collection. Another collection compares by its joined string, and
        /// any other type throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if(obj==null)
            {
                return 1;
            }
            if(obj is EnumItemCollection)
            {
                return ToString().CompareTo(obj.ToString());
            }
            throw new ArgumentException("cannot compare to types");

        }
        #endregion
    }
}
