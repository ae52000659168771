/*
 * Fills in time-tracking and partial-production details on production entities for one employee.
 * The list method loads the employee's open checking productions, active details, partial stops
 * and non-validated operations once, plus all active breaks and the workstation rows for the first
 * entity. It then hands those tables to the per-entity method, so each entity reuses them instead
 * of querying again. The per-entity method rejects a job that is already tracked and builds a
 * status from active rows and from partial-stop rows. It also flags other jobs or operations in
 * progress and copies quantity and comment from the matching detail. Partial-production supplier
 * or casting and comment are added separately, and only when the remaining quantity equals the
 * partial quantity.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Operation;
using NormeLin.Plm.Feedback;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Ancillary;
using Jalvavel.Processes.Plm.Api;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
        /// <summary>
        /// Add the Start Time informations on the argument production entities.
        /// When from Mobile, need to pass also the employe Id and the operation list concerned (from, and, cla).
        /// From the desktop application, this parameters are not mandatory, all progress (pro) are all tracking from
        /// any other application.
        /// </summary>
        public void AddTrackingInfoToProdEntities(int empId, List<ProductionEntity> productionEntities, string from = null, int? jobId = null)
        {
            // Get uptime operations progressing
            CheckingProduction_Table prodNotTerminatedByEmpId = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, sqlConnection);
            // These details are scoped to the employee, whereas the break table loaded next holds
            // every active break, not just this employee's.
            CheckingProductionDetail_Table detNotTerminatedByEmployee = CheckingProductionDetail_Factory.GetActivesByEmpId(empId, sqlConnection);
            // Starts as an empty table and is replaced by the workstation query only when the list
            // holds at least one entity.
            CheckingProduction_Table activesProdsPcsAdded = new CheckingProduction_Table();
            CheckingProductionBreak_Table breakTable = CheckingProductionBreak_Factory.GetAllActives(sqlConnection);

            // Get current partial stop
            CheckingProduction_Table prodPartialStopByEmpId = CheckingProduction_Factory.GetPartialStopByEmployee(empId, sqlConnection);

            // Same as the active table above: empty unless the list has at least one entity.
            CheckingProduction_Table partialStopPcsAdded = new CheckingProduction_Table();

            if (productionEntities != null && productionEntities.Any())
            {
                // Both workstation queries use the first entity's WsId, so every entity in the
                // list is matched against the rows of that one workstation.
                activesProdsPcsAdded = CheckingProduction_Factory.GetActivesPcsAdded(productionEntities[0].WsId, sqlConnection);
                partialStopPcsAdded = CheckingProduction_Factory.GetPartialStopPcsAdded(productionEntities[0].WsId, sqlConnection);
            }

            // Get current operations for employee
            Operation_Table activesOperationsForEmp = Operation_Factory.GetNotValidatedForEmployee(empId, sqlConnection);

            foreach (ProductionEntity prodEntity in productionEntities)
            {
                // A null quantity counts as zero. An entity with CheckingQuantity 0 and
                // PartialProdQuantity 4 skips tracking and only gets partial info, and an entity
                // with neither quantity gets nothing at all.
                int? checkingQty = prodEntity.CheckingQuantity;
                int remaingQty = 0;

                // If there is a checking, it is not in pro, then we can use here both collections
                if ((checkingQty ?? 0) > remaingQty)
                {
                    // The preloaded tables are passed so the per-entity method reuses them; from
                    // and jobId feed the duplicate-job check and the partial-stop status decision.
                    AddTrackingInfoToProdEntity(empId, prodEntity, prodNotTerminatedByEmpId, activesProdsPcsAdded, breakTable, detNotTerminatedByEmployee, activesOperationsForEmp, prodPartialStopByEmpId, partialStopPcsAdded, from, jobId);

                    // Add the partial production info if needed
                    AddPartialProductionInfoToProdEntity(prodEntity);
                }
                else
                {
                    // add the partial production
                    int? partialProd = prodEntity.PartialProdQuantity;
                    int partialQty = 0;
                    if ((partialProd ?? 0) > partialQty)
                    {
                        // Without a checking quantity, only the partial-production fields are
                        // filled and no tracking info is set.
                        AddPartialProductionInfoToProdEntity(prodEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Add the Start Time informations on the argument prod entity.
        /// parameters prodNotTerminatedByEmpId and breakTable are not mandatory. If it not feeded, is will be queried.
        /// </summary>
        public void AddTrackingInfoToProdEntity(int empId, ProductionEntity prodEntity,
          CheckingProduction_Table prodNotTerminatedByEmpId = null,
          CheckingProduction_Table activesProdsPcsAdded = null,
          CheckingProductionBreak_Table breakTable = null,
          CheckingProductionDetail_Table activesDetailsByEmp = null,
          Operation_Table activesOperationsForEmp = null,
          CheckingProduction_Table prodPartialStopByEmpId = null,
          CheckingProduction_Table PartialStopPcsAdded = null,
          string from = null, int? jobId = null)
        {
            // Only a Part whose KeyriId and KeydiId are both positive counts as multiple tracking.
            // The row match then also requires equal Keyri, Keydi and PreAssi ids, not just the
            // PcsId.
            bool hasMultipleTracking = false;
            Part part = prodEntity as Part;
            if (prodEntity is Part && part.KeyriId > 0 && part.KeydiId > 0)
            {
                hasMultipleTracking = true;
            }
            // The duplicate-job check runs only when a workstation table is supplied; a direct
            // call without it skips the check.
            if (activesProdsPcsAdded != null)
            {
                CheckingProduction_Row prodOfJob = null;

                if (!hasMultipleTracking)
                {
                    prodOfJob = activesProdsPcsAdded.FirstOrDefault(p => p.PCS_ID.ToInt32() == prodEntity.PcsId);
                }
                else
                {
                    prodOfJob = activesProdsPcsAdded.FirstOrDefault(p => p.PCS_ID.ToInt32() == prodEntity.PcsId && p.KEYRI_ID.ToInt32() == part.KeyriId && p.KEYDI_ID.ToInt32() == part.KeydiId && p.PREASSI_ID.ToInt32() == part.PreAssiId);
                }

                // Throws only when the caller named a jobId and the row matched for this piece
                // already carries that same job.
                if (jobId != null && prodOfJob != null && jobId.Equals(prodOfJob.CHJ_ID))
                {
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.EXISTING_TRACKING);
                }

            }

            // Compute the time tracking info
            TimeTrackingProcessingInfo trackInfo = GetTrackingJobStatus(empId, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0, false, activesProdsPcsAdded, breakTable);
            // The second status is computed with the flag set to true against the partial-stop
            // rows. It is used only when the first status has no job id.
            TimeTrackingProcessingInfo tStopInfo = GetTrackingJobStatus(empId, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0, true, PartialStopPcsAdded, breakTable);
            prodEntity.TimeTrackingInfo = trackInfo;
            // A single slot, which stays 0 when no other job is found.
            prodEntity.TimeTrackingInfo.OtherJobIds = new int[1];
            // For entities that are not a Part, the three extra ids are passed as 0.
            CheckingProduction_Row otherJobByEmpPcsOtherEmp = GetOtherJobByEmpPcsForOtherEmp(empId, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0, activesProdsPcsAdded);

            bool isOtherJobTracking = otherJobByEmpPcsOtherEmp != null;

            if (isOtherJobTracking)
            {
                prodEntity.TimeTrackingInfo.IsMultiple = isOtherJobTracking;

                prodEntity.TimeTrackingInfo.OtherJobIds[0] = otherJobByEmpPcsOtherEmp.CHJ_ID.ToInt32();
            }

            // Check the partial stop multiple production
            CheckingProduction_Row otpStopPcsOtherEmp = GetOtherPartialStopJobByEmpPcsForOtherEmp(prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0, PartialStopPcsAdded);

            bool isOtherPStopJobTracking = otpStopPcsOtherEmp != null;

            // An active job of another employee takes precedence; the partial-stop job only fills
            // the slot when no active one was found.
            if (!isOtherJobTracking && isOtherPStopJobTracking)
            {
                prodEntity.TimeTrackingInfo.IsMultiple = isOtherPStopJobTracking;

                prodEntity.TimeTrackingInfo.OtherJobIds[0] = otpStopPcsOtherEmp.CHJ_ID.ToInt32();
            }

            // update the other productions
            CheckingProduction_Row otherProd = CheckingProduction_Factory.GetOtherProdNotBreakByEmpForPcs(empId, trackInfo.TimeTrackingProdId, prodNotTerminatedByEmpId, breakTable, null);
            // The same lookup against the partial-stop rows. Its result counts toward other
            // tracking only when the employee has partial stops.
            CheckingProduction_Row otherPartialStopProd = CheckingProduction_Factory.GetOtherProdNotBreakByEmpForPcs(empId, trackInfo.TimeTrackingProdId, prodPartialStopByEmpId, breakTable, null);

            // Check the cla
            OperationService opService = new OperationService();
            Operation cla = null;
            // The started operation is looked up only when non-validated operations were supplied;
            // otherwise cla stays null and does not count.
            if (activesOperationsForEmp != null && activesOperationsForEmp.Count > 0)
            {
                cla = opService.GetStartedOperation(empId, Mappers.OperationTableToOperationList(activesOperationsForEmp));
            }

            if (prodPartialStopByEmpId.HasData())
            {
                prodEntity.TimeTrackingInfo.HasOtherTrackingInProgress = otherProd != null || cla != null || otherPartialStopProd != null;
            }
            else
            {
                prodEntity.TimeTrackingInfo.HasOtherTrackingInProgress = otherProd != null || cla != null;
            }

            // Found the current detail for the current job with the information from the detail themselves
            if(trackInfo.TimeTrackingJobId != null)
            {
                //qty and comment
                CheckingProductionDetail_Row timeTrackingDetails = GetTrackingDetail(trackInfo.TimeTrackingJobId.Value, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0, activesDetailsByEmp);
                // An active job id takes priority. Its quantity and comment come from the detail
                // matched in the employee's details.
                if (timeTrackingDetails != null)
                {
                    trackInfo.TimeTrackingQty = timeTrackingDetails.CHD_QTY.ToInt32();
                    prodEntity.Comment = timeTrackingDetails.CHD_DES.ToString();
                }
            }
            else
            {
                // With no active job, the partial-stop job is used instead. At the end its id
                // replaces trackInfo's job id, and the status usually becomes PartialStop.
                if (tStopInfo.TimeTrackingJobId != null)
                {
                    if (activesDetailsByEmp != null && activesDetailsByEmp.Count > 0)
                    {
                        // Setting that prod can only be worked on one employee, since that CHJ_ID are specific by employee
                        bool isCHJassociatedToEmployee = false;
                        // The loop does not stop at a match; it only records whether any of the
                        // employee's details belongs to the partial-stop job.
                        foreach (CheckingProductionDetail_Row checkingProductionDetail_Row in activesDetailsByEmp)
                        {
                            if (tStopInfo.TimeTrackingJobId == checkingProductionDetail_Row.CHJ_ID.ToInt32())
                            {
                                isCHJassociatedToEmployee = true;
                            }
                        }

                        CheckingProductionDetail_Row timeTrackingDetails;
                        // When none of the employee's details carries the partial-stop job, the
                        // lookup is made without the employee's table.
                        if (isCHJassociatedToEmployee)
                        {
                            timeTrackingDetails = GetTrackingDetail(tStopInfo.TimeTrackingJobId.Value, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0, activesDetailsByEmp);
                        }
                        else
                        {
                            timeTrackingDetails = GetTrackingDetail(tStopInfo.TimeTrackingJobId.Value, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0);
                        }

                        if (timeTrackingDetails != null)
                        {
                            trackInfo.TimeTrackingQty = timeTrackingDetails.CHD_QTY.ToInt32();
                            prodEntity.Comment = timeTrackingDetails.CHD_DES.ToString();
                        }
                    }
                    else
                    {
                        // The same lookup without an employee table, used when no details were
                        // supplied.
                        CheckingProductionDetail_Row timeTrackingDetails = GetTrackingDetail(tStopInfo.TimeTrackingJobId.Value, prodEntity.PcsId, part?.KeyriId ?? 0, part?.KeydiId ?? 0, part?.PreAssiId ?? 0);
                        if (timeTrackingDetails != null)
                        {
                            trackInfo.TimeTrackingQty = timeTrackingDetails.CHD_QTY.ToInt32();
                            prodEntity.Comment = timeTrackingDetails.CHD_DES.ToString();
                        }
                    }

                    // Status cases: no other partial-stop row gives PartialStop, and a row of
                    // another employee gives PartialStop. A row of this employee gives PartialStop
                    // only when from is set; otherwise the status from GetTrackingJobStatus stays.
                    if (otpStopPcsOtherEmp != null)
                    {
                        if (otpStopPcsOtherEmp.EMP_ID.ToInt32() == empId)
                        {
                            // if you have the partial stop opened and another Job at the same time mentionning we have a partial stop on another job stop the support of multi jobs
                            if (from != null)
                            {
                                trackInfo.TimeTrackingStatus = TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString();
                            }
                        }
                        else
                        {
                            trackInfo.TimeTrackingStatus = TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString();
                        }
                    }
                    else
                    {
                        trackInfo.TimeTrackingStatus = TimeTrackingProcessingInfo.TrackingStatus.PartialStop.ToString();
                    }

                    // The job id is replaced so the entity's tracking info points at the
                    // partial-stop job.
                    trackInfo.TimeTrackingJobId = tStopInfo.TimeTrackingJobId.Value;
                }
            }
        }

        /// <summary>
        /// Add the Partial Quantity informations on the argument prod entity.
        /// If no partial is set, it will not patch.
        /// </summary>
        public void AddPartialProductionInfoToProdEntity(ProductionEntity prodEntity)
        {
            int remainingQty = prodEntity.RemainingQuantity;
            int? partialQty = prodEntity.PartialProdQuantity;

            // An int is compared with an int?, so a null partial quantity never matches and
            // nothing is loaded. For example, remaining 5 with partial 5 loads the detail, while
            // partial 3 does not.
            if (remainingQty == partialQty)
            {
                // Found the current detail for the partial prod from the detail themselves
                CheckingProductionDetail_Row partialProdDetails = CheckingProductionDetail_Factory.GetPartialProdByPcsId(prodEntity.PcsId, sqlConnection).FirstOrDefault();
                if (partialProdDetails != null)
                {
                    // The configuration flag chooses whether the supplier or the casting field is
                    // filled; the comment is copied in both cases.
                    if (ConfigContext.PlmServicePostPPCommentWithSupplier)
                    {
                        prodEntity.PartialProdSupplier = partialProdDetails.CHD_SUPPLIER.ToString();
                    }
                    else
                    {
                        prodEntity.PartialProdCasting = partialProdDetails.CHD_TRA.ToString();
                    }

                    prodEntity.PartialProdComment = partialProdDetails.CHD_DES.ToString();
                }
            }
        }
    }
}
