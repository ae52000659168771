/*
 * Collects export log rows in memory and writes them to a text file in one pass when Flush is
 * called. AddRow and GetRow treat the pair of Id and Type as a row's key. Flush first rewrites the
 * file with a header that holds row counts and column titles. It then appends each row's text in
 * insertion order and ends with footer tallies of valid rows, the finish time and the elapsed time
 * from the application timer. Reset empties an existing file without touching the in-memory rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using TSMU = QuavoRio.Api.Utilities;

namespace QuavoRio.ExportCAM3D
{
    public partial class ExportLogFile
    {
        #region Fields
        private string filePath;
        private List<ExportLogRow> rows;
        #endregion Fields

        #region Properties

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
        }

        public List<ExportLogRow> Rows
        {
            get
            {
                return this.rows;
            }
        }
        #endregion Properties

        #region Constructors
        public ExportLogFile(string filePath)
        {
            this.filePath = filePath;
            this.rows = new List<ExportLogRow>();
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Ignores a row whose Id and Type match one already held, keeping the first; the search is
        /// linear. Rows that keep the base Id of -1 therefore collapse to one per type.
        /// </summary>
        public void AddRow(ExportLogRow newRow)
        {
            if (this.rows == null)
                this.rows = new List<ExportLogRow>();
            foreach (ExportLogRow row in this.rows)
            {
                if (row.Id == newRow.Id && row.Type == newRow.Type)
                    return;
            }
            this.rows.Add(newRow);
        }

        /// <summary>
        /// Opening with append set to false truncates the file to zero length; a missing file is
        /// left missing rather than created.
        /// </summary>
        public void Reset()
        {
            TextWriter sw;

            if (File.Exists(this.filePath))
            {
                sw = new StreamWriter(this.filePath, false);
                sw.Close();
            }
        }

        /// <summary>
        /// The header counts are taken from the rows as they stand at this call. Create overwrites
        /// any earlier contents, so the existence check normally passes. The footer is written even
        /// when there are no rows.
        /// </summary>
        internal void Flush(ExportCAM3DApplication application, string startTime)
        {
            this.Create(startTime);
            if (File.Exists(this.filePath))
            {
                if (this.rows != null && this.rows.Count > 0)
                {
                    foreach (ExportLogRow row in this.rows)
                        this.WriteRow(row);
                }
                this.End(application);
            }
        }

        /// <summary>
        /// Returns the first row with the given type and id, or null if none matches or the list is
        /// null.
        /// </summary>
        public ExportLogRow GetRow(ExportLogRowType type, int id)
        {
            ExportLogRow row = null;

            if (this.rows != null)
            {
                foreach (ExportLogRow r in this.rows)
                {
                    if (r.Id == id && r.Type == type)
                    {
                        row = r;
                        break;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// Opens with append set to false, so every flush starts the file from scratch. WriteRow
        /// and End then append to it.
        /// </summary>
        private void Create(String startTime)
        {
            #region Fields
            TextWriter sw = new StreamWriter(this.filePath, false);

            String line = String.Empty;
            // Each title is left-padded to a fixed width so columns right-align. PadLeft never
            // truncates, so a longer translated title widens its column.
            String firstCol = TSMU.Messages.GetString(47590).PadLeft(10, ' ');
            String secondCol = TSMU.Messages.GetString(34458).PadLeft(10, ' ');
            String thirdCol = TSMU.Messages.GetString(34468).PadLeft(20, ' ');
            String nameCol = TSMU.Messages.GetString(47509).PadLeft(12, ' ');
            String referenceCol = TSMU.Messages.GetString(47513).PadLeft(36, ' ');
            String idCol = TSMU.Messages.GetString(47439).PadLeft(20, ' ');
            String typeCol = TSMU.Messages.GetString(47469).PadLeft(12, ' ');
            String cutCol = TSMU.Messages.GetString(34433).PadLeft(36, ' ');
            String activityMissionNumberCol = TSMU.Messages.GetString(34455).PadLeft(20, ' ');
            String tenthCol = TSMU.Messages.GetString(34475).PadLeft(15, ' ');
            String eleventhCol = TSMU.Messages.GetString(34495).PadLeft(17, ' ');
            String nativeCol = TSMU.Messages.GetString(47531).PadLeft(25, ' ');
            String assemblyMarkCol = TSMU.Messages.GetString(47549).PadLeft(100, ' ');
            String separator = TSMU.Messages.GetString(47556);
            #endregion Fields

            sw.WriteLine(TSMU.Messages.GetString(47565) + startTime + TSMU.Messages.GetString(47568));
            sw.WriteLine();

            // Assembly count, then part count. Both are counted by row type, whatever the
            // validity.
            sw.WriteLine(TSMU.Messages.GetString(34395) + this.GetNbAssemblyRows());

            sw.WriteLine(TSMU.Messages.GetString(47477) + this.GetNbPartRows());

            sw.WriteLine();

            // The column titles are joined by the separator text and wrapped between two further
            // message strings.
            line = line + TSMU.Messages.GetString(47559) + firstCol + separator + secondCol + separator + thirdCol + separator +
                   nameCol + separator + referenceCol + separator + idCol + separator + typeCol + separator +
                   cutCol + separator + activityMissionNumberCol + separator + tenthCol + separator + eleventhCol + separator +
                   nativeCol + separator + assemblyMarkCol + TSMU.Messages.GetString(47552);
            sw.WriteLine(line);

            sw.WriteLine();
            sw.Flush();
            sw.Close();
            sw = null;
        }

        /// <summary>
        /// Reopens the file in append mode for each row and writes the row's ToString text. Rows
        /// that do not override ToString print their type name.
        /// </summary>
        private void WriteRow(ExportLogRow row)
        {
            StreamWriter sw = new StreamWriter(this.filePath, true);
            sw.WriteLine(row.ToString());
            sw.Close();
        }

        private void End(ExportCAM3DApplication application)
        {
            String time;
            DateTime date;

            StreamWriter sw = new StreamWriter(this.filePath, true);
            sw.WriteLine();
            // For assemblies and then parts, writes the number of valid rows followed by the total
            // number of rows of that type.
            sw.WriteLine(TSMU.Messages.GetString(34596) + this.GetNbValidAssemblyRows() + TSMU.Messages.GetString(34624) + this.GetNbAssemblyRows());
            sw.WriteLine(TSMU.Messages.GetString(34636) + this.GetNbValidPartRows() + TSMU.Messages.GetString(34624) + this.GetNbPartRows());
            sw.WriteLine();
            date = DateTime.Now;
            // The finish time is the wall-clock time at this call, formatted with a format string
            // taken from the messages.
            time = date.ToString(TSMU.Messages.GetString(34552));
            sw.WriteLine(TSMU.Messages.GetString(34580) + time + TSMU.Messages.GetString(34585));
            // Hours, Minutes, Seconds and Milliseconds are TimeSpan components, so hours run only
            // 0–23 and any whole days of elapsed time are not shown.
            sw.WriteLine(TSMU.Messages.GetString(34518) +
                         Traduction.TradWord(TSMU.Messages.GetString(34514)) +
                         TSMU.Messages.GetString(34543) +
                         application.Timer.Elapsed.Hours.ToString(TSMU.Messages.GetString(34539)) + TSMU.Messages.GetString(34536) +
                         application.Timer.Elapsed.Minutes.ToString(TSMU.Messages.GetString(34539)) +
                         TSMU.Messages.GetString(34549) +
                         application.Timer.Elapsed.Seconds.ToString(TSMU.Messages.GetString(34539)) +
                         TSMU.Messages.GetString(34546) +
                         application.Timer.Elapsed.Milliseconds.ToString(TSMU.Messages.GetString(34559)) +
                         TSMU.Messages.GetString(34555));
            sw.WriteLine();
            sw.WriteLine();
            sw.Flush();
            sw.Close();
            sw = null;
        }
        #endregion Methods

        #region Tools
        private int GetNbRows()
        {
            if (this.rows != null)
                return this.rows.Count;
            return 0;
        }

        /// <summary>
        /// Each counter returns 0 when the list is null and otherwise scans the whole list.
        /// </summary>
        private int GetNbAssemblyRows()
        {
            if (this.rows != null)
            {
                int count = 0;
                foreach (ExportLogRow row in this.rows)
                {
                    if (row.Type == ExportLogRowType.Assembly)
                        ++count;
                }
                return count;
            }
            return 0;
        }

        private int GetNbValidAssemblyRows()
        {
            if (this.rows != null)
            {
                int count = 0;
                foreach (ExportLogRow row in this.rows)
                {
                    if (row.Type == ExportLogRowType.Assembly && row.IsValid)
                        ++count;
                }
                return count;
            }
            return 0;
        }

        private int GetNbPartRows()
        {
            if (this.rows != null)
            {
                int count = 0;
                foreach (ExportLogRow row in this.rows)
                {
                    if (row.Type == ExportLogRowType.Part)
                        ++count;
                }
                return count;
            }
            return 0;
        }

        private int GetNbValidPartRows()
        {
            if (this.rows != null)
            {
                int count = 0;
                foreach (ExportLogRow row in this.rows)
                {
                    if (row.Type == ExportLogRowType.Part && row.IsValid)
                        ++count;
                }
                return count;
            }
            return 0;
        }
        #endregion Tools
    }
}
