/*
 * Turns rows of a feedback view into the mobile feedback models for an employee at a workstation,
 * using the inherited sqlConnection and GetWsCompanyId for every lookup. GetProcessings finds the
 * employee's workstation assignment, climbing parent workstations when needed. If that assignment
 * allows feedback, it maps the rows of a single production entity type into a Processings result
 * and adds workstation details and company configuration. CreatePartList maps every row to a Part,
 * whatever its type. GetWsNextPrev gives the next/previous entries of one PCS_ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
using Part = Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Logic;
using Swashbuckle.Swagger;
using System.Net.Http.Formatting;
using ValvoNia;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        /// The optional token is passed unchanged to the base repository.
        /// </summary>
        public FeedbackMobileRepository(string? token = null) : base(token)
        {

        }


        /// <summary>
        /// Filters the table with a Select expression and maps each returned row in order. The
        /// result is null only when Select returns null.
        /// </summary>
        private List<WsNextPrev>? GetWsNextPrev(WsNextPrevTable nextPrevTable, int pcsId)
        {
            List<WsNextPrev>? wsNextPrev = null;
            // pcsId is an int, so the filter is a plain number, e.g. 12 gives "PCS_ID = 12".
            WsNextPrev_Row[] rows = nextPrevTable.Select($"PCS_ID = {pcsId}");

            if (rows != null)
            {
                wsNextPrev = new List<WsNextPrev>();

                for (int i = 0; i < rows.Length; i++)
                {
                    WsNextPrev wsNextPrevConverted = Mappers.WsNextPrevRowToWsNextPrev(rows[i]);

                    wsNextPrev.Add(wsNextPrevConverted);
                }
            }

            return wsNextPrev;
        }


        /// <summary>
        /// Every row becomes a Part, with no check on PDE_TYP. All parts get the given employeeId
        /// and wsId, while WsName comes from each row.
        /// </summary>
        private List<Part> CreatePartList(int employeeId, int wsId, View_Feedback_Man_Table feedbackTable)
        {
            Part part = null;
            List<Part> parts = new List<Part>();

            foreach (View_Feedback_Man_Row feedbackPart in feedbackTable)
            {
                part = Mappers.FbkRowToPart(feedbackPart, null);

                // Only rows whose piece id and assembly id are both above zero get a master check.
                // Other rows keep the IsMaster value set by the mapper.
                if (feedbackPart.PART_PCE_ID.ToInt32(0) > 0 && feedbackPart.PART_ASS_ID.ToInt32(0) > 0)
                {
                    // This runs one query per qualifying row. GetProcessings fetches the same
                    // information once for the whole table through AllMasterOrFinished.
                    part.IsMaster = NormeLin.Plm.Part.Part_Factory.IsMasterOrFinished(feedbackPart.PART_PCE_ID.ToString(), sqlConnection);
                }

                part.EmpId = employeeId;
                part.WsId = wsId;
                part.WsName = feedbackPart.WS_NAM.ToString();
                // The company id comes from the wsId parameter, so it is the same for every part
                // in the list.
                part.CpyId = this.GetWsCompanyId(part.WsId);

                parts.Add(part);
            }

            return parts;
        }


        /// <summary>
        /// The assignment and the starting workstation both come from feedbackRow's WS_ID, not from
        /// the table rows. The result is returned only if it holds at least one bundle, bar or
        /// part.
        /// </summary>
        private Processings GetProcessings(int empId, int wsId, View_Feedback_Man_Table feedbackTable, View_Feedback_Man_Row feedbackRow)
        {
            Processings processings = new Processings();

            if (feedbackTable != null && feedbackTable.GetFirst() != null)
            {
                EmpWs_Row? realEmpWs = NormeLin.Plm.EmpWs.EmpWs_Factory.GetByEmpIdWsId(empId, feedbackRow.WS_ID.ToInt32(0), this.sqlConnection).FirstOrDefault();
                Ws_Row? currentWs = NormeLin.Plm.Ws.Ws_Factory.GetById(feedbackRow.WS_ID.ToInt32(0), this.sqlConnection).FirstOrDefault();

                // The climb stops at the first ancestor where the employee has an assignment, or
                // at a workstation with no parent. currentWs then points to that workstation, and
                // it is used again for the workstation details below.
                while (realEmpWs == null && currentWs.WS_PID != DBNull.Value)
                {
                    realEmpWs = NormeLin.Plm.EmpWs.EmpWs_Factory.GetByEmpIdWsId(empId, currentWs.WS_PID.ToInt32(0), this.sqlConnection).FirstOrDefault();// On recupere l'EmpWs parent si l'EmpWs du poste actif pas trouver
                    currentWs = NormeLin.Plm.Ws.Ws_Factory.GetById(currentWs.WS_PID.ToInt32(0), this.sqlConnection).FirstOrDefault();
                }
                if (realEmpWs != null)
                {
                    // When the assignment's feedback flag is false, nothing is filled, so the
                    // empty check at the end throws.
                    if (realEmpWs.EMW_FBK.ToBoolean(false))
                    {
                        // The types present decide the branch in a fixed order: bundle, then
                        // plate, then part. Only the first type found is mapped and rows of other
                        // types are ignored. For example, a table with both plate and part rows
                        // yields only bars.
                        HashSet<int> pdeTypes = new HashSet<int>(feedbackTable.Select((fbk) => fbk.PDE_TYP.ToInt32(0)));

                        if (pdeTypes.Contains((int)ProductionEntityType.Bundle))
                        {
                            foreach (View_Feedback_Man_Row bundle in feedbackTable)
                            {
                                if (bundle.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Bundle)
                                {
                                    Jalvavel.Rest.FeedbackMobile.Model.Feedback.Bundle currentBundle = Mappers.FbkRowToBundle(bundle);

                                    currentBundle.WsId = (int)bundle.WS_ID;
                                    currentBundle.WsName = bundle.WS_NAM.ToString();
                                    currentBundle.EmpId = empId;
                                    currentBundle.CpyId = GetWsCompanyId(currentBundle.WsId);

                                    processings.Bundles.Add(currentBundle);
                                }
                            }
                        }
                        else if (pdeTypes.Contains((int)ProductionEntityType.Plate))
                        {
                            // Profiles for all nesting profile ids are loaded in one call before
                            // the rows are mapped.
                            Profile_Table profiles = Profile_Factory.GetAllProfiles(new HashSet<int>(feedbackTable.Select((fbk) => fbk.NESTING_PRF_ID.ToInt32(0)).ToList()), this.sqlConnection);

                            foreach (View_Feedback_Man_Row bar in feedbackTable)
                            {
                                if (bar.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Plate)
                                {
                                    Jalvavel.Rest.FeedbackMobile.Model.Feedback.Bar currentBar = Mappers.FbkRowToBar(bar, profiles);

                                    currentBar.WsId =  (int)bar.WS_ID;
                                    currentBar.EmpId = empId;
                                    currentBar.WsName = bar.WS_NAM.ToString();
                                    currentBar.CpyId = GetWsCompanyId(currentBar.WsId);

                                    processings.Bars.Add(currentBar);
                                }
                            }
                        }
                        else if (pdeTypes.Contains((int)ProductionEntityType.Part))
                        {
                            List<int> profileIds = feedbackTable.Select((fbk) => fbk.PART_PRF_ID.ToInt32(0)).ToList();
                            // Master/finished piece ids and part profiles are each fetched once
                            // for the whole table, then looked up per row.
                            HashSet<int> masterIds = NormeLin.Plm.Part.Part_Factory.AllMasterOrFinished(new HashSet<int>(feedbackTable.Select((fbk) => fbk.PART_PCE_ID.ToInt32(0)).ToList()), this.sqlConnection);
                            Profile_Table profiles = Profile_Factory.GetAllProfiles(new HashSet<int>(profileIds), this.sqlConnection);

                            foreach (View_Feedback_Man_Row part in feedbackTable)
                            {
                                if (part.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Part)
                                {
                                    Jalvavel.Rest.FeedbackMobile.Model.Feedback.Part currentPart = Mappers.FbkRowToPart(part, profiles);

                                    // This uses the same rule as CreatePartList: IsMaster is set
                                    // only when the assembly id and the piece id are both
                                    // positive.
                                    if (part.PART_ASS_ID.ToInt32(0) > 0 && part.PART_PCE_ID.ToInt32(0) > 0)
                                    {
                                        currentPart.IsMaster = masterIds.Contains(part.PART_PCE_ID.ToInt32(0));
                                    }

                                    currentPart.EmpId = empId;
                                    // WS_ID is read from each row, so parts can carry different
                                    // workstations and company ids.
                                    currentPart.WsId = (int)part.WS_ID;
                                    currentPart.CpyId = GetWsCompanyId(currentPart.WsId);
                                    currentPart.WsName = part.WS_NAM.ToString();

                                    processings.Parts.Add(currentPart);
                                }
                            }
                        }
                        // Workstation details and company configuration come from the workstation
                        // reached by the climb, and are set only when feedback is allowed.
                        if (currentWs != null)
                        {
                            FillWorkstation(empId, processings.Workstation, currentWs);
                            processings.ConfigFbk = this.GetCompanyConfiguration((int)currentWs.CPY_ID);
                        }
                    }
                }
            }

            // This throws NO_ENTRIES when nothing was mapped. That covers an empty table, no
            // assignment found, feedback disabled, or rows of the chosen type missing.
            if(processings.Parts.Count < 1 && processings.Bars.Count < 1 && processings.Bundles.Count < 1)
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_ENTRIES);
            }

            return processings;
        }

    }
}
