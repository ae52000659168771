/*
 * Reads, writes and cleans up rows of EXPORT_FLAG. The read methods fill an ExportFlag_Table
 * through ConnexionManager.PlmMain and keep the DbDataAdapter in the shared static m_Adp, which
 * Save later uses to write changes back, so a read must come before Save. The SetExportFlag
 * overloads turn an enum status and an exception into a command for the ExportFlag_Set stored
 * procedure on ConnexionManager.Default and return it without running it. The orphan methods build
 * multi-statement scripts that count or delete flag rows whose table, export or company has no
 * match.
 */
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.ExportFlag
{
    public static class ExportFlag_Factory
    {
        /// <summary>
        /// Every read overwrites this field, so Save uses the adapter from the latest read by any
        /// caller.
        /// </summary>
        private static DbDataAdapter m_Adp;
        public static ExportFlag_Table GetAll()
        {
            return new ExportFlag_Table(ConnexionManager.PlmMain.GetSPAll("ExportFlag", ref m_Adp));
        }
        /// <summary>
        /// The join to TABLES means a table name absent from TABLES returns no rows, and any
        /// exception returns null instead of throwing.
        /// </summary>
        public static ExportFlag_Table GetExportFlag(int exportId, string tableName, int rowId)
        {
            DbCommand cmd;
            ExportFlag_Table result;
            SP_DataTable dt = null;
            try
            {
                string sqlSelect = "SELECT * " + System.Environment.NewLine;
                sqlSelect += "FROM EXPORT_FLAG " + System.Environment.NewLine;
                sqlSelect += " INNER JOIN TABLES ON XFG_TBL_NAME = TBL_NAME " + System.Environment.NewLine;
                sqlSelect += " WHERE TBL_NAME = @CHR_ID " + System.Environment.NewLine;
                sqlSelect += " AND XFG_EXP_ID = @XFG_EXP_ID AND XFG_ROW_ID = @XFG_ROW_ID " + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sqlSelect);
                ConnexionManager.PlmMain.AddParameter(cmd, "@XFG_EXP_ID", System.Data.DbType.Int32, (exportId));
                ConnexionManager.PlmMain.AddParameter(cmd, "@CHR_ID", System.Data.DbType.String, (tableName));
                ConnexionManager.PlmMain.AddParameter(cmd, "@XFG_ROW_ID", System.Data.DbType.Int32, (rowId));
                m_Adp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                result = new ExportFlag_Table(dt);
            }
            catch
            {
                result = null;
            }
            return result;
        }
        public static ExportFlag_Table GetByRowIdList(int[] idList, string tableName)
        {
            string sqlSelect = string.Empty;
            DbCommand cmd;
            SP_DataTable dt = null;
            sqlSelect += " SELECT DISTINCT TBL_NAME AS 'TABLES_TABLE_NAME' " + System.Environment.NewLine;
            sqlSelect += "FROM EXPORT_FLAG " + System.Environment.NewLine;
            sqlSelect += " INNER JOIN TABLES ON XFG_TBL_NAME = TBL_NAME " + System.Environment.NewLine;
            sqlSelect += " where TBL_NAME = @CHR_ID and XFG_ROW_ID in (SELECT ID FROM @ID_LIST) " + System.Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sqlSelect);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@ID_LIST", idList);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@CHR_ID", tableName);
            m_Adp = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new ExportFlag_Table(dt);
        }
        /// <summary>
        /// Relies on m_Adp having been set by an earlier read; the adapter decides which changes
        /// reach the database.
        /// </summary>
        public static void Save(ExportFlag_Table tblExpFlag)
        {
            ConnexionManager.PlmMain.SaveTable(m_Adp, tblExpFlag);
        }
        public static DbCommand SetExportFlag<TEnum>(int exportId, string tableName, int rowId, TEnum status, Exception ex) where TEnum : struct, IConvertible
        {
            // The struct and IConvertible constraints still allow int or double, so this check
            // rejects non-enum types at runtime.
            if (typeof(TEnum).IsEnum == false)
                throw new ArgumentException("status doit être une enum");
            string comment = string.Empty;
            if (ex != null)
            {
                comment = ex.Message;
                if (ex is ValvoNia.Base.Exceptions.BaseException)
                {
                    if (!string.IsNullOrWhiteSpace(((ValvoNia.Base.Exceptions.BaseException)ex).MessageDetail))
                        comment += "\r\n" + ((ValvoNia.Base.Exceptions.BaseException)ex).MessageDetail + "\r\n\r\n";
                }
            }
            // Convert.ToInt32 stores the enum's numeric value; an underlying value outside the
            // Int32 range throws OverflowException.
            return SetExportFlag(exportId, tableName, rowId, Convert.ToInt32(status), comment);
        }
        public static DbCommand SetExportFlag<TEnum>(int exportId, string tableName, int rowId, TEnum status, string comment) where TEnum : struct, IConvertible
        {
            if (typeof(TEnum).IsEnum == false)
                throw new ArgumentException("status doit être une enum");
            return SetExportFlag(exportId, tableName, rowId, Convert.ToInt32(status), comment);
        }
        public static DbCommand SetExportFlag(int exportId, string tableName, int rowId, int status, string comment)
        {
            DbCommand cmd = ConnexionManager.Default.GetCommand("ExportFlag_Set");

            cmd.CommandType = CommandType.StoredProcedure;
            ConnexionManager.Default.AddParameter(cmd, "@XFG_EXP_ID", DbType.Int32, exportId);
            ConnexionManager.Default.AddParameter(cmd, "@CHR_ID", DbType.String, tableName);
            ConnexionManager.Default.AddParameter(cmd, "@XFG_ROW_ID", DbType.Int32, rowId);
            ConnexionManager.Default.AddParameter(cmd, "@XFG_STA", DbType.Int32, status);
            ConnexionManager.Default.AddParameter(cmd, "@XFG_COMMENT", DbType.String, comment);
            ConnexionManager.Default.AddOutputParameter(cmd, "@EFG_ID", DbType.Int32);
            return cmd;
        }
        public static int GetExportFlagOrphanCount(int companyId = -1)
        {
            string script = "";
            script = script + "DECLARE @COUNT INT = 0" + Environment.NewLine;
            script += Environment.NewLine;

            script = AppendOrphanCountHead(script);
            script = script + " TABLES ON XFG_TBL_NAME = TBL_NAME" + Environment.NewLine;
            script = script + " where TBL_NAME is null" + Environment.NewLine;
            // With companyId 5 this appends " and XFG_CPY_ID <> 5", leaving that company's rows
            // out of the count.
            script = AppendCompanyFilter(script, " and XFG_CPY_ID <> {0}", companyId);
            script += Environment.NewLine;

            script = AppendOrphanCountHead(script);
            script = script + " EXPORT" + Environment.NewLine;
            script = script + " on XFG_EXP_ID = EXP_ID" + Environment.NewLine;
            script = script + " where EXP_ID is null" + Environment.NewLine;
            script = AppendCompanyFilter(script, " and XFG_CPY_ID <> {0}", companyId);
            script += Environment.NewLine;

            script = AppendOrphanCountHead(script);
            script = script + " COMPANY" + Environment.NewLine;
            script = script + " on XFG_CPY_ID = CPY_ID" + Environment.NewLine;
            script = script + " where CPY_ID is null" + Environment.NewLine;
            script = AppendCompanyFilter(script, " and XFG_CPY_ID <> {0}", companyId);
            script += Environment.NewLine;

            script = script + "SELECT @COUNT" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(script);
            int result;
            try
            {
                result = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Runs three deletes in order, one each for missing table, export and company. Each
        /// removes at most batchSize rows, so one call can delete up to three times batchSize.
        /// Returns true when execution raises no exception and false on any failure.
        /// </summary>
        public static bool DeleteExportFlagOrphan(int batchSize, int companyId = -1)
        {
            string script = "";
            // With XACT_ABORT on, a runtime error stops the whole batch instead of letting later
            // statements run after a failed delete.
            script = "SET XACT_ABORT ON" + Environment.NewLine;
            script += Environment.NewLine;

            script = AppendOrphanDeleteHead(script, batchSize);
            script = script + "LEFT JOIN TABLES" + Environment.NewLine;
            script = script + "ON XFG_TBL_NAME = TBL_NAME" + Environment.NewLine;
            script = script + "WHERE TBL_NAME Is NULL" + Environment.NewLine;
            script = AppendCompanyFilter(script, "AND XFG_CPY_ID <> {0}", companyId);
            script += Environment.NewLine;

            script = AppendOrphanDeleteHead(script, batchSize);
            script = script + "LEFT JOIN EXPORT" + Environment.NewLine;
            script = script + "ON XFG_EXP_ID = EXP_ID" + Environment.NewLine;
            script = script + "WHERE EXP_ID Is NULL" + Environment.NewLine;
            script = AppendCompanyFilter(script, "AND XFG_CPY_ID <> {0}", companyId);
            script += Environment.NewLine;

            script = AppendOrphanDeleteHead(script, batchSize);
            script = script + "LEFT JOIN COMPANY" + Environment.NewLine;
            script = script + "ON XFG_CPY_ID = CPY_ID" + Environment.NewLine;
            script = script + "WHERE CPY_ID Is NULL" + Environment.NewLine;
            script = AppendCompanyFilter(script, "AND XFG_CPY_ID <> {0}", companyId);
            script += Environment.NewLine;

            script = script + "SELECT COUNT(*)" + Environment.NewLine;
            script = script + "FROM EXPORT_FLAG" + Environment.NewLine;
            script = script + "WHERE XFG_TBL_NAME IS NULL" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(script);
            bool result;
            try
            {
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Ends with LEFT JOIN so the caller appends the joined table name and its ON clause.
        /// </summary>
        private static string AppendOrphanCountHead(string script)
        {
            script = script + "SELECT @COUNT = @COUNT + COUNT(*)" + Environment.NewLine;
            script = script + " FROM EXPORT_FLAG" + Environment.NewLine;
            script = script + " LEFT JOIN" + Environment.NewLine;
            return script;
        }
        /// <summary>
        /// With batchSize 500 this gives "DELETE / TOP (500) EXPORT_FLAG / FROM EXPORT_FLAG", and
        /// the caller adds the join. A batchSize of zero or less drops TOP, so every matching row
        /// is deleted.
        /// </summary>
        private static string AppendOrphanDeleteHead(string script, int batchSize)
        {
            script = script + "DELETE" + Environment.NewLine;
            if (batchSize > 0)
                script = script + string.Format("TOP ({0}) EXPORT_FLAG", batchSize) + Environment.NewLine;
            else
                script = script + "EXPORT_FLAG" + Environment.NewLine;
            script = script + "FROM EXPORT_FLAG" + Environment.NewLine;
            return script;
        }
        /// <summary>
        /// Only a positive companyId adds the filter; the default of -1 leaves every company's rows
        /// in scope.
        /// </summary>
        private static string AppendCompanyFilter(string script, string format, int companyId)
        {
            if (companyId > 0)
                script = script + string.Format(format, companyId) + Environment.NewLine;
            return script;
        }
    }
    /// <summary>
    /// Each property reads and writes the column of the same name through the base indexer as an
    /// untyped object.
    /// </summary>
    public class ExportFlag_Row : Row
    {
        public object XFG_EXP_ID { get => this["XFG_EXP_ID"]; set => this["XFG_EXP_ID"] = value; }

        public object XFG_TBL_NAME { get => this["XFG_TBL_NAME"]; set => this["XFG_TBL_NAME"] = value; }

        public object XFG_ROW_ID { get => this["XFG_ROW_ID"]; set => this["XFG_ROW_ID"] = value; }

        public object XFG_STA { get => this["XFG_STA"]; set => this["XFG_STA"] = value; }

        public object XFG_RTC { get => this["XFG_RTC"]; set => this["XFG_RTC"] = value; }

        public object XFG_COMMENT { get => this["XFG_COMMENT"]; set => this["XFG_COMMENT"] = value; }

        public ExportFlag_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public ExportFlag_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
    }
}
