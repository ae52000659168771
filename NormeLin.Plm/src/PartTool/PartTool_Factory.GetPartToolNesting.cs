/*
 * Runs SELECT queries against the PLM databases to fetch tooling rows for nesting programs,
 * fabrication jobs, parts, assemblies and drawings, each keyed by one id or a set of ids. Each
 * method builds a SQL string, creates a command on a ConnexionManager connection and binds named
 * Int32 parameters. Several methods also bind CurrentCompany.ID so that parts from other companies
 * are left out. The connection then fills an SP_DataTable and hands back the adapter it used. That
 * adapter always replaces the one kept in the shared static field, and the table is returned
 * wrapped in PartTool_Table or as it is.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.PartTool
{
    public static partial class PartTool_Factory
    {
        /// <summary>
        /// Every query method here overwrites this with the adapter that filled its table, so it
        /// only ever holds the adapter of the latest call made through the class, from any caller.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns null instead of throwing if building or running the query fails.
        /// </summary>
        public static PartTool_Table GetPartToolNesting(int nesId)
        {
            DbCommand dbCommand;
            try
            {
                // Starts as null and is filled through the ref argument of
                // GetSPTableEtDataAdapter, which both runs the command and returns its adapter.
                SP_DataTable by = null;
                String text = "";
                // Walks from the nesting program through its assemblages, child assemblages,
                // nesting rows and theoretical nests to the parts. Parts must belong to the
                // current company. The machine is reached through the optional 2D nest record, so
                // PLM_MACHINAGES and PLM_MAC_ID are null when no machine is linked.
                text = text + ("SELECT NEW_PART.PCE_INDICE AS PLM_PCE_INDICE,\r\n                            NEST_DORREVIK_ROW.NEL_ID AS PLM_NEL_ID,\r\n                            NEST_DORREVIK_ROW.NSR_ID AS PLM_NSR_ID,\r\n                            COM_MACHINE.MACHINAGES AS PLM_MACHINAGES,\r\n                            COM_MACHINE.MAC_ID AS PLM_MAC_ID,\r\n                            NEW_PART.TOL_REF AS TOL_REF\r\n                            FROM NEL_PROGRAM\r\n                            LEFT JOIN NEST_ASSEMBLAGE ON NEL_PROGRAM.NEL_ID = NEST_ASSEMBLAGE.NEL_ID\r\n                            INNER JOIN NEST_CHILD_ASS ON NEST_ASSEMBLAGE.NAS_ID = NEST_CHILD_ASS.NAS_ID\r\n                            INNER JOIN NEST_DORREVIK_ROW ON NEST_CHILD_ASS.NCA_ID = NEST_DORREVIK_ROW.NCA_ID\r\n                            INNER JOIN NEST_THEORIQUE ON NEST_CHILD_ASS.NCA_ID = NEST_THEORIQUE.NCA_ID\r\n                            LEFT JOIN NEST_NP2D ON NEST_THEORIQUE.NP2D_ID = NEST_NP2D.NP2D_ID\r\n                            INNER JOIN NEW_PART ON NEST_THEORIQUE.PCE_ID = NEW_PART.PCE_ID AND (NEW_PART.CPY_ID = @CPY_ID)\r\n                            LEFT JOIN COM_MACHINE ON NEST_NP2D.MAC_ID = COM_MACHINE.MAC_ID\r\n                                WHERE(NEL_PROGRAM.NEL_ID = @NEL_ID)\r\n                            " + Environment.NewLine);
                dbCommand = ConnexionManager.PlmMain.GetCommand(text);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@NEL_ID", DbType.Int32, nesId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref by);
                return new PartTool_Table(by);
            }
            catch
            {
            }
            // Reached only when the empty catch has absorbed an exception, so callers must check
            // for null.
            return null;
        }

        /// <summary>
        /// Like GetPartToolNesting, it returns null on any failure, but it starts from
        /// fabrication-job machining rows rather than nest rows.
        /// </summary>
        public static PartTool_Table GetPartToolFabjob(int mefId)
        {
            DbCommand dbCommand;
            try
            {
                SP_DataTable by = null;
                String text = "";
                // The MEF_ID filter sits in the join condition, so only machining rows of that
                // fabrication job join to a program. The part join keeps only current-company
                // parts, and the left join to COM_MACHINE leaves the machine columns null when
                // MAC_ID matches nothing.
                text = text + ("SELECT P.PCE_INDICE AS PLM_PCE_INDICE,\r\n                        NEL_PROGRAM.PGR_ID AS PLM_PGR_ID,\r\n                        MACHINAGES_FABJOB.MFJ_ID AS PLM_MFJ_ID,\r\n                        COM_MACHINE.MACHINAGES AS PLM_MACHINAGES,\r\n                        COM_MACHINE.MAC_ID AS PLM_MAC_ID,\r\n                        P.TOL_REF AS TOL_REF\r\n                        FROM NEL_PROGRAM\r\n                        INNER JOIN MACHINAGES_FABJOB ON NEL_PROGRAM.NEL_ID = MACHINAGES_FABJOB.NEL_ID AND MACHINAGES_FABJOB.MEF_ID = @MEF_ID\r\n                        INNER JOIN NEW_PART AS P ON MACHINAGES_FABJOB.PCE_ID = P.PCE_ID AND (P.CPY_ID = @CPY_ID)\r\n                        LEFT JOIN COM_MACHINE ON MACHINAGES_FABJOB.MAC_ID = COM_MACHINE.MAC_ID\r\n                        " + Environment.NewLine);
                dbCommand = ConnexionManager.PlmMain.GetCommand(text);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@MEF_ID", DbType.Int32, mefId);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref by);
                return new PartTool_Table(by);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Unlike the methods above, exceptions propagate to the caller, because the catch only
        /// rethrows.
        /// </summary>
        public static DataTable GetToolingPartGrpPrfNoForce(HashSet<int> pceIdList)
        {
            DbCommand dbCommand;
            DataTable result;
            try
            {
                SP_DataTable by = null;
                // The {0} placeholder inside IN (...) is not a bound parameter. It is handed to
                // AddIdListParameter below, which fills it from pceIdList.
                String text = "SELECT NEW_PART.PCE_ID, NEW_PART.PCE_INDICE, NEW_PART.MAT_ID FROM NEW_PART  WHERE (NEW_PART.CPY_ID = @CPY_ID) AND (NEW_PART.PCE_ID IN ({0}))" + Environment.NewLine;
                dbCommand = ConnexionManager.PlmMain.GetCommand(text);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(dbCommand, pceIdList, "{0}");
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref by);
                // The SP_DataTable is returned as a plain DataTable, without PartTool_Table
                // wrapping.
                result = by;
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Picks the archive connection when fromArchive is true and the main one otherwise. bTri
        /// chooses between a two-column lookup and the full detail query. Neither branch catches
        /// exceptions.
        /// </summary>
        public static SP_DataTable GetDataTableByPceId(int iIdPart, bool bTri, bool fromArchive = false)
        {
            String text;
            DbCommand dbCommand;
            ConnectionFlavorBase dbconx = ConnexionManager.PlmMain;
            if (fromArchive)
            {
                dbconx = ConnexionManager.PlmArch;
            }
            bool flag;
            flag = !bTri;
            if (flag)
            {
                // Without bTri, only the part index comes back, with NBR_NST fixed at 0. This
                // branch refreshes the shared adapter through the ref argument instead of by
                // assignment.
                return dbconx.GetSPById("SELECT NEW_PART.PCE_INDICE,0 AS NBR_NST FROM NEW_PART ", " WHERE NEW_PART.PCE_ID = @PCE_ID", iIdPart, ref dataAdapter, "");
            }
            SP_DataTable by = null;
            text = "";
            // With bTri, the query gathers the part's nest quantity counters, its archive nest
            // code and file name, and its picture fields. Left joins keep the part row even when a
            // nest, archive or picture is missing; those columns are then null.
            text = text + ("SELECT NEW_PART.PCE_ID AS PLM_PCE_ID,\r\n                                NEW_PART.PCE_INDICE AS PLM_PCE_INDICE,\r\n                                NEW_PART.TOL_REF AS TOL_REF,\r\n                                NEST_THEORIQUE.NBRE_PIECE_NST  AS NUPNRESTANT,\r\n\t                            NEST_THEORIQUE.NBR_SELECTED AS NUPNSELECT," + Environment.NewLine);
            // NBR_NST is exposed as NUPNRESTANT1, alongside NBRE_PIECE_NST as NUPNRESTANT on the
            // line before.
            text = text + "       NEST_THEORIQUE.NBR_NST AS NUPNRESTANT1," + Environment.NewLine;
            text = text + ("                                NEST_THEORIQUE.NBR_NEST_FONC AS NUPNFONCTION,\r\n                                NEST_THEORIQUE.NBR_NEST_VIEW AS NUPNTOLERIE,\r\n                                NEST_THEORIQUE.NBR_NEST_MERGE AS NBR_NEST_MERGE,\r\n                                NEST_THEORIQUE.NBR_NEST_SCRQ AS NBR_NEST_SCRQ,\r\n                                NEST_THEORIQUE.NBR_NEST_AMB AS NBR_NEST_AMB,\r\n                                NEST_ARCHIVE_CORE.CODENEST AS CODENEST,\r\n                                NEST_ARCHIVE_CORE.IRF_FILENAME AS IRF_FILENAME,\r\n                                PICTURE.UPD_ID AS PLM_UPD_ID,\r\n                                PICTURE.PIC_DESC AS PLM_PIC_DESC,\r\n                                PICTURE.PIC_NAME AS PLM_PIC_NAME\r\n                                FROM NEW_PART " + Environment.NewLine);
            text = text + "                                LEFT JOIN NEST_THEORIQUE ON NEW_PART.PCE_ID=NEST_THEORIQUE.PCE_ID" + Environment.NewLine;
            text = text + "                                LEFT JOIN NEST_ARCHIVE_CORE ON NEST_ARCHIVE_CORE.NAC_ID=NEST_THEORIQUE.NAC_ID" + Environment.NewLine;
            text = text + "                                LEFT JOIN PICTURE ON PICTURE.UPD_ID=NEW_PART.UPD_ID\r\n                                WHERE(NEW_PART.PCE_ID = @PCE_ID)\r\n                                " + Environment.NewLine;
            dbCommand = dbconx.GetCommand(text);
            dbconx.AddParameter(dbCommand, "@PCE_ID", DbType.Int32, iIdPart);
            dataAdapter = dbconx.GetSPTableEtDataAdapter(dbCommand, ref by);

            return by;
        }

        /// <summary>
        /// No try/catch is used, so query failures reach the caller.
        /// </summary>
        public static PartTool_Table GetByPceIdAndTolId(int pceId, int tolId)
        {
            DbCommand dbCommand;
            SP_DataTable by = null;
            String text = "";
            // The three scalar subqueries each look up one id in a DORREVIK table matched on
            // NST_ID, PCE_ID and TOL_ID. The outer query returns one row per theoretical nest of
            // the part and tool, limited to current-company parts.
            text = text + ("SELECT NEW_PART.PCE_INDICE,\r\n                            NEST_THEORIQUE.NEL_ID as NELID,\r\n                            NEW_PART.TOL_REF AS TOL_REF,\r\n                            (SELECT NST_TP_NON_QTE_ID FROM NEST_DORREVIK_TP_NON WHERE NST_ID = @NST_ID AND PCE_ID = @PCE_ID AND TOL_ID = @TOL_ID) AS NST_TP_NON_QTE_ID,\r\n                            (SELECT NST_PO_CHUTE_ID FROM NEST_DORREVIK_PO_CHUTE WHERE NST_ID = @NST_ID AND PCE_ID = @PCE_ID AND TOL_ID = @TOL_ID) AS NST_PO_CHUTE_ID,\r\n                            (SELECT NST_PO_ID FROM NEST_DORREVIK_PO WHERE NST_ID = @NST_ID AND PCE_ID = @PCE_ID AND TOL_ID = @TOL_ID) AS NST_PO_ID\r\n                            FROM NEST_THEORIQUE INNER JOIN NEW_PART ON NEST_THEORIQUE.PCE_ID = NEW_PART.PCE_ID AND (NEW_PART.CPY_ID = @CPY_ID)\r\n                            WHERE(NEST_THEORIQUE.PCE_ID = @PCE_ID) AND (NEST_THEORIQUE.TOL_ID = @TOL_ID)\r\n                            " + Environment.NewLine);
            text += "                            ";
            dbCommand = ConnexionManager.PlmMain.GetCommand(text);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@PCE_ID", DbType.Int32, pceId);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@TOL_ID", DbType.Int32, tolId);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, CurrentCompany.ID);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref by);
            return new PartTool_Table(by);
        }

        /// <summary>
        /// assId is matched against ASL_ID, the assembly launch id, not an assembly id.
        /// </summary>
        public static PartTool_Table GetByAssId(int assId)
        {
            DbCommand dbCommand;
            SP_DataTable by = null;
            String text = "";
            text += "SELECT ASSEMBLAGE.ASS_INDICE,\r\n                        ASSEMBLAGE_DORREVIK_ROW.ASL_ID AS PLM_ASL_ID,\r\n                        ASSEMBLAGE_DORREVIK_ROW.ASR_ID AS PLM_ASR_ID,\r\n                        COM_MACHINE.MACHINAGES AS PLM_MACHINAGES,\r\n                        COM_MACHINE.MAC_ID AS PLM_MAC_ID,\r\n                        ASS_CHILD_ASS.TOL_REF AS TOL_REF\r\n                        FROM ASSEMBLAGE_LANCEMENT\r\n                        INNER JOIN ASS_ASSEMBLAGE ON ASSEMBLAGE_LANCEMENT.ASL_ID = ASS_ASSEMBLAGE.ASL_ID\r\n                        INNER JOIN ASS_CHILD_ASS ON ASS_ASSEMBLAGE.AAS_ID = ASS_CHILD_ASS.AAS_ID\r\n                        INNER JOIN ASSEMBLAGE_DORREVIK_ROW ON ASS_CHILD_ASS.ACA_ID = ASSEMBLAGE_DORREVIK_ROW.ACA_ID\r\n                        INNER JOIN ASS_THEORIQUE ON ASS_CHILD_ASS.ACA_ID = ASS_THEORIQUE.ACA_ID\r\n                        INNER JOIN ASSEMBLAGE ON ASS_THEORIQUE.ASS_ID = ASSEMBLAGE.ASS_ID\r\n                        LEFT JOIN ASS_NP2D ON ASS_THEORIQUE.NP2D_ID = ASS_NP2D.NP2D_ID\r\n                        LEFT JOIN COM_MACHINE ON ASS_NP2D.MAC_ID = COM_MACHINE.MAC_ID\r\n ";
            // The MAC_NAME comparison in WHERE is only true when a machine row was joined. Launch
            // rows with no machine therefore drop out, along with rows for the WELD_FAB machine.
            // Rows must also have DAOINERTEPS 0 and be parent assemblies.
            text += "                            WHERE(ASSEMBLAGE_DORREVIK_ROW.ASL_ID=@ASL_ID)  AND\r\n                            COM_MACHINE.MAC_NAME <> \'WELD_FAB\' AND\r\n                            ASSEMBLAGE_DORREVIK_ROW.DAOINERTEPS = 0\r\n                            AND ASS_THEORIQUE.INDI_PARENT_ASS = 1\r\n                            ";
            dbCommand = ConnexionManager.PlmMain.GetCommand(text);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@ASL_ID", DbType.Int32, assId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref by);
            return new PartTool_Table(by);
        }

        /// <summary>
        /// Returns only drawing machine rows whose machine is named CHARGE_DWG, sorted by
        /// DWG_MACHINE.DMA_ID.
        /// </summary>
        public static PartTool_Table GetByDwgId(int dwgId)
        {
            DbCommand dbCommand;
            SP_DataTable by = null;
            String text = "";
            // PLM_DWM_PLAN, CDR_PLAN and PA_ID are fixed values (null, 0 and -1) on every row.
            // DWM_POID is returned twice, as POID and as PLM_DWM_PO_ID. Because of the MAC_NAME
            // test in WHERE, drawings without a matching machine yield no rows despite the left
            // joins.
            text += "SELECT DWG_MACHINE.DWM_POID AS POID,\r\n            DWG_MACHINE.DWG_LIST_TILE AS TILELIST,\r\n            DWG_MACHINE.DMA_ID AS DMAID,\r\n            COM_MACHINE.MAC_ID AS PLM_MAC_ID,\r\n            COM_MACHINE.MACHINAGES AS PLM_MACHINAGES,\r\n            COM_MACHINE.SEQ_CADPROD AS CAD_CDGPROD,\r\n            DWG_MACHINE.DWM_POID AS PLM_DWM_PO_ID,\r\n            DWG_MACHINE.DWM_DECOUP AS PLM_DWM_DECOUP,\r\n            null AS PLM_DWM_PLAN,\r\n            0 AS CDR_PLAN,\r\n            -1 AS PA_ID,\r\n            DWG_ENROULEUR.DWE_POID AS DWE_POID,\r\n            DWG_ENROULEUR.ENR_ID AS DWE_ENR_ID\r\n            FROM DWG_NESTING\r\n            LEFT JOIN DWG_MACHINE ON DWG_NESTING.NDW_ID = DWG_MACHINE.NDW_ID\r\n            LEFT JOIN COM_MACHINE ON DWG_MACHINE.MAC_ID = COM_MACHINE.MAC_ID\r\n            LEFT JOIN DWG_ENROULEUR ON DWG_NESTING.NDW_ID = DWG_ENROULEUR.NDW_ID\r\n            WHERE DWG_NESTING.DWG_ID = @DWG_ID AND COM_MACHINE.MAC_NAME=\'CHARGE_DWG\'\r\nORDER BY DMAID\r\n\t\r\n   ";
            dbCommand = ConnexionManager.PlmMain.GetCommand(text);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@DWG_ID", DbType.Int32, dwgId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref by);
            return new PartTool_Table(by);
        }
    }
}
