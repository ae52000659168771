/*
 * DataTable extension helpers look up rows by a name column, return integer ids with -1 meaning
 * "not found", check whether an id exists, and convert a table to and from XML through a DataSet.
 * Two factory switches map an FtVersion to a new config mapper or a new worker mapper. The nested
 * Table classes hold the lowercase table and column names. Their wrappers pass those names, with
 * case-insensitive matching, to the generic lookups. Every name lookup goes through
 * GetRowFromName, which builds a DataTable.Select filter expression.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using ValvoNia.Base.Extensions;
using Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI
{
    public static class FabTrolHelper
    {
        #region DataTable Function

        /// <summary>
        /// Returns the first row whose name column equals elementName, or null when the table is
        /// null, has no rows or has no match; caseSensitiv controls the comparison only for the
        /// duration of this call.
        /// </summary>
        public static DataRow GetRowFromName(this DataTable table, string nameColumnName, string elementName, bool caseSensitiv = false)
        {
            if (table == null)
            {
                return null;
            }

            // Select comparisons follow the table's CaseSensitive flag, so the caller's setting is
            // saved here and restored in finally, even if Select throws on a bad column name.
            bool oldCaseSensitive = table.CaseSensitive;
            try
            {
                if (table.Rows.Count > 0)
                {
                    table.CaseSensitive = caseSensitiv;
                    // Single quotes are doubled so the value stays one string literal, e.g. O'Neil
                    // gives "partmark = 'O''Neil'"; the column name goes in unquoted, so it must
                    // be a valid expression identifier, and a null elementName is formatted as
                    // nothing between the quotes.
                    string filter = string.Format("{0} = '{1}'", nameColumnName, elementName?.Replace("'", "''"));
                    DataRow[] rows = table.Select(filter);
                    if (rows != null && rows.Length > 0)
                    {
                        // When several rows match, only the first one Select returns is used; any
                        // other matches are ignored.
                        return rows[0];
                    }
                }

                return null;
            }
            finally
            {
                table.CaseSensitive = oldCaseSensitive;
            }
        }

        /// <summary>
        /// Builds on GetRowFromName and returns -1 when no row matches; -1 is also handed to the
        /// ToInt32 extension as its fallback for the id cell.
        /// </summary>
        public static int GetIdFromName(this DataTable table, string idColumnName, string nameColumnName, string elementName, bool caseSensitiv = false)
        {
            DataRow row = GetRowFromName(table, nameColumnName, elementName, caseSensitiv);
            if (row != null)
            {
                return row[idColumnName].ToInt32(-1);
            }

            return -1;
        }

        /// <summary>
        /// The id is formatted without quotes, e.g. column workareaid and id 42 give the filter
        /// "workareaid = 42", so the id column must hold a numeric type for the comparison.
        /// </summary>
        public static bool IdExist(this DataTable table, string idColumnName, int elementId)
        {
            if (table.Rows.Count > 0)
            {
                string filter = string.Format("{0} = {1}", idColumnName, elementId);
                DataRow[] rows = table.Select(filter);
                if (rows != null && rows.Length > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parses an XML string into a DataSet and returns its first table detached from that
        /// DataSet; any exception, including XML that yields no table at all (Tables[0] then
        /// throws), makes the method return null.
        /// </summary>
        public static DataTable xmlToDataTable(this string xmlString)
        {
            try
            {
                DataTable result = null;
                using (StringReader stringReader = new StringReader(xmlString))
                {
                    using (XmlTextReader xmlReader = new XmlTextReader(stringReader))
                    {
                        // With no resolver, the reader does not fetch external DTDs or entities
                        // that the XML refers to.
                        xmlReader.XmlResolver = null;
                        DataSet dataSet = new DataSet();
                        dataSet.ReadXml(xmlReader);
                        result = dataSet.Tables[0];
                        // A DataTable can belong to only one DataSet, so detaching it lets the
                        // caller add the returned table to another DataSet.
                        dataSet.Tables.Remove(result);
                        xmlReader.Close();
                    }
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Works on a copy because a table that already belongs to a DataSet cannot be added to a
        /// new one, and the caller's table stays untouched; WriteXml with a writer alone writes no
        /// schema, so column types are not kept in the text.
        /// </summary>
        public static string ToXml(this DataTable dataTable)
        {
            DataTable copy = dataTable.Copy();
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(copy);
            StringWriter writer = new StringWriter();
            dataSet.WriteXml(writer);
            return writer.ToString();
        }

        /// <summary>
        /// Returns null when the table is null, lacks the column or has no rows; an empty cell
        /// comes back as DBNull.Value, not null.
        /// </summary>
        public static object GetFirstRowValue(this DataTable dataTable, string columnName)
        {
            if (dataTable != null && dataTable.Columns.Contains(columnName) && dataTable.Rows.Count != 0)
            {
                return dataTable.Rows[0][columnName];
            }

            return null;
        }

        public static DataRow GetFirstRowOrDefault(this DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            return dataTable.Rows[0];
        }

        #endregion DataTable Function

        #region Mapper Function

        /// <summary>
        /// Each call creates a new mapper object for Fake, V38 or V39, and any other enum value
        /// throws InvalidOperationException; FabTrolInstance keeps these per version in its own
        /// cache.
        /// </summary>
        public static IFtConfig GetFtConfig(this FtVersion version)
        {
            switch (version)
            {
                case FtVersion.Fake:
                    return new Mapper.Fake.FtConfigMapper();
                case FtVersion.V38:
                    return new Mapper.V38.FtConfigMapper();
                case FtVersion.V39:
                    return new Mapper.V39.FtConfigMapper();
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Like GetFtConfig, this switch throws for unknown versions, but nothing here caches the
        /// created worker mapper.
        /// </summary>
        public static IFtWorker GetFtWorker(this FtVersion version)
        {
            switch (version)
            {
                case FtVersion.Fake:
                    return new Mapper.Fake.FtWorkerMapper();
                case FtVersion.V38:
                    return new Mapper.V38.FtWorkerMapper();
                case FtVersion.V39:
                    return new Mapper.V39.FtWorkerMapper();
                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion Mapper Function

        #region Tables

        /// <summary>
        /// Constant lowercase table and column names; the wrappers below always match names
        /// case-insensitively.
        /// </summary>
        public static class Table
        {
            public static class WorkArea
            {
                public const string TableName = "workarea";
                public const string WorkAreaId = "workareaid";
                public const string WorkAreaCode = "workareacode";
                public const string DepartmentCode = "departmentcode";
                public const string WorkshopCode = "workshopcode";

                public static bool Exist(DataTable workareaDataTable, int workAreaId)
                {
                    return FabTrolHelper.IdExist(workareaDataTable, WorkAreaId, workAreaId);
                }

                public static int GetId(DataTable workareaDataTable, string workAreaName)
                {
                    // Looks the work area up by workareacode and returns its workareaid, or -1
                    // when no code matches.
                    return FabTrolHelper.GetIdFromName(workareaDataTable, WorkAreaId, WorkAreaCode, workAreaName, false);
                }
            }

            public static class Project
            {
                public const string TableName = "project";
                public const string ProjectId = "projectid";
                public const string ProjectNumber = "projectnumber";

                public static int GetId(DataTable projectDataTable, string projectName)
                {
                    return FabTrolHelper.GetIdFromName(projectDataTable, ProjectId, ProjectNumber, projectName, false);
                }
            }

            public static class Part
            {
                public const string TableName = "part";
                public const string PartId = "partid";
                public const string PartMark = "partmark";

                /// <summary>
                /// Finds the part row by partmark; null when the table is null, empty or has no
                /// matching mark.
                /// </summary>
                public static DataRow GetRow(DataTable partDataTable, string partMark)
                {
                    return FabTrolHelper.GetRowFromName(partDataTable, PartMark, partMark, false);
                }

                public static int GetId(DataTable partDataTable, string partName)
                {
                    return FabTrolHelper.GetIdFromName(partDataTable, PartId, PartMark, partName, false);
                }
            }

            public static class Assembly
            {
                public const string TableName = "assembly";
                public const string AssemblyId = "assemblyid";
                public const string AssemblyMark = "assemblymark";

                public static int GetId(DataTable assemblyDataTable, string assemblyName)
                {
                    return FabTrolHelper.GetIdFromName(assemblyDataTable, AssemblyId, AssemblyMark, assemblyName, false);
                }

                public static DataRow GetRow(DataTable assemblyDataTable, string assemblyName)
                {
                    return FabTrolHelper.GetRowFromName(assemblyDataTable, AssemblyMark, assemblyName, false);
                }
            }

            public static class Sequence
            {
                public const string TableName = "sequence";
                public const string SequenceId = "sequenceid";
                public const string SequenceName = "sequencename";

                public static int GetId(DataTable sequenceDataTable, string sequenceName)
                {
                    return FabTrolHelper.GetIdFromName(sequenceDataTable, SequenceId, SequenceName, sequenceName, false);
                }

                public static DataRow GetRow(DataTable sequenceDataTable, string sequenceName)
                {
                    return FabTrolHelper.GetRowFromName(sequenceDataTable, SequenceName, sequenceName, false);
                }
            }

            public static class Lot
            {
                public const string TableName = "lot";
                public const string LotId = "lotid";
                public const string LotName = "lotname";

                /// <summary>
                /// Despite the sequence-named parameters, this matches on lotname and returns
                /// lotid.
                /// </summary>
                public static int GetId(DataTable sequenceDataTable, string sequenceName)
                {
                    return FabTrolHelper.GetIdFromName(sequenceDataTable, LotId, LotName, sequenceName, false);
                }

                public static DataRow GetRow(DataTable sequenceDataTable, string sequenceName)
                {
                    return FabTrolHelper.GetRowFromName(sequenceDataTable, LotName, sequenceName, false);
                }
            }

            /// <summary>
            /// These last four classes only hold names; they have no lookup wrappers.
            /// </summary>
            public static class AssemblyInstance
            {
                public const string TableName = "assemblyinstance";
                public const string AssemblyInstanceId = "assemblyinstanceid";
            }

            public static class Drawing
            {
                public const string TableName = "drawing";
                public const string DrawingId = "drawingid";
                public const string DrawingNumber = "drawingnumber";
            }

            public static class Employee
            {
                public const string TableName = "employee";
                public const string EmployeeId = "employeeid";
                public const string EmployeeName = "employeename";
            }

            public static class PartInstance
            {
                public const string TableName = "partinstance";
                public const string PartInstanceId = "partinstanceid";
            }
        }

        #endregion Tables
    }
}
