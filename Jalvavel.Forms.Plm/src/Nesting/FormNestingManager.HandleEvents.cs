/*
 * Wires and unwires the nesting manager's event handlers and runs its dispose and cancel steps.
 * HandleEvents attaches handlers to form buttons, combo boxes and popups, to the SpDatabase save
 * events, to the import and export link buttons and to the bsPart and bsOptimizeCutting binding
 * sources. UnhandleEvents detaches exactly the same handlers, so the two lists must be kept in
 * step. Cancel is split in two: BeforeCancel suspends the progress trees, clears the
 * optimize-cutting and stock view tables and releases stock import locks, and then the base cancel
 * runs. Cancel then rebuilds and refreshes those views and the current nesting, with flag4 set for
 * the whole span in between. Dispose tears down its fields and controls only when the base dispose
 * reports success.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Services.Cad;
using NormeLin.Plm.Neststk;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.StockView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Stock;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        #region Override Method...

        /// <summary>
        /// Runs the base wiring first. Every += below has a matching -= in UnhandleEvents. Calling
        /// this twice without unwiring in between adds each handler twice, so every event would
        /// then run its handler twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            form.Load += Form_Load;

            // These two subscriptions are on SpDatabase rather than on a form control. They
            // therefore keep this manager reachable from SpDatabase until UnhandleEvents removes
            // them.
            SpDatabase.OnSaveOK += OnAfterSave;

            SpDatabase.BeforeTransactionScopeCompleted += OnBeforeSave;

            form.btnLockNesting.Click += NestLockNesting;
            form.btnUnlockNesting.Click += NestUnlockNesting;

            form.btnCutToLength.Click += OnbtnCutsizeClick;

            #region Mouse / Barcode

            form.btnAddQuantityToNestDet.Click += new EventHandler(picAddQuantityToNestDet_BtnClick);
            form.btnAddOtherQuantity.Click += new EventHandler(BtnAddOtherQuantityClick);

            form.btnAddCatalogPart.Click += new EventHandler(picAddCatalogPart_BtnClick);

            #endregion Mouse / Barcode

            #region Stock

            form.btnExportDDX.Click += new EventHandler(BtnExportDDXClick);
            form.btnImportDDX.Click += new EventHandler(BtnImportDDXClick);
            form.btnStock.Click += new EventHandler(BtnStockClick);

            #endregion Stock

            // The priority button's Click runs priority_Click; like the others it is wrapped in an
            // explicit EventHandler, which behaves the same as a method group.
            form.btnPriority.Click += new EventHandler(priority_Click);

            #region Filter

            form.btnApplyFilter.CheckedChanged += BtnApplyFilterCheckedChanged;
            form.btnConfigureFilter.Click += BtnConfigureFilterClick;

            form.btnExport.Click += new EventHandler(BtnExportClick);

            form.btnGoToStock.Click += new EventHandler(btnGotoNestDorrevik_Click);
            form.btnCorrespoStock.Click += new EventHandler(btnLinkOptions_Click);

            #endregion Filter

            #region Selt ribbon

            form.cbSelectBarMaterial.SelectedIndexChanged += new EventHandler(OnbtnSelectBarMaterialClick);
            form.cbSelectBarTypology.SelectedIndexChanged += new EventHandler(OnSelectBarTypologyClick);

            form.btnUpdateRiblonMax.Click += BtnUpdateRiblonMaxClick;

            //Lynk
            buttonImport.RunLink += OnRunImport;
            buttonExport.RunLink += OnRunExport;
            //Lynk


            bsPart.CurrentChanged += BsPartCurrentChanged;
            #region Nesting Engine

            form.btnOptimize.Click += new EventHandler(BtnOptimizeClick);
            form.btnEditBars.Click += btnEditBars_Click;
            form.btnFeedbackMonitorNestingItem.Click += BtnFeedbackMonitorNestingItemClick;
            #endregion Nesting Engine

            #region TubeNesting

            form.btnNestingTube.Click += OnItemMenuDoNestingClick;
            form.btnPathFinderTube.Click += OnItemMenuPathFinderClick;
            form.btnDocViewerTube.Click += OnItemMenuDocumentViewerClick;

            #endregion TubeNesting

            // The popup open and close handlers on cmbPart are attached and removed as a pair.
            form.cmbPart.PopupOpen += OncontextMenuOpening;
            form.cmbPart.PopupClose += OncontextMenuClosing;

            form.cbRegroupPart.SelectedIndexChanged += cbRegroupPart_SelectedIndexChanged;
            form.cbRegroupPhase.SelectedIndexChanged += cbRegroupPhase_SelectedIndexChanged;

            form.cbSelectWorkstation.SelectedIndexChanged += cbSelectWorkstation_SelectedIndexChanged;

            form.btnDelCutToLength.Click += BtnDeleteCutToLengthClick;
            form.btnBarInTwo.Click += ExecuteBarInTwoClick;


            form.btnWorkstation.Click += new EventHandler(OnbtnWorkstationManagerClick);
            form.btnEdition.Click += new EventHandler(NestEditionWithReports);
            form.btnShowPreview.Click += new EventHandler(ShowPreview);

            form.btnLock.Click += NestLock;
            form.btnUnLock.Click += NestUnlock;

            form.btnProperty.Click += NestPartWorkStation;
            form.cmBtnOptimizeCutting.PopupOpen += OnCmbOptimizeCuttingPopupOpen;
            form.cbSelectBarWorkstation.SelectedIndexChanged += OnCmbSelectBarWorkstationSelectedIndexChanged;



            // The three unit buttons share one handler, which receives the clicked button as
            // sender; each button holds its own subscription.
            form.btnSetUnitDefault.Click += OnUnitMenuItemClick;
            form.btnSetUnitMetric.Click += OnUnitMenuItemClick;
            form.btnSetUnitImperial.Click += OnUnitMenuItemClick;

            #endregion Selt ribbon


            form.btnVentilationPart.PopupLoading += Ventilation_PopupLoading;
            form.btnVentilationPart.VentilationRowClic += Ventilation_RowClic;

            form.btnCut.Click += BtnCutClick;
            // The bsOptimizeCutting handler fires whenever the binding source's current row moves,
            // including moves caused by rebuilding its data.
            bsOptimizeCutting.CurrentChanged += BsOptimizeCuttingCurrentChanged;

            form.btnFeedbackMonitorNesting.Click += BtnFeedbackMonitorNestingClick;

            form.btnAuto.Click += BtnAutoClick;
        }

        /// <summary>
        /// Removes the handlers in the same grouping as HandleEvents, after the base unwiring.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            form.Load -= Form_Load;

            SpDatabase.OnSaveOK -= OnAfterSave;

            SpDatabase.BeforeTransactionScopeCompleted -= OnBeforeSave;

            form.btnLockNesting.Click -= NestLockNesting;
            form.btnUnlockNesting.Click -= NestUnlockNesting;

            form.btnCutToLength.Click -= OnbtnCutsizeClick;

            #region Mouse / Barcode

            // These handlers are removed by method group although they were added through new
            // EventHandler. The removal still matches because delegates compare equal when their
            // target and method are the same.
            form.btnAddQuantityToNestDet.Click -= picAddQuantityToNestDet_BtnClick;
            form.btnAddOtherQuantity.Click -= BtnAddOtherQuantityClick;
            form.btnAddCatalogPart.Click -= picAddCatalogPart_BtnClick;

            #endregion Mouse / Barcode

            #region Stock

            form.btnExportDDX.Click -= BtnExportDDXClick;
            form.btnImportDDX.Click -= BtnImportDDXClick;
            form.btnStock.Click -= BtnStockClick;

            #endregion Stock

            form.btnPriority.Click -= priority_Click;

            #region Filter

            form.btnApplyFilter.CheckedChanged -= BtnApplyFilterCheckedChanged;
            form.btnConfigureFilter.Click -= BtnConfigureFilterClick;

            form.btnExport.Click -= BtnExportClick;

            form.btnGoToStock.Click -= btnGotoNestDorrevik_Click;
            form.btnCorrespoStock.Click -= btnLinkOptions_Click;

            #endregion Filter

            #region Selt ribbon

            form.cbSelectBarMaterial.SelectedIndexChanged -= OnbtnSelectBarMaterialClick;
            form.cbSelectBarTypology.SelectedIndexChanged -= OnSelectBarTypologyClick;

            form.btnUpdateRiblonMax.Click -= BtnUpdateRiblonMaxClick;

            //Lynk
            buttonImport.RunLink -= OnRunImport;
            buttonExport.RunLink -= OnRunExport;
            //Lynk

            bsPart.CurrentChanged -= BsPartCurrentChanged;
            #region Nesting Engine

            form.btnOptimize.Click -= BtnOptimizeClick;
            form.btnEditBars.Click -= btnEditBars_Click;
            form.btnFeedbackMonitorNestingItem.Click -= BtnFeedbackMonitorNestingItemClick;

            #endregion Nesting Engine

            #region TubeNesting

            form.btnNestingTube.Click -= OnItemMenuDoNestingClick;
            form.btnPathFinderTube.Click -= OnItemMenuPathFinderClick;
            form.btnDocViewerTube.Click -= OnItemMenuDocumentViewerClick;

            #endregion TubeNesting

            form.cmbPart.PopupOpen -= OncontextMenuOpening;
            form.cmbPart.PopupClose -= OncontextMenuClosing;

            form.cbRegroupPart.SelectedIndexChanged -= cbRegroupPart_SelectedIndexChanged;
            form.cbRegroupPhase.SelectedIndexChanged -= cbRegroupPhase_SelectedIndexChanged;

            form.cbSelectWorkstation.SelectedIndexChanged -= cbSelectWorkstation_SelectedIndexChanged;

            form.btnDelCutToLength.Click -= BtnDeleteCutToLengthClick;
            form.btnBarInTwo.Click -= ExecuteBarInTwoClick;

            form.btnWorkstation.Click -= OnbtnWorkstationManagerClick;
            form.btnEdition.Click -= NestEditionWithReports;
            form.btnShowPreview.Click -= ShowPreview;

            form.btnLock.Click -= NestLock;
            form.btnUnLock.Click -= NestUnlock;

            form.btnProperty.Click -= NestPartWorkStation;
            form.cmBtnOptimizeCutting.PopupOpen -= OnCmbOptimizeCuttingPopupOpen;
            form.cbSelectBarWorkstation.SelectedIndexChanged -= OnCmbSelectBarWorkstationSelectedIndexChanged;



            // Each unit button's subscription is removed separately, because each button has its
            // own Click event.
            form.btnSetUnitDefault.Click -= OnUnitMenuItemClick;
            form.btnSetUnitMetric.Click -= OnUnitMenuItemClick;
            form.btnSetUnitImperial.Click -= OnUnitMenuItemClick;

            #endregion Selt ribbon


            form.btnVentilationPart.PopupLoading -= Ventilation_PopupLoading;
            form.btnVentilationPart.VentilationRowClic -= Ventilation_RowClic;

            form.btnCut.Click -= BtnCutClick;
            bsOptimizeCutting.CurrentChanged -= BsOptimizeCuttingCurrentChanged;

            form.btnFeedbackMonitorNesting.Click -= BtnFeedbackMonitorNestingClick;

            form.btnAuto.Click -= BtnAutoClick;

        }

        /// <summary>
        /// Cleanup runs only when base.Dispose returns true, and the method returns that same
        /// outcome. When the base refuses, no field below is touched and false is returned.
        /// </summary>
        public override bool Dispose()
        {
            if (base.Dispose())
            {
                // The fullScreenManager window is closed and the field cleared, so a second dispose does not
                // close it again.
                if (fullScreenManager != null)
                {
                    fullScreenManager.Close();
                    fullScreenManager = null;
                }

                // ResetCurrentNesting runs before the dock panel fields are cleared and before any
                // Dispose helper is called.
                ResetCurrentNesting();

                // Only the dock panel references are dropped here; no method is called on the
                // panels themselves.
                if (previewControlDockPanel != null)
                {
                    previewControlDockPanel = null;
                }

                if (treeViewImbricationControlDockPanel != null)
                {
                    treeViewImbricationControlDockPanel = null;
                }

                if (partControlDockPanel != null)
                {
                    partControlDockPanel = null;
                }

                if (treeViewStockControlDockPanel != null)
                {
                    treeViewStockControlDockPanel = null;
                }

                if (CurrentNestingInfoDockPanel != null)
                {
                    CurrentNestingInfoDockPanel = null;
                }

                if (GeneralNestingInfoDockPanel != null)
                {
                    GeneralNestingInfoDockPanel = null;
                }
                if (bundleControlDockPanel != null)
                {
                    bundleControlDockPanel = null;
                }

                // The controls are released through their own Dispose helpers in this order:
                // preview, optimize-cutting grid, part grid, stock tree, nesting info panels, then
                // both progress trees.
                DisposePreviewControl();
                DisposeDgvOptimizeCutting();
                DisposeDgvPart();
                DisposeTreeViewStockControl();

                DisposeCurrentNestingPreviewPanel();
                DisposeGeneralNestingInfoControl();

                DisposeTvNestingProgressControl();
                DisposeTvNestingProgressStockControl();

                return true;
            }

            return false;
        }

        /// <summary>
        /// tvNestingProgress is used without a null check, so it must exist by now, while the stock
        /// progress tree is optional.
        /// </summary>
        protected override void BeforeCancel()
        {
            tvNestingProgress.SuspendComputing();
            if (tvNestingProgressStock != null)
            {
                tvNestingProgressStock.SuspendComputing();
            }
            // flag4 stays true from here until Cancel sets it back to false after the base cancel
            // has run, so it spans the whole rollback.
            flag4 = true;

            // Both view tables enter BeginProcess before they are cleared.
            optimizeCuttingViewTable.BeginProcess();
            stockViewTable.BeginProcess();

            // The optimize-cutting view is cleared without its base effect, and its DtFabdetGuid
            // edits are rolled back only when that table exists.
            optimizeCuttingViewTable.ClearWithoutBaseEffect();

            if (optimizeCuttingViewTable.DtFabdetGuid != null)
            {
                optimizeCuttingViewTable.DtFabdetGuid.RejectChanges();
            }

            stockViewTable.ClearWithoutBaseEffect();

            // Stock locks are released only in PLM stock mode. The rows are read as they stand
            // before base.BeforeCancel and the base cancel run.
            if (isPlmStock)
            {
                foreach (var neststkRow in nestDorrevikTable)
                {
                    // A row qualifies when NST_ID, read as an int with 0 given to ToInt32, is 0 or
                    // below. For example, NST_ID 0 or -3 releases a lock, while 15 is skipped.
                    if (neststkRow.NST_ID.ToInt32(0) <= 0)
                    {
                        // The lock is identified by the row's NST_TYP, converted to StockType,
                        // together with NST_CLEIMP as a string.
                        Jalvavel.Processes.Plm.Stock.StockImport.TryReleaseLock(neststkRow.NST_TYP.ToEnumType<StockType>(), neststkRow.NST_CLEIMP.ToString());
                    }
                }
            }

            // The base pre-cancel step runs last, after the local tables are cleared and the locks
            // are released.
            base.BeforeCancel();
        }

        protected override void Cancel()
        {
            // The false set here is overwritten below before it is read.
            bool notTotallyNested = false;
            Log.WriteLog(LogEventType.Info, "==============", "", "");

            // The base cancel runs first, and the local state is reset only after it returns.
            base.Cancel();

            // The removed-bar GUID list is emptied and flag4 ends the span that BeforeCancel
            // opened.
            bradavanBarGuidsRemoved.Clear();
            flag4 = false;

            // Both view tables are rebuilt from the rolled-back data before their views are
            // refreshed; the stock table is built with false.
            stockViewTable.BuildTable(false);
            optimizeCuttingViewTable.BuildTable();

            RefreshStockView();
            RefreshOptimizeCuttingView();

            // The user's not-totally-nested toggle is saved and unchecked so that the reset and
            // refresh run with it off, and then it is restored. For example, if it was checked,
            // RefreshCurrentNesting sees it unchecked and the button ends up checked again.
            notTotallyNested = form.btnNotTotallyNested.Checked;
            form.btnNotTotallyNested.Checked = false;
            ResetCurrentNesting();
            RefreshCurrentNesting();
            form.btnNotTotallyNested.Checked = notTotallyNested;
        }
        #endregion Override Method...
    }
}
