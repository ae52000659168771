/*
 * Collects export lines and writes them as text, one line per entry, with every line stamped with
 * the same date, appending to SPOT.txt in a given folder. GetNewLine creates a line tied to this
 * list but does not add it, so the caller must call Add. Write(string) returns true after writing
 * and false if writing throws.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;

namespace Jalvavel.Interfaces.Brinolor.JobExport.File
{
    public class File : List<FileLine>
    {
        #region Constants

        public const string FileName = "SPOT.txt";

        #endregion

        #region Constructors

        public File() : base()
        {
        }

        #endregion

        public FileLine GetNewLine()
        {
            return new FileLine(this);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            this.Write(sb);

            return sb.ToString();
        }

        public void Write(StringBuilder sb, DateTime? dateTime = null)
        {
            // Resolving the date once here gives every line the same date instead of each line
            // reading the clock.
            if (dateTime == null) dateTime = DateTime.Now;

            foreach (FileLine fileLine in this) sb.AppendLine(fileLine.ToString(dateTime.Value));
        }

        public bool Write(string path, DateTime? dateTime = null)
        {
            // FileMode.Append creates SPOT.txt when absent and otherwise writes after existing
            // content, so repeated runs accumulate lines; an exception while opening escapes this
            // method rather than returning false.
            using (var sw = new StreamWriter(System.IO.File.Open(Path.Combine(path, FileName), System.IO.FileMode.Append)))
            {
                if (sw == null) return false;

                try
                {
                    StringBuilder sb = new StringBuilder();

                    this.Write(sb, dateTime);

                    sw.Write(sb.ToString());

                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (sw != null) sw.Close();
                }
            }
        }
    }
}
