using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
        /// <summary>
        /// A null token is passed on to the base repository as is.
        /// </summary>
        public TimeTrackingRepository(string token = null) : base(token)
        {
        }

        /// <summary>
        /// Start the tracking for the Part(s).
        /// </summary>
        /// <param name="createNew">
        ///     If set to TRUE, creates a new job even if the employee has set the option
        ///     to not create a new job for each tracking (avoid groupage of jobs).
        /// </param>
        public Model.Feedback.Parts StartTrackingForParts(int empId, int cpyId, int wsId, Model.Feedback.Parts parts, bool createNew)
        {
            // A HashSet, so a piece listed twice is queried once in the feedback view.
            var pcsJobList = new HashSet<int>(parts.PartsList.Select(pcs => pcs.PcsId));
            Processes.Api.Model.Workstation workstation = GetWorkstation(empId, cpyId, wsId);
            var parts_ = new Model.Feedback.Parts();
            ValvoNia.Base.ConfigurationParams.CompanyParam companyParam = GetCompanyParameters(cpyId);
            var feedbackTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                cpyId,
                wsId,
                empId,
                ValvoNia.Base.Enums.ProductionEntityType.Piece,
                false,
                pcsJobList,
                false,
                sqlConnection,
                workstation.WsAlias,
                companyParam.GestionGuid,
                companyParam.bPreAssemblage,
                companyParam.PreparationDegreeManagement,
                companyParam.DefaultPreparationDegree,
                companyParam.ProdPriorityMode
            );
            // The GUID detail flag comes from the workstation parameters, unlike the bar and
            // bundle paths which pass no such option.
            feedbackTable = Mappers.PutPartsIntoFbkTable(feedbackTable, parts, parts_, default(bool), default(int?), null, WsParamGetter.IsFeedbackGuidDetail(wsId));
            foreach (View_Feedback_Man_Row row in feedbackTable)
            {
                // The job description is taken from the input description of each row, so parts
                // carry their typed description into the created job.
                row.CHJ_DES = row.INPUT_DES.ToString();
            }

            return (Model.Feedback.Parts)StartTrackingForProdEntities(empId, cpyId, wsId, parts, feedbackTable, createNew);
        }

		/// <summary>
		/// Start the tracking for Bar(s).
		/// </summary>
		/// <param name="createNew">
		///     If set to TRUE, creates a new job even if the employee has set the option
		///     to not create a new job for each tracking (avoid groupage of jobs).
		/// </param>
		public Model.Feedback.Bars StartTrackingForBars(int empId, int cpyId, int wsId, Model.Feedback.Bars bars, bool createNew)
		{
            var bif = new TimeTrackingJobs();
            var pcsJobList = new HashSet<int>(bars.BarsList.Select(pcs => pcs.PcsId));

            // First throws InvalidOperationException on an empty bar list, which rejects the
            // request before any database read.
            var obtain = bars.BarsList.First().PcsId.ToInt32();

            Processes.Api.Model.Workstation workstation = GetWorkstation(empId, cpyId, wsId);
            var bars_ = new Model.Feedback.Bars();
            ValvoNia.Base.ConfigurationParams.CompanyParam companyParam = GetCompanyParameters(cpyId);
            var feedbackTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                cpyId,
                wsId,
                empId,
                ValvoNia.Base.Enums.ProductionEntityType.Bar,
                false,
                pcsJobList,
                false,
                sqlConnection,
                workstation.WsAlias,
                companyParam.GestionGuid,
                companyParam.bPreAssemblage,
                companyParam.PreparationDegreeManagement,
                companyParam.DefaultPreparationDegree,
                companyParam.ProdPriorityMode
            );
            feedbackTable = Mappers.PutBarsIntoFbkTable(feedbackTable, bars, bars_);

            return (Model.Feedback.Bars)StartTrackingForProdEntities(empId, cpyId, wsId, bars, feedbackTable, createNew);
        }

		/// <summary>
		/// Start the tracking for Bundle(s).
		/// </summary>
		/// <param name="createNew">
		///     If set to TRUE, creates a new job even if the employee has set the option
		///     to not create a new job for each tracking (avoid groupage of jobs).
		/// </param>
		public Model.Feedback.Bundles StartTrackingForBundles(int empId, int cpyId, int wsId, Model.Feedback.Bundles bundles, bool createNew)
        {
            var bif = new TimeTrackingJobs();
            var pcsJobList = new HashSet<int>(bundles.BundlesList.Select(pcs => pcs.PcsId));

            // First throws InvalidOperationException on an empty bundle list, which rejects the
            // request before any database read.
            var obtain = bundles.BundlesList.First().PcsId.ToInt32();

            Processes.Api.Model.Workstation workstation = GetWorkstation(empId, cpyId, wsId);
            var bundles_ = new Model.Feedback.Bundles();
            ValvoNia.Base.ConfigurationParams.CompanyParam companyParam = GetCompanyParameters(cpyId);
            var feedbackTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(
                cpyId,
                wsId,
                empId,
                ValvoNia.Base.Enums.ProductionEntityType.Bundle,
                false,
                pcsJobList,
                false,
                sqlConnection,
                workstation.WsAlias,
                companyParam.GestionGuid,
                companyParam.bPreAssemblage,
                companyParam.PreparationDegreeManagement,
                companyParam.DefaultPreparationDegree,
                companyParam.ProdPriorityMode
            );
            feedbackTable = Mappers.PutBundlesIntoFbkTable(feedbackTable, bundles, bundles_);

            return (Model.Feedback.Bundles)StartTrackingForProdEntities(empId, cpyId, wsId, bundles, feedbackTable, createNew);
        }

        /// <summary>
        /// Start the tracking for a production entity
        /// </summary>
        /// <typeparam name="T">Type of Production Entity (Parts, Bars, Bundle) without any tracking</typeparam>
        /// <param name="empId">Employe Id</param>
        /// <param name="cpyId">Company Id</param>
        /// <param name="wsId">Workstation Id</param>
        /// <param name="prodEntities">
        ///     * Production Entities without any tracking information, Used only to defined the job <br/>
        ///     * The quantity will NOT used for the tracking <br/>
        ///     * All needed informations for defining the production job must be filled (Comment, OFL No & NOM1, etc.)
        /// </param>
        /// <param name="feedbackTable">Feedback options</param>
        /// <param name="createNew">If true : Force the creation of a new production job </param>
        private ProductionEntities StartTrackingForProdEntities(int empId, int cpyId, int wsId, ProductionEntities prodEntities, View_Feedback_Man_Table feedbackTable, bool createNew = default(bool))
        {
            // cancel tracking if employee have an existing tracking on the prod entity
            NormeLin.Plm.Feedback.CheckingProduction_Row existingEmpPcsTracking = CheckingProduction_Factory.GetOtherProdNotBreakByEmpForPcs(empId);
            // Used only to find an operation the employee has already started.
            var Raid = new OperationService();
            Operation existingEmpProdOperation = Raid.GetStartedOperation(empId);

            // Both the piece tracking and the operation tracking are checked, so starting either
            // kind is refused while the employee has the other kind running.
            if (existingEmpPcsTracking != null || existingEmpProdOperation != null)
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.EXISTING_TRACKING);
            }

            // First throws InvalidOperationException on an empty entity list, and only this first
            // entity decides the job lookup, status and comment for the whole request.
            var firstProdEntity = prodEntities.ProductionEntityList.First();

            var companyParam = GetCompanyParameters(cpyId);
            NormeLin.Plm.Feedback.CheckingProductionJob_Table taJobs = CheckingProductionJob_Factory.GetNotTerminated(companyParam.GestionGuid, sqlConnection);
            NormeLin.Plm.Feedback.CheckingProductionJob_Row foundExistingJob = null;

            bool isUnitary = false;
            if (firstProdEntity is Part part)
            {
                if (part.KeyriId > 0 && part.KeydiId > 0)
                    isUnitary = true;
            }
            // Unitary parts (both KeyriId and KeydiId above 0) match a job on piece plus those two
            // keys; everything else matches on piece plus the customer code, so two lines of the
            // same piece for one customer share a job.
            if (isUnitary)
                foundExistingJob = taJobs.FirstOrDefault(j => j.PCS_ID.ToInt32() == firstProdEntity.PcsId && j.KEYRI_ID.ToInt32() == ((Part)firstProdEntity).KeyriId && j.KEYDI_ID.ToInt32() == ((Part)firstProdEntity).KeydiId);
            else
                foundExistingJob = taJobs.FirstOrDefault(j => j.PCS_ID.ToInt32() == firstProdEntity.PcsId && j.SB_ID.ToInt32() == prodEntities.CustomerCodeId);

            var trackingStatus = firstProdEntity.TimeTrackingInfo.TimeTrackingStatus;
            // A missing tracking job id or prod id on the first entity (as on a first tracking)
            // is read as 0.
            int jobId = firstProdEntity.TimeTrackingInfo.TimeTrackingJobId.GetValueOrDefault();
            int prodId = firstProdEntity.TimeTrackingInfo.TimeTrackingProdId.GetValueOrDefault();
            bool skipNewJobCreation = false;
            // Only a PartialStop status lets an existing job be reused, and only when that job's
            // CHJ_ACT is 2; any other status or CHJ_ACT value falls through to the
            // create-or-reject rule below.
            if (Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking.TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString().Equals(trackingStatus))
            {
                /*
                     * It means that the existing job and job production should be used.
                    */
                if (foundExistingJob != null && foundExistingJob.CHJ_ACT.ToInt32() == 2)
                {
                    // Set reactivated to the job (CHJ_ACT attribute)
                    CheckingProductionJob_Factory.SetJobToActivate(foundExistingJob.CHJ_ID.ToInt32(), sqlConnection);

                    // set description comment of the detail (CHD_DES attribute)
                    var taJobDetails = foundExistingJob.GetCheckingProductionDetailTable();
                    foreach (var detailRow in taJobDetails)
                    {
                        // First throws InvalidOperationException when a detail of the reactivated
                        // job has no matching entity in the request, so a partial-stop restart
                        // must resend every piece of that job.
                        var prodEntity = prodEntities.ProductionEntityList.First(p => p.PcsId == detailRow.PCS_ID.ToInt32());
                        detailRow.CHD_DES = prodEntity.Comment;
                    }
                    CheckingProductionDetail_Factory.Save(taJobDetails, sqlConnection);

                    // The reactivated job's id is passed on as existingJobId below, so the
                    // creation call gets the old job id instead of 0.
                    skipNewJobCreation = true;
                }
            }

            // Rows are taken once from the feedback table so the job creation and the quantity
            // copy below both work on the same rows.
            List<View_Feedback_Man_Row> listFeedbacklRowForProdEntities = feedbackTable.Select().ToList();

            /* ***********************************    */
            /* ********** JOB CREATION **********    */
            /* ***********************************    */

            var taNotTerminatedJobsForEmp = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, sqlConnection);
            // An empty feedback table means no processing was found for the requested pieces, so
            // nothing is created.
            if (listFeedbacklRowForProdEntities.Count <= 0)
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_PROCESSING_FOUND);
            }

            // create new job if option is not activate (default = automatic creation of jobs for same comment)
            // or if the job not exist
            // or createNew argument = true
            if (foundExistingJob == null
                || createNew
                || skipNewJobCreation)
            {
                int existingJobId = 0;
                if (skipNewJobCreation)
                    existingJobId = foundExistingJob.CHJ_ID.ToInt32();

                // Create a new job for tracking the eniies
                CheckingProductionJob_Factory.CreateCheckingProductionJob(empId, wsId, listFeedbacklRowForProdEntities, prodEntities.UnitaryQuantity, firstProdEntity.Comment, existingJobId, companyParam.GestionGuid, sqlConnection);

                foreach (var prodEntity in prodEntities.ProductionEntityList)
                {
                    // An entity with no feedback row keeps its incoming quantities but still gets
                    // tracking info added.
                    var row = listFeedbacklRowForProdEntities.FirstOrDefault(r => r.PCS_ID.ToInt32() == prodEntity.PcsId);
                    if (row != null)
                    {
                        // Get checking quantity, remaining quantity & partial prod quantity
                        prodEntity.CheckingQuantity = row.CHECKING_QTY.ToInt32();
                        prodEntity.RemainingQuantity = row.REMAINING_QTY.ToInt32();
                        prodEntity.PartialProdQuantity = row.PARTIAL_PROD_QTY.ToInt32();
                    }

                    // Start tracking for the prod entity (Fill the production table)
                    AddTrackingInfoToProdEntity(empId, prodEntity, taNotTerminatedJobsForEmp);
                }
            }
            else if (!createNew)
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.EXISTING_TRACKING);
            }

            return prodEntities;
        }

        /// <summary>
        /// Start the tracking of the operation
        /// </summary>
        /// <param name="operation">Operation to Start</param>
        /// <returns>Operation Tarcked</returns>
        public Operation StartTrackingForOperation(int empId, int cpyId, Operation operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }
            var operationService = new OperationService();

            // cancel tracking if employee have an existing tracking on the prod entity
            if (operationService.HasOtherCheckingInProgress(empId, operation.Id))
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.EXISTING_TRACKING);
            }

            // Properties are checked only after the conflict test, so a conflicting request fails
            // with EXISTING_TRACKING even if its properties are invalid.
            CheckOperationProperties(empId, operation);

            operationService.StartChecking(operation);

            return operation;
        }

        /// <summary>
        /// Stop the tracking of the operation
        /// </summary>
        /// <param name="operation">Operation to Stop or Cancel</param>
        /// <returns>Processing Unique Id</returns>
        public string StopTrackingForOperation(int empId, Operation operation)
        {
            CheckOperationProperties(empId, operation);

            // Force the STORAGE operation to be check
            if (operation.CheckingState == ValvoNia.Base.Enums.CheckingState.None)
            {
                operation.CheckingState = ValvoNia.Base.Enums.CheckingState.ToCheck;
            }

            // Returns the processing unique id produced by the stop.
            return new OperationService().StopChecking(operation, true);
        }

        /// <summary>
        /// Cancel the tracking of an operatin
        /// </summary>
        /// <param name="operation">Operation to cancel</param>
        /// <returns>Cancel successfulle or not ?</returns>
        public bool CancelTrackingForOperation(Operation operation)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            // An operation with an id of 0 or less was never stored, so false is returned without
            // calling the service.
            return operation.Id > 0 && new OperationService().CancelChecking(operation);
        }
    }
}
