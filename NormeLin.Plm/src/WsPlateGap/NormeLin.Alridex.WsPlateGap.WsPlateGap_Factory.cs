/*
 * Loads and saves workstation plate-gap rules through ConnexionManager.PlmMain. Each of the three
 * filtered loaders builds SQL text that keeps only rows with WSPG_DELETED = 0 and WSPG_VALID = 1.
 * It then appends optional filters, binds parameters and wraps the fetched table in a
 * WsPlateGap_Table. Every loader also overwrites the one shared static adapter, and Save writes
 * through that adapter, so a table should be saved before another load replaces it. The filtered
 * loaders log any exception and return null instead of throwing, so callers must check the result.
 */
using System;
using System.Data;
using System.Data.Common;

using ValvoNia.Base;
using NormeLin.Plm.WsPlateGap;

namespace NormeLin.Plm.WsPlateGap
{
    public static class WsPlateGap_Factory
    {
        /// <summary>
        /// Static, so it is shared by every caller and thread. It holds the adapter of the latest
        /// load, whichever method made it, and Save uses it to push changes back.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// The adapter is passed by reference, so the helper may replace the shared adapter. Unlike
        /// the other loaders, errors here are not caught.
        /// </summary>
        public static WsPlateGap_Table GetAll()
        {
            return new WsPlateGap_Table(ConnexionManager.PlmMain.GetSPAll("dbo.WS_PLATE_GAP", ref dataAdapter));
        }

        /// <summary>
        /// Récupérer les règles du poste, avec le nom des matériaux
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="wsId"></param>
        /// <param name="machineType"></param>
        /// <returns></returns>
        public static WsPlateGap_Table GetByWsIdWithMatCod(int cpyId, int wsId, int? machineType = 0)
        {
            // Example: cpyId = 2, wsId = 7 and machineType left at its default 0 adds the MACH_COD
            // filter with value 0. Only an explicit null drops that filter and its parameter.
            string query = "";
            DbCommand cmd;
            SP_DataTable dtTbl = null;
            WsPlateGap_Table wsPlateGapTable;

            try
            {
                #region query 

                query += @"
                SELECT WSPG.*, MCTH.MCTH_THK, MAT_COD.MAT_COD_ID, MAT_COD.MAT_COD_NAM
                FROM dbo.WS_PLATE_GAP AS WSPG

                LEFT OUTER JOIN  dbo.MACHINE_THICKNESS AS MCTH
	                ON (WSPG.MCTH_ID = MCTH.MCTH_ID)

                LEFT OUTER JOIN dbo.MATERIAL_CODE AS MAT_COD
	                ON MAT_COD.MAT_COD_ID = WSPG.MAT_COD_ID

                WHERE WSPG_DELETED = 0
                AND WSPG_VALID = 1 " + System.Environment.NewLine;

                // With this filter, the left join to MACHINE_THICKNESS no longer keeps gap rows
                // without a matching thickness. Their MACH_COD is NULL and fails the comparison.
                if (machineType != null)
                {
                    query += @" AND MCTH.MACH_COD = @machineType ";
                }

                // The copy and workstation filters always follow the optional machine filter, so
                // the text stays valid whether or not that filter was added.
                query += @"
                AND WSPG.COPY_ID = @copyId
                AND WS_ID = @wsId " + System.Environment.NewLine;

                #endregion

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "wsId", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(cmd, "copyId", DbType.Int32, cpyId);

                // The parameter is added under the same null test as its SQL filter, so the query
                // text and the parameter list stay in step.
                if (machineType != null)
                    ConnexionManager.PlmMain.AddParameter(cmd, "machineType", DbType.Int32, machineType);

                // Replaces the shared adapter with this query's adapter and fills dtTbl through
                // the ref argument. If dtTbl stays null, the column changes below throw and the
                // catch returns null.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtTbl);

                // Rendre certaines colonnes modifiables dans le résultat obtenu
                // Car elles viennent d'une requete 
                dtTbl.Columns["MCTH_THK"].ReadOnly = false;
                // These columns come from a left join, so gaps without a material code carry NULL
                // there, and the table must accept NULL in them.
                dtTbl.Columns["MAT_COD_ID"].AllowDBNull = true;
                dtTbl.Columns["MAT_COD_NAM"].AllowDBNull = true;

                wsPlateGapTable = new WsPlateGap_Table(dtTbl);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a null return is the only failure signal.
                Log.WriteLog(ex, "WsPlateGap_Factory.GetByWsIdWithMatCod", "", false);
                wsPlateGapTable = null;
            }

            return wsPlateGapTable;
        }

        /// <summary>
        /// Table qui regroupe les règles utilisées pour un ordonnancement
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="nesId"></param>
        /// <param name="machineType"></param>
        /// <returns></returns>
        public static WsPlateGap_Table GetByCpyIdWithMatCod(int cpyId, int nesId = -1, int? machineType = 0)
        {
            DbCommand cmd;
            SP_DataTable dtResult = null;
            string query;
            WsPlateGap_Table wsPlateGapWorkStation;

            try
            {
                #region query

                // nesId defaults to -1, which skips the nesting join. The machine filter works as
                // in GetByWsIdWithMatCod: 0 is the default and null drops it.
                query = "";

                query += @"
                SELECT DISTINCT 
	                WSPG.WS_ID, WSPG.WSPG_VALID, WSPG.USR_IDM, WSPG.WSPG_MODIFICATION_DATE, 
                    WSPG.WSPG_3D_MACHINE, WSPG.WSPG_COMMON_CUT, 
	                WSPG.MCTH_ID, WSPG.MAT_COD_ID, WSPG.COPY_ID,
	                WSPG.WSPG_BOTTOM, WSPG.WSPG_DELETED, WSPG.USR_IDC, 
	                WSPG.WSPG_ABSTRACT_LINE, WSPG.WSPG_SKELETON, WSPG.WSPG_RIGHT_BYPASS, 
	                WSPG.WSPG_BOTTOM_BYPASS, WSPG.WSPG_LEFT_BYPASS, WSPG.WSPG_TOP_BYPASS, 
	                WSPG.WSPG_PART, WSPG.WSPG_TOP, WSPG.WSPG_CREATION_DATE, 
	                WSPG.WSPG_RIGHT, WSPG.WSPG_LEFT, MCTH_THK, WSPG.WSPG_ID,
                    MAT_COD.MAT_COD_ID, MAT_COD.MAT_COD_NAM 
                
                FROM PRODUCTION_SYSTEM.dbo.WS_PLATE_GAP AS WSPG " + System.Environment.NewLine;

                // Example: nesId = 5 inner-joins the NESTBAR_NST rows with PN_ID = 5 whose NST_COD
                // equals the gap's MCTH_ID, so only those gaps remain. DISTINCT folds the
                // duplicates this join makes when several such rows share a code.
                if (nesId > 0)
                {
                    query += @"
                inner join PRODUCTION_SYSTEM.dbo.NESTBAR_NST on NESTBAR_NST.NST_COD = WSPG.MCTH_ID
	                and PN_ID= @nesId " + System.Environment.NewLine;
                }

                // The thickness subquery is limited to the same copyId, so thickness values come
                // only from that copy. Gaps whose MCTH_ID has no match there keep a NULL
                // thickness.
                query += @"
                LEFT JOIN PRODUCTION_SYSTEM.dbo.MATERIAL_CODE AS MAT_COD
                ON MAT_COD.MAT_COD_ID = WSPG.MAT_COD_ID

                LEFT JOIN (
	                SELECT M_T.MACH_COD, M_T.MCTH_THK, M_T.MCTH_ID, M_T.MATC_ID, M_T.COPY_ID,
		                M_T.MCTH_VALID, M_T.MCTH_DELETED, M_T.USR_IDM
	                FROM PLM_SITE_MAIN.dbo.MACHINE_THICKNESS AS M_T
	                WHERE M_T.COPY_ID = @copyId
                ) AS M_T
                ON WSPG.MCTH_ID = M_T.MCTH_ID " + System.Environment.NewLine;

                if (nesId > 0)
                {
                    // This is appended to the ON clause of the thickness join, not to WHERE, so it
                    // narrows which thickness rows match rather than which gaps are returned.
                    query += @" AND NESTBAR_NST.NST_COD = M_T.MCTH_ID " + System.Environment.NewLine;
                }

                query += @"where WSPG_DELETED = 0
                and WSPG_VALID = 1 " + System.Environment.NewLine;

                if (machineType != null)
                {
                    // As in GetByWsIdWithMatCod, this comparison drops gaps that have no joined
                    // thickness row.
                    query += @" AND M_T.MACH_COD = @machineType " + System.Environment.NewLine;
                }

                query += @"
                and WSPG.COPY_ID = @copyId
                 " + System.Environment.NewLine;

                #endregion

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "copyId", DbType.Int32, cpyId);
                // nesId is bound even when the query text has no @nesId placeholder.
                ConnexionManager.PlmMain.AddParameter(cmd, "nesId", DbType.Int32, nesId);

                if (machineType != null)
                    ConnexionManager.PlmMain.AddParameter(cmd, "machineType", DbType.Int32, machineType);

                // Unlike GetByWsIdWithMatCod, no column is made writable or nullable here, so the
                // joined columns keep whatever settings the helper gives them.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtResult);
                wsPlateGapWorkStation = new WsPlateGap_Table(dtResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WS_PLATE_GAP_Factory.GetByCpyIDWithMatCod", "", false);
                wsPlateGapWorkStation = null;
            }

            return wsPlateGapWorkStation;
        }

        /// <summary>
        /// Récupérer les règles du poste, avec le nom des matériaux
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="machineType"></param>
        /// <returns></returns>
        public static WsPlateGap_Table GetByWsId(int wsId, int? machineType = 0)
        {
            SP_DataTable dtResult = null;
            string query;
            DbCommand cmd;
            WsPlateGap_Table wsPlateGapTable;

            try
            {
                #region query 

                query = "";

                query += @"
                SELECT DISTINCT 
	                WSPG.WS_ID, WSPG.WSPG_VALID, WSPG.USR_IDM, WSPG.WSPG_MODIFICATION_DATE, 
                    WSPG.WSPG_3D_MACHINE, WSPG.WSPG_COMMON_CUT, 
	                WSPG.MCTH_ID, WSPG.MAT_COD_ID, WSPG.COPY_ID,
	                WSPG.WSPG_BOTTOM, WSPG.WSPG_DELETED, WSPG.USR_IDC, 
	                WSPG.WSPG_ABSTRACT_LINE, WSPG.WSPG_SKELETON, WSPG.WSPG_RIGHT_BYPASS, 
	                WSPG.WSPG_BOTTOM_BYPASS, WSPG.WSPG_LEFT_BYPASS, WSPG.WSPG_TOP_BYPASS, 
	                WSPG.WSPG_PART, WSPG.WSPG_TOP, WSPG.WSPG_CREATION_DATE, 
	                WSPG.WSPG_RIGHT, WSPG.WSPG_LEFT, MCTH.MCTH_THK, WSPG.WSPG_ID,
                    MAT_COD.MAT_COD_ID, MAT_COD.MAT_COD_NAM 

                FROM WS_PLATE_GAP AS WSPG
                
                LEFT OUTER JOIN MATERIAL_CODE AS MAT_COD
                ON MAT_COD.MAT_COD_ID = WSPG.MAT_COD_ID

                LEFT OUTER JOIN MACHINE_THICKNESS AS MCTH
                ON MCTH.MCTH_ID = WSPG.MCTH_ID

                WHERE WSPG_DELETED = 0
                AND WSPG_VALID = 1 " + System.Environment.NewLine;

                if (machineType != null)
                {
                    query += @"
                    AND MCTH.MACH_COD = @machineType " + System.Environment.NewLine;
                }

                // No copy filter is applied, so rules of every copy for this workstation are
                // returned.
                query += @"
                AND WSPG.WS_ID = @wsId
                " + System.Environment.NewLine;


                #endregion

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "wsId", DbType.Int32, wsId);

                if (machineType != null)
                    ConnexionManager.PlmMain.AddParameter(cmd, "machineType", DbType.Int32, machineType);

                // Replaces the shared adapter, so a later Save goes through this query's adapter.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtResult);
                wsPlateGapTable = new WsPlateGap_Table(dtResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WS_PLATE_GAP_Factory.GetByWsId", "", false);
                wsPlateGapTable = null;
            }

            return wsPlateGapTable;
        }

        public static void DeleteAll()
        {
            string query = @"dbo.WS_PLATE_GAP";
            // The table name, not a SQL statement, is handed to PlmMain.DeleteAll. The shared
            // adapter is not involved.
            ConnexionManager.PlmMain.DeleteAll(query);
        }

        public static int NbEnregistrement()
        {
            string query = @"dbo.WS_PLATE_GAP";

            // Counts through PlmMain.GetRowCount on the same table name and leaves the shared
            // adapter untouched.
            return ConnexionManager.PlmMain.GetRowCount(query);
        }

        public static void Save(WsPlateGap_Table tblWsPlateGap)
        {
            // Uses whichever adapter the latest load stored, so the table passed in should come
            // from that load. A table from an earlier load would go through the newer query's
            // adapter.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblWsPlateGap);
        }

    }
}
