/*
 * Wraps a mutable list of header cell strings, exposed directly through Items, the indexer and
 * SetValue. The count constructor fills in count null entries, so indexes 0 to count-1 can be set;
 * with the empty constructor, indexed writes fail until Items grows.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
    class HeaderLine
    {
        private List<string> items;
        public List<string> Items { get { return items; } }

        public HeaderLine()
        {
            items = new List<string>();
        }

        public HeaderLine(int count)
        {
            items = new List<string>(new string[count]);
        }

        public string this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value;
            }
        }

        public void SetValue(int index, String value)
        {
            items[index] = value;
        }

        public override string ToString()
        {
            return ToString(",");
        }

        /// <summary>
        /// String.Join prints null cells as empty text, so an unset cell shows up as an empty field
        /// between separators.
        /// </summary>
        public string ToString(string separator = ",")
        {
            return String.Join(separator, items);
        }

    }
}
