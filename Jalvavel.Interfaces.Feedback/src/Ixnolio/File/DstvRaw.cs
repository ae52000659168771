/*
 * Builds records of processed parts for the IXNOLIO table and writes them to the database. A
 * record comes either from a job file on disk plus the DSTV file that shares its name (Read,
 * GetRawForFiles) or from a CSV part (GetFromPart). The Columns dictionary drives the schema:
 * CheckDataBase builds the CREATE TABLE from it, and InsertRaws uses it to build a matching
 * DataTable through GetTypeForSqlType and GetDataForColumn. InsertRaw sends a single parameterized
 * INSERT whose keys must also appear in Columns. The workstation is not stored on the record;
 * callers supply it when inserting, and the table must exist before either insert path runs.
 */
using ValvoNia.Cad.Dstv;
using NormeLin;
using Jalvavel.Interfaces.Feedback.Ixnolio.File.NstFile;
using Jalvavel.Interfaces.Feedback.Ixnolio.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.File {

    /// <summary>
    /// The constructor is private, so instances come only from Read or GetFromPart.
    /// </summary>
    public class DstvRaw {

        public const string TableName = "IXNOLIO";

        public const string FileNameColumnName = "FILE_NAME";

        public const string WorkstationColumnName = "WORKSTATION";

        public const string TimeStampColumnName = "TIMESTAMP";

        public const string ProjectColumnName = "PROJECT";

        public const string PartColumnName = "PART";

        public const string ProfileColumnName = "PROFILE";

        public const string ProfileCategoryColumnName = "PROFILE_CATEGORY";

        public const string MaterialColumnName = "MATERIAL";

        public const string LengthColumnName = "LENGTH";

        public const string DataColumnName = "DATA";

        public const string DateStartColumnName = "DATE_START";

        public const string DateEndColumnName = "DATE_END";

        public const string TotalTimeColumnName = "TOTAL_TIME";

        public const string CutTimeColumnName = "CUT_TIME";

        public const string MeasurementTimeColumnName = "MEASUREMENT_TIME";

        /// <summary>
        /// Maps each column name to its SQL type text, and CheckDataBase and InsertRaws walk it to
        /// build the table. Every value must be understood by GetTypeForSqlType. Every key except
        /// WORKSTATION needs a case in GetDataForColumn, or the bulk path throws
        /// ArgumentOutOfRangeException. XML(DstvData) is a SQL Server typed XML column, so the
        /// DstvData schema collection must exist before the table can be created.
        /// </summary>
        public static readonly Dictionary<string, string> Columns = new Dictionary<string, string>() {
            { FileNameColumnName, "NVARCHAR(255)" },
            { TimeStampColumnName, "DATETIME2" },
            { WorkstationColumnName, "NVARCHAR(255)" },
            { ProjectColumnName, "NVARCHAR(255)" },
            { PartColumnName, "NVARCHAR(255)" },
            { ProfileColumnName, "NVARCHAR(255)" },
            { ProfileCategoryColumnName, "NVARCHAR(255)" },
            { MaterialColumnName, "NVARCHAR(255)" },
            { LengthColumnName, "FLOAT" },
            { DataColumnName, "XML(DstvData)" },

            { DateStartColumnName, "DATETIME2" },
            { DateEndColumnName, "DATETIME2" },
            { TotalTimeColumnName, "INT" },
            { CutTimeColumnName, "INT" },
            { MeasurementTimeColumnName, "INT" },
        };

        /// <summary>
        /// Only Read sets this; records from GetFromPart leave it null.
        /// </summary>
        public Job Job { get; private set; }

        public DateTime TimeStamp { get; private set; }

        public string ProjectName { get; private set; }

        public string PartName { get; private set; }

        public string ProfileName { get; private set; }

        /// <summary>
        /// Stored as the enum's underlying value cast to a single character, so an underlying value
        /// of 73 is written as "I".
        /// </summary>
        public ValvoNia.Base.Enums.Profile_Category ProfileCategory { get; private set; }

        public string MaterialName { get; private set; }

        public double Length { get; private set; }

        public string FileName { get; private set; }

        /// <summary>
        /// This and the three durations are set only by GetFromPart; Read leaves them null, and
        /// they are written as DBNull.
        /// </summary>
        public DateTime? DateStart { get; private set; }

        public DateTime? DateEnd { get; private set; }

        public int? TotalTime { get; private set; }

        public int? CutTime { get; private set; }

        public int? MeasurementTime { get; private set; }

        private DstvRaw() {}

        /// <summary>
        /// Gives the CLR type used for DataTable columns and for typing null parameters. Any
        /// NVARCHAR(n) length maps to string, as does the XML column, and unknown text throws.
        /// </summary>
        public static Type GetTypeForSqlType(string sqlType) {
            switch(sqlType) {
                case "DATETIME2":
                    return typeof(DateTime);
                case "FLOAT":
                    return typeof(double);
                case "INT":
                    return typeof(int);
                case "XML(DstvData)":
                    return typeof(string);
                default:
                    if(sqlType.StartsWith("NVARCHAR"))
                        return typeof(string);
                    throw new ArgumentOutOfRangeException(nameof(sqlType));
            }
        }

        /// <summary>
        /// Has no case for WORKSTATION, which therefore throws here; InsertRaws fills that column
        /// itself instead of calling this.
        /// </summary>
        public static object GetDataForColumn(DstvRaw raw, string columnName) {
            switch(columnName) {
                case FileNameColumnName:
                    return raw.FileName;
                case TimeStampColumnName:
                    return raw.TimeStamp;
                case ProjectColumnName:
                    return raw.ProjectName;
                case PartColumnName:
                    return raw.PartName;
                case ProfileColumnName:
                    return raw.ProfileName;
                case ProfileCategoryColumnName:
                    return ((char) raw.ProfileCategory).ToString();
                case MaterialColumnName:
                    return raw.MaterialName;
                case LengthColumnName:
                    return raw.Length;
                case DataColumnName:
                    return Job.Serialize(raw.Job);

                case DateStartColumnName:
                    return raw.DateStart;
                case DateEndColumnName:
                    return raw.DateEnd;
                case TotalTimeColumnName:
                    return raw.TotalTime;
                case CutTimeColumnName:
                    return raw.CutTime;
                case MeasurementTimeColumnName:
                    return raw.MeasurementTime;
                default:
                    throw new ArgumentOutOfRangeException(nameof(columnName));
            }
        }

        /// <summary>
        /// Returns null when the file is missing, the job cannot be read or anything in the outer
        /// block throws. A failure reading the companion DSTV file is swallowed, leaving project,
        /// part, profile and material null, Length 0 and ProfileCategory at its default. A null
        /// options argument is replaced by defaults, while a null fileInfo throws.
        /// </summary>
        public static DstvRaw Read(FileInfo fileInfo, DstvOptions dstvOptions) {
            if(dstvOptions == null)
                dstvOptions = new DstvOptions();

            if(fileInfo == null)
                throw new ArgumentNullException(nameof(fileInfo));

            DstvRaw result = null;
            try {
                if(fileInfo.Exists) {
                    Job job = Job.Read(fileInfo.FullName);
                    if(job != null) {
                        result = new DstvRaw();

                        result.FileName = fileInfo.Name;
                        // The file's creation time, not its modification time, becomes the
                        // record's timestamp.
                        result.TimeStamp = fileInfo.CreationTime;
                        result.Job = job;

                        try {
                            // Drops only the extension, so jobs\A12.xml becomes jobs\A12, the path
                            // handed to DstvFile.
                            var path = Path.Combine(Path.GetDirectoryName(fileInfo.FullName), Path.GetFileNameWithoutExtension(fileInfo.FullName));

                            var dstvFile = new DstvFile(path, dstvOptions);
                            // Only the first entry of the collection supplies the descriptive
                            // fields.
                            if(dstvFile.Read() && dstvFile.DstvCollection.Count > 0) {
                                result.ProjectName = dstvFile.DstvCollection[0].StEntity.Affaire;
                                result.ProfileName = dstvFile.DstvCollection[0].StEntity.Prf;
                                result.PartName = dstvFile.DstvCollection[0].StEntity.Piece;
                                // Only the first item of the returned tuple, the category, is
                                // kept.
                                result.ProfileCategory = DstvConverter.ConvertProfileDstvToCam(dstvFile.DstvCollection[0].StEntity.Code_prf, dstvFile.DstvCollection[0].StEntity.Prf, dstvOptions.PrefixCategoryLinkList).Item1;
                                result.MaterialName = dstvFile.DstvCollection[0].StEntity.Nuance;
                                result.Length = dstvFile.DstvCollection[0].StEntity.Length;
                            }
                        } catch { }
                    }
                }
            } catch {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Builds a record without a Job. DateStart is computed back from the end: End 10:05:00
        /// with TotalTime 5 minutes gives DateStart 10:00:00 and TotalTime 300. Durations are
        /// rounded to whole seconds with Math.Round's default to-even rule, so 2.5 s becomes 2.
        /// </summary>
        public static DstvRaw GetFromPart(CsvFile.Part part) {
            return new DstvRaw() {
                TimeStamp = part.End,
                FileName = part.DstvName,
                ProjectName = part.ProjectName,
                PartName = part.PartName,
                ProfileName = part.ProfileName,
                ProfileCategory = part.ProfileCategory,
                MaterialName = part.MaterialName,
                Length = part.Length,

                DateStart = part.End - part.TotalTime,
                DateEnd = part.End,
                TotalTime = (int) Math.Round(part.TotalTime.TotalSeconds),
                CutTime = (int) Math.Round(part.CutTime.TotalSeconds),
                MeasurementTime = (int) Math.Round(part.MeasurementTime.TotalSeconds),
            };
        }

        /// <summary>
        /// Considers only existing files created strictly after dt. maxDate becomes the newest
        /// creation time among those files even when Read returns null for one, so feeding it back
        /// as dt skips unreadable files on the next pass. It stays DateTime.MinValue when no file
        /// qualifies.
        /// </summary>
        public static List<DstvRaw> GetRawForFiles(string[] filePaths, DateTime dt, DstvOptions dstvOptions, out DateTime maxDate) {
            maxDate = DateTime.MinValue;

            List<DstvRaw> raws = new List<DstvRaw>();
            DstvRaw nstRaw;
            FileInfo fileInfo;

            for (int index = 0; index < filePaths.Length; index++) {

                fileInfo = new FileInfo(filePaths[index]);

                if (fileInfo.Exists) {
                    if (fileInfo.CreationTime > dt) {
                        if (fileInfo.CreationTime > maxDate)
                            maxDate = fileInfo.CreationTime;

                        nstRaw = Read(fileInfo, dstvOptions);
                        if (nstRaw != null)
                            raws.Add(nstRaw);
                    }
                }
            }

            return raws;
        }

        /// <summary>
        /// Creates the table only when it is absent and never alters an existing one, so columns
        /// added to Columns later are not added to an old table.
        /// </summary>
        public static void CheckDataBase(CustomConnection customConnection) {
            if(customConnection == null)
                throw new ArgumentNullException(nameof(customConnection));

            System.Text.StringBuilder columnBuilder = null;

            foreach(var kvp in Columns) {
                // A null builder marks the first entry, which keeps a leading comma out of the
                // list, for example "FILE_NAME NVARCHAR(255), TIMESTAMP DATETIME2, ...".
                if(columnBuilder != null)
                    columnBuilder.Append(", ");
                else
                    columnBuilder = new System.Text.StringBuilder();
                columnBuilder.Append(kvp.Key + " " + kvp.Value);
            }

            // Adds an identity ID primary key ahead of the generated columns; {0} is the table
            // name and {1} the column list.
            var cmd = string.Format(@"IF NOT EXISTS (SELECT * FROM SYS.OBJECTS where OBJECT_ID = OBJECT_ID(N'{0}')
        AND TYPE IN (N'U'))
        BEGIN
        CREATE TABLE {0} (
        ID BIGINT IDENTITY(1, 1) Primary KEY,
        {1})
        END", TableName, columnBuilder);
            customConnection.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Returns the count reported by ExecuteNonQuery. The Job is passed as an object and
        /// serialized to XML during parameter binding, and a null Job is sent as DBNull.
        /// </summary>
        public static int InsertRaw(CustomConnection customConnection, DstvRaw raw, string workstationName) {
            Dictionary<string, object> parameters = new Dictionary<string, object>() {
                { FileNameColumnName, raw.FileName },
                { TimeStampColumnName, raw.TimeStamp },
                { WorkstationColumnName, workstationName },
                { ProjectColumnName, raw.ProjectName },
                { PartColumnName, raw.PartName },
                { ProfileColumnName, raw.ProfileName },
                { ProfileCategoryColumnName, ((char) raw.ProfileCategory).ToString() },
                { MaterialColumnName, raw.MaterialName },
                { LengthColumnName, raw.Length },
                { DataColumnName, raw.Job },

                { DateStartColumnName, raw.DateStart },
                { DateEndColumnName, raw.DateEnd },
                { TotalTimeColumnName, raw.TotalTime },
                { CutTimeColumnName, raw.CutTime },
                { MeasurementTimeColumnName, raw.MeasurementTime },
            };

            return InsertIntoParameterized(customConnection, parameters);
        }

        private static int InsertIntoParameterized(CustomConnection customConnection, Dictionary<string, object> parameters) {
            var columns = Enumerable.ToArray(parameters.Keys);
            // Yields "INSERT INTO IXNOLIO (FILE_NAME, TIMESTAMP, ...) VALUES (@FILE_NAME,
            // @TIMESTAMP, ...);". Only the constant column names are concatenated, and all values
            // travel as parameters.
            string cmd = "INSERT INTO " + TableName + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", Enumerable.Select(columns, column => "@" + column)) + ");";

            // The command is disposed when the insert finishes or throws.
            using(DbCommand command = customConnection.GetCommand(cmd)) {
                foreach(var parameter in parameters) {
                    var parameterName = "@" + parameter.Key;
                    // Parameter types are picked from the runtime value; a null value is sent as
                    // DBNull typed from its column.
                    if(parameter.Value == null)
                        customConnection.AddParameter(command, parameterName, GetDbTypeForSqlType(Columns[parameter.Key]), DBNull.Value);
                    else if(parameter.Value is string)
                        customConnection.AddStringParameter(command, parameterName, (string) parameter.Value);
                    else if(parameter.Value is int)
                        customConnection.AddIntParameter(command, parameterName, (int) parameter.Value);
                    else if(parameter.Value is DateTime)
                        customConnection.AddDateTimeParameter(command, parameterName, (DateTime) parameter.Value);
                    else if(parameter.Value is double)
                        customConnection.AddDoubleParameter(command, parameterName, (double) parameter.Value);
                    else if(parameter.Value is Job)
                        customConnection.AddParameter(command, parameterName, DbType.Xml, Job.Serialize((Job) parameter.Value));
                    else
                        throw new InvalidOperationException();
                }

                // A type not handled above throws before this runs, so no partial insert is
                // attempted.
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Types the DBNull sent for a null value. Everything other than date, int and double,
        /// including NVARCHAR and the XML column, is sent as String.
        /// </summary>
        private static DbType GetDbTypeForSqlType(string sqlType) {
            var type = GetTypeForSqlType(sqlType);
            if(type == typeof(DateTime))
                return DbType.DateTime2;
            if(type == typeof(int))
                return DbType.Int32;
            if(type == typeof(double))
                return DbType.Double;
            return DbType.String;
        }

        /// <summary>
        /// Every row gets the fileName argument in its WORKSTATION column. Null values become
        /// DBNull, because a DataRow rejects a plain null.
        /// </summary>
        public static void InsertRaws(CustomConnection customConnection, IEnumerable<DstvRaw> raws, string fileName) {
            DataTable dt = new DataTable();

            foreach(var kvp in Columns)
                dt.Columns.Add(kvp.Key).DataType = GetTypeForSqlType(kvp.Value);

            foreach(DstvRaw raw in raws) {
                DataRow row = dt.NewRow();

                foreach(var kvp in Columns) {
                    if(kvp.Key == WorkstationColumnName)
                        row[kvp.Key] = fileName;
                    else
                        row[kvp.Key] = GetDataForColumn(raw, kvp.Key) ?? DBNull.Value;
                }

                dt.Rows.Add(row);
            }

            // All rows go to SaveBulk in one call after the whole table is built; an empty
            // sequence sends an empty table.
            customConnection.SaveBulk(dt, TableName);
        }
    }
}
