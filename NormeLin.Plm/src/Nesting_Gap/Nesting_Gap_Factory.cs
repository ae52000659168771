/*
 * Reads and writes rows of the Nesting_Gap table and wraps each result in a Nesting_Gap_Table,
 * built either from a named stored procedure or from SQL text assembled in the method. Depending
 * on the method, reads go through the caller's connection, ConnexionManager.Default or
 * ConnexionManager.PlmMain, and each read method also stores its adapter in the class-wide field.
 * Save must therefore follow the load whose rows it writes back, with no other load in between.
 * GetCommandDeleteByNesId only builds a delete command; running it is left to the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Cn;
using NormeLin.Plm.Nesting_Gap;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Nesting_Gap
{
    /// <summary>
    /// Static factory for Nesting_Gap rows; every load stores its data adapter in the shared field
    /// dataAdapter, which Save later reuses.
    /// </summary>
    public static class Nesting_Gap_Factory
    {
        #region members
        // ReSharper disable once InconsistentNaming
        static System.Data.Common.DbDataAdapter dataAdapter;
        #endregion members

        #region crud commands
        /// <summary>
        /// With no connection given, GetAll uses ConnexionManager.Default; dataAdapter is passed by
        /// ref, so GetSPAll can replace the adapter that Save later uses.
        /// </summary>
        public static Nesting_Gap_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            //---------------------------------------------------------------
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new Nesting_Gap_Table(cnxObject.GetSPAll("SP_GET_ALL_Nesting_Gap", ref dataAdapter));
        }
        public static Nesting_Gap_Table GetById(int nesId)
        {
            return new Nesting_Gap_Table(ConnexionManager.PlmMain.GetSPById("SP_GET_Nesting_Gap_BY_ID", "@nesId", nesId, ref dataAdapter));
        }
        public static Nesting_Gap_Table GetByNesBon(int nesBon)
        {
            try
            {
                // The join to Nesting only filters by nesBon, since gp.* keeps just the gap
                // columns. Ordering by nesPierce, then nesId, then gapId keeps each nesting's gaps
                // together and in gap order.
                string sqlCommand = "";
                sqlCommand += " SELECT gp.*" + Environment.NewLine;
                sqlCommand += " FROM [dbo].[Nesting_Gap] gp" + Environment.NewLine;
                sqlCommand += " INNER JOIN [dbo].[Nesting] n on n.nesId = gp.nesId" + Environment.NewLine;
                sqlCommand += " WHERE n.nesBon = @BonId" + Environment.NewLine;
                sqlCommand += " ORDER BY n.nesPierce ASC, gp.nesId ASC, gp.gapId ASC " + Environment.NewLine;

                var command = ConnexionManager.PlmMain.GetCommand(sqlCommand);
                ConnexionManager.PlmMain.AddIntParameter(command, "@BonId", nesBon);
                ConnexionManager.PlmMain.AddIntParameter(command, "@statutNest", -1);

                SP_DataTable table = null;
                // The table is filled through the ref argument, and the returned adapter replaces
                // the shared one.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);
                // Lets callers edit these columns in the loaded rows.
                ReadOnlyToFalse(table);

                return new Nesting_Gap_Table(table);
            }
            catch (Exception e)
            {
                // Any failure is logged and turned into a null result, so callers must check for
                // null before using the table.
                Log.WriteLog(e, "", "", false);
                return null;
            }

        }
        /// <summary>
        /// Returns one row per distinct combination of source interval, lengths and abgut values,
        /// with no gap or nesting ids in the result.
        /// </summary>
        public static Nesting_Gap_Table GetDistinctGaps(int mefId, List<int> nestingIdList)
        {
            try
            {
                string sqlCommand = "select distinct g1.gapNesIntIdSource, g1.gapLength, g1.gapLengthPlus, g1.gapNesIntAbgut, g1.gapSegAbgut, g1.gapPieSupAbgut from [dbo].[Nesting_Gap] g1" ;

                // A null or empty list leaves out the WHERE clause, so the distinct values come
                // from the whole table; a list of 3 and 7 gives "where g1.nesId in (3,7)".
                if (nestingIdList != null && nestingIdList.Count > 0)
                    sqlCommand += string.Format(" where g1.nesId in ({0})", string.Join(@",", nestingIdList));

                var command = ConnexionManager.Default.GetCommand(sqlCommand);

                SP_DataTable table = null;
                // The adapter built for this distinct projection becomes the shared one, so a Save
                // right after this call writes through it.
                dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref table, false, false);
                return new Nesting_Gap_Table(table);
            }
            catch (Exception e) { Log.WriteLog(e, "", "",false); return null; }
        }
        /// <summary>
        /// Keeps only gaps longer than Param.OptiIntervalLength, whose value is written into the
        /// SQL text. A mefId of zero or less leaves that length filter as the only condition.
        /// </summary>
        public static Nesting_Gap_Table GetByMefId(int mefId)
        {
            string sqlCommand = "";
            sqlCommand += " SELECT [gapId]" + Environment.NewLine;
            sqlCommand += " ,[nesId]" + Environment.NewLine;
            sqlCommand += " ,[gapNesIntId]" + Environment.NewLine;
            sqlCommand += " ,[gapNesIntIdSource]" + Environment.NewLine;
            sqlCommand += " ,[gapLength]" + Environment.NewLine;
            sqlCommand += " ,[gapLengthPlus]" + Environment.NewLine;
            sqlCommand += " ,[gapYesNo]" + Environment.NewLine;
            sqlCommand += " ,[gapNesIntAbgut]" + Environment.NewLine;
            sqlCommand += " ,[gapNesIntParentId]" + Environment.NewLine;
            sqlCommand += " ,[gapSegAbgut]" + Environment.NewLine;
            sqlCommand += " ,[gapPieSupAbgut]" + Environment.NewLine;
            sqlCommand += " ,[dateHeure]" + Environment.NewLine;
            sqlCommand += " from [dbo].[Nesting_Gap]" + Environment.NewLine;
            sqlCommand += " where gapLength> " + Param.OptiIntervalLength.ToString() + Environment.NewLine;
            // For a positive mefId, only gaps of nestings listed for that form in
            // MarkingPlanSortableView are kept; for example, mefId 12 appends "where b.MefId =12"
            // to the subquery.
            if (mefId > 0)
            {
                sqlCommand += " and nesId in" + Environment.NewLine;
                sqlCommand += "(select p.NesId from " + Environment.NewLine;
                sqlCommand += "[dbo].[MesureForm_Array] AS b" + Environment.NewLine;
                sqlCommand += "inner join dbo.MesureForm as c  on c.MefId=b.MefId" + Environment.NewLine;
                sqlCommand += "inner join [dbo].[MarkingPlanSortableView] p on  p.BarId = c.MefId" + Environment.NewLine;
                sqlCommand += "left join[dbo].[OriginalPiece] as o on   p.BarId = o.mefId" + Environment.NewLine;
                sqlCommand += "where b.MefId =" + mefId.ToString() + Environment.NewLine;
                // The OpNewFormat branches are bracketed so both stay limited to this mefId.
                sqlCommand += "AND (OpNewFormat=0" + Environment.NewLine;
                // Rows with OpNewFormat 0 count regardless of parent, while rows with OpNewFormat
                // 1 count only when pieParentPieceFormatSn is null.
                sqlCommand += "or (OpNewFormat=1 and p.pieParentPieceFormatSn is null))" + Environment.NewLine;
                sqlCommand += ")" + Environment.NewLine;
            }

            var command = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            SP_DataTable table = null;
            // As in the other loads, the adapter for this query replaces the shared one.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table, false);
            return new Nesting_Gap_Table(table);
        }
        /// <summary>
        /// Columns missing from the table are skipped, so a table without these nesting interval
        /// columns passes through unchanged.
        /// </summary>
        private static void ReadOnlyToFalse(SP_DataTable table)
        {
            if (table.Columns.Contains("nesIntLength"))
                table.Columns["nesIntLength"].ReadOnly = false;
            if (table.Columns.Contains("nesIntPieSup"))
                table.Columns["nesIntPieSup"].ReadOnly = false;
            if (table.Columns.Contains("nesIntParentId"))
                table.Columns["nesIntParentId"].ReadOnly = false;

        }
        /// <summary>
        /// Runs SP_DELETE_ALL_Nesting_Gap on the given or default connection and leaves dataAdapter
        /// as it was.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            //---------------------------------------------------------------
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll("SP_DELETE_ALL_Nesting_Gap");
        }
        /// <summary>
        /// Counts the rows of [dbo].[Nesting_Gap] on the given connection, or on the default one
        /// when none is passed.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("[dbo].[Nesting_Gap]");
        }
        public static void Save(Nesting_Gap_Table tblNesting_Gap, ConnectionFlavorBase cnxObject = null)
        {
            //---------------------------------------------------------------
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Save writes through whichever adapter the most recent load left in dataAdapter, so the table
            // passed in should come from the latest load; a load of another shape in between
            // changes the adapter used.
            cnxObject.SaveTable(dataAdapter, tblNesting_Gap);
        }
        #endregion crud commands

        #region Projet_Nesting_Gap commands
        /// <summary>
        /// nesId is formatted straight into the text, so 42 gives "WHERE nesId = 42". The command
        /// is created on PlmMain but not executed here.
        /// </summary>
        public static System.Data.Common.DbCommand GetCommandDeleteByNesId(int nesId)
        {
            string sqlCommand = "";
            sqlCommand += "DELETE [Nesting_Gap]" + Environment.NewLine;
            sqlCommand += string.Format("WHERE nesId = {0}", nesId) + Environment.NewLine;

            return ConnexionManager.PlmMain.GetCommand(sqlCommand);
        }
        #endregion Projet_Nesting_Gap commands
    }
}
