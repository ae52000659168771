using System;
using System.IO;
using System.Text;

namespace Jalvavel.Interfaces.Pronest.Feedback.File
{
    /// <summary>
    /// Name of the last nest program found in the feedback file, with the file's last write time.
    /// </summary>
    public class FeedbackFile
    {
        private String filename;
        private DateTime timestamp;

        public String FileName
        {
            get { return filename; }
            private set { filename = value; }
        }

        public DateTime TimeStamp
        {
            get { return timestamp; }
            private set { timestamp = value; }
        }


        /// <summary>
        /// Private so instances only come from Build.
        /// </summary>
        private FeedbackFile() { }



        /// <summary>
        /// Returns null when the file is missing, empty, a header row, too short, not ending with
        /// the quoted extension, or yields a blank name.
        /// </summary>
        public static FeedbackFile Build(String filePath)
        {
            FileInfo info = new FileInfo(filePath);
            if (info.Exists)
            {
                // Read as code page 1252; only the first line is ever used.
                String[] lines = System.IO.File.ReadAllLines(filePath, Encoding.GetEncoding(1252));
                if (lines != null && lines.Length > 0)
                {
                    // The database file is only one row
                    String rawLine = lines[0].Trim();

                    // If the row begins with // -> this is a header row, not any data.
                    if (rawLine.Length > 2 && !rawLine.StartsWith(Constants.Databases.RowHeaderSignature))
                    {
                        // Rows should be quoted and end with .pnc quoted too
                        if (rawLine.EndsWith(Constants.Databases.PronestNcExtension + Constants.Databases.QuoteChar))
                        {
                            // Strip the first and last char, keep the file name
                            String file = Path.GetFileName(rawLine.Substring(1, rawLine.Length - 2));

                            // Guards against a quoted path that ends in a separator or holds only
                            // spaces.
                            if (!String.IsNullOrWhiteSpace(file))
                            {
                                // Build and return the feedback file
                                return new FeedbackFile() { FileName = file, TimeStamp = info.LastWriteTime };
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
