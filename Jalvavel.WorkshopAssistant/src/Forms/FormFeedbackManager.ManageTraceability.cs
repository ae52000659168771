/*
 * Shows and records traceability, weld and assembly dialogs for the feedback manager, working on
 * the current grid rows and the cached `_feedbackView` and `_checkingJobs`. ManageTraceability
 * collects the tracking entries of the open rows and, when a workstation parameter allows, adds
 * the last cast input from GetLastCastInput. It then shows FormTraceabilityManager and writes the
 * edited list back, either to one checking production or to every collected row; SaveLastCastInput
 * stores the last entry in a workstation parameter. ManageWeldManagement and
 * ManagerPieceOrAssembly open a dialog for the selected row and pass the key code it returns to
 * ManageKeyDown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.AssemblyWeld;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Part;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
        internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
        {

            /// <summary>
            /// Returns true whenever the dialog was shown, even if the user cancels it. It returns
            /// false when the button is disabled, the Parts tab is not selected or no row
            /// qualifies.
            /// </summary>
            private bool ManageTraceability()
            {
                if (Form.btnTraceability.Enabled is true && Form.tsModeChoser.SelectedTab == Form.tiParts)
                {
                    var result = false;
                    List<View_Feedback_Man_Row> rows;
                    List<AssemblyTrackingInfo> traceabilities;
                    CheckingProduction_Row checkingProduction;
                    traceabilities = new List<AssemblyTrackingInfo>();
                    rows = new List<View_Feedback_Man_Row>();
                    checkingProduction = null;

                    // Only rows whose input is not done and whose PDE_TYP converts to 2 are
                    // gathered.
                    foreach (var row in _feedbackView.Where(f => f.INPUT_DONE == CheckState.Unchecked && f.PDE_TYP.ToInt32(0) == 2))
                    {
                        // A row with a piece id but no assembly id is skipped unless Part_Factory
                        // reports the piece as master or finished. Rows with an assembly id, or
                        // with no piece id, are always kept.
                        if (row.PART_PCE_ID.ToInt32(0) > 0 && row.PART_ASS_ID.ToInt32(0) <= 0 && Part_Factory.IsMasterOrFinished(row.PART_PCE_ID.ToString()) is false)
                        {
                            continue;
                        }

                        // The row is recorded before its checking job is looked up, so a row whose
                        // job or user production is not found still receives the new list on OK.
                        rows.Add(row);
                        if (row.CHJ_ID.ToInt32(0) > 0)
                        {
                            // With no cached checking jobs, a job row falls through and
                            // contributes its own ListTraceability instead.
                            if (_checkingJobs is not null)
                            {
                                var cj = _checkingJobs.FirstOrDefault(v => v.CHJ_ID == row.CHJ_ID);
                                if (cj is null)
                                {
                                    continue;
                                }

                                if (cj.CheckingProductionForUser(false, Context.EmpId) is null)
                                {
                                    continue;
                                }

                                // Only the first user production found is kept. Later job rows
                                // still add their infos to the list, but on OK only this first
                                // production is rewritten.
                                checkingProduction ??= cj.CheckingProductionForUser(false, Context.EmpId);

                                foreach (CheckingProductionInfos_Row ck in cj.CheckingProductionForUser(false, Context.EmpId).CheckingProductionInfosTable)
                                {
                                    // Tracking number and supplier are trimmed before they go into
                                    // the list shown to the user.
                                    traceabilities.Add(new AssemblyTrackingInfo(ck.CPI_TRA.ToString().Trim(), ck.CPI_SUPPLIER.ToString().Trim()));
                                }
                                // For job rows the row's own ListTraceability is not read, because
                                // the production infos take its place.
                                continue;
                            }
                        }
                        if (row.ListTraceability is not null)
                        {
                            foreach (AssemblyTrackingInfo info in row.ListTraceability)
                            {
                                traceabilities.Add(info);
                            }
                        }
                    }
                    if (rows.Count is 0)
                    {
                        return false;
                    }
                    // Any parameter value above zero turns on remembering the last cast input.
                    var keepCastInput = WsParamGetter.GetFeedbackKeepCastInput(Context.WsId) > 0;
                    // The remembered entry is offered only when no row supplied any tracking
                    // entry.
                    if (traceabilities.Count <= 0 && keepCastInput)
                    {
                        GetLastCastInput();

                        // GetLastCastInput fills _assemblyTrackingInfo from memory, the workstation parameter or the
                        // last workstation tracking id, in that order. The entry is added only if
                        // a tracking number is present.
                        var lastCastInput = _assemblyTrackingInfo;
                        if (!string.IsNullOrWhiteSpace(lastCastInput?.TrackingNumber))
                        {
                            traceabilities.Add(_assemblyTrackingInfo);
                        }
                    }
                    using (var form = new FormTraceabilityManager(traceabilities, false))
                    {
                        form.Load();
                        // Set before the dialog opens, so a cancelled dialog still makes the
                        // method return true.
                        result = true;
                        if (form.ShowDialog() is DialogResult.OK)
                        {
                            // The dialog's list replaces the gathered one; it is checked for null
                            // further down.
                            traceabilities = form.ListTraceability;
                            if (keepCastInput)
                            {
                                if (traceabilities.Any())
                                {
                                    // The last entry of the edited list becomes the remembered
                                    // cast input and is displayed. It is saved to the parameter
                                    // only when it has a tracking number.
                                    _assemblyTrackingInfo = traceabilities.Last();
                                    DisplayAssemblyTrackingInfo();

                                    var lastCastInput = _assemblyTrackingInfo;
                                    if (!string.IsNullOrWhiteSpace(lastCastInput?.TrackingNumber))
                                    {
                                        SaveLastCastInput();
                                    }
                                }
                            }

                            if (checkingProduction is not null)
                            {
                                int chpId = checkingProduction.CHP_ID.ToInt32(0);
                                // Existing infos for the production are deleted first and then
                                // regenerated from the list, so an empty list leaves the
                                // production with an empty table.
                                CheckingProductionInfos_Factory.DeleteByGetByCheckingProduction(chpId);
                                if (traceabilities is not null && traceabilities.Count > 0)
                                {
                                    checkingProduction.CheckingProductionInfosTable = CheckingProductionInfos_Factory.Generate(chpId, traceabilities);
                                }
                                else
                                {
                                    checkingProduction.CheckingProductionInfosTable = new();
                                }
                            }
                            else
                            {
                                // Without a checking production, each collected row gets its own
                                // copy of the list, so a later change to one row's list does not
                                // reach the others.
                                foreach (var row in rows)
                                {
                                    if (traceabilities is not null && traceabilities.Count > 0)
                                    {
                                        row.ListTraceability = new List<AssemblyTrackingInfo>(traceabilities);
                                    }
                                    else
                                    {
                                        row.ListTraceability = new();
                                    }
                                }
                            }
                        }

                    }
                    return result;
                }
                return false;
            }

            /// <summary>
            /// A remembered value that already has a tracking number is kept as it is, so the
            /// lookups run only while it is blank.
            /// </summary>
            private void GetLastCastInput()
            {
                if (string.IsNullOrWhiteSpace(_assemblyTrackingInfo?.TrackingNumber))
                {
                    _assemblyTrackingInfo = WsParamGetter.GetLastCastInput(Context.WsId);

                    if (string.IsNullOrWhiteSpace(_assemblyTrackingInfo?.TrackingNumber))
                    {
                        _assemblyTrackingInfo = View_Feedback_Man_Factory.GetLastWsTrackingId(Context.WsId);
                    }
                }
            }

            private void SaveLastCastInput()
            {
                // The value is written only when exactly one parameter row with this name exists
                // for the workstation; zero or several rows leave storage unchanged.
                var logbookCastingMaxTable = WSPARAM_Factory.GetByWsIdAndWplNam(Context.WsId, "LOGBOOK__CASTING_MAX");
                if (logbookCastingMaxTable is not null && logbookCastingMaxTable.Count is 1)
                {
                    // The entry is stored serialized in WPM_X while WPM_C is cleared to DBNull.
                    logbookCastingMaxTable[0].WPM_X = AssemblyTrackingInfo.Serialize(_assemblyTrackingInfo);
                    logbookCastingMaxTable[0].WPM_C = DBNull.Value;
                    logbookCastingMaxTable.FactorySave();
                }
            }

            private void ManageWeldManagement()
            {
                // Requires the company's Welds parameter and the Parts tab.
                if (Context.Company.Parameters.Welds is true && Form.tsModeChoser.SelectedTab == Form.tiParts)
                {
                    if (Form.dgvParts.CurrentRow is not null)
                    {
                        // The row is taken from the current cell's row index and must belong to an
                        // assembly (PART_ASS_ID above zero).
                        if (Form.dgvParts.Rows[Form.dgvParts.CurrentCell.RowIndex].DataBoundItem is View_Feedback_Man_Row selectedRow && selectedRow.PART_ASS_ID.ToInt32(0) > 0)
                        {
                            AssemblyWeld_Table wTable;
                            // The finally block restores the arrow cursor even when loading the
                            // welds throws; the exception itself still propagates to the caller.
                            try
                            {
                                Form.Cursor = Cursors.WaitCursor;
                                wTable = AssemblyWeld_Factory.GetById(selectedRow.PART_ASS_ID.ToInt32(0), true);
                            }
                            finally
                            {
                                Form.Cursor = Cursors.Arrow;
                            }
                            // The weld dialog opens only when the assembly has at least one weld
                            // row.
                            if (wTable.Count > 0)
                            {
                                using (var form = new FormAssemblyWeldingPFManager(selectedRow.PART_ASS_ID.ToInt32(0), wTable))
                                {
                                    form.Load();
                                    form.ShowDialog();
                                    // The key the user left the dialog with is replayed through
                                    // ManageKeyDown, as if it had been pressed on this form.
                                    ManageKeyDown(form.KeyCodeReturn);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// With showWeld false, opens the assembly manager for the piece ids of the current
            /// Parts or Bars row. With showWeld true, opens it for the row's commercial id and
            /// assembly in weld mode. Any exception is reported in a message box instead of
            /// propagating.
            /// </summary>
            private void ManagerPieceOrAssembly(bool showWeld)
            {
                try
                {
                    // Weld mode requires electronic document management; without it the call does
                    // nothing.
                    if (!Param.ElectronicDocumentManagement && showWeld is true)
                    {
                        return;
                    }

                    var cuts = new List<int>();

                    View_Feedback_Man_Row sr = null;
                    string titleText = string.Empty;
                    int assId = 0;
                    if (showWeld is false)
                    {
                        if (Form.tsModeChoser.SelectedTab == Form.tiParts && Form.dgvParts.CurrentRow is not null)
                        {
                            // Parts rows supply a single piece id together with their assembly id
                            // and a title built from the commercial, drawing and assembly names.
                            sr = Form.dgvParts.Rows[Form.dgvParts.CurrentCell.RowIndex].DataBoundItem as View_Feedback_Man_Row;
                            cuts.Add(sr.PART_PCE_ID.ToInt32(0));
                            assId = sr.PART_ASS_ID.ToInt32(0);
                            titleText = ValvoNia.Base.Tools.StringFunctions.GetAssemblyDisplayName(sr.PART_COM_NAM.ToString(), sr.PART_DWG_NAM.ToString(), sr.PART_ASS_NAM.ToString());
                        }
                        else if (Form.tsModeChoser.SelectedTab == Form.tiBars && Form.dgvBars.CurrentRow is not null)
                        {
                            sr = Form.dgvBars.Rows[Form.dgvBars.CurrentCell.RowIndex].DataBoundItem as View_Feedback_Man_Row;
                            // Bars rows collect the piece ids of every nest detail that matches
                            // the bar or one of its sub-bars. Only ids above zero are added, assId
                            // stays 0 and the title uses the commercial name alone.
                            var nestdetTable = Nestdet_Factory.GetByMefId(sr.MEF_ID.ToInt32(0));
                            var ni = NestItem_Factory.GetBarAndSubbarsById(sr.NESTING_BAR_ID.ToInt32(0));
                            foreach (var item in ni)
                            {
                                var cut = nestdetTable.FirstOrDefault(c => c.NED_ID.ToInt32(0) == item.NED_ID.ToInt32(0));
                                if (cut is not null && cut.PCE_ID.ToInt32(0) > 0)
                                {
                                    cuts.Add(cut.PCE_ID.ToInt32(0));
                                }
                            }
                            titleText = ValvoNia.Base.Tools.StringFunctions.GetAssemblyDisplayName(sr.PART_COM_NAM.ToString(), string.Empty, string.Empty);
                        }
                        else
                        {
                            return;
                        }
                        // Distinct drops repeated piece ids; for example, two sub-bars cutting
                        // piece 5 and one cutting piece 7 give [5, 5, 7], which becomes [5, 7].
                        using (var form = new FormAssemblyManager(cuts.Distinct().ToList(), assId, titleText, Context.CncMode))
                        {
                            form.Load();
                            form.Form.Font = Form.Font;
                            form.ShowDialog(Form);
                            ManageKeyDown(form.KeyCodeReturn);
                        }
                        // Returning here keeps the non-weld path from reaching the second dialog
                        // below.
                        return;
                    }
                    else
                    {
                        // The weld path reads the Parts grid without checking the tab. Without a
                        // current cell or a feedback row, it returns silently.
                        if (Form.dgvParts.CurrentCell is null)
                        {
                            return;
                        }
                        sr = Form.dgvParts.Rows[Form.dgvParts.CurrentCell.RowIndex].DataBoundItem as View_Feedback_Man_Row;
                        if (sr is null)
                        {
                            return;
                        }
                        assId = sr.PART_ASS_ID.ToInt32(0);
                        // Rows that belong to no assembly cannot show welds, so the weld path
                        // stops here.
                        if (assId <= 0)
                        {
                            return;
                        }
                        titleText = ValvoNia.Base.Tools.StringFunctions.GetAssemblyDisplayName(sr.PART_COM_NAM.ToString(), sr.PART_DWG_NAM.ToString(), sr.PART_ASS_NAM.ToString());
                    }
                    // The weld dialog is keyed by the commercial id and assembly id rather than by
                    // a list of piece ids.
                    using (var form = new FormAssemblyManager(sr.PART_COM_ID.ToInt32(0), assId, titleText, showWeld, Context.CncMode))
                    {
                        form.Load();
                        form.Form.Font = Form.Font;
                        form.ShowDialog(Form);
                        ManageKeyDown(form.KeyCodeReturn);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from either path are shown to the user and then swallowed, so the
                    // caller continues normally.
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }
}
