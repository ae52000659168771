/*
 * Stores one header row as a list of string cells, read or written by index, and joins them into
 * text with a separator.
 */
using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    internal class HeaderLine
    {
        private List<string> items;

        public List<string> Items => items;

        public HeaderLine()
        {
            items = new List<string>();
        }

        public HeaderLine(int count)
        {
            // Pre-fills count null cells so indexes 0 to count-1 can be assigned directly. The
            // parameterless constructor starts empty, so indexing throws until cells are added
            // through Items.
            items = new List<string>(new string[count]);
        }

        public string this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public void SetValue(int index, string value)
        {
            items[index] = value;
        }

        public override string ToString()
        {
            // Uses Param.SaSf, not the comma default of the overload below.
            return ToString(Param.SaSf);
        }

        public string ToString(string separator = ",")
        {
            // Null cells come out empty, so three cells with only index 1 set to x give ",x,".
            return string.Join(separator, items);
        }
    }
}
