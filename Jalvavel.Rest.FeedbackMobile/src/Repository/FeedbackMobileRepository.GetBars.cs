/*
 * Reads and records manual production feedback for nesting bars at one workstation. Each method
 * first looks up the workstation and the company parameters, then loads rows from the manual
 * feedback view filtered by company, workstation and employee. Read methods map those rows to Bar
 * objects. Write methods map incoming bars back onto the loaded rows and save them, together with
 * any feedback error rows, through a single SP_Database Save. SaveBar hands off to
 * SaveBarAfterPartialProduction when the bar's time-tracking job carries the partial production
 * checking action.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NormeLin;
using NormeLin.Plm.Feedback;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.ConfigurationParams;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        /// Compared with the CHJ_ACT of a bar's time-tracking job in SaveBar; a match sends the
        /// save to SaveBarAfterPartialProduction instead of the normal path.
        /// </summary>
        private const int PartialProductionCheckingAction = 3;

        #region CRUDs

        /// <summary>
        /// Lists unfinished nesting rows for the workstation, with no piece filter. The
        /// previous-workstation filter is switched on only when the workstation's
        /// FbkPreviousWsFilter is nonzero.
        /// </summary>
        public List<Bar> GetBars(int employeeId, int cpyId, int wsId)
        {
            Bar bar;
            var bars = new List<Bar>();
            var ws = GetWorkstation(employeeId, cpyId, wsId);
            var companyParameters = GetCompanyParameters(cpyId);

            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId,
                ProductionEntityType.Nesting, ws.FbkPreviousWsFilter != 0,
                /*pcsIds*/ null, /*unfinishedOnly*/ true, sqlConnection, ws.WsAlias,
                companyParameters.GestionGuid, companyParameters.bPreAssemblage,
                companyParameters.PreparationDegreeManagement, companyParameters.DefaultPreparationDegree,
                companyParameters.ProdPriorityMode, false);

            fbkTable.CheckTableDatas();
            // Profiles are fetched once for the distinct NESTING_PRF_ID values across all rows, so
            // the mapper can look up each row's profile without a query per row. For example, rows
            // with profile ids 5, 5 and 7 give one lookup for {5, 7}.
            var profilesTable = Profile_Factory
                .GetAllProfiles(new HashSet<int>(new HashSet<int>(fbkTable.Select(fbk => fbk.NESTING_PRF_ID.ToInt32()).ToList())), sqlConnection);

            foreach (var fbk in fbkTable)
            {
                bar = Mappers.FbkRowToBar(fbk, profilesTable);

                // Context fields come from the call arguments and the row, and are set after
                // mapping so they hold these values whatever the mapper filled in.
                bar.WsId = wsId;
                bar.WsName = fbk.WS_NAM.ToString();
                bar.EmpId = employeeId;
                bar.CpyId = cpyId;
                bar.NestingAnyDoc = fbk.NESTING_ANY_DOC.ToInt32();

                bars.Add(bar);
            }

            return bars;
        }

        /// <summary>
        /// Loads the rows for every PcsId in the list with unfinishedOnly false, so bars whose rows
        /// are already finished can still be matched.
        /// </summary>
        public void SaveBars(int employeeId, int cpyId, int wsId, Bars bars)
        {
            SP_Database db;
            Feedback_Error_Table feedbackErrorRows;
            var productionFinishedErrors = new Bars();
            var ws = GetWorkstation(employeeId, cpyId, wsId);
            var companyParameters = GetCompanyParameters(cpyId);

            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Nesting, false,
                new HashSet<int>(bars.BarsList.Select(pcs => pcs.PcsId)), /*unfinishedOnly*/ false, sqlConnection, ws.WsAlias,
                companyParameters.GestionGuid, companyParameters.bPreAssemblage,
                companyParameters.PreparationDegreeManagement, companyParameters.DefaultPreparationDegree,
                companyParameters.ProdPriorityMode, false);

            // The mapper receives the empty productionFinishedErrors collection, which it can fill
            // with bars it does not apply to the table; those bars become error rows on the next
            // line.
            fbkTable = Mappers.PutBarsIntoFbkTable(fbkTable, bars, productionFinishedErrors);

            feedbackErrorRows = Mappers.BarsToFbkErrorRow(productionFinishedErrors, Feedback_Error_Factory.GetEmptyTable(sqlConnection));

            // Error rows and feedback rows are added to the same SP_Database and written by one
            // Save call.
            using (db = new SP_Database())
            {
                db.Add(feedbackErrorRows);
                db.Add(fbkTable);
                db.Save();
            }
        }

        /// <summary>
        /// Fetches a single piece among unfinished rows and maps only the first row returned.
        /// Unlike GetBars, no profiles table is passed to the mapper and WsName is not set.
        /// </summary>
        public Bar GetBar(int employeeId, int cpyId, int wsId, int pcsId)
        {
            View_Feedback_Man_Row fbkManRow;
            var pcsIds = new HashSet<int>();

            pcsIds.Add(pcsId);

            var ws = GetWorkstation(employeeId, cpyId, wsId);
            var companyParameters = GetCompanyParameters(cpyId);

            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Nesting, false,
                pcsIds, /*unfinishedOnly*/ true, sqlConnection, ws.WsAlias,
                companyParameters.GestionGuid, companyParameters.bPreAssemblage,
                companyParameters.PreparationDegreeManagement, companyParameters.DefaultPreparationDegree,
                companyParameters.ProdPriorityMode, false);

            fbkTable.CheckTableDatas();

            fbkManRow = fbkTable.GetFirst();

            var bar = Mappers.FbkRowToBar(fbkManRow);
            bar.EmpId = employeeId;
            bar.CpyId = cpyId;
            bar.WsId = wsId;
            bar.NestingAnyDoc = fbkManRow.NESTING_ANY_DOC.ToInt32();

            return bar;
        }

        public void SaveBar(int employeeId, int cpyId, int wsId, Bar bar)
        {
            // If TimeTrackingInfo is null, the job id is null and the lifted comparison "null > 0"
            // is false, so the normal save path runs.
            var timeTrackingJobId = bar.TimeTrackingInfo?.TimeTrackingJobId;

            if (timeTrackingJobId > 0)
            {
                var ch = CheckingProductionJob_Factory.GetById(timeTrackingJobId.Value);
                if (ch.GetFirst().CHJ_ACT.ToInt32() == PartialProductionCheckingAction)
                {
                    this.SaveBarAfterPartialProduction(employeeId, cpyId, wsId, timeTrackingJobId.Value, bar);
                    return;
                }
            }

            SP_Database db;
            View_Feedback_Man_Row fbkManRow;
            Feedback_Error_Table feedbackErrorRow;
            var pcsIds = new HashSet<int>();
            var ws = GetWorkstation(employeeId, cpyId, wsId);
            var companyParameters = GetCompanyParameters(cpyId);

            pcsIds.Add(bar.PcsId);

            // unfinishedOnly is false here, so a piece whose row is finished is still found rather
            // than falling into the error branch.
            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Nesting, false,
                pcsIds, /*unfinishedOnly*/ false, sqlConnection, ws.WsAlias,
                companyParameters.GestionGuid, companyParameters.bPreAssemblage,
                companyParameters.PreparationDegreeManagement, companyParameters.DefaultPreparationDegree,
                companyParameters.ProdPriorityMode, false);

            using (db = new SP_Database())
            {
                if (fbkTable.HasData())
                {
                    fbkManRow = fbkTable.GetFirst();

                    fbkManRow = Mappers.BarToRow(bar, fbkManRow);

                    db.Add(fbkTable);

                    // Available quantity is remaining minus quantity already in checking. For
                    // example, remaining 10 and checking 4 give 6; a bar quantity of 9 becomes 3,
                    // and that excess of 3 is what goes into the error row. The reduction happens
                    // after BarToRow has run on the row.
                    double availableQuantity = fbkManRow.REMAINING_QTY.ToInt32() - fbkManRow.CHECKING_QTY.ToInt32();
                    if (bar.Quantity > availableQuantity)
                    {
                        bar.Quantity = bar.Quantity - availableQuantity;

                        feedbackErrorRow = Mappers.BarToFbkErrorRow(bar, Feedback_Error_Factory.GetEmptyTable(sqlConnection));

                        db.Add(feedbackErrorRow);
                    }
                }
                else
                {
                    // When no row exists for the piece, the whole bar is recorded as a feedback
                    // error row.
                    feedbackErrorRow = Mappers.BarToFbkErrorRow(bar, Feedback_Error_Factory.GetEmptyTable(sqlConnection));

                    db.Add(feedbackErrorRow);
                }


                // The feedback row and any error row added above are written together in this
                // single Save call.
                db.Save();
            }
        }
        #endregion CRUDs
    }
}
