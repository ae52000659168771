/*
 * Represents one row from a comma-separated workstation log, holding 17 text values plus the
 * workstation, source file, row position and a timestamp, and moves such rows between files and
 * the PYTHON database table. GetRawForFiles keeps the files whose name-encoded day is on or after
 * a cutoff. It then has GetRawFromFile parse each one, inferring timestamps for rows whose first
 * field is not a date and dropping rows at or before the cutoff. GetRawFromDataBase reads the
 * table back, CheckDataBase adds the 17 data columns, and InsertRaw writes one row through a
 * parameterised INSERT. Every row goes through the private constructor, so the same validation
 * applies whichever source built it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin;
using Jalvavel.Interfaces.Feedback.Python.Import;

namespace Jalvavel.Interfaces.Feedback.Python.File
{
    /// <summary>
    /// All state is set once in the constructor and exposed only through getters and the indexer.
    /// </summary>
    public class PythonRaw
    {
        /// <summary>
        /// Number of values per row; the constructor rejects arrays of any other length, and the
        /// database methods build column names PYT_DATA_01 to PYT_DATA_17 from it.
        /// </summary>
        public const Int32 ColumnCount = 17;
        
        public const String TableName = "PYTHON";

        public const String FileNameColumnName = "PYT_FILE";
        public const String RowIndexColumnName = "PYT_INDEX";
        public const String TimeStampColumnName = "PYT_TIMESTAMP";
        public const String WorkstationColumnName = "PYT_WS";
        public const String PrefixeColumnName = "PYT_DATA_";

        private String _workstationName;
        private String _fileName;
        private Int32 _rowFileIndex;
        private DateTime _timeStamp;
        private String[] _valueArray;

        public String WorkstationName
        {
            get { return _workstationName; }
        }

        public String FileName
        {
            get { return _fileName; }
        }

        public Int32 RowFileIndex
        {
            get { return _rowFileIndex; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
        }

        /// <summary>
        /// Valid indexes run from 0 to 16; any other index throws IndexOutOfRangeException. For
        /// file rows, value 0 is the field GetRawFromFile tries to parse as a timestamp.
        /// </summary>
        public String this[Int32 columnIndex]
        {
            get { return _valueArray[columnIndex]; }
        }
    	/// <summary>
    	/// An empty workstation or file name is rejected with ArgumentNullException, just as a null
    	/// one is. The array reference is stored as given, which is why both loaders allocate a
    	/// fresh array for each row. The timestamp is not checked.
    	/// </summary>
    	private PythonRaw(String workstationName, String fileName, Int32 rowFileIndex, DateTime timeStamp, String[] valueArray)
        {
            if (String.IsNullOrEmpty(workstationName))
            {
                throw new ArgumentNullException("workstationName");
            }

            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (valueArray == null)
            {
                throw new ArgumentNullException("valueArray");
            }

            if (valueArray.Length != ColumnCount)
            {
                throw new ArgumentException("valueArray");
            }

            if (rowFileIndex < 0)
            {
                throw new ArgumentOutOfRangeException("rowFileIndex");
            }

            _workstationName = workstationName;
            _fileName = fileName;
            _rowFileIndex = rowFileIndex;
            _timeStamp = timeStamp;
            _valueArray = valueArray;
        }
        /// <summary>
        /// Compares each name-encoded day, whose time is midnight, with the cutoff's date only, so
        /// a cutoff of 14:30 still keeps that day's file. Finer filtering is left to
        /// GetRawFromFile. A name that GetDateFromFileName cannot parse throws and aborts the whole
        /// call.
        /// </summary>
        public static String[] GetFilePath(String[] filePaths, DateTime dt)
        {
            List<String> filePathList = new List<string>();

            foreach (String filePath in filePaths)
            {
                if (GetDateFromFileName(filePath) >= dt.Date)
                {
                    filePathList.Add(filePath);
                }
            }

            return filePathList.ToArray();
        }
        /// <summary>
        /// Passing dt to both steps yields rows with a timestamp strictly after dt: the file step
        /// keeps whole days from dt's date, and the row step drops rows at or before dt. Files
        /// yielding no rows are skipped, and results keep file order, then row order.
        /// </summary>
        public static PythonRaw[] GetRawForFiles(String workstationName, String[] filePaths, DateTime dt)
        {
            String[] filePathArray = GetFilePath(filePaths, dt);
            List<PythonRaw> rawList = new List<PythonRaw>();

            foreach (String filePath in filePathArray)
            {
                PythonRaw[] rawArray = GetRawFromFile(workstationName, filePath, dt);

                if (rawArray != null && rawArray.Length > 0)
                {
                    rawList.AddRange(rawArray);
                }
            }

            return rawList.ToArray();
        }
        /// <summary>
        /// Strips at most one double quote from each end; inner quotes stay. For example "abc" in
        /// quotes gives abc, and a lone quote becomes an empty string because the trailing check
        /// then sees no characters. Null is returned unchanged.
        /// </summary>
        public static String RemoveQuote(String value)
        {
            if (value != null)
            {
                if (value.StartsWith("\""))
                {
                    value = value.Remove(0, 1);
                }

                if (value.EndsWith("\""))
                {
                    value = value.Remove(value.Length - 1, 1);
                }
            }

            return value;
        }
        public static DateTime? GetDateFromData(String value)
        {
            DateTime dateTime;

            // "HH" is the 24-hour hour, so an afternoon time such as 14:00 matches the first
            // format. A value matching neither format yields null. The row then falls back to the
            // inferred timestamp.
            if (DateTime.TryParseExact(value, new String[] { "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy hh:mm:ss a" }, CultureInfo.CreateSpecificCulture("fr-FR"), DateTimeStyles.None, out dateTime))
            {
                return dateTime;
            }

            return null;
        }
        /// <summary>
        /// Reads the first six characters of the bare file name as a two-digit year, month and day,
        /// adding 2000 to the year, so a successful result is midnight of a day in 2000 to 2099. A
        /// shorter name throws ArgumentOutOfRangeException, non-digits throw FormatException, and
        /// an impossible month or day throws from the DateTime constructor.
        /// </summary>
        public static DateTime GetDateFromFileName(String fileName)
        {
            String strDT = Path.GetFileName(fileName);
            Int32 year = Int32.Parse(strDT.Substring(0, 2));
            Int32 month = Int32.Parse(strDT.Substring(2, 2));
            Int32 day = Int32.Parse(strDT.Substring(4, 2));

            return new DateTime(2000 + year, month, day);
        }
        /// <summary>
        /// Reads a temporary copy of the file, which the finally block deletes even when reading or
        /// parsing throws. When a filter is given, rows whose timestamp is at or before it are
        /// excluded.
        /// </summary>
        public static PythonRaw[] GetRawFromFile(String workstationName, String fileName, DateTime? dtFilter = null) 
        {
            DateTime dtFile = GetDateFromFileName(fileName);
            String path = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.Copy(fileName, path, true);
            
                List<PythonRaw> rawList = new List<PythonRaw>();

                using (SpWorkBook spWorkBook = new SpWorkBook())
                {
                    spWorkBook.CSVSeparator = ',';

                    List<List<String>> rowList = spWorkBook.readCSVFile((String)path, null);

                    if (rowList.Count > 0)
                    {
                        String[] valueArray = null;
                        DateTime? dt = null;

                        for (Int32 index = 0; index < rowList.Count; index++)
                        {
                            // Each row gets its own array because the constructor keeps the
                            // reference. Only the first 17 fields are read: extra fields are
                            // ignored, and a row with fewer fields throws, failing the whole file.
                            valueArray = new String[17];

                            for (Int32 index2 = 0; index2 < valueArray.Length; index2++)
                            {
                                valueArray[index2] = RemoveQuote(rowList[index][index2].Trim());
                            }

                            // A parsed first field resets dt. Otherwise dt advances one second
                            // from the previous row, or from the file's midnight when no earlier
                            // row had a time. Example: unparsed rows 0 and 1 get 00:00:01 and
                            // 00:00:02, row 2 parsing as 08:15:00 keeps that time, and unparsed
                            // row 3 gets 08:15:01.
                            DateTime? dtTemp = GetDateFromData(valueArray[0]);

                            if (dtTemp != null)
                            {
                                dt = dtTemp.Value;
                            }
                            else
                            {
                                if (dt == null)
                                {
                                    dt = dtFile;
                                }

                                TimeSpan ts = TimeSpan.FromSeconds(1);

                                dt = dt + ts;
                            }

                            // The filter runs after dt is updated, so skipped rows still advance
                            // the inferred clock. Kept rows keep their CSV row index, which leaves
                            // gaps in RowFileIndex.
                            if (dtFilter != null)
                            {
                                if (dt.Value <= dtFilter.Value)
                                {
                                    continue;
                                }
                            }

                            rawList.Add(new PythonRaw(workstationName, fileName, index, dt.Value, valueArray));
                        }
                    }
                }

                return rawList.ToArray();
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }
        /// <summary>
        /// Reads every row of the PYTHON table and rebuilds each one through the constructor. An
        /// empty PYT_WS or PYT_FILE, including a database null whose ToString is empty, therefore
        /// throws and ends the read.
        /// </summary>
        public static PythonRaw[] GetRawFromDataBase(CustomConnection customConnection, DateTime dt)
        {
            if (customConnection == null)
            {
                throw new ArgumentNullException("customConnection");
            }

            List<PythonRaw> rawList = new List<PythonRaw>();

            String sql = @"SELECT * FROM PYTHON";

            DbDataReader dataReader = null;

            try
            {
                dataReader = customConnection.GetReader(sql);

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        String pyt_file = dataReader["PYT_FILE"].ToString();
                        String pyt_ws = dataReader["PYT_WS"].ToString();
                        Int32 pyt_index = dataReader["PYT_INDEX"].ToInt32(0);
                        DateTime pyt_timestamp = dataReader["PYT_TIMESTAMP"].ToDateTime(true);
                        String[] valueArray = new String[ColumnCount];

                        for (Int32 index = 0; index < ColumnCount; index++)
                        {
                            // Index 0 reads PYT_DATA_01 and index 16 reads PYT_DATA_17, since
                            // {1:00} pads to two digits; these are the same names CheckDataBase
                            // adds and InsertRaw writes.
                            valueArray[index] = dataReader[string.Format("{0}{1:00}", "PYT_DATA_", index + 1)].ToString();
                        }

                        rawList.Add(new PythonRaw(pyt_ws, pyt_file, pyt_index, pyt_timestamp, valueArray));
                    }
                }

                return rawList.ToArray();
            }
            finally
            {
                // Closing in finally releases the reader whether the loop completes or the
                // constructor throws partway.
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends a single ALTER TABLE statement with 17 ADD clauses, PYT_DATA_01 to PYT_DATA_17,
        /// each as character varying, joined by a comma and a newline.
        /// </summary>
        public static void CheckDataBase(CustomConnection customConnection)
        {
            if (customConnection == null)
            {
                throw new ArgumentNullException("customConnection");
            }

            List<String> alterList = new List<string>();

            for (Int32 index = 1; index <= ColumnCount; index++)
            {
                alterList.Add(string.Format("ADD {0}{1:00} character varying", "PYT_DATA_", index));
            }

            String sql = @"ALTER TABLE PYTHON " + String.Join(@",
", alterList) + @";";

            customConnection.ExecDbCommandNonQuery(sql, false);
        }
        /// <summary>
        /// Builds 21 named values in a fixed order: file, index, the 17 data values, workstation
        /// and timestamp. The keys are bare column names, and the private overload derives both the
        /// column list and the parameter names from them.
        /// </summary>
        public static Int32 InsertRaw(CustomConnection customConnection, PythonRaw raw)
        {
            Dictionary<String, Object> parameterList = new Dictionary<string, object>();

            parameterList.Add("PYT_FILE", raw.FileName);
            parameterList.Add("PYT_INDEX", raw.RowFileIndex);
            for (Int32 valueIndex = 1; valueIndex <= ColumnCount; valueIndex++)
            {
                parameterList.Add(String.Format("{0}{1:00}", "PYT_DATA_", valueIndex), raw[valueIndex - 1]);
            }
            parameterList.Add("PYT_WS", raw.WorkstationName);
            parameterList.Add("PYT_TIMESTAMP", raw.TimeStamp);

            return InsertRaw(customConnection, parameterList);
        }
        private static Int32 InsertRaw(CustomConnection customConnection, Dictionary<String, Object> parameterList)
        {
            String sql = null;
            DbCommand command = null;
            String[] parameterNameArray = parameterList.Keys.ToArray();
            // The column list and the parameter list come from the same key array, so the Nth
            // column always pairs with the Nth @ parameter, for example PYTHON(PYT_FILE ,PYT_INDEX
            // ,...) VALUES(@PYT_FILE ,@PYT_INDEX ,...).
            sql = @"INSERT INTO PYTHON(" + String.Join(" ,", parameterNameArray) + @") VALUES(@" + String.Join(" ,@", parameterNameArray) + @")";

            command = customConnection.GetCommand(sql);
            using (command)
            {
                foreach (KeyValuePair<String, Object> parameter in parameterList)
                {
                    String parameterName = "@" + parameter.Key;
                    // Each parameter is typed from its runtime value, with String, Int32 and
                    // DateTime supported. A null value matches no branch, because null is not
                    // String, and throws InvalidOperationException before the command runs.
                    if (parameter.Value is String)
                    {
                        customConnection.AddStringParameter(command, parameterName, (String)parameter.Value);
                    }
                    else if (parameter.Value is Int32)
                    {
                        customConnection.AddIntParameter(command, parameterName, (Int32)parameter.Value);
                    }
                    else if (parameter.Value is DateTime)
                    {
                        customConnection.AddDateTimeParameter(command, parameterName, (DateTime)parameter.Value);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }

                // Returns the number of rows affected, which for this single-row INSERT is the
                // number of rows added.
                return command.ExecuteNonQuery();
            }
        }
    }
}
