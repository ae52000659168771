/*
 * Builds SQL text for project, part, assembly and scan-feedback data, runs it through
 * ConnexionManager and returns the filled SP_DataTable. Every method follows the same path: it
 * assembles the query string, gets a command from a connection (Default for the service-cleaning
 * query, PlmMain for the rest), binds parameters and calls GetSPTableEtDataAdapter with the table
 * passed by ref. The adapter that comes back is stored in the class's static _dataAdapter field,
 * so after any call that field holds the adapter of the most recent query only.
 * GetProjectAssemblyItems, GetAssembliesMainParts and GetByPartId turn any exception into a null
 * result, while the other methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using NormeLin.Base.Filter;
using NormeLin.Base.Properties;
using ZalneBex.Enums;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// Récupère le nombre de pièce, type de gabarit, le prix fournisseur et le prix client lié aux projets à 0 ou pas en franchise (pour service cleaning)
        /// </summary>
        /// <returns>Datatable</returns>
        public static DataTable GetAllForServiceCleaning()
        {
            string sqlQuery;
            DbCommand cmd;
            // dt starts null and is passed by ref, so GetSPTableEtDataAdapter can hand back the
            // table it fills through this variable.
            SP_DataTable dt = null;

            sqlQuery = "";
            // Each fragment is padded with spaces and ends with Environment.NewLine, so the pieces
            // join into one multi-line statement; the padding only affects how the SQL text reads.
            sqlQuery += "    SELECT                                                                              " + Environment.NewLine;
            sqlQuery += "       cp.COM_ID                                                                        " + Environment.NewLine;
            sqlQuery += "      ,cp.COM_NBR_PRT_BY_SUP                                                            " + Environment.NewLine;
            sqlQuery += "      ,pg.PGB_NAME AS PGB_FAM_NAME                                                      " + Environment.NewLine;
            sqlQuery += "      ,cp.COM_PR_SUP_TOTAL_PRICE                                                        " + Environment.NewLine;
            sqlQuery += "      ,cp.COM_PR_CLI_TOTAL_PRICE                                                        " + Environment.NewLine;
            sqlQuery += "      ,cp.COM_PR_CLEANING                                                               " + Environment.NewLine;
            sqlQuery += "    FROM                                                                                " + Environment.NewLine;
            sqlQuery += "      V_COMMERCIAL_PSE cp                                                               " + Environment.NewLine;
            // A LEFT JOIN keeps commercial rows whose PGB_FAM_ID has no match in T_REFNOM_PGB;
            // PGB_FAM_NAME is then NULL for them.
            sqlQuery += "      LEFT JOIN T_REFNOM_PGB pg ON pg.PGB_ID = cp.PGB_FAM_ID                            " + Environment.NewLine;
            sqlQuery += "                                                                                       " + Environment.NewLine;
            // The two integers are concatenated into the text, giving "IN (2, 4)"; they are
            // literals in the statement, not parameters.
            sqlQuery += "    WHERE COM_TYP_ID IN (" + 2 + ", " + 4 + ")                                         " + Environment.NewLine;

            //Uniquement ceux qui n'ont pas de prix ou {if cb, avec coef = 0} si "Protocole"
            sqlQuery += "      AND cp.COM_PR_SUP_TOTAL_PRICE=0                                                  " + Environment.NewLine;
            // The grouping reads as supplier total = 0 AND (client total = 0 OR (matching relation
            // count > 0 AND cleaning flag = 1)). Example: supplier 0 and client 0 is kept;
            // supplier 0, client 150, cleaning 1 and one relation with coefficient 0 is kept; the
            // same row with cleaning 0 is dropped; any row with a non-zero supplier total is
            // dropped.
            sqlQuery += "      AND (cp.COM_PR_CLI_TOTAL_PRICE=0 OR                                              " + Environment.NewLine;
            sqlQuery += "          ((SELECT                                                                     " + Environment.NewLine;
            sqlQuery += "               COUNT(PER_ID)                                                           " + Environment.NewLine;
            sqlQuery += "           FROM T_P_RELATION_PER                                                       " + Environment.NewLine;
            // The subquery is correlated on cp.COM_ID and counts only relation rows where this
            // project is the child.
            sqlQuery += "           WHERE PER_COM_CHILD_ID=cp.COM_ID                                            " + Environment.NewLine;
            sqlQuery += "           AND PER_QTY IN (0, 1)                                                       " + Environment.NewLine; //0 = tous, 1 = une pièce (CB)
            sqlQuery += "           AND PER_COEF=0)>0) AND cp.COM_PR_CLEANING=1);                               " + Environment.NewLine;

            // This query goes to the Default connection, unlike every other method here, which
            // uses PlmMain.
            cmd = ConnexionManager.Default.GetCommand(sqlQuery);
            _dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);

            return dt;
        }

        /// <summary>
        /// Information sur la ventilation de projet
        /// </summary>
        /// <param name="comId">int</param>
        /// <returns>DataTable</returns>
        public static DataTable GetProjectVentilationInfos(int comId)
        {
            SP_DataTable dataTable = null;
            DbCommand command;
            // The stored procedure receives the literal 2 as its first argument and the project id
            // through @COM_ID.
            string sqlQuery = "exec PRIROBEX_M_FABRICATION_PROJECT 2, @COM_ID";

            command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
            // Binding comId as a parameter keeps the id out of the statement text.
            ConnexionManager.PlmMain.AddIntParameter(command, "COM_ID", comId);

            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

            return dataTable;
        }

        /// <summary>
        /// Information sur la ventilation de projet
        /// </summary>
        /// <param name="cpyId">int</param>
        /// <param name="cntIds">int' list</param>
        /// <param name="comIds">int' list</param>
        /// <returns>DataTable</returns>
        public static DataTable GetProjectVentilationInfos(int cpyId, HashSet<int> comIds, HashSet<int> cntIds = null)
        {
            // CNT_ID is selected only when a non-empty cntIds set is given, so callers that read
            // that column must pass one.
            string sqlQuery = "SELECT" + Environment.NewLine;

            if (cntIds != null && cntIds.Count > 0)
            {
                sqlQuery += "    LOGIX_GROUP.CNT_ID," + Environment.NewLine;
            }

            sqlQuery += "    COM_INFOS.COM_ID," + Environment.NewLine;
            sqlQuery += "    LOGIX_GROUP.CMT_NUMBER," + Environment.NewLine;
            sqlQuery += "    COM_INFOS.COM_NBR_PRT_BY_SUP," + Environment.NewLine;
            sqlQuery += "    COM_INFOS.COM_PGB_FAM_COEF," + Environment.NewLine;
            sqlQuery += "    COM_INFOS.PGB_FAM_NAME," + Environment.NewLine;
            sqlQuery += "    COM_INFOS.PGB_SS_FAM_NAME" + Environment.NewLine;

            // COM_INFOS takes every row of V_COMMERCIAL_PSE with no filter of its own; restriction
            // comes only from the joined subquery and the optional company clause.
            sqlQuery += Environment.NewLine;
            sqlQuery += "FROM" + Environment.NewLine;
            sqlQuery += "    (" + Environment.NewLine;
            sqlQuery += "        SELECT" + Environment.NewLine;
            sqlQuery += "            COM_ID," + Environment.NewLine;
            sqlQuery += "            COM_NBR_PRT_BY_SUP," + Environment.NewLine;
            sqlQuery += "            COM_RGIES_ID," + Environment.NewLine;
            sqlQuery += "            COM_PGB_FAM_COEF," + Environment.NewLine;
            sqlQuery += "            PGB_FAM_ID," + Environment.NewLine;
            sqlQuery += "            PGB_FAM_NAME," + Environment.NewLine;
            sqlQuery += "            PGB_SS_FAM_ID," + Environment.NewLine;
            sqlQuery += "            PGB_SS_FAM_NAME" + Environment.NewLine;
            sqlQuery += "        FROM V_COMMERCIAL_PSE" + Environment.NewLine;
            sqlQuery += "    ) AS COM_INFOS" + Environment.NewLine;

            // Because this is a LEFT JOIN, COM_INFOS rows whose COM_ID is outside the filtered
            // contract set still come back, with null CNT_ID and CMT_NUMBER, unless the cpyId
            // clause below removes them.
            sqlQuery += "LEFT JOIN" + Environment.NewLine;
            sqlQuery += "    (" + Environment.NewLine;
            sqlQuery += "        SELECT" + Environment.NewLine;
            sqlQuery += "            T_COMMERCIAL_CNT.CNT_ID," + Environment.NewLine;
            sqlQuery += "            T_COMMERCIAL_PSE.COM_ID," + Environment.NewLine;
            sqlQuery += "            T_COMMERCIAL_PSE.COM_CODE," + Environment.NewLine;
            sqlQuery += "            T_COMMERCIAL_CNT.CNT_NUMBER AS CMT_NUMBER" + Environment.NewLine;
            sqlQuery += "        FROM T_COMMERCIAL_PSE" + Environment.NewLine;
            // The INNER JOIN keeps only projects that have at least one contract row; a project
            // with several contracts yields one row per contract, so the same COM_ID can appear
            // more than once.
            sqlQuery += "        INNER JOIN T_COMMERCIAL_CNT ON T_COMMERCIAL_PSE.COM_ID = T_COMMERCIAL_CNT.CNT_PSE_ID" + Environment.NewLine;

            if (cntIds != null && cntIds.Count > 0)
            {
                // The contract filter is appended to the ON clause of the inner join; for an inner
                // join this keeps only the listed contracts, just as a WHERE condition would.
                sqlQuery += "            AND T_COMMERCIAL_CNT.CNT_ID IN (SELECT ID_VALUE FROM @INT_LIST_CNT_ID)" + Environment.NewLine;
            }

            if (comIds != null && comIds.Count > 0)
            {
                // Example: comIds {10, 11} and cntIds {5} leave contract 5 in LOGIX_GROUP only if
                // it belongs to project 10 or 11. The ON addition above has to come before this
                // WHERE for the SQL to be valid.
                sqlQuery += "        WHERE T_COMMERCIAL_PSE.COM_ID IN (SELECT ID_VALUE FROM @INT_LIST_COM_ID)" + Environment.NewLine;
            }

            sqlQuery += "    ) AS LOGIX_GROUP ON COM_INFOS.COM_ID = LOGIX_GROUP.COM_ID" + Environment.NewLine;

            // When cpyId is 0 or negative, both the history join and the @CPY_ID parameter are
            // skipped. The test at the parameter binding uses the same condition, so text and
            // parameters stay in step.
            if (cpyId > 0)
            {
                sqlQuery += "LEFT JOIN T_F_NEW_PROJECT_HISTORY ON T_F_NEW_PROJECT_HISTORY.EID_PROJECT_NUMBER = LOGIX_GROUP.COM_CODE" + Environment.NewLine;
                // Filtering in WHERE on the left-joined history table drops rows with no history
                // match, because NULL = @CPY_ID is never true.
                sqlQuery += "WHERE T_F_NEW_PROJECT_HISTORY.CPY_ID = @CPY_ID" + Environment.NewLine;
            }

            DbCommand command;
            SP_DataTable dataTable = null;

            command = ConnexionManager.PlmMain.GetCommand(sqlQuery);

            if (cpyId > 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(command, "CPY_ID", cpyId);
            }

            // Each list parameter is bound under the same condition that wrote its name into the
            // text; changing one condition without the other leaves the statement naming a
            // parameter that was never declared.
            if (comIds != null && comIds.Count > 0)
            {
                ConnexionManager.PlmMain.AddIntListParameter(command, "INT_LIST_COM_ID", comIds);
            }

            if (cntIds != null && cntIds.Count > 0)
            {
                ConnexionManager.PlmMain.AddIntListParameter(command, "INT_LIST_CNT_ID", cntIds);
            }

            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

            return dataTable;
        }

        /// <summary>
        /// Quantités des pièces des projets
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetProjectPartQuantities(HashSet<int> bradavanComIds)
        {
            string strOut = string.Empty;
            DbCommand command;
            SP_DataTable dataTable = null;

            // Returns one row per project and part with every FIN_ quantity summed and rounded,
            // limited to the given project ids.
            strOut = "SELECT" + Environment.NewLine;
            strOut += "	PART_QUANTITIES.COM_ID," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.PRT_ID," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.PRT_CODE," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_QUANTITY," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_CONVEYOR," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_HORS_CONV," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_PACKING," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_PRODUCTION," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_LOT_REAPPRO," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_DEMONTAGE," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_OBSO," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_ARCHIVER," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_STOCK_DORMANT," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_CONTROLE," + Environment.NewLine;
            strOut += "	PART_QUANTITIES.FIN_INIT" + Environment.NewLine;
            strOut += "FROM" + Environment.NewLine;
            strOut += "   (SELECT " + Environment.NewLine;
            strOut += "	    PRODUCT_DETAIL_BY_IDS.COM_ID," + Environment.NewLine;
            strOut += "	    PRODUCT_DETAIL_BY_IDS.PRT_ID," + Environment.NewLine;
            strOut += "	    PART_ITEMS.PRT_CODE," + Environment.NewLine;
            // Each quantity is summed per (COM_ID, PRT_ID, PRT_CODE) and rounded to 0 decimals;
            // for example, 2.4 + 1.3 = 3.7 comes back as 4.
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_QUANTITY), 0)			                AS FIN_QUANTITY," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_CONVEYOR), 0)			                AS FIN_CONVEYOR," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_HORS_CONV), 0)			                AS FIN_HORS_CONV," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_PACKING), 0)			                AS FIN_PACKING," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_PRODUCTION), 0)			                AS FIN_PRODUCTION," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_LOT_REAPPRO), 0)		                AS FIN_LOT_REAPPRO," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_DEMONTAGE), 0)			                AS FIN_DEMONTAGE," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_OBSO), 0)				                AS FIN_OBSO," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_ARCHIVER), 0)			                AS FIN_ARCHIVER," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_STOCK_DORMANT), 0)		                AS FIN_STOCK_DORMANT," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_CONTROLE)	, 0)		                AS FIN_CONTROLE," + Environment.NewLine;
            strOut += "	    ROUND(SUM(PRODUCT_DETAIL_BY_IDS.FIN_INIT)	, 0)                            AS FIN_INIT" + Environment.NewLine;
            strOut += "	  FROM" + Environment.NewLine;
            // The project filter is applied to the view before the join and aggregation, so only
            // rows for the requested projects are summed.
            strOut += "     (SELECT * FROM V_PRODUCT_DETAIL_BY_IDS AS V_PRODUCT_DETAIL_BY_IDS" + Environment.NewLine;
            strOut += "                WHERE COM_ID IN (SELECT ID_VALUE FROM @INT_LIST_COM_ID)) AS PRODUCT_DETAIL_BY_IDS" + Environment.NewLine;
            strOut += "		INNER JOIN T_PART PART_ITEMS ON PART_ITEMS.PRT_ID = PRODUCT_DETAIL_BY_IDS.PRT_ID" + Environment.NewLine;
            strOut += "	GROUP BY PART_ITEMS.PRT_CODE, PRODUCT_DETAIL_BY_IDS.PRT_ID, PRODUCT_DETAIL_BY_IDS.COM_ID) AS PART_QUANTITIES" + Environment.NewLine;

            command = ConnexionManager.PlmMain.GetCommand(strOut);

            // The set is bound as the table variable @INT_LIST_COM_ID read by the inner filter; it
            // is bound unconditionally, unlike the optional lists in GetProjectVentilationInfos.
            ConnexionManager.PlmMain.AddIntListParameter(command, "INT_LIST_COM_ID", bradavanComIds);

            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

            // Keying on PRT_ID lets callers find rows by part id with Rows.Find. This needs each
            // PRT_ID to occur once in the result, since the rows are grouped by COM_ID as well and
            // setting a key over repeated values throws.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["PRT_ID"] };

            return dataTable;
        }

        /// <summary>
        /// Articles des assemblés du projet
        /// </summary>
        /// <param name="comId">int</param>
        /// <returns>DataTable</returns>
        public static DataTable GetProjectAssemblyItems(int comId)
        {
            string sqlQuery = string.Empty;
            DbCommand command;
            SP_DataTable dataTable = null;

            // The inner ARTICLE set is the UNION of two branches, one driven by contract rows and
            // one by project part rows; the outer query maps each assembly to its parts and totals
            // the quantities.
            sqlQuery += "   SELECT                                                                     " + Environment.NewLine;
            sqlQuery += "       ARTICLE.GRP_ID                                                         " + Environment.NewLine;
            sqlQuery += "       , PART.PRT_ID                                                          " + Environment.NewLine;
            sqlQuery += "       , ARTICLE.ASS_ID                                                       " + Environment.NewLine;
            // PER_QTY is 1 on every inner row, so SUM(PER_QTY) is the number of inner rows in the
            // group. Example: two inner rows with GEN_QTY_ASS 3 and 5 give (3 + 5) * 2 = 16.
            sqlQuery += "       , SUM(ARTICLE.GEN_QTY_ASS) * SUM(ARTICLE.PER_QTY) AS TOTAL_QTY         " + Environment.NewLine;
            sqlQuery += "     FROM                                                                     " + Environment.NewLine;
            sqlQuery += "     (                                                                        " + Environment.NewLine;
            sqlQuery += "       SELECT                                                                 " + Environment.NewLine;
            sqlQuery += "          GEN_GRP.GRP_ID                                                      " + Environment.NewLine;
            sqlQuery += "             , GEN.ASS_ID                                                     " + Environment.NewLine;
            // The quantity is GEN_QTY × configured quantity × contract quantity, plus one for each
            // other generation row of the same group and assembly. Example: 2 × 3 × 1 with one
            // such row gives 7.
            sqlQuery += "             , GEN.GEN_QTY * QTY_CONFIG.CONF_QUANTITY * QTY_ATT.CNT_QUANTITY  " + Environment.NewLine;
            sqlQuery += "             + SUM(IIF(GRP_DOUBLE.GRP_ID IS NULL, 0, 1)) AS GEN_QTY_ASS       " + Environment.NewLine;
            sqlQuery += "             , 1 AS PER_QTY                                                   " + Environment.NewLine;
            sqlQuery += "      FROM DBO.PLM_M_GROUP_FUNCTION(@COM_ID) GEN_GRP                          " + Environment.NewLine;
            sqlQuery += "      INNER JOIN T_GROUP_PART_GEN GEN ON GEN.GRP_ID = GEN_GRP.GRP_ID          " + Environment.NewLine;
            sqlQuery += "      INNER JOIN                                                              " + Environment.NewLine;
            // A configured quantity of 0 counts as 1 before summing, so rows with 0 and 4 give 5.
            // Rows with CONF_ID 0 are excluded.
            sqlQuery += "          (SELECT CONF.CONF_OBJ_ID, SUM(IIF(CONF.CONF_QUANTITY = 0, 1, CONF.CONF_QUANTITY)) CONF_QUANTITY" + Environment.NewLine;
            sqlQuery += "          FROM T_CONFIG_CONF CONF" + Environment.NewLine;
            sqlQuery += "          WHERE CONF_COM_ID = @COM_ID AND CONF_ID != 0" + Environment.NewLine;
            sqlQuery += "          GROUP BY CONF.CONF_OBJ_ID" + Environment.NewLine;
            sqlQuery += "          ) [QTY_CONFIG] ON QTY_CONFIG.CONF_OBJ_ID = GEN.ASS_ID" + Environment.NewLine;
            sqlQuery += "      INNER JOIN" + Environment.NewLine;
            // Contract quantities follow the same zero-as-one rule. Only rows with CNT_COM_ID = 1
            // that are neither deleted nor marked sold are counted.
            sqlQuery += "          (SELECT CNT_PSE_ID, SUM(IIF(CNT.CNT_QTY = 0, 1, CNT.CNT_QTY)) CNT_QUANTITY, CNT_ART_REF_ID, CNT_TYP_ID" + Environment.NewLine;
            sqlQuery += "          FROM T_COMMERCIAL_CNT CNT" + Environment.NewLine;
            sqlQuery += "          WHERE CNT_PSE_ID = @COM_ID AND CNT_COM_ID = 1 AND CNT_DELETED = 0 AND CNT_SP_SOLD = 0" + Environment.NewLine;
            sqlQuery += "          GROUP BY CNT_PSE_ID, CNT_ART_REF_ID, CNT_TYP_ID" + Environment.NewLine;
            // A contract row matches on project, on the assembly as article reference, and on its
            // type equal to the group's ATT_ID.
            sqlQuery += "          ) [QTY_ATT] ON QTY_ATT.CNT_PSE_ID = GEN_GRP.COM_ID AND QTY_ATT.CNT_ART_REF_ID = GEN.ASS_ID AND GEN_GRP.ATT_ID = QTY_ATT.CNT_TYP_ID" + Environment.NewLine;
            sqlQuery += "      LEFT JOIN T_GROUP_PART_GEN GRP_DOUBLE ON GRP_DOUBLE.GEN_ID != GEN.GEN_ID AND GRP_DOUBLE.GRP_ID = GEN_GRP.GRP_ID AND GRP_DOUBLE.ASS_ID = GEN.ASS_ID" + Environment.NewLine;
            sqlQuery += "      GROUP BY GEN_GRP.GRP_ID, GEN.ASS_ID, GEN.GEN_QTY, QTY_CONFIG.CONF_QUANTITY, QTY_ATT.CNT_QUANTITY" + Environment.NewLine;
            // UNION removes identical rows within and across branches. Two equal (GRP_ID, ASS_ID,
            // GEN_QTY_ASS, 1) rows therefore collapse into one, which lowers the row count that
            // SUM(PER_QTY) yields.
            sqlQuery += "      UNION" + Environment.NewLine;
            // This branch starts from the project's parts whose ASS_PRC_ID or CAB_GRP_ID group
            // generates the assembly, and it uses the part's PSE_QUANTITY where the first branch
            // uses the contract quantity.
            sqlQuery += "      SELECT" + Environment.NewLine;
            sqlQuery += "          GEN_GRP.GRP_ID" + Environment.NewLine;
            sqlQuery += "          , GEN.ASS_ID" + Environment.NewLine;
            sqlQuery += "          , GEN.GEN_QTY * QTY_CONFIG.CONF_QUANTITY * COM_PART.PSE_QUANTITY" + Environment.NewLine;
            sqlQuery += "          + SUM(IIF(GRP_DOUBLE.GRP_ID IS NULL, 0, 1)) AS GEN_QTY_ASS" + Environment.NewLine;
            sqlQuery += "          , 1 AS PER_QTY" + Environment.NewLine;
            sqlQuery += "      FROM T_PROJECT_PART_CPY COM_PART" + Environment.NewLine;
            sqlQuery += "      INNER JOIN T_PART PRT ON PRT.PRT_ID = COM_PART.PRT_ID" + Environment.NewLine;
            sqlQuery += "      INNER JOIN T_GROUP_PART_GEN GEN ON GEN.GRP_ID = PRT.ASS_PRC_ID OR GEN.GRP_ID = PRT.CAB_GRP_ID" + Environment.NewLine;
            sqlQuery += "      INNER JOIN DBO.PLM_M_GROUP_FUNCTION(@COM_ID) GEN_GRP ON GEN_GRP.GRP_ID = GEN.GRP_ID" + Environment.NewLine;
            sqlQuery += "      INNER JOIN" + Environment.NewLine;
            sqlQuery += "      (SELECT CONF.CONF_OBJ_ID, SUM(IIF(CONF.CONF_QUANTITY = 0, 1, CONF.CONF_QUANTITY)) CONF_QUANTITY" + Environment.NewLine;
            sqlQuery += "       FROM T_CONFIG_CONF CONF" + Environment.NewLine;
            sqlQuery += "       WHERE CONF_COM_ID = @COM_ID AND CONF_ID != 0" + Environment.NewLine;
            sqlQuery += "       GROUP BY CONF.CONF_OBJ_ID" + Environment.NewLine;
            sqlQuery += "      ) [QTY_CONFIG] ON QTY_CONFIG.CONF_OBJ_ID = GEN.ASS_ID" + Environment.NewLine;
            sqlQuery += "      LEFT JOIN T_GROUP_PART_GEN GRP_DOUBLE ON GRP_DOUBLE.GEN_ID != GEN.GEN_ID AND GRP_DOUBLE.GRP_ID = GEN_GRP.GRP_ID AND GRP_DOUBLE.ASS_ID = GEN.ASS_ID" + Environment.NewLine;
            // Only this project's parts that are not deleted and not marked sold count.
            sqlQuery += "      WHERE COM_PART.COM_ID = @COM_ID AND PRT.PRT_DELETED = 0 AND PRT.PRT_SP_SOLD = 0" + Environment.NewLine;
            sqlQuery += "      GROUP BY COM_PART.COM_ID, GEN_GRP.GRP_ID, GEN.ASS_ID, GEN.GEN_QTY, QTY_CONFIG.CONF_QUANTITY, COM_PART.PSE_QUANTITY" + Environment.NewLine;
            sqlQuery += "      ) ARTICLE" + Environment.NewLine;
            // The INNER JOIN drops assemblies with no part whose PRT_ASS_ID points to them. An
            // assembly shared by several parts yields one row per part.
            sqlQuery += "      INNER JOIN T_PART PART ON PART.PRT_ASS_ID = ARTICLE.ASS_ID" + Environment.NewLine;
            sqlQuery += "      GROUP BY ARTICLE.GRP_ID, PART.PRT_ID" + Environment.NewLine;
            sqlQuery += "      , ARTICLE.ASS_ID";

            // Any failure while building or running the command returns null instead of throwing,
            // so callers must check for null.
            try
            {
                command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddParameter(command, "COM_ID", DbType.Int32, comId);

                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
                return dataTable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Permet de remonter tous les assemblés parents des sous-assemblés de l'assemblés principal
        /// </summary>
        /// <param name="comId">int</param>
        /// <returns>DataTable</returns>
        public static DataTable GetAssembliesMainParts(int comId)
        {
            string sqlQuery = string.Empty;
            DbCommand command;
            SP_DataTable dataTable = null;

            // Each row is a (group, assembly) pair reached from the project's parts, so the same
            // pair can repeat when several paths lead to it.
            sqlQuery += "   SELECT                                                                     " + Environment.NewLine;
            sqlQuery += "       ASSEMBL.GRP_ID                                                         " + Environment.NewLine;
            sqlQuery += "       , ASSEMBL.ASS_ID                                                       " + Environment.NewLine;
            sqlQuery += "   FROM                                                                       " + Environment.NewLine;
            sqlQuery += "       T_PROJECT_PART_CPY COM_PART                                            " + Environment.NewLine;
            sqlQuery += "       INNER JOIN T_PART AS PRT ON COM_PART.PRT_ID = PRT.PRT_ID               " + Environment.NewLine;
            // The path runs from project part to its assembly, to each group generating that
            // assembly, then through every other generation row of the same assembly to its group
            // (ASSEMBL).
            sqlQuery += "       INNER JOIN T_GROUP_PART_GEN AS GEN ON PRT.PRT_ASS_ID  = GEN.ASS_ID     " + Environment.NewLine;
            sqlQuery += "       INNER JOIN T_GROUPING_GRP AS GRP ON GRP.GRP_ID = GEN.GRP_ID            " + Environment.NewLine;
            sqlQuery += "       INNER JOIN T_GROUP_PART_GEN AS GEN_INTER ON GEN.ASS_ID = GEN_INTER.ASS_ID" + Environment.NewLine;
            sqlQuery += "       INNER JOIN T_GROUPING_GRP AS ASSEMBL ON GEN_INTER.GRP_ID = ASSEMBL.GRP_ID" + Environment.NewLine;
            sqlQuery += "   WHERE                                                                      " + Environment.NewLine;
            sqlQuery += "       COM_ID = @COM_ID                                                       " + Environment.NewLine;
            sqlQuery += "       AND PRT_PRC_ID IN (1, 3, 4, 5)                                         " + Environment.NewLine;
            // Only generation rows with the same group type as the starting group are followed,
            // and only groups of a higher type than the starting group are returned.
            sqlQuery += "       AND GRP.GRP_TYPE = GEN_INTER.GRP_TYPE                                  " + Environment.NewLine;
            sqlQuery += "       AND ASSEMBL.GRP_TYPE > GRP.GRP_TYPE                                    " + Environment.NewLine;
            sqlQuery += "       AND GRP.GRP_TYPE NOT IN (1, 7, 13, 16, 17)                             " + Environment.NewLine;
            // Groups that PLM_M_GROUP_FUNCTION already returns for this project are excluded, so
            // only parents outside the project's group set come back.
            sqlQuery += "       AND ASSEMBL.GRP_ID NOT IN (SELECT GRP_ID                               " + Environment.NewLine;
            sqlQuery += "                                   FROM DBO.PLM_M_GROUP_FUNCTION(@COM_ID))  ";

            // As in GetProjectAssemblyItems, any exception yields null.
            try
            {
                command = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                ConnexionManager.PlmMain.AddParameter(command, "COM_ID", DbType.Int32, comId);

                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

                return dataTable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Recup les resultat par le partid
        /// </summary>
        /// <param name="partGuid">Partguid</param>
        /// <returns>DataTable</returns>
        public static DataTable GetByPartId(Guid partGuid)
        {
            DbCommand command;
            SP_DataTable dataTable = null;
            StringBuilder sbQuery = new StringBuilder();

            // Returns one row for each project copy entry holding the part with this GUID, with
            // the project code and name and the part's code, design, ids and DXF path.
            sbQuery.AppendLine("SELECT ");
            sbQuery.AppendLine("    COM.COM_CODE ");
            sbQuery.AppendLine("   ,COM.COM_PRJ_NAME ");
            sbQuery.AppendLine("   ,PART.PRT_CODE    ");
            sbQuery.AppendLine("   ,PART.PRT_DESIGN  ");
            sbQuery.AppendLine("   ,PART.PRT_ID ");
            sbQuery.AppendLine("   ,PART.PRT_GUID ");
            sbQuery.AppendLine("   ,PART.PRT_DRW_DXF_PATH ");
            sbQuery.AppendLine("  FROM ");
            sbQuery.AppendLine("   T_PROJECT_PART_CPY COM_PART ");
            sbQuery.AppendLine("  INNER JOIN T_COMMERCIAL_PSE COM ON COM.COM_ID = COM_PART.COM_ID");
            sbQuery.AppendLine("  INNER JOIN T_PART PART ON PART.PRT_ID = COM_PART.PRT_ID ");
            // Guid.ToString() produces the hyphenated 32-digit form, which is written into the
            // text as a Unicode N'...' literal.
            sbQuery.AppendLine("  WHERE PRT_GUID = N'" + partGuid.ToString() + "'");

            // Failures return null, as in the other query methods above.
            try
            {
                command = ConnexionManager.PlmMain.GetCommand(sbQuery.ToString());

                _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

                return dataTable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Récupère la somme du total par type DXF du projet ou de la copie
        /// </summary>
        /// <param name="comId">int</param>
        /// <param name="cpyId">int</param>
        /// <returns>DataTable</returns>
        public static DataTable GetSumOfDrawingFbkTyp(int comId, int cpyId)
        {
            SP_DataTable dataTable;
            DbCommand command;
            StringBuilder sbQuery = new StringBuilder();

            // The outer query sums the page totals of the inner union per feedback type.
            sbQuery.AppendLine("SELECT ");
            sbQuery.AppendLine("	 FBK_TYP_ID ");
            sbQuery.AppendLine("	,FBK_TYP_NAME ");
            sbQuery.AppendLine("	,SUM(TOTAL) AS TOTAL ");

            sbQuery.AppendLine("FROM ");
            sbQuery.AppendLine("	(SELECT ");
            sbQuery.AppendLine("		 FBK_TYPE.FBK_TYP_ID ");
            sbQuery.AppendLine("		,FBK_TYPE.FBK_TYP_NAME ");
            sbQuery.AppendLine("		,SUM(FBK_IMG.IMG_PAGE) AS TOTAL ");
            sbQuery.AppendLine("	FROM ");
            sbQuery.AppendLine("		  T_F_SCAN_FEEDBACK_IMG FBK_IMG ");
            // The two tables are listed with a comma; the type-id condition further down acts as
            // their join.
            sbQuery.AppendLine("		 ,T_F_SCAN_FEEDBACK_TYP FBK_TYPE ");
            sbQuery.AppendLine("	WHERE ");
            // Exactly one half of this UNION returns values: with cpyId > 0, the project numbers
            // of that copy's history rows; otherwise, the COM_CODE of project comId. Example:
            // cpyId 7 uses history rows with CPY_ID 7, while cpyId 0 and comId 12 use project 12's
            // code.
            sbQuery.AppendLine("     FBK_IMG.IMG_PRO_NUMBER IN (SELECT EID_PROJECT_NUMBER FROM T_F_NEW_PROJECT_HISTORY WHERE @CPY_ID > 0 AND CPY_ID = @CPY_ID ");
            sbQuery.AppendLine("                                UNION SELECT COM_CODE FROM T_COMMERCIAL_PSE WHERE @CPY_ID <= 0 AND COM_ID = @COM_ID) ");
            sbQuery.AppendLine(" AND FBK_IMG.IMG_FBK_TYP_ID = FBK_TYPE.FBK_TYP_ID ");
            sbQuery.AppendLine(" GROUP BY FBK_TYPE.FBK_TYP_ID, FBK_TYPE.FBK_TYP_NAME ");
            // Every feedback type is added with total 0, so types with no images still appear.
            // Example: type A with pages 3 and 4 sums to 7, while type B with no images returns 0.
            sbQuery.AppendLine(" UNION SELECT FBK_TYP_ID, FBK_TYP_NAME, 0 AS TOTAL FROM T_F_SCAN_FEEDBACK_TYP) AS ITMS ");
            sbQuery.AppendLine(" GROUP BY FBK_TYP_ID, FBK_TYP_NAME ");

            // The variable must be assigned before it can be passed by ref, which C# requires for
            // ref arguments.
            dataTable = null;
            command = ConnexionManager.PlmMain.GetCommand(sbQuery.ToString());
            // Both parameters are always bound because the SQL text names both; the @CPY_ID tests
            // inside the query decide which one matters.
            ConnexionManager.PlmMain.AddIntParameter(command, "COM_ID", comId);
            ConnexionManager.PlmMain.AddIntParameter(command, "CPY_ID", cpyId);
            // There is no try/catch here, so any failure while running the query reaches the
            // caller.
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

            return dataTable;
        }
    }
}
