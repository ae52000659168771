/*
 * Holds one header row as a list of cell strings, set by position and joined with a chosen
 * separator.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel
{
    /// <summary>
    ///     Stores a line in the header as a List of string
    /// </summary>
    internal class HeaderLine
    {
        private List<string> items;


        public List<string> Items {
            get { return items; }
        }

        public HeaderLine()
        {
            items = new List<string>();
        }

        public HeaderLine(int count)
        {
            // Prefills count null cells so positions 0 to count-1 can be assigned; with the empty
            // constructor any index throws.
            items = new List<string>(new string[count]);
        }

        public string this[int index] {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public void SetValue(int index, string value)
        {
            items[index] = value;
        }

        public override string ToString()
        {
            return ToString(";");
        }

        /// <summary>
        /// A plain ToString() call binds to the override above, so it yields ';' rather than this
        /// ',' default.
        /// </summary>
        public string ToString(string separator = ",")
        {
            return string.Join(separator, items);
        }
    }
}
