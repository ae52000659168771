/*
 * Keeps the nesting manager's selection state and side panels in step with the
 * cutting-optimisation grid and the stock tree. Selection and list-change handlers store the
 * current cutting row, cutting item and stock row, then refresh the preview panel only when the
 * matching dock is active. The table setters bind lookup tables to grid columns, search columns
 * and preview panels. The workstation setter also reloads the workstation parameter tables and
 * pushes them into the part and cutting tables. UpdateTotal builds the status text from part, bar
 * and cutting counts, and the background work routine rebuilds qualifying selected cutting rows
 * while reporting progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod;
using NormeLin.Plm;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsParam_Profile;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.StockView;
using NormeLin.Base.Treatment;
using NormeLin.Base.Painting;
using NormeLin.Base.ProfileEquality;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using ValvoNia.Services.Cad;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.Web.WebView2.WinForms;
using Jalvavel.Edition;
using ZalneBex;
using Jalvavel.RabbitMQ;
using System.ComponentModel;
using Jalvavel.Forms.Data;
using Log = ValvoNia.UI.Log;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : Jalvavel.Forms.Plm.Nesting.FormNesting
    {
        /// <summary>
        /// Ignored while loading or while the grid is processing. The binding source's current
        /// object is resolved to a cutting row plus an optional item. An OptimizeCutting gives a
        /// null item, and an OptimizeCuttingItem gives its ParentRow and itself. Any other object,
        /// or no current object, leaves both null.
        /// </summary>
        void dgvOptimizeCutting_SelectionChanged(object sender, EventArgs e)
        {
            if (!isLoading && !dgvOptimizeCutting.IsProcessing)
            {
                OptimizeCutting childRow = null;
                OptimizeCuttingItem childItem = null;
                if (bsOptimizeCutting != null && bsOptimizeCutting.Current != null)
                {
                    if (bsOptimizeCutting.Current is OptimizeCutting)
                    {
                        childRow = (OptimizeCutting)bsOptimizeCutting.Current;
                        childItem = null;
                    }
                    else if (bsOptimizeCutting.Current is OptimizeCuttingItem)
                    {
                        childRow = ((OptimizeCuttingItem)bsOptimizeCutting.Current).ParentRow;
                        childItem = (OptimizeCuttingItem)bsOptimizeCutting.Current;
                    }
                }
                // When the row changes, UpdateCurrentOptimizeCutting runs before
                // selectedOptimizeCuttingItem is assigned, so during that call the field still
                // holds the previous item. The return then skips UpdateCurrentOptimizeCuttingItem,
                // which runs only for item changes within the same row.
                if (selectedOptimizeCutting != childRow)
                {
                    selectedOptimizeCutting = childRow;
                    UpdateCurrentOptimizeCutting();
                    selectedOptimizeCuttingItem = childItem;
                    return;
                }
                // For example, moving from a cutting row to one of its own items keeps childRow
                // equal to the stored row and reaches this branch.
                if (selectedOptimizeCuttingItem != childItem)
                {
                    selectedOptimizeCuttingItem = childItem;
                    UpdateCurrentOptimizeCuttingItem();
                }
            }
        }

        void treeViewStock_StockSelectionChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                // The selection is stored even when the stock tree dock is not active. It is null
                // when the tree has no binding source or no current item, and the cast requires
                // the current item to be a StockViewRow.
                selectedNeststkRow = (treeViewStock.BsStock != null && treeViewStock.BsStock.Current != null) ? ((StockViewRow)treeViewStock.BsStock.Current).NestDorrevikRow : null;
                if (activeDock == config_TreeViewStockControlDockPanel)
                {
                    Log.WriteLog(LogEventType.Trace, "selectedNeststkRow = treeView_Select");
                    UpdatePreviewPanel();
                }
            }
        }

        protected virtual void BsStockListChanged(object sender, ListChangedEventArgs e)
        {
            // For ItemChanged, the preview is refreshed only when the whole item changed (null
            // descriptor) or when NbCut, NbCutOk or DORREVIK_LONG changed. Any other property
            // change is ignored.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor == null || e.PropertyDescriptor.DisplayName == "NbCut" || e.PropertyDescriptor.DisplayName == "NbCutOk" || e.PropertyDescriptor.DisplayName == "DORREVIK_LONG")
                {
                    if (!isLoading)
                    {
                        if (activeDock == config_TreeViewStockControlDockPanel)
                        {
                            Log.WriteLog(LogEventType.Trace, "BsStock_ListChanged ItemChanged");
                            UpdatePreviewPanel();
                        }
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // A Reset can replace the current item, so the stored stock row is re-read the
                // same way as in the tree selection handler.
                if (!isLoading)
                {
                    selectedNeststkRow = (treeViewStock.BsStock != null && treeViewStock.BsStock.Current != null) ? ((StockViewRow)treeViewStock.BsStock.Current).NestDorrevikRow : null;
                    if (activeDock == config_TreeViewStockControlDockPanel)
                    {
                        Log.WriteLog(LogEventType.Trace, "selectedNeststkRow = BsStock_ListChanged");
                        UpdatePreviewPanel();
                    }
                }
            }
        }

        /// <summary>
        /// The column's table and searchColumn1.SPTable are set only when the grid column exists. The
        /// preview panels receive the value even when it is null.
        /// </summary>
        void SetProfileTable(Profile_Table value)
        {
            profileTable = value;
            if (profileTable != null)
            {
                if (dgvPartPrfIdColumn != null)
                {
                    dgvPartPrfIdColumn.SPTable = profileTable;
                    searchColumn1.SPTable = profileTable;
                }
            }
            if (currentNestingPreviewPanel != null)
            {
                currentNestingPreviewPanel.ProfileTable = profileTable;
            }
            if (generalNestingPreviewPanel != null)
            {
                generalNestingPreviewPanel.ProfileTable = profileTable;
            }
            // The part table receives the profileEqualityTable field, which this method does not
            // change.
            if (nestdetTable != null)
            {
                nestdetTable.ProfileEqualityTable = profileEqualityTable;
            }
        }
        /// <summary>
        /// Same pattern as the profile setter: the grid column and searchColumn2 are bound only
        /// when both the value and the column exist. A null value is only stored in the field.
        /// </summary>
        void SetMaterialTable(Material_Table value)
        { 
            materialTable = value;
            if(materialTable!= null)
            {
                if(dgvPartMatIdColumn != null)
                {
                    dgvPartMatIdColumn.SPTable = materialTable;
                    searchColumn2.SPTable = materialTable;
                }
            }
        }
        void SetTreatmentTable(Treatment_Table value)
        {
            treatmentTable = value;
            if (treatmentTable != null)
            {
                if (dgvPartTrtIdColumn != null)
                {
                    dgvPartTrtIdColumn.SPTable = treatmentTable;
                    searchColumn3.SPTable = treatmentTable;
                }
            }
        }
        /// <summary>
        /// Unlike the profile, material and treatment setters, the painting and material code
        /// setters bind only the grid column, with no search column.
        /// </summary>
        void SetPaintingTable(Painting_Table value)
        {
            paintingTable = value;
            if (paintingTable != null)
            {
                if (dgvPartPntIdColumn != null)
                {
                    dgvPartPntIdColumn.SPTable = paintingTable;
                }
            }
        }
        void SetMaterialCodTable(Material_Cod_Table value)
        {
            materialCodTable = value;
            if (materialCodTable != null)
            {
                if (dgvPartMatCodColumn != null)
                {
                    dgvPartMatCodColumn.SPTable = materialCodTable;
                }
            }
        }
        /// <summary>
        /// wsId selects which part rows have their infos reset. With the default of -1, or any
        /// value of zero or less, no row is reset.
        /// </summary>
        void SetWsTable(Ws_Table value, int wsId = -1)
        {
            workStationTable = value;
            if (workStationTable != null)
            {
                if (dgvPartWsIdColumn != null)
                {
                    dgvPartWsIdColumn.SPTable = workStationTable;
                    searchColumn4.SPTable = workStationTable;
                }
                if (form.cbSelectWorkstation != null)
                {
                    // The combo is cleared before refilling so that repeated calls do not add
                    // duplicate workstations.
                    form.cbSelectWorkstation.Items.Clear();
                    if (form.cbSelectWorkstation != null)
                    {
                        form.cbSelectWorkstation.ComboBoxEx.ValueMember = NormeLin.Plm.Ws.Ws_Table.Description.Fields.WS_ID;
                        form.cbSelectWorkstation.ComboBoxEx.DisplayMember = NormeLin.Plm.Ws.Ws_Table.Description.Fields.WS_DES;
                    }

                    foreach (Ws_Row wsRow in workStationTable)
                    {
                        // Only workstations whose WS_NEST is 1 are offered. A value that cannot be
                        // read as an integer counts as 0 through ToInt32(0) and is left out.
                        if (wsRow[WsRow.MemberNames.WS_NEST].ToInt32(0) == 1)
                        {
                            form.cbSelectWorkstation.Items.Add(wsRow);
                        }
                    }
                    if (currentNestingPreviewPanel != null)
                    {
                        currentNestingPreviewPanel.WsTable = workStationTable;
                    }
                }
                if (form.cbSelectBarWorkstation != null)
                {
                    form.cbSelectBarWorkstation.ComboBoxEx.ValueMember = NormeLin.Plm.Ws.Ws_Table.Description.Fields.WS_ID;
                    form.cbSelectBarWorkstation.ComboBoxEx.DisplayMember = NormeLin.Plm.Ws.Ws_Table.Description.Fields.WS_DES;
                }
                if (Form.cbSelectBarMaterial != null)
                {
                    Form.cbSelectBarMaterial.ComboBoxEx.ValueMember = NormeLin.Base.Material.Material_Table.Description.Fields.MAT_ID;
                    Form.cbSelectBarMaterial.ComboBoxEx.DisplayMember = NormeLin.Base.Material.Material_Table.Description.Fields.MAT_DES;
                }
            }

            // These parameter tables are reloaded on every call, even when the workstation table
            // passed in is null.
            wsParamTable = WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, nestingType);
            wsCutParamsetTable = WsCutParamset_Factory.GetAll();
            wsHoleParamsetTable = WsHoleParamset_Factory.GetAll();
            wsParamProfileTable = WsParam_Profile_Factory.GetForCompanyCourante( );
            if (nestdetTable != null)
            {
                nestdetTable.WsParamTable = wsParamTable;
                // Every part row gets BOO_HAUNCH set to -1. ResetInfos runs only for rows on the
                // given workstation: with wsId 3, a row with WS_ID 3 is reset and a row with WS_ID
                // 5 is not.
                foreach (Nestdet_Row row in nestdetTable)
                {
                    row.BOO_HAUNCH = -1;
                    if (wsId <= 0 || row.WS_ID.ToInt32(0) != wsId) continue;
                    row.ResetInfos();
                }
            }
            if (optimizeCuttingViewTable != null)
            {
                optimizeCuttingViewTable.WsTable = workStationTable;
                optimizeCuttingViewTable.WsParamTable = wsParamTable;
                optimizeCuttingViewTable.WsCutParamsetTable = wsCutParamsetTable;
                optimizeCuttingViewTable.WsHoleParamsetTable = wsHoleParamsetTable;
                optimizeCuttingViewTable.WsParamProfileTable = wsParamProfileTable;
                // CheckBars runs only after all five tables have been assigned, so it sees the
                // freshly loaded parameters.
                optimizeCuttingViewTable.CheckBars();
            }
            // partBarState is cleared on every call.
            partBarState = null;
            if (gestionTObject != null) { gestionTObject.WsParamTable = wsParamTable; }
        }


        void optimizeCuttingViewTable_DeleteNestDorrevikRow(object sender, DeleteNestDorrevikRowEventArgs e)
        {
            // Removes the stock view entry that mirrors the deleted row. Nothing happens when no
            // entry is found.
            NormeLin.Plm.StockView.StockItem stockViewRow = stockViewTable.GetStockViewRow(e.NestDorrevikRow);
            if (stockViewRow != null)
                stockViewTable.Remove(stockViewRow);
        }
        void optimizeCuttingViewTable_AddNestDorrevikRow(object sender, AddNestDorrevikRowEventArgs e)
        {
            // The new row is created through the stock view and handed back in the event args, so
            // the cutting table and the stock view share the same NestDorrevikRow.
            NormeLin.Plm.StockView.StockItem stockViewRow = (NormeLin.Plm.StockView.StockItem)stockViewTable.AddNew();
            e.NestDorrevikRow = stockViewRow.NestDorrevikRow;
        }

        /// <summary>
        /// Skipped while either grid is processing. nestdetTable and stockViewTable are
        /// dereferenced directly. When optimizeCuttingViewTable is null, the ?. yields null and the
        /// text after the cutting label is empty.
        /// </summary>
        protected void UpdateTotal()
        {
            if (dgvPart != null && !dgvPart.IsProcessing &&
                dgvOptimizeCutting != null && !dgvOptimizeCutting.IsProcessing)
            {
                string nestedPart = TradWord("M_NestedPart") + " : " + nestdetTable.NestedPartCount + "/" + nestdetTable.PartCount;
                string barCount = TradWord("M_BarNb") + " : " + stockViewTable.Count;
                string optimizeCutting = TradWord("M_OptimizeCutting") + " : " + optimizeCuttingViewTable?.OptimizeCuttingList.Count;
                string state = string.Format(TradWord("StringFormatNestingCount"), nestedPart, barCount, optimizeCutting);
                SetStateString(state);
            }
        }

        void dgvPart_RowCountChanged(object sender, EventArgs e)
        {
            UpdateTotal();
        }

        void dgvOptimizeCutting_RowCountChanged(object sender, EventArgs e)
        {
            UpdateTotal();
        }

        void previewPanel_SelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            // Reacts only when the current nesting info dock is active, and always passes false as
            // the second argument.
            if (activeDock == config_CurrentNestingInfoDockPanel)
            {
                UpdatePreviewPanelSelectedItem(e.SelectedItem, false);
            }
        }

        /// <summary>
        /// Walks the selected rows from last to first. Once cancellation is pending, the remaining
        /// iterations do nothing and no further progress is reported.
        /// </summary>
        protected void backGroundWorkerForm_DoWork(object sender, DoWorkEventArgs e)
        {
            BackGroundWorkerForm backGroundWorkerForm = (BackGroundWorkerForm)sender;
            int lastProgressPercentage = 0;
            for (int i = dgvOptimizeCutting.SelectedRow.Count - 1; i >= 0; i--)
            {
                if (!backGroundWorkerForm.CancellationPending)
                {
                    OptimizeCuttingViewRow child = dgvOptimizeCutting.SelectedRow[i].DataBoundItem as OptimizeCuttingViewRow;
                    if (child is OptimizeCutting)
                    {
                        OptimizeCutting optimizeCutting = (OptimizeCutting)child;
                        // A row is rebuilt only if it is an OptimizeCutting, is not cut-to-length,
                        // has NBM_FIN_ICON equal to 0 and has a profile rib maximum that differs
                        // from its bar rib maximum.
                        if (!optimizeCutting.IsCutToLength)
                        {
                            if ((optimizeCutting.NBM_FIN_ICON.ToInt32(0) == 0) && optimizeCutting.GetProfileRibMax() != optimizeCutting.GetBarRibMax())
                            {
                               // Both calls go through multiThreading.InvokeMethod rather than running
                               // directly on the worker thread, and they run in this order: the
                               // used part list is fixed before the dot list is built from it.
                               multiThreading.InvokeMethod(() => optimizeCutting.FixUsedPartListEndFolding());
                               multiThreading.InvokeMethod(() => optimizeCutting.BuildDotList(true));
                            }
                        }
                    }
                    // Progress is measured from the reversed index. With 4 selected rows, i = 3
                    // gives 100 - round(75) = 25 and i = 0 gives 100. It is reported only when the
                    // percentage changes.
                    int progressPercentage = 100 - (int)Math.Round(Convert.ToDouble(i) / Convert.ToDouble(dgvOptimizeCutting.SelectedRow.Count) * 100d);
                    if (progressPercentage != lastProgressPercentage)
                    {
                        lastProgressPercentage = progressPercentage;
                        backGroundWorkerForm.ReportProgress(lastProgressPercentage);
                    }
                }
            }
        }
    }
}
