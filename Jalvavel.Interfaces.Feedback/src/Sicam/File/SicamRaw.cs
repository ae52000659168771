/*
 * Holds one record of workstation data: a batch index, a workstation name, optional start and end
 * timestamps and exactly nine text fields. Records are created by the private constructor, which
 * GetRawFromDataBase calls once for each row a query returns; InsertRaws goes the other way,
 * turning an array of records into a DataTable and passing it to the connection's bulk save.
 * CheckDataBase sends a command built from nine numbered column fragments. GetDateFromData and
 * GetTimeFromData turn text into nullable values, returning null instead of throwing on bad input,
 * and share one lazily created culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using ValvoNia.Base.Extensions;
using Jalvavel.Interfaces.Feedback.Sicam.Import;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
    public partial class SicamRaw
    {
        #region Constantes
        /// <summary>
        /// Number of data fields per record; the constructor rejects any fields array of another
        /// length, and InsertRaws creates this many numbered data columns, from 1 to ColumnCount.
        /// </summary>
        public const Int32 ColumnCount = 9;
        #endregion

        #region Database const
        public const String TableName = "SICAM";
        /// <summary>
        /// These column constants name the first five DataTable columns in InsertRaws; the reader
        /// in GetRawFromDataBase and the SaveBulk target use strings built in place, so editing
        /// these constants does not change those.
        /// </summary>
        public const String BatchNameColumnName = "SIC_BATCH_NAME";
        public const String BatchIndexColumnName = "SIC_BATCH_INDEX";
        public const String TimeStampStartColumnName = "SIC_TIMESTAMP_START";
        public const String TimeStampEndColumnName = "SIC_TIMESTAMP_END";
        public const String WorkstationColumnName = "SIC_WS";
        public const String PrefixeColumnName = "SIC_DATA_";
        #endregion

        #region Members
        Int32 batchIndex;
        String workstation;
        DateTime? timeStampStart;
        DateTime? timeStampEnd;
        /// <summary>
        /// Its length is always ColumnCount, enforced by the constructor; the indexer reads it by
        /// zero-based position.
        /// </summary>
        String[] fields;
        #endregion

        #region Properties
        public Int32 BatchIndex { get { return batchIndex; } }
        public String WorkstationName { get { return workstation; } }
        public DateTime? TimeStampStart { get { return timeStampStart; } }
        public DateTime? TimeStampEnd { get { return timeStampEnd; } }
        /// <summary>
        /// Zero-based: valid indexes run from 0 to ColumnCount - 1, and any other index throws
        /// IndexOutOfRangeException from the array access. InsertRaws maps its 1-based data column
        /// i to this[i - 1].
        /// </summary>
        public String this[Int32 columnIndex] { get { return fields[columnIndex]; } }
        #endregion

        #region Constructor
        /// <summary>
        /// A null or empty workstation and a null fields array each throw ArgumentNullException,
        /// and a fields array of the wrong length throws ArgumentException. The array is kept by
        /// reference, not copied, so later changes made through the caller's reference show through
        /// the indexer.
        /// </summary>
        private SicamRaw(Int32 batchIndex, String workstation, DateTime? timeStampStart, DateTime? timeStampEnd, String[] fields)
        {
            this.batchIndex = batchIndex;
            if (String.IsNullOrEmpty(workstation)) throw new ArgumentNullException(new System.Text.StringBuilder(8).Append((char)17302).Append((char)21326).ToString());
            if (fields == null) throw new ArgumentNullException(new System.Text.StringBuilder(6).Append((char)17289).Append((char)20835).ToString());
            if (fields.Length != ColumnCount) throw new ArgumentException(new System.Text.StringBuilder(6).Append((char)17289).Append((char)20835).ToString());
            this.workstation = workstation;
            this.timeStampStart = timeStampStart;
            this.timeStampEnd = timeStampEnd;
            this.fields = fields;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the two timestamps are checked: if either is null the record is invalid, whatever
        /// the fields hold.
        /// </summary>
        public Boolean IsValid()
        {
            if (this.TimeStampStart.HasValue &&
                this.TimeStampEnd.HasValue) return true;
            else return false;
        }
        #endregion
        #region Static methods
        /// <summary>
        /// Shared by both parse helpers and created on first use; whichever helper runs first
        /// chooses the culture, and later calls from either helper keep that one.
        /// </summary>
        private static CultureInfo currentCulture = null;

        /// <summary>
        /// TryParseExact accepts only text that matches the fixed format built in place; any other
        /// text gives null rather than an exception, and a null argument is replaced with an empty
        /// string first, so it also gives null.
        /// </summary>
        public static DateTime? GetDateFromData(String dateField)
        {
            if (currentCulture == null) currentCulture = CultureInfo.CreateSpecificCulture(new System.Text.StringBuilder(0).ToString());

            if (DateTime.TryParseExact((dateField == null ? "" : dateField), new System.Text.StringBuilder(8).Append((char)37181).Append((char)37173).Append((char)14281).Append((char)15189).Append((char)11587).ToString(), currentCulture, DateTimeStyles.None, out DateTime dt))
            {
                return dt;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// TimeSpan.TryParse returns any text it accepts, for example "08:30" as 8 hours 30
        /// minutes; anything else, including null or empty input, gives null.
        /// </summary>
        public static TimeSpan? GetTimeFromData(String timeField)
        {
            if (currentCulture == null) currentCulture = CultureInfo.CreateSpecificCulture(new System.Text.StringBuilder(1).Append((char)26536).ToString());

            if (TimeSpan.TryParse((timeField == null ? "" : timeField), out TimeSpan ts))
            {
                return ts;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs a query built in place through the connection, turns every returned row into a
        /// SicamRaw and returns them as an array, which is empty when the query has no rows. A row
        /// whose workstation reads as empty makes the constructor throw, which aborts the whole
        /// read.
        /// </summary>
        public static SicamRaw[] GetRawFromDataBase(CustomConnection customConnection, DateTime dt)
        {
            DateTime? timeStampStart;
            DateTime? timeStampEnd;
            String workstation;
            String[] fields;
            Int32 batchIndex;

            if (customConnection == null) throw new ArgumentNullException(new System.Text.StringBuilder(5).Append((char)17302).Append((char)24299).ToString());

            List<SicamRaw> sicamRaws = new List<SicamRaw>();
            String script = new System.Text.StringBuilder(18).Append((char)37901).Append((char)37888).Append((char)20817).Append((char)21143).Append((char)17303).Append((char)20807).Append((char)23407).Append((char)32767).Append((char)31720).Append((char)41497).Append((char)30977).Append((char)0).Append((char)17289).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15476).Append((char)11987).Append((char)17339).Append((char)24412).Append((char)27301).Append((char)32530).Append((char)18351).Append((char)20817).ToString();

            System.Data.Common.DbDataReader reader = null;
            try
            {
                List<String> columnName = new List<String>();

                // If GetReader throws, reader is still null and the finally block skips it.
                reader = customConnection.GetReader(script);

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each value is looked up by a column name built in place and converted
                        // through extension methods from ValvoNia.Base.Extensions.
                        batchIndex = (Int32)reader[new System.Text.StringBuilder(16).Append((char)39333).Append((char)35531).Append((char)36029).Append((char)36209).Append((char)17303).Append((char)20807).Append((char)23407).Append((char)32767).Append((char)31720).Append((char)41497).Append((char)30977).ToString()].ToInt32(0);

                        timeStampStart = (reader[new System.Text.StringBuilder(20).Append((char)37180).Append((char)35531).Append((char)36029).Append((char)36209).Append((char)17300).Append((char)20793).Append((char)27255).Append((char)32275).Append((char)17347).Append((char)24421).Append((char)23491).Append((char)32530).ToString()]).ToDateTime(true);

                        timeStampEnd = (reader[new System.Text.StringBuilder(18).Append((char)37180).Append((char)35531).Append((char)36029).Append((char)36209).Append((char)17300).Append((char)20793).Append((char)27255).Append((char)32275).Append((char)17344).Append((char)24429).Append((char)27484).ToString()]).ToDateTime(true);
                        
                        workstation = (reader[new System.Text.StringBuilder(8).Append((char)37182).Append((char)35531).Append((char)36029).Append((char)36209).Append((char)17302).Append((char)21326).ToString()]).ToString();
                        // This literal 9 must stay equal to ColumnCount, or the constructor
                        // rejects the array with ArgumentException.
                        fields = new String[9];

                        for (int i = 0; i < 9; i++)
                        {
                            // Column names are formatted with i + 1, so array slot 0 holds column
                            // 1 and slot 8 holds column 9.
                            fields[i] = (reader[String.Format(new System.Text.StringBuilder(4).Append((char)39907).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15472).Append((char)11587).ToString(),new System.Text.StringBuilder(11).Append((char)24125).Append((char)32530).Append((char)20835).Append((char)23487).Append((char)32276).ToString(),(i + 1))].ToString());
                        }
                        // A null workstation becomes an empty string, which the constructor still
                        // rejects.
                        SicamRaw sr = new SicamRaw(batchIndex, (workstation == null ? "" : workstation), timeStampStart, timeStampEnd, fields);
                        sicamRaws.Add(sr);
                    }
                }
                return sicamRaws.ToArray();
            }
            finally
            {
                // Close then Dispose runs whether the loop finished or threw, so the reader is
                // released before the result or the exception leaves the method.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds one fragment for each data column, numbered 1 to 9, joins them with a fixed
        /// separator between a built prefix and suffix, and runs the result as a non-query; nothing
        /// is read back.
        /// </summary>
        public static void CheckDataBase(CustomConnection customConnection)
        {
            if (customConnection == null) throw new ArgumentNullException(new System.Text.StringBuilder(17).Append((char)37272).Append((char)24393).Append((char)23407).Append((char)32767).Append((char)31720).Append((char)41497).Append((char)30977).Append((char)17258).Append((char)23167).Append((char)36029).Append((char)0).ToString());

            List<String> commandList = new List<String>();
            for (int i = 1; i <= 9; i++)
            {
                commandList.Add(String.Format(new System.Text.StringBuilder(7).Append((char)39907).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15472).Append((char)11587).ToString(), new System.Text.StringBuilder(17).Append((char)24125).Append((char)37860).Append((char)20046).Append((char)28866).Append((char)32275).Append((char)17274).Append((char)23167).Append((char)36029).ToString(), i));
            }

            var command = new System.Text.StringBuilder(7).Append((char)37800).Append((char)36210).Append((char)32530).Append((char)18034).Append((char)29510).Append((char)24607).Append((char)19167).Append((char)20807).Append((char)23407).Append((char)32767).Append((char)31720).Append((char)41497).Append((char)30977).ToString() + String.Join(new System.Text.StringBuilder(1).Append((char)44).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)2).Append((char)2).Append((char)2).Append((char)1).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)2).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)1).Append((char)3).Append((char)2).Append((char)0).Append((char)1).Append((char)0).Append((char)2).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)2).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)0).Append((char)0).Append((char)4).Append((char)2).Append((char)4).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).ToString(), commandList) + new System.Text.StringBuilder(5).Append((char)17401).Append((char)28283).Append((char)24415).Append((char)17357).Append((char)11580).ToString();
            customConnection.ExecDbCommandNonQuery(command, false);
        }

        /// <summary>
        /// Converts the records into a DataTable with five fixed columns followed by ColumnCount
        /// data columns, then hands the whole table to SaveBulk in one call, with batchName written
        /// unchanged into every row. A null raws array throws NullReferenceException at
        /// raws.Length; an empty one still sends a table with no rows.
        /// </summary>
        public static void InsertRaws(CustomConnection customConnection, SicamRaw[] raws, String batchName)
        {
            // Convertir en table

            DataRow dr;
            DataTable dt = null;
            if (dt == null)
            {
                dt = new DataTable();
                dt.Columns.Add(BatchNameColumnName).DataType = typeof(String);
                dt.Columns.Add(BatchIndexColumnName).DataType = typeof(Int32);
                // The timestamp columns are typed DateTime, and a missing timestamp is stored in
                // them as DBNull further down.
                dt.Columns.Add(TimeStampStartColumnName).DataType = typeof(DateTime);
                dt.Columns.Add(TimeStampEndColumnName).DataType = typeof(DateTime);
                dt.Columns.Add(WorkstationColumnName).DataType = typeof(String);
                for (int i = 1; i <= SicamRaw.ColumnCount; i++)
                {
                    // Data column names come from the same format pattern and index as the filling
                    // loop below; if the two ever differ, the row assignment throws
                    // ArgumentException for an unknown column.
                    dt.Columns.Add(String.Format(new System.Text.StringBuilder(4).Append((char)39907).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15472).Append((char)11587).ToString(), new System.Text.StringBuilder(7).Append((char)37861).Append((char)32530).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15472).ToString(), i)).DataType = typeof(String);
                }
            }
            for (int j = 0; j < raws.Length; j++)
            {
                dr = dt.NewRow();
                dr[BatchNameColumnName] = batchName;
                dr[BatchIndexColumnName] = raws[j].BatchIndex;
                // The cast to object lets the conditional return either a DateTime or
                // DBNull.Value, so a null timestamp is written as a database null.
                dr[TimeStampStartColumnName] = (raws[j].TimeStampStart.HasValue ? raws[j].TimeStampStart.Value : (Object)DBNull.Value);
                dr[TimeStampEndColumnName] = (raws[j].TimeStampEnd.HasValue ? raws[j].TimeStampEnd.Value : (Object)DBNull.Value);
                dr[WorkstationColumnName] = raws[j].WorkstationName;
                for (int i = 1; i <= SicamRaw.ColumnCount; i++)
                {
                    // Example: for i = 1 the first data column gets raws[j][0], and for i =
                    // ColumnCount it gets raws[j][8].
                    dr[String.Format(new System.Text.StringBuilder(4).Append((char)39907).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15472).Append((char)11587).ToString(), new System.Text.StringBuilder(7).Append((char)37861).Append((char)32530).Append((char)20835).Append((char)23487).Append((char)32276).Append((char)15472).ToString(), i)] = raws[j][i - 1];
                }
                dt.Rows.Add(dr);
            }
            // All rows go to the connection in a single SaveBulk call, with the target name built
            // in place.
            customConnection.SaveBulk(dt, new System.Text.StringBuilder(6).Append((char)36209).Append((char)17300).Append((char)20793).Append((char)27263).Append((char)23561).ToString());
        }
        #endregion
    }
}
