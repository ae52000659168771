/*
 * Handles the offcuts and form lifecycle for linear (bar) nesting: it decides whether the leftover
 * length of a cut bar is worth keeping and turns it into a stock offcut row, and it overrides the
 * save, cancel, close and selection-change hooks. IsOffcutUsable and CreateOffcut both round the
 * leftover length down to a multiple of Param.StockScrapSizeIncrement, so the length judged usable
 * is the length stored. The lifecycle overrides detach event handlers from the previously selected
 * optimize cutting before base logic or closing, and reattach them to the new selection, so one
 * cutting does not receive the same handler twice. Button enablement depends on read-only state
 * and on whether the selected cutting is cut-to-length.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Data.Common;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Forms.Plm.Nesting;
using ZalneBex.Enums;
using NormeLin.Base.Lock;
using ValvoNia.Cn;
using Jalvavel.Forms.Data;
using ZalneBex;
using ZalneBex.Enums.Nesting;

namespace Jalvavel.Forms.Plm.Nesting;

public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
{
    /// <summary>
    /// Rounds the leftover length BAR_CHU down to a multiple of the increment and checks what is
    /// left: length 1250 with increment 500 leaves remainder 250, so 1000 is usable; length 400
    /// leaves remainder 400, so 0 and not usable.
    /// </summary>
    private bool IsOffcutUsable(OptimizeCutting optimizeCutting)
    {
        double remainder = 0d;
        // With an increment of zero or less no rounding is done, so any positive leftover counts;
        // the guard also avoids a modulo by zero, which on doubles yields NaN.
        if (Param.StockScrapSizeIncrement > 0)
            remainder = optimizeCutting.BAR_CHU.ToDouble() % Param.StockScrapSizeIncrement;

        return optimizeCutting.BAR_CHU.ToDouble() - remainder > 0d;
    }

    /// <summary>
    /// Builds a type-1 offcut row in Stock status, copying bar, quantity, profile, material,
    /// treatment and cost from the cutting, then adds it through plateOffcutTable.NewRow;
    /// NestBarRow, MaterialRow and ProfileRow must be set.
    /// </summary>
    private void CreateOffcut(OptimizeCutting optimizeCutting)
    {
        var offcut = new PlateOffcut_Row(plateOffcutTable.GetTable());
        offcut.CPY_ID = CurrentCompany.ID;
        offcut.PLO_TYPE = 1;
        offcut.BAR_ID = optimizeCutting.NestBarRow.BAR_ID;
        offcut.PLO_QTY = optimizeCutting.BAR_QTY;
        offcut.PRF_ID = optimizeCutting.PRF_ID;
        offcut.MAT_ID = optimizeCutting.MAT_ID;
        offcut.TRT_ID = optimizeCutting.TRT_ID;
        offcut.PlateOffcutStatus = PlateOffcutStatus.Stock;
        offcut.PLO_CST = optimizeCutting.NST_CST;

        // Same rounding as IsOffcutUsable, so the stored length matches the one that passed that
        // check.
        double remainder = 0d;
        if (Param.StockScrapSizeIncrement > 0)
            remainder = optimizeCutting.BAR_CHU.ToDouble() % Param.StockScrapSizeIncrement;

        offcut.PLO_LEN = optimizeCutting.BAR_CHU.ToDouble() - remainder;
        // Weight is density times section times length divided by 1e6; density 7.85, section 1000
        // and length 1000 give 7.85.
        offcut.PLO_PDS = optimizeCutting.MaterialRow.MAT_DENS.ToDouble() * optimizeCutting.ProfileRow.PRF_SEC.ToDouble() * offcut.PLO_LEN.ToDouble() / 1e6;
        plateOffcutTable.NewRow(offcut);
    }

    protected override void AfterSave()
    {
        base.AfterSave();

        // Outside state T, unhooks the insert handler, empties the pending sub-bar deletion list
        // and renumbers sub-bar order on each cutting.
        if (GetGestionT() != PartBarState.T)
        {
            nestBarTable.OnAfterInsertRowInDatabase -= optimizeCuttingView1_SPRowInsertInDatabase;
            optimizeCuttingViewTable.BradavanSousBarreDelete.Clear();
            foreach (var v in optimizeCuttingViewTable.OptimizeCuttingList) v.SetSubBarOrd();
        }

        // Drops the bundle nest item table from SpDatabase once the save has run.
        if (_bundleNestitemTable != null) SpDatabase.Remove(_bundleNestitemTable);

        RefreshHiddenBarsBradavanAndLabel();
    }

    protected override void BeforeCancel()
    {
        BeforeCancel(false);
        // _isDragging is held true only while base.BeforeCancel runs and is reset right after.
        _isDragging = true;
        base.BeforeCancel();
        _isDragging = false;
        if (ExportSolrozoNestingButtonEnabled(false))
        {
            // Collects distinct GUIDs of bars whose ID is zero or negative; the result is null
            // when nestBarTable is null.
            _messages =
                nestBarTable?.Where(bar => bar.BAR_ID.ToInt32() <= 0).Select(bar => bar.BAR_GUID.ToString()).Distinct().ToList();
        }

    }

    protected override void BeforeCancelNew()
    {
        BeforeCancel(false);
        base.BeforeCancelNew();
    }

    /// <summary>
    /// Detaches the handlers attached in UpdateCurrentOptimizeCutting and, under BundleStock, the
    /// grid and list handlers, before base close runs.
    /// </summary>
    protected override void BeforeClose()
    {
        dgvPart.SetFilterString(string.Empty, null, false);

        if (nestingRow != null) nestingRow.PropertyChanged -= nestingPropertiesCtrl_PropertyChanged;

        if (selectedOptimizeCutting != null)
        {
            currentNestingPreviewPanel.partRetPicker.StateChanging -= currentNestingPreviewPanel.PartRetPickerStateChanging;
            currentNestingPreviewPanel.partCommonCutPicker.StateChanging -= currentNestingPreviewPanel.PartCommonCutPickerStateChanging;
            selectedOptimizeCutting.Computed -= OptimizeCuttingComputedHandler;
            selectedOptimizeCutting.PropertyChanged -= SelectedOptimizeCuttingPropertyChangedHandler;
        }

        if (Param.BundleStock)
        {
            dgvOptimizeCutting.EndRowsRemoved -= optimizeCuttingViewTable_EndRemoved;
            optimizeCuttingViewTable.OptimizeCuttingList.ListChanged -= optimizeCuttingViewTable_ListChanged;
            optimizeCuttingViewTable.OptimizeCuttingNestDorrevikRowChanged -= optimizeCuttingViewTable_NestDorrevikRowChanged;
        }

        base.BeforeClose();
        if (Param.NstScrapOptionsManagement)
        {
            if (lockImportOffcut != null)
            {
                // Nulling the field after Delete keeps a later close from deleting the same lock
                // again.
                lockImportOffcut.Delete();
                lockImportOffcut = null;
            }
        }
    }

    protected override void UpdateCurrentOptimizeCutting()
    {
        // Handlers come off the old selection before base replaces selectedOptimizeCutting.
        if (selectedOptimizeCutting != null)
        {
            currentNestingPreviewPanel.partRetPicker.StateChanging -= currentNestingPreviewPanel.PartRetPickerStateChanging;
            currentNestingPreviewPanel.partCommonCutPicker.StateChanging -= currentNestingPreviewPanel.PartCommonCutPickerStateChanging;
            selectedOptimizeCutting.Computed -= OptimizeCuttingComputedHandler;
            selectedOptimizeCutting.PropertyChanged -= SelectedOptimizeCuttingPropertyChangedHandler;
        }

        base.UpdateCurrentOptimizeCutting();
        BeforeCancel(false);

        // Provisional value; when a cutting is selected it is overwritten further down.
        form.btnNestingTube.Enabled = !isReadOnly && (_isSaving || NoPlanScrapButtonEnabled());
        if (selectedOptimizeCutting != null)
        {
            // The condition groups as (!isReadOnly && !IsCutToLength) ? !ToolPathButtonVisible() :
            // false.
            form.btnEditCurrentNesting.Enabled = !isReadOnly && !selectedOptimizeCutting.IsCutToLength ? !ToolPathButtonVisible() : false;

            selectedOptimizeCutting.Computed += OptimizeCuttingComputedHandler;
            selectedOptimizeCutting.PropertyChanged += SelectedOptimizeCuttingPropertyChangedHandler;
            currentNestingPreviewPanel.partRetPicker.StateChanging += currentNestingPreviewPanel.PartRetPickerStateChanging;
            currentNestingPreviewPanel.partCommonCutPicker.StateChanging += currentNestingPreviewPanel.PartCommonCutPickerStateChanging;
            form.btnNestingTube.Enabled = !isReadOnly && !selectedOptimizeCutting.IsCutToLength;

            form.btnPathFinderTube.Enabled = !isReadOnly && !selectedOptimizeCutting.IsCutToLength ? CheckDisplayValidPathfinderButton() : false;
            form.btnDocViewerTube.Enabled = !isReadOnly && !selectedOptimizeCutting.IsCutToLength ? CheckDisplayValidDocViewerButton(selectedOptimizeCutting) : false;
        }
        else
        {
            form.btnEditCurrentNesting.Enabled = false;
            form.btnPathFinderTube.Enabled = false;
            form.btnDocViewerTube.Enabled = false;
        }

        // The preview is refreshed only when no part is being dragged and the tree view or current
        // nesting info dock is active.
        if (!draggingPart)
        {
            if (activeDock == config_TreeViewImbricationControlDockPanel || activeDock == config_CurrentNestingInfoDockPanel)
            {
                Log.WriteLog(LogEventType.Information, "", "", "");

                UpdatePreviewPanel();
            }
        }
    }

    protected override void SelectedOptimizeCuttingPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
    {
        base.SelectedOptimizeCuttingPropertyChangedHandler(sender, e);
        // Reacts only while the edit button is checked and no bundle is loaded.
        if (!form.btnEditCurrentNesting.Checked || _isBundleLoaded) return;

        // Since && binds tighter than ||, a scrap increment change counts only while
        // _isUpdatingStock, and the painting and treatment properties count only when their
        // parameters are on.
        if (e.PropertyName == TableConst.NbStockLength
            || e.PropertyName == TableConst.NbScrapSizeIncrement && _isUpdatingStock
            || e.PropertyName == TableConst.NbNestingPaintingAfterCut
            || Param.MebRegroupPainting && e.PropertyName == TableConst.MatMebNeedPainting
            || (Param.MebRegroupTreatment || Param.MebTreatmentBeforeCut) && e.PropertyName == TableConst.PaiNbNesting)
        {
            RefreshCutterBradavanAndCommonBarUsable();
        }
    }
}
