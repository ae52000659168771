/*
 * Reads and writes metadata rows through stored procedures on the connections held by
 * ConnexionManager. Each Get method names a procedure, may append a quoted list of metadata codes
 * built by MetaOnly, binds the table, row and column identifiers, and wraps the resulting table in
 * a MetaData_Table. Each Get method also stores the data adapter it used in one shared static
 * field. Save writes an edited table back through that stored adapter, so it must follow the fetch
 * that produced the table, since any later fetch replaces it. MergeMeta writes a single value
 * directly, and PurgeDatabase deletes rows whose given column is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Linq;

using NormeLin;

namespace NormeLin.Plm.MetaData
{
    public static class MetaData_Factory
    {
        /// <summary>Code (MDT_CODE) of the metadata row that holds the serialized parameters of MetaDataParamView; nothing in the
        /// tree shows it: named after itself (chosen).</summary>
        public const string ColumnName = "ColumnName";

        /// <summary>
        /// Adapter from the most recent Get call, shared by every caller. Save has no other way to
        /// reach the adapter, so a fetch must come before each Save.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        #region private static

        /// <summary>
        /// Builds a T-SQL string literal whose content is a comma-separated list of quoted codes.
        /// For example, ["a","b"] gives '''a'',''b''', which the server reads as the text 'a','b'.
        /// The caller guarantees the array is non-empty.
        /// </summary>
        private static string MetaOnly(string[] metaNames)
        {
            string comma = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("'");
            for (int i = 0; i < metaNames.Length; i++)
            {
                string s = metaNames[i];
                sb.Append(comma);
                sb.Append("''");
                // A quote inside a name becomes four quotes: two after the outer literal is read,
                // and one once the list is used as SQL. A null name becomes an empty code ''.
                sb.Append(s?.Replace("'", "''''"));
                sb.Append("''");
                // The comma is switched on after the first name, so it goes before every later
                // name and never before the first.
                if (i == 0) { comma = ","; }
            }
            sb.Append("'");

            return sb.ToString();
        }

        /// <summary>
        /// Quotes each dot-separated part of a possibly schema-qualified name. Spaces and existing
        /// brackets are stripped first so they are not quoted twice. For example, " dbo . [Items]"
        /// becomes [dbo].[Items]. QuoteIdentifier also doubles any ] inside a part.
        /// </summary>
        private static string QuoteName(string name)
        {
            SqlCommandBuilder builder = new SqlCommandBuilder();
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = builder.QuoteIdentifier(parts[i].Trim().TrimStart('[').TrimEnd(']'));
            }
            return string.Join(".", parts);
        }
        #endregion

        #region Hard values

        /// <summary>
        /// Passes the shared adapter by reference so that Save can write back the full metadata
        /// list.
        /// </summary>
        public static MetaData_Table GetAll()
        {
            return new MetaData_Table(ConnexionManager.PlmMain.GetSPAll("admin_meta_SEL_ALL", ref dataAdapter));
        }
        #endregion

        /// <summary>
        /// Metadata attached to a whole table. When metaNames is null or empty, no code filter is
        /// appended.
        /// </summary>
        public static MetaData_Table GetForTable(string tblName, string[] metaNames = null)
        {
            try
            {
                SP_DataTable spt = null;
                string strProc = "admin_meta_SEL_byTable";
                if (metaNames != null && metaNames.Length > 0)
                {
                    // The filter goes into the command text as a literal, not as a bound
                    // parameter. The command text then becomes a procedure call followed by a
                    // named argument.
                    strProc = strProc + " @meta_names=" + MetaOnly(metaNames);
                }
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strProc);
                ConnexionManager.PlmMain.AddParameter(cmd, "tbname", DbType.String, tblName);
                // Replaces the shared adapter, so a later Save targets this result.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spt);

                return new MetaData_Table(spt);
            }
            catch (SqlException e) { throw new SP_SQLDatabaseException(e); }
        }

        /// <summary>
        /// Get all the values of a specified items
        /// </summary>
        /// <param name="tblName">Table name</param>
        public static MetaData_Table GetForRow(string tblName, string idColName, int idColValue, string[] metaNames = null)
        {
            try
            {
                SP_DataTable spt = null;
                string strProc = "admin_meta_SEL_byRow";
                if (metaNames != null && metaNames.Length > 0)
                {
                    strProc = strProc + " @meta_names=" + MetaOnly(metaNames);
                }
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strProc);
                ConnexionManager.PlmMain.AddParameter(cmd, "tbname", DbType.String, tblName);
                ConnexionManager.PlmMain.AddParameter(cmd, "idColName", DbType.String, idColName);
                ConnexionManager.PlmMain.AddParameter(cmd, "idColValue", DbType.Int32, idColValue);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spt);

                return new MetaData_Table(spt);
            }
            catch (SqlException e) { throw new SP_SQLDatabaseException(e); }
        }

        /// <summary>
        /// Unlike the other fetchers, this method builds its command on ConnexionManager.Default,
        /// yet binds parameters through PlmMain. It does not wrap SqlException, so that exception
        /// reaches the caller unchanged.
        /// </summary>
        public static MetaData_Table GetForRows(string tblName, string idColName, List<int> prfIdWithMetaList, string[] metaNames = null)
        {
            string strProc = "";
            // The text is a procedure call with named arguments on separate lines. The first
            // argument has no comma, and each later one starts with a comma.
            strProc = strProc + "admin_meta_SEL_byRows" + Environment.NewLine;
            strProc = strProc + " @table_name=@tbname" + Environment.NewLine;
            // @id_list is named in the text only when the list has items. However, the id_list
            // parameter is added below in every case.
            if (prfIdWithMetaList != null && prfIdWithMetaList.Count > 0)
            {
                strProc = strProc + ", @id_list=@id_list" + Environment.NewLine;
            }
            strProc = strProc + ", @id_col_name=@idColName" + Environment.NewLine;

            if (metaNames != null && metaNames.Length > 0)
            {
                // This procedure takes the code filter as @meta_list, not as @meta_names like the
                // other procedures.
                strProc = strProc + ", @meta_list=" + MetaOnly(metaNames) + Environment.NewLine;
            }
            DbCommand cmd = ConnexionManager.Default.GetCommand(strProc);
            SP_DataTable spt = null;
            ConnexionManager.PlmMain.AddParameter(cmd, "tbname", DbType.String, tblName);
            ConnexionManager.PlmMain.AddParameter(cmd, "idColName", DbType.String, idColName);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "id_list", prfIdWithMetaList);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref spt);

            return new MetaData_Table(spt);
        }

        /// <summary>
        /// Metadata for one column of one row, picked out by the id column name and value.
        /// </summary>
        public static MetaData_Table GetForColumn(string tblName, string idColName, int idColValue, string colName, string[] metaNames = null)
        {
            try
            {
                SP_DataTable spt = null;
                string strProc = "admin_meta_SEL_byColumn";
                if (metaNames != null && metaNames.Length > 0)
                {
                    strProc = strProc + " @meta_names=" + MetaOnly(metaNames);
                }
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strProc);
                ConnexionManager.PlmMain.AddParameter(cmd, "tbname", DbType.String, tblName);
                ConnexionManager.PlmMain.AddParameter(cmd, "idColName", DbType.String, idColName);
                ConnexionManager.PlmMain.AddParameter(cmd, "idColValue", DbType.Int32, idColValue);
                ConnexionManager.PlmMain.AddParameter(cmd, "colName", DbType.String, colName);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spt);

                return new MetaData_Table(spt);
            }
            catch (SqlException e) { throw new SP_SQLDatabaseException(e); }
        }

        public static MetaData_Table GetForColumnLike(string tblName, string colName, string[] metaNames = null)
        {
            try
            {
                SP_DataTable spt = null;
                string strProc = "admin_meta_SEL_byColumnLike";
                if (metaNames != null && metaNames.Length > 0)
                {
                    strProc = strProc + " @meta_names=" + MetaOnly(metaNames);
                }
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strProc);
                ConnexionManager.PlmMain.AddParameter(cmd, "tbname", DbType.String, tblName);
                // % is the SQL LIKE wildcard for any leading text. If the procedure matches with
                // LIKE, "Price" would also match "UnitPrice".
                ConnexionManager.PlmMain.AddParameter(cmd, "colName", DbType.String, "%" + colName);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spt);

                return new MetaData_Table(spt);
            }
            catch (SqlException e) { throw new SP_SQLDatabaseException(e); }
        }

        /// <summary>
        /// Void row for Db editing.
        /// </summary>
        public static MetaData_Table GetEmpty()
        {
            try
            {
                SP_DataTable spt = null;
                // Runs with no parameters. Only the shape of its result and its adapter are kept,
                // which is what Save then uses.
                DbCommand icmd = ConnexionManager.PlmMain.GetCommand("admin_meta_del_byCodeValueTblRow");
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(icmd, ref spt);
                MetaData_Table tbl = new MetaData_Table(spt);

                return tbl;
            }
            catch (SqlException e) { throw new SP_SQLDatabaseException(e); }
        }

        /// <summary>
        /// Upserts one metadata value through a single procedure call. The generic type T decides
        /// which of four value parameters carries the value.
        /// </summary>
        public static void MergeMeta<T>(string code, T value, string tableName, string colIdName = null, int? colIdValue = null, string colName = null)
        {
            DbCommand cmd;
            DbParameter p;
            char t = '_';
            // IsAssignableFrom is true here only when T is exactly double or int. Other numeric
            // types, including int?, long and decimal, fall through to 'C'.
            if (typeof(double).IsAssignableFrom(typeof(T)) || typeof(int).IsAssignableFrom(typeof(T))) t = 'N';
            if (typeof(T) == typeof(DateTime)) t = 'D';
            if (typeof(T) == typeof(XElement)) t = 'X';
            // Any type not matched above is sent as trimmed text. Because ToString is called on
            // it, value must not be null in this case or in the XML case.
            if (t == '_') t = 'C';

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("admin_meta_MERGE_byCodeValueTblRow");
            sb.AppendLine("@pa_code,");

            sb.AppendLine("@pa_colIdName,");//colIdName is not null when gathering metaname at value of col (not table) <=> colIdName or colValye

            sb.AppendLine("@pa_colIdValue,");
            sb.AppendLine("@pa_tblName,");
            sb.AppendLine("@pa_colName");// =  null for non-columnar metaname  (only for table or row metaname) 

            // Exactly one value argument is named, which matches the single value parameter added
            // in the second switch.
            switch (t)
            {
                case 'N': sb.AppendLine(",@pa_Nvalue"); break;
                case 'D': sb.AppendLine(",@pa_Dvalue"); break;
                case 'X': sb.AppendLine(",@pa_Xvalue"); break;
                case 'C': sb.AppendLine(",@pa_Cvalue"); break;
            }

            cmd = ConnexionManager.PlmMain.GetCommand(sb.ToString());

            // Arguments are bound by name in the command text, so the order in which parameters
            // are added here does not have to follow the text.
            ConnexionManager.PlmMain.AddParameter(cmd, "@pa_tblName", DbType.String, tableName);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pa_code", DbType.String, code);

            p = cmd.CreateParameter();
            p.ParameterName = "@pa_colIdName";
            p.DbType = DbType.String;
            // An empty or whitespace colIdName passes a database null. This is the
            // form used for table-level metadata, as opposed to row- or column-level.
            p.Value = string.IsNullOrWhiteSpace(colIdName) ? (object)DBNull.Value : colIdName;
            cmd.Parameters.Add(p);

            p = cmd.CreateParameter();
            p.ParameterName =  "@pa_colIdValue";
            p.DbType = DbType.Int32;
            // A null colIdValue likewise passes a database null.
            p.Value = colIdValue != null ? (object)(int)colIdValue : DBNull.Value;
            cmd.Parameters.Add(p);

            p = cmd.CreateParameter();
            p.ParameterName =  "@pa_colName";
            p.DbType = DbType.String;
            // colName is given only for column metadata. For table or row metadata, it is
            // passed as a database null.
            p.Value = string.IsNullOrWhiteSpace(colName) ? (object)DBNull.Value : colName;
            cmd.Parameters.Add(p);

            switch (t)
            {
                // An int is sent as DbType.Double as well, so both numeric types share one value
                // parameter.
                case 'N': ConnexionManager.PlmMain.AddParameter(cmd, "@pa_Nvalue", DbType.Double, value); break;
                case 'D': ConnexionManager.PlmMain.AddParameter(cmd, "@pa_Dvalue", DbType.DateTime, value); break;
                // XElement.ToString() gives the element's XML text, which is sent as an Xml
                // parameter.
                case 'X': ConnexionManager.PlmMain.AddParameter(cmd, "@pa_Xvalue", DbType.Xml, value.ToString()); break;
                case 'C':
                    ConnexionManager.PlmMain.AddParameter(cmd, "@pa_Cvalue", DbType.String, value.ToString().Trim()); 
                    break;
            }
            // Nothing is caught here, so a database error reaches the caller unwrapped.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes every row of strTableName whose strRefField column equals an empty string. For
        /// example, ("dbo.Items", "Ref") runs DELETE FROM [dbo].[Items] WHERE [Ref]=N''.
        /// </summary>
        public static void PurgeDatabase(string strTableName, string strRefField)
        {
            try
            {
                string sql = string.Empty;
                // A null or empty table name or field name makes the call do nothing, with no
                // error.
                if (string.IsNullOrEmpty(strTableName) || string.IsNullOrEmpty(strRefField))
                    return;
                // Both names are passed through QuoteName because identifiers cannot be bound as
                // parameters. SQL Server ignores trailing spaces when comparing with =, so
                // all-space values also match.
                sql = string.Format(@"DELETE FROM {0} WHERE {1}=N''",
                                    QuoteName(strTableName), QuoteName(strRefField));
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // Every exception is caught and discarded, so the caller cannot tell whether any
                // rows were deleted.
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the changes in tblMetaData through the adapter stored by the last Get call. The
        /// table should therefore come from that same call.
        /// </summary>
        public static void Save(MetaData_Table tblMetaData)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblMetaData);
        }

    }
}
