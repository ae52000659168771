#pragma warning disable IDE0021,IDE0022,IDE0028,IDE0029,IDE0030,IDE0290
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ValvoNia.Base.CustomerFtp
{
    /// <summary>
    /// This class represent a file on an FTP server.
    /// </summary>
    public class CustomerFtpFile
    {
        /// <summary>
        /// Name of the file.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Creation date of the file.
        /// </summary>
        public string CreationDate { get; private set; }

        /// <summary>
        /// Modification date of the file.
        /// </summary>
        public string ModificationDate { get; private set; }

        /// <summary>
        /// Size of the file.
        /// </summary>
        public long Size { get; private set; }

        /// <summary>
        /// This class cannot be instiated from the outside.
        /// </summary>
        private CustomerFtpFile()
        {
        }

        /// <summary>
        /// Creates an CustomerFtpFile instance from an line extracted from an FTP LIST command.
        /// Returns null if the file could not be created.
        /// </summary>
        /// <param name="line">Line in the format of an FTP LIST command.</param>
        /// <returns>An instance of the CustomerFtpFile.</returns>
        public static CustomerFtpFile FromFtpLine(string line)
        {
            string size = string.Empty;
            string year = string.Empty;
            string month = string.Empty;
            string day = string.Empty;
            string time = string.Empty;
            string name = string.Empty;
            string creationDate = string.Empty;
            bool complete = false;

            if (line.Length <= 10)
            { return null; }

            // Directory lines (first character 'd') are skipped; the first ten characters are then
            // dropped before matching, so any line of ten characters or fewer is rejected above.
            if (line.Substring(0, 1) == "d") { return null; }
            line = line.Substring(10).Trim();

            string REGEX_COLUMN_1 = @"\S+";
            string REGEX_SPACE_1 = @"(?<Space>\s+)";
            string REGEX_FILESIZE_1 = @"(?<FileSize>\d+)";
            string REGEX_MONTH_1 = @"(?<Month>Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)";
            string REGEX_DAY_1 = @"(?<Day>[123]?\d)";
            string REGEX_TIME_1 = @"(?<Time>\d{2}:\d{2})";
            // The lazy name stops before any trailing CR/LF, so line endings are not kept in the
            // file name; Singleline lets the name itself span line breaks.
            string REGEX_FILENAME_1 = @"(?<fileName>.+?)(?<eol>(\r\n|\n))*$";

            // Three leading columns are skipped unread; the fourth is the size, then month, day
            // and an hh:mm time, as in a Unix listing of a recent file.
            var ftpLineRegex = new Regex(
                REGEX_COLUMN_1 +
                REGEX_SPACE_1 +
                REGEX_COLUMN_1 +
                REGEX_SPACE_1 +
                REGEX_COLUMN_1 +
                REGEX_SPACE_1 +
                REGEX_FILESIZE_1 +
                REGEX_SPACE_1 +
                REGEX_MONTH_1 +
                REGEX_SPACE_1 +
                REGEX_DAY_1 +
                REGEX_SPACE_1 +
                REGEX_TIME_1 +
                REGEX_SPACE_1 +
                REGEX_FILENAME_1, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            var match = ftpLineRegex.Match(line);
            if (match.Success)
            {
                size = match.Groups["FileSize"].ToString();
                month = match.Groups["Month"].ToString();
                day = match.Groups["Day"].ToString();
                time = match.Groups["Time"].ToString();
                name = match.Groups["fileName"].ToString();
                try
                {
                    int monthNumber = DateTime.ParseExact(month, "MMM", CultureInfo.InvariantCulture).Month;
                    DateTime now = DateTime.Now;
                    // A month more than five months after the current month is taken as last year;
                    // with now in March (3), "Sep" (9 > 8) gives last year, "Aug" (8) gives this
                    // year.
                    int yearNumber = now.Year - (monthNumber > now.Month + 5 ? 1 : 0);
                    int hour = Convert.ToInt32(time.Split(new[] { ':' })[0]);
                    int minute = Convert.ToInt32(time.Split(new[] { ':' })[1]);
                    creationDate = new DateTime(yearNumber, monthNumber, Convert.ToInt32(day), hour, minute, 0).ToString();
                }
                catch
                {
                    // When the date cannot be built (for example day 31 in a 30-day month), the
                    // raw parts are kept, such as "Feb-30-10:15".
                    creationDate = month + "-" + day + "-" + time;
                }
                complete = true;
            }
            else
            {
                // Older files show a four-digit year in place of the time; this second pattern is
                // tried only when the time form did not match.
                string REGEX_YEAR_1 = @"(?<Year>\d{4})";

                var ftpLineRegex2 = new Regex(
                    REGEX_COLUMN_1 +
                    REGEX_SPACE_1 +
                    REGEX_COLUMN_1 +
                    REGEX_SPACE_1 +
                    REGEX_COLUMN_1 +
                    REGEX_SPACE_1 +
                    REGEX_FILESIZE_1 +
                    REGEX_SPACE_1 +
                    REGEX_MONTH_1 +
                    REGEX_SPACE_1 +
                    REGEX_DAY_1 +
                    REGEX_SPACE_1 +
                    REGEX_YEAR_1 +
                    REGEX_SPACE_1 +
                    REGEX_FILENAME_1,
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);

                var match2 = ftpLineRegex2.Match(line);
                if (match2.Success)
                {
                    size = match2.Groups["FileSize"].ToString();
                    month = match2.Groups["Month"].ToString();
                    day = match2.Groups["Day"].ToString();
                    name = match2.Groups["fileName"].ToString();
                    year = match2.Groups["Year"].ToString();
                    complete = true;
                    try
                    {
                        int monthNumber = DateTime.ParseExact(month, "MMM", CultureInfo.InvariantCulture).Month;
                        // The DateTime and its ToString output follow the current culture, so
                        // stored dates differ in text form between machines.
                        creationDate = new DateTime(Convert.ToInt32(year), monthNumber, Convert.ToInt32(day)).ToString();
                    }
                    catch
                    {
                        // Invalid year/day combinations keep the raw text, for example
                        // "Feb-29-2023".
                        creationDate = string.Format("{0}-{1}-{2}", month, day, year);
                    }
                }
            }

            // Size holds only digits from the pattern, but a value beyond the range of long makes
            // Convert.ToInt64 throw here.
            if (complete) { return new CustomerFtpFile() { Name = name, CreationDate = creationDate, ModificationDate = creationDate, Size = Convert.ToInt64(size) }; }
            return null;
        }

        /// <summary>
        /// Creates an CustomerFtpFile instance from an lines extracted from an FTP LIST command.
        /// </summary>
        /// <param name="lines">Lines as returned by FTP LIST command.</param>
        /// <returns>An array of CustomerFtpFile instances.</returns>
        public static CustomerFtpFile[] FromFtpLines(string[] lines)
        {
            // Lines that FromFtpLine rejects are left out, so the result can be shorter than the
            // input and keeps input order.
            var files = new List<CustomerFtpFile>();
            for (int i = 0; i < lines.Length; i++)
            {
                var file = FromFtpLine(lines[i]);
                if (file != null)
                {
                    files.Add(file);
                }
            }
            return files.ToArray();
        }

        private static CustomerFtpFile FromHttpLine(string line)
        {
            // Tab-separated fields are name, size and a yyyyMMddHHmmss timestamp, in that order;
            // missing fields become empty strings.
            string[] tokens =
                   line.Split(new[] { '\t' });
            string name = (tokens.Length == 0) ? "" : tokens[0];
            string permissions = (tokens.Length > 1) ? tokens[1] : "";
            string dateString = (tokens.Length > 2) ? tokens[2] : "";
            DateTime date;

            // Any timestamp not exactly 14 characters gives DateTime.MinValue; one of 14
            // characters that does not parse makes ParseExact throw.
            if (dateString.Length == 14)
            {
                var provider = CultureInfo.InvariantCulture;
                date = DateTime.ParseExact(dateString, "yyyyMMddHHmmss", provider);
            }
            else
                date = DateTime.MinValue;

            CustomerFtpFile file = new CustomerFtpFile();
            file.Name = name;
            file.CreationDate = date.ToString();
            file.ModificationDate = date.ToString();
            // A size field that is not a number yields 0 instead of failing the line.
            try { file.Size = Convert.ToInt64(permissions); } catch { file.Size = 0; }

            // A record is always returned here, even for an empty line, so the null check in
            // FromHttpLines never drops anything.
            return file;
        }

        /// <summary>
        /// Creates a list of CustomerFtpFiles from lines extracted by an HTTP LIST command.
        /// </summary>
        /// <param name="lines">Lines extracted by an HTTP LIST command.</param>
        /// <returns>CustomerFtpFiles extracted from the HTTP LIST command results.</returns>
        public static CustomerFtpFile[] FromHttpLines(string[] lines)
        {
            var files = new List<CustomerFtpFile>();
            for (int i = 0; i < lines.Length; i++)
            {
                var file = FromHttpLine(lines[i]);
                if (file != null)
                { files.Add(file); }
            }
            return files.ToArray();
        }
    }
}
