/*
 * Records mobile production feedback for single bars and bundles against the manual feedback view,
 * or logs it as a feedback error when the view returns nothing for the piece. Each save method
 * loads the workstation and company parameters, queries the view for one piece id, and then either
 * maps the incoming model onto the first view row or builds a feedback error row. Everything
 * changed is added to one SP_Database instance and written by a single Save call. SaveBundle sends
 * time-tracked input to SaveBundleAfterPartialProduction, which, like the bar version, closes the
 * tracking job and adds up its recorded durations into the row's input time.
 */
using Jalvavel.Processes.Api.Model;
using static ValvoNia.Base.ConfigurationParams;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;


using ValvoNia.Base.Enums;
using NormeLin.Plm.Feedback;
using ValvoNia.Base.Collections;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Extensions;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using NormeLin;
using Jalvavel.Processes.Base;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        #region Part

        /// <summary>
        /// Saves a bar that was produced under time-tracking job jobId: the job is deactivated, the
        /// bar is mapped onto its view row, and the job's recorded durations are summed into
        /// INPUT_TIM.
        /// </summary>
        public void SaveBarAfterPartialProduction(int employeeId, int cpyId, int wsId,  int jobId, Bar bar)
        {
            #region Declarations
            var workstation = GetWorkstation(employeeId, cpyId, wsId, false);
            var companyParams = GetCompanyParameters(cpyId);
            // The view query takes a set of piece ids, so the single bar piece is wrapped in a
            // one-element set.
            HashSet<int> piecesId = new HashSet<int>();
            #endregion

            piecesId.Add(bar.PcsId);

            // Loaded before the database scope opens; whether it has rows decides between saving
            // feedback and logging an error.
            View_Feedback_Man_Table fbkManTab = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Bar, false, piecesId, false, 
                sqlConnection, workstation.WsAlias, companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);

            using (SP_Database hDB = new SP_Database())
            {
                // With no view row for the piece, nothing is updated and the bar is recorded as a
                // feedback error instead.
                if (fbkManTab.HasData())
                {
                    //Get Job retaled to the piece to be updated.
                    CheckingProductionJob_Table cptChProdJob = CheckingProductionJob_Factory.GetById(jobId);

                    // The job table is added to hDB before its first row is edited, so the CHJ_ACT
                    // change is part of the final Save.
                    hDB.Add(cptChProdJob);

                    cptChProdJob.GetFirst().CHJ_ACT = 0;

                    hDB.Add(fbkManTab);

                    View_Feedback_Man_Row fbkManRow = fbkManTab.GetFirst();

                    // Mapping happens on the first row only; any further rows returned by the view
                    // are left unchanged but are still added to hDB.
                    fbkManRow = Mappers.BarToRow(bar, fbkManRow);

                    // Links the feedback row to the tracking job whose durations are added below.
                    fbkManRow.CHJ_ID = jobId;

                    int? cycleTimeInSeconds = 0;

                    // Each checking production row of the job adds its own duration, so INPUT_TIM
                    // grows by the total tracked time on top of whatever value it already held.
                    foreach (CheckingProduction_Row checkingProduction_Row in CheckingProduction_Factory.GetByJobId(jobId))
                    {
                        // Worked example: start 10:00:00 and end 10:02:30 give 150 seconds; a
                        // second row of 60 seconds brings the added total to 210.
                        TimeSpan temp = (TimeSpan)(checkingProduction_Row.CHP_DAT_FIN.ToDateTime() - checkingProduction_Row.CHP_DAT_DEB.ToDateTime());
                        // Convert.ToInt32 rounds the fractional seconds to the nearest whole
                        // number instead of truncating them.
                        cycleTimeInSeconds = Convert.ToInt32(temp.TotalSeconds);
                        fbkManRow.INPUT_TIM = fbkManRow.INPUT_TIM.ToInt32()+ cycleTimeInSeconds;
                    }
                }
                else
                {
                    //Simple Error
                    Feedback_Error_Table feedback_Error_Table = Feedback_Error_Factory.GetEmptyTable(sqlConnection);

                    // The row is built from the empty table's schema and then attached with NewRow
                    // before it is filled, so the mapped values end up inside the table that is
                    // saved.
                    Feedback_Error_Row feedback_Error_Row = new Feedback_Error_Row(feedback_Error_Table.GetTable());

                    feedback_Error_Table.NewRow(feedback_Error_Row);

                    Mappers.BarToFbkErrorRow(bar, feedback_Error_Row);

                    hDB.Add(feedback_Error_Table);
                }

                // One Save writes every table added above, in either branch.
                hDB.Save();
            }
        }

        #endregion

        #region Bundle

        /// <summary>
        /// Builds a Bundle model from the first view row for pcsId and stamps it with the caller's
        /// employee, company and workstation ids.
        /// </summary>
        public Bundle GetBundle(int employeeId, int cpyId, int wsId, int pcsId)
        {
            #region Declarations
            var workstation = GetWorkstation(employeeId, cpyId, wsId, false);
            var companyParams = GetCompanyParameters(cpyId);
            HashSet<int> piecesId = new HashSet<int>();
            Bundle bundle;
            #endregion

            piecesId.Add(pcsId);


            View_Feedback_Man_Table fbkManTab = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Bundle, false, piecesId, true,
                sqlConnection, workstation.WsAlias, companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);

            // Runs before GetFirst so the row taken for mapping has been checked by the table's
            // own validation.
            fbkManTab.CheckTableDatas();
            bundle = Mappers.FbkRowToBundle(fbkManTab.GetFirst());
            bundle.EmpId = employeeId;
            bundle.CpyId = cpyId;
            bundle.WsId = wsId;
            return bundle;
        }

        /// <summary>
        /// Saves manual bundle feedback, or hands it to the partial production path when a positive
        /// time-tracking job id is present.
        /// </summary>
        public void SaveBundle(int employeeId, int cpyId, int wsId, Bundle bundle)
        {
            #region Declarations
            var workstation = GetWorkstation(employeeId, cpyId, wsId, false);
            var companyParams = GetCompanyParameters(cpyId);
            HashSet<int> piecesId = new HashSet<int>();
            double? quantity; double remainingCheckingQtyExist;
            #endregion

            TimeTrackingProcessingInfo timeInfo = bundle.TimeTrackingInfo;
            // A null TimeTrackingInfo or job id skips this block and falls through to the plain
            // save below.
            if (timeInfo?.TimeTrackingJobId is not null)
            {
                // A job id of zero or less is also treated as untracked and goes through the plain
                // save.
                if (timeInfo?.TimeTrackingJobId > 0)
                {
                    CheckingProductionJob_Table checkingProductionJob_Table = CheckingProductionJob_Factory.GetEmptyTable();

                    CheckingProductionJob_Row checkingProductionJob_Row = new CheckingProductionJob_Row(checkingProductionJob_Table.GetTable());

                    // The bundle is saved only when the job's CHJ_ACT is not 3; when it is 3,
                    // nothing is written.
                    if (CheckingProductionJob_Factory.GetById(timeInfo.TimeTrackingJobId.Value).GetFirst().CHJ_ACT.ToInt32() != 3)// phase terminer elle peut creer une table error
                        SaveBundleAfterPartialProduction(employeeId, cpyId, wsId, timeInfo.TimeTrackingJobId.Value, bundle);

                    // Returns in both cases so a tracked bundle is never also saved by the plain
                    // path.
                    return;
                }
            }

            piecesId.Add(bundle.PcsId);

            View_Feedback_Man_Table fbkManTab = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Bundle, false, piecesId, false,
                sqlConnection, workstation.WsAlias, companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);

            using (SP_Database hDB = new SP_Database())
            {
                if (fbkManTab.HasData())
                {
                    View_Feedback_Man_Row fbkManRow = fbkManTab.GetFirst();

                    // The row receives the bundle with its original quantity, before any excess is
                    // split off below.
                    fbkManRow = Mappers.BundleToRow(bundle, fbkManRow);

                    hDB.Add(fbkManTab);

                    quantity = bundle.Quantity;
                    // Available quantity is what remains minus what is already being checked; null
                    // values count as 0.
                    remainingCheckingQtyExist = fbkManRow.REMAINING_QTY.ToInt32(0) - fbkManRow.CHECKING_QTY.ToInt32(0);
                    // Worked example: remaining 10 and checking 4 leave 6; a quantity of 8 exceeds
                    // it, so bundle.Quantity becomes 2 and that excess is written as a feedback
                    // error alongside the row update. A null quantity fails the comparison and
                    // adds no error.
                    if (quantity > remainingCheckingQtyExist)
                    {
                        bundle.Quantity = (quantity - remainingCheckingQtyExist);
                        // Here the mapper fills a fresh error table and returns it, unlike the
                        // else branch, which builds and attaches the row itself.
                        Feedback_Error_Table feedback_Error_Table1 = Mappers.BundleToFbkErrorRow(bundle, Feedback_Error_Factory.GetEmptyTable(sqlConnection));
                        hDB.Add(feedback_Error_Table1);
                    }                    
                }
                else
                {
                    //Simple Error
                    Feedback_Error_Table feedback_Error_Table = Feedback_Error_Factory.GetEmptyTable(sqlConnection);

                    // Same pattern as the bar case: the row is created from the table schema and
                    // attached before mapping.
                    Feedback_Error_Row feedback_Error_Row = new Feedback_Error_Row(feedback_Error_Table.GetTable());

                    feedback_Error_Table.NewRow(feedback_Error_Row);

                    Mappers.BundleToFbkErrorRow(bundle, feedback_Error_Row);

                    hDB.Add(feedback_Error_Table);
                }

                hDB.Save();
            }
        }

        /// <summary>
        /// Mirrors SaveBarAfterPartialProduction for bundles: deactivates the tracking job, maps
        /// the bundle onto its view row, and adds the job's tracked durations to INPUT_TIM, or logs
        /// a feedback error when the view returns no row.
        /// </summary>
        public void SaveBundleAfterPartialProduction(int employeeId, int cpyId, int wsId, int jobId, Bundle bundle)
        {
            #region Declarations
            var workstation = GetWorkstation(employeeId, cpyId, wsId, false);
            var companyParams = GetCompanyParameters(cpyId);
            HashSet<int> piecesId = new HashSet<int>();
            #endregion

            piecesId.Add(bundle.PcsId);

            View_Feedback_Man_Table fbkManTab = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Bundle, false, piecesId, false,
                sqlConnection, workstation.WsAlias, companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);

            using (SP_Database hDB = new SP_Database())
            {
                if (fbkManTab.HasData())
                {
                    //Get Job retaled to the piece to be updated.
                    CheckingProductionJob_Table cptChProdJob = CheckingProductionJob_Factory.GetById(jobId);

                    hDB.Add(cptChProdJob);

                    cptChProdJob.GetFirst().CHJ_ACT = 0;

                    hDB.Add(fbkManTab);

                    View_Feedback_Man_Row fbkManRow = fbkManTab.GetFirst();

                    fbkManRow = Mappers.BundleToRow(bundle, fbkManRow);

                    fbkManRow.CHJ_ID = jobId;

                    int? cycleTimeInSeconds = 0;

                    // Summed per checking production row, exactly as in the bar method, so a job
                    // with no rows leaves INPUT_TIM unchanged.
                    foreach (CheckingProduction_Row checkingProduction_Row in CheckingProduction_Factory.GetByJobId(jobId))
                    {
                        TimeSpan temp = (TimeSpan)(checkingProduction_Row.CHP_DAT_FIN.ToDateTime() - checkingProduction_Row.CHP_DAT_DEB.ToDateTime());
                        cycleTimeInSeconds = Convert.ToInt32(temp.TotalSeconds);
                        fbkManRow.INPUT_TIM = fbkManRow.INPUT_TIM.ToInt32() + cycleTimeInSeconds;
                    }
                }
                else
                {
                    //Simple Error
                    Feedback_Error_Table feedback_Error_Table = Feedback_Error_Factory.GetEmptyTable(sqlConnection);

                    Feedback_Error_Row feedback_Error_Row = new Feedback_Error_Row(feedback_Error_Table.GetTable());

                    feedback_Error_Table.NewRow(feedback_Error_Row);

                    Mappers.BundleToFbkErrorRow(bundle, feedback_Error_Row);

                    hDB.Add(feedback_Error_Table);
                }

                hDB.Save();
            }
        }

        #endregion
    }
}
