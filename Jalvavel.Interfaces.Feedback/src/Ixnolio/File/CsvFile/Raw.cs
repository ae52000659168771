using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using Jalvavel.Interfaces.Feedback.Ixnolio.Import;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using static System.String;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.File.CsvFile
{
	/// <summary>
	/// Contains the values for one row.
	/// </summary>
	public class Raw
	{
		/// <summary>
		/// Gets the number of columns in the CSV file.
		/// </summary>
		public const int ColumnCount = 13;

		/// <summary>
		/// Gets the table name that stores the rows coming from the CSV files.
		/// </summary>
		public const string TableName = "IXNOLIO_CSV";

		/// <summary>
		/// Gets the name of the column containing the file name.
		/// </summary>
		public const string FileNameColumnName = "PDC_FILE";

		/// <summary>
		/// Gets the name of the column containing the row index.
		/// </summary>
		public const string RowIndexColumnName = "PDC_INDEX";

		/// <summary>
		/// Gets the name of the column containing the time stamp.
		/// </summary>
		public const string TimeStampColumnName = "PDC_TIMESTAMP";

		/// <summary>
		/// Gets the name of the column containing the Ixnolio workstation name.
		/// </summary>
		public const string WorkstationColumnName = "PDC_WS";

		/// <summary>
		/// Gets the prefix of the column used to store the value returned by the N-th column of the CSV file.
		/// </summary>
		/// <remarks>
		/// For example, we use the "PDC_DATA_05" to store the value of the 5th column of the CSV file.
		/// </remarks>
		public const string PrefixeColumnName = "PDC_DATA_";

		/// <summary>
		/// Gets the Ixnolio workstation name.
		/// </summary>
		public string WorkstationName { get; }

		/// <summary>
		/// Gets the file date.
		/// </summary>
		public FileDate FileDate { get; }

		/// <summary>
		/// Gets the file name.
		/// </summary>
		public string FileName { get; }

		/// <summary>
		/// Gets the row index in the CSV file.
		/// </summary>
		public int RowFileIndex { get; }

		/// <summary>
		/// Gets the time stamp. This is "DATE"+"HEURE" columns in the CSV file.
		/// </summary>
		public DateTime TimeStamp { get; }

		/// <summary>
		/// Gets the column value accepting index from 0 to 12 (ColumnCount-1).
		/// </summary>
		/// <param name="columnIndex">Index.</param>
		/// <returns>Column value.</returns>
		public string this[int columnIndex]
		{
			get
			{
				return this.values_[columnIndex];
			}
		}

		/// <summary>
		/// Gets the Dstv name.
		/// </summary>
		public string DstvName
		{
			get
			{
				// The Dstv name is the value at index 3, the 4th CSV column.
				return this.values_[3];
			}
		}

		#region Fields

		private string[] values_;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="workstationName">Workstation Name.</param>
		/// <param name="fileDate">File date.</param>
		/// <param name="fileName">File name.</param>
		/// <param name="rowIndex">Row index.</param>
		/// <param name="timeStamp">Time Stamp.</param>
		/// <param name="values">Row values.</param>
		private Raw(string workstationName, FileDate fileDate, string fileName, int rowIndex, DateTime timeStamp, string[] values)
		{
			//-----------------------------------------------------------------

			if (string.IsNullOrEmpty(workstationName) == true)
			{
				throw new ArgumentNullException("Ixnolio workstation name");
			}

			if (string.IsNullOrEmpty(fileName) == true)
			{
				throw new ArgumentNullException("File Name");
			}

			if (values == null)
			{
				throw new ArgumentNullException("values");
			}

			// The indexer and DstvName rely on exactly ColumnCount values being present.
			if (values.Length != ColumnCount)
			{
				throw new ArgumentException("values");
			}

			if (rowIndex < 0)
			{
				throw new ArgumentOutOfRangeException("rowIndex");
			}

			//-----------------------------------------------------------------

			this.WorkstationName = workstationName;

			if (fileDate != null)
			{
				// A copy is stored, so later changes to the caller's FileDate do not affect this
				// row. FileDate stays null for rows read back from the database.
				this.FileDate = new FileDate(fileDate);
			}

			this.FileName = fileName;

			this.RowFileIndex = rowIndex;

			this.TimeStamp = timeStamp;

			this.values_ = values;
		}

		#region Static methods

		/// <summary>
		/// Returns a list of all CSV file names sorted by file date.
		/// </summary>
		/// <param name="filePaths">File paths to operate on.</param>
		/// <param name="fileDate">File date (last imported file).</param>
		/// <returns>File paths sorted by date in the DateTime format.</returns>
		public static SortedDictionary<FileDate, string> GetFilePath(string[] filePaths, FileDate fileDate)
		{
			SortedDictionary<FileDate, string> filePathsSorted = new SortedDictionary<FileDate, string>();

			foreach (string filePath in filePaths)
			{
				FileDate d = GetDateFromFileName(filePath);

				// Files dated before the last imported file are dropped. The file with the same
				// date is kept so that its rows added after the last import can still be picked
				// up.
				if ((fileDate != null) && (d < fileDate))
				{
					continue;
				}

				// Add throws when two paths yield the same file date, including two names with no
				// underscore, which both get a default FileDate.
				filePathsSorted.Add(d, filePath);
			}

			return filePathsSorted;
		}

		/// <summary>
		/// Returns all Raw for the given file paths, this latest imported file date and raw row time stamp.
		/// </summary>
		/// <param name="workstationName">Workstation Name.</param>
		/// <param name="filePaths">File paths.</param>
		/// <param name="dt">Last import data.</param>
		/// <returns>Raw array.</returns>
		public static Raw[] GetRawForFiles(string workstationName, string[] filePaths, LastImportData dt)
		{
			SortedDictionary<FileDate, string> filePathsSorted = GetFilePath(filePaths, (dt != null) ? dt.FileDate : null);

			List<Raw> rawList = new List<Raw>();

			foreach (KeyValuePair<FileDate, string> kvp in filePathsSorted)
			{
				DateTime? dtFilter = null;

				if (dt != null)
				{
					// The row-time filter applies only to the file whose date equals the last
					// imported file date, or to every file when no file date was recorded. Later
					// files are read in full.
					if ((dt.FileDate == null) || (dt.FileDate == kvp.Key))
					{
						dtFilter = dt.RawDateTime;
					}
				}

				Raw[] rawsForFile;

				rawsForFile = GetRawFromFile(workstationName, kvp.Key, kvp.Value, dtFilter);

				if (rawsForFile == null)
				{
					continue;
				}

				if (rawsForFile.Length <= 0)
				{
					continue;
				}

				rawList.AddRange(rawsForFile);
			}

			return rawList.ToArray();
		}

		/// <summary>
		/// Returns a string without the leading and trailing quotes.
		/// </summary>
		/// <param name="value">String.</param>
		/// <returns>FIx string.</returns>
		public static string RemoveQuote(string value)
		{
			if (value != null)
			{
				// Only one quote is removed at each end, and each end is checked separately, so an
				// unbalanced quote is still stripped.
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

		/// <summary>
		/// Returns an optional date from data, using the format DD/MM/YYYY and HH:MM:SS.
		/// </summary>
		/// <param name="dateValue">Date.</param>
		/// <param name="timeValue">Time.</param>
		/// <returns>DateTime?.</returns>
		public static DateTime? GetDateFromData(string dateValue, string timeValue)
		{
			DateTime d;

			// Parses only the exact "dd/MM/yyyy HH:mm:ss" pattern with the fr-BE culture, for
			// example "05/03/2020" and "14:07:09". Any other shape returns null rather than
			// throwing.
			if (DateTime.TryParseExact(dateValue + " " + timeValue, new string[] { "dd/MM/yyyy HH:mm:ss" }, CultureInfo.CreateSpecificCulture("fr-BE"), DateTimeStyles.None, out d) == true)
			{
				return d;
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// Gets the CSV file date based on the given full file name.
		/// </summary>
		/// <remarks>
		/// We only extract the date from the following file name format : "xyz_YYYY-MM-DD.CSV".
		/// </remarks>
		/// <param name="fileName">File name.</param>
		/// <returns>File date.</returns>
		public static FileDate GetDateFromFileName(string fileName)
		{
			// Return the file name from the full file path.

			string[] n = Path.GetFileName(fileName).Split('_');

			if (n.Length > 1)
			{
				// Expects the part after the first underscore to start with "YYYY-MM-DD", for
				// example "xyz_2020-03-05.CSV" gives 2020, 03 and 05. A shorter or non-numeric
				// part makes Substring or int.Parse throw.
				return new FileDate() { Year = int.Parse(n[1].Substring(0, 4)), Month = int.Parse(n[1].Substring(5, 2)), Day = int.Parse(n[1].Substring(8, 2)) };
			}

			return new FileDate();
		}

		/// <summary>
		/// Returns a optional list of Raw, based on the given parameters.
		/// </summary>
		/// <param name="workstationName">Workstation.</param>
		/// <param name="fileDate">File date (from File name).</param>
		/// <param name="fileName">File path.</param>
		/// <param name="dtFilter">We want to keep the rows after this date and time.</param>
		/// <returns>Raw[].</returns>
		public static Raw[] GetRawFromFile(string workstationName, FileDate fileDate, string fileName, DateTime? dtFilter = null)
		{
			if (fileDate == null)
			{
				throw new ArgumentNullException("File date");
			}

			DateTime fileDateTime = fileDate.ToDateTime();

			// The file is read from a temporary copy, so the original is only opened for the copy.
			// The copy is set to Normal so that a read-only source does not block reading or the
			// delete below.
			string fileCopy = Path.GetTempFileName();

			List<Raw> o = new List<Raw>();

			try
			{
				System.IO.File.Copy(fileName, fileCopy, true);

				System.IO.File.SetAttributes(fileCopy, FileAttributes.Normal);

				List<List<string>> values;

				using (SpWorkBook workBook = new SpWorkBook())
				{
					workBook.CSVSeparator = ';';

					values = workBook.readCSVFile(fileCopy, null);

					// The first line holds the column headers.
					int lineIndex = 1;

					DateTime? d = null;

					while (lineIndex < values.Count)
					{
						string[] valuesString = new string[ColumnCount];

						int columnIndex = 0;

						while (columnIndex < valuesString.Length)
						{
							// Short rows are padded with empty strings, so every Raw always holds
							// exactly ColumnCount values. Extra columns beyond ColumnCount are
							// ignored.
							if (columnIndex < values[lineIndex].Count)
							{
								valuesString[columnIndex] = RemoveQuote(values[lineIndex][columnIndex].Trim());
							}
							else
							{
								valuesString[columnIndex] = Empty;
							}

							columnIndex++;
						}

						DateTime? currentDateTime = GetDateFromData(valuesString[0], valuesString[1]);

						if (currentDateTime.HasValue == true)
						{
							d = currentDateTime;
						}
						else
						{
							if (d.HasValue == false)
							{
								d = fileDateTime;
							}

							// A row with no parsable date gets the previous row's time plus one
							// second, or the file date plus one second when no earlier row had
							// one. For example, two undated rows at the top of a file dated
							// 2020-03-05 get 00:00:01 and 00:00:02, so each row keeps a distinct,
							// increasing time stamp.
							d = d + TimeSpan.FromSeconds(1);
						}

						// A row is kept only when its time stamp is strictly later than the
						// filter. A row stamped exactly at the last imported time is skipped, so
						// re-reading the last file does not duplicate it.
						if ((dtFilter.HasValue == false) || (d.Value > dtFilter.Value))
						{
							// Ixnolio worktation name, the FileDate based on the file name, the file name, the line index, the time stamp and the columns/values.

							Raw raw = new Raw(workstationName, fileDate, fileName, lineIndex, d.Value, valuesString /* the whole line of the CSV file */);

							o.Add(raw);
						}

						lineIndex++;
					}
				}
			}
			finally
			{
				try
				{
					// A delete failure is ignored so that it does not hide the result or an
					// exception from the read.
					System.IO.File.Delete(fileCopy);
				}
				catch
				{
					// Ignore errors (if in use, we will try again later).
				}
			}

			return o.ToArray();
		}

		/// <summary>
		/// Returns an optional list of all Raw in the given DataBase.
		/// </summary>
		/// <param name="customConnection">Custom connection, used to get all Raw.</param>
		/// <param name="dt">Date and time filter.</param>
		/// <returns>Raw[].</returns>
		public static Raw[] GetRawFromDataBase(CustomConnection customConnection, DateTime dt)
		{
			if (customConnection == null)
			{
				throw new ArgumentNullException("customConnection");
			}

			List<Raw> o = new List<Raw>();

			// The date filter compares the time stamp against midnight of the given day, so every
			// row from that day onward is returned.
			string requestTimeStamp = "SELECT *, " + TimeStampColumnName + " AS ORDERFIELD FROM " + TableName + " WHERE " + TimeStampColumnName + ">='" + dt.ToString("yyyy-MM-dd") + "' ORDER BY ORDERFIELD DESC";

			DbDataReader reader = null;

			try
			{
				reader = customConnection.GetReader(requestTimeStamp);

				if (reader.HasRows == true)
				{
					while (reader.Read() == true)
					{
						string fileName = reader[Raw.FileNameColumnName].ToString();

						int rowIndex = reader[Raw.RowIndexColumnName].ToInt32(0);

						DateTime d = reader[Raw.TimeStampColumnName].ToDateTime(true);

						string workstationName = reader[Raw.WorkstationColumnName].ToString();

						string[] valuesString = new string[ColumnCount];

						int columnIndex = 0;

						while (columnIndex < ColumnCount)
						{
							// Database columns are numbered from 01, so value index i maps to
							// column PDC_DATA_(i+1), for example index 0 to PDC_DATA_01.
							valuesString[columnIndex] = reader[Raw.PrefixeColumnName + (columnIndex + 1).ToString("00")].ToString();

							columnIndex++;
						}

						o.Add(new Raw(workstationName, null, fileName, rowIndex, d, valuesString));
					}
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
					reader.Dispose();
				}
			}

			return o.ToArray();
		}

		/// <summary>
		/// Makes sure the given Ixnolio DataBase table exists (for the custom connection given).
		/// Creates it otherwise.
		/// </summary>
		/// <param name="customConnection">Custom connection.</param>
		public static void CheckDataBase(CustomConnection customConnection)
		{
			if (customConnection == null)
			{
				throw new ArgumentNullException("customConnection");
			}

			List<string> columns = new List<string>();

			// Only the PDC_DATA_ columns, each up to 25 characters, are declared here.
			for (int i = 1; i <= ColumnCount; i++)
			{
				columns.Add(PrefixeColumnName + i.ToString("00") + " VARCHAR(25)");
			}

			string request = "CREATE TABLE IF NOT EXISTS " + TableName + " ( " + Join(", ", columns) + ")";

			customConnection.ExecDbCommandNonQuery(request, false);
		}

		/// <summary>
		/// Inserts the given Raw into the given custom connection (Ixnolio DataBase).
		/// Returns the number of inserted objects.
		/// </summary>
		/// <param name="customConnection">Custom connection.</param>
		/// <param name="raw">Raw object to insert.</param>
		/// <returns>Number of inserted objects.</returns>
		public static int InsertRaw(CustomConnection customConnection, Raw raw)
		{
			Dictionary<string, object> newValues = new Dictionary<string, object>();

			newValues.Add(FileNameColumnName, raw.FileName);
			newValues.Add(RowIndexColumnName, raw.RowFileIndex);
			newValues.Add(TimeStampColumnName, raw.TimeStamp);
			newValues.Add(WorkstationColumnName, raw.WorkstationName);

			int columnIndex = 1;

			while (columnIndex <= ColumnCount)
			{
				// Column numbers in the table are 1-based, while the indexer is 0-based.
				newValues.Add(PrefixeColumnName + columnIndex.ToString("00"), raw[columnIndex - 1]);

				columnIndex++;
			}

			return Raw.InsertToDataBase(customConnection, newValues);
		}

		/// <summary>
		/// Inserts values to the current database.
		/// </summary>
		/// <param name="customConnection">Custom Connection.</param>
		/// <param name="values">Store values associated to this columns.</param>
		private static int InsertToDataBase(CustomConnection customConnection, Dictionary<string, object> values)
		{
			string[] columnNames = Enumerable.ToArray(values.Keys);

			// Values are passed as named parameters, one per key, built from the same key list as
			// the column list, so the names and the values stay aligned.
			string request = "INSERT INTO " + TableName + " (" + Join(", ", columnNames) + ") VALUES (" + Join(", ", columnNames.Select(x => "@" + x)) + ")";

			using (System.Data.Common.DbCommand command = customConnection.GetCommand(request))
			{
				foreach (KeyValuePair<string, object> kvp in values)
				{
					string parameterName = "@" + kvp.Key;

					// Only string, int and DateTime values are mapped. Any other type, including a
					// null value, throws.
					if (kvp.Value is string)
					{
						customConnection.AddStringParameter(command, parameterName, (string)kvp.Value);
					}
					else if (kvp.Value is int)
					{
						customConnection.AddIntParameter(command, parameterName, (int)kvp.Value);
					}
					else if (kvp.Value is DateTime)
					{
						customConnection.AddDateTimeParameter(command, parameterName, (DateTime)kvp.Value);
					}
					else
					{
						throw new InvalidOperationException();
					}
				}

				return command.ExecuteNonQuery();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the incorrect flag for the DST value.
		/// </summary>
		public void SetDstvNotFound()
		{
			// Overwrites the value at index 11, the 12th CSV column.
			this.values_[11] = "NOT FOUND";
		}

		#endregion
	}
}
