/*
 * Builds a status report of drawings for one company, filtered by project names and drawing status
 * codes given as comma-separated text. SetInitialInfo must succeed first: it fills the company
 * header, loads the company's feedback types and resolves the names and codes into the project
 * list and status-id set that the later steps read. BuildRetValBase then loads the drawings of
 * those projects having those statuses, adds one element per drawing that has a quantity row, and
 * calls BuildRetValFeedback for each element to attach produced-quantity and time figures per
 * feedback type. BuildErrorRetVal replaces the header with an error message instead, and Dispose
 * empties the shared state.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Analysis.BilanAnalysis;


namespace Jalvavel.Interfaces.Sysaro.WebApi
{
    public class StatusDataBuilder : IDisposable
    {
        #region private variable
        /// <summary>
        /// Set by SetInitialInfo and reused by BuildRetValFeedback for its production and time
        /// queries.
        /// </summary>
        private int cpyId;
        private StatusData retVal;
        private List<ProjectDataClass> bradavanPrj;
        private HashSet<int> bradavanSttId;

        /// <summary>
        /// Loaded in SetInitialInfo, which rejects an empty table; BuildRetValFeedback walks it in
        /// order to group production rows, so the feedback step needs it set.
        /// </summary>
        private Feedback_Type_Table fdbTypeTable;
        #endregion
        #region public properties
        public StatusData RetVal { get { return retVal; } }
        public int CpyId { get { return cpyId; } }
        #endregion
        public StatusDataBuilder()
        {
            retVal = new StatusData();
            bradavanPrj = new List<ProjectDataClass>();
            bradavanSttId = new HashSet<int>();
        }

        /// <summary>
        /// After this call RetVal returns null and the project and status sets are empty.
        /// </summary>
        public void Dispose()
        {
            retVal = null;
            bradavanPrj.Clear();
            bradavanSttId.Clear();
        }
        /// <summary>
        /// Only Company carries the message, e.g. "Error: timeout"; Company_Code keeps whatever
        /// SetInitialInfo wrote, and all elements are dropped.
        /// </summary>
        public void BuildErrorRetVal(string errorMessage)
        {
            retVal.Company = string.Format("Error: {0}", errorMessage);
            retVal.Elements.Clear();
        }
        /// <summary>
        /// Returns false on a null company, empty project text, no feedback types, no matching
        /// project or no recognised status; header fields written before such a return stay set.
        /// The lists are never cleared here, so a second call adds to the projects and statuses of
        /// the first.
        /// </summary>
        public bool SetInitialInfo(CompanyListElement cpyData, string prj, string status)
        {
            #region initial verifications
            if (cpyData == null || string.IsNullOrEmpty(prj))
                return false;
            cpyId = cpyData.cpyId;
            #endregion
            #region retVal
            retVal.Company_Code = cpyData.cpyCod;
            retVal.Company = cpyData.cpyNam;
            #endregion
            #region feedback_type_table
            fdbTypeTable = Feedback_Type_Factory.GetByCpyId(cpyId);
            if (fdbTypeTable.Count == 0)
                return false;
            #endregion
            #region project
            // Empty entries are dropped, so "A,,B" gives two names; spaces around names are
            // removed when each name is used.
            string[] bradavanPrjName = prj.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Project_Table prjTable = Project_Factory.GetByCpyIdWithContract(cpyId, false);
            // A lone "sysaro", in any case, selects every project of the company instead of a
            // name list.
            if (bradavanPrjName.Length == 1 && string.Compare(bradavanPrjName[0], "sysaro", true) == 0)
            {
                // Every project row is copied without a duplicate check.
                foreach (Project_Row row in prjTable)
                {
                    ProjectDataClass p = new ProjectDataClass();

                    p.ComId = row.COM_ID.ToInt32(0);
                    p.ComNam = ((Project_Base_Row)row).COM_NAM.ToTrim();

                    p.CntId = ((Project_Base_Row)row).CNT_ID.ToInt32(0);
                    p.CntNam = row.CNT_NAM.ToTrim();
                    bradavanPrj.Add(p);
                }
            }
            else
            {
                foreach (string prjName in bradavanPrjName)
                {
                    // Single quotes are doubled so a name containing an apostrophe still forms a
                    // valid DataTable filter expression.
                    string filter = string.Format("COM_NAM='{0}'", prjName.Trim().Replace("'", "''"));
                    Project_Row[] rows = prjTable.Select(filter);
                    if (rows == null || rows.Length == 0)
                        continue;
                    // A name repeated in the list adds its project once; names with no matching
                    // project are skipped silently.
                    if (bradavanPrj.Find(o => o.ComNam == prjName.Trim()) == null)
                    {
                        ProjectDataClass p = new ProjectDataClass();

                        p.ComId = rows[0].COM_ID.ToInt32(0);
                        p.ComNam = ((Project_Base_Row)rows[0]).COM_NAM.ToTrim();

                        p.CntId = ((Project_Base_Row)rows[0]).CNT_ID.ToInt32(0);
                        p.CntNam = rows[0].CNT_NAM.ToTrim();
                        bradavanPrj.Add(p);
                    }
                }
            }
            if (bradavanPrj.Count == 0)
                return false;
            #endregion
            #region status ids
            // With no status text, only BPOK drawings are selected.
            if (string.IsNullOrEmpty(status))
                status = "BPOK";
            // The text is upper-cased before splitting, so "bpok, new" selects BPOK and New.
            string[] bradavanStatus = status.Trim().ToUpper().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            DrawingStatus sttId = (DrawingStatus)(-1);
            foreach (string item in bradavanStatus)
            {
                // The -1 sentinel is reset for each token, so an unknown token adds nothing
                // instead of repeating the previous status.
                sttId = (DrawingStatus)(-1);
                switch (item.Trim())
                {
                    case "NEW": sttId = DrawingStatus.New; break;
                    case "BPOK": sttId = DrawingStatus.BPOK; break;
                    case "CALLD": sttId = DrawingStatus.CallOnCustomerDesign; break;
                    case "FORDRW": sttId = DrawingStatus.CompanyDrawingResponsibility; break;
                    case "FORFIL": sttId = DrawingStatus.ForFilling; break;
                    case "CHCKUP": sttId = DrawingStatus.CaptainCheck; break;
                    case "CHCKOK": sttId = DrawingStatus.CaptainCheckOk; break;
                    case "TOPROD": sttId = DrawingStatus.Validate; break;
                    case "Blocked": sttId = DrawingStatus.Validate; break;
                }
                if (sttId != (DrawingStatus)(-1))
                    bradavanSttId.Add((int)sttId);
            }
            if (bradavanSttId.Count == 0)
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// Returns false when no drawing or quantity row is found, or on any exception; elements
        /// added before an exception stay in RetVal.
        /// </summary>
        public bool BuildRetValBase()
        {
            Drawing_Table dwgTable = null;
            DataTable prjTable = null;
            try
            {
                List<ElementData> bradavan = new List<ElementData>();
                HashSet<int> bradavanComId = new HashSet<int>();
                foreach (ProjectDataClass prj in bradavanPrj)
                {
                    bradavanComId.Add(prj.ComId);
                }
                // Only drawings whose status is in the set built by SetInitialInfo are returned.
                dwgTable = Drawing_Factory.GetAllDrawingOfProjects(bradavanComId, bradavanSttId);
                if (dwgTable == null || dwgTable.Count == 0)
                {
                    return false;
                }
                // The set is reused to hold only the projects that really have drawings, so the
                // quantity query covers no empty project.
                bradavanComId.Clear();
                foreach (Drawing_Row row in dwgTable)
                {
                    bradavanComId.Add(((Drawing_Base_Row)row).COM_ID.ToInt32(0));
                }
                prjTable = Project_Factory.GetProjectDrawingQWS(bradavanComId);
                if (prjTable == null || prjTable.Rows.Count == 0)
                    return false;
                #region foreach prj

                // Elements come out grouped by project in the order of the project list, then in
                // drawing-table order.
                foreach (ProjectDataClass prj in bradavanPrj)
                {
                    string filter = string.Format("COM_ID={0}", prj.ComId);
                    Drawing_Row[] rows = dwgTable.Select(filter);

                    if (rows != null && rows.Length > 0)
                    {

                        foreach (Drawing_Row row in rows)
                        {
                            string filter2 = string.Format("COM_ID={0} and DWG_ID={1}", ((Drawing_Base_Row)row).COM_ID.ToInt32(0), row.DWG_ID.ToInt32(0));
                            DataRow[] row2 = prjTable.Select(filter2);
                            // A drawing without a quantity row gets no element at all.
                            if (row2 != null && row2.Length > 0)
                            {
                                #region init &  set element data values

                                ElementData e = new ElementData();
                                e.Project = prj.ComNam;
                                e.comId = prj.ComId;


                                // Status labels match the tokens accepted by SetInitialInfo,
                                // except New, which is shown as "A confirmer"; a status not listed
                                // leaves Status unset.
                                switch ((DrawingStatus)((Drawing_Base_Row)row).DWG_CATint)
                                {
                                    case DrawingStatus.New: e.Status = "A confirmer"; break;
                                    case DrawingStatus.BPOK: e.Status = "BPOK"; break;
                                    case DrawingStatus.CallOnCustomerDesign: e.Status = "CALLD"; break;
                                    case DrawingStatus.CompanyDrawingResponsibility: e.Status = "FORDRW"; break;
                                    case DrawingStatus.ForFilling: e.Status = "FORFIL"; break;
                                    case DrawingStatus.CaptainCheck: e.Status = "CHCKUP"; break;
                                    case DrawingStatus.CaptainCheckOk: e.Status = "CHCKOK"; break;
                                    case DrawingStatus.Validate: e.Status = "TOPROD"; break;
                                }

                                e.Drawing = ((Drawing_Base_Row)row).DWG_NAM.ToTrim();

                                e.Contract = prj.CntNam;
                                e.cntId = prj.CntId;
                                e.dwgId = row.DWG_ID.ToInt32(0);
                                e.Parts_count = row2[0]["ELM_NBR"].ToInt32(0);
                                e.Weight = Math.Round(row2[0]["ELM_POI"].ToDouble(0), 4);
                                e.Painting_Surface = Math.Round(row2[0]["ELM_Face"].ToDouble(0), 4);
                                // Must run after Parts_count and Weight are set, because the
                                // produced figures are scaled from them.
                                BuildRetValFeedback(e);
                                #endregion
                                retVal.Elements.Add(e);
                            }
                        }

                    }
                }
                #endregion
            }
            catch
            {
                return false;
            }
            return true;
        }
        private void BuildRetValFeedback(ElementData ei)
        {
            ElementDataFeedback e = null;
            double nbrMoyEl = 0, nbrMoyTotal = 0;
            double poidsMoyEl = 0, poidsMoyTotal = 0;
            int bkMarkTyp = 0;
            try
            {
                // When no command is returned the element keeps no feedback entries.
                System.Data.Common.DbCommand cmd = BilanAnalysisFactory.GetProductionMonitor(cpyId, ei.cntId, ei.comId, ei.dwgId);
                if (cmd == null)
                    return;
                Dictionary<int, BilanAnalysisFactory.timeBilanData> dctTime = BilanAnalysisFactory.GetTimeBilanInSelection(cpyId, ei.cntId, ei.comId, ei.dwgId);
                DataRow[] rows = null;
                if (cmd != null && cmd.Connection.State == ConnectionState.Closed)
                    cmd.Connection.Open();
                SP_DataTable spDt = null;
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
                if (spDt != null && spDt.Rows.Count > 0)
                {
                    string filter;
                    nbrMoyEl = 0;
                    nbrMoyTotal = 0;
                    poidsMoyEl = 0;
                    poidsMoyTotal = 0;
                    // Feedback types are read in table order; an ordinal of 1 or less is ignored,
                    // and only the first production row of each type is used.
                    foreach (Feedback_Type_Row typ in fdbTypeTable)
                    {
                        bkMarkTyp = typ.FDB_TYP_ORD.ToInt32(0);
                        if (bkMarkTyp <= 1)
                            continue;
                        filter = string.Format("PRD_ATV_TYP={0}", bkMarkTyp);
                        rows = spDt.Select(filter);
                        if (rows != null && rows.Length > 0)
                        {
                            DataRow r = rows[0];
                            // A type with ordinal 4000 or more closes the open entry and starts
                            // one named after it; lower ordinals add to the open entry, or start
                            // an "!! en cours" entry if none is open. For ordinals 2, 3, 4001, 5,
                            // 4002 this gives three entries: {2,3}, {4001,5} and {4002}.
                            if (e == null || bkMarkTyp >= 4000)
                            {
                                if (e != null)
                                {
                                    if (nbrMoyTotal > 0)
                                    {
                                        // The element's part count is scaled by the produced
                                        // share; 40 parts with 3 produced out of 12 gives 40 *
                                        // 0.25 = 10.
                                        e.Parts_Produced = Math.Round(ei.Parts_count.ToDouble(0) * (nbrMoyEl / nbrMoyTotal), 2);// nombre elem
                                        // Weight_Produced is only set when the part total is also
                                        // positive; 1200 with 50 out of 200 gives 300.
                                        if (poidsMoyTotal > 0)
                                            e.Weight_Produced = Math.Round(ei.Weight * (poidsMoyEl / poidsMoyTotal), 2);// poids
                                    }
                                    ei.Feedback.Add(e);
                                    // Totals are reset so the next entry starts from zero rather
                                    // than carrying the closed entry's sums.
                                    nbrMoyEl = 0;
                                    nbrMoyTotal = 0;
                                    poidsMoyEl = 0;
                                    poidsMoyTotal = 0;
                                }
                                e = new ElementDataFeedback();
                                if (bkMarkTyp < 4000)
                                    e.Feedback_Type = "!! en cours";
                                else
                                    e.Feedback_Type = typ.FDB_TYP_NAM.ToString();
                            }

                            #region calcul Nombre d'elem suivant le weight

                            nbrMoyEl += r["ELM_NBR"].ToInt32(0);
                            nbrMoyTotal += r["ELM_TOT"].ToInt32(0);
                            poidsMoyEl += Math.Round(r["POI_MON"].ToDouble(0), 4);     // poids produit
                            poidsMoyTotal += Math.Round(r["POI_TOT"].ToDouble(0), 4);     // poids
                            // Time data is keyed by the same ordinal; each rounded amount is added
                            // to the open entry.
                            if (dctTime != null && dctTime.ContainsKey(bkMarkTyp))
                            {
                                BilanAnalysisFactory.timeBilanData data = dctTime[bkMarkTyp];
                                e.Previsional_Time += Math.Round(data.estimatedProductionTime, 4);
                                e.Produced_Time += Math.Round(data.productionTime, 4);
                            }
                            #endregion
                        }

                    }
                    // The last open entry is never closed inside the loop, so it is scaled and
                    // added here.
                    if (e != null)
                    {
                        if (nbrMoyTotal > 0)
                        {
                            e.Parts_Produced = Math.Round(ei.Parts_count.ToDouble(0) * (nbrMoyEl / nbrMoyTotal), 2);// nombre elem
                            if (poidsMoyTotal > 0)
                                e.Weight_Produced = Math.Round(ei.Weight * (poidsMoyEl / poidsMoyTotal), 2);// poids
                        }
                        ei.Feedback.Add(e);
                    }
                }
            }
            catch
            {
                // Any failure drops all feedback of the element, including entries already added.
                ei.Feedback.Clear();
            }


        }

    }
}
