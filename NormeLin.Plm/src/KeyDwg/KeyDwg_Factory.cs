/*
 * Reads drawing-to-assembly link rows ("key drawings") from the PLM database and returns them as
 * KeyDwg_Table objects. Some reads call stored procedures; others send SQL text built at run time,
 * shaped by the flags in ValvoNia.Base.Param. Each read leaves its data adapter in one shared
 * static field, and Save later writes a modified table back through whatever adapter the latest
 * read left there, after attaching a new delete command. Most queries list the same long set of
 * column aliases and fill the columns they cannot read with constants such as 0, '' or 'IMPORT',
 * so different queries can feed one table shape. Single ids are bound as Int32 parameters, and id
 * sets go through the SQL Server list parameter.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Newtonsoft.Json;
using NormeLin;
using ValvoNia.Base;
using ZalneBex.Enums;

namespace NormeLin.Plm.KeyDwg

{
    /// <summary>
    /// The class is static, so every caller in the process shares its one adapter field.
    /// </summary>
    public static class KeyDwg_Factory 
    {

        /// <summary>
        /// The query methods that build their own command assign this field directly, and GetSPById
        /// and GetSPAll receive it by ref or out. GetDataRowByDwgIdAndAssId and GetKeyDwgBarre
        /// replace it too, so any read between loading a table and saving it makes Save use that
        /// later query's adapter. It is null until the first read.
        /// </summary>
        private static DbDataAdapter m_dataAdapter;

        /// <summary>
        /// Runs stored procedure sp_GET_KEY_DWG_BY_ASS_ID with the assembly id bound to ASS_ID and
        /// wraps the resulting table. The adapter field is passed by ref so the helper can replace
        /// it, which ties a later Save to this query.
        /// </summary>
        public static KeyDwg_Table GetByAssId(int iIdASS)
        {
            //methode stockProcedure
            return new KeyDwg_Table(ConnexionManager.PlmMain.GetSPById("sp_GET_KEY_DWG_BY_ASS_ID", "ASS_ID", iIdASS, ref m_dataAdapter, ""));
        }

        /// <summary>
        /// Same pattern as GetByAssId, keyed on the drawing id through sp_GET_KEY_DWG_BY_DWG_ID.
        /// </summary>
        public static KeyDwg_Table GetByDwgId(int iIdDWG)
        {
            //methode stockProcedure
            return new KeyDwg_Table(ConnexionManager.PlmMain.GetSPById("sp_GET_KEY_DWG_BY_DWG_ID", "DWG_ID", iIdDWG, ref m_dataAdapter, ""));
        }

        public static KeyDwg_Table GetForProjectComposer(int comId)
        {
 
            string requete = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dataT = null;

            // First branch: one row per drawing of the company. Only dwg is read, so the link
            // columns get the constants 0 or ''. UNION ALL pairs columns by position and takes the
            // result names from this branch, so adding or moving a column here needs the same
            // change in the second branch.
            requete += "SELECT " + "\r\n";
            requete += "       'IMPORT' AS ORIGIN," + "\r\n";
            requete += "       0 AS KEY_DWG_ID," + "\r\n";
            requete += "       0 AS KEY_DWG_STATUS," + "\r\n";
            requete += "       0 AS ASS_ID," + "\r\n";
            requete += "       0 AS DWG_ID," + "\r\n";
            requete += "       0 AS PRT_ID," + "\r\n";
            requete += "       0 AS KEY_DWG_LONG," + "\r\n";
            requete += "       0 AS KEY_DWG_MASSE," + "\r\n";
            requete += "       DWG_REFERENCE AS KEY_DWG_REF," + "\r\n";
            requete += "       DWG_MASTER," + "\r\n";
            requete += "       '-' AS DWG_MASTER_REF," + "\r\n";
            requete += "       SPDATE.ConvertDateFormatToString(NULL) AS DWG_ACTUAL_RELEASE_DATE," + "\r\n";
            requete += "       0 AS KEY_DWG_IDX," + "\r\n";
            requete += "       '' AS ASSEMBLAGE," + "\r\n";
            requete += "       '' AS LNK_STATUS," + "\r\n";
            requete += "       0 AS DWG_ID," + "\r\n";
            requete += "       DWG_REFERENCE AS DWG_REF," + "\r\n";
            requete += "       COM_ID," + "\r\n";
            requete += "       DWG_FINISH_FILE," + "\r\n";
            requete += "       DWG_LIB_ROUTE," + "\r\n";
            requete += "       SPDATE.ConvertDateFormatToString(NULL) AS DWG_RELEASE_DATE," + "\r\n";
            requete += "       DWG_SETUP_RUNNING_NB," + "\r\n";
            requete += "       DWG_RUNNING_NB," + "\r\n";
            requete += "       DWG_SCALE," + "\r\n";
            requete += "       DWG_WEIGHT," + "\r\n";
            requete += "       DWG_FORMAT," + "\r\n";
            requete += "       DWG_DESIGN_TIME," + "\r\n";
            requete += "       DWG_LAYOUT_ID," + "\r\n";
            requete += "       DWG_INDICE," + "\r\n";
            requete += "       DWG_LAYOUT_ROTATION," + "\r\n";
            requete += "       DWG_LAYOUT_MARGIN," + "\r\n";
            requete += "       0 AS DWG_REF_ID," + "\r\n";
            requete += "       DWG_REFERENCE AS RefDoc, 0 AS PRT_REF_ID, '' AS ASS_CODE, '' AS EPT_CODE," + "\r\n";
            requete += " Dwg_LAYOUT_PIVOT, Dwg_LAYOUT_SCALE, Dwg_LAYOUT_CODE, " + "\r\n";
            requete += " Dwg_LAYOUT_NAME, Dwg_LAYOUT_WIDTH, Dwg_LAYOUT_HEIGHT, " + "\r\n";
            requete += " Dwg_LAYOUT_A0_WIDTH, Dwg_LAYOUT_A0_HEIGHT, 0 AS DWG_IN_NEST, " + "\r\n";
            requete += " 0 AS DWG_THICKNESS,DBO.SP_FUNC_GET_STATUS_ASSEMBLY_BY_ORDER(99,'SP_GET_KEY_DWG_BY_COM_ID_FROM_ALL') AS DWG_STATUS, " + "\r\n";
            requete += " 0 AS PHASE" + "\r\n";
            requete += "\r\n";

            // With these literals 99 = 0 is false, so the CASE gives 'N' on every row of this
            // branch whatever ASS_ID holds.
            requete += "       ,CASE WHEN (0 = 0 AND 99 = 0 AND 0 = ASS_ID) THEN 'Y' ELSE 'N' END AS ACTIVE_MODE" + "\r\n";

            // Each drawing appears once in this branch, so its use count is the constant 1; the
            // "\r\n" added next separates it from the FROM.
            requete += ",1  AS NB_USE  ";

            requete += "\r\n";
            requete += "  from dwg";
            // The pieces are joined with no separator, so each optional fragment below starts with
            // a space; without it keywords would fuse, e.g. "<> 450and".
            requete += " where COM_ID = @COM_ID ";
            requete += "  and dwg.DWG_STATUS <> 450";
            // With phase management on, this branch keeps only drawings whose phase is 0.
            if (ValvoNia.Base.Param.bPhase)
                requete += " and Dwg.phase = 0" + "\r\n";

            // With plan-quantity mode on, a drawing stays only if its layout id is above 0 or it
            // has at least one JSON_MASSE_VOLUMIQUE_DWG row; DWG_LAYOUT_ID 0 with no mass row
            // drops it.
            if (ValvoNia.Base.Param.bQuantitePlan)
                requete += " and (dwg.DWG_LAYOUT_ID > 0 or exists (select top 1 * from JSON_MASSE_VOLUMIQUE_DWG where JSON_DWG_ID = dwg.DWG_ID))" + "\r\n";

            // With revision management on, a drawing that another DWG row names as its DWG_MASTER
            // is left out, so only drawings that no row points to as master remain.
            if (ValvoNia.Base.Param.GestionRevision)
                requete += " and not exists (select top 1 * from DWG DWG2 where DWG2.DWG_MASTER = Dwg.DWG_ID)" + "\r\n";


            // From here the second branch's columns must line up one-for-one with the list above.
            requete += " Union all" + "\r\n";

            // Second branch: one row per composer link row FF. It carries the link's own ids,
            // reference and index together with the drawing's current data.
            requete += "   select FF.ORIGIN, FF.KEY_DWG_ID, FF.KEY_DWG_STATUS, FF.ASS_ID, FF.DWG_ID, FF.PRT_ID, FF.KEY_DWG_LONG, FF.KEY_DWG_MASSE," + "\r\n";
            requete += " FF.KEY_DWG_REF, FF.DWG_MASTER, FF.DWG_MASTER_REF," + "\r\n";
            requete += " SPDATE.ConvertDateFormatToString(DWG.DWG_RELEASE_DATE) AS DWG_ACTUAL_RELEASE_DATE, " + "\r\n";
            requete += " KEY_DWG_IDX, BonDeCom AS ASSEMBLAGE, LNK_STATUS, DWG.DWG_ID,  " + "\r\n";
            requete += " dwg.DWG_REFERENCE AS DWG_REF, " + "\r\n";
            requete += " DWG.COM_ID," + "\r\n";
            requete += " DWG.DWG_FINISH_FILE," + "\r\n";
            requete += " DWG.DWG_LIB_ROUTE," + "\r\n";
            requete += " SPDATE.ConvertDateFormatToString(DWG.DWG_RELEASE_DATE) AS DWG_RELEASE_DATE ," + "\r\n";
            requete += " DWG.DWG_SETUP_RUNNING_NB," + "\r\n";
            requete += " DWG.DWG_RUNNING_NB," + "\r\n";
            requete += " DWG.DWG_SCALE," + "\r\n";
            requete += " DWG.DWG_WEIGHT," + "\r\n";
            requete += " DWG.DWG_FORMAT," + "\r\n";
            requete += " DWG.DWG_DESIGN_TIME," + "\r\n";
            requete += " DWG.DWG_LAYOUT_ID," + "\r\n";
            requete += " DWG.DWG_INDICE," + "\r\n";
            requete += " DWG.DWG_LAYOUT_ROTATION," + "\r\n";
            requete += " DWG.DWG_LAYOUT_MARGIN," + "\r\n";
            requete += " DWG.COM_ID AS DWG_REF_ID," + "\r\n";
            requete += " dwg.DWG_REFERENCE AS RefDoc , prttbl.prt_id as PRT_REF_ID, assAbs.BonDeCom as ASS_CODE, compartTbl.EPT_CODE," + "\r\n";
            requete += " DWG.Dwg_LAYOUT_PIVOT, DWG.DWG_LAYOUT_SCALE, DWG.DWG_LAYOUT_CODE, " + "\r\n";
            requete += " DWG.DWG_LAYOUT_NAME, DWG.DWG_LAYOUT_WIDTH, DWG.DWG_LAYOUT_HEIGHT, " + "\r\n";
            requete += " DWG.DWG_LAYOUT_A0_WIDTH, DWG.DWG_LAYOUT_A0_HEIGHT, 0 AS DWG_IN_NEST, " + "\r\n";
            requete += " DWG_THICKNESS, assAbs.DWG_STATUS, assAbs.PHASE" + "\r\n";

            // 99 = 0 is false here as well, so ACTIVE_MODE is 'N' on every row whatever DWT_ID and
            // ASS_ID hold.
            requete += "       ,CASE WHEN (FF.DWT_ID = 0 AND 99 = 0 AND FF.ASS_ID = assAbs.ASS_ABSTRACT_ID) THEN 'Y' ELSE 'N' END AS ACTIVE_MODE" + "\r\n";

            // The window count runs over this branch's rows before the union, so a drawing linked
            // to three assemblies gets NB_USE 3 on each of its three rows.
            requete += ",COUNT(*) OVER(PARTITION by DWG.DWG_ID) NB_USE ";

            // The inner joins drop a link row whose drawing or abstract assembly row is missing;
            // the abstract list is read with NOLOCK.
            requete += " from JSON_PROJECT_COMPOSER_KEY_DWG FF" + "\r\n";
            requete += "     inner join DWG on FF.DWG_ID = dwg.DWG_ID" + "\r\n";
            requete += "     inner join ASS_ABSTRACT_LIST assAbs (NOLOCK)  on FF.ASS_ID = assAbs.ASS_ABSTRACT_ID" + "\r\n";
            // CROSS APPLY acts like an inner join, so a link row for which the function returns
            // nothing leaves the result.
            requete += "     cross apply dbo.SP_FUNC_GET_PRT_ID_AND_EPT_CODE_BY_COM_ID_AND_KEY_DWG_REF_AND_ASS_ID(FF.COM_ID,FF.KEY_DWG_REF,FF.ASS_ID) as prttbl" + "\r\n";
            requete += "     cross apply dbo.sp_func_gest_get_component_pct(trackgestDocId.EPT_ID, rstDoc.PDB_ID, rstDoc.PRT_ID, CST_GRP) as compartTbl" + "\r\n";
            requete += " where comId = @COM_ID " + "\r\n";
            // Only this branch requires SUP_ID 0; status 450 is excluded in both branches.
            requete += "   and DWG.SUP_ID = 0" + "\r\n";
            requete += "   and DWG.DWG_STATUS <> 450";

            // Applies the same master rule as the first branch, here to linked drawings.
            if ( ValvoNia.Base.Param.GestionRevision)
                requete += "   and not exists (select top 1 * from DWG DWG2 where DWG2.DWG_MASTER = DWG.DWG_ID)" + "\r\n";

            // Suppression des dossier désynchro dans Vault
            requete += "     and not exists (select top 1 *" + "\r\n";
            requete += "                       from JSON_VAULT_FILE_REFERENCE JSON_VAULT_FILE_REFERENCE" + "\r\n";
            requete += "                      where JSON_VAULT_FILE_REFERENCE.PLM_ID = dwg.DWG_ID" + "\r\n";
            requete += "                        and JSON_VAULT_FILE_REFERENCE.PLM_TABLE_NAME = 'DWG'" + "\r\n";
            // A drawing is excluded only by a reference row for table 'DWG' flagged 1; drawings
            // with no reference row stay in.
            requete += "                        and JSON_VAULT_FILE_REFERENCE.IS_DESYNCHRONIZE = 1)" + "\r\n";


            // The ORDER BY sorts the combined result. First-branch rows all have KEY_DWG_ID 0 and
            // come ahead of link rows with positive ids, and the order among equal ids is not
            // fixed.
            requete += "   ORDER BY KEY_DWG_ID" + "\r\n";

            // Paramètres
            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            // This single COM_ID parameter serves every @COM_ID in both branches.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "COM_ID", comId);
            // The helper fills dataT and returns the adapter that filled it; keeping that adapter
            // in the shared field is what lets Save write this table back.
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataT);

            return new KeyDwg_Table(dataT);
        }

        /// <summary>
        /// Calls stored procedure sp_GET_KEY_DWG_BY_DWG_ID_AND_ASS_ID with both ids bound as Int32
        /// and keeps its adapter for Save.
        /// </summary>
        public static KeyDwg_Table GetByDwgIdAndAssId(int iIdDWG, int iIdASS)
        {
            //methode stockProcedure
            DbCommand cmd;
            SP_DataTable dataT = null;

            cmd = ConnexionManager.PlmMain.GetCommand("sp_GET_KEY_DWG_BY_DWG_ID_AND_ASS_ID");
            ConnexionManager.PlmMain.AddParameter(cmd, "ASS_ID", DbType.Int32, iIdASS);
            ConnexionManager.PlmMain.AddParameter(cmd, "DWG_ID", DbType.Int32, iIdDWG);
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataT);

            return new KeyDwg_Table(dataT);
        }

        /// <summary>
        /// Same as GetByDwgIdAndAssId, but for a set of assemblies passed as one list parameter
        /// named ASS_IDS.
        /// </summary>
        public static KeyDwg_Table GetByDwgIdAndAssIds(int dwgId, HashSet<int> assIds)
        {
            DbCommand cmd;
            SP_DataTable dataT = null;

            cmd = ConnexionManager.PlmMain.GetCommand("sp_GET_KEY_DWG_BY_DWG_ID_AND_ASS_IDS");
            // The set is added through AddIdListParameter, which is reached by casting to
            // ConnectionMsSqlBase; on any other connection type that cast throws
            // InvalidCastException.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "DWG_ID", dwgId);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, assIds, "ASS_IDS");
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataT);

            return new KeyDwg_Table(dataT);
        }

        /// <summary>
        /// Loads every row returned by sp_GET_KEY_DWG_ALL, and the adapter comes back through out
        /// into the shared field.
        /// </summary>
        public static KeyDwg_Table GetAll()
        {
            //method stockProcedure
            return new KeyDwg_Table(ConnexionManager.PlmMain.GetSPAll("sp_GET_KEY_DWG_ALL", out m_dataAdapter));
        }

        /// <summary>
        /// Lists the drawings of import batch iNoImport. The column shape matches
        /// GetForProjectComposer's first branch, but the first alias is ORIGINE, and DWG_STATUS,
        /// PHASE and ACTIVE_MODE are constants.
        /// </summary>
        public static KeyDwg_Table GetForImport(int iNoImport)
        {
            string requete;
            DbCommand cmd = null;
            SP_DataTable dataT = null;
            KeyDwg_Table returnTable;

            // The catch below rethrows unchanged, so callers see database errors directly. A
            // failure before the fill leaves the adapter field as it was.
            try
            {
                requete = "select" + System.Environment.NewLine;
                requete += "       'IMPORT' as ORIGINE," + System.Environment.NewLine;
                requete += "       0 as KEY_DWG_ID," + System.Environment.NewLine;
                requete += "       0 as KEY_DWG_STATUS," + System.Environment.NewLine;
                requete += "       0 as ASS_ID," + System.Environment.NewLine;
                requete += "       0 as DWG_ID," + System.Environment.NewLine;
                requete += "       0 as PRT_ID," + System.Environment.NewLine;
                requete += "       0 as KEY_DWG_LONG," + System.Environment.NewLine;
                requete += "       0 as KEY_DWG_MASSE," + System.Environment.NewLine;
                requete += "       DWG_REFERENCE as KEY_DWG_REF," + System.Environment.NewLine;
                requete += "       DWG_MASTER," + System.Environment.NewLine;
                requete += "       '-' as DWG_MASTER_REF," + System.Environment.NewLine;
                requete += "       SPDATE.ConvertDateFormatToString(NULL) as DWG_ACTUAL_RELEASE_DATE," + System.Environment.NewLine;
                requete += "       0 as KEY_DWG_IDX," + System.Environment.NewLine;
                requete += "       '' as ASSEMBLAGE," + System.Environment.NewLine;
                requete += "       '' as LNK_STATUS," + System.Environment.NewLine;
                requete += "       0 as DWG_ID," + System.Environment.NewLine;
                requete += "       DWG_REFERENCE as DWG_REF," + System.Environment.NewLine;
                requete += "       COM_ID," + System.Environment.NewLine;
                requete += "       DWG_FINISH_FILE," + System.Environment.NewLine;
                requete += "       DWG_LIB_ROUTE," + System.Environment.NewLine;
                requete += "       SPDATE.ConvertDateFormatToString(NULL) as DWG_RELEASE_DATE," + System.Environment.NewLine;
                requete += "       DWG_SETUP_RUNNING_NB," + System.Environment.NewLine;
                requete += "       DWG_RUNNING_NB," + System.Environment.NewLine;
                requete += "       DWG_SCALE," + System.Environment.NewLine;
                requete += "       DWG_WEIGHT," + System.Environment.NewLine;
                requete += "       DWG_FORMAT," + System.Environment.NewLine;
                requete += "       DWG_DESIGN_TIME," + System.Environment.NewLine;
                requete += "       DWG_LAYOUT_ID," + System.Environment.NewLine;
                requete += "       DWG_INDICE," + System.Environment.NewLine;
                requete += "       DWG_LAYOUT_ROTATION," + System.Environment.NewLine;
                requete += "       DWG_LAYOUT_MARGIN," + System.Environment.NewLine;
                requete += "       0 as DWG_REF_ID," + System.Environment.NewLine;
                requete += "       DWG_REFERENCE as RefDoc, 0 AS PRT_REF_ID, '' AS ASS_CODE, '' AS EPT_CODE," + System.Environment.NewLine;
                requete += " Dwg_LAYOUT_PIVOT, Dwg_LAYOUT_SCALE, Dwg_LAYOUT_CODE, " + System.Environment.NewLine;
                requete += " Dwg_LAYOUT_NAME, Dwg_LAYOUT_WIDTH, Dwg_LAYOUT_HEIGHT, " + System.Environment.NewLine;
                requete += " Dwg_LAYOUT_A0_WIDTH, Dwg_LAYOUT_A0_HEIGHT, 0 as DWG_IN_NEST, " + System.Environment.NewLine;
                requete += " 0  as DWG_THICKNESS, 0 as DWG_STATUS, 0 AS PHASE " + System.Environment.NewLine;

                // ACTIVE_MODE is the literal 'N', the same value the composer query's CASE gives.
                requete += "       ,'N' AS ACTIVE_MODE" + "\r\n";

                // A drawing is kept only if its COM_ID is positive, its status is not 450, SUP_ID
                // is 0 and IMPORT_EXPORT lists it under the requested import number.
                requete += "FROM DWG ";
                requete += " where COM_ID > 0 ";
                requete += "  and dwg.DWG_STATUS <> 450";
                requete += " and DWG.DWG_ID IN (SELECT DWG_ID FROM IMPORT_EXPORT WHERE NO_IMPORT = @NO_IMPORT) " + System.Environment.NewLine;
                requete += " AND SUP_ID = 0 " + System.Environment.NewLine;

                // Gestion révision désactivé
                // Suppression des réf qui sont au statut obsolettes sauf si lot sélectionné
                if ((!ValvoNia.Base.Param.GestionRevision) && (iNoImport <= 0))
                {

                    // Runs only when revision management is off and no positive batch number was
                    // given. For each DWG_MASTER returned by the inner subquery, this NOT IN
                    // removes the status-450 drawing with the highest DWG_ID.
                    requete += " AND DWG_ID NOT IN" + System.Environment.NewLine;
                    requete += " (select DWG_ID" + System.Environment.NewLine;
                    requete += "  from DWG DWG" + System.Environment.NewLine;
                    requete += "       join" + System.Environment.NewLine;
                    requete += "       (select DWG_MASTER, MAX(DWG_ID) AS DWG_ID" + System.Environment.NewLine;
                    requete += "          from DWG" + System.Environment.NewLine;
                    requete += "        where" + System.Environment.NewLine;
                    requete += "           DWG_STATUS = 450 AND" + System.Environment.NewLine;
                    requete += "           DWG_MASTER " + System.Environment.NewLine;
                    requete += "           IN (SELECT master_DWG FROM DWG DWG0 " + System.Environment.NewLine;
                    requete += "                    LEFT JOIN NOMENCLATURE ON NOMENCLATURE.NMC_DWG_ID = DWG0.DWG_ID," + System.Environment.NewLine;
                    requete += "                    (select AUTO, DWG_ID, DWG_MASTER AS master_DWG from DWG0) sqlz" + System.Environment.NewLine;
                    requete += "        where NMC_DWG_ID IS NULL AND AUTO > sqlz.AUTO AND DWG0.DWG_ID = sqlz.DWG_ID)" + System.Environment.NewLine;
                    requete += " GROUP BY DWG_MASTER" + System.Environment.NewLine;
                    requete += " )DWG1 ON DWG1.DWG_ID = DWG.DWG_ID" + System.Environment.NewLine;
                    requete += " )" + System.Environment.NewLine;
                }

                // NO_IMPORT is bound as an Int32 parameter, so the batch number never enters the
                // SQL text.
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(requete);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "NO_IMPORT", DbType.Int32, iNoImport);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DUS_COM_ID", DbType.Int32, CurrentCompany.ID);
                m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dataT, false, false);

                returnTable = new KeyDwg_Table(dataT);
            }
            catch
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
            return returnTable;
        }

        /// <summary>
        /// Returns link rows for one drawing when dwgId is positive, otherwise for a whole company
        /// when comId is positive; fromArchive chooses the archive connection. Any error, including
        /// both ids being zero or negative, is logged and gives null instead of an exception, so
        /// callers must check for null.
        /// </summary>
        public static KeyDwg_Table GetForAssemblyView(int comId, int dwgId, int assId, bool fromArchive = false)
        {
            DbCommand cmd = null;
            SP_DataTable dataT = null;
            string requete = "";
            KeyDwg_Table returnTable;
            try
            {

                // dwgId takes precedence: with dwgId 12 and comId 3 only the drawing branch runs
                // and comId is ignored.
                if (dwgId > 0)
                {
                    // Drawing branch: one row per composer link row of this drawing. The link
                    // values come straight from PCK and the drawing data from DWG.
                    requete += " SELECT " + System.Environment.NewLine;
                    requete += "       'IMPORT' AS ORIGIN," + System.Environment.NewLine;
                    requete += "       PCK.KEY_DWG_ID AS KEY_DWG_ID," + System.Environment.NewLine;
                    requete += "       PCK.KEY_DWG_STATUS AS KEY_DWG_STATUS," + System.Environment.NewLine;
                    requete += "       PCK.ASS_ID AS ASS_ID," + System.Environment.NewLine;
                    requete += "       PCK.DWG_ID AS DWG_ID," + System.Environment.NewLine;
                    requete += "       PCK.PRT_ID AS PRT_ID," + System.Environment.NewLine;
                    requete += "       PCK.KEY_DWG_LONG AS KEY_DWG_LONG," + System.Environment.NewLine;
                    requete += "       PCK.KEY_DWG_MASSE AS KEY_DWG_MASSE," + System.Environment.NewLine;
                    requete += "       PCK.KEY_DWG_REF AS KEY_DWG_REF," + System.Environment.NewLine;
                    requete += "       PCK.DWG_MASTER AS DWG_MASTER," + System.Environment.NewLine;
                    requete += "       PCK.DWG_MASTER_REF AS DWG_MASTER_REF," + System.Environment.NewLine;
                    requete += "       SPDATE.ConvertDateFormatToString(DWG.DWG_RELEASE_DATE) AS DWG_ACTUAL_RELEASE_DATE, " + System.Environment.NewLine;
                    requete += "       PCK.KEY_DWG_IDX AS KEY_DWG_IDX, ASS.BonDeCom AS ASSEMBLAGE, PCK.LNK_STATUS AS LNK_STATUS, DWG.DWG_ID,  " + System.Environment.NewLine;
                    requete += "       DWG.DWG_REFERENCE AS DWG_REF, " + System.Environment.NewLine;
                    requete += "       DWG.COM_ID," + System.Environment.NewLine;
                    requete += "       DWG.DWG_FINISH_FILE," + System.Environment.NewLine;
                    requete += "       DWG.DWG_LIB_ROUTE," + System.Environment.NewLine;
                    requete += "       SPDATE.ConvertDateFormatToString(DWG.DWG_RELEASE_DATE) AS DWG_RELEASE_DATE ," + System.Environment.NewLine;
                    requete += "       DWG.DWG_SETUP_RUNNING_NB," + System.Environment.NewLine;
                    requete += "       DWG.DWG_RUNNING_NB," + System.Environment.NewLine;
                    requete += "       DWG.DWG_SCALE," + System.Environment.NewLine;
                    requete += "       DWG.DWG_WEIGHT," + System.Environment.NewLine;
                    requete += "       DWG.DWG_FORMAT," + System.Environment.NewLine;
                    requete += "       DWG.DWG_DESIGN_TIME," + System.Environment.NewLine;
                    requete += "       DWG.DWG_LAYOUT_ID," + System.Environment.NewLine;
                    requete += "       DWG.DWG_INDICE," + System.Environment.NewLine;
                    requete += "       DWG.DWG_LAYOUT_ROTATION," + System.Environment.NewLine;
                    requete += "       DWG.DWG_LAYOUT_MARGIN," + System.Environment.NewLine;
                    requete += "       DWG.COM_ID AS DWG_REF_ID," + System.Environment.NewLine;
                    requete += "       DWG.DWG_REFERENCE AS RefDoc , prttbl.prt_id as PRT_REF_ID, ASS.BonDeCom as ASS_CODE, compartTbl.EPT_CODE," + System.Environment.NewLine;
                    requete += " DWG.Dwg_LAYOUT_PIVOT, DWG.DWG_LAYOUT_SCALE, DWG.DWG_LAYOUT_CODE, " + System.Environment.NewLine;
                    requete += " DWG.DWG_LAYOUT_NAME, DWG.DWG_LAYOUT_WIDTH, DWG.DWG_LAYOUT_HEIGHT, " + System.Environment.NewLine;
                    requete += " DWG.DWG_LAYOUT_A0_WIDTH, DWG.DWG_LAYOUT_A0_HEIGHT, 0 as DWG_IN_NEST , " + System.Environment.NewLine;
                    requete += " DWG_THICKNESS, DWG_STATUS, DWG.PHASE" + System.Environment.NewLine;

                    requete += "       ,'N' AS ACTIVE_MODE" + "\r\n";

                    // The comma join, with the WHERE below, acts as an inner join of link rows to
                    // their drawing.
                    requete += " from JSON_PROJECT_COMPOSER_KEY_DWG PCK, DWG" + System.Environment.NewLine;

                    // Takes at most one tracking row whose reference equals the link's reference
                    // in the drawing's company. CROSS APPLY drops the link row when there is none,
                    // and with no ORDER BY the row that TOP 1 picks is not fixed.
                    requete += " cross apply (select top 1 JSON_DWG_TRACK_GEST.*" + "\r\n";
                    requete += "                from JSON_DWG_TRACK_GEST (NOLOCK)" + "\r\n";
                    requete += "               where DWG_REFERENCE = PCK.KEY_DWG_REF" + "\r\n";
                    requete += "                 and COM_ID = DWG.COM_ID) trackgestDocId" + "\r\n";

                    // Looks up one abstract assembly entry for the link's ASS_ID and this drawing
                    // whose IMPORT_DATA_INDEX equals KEY_DWG_IDX and which has a tracking and a
                    // production record. With no match the row is removed.
                    requete += " cross apply (SELECT TOP 1 JSON_ASS_ABSTRACT_LIST.BonDeCom, JSON_TRACK_ASSEMBLY.DOC_ID,JSON_TRACK_ASSEMBLY.DOC_TYPE" + System.Environment.NewLine;
                    requete += "                  FROM JSON_DWG_NOM_ASS (NOLOCK), JSON_TRACK_ASSEMBLY (NOLOCK), JSON_ASS_ABSTRACT_LIST (NOLOCK), EPT_PRODUCTIONRECORD (NOLOCK)" + System.Environment.NewLine;
                    requete += "                 where JSON_DWG_NOM_ASS.ASS_ID = JSON_ASS_ABSTRACT_LIST.ASS_ID" + System.Environment.NewLine;
                    requete += "                   AND JSON_ASS_ABSTRACT_LIST.ASS_ABSTRACT_ID = JSON_TRACK_ASSEMBLY.ASS_ABSTRACT_ID" + System.Environment.NewLine;
                    requete += "                   AND JSON_DWG_NOM_ASS.DWG_ID = DWG.DWG_ID" + System.Environment.NewLine;
                    requete += "                   AND JSON_ASS_ABSTRACT_LIST.ASS_ID = PCK.ASS_ID" + System.Environment.NewLine;
                    requete += "                   AND EPT_PRODUCTIONRECORD.EPT_ID = JSON_TRACK_ASSEMBLY.EPT_ID" + System.Environment.NewLine;
                    requete += "                   AND JSON_ASS_ABSTRACT_LIST.IMPORT_DATA_INDEX = PCK.KEY_DWG_IDX) assAbs" + System.Environment.NewLine;

                    // Looks up PRT_REF_ID for each link by company, reference and assembly; this
                    // is also an inner apply, so an empty result removes the row.
                    requete += " cross apply dbo.SP_FUNC_GET_PRT_ID_AND_EPT_CODE_BY_COM_ID_AND_KEY_DWG_REF_AND_ASS_ID(PCK.COM_ID,PCK.KEY_DWG_REF,PCK.ASS_ID) as prttbl" + "\r\n";
                    requete += " cross apply dbo.sp_func_gest_get_component_pct(PCK.KEY_DWG_IDX, trackgestDocId.EPT_ID, rstDoc.PDB_ID, rstDoc.PRT_ID, CST_GRP) as compartTbl" + System.Environment.NewLine;

                    requete += " WHERE PCK.DWG_ID = DWG.DWG_ID AND PCK.ASS_ID = ASS.ASS_ID " + System.Environment.NewLine;
                    requete += " AND DWG.SUP_ID = 0 " + System.Environment.NewLine;
                    // dwgId is written into the SQL as text; it is a positive int here, so that
                    // text is digits only.
                    requete += " AND DWG.DWG_ID = " + dwgId.ToString() + " " + System.Environment.NewLine;
                    // The assembly filter is added only for a positive assId; 0 or a negative
                    // value keeps every assembly of the drawing.
                    if (assId > 0)
                    {
                        requete += " AND ASS.ASS_ID = " + System.Environment.NewLine;
                        requete += "  " + assId.ToString() + System.Environment.NewLine;
                    }
                    requete += "  order by " + System.Environment.NewLine;
                    requete += "  key_dwg_id " + System.Environment.NewLine;

                    // Only the command is built here; the fill at the end serves both branches and
                    // uses the same fromArchive connection.
                    cmd = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetCommand(requete);

                }
                else
                {
                    // Company branch: one batch that first sets @ASS_ID and @GroupePrt, then lists
                    // each drawing of the company with its composer links, if any.
                    if (comId > 0)
                    {
                        // Both variables start as NULL; with plan-quantity mode off, @GroupePrt is
                        // never assigned and stays NULL.
                        requete += " DECLARE @ASS_ID INT;" + System.Environment.NewLine;
                        requete += " DECLARE @GroupePrt INT;" + System.Environment.NewLine;
                        if(ValvoNia.Base.Param.bQuantitePlan)
                        {
                            // Takes the MAX of the company's Dem default groups, counting a null
                            // default as 0. With no Dem row at all MAX gives NULL, which IsNull
                            // later turns into a PRT_ID of 0.
                            requete += " SELECT @GroupePrt = Max(Isnull(Dem_Default_Pdb, 0)) FROM Dem WHERE dem_Com_Id = @COM_ID;" + System.Environment.NewLine;
                            // Sets @ASS_ID to the negated SP_AGGREGATE result over the company's
                            // abstract assemblies with DWT_ID 0 and DWG_STATUS other than 99. An
                            // assembly without a nomenclature row for the group adds a 0.
                            requete += " SELECT @ASS_ID=-SP_AGGREGATE((case when JSON_PROCESS_MIN_NOMENCLATURE_BY_GROUP.ASS_ID is not null then JSON_PROCESS_MIN_NOMENCLATURE_BY_GROUP.ASS_ID " + System.Environment.NewLine;
                            requete += "               ELSE 0 END))" + System.Environment.NewLine;
                            requete += " FROM ASS_ABSTRACT_LIST" + System.Environment.NewLine;
                            requete += " LEFT JOIN JSON_PROCESS_MIN_NOMENCLATURE_BY_GROUP ON JSON_PROCESS_MIN_NOMENCLATURE_BY_GROUP.ASS_ID = ASS_ABSTRACT_LIST.ASS_ID" + System.Environment.NewLine;
                            requete += " WHERE " + System.Environment.NewLine;
                            requete += " ASS_ABSTRACT_LIST.DWT_ID=0" + System.Environment.NewLine;
                            requete += " AND ASS_ABSTRACT_LIST.COM_ID=@COM_ID" + System.Environment.NewLine;
                            requete += " AND ASS_ABSTRACT_LIST.DWG_STATUS<>99" + System.Environment.NewLine;
                            requete += " AND (JSON_PROCESS_MIN_NOMENCLATURE_BY_GROUP.PDB_ID = @GroupePrt OR  JSON_PROCESS_MIN_NOMENCLATURE_BY_GROUP.PDB_ID is NULL)" + System.Environment.NewLine;
                        } else
                        {
                            // With @ASS_ID NULL, "PCK.ASS_ID = @ASS_ID" below is never true, so
                            // only rows whose PCK.ASS_ID is NULL pass, including drawings with no
                            // composer row.
                            requete += " SET @ASS_ID = NULL" + System.Environment.NewLine;
                        }
                        requete += " SELECT " + System.Environment.NewLine;
                        requete += "       'IMPORT' AS ORIGIN," + System.Environment.NewLine;
                        // The LEFT JOIN gives drawings with no composer row all-NULL PCK columns,
                        // and the Isnull defaults keep these columns non-null.
                        requete += "       Isnull(PCK.KEY_DWG_ID,0) AS KEY_DWG_ID," + System.Environment.NewLine;
                        requete += "       Isnull(PCK.KEY_DWG_STATUS,0) AS KEY_DWG_STATUS," + System.Environment.NewLine;
                        requete += "       Isnull(PCK.ASS_ID,0) AS ASS_ID," + System.Environment.NewLine;
                        requete += "       DWG.DWG_ID AS DWG_ID," + System.Environment.NewLine;
                        requete += "       IsNull(@GroupePrt,0) AS PRT_ID," + System.Environment.NewLine;
                        requete += "       Isnull(PCK.KEY_DWG_LONG,0) AS KEY_DWG_LONG," + System.Environment.NewLine;
                        requete += "       Isnull(PCK.KEY_DWG_MASSE,0) AS KEY_DWG_MASSE," + System.Environment.NewLine;
                        // The reference falls back to the drawing's own: a drawing with no link
                        // row and reference A-100 gets KEY_DWG_REF A-100.
                        requete += "       Isnull(PCK.KEY_DWG_REF,dwg.DWG_REFERENCE) AS KEY_DWG_REF," + System.Environment.NewLine;
                        requete += "       Isnull(PCK.DWG_MASTER,0) AS DWG_MASTER," + System.Environment.NewLine;
                        requete += "       Isnull(PCK.DWG_MASTER_REF,0) AS DWG_MASTER_REF," + System.Environment.NewLine;
                        requete += "       SPDATE.ConvertDateFormatToString(DWG.DWG_RELEASE_DATE) AS DWG_ACTUAL_RELEASE_DATE, " + System.Environment.NewLine;
                        requete += "       Isnull(PCK.KEY_DWG_IDX,0) AS KEY_DWG_IDX, '' AS ASSEMBLAGE, Isnull(PCK.LNK_STATUS,'') AS LNK_STATUS, DWG.DWG_ID,  " + System.Environment.NewLine;
                        requete += "       DWG.DWG_REFERENCE AS DWG_REF, " + System.Environment.NewLine;
                        requete += "       DWG.COM_ID," + System.Environment.NewLine;
                        requete += "       DWG.DWG_FINISH_FILE," + System.Environment.NewLine;
                        requete += "       DWG.DWG_LIB_ROUTE," + System.Environment.NewLine;
                        requete += "       SPDATE.ConvertDateFormatToString(DWG.DWG_RELEASE_DATE) AS DWG_RELEASE_DATE ," + System.Environment.NewLine;
                        requete += "       DWG.DWG_SETUP_RUNNING_NB," + System.Environment.NewLine;
                        requete += "       DWG.DWG_RUNNING_NB," + System.Environment.NewLine;
                        requete += "       DWG.DWG_SCALE," + System.Environment.NewLine;
                        requete += "       DWG.DWG_WEIGHT," + System.Environment.NewLine;
                        requete += "       DWG.DWG_FORMAT," + System.Environment.NewLine;
                        requete += "       DWG.DWG_DESIGN_TIME," + System.Environment.NewLine;
                        requete += "       DWG.DWG_LAYOUT_ID," + System.Environment.NewLine;
                        requete += "       DWG.DWG_INDICE," + System.Environment.NewLine;
                        requete += "       DWG.DWG_LAYOUT_ROTATION," + System.Environment.NewLine;
                        requete += "       DWG.DWG_LAYOUT_MARGIN," + System.Environment.NewLine;
                        requete += "       DWG.COM_ID AS DWG_REF_ID," + System.Environment.NewLine;
                        requete += "       DWG.DWG_REFERENCE AS RefDoc , 0 as PRT_REF_ID, ASS.BonDeCom as ASS_CODE, '' AS EPT_CODE ," + System.Environment.NewLine;
                        requete += " DWG.Dwg_LAYOUT_PIVOT, DWG.DWG_LAYOUT_SCALE, DWG.DWG_LAYOUT_CODE, " + System.Environment.NewLine;
                        requete += " DWG.DWG_LAYOUT_NAME, DWG.DWG_LAYOUT_WIDTH, DWG.DWG_LAYOUT_HEIGHT, " + System.Environment.NewLine;
                        requete += " DWG.DWG_LAYOUT_A0_WIDTH, DWG.DWG_LAYOUT_A0_HEIGHT, 0 as DWG_IN_NEST , " + System.Environment.NewLine;
                        requete += " Isnull(DWG_THICKNESS,0) AS DWG_THICKNESS, DWG_STATUS AS DWG_STATUS, DWG.PHASE" + System.Environment.NewLine;

                        // Gives 'Y' only when @ASS_ID is exactly 0; a NULL @ASS_ID makes the
                        // comparison unknown, so the ELSE gives 'N'.
                        requete += "       ,CASE WHEN (@ASS_ID = 0) THEN 'Y' ELSE 'N' END AS ACTIVE_MODE" + "\r\n";

                        requete += "FROM DWG " + System.Environment.NewLine;
                        // The LEFT JOIN keeps drawings with no composer row, and a drawing with
                        // two composer rows appears twice.
                        requete += " LEFT JOIN JSON_PROJECT_COMPOSER_KEY_DWG PCK ON PCK.DWG_ID = DWG.DWG_ID " + System.Environment.NewLine;
                        // OUTER APPLY keeps the drawing when no assembly entry matches, and the
                        // assAbs columns are then NULL.
                        requete += " OUTER APPLY (SELECT TOP 1 JSON_ASS_ABSTRACT_LIST.*, JSON_DWG_NOM_ASS.IDX AS ASS_ORDER" + System.Environment.NewLine;
                        requete += "                FROM JSON_DWG_NOM_ASS (NOLOCK), JSON_ASS_ABSTRACT_LIST (NOLOCK), ASS_ABSTRACT_LIST (NOLOCK) ASS" + System.Environment.NewLine;
                        requete += "                   , EPT_PRODUCTIONRECORD" + System.Environment.NewLine;
                        requete += "                WHERE JSON_DWG_NOM_ASS.ASS_ABSTRACT_ID = JSON_ASS_ABSTRACT_LIST.ASS_ABSTRACT_ID" + System.Environment.NewLine;
                        requete += "                  AND JSON_ASS_ABSTRACT_LIST.ASS_ID = ASS.ASS_ID" + System.Environment.NewLine;
                        requete += "                  AND JSON_DWG_NOM_ASS.DWG_ID = DWG.DWG_ID " + System.Environment.NewLine;
                        requete += "                  AND EPT_PRODUCTIONRECORD.EPT_ID = JSON_ASS_ABSTRACT_LIST.EPT_ID) assAbs" + System.Environment.NewLine;
                        // Unlike the drawing branch, this branch has no SUP_ID or status filter on
                        // the drawing itself, only the company and the optional filters below.
                        requete += " WHERE DWG.COM_ID = @COM_ID " + System.Environment.NewLine;
                        // Added only for a positive assId, written as digits, and it requires the
                        // drawing's composer row to carry that assembly.
                        if (assId > 0)
                        {
                            requete += "   AND PCK.ASS_ID = " + System.Environment.NewLine;
                            requete += "  " + assId.ToString() + System.Environment.NewLine;
                        }
                        // Keeps a row when it has no linked assembly or its link's assembly equals
                        // @ASS_ID; rows for other assemblies are dropped.
                        requete += "   AND (PCK.ASS_ID IS NULL OR PCK.ASS_ID = @ASS_ID) " + System.Environment.NewLine;
                        // Same phase filter as in GetForProjectComposer.
                        if (Param.bPhase)
                            requete += "   AND (DWG.PHASE = 0) " + System.Environment.NewLine;
                        // Only a NULL layout id fails this test, so a layout id of 0 passes here,
                        // while GetForProjectComposer requires a layout id above 0.
                        if (Param.bQuantitePlan)
                            requete += "   AND (DWG.DWG_LAYOUT_ID IS NOT NULL OR DWG.DWG_ID IN (SELECT JSON_DWG_ID FROM JSON_MASSE_VOLUMIQUE_DWG)) " + System.Environment.NewLine;
                        // The subquery leaves out NULL masters, because NOT IN against a list that
                        // holds a NULL matches no row and would empty the result. Only masters
                        // named by drawings whose status is not 450 count.
                        if (Param.GestionRevision)
                            requete += "   AND DWG.DWG_ID NOT IN (SELECT DWG_MASTER FROM DWG WHERE DWG_MASTER IS NOT NULL AND DWG_STATUS <> 450) " + System.Environment.NewLine;
                        // Suppression des dossier désynchro dans Vault
                        requete += "   AND DWG.DWG_ID NOT IN (SELECT PLM_ID FROM JSON_VAULT_FILE_REFERENCE WHERE PLM_ID = DWG.DWG_ID AND PLM_TABLE_NAME='DWG' AND IS_DESYNCHRONIZE = 1)" + System.Environment.NewLine;
                        // Drawings with no composer row have a NULL KEY_DWG_ID, and SQL Server
                        // sorts NULL first in ascending order, so they come before linked rows.
                        requete += "   ORDER BY PCK.KEY_DWG_ID " + System.Environment.NewLine;

                        // COM_ID is bound as Int32 on the connection chosen by fromArchive.
                        cmd = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetCommand(requete);
                        ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).AddParameter(cmd, "COM_ID", DbType.Int32, comId);
                    }
                    else
                    {
                        // Reached when dwgId and comId are both 0 or less; the catch below turns
                        // it into a logged null result.
                        throw new InvalidOperationException();
                    }
                }
                // Fills the table through the connection chosen by fromArchive and stores that
                // connection's adapter for a later Save.
                m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetSPTableEtDataAdapter(cmd, out dataT);
                // Lifts the non-null rule on ASS_CODE so the table can hold rows whose assembly
                // code is NULL. If no ASS_CODE column came back, the indexer returns null and this
                // line throws, which the catch also turns into null.
                dataT.Columns["ASS_CODE"].AllowDBNull = true;
                returnTable = new KeyDwg_Table(dataT);
            }
            catch (Exception ex)
            {
                // The entry is logged under "KeyDwg.aspx" and nothing is rethrown, so callers see
                // the failure only as a null return.
                Log.WriteLog(ex, "KeyDwg.aspx", "", false);
                returnTable = null;
            }
            return returnTable;
        }

        /// <summary>
        /// Lists every drawing of company comId, whatever its status or SUP_ID, with constant link
        /// columns. KEY_DWG_REF is '' rather than the drawing reference. The column list ends with
        /// the layout A0 sizes and ACTIVE_MODE, without the DWG_IN_NEST, DWG_THICKNESS, DWG_STATUS
        /// and PHASE columns that other queries return.
        /// </summary>
        public static KeyDwg_Table GetByComId(int comId)
        {
            string requete;
            DbCommand cmd;
            SP_DataTable dataT = null;

            requete = "select" + System.Environment.NewLine;
            requete += "       'IMPORT' as ORIGINE," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_ID," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_STATUS," + System.Environment.NewLine;
            requete += "       0 as ASS_ID," + System.Environment.NewLine;
            requete += "       DWG_ID as DWG_ID," + System.Environment.NewLine;
            requete += "       0 as PRT_ID," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_LONG," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_MASSE," + System.Environment.NewLine;
            requete += "       '' as KEY_DWG_REF," + System.Environment.NewLine;
            requete += "       0 as DWG_MASTER," + System.Environment.NewLine;
            requete += "       '' as DWG_MASTER_REF," + System.Environment.NewLine;
            requete += "       '' as DWG_ACTUAL_RELEASE_DATE," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_IDX," + System.Environment.NewLine;
            requete += "       '' as ASSEMBLAGE," + System.Environment.NewLine;
            requete += "       '' as LNK_STATUS," + System.Environment.NewLine;
            requete += "       DWG_ID," + System.Environment.NewLine;
            requete += "       DWG_REFERENCE," + System.Environment.NewLine;
            requete += "       COM_ID," + System.Environment.NewLine;
            requete += "       DWG_FINISH_FILE," + System.Environment.NewLine;
            requete += "       DWG_LIB_ROUTE," + System.Environment.NewLine;
            requete += "       '' as DWG_RELEASE_DATE," + System.Environment.NewLine;
            requete += "       DWG_SETUP_RUNNING_NB," + System.Environment.NewLine;
            requete += "       DWG_RUNNING_NB," + System.Environment.NewLine;
            requete += "       DWG_SCALE," + System.Environment.NewLine;
            requete += "       DWG_WEIGHT," + System.Environment.NewLine;
            requete += "       DWG_FORMAT," + System.Environment.NewLine;
            requete += "       DWG_DESIGN_TIME," + System.Environment.NewLine;
            requete += "       DWG_LAYOUT_ID," + System.Environment.NewLine;
            requete += "       DWG_INDICE," + System.Environment.NewLine;
            requete += "       DWG_LAYOUT_ROTATION," + System.Environment.NewLine;
            requete += "       DWG_LAYOUT_MARGIN," + System.Environment.NewLine;
            requete += "       0 as DWG_REF_ID," + System.Environment.NewLine;
            requete += "       DWG_REFERENCE as RefDoc, 0 AS PRT_REF_ID, '' AS ASS_CODE, '' AS EPT_CODE, " + System.Environment.NewLine;
            requete += " Dwg_LAYOUT_PIVOT, Dwg_LAYOUT_SCALE, Dwg_LAYOUT_CODE, " + System.Environment.NewLine;
            requete += " Dwg_LAYOUT_NAME, Dwg_LAYOUT_WIDTH, Dwg_LAYOUT_HEIGHT, " + System.Environment.NewLine;
            requete += " Dwg_LAYOUT_A0_WIDTH, Dwg_LAYOUT_A0_HEIGHT " + System.Environment.NewLine;

            // All three comparisons are literals and 99 = 0 is false, so ACTIVE_MODE is 'N' for
            // each drawing.
            requete += "       ,CASE WHEN (0 = 0 AND 99 = 0 AND 0 = 0) THEN 'Y' ELSE 'N' END AS ACTIVE_MODE" + "\r\n";

            requete += " from dwg" + System.Environment.NewLine;
            requete += " where COM_ID = @COM_ID " + System.Environment.NewLine;

            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(requete);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "COM_ID", DbType.Int32, comId);
            m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dataT);

            return new KeyDwg_Table(dataT);
        }

        /// <summary>
        /// Returns the ASS_ID column of the current company's drawings with DWG_STATUS 450, one row
        /// per drawing. Any failure gives null and, unlike GetForAssemblyView, nothing is logged.
        /// </summary>
        public static KeyDwg_Table GetKeyDwgBarre()
        {
            string requete;
            DbCommand cmd;
            SP_DataTable dataT = null;
            KeyDwg_Table returnTable;
            try
            {
                requete = "";
                requete += "select" + System.Environment.NewLine;
                requete += "       ASS_ID as ASS_ID" + System.Environment.NewLine;
                requete += "from DWG" + System.Environment.NewLine;
                // The company comes from CurrentCompany.ID at call time, not from an argument.
                requete += " where COM_ID = @DUS_COM_ID" + System.Environment.NewLine;
                requete += " AND DWG_STATUS = 450 " + Environment.NewLine;
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(requete);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DUS_COM_ID", DbType.Int32, CurrentCompany.ID);
                m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dataT);

                returnTable = new KeyDwg_Table(dataT);
            }
            catch
            {
                returnTable = null;
            }
            return returnTable;
        }

        /// <summary>
        /// Follows a chain from the given drawings: their references lead to composer rows with
        /// those references, and those rows lead to drawings. It returns the nomenclature links of
        /// those drawings with the finishing file, library route, reference, weight, layout id, the
        /// assembly code as ASSEMBLAGE and DWT_ID.
        /// </summary>
        public static KeyDwg_Table GetByDwgIds(HashSet<int> dwgIds)
        {
            string requete = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dataT = null;

            requete += "SELECT dwg.DWG_FINISH_FILE" + Environment.NewLine;
            requete += "      ,dwg.DWG_LIB_ROUTE" + Environment.NewLine;
            requete += "      ,dwg.DWG_REFERENCE" + Environment.NewLine;
            requete += "      ,DWG_WEIGHT" + Environment.NewLine;
            requete += "      ,DWG_LAYOUT_ID" + Environment.NewLine;
            requete += "      ,ass.BonDeCom ASSEMBLAGE" + Environment.NewLine;
            requete += "      ,ass.DWT_ID" + Environment.NewLine;
            requete += "  FROM dwg" + Environment.NewLine;
            // dwgass holds the nomenclature link rows of the drawings reached through the
            // reference chain.
            requete += "      ,(SELECT ass_id, ass_abstract_id, dwg_id" + Environment.NewLine;
            requete += "          FROM JSON_DWG_NOM_ASS" + Environment.NewLine;
            requete += "         WHERE DWG_ID IN" + Environment.NewLine;
            requete += "               (" + Environment.NewLine;
            requete += "                SELECT DWG_ID" + Environment.NewLine;
            requete += "                  FROM JSON_PROJECT_COMPOSER_KEY_DWG" + Environment.NewLine;
            requete += "                 WHERE KEY_DWG_REF IN" + Environment.NewLine;
            requete += "                       (" + Environment.NewLine;
            requete += "                        SELECT DWG_REFERENCE" + Environment.NewLine;
            requete += "                          FROM DWG" + Environment.NewLine;
            requete += "                         WHERE DWG_ID IN @INCLUDEITEMS" + Environment.NewLine;
            requete += "                       )" + Environment.NewLine;
            requete += "               )" + Environment.NewLine;
            requete += "    ) dwgass" + Environment.NewLine;
            // ass holds the same set of link rows joined to the abstract list for BonDeCom and
            // DWT_ID; the second @INCLUDEITEMS is the same list parameter as the first.
            requete += "    ,(SELECT JSON_DWG_NOM_ASS.ass_id, JSON_DWG_NOM_ASS.ASS_ABSTRACT_ID, BonDeCom, DWT_ID" + Environment.NewLine;
            requete += "        FROM JSON_DWG_NOM_ASS" + Environment.NewLine;
            requete += "        JOIN JSON_ASS_ABSTRACT_LIST ON JSON_ASS_ABSTRACT_LIST.ASS_ABSTRACT_ID = JSON_DWG_NOM_ASS.ASS_ABSTRACT_ID" + Environment.NewLine;
            requete += "       WHERE DWG_ID IN" + Environment.NewLine;
            requete += "             (" + Environment.NewLine;
            requete += "              SELECT DWG_ID" + Environment.NewLine;
            requete += "                FROM JSON_PROJECT_COMPOSER_KEY_DWG" + Environment.NewLine;
            requete += "               WHERE KEY_DWG_REF IN" + Environment.NewLine;
            requete += "                    (" + Environment.NewLine;
            requete += "                     SELECT DWG_REFERENCE" + Environment.NewLine;
            requete += "                       FROM DWG" + Environment.NewLine;
            requete += "                      WHERE DWG_ID IN @INCLUDEITEMS" + Environment.NewLine;
            requete += "                    )" + Environment.NewLine;
            requete += "             )" + Environment.NewLine;
            requete += "    ) ass" + Environment.NewLine;
            // The comma joins, with this WHERE, act as inner joins: each link is paired with its
            // drawing and with the ass rows sharing its ASS_ABSTRACT_ID.
            requete += " WHERE dwg.DWG_ID=dwgass.DWG_ID" + Environment.NewLine;
            requete += "   AND dwgass.ASS_ABSTRACT_ID=ass.ASS_ABSTRACT_ID" + Environment.NewLine;

            // The command text is SQL, not a procedure name. The list parameter's name must match
            // INCLUDEITEMS in the text, and the cast to ConnectionMsSqlBase throws
            // InvalidCastException on other connection types.
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(requete);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, dwgIds, "INCLUDEITEMS");

            m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dataT);

            return new KeyDwg_Table(dataT);
        }

        /// <summary>
        /// Compares the ids in assIds with the ASS_ABSTRACT_ID of the nomenclature links, not with
        /// ASS_ID. Each matching link gives one row: its drawing's file, route and reference as
        /// KEY_DWG_REF, plus ASSEMBLAGE and DWT_ID.
        /// </summary>
        public static KeyDwg_Table GetByAssIds(HashSet<int> assIds)
        {
            string requete = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dataT = null;

            requete += "SELECT dwg.DWG_FINISH_FILE" + Environment.NewLine;
            requete += "      ,dwg.DWG_LIB_ROUTE" + Environment.NewLine;
            requete += "      ,dwg.DWG_REFERENCE as KEY_DWG_REF" + Environment.NewLine;
            requete += "      ,BonDeCom as ASSEMBLAGE" + Environment.NewLine;
            requete += "      ,assab.DWT_ID" + Environment.NewLine;
            // The inner joins drop links whose abstract list entry or drawing row is missing.
            requete += "  FROM JSON_DWG_NOM_ASS dwgass" + Environment.NewLine;
            requete += " INNER JOIN JSON_ASS_ABSTRACT_LIST assab" + Environment.NewLine;
            requete += "    ON assab.ASS_ABSTRACT_ID=dwgass.ASS_ABSTRACT_ID" + Environment.NewLine;
            requete += " INNER JOIN DWG dwg" + Environment.NewLine;
            requete += "    ON DWG.DWG_ID=dwgass.DWG_ID" + Environment.NewLine;
            requete += " WHERE dwgass.ASS_ABSTRACT_ID IN @INCLUDEITEMS" + Environment.NewLine;

            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(requete);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(cmd, assIds, "INCLUDEITEMS");

            m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dataT);

            return new KeyDwg_Table(dataT);
        }

        /// <summary>
        /// Returns the drawing row for iIdDWG in the current company, with the same leading
        /// constant columns as GetByComId. The row stays attached to its table, and the shared
        /// adapter is replaced as a side effect.
        /// </summary>
        public static DataRow GetDataRowByDwgIdAndAssId(int iIdDWG, int iIdASS)
        {
            string requete;
            DbCommand cmd;
            SP_DataTable dataT = null;

            requete = "";
            requete += "select" + System.Environment.NewLine;
            requete += "       'IMPORT' as ORIGINE," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_ID," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_STATUS," + System.Environment.NewLine;
            requete += "       0 as ASS_ID," + System.Environment.NewLine;
            requete += "       DWG_ID as DWG_ID," + System.Environment.NewLine;
            requete += "       0 as PRT_ID," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_LONG," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_MASSE," + System.Environment.NewLine;
            requete += "       '' as KEY_DWG_REF," + System.Environment.NewLine;
            requete += "       0 as DWG_MASTER," + System.Environment.NewLine;
            requete += "       '' as DWG_MASTER_REF," + System.Environment.NewLine;
            requete += "       '' as DWG_ACTUAL_RELEASE_DATE," + System.Environment.NewLine;
            requete += "       0 as KEY_DWG_IDX," + System.Environment.NewLine;
            requete += "       '' as ASSEMBLAGE," + System.Environment.NewLine;
            requete += "       '' as LNK_STATUS," + System.Environment.NewLine;
            requete += "       DWG_ID," + System.Environment.NewLine;
            requete += "       DWG_REFERENCE," + System.Environment.NewLine;
            requete += "       COM_ID," + System.Environment.NewLine;
            requete += "       DWG_FINISH_FILE," + System.Environment.NewLine;
            requete += "       DWG_LIB_ROUTE," + System.Environment.NewLine;
            requete += "       '' as DWG_RELEASE_DATE," + System.Environment.NewLine;
            requete += "       DWG_SETUP_RUNNING_NB," + System.Environment.NewLine;
            requete += "       DWG_RUNNING_NB," + System.Environment.NewLine;
            requete += "       DWG_SCALE," + System.Environment.NewLine;
            requete += "       DWG_WEIGHT," + System.Environment.NewLine;
            requete += "       DWG_FORMAT," + System.Environment.NewLine;
            requete += "       DWG_DESIGN_TIME," + System.Environment.NewLine;
            requete += "       DWG_LAYOUT_ID," + System.Environment.NewLine;
            requete += "       DWG_INDICE," + System.Environment.NewLine;
            requete += "       DWG_LAYOUT_ROTATION," + System.Environment.NewLine;
            requete += "       DWG_LAYOUT_MARGIN" + System.Environment.NewLine;
            requete += " from DWG" + System.Environment.NewLine;
            requete += " where COM_ID = @COM_ID " + System.Environment.NewLine;
            requete += " and DWG_ID = @DWG_ID" + Environment.NewLine;


            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(requete);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "COM_ID", DbType.Int32, CurrentCompany.ID);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DWG_ID", DbType.Int32, iIdDWG);
            m_dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dataT);

            // Exactly one row is required; for a missing drawing, or one in another company, the
            // count is 0 and null comes back.
            if (dataT.Rows.Count == 1)
                return dataT.Rows[0];

            return null;
        }

        /// <summary>
        /// Builds the stored-procedure command the adapter runs for deleted rows of a saved table.
        /// KEY_DWG_ID and DUS_TODAY are passed with a column name and DataRowVersion.Current, and
        /// DUS_COM_ID is fixed at 0. The user id and revision flag are read when the command is
        /// built.
        /// </summary>
        private static DbCommand CreateDelCommand()
        {
            DbCommand cmd;
            //commande supprimer
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand("sp_DEL_KEY_DWG");

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "KEY_DWG_ID", DbType.Int32, "KEY_DWG_ID", DataRowVersion.Current);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DUS_COM_ID", DbType.Int32, 0);

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DUS_TODAY", DbType.Int32, "DUS_TODAY", DataRowVersion.Current);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DUS_USR_ID", DbType.Int32, CurrentUser.ID);

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddBooleanParameter(cmd, "GESTION_REVISION", Param.GestionRevision);
            // Marks the command text as the procedure name sp_DEL_KEY_DWG before it is prepared.
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Prepare();

            return cmd;
        }

        #region sauvegarde
        /// <summary>
        /// Writes the changes in tblKeyDwg through the adapter left by the latest read, which must
        /// be the read that loaded this table. With no prior read the field is null, and setting
        /// DeleteCommand throws NullReferenceException.
        /// </summary>
        public static void Save(KeyDwg_Table tblKeyDwg)
        {
            // The delete command is rebuilt on each save, so CurrentUser.ID and
            // Param.GestionRevision are read at save time; the insert and update commands are
            // whatever the adapter already holds.
            m_dataAdapter.DeleteCommand = CreateDelCommand();

            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(m_dataAdapter, tblKeyDwg);
        }
        #endregion

        /// <summary>
        /// Runs sp_TOTAL_ASSEMBLY_IN_PROJECT for ASS_ID and parses the first value it returns as an
        /// int. Any failure inside the try is logged and gives 0, so 0 means either none or an
        /// error.
        /// </summary>
        public static int NbAssemblyInProject(int ASS_ID)
        {
            DbCommand cmd;

            // The command is built outside the try, so an error while building it reaches the
            // caller.
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand("sp_TOTAL_ASSEMBLY_IN_PROJECT");
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "ASS_ID", DbType.Int32, ASS_ID);

            try
            {
                // A null scalar when no row comes back makes ToString throw. DBNull, non-integer
                // text or a value beyond the int range makes int.Parse throw. The catch handles
                // each of these.
                return int.Parse(cmd.ExecuteScalar().ToString());
            } catch(Exception ex)
            {
                // The exception is logged under "KeyDwg_Factory." and not rethrown.
                Log.WriteLog(ex, "KeyDwg_Factory.", "", false);
                return 0;
            }   
        }
    }
}
