/*
 * Builds the parts and bars of a checking-production job for the mobile feedback service, and
 * cancels tracking on a job. Both list builders read the job's detail rows, collect their PCS_ID
 * values and query the manual-feedback view for those pieces only. Each detail row is then matched
 * to a feedback row, mapped, and given quantities and dates from the detail and the job. The
 * cancel methods delete the job through the factory and, when that returns a positive employee id,
 * rebuild the job's bars or bundles and stop tracking on them for that employee.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
        /// <summary>
        /// On GUID workstations that are neither assembly nor sub-assembly, one part is emitted per
        /// unit of CHD_QTY; everywhere else each detail row gives at most one part. For example, a
        /// detail with CHD_QTY 3 gives three parts, each carrying Quantity 3.
        /// </summary>
        public Parts GetPartsFromJob(int empId, int jobId)
        {
            var checkingProductionDetailTable = CheckingProductionDetail_Factory.GetByJobId(jobId);
            var checkingProduction = CheckingProduction_Factory.GetByJobId(jobId).FirstOrDefault();
            var detailList = checkingProductionDetailTable.ToList();
            // The set removes duplicate piece ids, and a null PCS_ID becomes 0 through ToInt32(0).
            var pcsIds = new HashSet<int>(detailList.Select(pcs => pcs.PCS_ID.ToInt32(0)));
            var wsCheckingId = CheckingProduction_Factory.GetCheckingProductionWorkstation(jobId, sqlConnection);
            // First needs the workstation to exist and throws on an empty result.
            var wsChecking = Ws_Factory.GetById(wsCheckingId).First();
            var wsCpyId = wsChecking.CPY_ID.ToInt32(32);
            // These company parameters supply the GUID, pre-assembly, preparation-degree and
            // priority settings passed to the feedback query below.
            var companyParameters = GetCompanyParameters(wsCpyId);
            var isAssemblyWorkstation = wsChecking.IsAssemblyWorkstation();
            var isSubAssemblyWorkstation = wsChecking.IsSubAssemblyWorkstation();
            var isGuidWorkstation = Ws_Factory.isGuidWorkstation(wsCheckingId);
            // The query is limited to pcsIds, so every match in the loop comes from a piece listed
            // in this job's details.
            var getForFormFeedbackManual = View_Feedback_Man_Factory.GetForFormFeedbackManual(wsCpyId, wsCheckingId, empId, ProductionEntityType.All, false, pcsIds, true, sqlConnection, -1, companyParameters.GestionGuid,  companyParameters.bPreAssemblage, companyParameters.PreparationDegreeManagement, companyParameters.DefaultPreparationDegree, companyParameters.ProdPriorityMode, false, false);

            // Master status is fetched once for all returned pieces, so the loop uses set lookups
            // rather than one query per part.
            var masterPartIds = Part_Factory.AllMasterOrFinished(
                new HashSet<int>(getForFormFeedbackManual.Select(fbk => fbk.PART_PCE_ID.ToInt32(0))), this.sqlConnection);

            var parts = new Parts();

            foreach (var chpDetRow in detailList)
            {

                View_Feedback_Man_Row row;

                if (isGuidWorkstation)
                {
                    if (!isAssemblyWorkstation && !isSubAssemblyWorkstation)
                    {
                        // A CHD_QTY of zero or null runs no iteration, and the continue below
                        // means that detail adds no part at all.
                        for (var index = 0; index < chpDetRow.CHD_QTY.ToInt32(0); index++)
                        {
                            var chpGuidRow = CheckingProductionGuid_Factory.GetByJobId(chpDetRow.CHJ_ID.ToInt32(0), sqlConnection).FirstOrDefault();
                            // The index-th feedback row with matching KEYRI and PCS ids and
                            // PART_INDEX 0 is taken. With CHD_QTY 2 and matches [a, b], index 0
                            // maps a and index 1 maps b.
                            row = getForFormFeedbackManual.Where(fbk => fbk.PART_ASS_ID == chpDetRow.KEYRI_ID &&
                                fbk.PART_PCE_ID == chpDetRow.PCS_ID &&
                                fbk.PART_INDEX.ToInt32() == 0).ToList()[index];

                            var newPart = Mappers.FbkRowToPart(row);
                            // IsMaster is set only when both the assembly and piece ids are
                            // positive; otherwise the mapper's value is kept.
                            if (row.PART_ASS_ID.ToInt32(0) > 0 && row.PART_PCE_ID.ToInt32(0) > 0)
                            {
                                newPart.IsMaster = masterPartIds.Contains(row.PART_PCE_ID.ToInt32(0));
                            }
                            newPart.Quantity = chpDetRow.CHD_QTY.ToInt32(0);
                            newPart.DateEndDt = checkingProduction.CHP_DAT_FIN.ToDateTime(true);
                            newPart.Comment = chpDetRow.CHD_DES.ToString();
                            newPart.CpyId = GetWsCompanyId(newPart.WsId);
                            newPart.RemainingQuantity = row.REMAINING_QTY.ToInt32(0);
                            newPart.CheckingQuantity = row.CHECKING_QTY.ToInt32(0);
                            newPart.TimeTrackingInfo = GetTrackingJobStatusWithPartialStop(empId, row.PcsId, newPart.KeyriId, newPart.KeydiId, newPart.PreAssiId, jobId, null, null, true);
                            newPart.PartialProdQuantity = row.PARTIAL_PROD_QTY.ToInt32(0);
                            parts.PartsList.Add(newPart);
                        }

                        // Skipping the single-row matching below keeps GUID details from being
                        // added a second time.
                        continue;
                    }
                }

                row = null;

                // On assembly or sub-assembly workstations a positive KEYDI_ID selects the match.
                // For example, KEYDI_ID 5 matches on PART_KEYDI_ID 5, while KEYDI_ID 0 falls back
                // to matching on KEYRI_ID.
                if (chpDetRow.KEYDI_ID.ToInt32(0) > 0 && (isAssemblyWorkstation || isSubAssemblyWorkstation))
                {
                    row = getForFormFeedbackManual.FirstOrDefault(fbk => fbk.PART_KEYDI_ID.ToInt32() == chpDetRow.KEYDI_ID.ToInt32()); // Une entité spécif
                }
                else
                {
                    row = getForFormFeedbackManual.FirstOrDefault(fbk => fbk.PART_KEYRI_ID.ToInt32() == chpDetRow.KEYRI_ID.ToInt32()); // Une entité de la rangée
                }
                // FirstOrDefault returns null when no feedback row matches, and that detail is
                // then skipped.
                if (row == null)
                {
                    continue;
                }
                // The enrichment mirrors the GUID path, with one part per detail instead of one
                // per unit.
                var newPart2 = Mappers.FbkRowToPart(row);

                if (row.PART_ASS_ID.ToInt32(0) > 0 && row.PART_PCE_ID.ToInt32(0) > 0)
                {
                    newPart2.IsMaster = masterPartIds.Contains(row.PART_PCE_ID.ToInt32(0));
                }

                newPart2.Quantity = chpDetRow.CHD_QTY.ToInt32(0);
                newPart2.DateEndDt = checkingProduction.CHP_DAT_FIN.ToDateTime(true);
                newPart2.Comment = chpDetRow.CHD_DES.ToString();
                newPart2.CpyId = GetWsCompanyId(newPart2.WsId);
                newPart2.RemainingQuantity = row.REMAINING_QTY.ToInt32(0);
                newPart2.CheckingQuantity = row.CHECKING_QTY.ToInt32(0);
                newPart2.TimeTrackingInfo = GetTrackingJobStatusWithPartialStop(empId, row.PcsId, newPart2.KeyriId, newPart2.KeydiId, newPart2.PreAssiId, jobId, null, null, true);
                newPart2.PartialProdQuantity = row.PARTIAL_PROD_QTY.ToInt32(0);
                parts.PartsList.Add(newPart2);

            }

            return parts;
        }

        /// <summary>
        /// Only a positive id from the deletion loads the employee and stops tracking, and the bars
        /// are stopped under that returned employee's id rather than empId. Any other id returns
        /// null.
        /// </summary>
        public Employee CancelTrackingForBars(int empId, int jobId)
        {
            var emplIdCancel = CheckingProductionJob_Factory.TryDeletingWithDependance(jobId, empId, sqlConnection, true);
            Employee result = null;
            if (emplIdCancel > 0)
            {
                var employee = Employee_Factory.GetById(emplIdCancel, sqlConnection).First();
                result = Mappers.EmployeeRowToEmployee(employee);
                // The bars are rebuilt from the job after the deletion call, and they are what
                // StopTrackingForBars receives.
                var bars = GetBarsFromJob(empId, jobId);
                StopTrackingForBars(result.Id, jobId, bars);
            }
            return result;
        }

        public Bars GetBarsFromJob(int empId, int jobId)
        {
            var checkingProductionDetailTable = CheckingProductionDetail_Factory.GetByJobId(jobId);
            var checkingProduction = CheckingProduction_Factory.GetByJobId(jobId).FirstOrDefault();
            var detailList = checkingProductionDetailTable.ToList();
            var pcsIds = new HashSet<int>(detailList.Select(pcs => pcs.PCS_ID.ToInt32(0)));

            // Passing -1 for company and workstation with the Bar entity type queries bars without
            // the workstation context used for parts.
            var getForFormFeedbackManual = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1, empId, ProductionEntityType.Bar, false, pcsIds, true, sqlConnection);
            var bars = new Bars();
            foreach (var chpDetRow in checkingProductionDetailTable)
            {
                // Bars are matched by KEYRI_ID only, and the first matching feedback row wins.
                var row = getForFormFeedbackManual.FirstOrDefault(fbk => fbk.PART_KEYRI_ID.ToInt32() == chpDetRow.KEYRI_ID.ToInt32());
                if (row == null)
                {
                    continue;
                }
                var newBar = Mappers.FbkRowToBar(row);
                newBar.Comment = chpDetRow.CHD_DES.ToString();
                newBar.CpyId = GetWsCompanyId(row.WS_ID.ToInt32(0)); // Nécessaire pour store lorsque synchro hors-ligne
                newBar.Supplier = chpDetRow.CHD_SUPPLIER.ToString();
                newBar.DateEndDt = checkingProduction.CHP_DAT_FIN.ToDateTime(true);
                newBar.PartialProdQuantity = row.PARTIAL_PROD_QTY.ToInt32(0);
                newBar.CheckingQuantity = row.CHECKING_QTY.ToInt32(0);
                // Quantity comes from the detail row, while the remaining, checking and partial
                // quantities come from the feedback row.
                newBar.Quantity = chpDetRow.CHD_QTY.ToInt32(0);
                newBar.Casting = chpDetRow.CHD_TRA.ToString();
                newBar.RemainingQuantity = row.REMAINING_QTY.ToInt32(0);

                bars.BarsList.Add(newBar);
            }
            return bars;
        }

        public Operation GetOperationForTracking(int empId, int opeId)
        {
            var opeService = new OperationService();
            var operation = opeService.GetOperation(opeId, true);
            // An operation without a workstation is passed on with workstation id 0.
            var wsId = operation.WorkstationId.HasValue ? operation.WorkstationId.Value : 0;
            // The single operation is wrapped in a list so it can go through the same tracking
            // routine used for operation lists.
            AddTrackingInfoToOperations(empId, wsId, new List<Operation> { operation }, true);
            return operation;
        }

        /// <summary>
        /// Follows the bars cancellation step for step, with bundles rebuilt from the job and
        /// stopped under the returned employee's id.
        /// </summary>
        public Employee CancelTrackingForBundles(int empId, int jobId)
        {
            var emplIdCancel = CheckingProductionJob_Factory.TryDeletingWithDependance(jobId, empId, sqlConnection, true);
            Employee result = null;
            if (emplIdCancel > 0)
            {
                var employee = Employee_Factory.GetById(emplIdCancel, sqlConnection).First();
                result = Mappers.EmployeeRowToEmployee(employee);
                var bundles = GetBundlesFromJob(empId, jobId);
                StopTrackingForBundles(result.Id, jobId, bundles);
            }
            return result;
        }
    }
}
