/*
 * Event handlers for several background load cycles that feed the project analysis screen: the
 * filter list, project bars, feedback for one bar, manual-bar feedback, part analysis and assembly
 * analysis. Where a cycle has all three handlers, the begin handler resets captions, the loading
 * handler asks a factory for data using the project id and the filter object's selected ids, and
 * the loaded handler stores the result, shows any error, then refreshes state, captions, bindings
 * and the form title. Feedback tables are removed from SpDatabase before being replaced, so only
 * the latest result stays registered. The parts grid handlers colour the trailing custom columns
 * and open a production detail dialog for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Analysis.ProjectBarAnalysis;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;
using MessageBox = ElnoRa.Data.MessageBox;

namespace Jalvavel.Forms.Plm.Analysis
{
  public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
  {
    private void filterLoaded(object sender, LoadDataAutoCompletedEventArgs e)
    {
      // Multi-selection is allowed only after a successful load; on error it stays false, and the
      // selection-restore block below then neither detaches nor reattaches the handler.
      var multiSelect = false;

      if (e.Error != null)
      {
        MessageBox.Show(e.Error);
      }
      else
      {
        multiSelect = true;

        // Only the Project and Contract filters store their table here; any other filter value
        // keeps no reference to the loaded data.
        switch (SelectedProjectAnalysisFilter)
        {
          case ProjectAnalysisFilter.Project:
            ProjectFilterTable = e.DataSource as NormeLin.Plm.Analysis.ProjectFilter.ProjectFilter_Table;

            if (this.ProjectFilterTable!=null && this.ProgressMonitorManager!=null)
            {
              this.ProgressMonitorManager.SetProgress(this.ProjectFilterTable, false);
            }

            break;
          case ProjectAnalysisFilter.Contract:
            ContractFilterTable = e.DataSource as NormeLin.Plm.Analysis.ContractFilter.ContractFilter_Table;
            break;
        }
      }

      Form.dgvFilter.MultiSelect = multiSelect;

      if (this.CanRestoreFilterSelection())
      {
        // Restoring the selection needs a non-empty bindable list, so an empty or failed load
        // leaves the grid unselected and the tabs unlocked.
        if (e.DataSource is IBindingListView && ((IBindingListView)e.DataSource).Count > 0)
        {
          try
          {
            if (multiSelect)
            {
              // Detaching stops DataGridView_SelectionChanged from firing for the clear and for
              // every row selected below; the finally block reattaches it.
              Form.dgvFilter.SelectionChanged -= DataGridView_SelectionChanged;

              Form.dgvFilter.ClearSelection();

              foreach (DataGridViewRow row in this.Form.dgvFilter.Rows)
              {
                // Rows with no bound item cannot be matched to a filter id and are skipped.
                if (row.DataBoundItem == null)
                {
                  continue;
                }

                var item = row.DataBoundItem as NormeLin.Plm.Analysis.IFilterRow;
                {
                  // A row is reselected when its FilterId is among the ids held by the filter
                  // object, which keeps the user's earlier choice across reloads.
                  if (item != null && this._analysisFilterObj.MultipleIds.Contains(item.FilterId))
                  {
                    row.Selected = true;
                  }
                }
              }
            }

            // After restoring, the view moves to the level info tab and locks the first tab and
            // the filter toolbar, so the filter cannot be changed while the analysis it drives is
            // shown.
            Form.spTabStrip1.SelectedTab = this.Form.btnLevelInfo;

            this.Form.spTabStrip1.Items[0].Enabled = false;
            this.Form.tsFilter.Enabled = false;
          }
          catch (Exception exception)
          {
            MessageBox.Show(exception);
          }
          finally
          {
            // Reattach only when the handler was detached above, so it is never subscribed twice.
            if (multiSelect)
            {
              Form.dgvFilter.SelectionChanged += DataGridView_SelectionChanged;
            }
          }
        }
      }

      if (this.Form.bsFilter.DataSource != null)
      {
        this.Form.bsFilter.ResetCurrentItem();
      }

      this.SetDefaultCaptions();
      this.SetFormTitle();

      // The flag is set even when the load failed.
      this.IsWhatYouSelectLoaded = true;
    }

    private void projectBarAnalysisBeginLoadingDevice(object sender, BeginLoadDataAutoEventArgs e)
    {
      this.SetDefaultCaptions();
    }

    private void projectBarAnalysisLoadingDevice(object sender, LoadingDataAutoEventArgs e)
    {
      // The result is handed back through e.DataSource and reaches projectBarAnalysisLoaded as its
      // data source.
      var projectBarForTreeControl = ProjectBarAnalysis_Factory.GetByObjId(this._prjId, this._analysisFilterObj.MultipleIds, this.SelectedProjectAnalysisFilter);

      e.DataSource = projectBarForTreeControl;
    }

    private void projectBarAnalysisLoaded(object sender, LoadDataAutoCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        this.ClearLookupForAnalysis();
        MessageBox.Show(e.Error);
      }
      else
      {
        // A result that is not a ProjectBarAnalysis_Table ends up null and clears the lookup just
        // as an error does.
        this.ProjectBarTable = e.DataSource as ProjectBarAnalysis_Table;

        if (this.ProjectBarTable != null)
        {
          if (this.ProgressMonitorManager != null)
          {
            this.ProgressMonitorManager.SetProgress(ProjectBarTable, false);
          }
        }
        else
        {
          this.ClearLookupForAnalysis();
        }
      }

      // These refresh steps run after both success and error.
      this.SetStateParts();
      this.SetDefaultCaptions();
      this.Form.projectBarAnalysisControl1.BsBars.ResetCurrentItem();
      this.SetFormTitle();
    }

    private void tableFormManBarsLoadingDevice(object sender, BeginLoadDataAutoEventArgs e)
    {
      this.SetDefaultCaptions();
    }

    private void tableFormManBarsLoadingDevice(object sender, LoadingDataAutoEventArgs e)
    {
      // Without a current bar row, no data source is set for this cycle.
      if (this._projBarRow == null) return;

      var manBarsFeedbackForTreeControl = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetByBarId(this._projBarRow.BAR_ID.ToInt32());

      e.DataSource = manBarsFeedbackForTreeControl;
    }

    private void tableFormManBarsLoaded(object sender, LoadDataAutoCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show(e.Error);
      }
      else
      {
        // The previous table is removed from SpDatabase before the field is overwritten, otherwise
        // it would stay registered after losing its reference.
        if (this.FeedbackTable != null)
        {
          this.SpDatabase.Remove(this.FeedbackTable);
        }

        this.FeedbackTable = e.DataSource as NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table;
        if (this.FeedbackTable != null)
        {
          // DeletePartForBar is set before the table is registered with SpDatabase.
          this.FeedbackTable.DeletePartForBar = true;
          this.SpDatabase.Add(this.FeedbackTable);
        }
      }

      this.SetStateParts();
      this.SetDefaultCaptions();
      this.SetFormTitle();
    }

    private void dgvBarsCellEnter(object sender, DataGridViewCellEventArgs e)
    {
      this.SetCurrentBar();
    }

    private void dockSiteKeyUp(object sender, EventArgs e)
    {
      this.SetCurrentBar();
    }

    private void formManBarsBeginLoadingDevice(object sender, BeginLoadDataAutoEventArgs e)
    {
      this.SetDefaultCaptions();
    }

    private void formManBarsLoadingDevice(object sender, LoadingDataAutoEventArgs e)
    {
      var manBarsFeedbackForTreeControl = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetManualBarsFeedbackByObjId(this._prjId, this._analysisFilterObj.MultipleIds, this.SelectedProjectAnalysisFilter);

      e.DataSource = manBarsFeedbackForTreeControl;
    }

    private void formManBarsLoaded(object sender, LoadDataAutoCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        // Binding to the table type gives the grid its columns with no rows; on error
        // FeedbackTableAll is left as it was and stays registered.
        this.Form.projectBarAnalysisControl1.BsManBars.DataSource = typeof(NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table);
        MessageBox.Show(e.Error);
      }
      else
      {
        if (this.FeedbackTableAll != null)
        {
          this.SpDatabase.Remove(this.FeedbackTableAll);
        }

        this.FeedbackTableAll = e.DataSource as NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table;
        if (this.FeedbackTableAll != null)
        {
          this.SpDatabase.Add(this.FeedbackTableAll);
        }
      }

      this.SetStateParts();
      this.SetDefaultCaptions();
      this.Form.projectBarAnalysisControl1.BsManBars.ResetCurrentItem();
      this.SetFormTitle();
    }

    private void dgvManBarsCellEnter(object sender, DataGridViewCellEventArgs e)
    {
      this.SetCurrentManBar();
    }

    private void mainFormControl1SelectedTabChanged(object sender, EventArgs e)
    {
      this.SetCurrentManBar();
    }

    private void projectPartAnalysisBeginLoadingDevice(object sender, BeginLoadDataAutoEventArgs e)
    {
      // The part lookup is cleared before reloading; projectPartAnalysisLoaded rebuilds it.
      this.ClearLookupForPart();
      this.SetDefaultCaptions();
    }

    private void projectPartAnalysisLoadingDevice(object sender, LoadingDataAutoEventArgs e)
    {
      var dataTableProjectPartAnalysis = NormeLin.Plm.Analysis.ProjectPartAnalysis.ProjectPartAnalysis_Factory.GetNewPartAnalysis(this._prjId, this._analysisFilterObj, this._feedbackTable);

      e.DataSource = dataTableProjectPartAnalysis;
    }

    private void dgvPartsCellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      int rowStateOid = -1, barId = -1;
      int packageQty = 0;
      var messageTitle = string.Empty;

      // Only the trailing custom columns react. For example, with 10 columns and 3 custom ones,
      // indexes 7 to 9 qualify; when the custom list is null no column qualifies.
      if (e.ColumnIndex >= this.Form.dgvParts.Columns.Count - (this._dataGridCustomColumns?.Count ?? 0) && e.RowIndex >= 0 && e.RowIndex < this.Form.dgvParts.Rows.Count)
      {
        var cell = Form.dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex];

        var columnName = this.form.dgvParts.Columns[cell.ColumnIndex].DataPropertyName;

        // A non-numeric value becomes -1 and returns below, but -99999 passes through; the
        // formatting handler shows that marker as "*".
        var requiredQty = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(cell.Value, -1);

        if (requiredQty != -99999 && requiredQty < 0)
        {
          return;
        }

        var rowIndex = cell.RowIndex;

        if (cell.ColumnIndex < this.form.dgvParts.Columns.Count - (this._dataGridCustomColumns?.Count ?? 0) && rowIndex < this.form.dgvParts.Rows.Count)
        {
          return;
        }

        messageTitle += "MatReq: " + this.form.dgvParts.Columns[cell.ColumnIndex].HeaderText;

        // The row must be bound to a DataRowView that has PACKAGE_QTY, ROW_STATE_OID, ID, BAR_ID
        // and PART_CODE columns, or these casts and lookups throw.
        packageQty = ((DataRowView)this.form.dgvParts.Rows[rowIndex].DataBoundItem).Row["PACKAGE_QTY"].ToInt32();

        rowStateOid = ((DataRowView)this.form.dgvParts.Rows[rowIndex].DataBoundItem).Row["ROW_STATE_OID"].ToInt32();

        messageTitle += " - Activity Name: " + ((DataRowView)this.form.dgvParts.Rows[rowIndex].DataBoundItem).Row["ID"].ToString().Trim();

        barId = ((DataRowView)this.form.dgvParts.Rows[rowIndex].DataBoundItem).Row["BAR_ID"].ToInt32();

        // The feedback type is found by matching the column header to FDBTYPE_SHORT_NAME. Single
        // quotes are doubled so the header text is valid inside the filter expression.
        var rows = ((NormeLin.Table<NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Row>)this._feedbackTable).SelectDataRows("FDBTYPE_SHORT_NAME = '" +
                                                                        this.form.dgvParts.Columns[cell.ColumnIndex].HeaderText.Trim().Replace("'", "''") +
                                                                        "'");

        messageTitle += " - Part: " + ((DataRowView)this.form.dgvParts.Rows[rowIndex].DataBoundItem).Row["PART_CODE"].ToString().Trim();

        // If no feedback type matches the header, -1 is passed on.
        var feedbackType = -1;

        if (rows.Length > 0)
        {
          feedbackType = rows[0]["FDBTYPE_ID"].ToInt32();
        }

        var formPartProductionDetail = new FormPartProductionDetailManager(this._analysisFilterObj, this._prjId, packageQty, rowStateOid, barId, feedbackType, messageTitle);

        // The dialog is disposed even if Load or ShowDialog throws.
        try
        {
          formPartProductionDetail.Load();
          formPartProductionDetail.ShowDialog();
        }
        finally
        {
          formPartProductionDetail?.Dispose();
        }
      }
    }

    private void projectPartAnalysisLoaded(object sender, LoadDataAutoCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        this.ClearLookupForAnalysis();
        MessageBox.Show(e.Error);
      }
      else
      {
        // On error the previous part analysis table is kept; a non-DataTable result sets it to
        // null.
        this.dataTableProjectPartAnalysis = e.DataSource as DataTable;
      }

      // The lookup is rebuilt after both success and error.
      this.SetLookupForPart();
      this.SetStateParts();
      this.SetDefaultCaptions();
      // Invoke runs AdjustPartColumns on the form's UI thread and waits for it to finish, so the
      // binding reset below sees the adjusted columns.
      this.Form.Invoke(new Action(this.AdjustPartColumns));
      this.Form.bsParts.ResetCurrentItem();
      this.SetFormTitle();
      this.Form.dgvParts.Refresh();
    }

    private void dgvPartsCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // This uses the same trailing-column rule as the double-click handler.
      if (e.ColumnIndex >= this.Form.dgvParts.Columns.Count - (this._dataGridCustomColumns?.Count ?? 0))
      {
        if (e.RowIndex >= 0 && e.RowIndex < this.Form.dgvParts.Rows.Count)
        {
          var requiredQty = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(this.Form.dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, -1);

          // Example with ordered 5: required 5 or 7 is fully produced and shows 5, capped at the
          // ordered amount; required 3 is partial and keeps 3; required 0 is not yet produced and
          // shows 0. With ordered 0, required 0 counts as fully produced, because the first test
          // wins.
          if (requiredQty >= 0)
          {
            // The grid must contain an ORDERED_QTY column; its value is converted with 0 as the
            // fallback.
            var orderedQty = this.Form.dgvParts.Rows[e.RowIndex].Cells[this.Form.dgvParts.Columns["ORDERED_QTY"].Index].Value.ToInt32(0);

            if (requiredQty >= orderedQty)
            {
              e.CellStyle.BackColor = ValvoNia.UI.Constants.CompletelyProducedColor;
              e.Value = orderedQty;

              return;
            }

            if (requiredQty > 0 && requiredQty < orderedQty)
            {
              e.CellStyle.BackColor = ValvoNia.UI.Constants.PartiallyProducedColor;

              return;
            }

            e.CellStyle.BackColor = ValvoNia.UI.Constants.NotYetProducedColor;
            e.Value = 0;
          }
          else
          {
            // Among negative values, only -99999 is shown, as a partially produced "*"; others,
            // including -1 from non-numeric text, are blanked.
            if (requiredQty == -99999)
            {
              e.CellStyle.BackColor = ValvoNia.UI.Constants.PartiallyProducedColor;
              e.Value = "*";
            }
            else
            {
              e.Value = string.Empty;
            }
          }
        }
      }
    }

    private void assemblyAnalysisBeginLoadingDevice(object sender, BeginLoadDataAutoEventArgs e)
    {
      this.SetDefaultCaptions();
    }

    private void assemblyAnalysisLoadingDevice(object sender, LoadingDataAutoEventArgs e)
    {
      // For the Customer filter no assembly analysis is fetched, and the data source is null.
      if (this.SelectedProjectAnalysisFilter != ProjectAnalysisFilter.Customer)
      {
        var assemblyAnalysisDataTable = NormeLin.Plm.Analysis.AssemblyAnalysis.AssemblyAnalysis_Factory.GetAssemblyAnalysis(this._analysisFilterObj);

        e.DataSource = assemblyAnalysisDataTable;
      }
      else
      {
        e.DataSource = null;
      }
    }
  }
}
