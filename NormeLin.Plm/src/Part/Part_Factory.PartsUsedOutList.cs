/*
 * Runs SQL against the PLM tables of used parts, used assemblies and majorations. Each method
 * builds its statement as a string, attaches parameters and executes it through the connection
 * helpers. Assembly ids travel as a list parameter named @AssIdList, which the SQL reads through a
 * subquery. PartsUsedOutList and GetMajorationValue fill a table through GetSPTableEtDataAdapter
 * and store the returned adapter in the _da field, so whichever of them ran last decides what that
 * field holds. When no connection is passed, the methods that accept one fall back to
 * ConnexionManager.PlmMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        #region Method

        /// <summary>
        /// Collection des Pieces d'une liste d'assemblage
        /// </summary>
        /// <param name="assIdList"></param>
        /// <returns></returns>
        public static bool PartsUsedOutList(HashSet<int> assIdList, ConnectionMsSql connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            System.Data.Common.DbCommand cmd;

            string sql = "";

            sql += "DELETE FROM dbo.SPN_PART_USED_OUT" + Environment.NewLine;
            sql += "FROM  dbo.SPN_PART_USED_OUT" + Environment.NewLine;
            sql += "INNER JOIN dbo.SPN_ASSEMBLY_USED_OUT " + Environment.NewLine;


            // The command is created from the first text so that the list parameter can be
            // attached to it.
            cmd = connection.GetCommand(sql);

            connection.AddIdListParameter(cmd, assIdList, "@AssIdList");

            sql = "SELECT DISTINCT dbo.SPN_PART_USED.ID, dbo.SPN_PART_USED.PROGRAMMING_TYPE, dbo.SPN_PART_USED.DWG_ID" + Environment.NewLine;
            sql += "FROM dbo.SPN_PART_USED" + Environment.NewLine;
            sql += "INNER JOIN SPN_ASSEMBLY_USED ON dbo.SPN_ASSEMBLY_USED.ID = dbo.SPN_PART_USED.ASS_ID_REFERENCE" + Environment.NewLine;
            sql += " AND ASS_ID IN(SELECT assIdList FROM @AssIdList);";
            // Assigning CommandText replaces the earlier text with this SELECT, while @AssIdList
            // stays on the command, so the SELECT is the statement that GetSPTableEtDataAdapter
            // runs.
            cmd.CommandText = sql;

            _da = connection.GetSPTableEtDataAdapter(cmd, ref tbl);

            // Only the row count is used: true means at least one used part joins to an assembly
            // in the list. The selected columns are not read here.
            if(tbl.Rows.Count > 0)
            {
                return true;
            }

            return false;
            
        }

    

        /// <summary>
        /// update TRT_ID and PNT_ID in PART_USED from assIdList
        /// </summary>
        /// <param name="assIdList"></param>
        /// <param name="trtId"></param>
        /// <param name="pntId"></param>
        public static void SetTrtIdAndPntIdUpdate(HashSet<int> assIdList, int trtId, int pntId)
        {

            System.Data.Common.DbCommand cmd;

            string sql = "";

            sql += "UPDATE [dbo].[SPN_PART_USED]" + Environment.NewLine;
            sql += "set" + Environment.NewLine;

            // An id of -1 or below leaves its column out of the SET list. For example, trtId 5
            // with pntId -1 gives TRT_ID = @TRT_ID, PART_USED_MODIFIED_DATE = GETDATE().
            if (trtId > -1)
            {
                sql += "SPN_PART_USED.TRT_ID = @TRT_ID";
            }

            if (trtId > -1 && pntId > -1)
            {
                sql += "," + Environment.NewLine;
            }

            if (pntId > -1)
            {
                sql += "SPN_PART_USED.PAINT_ID = @PAINT_ID";
            }

            // The modified date is always set, so the SET list is never empty. The comma before it
            // is added only when an id column came first, so both ids at -1 give just
            // PART_USED_MODIFIED_DATE = GETDATE().
            sql += Environment.NewLine + (trtId > -1 || pntId > -1 ? ", " : "") + "PART_USED_MODIFIED_DATE = GETDATE()" + Environment.NewLine;
            sql += "FROM dbo.SPN_PART_USED INNER JOIN dbo.SPN_ASSEMBLY_USED ON dbo.SPN_PART_USED.ASS_ID_REFERENCE = dbo.SPN_ASSEMBLY_USED.ID" + Environment.NewLine;
            sql += "WHERE dbo.SPN_PART_USED.ASMB_ID IN (SELECT assIdList FROM @AssIdList);" + Environment.NewLine;

            cmd = ConnexionManager.Default.GetCommand(sql);

            ConnexionManager.PlmMain.AddIdListParameter(cmd, assIdList, "@AssIdList");

            // Both id parameters are added whatever their value, even when the built SQL does not
            // reference them.
            ConnexionManager.PlmMain.AddParameter(cmd, "@TRT_ID", DbType.Int32, trtId);

            ConnexionManager.PlmMain.AddParameter(cmd, "@PAINT_ID", DbType.Int32, pntId);

            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);

        }

        // Filter prefix and columns by which another version's PartView_Table reads the surcharge rows of a product;
        // nothing shows them: each is named after itself (chosen).
        public const string PrdId = "PrdId"; // chosen
        public const string PrdMajorationValue = "PrdMajorationValue"; // chosen
        public const string PrdQtyMajorationValue = "PrdQtyMajorationValue"; // chosen

        /// <summary>
        /// Returns majoration rows as the UNION of two queries. With dwgId above 0, the first part
        /// takes the rows of that drawing with their DWG_ID, and the second part adds every row of
        /// comId with DWG_ID shown as NULL. A row matching both can therefore appear twice, once
        /// per DWG_ID value. With dwgId 0 or less, both parts are the same COM_ID query, and
        /// UNION's removal of duplicates leaves each row of the company once.
        /// </summary>
        public static DataTable GetMajorationValue(int comId, int dwgId, ConnectionFlavorBase connection = null)
        {
            if (connection == null) connection = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            System.Data.Common.DbCommand cmd;

            string sql = "SELECT ";

            sql += "dbo.SPN_PLM_MAJORATIONS.ID" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.COM_ID" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.TYPE" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.STATUT" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.MAJORATION" + Environment.NewLine;

            if (dwgId > 0)
            {
                sql += ",dbo.SPN_PLM_MAJORATIONS.DWG_ID" + Environment.NewLine;
            }
            else
            {
                sql += ",NULL AS DWG_ID" + Environment.NewLine;
            }

            sql += "FROM  dbo.SPN_PLM_MAJORATIONS" + Environment.NewLine;

            // This test must match the one on the selected DWG_ID column above, so that the column
            // and its filter stay consistent.
            if (dwgId > 0)
            {
                sql += "WHERE dbo.SPN_PLM_MAJORATIONS.DWG_ID = @DWG_ID";
            }
            else
            {
                sql += "WHERE dbo.SPN_PLM_MAJORATIONS.COM_ID = @COM_ID";
            }


            sql += Environment.NewLine + "UNION" + Environment.NewLine;

            sql += "SELECT dbo.SPN_PLM_MAJORATIONS.ID" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.COM_ID" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.TYPE" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.STATUT" + Environment.NewLine;
            sql += ",dbo.SPN_PLM_MAJORATIONS.MAJORATION" + Environment.NewLine;
            // NULL AS DWG_ID keeps the column count and order equal to the first part, which UNION
            // requires.
            sql += ",NULL AS DWG_ID" + Environment.NewLine;
            sql += "FROM dbo.SPN_PLM_MAJORATIONS" + Environment.NewLine;
            sql += "WHERE dbo.SPN_PLM_MAJORATIONS.COM_ID = @COM_ID";

            cmd = connection.GetCommand(sql);

            connection.AddIntParameter(cmd, "@COM_ID", comId);

            // @DWG_ID is added even when dwgId is 0 or less and the SQL does not use it.
            connection.AddIntParameter(cmd, "@DWG_ID", dwgId);

            _da = connection.GetSPTableEtDataAdapter(cmd, ref tbl, false, false);

            return tbl;
        }

        

        #endregion
    }
}
