/*
 * Reads, counts, cleans and saves rows of T_RTM_FRC_SRT_FEEDBACK_RTM through
 * ConnexionManager.PlmMain, either by stored procedure name or by SQL text built here. Every read
 * that uses a data adapter stores it in the shared static field adt. Save writes a table back
 * through whatever adapter adt holds at that moment, so a table must be saved before another read
 * replaces adt. The duplicate helpers treat rows as duplicates when CPY_ID, FRC_CNC, FRC_DAT and
 * FRC_TIM are all equal. One counts the extra rows; the other deletes them and keeps the highest
 * ID_FEEDBACK_RTM of each group.
 */
using System.Data;
using NormeLin;
using System;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Feedback.FeedbackRtmCsl
{
    public static partial class FeedbackRtmCsl_Factory
    {
        /// <summary>
        /// Shared by every read in this class and by Save. Being static, it is shared by all
        /// callers and threads, and the last read wins.
        /// </summary>
        private static DbDataAdapter adt;

        #region Methodes

        #region Get.....
        /// <summary>
        /// Rempli un objet FeedbackRtmCsl_Table avec toutes les enregistrements de la table T_RTM_FRC_SRT_FEEDBACK_RTM
        /// </summary>
        /// <returns>objet FeedbackRtmCsl_Table</returns>
        public static FeedbackRtmCsl_Table GetAll()
        {
            return new FeedbackRtmCsl_Table(ConnexionManager.PlmMain.GetSPAll("PRC_RTM_FRC_FEEDBACK_RTM_GET_ALL", ref adt));
        }

        /// <summary>
        /// Rempli un objet FeedbackRtmCsl_Table à partir d'une clef primaire
        /// </summary>
        /// <param name="iIdFeedbackRtmCsl">Clef primaire</param>
        /// <returns>objet FeedbackRtmCsl_Table</returns>
        public static FeedbackRtmCsl_Table GetById(int iIdFeedbackRtmCsl)
        {
            return new FeedbackRtmCsl_Table(ConnexionManager.PlmMain.GetSPById("PRC_RTM_FRC_FEEDBACK_RTM_GET_BY_ID", "@IN_FRC_ID", iIdFeedbackRtmCsl, ref adt));
        }

        /// <summary>
        /// Looks up the rows that hold the four values that define a duplicate, so a non-empty
        /// result means the record is already stored. Any exception is swallowed and yields null,
        /// so callers must tell null (failure) apart from an empty table (no match).
        /// </summary>
        public static FeedbackRtmCsl_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
        {
            DbCommand cmd;
            FeedbackRtmCsl_Table result;

            SP_DataTable st = null;
            try
            {
                // The filter is appended to SQLTableReq after a line break, so that text must end
                // at a point where a WHERE clause can follow.
                string sSQLReq = SQLTableReq + Environment.NewLine;
                sSQLReq = sSQLReq + "WHERE CPY_ID = @PRM_CPY_ID"
                                  + " AND FRC_CNC = @PRM_FRC_CNC"
                                  + " AND FRC_DAT = @PRM_FRC_DAT"
                                  + " AND FRC_TIM = @PRM_FRC_TIM" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSQLReq);

                // All four values are bound as parameters; dat and tim are bound as Int32, in the
                // same integer form as the stored FRC_DAT and FRC_TIM.
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_CPY_ID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_FRC_CNC", DbType.String, cnc);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_FRC_DAT", DbType.Int32, dat);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_FRC_TIM", DbType.Int32, tim);

                // Replaces adt only when the query succeeds, so a later Save writes through this
                // query's adapter.
                adt = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref st);

                result = new FeedbackRtmCsl_Table(st);

            }
            catch
            {
                result = null;
            }
            return result;
        }

        public static FeedbackRtmCsl_Table GetNotSentToCloud(int batchSize = 0)
        {
            // Zero means use Param.FeedbackMaxBloc; any other value, negative ones included, is
            // passed on unchanged. For example, GetNotSentToCloud(50) runs
            // "PRC_FRC_FEEDBACK_RTM_GET_NOT_SENT_TO_CLOUD 50".
            batchSize = batchSize == 0 ? Param.FeedbackMaxBloc : batchSize;

            try
            {
                string sSQLReq = String.Format("PRC_FRC_FEEDBACK_RTM_GET_NOT_SENT_TO_CLOUD {0}", batchSize);
                return new FeedbackRtmCsl_Table(ConnexionManager.PlmMain.GetSP(ref adt, sSQLReq));
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into null instead of being rethrown.
                Log.WriteLog(ex);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Rempli un objet FeedbackRtmCsl_Table avec toutes les enregistrements de la table T_RTM_FRC_SRT_FEEDBACK_RTM
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
           // Fills a table owned by the caller in place through SetTable instead of building a new
           // one, and replaces adt just as GetAll does.
           tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PRC_RTM_FRC_FEEDBACK_RTM_GET_ALL", ref adt));
        }

        public static System.Data.DataTable GetProductionTimesByWsId(int wsId, DateTime startDate, DateTime endDate)
        {
            DbCommand cmd;
            System.Data.DataTable result;

            SP_DataTable st = null;
            try
            {
                // Keeps only the rows that lie wholly inside the window: FRC_BEGIN_TIME at or
                // after startDate and END_TIME at or before endDate, with both bounds inclusive.
                string sSQLReq = "Select * From T_RTM_FRC_SRT_FEEDBACK_RTM FRC Where FRC.WS_ID=@PRM_WS_ID And FRC.FRC_BEGIN_TIME >= @PRM_START_TIME_MIN And FRC.END_TIME <= @PRM_END_TIME_MAX;";

                cmd = ConnexionManager.PlmMain.GetCommand(sSQLReq);

                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_WS_ID", DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_START_TIME_MIN", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PRM_END_TIME_MAX", DbType.DateTime, endDate);
                // Gives the query up to 300 seconds, that is five minutes.
                cmd.CommandTimeout = 300;

                adt = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref st);

                // Returned as a plain DataTable rather than wrapped in FeedbackRtmCsl_Table,
                // although adt is still replaced.
                result = st;

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Supprime tous les enregistrements de la table T_FEEDBACK_RTM
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("T_RTM_FRC_SRT_FEEDBACK_RTM");
        }

        /// <summary>
        /// Renvoi le nombre d'enregistrements de la table T_FEEDBACK_RTM
        /// </summary>
        public static Int32 NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("T_RTM_FRC_SRT_FEEDBACK_RTM");
        }

        /// <summary>
        /// mise a jour des données sur le plmmain
        /// </summary>
        /// <param name="tblFeedbackRtmCsl">objet FeedbackRtmCsl_Table</param>
        public static void Save(FeedbackRtmCsl_Table tblFeedbackRtmCsl)
        {
            // Writes through the adapter that the latest read stored in adt, so call it after the
            // read that produced tblFeedbackRtmCsl and before any other read.
            ConnexionManager.PlmMain.SaveTable(adt, tblFeedbackRtmCsl);
        }

        public static int GetFeedbackRtmCslDuplicatedCount(int companyId = -1) 
        {
            string sSQLReq = "";
            /*
How duplicates are discovered?
They are discovered considering 4 common fields
FRC_CNC
FRC_DAT
FRC_TIM
CPY_ID
HC Tables AreT_RTM_FRC_SRT_FEEDBACK_RTM
*/

            sSQLReq = sSQLReq + "SELECT COUNT(*)" + Environment.NewLine;
            sSQLReq = sSQLReq + "FROM (" + Environment.NewLine;
            // Numbers the rows of each group that shares CPY_ID, FRC_CNC, FRC_DAT and FRC_TIM, so
            // every row after the first gets N > 1. With three identical rows, N is 1, 2 and 3,
            // and two rows are counted.
            sSQLReq = sSQLReq + "SELECT CPY_ID, ROW_NUMBER() OVER (PARTITION BY CPY_ID, FRC_CNC, FRC_DAT, FRC_TIM ORDER BY FRC_RMT1) AS N" + Environment.NewLine;
            sSQLReq = sSQLReq + "FROM T_RTM_FRC_SRT_FEEDBACK_RTM" + Environment.NewLine;
            // Narrows the scan to companies that have at least one duplicated group.
            sSQLReq = sSQLReq + @"WHERE CPY_ID IN (
		SELECT CPY_ID
		FROM T_RTM_FRC_SRT_FEEDBACK_RTM
		GROUP BY FRC_CNC
			,FRC_DAT
			,FRC_TIM
			,CPY_ID
		HAVING Count(*) > 1
		) " + Environment.NewLine;
                        // A companyId of zero or below, such as the default -1, counts every
                        // company; a positive one is filtered both inside and outside the
                        // subquery.
                        if (companyId > 0)
                        {
                            sSQLReq = sSQLReq + String.Format(" AND T_RTM_FRC_SRT_FEEDBACK_RTM.CPY_ID ={0}", companyId) + Environment.NewLine;
                        }
            sSQLReq = sSQLReq + ") as TMP" + Environment.NewLine;
            sSQLReq += "WHERE N>1";
                        if (companyId > 0)
                        {
                            sSQLReq += String.Format(" AND TMP.CPY_ID ={0}", companyId);
                        }
            sSQLReq += ";";

            DbCommand cmd1 = ConnexionManager.PlmMain.GetCommand(sSQLReq);

            // A failing query reaches the caller, so it is never reported as "no duplicates".
            return int.Parse(cmd1.ExecuteScalar().ToString());
        }


        /// <summary>
        /// Returns true when the DELETE ran and false on any exception, without logging it.
        /// </summary>
        public static bool DeleteFeedbackRtmCslDuplicated(int batchSize, int companyId = -1) 
        {
            string sSQLReq = "";
            /*
N Field - It is the count of duplicates (with same 4 values)
BatchSize - the max amount of deletion
*/

            sSQLReq = sSQLReq + "DELETE" + Environment.NewLine;
            sSQLReq = sSQLReq + "FROM T_RTM_FRC_SRT_FEEDBACK_RTM" + Environment.NewLine;
            sSQLReq = sSQLReq + "WHERE ID_FEEDBACK_RTM IN" + Environment.NewLine;
            sSQLReq = sSQLReq + "(" + Environment.NewLine;
            // A batchSize of zero or below deletes every extra row in one statement. A positive
            // value caps the rows deleted per call, so repeated calls remove the rest. TOP has no
            // ORDER BY here, so the database decides which extra rows fall into a batch.
            if (batchSize > 0)
            {
                sSQLReq += String.Format("SELECT TOP ({0}) ID_FEEDBACK_RTM", batchSize);
            }
            else
            {
                sSQLReq += "SELECT ID_FEEDBACK_RTM";
            }
            sSQLReq += Environment.NewLine;

            sSQLReq = sSQLReq + "FROM (" + Environment.NewLine;
            // Ordering by ID_FEEDBACK_RTM DESC gives N = 1 to the highest id of each group, and
            // that row is kept. For example, ids 10, 11 and 12 with the same four values get N =
            // 3, 2 and 1, so 10 and 11 are deleted.
            sSQLReq = sSQLReq + "SELECT ID_FEEDBACK_RTM, CPY_ID, ROW_NUMBER() OVER (PARTITION BY CPY_ID, FRC_CNC, FRC_DAT, FRC_TIM ORDER BY ID_FEEDBACK_RTM DESC) AS N" + Environment.NewLine;
            sSQLReq = sSQLReq + "FROM T_RTM_FRC_SRT_FEEDBACK_RTM" + Environment.NewLine;
            sSQLReq = sSQLReq + ") AS TMP" + Environment.NewLine;
            sSQLReq += "WHERE N > 1";
if (companyId >0) 
{
    sSQLReq = sSQLReq + String.Format(" AND TMP.CPY_ID ={0}", companyId) + Environment.NewLine;
}
            sSQLReq = sSQLReq + ")" + Environment.NewLine;
// Appended after the IN list, so it adds a second company filter to the outer DELETE.
if (companyId >0) 
{
    sSQLReq = sSQLReq + String.Format(" AND CPY_ID ={0}", companyId) + Environment.NewLine;
}

// Unlike the reads above, this call leaves adt unchanged.
DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSQLReq);
            try
            {
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                return true;
            }
            catch { return false; }
        }

        #endregion

    }
}
