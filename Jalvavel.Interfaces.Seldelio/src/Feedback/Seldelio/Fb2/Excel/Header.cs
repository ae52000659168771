/*
 * Holds header text as a list of lines, each line being a list of cell strings. ToString joins the
 * lines with newlines, and each line joins its cells with a separator, which is a comma by
 * default.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
    internal class Header
    {
        protected List<HeaderLine> headerLines;
        public List<HeaderLine> HeaderLines{ get { return headerLines; } }
        
        public Header()
        {
            this.headerLines = new List<HeaderLine>();
        }

        public override string ToString()
        {
            // string.Join calls HeaderLine.ToString on each entry, so every line is rendered
            // comma-separated.
            return string.Join(System.Environment.NewLine, this.headerLines);
        }
    }
    internal class HeaderLine
    {
        private List<string> items;
        public List<string> Items { get{ return items; } }

        /// <summary>
        /// Starts empty; the indexer and SetValue throw until items are added.
        /// </summary>
        public HeaderLine()
        {
            this.items = new List<string>();
        }
        /// <summary>
        /// Pre-fills count null slots, so the indexer and SetValue can assign positions 0 to
        /// count-1 directly.
        /// </summary>
        public HeaderLine(int count)
        {
            this.items = new List<string>(new string[count]);
        }
        public string this[int index]
        {
            get { return this.items[index]; }
            set { this.items[index] = value; }
        }

        public void SetValue(int index, string value) { this.items[index] = value; }

        public override string ToString()
        { return this.ToString(","); }
        public string ToString(string separator = ",")
        { return string.Join(separator, this.items); }
    }

}
