/*
 * Reads a semicolon-separated job file into Lines, making one EvvetiaJobLine per row whose first
 * cell is not blank. ReadFrom appends to Lines, so calling it twice adds the rows again. Dispose
 * sets Lines to null, so ReadFrom must not be called afterwards.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Xls;

namespace Jalvavel.Interfaces.Evvetia.Base
{
    /// <summary>
    /// CSV jobs file exported by EVVETIA
    /// </summary>
    public class EvvetiaJobFile : IDisposable
    {
        public List<EvvetiaJobLine> Lines
        {
            get;
            protected set;
        }

        public EvvetiaJobFile()
        {
            Lines = new List<EvvetiaJobLine>();
        }

        /// <summary>
        /// Reads jobs file
        /// </summary>
        public void ReadFrom(string outputfilePath)
        {
            using (SpWorkBook workBook = new SpWorkBook())
            {
                // The separator must be set before reading, since the rows are split on it.
                workBook.CSVSeparator = ';';

                var lines = workBook.readCSVFile(outputfilePath);

                if (lines != null && lines.Count > 0)
                {
                    foreach (var line in lines)
                    {
                        if (line != null && line.Count > 0)
                        {
                            // Rows whose job name cell is empty or whitespace, such as blank
                            // trailing lines, are skipped.
                            if (!string.IsNullOrWhiteSpace(line[0]))
                                Lines.Add(new EvvetiaJobLine(line));
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            Lines = null;
        }
    }
}
