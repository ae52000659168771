/*
 * Handles the tubular nesting actions of the linear nesting manager form: running the external
 * nester on one selected bar, opening the document viewer for the selected bars, cleaning up
 * programs when nesting detail rows change workstation, and reacting to grid, property and drag
 * events. DoPathFinderTube finds the material data for the selected cutting row's workstation,
 * narrows its plate nestings to that bar, and runs the nester with event handlers attached. It
 * then reads the shared _sum, _tubeEditStates and _tubeEditResponses fields to choose between
 * showing messages and saving. The stock drag starts in treeViewStock_MouseDown and its drop state
 * is reset in treeViewStock_QueryContinueDrag.
 */
#pragma warning disable 1591
#pragma warning disable 1587
#pragma warning disable 1570
#pragma warning disable 612
#pragma warning disable 618
#pragma warning disable 108

using System;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : Jalvavel.Forms.Plm.Nesting.FormNestingManager<Jalvavel.Forms.Plm.Nesting.FormLinearNesting>
    {
        /// <summary>
        /// Runs the tube nester for the one selected cutting row, then shows the collected messages
        /// or saves the result depending on what the run reported.
        /// </summary>
        protected override void DoPathFinderTube()
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.TraceFunction, "Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager.DoPathFinderTube", "", "");
            // Acts only when exactly one row is selected; with zero or several selected rows the
            // method does nothing and shows no message.
            if (dgvOptimizeCutting.SelectedRow.Count == 1 && dgvOptimizeCutting.SelectedRow[ 0] != null)
            {
                // A row whose bound item is not an OptimizeCutting is skipped silently.
                var selectedOptimizeCutting = this.dgvOptimizeCutting.SelectedRow[ 0].DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
                if (selectedOptimizeCutting != null)
                {
                    try
                    {
                        string logMessage= "";
                        string errorMessage= "";
                        var materialData = default(Jalvavel.Solrozo.Base.Model.MaterialData);
                        // When GetMaterialDatas returns null, materialData stays null and the
                        // missing-data error branch below is taken.
                        var materialDatas = this.GetMaterialDatas(null);
                        if (materialDatas != null)
                        {
                            // Picks the first material data whose WsId equals the row's WS_ID
                            // converted to int; if several share that id, only the first is used.
                            materialData = materialDatas.FirstOrDefault( md => md.WsId == selectedOptimizeCutting.WS_ID.ToInt32(default(System.Int32)));
                        }
                        // The bar GUID serves both as the key that selects the plate nesting and
                        // as the argument passed to the nester run.
                        string barGuid = ( selectedOptimizeCutting.NestBarRow.BAR_GUID).ToString();
                        // Each of the three failure cases sets both logMessage and errorMessage; a
                        // non-empty logMessage later sends control to error reporting instead of
                        // the nester run.
                        if (materialData == null)
                        {
                            logMessage = string.Format( "33884 : Unable to find cutting machine {0}.", (object)selectedOptimizeCutting.NestBarRow.BAR_ID ?? selectedOptimizeCutting.BAR_GUID);
                            errorMessage = ValvoNia.Base.Traduction.TradWord("316 : Nesting") + " : " + ValvoNia.Base.Traduction.TradWord("33886 : Tubular nesting is not possible due to missing data.");
                        }
                        else
                        {
                            // The workstation name from the row is written onto the material data
                            // before it is handed to the nester.
                            materialData.WsName = ( selectedOptimizeCutting.WS_NAM).ToString();
                            if (materialData.PlateNestings != null)
                            {
                                // Only the plate nesting whose Key equals the bar GUID is kept;
                                // the list is cleared and refilled with that single entry, so the
                                // nester receives just this bar.
                                var plateNesting = materialData.PlateNestings.FirstOrDefault( pn => pn.Key == barGuid);
                                if (plateNesting != null)
                                {
                                    plateNesting.BarId = ( selectedOptimizeCutting.NestBarRow.BAR_ID).ToInt32(default(System.Int32));
                                    materialData.PlateNestings.Clear();
                                    materialData.PlateNestings.Add( plateNesting);
                                }
                                else
                                {
                                    logMessage = string.Format( "33887 : Unable to create a general bar header (maybe negative trim ?):{0}.", (object)selectedOptimizeCutting.NestBarRow.BAR_ID ?? selectedOptimizeCutting.BAR_GUID);
                                    errorMessage = ValvoNia.Base.Traduction.TradWord("316 : Nesting") + " : " + ValvoNia.Base.Traduction.TradWord("33886 : Tubular nesting is not possible due to missing data.");
                                }
                            }
                            else
                            {
                                logMessage = string.Format( "33888 : Unable to find if general bar header data (maybe negative trim ?){0}.", (object)selectedOptimizeCutting.NestBarRow.BAR_ID ?? selectedOptimizeCutting.BAR_GUID);
                                errorMessage = ValvoNia.Base.Traduction.TradWord("316 : Nesting") + " : " + ValvoNia.Base.Traduction.TradWord("33886 : Tubular nesting is not possible due to missing data.");
                            }
                        }
                        // The error is logged in English and shown to the user in translated form.
                        if (!string.IsNullOrEmpty( logMessage ))
                        {
                            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, logMessage, "Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager.DoPathFinderTube", "");
                            ElnoRa.MessageBox.Show(errorMessage, ValvoNia.Base.Traduction.TradWord("278 : Error"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                        }
                        else
                        {
                            // A workstation marked true in _tubeEditStates keeps the existing program name. A
                            // missing key or a null map leaves KeepSolrozoProgramName untouched.
                            if (this._tubeEditStates != null && this._tubeEditStates.TryGetValue(materialData.WsId, out var keepSolrozo) && keepSolrozo)
                            {
                                materialData.KeepSolrozoProgramName = true;
                            }
                            // A nester instance is obtained for the row's workstation name and
                            // wrapped in a proxy that raises the Error and SolrozoMessage events
                            // handled here.
                            var cutterApp = new Jalvavel.Solrozo.Base.Interfaces.NesterApplicationProxy( Jalvavel.Solrozo.Base.Helpers.ActcutManager.GetNesterApplicationInstance(( selectedOptimizeCutting.WS_NAM).ToString()));
                            cutterApp.Obj.Is3DCutting = true;
                            cutterApp.Obj.MaterialData = materialData;
                            // Handlers are attached only for the span of the run and are detached
                            // again right after it.
                            cutterApp.Error += this.OnExportOutputLine;
                            cutterApp.SolrozoMessage += this.OnNestingTubeEditData;
                            // _sum is cleared before the run so that only messages raised during
                            // this run decide the outcome below; a non-empty value after the run
                            // skips saving entirely.
                            _sum = string.Empty;
                            // A 32-bit process calls Run on the nester directly; a 64-bit process
                            // goes through WaitRunSolrozoProcess with the same quoted bar GUID, so
                            // both paths must be kept in step when the arguments change.
                            if (!Environment.Is64BitProcess)
                            {
                                cutterApp.Obj.Run( barGuid.DoubleQuotes(), -1, true, false);
                            }
                            else
                            {
                                Jalvavel.Solrozo.Base.Helpers.ActcutManager.WaitRunSolrozoProcess<Jalvavel.Solrozo.Base.Interfaces.INesterApplication>(barGuid.DoubleQuotes(), true, cutterApp);
                            }
                            // Detaching here keeps later runs from delivering their events to
                            // these handlers more than once.
                            cutterApp.Error -= this.OnExportOutputLine;
                            cutterApp.SolrozoMessage -= this.OnNestingTubeEditData;
                            // Any message left in _sum is shown and then cleared, and neither
                            // branch below runs, so nothing is saved in that case.
                            if (_sum != string.Empty)
                            {
                                ElnoRa.MessageBox.Show(_sum, ValvoNia.Base.Traduction.TradWord("33889 : Gestion nomenclature"));
                                _sum = string.Empty;
                            }
                            else
                            {
                                // When the nester reports a modified nesting, edit responses are
                                // applied and the result is saved and refreshed; when it does not,
                                // the bar is only set to stage 1 and saved.
                                if (cutterApp.Obj.IsNestingModified)
                                {
                                    var logInfo = "Linear Cutting result OK for Bar " + barGuid + ".";
                                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, logInfo, "Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager.DoPathFinderTube", "");
                                    // Edit responses are applied only when the bar's nesting is
                                    // still present and _tubeEditResponses holds a response for this bar. _tubeEditResponses
                                    // is cleared afterwards whenever that nesting is present, so
                                    // stale responses never carry over to the next bar.
                                    if (materialData != null && materialData.PlateNestings != null && materialData.PlateNestings.FirstOrDefault( pn => pn.Key == barGuid) != null)
                                    {
                                        if (this._tubeEditResponses.Any( response => response.BarGuid == barGuid))
                                        {
                                            ApplyNestingTubeEditResponses(materialData, selectedOptimizeCutting);
                                        }
                                        _tubeEditResponses.Clear();
                                    }
                                    // Saving comes before UpdateCurrentOptimizeCutting, so the
                                    // refresh works on the stored data.
                                    base.Action_Save();
                                    UpdateCurrentOptimizeCutting();
                                }
                                else if (selectedOptimizeCutting != null)
                                {
                                    // The bar stage is set on the selected row before saving, so
                                    // the save includes it.
                                    selectedOptimizeCutting.BAR_STAGE = 1;
                                    base.Action_Save();
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // Any exception raised in the block, including one thrown during the
                        // nester run, is shown in a message box rather than rethrown.
                        ElnoRa.MessageBox.Show( error);
                    }
                }
            }
        }
        /// <summary>
        /// Collects the bar GUIDs of all selected rows that CanShowDocViewerTube accepts and opens
        /// the document viewer on them in one call.
        /// </summary>
        protected override void DoDocViewerTube()
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.TraceFunction, "Jalvavel.Forms.Plm.Nesting.FormLinearNestingManager.DoDocViewerTube", "", "");
            if (dgvOptimizeCutting.SelectedRow.Count > 0 && dgvOptimizeCutting.SelectedRow[ 0] != null)
            {
                var barGuids = new System.Collections.Generic.List<string>();
                // Unlike DoPathFinderTube, every selected row is considered here, not only the
                // first one.
                foreach (System.Windows.Forms.DataGridViewRow selectedRow in dgvOptimizeCutting.SelectedRow)
                {
                    var selectedOptimizeCutting = selectedRow.DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
                    if (selectedOptimizeCutting != null)
                    {
                        if (CanShowDocViewerTube(selectedOptimizeCutting))
                        {
                            // A row without a NestBarRow yields a null GUID, which the empty check
                            // below skips.
                            string barGuid = (selectedOptimizeCutting != null && selectedOptimizeCutting.NestBarRow != null ? ( selectedOptimizeCutting.NestBarRow.BAR_GUID).ToString() : null);
                            if (!string.IsNullOrEmpty( barGuid ))
                            {
                                // Duplicates are dropped while selection order is kept; for
                                // example, three selected rows on bars A, A and B give the list A,
                                // B.
                                if (!barGuids.Contains( barGuid ))
                                {
                                    barGuids.Add( barGuid);
                                }
                            }
                        }
                    }
                }
                // The viewer is shown and the form saved only when at least one GUID was
                // collected.
                if (barGuids.Count > 0)
                {
                    ShowDocViewerTube(barGuids);
                    base.Action_Save();
                }
            }
        }
        /// <summary>
        /// After the base handler, deletes the programs and file rows of nesting details that moved
        /// away from a workstation listed in the parameter backup.
        /// </summary>
        protected override void OnNestdetWsChanged(int wsId, string wsName, System.Collections.Generic.List<NormeLin.Plm.Nestdet.Nestdet_Row> bradavanNestdetRow)
        {
            // The base handler runs first, and its row changes are then inspected by state below.
            // When _hasWsParamChanged is false, only the base behaviour applies.
            base.OnNestdetWsChanged(wsId, wsName, bradavanNestdetRow);
            if (!this._hasWsParamChanged)
            {
                return;
            }
            // Cleanup happens only when the parameter backup contains an entry named
            // MO_CN_USE_NEXTING_ID_TO_CHANGE_WS.
            if (this._wsParamTableBackup.Any( ws => (ws.WPM_N).ToString() == "MO_CN_USE_NEXTING_ID_TO_CHANGE_WS"))
            {
                if (bradavanNestdetRow != null && bradavanNestdetRow.Count > 0)
                {
                    // The workstations whose programs are removed are those with an
                    // MO_CN_PRG2_NEXTING_ID_BASED_ON_WS_ID entry in the backup.
                    var wsIds = this._wsParamTableBackup.Where( ws => (ws.WPM_N).ToString() == "MO_CN_PRG2_NEXTING_ID_BASED_ON_WS_ID").Select( ws => ws.WS_ID.ToInt32(default(System.Int32))).ToList();
                    var nestdetIds = new System.Collections.Generic.List<int>();
                    foreach (var row in bradavanNestdetRow)
                    {
                        // Only modified rows are checked, because the original Ws_Act value read
                        // below is what the row held before the change.
                        if (row.DataRow.RowState != System.Data.DataRowState.Modified)
                        {
                            continue;
                        }
                        // For example, a row moved from workstation 5 to 7 reads 5 here; if 5 is
                        // in wsIds, its NED_ID is collected.
                        var wsAct = row.DataRow["Ws_Act", System.Data.DataRowVersion.Original].ToInt32( default(int));
                        if (wsIds.Contains( wsAct))
                        {
                            nestdetIds.Add( row.NED_ID.ToInt32( default(int)));
                        }
                    }
                    if (nestdetIds.Count > 0)
                    {
                        // Programs are deleted first, and then the matching file rows are marked
                        // deleted with DataRow.Delete so that the change is applied on the next
                        // save.
                        this.DeleteNestdetPrograms( nestdetIds);
                        var nestdetFileRows = this.nestdetFileTable.Where( file => nestdetIds.Contains( file.NED_ID.ToInt32( default(int)))).ToList();
                        nestdetFileRows.ForEach( row => row.DataRow.Delete());
                    }
                }
            }
        }
        /// <summary>
        /// When a NestBarRowPart row is inserted, its part name is set to the bar id; other row
        /// types are ignored.
        /// </summary>
        private void optimizeCuttingView1_SPRowInsertInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            var optimizeCutting = e.Row as NormeLin.Plm.OptimizeCuttingView.NestBarRowPart;
            if (optimizeCutting != null)
            {
                optimizeCutting.PartRow.PCE_NAM = optimizeCutting.BAR_ID;
            }
        }
        /// <summary>
        /// Reacts to two properties of the nesting properties control and ignores all other
        /// property names.
        /// </summary>
        private void nestingPropertiesCtrl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to the archived flag re-evaluates whether the export button is enabled.
            if (e.PropertyName == "IsArchived")
            {
                this.EnableExportButtonState();
            }
            else if (e.PropertyName == "NesNbRev")
            {
                // The revision is passed on only when revision management is enabled; otherwise
                // the tables keep their current NoRevision.
                if (ValvoNia.Base.Param.MefGestionRevision)
                {
                    // update all tables with current nesting version
                    this.nestdetTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(default(System.Int32));
                    // All four tables receive the same value read from nestingRow, so they stay on
                    // one revision.
                    this.nestDorrevikTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(default(System.Int32));
                    this.nestBarTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(default(System.Int32));
                    this.nestItemTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(default(System.Int32));
                }
            }
        }
        /// <summary>
        /// Starts dragging a stock element into the current nesting when the form is editable and
        /// the current stock row allows it.
        /// </summary>
        private void treeViewStock_MouseDown(object sender, System.EventArgs e)
        {
            if (!this.isReadOnly)
            {
                if (treeViewStock.DataGridView.CurrentRow != null)
                {
                    var destrow = treeViewStock.DataGridView.CurrentRow.DataBoundItem as NormeLin.Plm.StockView.StockItem;
                    if (destrow != null)
                    {
                        // Cut-to-length stock items cannot be dragged.
                        if (!destrow.IsCutToLength)
                        {
                            if (this.optimizeCuttingViewTable.CanUseNestDorrevikRow( destrow.NestDorrevikRow))
                            {
                                // draggingPart is true only for the span of the modal DoDragDrop call,
                                // which blocks until the drop ends.
                                this.draggingPart = true;
                                // The drop state is set before the drag starts, so the preview
                                // panel treats the drop as a stock element.
                                currentNestingPreviewPanel.DropState = Jalvavel.Forms.Plm.Nesting.DropState.StockElement;
                                ShowCurrentNestingBar();
                                // The dragged data is the stock item's NestDorrevikRow, offered
                                // with the Copy effect only.
                                treeViewStock.DataGridView.DoDragDrop( destrow.NestDorrevikRow, DragDropEffects.Copy);
                                this.draggingPart = false;
                                // After the drop ends, the current nesting info panel is brought
                                // forward and given focus.
                                ShowDockContainerItem(config_CurrentNestingInfoDockPanel).Focus();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the drop state set in treeViewStock_MouseDown once the drag is cancelled or
        /// dropped, so later drags on the preview panel start from None.
        /// </summary>
        private void treeViewStock_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            if (e.Action == DragAction.Cancel || e.Action == DragAction.Drop)
            {
                currentNestingPreviewPanel.DropState = Jalvavel.Forms.Plm.Nesting.DropState.None;
            }
        }
    }
}
#pragma warning restore 1591
