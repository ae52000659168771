using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Members that the feedback screen's pieces of this version (its scanned actions, its checking take-up, its
    /// filter panel and tab handlers, its event wiring: FormFeedbackManager.Barcode, .CompleteCheckingProductionJob, .viewFeedbackManBar_ListChanged, .HandleEvents) use and that no
    /// piece declares.
    /// </summary>
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        #region The buttons that HandleEvents wires

        /// <summary>
        /// The total button (btnTotal) of the validation group; no piece of this version shows what it books.
        /// </summary>
        private void btnTotal_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("FormFeedbackManager.btnTotal_Click: in no piece of this version");
        }

        /// <summary>
        /// The clear-filters button (btnClearFilters): empties the filters and applies the lists again, as the task
        /// list's binding does (BindTaskList).
        /// </summary>
        private void btnClearFilters_Click(object sender, EventArgs e)
        {
            ResetFilters(false, false);
            AddFilters();
        }

        /// <summary>
        /// The assembly information button (btnShowAssemblyInfos): what F3 opens for the current tab (the part's
        /// assembly, the bar's nesting, the bundle's nesting).
        /// </summary>
        private void btnShowAssemblyInfos_Click(object sender, EventArgs e)
        {
            ManageKeyDown(Keys.F3);
        }

        /// <summary>
        /// The documents button (btnShowDocuments, shown with the electronic document management): what F4 opens for
        /// the current part.
        /// </summary>
        private void btnShowDocuments_Click(object sender, EventArgs e)
        {
            ManageKeyDown(Keys.F4);
        }

        private void btnDisplayPreviewPart_Click(object sender, EventArgs e)
        {
            DisplayPreview(true);
        }

        private void btnDisplayPreviewAss_Click(object sender, EventArgs e)
        {
            DisplayPreview(false);
        }

        /// <summary>
        /// The welding button (btnWeld): the welding management that F6 opens.
        /// </summary>
        private void btnWeld_Click(object sender, EventArgs e)
        {
            ManageKeyDown(Keys.F6);
        }

        /// <summary>
        /// The traceability button (btnTraceability): the traceability that F5 opens.
        /// </summary>
        private void btnTraceability_Click(object sender, EventArgs e)
        {
            ManageKeyDown(Keys.F5);
        }

        /// <summary>
        /// The unselect-next button (btnUnselectNext): its pulse tells the next scan to unselect its entity, as the
        /// scanned UnselectNext action does.
        /// </summary>
        private void btnUnselectNext_Click(object sender, EventArgs e)
        {
            ToggleUnselectNextPulse();
        }

        /// <summary>
        /// The details button (btnDetails, a toggle): the operations view shows the operations to enter, or today's
        /// entered operations while it is checked, as the operations screen's details button does.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            OnActivateOperationApiView();
        }

        /// <summary>
        /// The storage and location boxes filter the lists by their text (AddFilters reads them).
        /// </summary>
        private void tbStorageLocation_TextChanged(object sender, EventArgs e)
        {
            AddFilters();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (GetEditor() is { } view)
                InputDoneCheckAll(view);
            else
                _operations?.SelectAll();
        }

        private void btnUnSelect_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        private void btnInvert_Click(object sender, EventArgs e)
        {
            if (GetEditor() is { } view)
                CheckAllUnCheckedRows(view);
            else
                _operations?.InvertAll();
        }

        /// <summary>
        /// The filter panel's expand button names what it shows: its tooltip is refreshed when the mouse reaches it.
        /// </summary>
        private void ExpandButton_MouseEnter(object sender, EventArgs e)
        {
            RefreshToolTipForExpandableButton();
        }

        /// <summary>
        /// The identifiers button (btnGuid): asks the assembly identifiers of the current part.
        /// </summary>
        private void btnGuid_Click(object sender, EventArgs e)
        {
            if (Form.dgvParts.CurrentRow?.DataBoundItem is View_Feedback_Man_Row row)
            {
                AskAssemblyGuid(row);
            }
        }

        #endregion

        #region The checking take-up and the tab handlers

        /// <summary>
        /// Sets the job that the given grid rows are checked under (none for 0) and the workstation they are entered
        /// at, before the checking state is read again.
        /// </summary>
        private void UpdateListFeedbackManGridRows(List<View_Feedback_Man_Row> rows, int wsId, int chjId)
        {
            foreach (var row in rows)
            {
                if (chjId > 0)
                    row.CHJ_ID = chjId;
                else
                    row.CHJ_ID = null;
                row.INPUT_WS = wsId;
            }
        }

        /// <summary>
        /// Called before the tab changes: the operations view is set up when its tab is the one coming.
        /// </summary>
        private void ShowEquipmentPanel(bool operationsTab)
        {
            if (operationsTab)
            {
                OnActivateOperationApiView();
            }
        }

        /// <summary>
        /// Selects the current row of a grid again, so that its selection follows its current row.
        /// </summary>
        private void SelectDataGridViewRow(SP_DataGridView grid)
        {
            if (grid?.CurrentRow != null)
            {
                grid.CurrentRow.Selected = true;
            }
        }

        /// <summary>
        /// The filter panel of another naming (FormFeedbackManager.viewFeedbackManBar_ListChanged's handlers, which HandleEvents does not wire):
        /// this version's filter panel has no bar-type check list and no filter by the current row's result, machine
        /// or date.
        /// </summary>
        private void CheckAllBarTypes(bool check)
        {
            throw new NotImplementedException("FormFeedbackManager.CheckAllBarTypes: in no piece of this version");
        }

        private void FilterResults(bool byResult)
        {
            throw new NotImplementedException("FormFeedbackManager.FilterResults: in no piece of this version");
        }

        private void FilterMachines()
        {
            throw new NotImplementedException("FormFeedbackManager.FilterMachines: in no piece of this version");
        }

        private void FilterDate()
        {
            throw new NotImplementedException("FormFeedbackManager.FilterDate: in no piece of this version");
        }

        #endregion

        #region The scanned actions (HandleBarcodeAction)

        /// <summary>
        /// Unchecks the rows of the current list, or unselects the operations on the operations tab.
        /// </summary>
        private void ClearSelection()
        {
            if (GetEditor() is { } view)
                InputDoneUncheckAll(view);
            else
                _operations?.UnselectAll();
        }

        private void MoveNext()
        {
            MoveCurrentRow(index => index + 1);
        }

        private void MovePrevious()
        {
            MoveCurrentRow(index => index - 1);
        }

        private void MoveFirst(object unused)
        {
            MoveCurrentRow(index => 0);
        }

        private void MoveLast()
        {
            MoveCurrentRow(index => int.MaxValue);
        }

        /// <summary>
        /// Moves the current row of the current tab's grid to the row that target gives from the current one, kept
        /// within the grid's rows.
        /// </summary>
        private void MoveCurrentRow(Func<int, int> target)
        {
            var grid = GetDataGridView();
            if (grid == null || grid.Rows.Count == 0 || grid.CurrentCell == null)
            {
                return;
            }

            int index = Math.Max(0, Math.Min(grid.Rows.Count - 1, target(grid.CurrentCell.RowIndex)));
            grid.CurrentCell = grid.Rows[index].Cells[grid.CurrentCell.ColumnIndex];
        }

        // The scanned actions that no piece of this version shows the work of.
        private void CompleteOperation()
        {
            throw new NotImplementedException("FormFeedbackManager.CompleteOperation: in no piece of this version");
        }

        private void CompleteSelected()
        {
            throw new NotImplementedException("FormFeedbackManager.CompleteSelected: in no piece of this version");
        }

        private void AddScrap()
        {
            throw new NotImplementedException("FormFeedbackManager.AddScrap: in no piece of this version");
        }

        private void ClearInput(bool all)
        {
            throw new NotImplementedException("FormFeedbackManager.ClearInput: in no piece of this version");
        }

        private void AddComment()
        {
            throw new NotImplementedException("FormFeedbackManager.AddComment: in no piece of this version");
        }

        private void ShowDrawing()
        {
            throw new NotImplementedException("FormFeedbackManager.ShowDrawing: in no piece of this version");
        }

        #endregion
    }
}
