/*
 * Holds an ordered list of header lines and renders them one per line, each line joined with ';'
 * by HeaderLine's parameterless ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel
{
    /// <summary>
    ///     Stores a header as a collection of header lines
    /// </summary>
    internal class Header
    {
        protected List<HeaderLine> headerLines;


        public List<HeaderLine> HeaderLines
        {
            get { return headerLines; }
        }

        public Header()
        {
            headerLines = new List<HeaderLine>();
        }

        public override string ToString()
        {
            // Null entries become empty lines.
            return string.Join(Environment.NewLine, headerLines);
        }
    }
}
