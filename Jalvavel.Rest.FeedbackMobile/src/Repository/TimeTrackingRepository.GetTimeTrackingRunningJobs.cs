/*
 * Builds the list of running jobs shown for an employee's time tracking, from the active jobs of
 * the requested PCS ids, a feedback view table and the employee table. GetTimeTrackingRunningJobs
 * makes two passes, one for jobs on guid workstations and one for jobs on the other workstations.
 * In each pass it copies the relevant feedback rows into a fresh keyed table, then builds each
 * matching job's detail labels and values, its operators and, on request, its workstation and
 * tracking status. Database tables used for the status are loaded lazily, at most once per pass.
 * GetJobProcessings collects the distinct PCS ids recorded in a job's production detail rows.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {

        /// <summary>
        /// Returns one TimeTrackingRunningJob per active job whose PCS id is in pcsIds and whose
        /// workstation was filled in, with no job id repeated. getJobDetail switches on the
        /// workstation and status lookup, and paramGestionGuid is only passed through to
        /// GetTrackingJobStatusWithPartialStop.
        /// </summary>
        private List<TimeTrackingRunningJob> GetTimeTrackingRunningJobs(int empId, HashSet<int> pcsIds, Employee_Table empTable, CheckingProductionJob_Table activeJobsByPcs, View_Feedback_Man_Table feedbackTable, 
            bool getJobDetail = false, bool paramGestionGuid = false)
        {

            List<TimeTrackingRunningJob> timeTrackingRunningJobs = new List<TimeTrackingRunningJob>();

            //On récupère les id des postes guid
            HashSet<int> guidWorkstationsId = new HashSet<int>();
            // Builds the set of guid workstation ids used by both passes. A null or empty result
            // leaves it empty, and the guid pass is then skipped.
            var guidWorkstations = Ws_Factory.GetGuidWorkstations();

            if (guidWorkstations != null)
            {
                if (guidWorkstations.Any())
                {
                    foreach (Ws_Row ws_Row in guidWorkstations)
                        guidWorkstationsId.Add(ws_Row.WS_ID.ToInt32());
                }
            }

            // Pass 0 handles jobs on guid workstations and pass 1 handles all other jobs. The guid
            // pass runs first, so a job picked up there is skipped in pass 1 by the duplicate
            // check.
            for (int isGuidRow = 0; isGuidRow <= 1; isGuidRow++)
            {
                // Each pass gets a new empty feedback table, so rows and the primary key from the
                // guid pass do not carry over into pass 1.
                View_Feedback_Man_Table viewFeedbackManForFeedbackManualEmpty = View_Feedback_Man_Factory.GetForFeedbackManualEmpty(false, true, true, false);

                if (!guidWorkstationsId.Any() && isGuidRow == 0)
                    continue;

                if (isGuidRow == 0)
                {
                    // The guid pass keeps only the feedback rows checked by this employee and keys
                    // them on four fields, so one job can match several part rows.
                    foreach (View_Feedback_Man_Row feedbackRow in feedbackTable.Where(row => row.EmpId_Checking == empId))
                        viewFeedbackManForFeedbackManualEmpty.AddRow(feedbackRow, false);

                    if (viewFeedbackManForFeedbackManualEmpty != null)
                    {
                        if (viewFeedbackManForFeedbackManualEmpty.Any())
                            viewFeedbackManForFeedbackManualEmpty.SetPrimaryKey(new string[] { viewFeedbackManForFeedbackManualEmpty.CHJ_ID_FIELD_NAME, viewFeedbackManForFeedbackManualEmpty.PCS_ID_FIELD_NAME, viewFeedbackManForFeedbackManualEmpty.PART_KEYDI_ID_FIELD_NAME, viewFeedbackManForFeedbackManualEmpty.PART_KEYRI_ID_FIELD_NAME });
                    }
                }
                else
                {
                    // The non-guid pass keeps feedback rows from any employee, as long as their
                    // workstation is not a guid one, and keys them on the job id field alone.
                    foreach (View_Feedback_Man_Row feedbackRow in feedbackTable.Where(row => !guidWorkstationsId.Contains(row.WS_ID.ToInt32())))
                        viewFeedbackManForFeedbackManualEmpty.AddRow(feedbackRow, false);

                    if (viewFeedbackManForFeedbackManualEmpty != null)
                    {
                        if (viewFeedbackManForFeedbackManualEmpty.Any())
                            viewFeedbackManForFeedbackManualEmpty.SetPrimaryKey(new string[] { viewFeedbackManForFeedbackManualEmpty.CHJ_ID_FIELD_NAME });
                    }

                }

                // An empty feedback table ends the pass at once, because no lookup could succeed
                // and no job could be kept.
                if (viewFeedbackManForFeedbackManualEmpty != null)
                {
                    if (viewFeedbackManForFeedbackManualEmpty.Any())
                    {
                        // These three tables are filled on first use further down and then shared
                        // by every PCS id and job in the current pass.
                        CheckingProductionBreak_Table checkProdBreakActives = null;
                        //pas besoin de trier que notre emp, il ne peut en avoir qu'un
                        CheckingProduction_Table checkProdActives = null;

                        Ws_Table allWs = null;
                        foreach (int pcsId in pcsIds) {
                            {
                                foreach (var activeJob in activeJobsByPcs.Where(row => row.PCS_ID.ToInt32().Equals(pcsId)))
                                {
                                    // Keeps a job only when its workstation kind matches the pass.
                                    // In pass 0 a job on a non-guid workstation is skipped, and in
                                    // pass 1 a job on a guid workstation is skipped.
                                    if (!((isGuidRow == 0 && guidWorkstationsId.Contains(activeJob.WS_ID.ToInt32())) || (isGuidRow == 1 && !guidWorkstationsId.Contains(activeJob.WS_ID.ToInt32()))))
                                        continue;

                                    // The duplicate check below only sees jobs already added to
                                    // the result. A job dropped at the end for lack of a
                                    // workstation is rebuilt if another PCS id finds it again.
                                    int jobId = activeJob.CHJ_ID.ToInt32();

                                    // Si le job est déjà dans la liste (récupéré par le feedbackManual), on ne refait pas son traitement
                                    if (timeTrackingRunningJobs.Select(job => job.JobId).Contains(jobId))
                                        continue;

                                    TimeTrackingRunningJob runningJob = new TimeTrackingRunningJob();

                                    runningJob.JobId = jobId;

                                    View_Feedback_Man_Row viewFbkRow = null;
                                    // Each tuple holds PCS, KEYRI, KEYDI and PREASSI ids. The set
                                    // merges identical tuples, so two guid rows with the same four
                                    // ids produce a single detail.
                                    HashSet<(int, int, int, int)> pcsAndAssemblyAssociated = new HashSet<(int, int, int, int)>();

                                    if (isGuidRow == 0)
                                    {
                                        //dans le cas où il y a une sous-assemblage sur un poste d'assemblage
                                        // alors il faut traiter les 2 lignes
                                        // sauf si c'est la source elle meme

                                        //on récupère le poste pour verifier son type
                                        Ws_Row ws = Ws_Factory.GetById(activeJob.WS_ID.ToInt32()).First();

                                        // On assembly and sub-assembly workstations only the first
                                        // guid row is used. On any other guid workstation every
                                        // guid row becomes a tuple.
                                        if (ws.IsAssemblyWorkstation() || ws.IsSubAssemblyWorkstation()) // si c'est un poste d'assemblage ou de ss assemblage, on ne prend que la première ligne guid
                                        {

                                            CheckingProductionGuid_Row firstGuidRow = activeJob.CheckingProductionGuidTable.GetFirst();
                                            pcsAndAssemblyAssociated.Add((firstGuidRow.PCS_ID.ToInt32(), firstGuidRow.KEYRI_ID.ToInt32(), firstGuidRow.KEYDI_ID.ToInt32(), firstGuidRow.PREASSI_ID.ToInt32()));
                                        }
                                        else
                                        {
                                            foreach (CheckingProductionGuid_Row checkingProductionGuidRow in activeJob.CheckingProductionGuidTable)
                                            {
                                                pcsAndAssemblyAssociated.Add((checkingProductionGuidRow.PCS_ID.ToInt32(), checkingProductionGuidRow.KEYRI_ID.ToInt32(), checkingProductionGuidRow.KEYDI_ID.ToInt32(), checkingProductionGuidRow.PREASSI_ID.ToInt32()));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-guid jobs only have a PCS id, so the other three
                                        // slots are filled with -1, and only the PCS id is used in
                                        // the lookup below.
                                        foreach (CheckingProductionDetail_Row checkingProductionDetailRow in activeJob.GetCheckingProductionDetailTable()) // -1 pour les clés non utilisées
                                            pcsAndAssemblyAssociated.Add((checkingProductionDetailRow.PCS_ID.ToInt32(), -1, -1, -1));
                                    }

                                    // viewFbkRow is overwritten on every tuple, so after the loop
                                    // it holds the lookup result for the last tuple only. That
                                    // value alone decides the workstation step below. An empty
                                    // tuple set leaves it null.
                                    foreach ((int pcsId, int rinId, int dinId, int assiId) sourceAndAssociatedPcsId in pcsAndAssemblyAssociated)
                                    {

                                        // Labels and values are parallel lists: entry i of
                                        // JobDetailLabels names entry i of JobDetailValues.
                                        TimeTrackingJobDetail timeTrackingJobDetail = new TimeTrackingJobDetail();

                                        //former les détails du job a proposer
                                        if (isGuidRow == 0)
                                            viewFbkRow = viewFeedbackManForFeedbackManualEmpty.FindPrimaryKey(sourceAndAssociatedPcsId.pcsId, sourceAndAssociatedPcsId.rinId, sourceAndAssociatedPcsId.dinId, sourceAndAssociatedPcsId.assiId);
                                        else
                                            viewFbkRow = viewFeedbackManForFeedbackManualEmpty.FindPrimaryKey(sourceAndAssociatedPcsId.pcsId);

                                        if (viewFbkRow != null)
                                        {
                                            // PDE_TYP selects the fields shown: 2 gives the piece
                                            // name; 1 gives bar id, nesting bond and profile; 3
                                            // gives bundle bond and bundle order. Any other type
                                            // still adds a detail, but with empty lists.
                                            if (2.Equals(viewFbkRow.PDE_TYP.ToInt32()))
                                            {
                                                timeTrackingJobDetail.JobDetailLabels.Add(Constantes.PIECE);
                                                timeTrackingJobDetail.JobDetailValues.Add(viewFbkRow.PART_PCE_NAM.ToString());
                                            }
                                            else if (1.Equals(viewFbkRow.PDE_TYP.ToInt32()))
                                            {
                                                timeTrackingJobDetail.JobDetailLabels.Add(Constantes.BAR_IDT);
                                                timeTrackingJobDetail.JobDetailValues.Add(viewFbkRow.NESTING_BAR_IDT.ToString());
                                                timeTrackingJobDetail.JobDetailLabels.Add(Constantes.BAR_NES_BOND);
                                                timeTrackingJobDetail.JobDetailValues.Add(viewFbkRow.NESTING_NES_BON.ToString());
                                                timeTrackingJobDetail.JobDetailLabels.Add(Constantes.PROFIL);
                                                timeTrackingJobDetail.JobDetailValues.Add(viewFbkRow.NESTING_PRF_NAM.ToString());
                                            }
                                            else if (3.Equals(viewFbkRow.PDE_TYP.ToInt32()))
                                            {
                                                timeTrackingJobDetail.JobDetailLabels.Add(Constantes.BDL_NES_BOND);
                                                timeTrackingJobDetail.JobDetailValues.Add(viewFbkRow.BUNDLE_NES_BON.ToString());
                                                timeTrackingJobDetail.JobDetailLabels.Add(Constantes.BDL_ORD);
                                                timeTrackingJobDetail.JobDetailValues.Add(viewFbkRow.BUNDLE_BDL_ORD.ToString());
                                            }
                                            runningJob.JobDetails.Add(timeTrackingJobDetail);
                                        }
                                    }

                                    // Adds one employee per production row of the job, matched by
                                    // EMP_ID in the employee table passed in, so an employee with
                                    // several rows is added several times.
                                    foreach (CheckingProduction_Row checkProd in activeJob.CheckingProductionTable)
                                    {
                                        //on recupere les opérateurs
                                        Employee adr;

                                        adr = Mappers.EmployeeRowToEmployee(empTable.FirstOrDefault(emp => emp.EMP_ID.ToInt32() == checkProd.EMP_ID.ToInt32()));

                                        runningJob.Employees.Add(adr);
                                    }

                                    //on recupere les infos du poste
                                    if (viewFbkRow != null && getJobDetail)
                                    {
                                        if (allWs == null)
                                        {
                                            // Loaded once per pass, for the requesting employee
                                            // with sites, and searched in memory for each job's
                                            // workstation.
                                            allWs = Ws_Factory.GetByEmployeeIdWithSites(empId, sqlConnection);
                                        }
                                        //on recupere le poste
                                        Ws_Row ws = allWs.FirstOrDefault(row => row.WS_ID.ToInt32().Equals(activeJob.WS_ID.ToInt32()));

                                        Workstation workstation = new Workstation();
                                        //on recupere les config de l'opérateur avec cet id de poste

                                        FillWorkstation(empId, workstation, ws);

                                        // manage time tracking overlap 
                                        if (checkProdBreakActives == null)
                                            checkProdBreakActives = CheckingProductionBreak_Factory.GetAllActives(sqlConnection);

                                        if (checkProdActives == null)
                                            checkProdActives = CheckingProduction_Factory.GetActivesByEmpIdPcsAdded(empId, sqlConnection);

                                        if (workstation != null)
                                        {
                                            runningJob.Workstation = workstation;
                                            runningJob.PdeTyp = viewFbkRow.PDE_TYP.ToInt32();

                                            // The status uses the PCS id of the current outer loop
                                            // together with the part keys of the last feedback row
                                            // found, not the PCS id from that row.
                                            runningJob.TimeTrackingStatus = this.GetTrackingJobStatusWithPartialStop(empId, pcsId, viewFbkRow.PART_KEYRI_ID.ToInt32(), viewFbkRow.PART_KEYDI_ID.ToInt32(), viewFbkRow.PART_PREASSI_ID.ToInt32(),
                                                                                                                jobId, checkProdActives, checkProdBreakActives, paramGestionGuid).TimeTrackingStatus;
                                        }
                                    }

                                    // Jobs without a workstation are left out of the result, so
                                    // they are not counted in later duplicate checks.
                                    if (runningJob.Workstation != null)
                                        timeTrackingRunningJobs.Add(runningJob);
                                }
                            }
                        }
                    }
                }
            }

            return timeTrackingRunningJobs;
                        
        }

        /// <summary>
        /// Retourne tous les PCS des processings associés au job décrit par le jobId
        /// </summary>
        private HashSet<int> GetJobProcessings(int empId, int jobId)
        {
            // Reads every production detail row of the job. Repeated PCS ids collapse in the set,
            // and a job with no detail rows gives an empty set.
            CheckingProductionDetail_Table checkingProductionDetailTable = CheckingProductionDetail_Factory.GetByJobId(jobId, sqlConnection);

            HashSet<int> pcsIds = new HashSet<int>();

            foreach (CheckingProductionDetail_Row checkProdDetailRow in checkingProductionDetailTable)
            {
                pcsIds.Add(checkProdDetailRow.PCS_ID.ToInt32());
            }

            return pcsIds;
        }
    }
}
