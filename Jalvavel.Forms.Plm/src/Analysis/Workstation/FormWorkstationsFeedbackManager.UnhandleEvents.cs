/*
 * Detaches the workstation feedback form's control and background-worker handlers and implements
 * several of those handlers. Deleting a non-conformance moves a quantity between fabrication
 * monitor records and drops the matching error records, then saves both tables together and
 * refreshes the view. Changing the workstation rewrites the shared `data` element and, when the
 * chart view is on and the save button is disabled, reloads the charts. The toolbar, period and
 * tooling-type handlers mostly lead into OnRefreshView, OnRefreshBars or OnRefreshParts. The times
 * button opens a modal dialog for the current workstation and period.
 */
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : Jalvavel.Forms.Data.FormStandardManager<FormWorkstationsFeedback>
    {
        /// <summary>
        /// Detaches every handler wired to the form's grids, tab strip, menu items, period toolbar,
        /// binding source and background workers. Each line removes one specific delegate, so a
        /// handler renamed elsewhere must be renamed here too, or it stays attached.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The base class detaches its own handlers before the form-specific ones are removed.
            base.UnhandleEvents();
            base.Form.dgvWorkstationFilter.BeginLoadDataAuto -= dgvBars_BeginLoadData;
            base.Form.spTabStrip1.SelectedTabChanging -= spTabStrip1_SelectedTabChanging;
            ((DevComponents.DotNetBar.ButtonItem)base.Form.cmBtnWorkstation).PopupOpen -= m_btnAttendanceActivate_PopupOpen;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnAttendanceActivate).Click -= m_btnAttendanceActivate_Click;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnAttendanceDeactivate).Click -= btnAttendanceDeactivate_Click;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnWaiting).Click -= BtnWaiting_Click;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnRefresh).Click -= BtnRefresh_Click;
            base.Form.btnGraphics.CheckedChanged -= BtnGraphics_CheckedChanged;
            base.Form.dgvBars.BeginLoadDataAuto -= dgvParts_BeginLoadData;
            base.Form.dgvBars.CellDoubleClick -= dgvBarsParts_CellMouseDown;
            base.Form.dgvBars.DataGridViewKeyPressEnter -= btnGraphics_Click;
            base.Form.dgvBars.LoadingDataAuto -= dgvParts_LoadingData;
            base.Form.dgvBars.LoadDataAutoCompleted -= dgvParts_LoadCompleted;
            ((DevComponents.DotNetBar.ButtonItem)base.Form.cmBtnBars).PopupOpen -= menuBars_PopupOpen;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnHistoBar).Click -= btnHistoBar_Click;
            ((DevComponents.DotNetBar.ButtonItem)base.Form.cmBtnParts).PopupOpen -= CmbBtnParts_PopupOpen;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnHistoPart).Click -= btnHistoPart_Click;
            ((DevComponents.DotNetBar.ButtonItem)base.Form.cmBtnOperations).PopupOpen -= OnBtnHistoOperation_PopupOpen;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnHistoOperation).Click -= OnBtnHistoOperation_Click;
            base.Form.bgwChart7.ComboList.SelectedIndexChanged -= ToolingTypeCombo_SelectedIndexChanged;
            // The DoWork and RunWorkerCompleted handlers are removed together for each worker
            // listed here, from bgwLoadGraphs through bgwKpi.
            base.Form.bgwLoadGraphs.RunWorkerCompleted -= bgwLoadCharts_RunWorkerCompleted;
            base.Form.bgwLoadGraphs.DoWork -= bgwLoadCharts_DoWork;
            base.Form.bgwChart1.DoWork -= bgwLoadFeedbacks_DoWork;
            base.Form.bgwChart1.RunWorkerCompleted -= bgwLoadFeedbacks_RunWorkerCompleted;
            base.Form.bgwChart3.DoWork -= _doWork_Feedback_CSL_INI;
            base.Form.bgwChart3.RunWorkerCompleted -= _doWork_Feedback_CSL_INI_Completed;
            base.Form.bgwChart4.DoWork -= _doWork_Feedback_CSL_INI_Graph;
            base.Form.bgwChart4.RunWorkerCompleted -= _doWork_Feedback_CSL_INI_Graph_Completed;
            base.Form.bgwChart5.DoWork -= _doWork_Feedback_CSL_SELECT;
            base.Form.bgwChart5.RunWorkerCompleted -= _doWork_Feedback_CSL_SELECT_Completed;
            base.Form.bgwChart6.DoWork -= _doWork_Feedback_CSL_SELECT_Graph;
            base.Form.bgwChart6.RunWorkerCompleted -= _doWork_Feedback_CSL_SELECT_Graph_Completed;
            base.Form.bgwChart7.DoWork -= QuantityWorker_DoWork;
            base.Form.bgwChart7.RunWorkerCompleted -= QuantityWorker_RunWorkerCompleted;
            base.Form.bgwKpi.DoWork -= bgwLoadGraphs_DoWork;
            base.Form.bgwKpi.RunWorkerCompleted -= bgwLoadGraphs_RunWorkerCompleted;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnLevelBars).MouseDown -= btnAttribute_MouseDown;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnTimes).Click -= BtnTimes_Click;
            base.Form.periodToolBar1.FindButtonClick -= PeriodToolBar_FindButtonClick;
            base.Form.periodToolBar1.StartDateChanged -= PeriodToolBar_StartDateChanged;
            base.Form.periodToolBar1.EndDateChanged -= PeriodToolBar_EndDateChanged;
            ((ElnoRa.EnumSelectorItem<ElnoRa.Data.Alridex.Plan.CalendarView>)base.Form.periodSelector).ValueChanged -= PeriodSelector_ValueChanged;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnOee).Click -= btnAttribute_Click;
            base.Form.dgvWorkstationFilter.LoadingDataAuto -= dgvBars_LoadingData;
            base.Form.dgvWorkstationFilter.LoadDataAutoCompleted -= dgvBars_LoadCompletedBar;
            base.Form.dgvParts.BeginLoadDataAuto -= dgvPartsFeedback_BeginLoadData;
            base.Form.dgvParts.LoadDataAutoCompleted -= dgvPartsFeedback_LoadCompleted;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnNonConformanceCreate).Click -= OnBtnNonConformanceCreate_Click;
            ((DevComponents.DotNetBar.BaseItem)base.Form.btnNonConformanceDelete).Click -= BtnNonConformanceDelete_Click;
            base.Form.dgvParts.LoadingDataAuto -= dgvPartsFeedback_LoadingData;
            base.Form.dgvOperations.BeginLoadDataAuto -= dgvOperations_BeginLoadData;
            base.Form.dgvOperations.LoadingDataAuto -= dgvOperations_LoadingData;
            base.Form.dgvOperations.LoadDataAutoCompleted -= dgvOperations_LoadDataCompleted;
            base.Form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            base.Form.bsWorkstation.CurrentItemChanged -= BsWorkstation_CurrentItemChanged;
        }
        /// <summary>
        /// Deletes the non-conformance records behind the selected part-feedback rows. For each row
        /// it moves one unit of the monitor quantity from another workstation's record back to this
        /// workstation's record, removes the error row, and then saves both tables in one database
        /// call.
        /// </summary>
        private void BtnNonConformanceDelete_Click(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row> feedbackRows;
            string message;
            // The IDs collected here drive the error lookup, and their count is compared with the
            // number of error rows found.
            System.Collections.Generic.List<int> feedbackIds = new System.Collections.Generic.List<int>();
            message = ValvoNia.Base.Traduction.TradWord("791B(Ws_FeedbackAnalysis) - {0}");
            feedbackRows = new System.Collections.Generic.List<NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row>();
            foreach (System.Windows.Forms.DataGridViewRow gridRow in base.Form.dgvParts.SelectedRow)
            {
                var selectedRow = gridRow.DataBoundItem as NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row;
                // If any selected row is not bound to a feedback row, the method returns without a
                // message, and nothing is changed or saved.
                if (selectedRow is null)
                {
                    return;
                }
                feedbackRows.Add(selectedRow);
                // An ID that cannot be converted becomes 0.
                feedbackIds.Add(selectedRow.FFC_ID.ToInt32(0));
            }
            NormeLin.Plm.Fab_Error.Fab_Error_Table fabErrors = NormeLin.Plm.Fab_Error.Fab_Error_Factory.GetByFfcId(feedbackIds.ToArray());
            // Each selected feedback row must have exactly one error row. For example, with 3 rows
            // selected and 2 error rows found, a warning is shown and nothing is saved.
            if (fabErrors.Count != feedbackIds.Count)
            {
                // The extra detail (found count / selected count) is appended to the message only
                // when a debugger is attached. Users see only the translated message.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    message += System.Environment.NewLine + string.Format("{0}/{1} 行 が記録されています。", fabErrors.Count, feedbackIds.Count);
                }
                ElnoRa.MessageBox.Show(message, base.Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // Loads every monitor record for the distinct LMF IDs of the found errors, so the loop
            // below can match them in memory.
            NormeLin.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Table monitors = NormeLin.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Factory.GetByLmfId(fabErrors.Select(f => f.LMF_ID.ToInt32(0)).Distinct().ToArray());
            foreach (var feedbackRow in feedbackRows)
            {
                // The error row is matched by feedback ID. If none matches, the loop stops with a
                // warning.
                var fabErrorRow = fabErrors.FirstOrDefault(f => f.FFC_ID.ToInt32(0) == feedbackRow.FFC_ID.ToInt32(0));
                if (fabErrorRow is null)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        message += System.Environment.NewLine + string.Format("NC REPORT (id={0}) の NC 記録が見つかりませんでした。", feedbackRow.FFC_ID.ToInt32(0));
                    }
                    ElnoRa.MessageBox.Show(message, base.Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                // The monitor with the same LMF ID and this row's workstation receives the unit.
                // The first monitor with the same LMF ID and any other workstation gives the unit
                // up. Both must exist, or the method warns and returns.
                var sameWsMonitor = monitors.FirstOrDefault(f => f.LMF_ID.ToInt32(0) == fabErrorRow.LMF_ID.ToInt32(0) && f.WS_ID.ToInt32(0) == feedbackRow.WS_ID.ToInt32(0));
                var otherWsMonitor = monitors.FirstOrDefault(f => f.LMF_ID.ToInt32(0) == fabErrorRow.LMF_ID.ToInt32(0) && f.WS_ID.ToInt32(0) != feedbackRow.WS_ID.ToInt32(0));
                if (sameWsMonitor is null)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        message += System.Environment.NewLine + string.Format("ws_id={0} で lmf_id={1} の記録が見つかりませんでした。", feedbackRow.WS_ID.ToInt32(0), fabErrorRow.LMF_ID.ToInt32(0));
                    }
                    ElnoRa.MessageBox.Show(message, base.Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                if (otherWsMonitor is null)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        message += System.Environment.NewLine + string.Format("ws_id<>{0} で lmf_id={1} の記録が見つかりませんでした。", feedbackRow.WS_ID.ToInt32(0), fabErrorRow.LMF_ID.ToInt32(0));
                    }
                    ElnoRa.MessageBox.Show(message, base.Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                // Example: this workstation's quantity 3 and the other's 1 become 4 and 0, and the
                // record at 0 is removed from the monitor table.
                sameWsMonitor.LMM_QTY = sameWsMonitor.LMM_QTY.ToInt32(0) + 1;
                otherWsMonitor.LMM_QTY = otherWsMonitor.LMM_QTY.ToInt32(0) - 1;
                if (otherWsMonitor.LMM_QTY.ToInt32(0) == 0)
                {
                    monitors.Remove(otherWsMonitor);
                }
                // The error row is removed from the table that is saved below. Monitors changed
                // for earlier rows are saved only if every row passes its checks.
                fabErrors.Remove(fabErrorRow);
            }
            // Both tables are added to one database object and saved with a single Save call.
            // Every early return above skips this call.
            using (NormeLin.SP_Database database = new NormeLin.SP_Database()) {
                database.Add(fabErrors);
                database.Add(monitors);
                database.Save();
            }
            // Reloads the view so that the grids show the saved state.
            OnRefreshView(true);
        }
        private void BsWorkstation_CurrentItemChanged(object sender, System.EventArgs e)
        {
            // The clone keeps the element as it was before the update, so it can be compared after
            // `data` changes.
            ValvoNia.Base.Element previousElement = data.Clone();
            int wsId = -1;
            var wsRow = base.Form.bsWorkstation.Current as NormeLin.Plm.Ws.Ws_Row;
            if (wsRow is null == false)
            {
                // An ID that is missing or cannot be converted yields -1, which is handled the
                // same as having no current row: an empty name and ID -1.
                if ((wsId = wsRow.WS_ID.ToInt32(-1)) != -1)
                {
                    string wsName = wsRow.WS_NAM.ToString();
                    data.Set(wsName, wsId);
                    base.Form.btnLevelWorkstation.SelectedElement = wsName;
                }
                else
                {
                    data.Set(string.Empty, -1);
                    base.Form.btnLevelWorkstation.SelectedElement = string.Empty;
                }
            }
            else
            {
                data.Set(string.Empty, -1);
                base.Form.btnLevelWorkstation.SelectedElement = string.Empty;
            }
            // Work is done only when the selected workstation actually changed. The kept detail
            // selections of bars, parts and operations are reset first.
            if (previousElement != data)
            {
                InitKeepDetailBar();
                InitKeepDetailPart();
                InitKeepDetailOperation();
                if (base.Form.tsBtnSave.Enabled == false)
                {
                    if (base.Form.btnGraphics.Checked)
                    {
                        // The charts reload here only when the ProductionManager module is absent.
                        // Controls are disabled and the filter grid shows its wait animation while
                        // UpdateCharts runs.
                        if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager) == false)
                        {
                            EnableControls(false);
                            base.Form.dgvWorkstationFilter.EnableWaitAnim = true;
                            UpdateCharts(false);
                        }
                    }
                }
            }
        }
        private void BtnWaiting_Click(object sender, System.EventArgs e)
        {
            // The checked state is toggled by hand on each click. Then only the bars or parts tab
            // reloads, and other tabs get no refresh.
            base.Form.btnWaiting.Checked = !base.Form.btnWaiting.Checked;
            if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelBars)
            {
                OnRefreshBars();
            }
            else if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelParts)
            {
                OnRefreshParts();
            }
        }
        private void BtnRefresh_Click(object sender, System.EventArgs e)
        {
            // The refresh is ignored while the save button is enabled.
            if (base.Form.tsBtnSave.Enabled == false)
            {
                OnRefreshView(true);
            }
        }
        private void BtnGraphics_CheckedChanged(object sender, System.EventArgs e)
        {
            // The KPI dock panels follow the graphics toggle in both directions, but the charts
            // reload only when it is switched on and the save button is disabled.
            UpdateKpiDockPanelsVisibility();
            if (base.Form.tsBtnSave.Enabled == false)
            {
                if (base.Form.btnGraphics.Checked)
                {
                    UpdateCharts(false);
                }
            }
        }
        private void PeriodToolBar_FindButtonClick(object sender, System.EventArgs e)
        {
            OnRefreshView(false);
        }
        private void PeriodSelector_ValueChanged(object sender, System.EventArgs e)
        {
            // A period value of -1 does not trigger a refresh.
            if ((int)base.Form.periodSelector.Value != -1)
            {
                OnRefreshView(false);
            }
        }
        private void ToolingTypeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The field becomes null when the selected item is not a ToolingTypeProperty. The
            // refresh runs in either case.
            toolingTypeProperty = base.Form.bgwChart7.ComboList.SelectedItem as ValvoNia.Base.TradCombos.ToolingTypeProperty;
            OnRefreshView(false);
        }
        private void PeriodToolBar_StartDateChanged(object sender, System.EventArgs e)
        {
        }
        private void PeriodToolBar_EndDateChanged(object sender, System.EventArgs e)
        {
        }
        private void BtnTimes_Click(object sender, System.EventArgs e)
        {
            // The dialog receives the current workstation ID, the toolbar's start and end dates,
            // and the workstation table. The using block disposes the dialog after it closes.
            using (FormWsWeekTimesManager weekTimesManager = new FormWsWeekTimesManager(data.ID, base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate, wsTable))
            {
                weekTimesManager.Load();
                weekTimesManager.ShowDialog();
            }
        }
    }
}
