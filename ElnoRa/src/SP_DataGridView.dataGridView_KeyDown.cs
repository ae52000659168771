/*
 * Handles the inner grid's keyboard, mouse, drag, row, selection and sort events for
 * SP_DataGridView, and passes most of them on through On... raise methods. Specific keys are
 * turned into toolbar actions, and while EditGrid is off, typed characters and Backspace edit the
 * search box text. When the bound BindingSource changes its data source, handlers on the previous
 * source objects are detached, the new source is probed for optional interfaces whose events are
 * then subscribed, and the current sort is reapplied when a source is bound. The waitCursorShown
 * flag pairs ShowWaitCursor with EndWaitCursor, and loading the control reads a saved
 * configuration before applying the sort.
 */
using Log = ValvoNia.UI.Log;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElnoRa {
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, SOLVEVANReadOnly {
        /// <summary>
        /// OnGridKeyDown is raised for every key before any shortcut is tested; the tests then run
        /// in a fixed order, and the first match acts and returns.
        /// </summary>
        private void dataGridView_KeyDown(object a, KeyEventArgs b) {
            OnGridKeyDown(b);

            // Insert without Control adds a new row through the new button, while Control+Insert
            // is handled further down as edit.
            if (b.KeyCode == Keys.Insert && !b.Control) {
                butNew_Click(this, new EventArgs());

                return;
            }

            if (b.KeyCode == Keys.Escape) {
                // Escape resets the search state only when a result collection exists; the count
                // label and search box are emptied and both toolbar and grid are repainted so the
                // cleared state is redrawn.
                if (searchResults != null) {
                    searchResults.Clear();

                    searchResultCountItem.Text = "";

                    tbSearch.TextBox.Text = "";

                    toolBar.Refresh();

                    dataGridView.Refresh();
                }

                return;
            }

            // Alt+F has to be tested before the plain F check below, otherwise every F press with
            // Alt held would open the find action instead of choosing the search column; with no
            // current cell it does nothing.
            if (b.KeyCode == Keys.F && b.Alt) {
                if (dataGridView.CurrentCell != null) {
                    SetColumnRecherche(dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex]);
                }

                return;
            }

            if (b.KeyCode == Keys.F) {
                butFind_Click(this, new EventArgs());

                return;
            }

            if (b.KeyCode == Keys.Return) {
                // SuppressKeyPress keeps a KeyPress event from following Enter, so
                // dataGridView_KeyPress never sees it.
                b.SuppressKeyPress = true;

                OnDataGridViewKeyPressEnter(this, new EventArgs());

                return;
            }

            if (b.KeyCode == Keys.Insert && b.Control) {
                // The edit action runs only when its toolbar button is enabled, so the shortcut
                // cannot reach an edit that the toolbar currently blocks.
                if (barButtonItemEdit.Enabled) {
                    barButtonItemEdit_Click(this, new EventArgs());
                }

                return;
            }

            if (b.KeyCode == Keys.B && b.Control) {
                ButtonItem_SwitchColumn_Click(this, new EventArgs());

                return;
            }

            if (b.KeyCode == Keys.Back) {
                // Removes the last character of the search text, e.g. "abc" becomes "ab"; the
                // length check keeps Substring from getting a negative length on an empty box.
                if (!EditGrid && tbSearch.TextBox.Text.Length > 0) {
                    tbSearch.TextBox.Text = tbSearch.TextBox.Text.Substring(0, tbSearch.TextBox.Text.Length - 1);
                }

                return;
            }

            if (b.KeyCode == Keys.Up && b.Alt) {
                // Alt+Up and Alt+Down step to the previous and next search result, and the key is
                // suppressed after the navigation call so no KeyPress follows.
                butNavigateBackCellResult_Click(this, new EventArgs());

                b.SuppressKeyPress = true;

                return;
            }

            if (b.KeyCode == Keys.Down && b.Alt) {
                butNavigateNextCellResult_Click(this, new EventArgs());

                b.SuppressKeyPress = true;

                return;
            }

            // Delete only proceeds while canEditGrid is set; every other key not matched above ends here
            // with no effect.
            if (b.KeyCode != Keys.Delete || !canEditGrid) {
                return;
            }

            // A handler of OnBeforeDelete can set Cancel; in that case the key is marked handled
            // and neither OnDataGridViewKeyPressDelete nor OnProcessStarting is raised.
            CancelEventArgs cancelEventArgs = new CancelEventArgs();

            OnBeforeDelete(cancelEventArgs);

            if (cancelEventArgs.Cancel) {
                b.Handled = true;

                return;
            }

            OnDataGridViewKeyPressDelete(a, b);

            // When the binding source forbids removal, OnProcessStarting is not raised; a null
            // bindingSource counts as allowing removal.
            if (bindingSource != null && !bindingSource.AllowRemove) {
                return;
            }

            OnProcessStarting();
        }

        /// <summary>
        /// Clears searchResults when it is empty so an empty collection is treated the same as none, then
        /// reapplies it through Search only when it still holds items after the sort.
        /// </summary>
        private void dataGridView_Sorted(object a, EventArgs b) {
            // flag records whether a non-empty result set existed, because Search must run only
            // after sortString is rebuilt and OnSorted has been raised.
            bool flag = false;

            if (searchResults != null) {
                if (searchResults.Count == 0) {
                    searchResults = null;

                    searchResultIndex = -1;
                }

                if (searchResults != null) {
                    flag = true;
                }
            }

            sortString = string.Empty;

            // sortString becomes the sorted column name plus a direction, e.g. column "Name"
            // sorted descending gives "Name DESC"; with no sort it stays empty rather than null.
            if (dataGridView.SortOrder != SortOrder.None) {
                sortString = dataGridView.SortedColumn.Name;

                if (dataGridView.SortOrder == SortOrder.Ascending) {
                    sortString += " ASC";
                } else if (dataGridView.SortOrder == SortOrder.Descending) {
                    sortString += " DESC";
                }
            }

            OnSorted(this, b);

            if (flag) {
                Search();
            }
        }

        private void dataGridView_MouseMove(object a, MouseEventArgs b) {
            OnDataGridViewMouseMove(b);
        }

        private void dataGridView_MouseUp(object a, MouseEventArgs b) {
            OnDataGridViewMouseUp(b);
        }

        private void dataGridView_MouseLeave(object a, EventArgs b) {
            OnDataGridViewMouseLeave(b);
        }

        private void dataGridView_DragDrop(object a, DragEventArgs b) {
            OnDataGridViewDragDrop(b);
        }

        private void dataGridView_DragOver(object a, DragEventArgs b) {
            OnDataGridViewDragOver(b);
        }

        private void dataGridView_DragEnter(object a, DragEventArgs b) {
            OnDataGridViewDragEnter(b);
        }

        private void dataGridView_RowsRemoved(object a, DataGridViewRowsRemovedEventArgs b) {
            // While settingDataSource is set, row removals are ignored entirely, including the counter and the
            // ava call.
            if (settingDataSource) {
                return;
            }

            // removedRowsCount grows with each removal event; once no rows remain selected, the
            // batch counts as finished, the ending notifications are raised and the counter
            // returns to zero.
            OnRowsRemoved(a, b);

            removedRowsCount++;

            if (dataGridView.SelectedRows.Count == 0) {
                OnProcessEnding();

                OnEndRowsRemoved();

                removedRowsCount = 0;
            }

            ava();
        }

        private void dataGridView_UserDeletingRow(object a, DataGridViewRowCancelEventArgs b) {
            OnUserDeletingRow(a, b);

            // A deletion cancelled by an OnUserDeletingRow handler ends the process only when the
            // cancelled row is the first selected row, compared by reference.
            if (b.Row != null && b.Cancel) {
                if (dataGridView.SelectedRows.Count > 0 && (object)dataGridView.SelectedRows[0] == b.Row) {
                    OnProcessEnding();
                }
            }
        }

        private void dataGridView_NewRowNeeded(object a, DataGridViewRowEventArgs b) {
            OnNewRowNeeded(a, b);
        }

        private void dataGridView_KeyPress(object a, KeyPressEventArgs b) {
            // Printable characters typed while EditGrid is off are appended to the search box;
            // control characters such as Backspace and Enter are skipped here because KeyDown
            // handles them.
            if (!EditGrid) {
                if (!char.IsControl(b.KeyChar)) {
                    tbSearch.TextBox.Text += b.KeyChar.ToString();
                }
            }
        }

        private void dataGridView_SelectionChanged(object a, EventArgs b) {
            OnSelectionChanged(a, b);

            // Deletion is allowed when there are no function rights or they grant bDelete, and only
            // while canEditGrid is also set.
            bool flag = function == null || function.bDelete;

            SetCanEditGrid(flag && canEditGrid);
        }

        private void dataGridView_BeforeDispose(object a, EventArgs b) {
        }

        private void dataGridView_BeforeSuperTooltipShow(object a, ICellSupperToolTip b) {
            // The tooltip event is raised with this control as sender only when it has
            // subscribers.
            if (beforeSuperTooltipShow != null) {
                beforeSuperTooltipShow(this, b);
            }
        }

        private void dataGridViewX_DataError(object a, DataGridViewDataErrorEventArgs b) {
            // The exception is logged with empty context strings and the event is then marked
            // cancelled.
            Log.WriteLog(b.Exception, "", "", false);
            b.Cancel = true;
        }

        private void dataGridView_DragStart(object a, EventArgs b) {
            OnDataGridViewDragStart(a, new EventArgs());
        }

        private void ShowWaitCursor(object a, EventArgs b) {
            waitCursorShown = true;

            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Acts only after ShowWaitCursor has set waitCursorShown, so the wait cursor is reset and processEnded raised once per
        /// pair.
        /// </summary>
        private void EndWaitCursor(object a, EventArgs b) {
            if (!waitCursorShown) {
                return;
            }

            waitCursorShown = false;

            this.Cursor = Cursors.Default;

            if (processEnded != null) {
                processEnded(this, new EventArgs());
            }
        }

        private void dataSource_ProcessEnded(object a, EventArgs b) {
            sourceProcessing = false;

            // Setting waitCursorShown here lets a later EndWaitCursor reset the cursor and raise
            // processEnded even when ShowWaitCursor did not run; avf is then run through
            // MultiThreading.InvokeMethod with the grid control.
            waitCursorShown = true;

            MultiThreading.InvokeMethod(dataGridView, new MethodInvoker(avf));
        }

        private void dataSource_ProcessStarting(object a, EventArgs b) {
            sourceProcessing = true;
        }

        private void dataSource_PendingChangesChanged(object a, EventArgs b) {
            // The pending state is copied from the source table and the filter button refreshed,
            // since filtering stays disabled while edits are pending.
            pendingChanges = sourceGridTable.PendingChanges;

            UpdateApplyFilterEnabled();
        }

        private void dataSource_FormattedValueRequired(object a, FormattedValueRequiredEventArgs b) {
            try {
                // When the column is missing, lacks the interface or throws, the event is left
                // untouched; Handle is set only when the column supplies a formatted value itself.
                IFormattedValueSortingColumn formattedValueSortingColumn = dataGridView.Columns[b.ColumnName] as IFormattedValueSortingColumn;

                if (formattedValueSortingColumn != null && formattedValueSortingColumn.UseFormattedValue) {
                    b.FormattedValue = formattedValueSortingColumn.GetFormattedValue(b.Value);

                    b.Handle = true;
                }
            } catch {
            }
        }

        private void dataSource_FormattedValueSorting(object a, FormattedValuesSortingEventArgs b) {
            try {
                // A missing column, a column without the interface, or any exception turns
                // formatted-value sorting off for that column.
                IFormattedValueSortingColumn formattedValueSortingColumn = dataGridView.Columns[b.ColumnName] as IFormattedValueSortingColumn;

                if (formattedValueSortingColumn != null) {
                    b.Enabled = formattedValueSortingColumn.UseFormattedValue;
                } else {
                    b.Enabled = false;
                }
            } catch {
                b.Enabled = false;
            }
        }

        private void UpdateApplyFilterEnabled() {
            if (btnApplyFilter != null) {
                // Filtering can only be applied when there are no pending edits and backgroundWorker is not
                // busy.
                btnApplyFilter.Enabled = (!pendingChanges && !backgroundWorker.IsBusy);
            }
        }

        private void bindingSource_DataSourceChanged(object a, EventArgs b) {
            // Every event hooked on the previously held source objects is unhooked and each
            // reference nulled first, so a replaced source no longer calls back into this control.
            BindingSource bindingSource = dataGridView.DataSource as BindingSource;

            if (sourceGridTable != null) {
                sourceGridTable.PendingChangesChanged -= dataSource_PendingChangesChanged;

                sourceGridTable = null;
            }

            if (sourceNotifyProcessing != null) {
                sourceNotifyProcessing.ProcessStarting -= dataSource_ProcessStarting;

                sourceNotifyProcessing.ProcessEnded -= dataSource_ProcessEnded;

                sourceNotifyProcessing = null;
            }

            if (sourceFormattedValueSorting != null) {
                sourceFormattedValueSorting.FormattedValueSorting -= dataSource_FormattedValueSorting;

                sourceFormattedValueSorting.FormattedValueRequired -= dataSource_FormattedValueRequired;

                sourceFormattedValueSorting = null;
            }

            if (sourceMovableList != null) {
                sourceMovableList = null;
            }

            // If DataSource is not a BindingSource, bindingSource is null and every source
            // reference below is cleared before the null check further down.
            object dataSource = bindingSource != null ? bindingSource.DataSource : null;

            // Each as-cast gives null when the new source lacks that interface, so only the
            // features the source supports are subscribed below; SetSortableBindingList receives
            // null in the same way.
            sourceGridTable = (dataSource as GridTable);

            sourceNotifyProcessing = (dataSource as INotifyProcessing);

            SetSortableBindingList(dataSource as ISortableBindingList);

            sourceFormattedValueSorting = (dataSource as IFormattedValueSorting);

            sourceMovableList = (dataSource as IMovableItemList);

            sourceBindingListView = (dataSource as IBindingListView);

            // InitializeDataSource runs after all source references are set and before their
            // events are subscribed.
            InitializeDataSource();

            if (sourceGridTable != null) {
                sourceGridTable.PendingChangesChanged += dataSource_PendingChangesChanged;
            }

            if (sourceNotifyProcessing != null) {
                sourceNotifyProcessing.ProcessStarting += dataSource_ProcessStarting;

                sourceNotifyProcessing.ProcessEnded += dataSource_ProcessEnded;
            }

            if (sourceFormattedValueSorting != null) {
                sourceFormattedValueSorting.FormattedValueSorting += dataSource_FormattedValueSorting;

                sourceFormattedValueSorting.FormattedValueRequired += dataSource_FormattedValueRequired;
            }

            if (bindingSource == null) {
                return;
            }

            // The sort is reapplied only when a BindingSource with a real data source is bound.
            if (bindingSource.DataSource == null) {
                return;
            }

            ApplyCurrentSort();
        }

        /// <summary>
        /// Sort priority is the advanced sort while btnApplySort is checked, then the last grid
        /// sort text sortString, then the saved configuration, and otherwise Search.
        /// </summary>
        private void ApplyCurrentSort() {
            if (dataGridView.DataSource == null) {
                return;
            }

            if (sourceBindingListView != null && sourceBindingListView.SupportsAdvancedSorting && btnApplySort != null && btnApplySort.Checked) {
                ApplyAdvSort();

                return;
            }

            // After any grid sort event sortString is non-null even when empty, so this branch is
            // taken and the saved configuration below is used only while sortString is still null.
            if (sortString != null) {
                SortString = sortString;

                return;
            }

            // A saved sort string that is empty falls back to Search.
            if (gridConfig != null && gridConfig.sSortStringConfig != string.Empty) {
                SortString = gridConfig.sSortStringConfig;
            } else {
                Search();
            }
        }

        private void SP_DataGridView_Load(object a, EventArgs b) {
            // With saveConfig off or in design mode nothing here runs, including applying the
            // sort.
            if (!saveConfig || base.DesignMode) {
                return;
            }

            // The saved configuration is loaded only once and only when loadConfigOnLoad is set; DesignMode
            // skips it so it does not run in the designer.
            if (gridConfig == null && loadConfigOnLoad) {
                gridConfig = new SP_ConfigDataGridView(this);

                gridConfig.GetConfig();
            }

            // Creating rows through fakeRowCreateButton is disabled while the advanced sort button
            // is checked.
            fakeRowCreateButton.Enabled = (!btnApplySort.Checked);

            ApplyCurrentSort();
        }

        /// <summary>
        /// Replaces gridConfig with a fresh instance and reads it again, without checking
        /// loadConfigOnLoad and without reapplying the sort.
        /// </summary>
        public void ResetConfig() {
            gridConfig = new SP_ConfigDataGridView(this);

            gridConfig.GetConfig();
        }

        /// <summary>
        /// Does the same as ResetConfig: a new SP_ConfigDataGridView is built and read, and the
        /// sort is not reapplied.
        /// </summary>
        public void ManualConfig() {
            gridConfig = new SP_ConfigDataGridView(this);

            gridConfig.GetConfig();
        }
    }
}
