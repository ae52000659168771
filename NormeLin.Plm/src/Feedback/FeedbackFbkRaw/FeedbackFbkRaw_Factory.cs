/*
 * Reads and updates FEEDBACK_FBK_RAW rows and their links to workstations (PRD_WS) and feedback
 * lines (FBK_PRD_WS, fbk_prd_ws_mat), mostly through the PlmMain connection. Each reader builds
 * SQL text, binds its parameters and fills an SP_DataTable, which it usually wraps in a
 * FeedbackFbkRaw_Table. Most readers also store the fill's data adapter in one static field, and
 * Save later hands that field to SaveTable, so a save uses the adapter of whichever query filled
 * last. The four quarantine readers share one UNION builder and differ only in the type condition
 * and workstation filter they pass. The void methods run batched UPDATE or INSERT statements, and
 * many readers return null instead of throwing, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using NormeLin;
using ValvoNia.Services.Cad;
using ValvoNia.Cad;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.FeedbackFbkRaw {
    /// <summary>
    /// Data access object for table FEEDBACK_FBK_RAW
    /// </summary>
    public static class FeedbackFbkRaw_Factory
    {
        #region Methods
        /// <summary>
        /// Shared by every method of this static class and replaced by each fill that assigns it or
        /// passes it by ref. It stays null until one of them runs, and Save writes through whatever
        /// it holds at that moment.
        /// </summary>
        private static DbDataAdapter  dtaFeedbackFbkRaw;//Le data adapter associé à cette table

        /// <summary>
        /// Obtenir la date de fin du dernier feedback bar d'un poste de travail
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, DateTime> GetLatestWsBarDatetime()
        {
            DbCommand cmd;
            try
            {
                // Keeps feedback lines whose FPW_TYP_LIG_PRD is 48 or 49 on workstations of the
                // current company, sorted by ascending end date so the loop below sees each
                // workstation's latest end last.
                string qry = "SELECT PRD_WS.WS_ID, FFR_DAT_FIN FROM PRD_WS INNER JOIN  fbk_prd_ws on PRD_WS.WS_ID = fbk_prd_ws.COR_ID_WS INNER JOIN  FEEDBACK_FBK_RAW ON fbk_prd_ws.FBK_ID = FEEDBACK_FBK_RAW.FBK_ID "
                            + "WHERE fbk_prd_ws.FPW_TYP_LIG_PRD IN (49, 48) and( PRD_WS.CPY_ID = @cpyid) ORDER BY FFR_DAT_FIN asc; ";

                SP_DataTable dtTemp = null;
                cmd = ConnexionManager.PlmMain.GetCommand(qry);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyid", DbType.Int32, CurrentCompany.ID);
                // This read also replaces the shared adapter, so a later Save goes through this
                // SELECT.
                FeedbackFbkRaw_Factory.dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtTemp);
                FeedbackFbkRaw_Table pTbl = new FeedbackFbkRaw_Table(dtTemp);

                // Example: rows (ws 5, 08:00), (ws 7, 09:00), (ws 5, 10:00) give {5: 10:00, 7:
                // 09:00}. A workstation with no matching line has no key at all.
                Dictionary<int, DateTime> retAnswer = new Dictionary<int, DateTime>();

                foreach (FeedbackFbkRaw_Row t in pTbl)
                {
                    // Rows come oldest first, so a workstation that appears more than once keeps
                    // the date of its last row read, which is its latest bar end date. The indexer
                    // overwrites instead of throwing on a duplicate key.
                    retAnswer[t.WS_ID.ToInt32(0)] = t.FFR_DAT_FIN.ToDateTime(true);
                }
                return retAnswer;
            }
            catch
            {
                // Any failure, from the connection to a value conversion, gives null, not an empty
                // dictionary, so callers must separate the two cases.
                return null;
            }
        }
        /// <summary>
        /// Obtenir tous les données de la table FEEDBACK_FBK_RAW
        /// </summary>
        /// <returns>Un FeedbackFbkRaw_Table</returns>
        public static FeedbackFbkRaw_Table GetAll() {
            // The adapter is passed by ref so GetSPAll can put its own adapter into the shared
            // field.
            return new FeedbackFbkRaw_Table(ConnexionManager.PlmMain.GetSPAll("SP_GET_ALL_FEEDBACK_FBK_RAW", ref dtaFeedbackFbkRaw));
        }//Fin  Function GetAll

        /// <summary>
        /// Obtenir une ligne d'une table de FEEDBACK_FBK_RAW à partir de son id
        /// </summary>
        /// <param name="iIdFeedbackFbkRaw">Un identifiant de type integer</param>
        /// <returns>Une feedbackfbkrawtable</returns>
        public static FeedbackFbkRaw_Table GetById(int iIdFeedbackFbkRaw)
        {
            // Reads by FBK_ID through a stored procedure and, like GetAll, lets the call replace
            // the shared adapter.
            return new FeedbackFbkRaw_Table(ConnexionManager.PlmMain.GetSPById("SP_GET_FEEDBACK_FBK_RAW_BY_ID", "@FBK_ID", iIdFeedbackFbkRaw, ref dtaFeedbackFbkRaw,""));
        }//Fin  Function GetById

        /// <summary>
        /// Vérifie si la clé du brut existe déjà dans la base de données (cas où on rerentre la même machine)
        /// </summary>
        /// <param name="cpyId">Identifiant de la compagnie</param>
        /// <param name="cnc">Code de la machine</param>
        /// <param name="dat">Date de fin</param>
        /// <param name="tim">Heure de début</param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
        {
            try
            {
                // Newest first, so when several rows share the key the first row is the most
                // recent one.
                var orderByText = "ORDER BY FFR_DAT_FIN DESC, FFR_TIM_DEB DESC";
                var query = $"SELECT * from FEEDBACK_FBK_RAW {Environment.NewLine}";
                query += $"INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.COR_ID_WS = PRD_WS.WS_ID {Environment.NewLine}";
                // A row matches only if all four values match: start time, end date, machine code
                // and, on the next line, the workstation's company.
                query += $"WHERE (FFR_TIM_DEB = @TIM) AND (FFR_DAT_FIN = @DAT) AND (CNC_CODE_SA = @CNC) {Environment.NewLine}";
                query += $"AND WS_CSY_ID_COMPANY = @CPYID" + Environment.NewLine;
                query += orderByText;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPYID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@DAT", DbType.Int32, dat);
                ConnexionManager.PlmMain.AddParameter(cmd, "@TIM", DbType.Int32, tim);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CNC", DbType.String, cnc);
                SP_DataTable dt = null;
                // An empty table means the key is new. Null means the query failed, so a caller
                // must check for null before reading row counts.
                dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new FeedbackFbkRaw_Table(dt);
            }
            catch
            {
                return null;
            }//Fin try catch
        }//Fin de GetExistingRawKey

        /// <summary>
        /// Obtenir les derniers bruts d'une compagnie
        /// </summary>
        /// <param name="cpyId">Identifiant de la compagnie</param>
        /// <param name="top">Nombre de lignes</param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetByCpyIdTop(int cpyId, int top)
        {
            try
            {
                var orderByText = $"ORDER BY FFR_DAT_FIN DESC, FFR_TIM_DEB DESC";
                // top is written into the SQL as an integer. 0 returns no rows, and a negative
                // value makes invalid SQL, which the catch turns into null.
                var query = $"SELECT TOP {top} * from FEEDBACK_FBK_RAW {Environment.NewLine}";

                query += $"INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.COR_ID_WS = PRD_WS.WS_ID {Environment.NewLine}";
                // The company filter is applied to the joined workstation, so raw rows with no
                // matching PRD_WS row never appear.
                query += $"WHERE WS_CSY_ID_COMPANY = @CPYID" + Environment.NewLine;
                query += orderByText + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPYID", DbType.Int32, cpyId);
                SP_DataTable dt = null;
                dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new FeedbackFbkRaw_Table(dt);
            }
            catch { return null; }//Fin try catch
        }//Fin de GetByCpyIdTop
        /// <summary>
        /// Obtenir les lignes brutes et parts en filtrant sur le FFR_PARTIAL_FINISH et l'affectation last_fbk_prd_ws_id
        /// </summary>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetRawBarsAndPart4Grouping()
        {
            try
            {
                // Rows without last_fbk_prd_ws_id drop out through the inner join. The rest must
                // be RFN file 1 or feedback type 49, fully finished, and not yet grouped, with a
                // NULL is_group counted as not grouped.
                var query = "";
                query += $"SELECT * {Environment.NewLine}";
                query += $"FROM [FEEDBACK_FBK_RAW] ffr{Environment.NewLine}";
                query += $"INNER JOIN [FBK_PRD_WS] as fpw ON ffr.last_fbk_prd_ws_id = fpw.FBK_ID{Environment.NewLine}";
                query += $"WHERE(ffr.FFR_RFN_FILE = 1 OR ffr.FBK_TYP_FBK = 49) AND ffr.FFR_PARTIAL_FINISH = 0 AND(ffr.is_group IS NULL OR ffr.is_group = 0){Environment.NewLine}";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                SP_DataTable dt = null;
                // Nothing is bound, so the result covers every company.
                dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new FeedbackFbkRaw_Table(dt);
            }
            catch { return null; }//Fin try catch
        }//Fin de GetRawBarsAndPart4Grouping
        
        /// <summary>
        /// Builds one UNION of four quarantine queries. cntCondition and the optional ws filter
        /// are added to every branch, after FFR_PARTIAL_FINISH = 1 in the last one. orderBy
        /// goes after the final line and sorts the whole UNION.
        /// </summary>
        public static string GetNewQuarantineErrorQry(bool specifyWs, string cntCondition, string orderBy)
        {
            // Each branch selects ffr.* and ws.*, so the UNION's column list is the raw table's
            // columns followed by PRD_WS's.
            StringBuilder query = new StringBuilder();
            query.AppendLine($"SELECT ffr.*, ws.*");
            query.AppendLine($"FROM FEEDBACK_FBK_RAW ffr");
            query.AppendLine($"INNER JOIN PRD_WS ws ON ffr.PRD_WS_ID = ws.WS_ID");
            query.AppendLine($"INNER JOIN");
            query.AppendLine($"(");
            query.AppendLine($"SELECT PRD_WS_ID, FFR_DAT_DEB, FFR_TIM_DEB, COUNT(*) AS nb");
            query.AppendLine($"FROM FEEDBACK_FBK_RAW");
            query.AppendLine($"--WHERE 1=1");
            query.AppendLine($"GROUP BY PRD_WS_ID, FFR_DAT_DEB, FFR_TIM_DEB");
            query.AppendLine($"HAVING COUNT(*) > 1");
            query.AppendLine($") f2");
            query.AppendLine($"ON(ffr.PRD_WS_ID = f2.PRD_WS_ID) AND(ffr.FFR_DAT_DEB = f2.FFR_DAT_DEB) AND(ffr.FFR_TIM_DEB = f2.FFR_TIM_DEB)");
            // Although this is a LEFT JOIN, the WHERE below tests an FBK_PRD_WS column, so raw
            // rows with no matching feedback line are excluded from this branch.
            query.AppendLine($"LEFT JOIN FBK_PRD_WS ON ffr.FBK_ID = FBK_PRD_WS.FBK_ID");
            query.AppendLine($"WHERE FBK_PRD_WS.typ_err_fbk_id = '-1'"); 
            // The workstation columns are tested on the joined PRD_WS row.
            query.AppendLine($"AND ws.WS_IS_MACHINE = 1 AND ws.WS_MAIN = 1");
            // The filters are appended straight after this branch's WHERE conditions, so
            // cntCondition must begin with AND, as every caller's string does.
            AppendQuarantineBranchFilters(query, specifyWs, cntCondition);
            query.AppendLine($"--AND ws.WS_CSY_ID_COMPANY = @cpyId");

            // UNION removes duplicate rows, so a record matched by several branches comes back
            // once. Every branch selects the columns of FEEDBACK_FBK_RAW and PRD_WS, so they all
            // produce the same column list.
            query.AppendLine($"UNION");
            // The second branch is limited by the join to CADSOFT 4 workstations. It needs a
            // positive error code and a feedback line of type 56, 57 or 63 with a positive error
            // type.
            query.AppendLine($"SELECT ffr.*, ws.*");
            query.AppendLine($"FROM FEEDBACK_FBK_RAW ffr");
            query.AppendLine($"INNER JOIN [PRD_WS] ws ON ffr.PRD_WS_ID = ws.WS_ID AND ws.WS_CSQ_ID_CADSOFT = 4");
            query.AppendLine($"WHERE FFR_WSERROR_CODE_ID > 0");
            query.AppendLine($"AND ffr.FBK_ID IN");
            query.AppendLine($"(");
            query.AppendLine($"select FBK_ID FROM FBK_PRD_WS");
            query.AppendLine($"WHERE (FBK_PRD_WS.FPW_TYP_LIG_PRD = 57 OR FBK_PRD_WS.FPW_TYP_LIG_PRD = 56 OR FBK_PRD_WS.FPW_TYP_LIG_PRD = 63) AND FBK_PRD_WS.TYP_ERR_FBK_ID > 0");
            query.AppendLine($")");
            AppendQuarantineBranchFilters(query, specifyWs, cntCondition);
            query.AppendLine($"--AND ws.WS_CSY_ID_COMPANY = @cpyId");

            query.AppendLine($"UNION");
            query.AppendLine($"SELECT ffr.*, ws.*");
            query.AppendLine($"FROM FEEDBACK_FBK_RAW ffr");
            query.AppendLine($"INNER JOIN [PRD_WS] ws ON ffr.PRD_WS_ID = ws.WS_ID AND ws.WS_CSQ_ID_CADSOFT = 4");
            // The third branch uses the same join but accepts any nonzero error code and any
            // feedback line with a positive error type, so each row of the second branch also
            // meets it. UNION returns such a row once.
            query.AppendLine($"WHERE FFR_WSERROR_CODE_ID != 0");
            query.AppendLine($"AND ffr.FBK_ID IN");
            query.AppendLine($"(");
            query.AppendLine($"select FBK_ID FROM FBK_PRD_WS");
            query.AppendLine($"--WHERE (FBK_PRD_WS.FPW_TYP_LIG_PRD = 57 OR FBK_PRD_WS.FPW_TYP_LIG_PRD = 56 OR FBK_PRD_WS.FPW_TYP_LIG_PRD = 63) AND FBK_PRD_WS.TYP_ERR_FBK_ID > 0");
            query.AppendLine($"WHERE FBK_PRD_WS.TYP_ERR_FBK_ID > 0");
            query.AppendLine($")");
            AppendQuarantineBranchFilters(query, specifyWs, cntCondition);
            query.AppendLine($"--AND ws.WS_CSY_ID_COMPANY = @cpyId");

            query.AppendLine($"UNION");
            query.AppendLine($"SELECT ffr.*, ws.*");
            query.AppendLine($"FROM FEEDBACK_FBK_RAW ffr");
            query.AppendLine($"INNER JOIN [PRD_WS] ws ON ffr.PRD_WS_ID = ws.WS_ID AND ws.WS_CSQ_ID_CADSOFT = 4");
            // The fourth branch needs a machine error list that is neither empty text nor '[]'. A
            // NULL list fails both comparisons and is left out.
            query.AppendLine($"WHERE ffr.FFR_MACHINE_ERRORLIST != '' AND FFR_MACHINE_ERRORLIST != '[]'");
            query.AppendLine($"AND ffr.FBK_ID IN");
            query.AppendLine($"(");
            query.AppendLine($"select FBK_ID FROM FBK_PRD_WS");
            query.AppendLine($"WHERE (FBK_PRD_WS.FPW_TYP_LIG_PRD = 57 OR FBK_PRD_WS.FPW_TYP_LIG_PRD = 56 OR FBK_PRD_WS.FPW_TYP_LIG_PRD = 63) AND FBK_PRD_WS.TYP_ERR_FBK_ID = 4");
            //2022-10-03 Je précise qu'il ne reste plus rien à cette position, ça ne peut être autre chose que bas qualité. D'ailleur les autres inspections auraient abaissé le signal.
            query.AppendLine($")");
            // The type condition is appended on the same line as the partial-finish test, so this
            // branch does not use the shared helper. It keeps its own copy of the workstation
            // filter below.
            query.AppendLine($"AND FFR_PARTIAL_FINISH = 1 " + cntCondition);
            if (specifyWs)
            {
                query.AppendLine($"AND ws.WS_ID = @wsId");
            }
            // The newline before orderBy is required because the text before it is an SQL line
            // comment. Without it the ORDER BY would be commented out. The ORDER BY sorts the
            // whole UNION, so it may name only columns from the select list.
            query.AppendLine($"--AND ws.WS_CSY_ID_COMPANY = @cpyId{Environment.NewLine}" + orderBy);
            return query.ToString();
        }

        /// <summary>
        /// Adds the type condition and the optional workstation filter to one UNION branch.
        /// </summary>
        private static void AppendQuarantineBranchFilters(StringBuilder query, bool specifyWs, string cntCondition)
        {
            // cntCondition may hold several lines, as the manual and good-bar callers pass.
            // AppendLine ends the last one so the next AND starts on a new line.
            query.AppendLine(cntCondition);
            if (specifyWs)
            {
                query.AppendLine($"AND ws.WS_ID = @wsId");
            }
        }
        
        public static FeedbackFbkRaw_Table GetQuarantineAllErrorBarsByCpyId(int cpyId, int wsId = -1)
        {
            // wsId > 0 both adds the @wsId filter to the text and binds it below. The two tests
            // must stay identical, or the SQL would name an unbound parameter. The default -1, or
            // 0, means every workstation.
            var query = GetNewQuarantineErrorQry(wsId > 0, "AND ffr.FBK_TYP_FBK = 49 ",  "ORDER BY ws_csy_id_company, ffr.FFR_DAT_FIN DESC, ffr.FFR_TIM_FIN DESC;");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            //si voulu on ne fait afficher que les erreurs d'un ws en particulier
            if (wsId > 0) { ConnexionManager.PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, wsId); }
            SP_DataTable dt = null;
            dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
            // Setting Unique throws if the filled rows already repeat an FBK_ID, and this method
            // has no catch. AutoIncrement makes rows added later to this table get a generated
            // FBK_ID.
            dt.Columns["FBK_ID"].Unique = true;
            dt.Columns["FBK_ID"].AutoIncrement = true;
            return new FeedbackFbkRaw_Table(dt);
        }//Fin de GetQuarantineAllErrorBarsByCpyId
        
        /// <summary>
        /// Retourne les erreurs de pièces seules à partir de la quarantaine
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetQuarantineLonePartsErrorByCpyId(int cpyId, int wsId = -1) {
            // Same UNION as the error-bar reader but for feedback type 48. No unique constraint is
            // added afterwards, so repeated FBK_IDs are left as they are.
            var query = GetNewQuarantineErrorQry(wsId > 0, "AND ffr.FBK_TYP_FBK = 48 ", "ORDER BY ws_csy_id_company, ffr.FFR_DAT_FIN DESC, ffr.FFR_TIM_FIN DESC");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            //si voulu on ne fait afficher que les erreurs d'un ws en particulier
            if (wsId > 0) { ConnexionManager.PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, wsId); }
            SP_DataTable dt = null;
            // Like every quarantine reader, this fill replaces the shared adapter, so Save
            // afterwards writes through this UNION query.
            dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
            return new FeedbackFbkRaw_Table(dt);
        }//Fin de GetQuarantineLonePartsErrorByCpyId

        /// <summary>
        /// Retourner les erreurs de brut qui sont en quarantaine
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetQuarantineManualBarsByCpyId(int cpyId, int wsId = -1) {
            // FPW_TYP_LIG_PRD comes from the FBK_PRD_WS join in the first branch. The other branches
            // only reference that table inside a subquery, so whether this column resolves there
            // depends on the columns of PRD_WS and FEEDBACK_FBK_RAW.
            var query = GetNewQuarantineErrorQry(wsId > 0, $"AND ffr.FBK_TYP_FBK = 49{Environment.NewLine}AND FPW_TYP_LIG_PRD = 57{Environment.NewLine}",  "ORDER BY ws_csy_id_company, ffr.FFR_DAT_FIN DESC, ffr.FFR_TIM_FIN DESC");
            // @cpyId is bound whether or not the query text names it. The workstation parameter
            // follows the same wsId > 0 rule as the builder call above.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            //si voulu on ne fait afficher que les erreurs d'un ws en particulier
            if (wsId > 0) { ConnexionManager.PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, wsId); }
            SP_DataTable dt = null;
            dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
            return new FeedbackFbkRaw_Table(dt);
        }//Fin de GetQuarantineManualBarsByCpyId

        /// <summary>
        /// Retourner les pièces/log bien identifié prêt pour consolidation
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetQuarantineGoodBarsByCpyId(int cpyId, int wsId = -1) {
            // Differs from the manual reader only in the line type: 56 or 63 here, 57 there. Both
            // also require feedback type 49.
            var query = GetNewQuarantineErrorQry(wsId > 0, $"AND ffr.FBK_TYP_FBK = 49{Environment.NewLine}AND FPW_TYP_LIG_PRD IN(56, 63){Environment.NewLine}", "ORDER BY ws_csy_id_company, ffr.FFR_DAT_FIN DESC, ffr.FFR_TIM_FIN DESC");
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
            //si voulu on ne fait afficher que les erreurs d'un ws en particulier
            if (wsId > 0) { ConnexionManager.PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, wsId); }
            SP_DataTable dt = null;
            dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false);
            return new FeedbackFbkRaw_Table(dt);
        }//Fin de GetQuarantineGoodBarsByCpyId

        /// <summary>
        /// Conserver les informations des bars qui seront ignorés compte tenu qu'il sont déjà bien entré dans les logs pour les vidanges.
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table GetByMefId(int mefId) {
            try
            {
                // The inner join keeps only rows of this MEF_ID that already point to a last
                // feedback line.
                var query = "";
                query += $"SELECT * FROM [FEEDBACK_FBK_RAW] as ffr INNER JOIN {Environment.NewLine}";
                query += $"FBK_PRD_WS ON ffr.last_fbk_prd_ws_id = FBK_PRD_WS.FBK_ID {Environment.NewLine}";
                query += $"WHERE ffr.MEF_ID = @mefId {Environment.NewLine}";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", DbType.Int32, mefId);

                SP_DataTable dt = null;
                dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new FeedbackFbkRaw_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Retournel'ensemble des feedback avec les distance calculé pour le pois mort entre eux
        /// </summary>
        /// <returns></returns>
        public static DataTable LastMonthDurationByWS(int cpyId, int top)
        {
            try
            {
                var query = "";
                // time_elapsed_since is the number of minutes between a row's end and the previous
                // end on the same workstation. Example: ends at 08:00 and 08:45 give 0 and 45.
                query += $"SELECT WS_CODE_WS, WS_DESCRIPTION, WS_ID, DATEDIFF(MINUTE, prec_ffr_date_fin, FFR_DAT_FIN) as time_elapsed_since, FFR_DAT_FIN, COALESCE(is_split,0) as is_split, FBK_ID, is_move, is_splitted, is_welded, prec_ffr_date_fin FROM{Environment.NewLine}";
                query += $"({Environment.NewLine}";
                // LAG defaults to the row's own end date, so the first row of each workstation
                // gets 0 minutes, not NULL. The window is evaluated before TOP, so the previous
                // row is picked from all rows that pass the WHERE.
                query += $"SELECT TOP {top} *, LAG(FFR_DAT_FIN, 1, FFR_DAT_FIN) OVER(PARTITION BY ff.PRD_WS_ID ORDER BY ff.FFR_DAT_FIN asc) as prec_ffr_date_fin" + Environment.NewLine;
                query += $"from [FEEDBACK_FBK_RAW] ff inner join [FBK_PRD_WS]  on ff.last_fbk_prd_ws_id = FBK_PRD_WS.FBK_ID{Environment.NewLine}";
                query += $"inner join PRD_WS on ff.PRD_WS_ID = PRD_WS.WS_ID{Environment.NewLine}";
                // Keeps feedback from the last 31 days, and drops workstations that are both main
                // and CADSOFT 2.
                query += $"WHERE ff.FBK_DAT>= DATEADD(day, -31, GETDATE()) AND (PRD_WS.WS_MAIN != 1 OR PRD_WS.WS_CSQ_ID_CADSOFT != 2){Environment.NewLine}";
                query += $") as tbl{Environment.NewLine}";
                // The company filter is applied outside the subquery, after TOP, so TOP counts
                // rows of every company, and fewer than top rows can come back for one company.
                query += $"INNER JOIN PRD_WS on tbl.PRD_WS_ID = PRD_WS.WS_ID WHERE PRD_WS.WS_CSY_ID_COMPANY = @cpyId{Environment.NewLine}";
                // Split rows come first, with a NULL is_split counted as 0. Within each group rows
                // follow FBK_ID.
                query += $"order by COALESCE(is_split,0) desc, FBK_ID asc;{Environment.NewLine}";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);

                SP_DataTable dt = null;
                // The adapter from this fill is discarded, so the shared field keeps its previous
                // value.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Retournel'ensemble des feedback avec les distance calculé pour le pois mort entre eux
        /// </summary>
        /// <returns></returns>
        public static DataTable LastMonthWeightByWS(int cpyId, int top)
        {
            try
            {
                var query = "";
                // Same shape and filters as the duration reader, but it returns GOOD_LENGTH_MM
                // instead of the minute gap. The previous end date is still returned, so the
                // caller can compute the gap itself.
                query += $"SELECT GOOD_LENGTH_MM, is_move, COALESCE(is_split,0) as is_split, FBK_ID, is_splitted, is_welded, FFR_DAT_FIN, WS_CODE_WS, WS_ID, WS_DESCRIPTION, prec_ffr_date_fin FROM {Environment.NewLine}";
                query += $"({Environment.NewLine}";
                query += $"SELECT TOP {top} *, LAG(FFR_DAT_FIN, 1, FFR_DAT_FIN) OVER(PARTITION BY ff.PRD_WS_ID ORDER BY ff.FFR_DAT_FIN asc) as prec_ffr_date_fin" + Environment.NewLine;
                query += $"from [FEEDBACK_FBK_RAW] ff inner join [FBK_PRD_WS]  on ff.last_fbk_prd_ws_id = FBK_PRD_WS.FBK_ID{Environment.NewLine}";
                query += $"inner join PRD_WS on ff.PRD_WS_ID = PRD_WS.WS_ID{Environment.NewLine}";
                query += $"WHERE ff.FBK_DAT>= DATEADD(day, -31, getdate()) AND (PRD_WS.WS_MAIN != 1 OR PRD_WS.WS_CSQ_ID_CADSOFT != 2){Environment.NewLine}";//Enlever les mains de Lazer
                query += $") as tbl{Environment.NewLine}";
                query += $"INNER JOIN PRD_WS on tbl.PRD_WS_ID = PRD_WS.WS_ID WHERE PRD_WS.WS_CSY_ID_COMPANY = @cpyId{Environment.NewLine}";
                query += $"order by COALESCE(is_split,0) desc, FBK_ID asc;{Environment.NewLine}";
                
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);

                SP_DataTable dt = null;
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        public static FeedbackFbkRaw_Table GetNestingNotConsolidated()
        {
            // Returns rows with wsErrorId 0 whose nest name appears on more than one row of the
            // table. A NULL nest name never satisfies the equality, so such rows are left out.
            // Only three columns are selected.
            string qry = "SELECT ffr_nest_name, FFR_START_TIME, FFR_PGM_PATH from feedback_fbk_raw where FEEDBACK_FBK_RAW.wsErrorId = 0 and EXISTS (SELECT ffr_nest_name FROM FEEDBACK_FBK_RAW f2 WHERE f2.ffr_nest_name = FEEDBACK_FBK_RAW.ffr_nest_name  group by ffr_nest_name HAVING COUNT(*) > 1)  ;";

            // This fill replaces the shared adapter with one built on a three-column SELECT.
            return new FeedbackFbkRaw_Table(ConnexionManager.PlmMain.GetSP(ref dtaFeedbackFbkRaw, qry));
        }

        /// <summary>
        /// Refills the given table from the SP_SET_ALL procedure through the same shared adapter
        /// slot.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl) => tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SP_SET_ALL_FEEDBACK_FBK_RAW", ref dtaFeedbackFbkRaw));//Fin SetAll

        public static List<int>  WorkstationsWithQuarantinedRecords(int cpyId = 0)
        {
            // Quarantine here means a nonzero error id, a nonzero workstation error code or
            // feedback type 48, with no last feedback line assigned yet. QuarantinedRecords uses
            // the same test, so the two should be changed together.
            string commandText = string.Empty;
            List<int> answer = new List<int>();

            commandText += $"select distinct prd_ws.WS_ID {Environment.NewLine}";
            commandText += $"from prd_ws INNER JOIN FEEDBACK_FBK_RAW on FEEDBACK_FBK_RAW.PRD_WS_ID = prd_ws.WS_ID {Environment.NewLine}";
            commandText += $"WHERE(FEEDBACK_FBK_RAW.wsErrorId != 0 OR FEEDBACK_FBK_RAW.ffr_wserror_code_id  != 0 OR FBK_TYP_FBK = 48) {Environment.NewLine}";
            commandText += $"AND FEEDBACK_FBK_RAW.last_fbk_prd_ws_id IS NULL {Environment.NewLine}";
            if (cpyId > 0)
            {
                // The company id is written into the SQL as integer text. 0 or less means every
                // company.
                commandText += $"And PRD_WS.WS_CSY_ID_COMPANY = " + cpyId.ToString() + Environment.NewLine;
            }

            var cmd = ConnexionManager.PlmMain.GetCommand(commandText);
            // using disposes the reader even if Read throws. Close only ends it earlier.
            using (var dr = ConnexionManager.PlmMain.GetReader(cmd))
            {
                while (dr.Read())
                {
                    // DISTINCT in the query makes each workstation id appear once in the list.
                    answer.Add(dr["WS_ID"].ToInt32(0));
                }
                dr.Close();
            }
            return answer;
        }
        /// <summary>
        /// Retourne les feedbacks en quarantaine.
        /// </summary>
        /// <param name="cpyId">Retourne toutes les quarantaines peu importe la compagnie si le parametre est omis</param>
        /// <returns></returns>
        public static FeedbackFbkRaw_Table QuarantinedRecords(int cpyId = 0) 
        {
            SP_DataTable dtTemp = null;
            try
            { 
                string commandText = string.Empty;
                commandText += $"select * {Environment.NewLine}";
                commandText += $"from prd_ws INNER JOIN FEEDBACK_FBK_RAW on FEEDBACK_FBK_RAW.PRD_WS_ID = prd_ws.WS_ID {Environment.NewLine}";
                // These criteria must match WorkstationsWithQuarantinedRecords, so that the listed
                // workstations and the returned records agree.
                commandText += $"WHERE(FEEDBACK_FBK_RAW.wsErrorId != 0 OR FEEDBACK_FBK_RAW.ffr_wserror_code_id  != 0 OR FBK_TYP_FBK = 48) {Environment.NewLine}";
                commandText += $"AND FEEDBACK_FBK_RAW.last_fbk_prd_ws_id IS NULL {Environment.NewLine}";
                if (cpyId > 0)
                {
                    commandText += $"And PRD_WS.WS_CSY_ID_COMPANY = @cpyId {Environment.NewLine}";
                }

                var cmd = ConnexionManager.PlmMain.GetCommand(commandText);
                // The parameter is bound only when the filter text was added, matching the cpyId >
                // 0 test above.
                if (cpyId >0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);
                }
                dtaFeedbackFbkRaw = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtTemp);

                return new FeedbackFbkRaw_Table(dtTemp);

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Initialise les feedback interpretations afin de repasser plus facilement et de pouvoir permettre le retour arrière en mode debug.
        /// </summary>
        public static void InitPassthrough() {
            // Runs two UPDATE statements in one batch on machine workstations' material lines, and
            // the order matters. Example: a line at output 11 becomes 10 with MAT_TYP_QTE 3 and
            // MDR_QTE 1, then the second statement sets it back to 11, so it ends as 11/3/1. A
            // line already at 10 just becomes 11.
            string command = "";
            //créer les lignes pour les rebus sortant
            command += $"update fbk_prd_ws_mat " + Environment.NewLine;
            command += $"SET TYP_MEF_ID_OUTPUT = 10, MAT_TYP_QTE = 3, MDR_QTE = 1 " + Environment.NewLine;
            command += $"WHERE MPR_ID IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select MPR_ID " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE(PRD_WS.WS_IS_MACHINE = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT = 11) " + Environment.NewLine;
            command += $"); " + Environment.NewLine;
            // This second statement also catches every line the first one just moved to 10, so
            // swapping the two statements would give a different result.
            command += $"update fbk_prd_ws_mat  " + Environment.NewLine;
            command += $"SET TYP_MEF_ID_OUTPUT = 11 " + Environment.NewLine;
            command += $"WHERE MPR_ID IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select MPR_ID " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE((PRD_WS.WS_IS_MACHINE = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT = 10))); " + Environment.NewLine;
            // Executed once with no parameters, and the affected-row count is ignored.
            ConnexionManager.PlmMain.GetCommand(command).ExecuteNonQuery();
        }

        public static void QuarantineInitGroups()
        {
            // Builds the same two-statement batch as InitPassthrough, so the trace given there
            // applies here as well.
            string command = "";
            command += $"update fbk_prd_ws_mat " + Environment.NewLine; //#2784224 non il faut passé tout les rebus dans les groupes
            command += $"SET TYP_MEF_ID_OUTPUT = 10, MAT_TYP_QTE = 3, MDR_QTE = 1 " + Environment.NewLine;
            command += $"WHERE MPR_ID IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select MPR_ID " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE(PRD_WS.WS_IS_MACHINE = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT = 11) " + Environment.NewLine;
            command += $"); " + Environment.NewLine;
            command += $"update fbk_prd_ws_mat " + Environment.NewLine;
            command += $"SET TYP_MEF_ID_OUTPUT = 11 " + Environment.NewLine;
            command += $"WHERE MPR_ID IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select MPR_ID " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE((PRD_WS.WS_IS_MACHINE = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT = 10))); " + Environment.NewLine;
            ConnexionManager.PlmMain.GetCommand(command).ExecuteNonQuery();
        }

        public static void QuarantineInitParts()
        {
            // Works on broken workstations' material lines, in the same two-step way.
            string command = "";
            //outputs dans les rebus
            command += $"update fbk_prd_ws_mat " + Environment.NewLine;
            // Example: a line at output 63 becomes 4 with MAT_TYP_QTE 3 and MDR_QTE 1, and the
            // next statement turns it into 63 with MAT_TYP_QTE 4, keeping MDR_QTE 1. A line
            // already at 4 becomes 63 with MAT_TYP_QTE 4 and keeps its MDR_QTE.
            command += $"SET TYP_MEF_ID_OUTPUT = 4, MAT_TYP_QTE = 3, MDR_QTE = 1 " + Environment.NewLine;
            command += $"WHERE MPR_ID IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select MPR_ID " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE(PRD_WS.WS_BROKEN = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT = 63) " + Environment.NewLine;
            command += $"); " + Environment.NewLine;
            command += $"update fbk_prd_ws_mat " + Environment.NewLine;
            command += $"SET TYP_MEF_ID_OUTPUT = 63, MAT_TYP_QTE = 4 " + Environment.NewLine;
            command += $"WHERE MPR_ID IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select MPR_ID " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN  PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE((PRD_WS.WS_BROKEN = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT = 4))); " + Environment.NewLine;
            ConnexionManager.PlmMain.GetCommand(command).ExecuteNonQuery();
        }
        public static void RetainGroupsNotConsolidated() {
            string command = "";
            // The INSERT has no column list, so it depends on REC_PART_INTERPRETATIONS taking
            // exactly three values in column order. Each value here is the same last feedback line
            // id.
            command += $"insert into REC_PART_INTERPRETATIONS " + Environment.NewLine;
            command += $"SELECT LAST_FBK_PRD_WS_ID, LAST_FBK_PRD_WS_ID, last_fbk_prd_ws_id" + Environment.NewLine;
            command += $"from FEEDBACK_FBK_RAW " + Environment.NewLine;
            // The subquery is DISTINCT, but the outer SELECT reads FEEDBACK_FBK_RAW, so several
            // raw rows sharing one last_fbk_prd_ws_id each insert their own row.
            command += $"where last_fbk_prd_ws_id IN  " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select distinct FEEDBACK_FBK_RAW.last_fbk_prd_ws_id " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE(PRD_WS.WS_IS_MACHINE = 1) " + Environment.NewLine;
            // Only lines whose nest name appears on more than one raw row are kept, the same test
            // GetNestingNotConsolidated uses.
            command += $"and EXISTS (SELECT ffr_nest_name FROM FEEDBACK_FBK_RAW f2 WHERE f2.ffr_nest_name = FEEDBACK_FBK_RAW.ffr_nest_name  group by ffr_nest_name HAVING COUNT(*) > 1)  " + Environment.NewLine;
            command += $"); " + Environment.NewLine;

            ConnexionManager.PlmMain.GetCommand(command).ExecuteNonQuery();
        }
        public static void RetainPartsNotConsolidated() {
            string command = "";
            // Same three-value INSERT as the group version, but rows are picked by ffr_id, from
            // broken workstations with the listed output types.
            command += $"insert into REC_PART_INTERPRETATIONS " + Environment.NewLine;
            command += $"SELECT LAST_FBK_PRD_WS_ID, LAST_FBK_PRD_WS_ID, last_fbk_prd_ws_id" + Environment.NewLine;
            command += $"from FEEDBACK_FBK_RAW " + Environment.NewLine;
            command += $"where ffr_id IN " + Environment.NewLine;
            command += $"( " + Environment.NewLine;
            command += $"select (FEEDBACK_FBK_RAW.ffr_id) as ffr_id " + Environment.NewLine;
            command += $"from feedback_fbk_raw INNER JOIN  fbk_prd_ws ON feedback_fbk_raw.last_fbk_prd_ws_id = fbk_prd_ws.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"fbk_prd_ws_mat ON FEEDBACK_FBK_RAW.last_fbk_prd_ws_id = fbk_prd_ws_mat.FBK_ID INNER JOIN  " + Environment.NewLine;
            command += $"PRD_WS ON FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID " + Environment.NewLine;
            command += $"WHERE(PRD_WS.WS_BROKEN = 1 and fbk_prd_ws_mat.TYP_MEF_ID_OUTPUT IN(4, 255, 99)) " + Environment.NewLine;//4 = bris en long || 255 = injection || 99 = scrap
            command += $"); " + Environment.NewLine;

            ConnexionManager.PlmMain.GetCommand(command).ExecuteNonQuery();
        }

        /// <summary>
        /// Clears the whole table, for every company.
        /// </summary>
        public static void DeleteAll() => ConnexionManager.PlmMain.DeleteAll("FEEDBACK_FBK_RAW");
        public static int NbEnregistrement() => ConnexionManager.PlmMain.GetRowCount("FEEDBACK_FBK_RAW");//Fin NbEnregistrement

        /// <summary>
        /// Writes through the adapter left by the most recent fill in this class. That should be
        /// the query that produced tblFeedbackFbkRaw, so no other fill may run between reading and
        /// saving.
        /// </summary>
        public static void Save(FeedbackFbkRaw_Table tblFeedbackFbkRaw) => ConnexionManager.PlmMain.SaveTable(dtaFeedbackFbkRaw, tblFeedbackFbkRaw);

        /// <summary>
        /// On cherche le dernier FEEDBACK_FBK_RAW.FBK_ID important d'importer tout les semaines
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static DataTable GetRowNumberForCpyId(int cpyId = -1)
        {
            var query = "";
            SP_DataTable dt = null;

            // OFFSET/FETCH keeps only one row. MAX() OVER() puts the same maximum on every row.
            query += $"SELECT MAX(FEEDBACK_FBK_RAW.FBK_ID) OVER() as max_id{Environment.NewLine}";
            query += $"FROM FEEDBACK_FBK_RAW INNER JOIN PRD_WS on FEEDBACK_FBK_RAW.PRD_WS_ID = PRD_WS.WS_ID{Environment.NewLine}";
            if (cpyId > 0)
            {
                // The company id is written into the SQL as integer text. The default -1, or any
                // value of 0 or less, leaves out the WHERE and searches every company.
                query += $"WHERE PRD_WS.WS_CSY_ID_COMPANY = " + cpyId.ToString() + Environment.NewLine;
            }
            //2022-10-14 Il arrive qu'ont efface les logs deja entré afin de les rentrés à nouveau (tests), du coup on ne repasse pas là ou il faut.
            query += $"ORDER BY FBK_ID desc{Environment.NewLine}";
            // When no rows match, the returned table has the max_id column and no rows, so callers
            // must check the row count before reading it.
            query += $"OFFSET 0 ROWS FETCH NEXT 1 ROWS ONLY{Environment.NewLine}";

            // This overload fills from the query text, and the adapter it returns is discarded.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(query, ref dt);
            return dt;
        }

        public static FeedbackFbkRaw_Table GetMissingFeedBack() {
            // Every call throws.
            throw new NotImplementedException("GetMissingFeedback(): La fonctionalité n'est pas encore développé");
        }

        /// <summary>
        /// On prends la liste des bar à mettre à jour pour transformer FFR en bar Compliant
        /// </summary>
        /// <param name="bradavanNestingName"></param>
        public static void UpdateToIgnoreNestingError(List<string> bradavanNestingName) {
            // An empty list returns without running anything, which also avoids an empty IN (). A
            // null list throws when Count is read.
            if(bradavanNestingName.Count > 0)
            {
                List<string> bradavanParamName = new List<string>();
                for (int i = 0; i < bradavanNestingName.Count; i++)
                {
                    // One named parameter per value. Example: ["A", "B"] gives @nest0 and @nest1,
                    // and the command reads IN (@nest0,@nest1).
                    bradavanParamName.Add("@nest" + i.ToString());
                }
                string command = "update FEEDBACK_FBK_RAW set wsErrorId = -1 where ffr_nest_name IN (" + string.Join(",", bradavanParamName) + ");";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(command);
                for (int i = 0; i < bradavanNestingName.Count; i++)
                {
                    // Parameters are bound in the same index order as the names. A null entry is
                    // sent as an empty string.
                    ConnexionManager.PlmMain.AddParameter(cmd, bradavanParamName[i], DbType.String, bradavanNestingName[i] ?? string.Empty);
                }
                cmd.ExecuteNonQuery();
            }            
        }

        public static void UpdateToIgnoreConsolid()
        {
            // Moves every row marked -3 to -1 and leaves other error ids alone.
            string sCommand = "update FEEDBACK_FBK_RAW set wsErrorId = -1 where wsErrorId = -3;";
            // Runs on the Default connection, not PlmMain, like GetFeebackLateInfos.
            DbCommand cmd = ConnexionManager.Default.GetCommand(sCommand);
            // Any exception is rethrown wrapped in SP_SQLDatabaseException, with the original
            // inside.
            try { ConnexionManager.Default.ExecDbCommandNonQuery(cmd, true); }
            catch (Exception ex) { throw new SP_SQLDatabaseException(ex); }
        }

        public static void GetFeebackLateInfos(int cpyId, out int nbWaitCsl, out int nbQuarantined)
        {
            // Both outputs start at 0, so a failed query, or a title that never comes back,
            // reports zero.
            nbWaitCsl = 0; // la valeur par défaut si on ne trouve pas le bon titre
            nbQuarantined = 0;
            // One UNION returns two rows, each tagged with a title. The first counts waiting nests
            // with wsErrorId 0.
            string command = $"select 'nest_wait_csl' as title, count(*) as nbitem from feedback_fbk_raw where wsErrorId = 0{Environment.NewLine}";
            if (Param.Quarantine) //2022-10-25 uniquement en mode quarantaine
            {
                // Only in quarantine mode, the waiting count is limited to rows with RFN file 4 or
                // an assigned last feedback line.
                command += $"and (((FFR_RFN_FILE = 4) or last_fbk_prd_ws_id is not null)){Environment.NewLine}";
            }
            // The second UNION row counts quarantined rows: positive error id and no last feedback
            // line.
            command += "and EXISTS (SELECT ffr_nest_name FROM FEEDBACK_FBK_RAW f2 WHERE f2.ffr_nest_name = FEEDBACK_FBK_RAW.ffr_nest_name  group by ffr_nest_name HAVING COUNT(*) > 1) AND WS_CSY_ID_COMPANY = @cpyId UNION select 'nest_quarantine' as title, count(*) as nbitem from feedback_fbk_raw where wsErrorId > 0 and last_fbk_prd_ws_id is null AND WS_CSY_ID_COMPANY = @cpyId";
            try
            {
                // The command and the reader are both disposed by their using blocks, even when
                // reading throws.
                using (DbCommand cmd = ConnexionManager.Default.GetCommand(command))
                {
                    ConnexionManager.Default.AddIntParameter(cmd, "@cpyid", cpyId);
                    using (DbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Rows are told apart by title, not by position, so the order of the
                            // UNION rows does not matter.
                            string title = dr.GetString(0);
                            if (title == "nest_quarantine") { nbQuarantined = dr.GetInt32(1); }
                            if (title == "nest_wait_csl") { nbWaitCsl = dr.GetInt32(1); }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. If one row was read before the failure, its
                // count is kept and the other stays 0.
                ValvoNia.Base.Log.WriteLog(ex);
            }
        }
        #endregion
    }//Fin de la classe FeedbackFbkRaw_Factory
}//Fin du Namespace
