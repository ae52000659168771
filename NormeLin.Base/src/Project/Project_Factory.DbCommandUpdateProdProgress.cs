using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using ZalneBex.Enums;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        public static DbCommand DbCommandUpdateProdProgress(List<int> bradavanId,
            ProgressBarLevel level = ProgressBarLevel.Project, bool updateCalcProd = true,
            ConnectionMsSql connection = null)
        {
            List<string> pBradavanSignalRMsg;
            string queryCalcProd;

            if (connection == null) connection = ConnexionManager.PlmMain;

            // -1 means no company filter; a single-company session narrows the calculation to its
            // own ID.
            int pIndexCompany = -1;
            if (!CurrentCompany.Multi) pIndexCompany = CurrentCompany.ID;

            // Despite the name, dryRun is true exactly when specific project ids were supplied; it
            // selects the @pBradavanId path both in the generated SQL and in the parameter binding
            // below.
            var dryRun = bradavanId != null && bradavanId.Count > 0;
            pBradavanSignalRMsg = new List<string> { "5" };
            var sbCommand = $"-- PROJECT DbCommandUpdateProdProgress{Environment.NewLine}";
            sbCommand += $"-------------------------------------------------------------------------------------------------------------------------{Environment.NewLine}";
            if (dryRun)
                sbCommand += $"-- Projet: @pBradavanId{Environment.NewLine}";
            else
                sbCommand += $"-- Projet: all{Environment.NewLine}";
            sbCommand += "-- level:" + ((int)level).ToString() +
                         "-------------------------------------------------------------------------------------------------------------------------" +
                         Environment.NewLine;

            sbCommand += Environment.NewLine;
            queryCalcProd = $"-------------------------------------------------------------------------------------------------------------------------{Environment.NewLine}";

            sbCommand += GetRequestProductionMonitorCalc((int)level,
                                                            pIndexCompany,
                                                            -1,
                                                            -1,
                                                            -1,
                                                            -1,
                                                            -1,
                                                            -1,
                                                            "",
                                                            pBradavanSignalRMsg,
                                                            ProdMonitorRegroup.Undefined,
                                                            true,
                                                            dryRun,
                                                            -1,
                                                            queryCalcProd,
                                                            false);
            sbCommand += $"-------------------------------------------------------------------------------------------------------------------------{Environment.NewLine}";

            if (updateCalcProd)
            {
                sbCommand += $"/*\tWITH_ID_VALUE */{Environment.NewLine}";
                // Three scopes in priority order: the supplied id list, then the single current
                // company, then every project when the session is multi-company.
                if (bradavanId != null && bradavanId.Count > 0)
                    sbCommand += $"\t\tUpdate dbo.Project SET Calcul_Prod = 1 WHERE FK_COMPANY_PROJECT = @pBradavanId;{Environment.NewLine}";
                else if (!CurrentCompany.Multi)
                    sbCommand += string.Format("\t\tUpdate dbo.Project SET Calcul_Prod = 1 WHERE FK_COMPANY_PROJECT = {0};", CurrentCompany.ID);
                else
                    sbCommand += "\t\tUpdate dbo.Project SET Calcul_Prod = 1;";
            }
            var cmd = connection.GetCommandOnProgressConnection(sbCommand);
            // The list parameter is bound only when dryRun is true, which is also the only case
            // where the SQL text references @pBradavanId, so the two conditions must stay in step.
            if (dryRun) connection.AddIntListParameter(cmd, "pBradavanId", bradavanId);

            // Recalculation over all projects can run long, so the timeout is raised to 500
            // seconds instead of the provider default of 30.
            cmd.CommandTimeout = 500;
            return cmd;
        }

        /// <summary>
        /// This update command updates the state of the projects.
        /// There is no need to update prod.calc for any company
        /// </summary>
        /// <param name="recalcProdProgress"></param>
        /// <returns></returns>
        public static string QueryProjectClosedState(bool recalcProdProgress = true)
        {
            List<string> pBradavanSignalRMsg;
            string queryCalcProd;

            var dryRun = true;
            pBradavanSignalRMsg = new List<string> { "5" };
            var sbCommand = string.Empty;
            sbCommand += $"/* PROJECT PROJECTSTATE*/{Environment.NewLine}";

            queryCalcProd = $"-------------------------------------------------------------------------------------------------------------------------{Environment.NewLine}";

            // When the progress calculation is skipped, only the Calcul_Prod flag is set for every
            // project, matching the summary's note that no per-company recalculation is needed.
            if (recalcProdProgress)
                sbCommand += GetRequestProductionMonitorCalc(1, -1, -1, -1, -1, -1, -1,
                    -1, "", pBradavanSignalRMsg, ProdMonitorRegroup.Undefined, true, dryRun, -1,
                    queryCalcProd, false);
            else
            {
                sbCommand += queryCalcProd + Environment.NewLine;
                sbCommand += string.Format("UPDATE dbo.Project SET Calcul_Prod = {0};", 1) + Environment.NewLine;
            }
            sbCommand += $"-------------------------------------------------------------------------------------------------------------------------{Environment.NewLine}";
            // The returned text ends with a line break and opens no block comment of its own, so
            // callers can embed it as a complete statement batch.
            sbCommand += Environment.NewLine;
            return sbCommand;
        }

        public static DataTable GetProjectClosedState(int cpyId, ConnectionMsSql connection = null)
        {
            string queryStr;
            if (connection == null) connection = ConnexionManager.PlmMain;

            SP_DataTable dtProdProgress = null;

            queryStr = $"SET ARITHABORT OFF{Environment.NewLine}";
            // cpyId is an int formatted into the text. Closing progress is flagged for the company
            // before the shared closed-state query runs in the same batch.
            queryStr += string.Format("UPDATE dbo.Project set CLOSEPROGRESS = 1 where FK_COMPANY_PROJECT ={0}", cpyId) + Environment.NewLine;
            // Passing false keeps the batch to the flag update rather than the full production
            // monitor calculation.
            queryStr += Project_Factory.QueryProjectClosedState(false) + Environment.NewLine;
            queryStr += "SET QUOTED_IDENTIFIER OFF";

            // The filled table is returned as is; it stays null if the adapter fills nothing.
            connection.GetSPTableEtDataAdapter(queryStr, ref dtProdProgress);

            return dtProdProgress;
        }

        /// <summary>
        ///     This update command updates the state of the projects.
        ///     There is no need to update prod.calc for any company
        /// </summary>
        /// <param name="bradavanId"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static DbCommand DbCommandUpdateProjectState(List<int> bradavanId,
            ConnectionMsSql connection = null)
        {
            DbCommand cmd;

            if (connection == null) connection = ConnexionManager.PlmMain;

            var sbCommand = $"/* PROJECT PROJECTSTATE*/{Environment.NewLine}";
            // Uses the full recalculation variant of the closed-state query only when ids are
            // supplied, since that variant references @pBradavanId.
            sbCommand += QueryProjectClosedState(bradavanId != null && bradavanId.Count > 0) + Environment.NewLine;
            sbCommand += $"-------------------------------------------------------------------------------------------------------------------------{Environment.NewLine}";

            cmd = connection.GetCommand(sbCommand);

            // The parameter is bound only when ids exist; the generated text must then not depend
            // on @pBradavanId for an empty list.
            if (bradavanId != null && bradavanId.Count > 0)
                connection.AddIntListParameter(cmd, "pBradavanId", bradavanId);

            cmd.CommandTimeout = 500;
            return cmd;
        }

        #region AvancementAtelier

        /// <summary>
        /// Get the companies for which the state of a project has changed.
        /// A full progress bar recalculation is planned for these companies.
        /// </summary>
        /// <param name="bradavanId">See IdColumn_ProjectStateChange</param>
        /// <returns></returns>
        public static List<int> GetComIdsForWorkshopDisplay(HashSet<int> bradavanId)
        {
            DbCommand cmd;
            List<int> ret;
            var queryStr = "";

            queryStr += "select DISTINCT FK_Company" + Environment.NewLine;
            queryStr += "from [dbo].[uFunGet_ComIds_For_WDisplay](" + Environment.NewLine;
            queryStr += " @pBradavanId) " + Environment.NewLine;

            // The command is created on the Default connection but parameters and execution go
            // through PlmMain; both must reach the database holding the table function.
            cmd = ConnexionManager.Default.GetCommand(queryStr);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "pBradavanId", bradavanId);

            ret = new List<int>();

            using (var reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                while (reader.Read()) ret.Add(reader["FK_Company"].ToInt32());

                reader.Close();
            }

            return ret;
        }

        /// <summary>
        /// Get the companies for which the state of a project has changed AND they have the required status level
        /// </summary>
        /// <param name="statusList">The list of status defined for workshop monitoring</param>
        /// <param name="cpyId">The company left out of the result</param>
        /// <returns></returns>
        public static List<int> GetComIdsForWDisplayByStatus(HashSet<int> statusList, int cpyId)
        {
            DbCommand cmd;
            List<int> ret;
            var queryStr = "";

            queryStr += "select DISTINCT COM_ID" + Environment.NewLine;
            queryStr += "from [dbo].[uFunGet_ComIds_Of_Projects_With_List_Of_Status](" + Environment.NewLine;
            queryStr += "@pBradavanStatus)" + Environment.NewLine;
            // cpyId is an int, so concatenating it adds no quoting concerns; the caller's own
            // company is excluded from the result.
            queryStr += "where COM_ID <> " + cpyId.ToString();

            cmd = ConnexionManager.Default.GetCommand(queryStr);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "pBradavanStatus", statusList);

            ret = new List<int>();

            using (var reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                while (reader.Read()) ret.Add(reader["COM_ID"].ToInt32());

                reader.Close();
            }

            return ret;
        }

        #endregion

        public static object GetProjectMajoration(int comId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            var queryStr = "SELECT MAJORATION FROM dbo.PROJECT WHERE FK_COMPANY_PROJECT = @pComId";

            cmd = cnxObject.GetCommand(queryStr);

            cnxObject.AddIntParameter(cmd, "@pComId", comId);

            // ExecuteScalar returns only the first row's MAJORATION; it yields null when the
            // company has no project and DBNull when the column is null, which is why the return
            // type is object.
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Overwrites the package counter unconditionally; use TryRestorePackageAutoNumCounter when
        /// another writer may have moved it.
        /// </summary>
        public static void UpdatePackageAutoNumCounter(int comId, int value, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            var queryStr = "UPDATE dbo.Company SET COLIPAGE_CUR_VALUE = @pValue WHERE ID = @pComId";

            cmd = cnxObject.GetCommand(queryStr);

            cnxObject.AddIntParameter(cmd, "@pValue", value);
            cnxObject.AddIntParameter(cmd, "@pComId", comId);

            cnxObject.ExecDbCommandNonQuery(cmd);
        }

        /// <summary>
        /// Restores COLIPAGE_CUR_VALUE to a previously read value, but only if no concurrent
        /// transaction has already advanced it beyond expectedCurrentValue (optimistic locking).
        /// </summary>
        /// <returns>True if the restore was applied, False if a concurrent write was detected.</returns>
        public static bool TryRestorePackageAutoNumCounter(int comId, int expectedCurrentValue, int restoredValue,
            ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // The extra equality test makes the write conditional: if the counter is no longer
            // @pExpectedValue, zero rows match and nothing changes. Example: read 41, expect 42
            // after this caller's increment; if another transaction moved it to 43, the restore to
            // 41 is skipped.
            var queryStr = "UPDATE dbo.Company SET COLIPAGE_CUR_VALUE = @pRestoredValue " +
                           "WHERE ID = @pComId AND COLIPAGE_CUR_VALUE = @pExpectedValue";

            cmd = cnxObject.GetCommand(queryStr);

            cnxObject.AddIntParameter(cmd, "@pRestoredValue", restoredValue);
            cnxObject.AddIntParameter(cmd, "@pComId", comId);
            cnxObject.AddIntParameter(cmd, "@pExpectedValue", expectedCurrentValue);

            // A result greater than zero means the row matched; zero covers both a concurrent
            // change and an unknown comId.
            return cnxObject.ExecDbCommandNonQuery(cmd) > 0;
        }

        public static void UpdateShipmentAutoNumCounter(int comId, int value, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd;

            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // Same shape as the package counter update, without a concurrency check; the last
            // writer wins.
            var queryStr = "UPDATE dbo.Company SET SHIPMENT_CUR_VALUE = @pValue WHERE ID = @pComId";

            cmd = cnxObject.GetCommand(queryStr);

            cnxObject.AddIntParameter(cmd, "@pValue", value);
            cnxObject.AddIntParameter(cmd, "@pComId", comId);

            cnxObject.ExecDbCommandNonQuery(cmd);
        }
    }
}
