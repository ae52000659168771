/*
 * Records a user's correction of an unmatched feedback value and removes the corrected name from
 * the mismatch lists held in the workstation summaries. Add reads the shared fbkConsolKind field
 * to choose the equivalence table and its column prefix, fills one new row and adds it to that
 * table. An unapproved row is then passed to FillPossibleMatches, while an approved one goes to
 * update_MissmatchList; the Bar kind writes no row and instead edits fbkRawTable.
 * update_MissmatchList walks workstationSummary and calls UpdateSummaryRow for each summary it
 * changes. fbkConsolKind and a non-null unmatchedValue must both be set before Add is called.
 */
namespace Jalvavel.Forms.Plm.Feedback
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin;
    using NormeLin.Plm.Feedback.FeedbackEquivAssembly;
    using NormeLin.Plm.Feedback.FeedbackEquivDrawing;
    using NormeLin.Plm.Feedback.FeedbackEquivEmployee;
    using NormeLin.Plm.Feedback.FeedbackEquivMaterial;
    using NormeLin.Plm.Feedback.FeedbackEquivMef;
    using NormeLin.Plm.Feedback.FeedbackEquivPart;
    using NormeLin.Plm.Feedback.FeedbackEquivProfile;
    using NormeLin.Plm.Feedback.FeedbackEquivProject;
    using NormeLin.Plm.Feedback.FeedbackEquivTreatment;
    using NormeLin.Plm.Feedback.FeedbackEquivWorkstation;
    using NormeLin.Plm.Feedback.FeedbackFbkRaw;
    using Jalvavel.Forms.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// Records a user correction for the kind held in fbkConsolKind. Each kind except Bar adds one
        /// equivalence row to its own table. The stored name is unmatchedValue when it is non-empty,
        /// otherwise item, while the _LIB column always receives item. Drawing, Assembly and Part
        /// rows are keyed by comId. All other kinds are keyed by CurrentCompany.ID, and comId is
        /// ignored for them.
        /// </summary>
        private void Add(int id, string item, int comId = -1, bool Approved = false)
        {
            // The row variables are declared up front, and each one is assigned in exactly one
            // case below. Material declares its own row inside a braced block instead, so its
            // variable exists only in that case.
            FeedbackEquivProject_Row row;
            FeedbackEquivDrawing_Row row2;
            FeedbackEquivAssembly_Row row3;
            FeedbackEquivPart_Row row4;
            FeedbackEquivProfile_Row row5;
            FeedbackEquivWorkstation_Row row7;
            FeedbackEquivTreatment_Row row8;
            FeedbackEquivMef_Row row9;
            FeedbackEquivEmployee_Row row10;
            // fbkConsolKind decides both which table receives the row and which column prefix is
            // written. A value with no case of its own reaches default, and the call then changes
            // nothing.
            switch (this.fbkConsolKind)
            {
                case FbkConsolKind.Project:
                    // The typed row is created over the table's DataTable but is not part of that
                    // table until NewRow is called further down.
                    row = new FeedbackEquivProject_Row((DataTable) this.equivProjectTable.GetTable());
                    // For Project the company goes into CPY_ID, while COM_ID carries the chosen
                    // project id. Drawing, Assembly and Part differ: there COM_ID holds the comId
                    // argument.
                    row.CPY_ID = CurrentCompany.ID;
                    // Only a positive id links the row to an existing record, and 0 or a negative
                    // id stores DBNull, so the equivalence is saved with no target. Example: id 12
                    // stores 12 boxed as object; id 0 or -1 stores DBNull.
                    row.COM_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    // unmatchedValue must not be null here, because .Length is read on it. An empty unmatchedValue
                    // falls back to item, so the name is never empty unless item is.
                    row.FEC_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row.FEC_LIB = item;
                    // CHOSEN is 1 for an approved correction and 0 otherwise. The same Approved
                    // flag also picks the branch taken after NewRow.
                    row.FEC_CHOSEN = Approved ? 1 : 0;
                    // Every kind that writes a row stores this same fixed status value, and it
                    // does not depend on Approved.
                    row.FEC_STA = 0x63;
                    // An approved row gets a validation date one day after the current time, so a
                    // call made at 10:00 stores 10:00 on the following day. An unapproved row
                    // leaves the date as DBNull.
                    row.FEC_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    // The creation and modification stamps come from separate DateTime.Now reads,
                    // so they can differ by a few ticks.
                    row.DATC = DateTime.Now;
                    row.DATM = DateTime.Now;
                    // The row must be added to its table before the branch below, because
                    // FillPossibleMatches receives row.DataRow and acts on it as part of the table.
                    this.equivProjectTable.NewRow(row);
                    if (!Approved)
                    {
                        // Unapproved rows go through FillPossibleMatches with equivalenceColumn and the translated
                        // reason text. Approved rows skip it and go straight to removing the name
                        // from the mismatch lists.
                        this.FillPossibleMatches(new DataRow[] { row.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        // The name passed here is the same value that was stored in FEC_NAM, so
                        // the removal targets exactly the entry this row resolves. Project lists
                        // are matched on the name alone, so no comId is passed.
                        this.update_MissmatchList((this.unmatchedValue.Length > 0) ? this.unmatchedValue : item);
                    }
                    break;

                case FbkConsolKind.Drawing:
                    row2 = new FeedbackEquivDrawing_Row((DataTable) this.equivDrawingTable.GetTable());
                    // COM_ID takes comId exactly as given. When the caller omits it, -1 is stored,
                    // and the same -1 is used for matching in update_MissmatchList.
                    row2.COM_ID = comId;
                    row2.DWG_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row2.FED_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row2.FED_LIB = item;
                    row2.FED_CHOSEN = Approved ? 1 : 0;
                    row2.FED_STA = 0x63;
                    row2.FED_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row2.DATC = DateTime.Now;
                    row2.DATM = DateTime.Now;
                    this.equivDrawingTable.NewRow(row2);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row2.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        string str = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                        // comId is passed along because Drawing mismatch entries are matched on
                        // both comId and name. The same drawing name listed under a different
                        // comId stays in the list.
                        this.update_MissmatchList(str, comId);
                    }
                    break;

                case FbkConsolKind.Assembly:
                    row3 = new FeedbackEquivAssembly_Row((DataTable) this.equivAssemblyTable.GetTable());
                    // Assembly follows the Drawing layout: comId is stored as given, and ASS_ID is
                    // linked only for a positive id.
                    row3.COM_ID = comId;
                    row3.ASS_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row3.FEA_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row3.FEA_LIB = item;
                    row3.FEA_CHOSEN = Approved ? 1 : 0;
                    row3.FEA_STA = 0x63;
                    row3.FEA_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row3.DATC = DateTime.Now;
                    row3.DATM = DateTime.Now;
                    this.equivAssemblyTable.NewRow(row3);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row3.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        // As with Drawing, the removal is limited to entries that carry this
                        // comId.
                        this.update_MissmatchList((this.unmatchedValue.Length > 0) ? this.unmatchedValue : item, comId);
                    }
                    break;

                case FbkConsolKind.Part:
                    row4 = new FeedbackEquivPart_Row((DataTable) this.equivPartTable.GetTable());
                    // Part is also keyed by comId, so the default -1 is stored when the caller
                    // passes none.
                    row4.COM_ID = comId;
                    row4.PCE_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row4.FEP_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row4.FEP_LIB = item;
                    row4.FEP_CHOSEN = Approved ? 1 : 0;
                    row4.FEP_STA = 0x63;
                    row4.FEP_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row4.DATC = DateTime.Now;
                    row4.DATM = DateTime.Now;
                    this.equivPartTable.NewRow(row4);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row4.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        // The removal matches on the pair of comId and name, the same pair used by
                        // Drawing and Assembly.
                        this.update_MissmatchList((this.unmatchedValue.Length > 0) ? this.unmatchedValue : item, comId);
                    }
                    break;

                case FbkConsolKind.Profile:
                    row5 = new FeedbackEquivProfile_Row((DataTable) this.equivProfileTable.GetTable());
                    // Profile is keyed by the current company, and the comId argument is not read
                    // in this case.
                    row5.CPY_ID = CurrentCompany.ID;
                    row5.PRF_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row5.FEP_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row5.FEP_LIB = item;
                    row5.FEP_CHOSEN = Approved ? 1 : 0;
                    row5.FEP_STA = 0x63;
                    row5.FEP_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row5.DATC = DateTime.Now;
                    row5.DATM = DateTime.Now;
                    this.equivProfileTable.NewRow(row5);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row5.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                        // This break inside the if has the same effect as the else used in the
                        // other cases: an unapproved row never reaches update_MissmatchList.
                        break;
                    }
                    this.update_MissmatchList((this.unmatchedValue.Length > 0) ? this.unmatchedValue : item);
                    break;

                case FbkConsolKind.Material:
                {
                    FeedbackEquivMaterial_Row row6 = new FeedbackEquivMaterial_Row((DataTable) this.equivMaterialTable.GetTable());
                    row6.CPY_ID = CurrentCompany.ID;
                    // Material is company-keyed like Profile, and MAT_ID is linked only when id is
                    // positive.
                    row6.MAT_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row6.FEM_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row6.FEM_LIB = item;
                    row6.FEM_CHOSEN = Approved ? 1 : 0;
                    row6.FEM_STA = 0x63;
                    row6.FEM_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row6.DATC = DateTime.Now;
                    row6.DATM = DateTime.Now;
                    this.equivMaterialTable.NewRow(row6);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row6.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        string str2 = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                        this.update_MissmatchList(str2);
                    }
                    // return is used here instead of break. Nothing follows the switch, so both
                    // end the method in the same way.
                    return;
                }
                case FbkConsolKind.Workstation:
                    row7 = new FeedbackEquivWorkstation_Row((DataTable) this.equivWorkstationTable.GetTable());
                    row7.CPY_ID = CurrentCompany.ID;
                    // Workstation rows follow the company-keyed layout, with WS_ID set to DBNull
                    // for a non-positive id.
                    row7.WS_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row7.FEW_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row7.FEW_LIB = item;
                    row7.FEW_CHOSEN = Approved ? 1 : 0;
                    row7.FEW_STA = 0x63;
                    row7.FEW_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row7.DATC = DateTime.Now;
                    row7.DATM = DateTime.Now;
                    this.equivWorkstationTable.NewRow(row7);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row7.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        string str3 = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                        this.update_MissmatchList(str3);
                    }
                    return;

                case FbkConsolKind.Treatment:
                    row8 = new FeedbackEquivTreatment_Row((DataTable) this.equivTreatmentTable.GetTable());
                    row8.CPY_ID = CurrentCompany.ID;
                    // Treatment uses the same company-keyed layout, and a non-positive id again
                    // leaves TRT_ID as DBNull.
                    row8.TRT_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row8.FET_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row8.FET_LIB = item;
                    row8.FET_CHOSEN = Approved ? 1 : 0;
                    row8.FET_STA = 0x63;
                    row8.FET_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row8.DATC = DateTime.Now;
                    row8.DATM = DateTime.Now;
                    this.equivTreatmentTable.NewRow(row8);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row8.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        string str4 = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                        this.update_MissmatchList(str4);
                    }
                    return;

                case FbkConsolKind.Mef:
                    row9 = new FeedbackEquivMef_Row((DataTable) this.equivMefTable.GetTable());
                    row9.CPY_ID = CurrentCompany.ID;
                    row9.MEF_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    // Mef uses the FEM_ prefix, the same prefix as Material, but its row goes into
                    // equivMefTable.
                    row9.FEM_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row9.FEM_LIB = item;
                    row9.FEM_CHOSEN = Approved ? 1 : 0;
                    row9.FEM_STA = 0x63;
                    row9.FEM_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row9.DATC = DateTime.Now;
                    row9.DATM = DateTime.Now;
                    this.equivMefTable.NewRow(row9);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row9.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        string str5 = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                        this.update_MissmatchList(str5);
                    }
                    return;

                case FbkConsolKind.Bar:
                {
                    // Bar reverses the usual pattern. An approved call does nothing at all: no
                    // row, no raw edit and no list update.
                    if (Approved)
                    {
                        break;
                    }
                    // Every raw feedback row accepted by FilterByNest has FFR_BAR_MM set to 0
                    // before the name is cleared. These edits are made in memory on the fbkRawTable rows.
                    using (IEnumerator<FeedbackFbkRaw_Row> enumerator = this.fbkRawTable.Where(this.FilterByNest).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.FFR_BAR_MM = 0;
                        }
                    }
                    // Once the raw rows have been reset, the name is removed from every
                    // BarMissmatchList. Neither item nor id is stored anywhere for Bar.
                    string str6 = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    this.update_MissmatchList(str6);
                    return;
                }
                case FbkConsolKind.Employee:
                    row10 = new FeedbackEquivEmployee_Row((DataTable) this.equivEmployeeTable.GetTable());
                    // Employee is company-keyed, and comId is not read here. The break at the end
                    // of this case ends the method just as the returns in the other cases do.
                    row10.CPY_ID = CurrentCompany.ID;
                    row10.EMP_ID = (id > 0) ? ((object) id) : DBNull.Value;
                    row10.FEE_NAM = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                    row10.FEE_LIB = item;
                    row10.FEE_CHOSEN = Approved ? 1 : 0;
                    row10.FEE_STA = 0x63;
                    row10.FEE_DATV = Approved ? ((object) DateTime.Now.AddDays(1.0)) : DBNull.Value;
                    row10.DATC = DateTime.Now;
                    row10.DATM = DateTime.Now;
                    this.equivEmployeeTable.NewRow(row10);
                    if (!Approved)
                    {
                        this.FillPossibleMatches(new DataRow[] { row10.DataRow }, this.equivalenceColumn, Traduction.TradWord("Donnée corrigée par l'utilisateur"));
                    }
                    else
                    {
                        string str7 = (this.unmatchedValue.Length > 0) ? this.unmatchedValue : item;
                        this.update_MissmatchList(str7);
                    }
                    break;

                default:
                    // Any kind without a case of its own leaves every table and every list
                    // untouched.
                    break;
            }
        }

        /// <summary>
        /// Removes a corrected name from the mismatch list of the current kind in every workstation
        /// summary in workstationSummary. UpdateSummaryRow runs only for a summary whose list actually
        /// changed, so unaffected summaries keep their state. A name that is absent anywhere is a
        /// no-op.
        /// </summary>
        private void update_MissmatchList(string name, int comId = -1)
        {
            // fbkConsolKind is read again for each summary, so it must not change while the loop
            // runs. UpdateSummaryRow receives that same kind.
            foreach (WorkstationSummaryRow row in this.workstationSummary.Values)
            {
                switch (this.fbkConsolKind)
                {
                    case FbkConsolKind.Project:
                        // Remove returns true only when an entry was actually removed, so
                        // UpdateSummaryRow runs only for the summaries that held the name. comId
                        // is ignored for this kind.
                        if (row.ProjectMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Drawing:
                    {
                        // The loop looks for the first entry whose comId and itemName both match.
                        // A difference in either field moves index forward, while a match or
                        // reaching the end of the list leaves the loop.
                        int index = 0;
                        while (true)
                        {
                            if (index < row.DrawingMissmatchList.Count)
                            {
                                // Example: take the list [(5,"A"),(7,"A")] with name "A" and comId
                                // 7. Index 0 fails on comId and index 1 matches, which stops the
                                // scan, so (7,"A") is removed and (5,"A") stays.
                                if ((row.DrawingMissmatchList[index].comId != comId) || (row.DrawingMissmatchList[index].itemName != name))
                                {
                                    index++;
                                    continue;
                                }
                            }
                            // An index equal to Count means no entry matched, so nothing is
                            // removed and the summary is not refreshed. At most one entry, the
                            // first match, is removed from each summary.
                            if (index < row.DrawingMissmatchList.Count)
                            {
                                row.DrawingMissmatchList.RemoveAt(index);
                                this.UpdateSummaryRow(row, this.fbkConsolKind);
                            }
                            break;
                        }
                        break;
                    }

                    case FbkConsolKind.Assembly:
                    {
                        // This is the same first-match search as for Drawing, applied to
                        // AssemblyMissmatchList.
                        int index = 0;
                        while (true)
                        {
                            if (index < row.AssemblyMissmatchList.Count)
                            {
                                if ((row.AssemblyMissmatchList[index].comId != comId) || (row.AssemblyMissmatchList[index].itemName != name))
                                {
                                    index++;
                                    continue;
                                }
                            }
                            if (index < row.AssemblyMissmatchList.Count)
                            {
                                row.AssemblyMissmatchList.RemoveAt(index);
                                this.UpdateSummaryRow(row, this.fbkConsolKind);
                            }
                            break;
                        }
                        break;
                    }

                    case FbkConsolKind.Part:
                    {
                        // This is the same search on PartMissmatchList. With the default comId of
                        // -1, only entries whose comId is -1 can match.
                        int index = 0;
                        while (true)
                        {
                            if (index < row.PartMissmatchList.Count)
                            {
                                if ((row.PartMissmatchList[index].comId != comId) || (row.PartMissmatchList[index].itemName != name))
                                {
                                    index++;
                                    continue;
                                }
                            }
                            if (index < row.PartMissmatchList.Count)
                            {
                                row.PartMissmatchList.RemoveAt(index);
                                this.UpdateSummaryRow(row, this.fbkConsolKind);
                            }
                            break;
                        }
                        break;
                    }

                    case FbkConsolKind.Profile:
                        if (row.ProfileMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Material:
                        if (row.MaterialMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Workstation:
                        // Only the workstation list is checked for null, and a summary without one
                        // is skipped for this kind.
                        if (row.WorkstationMissmatchList == null)
                        {
                            break;
                        }
                        if (row.WorkstationMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Treatment:
                        if (row.TreatmentMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Employee:
                        if (row.EmployeeMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Mef:
                        if (row.MefMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    case FbkConsolKind.Bar:
                        // This case is reached from Add only through the unapproved Bar path,
                        // after the raw rows have had their bar value reset.
                        if (row.BarMissmatchList.Remove(name))
                        {
                            this.UpdateSummaryRow(row, this.fbkConsolKind);
                        }
                        break;

                    default:
                        // A kind with no case here leaves every summary unchanged.
                        break;
                }
            }
        }
    }
}
