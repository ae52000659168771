/*
 * Records a partial production feedback. Each method either reopens an existing
 * checking-production job and updates its detail row, or creates a new job with one detail row. It
 * then adds one main time-tracking row and any traceability rows, and writes everything with a
 * single Save on one SP_Database. Every table is registered with Add and linked to its parent with
 * AddDependency on shared key columns before Save runs. SavePartialProduction works from a
 * ProductionEntity. SavePartialProductionForPart takes a Part and, on a newly created job at a
 * workstation that isGuidWorkstation accepts, also builds CheckingProductionGuid rows from the
 * manual feedback view.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Api;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository: BaseRepository
    {

        /// <summary>
        /// TimeTrackingJobId decides whether an existing job is updated or a new one is created.
        /// Both paths add one new CheckingProduction row, so each call records one more time
        /// interval.
        /// </summary>
        public void SavePartialProduction(ProductionEntity productionEntity)
        {
            // CheckingProduction_Table
            // CheckingProductionDetail_Table

            using (SP_Database cpDB = new SP_Database())
            {
                #region JOB
                // The empty job table and its row are prepared before the branch so the create
                // branch and the MAIN section always have a cpjROW to use. The open branch
                // replaces both with the loaded job.
                CheckingProductionJob_Table cpjTBL = CheckingProductionJob_Factory.GetEmptyTable();
                CheckingProductionJob_Row cpjROW = new CheckingProductionJob_Row(cpjTBL.GetTable());

                // A null job id and an id of zero or less both lead to the create branch. For
                // example, an id of 0 creates a new job instead of reopening one.
                if (productionEntity.TimeTrackingInfo.TimeTrackingJobId != null && productionEntity.TimeTrackingInfo.TimeTrackingJobId > 0)
                {
                    // OPEN JOB
                    cpjTBL = CheckingProductionJob_Factory.GetById((int)productionEntity.TimeTrackingInfo.TimeTrackingJobId);
                    // The loaded job table must be added to cpDB so the dependencies below can
                    // point at it and the final Save includes it.
                    cpDB.Add(cpjTBL);
                    cpjROW = cpjTBL.GetFirst();

                    // MODIFIY DETAIL
                    CheckingProductionDetail_Table cdTBL = CheckingProductionDetail_Factory.GetByJobId(cpjROW.CHJ_ID.ToInt32());
                    cpDB.Add(cdTBL);
                    // Linking the detail table to the job table on CHJ_ID ties the detail rows to
                    // the job that Save writes. The MAIN section links the main table the same
                    // way.
                    cpDB.AddDependency(cdTBL, new string[] { "CHJ_ID" }, cpjTBL, new string[] { "CHJ_ID" }, "CheckingProduction_Detail_Job");

                    // Only the first detail row whose PCS_ID matches is changed, through a text
                    // filter built from PcsId. On an existing job the quantity stays as it was,
                    // and only casting, supplier and comment are rewritten.
                    CheckingProductionDetail_Row cdROW = cdTBL.SelectFirst("PCS_ID=" + productionEntity.PcsId);
                    cdROW.CHD_TRA = productionEntity.PartialProdCasting;
                    cdROW.CHD_SUPPLIER = productionEntity.PartialProdSupplier;
                    cdROW.CHD_DES = productionEntity.PartialProdComment;
                }
                else
                {
                    // CREATE JOB
                    CheckingProductionDetail_Table cpdTBL = CheckingProductionDetail_Factory.GetEmptyTable();

                    // In the create branch both tables are registered and linked before any rows
                    // are put into them.
                    cpDB.Add(cpjTBL);
                    cpDB.Add(cpdTBL);
                    cpDB.AddDependency(cpdTBL, new string[] { "CHJ_ID" }, cpjTBL, new string[] { "CHJ_ID" }, "CheckingProduction_Detail_Job");

                    cpjROW.CHJ_ACT = 1; // active (CheckingProductionJob_Row.IsActive)

                    cpjROW.EMP_ID = productionEntity.EmpId;
                    // The job row is placed in its table only after its fields are set.
                    cpjTBL.NewRow(cpjROW);

                    CheckingProductionDetail_Row cpdROW = new CheckingProductionDetail_Row(cpdTBL.GetTable());
                    // This copies whatever key the new job row holds at this point, before
                    // anything is saved, alongside the CHJ_ID link declared above.
                    cpdROW.CHJ_ID = cpjROW.CHJ_ID;
                    cpdROW.PCS_ID = productionEntity.PcsId;
                    // Quantity is written only when the job is created. Reopening a job never
                    // updates it.
                    cpdROW.CHD_QTY = productionEntity.TimeTrackingInfo.TimeTrackingQty;
                    cpdROW.CHD_TRA = productionEntity.PartialProdCasting;
                    cpdROW.CHD_SUPPLIER = productionEntity.PartialProdSupplier;
                    cpdROW.CHD_DES = productionEntity.PartialProdComment;


                    cpdTBL.NewRow(cpdROW);
                }
                #endregion

                #region MAIN
                CheckingProduction_Table cpTBL = CheckingProduction_Factory.GetEmptyTable();
                CheckingProduction_Row cpROW = new CheckingProduction_Row(cpTBL.GetTable());
                // Milliseconds are removed so the end time, and the start time derived from it,
                // fall on whole seconds.
                System.DateTime cpEnd = DateTime.Now.RemoveMs();

                cpROW.CHJ_ID = cpjROW.CHJ_ID;
                cpROW.EMP_ID = productionEntity.EmpId;
                cpROW.WS_ID = productionEntity.WsId;
                cpROW.CHP_DAT_FIN = cpEnd;
                // The start is found by going back TimeTrackingDuration seconds from the end. An
                // end of 10:15:30 with a duration of 90 gives a start of 10:14:00.
                cpROW.CHP_DAT_DEB = cpEnd.AddSeconds((double)-productionEntity.TimeTrackingInfo.TimeTrackingDuration).RemoveMs();
                cpTBL.NewRow(cpROW);
                cpDB.Add(cpTBL);
                // The main row hangs off the same job table, whether that table was loaded or
                // newly created.
                cpDB.AddDependency(cpTBL, new string[] { "CHJ_ID" }, cpjTBL, new string[] { "CHJ_ID" }, "CheckingProductionMain_Job");

                #endregion

                // A null list and an empty list both skip this block, so the infos table is added
                // only when there is at least one entry.
                if (productionEntity.ListAssemblyTraceability != null)
                {
                    if (productionEntity.ListAssemblyTraceability.Any())
                    {
                        CheckingProductionInfos_Table cpiTable = CheckingProductionInfos_Factory.GetEmptyTable();
                        cpDB.Add(cpiTable);

                        // The infos table is linked to the main table on CHP_ID. Every infos row
                        // takes its CHP_ID from cpROW, the single main row added above.
                        cpDB.AddDependency(cpiTable, new string[] { "CHP_ID" }, cpTBL, new string[] { "CHP_ID" }, "CheckingProduction_Main_Info");

                        foreach (var traceabilityInfo in productionEntity.ListAssemblyTraceability)
                        {
                            // One infos row is added per traceability entry. Three entries give
                            // three rows, all with the same CHP_ID and each with its own tracking
                            // number and supplier.
                            CheckingProductionInfos_Row cpiROW = cpiTable.AddNew();
                            cpiROW.CHP_ID = cpROW.CHP_ID;
                            cpiROW.CPI_TRA = traceabilityInfo.TrackingNumber;
                            cpiROW.CPI_SUPPLIER = traceabilityInfo.Supplier;
                        }
                    }
                }

                // Nothing reaches the database before this call. Every table added to cpDB, with
                // its dependencies, is written here in one Save.
                cpDB.Save();
            }

        }
        /// <summary>
        /// Follows the same job, detail, main and traceability steps as SavePartialProduction,
        /// using a Part. CheckingProductionGuid rows are built only in the create branch, so
        /// reopening a job never adds guid rows.
        /// </summary>
        public void SavePartialProductionForPart(Part part)
        {
            using (SP_Database cpDB = new SP_Database())
            {
                #region JOB
                CheckingProductionJob_Table cpjTBL = CheckingProductionJob_Factory.GetEmptyTable();
                CheckingProductionJob_Row cpjROW = new CheckingProductionJob_Row(cpjTBL.GetTable());

                if (part.TimeTrackingInfo.TimeTrackingJobId != null && part.TimeTrackingInfo.TimeTrackingJobId > 0)
                {
                    // OPEN JOB
                    cpjTBL = CheckingProductionJob_Factory.GetById((int)part.TimeTrackingInfo.TimeTrackingJobId);
                    cpDB.Add(cpjTBL);
                    cpjROW = cpjTBL.GetFirst();

                    //gestion des modifications après coup
                    CheckingProductionDetail_Table cdTBL = CheckingProductionDetail_Factory.GetByJobId(cpjROW.CHJ_ID.ToInt32());
                    cpDB.Add(cdTBL);
                    // The detail table is linked to the job on CHJ_ID, as in the create branch.
                    cpDB.AddDependency(cdTBL, new string[] { "CHJ_ID" }, cpjTBL, new string[] { "CHJ_ID" }, "CheckingProductionDetail_Job");

                    // The first detail row matching the part's PcsId takes the new casting,
                    // supplier and comment. Its quantity is left as it was.
                    CheckingProductionDetail_Row cdROW = cdTBL.SelectFirst("PCS_ID=" + part.PcsId);
                    cdROW.CHD_TRA = part.PartialProdCasting;
                    cdROW.CHD_SUPPLIER = part.PartialProdSupplier;
                    cdROW.CHD_DES = part.PartialProdComment;
                }
                else
                {
                    // CREATE JOB
                    CheckingProductionDetail_Table cpdTBL = CheckingProductionDetail_Factory.GetEmptyTable();

                    cpDB.Add(cpjTBL);
                    cpDB.Add(cpdTBL);
                    cpDB.AddDependency(cpdTBL, new string[] { "CHJ_ID" }, cpjTBL, new string[] { "CHJ_ID" }, "CheckingProductionDetail_Job");

                    cpjROW.CHJ_ACT = 1; // active (CheckingProductionJob_Row.IsActive)

                    cpjROW.EMP_ID = part.EmpId;
                    cpjTBL.NewRow(cpjROW);

                    CheckingProductionDetail_Row cpdROW = new CheckingProductionDetail_Row(cpdTBL.GetTable());
                    cpdROW.CHJ_ID = cpjROW.CHJ_ID;
                    cpdROW.PCS_ID = part.PcsId;
                    // As in the other method, quantity is set only when the job is first created.
                    cpdROW.CHD_QTY = part.TimeTrackingInfo.TimeTrackingQty;
                    cpdROW.CHD_TRA = part.PartialProdCasting;
                    cpdROW.CHD_SUPPLIER = part.PartialProdSupplier;
                    cpdROW.CHD_DES = part.PartialProdComment;


                    cpdTBL.NewRow(cpdROW);

                    // The workstation row is read here only for its CPY_ID, which feeds the
                    // company parameters and the view query below.
                    Ws_Row ws = Ws_Factory.GetById(part.WsId, null).First();

                    if (Ws_Factory.isGuidWorkstation(part.WsId))
                    {
                        // The view query is limited to this single PcsId, so it only returns rows
                        // for the part being saved.
                        HashSet<int> pcsIDFilter = new HashSet<int>();
                        pcsIDFilter.Add(part.PcsId);

                        var companyParams = this.GetCompanyParameters(ws.CPY_ID.ToInt32(32));

                        var allPartsForFeedbackMobile = View_Feedback_Man.View_Feedback_Man_Factory.GetForFormFeedbackManual(
                                                         ws.CPY_ID.ToInt32(32),
                                                         part.WsId,
                                                         part.EmpId,
                                                         ProductionEntityType.Part,
                                                         false,
                                                         pcsIDFilter,
                                                         false,
                                                         sqlConnection,
                                                         -1,
                                                         companyParams.GestionGuid,
                                                         companyParams.bPreAssemblage,
                                                         companyParams.PreparationDegreeManagement,
                                                         companyParams.DefaultPreparationDegree,
                                                         companyParams.ProdPriorityMode);
                        // View rows are kept only when their KEYRI, KEYDI and PREASSI ids all
                        // equal the part's. Each kept row gets its own CheckingProductionGuid
                        // table, registered with cpDB and linked to the detail table.
                        foreach (View_Feedback_Man.View_Feedback_Man_Row partFromFeedbackMobile in allPartsForFeedbackMobile)
                        {
                            if (partFromFeedbackMobile.PART_KEYRI_ID.ToInt32() == part.KeyriId
                                    && partFromFeedbackMobile.PART_KEYDI_ID.ToInt32() == part.KeydiId
                                    && partFromFeedbackMobile.PART_PREASSI_ID.ToInt32() == part.PreAssiId)
                            {
                                CheckingProductionGuid_Table CPG = CheckingProductionGuid_Factory.GetEmptyTable();

                                cpDB.Add(CPG);
                                // The guid table is linked to the detail table on both CHJ_ID and
                                // PCS_ID, so its rows follow the detail row of this job and part.
                                cpDB.AddDependency(CPG,
                                    new string[] { "CHJ_ID", "PCS_ID" },
                                    cpdTBL,
                                    new string[] { "CHJ_ID", "PCS_ID" },
                                    "CheckingProductionGuid_Detail");


                                // The flag becomes true only when GuidParts is non-null, non-empty
                                // and every entry has a non-empty selected Guid. With three
                                // entries where one Guid is empty, it ends false and the else path
                                // is taken.
                                bool isGuidPartAlreadySelected = false;
                                if (part.GuidParts != null)
                                {
                                    if (part.GuidParts.Any())
                                    {
                                        isGuidPartAlreadySelected = true;
                                        foreach (var guidPart in part.GuidParts)
                                        {
                                            if (string.IsNullOrEmpty(guidPart.SelectedGuidValue.Guid))
                                            {
                                                isGuidPartAlreadySelected = false;
                                            }
                                        }
                                    }
                                }



                                if (isGuidPartAlreadySelected)
                                {
                                    View_Feedback_Man.View_Feedback_Man_Row row = partFromFeedbackMobile;
                                    row = Mappers.PartToRow(part, partFromFeedbackMobile);
                                    // When every guid is already chosen, the part is mapped onto
                                    // the view row, and SetAssemblyGuids fills CPG from that
                                    // mapped row for the new job's id.
                                    CheckingProductionGuid_Factory.SetAssemblyGuids(cpjROW.CHJ_ID.ToInt32(), row, CPG);
                                }
                                else
                                {

                                    // When any guid is still missing, one guid row is built from
                                    // the view row's own ids, with no guid values taken from the
                                    // part.
                                    CheckingProductionGuid_Row newRowValue = new CheckingProductionGuid_Row(CPG.GetTable());
                                    newRowValue.CHJ_ID = cpjROW.CHJ_ID.ToInt32();
                                    newRowValue.PCS_ID = partFromFeedbackMobile.PCS_ID.ToInt32();
                                    newRowValue.KEYDI_ID = partFromFeedbackMobile.PART_KEYDI_ID.ToInt32();
                                    newRowValue.KEYRI_ID = partFromFeedbackMobile.PART_KEYRI_ID.ToInt32();
                                    newRowValue.PREASSI_ID = partFromFeedbackMobile.PART_PREASSI_ID.ToInt32();
                                    newRowValue.ASS_ID = partFromFeedbackMobile.PART_ASS_ID.ToInt32();

                                    CPG.NewRow(newRowValue);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region MAIN
                CheckingProduction_Table cpTBL = CheckingProduction_Factory.GetEmptyTable();
                CheckingProduction_Row cpROW = new CheckingProduction_Row(cpTBL.GetTable());
                // The end time is taken after the guid work, so it reflects when this section
                // runs.
                System.DateTime cpEnd = DateTime.Now.RemoveMs();

                cpROW.CHJ_ID = cpjROW.CHJ_ID;
                cpROW.EMP_ID = part.EmpId;
                cpROW.WS_ID = part.WsId;
                cpROW.CHP_DAT_FIN = cpEnd;
                // The start is derived the same way, going back TimeTrackingDuration seconds from
                // the whole-second end.
                cpROW.CHP_DAT_DEB = cpEnd.AddSeconds((double)-part.TimeTrackingInfo.TimeTrackingDuration).RemoveMs();
                cpTBL.NewRow(cpROW);
                cpDB.Add(cpTBL);
                // The main row is linked to the job on CHJ_ID, matching SavePartialProduction.
                cpDB.AddDependency(cpTBL, new string[] { "CHJ_ID" }, cpjTBL, new string[] { "CHJ_ID" }, "CheckingProductionMain_Job");

                #endregion

                // Traceability rows are added only for a non-null, non-empty list, with one row
                // per entry, all sharing cpROW's CHP_ID.
                if (part.ListAssemblyTraceability != null)
                {
                    if (part.ListAssemblyTraceability.Any())
                    {
                        CheckingProductionInfos_Table cpiTable = CheckingProductionInfos_Factory.GetEmptyTable();
                        cpDB.Add(cpiTable);

                        cpDB.AddDependency(cpiTable, new string[] { "CHP_ID" }, cpTBL, new string[] { "CHP_ID" }, "CheckingProduction_Main_Info");

                        foreach (var traceabilityInfo in part.ListAssemblyTraceability)
                        {
                            CheckingProductionInfos_Row cpiROW = cpiTable.AddNew();
                            cpiROW.CHP_ID = cpROW.CHP_ID;
                            cpiROW.CPI_TRA = traceabilityInfo.TrackingNumber;
                            cpiROW.CPI_SUPPLIER = traceabilityInfo.Supplier;
                        }
                    }
                }

                // A single Save writes the job, detail, any guid tables, the main row and any
                // infos rows together.
                cpDB.Save();
            }

        }
    }
}
