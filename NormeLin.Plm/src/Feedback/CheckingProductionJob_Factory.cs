/*
 * Loads and changes CheckingProductionJob records and the CheckingProduction check-in rows under
 * them, using inline SQL or stored procedures through ConnexionManager connections. Several
 * getters then fill child tables (check-ins, details, breaks, infos, guids) with one further query
 * per row. The create methods write a job, its details and its guid rows in one SP_Database save.
 * The status methods move CHJ_ACT between 0, 1 and 2 with direct UPDATE batches, and
 * TryDeletingWithDependance hands a job's open check-in between workers. Every read replaces the
 * one shared static data adapter and Save writes through it, so a table must be saved before any
 * other read in this class runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Plm.Feedback.View_Feedback_Man;

namespace NormeLin.Plm.Feedback
{
    public static class CheckingProductionJob_Factory
    {
        /// <summary>
        /// Shared by every caller: the getters assign it or pass it by ref, and Save writes through
        /// it. A table is therefore saved through the adapter of the last read made here, whichever
        /// table that read produced. GetByJobIds and GetEmptyTable, called inside GetActiveByPcsIds
        /// and GetPartialStopByPcsIds, replace it too.
        /// </summary>
        static System.Data.Common.DbDataAdapter m_DbDataAdapter;

        /// <summary>
        /// Returns the CheckingProductionJob schema with no rows. With no connection given it uses
        /// ConnexionManager.Default, while most getters fall back to PlmMain.
        /// </summary>
        public static CheckingProductionJob_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new CheckingProductionJob_Table(cnxObject.GetEmptyDataTable(CheckingProductionJob_Table.TABLE_NAME, ref m_DbDataAdapter));
        }

        #region Getter
        /// <summary>
        /// Takes no connection argument and always queries PlmMain through a stored procedure keyed
        /// on CHJ_ID.
        /// </summary>
        public static CheckingProductionJob_Table GetById(int id)
        {
            return new CheckingProductionJob_Table(ConnexionManager.PlmMain.GetSPById("sp_CheckingProductionJob_GetById",
                                                                                      PRM.CHJ.CHJ_ID, id, ref m_DbDataAdapter));
        }

        public static CheckingProductionJob_Table GetByJobIds(IEnumerable<int> jobIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // STRING_SPLIT turns the comma-separated @ids text back into one row per value, and
            // the join keeps each job whose CHJ_ID is listed. With "4,9", jobs 4 and 9 come back.
            // An id listed twice yields that job twice, because each split value joins on its own.
            string query = $@"WITH IdList (id) AS (SELECT id = CONVERT(INT, value) FROM STRING_SPLIT(@ids, ','))
                              SELECT CheckingProductionJob.*
                              FROM IdList, CheckingProductionJob 
                              WHERE CheckingProductionJob.CHJ_ID = IdList.id";

            SP_DataTable tblDataPrincipal = null;

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntListParameter(cmd, "ids", jobIds);
            // The adapter returned here replaces the shared one, so a later Save writes through
            // this command's adapter.
            m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);

            return new CheckingProductionJob_Table(tblDataPrincipal);
        }

        /// <summary>
        /// CHJ_ACT &gt; 0 keeps both value 1, which CreateCheckingProductionJob and
        /// SetJobToActivate write, and value 2, which the partial-stop methods write. Only jobs set
        /// to 0 are left out.
        /// </summary>
        public static CheckingProductionJob_Table GetActivesForEmpId(int empId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = @"SELECT CheckingProductionJob.* 
                             FROM CheckingProductionJob 
                             WHERE CheckingProductionJob.EMP_ID = @empId
                             AND CheckingProductionJob.CHJ_ACT > 0";

            SP_DataTable tblDataPrincipal = null;

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "empId", DbType.Int32, empId);
            m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);

            return new CheckingProductionJob_Table(tblDataPrincipal);
        }

        /// <summary>
        /// Same comma-split pattern as GetByJobIds, matched on EMP_ID and limited to CHJ_ACT &gt;
        /// 0. A job belongs to one EMP_ID, so each job appears at most once per distinct employee
        /// id.
        /// </summary>
        public static CheckingProductionJob_Table GetActivesForEmpIds(HashSet<int> empIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = @"WITH IdList (id) AS (SELECT id = CONVERT(INT, value) FROM STRING_SPLIT(@empIds, ','))
                             SELECT CheckingProductionJob.*
                             FROM IdList, CheckingProductionJob
                             WHERE CheckingProductionJob.EMP_ID = IdList.id
                             AND CheckingProductionJob.CHJ_ACT > 0";

            SP_DataTable tblDataPrincipal = null;

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            // The list parameter is added through ConnexionManager.PlmMain even when another
            // connection runs the command.
            ConnexionManager.PlmMain.AddIdListParameter(cmd, empIds, "empIds");
            m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);

            return new CheckingProductionJob_Table(tblDataPrincipal);
        }

        /// <summary>
        /// Returns the employee's active or partially stopped jobs that have a check-in at the
        /// given workstation, each with its full child tree loaded. Every job costs two more
        /// queries and every check-in two more. Three jobs with two check-ins each take 1 + 3×2 +
        /// 6×2 = 19 queries.
        /// </summary>
        public static CheckingProductionJob_Table GetActivesForEmpIdWsId(int empId, int wsId, bool paramGestionGuid, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // The join yields one row per matching CheckingProduction, and DISTINCT folds those
            // back to one row per job.
            string query = @"SELECT DISTINCT CheckingProductionJob.* 
                             FROM CheckingProductionJob 
                             INNER JOIN CheckingProduction ON CheckingProduction.CHJ_ID = CheckingProductionJob.CHJ_ID
                             WHERE CheckingProduction.WS_ID= @WsId
                             AND CheckingProductionJob.EMP_ID= @empId
                             AND CheckingProductionJob.CHJ_ACT > 0";

            SP_DataTable tblDataPrincipal = null;

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddParameter(cmd, "WsId", DbType.Int32, wsId);
            cnxObject.AddParameter(cmd, "empId", DbType.Int32, empId);
            m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);
            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(tblDataPrincipal);

            foreach (CheckingProductionJob_Row row in tblRetour)
            {
                // Loads the job's check-ins and details. paramGestionGuid goes to the row's detail
                // setter without change.
                row.CheckingProductionTable = CheckingProduction_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject);
                row.SetCheckingProductionDetailTable(CheckingProductionDetail_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject), paramGestionGuid);

                // Each check-in gets its break rows from GetOnBreakByCheckingProductionId and its
                // info rows, all on the caller's connection.
                foreach (CheckingProduction_Row rCheckingProduction in row.CheckingProductionTable)
                {
                    rCheckingProduction.CheckingProductionBreakTable = (CheckingProductionBreak_Factory.GetOnBreakByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                    rCheckingProduction.CheckingProductionInfosTable = (CheckingProductionInfos_Factory.GetByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                }
            }

            return tblRetour;
        }

        /// <summary>
        /// The filtering happens inside the stored procedure. The method only passes PCS_ID and
        /// wraps the result.
        /// </summary>
        public static CheckingProductionJob_Table GetActiveByPcsId(int pcsId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "sp_CheckingProductionJob_GetActiveByPcsId";

            return new CheckingProductionJob_Table(cnxObject.GetSP(ref m_DbDataAdapter, query,
                                                    PRM.PCS.PCS_ID, pcsId));
        }

        /// <summary>
        /// Same shape as GetActiveByPcsId, calling a different stored procedure.
        /// </summary>
        public static CheckingProductionJob_Table GetPartiallyProducedByPcsId(int pcsId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "sp_CheckingProductionJob_GetPartiallyProducedByPcsId";

            return new CheckingProductionJob_Table(cnxObject.GetSP(ref m_DbDataAdapter, query,
                                                   PRM.PCS.PCS_ID, pcsId));
        }

        /// <summary>
        /// The join has no DISTINCT, so a job with several guid rows matching all three keys comes
        /// back once per match. Each returned job then gets the guid table loaded by its CHJ_ID,
        /// one query per job.
        /// </summary>
        public static CheckingProductionJob_Table GetPartiallyProducedForAssembly(int pcsId, int keyriId, int keydiId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "SELECT CheckingProductionJob.* " +
                           "FROM CheckingProductionJob " +
                           "INNER JOIN CheckingProductionGuid ON CheckingProductionGuid.CHJ_ID = CheckingProductionJob.CHJ_ID " +
                           "WHERE CheckingProductionGuid.PCS_ID = @pcsId " +
                           "AND CheckingProductionGuid.KEYRI_ID = @keyriId " +
                           "AND CheckingProductionGuid.KEYDI_ID = @keydiId";

            SP_DataTable tblDataPrincipal = null;

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddIntParameter(cmd, "keyriId", keyriId);
            cnxObject.AddIntParameter(cmd, "keydiId", keydiId);
            cnxObject.AddIntParameter(cmd, "pcsId", pcsId);

            m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);
            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(tblDataPrincipal);

            foreach (CheckingProductionJob_Row jobRow in tblRetour)
            {
                // The connection argument is not passed here, so this lookup uses the guid
                // factory's own default.
                jobRow.CheckingProductionGuidTable = CheckingProductionGuid_Factory.GetByJobId(jobRow.CHJ_ID.ToInt32(0));
            }

            return tblRetour;
        }

        /// <summary>
        /// Same query and same per-job guid loading as GetPartiallyProducedForAssembly. The
        /// parameters are bound by name, so adding them in another order does not change the query.
        /// </summary>
        public static CheckingProductionJob_Table GetTrackingForAssembly(int pcsId, int keyriId, int keydiId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "SELECT CheckingProductionJob.* " +
                           "FROM CheckingProductionJob " +
                           "INNER JOIN CheckingProductionGuid ON CheckingProductionGuid.CHJ_ID = CheckingProductionJob.CHJ_ID " +
                           "WHERE CheckingProductionGuid.PCS_ID = @pcsId " +
                           "AND CheckingProductionGuid.KEYRI_ID = @keyriId " +
                           "AND CheckingProductionGuid.KEYDI_ID = @keydiId";

            SP_DataTable tblDataPrincipal = null;

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddIntParameter(cmd, "pcsId", pcsId);
            cnxObject.AddIntParameter(cmd, "keyriId", keyriId);
            cnxObject.AddIntParameter(cmd, "keydiId", keydiId);

            m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);
            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(tblDataPrincipal);

            foreach (CheckingProductionJob_Row jobRow in tblRetour)
            {
                jobRow.CheckingProductionGuidTable = CheckingProductionGuid_Factory.GetByJobId(jobRow.CHJ_ID.ToInt32(0));
            }

            return tblRetour;
        }

        /// <summary>
        /// Chooses one of two paths by testing only the first tuple the HashSet yields. If that
        /// tuple's preassiId is 0, or the set is empty, jobs are matched on pcsIds alone and no
        /// CHJ_ACT filter applies. Otherwise jobs are found through guid rows matching a tuple on
        /// all four keys and only CHJ_ACT == 1 is kept.
        /// </summary>
        public static CheckingProductionJob_Table GetActiveByPcsIds(IEnumerable<int> pcsIds, HashSet<(int pcsId, int keyriId, int keydiId, int preassiId)> pcsKeyriKeydiPreAssiIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tblDataPrincipal = null;

            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table();

            // Whichever tuple HashSet enumeration returns first decides the path for a mixed set,
            // where some tuples have preassiId 0 and others do not.
            if (!pcsKeyriKeydiPreAssiIds.Any() || pcsKeyriKeydiPreAssiIds.First().preassiId == 0)
            {
                // Returns every job on the listed pieces, including jobs with CHJ_ACT 0.
                string query =
                             @"WITH IdList (id) AS (SELECT id = CONVERT(INT, value) FROM STRING_SPLIT(@pcsIds, ','))
                               SELECT CheckingProductionJob.*
                               FROM IdList, CheckingProductionJob
                               WHERE CheckingProductionJob.PCS_ID = IdList.id";

                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
                cnxObject.AddIntListParameter(cmd, "pcsIds", pcsIds);
                m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);

                tblRetour = new CheckingProductionJob_Table(tblDataPrincipal);

                return tblRetour;
            }
            else
            {
                tblRetour.Any();

                // Loads the guid rows for the distinct piece ids only. Matching on KEYRI, KEYDI
                // and PREASSI is done in memory below.
                CheckingProductionGuid_Table guidTable = CheckingProductionGuid_Factory.GetByPcsIds(pcsKeyriKeydiPreAssiIds.Select(ids => ids.pcsId).ToHashSet(),cnxObject);

                HashSet<int> jobIds = new HashSet<int>();

                // Compares every tuple with every guid row. For tuples (10,1,2,5) and (10,1,3,5)
                // and guid rows on piece 10 of (1,2,5,job 7), (1,3,5,job 7) and (1,2,0,job 8),
                // jobIds ends as {7}. The HashSet holds a job once even when several tuples match
                // it.
                foreach (var (pcsId, keyriId, keydiId, preassiId) in pcsKeyriKeydiPreAssiIds)
                {
                    foreach (CheckingProductionGuid_Row guidRow in guidTable)
                    {
                        if (guidRow.KEYDI_ID.ToInt32(0) != keydiId) continue;
                        if (guidRow.PCS_ID.ToInt32(0) != pcsId) continue;
                        if (guidRow.KEYRI_ID.ToInt32(0) != keyriId) continue;
                        if (guidRow.PREASSI_ID.ToInt32(0) != preassiId) continue;
                        
                        jobIds.Add(guidRow.CHJ_ID.ToInt32(0));
                    }
                }
                
                // One query for all collected jobs. This replaces the shared adapter.
                CheckingProductionJob_Table checkingProductionJobTable = GetByJobIds(jobIds,cnxObject);
                
                // Keeps only the active status. The partial-stop value 2 is left out here, and
                // GetPartialStopByPcsIds keeps that one instead.
                List<CheckingProductionJob_Row> jobs = checkingProductionJobTable.Where(job => job.CHJ_ACT.ToInt32(0) == 1).ToList();

                // Builds the result on the Default connection's empty schema, whatever cnxObject
                // was. This replaces the shared adapter once more.
                tblRetour = GetEmptyTable();

                foreach (CheckingProductionJob_Row job in jobs)
                {
                    tblRetour.Add(job);
                }
            }

            return tblRetour;
        }
        
        /// <summary>
        /// Follows GetActiveByPcsIds step for step but keeps CHJ_ACT == 2, the partial-stop value.
        /// The four key tests run in another order here, and the result is the same because all
        /// four must match. The fallback path returns jobs in every state.
        /// </summary>
        public static CheckingProductionJob_Table GetPartialStopByPcsIds(IEnumerable<int> pcsIds, HashSet<(int pcsId, int keyriId, int keydiId, int preassiId)> pcsKeyriKeydiPreAssiIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tblDataPrincipal = null;

            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table();

            if (!pcsKeyriKeydiPreAssiIds.Any() || pcsKeyriKeydiPreAssiIds.First().preassiId == 0)
            {
                string query =
                             @"WITH IdList (id) AS (SELECT id = CONVERT(INT, value) FROM STRING_SPLIT(@pcsIds, ','))
                               SELECT CheckingProductionJob.*
                               FROM IdList, CheckingProductionJob
                               WHERE CheckingProductionJob.PCS_ID = IdList.id";

                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
                cnxObject.AddIntListParameter(cmd, "pcsIds", pcsIds);
                m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tblDataPrincipal);

                tblRetour = new CheckingProductionJob_Table(tblDataPrincipal);

                return tblRetour;
            }
            else
            {
                tblRetour.Any();

                CheckingProductionGuid_Table guidTable = CheckingProductionGuid_Factory.GetByPcsIds(pcsKeyriKeydiPreAssiIds.Select(ids => ids.pcsId).ToHashSet(),cnxObject);

                HashSet<int> jobIds = new HashSet<int>();

                // Collects each job that has a guid row equal to one tuple on PREASSI, KEYRI,
                // KEYDI and PCS. Duplicates collapse in the HashSet.
                foreach (var (pcsId, keyriId, keydiId, preassiId) in  pcsKeyriKeydiPreAssiIds)
                {
                    foreach (CheckingProductionGuid_Row guidRow in guidTable)
                    {
                        if (guidRow.PREASSI_ID.ToInt32(0) != preassiId) continue;
                        if (guidRow.KEYRI_ID.ToInt32(0) != keyriId) continue;
                        if (guidRow.KEYDI_ID.ToInt32(0) != keydiId) continue;
                        if (guidRow.PCS_ID.ToInt32(0) != pcsId) continue;

                        jobIds.Add(guidRow.CHJ_ID.ToInt32(0));
                    }
                }
                
                CheckingProductionJob_Table checkingProductionJobTable = GetByJobIds(jobIds,cnxObject);
                
                // Value 2 is what SetJobToPartialStop and TryDeletingWithDependance write to
                // CHJ_ACT.
                List<CheckingProductionJob_Row> jobs = checkingProductionJobTable.Where(job => job.CHJ_ACT.ToInt32(0) == 2).ToList();

                tblRetour = GetEmptyTable();

                foreach (CheckingProductionJob_Row job in jobs)
                {
                    tblRetour.Add(job);
                }
            }

            return tblRetour;
        }

        /// <summary>
        /// Uses a stored procedure with no parameters, then loads each job's check-ins, details,
        /// breaks and infos with the same per-row queries as GetActivesForEmpIdWsId.
        /// </summary>
        public static CheckingProductionJob_Table GetNotTerminated(bool paramGestionGuid, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "sp_CheckingProductionJob_GetNotTerminated";

            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(cnxObject.GetSP(ref m_DbDataAdapter, query));

            foreach (CheckingProductionJob_Row row in tblRetour)
            {
                row.CheckingProductionTable = CheckingProduction_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject);
                row.SetCheckingProductionDetailTable(CheckingProductionDetail_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject), paramGestionGuid);

                foreach (CheckingProduction_Row rCheckingProduction in row.CheckingProductionTable)
                {
                    rCheckingProduction.CheckingProductionBreakTable = (CheckingProductionBreak_Factory.GetOnBreakByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                    rCheckingProduction.CheckingProductionInfosTable = (CheckingProductionInfos_Factory.GetByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                }
            }

            return tblRetour;
        }

        /// <summary>
        /// Same child loading as GetNotTerminated, run after a different stored procedure.
        /// </summary>
        public static CheckingProductionJob_Table GetPartialNotTerminated(bool paramGestionGuid, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "sp_CheckingProductionJob_GetPartialNotTerminated";

            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(cnxObject.GetSP(ref m_DbDataAdapter, query));

            foreach (CheckingProductionJob_Row row in tblRetour)
            {
                row.CheckingProductionTable = CheckingProduction_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject);
                row.SetCheckingProductionDetailTable(CheckingProductionDetail_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject), paramGestionGuid);

                foreach (CheckingProduction_Row rCheckingProduction in row.CheckingProductionTable)
                {
                    rCheckingProduction.CheckingProductionBreakTable = (CheckingProductionBreak_Factory.GetOnBreakByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                    rCheckingProduction.CheckingProductionInfosTable = (CheckingProductionInfos_Factory.GetByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                }
            }

            return tblRetour;
        }

        /// <summary>
        /// Loads check-ins and details like its siblings but sets each check-in's break and info
        /// tables to null. Callers must test those tables for null before reading them.
        /// </summary>
        public static CheckingProductionJob_Table GetPartiallyProducedNotTerminated(bool paramGestionGuid, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "sp_CheckingProductionJob_GetPartiallyProducedNotTerminated";

            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(cnxObject.GetSP(ref m_DbDataAdapter, query));

            foreach (CheckingProductionJob_Row row in tblRetour)
            {
                row.CheckingProductionTable = CheckingProduction_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject);
                row.SetCheckingProductionDetailTable(CheckingProductionDetail_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject), paramGestionGuid);

                foreach (CheckingProduction_Row rCheckingProduction in row.CheckingProductionTable)
                {
                    rCheckingProduction.CheckingProductionBreakTable = null;
                    rCheckingProduction.CheckingProductionInfosTable = null;
                }
            }

            return tblRetour;
        }

        /// <summary>
        /// Passes the job id to a stored procedure that may return several jobs. Each returned job
        /// gets the full child tree, as in GetNotTerminated.
        /// </summary>
        public static CheckingProductionJob_Table GetTreeNotTerminatedByJobId(int jobId, bool paramGestionGuid, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "sp_CheckingProductionJob_GetTreeNotTerminatedByJobId";

            CheckingProductionJob_Table tblRetour = new CheckingProductionJob_Table(cnxObject.GetSP(ref m_DbDataAdapter, query, PRM.CHJ.CHJ_ID, jobId));

            foreach (CheckingProductionJob_Row row in tblRetour)
            {
                row.CheckingProductionTable = CheckingProduction_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject);
                row.SetCheckingProductionDetailTable(CheckingProductionDetail_Factory.GetByJobId(row.CHJ_ID.ToInt32(0), cnxObject), paramGestionGuid);

                foreach (CheckingProduction_Row rCheckingProduction in row.CheckingProductionTable)
                {
                    rCheckingProduction.CheckingProductionBreakTable = (CheckingProductionBreak_Factory.GetOnBreakByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                    rCheckingProduction.CheckingProductionInfosTable = (CheckingProductionInfos_Factory.GetByCheckingProductionId(rCheckingProduction.CHP_ID.ToInt32(0), cnxObject));
                }
            }

            return tblRetour;
        }

        /// <summary>
        /// Always uses ConnexionManager.Default. SP_BaseInvoker.IsSp picks the stored procedure or
        /// the inline query, and both take the MEF_ID parameter under the same PRM name.
        /// </summary>
        public static CheckingProductionJob_Table GetByMefId(int mefId)
        {
            string query = "";
            System.Data.Common.DbCommand cmd;

            if (SP_BaseInvoker.IsSp)
            {
                cmd = ConnexionManager.Default.GetCommand("sp_CheckingProductionJob_GetByMefId");
                cmd.CommandType = CommandType.StoredProcedure;
                ConnexionManager.Default.AddIntParameter(cmd, PRM.CHJ.MEF_ID, mefId);
            }
            else
            {
                // The inline query adds PCS_NUM, WS_CODE and EMP_USERNAME columns to the job
                // columns. The INNER JOIN to CheckingProduction drops jobs with no check-in. The
                // LEFT JOINs keep rows with no workstation or no user. DISTINCT folds the rows
                // that several check-ins produce for one job.
                query += "SELECT DISTINCT CheckingProductionJob.*, " + (char)13 + (char)10;
                query += "PCS.PCS_NUM AS PCS_NUM, " + (char)13 + (char)10;
                query += "WS.WS_CODE AS WS_CODE, " + (char)13 + (char)10;
                query += "USR.USR_USERNAME AS EMP_USERNAME " + (char)13 + (char)10;
                query += "FROM CheckingProductionJob " + (char)13 + (char)10;
                query += "INNER JOIN PCS ON PCS.PCS_ID = CheckingProductionJob.PCS_ID " + (char)13 + (char)10;
                query += "INNER JOIN CheckingProduction ON CheckingProduction.CHJ_ID = CheckingProductionJob.CHJ_ID " + (char)13 + (char)10;
                query += "LEFT JOIN WS ON WS.WS_ID = CheckingProduction.WS_ID " + (char)13 + (char)10;
                query += "LEFT JOIN USR ON USR.USR_ID = CheckingProductionJob.EMP_ID " + (char)13 + (char)10;
                // The placeholder is built from the same PRM constant used as the parameter name
                // below, so the two always match.
                query += "WHERE CheckingProductionJob.MEF_ID = @" + PRM.CHJ.MEF_ID + (char)13 + (char)10;
                query += "ORDER BY PCS.PCS_NUM DESC ";

                cmd = ConnexionManager.Default.GetCommand(query);
                ConnexionManager.Default.AddIntParameter(cmd, PRM.CHJ.MEF_ID, mefId);
            }

            // Both paths end here. This replaces the shared adapter.
            m_DbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out SP_DataTable tblDataPrincipal);

            return new CheckingProductionJob_Table(tblDataPrincipal);
        }
        #endregion

        #region SettersSpecial

        /// <summary>
        /// Removes every row of the CheckingProductionJob table on the given connection, or on
        /// Default when none is given.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll(CheckingProductionJob_Table.TABLE_NAME);
        }

        /// <summary>
        /// Returns the row count of the whole table. No status filter applies.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount(CheckingProductionJob_Table.TABLE_NAME);
        }

        /// <summary>
        /// Writes the table through the shared adapter. Any read in this class made after the table
        /// was loaded has replaced that adapter, so call this right after the read.
        /// </summary>
        public static void Save(CheckingProductionJob_Table tblCheckingProductionJob, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.SaveTable(m_DbDataAdapter, tblCheckingProductionJob);
        }

        /// <summary>
        /// cree un enregistrement dans CheckingProductionJob contenant les piececadencier scannées
        /// et defini la piece comme EnCours
        /// </summary>
        public static void CreateCheckingProductionJob(int empId, int wsId, List<View_Feedback_Man_Row> bradavanViewFeedbackManRow, bool unitaryQuantity, string comment = "", int chjId = 0, bool paramManageGuid = false, ConnectionFlavorBase cnxObject = null)
        {
            // A chjId of 0 creates a new job with its detail and guid rows and then registers the
            // user. Any other value only gathers traceability, updates the view rows and registers
            // the user on that existing job.
            if (chjId == 0)
            {
                if (cnxObject == null)
                {
                    cnxObject = ConnexionManager.PlmMain;
                }

                // The SP_Database collects the three tables and their links so that one Save
                // writes them together. It is disposed in the finally block below whether or not
                // the save works.
                SP_Database db = new SP_Database();
                try
                {
                    CheckingProductionJob_Table tblJob = GetEmptyTable(cnxObject);
                    CheckingProductionJob_Row rCheckingProductionJob = new CheckingProductionJob_Row(tblJob.GetTable());
                    // A new job starts active (CHJ_ACT 1) for the given employee, with the
                    // creating user taken from CurrentUser.
                    rCheckingProductionJob.CHJ_ACT = 1;
                    rCheckingProductionJob.EMP_ID = empId;
                    rCheckingProductionJob.USR_IDC = CurrentUser.ID;
                    tblJob.NewRow(rCheckingProductionJob);

                    CheckingProductionGuid_Table tblCheckingProductionGuid = CheckingProductionGuid_Factory.GetEmptyTable(cnxObject);
                    CheckingProductionDetail_Table tblCheckingProductionDetail = CheckingProductionDetail_Factory.GetEmptyTable(cnxObject);

                    // Tables are added parent first: the job, then the details that point to it on
                    // CHJ_ID, then the guids that point to the details on CHJ_ID and PCS_ID.
                    db.Add(tblJob);
                    db.Add(tblCheckingProductionDetail);
                    db.AddDependency(tblCheckingProductionDetail, new[] { nameof(CheckingProductionDetail_Row.CHJ_ID) },
                        tblJob, new[] { nameof(CheckingProductionJob_Row.CHJ_ID) },
                        "CheckingProductionDetail_CheckingProductionJob");
                    db.Add(tblCheckingProductionGuid);
                    db.AddDependency(tblCheckingProductionGuid, new[] { nameof(CheckingProductionGuid_Row.CHJ_ID), nameof(CheckingProductionGuid_Row.PCS_ID) },
                        tblCheckingProductionDetail, new[] { nameof(CheckingProductionDetail_Row.CHJ_ID), nameof(CheckingProductionDetail_Row.PCS_ID) },
                        "CheckingProductionGuid_CheckingProductionDetail");

                    CheckingProductionGuid_Row drCheckingProductionGuid;

                    List<AssemblyTrackingInfo> bradavanTraceability = new List<AssemblyTrackingInfo>();

                    foreach (View_Feedback_Man_Row row in bradavanViewFeedbackManRow)
                    {
                        // Guid handling runs only when the caller asks for it and the part has
                        // both a KEYDI and a KEYRI id above 0. Any other row takes the plain
                        // detail path.
                        bool manageGuid = paramManageGuid
                            && row.PART_KEYDI_ID.ToInt32(0) > 0 
                            && row.PART_KEYRI_ID.ToInt32(0) > 0;

                        CheckingProductionDetail_Row drCheckingProductionDetail = null;

                        if (manageGuid)
                        {
                            // Searches the detail rows added so far for one with CHJ_ID equal to
                            // chjId and this piece. When one is found, the quantities add into it.
                            // Otherwise a new detail row is made.
                            CheckingProductionDetail_Row[] drCheckingProductionDetails =
                                tblCheckingProductionDetail.Select($"CHJ_ID = {chjId} And PCS_ID = {row.PCS_ID.ToInt32(0)}");

                            if (drCheckingProductionDetails.Length > 0)
                                drCheckingProductionDetail = drCheckingProductionDetails[0];

                            if (drCheckingProductionDetail == null)
                            {
                                drCheckingProductionDetail = tblCheckingProductionDetail.AddNew();
                                drCheckingProductionDetail.CHJ_ID = rCheckingProductionJob.CHJ_ID.ToInt32(0);
                                drCheckingProductionDetail.PCS_ID = row.PCS_ID.ToInt32(0);
                            }

                            // Quantity accumulates: two scanned rows of one piece with 3 and 2
                            // give CHD_QTY 5 when the lookup finds the first row. The CST,
                            // supplier and description text are replaced, so the last row's values
                            // remain.
                            drCheckingProductionDetail.CHD_QTY = drCheckingProductionDetail.CHD_QTY.ToInt32(0) + row.INPUT_QTY.ToInt32(0);
                            drCheckingProductionDetail.CHD_TRA = row.INPUT_CST.ToString();
                            drCheckingProductionDetail.CHD_SUPPLIER = row.INPUT_SUPPLIER.ToString();
                            drCheckingProductionDetail.CHD_DES = row.INPUT_DES.ToString();
                            // The view row's checked quantity also grows by the input quantity, so
                            // the screen shows the new total.
                            row.CHECKING_QTY = row.CHECKING_QTY.ToInt32(0) + row.INPUT_QTY.ToInt32(0);

                            // Valid guids on the row are written by SetAssemblyGuids. Otherwise a
                            // single guid row records the part's assembly, pre-assembly, KEYRI and
                            // KEYDI ids.
                            if (row.GuidList != null && row.GuidList.Any() && row.GuidInfoValid) //Gestion des guids
                            {
                                CheckingProductionGuid_Factory.SetAssemblyGuids(rCheckingProductionJob.CHJ_ID.ToInt32(0), row,
                                    tblCheckingProductionGuid, null);
                            }
                            else
                            {
                                drCheckingProductionGuid = new CheckingProductionGuid_Row(tblCheckingProductionGuid.GetTable());
                                drCheckingProductionGuid.CHJ_ID = rCheckingProductionJob.CHJ_ID.ToInt32(0);

                                drCheckingProductionGuid.PCS_ID = row.PCS_ID.ToInt32(0);
                                drCheckingProductionGuid.ASS_ID = row.PART_ASS_ID.ToInt32(0);
                                drCheckingProductionGuid.PREASSI_ID = row.PART_PREASSI_ID.ToInt32(0);
                                drCheckingProductionGuid.KEYRI_ID = row.PART_KEYRI_ID.ToInt32(0);
                                drCheckingProductionGuid.KEYDI_ID = row.PART_KEYDI_ID.ToInt32(0);
                                tblCheckingProductionGuid.NewRow(drCheckingProductionGuid);
                            }
                        }
                        else
                        {
                            // Without guid handling, each view row always gets its own detail row
                            // and nothing is merged. CHECKING_QTY grows by that row's quantity.
                            drCheckingProductionDetail = tblCheckingProductionDetail.AddNew();
                            drCheckingProductionDetail.CHJ_ID = rCheckingProductionJob.CHJ_ID.ToInt32(0);
                            drCheckingProductionDetail.PCS_ID = row.PCS_ID.ToInt32(0);

                            drCheckingProductionDetail.CHD_QTY = row.INPUT_QTY.ToInt32(0);
                            drCheckingProductionDetail.CHD_TRA = row.INPUT_CST.ToString();
                            drCheckingProductionDetail.CHD_SUPPLIER = row.INPUT_SUPPLIER.ToString();
                            drCheckingProductionDetail.CHD_DES = row.INPUT_DES.ToString();

                            row.CHECKING_QTY = row.CHECKING_QTY.ToInt32(0) +
                                               drCheckingProductionDetail.CHD_QTY.ToInt32(0);
                        }

                        // Traceability from every row is gathered into one list for
                        // AddUserToCheckingProductionJob. Each row's list is then reset, so the
                        // entries are not sent a second time.
                        if (row.ListTraceability != null)
                        {
                            foreach (var traceability in row.ListTraceability)
                            {
                                bradavanTraceability.Add(traceability);
                            }
                        }

                        row.ListTraceability = new List<AssemblyTrackingInfo>();
                    }

                    // The key is read from the job row only after the save, and that value goes to
                    // AddUserToCheckingProductionJob with the gathered traceability, comment and
                    // workstation.
                    db.Save();
                    db.Clear();

                    chjId = rCheckingProductionJob.CHJ_ID.ToInt32(0);

                    CheckingProduction_Factory.AddUserToCheckingProductionJob(chjId, empId, false,
                        bradavanTraceability, comment, wsId, cnxObject);
                }
                finally
                {
                    if (db != null) ((IDisposable)db).Dispose();
                }
            }
            else
            {
                // Nothing is saved in this path. cnxObject is passed on as given, which may be
                // null, since the PlmMain fallback exists only in the branch above.
                List<AssemblyTrackingInfo> bradavanTraceability = new List<AssemblyTrackingInfo>();
                foreach (View_Feedback_Man_Row row in bradavanViewFeedbackManRow)
                {
                    if (row.ListTraceability != null)
                    {
                        foreach (var traceability in row.ListTraceability)
                        {
                            bradavanTraceability.Add(traceability);
                        }
                        row.ListTraceability = new List<AssemblyTrackingInfo>();

                        // Only rows that carry a traceability list get the job id and get their
                        // input fields copied from the job's CHJ_TRA, CHJ_SUPPLIER and CHJ_DES
                        // values.
                        row.CHJ_ID = chjId;
                        row.INPUT_CST = row.CHJ_TRA;
                        row.INPUT_SUPPLIER = row.CHJ_SUPPLIER;
                        row.INPUT_DES = row.CHJ_DES;
                    }

                    row.ListTraceability = new List<AssemblyTrackingInfo>();
                }

                CheckingProduction_Factory.AddUserToCheckingProductionJob(chjId, empId, false,
                    bradavanTraceability, comment, wsId, cnxObject);
            }
        }

        /// <summary>
        /// Saves a new job row with CHJ_ACT 0 on the Default connection's schema and returns the
        /// CHJ_ID read after the save. No check-in or detail row is created.
        /// </summary>
        public static int CreateEmptyCheckingProductionJob(int empId)
        {
            CheckingProductionJob_Row rRetour;
            CheckingProductionJob_Table tblCheckingProductionJob = GetEmptyTable();
            rRetour = tblCheckingProductionJob.AddNew();

            rRetour.CHJ_ACT = 0;
            rRetour.EMP_ID = empId;
            rRetour.USR_IDC = CurrentUser.ID;

            using (SP_Database db = new SP_Database())
            {
                db.Add(tblCheckingProductionJob);
                db.Save();
            }
            return rRetour.CHJ_ID.ToInt32(0);
        }

        /// <param name="idCheckingProductionJob">Id du checking production job à tenter de supprimer</param>
        public static int TryDeletingWithDependance(int idCheckingProductionJob, int currentEmpId, ConnectionFlavorBase cnxObject = null, bool managePartialStop = true)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // All decisions below come from this one load of the job's check-ins. The method
            // returns the employee id taken over only when managePartialStop is false and a
            // handover happened, and 0 in every other case.
            CheckingProduction_Table tblCheckingProduction = CheckingProduction_Factory.GetByJobId(idCheckingProductionJob, cnxObject);
            // Gives 0 if the current worker has no CheckingProduction row on this job.
            int checkingProdId = tblCheckingProduction.FirstOrDefault(c => c.EMP_ID.ToInt32(0) == currentEmpId)?.CHP_ID.ToInt32(0) ?? 0;

            // When the current worker owns the job's only check-in, that row is deleted and the
            // job itself is left unchanged.
            if (tblCheckingProduction.Count == 1 && tblCheckingProduction[0].EMP_ID.ToInt32(0) == currentEmpId)
            {
                string query = "DELETE FROM CheckingProduction WHERE CHJ_ID = @idCheckingProductionJob AND CHP_ID = @checkingProdId";
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
                cnxObject.AddIntParameter(cmd, "idCheckingProductionJob", idCheckingProductionJob);
                cnxObject.AddIntParameter(cmd, "checkingProdId", checkingProdId);
                cmd.ExecuteNonQuery();
            }
            else
            {
                // A worker with no check-in on the job causes no change, and the method returns 0.
                if (tblCheckingProduction.Any(c => (c.EMP_ID.ToInt32(0) == currentEmpId)))
                {
                    // The handover branch runs only when no other worker still has an open
                    // check-in (null CHP_DAT_FIN).
                    if (!tblCheckingProduction.Any(c => c.EMP_ID.ToInt32(0) != currentEmpId && c.CHP_DAT_FIN.IsNullOrDbNull()))
                    {
                        var empIdKey = tblCheckingProduction.Where(c => c.EMP_ID.ToInt32(0) != currentEmpId);

                        // Where never returns null, so this branch means every check-in belongs to
                        // the current worker, and there are at least two of them.
                        if (empIdKey == null || !empIdKey.Any())
                        {
                            int empId = 0;
                            // Picks the last open check-in in table order. If none is open,
                            // checkingProdId keeps the first row found above and empId stays 0.
                            foreach (CheckingProduction_Row item in tblCheckingProduction)
                            {
                                if (item.CHP_DAT_FIN.IsNullOrDbNull())
                                {
                                    checkingProdId = item.CHP_ID.ToInt32(0);
                                    empId = item.EMP_ID.ToInt32(0);
                                }
                            }

                            string query = "UPDATE CheckingProduction SET CHP_DAT_FIN = getdate() WHERE CHJ_ID=@idCheckingProductionJob AND CHP_ID = @checkingProdId";
                            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
                            cnxObject.AddIntParameter(cmd, "idCheckingProductionJob", idCheckingProductionJob);
                            cnxObject.AddIntParameter(cmd, "checkingProdId", checkingProdId);
                            cmd.ExecuteNonQuery();

                            // When managePartialStop is false, the null string adds nothing to the
                            // batch, so no extra close runs.
                            string partialStopQuery = "UPDATE CheckingProduction SET CHP_DAT_FIN=getdate() WHERE EMP_ID = @empId AND CHJ_ID=@idCheckingProductionJob";
                            if (!managePartialStop) partialStopQuery = null;
                            // Runs as one batch in this order: mark the job partially stopped
                            // (CHJ_ACT 2), optionally close all of empId's check-ins, then reopen
                            // the chosen check-in for the current worker with a new start time.
                            // Because the reopen comes last, it undoes any close of that same row.
                            query = "UPDATE CheckingProductionJob SET CHJ_ACT=2 WHERE CHJ_ID = @idCheckingProductionJob " + partialStopQuery +
                                    "  UPDATE CheckingProduction SET EMP_ID = @currentEmpId, CHP_DAT_FIN = NULL, CHP_DAT = getdate()  WHERE CHJ_ID = @idCheckingProductionJob AND CHP_ID = @checkingProdId";
                            cmd = cnxObject.GetCommand(query);
                            cnxObject.AddIntParameter(cmd, "idCheckingProductionJob", idCheckingProductionJob);
                            cnxObject.AddIntParameter(cmd, "empId", empId);
                            cnxObject.AddDateTimeParameter(cmd, "currentDate", DateTime.Now);
                            cnxObject.AddIntParameter(cmd, "currentEmpId", currentEmpId);
                            cnxObject.AddIntParameter(cmd, "checkingProdId", checkingProdId);
                            cmd.ExecuteNonQuery();

                            if (!managePartialStop) return empId;
                        }
                        else
                        {
                            // Other workers' check-ins exist and are all closed. This needs the
                            // current worker to have an open check-in, and First throws
                            // InvalidOperationException when there is none.
                            checkingProdId = tblCheckingProduction.First(c => c.EMP_ID.ToInt32(0) == currentEmpId && c.CHP_DAT_FIN.IsNullOrDbNull()).CHP_ID.ToInt32(0);
                            string query = "UPDATE CheckingProduction SET CHP_DAT_FIN = getdate() WHERE CHJ_ID=@idCheckingProductionJob AND CHP_ID = @checkingProdId";
                            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
                            cnxObject.AddIntParameter(cmd, "idCheckingProductionJob", idCheckingProductionJob);
                            cnxObject.AddIntParameter(cmd, "checkingProdId", checkingProdId);
                            cmd.ExecuteNonQuery();

                            // Takes the other worker whose check-in ended most recently. With end
                            // times of 10:00 and 11:30, the worker who ended at 11:30 is chosen.
                            int empId = empIdKey.OrderByDescending(d => d.CHP_DAT_FIN.ToDateTime()).First().EMP_ID.ToInt32(0);
                            string partialStopQuery = "UPDATE CheckingProduction SET CHP_DAT_FIN=getdate() WHERE EMP_ID = @empId AND CHJ_ID=@idCheckingProductionJob";
                            if (!managePartialStop) partialStopQuery = null;
                            query = "UPDATE CheckingProductionJob SET CHJ_ACT=2 WHERE CHJ_ID = @idCheckingProductionJob " + partialStopQuery +
                                    "  UPDATE CheckingProduction SET EMP_ID = @currentEmpId, CHP_DAT_FIN = NULL, CHP_DAT = getdate()  WHERE CHJ_ID = @idCheckingProductionJob AND CHP_ID = @checkingProdId";
                            cmd = cnxObject.GetCommand(query);
                            cnxObject.AddIntParameter(cmd, "idCheckingProductionJob", idCheckingProductionJob);
                            cnxObject.AddIntParameter(cmd, "empId", empId);
                            cnxObject.AddDateTimeParameter(cmd, "currentDate", DateTime.Now);
                            cnxObject.AddIntParameter(cmd, "currentEmpId", currentEmpId);
                            cnxObject.AddIntParameter(cmd, "checkingProdId", checkingProdId);
                            cmd.ExecuteNonQuery();

                            if (!managePartialStop) return empId;
                        }
                    }
                    else
                    {
                        // Another worker is still open on the job, so only the current worker's
                        // open check-in gets a new start time. This also needs an open row, or
                        // First throws.
                        checkingProdId = tblCheckingProduction.First(c => c.EMP_ID.ToInt32(0) == currentEmpId && c.CHP_DAT_FIN.IsNullOrDbNull()).CHP_ID.ToInt32(0);
                        string query = "UPDATE CheckingProduction SET CHP_DAT = getdate() WHERE CHJ_ID=@idCheckingProductionJob AND CHP_ID = @checkingProdId";
                        System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
                        cnxObject.AddIntParameter(cmd, "idCheckingProductionJob", idCheckingProductionJob);
                        cnxObject.AddIntParameter(cmd, "checkingProdId", checkingProdId);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Closes every check-in of the job, already closed ones included, and stamps them with the
        /// application's clock, not the database's getdate().
        /// </summary>
        public static void ResetJobUser(int chjId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "UPDATE CheckingProduction SET CHP_DAT_FIN = @date WHERE CHJ_ID = @chjId";
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);

            cnxObject.AddDateTimeParameter(cmd, "date", DateTime.Now);
            cnxObject.AddIntParameter(cmd, "chjId", chjId);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Only changes EMP_ID on the row and saves the whole table. The row must belong to
        /// checkingProductionJobTable for the change to reach the database.
        /// </summary>
        public static void TerminateJob(CheckingProductionJob_Table checkingProductionJobTable, CheckingProductionJob_Row checkingProductionJobRow, int empId)
        {
            checkingProductionJobRow.EMP_ID = empId;
            using (SP_Database db = new SP_Database())
            {
                db.Add(checkingProductionJobTable);
                db.Save();
            }
        }

        /// <summary>
        /// Sets CHJ_ACT to 0 on the row and saves the table. Unlike the overload taking an id, it
        /// leaves CHJ_DAT_FIN unchanged.
        /// </summary>
        public static void DesactivateJob(CheckingProductionJob_Table checkingProductionJobTable, CheckingProductionJob_Row checkingProductionJobRow)
        {
            checkingProductionJobRow.CHJ_ACT = 0;
            using (SP_Database db = new SP_Database())
            {
                db.Add(checkingProductionJobTable);
                db.Save();
            }
        }

        public static void DesactivateJob(int jobId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "UPDATE CheckingProductionJob SET CHJ_ACT=0, CHJ_DAT_FIN = Getdate() WHERE CHJ_ID=@chjId";
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddDateTimeParameter(cmd, "dateTime", DateTime.Now);
            cnxObject.AddIntParameter(cmd, "chjId", jobId);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Records the partial stop with the application's clock as the end time, then sets the job
        /// to 2, the value GetPartialStopByPcsIds filters on. CHP_DAT is not set by the insert.
        /// </summary>
        public static void SetJobToPartialStop(int empId, int jobId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Both statements run as one batch. The new CheckingProduction row gets EMP_ID, the
            // job id and an end time.
            string query = "INSERT INTO CheckingProduction (EMP_ID, CHJ_ID, CHP_DAT_FIN) VALUES (@empId, @chJid, @dateTime); UPDATE CheckingProductionJob SET CHJ_ACT=2 WHERE CHJ_ID=@chJid";
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(cmd, "empId", empId);
            cnxObject.AddDateTimeParameter(cmd, "dateTime", DateTime.Now);
            cnxObject.AddIntParameter(cmd, "chJid", jobId);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Fonction permettant d'activer une job.
        /// </summary>
        public static void SetJobToActivate(int jobId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Puts the job back to 1, the value GetActiveByPcsIds keeps, and records the resume
            // time from the application's clock.
            string query = "UPDATE CheckingProductionJob SET CHJ_ACT = 1, CHJ_DAT_REPRISE = @date WHERE CHJ_ID=@chjId";
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(cmd, "chjId", jobId);
            cnxObject.AddDateTimeParameter(cmd, "date", DateTime.Now);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the total check-in time of the job in minutes. Each row's seconds are divided by
        /// 60.0, so rows of 90 s and 30 s give 1.5 + 0.5 = 2.0.
        /// </summary>
        public static double GetPartiallyProducedTime(int jobId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string query = "SELECT SUM(CAST(datediff(second, CheckingProduction.CHP_DAT, CheckingProduction.CHP_DAT_FIN) AS FLOAT)/60.0)" +
                           "FROM   CheckingProduction " +
                           "WHERE  CheckingProduction.CHJ_ID = @chjId";

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(query);
            cnxObject.AddIntParameter(cmd, "chjId", jobId);

            return cmd.ExecuteScalar().ToDouble(0);
        }

        #endregion
    }
}
