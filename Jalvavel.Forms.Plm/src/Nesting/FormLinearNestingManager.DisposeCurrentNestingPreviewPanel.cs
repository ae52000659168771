/*
 * Connects the linear nesting manager to its form's buttons, the cutting grid, the stock tree and
 * the parts grid, and detaches those handlers when the panels are disposed or events are unhooked.
 * HandleEvents and UnhandleEvents form a pair that must stay in step with each other and with the
 * base class calls placed between them. BeforeSave checks bar remnants, optionally runs a bar
 * validation worker, exports removed bars and synchronizes definitions. When scrap option
 * management is on, it also brings offcut rows into line with the added or modified nest bars and
 * saves the offcut table.
 */
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Hmi;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
namespace Jalvavel.Forms.Plm.Nesting
{
  public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
  {
    protected override void DisposeCurrentNestingPreviewPanel()
    {
      if (this.currentNestingPreviewPanel != null)
      {
        // Handlers are removed before the base disposal so the panel stops calling into this
        // manager; removing a newly built delegate works because delegates with the same target
        // and method compare equal.
        this.currentNestingPreviewPanel.PanelDragOver -= new DragEventHandler(this.FormLinearNestingManager_dgvOptimizeCutting_DragEnter);
        this.currentNestingPreviewPanel.ChildRowRemoving -= new ChildRowRemovingEventHandle(this.nestbar_Task_ChildRowRemoving);
        this.currentNestingPreviewPanel.tvChildRows.DragDrop -= new DragEventHandler(this.formLinearCutting_refresh_DragDrop);
        this.currentNestingPreviewPanel.PanelDragDrop -= new DragEventHandler(this.FormLinearNestingManager_dgvOptimizeCutting_DragDrop);
        this.currentNestingPreviewPanel.ChangeStockRequired -= new ChangeStockRequiredEventHandler(this.optimizeCutting_ChangeStockRequired);
      }
      // The base call runs even when the panel is null, so base cleanup never depends on the
      // handlers having been attached.
      base.DisposeCurrentNestingPreviewPanel();
    }

    protected override void DisposeTreeViewStockControl()
    {
      if (this.treeViewStock != null)
      {
        // Only the two drag handlers on the tree are detached here; everything else is left to the
        // base disposal.
        this.treeViewStock.DragStart -= new EventHandler(this.treeViewStock_MouseDown);
        ((Control) this.treeViewStock).QueryContinueDrag -= new QueryContinueDragEventHandler(this.treeViewStock_QueryContinueDrag);
      }
      base.DisposeTreeViewStockControl();
    }

    protected override void DisposeDgvPart()
    {
      if (this.dgvPart != null)
      {
        this.dgvPart.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(this.DgvPart_DataGridViewDragStart);
      }
      // As in the other Dispose overrides, this class's own handler comes off first and the base
      // disposal runs last.
      base.DisposeDgvPart();
    }

    /// <summary>
    /// Each subscription here has a matching removal in UnhandleEvents; calling this twice without
    /// UnhandleEvents adds every handler again, so a single click would run its handler twice.
    /// </summary>
    protected override void HandleEvents()
    {
      ((BaseItem) this.Form.btnEditCurrentNesting).Click += new EventHandler(this.formLinearNesting_btnEditCurrentNesting_Click);
      ((BaseItem) this.Form.btnLinearOffcutsManager).Click += new EventHandler(this.CuttingLayoutCommand);
      ((BaseItem) this.Form.btnAllowPart).Click += new EventHandler(this.formLinearNesting_btnAllowPart_Click);
      this.dgvOptimizeCutting.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.DgvOptimizeCuttingUserDeletingRow);
      ((BaseItem) this.Form.btnValidateNesting).Click += new EventHandler(this.formLinearNesting_btnValidateNesting_Click);
      ((BaseItem) this.Form.btnDDX).Click += new EventHandler(this.OpenNestBarFile_Click);
      ((BaseItem) this.Form.btnPartDrafter).Click += new EventHandler(this.GenerateCuttingLayoutCorridor);
      ((BaseItem) this.Form.btnStartSimulation).Click += new EventHandler(this.formLinearNesting_btnRobotSimulation_Click);
      ((BaseItem) this.Form.btnImportOffcuts).Click += new EventHandler(this.ImportOffcut);
      // Some buttons are attached before the base subscriptions and some after; UnhandleEvents
      // splits its removals around its own base call in a similar way.
      base.HandleEvents();
      ((BaseItem) this.Form.btnCheckNesting).Click += new EventHandler(this.formLinearNesting_btnCheckNesting_Click);
      ((BaseItem) this.Form.btnOrder).Click += new EventHandler(this.formLinearNesting_btnLauchBarOrder_Click);
      ((BaseItem) this.Form.btnToolPath).Click += new EventHandler(this.ToolPathManagerForOptimizeCutting);
    }

    protected override void UnhandleEvents()
    {
      ((BaseItem) this.Form.btnEditCurrentNesting).Click -= new EventHandler(this.formLinearNesting_btnEditCurrentNesting_Click);
      ((BaseItem) this.Form.btnToolPath).Click -= new EventHandler(this.ToolPathManagerForOptimizeCutting);
      ((BaseItem) this.Form.btnCheckNesting).Click -= new EventHandler(this.formLinearNesting_btnCheckNesting_Click);
      ((BaseItem) this.Form.btnDDX).Click -= new EventHandler(this.OpenNestBarFile_Click);
      ((BaseItem) this.Form.btnLinearOffcutsManager).Click -= new EventHandler(this.CuttingLayoutCommand);
      ((BaseItem) this.Form.btnStartSimulation).Click -= new EventHandler(this.formLinearNesting_btnRobotSimulation_Click);
      ((BaseItem) this.Form.btnPartDrafter).Click -= new EventHandler(this.GenerateCuttingLayoutCorridor);
      ((BaseItem) this.Form.btnOrder).Click -= new EventHandler(this.formLinearNesting_btnLauchBarOrder_Click);
      ((BaseItem) this.Form.btnImportOffcuts).Click -= new EventHandler(this.ImportOffcut);
      ((BaseItem) this.Form.btnValidateNesting).Click -= new EventHandler(this.formLinearNesting_btnValidateNesting_Click);
      base.UnhandleEvents();
      ((BaseItem) this.Form.btnAllowPart).Click -= new EventHandler(this.formLinearNesting_btnAllowPart_Click);
      // This must mirror the UserDeletingRow subscription in HandleEvents, or the handler stays on
      // the grid.
      this.dgvOptimizeCutting.UserDeletingRow -= new DataGridViewRowCancelEventHandler(this.DgvOptimizeCuttingUserDeletingRow);
    }

    protected override void BeforeSave(CancelEventArgs e)
    {
      // The binding source is synced before the base checks so that they and the loops below read
      // the grid's latest values.
      this.syncBindingSource(false);
      base.BeforeSave(e);
      if (!e.Cancel)
      {
        // Only the first row that fails a check shows a prompt, because each branch breaks out of
        // the loop; the negative remnant check is tested before the oversize check.
        foreach (OptimizeCuttingViewRow optimizeCuttingViewRow in (IEnumerable<OptimizeCuttingViewRow>) this.optimizeCuttingViewTable)
        {
          if (optimizeCuttingViewRow is OptimizeCutting && (optimizeCuttingViewRow as OptimizeCutting).NegativeBarRemnantInTolerance())
          {
            // Cancel is set only if the user answers Cancel; any other answer leaves the save
            // going ahead.
            e.Cancel = MessageBox.Show(Traduction.TradWord("tolerance du chute négative dépassé"), Traduction.TradWord("Attention"), SP_Message_Image.Warning) == DialogResult.Cancel;
            break;
          }
          if (optimizeCuttingViewRow is OptimizeCutting && (optimizeCuttingViewRow as OptimizeCutting).BarScrapOversize())
          {
            e.Cancel = MessageBox.Show(Traduction.TradWord("Certaines chutes dépassent la taille max."), Traduction.TradWord("Attention"), SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
            break;
          }
        }
      }
      // Bar validation runs in a background worker form whenever this mode is not No, whatever the
      // earlier prompts returned.
      if (this.GetGestionT() != NormeLin.Plm.LinearNesting.PartBarState.No)
      {
        using (BackGroundWorkerForm backGroundWorkerForm = new BackGroundWorkerForm(false, false, false))
        {
          backGroundWorkerForm.Text = "Validation Barres";
          backGroundWorkerForm.WorkerReportsProgress = true;
          backGroundWorkerForm.WorkerSupportsCancellation = false;
          backGroundWorkerForm.DoWork += new DoWorkEventHandler(this.backGroundWorkerForm_DoWork);
          try
          {
            // The DoWork handler is detached in the finally block, so it is removed even if
            // starting the worker throws.
            backGroundWorkerForm.RunWorkerAsync();
          }
          finally
          {
            ((BackgroundWorker) backGroundWorkerForm).DoWork -= new DoWorkEventHandler(this.backGroundWorkerForm_DoWork);
          }
        }
        this.nestBarTable.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(this.optimizeCuttingView1_SPRowInsertInDatabase);
      }
      // Removed bars are exported only if the save is still going ahead and the export button
      // check passes.
      if (!e.Cancel && this.bradavanBarGuidsRemoved.Count > 0 && this.ExportSolrozoNestingButtonEnabled(false))
        this.ExportAltmaBarProductionOrderAndUpdateManufacturingFiles(this.bradavanBarGuidsRemoved);
      if (!e.Cancel && ActcutManager.DetectedVersion == ActcutVersion.AXE)
      {
        if (this.Is3DCuttingEnabled(false))
          this.SynchronizeAxeDefinitions();
      }
      // Every cutting that has no fatal error is matched to its offcut row through BAR_ID, read as
      // 0 when missing on either side.
      if (Param.NstScrapOptionsManagement)
      {
        double num = 0.0;
        foreach (OptimizeCutting optimizeCuttingViewRow in this.optimizeCuttingViewTable.OptimizeCuttingList.Where<OptimizeCutting>((Func<OptimizeCutting, bool>) (o => !o.FatalError)))
        {
          OptimizeCutting optimizeCutting = optimizeCuttingViewRow;
          PlateOffcut_Row origine = this.plateOffcutTable.Where<PlateOffcut_Row>((Func<PlateOffcut_Row, bool>) (po => po.BAR_ID.ToInt32(0) == optimizeCutting.NestBarRow.BAR_ID.ToInt32(0))).FirstOrDefault<PlateOffcut_Row>();
          // New bars only ever create an offcut; for modified bars the current quantity and
          // remnant are compared with the row's Original version.
          if (optimizeCutting.Row.State == DataRowState.Added)
          {
            if (((OptimizeCuttingViewRow) optimizeCutting).BAR_CHU.ToDouble(0.0) > 0.0 && this.IsOffcutUsable(optimizeCutting))
              this.CreateOffcut(optimizeCutting);
          }
          else if (optimizeCutting.Row.State == DataRowState.Modified)
          {
            int num1 = ((NestBar_Base_Row) optimizeCutting.NestBarRow).BAR_QTY.ToInt32(0) != optimizeCutting.NestBarRow.DataRow["BAR_QTY", DataRowVersion.Original].ToInt32(0) ? 1 : 0;
            int num2 = ((NestBar_Base_Row) optimizeCutting.NestBarRow).BAR_CHU.ToDouble(0.0) != optimizeCutting.NestBarRow.DataRow["BAR_CHU", DataRowVersion.Original].ToDouble(0.0) ? 1 : 0;
            // An existing offcut is touched only when the quantity or the remnant length changed;
            // if neither changed, it is left as it is.
            if (origine != null && (num1 | num2) != 0)
            {
              // An offcut that is already partly used cannot follow the bar change, so the save is
              // cancelled and the method returns, whatever CheckOffcutToDelete returns; that call
              // only decides whether the message is shown.
              if (origine.PLO_USED_QTY.ToInt32(0) > 0)
              {
                if (this.CheckOffcutToDelete(origine, ((NestBar_Base_Row) optimizeCutting.NestBarRow).BAR_ID.ToInt32(0), true))
                  MessageBox.Show(Traduction.TradWord(SP_Message.OP_IsUsed), string.Format("La chute {0} {1} est en cours d'utilisation ou est un stock actif.", (object) Traduction.TradWord("n°d'opération"), (object) ((OptimizeCuttingViewRow) optimizeCutting).BAR_IDT), SP_Message_Image.Error, MessageBoxButtons.OK);
                e.Cancel = true;
                return;
              }
              if (((OptimizeCuttingViewRow) optimizeCutting).BAR_CHU.ToDouble(0.0) > 0.0 && this.IsOffcutUsable(optimizeCutting))
              {
                // The length is rounded down to the stock increment, e.g. remnant 1234 with
                // increment 100 gives 1234 % 100 = 34 and a length of 1200.
                if (Param.StockScrapSizeIncrement > 0)
                  num = ((OptimizeCuttingViewRow) optimizeCutting).BAR_CHU.ToDouble(0.0) % Param.StockScrapSizeIncrement;
                origine.PLO_LEN = (object) (((OptimizeCuttingViewRow) optimizeCutting).BAR_CHU.ToDouble(0.0) - num);
                origine.PLO_QTY = (object) ((NestBar_Base_Row) optimizeCutting.NestBarRow).BAR_QTY.ToInt32(0);
                // The weight is density times section times length over 1,000,000, e.g. 7.85 ×
                // 1000 × 1200 / 1,000,000 = 9.42.
                origine.PLO_PDS = (object) (optimizeCutting.MaterialRow.MAT_DENS.ToDouble(0.0) * optimizeCutting.ProfileRow.PRF_SEC.ToDouble(0.0) * origine.PLO_LEN.ToDouble(0.0) / 1000000.0);
              }
              else
              {
                // A remnant that is gone or no longer usable unlinks and removes its offcut, and
                // continue skips the creation check below.
                origine.BAR_ID = (object) null;
                this.plateOffcutTable.Remove(origine);
                continue;
              }
            }
            // A modified bar that had no offcut gets one when its remnant is positive and usable.
            if (origine == null && ((OptimizeCuttingViewRow) optimizeCutting).BAR_CHU.ToDouble(0.0) > 0.0 && this.IsOffcutUsable(optimizeCutting))
              this.CreateOffcut(optimizeCutting);
          }
        }
        foreach (PlateOffcut_Row tableRow in this.plateOffcutTable)
        {
          PlateOffcut_Row originalPlateOffcut = tableRow;
          // A deleted offcut blocks the save if its original BAR_ID is positive or a nest stock
          // row still points at that BAR_ID.
          if (originalPlateOffcut.State == DataRowState.Deleted && (originalPlateOffcut.DataRow["BAR_ID", DataRowVersion.Original].ToInt32(0) > 0 || this.optimizeCuttingViewTable.NestDorrevikTable.Any<Neststk_Row>((Func<Neststk_Row, bool>) (ns => ns.BAR_ID.ToInt32(0) == originalPlateOffcut.DataRow["BAR_ID", DataRowVersion.Original].ToInt32(0)))))
          {
            int num3 = -1;
            // GetDelete gives the deleted nest bar rows, which are read through their Original
            // versions; it may be null.
            DataTable delete = this.nestBarTable.GetDelete();
            if (delete != null)
            {
              foreach (DataRow dataRow in delete.Rows)
              {
                // Different fallbacks, -1 and -2, make sure that a missing NES_ID on both sides
                // never counts as a match. num3 keeps the BAR_ID of the last deleted bar from the
                // same nesting, or -1 when there is none, and is used in the check and the message.
                if (dataRow["NES_ID", DataRowVersion.Original].ToInt32(-1) == originalPlateOffcut.DataRow["NES_ID", DataRowVersion.Original].ToInt32(-2))
                  num3 = dataRow["BAR_ID", DataRowVersion.Original].ToInt32(-1);
              }
            }
            // The save is cancelled and the method returns even when no message is shown.
            if (this.CheckOffcutToDelete(originalPlateOffcut, num3, true))
              MessageBox.Show(Traduction.TradWord(SP_Message.OP_IsUsed), string.Format("La chute {0} {1} est en cours d'utilisation ou est un stock actif.", (object) Traduction.TradWord("n°d'opération"), (object) num3), SP_Message_Image.Error, MessageBoxButtons.OK);
            e.Cancel = true;
            return;
          }
          // Deleted offcuts that pass the check are removed from the table.
          if (originalPlateOffcut.State == DataRowState.Deleted)
            this.plateOffcutTable.Remove(originalPlateOffcut);
        }
        if (this.optimizeCuttingViewTable.PlateOffcutTable != null)
        {
          // The offcut table is saved through its own SP_Database instance, which is given no
          // transaction manager and no invoker.
          SP_Database spDatabase = new SP_Database((IDbTransactionManager) null);
          spDatabase.Add((SOLVEVAN_Table) this.optimizeCuttingViewTable.PlateOffcutTable);
          spDatabase.Save((IDataBaseInvoker) null);
        }
      }
    }
  }
}
