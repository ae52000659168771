/*
 * Wires the supervisor form's tab strips, part grid, layouts and tree views to the filters on the
 * path, workstation and nestdet view tables. Selecting a part row sets a fabrication-group filter
 * on the path and workstation tables. Changing the layout or its current workstation sets a
 * workstation filter on the nestdet table and on the production tree, then refreshes the
 * workstation info panel on the bgwfLoad worker. Two flags make the bundle and cutting trees load
 * once; ClearResources resets them and reloads the data, either on the calling thread or on
 * bgwfLoad.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using NormeLin.Plm;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using NormeLin.Plm.WsBench;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Attributes;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.Nesting;
using ElnoRa.Data.Alridex.Production;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        /// <summary>
        /// Calls OnVerticalResize only when the tab being left is the workload tab; changes between
        /// other tabs do nothing.
        /// </summary>
        private void btnZSizeControlClic(object sender, ElnoRa.Data.SelectedTabChangingEventArgs e)
        {
            if (e.OldTab == Form.btnWorkload)
                    OnVerticalResize();
                
        }

        private void updateZoomZoneNZ()
        {
            // The zoom and preview buttons share one rule: they are enabled only while the
            // workload tab is selected.
            Form.btnZoom.Enabled = Form.tsMain.SelectedTab == Form.btnWorkload;
            Form.btnShowPreview.Enabled = Form.tsMain.SelectedTab == Form.btnWorkload;
        }

        private void OnTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Each tab change re-applies the workstation filters for the layout returned by
            // GetSelectedLayout.
            UpdateSelectedGraph(GetSelectedLayout());
        }

        private void OnDgvPartSelectionChanged(object sender, EventArgs e)
        {
            // Selection changes raised while the grid reports IsProcessing are ignored. The
            // current binding-source item is passed on, which is null when it is not a
            // NestDetViewRow.
            if (!Form.dgvPart.IsProcessing)
                OnDgvPartEntityNestdet_RowSelected(Form.bsNestdetViewTable.Current as NestDetViewRow);
        }
        private void OnDgvPartEntityNestdet_RowSelected(NestDetViewRow row)
        {
            // Selecting the row that is already nodePart, or null twice in a row, causes no
            // filtering or repaint.
            if (nodePart != row)
            {
                // Without a loaded path table there is nothing to filter, so the change is ignored
                // and nodePart keeps its previous row.
                if (wsPathViewTable != null) 
                {
                    // Painting is suspended while both tables change their filters, so the layout
                    // is not drawn half-filtered; it is resumed and refreshed once after both are
                    // set.
                    GetSelectedLayout().SuspendPainting = true;
                    nodePart = row;
                    if (nodePart != null)
                    {
                        // The row's GRP_ID is looked up as a primary key, and the same GrpFab row
                        // filters both tables, so they always show the same group.
                        GrpFab_Row render = wsPathViewTable.GrpFabTable.FindPrimaryKey(nodePart.GRP_ID);
                        wsPathViewTable.GrpFabFilter = render;
                        workstationViewTable.GrpFabFilter = render;
                    }
                    else
                    {
                        // A null selection removes the group filter from both tables.
                        wsPathViewTable.GrpFabFilter = null;
                        workstationViewTable.GrpFabFilter = null;
                    }
                    GetSelectedLayout().SuspendPainting = false;
                    GetSelectedLayout().Refresh();
                    // The resource load display is recomputed after the filters change.
                    UpdateDisplayWorkstationResourceLoad();

                }
            }
        }

        private void OnDataRequired(object sender, Jalvavel.Forms.Plm.Production.DataRequiredEventArgs e)
        {
            // With no nesting table loaded, the handler returns a null table.
            if (nestingTable != null)
            {
                System.Data.DataTable filtredDataTable = null;
                using (System.Data.DataView dataView = new System.Data.DataView(nestingTable.GetTable()))
                {
                    // The filter is the NTG_TYP column compared with the integer value of the
                    // nesting type matching the button. Any other button leaves RowFilter empty,
                    // so every row is returned.
                    if (e.ButtonItem == Form.btnPlateNesting) dataView.RowFilter = COL.NTG_TYP + " = " + (int)NestingType.Plate;
                    else if (e.ButtonItem == Form.btnLinearNesting) dataView.RowFilter = COL.NTG_TYP + " = " + (int)NestingType.Linear;
                    // ToTable copies the visible rows into a new DataTable, so the result stays
                    // usable after the view is disposed.
                    filtredDataTable = dataView.ToTable();
                }
                e.DataTable = filtredDataTable;
            }
            else e.DataTable = null;
        }

        private void OnNewEntity_Clicked(object sender, Jalvavel.Forms.Plm.Production.ElementClicEventArgs e)
        {
            // ForceUserToSave is called only when the save button is enabled.
            if (Form.tsBtnSave.Enabled)
                ForceUserToSave();
        }

        private void OnEndprgbar(object sender, EventArgs e)
        {
            OnEndProgressBar();
        }

        private void OnProgressBarSiteEvent(object sender, EventArgs e)
        {
            OnPerformProgressBar();
        }

        private void OnSetProgressBarWorkstation(object sender, ElnoRa.Data.Alridex.Production.StartDisplayWsEventArgs e)
        {
            // The NbOccur count from the event is passed to OnStartProgressBar, with 5 and false
            // as fixed arguments.
            OnStartProgressBar(e.NbOccur, 5, false);
        }

        private void UpdateSelectedGraph(ElnoRa.Data.Alridex.LayoutGamme.Layout layout)
        {
            // With no nestdet table, all filtering is skipped, but the bench tabs are still
            // removed and the info panel is still updated below.
            if (nestDetViewTable != null)
            {
                Form.btnFabError.Checked = false;
                layout.Cursor = Cursors.WaitCursor;
                // Setting isLayoutLoaded before the filters change makes LayoutPainting do nothing
                // until the flag is cleared.
                RefreshLayoutSelection();
                // isLayoutLoaded stays true until the filter and tree workstation are set, which makes
                // LayoutPainting skip its repaint in between; LayoutPainting is then called once
                // after isLayoutLoaded is reset.
                isLayoutLoaded = true;
                // FilterWsId becomes the WS_ID of the layout's current workstation item, or -1
                // when there is no workstation or no item. -1 is also the argument given to
                // ToInt32.
                if (layout.CurrentWorksation != null)
                {
                    if (layout.CurrentWorksation.WorkstationItem != null)
                        nestDetViewTable.FilterWsId = layout.CurrentWorksation.WorkstationItem.WorkstationViewRow.WS_ID.ToInt32(-1);
                    else nestDetViewTable.FilterWsId = -1;
                }
                else nestDetViewTable.FilterWsId = -1;

                if (layout.CurrentWorksation == null || layout.CurrentWorksation.WorkstationItem == null)
                            Form.processProductionTreeView.WsId = -1;
                else
                {
                    // When the row has DisplayedInfo and entities exist, the first production
                    // entity becomes the tree's default selection.
                    if (layout.CurrentWorksation.WorkstationItem.WorkstationViewRow.DisplayedInfo != null)
                    {
                        if (ProductionEntities != null && ProductionEntities.Count > 0)
                            Form.processProductionTreeView.DefaultSelectedProductionEntity = ProductionEntities[0];
                    }
                            
                    // When DisplayedInfo is set, the tree's WsId is only reassigned if it differs
                    // from the new filter. For example, a filter of 7 with a tree WsId of 7 leaves
                    // the tree untouched.
                    if (layout.CurrentWorksation.WorkstationItem.WorkstationViewRow.DisplayedInfo == null || nestDetViewTable.FilterWsId != Form.processProductionTreeView.WsId)
                        Form.processProductionTreeView.WsId = nestDetViewTable.FilterWsId;
                }
                isLayoutLoaded = false;
                LayoutPainting();
                Form.layout.Cursor = Cursors.Arrow;
                // With no workstation item, the info panel is updated with null; otherwise it is
                // updated with the current item.
                if (layout.CurrentWorksation == null || layout.CurrentWorksation.WorkstationItem == null)
                    UpdateDisplayedInfos(null, true);
                else
                    UpdateDisplayedInfos(layout.CurrentWorksation.WorkstationItem, false);
            }
            // Bench tabs are removed on every call, even when the layout is null.
            Form.supervisorWsInfoControl1.RemoveBenchTabs();
            if (layout != null)
            {
                if (layout.CurrentWorksation != null)
                {
                    // The info control update runs on the bgwfLoad worker. The handler is attached
                    // before RunWorkerAsync and detached right after it, so it does not stay on
                    // the worker for later runs.
                    var item = new DoWorkEventHandler((sender, e) =>
                    {
                        Form.supervisorWsInfoControl1.Update(layout.CurrentWorksation.WorkstationItem, superTooltip);
                    });

                    SetBgwfLoadDoWork(item);
                    Form.bgwfLoad.RunWorkerAsync();
                    UnSetBgwfLoadDoWork(item);
                }
            }
        }

        /// <summary>
        /// Update wsInfos
        /// </summary>
        private void UpdateDisplayedInfos(WorkstationItem workstationItem, bool hide = false)
        {
            // A non-null item only reaches the info control if its WsId matches the selected
            // layout's current workstation item; otherwise the call returns early. A null item
            // always passes through.
            var layout = GetSelectedLayout();
            if (workstationItem != null)
            {
                if (layout == null || layout.CurrentWorksation == null || layout.CurrentWorksation.WorkstationItem == null || layout.CurrentWorksation.WorkstationItem.WsId != workstationItem.WsId)
                {
                    return;
                }
            }
            Form.supervisorWsInfoControl1.Update(workstationItem, superTooltip);
        }

        private void LayoutPainting()
        {
            // The isLayoutLoaded guard lets UpdateSelectedGraph block this repaint while it
            // changes filters.
            if (!isLayoutLoaded)
            {
                workstationViewTable.SetInfoDisplay(ProductionEntities, true);
            }
        }

        /// <summary>
        /// Update displayed Informations
        /// </summary>
        private void UpdateDisplayInformations(object obj)
        {
            // ProductionEntities is emptied before the handler for the selected tab runs.
            ProductionEntities.Clear();
            if (Form.tabStripEntity.SelectedTab == Form.tiBundle)
            {
                // The bundle tree is loaded only once; ClearResources resets isSynthesisLoaded so the next
                // display reloads it.
                if (!isSynthesisLoaded)
                {
                    // A timestamped line is written to the console each time the bundle tree is
                    // actually reloaded.
                    Console.WriteLine(string.Format("Bundle tree refresh {0}", DateTime.Now));
                    Form.tvBundle.RefreshImbrication(-1, cpyId, FilterMode.Any, -1, false);
                    isSynthesisLoaded = true;
                }
                bundle_node_selected(obj, new EventArgs());
            }
            else if (Form.tabStripEntity.SelectedTab == Form.tiBar)
            {
                // Same one-time load for the cutting tree, reset through isAlertLoaded.
                if (!isAlertLoaded)
                {
                    Console.WriteLine(string.Format("Cutting tree refresh {0}", DateTime.Now));
                    Form.tvOptimizeCutting.RefreshImbrication(-1, cpyId, FilterMode.Any, -1, false);
                    isAlertLoaded = true;
                }
                bar_node_selected(obj, new EventArgs());
            }
            else if (Form.tabStripEntity.SelectedTab == Form.tiPart)
            {
                // The part tab has no one-time tree load; only its selection handler runs.
                part_node_selected(obj, new EventArgs());
            }
            // Painting and the resource load update run whatever tab is selected, including none
            // of the three.
            LayoutPainting();
            UpdateDisplayWorkstationResourceLoad();
        }


        private void UpdateDisplayInformations(object sender, ProductionEntityChangedEventArgs e)
        {
            // Entity changes are ignored while the entity tab strip is hidden.
            if(!Form.tabStripEntity.Visible)
                return;
            var pe = e.ProductionEntity;
            // Null entities and entities already in ProductionEntities are ignored.
            if (pe != null && ProductionEntities.IndexOf(pe) < 0)
            {
                // PDE_TYP is read with 0 as the default. Types not matched by a case fall through
                // the switch and change nothing.
                var pdeType = (ProductionEntityType)pe.PDE_TYP.ToInt32(0);
                switch (pdeType)
                {
                    case ProductionEntityType.Bundle:
                        Form.tabStripEntity.SelectedTab = Form.tiBundle;
                        Form.tvBundle.Focus();
                        // PDE_KEY_1 is passed to the tree as the key of the node to select.
                        Form.tvBundle.SelectNodeBundle(pe.PDE_KEY_1.ToInt32(0));
                        break;
                    case ProductionEntityType.Bar:
                        Form.tabStripEntity.SelectedTab = Form.tiBar;
                        Form.tvOptimizeCutting.Focus();
                        Form.tvOptimizeCutting.SelectNodeBarId(pe.PDE_KEY_1.ToInt32(0));
                        break;
                    case ProductionEntityType.Part:
                        Form.tabStripEntity.SelectedTab = Form.tiPart;
                        // After clearing the selection, every grid row's child nestdet rows are
                        // checked against PDE_KEY_1. The break leaves only the inner loop, so
                        // several grid rows can end up selected. For example, with PDE_KEY_1 = 42,
                        // each row holding a child with NED_ID 42 is selected and filtered in
                        // turn.
                        Form.dgvPart.ClearSelection();
                        foreach (DataGridViewRow row in Form.dgvPart.Rows)
                        {
                            var nestdetRow = row.DataBoundItem as NestDetViewRow;
                            if (nestdetRow != null)
                            {
                                foreach (Nestdet_Row dr in nestdetRow.ChildRows)
                                {
                                    if (dr.NED_ID.ToInt32(0) == pe.PDE_KEY_1.ToInt32(0))
                                    {
                                        row.Selected = true;
                                        OnDgvPartEntityNestdet_RowSelected(nestdetRow);
                                        break;
                                    }
                                }
                            }
                        }     
                        break;
                }   
            }
        }
        #region disposing
        private void UpdateDisplayInformations(object sender, DragEventArgs e)
        {
            // Drag events handled here always refuse the drop.
            e.Effect = DragDropEffects.None;
        }

        private void OnLayoutContextChanged(object sender, EventArgs e)
        {
            // The sender is taken as the layout whose context changed and is passed on as is.
            var layout = sender as ElnoRa.Data.Alridex.LayoutGamme.Layout;
            UpdateSelectedGraph(layout);
        }

        private void ClearMetaData()
        {
            // Each table's metadata is cleared only if that table is loaded.
            if (nestdetTable != null)
            {
                nestdetTable.MetaDataManager.ClearMetaData();
            }
            if (nestBarTable != null)
            {
                nestBarTable.MetaDataManager.ClearMetaData();
            }
        }

        private void DisposeTimeProcess()
        {
            if (timeCalculationProcess != null)
            {
                timeCalculationProcess.Dispose();
                // Setting the field to null after Dispose makes a second call do nothing.
                timeCalculationProcess = null;
            }
        }

        private void ClearResources()
        {
            wsBenchDatas = null;
            wsBenchTables = null;
            // Clearing both flags and the tree nodes makes the bundle and cutting trees reload on
            // their next display.
            isAlertLoaded = false;
            isSynthesisLoaded = false;
            Form.tvBundle.Nodes.Clear();
            Form.tvOptimizeCutting.Nodes.Clear();
            // When usernameOK is set the load runs synchronously on this thread and the background worker
            // is not used.
            if (usernameOK)
            {
                // When usernameOK is set, the load handler is called directly with empty
                // DoWorkEventArgs, and the method returns before the worker is used.
                nestbundle_Loaded(this, new DoWorkEventArgs(null));
                return;
            }
            // Otherwise the load handler is attached to bgwfLoad and run in the background.
            SetBgwfLoadDoWork(nestbundle_Loaded);
            Form.bgwfLoad.RunWorkerAsync();
        }

        private void nestbundle_Loaded(object sender, DoWorkEventArgs e)
        {
            // Loading follows the layout path when the layout tab is selected, and the plan path
            // otherwise.
            if (LayoutTabIsSelected())
                nestbundle_loaded_Layout();
            else
                nestbundle_loaded_Plan();
        }
        #endregion

    }
}
