/*
 * Builds SQL text and loads DRAWING rows for projects, contracts, nestings and single drawings.
 * The string builders only return text and run nothing; callers execute it elsewhere. Most of them
 * put ids and flags from Param straight into the text, so the columns and joins they produce
 * depend on settings read at call time. The Get methods load rows into a Drawing_Table and each
 * one stores its adapter in the shared static field.
 */
using NormeLin.Base.Project;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>
        /// Shared by every Get method below, which pass it by ref or assign it, so it holds the
        /// adapter from the most recent load only.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Returns composite format text rather than raw SQL: {0} is the result column alias, {1}
        /// the project id resolved from the current company and comNam, and {2} the name prefix.
        /// The prefix condition is added only when prefix is not blank. GROUP BY DWG_ID leaves one
        /// row per drawing even when several assembly rows point to it.
        /// </summary>
        public static string sRequeteDwgForProject(
            string comNam, string prefix, string resultColumnName)
        {
            int ID = Project_Factory.GetProjectId(
                CurrentCompany.ID, comNam
            );
            string s = "SELECT DWG_ID AS {0}" + Environment.NewLine;
            s += "FROM DRAWING" + Environment.NewLine;
            s += "JOIN BIL_PROJECT_ASSEMBLY ON DWG_ID=BIP_DWG_ID" + Environment.NewLine;
            s += "WHERE BIP_COM_ID={1}" + Environment.NewLine;
            s += "AND" + Environment.NewLine;
            s += "DWG_NAM IS NOT NULL" + Environment.NewLine;
            // The prefix test appears twice, here and before formatting, so the text holds {2}
            // exactly when a third argument is supplied.
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                s += "AND" + Environment.NewLine;
                s += "DWG_NAM LIKE '{2}%'" + Environment.NewLine;
            }
            s += "GROUP BY DWG_ID" + Environment.NewLine;
            s += "ORDER BY DWG_ID" + Environment.NewLine;
            if (!string.IsNullOrWhiteSpace(prefix))
                return string.Format(s, resultColumnName, ID, prefix.Replace("'", "''"));
            return string.Format(s, resultColumnName, ID);
        }

        public static string sRequeteDrawingForProject(int comId, bool mainFields = false)
        {
            string sCom = @"
select DWG_ID, DWG_MK, DWG_NAM, DWG_TITLE, DWG_IND, DWG_QTY_PLAN, DWG_QTY_LFT, DWG_STATUS, DWG_UNIT, DWG_PCE_CHK, DWG_WEIGHT, DWG_WEIGHT_UNIT, DWG_TIER, DWG_VERSION, DWG_FIL_NAM, DWG_WGT_MANUFACTURED, DWG_WGT_ASSEMBLED, DWG_PROFILE, DWG_WGT_PLANNED, DWG_WGT_DELIVERED, DWG_WGT_LATEST_DELIVERY, DWG_AXS, DWG_USR_ID, DWG_CATEGORY, DWG_CC_TIME, DWG_DESCR, DWG_LENGTH, DWG_WIDTH, DWG_HEIGHT, DWG_GROUP, DWG_PRODUCT, DWG_COLOR, DWG_QTY_TO_ORDER, DWG_O_ORDER, DWG_QTY_TECHNICAL, DWG_QTY_HEAT, DWG_QTY_TO_BE_MANUFACTURED, DWG_QTY_MANUFACTURED, DWG_QTY_TO_ASSEMBLE, DWG_QTY_ASSEMBLED, DWG_QTY_TO_DELIVER, DWG_QTY_DELIVERED
from DRAWING join BIL_PROJECT_ASSEMBLY on DWG_ID=BIP_DWG_ID where BIP_COM_ID=";
            // The project id is appended as text, so every call produces a different SQL string.
            sCom += comId.ToString();

            // mainFields drops three columns by removing this exact substring. The columns must
            // stay adjacent and in this order in the select list above. Otherwise Replace matches
            // nothing and all columns come back without an error.
            if (mainFields)
                sCom = sCom.Replace(
                    ", DWG_VERSION, DWG_FIL_NAM, DWG_WGT_MANUFACTURED",
                    ""
                );
            return sCom;
        }

        /// <summary>
        /// Filters on DWG_CNT_ID rather than the project assembly table. Several contract columns
        /// are aliased to the names used by the project query, for example DWG_REV as DWG_IND and
        /// DWG_QTY_ORD as DWG_QTY_TO_BE_MANUFACTURED. Rows can then be read with those project
        /// column names.
        /// </summary>
        public static string sRequeteDrawingForContract(int cntId)
        {
            return @"
select DWG_ID, DWG_MK, DWG_NAM, DWG_REV as 'DWG_IND', DWG_PCE_CHK, DWG_QTY_ORD, DWG_WEIGHT_UNIT, DWG_TIER, DWG_VERSION, DWG_FIL_NAM, DWG_WGT_ORD, DWG_CATEGORY, DWG_DESCR, DWG_LENGTH, DWG_WIDTH, DWG_HEIGHT, DWG_GROUP, DWG_O_ORDER, DWG_QTY_TECHNICAL, DWG_QTY_HEAT, DWG_QTY_ORD as 'DWG_QTY_TO_BE_MANUFACTURED', DWG_QTY_TO_MANUFACTURE as 'DWG_QTY_MANUFACTURED', DWG_QTY_TO_PAINT as 'DWG_QTY_TO_ASSEMBLE', DWG_QTY_PAINTED as 'DWG_QTY_ASSEMBLED', DWG_QTY_TO_DELIVER as 'DWG_QTY_TO_DELIVER', DWG_QTY_DELIVERED
from DRAWING where DWG_CNT_ID=" + cntId.ToString();
        }

        public static string sRequeteIdNamForProject(int COM_ID, bool withProduct = true)
        {
            // The where filter on BIP_COM_ID rejects null, so drawings with no assembly row in the
            // project are left out despite the left join.
            string s = @"
select DWG_ID, DWG_NAM as 'NAM', DWG_DESCR as 'DESCR'
from DRAWING
left join BIL_PROJECT_ASSEMBLY on DWG_ID=BIP_DWG_ID
where BIP_COM_ID=" + COM_ID.ToString();
            // With drawing status enabled, only categories 20 and 60 are kept.
            if (Param.DrawingStatus)
                s += " and DWG_CATEGORY in (" + 20.ToString()
                + ", " + 60.ToString()
                + ")";
            // withProduct false keeps only drawings whose DWG_PRODUCT is 0.
            if (!withProduct)
                s += " and DWG_PRODUCT = 0" + Environment.NewLine;
            return s;
        }

        /// <summary>
        /// Project path: DWG_ID is passed as -1 so the final filter uses DWG_COM_ID.
        /// </summary>
        public static string sRequeteGetByProjectIdForProjectView(
            int COM_ID, bool WithPhaseQuantity, bool withPceChk = false)
        {
            return sRequeteForProjectView(COM_ID, -1, WithPhaseQuantity, withPceChk);
        }

        /// <summary>
        /// Drawing path: COM_ID is -1 and part checking is always off. The PCE subquery filters on
        /// STR_COM_ID and never receives -1 from here.
        /// </summary>
        public static string sRequeteGetByDrawingIdForProjectView(
            int DWG_ID, bool WithPhaseQuantity)
        {
            return sRequeteForProjectView(-1, DWG_ID, WithPhaseQuantity, false);
        }

        /// <summary>
        /// Either COM_ID or DWG_ID must differ from -1; -1 means not given. Each optional column
        /// group in the select list has a matching join further down under the same flag: status
        /// with DST, withPceChk with PCE, phase quantities with PHD. Change them together.
        /// </summary>
        private static string sRequeteForProjectView(int COM_ID, int DWG_ID,
                            bool WithPhaseQuantity, bool withPceChk = false)
        {
            string s = "";
            s += "select DWG_ID" + Environment.NewLine;
            s += ", DWG_NAM" + Environment.NewLine;
            s += ", DWG_MK" + Environment.NewLine;
            s += ", DWG_IND" + Environment.NewLine;
            s += ", DWG_TITLE" + Environment.NewLine;
            s += ", DWG_CATEGORY" + Environment.NewLine;
            s += ", DWG_WEIGHT" + Environment.NewLine;
            if (Param.DrawingStatus)
                s += ", DWG_STATUS, DST.DWG_STATUS_NAM, DST.DST_COLOR" + Environment.NewLine;
            // BIP_STR_COUNT comes from the BIP subquery. Drawings with no top-level assembly row
            // get 0 instead of null.
            s += ", coalesce(BIP_STR_COUNT,0) AS BIP_STR_COUNT" + Environment.NewLine;
            s += ", DWG_QTY_ORD" + Environment.NewLine;
            s += ", DWG_QTY_PLAN" + Environment.NewLine;
            s += ", DWG_QTY_LFT" + Environment.NewLine;
            s += ", DWG_PROFILE, DWG_PROFILE_TYPE" + Environment.NewLine;

            if (withPceChk)
                s += ", DWG_PCE_CHK, PCE.PCE_COUNT, PCE.PCE_CHK_COUNT" + Environment.NewLine;

            if (WithPhaseQuantity)
            {
                s += ", DWG_QTY_TO_BE_MANUFACTURED" + Environment.NewLine;
                s += ", DWG_QTY_MANUFACTURED" + Environment.NewLine;
                s += ", DWG_QTY_TO_DELIVER" + Environment.NewLine;
                s += ", DWG_QTY_DELIVERED" + Environment.NewLine;
                s += ", PHD.PHD_QTY_DONE" + Environment.NewLine;
            }

            if (Param.GestionNormeEN1090)
            {
                s += ", DWG_QTY_FABRICATED" + Environment.NewLine;
                s += ", DWG_QTY_TO_LAUNCH_ON_SITE" + Environment.NewLine;
                s += ", DWG_QTY_OUTSOURCED" + Environment.NewLine;
                s += ", DWG_QTY_TO_RECEIVE_FROM_SUBCONTRACTOR" + Environment.NewLine;
                s += ", DWG_QTY_TO_SEND" + Environment.NewLine;
                s += ", DWG_QTY_INERTED" + Environment.NewLine;
                s += ", DWG_QTY_UNSERVICEABLE" + Environment.NewLine;
                s += ", DWG_QTY_NC_REPORT" + Environment.NewLine;
            }

            if (Param.PreparationDegreeManagement)
            {
                s += ", DWG_QTY_FABRICATED" + Environment.NewLine;
                s += ", DWG_QTY_TO_PREPARE" + Environment.NewLine;
                s += ", DWG_QTY_DEVIATION" + Environment.NewLine;
                s += ", DWG_QTY_TO_RECEIVE_FROM_SUBCONTRACTOR" + Environment.NewLine;
                s += ", DWG_QTY_TO_SEND" + Environment.NewLine;
                s += ", DWG_QTY_PREPARED" + Environment.NewLine;
                s += ", DWG_QTY_UNSERVICEABLE" + Environment.NewLine;
                s += ", DWG_QTY_TO_BE_CHECKED" + Environment.NewLine;
            }
            s += "from DRAWING" + Environment.NewLine;
            s += "left join (SELECT BIP_DWG_ID" + Environment.NewLine;
            // Each assembly row's structure count is weighted by its association quantity. For
            // example, counts 3 and 2 with quantities 1 and 4 sum to 3*1 + 2*4 = 11.
            s += "	, SUM(BIP_STR_COUNT*BIP_QTY_ASSO) AS BIP_STR_COUNT" + Environment.NewLine;
            s += "	, SUM(BIP_QTY_PLAN) AS BIP_QTY_PLAN" + Environment.NewLine;
            s += "	, SUM(BIP_QTY_LFT) AS BIP_QTY_LFT" + Environment.NewLine;
            s += "	, SUM(BIP_STR_QTY_PLAN) AS BIP_STR_QTY_PLAN" + Environment.NewLine;
            s += "	, SUM(BIP_STR_QTY_LFT) AS BIP_STR_QTY_LFT" + Environment.NewLine;
            s += "	, SUM(BIP_QTY_ASSO) AS BIP_QTY_ASSO" + Environment.NewLine;
            s += "	FROM BIL_PROJECT_ASSEMBLY" + Environment.NewLine;
            s += "	WHERE BIP_ASSO_STR_ID = 0" + Environment.NewLine;
            s += "	AND BIP_DWG_ID IS NOT NULL" + Environment.NewLine;
            // -1 works as a wildcard. For COM_ID 12 the text reads 12 IN (-1, BIP_COM_ID), which
            // matches only project 12. For -1 it reads -1 IN (-1, BIP_COM_ID), which is true for
            // every row, so sums cover all projects.
            s += "	AND " + COM_ID.ToString()
                + " IN (-1, BIP_COM_ID) GROUP BY BIP_DWG_ID) AS BIP on DWG_ID=BIP.BIP_DWG_ID" + Environment.NewLine;

            if (Param.DrawingStatus)
            {
                s += "left join (SELECT DST_ID" + Environment.NewLine;
                s += "	, DST_COLOR" + Environment.NewLine;
                // Status names are translated for the current language and fall back to DST_NAM
                // when no translation row exists.
                s += "	, coalesce(TRA_TEXT, DST_NAM) AS DWG_STATUS_NAM" + Environment.NewLine;
                s += "	FROM DRAWING_STATUS" + Environment.NewLine;
                s += "	LEFT JOIN TRANSLATION" + Environment.NewLine;
                s += "	ON TRA_KEY = DST_NAM" + Environment.NewLine;
                s += "	AND TRA_LANG=" + ((int)Variables.Langue).ToString() + Environment.NewLine;
                s += "	WHERE DST_ID > 0" + Environment.NewLine;
                s += ") AS DST" + Environment.NewLine;
                s += "on DST.DST_ID = DWG_STATUS" + Environment.NewLine;
            }

            if (withPceChk)
            {
                s += "left join (SELECT STR_DWG_ID" + Environment.NewLine;
                s += "	, COUNT(STR_ID) AS PCE_COUNT" + Environment.NewLine;
                s += "	, SUM(CASE WHEN STR_PCE_CHK = 1";
                // When excluded categories are set, a checked part counts only if its profile
                // category is not null.
                if (Project_Row.ExcludedCategoryForPartChecking != null
                    && Project_Row.ExcludedCategoryForPartChecking.Length != 0)
                    s += " AND PRP_CATEGORY IS NOT NULL" + Environment.NewLine;
                s += " THEN 1 ELSE 0 END) AS PCE_CHK_COUNT" + Environment.NewLine;
                // PCE_COUNT and PCE_CHK_COUNT cover only top-level structures of this project,
                // that is STR_ASSO_STR_ID = 0.
                s += "	FROM STRUCTURE JOIN PROFILE ON PRP_ID = STR_PRP_ID WHERE STR_COM_ID=" + COM_ID.ToString() + Environment.NewLine;
                s += "	AND" + Environment.NewLine;
                s += "	STR_ASSO_STR_ID = 0" + Environment.NewLine;
                if (Project_Row.ExcludedCategoryForPartChecking != null
                    && Project_Row.ExcludedCategoryForPartChecking.Length != 0)
                {
                    // Each excluded category adds its own <> test after being cast through int to
                    // a one-character literal. Under SQL null rules these tests also drop parts
                    // whose PRP_CATEGORY is null from both counts.
                    foreach (var category in Project_Row.ExcludedCategoryForPartChecking)
                    {
                        s += "	AND" + Environment.NewLine;
                        s += "	PRP_CATEGORY <> '" + ((char)(int)category).ToString() + "'" + Environment.NewLine;
                    }
                }
                s += "	GROUP BY STR_DWG_ID" + Environment.NewLine;
                s += ") AS PCE" + Environment.NewLine;
                s += "on PCE.STR_DWG_ID = DWG_ID" + Environment.NewLine;
            }

            if (WithPhaseQuantity)
            {
                s += "left join (SELECT PHD_DWG_ID" + Environment.NewLine;
                s += "	, SUM(PHD_QTY) AS PHD_QTY" + Environment.NewLine;
                s += "	, SUM(PHD_QTY_DONE) AS PHD_QTY_DONE" + Environment.NewLine;
                s += "	FROM PHASE_DETAIL" + Environment.NewLine;
                s += "	JOIN PHASE ON PHA_ID = PHD_PHA_ID" + Environment.NewLine;
                s += "	JOIN PHASE_TYPE ON PHT_ID = PHA_PHT_ID" + Environment.NewLine;
                // Only active phases with both quantities set are summed, and phases in state 3
                // are skipped.
                s += "	WHERE PHA_ACTIVE = 1" + Environment.NewLine;
                s += "	AND PHD_QTY IS NOT NULL";
                s += " AND PHD_QTY_DONE IS NOT NULL" + Environment.NewLine;
                // -1 acts as a wildcard here too: on the drawing-id path the done quantity is
                // summed over the phases of every project.
                s += "	AND " + COM_ID.ToString() + " IN (-1, PHA_COM_ID)" + Environment.NewLine;
                s += "	AND" + Environment.NewLine;
                s += "	PHA_ID > 0" + Environment.NewLine;
                s += "	AND" + Environment.NewLine;
                s += "	PHD_DWG_ID > 0" + Environment.NewLine;
                s += "	AND" + Environment.NewLine;
                s += string.Format("	PHA_STATE <> {0}", 3) + Environment.NewLine;
                s += "	GROUP BY PHD_DWG_ID" + Environment.NewLine;
                s += ") AS PHD" + Environment.NewLine;
                s += "on PHD.PHD_DWG_ID = DWG_ID" + Environment.NewLine;
                // PHD_QTY > 0 sits in the ON clause of a left join. A drawing whose phase
                // quantities sum to zero is therefore kept, with a null PHD_QTY_DONE.
                s += "and PHD.PHD_QTY > 0" + Environment.NewLine;
            }

            // 1 = 1 lets every later condition start with and.
            s += "where 1 = 1" + Environment.NewLine;
            s += "and DWG_ID > 0" + Environment.NewLine;
            // DWG_ID wins when both ids are given. When neither is given, the method throws
            // instead of returning an unfiltered query.
            if (DWG_ID != -1)
                s += "and DWG_ID=" + DWG_ID.ToString() + Environment.NewLine;
            else if (COM_ID != -1)
                s += "and DWG_COM_ID=" + COM_ID.ToString() + Environment.NewLine;
            else
                throw new Exception(@"ERROR : WHAT ARE YOU ASKING THIS FOR ????
a drawing can't exist without any assembly.
Don't worry, use this code level to correct your query.");
            return s;
        }

        /// <summary>
        /// Returns one row per top-level structure (BIP_ASSO_STR_ID = 0) of the project, joined to
        /// its profile and drawing. The planned quantity columns are included only when
        /// Param.bQuantitePlan is set.
        /// </summary>
        public static string RequestIdNamQtyForProject(int comId)
        {
            string s = "";
            s += "select BIP_ASSEMBLY_ID as 'BIP_ID'" + Environment.NewLine;
            s += "    , DWG_ID" + Environment.NewLine;
            s += "    , PRP_ID" + Environment.NewLine;
            if (Param.bQuantitePlan)
                s += "    , BIP_STR_QTY_PLAN, BIP_QTY_PLAN" + Environment.NewLine;
            s += "    , BIP_STR_COUNT" + Environment.NewLine;
            s += "    , BIP_QTY_ASSO" + Environment.NewLine;
            s += "    , BIP_STR_QTY_LFT" + Environment.NewLine;
            s += "    , BIP_QTY_LFT" + Environment.NewLine;
            s += "    , STR_COM_ID" + Environment.NewLine;
            s += "from STRUCTURE" + Environment.NewLine;
            s += "join  BIL_PROJECT_ASSEMBLY  on BIP_STR_ID = STR_ID and BIP_ASSO_STR_ID = 0" + Environment.NewLine;
            s += "join  PROFILE on PRP_ID = STR_PRP_ID" + Environment.NewLine;
            s += "join  DRAWING on DWG_ID = STR_DWG_ID" + Environment.NewLine;
            s += "where 1 = 1" + Environment.NewLine;
            // Keeps assembly rows whose project matches the structure's own project.
            s += "and STR_COM_ID = BIP_COM_ID" + Environment.NewLine;
            s += "and BIP_COM_ID=" + comId.ToString();
            return s;
        }

        /// <summary>
        /// DISTINCT collapses the repeats that come from several nest details or several assembly
        /// rows for one drawing. COALESCE turns nulls into -1 for numbers and an empty string for
        /// text.
        /// </summary>
        public static string RequestDrawingForNesting(int nesId, int comId)
        {
            string s = "";
            s += "SELECT DISTINCT COALESCE(DWG_ID, -1) AS 'DWG_ID'" + Environment.NewLine;
            s += "	, COALESCE(DWG_NAM, '') AS 'DWG_NAM'" + Environment.NewLine;
            s += "	, COALESCE(DWG_QTY_PLAN, -1) AS 'DWG_QTY_PLAN'" + Environment.NewLine;
            s += "	, COALESCE(DWG_TITLE, '') AS 'DWG_TITLE'" + Environment.NewLine;
            s += "	, COALESCE(DWG_WEIGHT, '') AS 'DWG_WEIGHT'" + Environment.NewLine;
            s += "	, COALESCE(DWG_DESCR, '') AS 'DWG_DESCR'" + Environment.NewLine;
            s += "	, COALESCE(DWG_QTY_TO_BE_MANUFACTURED, -1) AS 'DWG_QTY_TO_BE_MANUFACTURED'" + Environment.NewLine;
            s += "FROM NEST_DETAILS" + Environment.NewLine;
            s += "INNER JOIN [DRAWING] on DWG_ID = ND_DWG_ID" + Environment.NewLine;
            s += "LEFT JOIN BIL_PROJECT_ASSEMBLY on DWG_ID = BIP_DWG_ID" + Environment.NewLine;
            s += "WHERE ND_NES_ID=" + nesId.ToString();
            // A comId of zero or less skips the project filter, so every drawing of the nesting is
            // returned. A positive comId keeps only drawings with an assembly row in that project.
            if (comId > 0)
                s += " AND BIP_COM_ID=" + comId.ToString();
            return s;
        }

        /// <summary>
        /// Loads every drawing through a stored procedure on the main connection and replaces the
        /// shared adapter.
        /// </summary>
        public static Drawing_Table GetAll()
        {
            return new Drawing_Table(
                        ConnexionManager.PlmMain.GetSPAll(
                            "SP_DRAWING_SELECT_ALL",
                            ref dataAdapter));
        }

        /// <summary>
        /// fromArchive selects the connection through ConnexionManager.Plm, so the same stored
        /// procedure can read archived data.
        /// </summary>
        public static Drawing_Table GetById(int iIdDrawing, bool fromArchive = false)
        {
            return new Drawing_Table(
                        ConnexionManager
                          .Plm(fromArchive)
                          .GetSPById(
                            "SP_DRAWING_SELECT_PER_ID",
                            "DWG_ID",
                            iIdDrawing,
                            ref dataAdapter,
                            ""
                          )
                      );
        }

        public static Drawing_Table GetByIds(
            HashSet<int> dwgIds, NormeLin.ConnectionFlavorBase cnxObject = null)
        {
            string req;
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable cTab = null;
            DbCommand cmd;
            req = "SELECT * FROM [DRAWING] WHERE DWG_ID IN (SELECT * FROM @IDS)" + Environment.NewLine;
            cmd = cnxObject.GetCommand(req);
            // Only a ConnectionMsSqlBase connection can bind the id list. Any other connection
            // throws before the command runs.
            if (cnxObject is NormeLin.ConnectionMsSqlBase)
                ((NormeLin.ConnectionMsSqlBase)cnxObject).AddIdListParameter(cmd, dwgIds);
            else
                throw new ArgumentOutOfRangeException(
                    "Only MS SQL is supported to get DRAWING/PROFILE array.");
            // The loaded table is returned through cTab, and the adapter replaces the shared field
            // as in the other loaders.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out cTab);
            return new Drawing_Table(cTab);
        }

    }
}
