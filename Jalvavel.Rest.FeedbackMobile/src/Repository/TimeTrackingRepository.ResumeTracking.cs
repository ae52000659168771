/*
 * Resumes a paused production tracking and rebuilds its production entities, and stops tracking
 * for a job's parts, closing the job and saving feedback only when the stopping employee is the
 * job's sole tracker. ResumeTracking ends the open break, then reloads the job's operations and
 * workstation to query feedback rows, each mapped and enriched with tracking info.
 * StopTrackingForParts runs StopTracking, then TerminateJob and GetTotalProductionTime, maps the
 * parts into feedback and error tables and saves them together. Every step reads and writes
 * through the repository's shared sqlConnection.
 */
namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using Jalvavel.Rest.FeedbackMobile.Ancillary;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Rest.FeedbackMobile.Model;
    using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
    using NormeLin;
    using NormeLin.Plm.Feedback;
    using NormeLin.Plm.Feedback.View_Feedback_Man;
    using NormeLin.Plm.Ws;
    using AssemblyTrackingInfo = NormeLin.Plm.Feedback.AssemblyTrackingInfo;
    using Jalvavel.Rest.FeedbackMobile.FeedbackException;

    public partial class TimeTrackingRepository : BaseRepository
    {
        public ProductionEntities ResumeTracking(int empId, int prodId)
        {
            CheckingProduction_Row cp = null;
            cp = CheckingProduction_Factory.GetById(prodId, sqlConnection).FirstOrDefault();
            CheckingProductionBreak_Table cpBreak = CheckingProductionBreak_Factory.GetOnBreakByCheckingProductionId(prodId, sqlConnection);
            // The open break reaches ResumeChecking only through this row, so it must be attached
            // before that call.
            cp.CheckingProductionBreakTable = cpBreak;

            CheckingProductionBreak_Factory.ResumeChecking(cp);

            CheckingProductionDetail_Table cpDetOfCp = CheckingProductionDetail_Factory.GetByJobId(cp.CHJ_ID.ToInt32(), sqlConnection);
            // These PCS ids become the filter set for the feedback query below.
            List<int> currOpListIds = cpDetOfCp.Select(cpDet => cpDet.PCS_ID.ToInt32()).ToList();

            Ws_Row wsOfCp = Ws_Factory.GetById(cp.WS_ID.ToInt32(), sqlConnection).First();

            ProductionEntities prodEntities = new ProductionEntities();

            bool isAssemblyWorkstation = wsOfCp.IsAssemblyWorkstation();
            bool isSubAssemblyWorkstation = wsOfCp.IsSubAssemblyWorkstation();
            var companyParams = GetCompanyParameters(wsOfCp.CPY_ID.ToInt32());
            // The last argument is true for either assembly or sub-assembly workstations.
            var partsOfCp = View_Feedback_Man_Factory.GetForFormFeedbackManual(wsOfCp.CPY_ID.ToInt32(), wsOfCp.WS_ID.ToInt32(), empId, ValvoNia.Base.Enums.ProductionEntityType.All, false, new HashSet<int>(currOpListIds), false, this.sqlConnection, wsOfCp.WS_ALIAS.ToInt32(), companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, companyParams.bPhase, isAssemblyWorkstation || isSubAssemblyWorkstation);
            // Fetched once and reused for every entity in the loop, not queried per part.
            CheckingProduction_Table allByEmpNotTerminated = CheckingProduction_Factory.GetNotTerminatedByEmployee(empId, sqlConnection);
            // The first row's type decides the whole result: type 2 returns the job's parts from
            // GetPartsFromJob and skips the loop; an empty query result makes First throw
            // InvalidOperationException.
            if (partsOfCp.First().PDE_TYP.ToInt32() == 2)
                return ((ProductionEntities)GetPartsFromJob(empId, cp.CHJ_ID.ToInt32()));

            foreach (var part in partsOfCp)
            {
                ProductionEntity pEntity = Mappers.FbkRowToProductionEntity(part);
                AddTrackingInfoToProdEntity(empId, pEntity, allByEmpNotTerminated);
                prodEntities.ProductionEntityList.Add(pEntity);
            }
                

            return prodEntities;
        }

        private bool StopTracking(int empId, int jobId, ProductionEntities entities, CheckingProductionJob_Table allJobsByJobId, string from = null)
        {
            CheckingProduction_Table checkingProduction_Table = CheckingProduction_Factory.GetByJobId(jobId, sqlConnection);
            // True only when the job has at least one tracking and all of them belong to empId;
            // for example trackings by employees 5 and 5 give true for 5, while 5 and 7 give
            // false, as does an empty table.
            bool isEmpTracking = checkingProduction_Table.Count == 1 && checkingProduction_Table[0].EMP_ID.ToInt32() == empId || checkingProduction_Table.Any(cp => cp.EMP_ID.ToInt32() == empId) && !checkingProduction_Table.Any(cp => cp.EMP_ID.ToInt32() != empId);
            foreach (var prodItem in entities.ProductionEntityList)
            {
                // For automatic stops, any item whose piece is tracked on another job by someone
                // else aborts the whole stop with EXISTING_TRACKING before anything is stopped.
                if (!string.IsNullOrEmpty(from) && from == "AUTO")
                {
                    Part part = prodItem as Part;
                    int timeTrackingProd = prodItem.TimeTrackingInfo.TimeTrackingProdId.Value;
                    if (GetOtherJobByEmpPcsForOtherEmp(empId, prodItem.PcsId, part.KeyriId, part.KeydiId, part.PreAssiId, null) != null)
                        throw new FeedbackException.SpFeedbackMobileBusinessException(ERROR_CSTS.EXISTING_TRACKING);
                }
                // Traceability info is generated only for non-empty lists, keyed by the item's
                // tracking production id, which must have a value.
                if (prodItem.ListAssemblyTraceability != null && prodItem.ListAssemblyTraceability.Any())
                {
                    List<AssemblyTrackingInfo> assemblyTrackingInfoList = new List<AssemblyTrackingInfo>();
                    assemblyTrackingInfoList = Mappers.AssemblyTrackingInfoDtoListToAssemblyTrackingInfoList(prodItem.ListAssemblyTraceability);
                    int? prodTrackingId = prodItem.TimeTrackingInfo.TimeTrackingProdId;
                    CheckingProductionInfos_Factory.Generate(prodTrackingId.Value, assemblyTrackingInfoList, sqlConnection);
                }

                // Edits land on detail rows of the first job in allJobsByJobId, the same table
                // handed to StopChecking below; First throws if no detail has the item's PcsId.
                CheckingProductionDetail_Row cpd = allJobsByJobId.FirstOrDefault().GetCheckingProductionDetailTable().First(cpdr => cpdr.PCS_ID.ToInt32() == prodItem.PcsId);

                cpd.CHD_DES = prodItem.Comment;

                // Exact type comparison, so a type derived from Bar would not get casting and
                // supplier copied.
                if (prodItem.GetType() == typeof(Bar))
                {
                    Bar bar = (Bar)prodItem;
                    cpd.CHD_TRA = bar.Casting;
                    cpd.CHD_SUPPLIER = bar.Supplier;
                }
            }

            // Runs whether or not the employee is the sole tracker; the returned flag only tells
            // the caller whether to terminate the job.
            CheckingProduction_Factory.StopChecking(allJobsByJobId.FirstOrDefault(), empId);
            return isEmpTracking;
        }

        private double? GetTotalProductionTime(int jobId)
        {
            CheckingProduction_Table cpTable = CheckingProduction_Factory.GetByJobId(jobId, sqlConnection);
            // Sums the production time of every tracking row of the job; a job with no rows yields
            // 0 seconds.
            TimeSpan totalSeconds = new TimeSpan();

            foreach (var row in cpTable)
            {
                TimeSpan timeProd = CheckingProduction_Factory.GetProductionTime(((CheckingProduction_Row)row).CHP_ID.ToInt32(), sqlConnection);
                totalSeconds += timeProd;
            }

            return totalSeconds.TotalSeconds;
        }


        private ProcessingMonitorManDetail_Table TerminateJob(int empId, int jobId, CheckingProductionJob_Table allJobsByJobId)
        {
            // Termination happens before the rows are reloaded, so the processing monitor is built
            // from the post-termination state.
            CheckingProductionJob_Factory.TerminateJob(allJobsByJobId, allJobsByJobId.FirstOrDefault(), empId);
            CheckingProduction_Table allByJobId = null;

            allByJobId = CheckingProduction_Factory.GetByJobId(jobId, sqlConnection);
            CheckingProductionJob_Factory.DesactivateJob(jobId, sqlConnection);

            return CreateProcessingMonitor(empId, allByJobId);
        }

        public void StopTrackingForParts(int empId, int jobId, Parts parts)
        {
            // Company and workstation come from the first part; an empty PartsList throws here.
            int cpyId = parts.PartsList.First().CpyId;

            CheckingProductionJob_Table cpjTable = CheckingProductionJob_Factory.GetTreeNotTerminatedByJobId(jobId, false, sqlConnection);
            int wsId = parts.PartsList.First().WsId;
            ValvoNia.Base.ConfigurationParams.CompanyParam companyParams = GetCompanyParameters(cpyId);

            bool isEmpTracking = StopTracking(empId, jobId, parts, cpjTable);

            // Another employee still tracks this job, so it stays open and no feedback is saved.
            if (!isEmpTracking)
            {
                return;
            }

            // Its monitor details feed PutPartsIntoFbkTable below.
            ProcessingMonitorManDetail_Table processingMonitorManDetail_Table = TerminateJob(empId, jobId, allJobsByJobId: cpjTable);

            parts.InputTotalTime = GetTotalProductionTime(jobId);

            Parts outPartsInfos = new Parts();

            // Unlike ResumeTracking, this query asks for parts only, uses workstation alias -1 and
            // passes false for phase and assembly flags, filtered to the submitted parts' PCS ids.
            var partsOfCp = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, empId, ValvoNia.Base.Enums.ProductionEntityType.Part, false, new HashSet<int>(parts.PartsList.Select(pcs => pcs.PcsId)), false, this.sqlConnection, -1, companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);
            Feedback_Error_Table feedback_Error_Table = Feedback_Error_Factory.GetEmptyTable(this.sqlConnection);

            // Besides returning the filled feedback rows, this fills outPartsInfos, whose parts
            // become error rows in the next loop.
            partsOfCp = Mappers.PutPartsIntoFbkTable(partsOfCp, parts, outPartsInfos, true, jobId, processingMonitorManDetail_Table, WsParamGetter.IsFeedbackGuidDetail(wsId));

            foreach (Part part in outPartsInfos.PartsList)
            {
                Feedback_Error_Row feedback_Error_Row = new Feedback_Error_Row(feedback_Error_Table.GetTable());
                // The row is created against the table's schema, then registered in it before its
                // fields are mapped.
                feedback_Error_Table.NewRow(feedback_Error_Row);
                Mappers.PartToFbkErrorRow(part, feedback_Error_Row);
            }

            // Error rows, feedback rows and the last tracking id are queued in one database object
            // and written by a single Save.
            using (SP_Database db = new SP_Database())
            {
                db.Add(feedback_Error_Table);
                db.Add(partsOfCp);

                //Production tracking save
                Part part0 = parts.PartsList.First();
                SaveLastTrackingId(part0.WsId, part0, db);
                db.Save();
            }
        }
    }
}
