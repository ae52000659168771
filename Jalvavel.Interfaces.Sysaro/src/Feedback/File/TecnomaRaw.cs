/*
 * Turns semicolon-separated feedback files into TecnomaRaw row objects. GetRawForFiles passes the
 * path list through GetFilePath, then calls GetRawFromFile for each path and joins the rows in
 * file order. GetRawFromFile parses a temporary copy of the file and skips the first CSV row. Each
 * remaining row gets a timestamp from its date and time fields, or else the previous row's
 * timestamp plus one second, and rows with no timestamp or not later than the optional filter are
 * dropped. The private constructor checks its arguments and reads the project, part, quantity and
 * heat fields from the row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using SmartXLS;
using System.IO;

namespace Jalvavel.Interfaces.Sysaro.Feedback.File
{
    public partial class TecnomaRaw
    {
        /// <summary>
        /// Minimum length the constructor accepts for the field array.
        /// </summary>
        public const int ColumnCount = 9;

        private string workstationName;
        private string fileName;

        /// <summary>
        /// Position of the row among all CSV rows, including the skipped first row, so data rows
        /// start at 1.
        /// </summary>
        private int rowFileIndex;

        /// <summary>
        /// Left at default(DateTime) when the start text does not parse.
        /// </summary>
        private DateTime timeStampStart;
        /// <summary>
        /// Holds the timestamp GetRawFromFile computed for the row, which may be a carried-forward
        /// value.
        /// </summary>
        private DateTime timeStampEnd;

        private string[] data;

        public string WorkstationName => workstationName;
        public string FileName => fileName;

        public int RowFileIndex => rowFileIndex;

        public DateTime TimeStampStart => timeStampStart;
        public DateTime TimeStampEnd => timeStampEnd;

        /// <summary>
        /// Returns the trimmed, unquoted field. An index outside the stored array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string this[int columnIndex] => data[columnIndex];

        private string projectName;
        private string partName;
        private string operatorName;
        private int qtyToDo;
        private int qtyDone;
        private string heatNumber;

        public string ProjectName => projectName;
        public string PartName => partName;
        public string OperatorName => operatorName;
        public int QtyToDo => qtyToDo;
        public int QtyDone => qtyDone;
        public string HeatNumber => heatNumber;

        private TecnomaRaw(string workstationName, string fileName, int rowFileIndex, DateTime dt, string[] data)
        {
            // Empty strings are rejected here along with null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(workstationName)) throw new ArgumentNullException(nameof(workstationName));
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (data.Length < ColumnCount) throw new ArgumentException(nameof(data));
            if (rowFileIndex < 0) throw new ArgumentOutOfRangeException(nameof(rowFileIndex));

            this.workstationName = workstationName;
            this.fileName = fileName;
            this.rowFileIndex = rowFileIndex;

            // Fields 0 and 1 are joined with a colon and parsed with the same exact day-first
            // format that GetDateFromData uses.
            DateTime? dtStart = GetDateFromData(data[0] + ":" + data[1]);
            if (dtStart.HasValue)
            {
                this.timeStampStart = dtStart.Value;
            }

            this.data = data;
            this.timeStampEnd = dt;

            this.projectName = data[4].ToString();
            this.partName = data[6].ToString();

            this.qtyToDo = data[7].ToInt32(0);
            this.qtyDone = data[8].ToInt32(0);
            this.heatNumber = data[9].ToString();
        }

        /// <summary>
        /// Returns a new array holding every input path in the original order. A null array throws
        /// at the Length check.
        /// </summary>
        public static string[] GetFilePath(string[] filePaths, DateTime dt)
        {
            string[] files = filePaths;

            List<string> finals = new List<string>();
            for (int j = 0; j < files.Length; j++)
            {
                string f = files[j];
                finals.Add(f);
            }

            return finals.ToArray();
        }

        /// <summary>
        /// A null or empty result from a file adds nothing, while an exception from any file stops
        /// the whole call.
        /// </summary>
        public static TecnomaRaw[] GetRawForFiles(string workstationName, string[] filePaths, DateTime dt)
        {
            string[] filesValid = GetFilePath(filePaths, dt);

            List<TecnomaRaw> resultList = new List<TecnomaRaw>();

            string[] files = filesValid;
            for (int j = 0; j < files.Length; j++)
            {
                string f = files[j];
                TecnomaRaw[] raws = GetRawFromFile(workstationName, f, dt);
                if (raws != null)
                {
                    if (raws.Length != 0)
                    {
                        resultList.AddRange(raws);
                    }
                }
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// Strips at most one leading and one trailing double quote, so a quoted ABC becomes ABC. A
        /// value that is a single quote character becomes empty, because the EndsWith check runs on
        /// the already shortened string. Null is returned unchanged.
        /// </summary>
        public static string RemoveQuote(string value)
        {
            if (value != null)
            {
                if (value.StartsWith(@""""))
                {
                    value = value.Remove(0, 1);
                }
                if (value.EndsWith(@""""))
                {
                    value = value.Remove(value.Length - 1, 1);
                }
            }
            return value;
        }

        /// <summary>
        /// Only the exact day-first pattern with two-digit fields and seconds succeeds. Any other
        /// shape, such as a time without seconds, returns null.
        /// </summary>
        public static DateTime? GetDateFromData(string value)
        {
            DateTime dt;
            if (DateTime.TryParseExact(value, new string[] { "dd/MM/yyyy HH:mm:ss" }, CultureInfo.CreateSpecificCulture("fr-FR"), DateTimeStyles.None, out dt))
            {
                return dt;
            }
            return null;
        }

        public static TecnomaRaw[] GetRawFromFile(string workstationName, string fileName, DateTime? dtFilter = null)
        {
            // Parsing works on a copy in a temp file, and the finally block deletes that copy even
            // when reading or parsing throws.
            string temp = Path.GetTempFileName();
            try
            {
                System.IO.File.Copy(fileName, temp, true);
                List<TecnomaRaw> resultList = new List<TecnomaRaw>();
                using (SpWorkBook wb = new SpWorkBook())
                {
                    wb.CSVSeparator = ';';
                    List<List<string>> rowColumns = wb.readCSVFile(temp, null);
                    if (rowColumns.Count > 0)
                    {
                        DateTime? dt = null;
                        int i = 1;

                        // Loop starts at 1, so the first CSV row is treated as a header and never
                        // produces a row.
                        for (i = 1; i < rowColumns.Count; i++)
                        {
                            // Ten fields are copied per row, so CSV rows with fewer than ten
                            // columns are skipped.
                            string[] data = new string[10];
                            if (rowColumns[i] == null || rowColumns[i].Count < data.Length)
                            {
                                continue;
                            }

                            for (int j = 0; j < data.Length; j++)
                            {
                                data[j] = RemoveQuote(rowColumns[i][j].Trim());
                            }
                            // Fields 2 and 3 are joined with a space to form the row's own date
                            // and time.
                            DateTime? dtRow = GetDateFromData(data[2] + " " + data[3]);
                            if (dtRow.HasValue)
                            {
                                dt = dtRow.Value;
                            }
                            else
                            {
                                // A row whose date does not parse takes the previous timestamp
                                // plus one second. After a row at 10:00:00, two unreadable rows
                                // get 10:00:01 and 10:00:02. Rows before the first readable date
                                // have no timestamp and are skipped.
                                if (dt.HasValue)
                                {
                                    TimeSpan value = TimeSpan.FromSeconds(1);
                                    dt = (dt.HasValue ? new DateTime?(dt.GetValueOrDefault() + value) : null);
                                }
                            }
                            if (!dt.HasValue)
                            {
                                continue;
                            }
                            // Only rows strictly later than the filter are kept, so a row stamped
                            // exactly at the filter time is dropped.
                            if (dtFilter != null)
                            {
                                System.DateTime dt2 = dt.Value;
                                DateTime? dt3 = dtFilter;
                                if (!(dt3.HasValue && (dt2 > dt3.GetValueOrDefault())))
                                {
                                    continue;
                                }
                            }
                            // The original path is stored, not the temp copy, and i is the CSV row
                            // index counted from the header.
                            TecnomaRaw row = new TecnomaRaw(workstationName, fileName, i, dt.Value, data);
                            resultList.Add(row);
                        }
                    }
                }
                return resultList.ToArray();
            }
            finally
            {
                System.IO.File.Delete(temp);
            }
        }
    }
}
