/*
 * Manages the linear nesting manager's preview graphics, preview dock layout, the cancel and
 * delete flows, and cached workstation parameters. ThreadSetOptimizeCuttingPreviewGraphics sets up
 * the preview for an OptimizeCutting and picks the selected item from the active dock. It then
 * hands the graphics to the preview control through Invoke. The dock layout is read and written
 * under one configuration key. Cancel and Delete tidy nestdet rows and start exports. The export
 * checks rely on WsparamTable_ManualSimu, which lazily loads two workstation parameter tables and
 * derives _isSaving, _hasWsParamChanged and _tubeEditStates from them.
 */
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Graphics;
using Jalvavel.Logic;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// FormNestingManager.
    /// supplees FormLinearNesting
    /// </summary>
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        #region Methods

        protected override void ThreadSetOptimizeCuttingPreviewGraphics(object optimizeCutting)
        {
            try
            {
                //initialize culture in thread.
                //All graphics calculation must be on the same thread
                Thread.CurrentThread.CurrentCulture = Variables.Culture;

                GraphicsObject g = null;
                // Any argument that is null or not an OptimizeCutting returns at once, leaving the
                // preview and its representation options unchanged.
                if (optimizeCutting != null && optimizeCutting is OptimizeCutting)
                    g = (optimizeCutting as OptimizeCutting).Graphics;
                else
                    return;

                // Representation options are chosen by the profile section built from the
                // cutting's ProfileCategorie with SectionType.None.
                preview.Options.RepresentationOptions = representation2dOptions.GetByProfil(CamConverter.ToProfileSection((optimizeCutting as OptimizeCutting).ProfileCategorie, SectionType.None));

                OptimizeCuttingItem selectedForGraphs = null;
                // The selected item depends on the active dock: the nesting info dock indexes into
                // the bar row's children, the tree view dock uses selectedOptimizeCuttingItem, and
                // any other dock leaves it null.
                if (activeDock == config_CurrentNestingInfoDockPanel)
                {
                    // Bounds check: with 3 child rows, SelectedIndex -1 or 3 leaves
                    // selectedForGraphs null, while 0 to 2 picks that child.
                    if (currentNestingPreviewPanel.NestingBarRow != null
                        && currentNestingPreviewPanel.SelectedIndex > -1
                        && currentNestingPreviewPanel.SelectedIndex < currentNestingPreviewPanel.NestingBarRow.ChildRows.Count)
                    {
                        selectedForGraphs = currentNestingPreviewPanel.NestingBarRow.ChildRows[currentNestingPreviewPanel.SelectedIndex];
                    }
                }
                else if (activeDock == config_TreeViewImbricationControlDockPanel)
                    selectedForGraphs = selectedOptimizeCuttingItem;

                // This runs even when no item was found, so a null selection is passed on as well.
                UpdatePreviewPanelSelectedItem(selectedForGraphs, true);

                // Control.Invoke runs graphicsSetter synchronously on the preview control's
                // thread, with g as its only argument.
                if (preview != null)
                    preview.Invoke(graphicsSetter, new object[] { g });
            }
            catch { }
        }

        protected override void UpdateCurrentNestingPreviewPanel()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.FunctionCall, "UpdateCurrentNestingPreviewPanel intern", "", "");
            // Logs the call, then defers entirely to UpdateNestingsPreviewPanel.
            UpdateNestingsPreviewPanel();
        }

        protected override void GetPreviewPanelDockString()
        {
            if (preview != null)
            {
                // The stored layout goes through MigratePreviewPanelDockString before loading. An
                // empty or null result skips loading, and a failing load is ignored, so the
                // current layout stays.
                string config = MigratePreviewPanelDockString(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("MANAGERLINEARNESTING.DOCKPREVIEW", true));
                if (!string.IsNullOrEmpty(config))
                {
                    try
                    {
                        preview.LoadConfiguration(config);
                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.FunctionCall, "GetPreviewPanelDockString", "DockString is loaded", "");
                    }
                    catch { }
                }
            }
        }

        protected override void SetPreviewPanelDockString()
        {
            if (preview != null)
            {
                // Deactivate runs before GetConfiguration. The layout is saved under the same key
                // that GetPreviewPanelDockString reads, so the two form a round trip.
                preview.Deactivate();
                string config = preview.GetConfiguration();
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("MANAGERLINEARNESTING.DOCKPREVIEW", config, true);
            }
        }

        protected override void Cancel()
        {
            // The pending sub-bar deletions are dropped unless the gestion state is T.
            if (GetGestionT() != PartBarState.T)
                optimizeCuttingViewTable.BradavanSousBarreDelete.Clear();

            base.Cancel();
            if (Param.BundleStock)
            {
                // The bundle stock tree is reloaded after base.Cancel, from the tables as they
                // stand after the cancel.
                tvBundleStock.LoadTv(optimizeCuttingViewTable, _bundleNestingTable, storageTable);
            }
            // Rows whose NED_QTY is zero, negative or not convertible (ToInt32(0) gives 0) are
            // collected into an array first, then removed one by one. AcceptChanges runs only when
            // something was removed.
            Nestdet_Row[] ns = nestdetTable.Select(row => ((Nestdet_Base_Row)row).NED_QTY.ToInt32(0) <= 0);
            if (ns.Length > 0)
            {
                Nestdet_Row current;
                for (int i = 0; i < ns.Length; i++)
                {
                    current = ns[i];
                    nestdetTable.Remove(current);
                }
                nestdetTable.AcceptChanges();
            }
            // Export runs only when it is enabled and _messages holds at least one entry.
            if (ExportSolrozoNestingButtonEnabled())
            {
                // A null or empty _messages list skips FormFnc_Export even when export is enabled.
                if (_messages != null && _messages.Count > 0)
                {
                    FormFnc_Export(_messages);
                }
            }
        }

        protected override void Delete(CancelEventArgs e)
        {
            // As in Cancel, the T gestion state skips the gestionTObject step.
            if (GetGestionT() != PartBarState.T)
                gestionTObject.Delete();

            //Reset export requested
            if (!e.Cancel && ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.v2)
            {
                // Before base.Delete, every nestdet row is reset to NED_STA 0 and marked
                // ReadyToExport. This happens only when the delete is not cancelled, the detected
                // version is v2 and 3D cutting is enabled.
                if (Is3DCuttingEnabled())
                {
                    if (nestdetTable != null && nestdetTable.Count > 0)
                    {
                        foreach (Nestdet_Row row in nestdetTable)
                        {
                            row.NED_STA = 0;
                            row.PCE_3D_STATUS_EXPORT = (int)ValvoNia.Base.Enums.TDpceStatusExport.ReadyToExport;
                        }
                    }
                }
            }

            base.Delete(e);

            // e.Cancel is read again after base.Delete, so FormFnc_Export3D runs only if the
            // delete still stands.
            if (!e.Cancel && ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.v2)
            {
                if (Is3DCuttingEnabled())
                {
                    FormFnc_Export3D();
                }
            }
        }

        /// <summary>
        /// With forceReset, _wsParamTableCopy is cleared so the next call queries the workstation parameters
        /// again. Otherwise the cached result is reused.
        /// </summary>
        protected override bool ExportSolrozoNestingButtonEnabled(bool forceReset = false)
        {
            if (forceReset)
            {
                //Reset datas to force reload
                _wsParamTableCopy = null;
            }

            WsparamTable_ManualSimu();

            // Gives true when any workstation carries P_BNDL_TSF_TO, or when
            // WsHasManualSimuExported reports true.
            return _isSaving || WsHasManualSimuExported();
        }

        protected override void OnFormWorkstationManagerClosed(int wsId)
        {
            base.OnFormWorkstationManagerClosed(wsId);

            //Reset datas to force reload
            if (_wsParamGetter != null)
                _wsParamGetter = null;
        }

        /// <summary>
        /// With forceReset, _wsParamTableBackup is cleared, which recomputes _hasWsParamChanged and _tubeEditStates on the next call.
        /// </summary>
        protected bool Is3DCuttingEnabled(bool forceReset = false)
        {
            if (forceReset)
            {
                //Reset datas to force reload
                _wsParamTableBackup = null;
            }

            WsparamTable_ManualSimu();

            // On versions other than v2, the flag keeps whatever value it held before, because
            // WsparamTable_ManualSimu does not recompute it there.
            return _hasWsParamChanged;
        }

        #endregion Methods

        #region Functions

        /// <summary>
        /// Return true if the specified ws is for export
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        private bool InterneWsHasManualSimuExported(int wsId)
        {
            // && short-circuits, so the cached table is searched only when _isSaving is true. A
            // WS_ID that does not convert counts as 0.
            return _isSaving && _wsParamTableCopy.FirstOrDefault(ws => ws.WS_ID.ToInt32(0) == wsId) != null;
        }

        private WSPARAM_Table WsparamTable_ManualSimu()
        {
            // Filled once and then reused until something resets it to null. A null factory result
            // becomes an empty table, so Any and FirstOrDefault always have a table to work on.
            if (_wsParamTableCopy == null)
            {
                _wsParamTableCopy = WSPARAM_Factory.GetParamNam("P_BNDL_TSF_TO");
                if (_wsParamTableCopy == null)
                {
                    //Create the table
                    _wsParamTableCopy = new WSPARAM_Table();
                }

                //At least one WS has this parameter
                _isSaving = _wsParamTableCopy.Any(ws => ws.WPM_N.ToString() == "P_BNDL_TSF_TO");
            }
            // This second cache is independent of the first; resetting one does not reload the
            // other.
            if (_wsParamTableBackup == null)
            {
                // On other versions _wsParamTableBackup becomes an empty table. _hasWsParamChanged and _tubeEditStates are left untouched
                // in that case.
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.v2)
                {
                    _wsParamTableBackup = WSPARAM_Factory.GetParamNam("P_3DCUTTING");
                    if (_wsParamTableBackup == null)
                        _wsParamTableBackup = new WSPARAM_Table();

                    //All characteristics are the same for all workstations
                    _hasWsParamChanged = _wsParamTableBackup.Any(ws => ws.WPM_N.ToString() == "P_3DCUTTING");

                    //Reset
                    _tubeEditStates = new Dictionary<int, bool>();

                    // Each workstation with P_3DCUTTING starts as false, then each one with
                    // P_TYPBNDLSTATION is set to true by the indexer, which also adds workstations
                    // missing from the first set. Example: 3DCUTTING on WS 4 and 7, TYPBNDLSTATION
                    // on WS 7 and 9 gives {4: false, 7: true, 9: true}.
                    if (_hasWsParamChanged)
                    {
                        foreach (WSPARAM_Row ws in _wsParamTableBackup)
                        {
                            if (ws.WPM_N.ToString() == "P_3DCUTTING")
                            {
                                _tubeEditStates.Add(ws.WS_ID.ToInt32(0), false);
                            }
                        }

                        // A null result for P_TYPBNDLSTATION is replaced by an empty table, so the
                        // loop simply does nothing.
                        foreach (WSPARAM_Row ws in WSPARAM_Factory.GetParamNam("P_TYPBNDLSTATION") ?? new WSPARAM_Table())
                        {
                            if (ws.WPM_N.ToString() == "P_TYPBNDLSTATION")
                            {
                                _tubeEditStates[ws.WS_ID.ToInt32(0)] = true;
                            }
                        }
                    }
                }
                else
                    _wsParamTableBackup = new WSPARAM_Table();
            }

            // Only the first table is returned; the results of the second are read through the
            // fields it sets.
            return _wsParamTableCopy;
        }

        #endregion Functions
    }
}
