/*
 * Event handlers that feed the nesting manager's project, customer and nesting grids and its
 * status accordion, and guard row deletion in the nesting grid. The before-loading handlers update
 * the nesting stock control status, set isUpdating and refresh control enablement. The loading
 * handlers query a factory with the current company, the MEF state filter, the selected fabjob
 * states and the stock-control flag, then hand the result back through e.DataSource. The completed
 * handlers clear isUpdating, refresh the controls, restore focus and call OnLoadStateString(true).
 * Deleting a row checks monitors, may ask once for confirmation, then takes an automatic lock, and
 * shares the isTaskRunning flag with the deletion completion handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa;
using ElnoRa.Data.Alridex;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using NormeLin;
using Jalvavel.Processes.Plm;
using System.Windows.Forms;
using ValvoNia.Base.Collections;
using NormeLin.Base.Project;
using NormeLin.Base.Customer;
using NormeLin.Base.Lock;
using NormeLin.Plm.Nesting;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Plm.Fabjob;

namespace Jalvavel.Forms.Plm.Nesting
{
  public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
  {
    #region Fabjob

    private void cmbFabjobsGrid_LoadingData(object sender, ElnoRa.LoadingDataAutoEventArgs e)
    {
      // The project query uses the same four criteria as the customer, status and nesting queries
      // below, so all views follow the same state filters.
      Project_Table ldProjects = Project_Factory.GetProjectWithoutStandardWithNestingInfo(CurrentCompany.ID,
        Form.mefStateFilterSelector.Value, Form.fabjobStateFilterSelector.GetSelectedValues().ToList(), IsStockControlChecked);

      // The grid's filter value is set on the returned table before the table becomes the data
      // source.
      ldProjects.Filter = e.Filter.Value;
      e.DataSource = ldProjects;
    }

    private void cmbFabjobsGrid_LoadDataCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
    {
      // The cast yields null when the data source is not a Project_Table, and that null is then
      // stored and passed to SetProgress.
      projectTable = e.DataSource as Project_Table;
      // isUpdating is cleared before RefreshControlsEnabled so the controls held back during the
      // load can be enabled again.
      isUpdating = false;
      RefreshControlsEnabled();

      // The progress monitor is optional; when it is null the progress step is skipped.
      if (progressMonitorManager != null)
        progressMonitorManager.SetProgress(projectTable, false);
      // Focus is returned to focusedControl when it exists, and the grid is told not to take focus itself.
      if (focusedControl != null)
      {
        e.ForceGridFocus = false;
        focusedControl.Focus();
      }

      OnLoadStateString(true);
    }

    private void cmbFabjobsGrid_BeforeLoadingData(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
    {
      UpdateNestingStockControlStatus();
      // isUpdating marks a load in progress; it is set before RefreshNestingNeedRefreshStock here and
      // cleared in the completed handlers, so that refresh sees the loading state.
      isUpdating = true;
      RefreshControlsEnabled();
    }

    #endregion

    #region Customer

    private void cmbCustomersGrid_LoadingData(object sender, ElnoRa.LoadingDataAutoEventArgs e)
    {
      // The customer list is built from the same company, state filters and stock-control flag as
      // the project list.
      Customer_Table ldCustomers = Customer_Factory.GetAllWithNestingInfo(CurrentCompany.ID, 
        Form.mefStateFilterSelector.Value, Form.fabjobStateFilterSelector.GetSelectedValues().ToList(), IsStockControlChecked);
      ldCustomers.Filter = e.Filter.Value;
      e.DataSource = ldCustomers;
    }

    private void cmbCustomersGrid_LoadDataCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
    {

      // As with projects, customerTable becomes null if the data source is not a Customer_Table.
      customerTable = e.DataSource as Customer_Table;
      isUpdating = false;
      RefreshControlsEnabled();

      if (progressMonitorManager != null)
        progressMonitorManager.SetProgress(customerTable, false);

      if (focusedControl != null)
      {
        e.ForceGridFocus = false;
        focusedControl.Focus();
      }
      OnLoadStateString(true);
    }

    #endregion

    #region NESTING
    private void AccrodionLeftList_LoadingData(object sender, ElnoRa.LoadingDataAutoEventArgs e)
    {
      // The accordion gets the distinct nesting statuses under the shared filters; unlike the
      // grids, no filter value is applied to this result.
      e.DataSource = NormeLin.Plm.Nesting.Nesting_Factory.GetDistinctStatus(CurrentCompany.ID,
        Form.mefStateFilterSelector.Value, Form.fabjobStateFilterSelector.GetSelectedValues().ToList(), IsStockControlChecked);
    }

    private void AccrodionLeftList_BeforeLoadingData(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
    {
      UpdateNestingStockControlStatus();
      isUpdating = true;
      RefreshControlsEnabled();
    }

    private void AccrodionLeftList_CompletedLoadingData(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
    {
      // No table is stored and no progress is set here, and focus is moved without touching
      // ForceGridFocus.
      isUpdating = false;
      RefreshControlsEnabled();
      if (focusedControl != null)
        focusedControl.Focus();
      OnLoadStateString(true);
    }

    private void grdNesting_RowUserDeletingCancel(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
    {
      Fabjob_Row dataRow;
      // Rows whose bound item is not a Fabjob_Row are never deleted; the else branch cancels them.
      dataRow = e.Row.DataBoundItem as Fabjob_Row;
      if (dataRow != null)
      {
        // Only rows with a positive MEF_ID are checked against monitors; others go straight to the
        // lock step.
        if (dataRow.MEF_ID.ToInt32(0) > 0)
        {          
          // A fabjob with a processing monitor cannot be deleted: the row name is shown in a
          // warning, the delete is cancelled and no lock is taken.
          if(Fabjob_Factory.HasProcessingMonitorMan(dataRow.MEF_ID.ToInt32(0)))
          {
            ElnoRa.MessageBox.Show(dataRow.MEF_NAM.ToString().Trim() + " - " + Traduction.TradWord("Vous ne pouvez pas supprimer ce CAO."), Traduction.TradWord("Stop"), SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
            e.Cancel = true;
            return;
          }            
        }

        // The confirmation is asked only while isTaskRunning is true; once the user accepts, isTaskRunning is cleared
        // so a multi-row delete asks once, and the row-deleting completion handler sets it back to
        // true for the next delete.
        if (dataRow.MEF_ID.ToInt32(0) > 0 && isTaskRunning)
        {

          // Confirmation is asked only when monitors are attached; Cancel stops this row, OK
          // clears isTaskRunning so later rows of the same delete skip the question.
          if (Fabjob_Factory.HasMonitor(dataRow.MEF_ID.ToInt32(0)))
          {
            if (ElnoRa.MessageBox.Show(Traduction.TradWord("Ce CAO a déjà des contrôles rattachés. Continuer ?"), Traduction.TradWord("Attention"),
              ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
            {
              e.Cancel = true;
              return;
            }
            else
            {
              isTaskRunning = false;
            }
          }
        }
     
        LockKey lockKey;
        // on verrouille la fiche
        lockKey = NormeLin.Base.Lock.LockKey.Key(dataRow.MEF_ID.ToString());
        // The lock is keyed on the MEF_ID text with automatic type, and the delete goes ahead only
        // if lockManager.Add returns true.
        e.Cancel = !lockManager.Add(lockKey, ValvoNia.Base.Enums.LockType.Automatic);
      }
      else
        e.Cancel = true;
    }

    private void grdNesting_CompletedRowUserDeleting(object sender, NormeLinGridViewEndRemovedEventArgs e)
    {
      // Restoring the flag makes the next delete ask for confirmation again.
      isTaskRunning = true;
    }

    private void cmbNestingsGrid_BeforeLoadingData(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
    {
      UpdateNestingStockControlStatus();
      // Only the nesting grid's before-handler aborts progress-monitor loading, and it does so
      // before isUpdating is set.
      if (progressMonitorManager != null)
        progressMonitorManager.AbordLoading();
      isUpdating = true;
      RefreshControlsEnabled();
    }

    private void cmbNestingsGrid_CancelThreadLoading(object sender, ElnoRa.NormeLinGridView.CancelThreadLoadingEventArgs e)
    {
      // A grid request to cancel a loading thread is passed to the PlmMain connection with the
      // same thread.
      ConnexionManager.PlmMain.CancelThreadCommand(e.Thread);
    }

    private void cmbNestingsGrid_LoadingData(object sender, ElnoRa.LoadingDataAutoEventArgs e)
    {
      // The production-scheduling module check is made once per load and passed to whichever query
      // branch runs.
      bool lsProductionScheduling = ModuleManager.Manager.HaveModule(Features.ProductionScheduling);

      try
      {
        // The stock refresh runs only when an imbrication task link exists; it reads NES_ID values
        // from the NestingNeedRefreshStock table, with unconvertible values becoming 0, and
        // updates them in one call.
        if (GetImbricationTaskLink() != null)
        {
          DataTable lsRefreshTable = getDataInterface.GetTable("NestingNeedRefreshStock", null);
          if (lsRefreshTable != null)
          {
            List<int> lsNestingIds = new List<int>();
            foreach (DataRow lsRow in lsRefreshTable.Rows)
              lsNestingIds.Add(lsRow["NES_ID"].ToInt32(0));
            if (lsNestingIds.Count > 0)
              Nesting_Factory.UpdateNestingNeedRefreshStock(lsNestingIds);
            // The done action is sent whenever the table was returned, even if it held no rows and
            // no update was made.
            getDataInterface.ProcessAction("NestingNeedRefreshStockDone");
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure in the refresh step is only logged, so the fabjob query below still runs.
        Log.WriteLog(LogEventType.Error, "Nesting stock refresh failed: " + ex.Message, "", "");
      }

      Fabjob_Table dtJobs = null;

      MefStatusFilter[] fbjGetFilter = Form.fabjobStateFilterSelector.GetSelectedValues();

      // True only when the stock-control button is both enabled and checked; e.g. with the project
      // filter selected and filterElement.ID 42, the id arguments below become -1, 42, -1, -1.
      bool lsNestingNeedUpdateStockAcquisition = Form.btnStockControl.Enabled && Form.btnStockControl.Checked;

      // Exactly one filter button selects which id slot gets filterElement.ID: profile, project, customer,
      // then status; -1 in a slot means no filter on it. If selectedButton matches none of these buttons,
      // dtJobs stays null.
      if (ReferenceEquals(selectedButton, Form.btnAnyFilter))
        dtJobs = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID,
          e.VirtualFilter.SqlValue, -1, -1, -1, -1, true, true, lsProductionScheduling,
          Form.mefStateFilterSelector.Value, fbjGetFilter, null, lsNestingNeedUpdateStockAcquisition);
      else
        if (ReferenceEquals(selectedButton, Form.btnProfileFilter))
          dtJobs = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID,
            e.VirtualFilter.SqlValue, filterElement.ID, -1, -1, -1, true, true, lsProductionScheduling,
            Form.mefStateFilterSelector.Value, fbjGetFilter, null, lsNestingNeedUpdateStockAcquisition);
        else
          if (ReferenceEquals(selectedButton, Form.btnProjectFilter))
            dtJobs = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID,
              e.VirtualFilter.SqlValue, -1, filterElement.ID, -1, -1, true, true, lsProductionScheduling,
              Form.mefStateFilterSelector.Value, fbjGetFilter, null, lsNestingNeedUpdateStockAcquisition);
          else
            if (ReferenceEquals(selectedButton, Form.btnCustomerFilter))
              dtJobs = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID,
                e.VirtualFilter.SqlValue, -1, -1, filterElement.ID, -1, true, true, lsProductionScheduling,
                Form.mefStateFilterSelector.Value, fbjGetFilter, null, lsNestingNeedUpdateStockAcquisition);
            else
              if (ReferenceEquals(selectedButton, Form.btnStatusFilter))
                dtJobs = Fabjob_Factory.GetFabJobWithInfoNesting(CurrentCompany.ID,
                  e.VirtualFilter.SqlValue, -1, -1, -1, filterElement.ID, true, true, lsProductionScheduling,
                  Form.mefStateFilterSelector.Value, fbjGetFilter, null, lsNestingNeedUpdateStockAcquisition);

      // The underlying DataTable is taken so that missing display columns can be added to the job
      // result.
      DataTable dtTable = dtJobs.GetDataTable();
      // Each of the four string columns is added only when the query result lacks it, so existing
      // columns keep their type.
      if (!dtTable.Columns.Contains("STATUSID"))
        dtTable.Columns.Add("STATUSID", typeof(String));
      if (!dtTable.Columns.Contains("XYID"))
        dtTable.Columns.Add("XYID", typeof(String));
      if (!dtTable.Columns.Contains("NOA_ID"))
        dtTable.Columns.Add("NOA_ID", typeof(String));
      if (!dtTable.Columns.Contains("STATUSLIB"))
        dtTable.Columns.Add("STATUSLIB", typeof(String));

      // Every row gets empty strings, and AcceptChanges marks the row Unchanged so these fills do
      // not count as pending edits.
      foreach (DataRow dr in dtTable.Rows)
      {
        dr["STATUSID"] = "";
        dr["XYID"] = "";
        dr["NOA_ID"] = "";
        dr["STATUSLIB"] = "";
        dr.AcceptChanges();
      }

      // The filter value is applied after the columns are added and before the table is handed to
      // the grid.
      dtJobs.Filter = e.Filter.Value;

      e.DataSource = dtJobs;      
    }

    #endregion
  }
}
