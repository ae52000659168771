using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
        public Bundles GetBundlesFromJob(int empId, int jobId)
        {
            View_Feedback_Man_Row? row = null;
            
            // FETCH FIRST THE JOB DETAILS

            // Checking production table fetch

            CheckingProductionDetail_Table jobDetails = CheckingProductionDetail_Factory.GetByJobId(jobId, null);

            CheckingProduction_Row? jobsRow = CheckingProduction_Factory.GetByJobId(jobId,null).FirstOrDefault();
            
            //Checking Production Detail table fetch

            List<CheckingProductionDetail_Row> dt = jobDetails.ToList();

            // A PCS_ID that cannot be converted becomes 0, and the set keeps each id once even
            // when several detail rows share it.
            HashSet<int> pcsIdsHashSet = new HashSet<int>(dt.Select(pcs => pcs.PCS_ID.ToInt32(0)));

            // Feedback manual table fetch
            View_Feedback_Man_Table? vt = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                        -1,
                        -1,
                        empId,
                        ProductionEntityType.Bundle,
                        false,
                        pcsIdsHashSet,
                        true,
                        this.sqlConnection,
                        -1,
                        false,
                        false,
                        false,
                        PreparationDegree.None,
                        ProdPriorityMode.Chrono,
                        false,
                        false);

            Bundles bundles = new Bundles();

            foreach(CheckingProductionDetail_Row chpDetRow in jobDetails)
            {                

                // LOGIC L5 : Finding the right company using found ws_id          

                row = vt.FirstOrDefault(r => r.PCS_ID.ToInt32(0) == chpDetRow.PCS_ID.ToInt32(0));

                if (row == null)
                {
                    continue;
                }

                Model.Feedback.Bundle singleBundle = Mappers.FbkRowToBundle(row);

                // The company is resolved from the workstation of the mapped bundle, because the
                // feedback query above runs across all companies with -1.
                singleBundle.CpyId = GetWsCompanyId(singleBundle.WsId);

                singleBundle.Quantity = chpDetRow.CHD_QTY.ToInt32(0);
                singleBundle.CheckingQuantity = row.CHECKING_QTY.ToInt32(0);
                singleBundle.Comment = chpDetRow.CHD_DES.ToString();
                singleBundle.PartialProdQuantity = row.PARTIAL_PROD_QTY.ToInt32(0);
                singleBundle.RemainingQuantity = row.REMAINING_QTY.ToInt32(0);
                // The end date comes from the first checking production row of the job, so every
                // bundle gets the same date; it throws when that date cannot be converted.
                singleBundle.DateEndDt = jobsRow.CHP_DAT_FIN.ToDateTime(true);

                bundles.BundlesList.Add(singleBundle);
            }

            return bundles;
        }
        
        public TimeTrackingJobs GetTimeTrackingJobs(int empId, int cpyId, ProductionEntities pdEntities)
        {
            // Init times tracking job object
            TimeTrackingJobs ttJobs = new TimeTrackingJobs();
            bool canStartNextBatch = true;


            //FETCH And FILTER OUT DATA

            CompanyParam compParams = GetCompanyParameters(cpyId);

            // FETCH ALL ACTIVE JOB CHECKING PRODUCTION FACTORY BY AN ARRAY OF PCS_IDS/WS_ID 

            // extract pcs Ids list
            List<int> pcsIdsByBundleList = pdEntities.ProductionEntityList.Select(pcs => pcs.PcsId).ToList();

            // Add the pcs Id and WsIds to the HashSet
            // HashSet is to a forbidden addition of doubloons
            HashSet<(int wsId, int cpcId, int keyriId, int keydiId)> pcsWsIdsHashSet = new HashSet<(int wsId, int cpcId, int keyriId, int keydiId)>();

            // Add the request for Packages production QTY (prefered to stay in an if just to make easier code review)
            if (pdEntities.ProductionEntityList[0].GetType() == typeof(Part))
            {
                    foreach (Part pdEntity in pdEntities.ProductionEntityList)
                    {
                        Part pdEntityParsed = (Part)pdEntity;

                        // Add a tuple to your set
                        pcsWsIdsHashSet.Add((pdEntityParsed.PcsId, pdEntityParsed.KeyriId, pdEntityParsed.KeydiId, pdEntityParsed.PreAssiId));
                    }
                }

            // Fetch the active and the partially stopped checking production jobs
            CheckingProductionJob_Table cj = CheckingProductionJob_Factory.GetActiveByPcsIds(pcsIdsByBundleList, pcsWsIdsHashSet, this.sqlConnection);
            CheckingProductionJob_Table pt = CheckingProductionJob_Factory.GetPartialStopByPcsIds(pcsIdsByBundleList, pcsWsIdsHashSet, this.sqlConnection);

            // Partially stopped jobs are merged into the active table so the detail loading, the
            // running job list and the status marking below all see both kinds.
            cj.AddRowFromTable(pt);

            
            // Add the job Id to the hashset in case of mutliple job active with multiples bundles in them
            HashSet<int> pcsIdsHashSet = new HashSet<int>();

            // Fetch Checking and checking detail details

            foreach (CheckingProductionJob_Row jRow in cj)
            {
                // Checking production detail table
                CheckingProductionDetail_Table chpDetTable = CheckingProductionDetail_Factory.GetByJobId(jRow.CHJ_ID.ToInt32(0), this.sqlConnection);

                // Checking production table
                CheckingProduction_Table checkProduction = CheckingProduction_Factory.GetByJobId(jRow.CHJ_ID.ToInt32(0), this.sqlConnection);

                // The detail table is attached together with the company GUID setting, so the job
                // rows carry their bundles for the running job lookup.
                jRow.SetCheckingProductionDetailTable(chpDetTable, compParams.GestionGuid);
                jRow.CheckingProductionTable = checkProduction;

                foreach (CheckingProductionDetail_Row crowFilter in chpDetTable)
                {
                    // Collecting PCS ids from every job keeps the feedback query limited to
                    // bundles that are part of some active or partially stopped job.
                    pcsIdsHashSet.Add(crowFilter.PCS_ID.ToInt32(0));
                }
            }

            View_Feedback_Man_Table? vt = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                cpyId,
                pdEntities.ProductionEntityList[0].WsId,
                empId,
                ProductionEntityType.Bundle,
                false,
                pcsIdsHashSet,
                true,
                this.sqlConnection,
                -1,
                compParams.GestionGuid,
                compParams.bPreAssemblage,
                compParams.PreparationDegreeManagement,
                compParams.DefaultPreparationDegree,
                compParams.ProdPriorityMode,
                false,
                false);

            // Update status of the canStartNextBatch : if one of the job is still running, we can't start the next batch feedback (we need to finish all batch in pause before we can start the next one)
            foreach (View_Feedback_Man_Row fbckRow in vt)
            {
                
                // A row blocks a new tracking when its checking quantity still equals its
                // remaining quantity, e.g. 10 checked and 10 remaining; any row in that state
                // turns the flag off for good, since nothing sets it back to true.
                if(fbckRow.CHECKING_QTY.ToInt32 (0) == fbckRow.REMAINING_QTY.ToInt32(0))
                {
                    canStartNextBatch = false;
                }
            }



            //Retrieve the employees from the DB
            Employee_Table employeeTable = Employee_Factory.GetByCpyId(cpyId, this.sqlConnection);

            // Fetch the running Jobs
            List<TimeTrackingRunningJob> ttRunningJobs = GetTimeTrackingRunningJobs(empId, new HashSet<int>(pdEntities.ProductionEntityList.Select(pcs => pcs.PcsId).ToList()), employeeTable, cj, vt, true, compParams.GestionGuid);

            ttJobs.RunningJobs = ttRunningJobs;

            // mark the running jobs that are partially stopped, the status is sent as a string and translated into an enum type in android
            foreach (TimeTrackingRunningJob ttJobRow in ttRunningJobs)
            {
                // Each running job is compared against every job row, so the cost grows with
                // running jobs times job rows.
                foreach (CheckingProductionJob_Row cpJobRow in cj)
                {
                    // A CHJ_ACT value of 2 marks a partially stopped job; its running job entry
                    // gets the PartialStop name as a string, which the mobile client maps back to
                    // the enum.
                    if (cpJobRow.CHJ_ACT.ToInt32(0) == 2 && cpJobRow.CHJ_ID.ToInt32(0) == ttJobRow.JobId)
                    {
                        ttJobRow.TimeTrackingStatus = TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString();
                    }
                }
            }

            // Stays true when no feedback row is returned at all.
            ttJobs.CanStartTracking = canStartNextBatch;

            return ttJobs;
        }
    }
}
