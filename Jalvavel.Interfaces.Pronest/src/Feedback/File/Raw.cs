/*
 * Describes one row of the PRONEST table and the steps that create that table and bulk-load rows
 * into it. Columns is the single schema source: CheckDataBase turns it into a "name type" field
 * list for a create-if-absent command, and InsertRaws turns it into DataTable columns with
 * matching .NET types. Each Raw record is then read column by column through GetDataForColumn. A
 * key added to Columns therefore needs a case in GetDataForColumn and a type GetTypeForSqlType
 * recognises, or InsertRaws throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Jalvavel.Interfaces.Pronest.Feedback.File
{
    public partial class Raw
    {
        /// <summary>
        /// Used both as the name in the create command and as the bulk-copy destination, so the two
        /// always agree.
        /// </summary>
        public const string TableName = "PRONEST";

        public const string WorkstationColumnName = "PRO_WS";
        public const string TimeStampColumnName = "PRO_TIMESTAMP";
        public const string NestingColumnName = "PRO_NEST";
        public const string ProjectNameColumnName = "PRO_PROJECT";
        public const string DrawingNameColumnName = "PRO_DRAWING";
        public const string AssemblyNameColumnName = "PRO_ASSEMBLY";
        public const string PartNameColumnName = "PRO_PART";
        public const string PartQuantityColumnName = "PRO_PART_QUANTITY";
        public const string ProfileNameColumnName = "PRO_PROFILE";
        public const string PartLengthColumnName = "PRO_PART_LENGTH";
        public const string PartWidthColumnName = "PRO_PART_WIDTH";


        /// <summary>
        /// Maps each column name to a SqlCommonTypes name; both the create field list and the
        /// DataTable are built by walking this map in its enumeration order.
        /// </summary>
        public static readonly Dictionary<String, String> Columns = new Dictionary<String, String>
        {
            { WorkstationColumnName, SqlCommonTypes.Text },
            { TimeStampColumnName, SqlCommonTypes.Date },
            { NestingColumnName , SqlCommonTypes.Text },
            { ProjectNameColumnName , SqlCommonTypes.Text },
            { DrawingNameColumnName, SqlCommonTypes.Text },
            { AssemblyNameColumnName, SqlCommonTypes.Text },
            { PartNameColumnName, SqlCommonTypes.Text },
            { PartQuantityColumnName, SqlCommonTypes.Integer },
            { ProfileNameColumnName , SqlCommonTypes.Text },
            { PartLengthColumnName, SqlCommonTypes.Decimal },
            { PartWidthColumnName, SqlCommonTypes.Decimal },
        };

        private String workstation;
        private DateTime timeStamp;
        private String nestingName;
        private String projectName;
        private String drawingName;
        private String assemblyName;
        private String partName;
        private Int32 partQuantity;
        private String profile;
        private Double length;
        private Double width;

        public Raw() { }

        public String Workstation
        {
            get { return workstation; }
            set { workstation = value; }
        }

        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public String NestingName
        {
            get { return nestingName; }
            set { nestingName = value; }
        }

        public String ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public String DrawingName
        {
            get { return drawingName; }
            set { drawingName = value; }
        }

        public String AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        public String PartName
        {
            get { return partName; }
            set { partName = value; }
        }

        public Int32 PartQuantity
        {
            get { return partQuantity; }
            set { partQuantity = value; }
        }

        public String Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        public Double Length
        {
            get { return length; }
            set { length = value; }
        }

        public Double Width
        {
            get { return width; }
            set { width = value; }
        }

        public static void CheckDataBase(CustomConnection customConnection)
        {
            if (customConnection == null)
            {
                throw new ArgumentNullException(nameof(customConnection));
            }
            // Left null until the first pair so that pair gets no leading separator; every later
            // pair is preceded by a comma, e.g. two pairs give "PRO_WS <Text>" then comma then
            // "PRO_TIMESTAMP <Date>".
            StringBuilder fields = null;
            foreach (KeyValuePair<String, String> pair in Columns)
            {
                if (fields != null)
                {
                    fields.Append(Constants.Formatting.Comma);
                }
                else
                {
                    fields = new StringBuilder();
                }
                fields.Append(pair.Key + Constants.Formatting.Space + pair.Value);
            }
            // The table name fills two placeholders of the command format. If Columns were empty,
            // fields would stay null and String.Format would insert an empty string for it.
            String command = String.Format(
            		Constants.SQL.CreatePronestTableIfAbsentCommand,
            		Raw.TableName, 
                    Raw.TableName, 
            		fields);
            customConnection.ExecDbCommandNonQuery(command, false);
        }

        /// <summary>
        /// Unlike CheckDataBase, neither argument is null-checked: a null raws throws in the
        /// foreach. An empty sequence still sends an empty table with all columns to SaveBulk.
        /// </summary>
        public static void InsertRaws(CustomConnection customConnection, IEnumerable<Raw> raws)
        {
            DataTable table = new DataTable();
            foreach (KeyValuePair<String, String> pair in Columns)
            {
                // DataColumnCollection.Add returns the new column, so its DataType is set before
                // any row exists, which DataTable requires.
                table.Columns.Add(pair.Key).DataType = GetTypeForSqlType(pair.Value);
            }
            foreach (Raw raw in raws)
            {
                DataRow row = table.NewRow();
                foreach (KeyValuePair<String, String> pair in Columns)
                {
                    // Each cell gets the boxed property value, whose type matches the DataType
                    // chosen for that column by GetTypeForSqlType.
                    row[pair.Key] = GetDataForColumn(raw, pair.Key);
                }
                table.Rows.Add(row);
            }
            // The bulk target is Raw.TableName, the table created by CheckDataBase.
            customConnection.SaveBulk(table, Raw.TableName);
        }

        /// <summary>
        /// Matches the name against the column constants and returns the boxed property. An unknown
        /// name throws ArgumentOutOfRangeException, and a null raw throws on any matched case.
        /// </summary>
        public static Object GetDataForColumn(Raw raw, String columnName)
        {
            switch (columnName)
            {
                case WorkstationColumnName:
                    return raw.Workstation;
                case TimeStampColumnName:
                    return raw.TimeStamp;
                case NestingColumnName:
                    return raw.NestingName;
                case ProjectNameColumnName:
                    return raw.ProjectName;
                case DrawingNameColumnName:
                    return raw.DrawingName;
                case AssemblyNameColumnName:
                    return raw.AssemblyName;
                case PartNameColumnName:
                    return raw.PartName;
                case PartQuantityColumnName:
                    return raw.PartQuantity;
                case ProfileNameColumnName:
                    return raw.Profile;
                case PartLengthColumnName:
                    return raw.Length;
                case PartWidthColumnName:
                    return raw.Width;
            }
            throw new ArgumentOutOfRangeException(nameof(columnName));
        }

        public static Type GetTypeForSqlType(String sqlType)
        {
            // Exact type names are checked first; only if none match is the VarChar prefix tried.
            if (sqlType == SqlCommonTypes.Date) { return typeof(DateTime); }
            // Decimal maps to Double, not decimal, so the column type matches the Double Length
            // and Width properties that GetDataForColumn returns.
            if (sqlType == SqlCommonTypes.Decimal) { return typeof(Double); }
            if (sqlType == SqlCommonTypes.Integer) { return typeof(Int32); }
            if (sqlType == SqlCommonTypes.Text) { return typeof(String); }
            // Any type name starting with the VarChar prefix maps to String, whatever follows the
            // prefix. A null sqlType that matches none of the exact names throws
            // NullReferenceException here.
            if (sqlType.StartsWith(SqlCommonTypes.VarCharPrefix)) { return typeof(String); }
            throw new ArgumentOutOfRangeException(nameof(sqlType));
        }

    }
}
