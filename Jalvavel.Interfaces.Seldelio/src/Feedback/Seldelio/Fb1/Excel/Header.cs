/*
 * Keeps an ordered list of HeaderLine rows and renders them one per line. Each row uses its
 * no-argument ToString, so cells are separated by semicolons.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel {
    class Header
    {
        protected List<HeaderLine> headerLines;
        public List<HeaderLine> HeaderLines { get { return this.headerLines; } }

        public Header()
        {
            this.headerLines = new List<HeaderLine>();
        }

        public override string ToString() {
            return string.Join(System.Environment.NewLine, this.headerLines);
        }
    }
}
