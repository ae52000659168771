/*
 * Loads rows of the FeedbackFbkCsl table from the PLM database, each method building a SQL text or
 * stored-procedure call, running it on the PlmMain connection and usually wrapping the result in a
 * FeedbackFbkCsl_Table. Queries built in code choose their selected columns and extra joins from
 * flags: Param.GestionGuid, a contract argument or a workshop id. Every query that runs stores its
 * adapter in the shared dataAdapter field, except the composition lookup. Some methods catch
 * errors and return null, while others let exceptions reach the caller.
 */
namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    using System;
    using System.Data;
    using System.Data.Common;

    using NormeLin;
    using Jalvavel.Logic;

    using System.Web;
    using Jalvavel.Logic.Objects;
    using ValvoNia.Base;
    using ValvoNia.Cn;
    using ValvoNia.Cad;

    public static partial class FeedbackFbkCsl_Factory
    {
        // This piece reaches the PLM connection under its short name.
        private static ConnectionMsSql PlmMain => ConnexionManager.PlmMain;

        public static FeedbackFbkCsl_Table GetByFfcIdList(int[] idList)
        {
            String sqlCommand = "";
            DbCommand sqlCmd = null;
            SP_DataTable table = null;

            // Param.GestionGuid decides whether the source register comes back as its number in
            // SourceRegNum or as its id in SourceRegId, so readers of the table must expect one
            // column name or the other.
            if (Param.GestionGuid)
            {
                sqlCommand += "SELECT FeedbackFbkCsl.*, register.reg_num SourceRegNum FROM FeedbackFbkCsl ";
            }
            else
            {
                sqlCommand += "SELECT FeedbackFbkCsl.*, register.reg_id SourceRegId FROM FeedbackFbkCsl ";
            }

            sqlCommand += "JOIN register ON FeedbackFbkCsl.ffc_reg_idsource = register.reg_id ";

            if (Param.GestionGuid)
            {
                // This second inner join drops any row whose ffc_reg_id has no register row, and
                // only when GestionGuid is set.
                sqlCommand += "JOIN register rg ON FeedbackFbkCsl.ffc_reg_id = rg.reg_id ";
            }

            sqlCommand += "WHERE FeedbackFbkCsl.ffc_id IN ( ";
            // OPENJSON reads @ffc_id as a JSON array of integers, so the list parameter must
            // arrive in that form; an empty array matches no rows and yields an empty table.
            sqlCommand += " SELECT Val FROM OPENJSON(@ffc_id, '$') ";
            sqlCommand += " WITH (Val INT '$') x) ";


            sqlCmd = PlmMain.GetCommand(sqlCommand);
            PlmMain.AddIntListParameter(sqlCmd, "@ffc_id", idList);
            dataAdapter = PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref table);
            return new FeedbackFbkCsl_Table(table);
        }

        public static FeedbackFbkCsl_Table GetSinceLastProcessedFeedbackId(int idFeedback, bool contract)
        {
            DbCommand sqlCmd = null;
            FeedbackFbkCsl_Table ffcTable = null;
            SP_DataTable table = null;

            try
            {
                // The feedback id comes back under the alias istTick, next to the linked
                // fbk_ffcid.
                string sqlCommand = "SELECT Feedback.fbk_id istTick, Feedback.fbk_ffcid, ";

                if (contract)
                {
                    // In contract mode IsStorageMove is always the constant 0 and the register
                    // number is selected instead of its id.
                    sqlCommand += "sl_register.reg_num SourceRegNum, 0 IsStorageMove, ";
                }
                else
                {
                    sqlCommand += "sl_register.reg_id SourceRegId, ";
                }
                sqlCommand += "FeedbackFbkCsl.* ";
                sqlCommand += "FROM Feedback ";
                sqlCommand += "JOIN FeedbackFbkCsl ON FeedbackFbkCsl.ffc_id = Feedback.fbk_ffcid ";
                sqlCommand += "JOIN register sl_register ON FeedbackFbkCsl.ffc_reg_idsource = sl_register.reg_id ";

                if (contract)
                {
                    // These inner joins keep only rows whose step exists and whose product matches
                    // a WorkShop row.
                    sqlCommand += "JOIN stp ON FeedbackFbkCsl.ffc_stpid = stp.stp_id ";
                    sqlCommand += "JOIN WorkShop ws ON stp.stp_prdid = ws.ws_prdid ";

                }

                // The filter is an equality, so the result holds the rows linked to that single
                // feedback id.
                sqlCommand += "WHERE Feedback.fbk_id = @Id ";

                sqlCmd = PlmMain.GetCommand(sqlCommand);

                PlmMain.AddParameter(sqlCmd, "@Id", DbType.Int32, idFeedback);
                dataAdapter = PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref table);

                ffcTable = new FeedbackFbkCsl_Table(table);
            }
            catch
            {
                // Any failure ends up here, so a caller gets null rather than an exception and
                // must tell null apart from an empty table.
                ffcTable = null;
            }

            return ffcTable;
        }

        public static FeedbackFbkCsl_Table GetForQuarantineCompareByCpyId(int cpyId, DateTime deb, DateTime fin,int wsId=-1)
        {
            // One flag, wsId > 0, feeds both query builders and the @wsId parameter, so they stay
            // in step; for example the default -1 or a 0 skips the workshop parameter entirely.
            var sqlCommandString = GetBaseQueryString((wsId>0));
            sqlCommandString += GetCriteriaOnFeedbackReceptionDate(false,(wsId>0));
            var cmd = PlmMain.GetCommand(sqlCommandString);

            if (wsId>0)
            {
                PlmMain.AddParameter(cmd, "@wsId", DbType.Int32, wsId);
            }

            PlmMain.AddParameter(cmd, "@cpyId", DbType.Int32, cpyId);            
            PlmMain.AddParameter(cmd, "@debut", DbType.DateTime, deb);
            PlmMain.AddParameter(cmd, "@fin", DbType.DateTime, fin);            
            
            SP_DataTable table = null;
            dataAdapter = PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false, false);
            return new FeedbackFbkCsl_Table(table);

        }
        public static FeedbackFbkCsl_Table GetNotSentToCloud(int batchSize = 0)
        {
            
            // A batch size of 0 falls back to Param.FeedbackMaxBloc, so 0 becomes that setting
            // while 50 stays 50; a negative value passes through unchanged.
            batchSize = (batchSize == 0) ? Param.FeedbackMaxBloc : batchSize;

            try
            {

                // The batch size is formatted into the EXEC text itself rather than sent as a
                // parameter.
                string sqlCommandString = string.Format("EXEC dbo.proc_feedback_sendtocloud {0}", batchSize );

                SP_DataTable table = PlmMain.GetSP(ref dataAdapter, sqlCommandString);
                return new FeedbackFbkCsl_Table(table);
            }
            catch (System.Exception ex)
            {
                // Failures are logged with the batch size used and turned into a null result.
                Log.WriteLog(ex, "Fail loading data on feedback to send to cloud. GetNotSentToCloud() Failed with a batchSize of " + batchSize, "", false);
                return null;
            }
        }

        public static FeedbackFbkCsl_Table GetWithoutGuid(int limit = 1000)
        {
            String sqlCommand = "";

            DbCommand sqlCmd;
            SP_DataTable table = null;

            sqlCommand += "EXEC dbo.proc_feedbackFbkCsl_refToBe @limit";

            sqlCmd = PlmMain.GetCommand(sqlCommand);
            PlmMain.AddIntParameter(sqlCmd, "@limit", limit);
            // ADO.NET counts CommandTimeout in seconds, so this procedure may run for up to five
            // minutes.
            sqlCmd.CommandTimeout = 300;

            dataAdapter = PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref table, false, false);
            return new FeedbackFbkCsl_Table(table);

        }

        public static FeedbackFbkCsl_Table GetCompositionByBdlId(int bdlId)
        {
            String sqlCommand = "";

            DbCommand sqlCmd;
            SP_DataTable table = null;

            sqlCommand += "EXEC dbo.proc_feedbackFbkCsl_getComposition ";
            sqlCommand += "@bdlId";

            sqlCmd = PlmMain.GetCommand(sqlCommand);

            PlmMain.AddIntParameter(sqlCmd, "@bdlId", bdlId);

            // The table is filled through the ref argument; the adapter this call returns is not
            // kept here.
            PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref table, false, false);
            return new FeedbackFbkCsl_Table(table);

        }

        public static System.Data.DataTable GetForFb1Export(int cpyId, int lastId)
        {            
            DbCommand sqlCmd = null;
            DataTable outTable = null;
            SP_DataTable table = null;
            try
            {
            var sqlCommandString = " SELECT fbk.fbk_id, fbkcsl.* FROM feedback fbk ";
            sqlCommandString += "   INNER JOIN feedBackFbkcsl fbkcsl ON fbkcsl.ffc_id = fbk.fbk_ffcid ";
            // The TransfoStruct join limits rows to transformations that belong to company @cpyId.
            sqlCommandString += "   JOIN TransfoStruct trstr ON trstr.trs_id=fbkcsl.ffc_trs_id AND trstr.trs_cpy_id=@cpyId ";
            // The comparison is strict, so lastId itself is excluded; with lastId 100, rows start
            // at feedback 101.
            sqlCommandString += "   WHERE fbk.fbk_id >@lastFeedbackId ";
            // Descending order puts the newest feedback first.
            sqlCommandString += "   ORDER BY fbk.fbk_id DESC ";
            
            sqlCmd = PlmMain.GetCommand(sqlCommandString);
            PlmMain.AddParameter(sqlCmd, "@cpyId", DbType.Int32, cpyId);
            PlmMain.AddParameter(sqlCmd, "@lastFeedbackId", DbType.Int32, lastId);
            dataAdapter = PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref table);
            // The raw table is returned without a FeedbackFbkCsl_Table wrapper, and a failure
            // returns null.
            outTable = (table);
            }
            catch
            {
                outTable =null;
            }
            return outTable;
        }
    }
}
