/*
 * Loads parts for manual feedback at a workstation and writes edited parts back. GetParts, GetPart
 * and SaveParts each fetch the workstation and company parameters first, then feed them to the
 * same manual-feedback view query and turn its rows into Part models. GetPartsByKeydiId skips that
 * query and reads parts directly by a keydi id. SaveParts merges the incoming parts into the
 * fetched feedback table, builds one error row per part collected in forSaveParts, and saves both
 * tables through a single SP_Database instance. All reads use the repository's shared
 * sqlConnection.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Part;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Processes.Api.Model;
using NormeLin;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        /// Returns one Part per view row for the workstation. Profiles and master flags are loaded
        /// in bulk before the loop, so the loop itself makes no further queries.
        /// </summary>
        public List<Part> GetParts(int employeeId, int cpyId, int wsId)
        {
            Part part;
            var res = new List<Part>();
            var company = GetCompanyParameters(cpyId);
            // The last argument is true here, where GetPart and SaveParts pass false.
            var ws = GetWorkstation(employeeId, cpyId, wsId, true);

            // The fifth argument is true only when the workstation's FbkProAffPreviousNext is
            // positive. Null is passed where GetPart and SaveParts pass a set of piece ids.
            var datas = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId,
                                                                           wsId,
                                                                           employeeId,
                                                                           ProductionEntityType.Part,
                                                                           ws.FbkProAffPreviousNext > 0,
                                                                           null,
                                                                           true,
                                                                           sqlConnection,
                                                                           ws.WsAlias,
                                                                           company.GestionGuid,
                                                                           company.bPreAssemblage,
                                                                           company.PreparationDegreeManagement,
                                                                           company.DefaultPreparationDegree,
                                                                           company.ProdPriorityMode,
                                                                           company.bPhase,
                                                                           false);

            // Runs before any row is projected, as in the other two view-based methods.
            datas.CheckTableDatas();
            var prfIds = datas.Select(fbk => fbk.PART_PRF_ID.ToInt32()).ToList();
            // The HashSet removes repeated piece ids, so several rows for one piece, for example
            // three rows with piece 12, send 12 to the master lookup once.
            var pfcIds = new HashSet<int>(datas.Select(fbk => fbk.PART_PCE_ID.ToInt32())
                                                .ToList());
            // One bulk call returns the piece ids that are master or finished. GetPart instead
            // makes one call for its single piece.
            var master = Part_Factory.AllMasterOrFinished(pfcIds, sqlConnection);
            var profiles = Profile_Factory.GetAllProfiles(new HashSet<int>(prfIds), sqlConnection);
            foreach (View_Feedback_Man_Row fbk in datas)
            {
                part = fbk.FbkRowToPart(profiles);
                // Only rows with both a positive piece id and a positive assembly id get IsMaster
                // from the bulk result. Other rows keep whatever FbkRowToPart set.
                if (fbk.PART_PCE_ID.ToInt32() > 0 && fbk.PART_ASS_ID.ToInt32() > 0)
                {
                    part.IsMaster = master.Contains(fbk.PART_PCE_ID.ToInt32());
                }

                // The employee, workstation and company ids come from the arguments, not from the
                // row. The remaining ids and the workstation name are copied from the view row.
                part.EmpId = employeeId;
                part.KeyriId = fbk.PART_KEYRI_ID.ToInt32();
                part.PreAssiId = fbk.PART_PREASSI_ID.ToInt32();
                part.WsId = wsId;
                part.WsName = fbk.WS_NAM.ToString();
                part.KeydiId = fbk.PART_KEYDI_ID.ToInt32();
                part.PartAnyDoc = fbk.PART_ANY_DOC.ToInt32();
                part.CpyId = cpyId;
                res.Add(part);
            }

            return res;
        }

        /// <summary>
        /// Does no workstation or company lookup. Each Part_Row is converted by PartRowToPart with
        /// the caller's employee and company ids.
        /// </summary>
        public List<Part> GetPartsByKeydiId(int employeeId, int cpyId, int keydiId)
        {
            var datas = Part_Factory.GetByKeydiId(cpyId, employeeId, keydiId);
            var res = new List<Part>();
            foreach (Part_Row prt in datas)
            {
                res.Add(prt.PartRowToPart(employeeId, cpyId));
            }

            return res;
        }

        /// <summary>
        /// Runs the view query restricted to a one-element set holding pcsId, with the
        /// previous/next flag forced to false.
        /// </summary>
        public Part GetPart(int employeeId, int cpyId, int wsId, int pcsId)
        {
            var pcsIds = new HashSet<int>();
            Processes.Api.Model.Workstation ws = GetWorkstation(employeeId, cpyId, wsId, false);
            CompanyParam company = GetCompanyParameters(cpyId);
            pcsIds.Add(pcsId);
            var feedbackTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId,
                                                                                   wsId,
                                                                                   employeeId,
                                                                                   ProductionEntityType.Part,
                                                                                   false,
                                                                                   pcsIds,
                                                                                   true,
                                                                                   sqlConnection,
                                                                                   ws.WsAlias,
                                                                                   company.GestionGuid,
                                                                                   company.bPreAssemblage,
                                                                                   company.PreparationDegreeManagement,
                                                                                   company.DefaultPreparationDegree,
                                                                                   company.ProdPriorityMode,
                                                                                   company.bPhase);
            feedbackTable.CheckTableDatas();
            // Only the first row is used, even if the query returns several.
            var fbkRow = feedbackTable.GetFirst();
            // No profile dictionary is passed here, unlike GetParts, which hands over preloaded
            // profiles.
            var part = fbkRow.FbkRowToPart(null);
            // Unlike GetParts, this also requires the row's PDE_TYP to be Part before IsMaster is
            // looked up.
            if (fbkRow.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Part
                && fbkRow.PART_ASS_ID.ToInt32() > 0
                && fbkRow.PART_PCE_ID.ToInt32() > 0)
            {
                // The piece id is passed as a string to the single-piece master check.
                part.IsMaster = Part_Factory.IsMasterOrFinished(fbkRow.PART_PCE_ID.ToString(), sqlConnection);
            }

            part.EmpId = employeeId;
            // WsId is taken from the row's WS_ID, whereas GetParts uses the wsId argument.
            part.WsId = fbkRow.WS_ID.ToInt32();
            part.WsName = fbkRow.WS_NAM.ToString();
            part.PartAnyDoc = fbkRow.PART_ANY_DOC.ToInt32();
            part.CpyId = cpyId;
            return part;
        }

        /// <summary>
        /// Requires parts.PartsList to hold at least one part, because the tracking step takes its
        /// first element.
        /// </summary>
        public void SaveParts(int employeeId, int cpyId, int wsId, Parts parts)
        {
            var forSaveParts = new Parts();

            Processes.Api.Model.Workstation ws = GetWorkstation(employeeId, cpyId, wsId, false);
            CompanyParam company = GetCompanyParameters(cpyId);

            // Loads only the rows for the incoming piece ids, with repeats collapsed by the
            // HashSet. The seventh argument is false here, where both read methods pass true.
            View_Feedback_Man_Table feedbackTabe = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId,
                                                                                                      wsId,
                                                                                                      employeeId,
                                                                                                      ProductionEntityType.Part,
                                                                                                      false,
                                                                                                      new HashSet<int>(parts.PartsList.Select(pcs => pcs.PcsId)),
                                                                                                      false,
                                                                                                      sqlConnection,
                                                                                                      ws.WsAlias,
                                                                                                      company.GestionGuid,
                                                                                                      company.bPreAssemblage,
                                                                                                      company.PreparationDegreeManagement,
                                                                                                      company.DefaultPreparationDegree,
                                                                                                      company.ProdPriorityMode,
                                                                                                      false, false);

            // Starts empty and receives one row per entry in forSaveParts below.
            Feedback_Error_Table errTable = Feedback_Error_Factory.GetEmptyTable(sqlConnection);
            // The returned table replaces the fetched one, and that result is what gets saved.
            // forSaveParts is passed in so the mapper can collect parts into it.
            feedbackTabe = Mappers.PutPartsIntoFbkTable(feedbackTabe,
                                                        parts,
                                                        forSaveParts,
                                                        true,
                                                        null,
                                                        null,
                                                        WsParamGetter.IsFeedbackGuidDetail(wsId));

            // NewRow registers each error row in errTable before PartToFbkErrorRow fills its
            // fields from the part.
            foreach (Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part pd in forSaveParts.PartsList)
            {
                var errRow = new Feedback_Error_Row(errTable.GetTable());
                errTable.NewRow(errRow);
                pd.PartToFbkErrorRow(errRow);
            }

            // The error table is added before the feedback table. The tracking step gets this same
            // sql instance before the single Save call.
            using (var sql = new SP_Database(null))
            {
                sql.Add(errTable);
                sql.Add(feedbackTabe);
                // Only the first part is used for tracking. An empty PartsList makes First throw
                // InvalidOperationException before Save, after the feedback query has already run.
                Part firstPart = parts.PartsList.First();
                SaveLastTrackingId(wsId, firstPart, sql);
                sql.Save();
            }
        }
    }
}
