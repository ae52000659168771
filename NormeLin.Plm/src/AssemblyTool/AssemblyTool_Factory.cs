/*
 * Loads, counts and saves ASSEMBLYTOOL rows through the ConnexionManager connections, mostly by
 * building SQL text and filling SP_DataTable objects that are wrapped in AssemblyTool_Table. Every
 * table-filling query stores the adapter it used in the shared static dataAdapter, and Save hands
 * that same adapter to SaveTable, so a table should be saved before another query from this class
 * runs and replaces the adapter. The internal Set*Command methods build parameterised INSERT,
 * UPDATE and DELETE commands bound to row columns. The reader-based helpers wrap their
 * DbDataReader in try/finally so it is closed even when reading fails.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Cam;
using ValvoNia.Services.Cad;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.AssemblyTool
{
    /// <summary>
    /// Holds no per-call state apart from dataAdapter, so all callers in the process share one
    /// adapter slot and the last loading call wins.
    /// </summary>
    public static class AssemblyTool_Factory
    {

        /// <summary>
        /// Overwritten by each loading method, including GetToolingAssemblyGrpPrfNoForce and the
        /// unsorted GetByAssId path, and read only by Save; the reader and scalar methods leave it
        /// untouched.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns an open reader that the caller must close; BradavanTolIdForAssembly is the
        /// closing consumer shown here.
        /// </summary>
        public static DbDataReader GetReaderTolIdForAssembly(Int32 iIdAssembly)
        {
            // Rows with TOL_ID 0 and rows tagged CORRESPONDANCE are excluded, so only real tool
            // links for the assembly come back.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("SELECT TOL_ID FROM ASSEMBLYTOOL WHERE ASS_ID=:p_ASS_ID AND TOL_ID<>0 AND ELT_tag <>'CORRESPONDANCE'");
            ConnexionManager.PlmMain.AddParameter(cmd, "p_ASS_ID", DbType.Int32, iIdAssembly);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Returns an open reader with at most one row, used as an existence test by
        /// bToolingUseInAssemblyTool.
        /// </summary>
        public static DbDataReader GetReaderTolIdUseInAssemblyTool(Int32 iIdTooling)
        {
            // LIMIT 1 stops at the first match, since only whether any row exists matters, not how
            // many.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("SELECT TOL_ID FROM PLM.ASSEMBLYTOOL a WHERE a.TOL_ID=:p_TOL_ID LIMIT 1  ");
            ConnexionManager.PlmMain.AddParameter(cmd, "p_TOL_ID", DbType.Int32, iIdTooling);
            return ConnexionManager.PlmMain.GetReader(cmd);
        }

        /// <summary>
        /// Passes dataAdapter by reference so GetSPAll can replace it with the adapter that filled
        /// this table.
        /// </summary>
        public static AssemblyTool_Table GetAll()
        {
            return new AssemblyTool_Table(ConnexionManager.PlmMain.GetSPAll("ASS_DESIGNATION", ref dataAdapter));
        }

        /// <summary>
        /// With bTri false the rows come unsorted from GetSPById; with bTri true they come from the
        /// joined query in GetDataTableByAssId, ordered by profile side and then ASTL_MANTISSE.
        /// </summary>
        public static AssemblyTool_Table GetByAssId(int iIdAssembly, bool bTri, bool fromArchive = false)
        {
            return new AssemblyTool_Table(GetDataTableByAssId(iIdAssembly, bTri, fromArchive));
        }

        /// <summary>
        /// Loads the rows of several assemblies at once by embedding their ASS_IDs as literals in
        /// an IN list; the list text is also kept on the returned table as AssIdList.
        /// </summary>
        public static AssemblyTool_Table GetByAssemblyViewTable(SortableBindingList<AssemblyView.AssemblyView_Row> AssemblyViewRowList)
        {
            string ssql = null;
            SP_DataTable dt = null;
            string IdList = "(";
            // Builds the list by hand with a comma before every item but the first; for rows with
            // ASS_ID 5 and 8 the result is "(5, 8) ".
            for (int i = 0, loopTo = AssemblyViewRowList.Count - 1; i <= loopTo; i++)
            {
                if (i > 0)
                    IdList = IdList + ", ";
                IdList = IdList + AssemblyViewRowList[i].ASS_ID;
            }

            // With no rows the list becomes "(NULL) ", which keeps the SQL valid, and since IN
            // (NULL) matches nothing the table comes back empty with its columns defined.
            if (AssemblyViewRowList.Count == 0)
                IdList = IdList + "NULL";
            IdList = IdList + ") ";
            ssql = "SELECT ";
            ssql = ssql + "ASSEMBLYTOOL.ASS_ID, ";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_ID, ";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_LIENPCEDESIGNPARTLOC, ";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_OUTIL, ";
            ssql = ssql + "ASSEMBLYTOOL.TOL_ID, ";
            ssql = ssql + "ASSEMBLYTOOL.USI_IDINPUTMAC, ";
            ssql = ssql + "ASSEMBLYTOOL.USI_IDOUTPUTMAC, ";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_MANTISSE, ";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_OPERATIONLOCALISATION,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_USERNOTEONOC,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_IDPRFINMAC,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_IDPRFMACORMMP,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPHAUTEUR,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLARGEUR,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLONGUEUR,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_DATECREATION,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_DATEMODIFICATION,";
            ssql = ssql + "ASSEMBLYTOOL.USR_ID_MODIFICATION,";
            ssql = ssql + "ASSEMBLYTOOL.USR_ID_CREATION,";
            ssql = ssql + "ASSEMBLYTOOL.ASTL_COMPLETION, ";
            ssql = ssql + "ASSEMBLYTOOL.ELT_TAG ";
            ssql = ssql + "FROM ASSEMBLYTOOL ";
            ssql = ssql + "WHERE ";
            // The IN list closes one of the two opening parentheses, so the extra ")) " here
            // balances the "((" written before it.
            ssql = ssql + "((ASSEMBLYTOOL.ASS_ID IN ";
            ssql += IdList;
            ssql = ssql + ")) ";
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(ssql);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            // The loaded ass_id column is made writable so callers can reassign rows to another
            // assembly before saving.
            dt.Columns["ass_id"].ReadOnly = false;

            return new AssemblyTool_Table(dt) { AssIdList = IdList };

        }

        /// <summary>
        /// Despite the parameter name, iNoImport is matched against ASS_ID, and rows are further
        /// limited to the current company.
        /// </summary>
        public static AssemblyTool_Table GetForImport(int iNoImport)
        {
            try
            {
                string ssql = ""+Environment.NewLine;

                ssql = ssql + "SELECT ";
                ssql = ssql + "ASSEMBLYTOOL.ASS_ID, ";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_ID, ";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_LIENPCEDESIGNPARTLOC, ";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_OUTIL, ";
                ssql = ssql + "ASSEMBLYTOOL.TOL_ID, ";
                ssql = ssql + "ASSEMBLYTOOL.USI_IDINPUTMAC, ";
                ssql = ssql + "ASSEMBLYTOOL.USI_IDOUTPUTMAC, ";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_MANTISSE, ";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_OPERATIONLOCALISATION,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_USERNOTEONOC,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_IDPRFINMAC,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_IDPRFMACORMMP,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPHAUTEUR,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLARGEUR,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLONGUEUR,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_DATECREATION,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_DATEMODIFICATION,";
                ssql = ssql + "ASSEMBLYTOOL.USR_ID_MODIFICATION,";
                ssql = ssql + "ASSEMBLYTOOL.USR_ID_CREATION,";
                ssql = ssql + "ASSEMBLYTOOL.ASTL_COMPLETION, ";
                ssql = ssql + "ASSEMBLYTOOL.ELT_TAG ";
                ssql = ssql + "FROM PLM.ASSEMBLYTOOL WHERE ";
                ssql = ssql + "(ASS_ID=:p_ASS_ID) AND  ";
                ssql = ssql + "(COM_ID=:p_COM_ID) ";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(ssql);
                ConnexionManager.PlmMain.AddParameter(cmd, "p_ASS_ID", DbType.Int32, iNoImport);
                ConnexionManager.PlmMain.AddParameter(cmd, "p_COM_ID", DbType.Int32, CurrentCompany.ID);

                SP_DataTable dt = null;
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
                return new AssemblyTool_Table(dt);
            }
            catch
            {
                // The catch only rethrows, so any database error reaches the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// The caller supplies everything after SELECT DISTINCT, that is, the column list, FROM
        /// clause and any filters, and gets the distinct rows back as a plain DataTable.
        /// </summary>
        public static DataTable GetToolingAssemblyGrpPrfNoForce(string requete)
        {

            try
            {
                string ssql = ""+Environment.NewLine;

                DbCommand cmd = null;
                DataTable oTable = null;
                SP_DataTable dt = null;
                ssql = ssql + "SELECT distinct " + Environment.NewLine + requete;
                cmd = ConnexionManager.PlmMain.GetCommand(ssql);
                // Even this ad-hoc query replaces the shared dataAdapter, so a Save after this
                // call uses the adapter of this query.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                oTable = dt;
                return oTable;

            }
            catch
            {
                throw;
            }


        }


        /// <summary>
        /// Chooses the archive or main connection, and every later step of the sorted path uses
        /// that same connection.
        /// </summary>
        public static SP_DataTable GetDataTableByAssId(Int32 iIdAssembly, Boolean bTri, bool fromArchive = false)
        {
            ConnectionFlavorBase conn = fromArchive ? ConnexionManager.PlmArch : ConnexionManager.PlmMain;

            // The unsorted path loads by key through GetSPById and skips the profile joins
            // entirely.
            if (!bTri)
            {
                return conn.GetSPById("PLM.ASSEMBLYTOOL", "ASS_ID", iIdAssembly, ref dataAdapter, "");
            }
            SP_DataTable dt = null;

            string cmdText = ""+"";
            DbCommand cmd = null;

            cmdText += "SELECT ";
            cmdText += "a.ASS_ID, ";
            cmdText += "a.ASTL_ID, ";
            cmdText += "a.ASTL_LIENPCEDESIGNPARTLOC, ";
            cmdText += "a.ASTL_OUTIL, ";
            cmdText += "a.TOL_ID, ";
            cmdText += "a.USI_IDINPUTMAC, ";
            cmdText += "a.USI_IDOUTPUTMAC, ";
            cmdText += "a.ASTL_MANTISSE, ";
            cmdText += "a.ASTL_OPERATIONLOCALISATION,";
            cmdText += "a.ASTL_USERNOTEONOC,";
            cmdText += "a.ASTL_IDPRFINMAC,";
            cmdText += "a.ASTL_IDPRFMACORMMP,";
            cmdText += "a.ASTL_PRFMACORMMPHAUTEUR,";
            cmdText += "a.ASTL_PRFMACORMMPLARGEUR,";
            cmdText += "a.ASTL_PRFMACORMMPLONGUEUR,";
            cmdText += "a.ASTL_DATECREATION,";
            cmdText += "a.ASTL_DATEMODIFICATION,";
            cmdText += "a.USR_ID_MODIFICATION,";
            cmdText += "a.USR_ID_CREATION,";
            cmdText += "a.ASTL_COMPLETION, ";
            cmdText += "a.ELT_TAG ";
            cmdText += "FROM PLM.ASSEMBLYTOOL a ";
            // The two left joins only feed the ORDER BY; no column of b or c is selected, but a
            // TOL_ID with several matching rows in either table yields the tool row once per
            // match.
            cmdText += "LEFT JOIN PLM.LEFTPROFILETOOLING b ON a.TOL_ID = b.TOL_ID ";
            cmdText += "LEFT JOIN PLM.RIGHTPROFILETOOLING c On a.TOL_ID = c.TOL_ID ";
            cmdText += "WHERE ";
            cmdText += "(a.ASS_ID=:p_ASS_ID) ";
            // A row whose left profile position is 'G' or right position is 'OG' gets key 0 and
            // sorts first, all others get key 1; a 'G' row with mantissa 3 therefore precedes an
            // unmatched row with mantissa 1.
            cmdText += "ORDER BY IF(b.LPR_POSITION = 'G' OR c.RPR_POSITION = 'OG', 0, 1),  a.ASTL_MANTISSE ";

            cmd = conn.GetCommand(cmdText);
            conn.AddParameter(cmd, "p_ASS_ID", DbType.Int32, iIdAssembly);
            dataAdapter = conn.GetSPTableEtDataAdapter(cmd, ref dt);

            return dt;
        }

        /// <summary>
        /// Although named for a part, the first argument is matched against ASS_ID; the result
        /// holds the rows of that assembly that use the given tool, sorted like
        /// GetDataTableByAssId.
        /// </summary>
        public static AssemblyTool_Table GetByPceIdAndTolId(int assId, int tolId)
        {
            string sSql = null;
            SP_DataTable dt = null;
            DbCommand cmd = null;

            sSql = "";
            sSql = sSql + "SELECT ";
            sSql = sSql + "a.ASS_ID, ";
            sSql = sSql + "a.ASTL_ID, ";
            sSql = sSql + "a.ASTL_LIENPCEDESIGNPARTLOC, ";
            sSql = sSql + "a.ASTL_OUTIL, ";
            sSql = sSql + "a.TOL_ID, ";
            sSql = sSql + "a.USI_IDINPUTMAC, ";
            sSql = sSql + "a.USI_IDOUTPUTMAC, ";
            sSql = sSql + "a.ASTL_MANTISSE, ";
            sSql = sSql + "a.ASTL_OPERATIONLOCALISATION,";
            sSql = sSql + "a.ASTL_USERNOTEONOC,";
            sSql = sSql + "a.ASTL_IDPRFINMAC,";
            sSql = sSql + "a.ASTL_IDPRFMACORMMP,";
            sSql = sSql + "a.ASTL_PRFMACORMMPHAUTEUR,";
            sSql = sSql + "a.ASTL_PRFMACORMMPLARGEUR,";
            sSql = sSql + "a.ASTL_PRFMACORMMPLONGUEUR,";
            sSql = sSql + "a.ASTL_DATECREATION,";
            sSql = sSql + "a.ASTL_DATEMODIFICATION,";
            sSql = sSql + "a.USR_ID_MODIFICATION,";
            sSql = sSql + "a.USR_ID_CREATION,";
            sSql = sSql + "a.ASTL_COMPLETION, ";
            sSql = sSql + "a.ELT_TAG ";
            sSql = sSql + "FROM PLM.ASSEMBLYTOOL a ";
            sSql = sSql + "LEFT JOIN PLM.LEFTPROFILETOOLING b ON a.TOL_ID = b.TOL_ID ";
            sSql = sSql + "LEFT JOIN PLM.RIGHTPROFILETOOLING c On a.TOL_ID = c.TOL_ID ";
            sSql = sSql + "WHERE ";
            sSql = sSql + "a.ASS_ID=:p_ASS_ID AND a.TOL_ID=:p_TOL_ID ";
            sSql = sSql + "ORDER BY IF(b.LPR_POSITION = 'G' OR c.RPR_POSITION = 'OG', 0, 1),  a.ASTL_MANTISSE ";


            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "p_ASS_ID", DbType.Int32, assId);
            ConnexionManager.PlmMain.AddParameter(cmd, "p_TOL_ID", DbType.Int32, tolId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new AssemblyTool_Table(dt);

        }

        /// <summary>
        /// Returns the drawing's rows from a single assembly only, the one with the highest ASS_ID
        /// among those linked to the drawing.
        /// </summary>
        public static AssemblyTool_Table GetByDwgId(int dwgId)
        {
            string sSql = null;
            SP_DataTable dt = null;
            DbCommand cmd = null;

            // inutile d'en passer par le design line,  ASTL_LIENPCEDESIGNPARTLOC >= 10000 correspondra toujours avec le dwgId
            // de la piece en question
            sSql = "";
            sSql = sSql + "SELECT ";
            sSql = sSql + "a.ASS_ID, ";
            sSql = sSql + "a.ASTL_ID, ";
            sSql = sSql + "a.ASTL_LIENPCEDESIGNPARTLOC, ";
            sSql = sSql + "a.ASTL_OUTIL, ";
            sSql = sSql + "a.TOL_ID, ";
            sSql = sSql + "a.USI_IDINPUTMAC, ";
            sSql = sSql + "a.USI_IDOUTPUTMAC, ";
            sSql = sSql + "a.ASTL_MANTISSE, ";
            sSql = sSql + "a.ASTL_OPERATIONLOCALISATION,";
            sSql = sSql + "a.ASTL_USERNOTEONOC,";
            sSql = sSql + "a.ASTL_IDPRFINMAC,";
            sSql = sSql + "a.ASTL_IDPRFMACORMMP,";
            sSql = sSql + "a.ASTL_PRFMACORMMPHAUTEUR,";
            sSql = sSql + "a.ASTL_PRFMACORMMPLARGEUR,";
            sSql = sSql + "a.ASTL_PRFMACORMMPLONGUEUR,";
            sSql = sSql + "a.ASTL_DATECREATION,";
            sSql = sSql + "a.ASTL_DATEMODIFICATION,";
            sSql = sSql + "a.USR_ID_MODIFICATION,";
            sSql = sSql + "a.USR_ID_CREATION,";
            sSql = sSql + "a.ASTL_COMPLETION, ";
            sSql = sSql + "a.ELT_TAG ";
            sSql = sSql + "FROM ASSEMBLYTOOL a ";
            sSql = sSql + "WHERE ";
            sSql = sSql + "(a.ASTL_LIENPCEDESIGNPARTLOC >= 10000) AND ";
            // A link value of 10042 converts to 10042 minus 10000, which matches dwgId 42; the >=
            // 10000 test keeps lower link values out of this subtraction.
            sSql = sSql + "(CONVERT(int(10), a.ASTL_LIENPCEDESIGNPARTLOC) - 10000 = :p_DWG_ID) and  ";

            // ici on doit avoir l'assId la plus grande afin de trouver le dernier usinage sur l'ensemble
            sSql = sSql + "(a.ASS_ID=(SELECT max(t.ASS_ID) As AssID FROM ASSEMBLYTOOL t WHERE (t.ASTL_LIENPCEDESIGNPARTLOC >= 10000) And (CONVERT(int(10), t.ASTL_LIENPCEDESIGNPARTLOC) - 10000 = :p_DWG_ID))) Order By a.ASTL_MANTISSE";

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "p_DWG_ID", DbType.Int32, dwgId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new AssemblyTool_Table(dt);
        }

        /// <summary>
        /// Selects every ASSEMBLYTOOL column for one company, keeping only rows that resolve to a
        /// design line of that company; archive or main connection is chosen per call through
        /// Plm(fromArchive).
        /// </summary>
        public static AssemblyTool_Table GetByComId(int comId, bool fromArchive = false)
        {
            string sSql = null;
            SP_DataTable dt = null;
            DbCommand cmd = null;

            sSql = "";
            sSql = sSql + "SELECT ASSEMBLYTOOL.* ";
            sSql = sSql + "FROM ASSEMBLYTOOL ";
            // The first up to six characters of the absolute link value must equal the prefix
            // picked by the CASE from the design line's type.
            sSql = sSql + "LEFT JOIN DESIGNLINE ON (LEFT(ABS(ASSEMBLYTOOL.ASTL_LIENPCEDESIGNPARTLOC),6) = ";
            // The CASE works on the absolute type, so types -5 and 5 both give '21'; a type not
            // listed, such as 9, falls to the ELSE and gives '2'.
            sSql = sSql + "CASE ABS(DESIGNLINE.LNE_TYPEDESIGN) ";
            sSql = sSql + "WHEN 0 THEN '1' ";
            sSql = sSql + "WHEN 1 THEN '1' ";
            sSql = sSql + "WHEN 3 THEN '3' ";
            sSql = sSql + "WHEN 4 THEN '2' ";
            sSql = sSql + "WHEN 5 THEN '21' ";
            sSql = sSql + "WHEN 21 THEN '21' ";
            sSql = sSql + "WHEN 6 THEN '21' ";
            sSql = sSql + "WHEN 7 THEN '21' ";
            sSql = sSql + "WHEN 8 THEN '21' ";
            sSql = sSql + "WHEN 22 THEN '21' ";
            sSql = sSql + "WHEN 23 THEN '21' ";
            sSql = sSql + "WHEN 24 THEN '2' ";
            sSql = sSql + "WHEN 25 THEN '2' ";
            sSql = sSql + "WHEN 33 THEN '21' ";
            // select ass, astl_lienpcedesignpartloc and lne_id ref
            sSql = sSql + "ELSE '2' END And DESIGNLINE.LNE_ID = substring(assemblytool.ASTL_LIENPCEDESIGNPARTLOC, 7,5))";

            sSql = sSql + "WHERE ";
            // Filtering on DESIGNLINE.COM_ID drops tool rows with no matching design line, because
            // their DESIGNLINE columns are NULL, so the left join keeps only matched rows.
            sSql = sSql + "(DESIGNLINE.COM_ID =:p_COM_ID) ";
            sSql = sSql + " AND (ASSEMBLYTOOL.COM_ID =:p_COM_ID) ";

            cmd = ConnexionManager.Plm(fromArchive).GetCommand(sSql);
            ConnexionManager.Plm(fromArchive).AddParameter(cmd, "p_COM_ID", DbType.Int32, comId);
            dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref dt);

            return new AssemblyTool_Table(dt);
        }

        /// <summary>
        /// Loads every tool row of the company from the main connection, with no join and no ORDER
        /// BY.
        /// </summary>
        public static AssemblyTool_Table GetForProject(int comId)
        {
            string sSql = null;
            SP_DataTable dt = null;
            DbCommand cmd = null;

            sSql = "";
            sSql = sSql + "SELECT ";
            sSql = sSql + "ASSEMBLYTOOL.ASS_ID, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_ID, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_LIENPCEDESIGNPARTLOC, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_OUTIL, ";
            sSql = sSql + "ASSEMBLYTOOL.TOL_ID, ";
            sSql = sSql + "ASSEMBLYTOOL.USI_IDINPUTMAC, ";
            sSql = sSql + "ASSEMBLYTOOL.USI_IDOUTPUTMAC, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_MANTISSE, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_OPERATIONLOCALISATION,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_USERNOTEONOC,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_IDPRFINMAC,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_IDPRFMACORMMP,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPHAUTEUR,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLARGEUR,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLONGUEUR,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_DATECREATION,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_DATEMODIFICATION,";
            sSql = sSql + "ASSEMBLYTOOL.USR_ID_MODIFICATION,";
            sSql = sSql + "ASSEMBLYTOOL.USR_ID_CREATION, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_COMPLETION, ";
            sSql = sSql + "ASSEMBLYTOOL.ELT_TAG ";
            sSql = sSql + "FROM ASSEMBLYTOOL WHERE ";
            sSql = sSql + "ASSEMBLYTOOL.COM_ID=:p_COM_ID";
           
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "p_COM_ID", DbType.Int32, comId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new AssemblyTool_Table(dt);
        }

        /// <summary>
        /// Finds the assemblies containing the drawing through assemblyparts, then returns their
        /// tool rows whose link value is 10000 or more, grouped by assembly and ordered by
        /// mantissa.
        /// </summary>
        public static AssemblyTool_Table GetForDrawing(int dwgId)
        {
            string sSql = null;
            SP_DataTable dt = null;
            DbCommand cmd = null;

            sSql = "";
            sSql = sSql + "SELECT ";
            sSql = sSql + "ASSEMBLYTOOL.ASS_ID, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_ID, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_LIENPCEDESIGNPARTLOC, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_OUTIL, ";
            sSql = sSql + "ASSEMBLYTOOL.TOL_ID, ";
            sSql = sSql + "ASSEMBLYTOOL.USI_IDINPUTMAC, ";
            sSql = sSql + "ASSEMBLYTOOL.USI_IDOUTPUTMAC, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_MANTISSE, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_OPERATIONLOCALISATION,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_USERNOTEONOC,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_IDPRFINMAC,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_IDPRFMACORMMP,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPHAUTEUR,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLARGEUR,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_PRFMACORMMPLONGUEUR,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_DATECREATION,";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_DATEMODIFICATION,";
            sSql = sSql + "ASSEMBLYTOOL.USR_ID_MODIFICATION,";
            sSql = sSql + "ASSEMBLYTOOL.USR_ID_CREATION, ";
            sSql = sSql + "ASSEMBLYTOOL.ASTL_COMPLETION, ";
            sSql = sSql + "ASSEMBLYTOOL.ELT_TAG ";
            sSql = sSql + "FROM ASSEMBLYTOOL WHERE ";
            // The inner SELECT picks ASTL_IDs and the outer query reloads them, so each qualifying
            // row appears once with the full column list.
            sSql = sSql + "ASSEMBLYTOOL.ASTL_Id IN (" + Environment.NewLine;
            sSql = sSql + "Select ASSEMBLYTOOL.ASTL_ID" + Environment.NewLine;
            sSql = sSql + "FROM ASSEMBLYTOOL WHERE " + Environment.NewLine;
            sSql = sSql + "(Assemblytool.ASTL_Lienpcedesignpartloc >=" + Environment.NewLine;
            sSql = sSql + "   10000" + Environment.NewLine;
            sSql = sSql + ")And " + Environment.NewLine;

            sSql = sSql + "ASS_ID In (select ASS_ID from assemblyparts where DWG_ID=:p_DWG_ID)" + Environment.NewLine;
            sSql = sSql + ") Order by Ass_id, astl_mantisse" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "p_DWG_ID", DbType.Int32, dwgId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            return new AssemblyTool_Table(dt);
        }

        /// <summary>
        /// Builds an INSERT whose parameters read the Current version of each row column; the row
        /// must already carry its ASTL_ID, because the key is written from the row value.
        /// </summary>
        internal static DbCommand SetInsertCommand(AssemblyTool_Row asstoolRow, string BradavanId)
        {
            DbCommand cmd = null;
            string sSql = "";
            // Columns left out of the INSERT, such as ASTL_LIENPCEDESIGNPARTLOC, ASTL_OUTIL, the
            // USI ids, ELT_TAG and ASTL_COMPLETION, are not written and take whatever the table
            // defines for them.
            sSql = sSql + "" + Environment.NewLine;
            sSql = sSql + "INSERT INTO PLM.ASSEMBLYTOOL ( ";
            sSql = sSql + "ASS_ID, ";
            sSql = sSql + "ASTL_USERNOTEONOC,";
            sSql = sSql + "ASTL_MANTISSE, ";
            sSql = sSql + "ASTL_PRFMACORMMPHAUTEUR,";
            sSql = sSql + "ASTL_PRFMACORMMPLARGEUR,";
            sSql = sSql + "ASTL_PRFMACORMMPLONGUEUR,";
            sSql = sSql + "TOL_ID, ";
            sSql = sSql + "ASTL_IDPRFINMAC,";
            sSql = sSql + "ASTL_DATECREATION,";
            sSql = sSql + "ASTL_DATEMODIFICATION,";
            sSql = sSql + "USR_ID_MODIFICATION,";
            sSql = sSql + "USR_ID_CREATION,";
            sSql = sSql + "ASTL_ID ) Values (";
            sSql = sSql + ":ASS_ID,";
            sSql = sSql + ":ASTL_USERNOTEONOC,";
            sSql = sSql + ":ASTL_MANTISSE,";
            sSql = sSql + ":ASTL_PRFMACORMMPHAUTEUR,";
            sSql = sSql + ":ASTL_PRFMACORMMPLARGEUR,";
            sSql = sSql + ":ASTL_PRFMACORMMPLONGUEUR,";
            sSql = sSql + ":TOL_ID,";
            sSql = sSql + ":ASTL_IDPRFINMAC,";
            sSql = sSql + ":ASTL_DATECREATION,";
            sSql = sSql + ":ASTL_DATEMODIFICATION,";
            sSql = sSql + ":USR_ID_MODIFICATION,";
            sSql = sSql + ":USR_ID_CREATION,";
            sSql = sSql + ":ASTL_ID) ";
            // BradavanId is appended verbatim after the VALUES list, so whatever text it holds
            // becomes part of the statement.
            sSql = sSql + "" + BradavanId + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            // Each parameter is tied to a row column of the same name, so at save time the adapter
            // reads the values from the row being inserted.
            ConnexionManager.PlmMain.AddParameter(cmd, "ASS_ID", DbType.Int32, "ASS_ID", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_USERNOTEONOC", DbType.String, "ASTL_USERNOTEONOC", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_MANTISSE", DbType.Double, "ASTL_MANTISSE", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_PRFMACORMMPHAUTEUR", DbType.Double, "ASTL_PRFMACORMMPHAUTEUR", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_PRFMACORMMPLARGEUR", DbType.Double, "ASTL_PRFMACORMMPLARGEUR", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_PRFMACORMMPLONGUEUR", DbType.Double, "ASTL_PRFMACORMMPLONGUEUR", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "TOL_ID", DbType.Int32, "TOL_ID", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_IDPRFINMAC", DbType.Int32, "ASTL_IDPRFINMAC", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_DATECREATION", DbType.DateTime, "ASTL_DATECREATION", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_DATEMODIFICATION", DbType.DateTime, "ASTL_DATEMODIFICATION", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "USR_ID_MODIFICATION", DbType.Int32, "USR_ID_MODIFICATION", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "USR_ID_CREATION", DbType.Int32, "USR_ID_CREATION", DataRowVersion.Current);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_ID", DbType.Int32, "ASTL_ID", DataRowVersion.Current);
            return cmd;
        }

        /// <summary>
        /// Chooses between two UPDATE shapes from the row's ELT_TAG, and in both shapes the WHERE
        /// matches the stored key of the row.
        /// </summary>
        internal static DbCommand SetUpdateCommand(AssemblyTool_Row asstoolRow, string BradavanId)
        {
            DbCommand cmd = null;
            string sSql = "";

            // ContainProperty is checked first so a row without an ELT_TAG column falls to the
            // general update instead of failing on the column lookup.
            if (asstoolRow.ContainProperty("ELT_TAG") && asstoolRow.DataRow["ELT_TAG"].ToString() == "CORRESPONDANCE")
            {
                // A CORRESPONDANCE row updates only its profile id, the two dates and the two user
                // ids, leaving assembly, tool, mantissa and dimensions untouched in the database.
                sSql = sSql + "UPDATE PLM.ASSEMBLYTOOL" + Environment.NewLine;
                sSql = sSql + "SET ASTL_IDPRFINMAC = :ASTL_IDPRFINMAC," + Environment.NewLine;
                sSql = sSql + "ASTL_DATECREATION = :ASTL_DATECREATION," + Environment.NewLine;
                sSql = sSql + "ASTL_DATEMODIFICATION = :ASTL_DATEMODIFICATION," + Environment.NewLine;
                sSql = sSql + "USR_ID_MODIFICATION = :USR_ID_MODIFICATION," + Environment.NewLine;
                sSql = sSql + "USR_ID_CREATION = :USR_ID_CREATION" + Environment.NewLine;
                // BradavanId is appended right after the key condition, so any extra condition it
                // holds narrows which rows the update touches.
                sSql = sSql + "WHERE( ASTL_ID  = :Original_ASTL_ID)" + BradavanId + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_IDPRFINMAC", DbType.Int32, "ASTL_IDPRFINMAC", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_DATECREATION", DbType.DateTime, "ASTL_DATECREATION", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_DATEMODIFICATION", DbType.DateTime, "ASTL_DATEMODIFICATION", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "USR_ID_MODIFICATION", DbType.Int32, "USR_ID_MODIFICATION", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "USR_ID_CREATION", DbType.Int32, "USR_ID_CREATION", DataRowVersion.Current);
            }
            else
            {
                // The general update writes the same columns the INSERT writes; the other
                // ASSEMBLYTOOL columns keep their stored values.
                sSql = sSql + "UPDATE PLM.ASSEMBLYTOOL" + Environment.NewLine;
                sSql = sSql + " SET ASS_ID = :ASS_ID," + Environment.NewLine;
                sSql = sSql + " ASTL_USERNOTEONOC = :ASTL_USERNOTEONOC," + Environment.NewLine;
                sSql = sSql + " ASTL_MANTISSE = :ASTL_MANTISSE," + Environment.NewLine;
                sSql = sSql + " ASTL_PRFMACORMMPHAUTEUR = :ASTL_PRFMACORMMPHAUTEUR," + Environment.NewLine;
                sSql = sSql + " ASTL_PRFMACORMMPLARGEUR = :ASTL_PRFMACORMMPLARGEUR," + Environment.NewLine;
                sSql = sSql + " ASTL_PRFMACORMMPLONGUEUR = :ASTL_PRFMACORMMPLONGUEUR," + Environment.NewLine;
                sSql = sSql + " TOL_ID = :TOL_ID," + Environment.NewLine;
                sSql = sSql + " ASTL_IDPRFINMAC = :ASTL_IDPRFINMAC," + Environment.NewLine;
                sSql = sSql + " ASTL_DATECREATION = :ASTL_DATECREATION," + Environment.NewLine;
                sSql = sSql + " ASTL_DATEMODIFICATION = :ASTL_DATEMODIFICATION," + Environment.NewLine;
                sSql = sSql + " USR_ID_MODIFICATION = :USR_ID_MODIFICATION," + Environment.NewLine;
                sSql = sSql + " USR_ID_CREATION = :USR_ID_CREATION" + Environment.NewLine;
                sSql = sSql + " WHERE( ";
                sSql = sSql + " ASTL_ID  = :Original_ASTL_ID)" + BradavanId + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASS_ID", DbType.Int32, "ASS_ID", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_USERNOTEONOC", DbType.String, "ASTL_USERNOTEONOC", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_MANTISSE", DbType.Double, "ASTL_MANTISSE", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_PRFMACORMMPHAUTEUR", DbType.Double, "ASTL_PRFMACORMMPHAUTEUR", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_PRFMACORMMPLARGEUR", DbType.Double, "ASTL_PRFMACORMMPLARGEUR", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_PRFMACORMMPLONGUEUR", DbType.Double, "ASTL_PRFMACORMMPLONGUEUR", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "TOL_ID", DbType.Int32, "TOL_ID", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_IDPRFINMAC", DbType.Int32, "ASTL_IDPRFINMAC", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_DATECREATION", DbType.DateTime, "ASTL_DATECREATION", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_DATEMODIFICATION", DbType.DateTime, "ASTL_DATEMODIFICATION", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "USR_ID_MODIFICATION", DbType.Int32, "USR_ID_MODIFICATION", DataRowVersion.Current);
                ConnexionManager.PlmMain.AddParameter(cmd, "USR_ID_CREATION", DbType.Int32, "USR_ID_CREATION", DataRowVersion.Current);
            }

            if (cmd != null)
            {
                // The key is bound to the Original row version so the update targets the row as it
                // was loaded, even if ASTL_ID was changed in memory.
                ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_ID", DbType.Int32, "Original_ASTL_ID", DataRowVersion.Original);
                return cmd;
            }
            else
                return null;
        }

        /// <summary>
        /// Deletes by key only, binding ASTL_ID to the Original row version because a deleted row
        /// no longer exposes a Current version.
        /// </summary>
        internal static DbCommand SetDeleteCommand(AssemblyTool_Row asstoolRow, string BradavanId)
        {
            DbCommand cmd = null;
            string sSql = "";
            sSql = sSql + "DELETE ";
            sSql = sSql + "FROM PLM.ASSEMBLYTOOL ";
            sSql = sSql + "WHERE  ";
            sSql = sSql + "(ASTL_ID = :ASTL_ID)" + BradavanId + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "ASTL_ID", DbType.Int32, "Original_ASTL_ID", DataRowVersion.Original);
            return cmd;
        }

        /// <summary>
        /// Persists the table's pending changes through the shared dataAdapter, which must still be
        /// the adapter that loaded this table; any loading call from this class in between replaces
        /// it.
        /// </summary>
        public static void Save(AssemblyTool_Table tblAssemblyTool)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblAssemblyTool);
        }

        public static System.Collections.Generic.List<AssemblyTool_Row> GenereUsiRp(CCam Cam, string sProject, string sPart, int iPart, bool cutLength)
        {
            return null;
        }

        public static System.Collections.Generic.List<AssemblyTool_Row> AffecteUsiCorrespondance(int iAssId, CCam Cam, AssemblyTool_Table tblAssemblyTool, int iComNbRev, Assembly_Row assemblyRow, object PRF_CAT)
        {
            return null;
        }

        /// <summary>
        /// Counts tool rows whose assembly has no import number, in either of the two parent cases
        /// of the WHERE, for the id bound to :p_COM_ID.
        /// </summary>
        public static int iNbAssemblyToolDeletedForImport(int iNoImport)
        {
            int iNbAssemblyToolExist = default;
            string sSql = "SELECT  count(at.ASS_ID) as NbAssToolDeleted   " + Environment.NewLine;
            sSql = sSql + "FROM assemblytool at" + Environment.NewLine;
            sSql = sSql + "Left Join assembly ass On at.ass_id = ass.ass_id" + Environment.NewLine;
            sSql = sSql + "Left Join mmpparts mmp On mmp.mmp_id = ass.ass_parent_id" + Environment.NewLine;
            // Both branches of the OR test the same :p_COM_ID parameter, so one bound value serves
            // both occurrences.
            sSql = sSql + "Where ((ass.ass_noimport is null) And (ass.ass_parent_id is not null) And ass.com_id = :p_COM_ID) Or " + Environment.NewLine;
            sSql = sSql + "      ((ass.ass_noimport is null) And (ass.ass_parent_id =0 or ass.ass_parent_id is null) And mmp.mmp_noimport is null And ass.com_id = :p_COM_ID)" + Environment.NewLine;
            try
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                // The method argument is what gets bound to :p_COM_ID.
                ConnexionManager.PlmMain.AddParameter(cmd, "p_COM_ID", DbType.Int32, iNoImport);
                // ExecuteScalar returns the single count, which is turned into text and parsed
                // back into an int.
                iNbAssemblyToolExist = int.Parse(cmd.ExecuteScalar().ToString());
            }
            catch
            {
                // Any failure, including a null scalar or a parse error, is reported as 0, so the
                // caller cannot tell an empty result from a failed query.
                iNbAssemblyToolExist = 0;
            }
            return iNbAssemblyToolExist;
        }

        /// <summary>
        /// Adds to the caller's list the distinct, trimmed design line names linked to tool rows of
        /// assemblies without an import number, for the id bound to :p_COM_ID.
        /// </summary>
        public static void BradavanComNamForAssemblyToolDeletedForImport(List<string> bradavanComNam, int iNoImport)
        {
            DbCommand cmd;
            string ssql = "SELECT distinct (dl.LNE_NAME) as COM_NAM   " + Environment.NewLine;
            ssql = ssql + "FROM assemblytool at" + Environment.NewLine;
            ssql = ssql + "left join assembly ass on at.ass_id = ass.ass_id" + Environment.NewLine;
            ssql = ssql + "     left join design_line dl on " + Environment.NewLine;
            // The join rebuilds a link value as a type prefix plus the trimmed LNE_ID and compares
            // it with ASTL_LIENPCEDESIGNPARTLOC; a design part type of -6 with LNE_ID 42 gives
            // '2142'.
            ssql = ssql + "     case cast(ABS(ass.ASS_TYPEDESIGNPART) as SIGNED) when 0 then concat('1',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 1 then concat('1',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 2 then concat('2',trim(dl.LNE_ID)) " + Environment.NewLine;
            ssql = ssql + "          when 6 then concat('21',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 21 then concat('21',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 4 then concat('2',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 5 then concat('21',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 24 then concat('2',trim(dl.LNE_ID)) " + Environment.NewLine;
            ssql = ssql + "          when 25 then concat('2',trim(dl.LNE_ID)) " + Environment.NewLine;
            ssql = ssql + "          when 7 then concat('21',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          when 33 then concat('21',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          else concat('2',trim(dl.LNE_ID))" + Environment.NewLine;
            ssql = ssql + "          end = at.ASTL_LIENPCEDESIGNPARTLOC" + Environment.NewLine;
            ssql = ssql + "Where ((ass.ass_noimport is null) And (ass.ASS_PARENT_ID is not null) and ass.com_id=:p_COM_ID) Or ((ass.ass_noimport is null) and (ass.ASS_PARENT_ID=0 or ass.ASS_PARENT_ID is null) And ass.com_id=:p_COM_ID) " + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(ssql);
            ConnexionManager.PlmMain.AddParameter(cmd, "p_COM_ID", DbType.Int32, iNoImport);

            // The reader is opened before the try block, so an error while opening it propagates
            // with nothing to close.
            DbDataReader rdr = ConnexionManager.PlmMain.GetReader(cmd);

            try
            {
                while (rdr.Read())
                {
                    // IndexOf is an ordinal, case-sensitive match on the trimmed name, so names
                    // already in the list, including those the caller put there, are not added
                    // twice.
                    if (bradavanComNam.IndexOf(rdr["COM_NAM"].ToString().Trim()) == -1)
                        bradavanComNam.Add(rdr["COM_NAM"].ToString().Trim());
                }
            }
            finally
            {
                // Closing and disposing in finally releases the reader even when Read or the list
                // update throws.
                rdr.Close();
                rdr.Dispose();
            }
        }

        /// <summary>
        /// Collects the tool ids returned by GetReaderTolIdForAssembly, keeping duplicates and the
        /// order the database returns, and always closes the reader.
        /// </summary>
        public static List<int> BradavanTolIdForAssembly(Int32 iAssId)
        {
            List<Int32> bradavanTol = new List<Int32>();
            DbDataReader rdr = GetReaderTolIdForAssembly(iAssId);
            try
            {
                while (rdr.Read())
                {
                    // Convert.ToInt32 on a DBNull TOL_ID would throw, and the finally still closes
                    // the reader before the exception leaves.
                    bradavanTol.Add(Convert.ToInt32(rdr["TOL_ID"]));
                }
            }
            finally
            {
                rdr.Close();
                rdr.Dispose();
            }
            return bradavanTol;
        }

        /// <summary>
        /// Returns true when no ASSEMBLYTOOL row references the tooling, that is, when it is
        /// unused, and false as soon as one reference exists.
        /// </summary>
        public static bool bToolingUseInAssemblyTool(Int32 iIdTooling)
        {
            bool bAllOwToDelete = true;
            DbDataReader rdr = GetReaderTolIdUseInAssemblyTool(iIdTooling);
            try
            {
                // HasRows is enough because the query returns at most one row; nothing is read
                // from it.
                bAllOwToDelete = !rdr.HasRows;
            }
            finally
            {
                rdr.Close();
                rdr.Dispose();
            }
            return bAllOwToDelete;
        }

        // pour mettre à jour les assemblyTool lors de changement de click
        public static void UpdateParttoolForPart(AssemblyTool_Table assemblyToolTable, int assId, bool fromArchive)
        {
            // Only Unchanged rows of the assembly are picked, so rows added or edited in memory
            // for it stay in the table as they are.
            DataRow[] assemblyTool_Rows = assemblyToolTable.SelectDataRows(string.Format("ASS_ID = {0}", assId), string.Empty, DataViewRowState.Unchanged);
            for (int intCount = 0, loopTo = assemblyTool_Rows.Length - 1; intCount <= loopTo; intCount++)
            {
                assemblyToolTable.Remove(assemblyTool_Rows[intCount].ToSpRow<AssemblyTool_Row>());
                // AcceptChanges on each removed row commits its removal in memory; for a row
                // marked as deleted this detaches it, so a later Save issues no DELETE for it.
                assemblyTool_Rows[intCount].AcceptChanges();
            }
            // Reloads the assembly unsorted from the main or archive store; this call also
            // replaces the shared dataAdapter, so a later Save uses the adapter of this reload.
            AssemblyTool_Table bradavanData = GetByAssId(assId, false, fromArchive);
            // The fresh rows are appended to the caller's table in place of the Unchanged rows
            // removed above.
            assemblyToolTable.AddRowFromTable(bradavanData, false, null);
        }
    }
}
