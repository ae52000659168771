/*
 * Holds one block of the output file as an optional header line plus an ordered list of text
 * lines, and writes them out in that order. Callers append lines with AddValue, either verbatim or
 * built with string.Format. WriteTo writes the header only when it has non-whitespace text, then
 * every stored line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Jalvavel.Solrozo.Base.Ini
{
    /// <summary>
    /// Represents a block within a section of a drafter.ini file.
    /// </summary>
    [DebuggerDisplay("BeginTag={this.BeginTag}, Values={this.Values}")]
    public partial class DrafterIniBlock
    {
        #region Properties

        public String BeginTag { get; internal set; }

        public virtual List<string> Values { get; internal set; }

        #endregion

        #region Ctor

        public DrafterIniBlock()
        {
            Values = new List<string>();
        }

        #endregion

        #region Methods

        public void AddValue(string value)
        {
            this.Values.Add(value);
        }

        public void AddValue(string format, params object[] args)
        {
            // The string is formatted when AddValue is called, so a format string that does not
            // match args throws here rather than during WriteTo.
            this.Values.Add(string.Format(format, args));
        }

        public virtual void WriteTo(StreamWriter writer)
        {
            if (!string.IsNullOrWhiteSpace(BeginTag))
                writer.WriteLine(BeginTag);

            Values.ForEach(s => writer.WriteLine(s));
        }

        #endregion
    }
}
