/*
 * Drives the send-to-production form through its open, cancel and save cycle. Open locks the
 * current mef id, and AfterOpenAndNew loads the fabjob and nesting tables and works out whether
 * the nestings are wholly or partly subcontracted before loading the view tables. Cancel rolls
 * back the production data and restores the grids, trees and group filters. BeforeSave queues
 * database commands around the save and runs the processing-fabdet step, and AfterSave clears that
 * state and updates the dependent buttons. The workload button is hidden by BeforeSave and shown
 * again by AfterSave or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Log = ValvoNia.Base.Log;
using System.ComponentModel;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Base.Module;

using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using NormeLin.Plm.Plan;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.ProcessingTtsTime;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.GrpFab;

using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Nesting;

using ElnoRa;
using ElnoRa.Properties;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Feedback;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Edition;
using ValvoNia.UI;
using Jalvavel.Hmi;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Extensions;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region Private Methods
        /// <summary>
        /// Acts only when the grid is not in edit mode and exactly one row is selected; it logs the
        /// part id and opens a part form modally with a fresh Function rights object.
        /// </summary>
        void dgvPart_RowDoubleClick(object sender, EventArgs e)
        {
            if (!Form.dgvPart.EditGrid && Form.dgvPart.SelectedRow.Count == 1)
            {
                // The "as" cast yields null when the bound item is not a NestDetViewRow, so such
                // rows are ignored.
                NestDetViewRow row = Form.dgvPart.SelectedRow[0].DataBoundItem as NestDetViewRow;

                if (row != null)
                {
                    Log.WriteLog(LogEventType.Info, "PartDescription.RowDoubleClick." + row.PCE_ID, "", "");

                    FormPartManager frm = new FormPartManager();

                    frm.FermetureSurAutreSaisie = true;

                    Function droits = new Function();

                    frm.SetDroits(droits);

                    // The part form is set up fully, including AddLock turned off, before
                    // OpenModalManagedForm shows it.
                    frm.AddLock = false;

                    OpenModalManagedForm(frm, false);
                }
            }
        }

        /// <summary>
        /// Runs base cleanup first and then removes every handler this manager subscribes; removing
        /// a delegate that is not subscribed does nothing in C#.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvPart.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(dgvPart_MouseDown);

            // The tooltip handler is removed only while Param.PartChecking is set; with the flag
            // off it is left in place.
            if (Param.PartChecking)
            {
                Form.dgvPart.BeforeSuperTooltipShow -= new BeforeSuperTooltipShowEventHandler(dgvPart_BeforeSuperTooltipShow);
            }

            Form.dgvPart.ProcessEnded -= new EventHandler(dgvPart_ProcessEnded);
            Form.dgvPart.SelectionChanged -= new DataGridViewSelectionChangedEventHandler(dgvPart_SelectionChanged);
            ((Control)Form.dgvPart).QueryContinueDrag -= new QueryContinueDragEventHandler(tvOptimizeCutting_QueryContinueDrag);
            Form.tvOptimizeCutting.UnselectEntities -= new EventHandler(OptimizeCutting_UnselectEntities);
            Form.tvBundle.SelectedIndexChanged -= new EventHandler(tvBundle_AfterNodeSelect);
            Form.tvBundle.BeforeNodeDragStart -= new AdvTreeNodeCancelEventHandler(tvBundle_BeforeNodeDragStart);
            Form.btnVentilationPart.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnPopupLoading);
            Form.btnVentilationPart.VentilationRowClic -= new VentilationRowClicEventHandler(Ventilation_RowClic);
            Form.tvOptimizeCutting.EndLoading -= new EventHandler(tvOptimizeCutting_EndLoading);           
            Form.tvOptimizeCutting.NestingDoubleClick -= new EventHandler(tvOptimizeCutting_NestingDoubleClick);
            exportButton.RunLink -= new RunLinkEventHandler(OnExportLinkRun);

            // The subcontracting button handler is removed only when Param.SubContracting is on.
            if (Param.SubContracting)
            {
                Form.btnSubContracting.Click -= new EventHandler(ButtonItemSubContractingClick);
            }

            Form.btnAction.Click -= new EventHandler(OnActionClick);
            Form.btnWorkLoad.Click -= new EventHandler(OnWorkLoadClick);
            Form.btnRefresh.Click -= new EventHandler(FormWorkflowSTP_btnRefreshPart_Click);
            Form.btnTempCalc.Click -= new EventHandler(btnTempCalc_Click);
            Form.tvBundle.BeginLoading -= new EventHandler(tvBundle_BeginLoading);
            Form.tvBundle.EndLoading -= new EventHandler(tvBundle_EndLoading);
            Form.btnExport.Click -= new EventHandler(OnExportClick);
            Form.btnFabError.Click -= new EventHandler(OnFabErrorClick);
            Form.tvOptimizeCutting.EntityChanged -= new EntityChangedEventHandler(OptimizeCutting_UpdatePreview);
            Form.tvOptimizeCutting.UpdatePreviewPanel -= new EventHandler(OptimizeCutting_UpdatePreviewPanel);
            Form.tvOptimizeCutting.BeginLoading -= new EventHandler(tvOptimizeCutting_BeginLoading);
            Form.tvOptimizeCutting.SelectedIndexChanged -= new EventHandler(tvOptimizeCutting_AfterNodeSelect);
            Form.tvOptimizeCutting.SelectionChanged -= new EventHandler(TvOptimizeCuttingSelectNestedPartChanged);
            Form.btnOpenMef.Click -= new EventHandler(OnOpenMefClick);
            Form.btnMefPlan.Click -= new EventHandler(OnMefPlanningClick);
            Form.btnMefShipping.Click -= new EventHandler(OnMefShippingClick);
            Form.btn3DCutting.Click -= new EventHandler(btn3DCutting_Click);
            Form.btnTools.Click -= new EventHandler(OnToolsClick);
            Form.btnLinearNesting.Click -= new EventHandler(btnLinearNesting_Click);
            Form.btnPlateNesting.Click -= new EventHandler(btnPlateNesting_Click);
            Form.btnEdition.Click -= new EventHandler(btnEdition_Click);

            form.stcLayout.SelectedTabChanged -= new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(TabControlPnlCadViewer_SelectedTabChanged);
            this.form.barManager.ActiveDockContainerChanged -= new EventHandler<ActiveDockContainerChangedEventArgs>(DockContainerItem_ActiveDockContainerChanged);
            this.form.dbSearchButtonItemManager.DataRequired -= new DbSearchButtonItemManager.DataRequiredEventHandler(ctsDataRequired);
            this.form.dbSearchButtonItemManager.ElementClic -= new DbSearchButtonItemManager.ElementClicEventHandler(ctsElementClicked);
            layoutManager.InnerControlDragStart -= new EventHandler(form_InnerControlDragStart);
            layoutManager.CurrentWorkstationChanged -= new EventHandler(layout_CurrentWorkstationChanged);
            layoutManager.InnerControlDragOver -= new DragEventHandler(dgvPart_DragOver);
            layoutManager.InnerControlDragDrop -= new DragEventHandler(layoutManager_InnerControlDragDrop);
            layoutManager.InnerControlQueryContinueDrag -= new QueryContinueDragEventHandler(form_QueryContinueDrag);
            Form.bsNestdetViewTable.CurrentItemChanged -= new EventHandler(bsNestdetViewTable_CurrentChanged);
        }

        /// <summary>
        /// The lock is taken only for a positive mef id: the key is built from that id, the handle
        /// goes to mefLock and the result to Verrou.
        /// </summary>
        protected override void Open(string Key)
        {
            base.Open(Key);

            if (currentMefId > 0)
            {
                FermetureSurAutreSaisie = true;

                Verrou = LockFonction.AddVerrou(Form.Name, "lkKey.mef=", LockKey.Key(currentMefId.ToString()), out mefLock);
            }
        }

        /// <summary>
        /// Chooses the fabjob source from currentMefId: a positive id loads the fabjob and its
        /// nestings by that id, otherwise fabjobs are loaded by cpyId and the subcontracting flags
        /// are not touched.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Progress is reported before the tables are read, since loading is the slow part.
            this.ReportLoadingProgress(-1, "Load execution infos.");

            Nesting_Table nestingTable;

            if (currentMefId > 0)
            {
                fabjobTable = Fabjob_Factory.GetById(currentMefId);

                nestingTable = Nesting_Factory.GetByMefId(currentMefId);

                // A nesting whose NES_DORREVIK converts to 2 is treated as subcontracted; the whole
                // group counts as subcontracted only when every nesting is. With no nestings (null
                // table) allSubcontracted stays null and is read as false.
                allSubcontracted = nestingTable?.All(nes => nes.NES_DORREVIK.ToInt32(0) == 2);

                // A table that exists but holds no rows makes All return true, so allSubcontracted
                // is true and partlySubcontracted false. With values 2, 2, 0 all is false and Any
                // makes partly true; with 2, 2 all is true and partly is forced to false.
                if (allSubcontracted.GetValueOrDefault())
                {
                    partlySubcontracted = false;
                }
                else
                {
                    // A null nesting table leaves partlySubcontracted null as well.
                    partlySubcontracted = nestingTable?.Any(nes => nes.NES_DORREVIK.ToInt32(0) == 2);
                }
            }
            else
            {
                fabjobTable = Fabjob_Factory.GetByCpyId(cpyId.ToInt32(0));
            }

            // loadTables runs only after fabjobTable and both flags are set.
            this.InvokeMethod(loadTables);
        }

        /// <summary>
        /// Rolls back in a fixed order: base cancel, production data cancel, rebuilding the part
        /// view and its errors, and resetting each production entity. After that the display is
        /// refreshed.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();

            btnDisplayWorkload(true);

            // The production data is cancelled before nestDetViewTable is rebuilt, so the rebuild
            // reads the rolled-back state.
            processProductionManager.ProcessProductionData.Cancel();

            nestDetViewTable.Build(false);

            nestDetViewTable.UpdatePartError();

            foreach (Production_Entity_Row prodEntityRow in processProductionManager.ProcessProductionData.ProductionEntityTable)
            {
                prodEntityRow.ProductionEntity.Reset();
            }

            // Painting and layout are resumed before the refresh, so the repaint shows the
            // restored state.
            layoutManager.SuspendPainting(false);
            ((Control)this.Form.stcLayout).ResumeLayout();
            ((Control)this.Form.stcLayout).Refresh();
            // Clearing the flag keeps the next BeforeSave from queuing the TTS time delete for
            // changes that were cancelled.
            this._nestingModified = false;
            workstationViewTable.UpdateProgressMonitor();
            setVisibilityTvBundle();

            // Both filters are cleared first, so with no selected part row both views stay
            // unfiltered.
            wsPathViewTable.GrpFabFilter = null;
            workstationViewTable.GrpFabFilter = null;

            // With a selected row, both views get the same group row, looked up by the row's
            // GRP_ID primary key.
            if (selectedNestDetViewRow != null)
            {
                GrpFab_Row grpFabRow = wsPathViewTable.GrpFabTable.FindPrimaryKey(new object[] { selectedNestDetViewRow.GRP_ID });

                wsPathViewTable.GrpFabFilter = grpFabRow;
                workstationViewTable.GrpFabFilter = grpFabRow;
            }

            // Both trees are reloaded for the same mef id and cpyId with FilterMode.Any.
            Form.tvOptimizeCutting.RefreshImbrication(currentMefId, cpyId, FilterMode.Any, -1, false);
            Form.tvBundle.RefreshImbrication(currentMefId, cpyId, FilterMode.Any, -1, false);
            Form.tvProductionWorkflow.ResetBinding();
        }

        /// <summary>
        /// Builds the save's side commands, and any failure in the processing step cancels the
        /// save. base.BeforeSave still runs, receiving e already cancelled.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            btnDisplayWorkload(false);

            // Both shared command lists are emptied first, so commands queued in an earlier
            // attempt, such as a cancelled one, are not queued twice.
            SpDatabase.dbcExecBeforeFirstTable.Clear();
            SpDatabase.dbcExecAfterLastTable.Clear();

            // BradavanNestBarInsert is emptied here so that AfterSave sees only the inserts from
            // this save.
            processProductionManager.ProcessProductionData.BradavanNestBarInsert.Clear();

            // When the nesting was changed, the processing TTS time rows for the mef are deleted
            // before any table is written.
            if (_nestingModified)
            {
                SpDatabase.dbcExecBeforeFirstTable.Add(ProcessingTtsTime_Factory.GetCommandDeleteProcessingTTSTimeForMEF(currentMefId));

            }

            // The accept-order command is queued after the last table only when a nest item table
            // is loaded and has pending row changes.
            if (nestItemTable != null && nestItemTable.GetTableChanges().Rows.Count > 0)
            {
                SpDatabase.dbcExecAfterLastTable.Add(NestItem_Factory.GetCommandForAcceptOrderModificationForMef(currentMefId));
            }

            // The export monitor counts are lowered only when part ids were exported in this
            // session.
            if (processProductionManager.BradavanPcsIdExport.Count > 0)
            {
                new FabdetMonitorManager(processProductionManager.ProcessProductionData.FabdetMonitorTable,
                    processProductionManager.ProcessProductionData.ProcessingFabdetAlreadyExport).
                    DecreaseExportMonitorProcessing(processProductionManager.BradavanPcsIdExport);
            }

            // CheckBundlePacket runs on the production data before ProcessProcessingFabdet reads
            // it.
            processProductionManager.ProcessProductionData.CheckBundlePacket();

            ProcessProcessingFabdet processProcessingFabdet = new ProcessProcessingFabdet
            {
                ProcessProductionData = processProductionManager.ProcessProductionData
            };

            try
            {
                processProcessingFabdet.Run();
            }
            catch (Exception ex)
            {
                // The exception is shown to the user, and setting e.Cancel stops the save without
                // rethrowing.
                ElnoRa.MessageBox.Show(ex);

                e.Cancel = true;
            }

            base.BeforeSave(e);
        }

        /// <summary>
        /// Runs only after a completed save and resets this session's flags and command list. The
        /// before-first-table list is left until the next BeforeSave clears it.
        /// </summary>
        protected override void AfterSave()
        {   
            base.AfterSave();

            _nestingModified = false;

            SpDatabase.dbcExecAfterLastTable.Clear();

            btnDisplayWorkload(true);

            processProductionManager.ClearDataExport();

            // Nest bars are updated only when the save recorded inserts in BradavanNestBarInsert.
            if (processProductionManager.ProcessProductionData.BradavanNestBarInsert.Count > 0)
            {
                updateNestbar(processProductionManager.ProcessProductionData.BradavanNestBarInsert);
            }

            enableDisplayToolButton();

            // The subcontracting button is enabled only when MEF_CHECK converts to 0 and at least
            // one processing row has WS_CON above 0. For example, MEF_CHECK 0 with WS_CON values 0
            // and 3 enables it, while MEF_CHECK 1 disables it whatever the rows hold.
            if (Param.SubContracting)
            {
                form.btnSubContracting.Enabled = fabjobRow.MEF_CHECK.ToInt32(0) == 0
                                                && processProductionManager.ProcessProductionData.ProcessingTable.Where(p => p.WS_CON.ToInt32(0) > 0).Count() > 0;
            }
        }

        #endregion
    }
}
