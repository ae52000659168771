/*
 * Builds a T-SQL query over JOB joined to ART that returns one company's jobs whose JOB_SUP_COD is
 * '-', with article type and archive columns plus contract, phase and company names, and wraps the
 * rows in a JobFilter_Table. Both overloads assemble the same statement. cntId, fasId and comId
 * each count only when greater than zero: they pick one of three SELECT forms and add optional
 * filters, and the matching SqlParameters are added under the same tests. The second overload also
 * restricts to given job ids, keys the table on JOB_ID and lets exceptions propagate, while the
 * first logs errors and returns null.
 */
using Core = ValvoNia;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.JobFilter
{
    public class JobFilter_Factory
    {
        #region Properties
        /// <summary>
        /// Receives the data adapter returned by each query and replaces the previous one. It is
        /// static, so all calls share it, and nothing in this class reads it afterwards.
        /// </summary>
        static DbDataAdapter _da;
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Retourne un JobFilter_Table avec les jobs qui matchent les filtres
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="fasId"></param>
        /// <param name="comId"></param>
        /// <param name="cntId"></param>
        /// <returns></returns>
        public static JobFilter_Table GetJobFilterTable(int cpyId, int fasId, int comId, int cntId)
        {
            DbCommand cmd;
            JobFilter_Table retour;
            SP_DataTable dtblTemp = null;
            try
            {
                string sqlstatement = "";
                // With a contract selected, its name, phase and company come from joins whose
                // phase and company are looked up from the contract given by @CNT_ID.
                if (cntId > 0)
                {
                    // Contract form: the three joins do not refer to JOB, so each job row pairs
                    // with the single COM, FAS and CNT rows reached from @CNT_ID and carries the
                    // same names. If no contract has that id, the joins match nothing and the
                    // result is empty.
                    sqlstatement += "SELECT ART_TYP_COD, ART_ARCHIVED, JOB.*, CNT_NAM, FAS_NAM, COM_NAM FROM JOB";
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " INNER JOIN COM ON (COM.COM_ID = (SELECT COM_ID FROM FAS WHERE FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = @CNT_ID)))";
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " INNER JOIN FAS ON (FAS.FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = @CNT_ID))";
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " INNER JOIN CNT ON (CNT.CNT_ID = @CNT_ID)";
                }
                else
                {
                    if (fasId > 0)
                    {
                        // Phase form, used only when cntId is not positive: FAS_NAM and COM_NAM
                        // come from @FAS_ID on every row, while CNT_NAM follows each job's own
                        // contract. fasId adds no WHERE condition, so it changes the names but not
                        // which jobs are returned.
                        sqlstatement += "SELECT ART_TYP_COD, ART_ARCHIVED, JOB.*";
                        sqlstatement += ", CNT_NAM = (SELECT CNT_NAM FROM CNT	WHERE CNT.CNT_ID = JOB.CNT_ID)";
                        sqlstatement += ", FAS_NAM = (SELECT FAS_NAM FROM FAS WHERE FAS.FAS_ID = @FAS_ID)";
                        sqlstatement += ", COM_NAM = (SELECT COM_NAM FROM COM WHERE COM.COM_ID = (SELECT COM_ID FROM FAS WHERE FAS_ID = @FAS_ID))";
                        sqlstatement += Environment.NewLine;
                        sqlstatement += " FROM JOB";
                    }
                    else
                    {
                        // Default form: each name is a correlated subquery walking JOB.CNT_ID to
                        // CNT, FAS and COM, so a job without a matching contract gets NULL names
                        // instead of being dropped.
                        sqlstatement += "SELECT ART_TYP_COD, ART_ARCHIVED, JOB.*";
                        sqlstatement += ", CNT_NAM = (SELECT CNT_NAM FROM CNT WHERE CNT.CNT_ID = JOB.CNT_ID)";
                        sqlstatement += ", FAS_NAM = (SELECT FAS_NAM FROM FAS WHERE FAS.FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = JOB.CNT_ID))";
                        sqlstatement += ", COM_NAM = (SELECT COM_NAM FROM COM WHERE COM.COM_ID = (SELECT COM_ID FROM FAS WHERE FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = JOB.CNT_ID)))";
                        sqlstatement += Environment.NewLine;
                        sqlstatement += " FROM JOB";
                    }
                }
                //ajouter le test sur le JOB_SUP_COD pour ne pas avoir de projets client! les null sont gérés aussi!
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN ART ON (ART.ART_ID = JOB.ART_ID)";
                // The = test excludes rows whose JOB_SUP_COD is NULL as well as any value other
                // than '-'.
                sqlstatement += " WHERE JOB_SUP_COD = '-' AND CPY_ID = @CPY_ID";
                // A zero or negative id adds no filter. Example: cpyId 3, fasId 0, comId 7, cntId
                // 0 picks the default form and ends with WHERE JOB_SUP_COD = '-' AND CPY_ID =
                // @CPY_ID AND COM_ID_WRK = @COM_ID.
                if (comId > 0)
                {
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " AND COM_ID_WRK = @COM_ID";
                }
                if (cntId > 0)
                {
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " AND JOB.CNT_ID = @CNT_ID";
                }
                cmd = ConnexionManager.PlmMain.GetCommand(sqlstatement);
                cmd.Parameters.Add(new SqlParameter("@CPY_ID", cpyId));
                // These use the same greater-than-zero tests as the SQL fragments, so each
                // placeholder gets a value. When cntId and fasId are both positive, @FAS_ID is
                // added even though the contract form does not use it.
                if (fasId > 0) cmd.Parameters.Add(new SqlParameter("@FAS_ID", fasId));
                if (comId > 0) cmd.Parameters.Add(new SqlParameter("@COM_ID", comId));
                if (cntId > 0) cmd.Parameters.Add(new SqlParameter("@CNT_ID", cntId));

                // Runs the command and fills dtblTemp. Unlike the id-list overload, this one sets
                // no primary key on the table.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtblTemp);
                retour = new JobFilter_Table(dtblTemp);
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is logged with the method name
                // and overload tag, and the caller receives null instead of an exception.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "JobFilter_Factory.GetJobFilterTable(4) : " + ex.Message);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Retourne un JobFilter_Table avec les jobs qui matchent les filtres
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="fasId"></param>
        /// <param name="comId"></param>
        /// <param name="cntId"></param>
        /// <param name="jobIds"></param>
        /// <returns></returns>
        public static JobFilter_Table GetJobFilterTable(int cpyId, int fasId, int comId, int cntId, int[] jobIds)
        {
            // Builds the same statement as the four-argument overload plus an id list, but without
            // try/catch, so exceptions reach the caller. The SELECT forms and filters here must be
            // kept in step with the ones above.
            string sqlstatement = "";

            if (cntId > 0)
            {
                sqlstatement += "SELECT ART_TYP_COD, ART_ARCHIVED, JOB.*, CNT_NAM, FAS_NAM, COM_NAM FROM JOB ";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN COM ON (COM.COM_ID = (SELECT COM_ID FROM FAS WHERE FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = @CNT_ID)))";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN FAS ON (FAS.FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = @CNT_ID))";
                sqlstatement += Environment.NewLine;
                sqlstatement += " INNER JOIN CNT ON (CNT.CNT_ID = @CNT_ID)";
            }
            else
            {
                if (fasId > 0)
                {
                    sqlstatement += "SELECT ART_TYP_COD, ART_ARCHIVED, JOB.*";
                    sqlstatement += ", CNT_NAM = (SELECT CNT_NAM FROM CNT	WHERE CNT.CNT_ID = JOB.CNT_ID)";
                    sqlstatement += ", FAS_NAM = (SELECT FAS_NAM FROM FAS WHERE FAS.FAS_ID = @FAS_ID)";
                    sqlstatement += ", COM_NAM = (SELECT COM_NAM FROM COM WHERE COM.COM_ID = (SELECT COM_ID FROM FAS WHERE FAS_ID = @FAS_ID))";
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " FROM JOB";
                }
                else
                {
                    sqlstatement += "SELECT ART_TYP_COD, ART_ARCHIVED, JOB.*";
                    sqlstatement += ", CNT_NAM = (SELECT CNT_NAM FROM CNT WHERE CNT.CNT_ID = JOB.CNT_ID)";
                    sqlstatement += ", FAS_NAM = (SELECT FAS_NAM FROM FAS WHERE FAS.FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = JOB.CNT_ID))";
                    sqlstatement += ", COM_NAM = (SELECT COM_NAM FROM COM WHERE COM.COM_ID = (SELECT COM_ID FROM FAS WHERE FAS_ID = (SELECT FAS_ID FROM CNT WHERE CNT_ID = JOB.CNT_ID)))";
                    sqlstatement += Environment.NewLine;
                    sqlstatement += " FROM JOB";
                }
            }
            //ajouter le test sur le JOB_SUP_COD pour ne pas avoir de projets client! les null sont gérés aussi!
            sqlstatement += Environment.NewLine;
            sqlstatement += " INNER JOIN ART ON (ART.ART_ID = JOB.ART_ID)";
            sqlstatement += " WHERE JOB_SUP_COD = '-' AND CPY_ID = @CPY_ID";
            if (comId > 0)
            {
                sqlstatement += Environment.NewLine;
                sqlstatement += " AND COM_ID_WRK = @COM_ID";
            }
            if (cntId > 0)
            {
                sqlstatement += Environment.NewLine;
                sqlstatement += " AND JOB.CNT_ID = @CNT_ID";
            }
            sqlstatement += Environment.NewLine;
            // The IN clause is left open here and is closed when the command is created, by
            // appending the @JOB_ID placeholder and the parenthesis.
            sqlstatement += " AND JOB_ID IN (";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlstatement + "@JOB_ID)");
            // Binds jobIds to @JOB_ID, so only jobs that are both listed and pass the filters
            // above come back.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@JOB_ID", jobIds);
            cmd.Parameters.Add(new SqlParameter("@CPY_ID", cpyId));
            if (fasId > 0) cmd.Parameters.Add(new SqlParameter("@FAS_ID", fasId));
            if (comId > 0) cmd.Parameters.Add(new SqlParameter("@COM_ID", comId));
            if (cntId > 0) cmd.Parameters.Add(new SqlParameter("@CNT_ID", cntId));
            SP_DataTable dtblTemp = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtblTemp);
            // Keys the table on JOB_ID so rows can be looked up by job id, which relies on each
            // job appearing once in the result.
            dtblTemp.PrimaryKey = new DataColumn[] { dtblTemp.Columns["JOB_ID"] };
            return new JobFilter_Table(dtblTemp);
        }
        #endregion
    }
}
