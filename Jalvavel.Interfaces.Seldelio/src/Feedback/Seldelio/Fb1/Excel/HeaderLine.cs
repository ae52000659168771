/*
 * A row of string cells that can be read and written by position and joined into one string with a
 * separator.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel {
    class HeaderLine {
        private List<string> items;
        public List<string> Items { get { return items; } }

        public HeaderLine() {
            this.items = new List<string>();
        }

        public HeaderLine(int count) {
            // Pre-sizes the row with count null entries so that any index below count can be
            // assigned. For example, a count of 3 accepts indexes 0 to 2.
            this.items = new List<string>(new string[count]);
        }

        public string this[int index] { get { return this.items[index]; } set { this.items[index] = value; } }
        public void SetValue(int index, string value) { this.items[index] = value; }

        public override string ToString() {
            // No-argument calls, including the join in Header, resolve to this override and
            // produce semicolon-separated cells.
            return ToString(";");
        }

        public string ToString(string separator = ",") {
            return string.Join(separator, this.items);
        }
    }
}
