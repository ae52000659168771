/*
 * Holds an ordered list of HeaderLine rows, created empty, and ToString joins each line's text
 * with Environment.NewLine.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb3.Excel.Export
{
    class Header
    {
        protected List<HeaderLine> headerLines;
        public List<HeaderLine> HeaderLines { get { return headerLines; } }

        public Header()
        {
            headerLines = new List<HeaderLine>();
        }

        public override string ToString()
        {
            return String.Join(Environment.NewLine, headerLines);
        }
    }
}
