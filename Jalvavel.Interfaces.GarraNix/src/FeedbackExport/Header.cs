/*
 * Holds an ordered list of header lines and renders them one per text line, joined with
 * Environment.NewLine. Each line goes through its parameterless ToString, which separates cells
 * with Param.SaSf.
 */
using System;
using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    internal class Header
    {
        protected List<HeaderLine> headerLines;

        public List<HeaderLine> HeaderLines => headerLines;

        public Header()
        {
            headerLines = new List<HeaderLine>();
        }

        public override string ToString()
        {
            // An empty list yields an empty string.
            return string.Join(Environment.NewLine, headerLines);
        }
    }
}
