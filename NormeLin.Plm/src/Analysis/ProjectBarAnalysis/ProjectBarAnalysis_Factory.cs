/*
 * Loads bar analysis rows for one company and a set of object ids by running the stored procedure
 * dbo.GetProjectBarsAnalysis. The filter is passed as its integer value, and the result is wrapped
 * in a ProjectBarAnalysis_Table.
 */
using System.Collections.Generic;
using System.Data.Common;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.ProjectBarAnalysis
{
    public static class ProjectBarAnalysis_Factory
    {
        /// <summary>
        /// Shared by all callers, and each call to GetByObjId replaces the adapter kept by the
        /// previous call.
        /// </summary>
        static DbDataAdapter dataAdapter=null;
        public static ProjectBarAnalysis_Table GetByObjId(int cpyId, IEnumerable<int> objIds, ProjectAnalysisFilter filter)
        {
            string strSql = "";
            DbCommand dtCommand;
            NormeLin.SP_DataTable dt = null;
            strSql = $"EXEC dbo.GetProjectBarsAnalysis" +
                " @copId" +
                ", @objIds" +
                ", @filter";

            dtCommand = ConnexionManager.PlmMain.GetCommand(strSql);
            ConnexionManager.PlmMain.AddIntParameter(dtCommand, "@filter", (int)filter);
            ConnexionManager.PlmMain.AddIntListParameter(dtCommand, "@objIds", objIds);
            // The timeout is 300 seconds, because the procedure can run far longer than the
            // default timeout.
            dtCommand.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddIntParameter(dtCommand, "@copId", cpyId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dtCommand, out dt);
            return new ProjectBarAnalysis_Table(dt);
        }
    }
}
