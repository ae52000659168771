/*
 * Handles the toolbar buttons, menu items and grid events of a grid user control. Deleting raises
 * a cancellable before-delete event, then one cancellable deleting event per row, all between
 * process-start and process-end notifications. Finding shows a filter panel; under a debugger with
 * left Ctrl and left Shift held, it also shows the control's parent path and the bound source's
 * Id. Next and back navigation share the searchResults list and the searchResultIndex cursor.
 * Column add, remove, header-text and visibility events keep a checkable item per named column in
 * menuColumns in step with the grid, and checking an item writes visibility back to its column.
 */
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Input;
using Control = System.Windows.Forms.Control;

namespace ElnoRa

{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
    {
        #region DEL VIS


        /// <summary>
        /// Supprimer un element à l'index avec lec selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butRemove_Click(object sender, EventArgs e)
        {
            // indexrow is only used when the first non-new selected row is also the current row,
            // to move the current cell off it before removal.
            int indexrow;
            // Repeats the button's own state so the handler does nothing when invoked while the
            // button is disabled.
            if (!butRemove.Enabled)
            {
                return;
            }

            // Subscribers of OnBeforeDelete can set Cancel to abort the whole deletion before any
            // row is touched and before OnProcessStarting is raised.
            CancelEventArgs canceleventargs = new CancelEventArgs();
            OnBeforeDelete(canceleventargs);
            if (canceleventargs.Cancel)
            {
                return;
            }

            // Paired with OnProcessEnding at the end of the method; the two early returns above
            // come before it, so neither notification fires on those paths.
            OnProcessStarting();
            // Looks for the first selected row that is not the new-row placeholder; it stays null
            // when the selection is empty or holds only the new row.
            DataGridViewRow datarowcurrent = null;
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                if (!row.IsNewRow)
                {
                    datarowcurrent = row;
                    break;
                }
            }


            var _cancel = false;
            DataGridViewRow[] dataGridViewRowSelectedForRemove = null;

            if (datarowcurrent is object)
            {
                // The selection is copied before the first non-new row is deselected, and the new
                // row is left out of the copy because it cannot be removed.
                dataGridViewRowSelectedForRemove = dataGridView.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();

                // The row is deselected only after the copy above, so it is still in the removal
                // array.
                datarowcurrent.Selected = false;

                // When the row being deleted is current, the current cell moves to the row just
                // above the new row, and _cancel records that the new row must become current
                // after removal. Example: with five data rows and the new row at index 5, indexrow
                // is 4. Without a new row, NewRowIndex is -1 and indexrow -2, which the range
                // check skips.
                if (dataGridView.CurrentRow == datarowcurrent)
                {
                    indexrow = dataGridView.NewRowIndex - 1;
                    if (indexrow >= 0 && indexrow < dataGridView.Rows.Count)
                    {
                        dataGridView.CurrentCell = dataGridView.Rows[indexrow].Cells[0];
                    }

                    _cancel = true;
                }
            }
            else
            {
                // On this path, the selection holds only the new row or nothing, and it is copied
                // as is.
                dataGridViewRowSelectedForRemove = new DataGridViewRow[dataGridView.SelectedRows.Count];

                dataGridView.SelectedRows.CopyTo(dataGridViewRowSelectedForRemove, 0);
            }

            // Iterates the copied array rather than SelectedRows, because removing rows changes
            // the live selection collection; the Contains check skips any row that is no longer in
            // the grid when its turn comes.
            for (var rs = 0; rs < dataGridViewRowSelectedForRemove.Length; rs++)
            {
                if (dataGridView.Rows.Contains(dataGridViewRowSelectedForRemove[rs]))
                {
                    var args = new DataGridViewRowCancelEventArgs(dataGridViewRowSelectedForRemove[rs]);
                    // Each row gets its own cancellable event, so a handler can keep some rows
                    // while the others are still removed.
                    OnUserDeletingRow(this, args);
                    
                    if (!args.Cancel)
                    { 
                        dataGridView.Rows.Remove(dataGridViewRowSelectedForRemove[rs]);
                    }
                }
            }

            // NewRowIndex is read again here because the removals above have shifted it; the
            // current cell lands on the first cell of the new row.
            if (_cancel)
            {
                if (dataGridView.NewRowIndex >= 0 && dataGridView.NewRowIndex < dataGridView.Rows.Count)
                { 
                    dataGridView.CurrentCell = dataGridView.Rows[dataGridView.NewRowIndex].Cells[0];
                }
            }
            OnProcessEnding();
        }

        #endregion

        #region Find
        private void butFind_Click(object sender, EventArgs e)
        {

           
          // The filter panel and the find event run on every click; the diagnostic below runs only
          // when a debugger is attached and both left Ctrl and left Shift are down.
          DisplayListCellFilterPanel();
            OnClickBtnFind();

            if (Debugger.IsAttached)
            {
                // Key state comes from System.Windows.Input's Keyboard class, read at the moment
                // of the click rather than from the event arguments.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) == true && Keyboard.IsKeyDown(Key.LeftShift) == true)
                {
                    try
                    {
                        string message = "";
                        try
                        {
                            // Builds a path from the outermost parent down to this control, such
                            // as "Form1/panel1/grid"; the slashes are stripped before display, so
                            // the names end up joined together.
                            message = Name;
                            Control control = Parent;
                            while (control != null)
                            {
                                message = control.Name + "/" + message;
                                control = control.Parent;
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            bool sourceFound = false;
                            // For a BindingSource with an inner source, the inner type name is
                            // appended, then the value of its Id property if it has one. Otherwise
                            // "Id" and the base type name are appended, and the first non-public
                            // instance field whose type name contains List`1 is checked for an Id
                            // property on the list object itself.
                            if (DataSource is null == false)
                            {
                                if (DataSource is BindingSource)
                                {
                                    if ((DataSource as BindingSource).DataSource is null == false)
                                    {
                                        sourceFound = true;
                                        object DataSourceField;

                                        message += "\r\n\r\n" + ((DataSource as BindingSource).DataSource.GetType()).Name;


                                        DataSourceField = (DataSource as BindingSource).DataSource;

                                        PropertyInfo PropertyId = DataSourceField != null ? DataSourceField.GetType().GetProperty("Id") : null;
                                        if (PropertyId != null)
                                        {
                                            object OId = PropertyId.GetValue(DataSourceField);
                                            // A newline and "Id" are put in front of the whole
                                            // message, while the Id value itself is appended at
                                            // the end.
                                            message = "\r\n" + "Id" + message;
                                            message += "\r\n" + (OId != null ? OId.ToString() : null);
                                        }
                                        else
                                        {
                                            message += "\r\n" + "\r\n" + "Id" + ((DataSource as BindingSource).DataSource.GetType()).BaseType?.Name;

                                            if (DataSourceField is null == false)
                                            {
                                                FieldInfo[] ls = DataSourceField.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                                                FieldInfo lf = ls.FirstOrDefault(f => f.FieldType.Name.Contains("List`1"));
                                                if (lf is null == false)
                                                {
                                                    object o = lf.GetValue(DataSourceField);
                                                    PropertyInfo pi = o != null ? o.GetType().GetProperty("Id") : null;
                                                    if (pi is null == false)
                                                    {
                                                        object oi = pi.GetValue(o);
                                                        message = "\r\n" + "Id" + message;
                                                        message += "\r\n" + (oi != null ? oi.ToString() : null);
                                                    }
                                                }


                                            }
                                        }
                                    }
                                }
                            }

                            // When no BindingSource with a non-null inner source was found, the Id
                            // property is read directly from DataSource.
                            if (sourceFound == false && DataSource is null == false)
                            {
                                PropertyInfo PropertyId = DataSource != null ? DataSource.GetType().GetProperty("Id") : null;
                                if (PropertyId is null == false)
                                {
                                    PropertyInfo pi = DataSource != null ? DataSource.GetType().GetProperty("Id") : null;
                                    if (pi is null == false)
                                    {
                                        object o = pi.GetValue(DataSource);
                                        message = "\r\n" + "Id" + message;
                                        message += "\r\n" + (o != null ? o.ToString() : null);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                        // Each inner try swallows its own failure, so whatever was gathered before
                        // an exception is still shown; the outer catch silences errors from the
                        // display itself.
                        message = message.Replace("/", "");
                        MessageBox.Show(message, "Source", SP_Message_Image.Info, message, null);
                    }
                    catch
                    {

                    }
                }
            }
        }

        #endregion

        #region Navigate

        private void butNavigateNextCellResult_Click(object sender, EventArgs e)
        {
            // Advances searchResultIndex until it reaches a result on a row after the current
            // cell's row, and wraps to result 0 when it runs past the end. Example: with results
            // on rows 2, 5 and 9, current row 5 and index 1, the index moves to 2 (row 9) and
            // stops. From row 9, index 3 is past the end, so it resets to 0 (row 2).
            if (searchResults != null)
            {
                if (searchResults.Count > 0)
                {
                    var intRowIndex = dataGridView.CurrentCell.RowIndex;

                    do
                    {
                        searchResultIndex += 1;
                        if (searchResultIndex >= searchResults.Count)
                        {
                            searchResultIndex = 0;
                            break;
                        }
                    }
                    while (searchResults[searchResultIndex].RowIndex <= intRowIndex);

                    dataGridView.CurrentCell = searchResults[searchResultIndex];
                }
            }
        }

        private void buttonItemSource_Click(object sender,EventArgs eventArgs)
        {

            // Logs the click before the dialog opens.
            Log.WriteLogClickButton(buttonItemSource);
            try
            {
                // The dialog result is not checked here; the export runs from the FileOk handler
                // once the user confirms a file name.
                fileDialogSaveExcel.ShowDialog();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
        }

        private void FileDialogSaveExcel_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // FileDialog.FilterIndex is 1-based while the array is 0-based. Example: choosing
                // the second filter in the dialog (FilterIndex 2) runs dataGridExports[1].
                dataGridExports[fileDialogSaveExcel.FilterIndex - 1]
                    .Run(dataGridView, fileDialogSaveExcel.FileName); 

            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
           
        }


        private void butNavigateBackCellResult_Click(object sender, EventArgs e)
        {
            // Steps the index down while the result's row is at or after the current row, stopping
            // at index 0 or below without checking that row. Example: with results on rows 2, 5
            // and 9, current row 9 and index 2, the index moves to 1 (row 5). Starting from index
            // 1, it stops at 0. Starting from index 0, it goes to -1 and is then reset to the last
            // result.
            if (searchResults != null)
            {
                if (searchResults.Count > 0)
                {
                    var intRowIndex = dataGridView.CurrentCell.RowIndex;
                    do
                    {
                        searchResultIndex -= 1;
                        if (searchResultIndex <= 0)
                        {
                            break;
                        }
                    }
                    while (searchResults[searchResultIndex].RowIndex >= intRowIndex);

                    if (searchResultIndex < 0)
                    {
                        searchResultIndex = searchResults.Count - 1;
                    }

                    dataGridView.CurrentCell = searchResults[searchResultIndex];
                }
            }
        }




        #endregion

        #region BTN NEW AND READ ONLY

        /// <summary>
        /// Methode appelée quand on clique sur le bouton editer du menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItemEdit_Click(object sender, EventArgs e)
        {
            // The click is ignored unless allowUserToChangeEditGrid is set. Otherwise it sets read-only to the opposite
            // of editMode, then raises the edit event.
            if (allowUserToChangeEditGrid)
            {
                SetReadOnly(!editMode);
 
                // Raised after SetReadOnly, so handlers see the new read-only state.
                OnClickEditGrid();
            }
        }




        #endregion

        #region Buttons Action

        /// <summary>
        /// Boutton de nouvelle ligne dans le panel visiible si la grille n'est pas en ReadOnly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butNew_Click(object sender, EventArgs e)
        {
            // Same guard as the delete button; creating the row is left entirely to the
            // subscribers of OnClickBtnNew.
            if (!butNew.Enabled)
            {
                return;
            }

            OnClickBtnNew();
        }

        /// <summary>
        /// Méthode appelée quand on clique sur le Bouton Monter un élément
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Down_Click(object sender, EventArgs e)
        {
            // Both move handlers need a movable source and a remembered current row; this one
            // passes the row's grid index with -1, and UpClick passes it with +1.
            if (sourceMovableList is object)
            {
                if (lastCurrentRow is object)
                {
                    sourceMovableList.Move(lastCurrentRow.Index, -1);
                }
            }
        }

        void UpClick(object sender, EventArgs e)
        {
            if (sourceMovableList is object)
            {
                if (lastCurrentRow is object)
                {
                    sourceMovableList.Move(lastCurrentRow.Index, 1);
                }
            }
        }

        #endregion

        #region BUTTON EVENT OPTION DU MENU

        /// <summary>
        /// Quand on clic sur le bouton Ne rien voir de Colonne visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItem_NoColumn_Click(object sender, EventArgs e)
        {
            // ChangeAllColumnVisibility receives true from this item, false from the "all columns"
            // item and the negation of showToolBar from the switch item.
            ChangeAllColumnVisibility(true);
        }

        /// <summary>
        /// Quand on clic sur le bouton Tout voir de Colonne visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItem_AllColumn_Click(object sender, EventArgs e)
        {
            ChangeAllColumnVisibility(false);
        }

        /// <summary>
        /// Quand on clic sur le bouton Inverser de Colonne visible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItem_SwitchColumn_Click(object sender, EventArgs e)
        {
            ChangeAllColumnVisibility(!showToolBar);
        }



        /// <summary>
        /// Methode appelée quand on change l'etat du boutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonItem_Column_Checked(object sender, EventArgs e)
        {
            // The menu item's Name was set to the column's Name when the column was added, so the
            // item finds its own column by name and copies its checked state to the column's
            // visibility.
            if ((sender as ButtonItem) is null == false)
            {
                ((DataGridView)dataGridView).Columns[((sender as ButtonItem)).Name].Visible = ((sender as ButtonItem)).Checked;
            }
        }

        #endregion

        #region COLUMN CHANGE MANAGER  MENU  AND CONFIG COLUMN

        /// <summary>
        /// Quand on ajoute une colonne ajouté à la grille elle est ajouté au menu
        /// et si elle a un collecteur de parametrage elle est chargée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Virtual filter columns and columns with blank header text get no menu item; each
            // item starts checked when its column is visible and toggles itself on click.
            if (e.Column is VirtualColumnFilter == false)
            {
                if (e.Column.HeaderText.Trim() != string.Empty)
                {
                    ButtonItem bt = new ButtonItem(e.Column.Name, e.Column.HeaderText);
                    bt.Checked = e.Column.Visible;
                    bt.AutoCheckOnClick = true;
                    bt.CheckedChanged += ButtonItem_Column_Checked;
                    ((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems.Add(bt);
                }
            }

            // When saveConfig is on and a gridConfig exists, each non-virtual column is registered
            // with that config by name.
            if (saveConfig)
            {
                if (this.gridConfig is null == false)
                {
                    if (e.Column is VirtualColumnFilter == false)
                    {
                        this.gridConfig.SetColumnConfig(e.Column.Name);
                    }
                }
            }


            // The expand/collapse container is shown as soon as any NodeColumn is added, provided
            // expand buttons are allowed; nothing here hides it again.
            if (this.allowExpandButtons)
            {
                if (e.Column is NodeColumn)
                {
                    expandCollapseItemsContainer.Visible = true;
                }
            }
        }

        /// <summary>
        /// Quand  une colonne est suprimée il est retiré du menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {

            // The handler is detached before the item is removed, so the dropped item stops
            // writing to grid columns. SetMaxWithHeaderColumn runs on every removal, including
            // columns that had no menu item.
            if (((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems.Contains(e.Column.Name))
            {
                ButtonItem bt = ((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems[e.Column.Name] as ButtonItem;
                if (bt is null == false)
                {
                    bt.CheckedChanged -= ButtonItem_Column_Checked;
                }

                ((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems.Remove(((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems[e.Column.Name]);
            }

            SetMaxWithHeaderColumn();
        }

        private void dataGridViewX_ColumnHeaderTextChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems.Contains(e.Column.Name))
            {
                ((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems[e.Column.Name].Text = e.Column.HeaderText;
            }
        }

        private void dataGridViewX_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
            // Only visibility changes are mirrored. Setting Checked raises CheckedChanged, which
            // writes back to the column the visibility it already has.
            if(e.StateChanged== DataGridViewElementStates.Visible)
            {
                if (((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems.Contains(e.Column.Name))
                {
                    ButtonItem bt = ((DevComponents.DotNetBar.BaseItem)menuColumns).SubItems[e.Column.Name] as ButtonItem;
                    if (bt is null == false)
                    {
                        bt.Checked = e.Column.Visible;
                    }

                }
            }
        }

        #endregion
       

        #region Dock Content

        #region Methods

        /// <summary>
        /// Action generated when something is clicked on in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewX_CellMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DataGridViewColumn dataGridViewColumn = null;
            // Hit-tests the mouse position; the row or column stays null when its index is -1, as
            // over a header or an empty area, and the hit type is passed on so handlers can tell
            // these cases apart.
            DataGridView.HitTestInfo hitTestInfo = ((DataGridView)dataGridView).HitTest(e.X, e.Y);
            DataGridViewRow dataGridViewRow = null;
            if (hitTestInfo.RowIndex >= 0)
            {
                dataGridViewRow = ((DataGridView)dataGridView).Rows[hitTestInfo.RowIndex];
            }

            if (hitTestInfo.ColumnIndex >= 0)
            {
                dataGridViewColumn = ((DataGridView)dataGridView).Columns[hitTestInfo.ColumnIndex];
            }

            OnDataGridViewClic(dataGridViewRow, dataGridViewColumn, hitTestInfo.Type);
        }

#endregion
        #endregion

    }




}
