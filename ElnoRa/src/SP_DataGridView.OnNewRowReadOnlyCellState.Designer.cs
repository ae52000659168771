using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using System.Data;
using ElnoRa.NormeLinGridView.Filters;
using System.Reflection;
using ValvoNia;
using System.ComponentModel;
using ElnoRa.NormeLinGridView;
using ValvoNia;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Collections;
using ElnoRa.Printing;

namespace ElnoRa
{
    #region Class SP_DataGridView

    #region Class DataGridView partial

    public partial class SP_DataGridView : ValvoNia.UI.SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region Events

        #region Event OnNewRowReadOnlyCellState

        protected virtual void OnNewRowReadOnlyCellState(NewRowReadOnlyCellStateEventArgs e)
        {
            if (newRowReadOnlyCellState != null)
            {
                newRowReadOnlyCellState(this, e);
            }
        }

        #endregion

        #region Event OnUserDeletingRow

        protected virtual void OnUserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            bool canDelete = true;
            if (e.Row.DataBoundItem != null)
            {
                ValvoNia.Base.Data.IReadOnlyPropertyObject readOnlyObject;
                readOnlyObject = e.Row.DataBoundItem as ValvoNia.Base.Data.IReadOnlyPropertyObject;
                if (readOnlyObject != null)
                {
                    if (!readOnlyObject.CanDeleteObject())
                    {
                        canDelete = false;
                    }
                }
            }
            if (canDelete)
            {
                if (userDeletingRow != null)
                {
                    userDeletingRow(sender, e);
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Event OnSelectionChanged

        protected virtual void OnSelectionChanged(object sender, System.EventArgs e)
        {
            if (selectionChanged != null)
            {
                selectionChanged(sender, e);
            }
        }

        #endregion

        #region Event OnRowsRemoved
        protected virtual void OnRowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            if (rowsRemoved != null)
            {
                rowsRemoved(sender, e);
            }
        }
        #endregion

        #region Event OnNewRowNeeded

        protected virtual void OnNewRowNeeded(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (newRowNeeded != null)
            {
                newRowNeeded(sender, e);
            }
        }
        #endregion

        #region Event OnDataGridViewDragStart

        protected virtual void OnDataGridViewDragStart(object sender, System.EventArgs e)
        {
            if (dataGridViewDragStart != null)
            {
                dataGridViewDragStart(sender, e);
            }
        }
        #endregion

        #region Event OnSorted

        protected virtual void OnSorted(object sender, System.EventArgs e)
        {
            if (sorted != null)
            {
                sorted(sender, e);
            }
        }

        #endregion

        #region Event OnDataGridViewKeyPressEnter

        protected virtual void OnDataGridViewKeyPressEnter(object sender, System.EventArgs e)
        {
            if (dataGridViewKeyPressEnter != null)
            {
                dataGridViewKeyPressEnter(sender, e);
            }
        }

        #endregion

        #region Event OnDataGridViewKeyPressDelete

        protected virtual void OnDataGridViewKeyPressDelete(object sender, System.EventArgs e)
        {
            if (dataGridViewKeyPressDelete != null)
            {
                dataGridViewKeyPressDelete(sender, e);
            }
        }

        #endregion

        #region Event OnCellValidating

        protected virtual void OnCellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            if (cellValidating != null)
            {
                cellValidating(sender, e);
            }
        }

        #endregion

        #region Event OnCurrentRowChanged

        protected virtual void OnCurrentRowChanged()
        {
            if (this.Function == null || (this.Function != null && this.Function.bDelete))
            {
                if (this.CurrentRow != null && SelectedRow.Count <= 1)
                {
                    ValvoNia.Base.Data.IReadOnlyPropertyObject read = null;
                    var _p = this.CurrentRow; read = _p == null ? null : _p.DataBoundItem as ValvoNia.Base.Data.IReadOnlyPropertyObject;
                    if (read != null)
                    {
                        AllowUserToDeleteRows = read.CanDeleteObject();
                    }
                }
                else
                    AllowUserToDeleteRows = true;
            }
            GenerateFilterMenu();
            if (currentRowChanged != null)
            {
                currentRowChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Event OnCurrentCellChanged

        protected virtual void OnCurrentCellChanged()
        {
            if (currentCellChanged != null)
            {
                currentCellChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Event OnCellPainting

        protected virtual void OnCellPainting(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (cellPainting != null)
            {
                cellPainting(this, e);
            }
        }

        #endregion

        #region Event OnClickBtnFind

        protected virtual void OnClickBtnFind()
        {
            if (clickBtnFind != null)
            {
                clickBtnFind(this, new EventArgs());
            }
        }

        #endregion

        #region Event OnClickEditGrid

        protected virtual void OnClickEditGrid()
        {
            if (ClickEditGrid != null)
            {
                ClickEditGrid(this, new EventArgs());
            }
        }

        #endregion

        #region Event OnClickBtnNew

        protected virtual void OnClickBtnNew()
        {
            if (ClickBtnNew != null)
            {
                ClickBtnNew(this, new EventArgs());
            }
        }

        #endregion

        #region Event OnClickBtnNewInDataBase

        protected virtual void OnClickBtnNewInDataBase()
        {
            if (ClickBtnNewInDataBase != null)
            {
                ClickBtnNewInDataBase(this, new EventArgs());
            }
        }

        #endregion

        #region Event OnPropertyChanged

        protected virtual void OnPropertyChanged(string Property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Property));
            }
        }

        #endregion

        #region Event OnRowHeaderMouseDoubleClick
        protected virtual void OnRowHeaderMouseDoubleClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (RowHeaderMouseDoubleClick != null)
            {
                RowHeaderMouseDoubleClick(this, e);
            }
        }
        #endregion

        #region Event OnCellFormatting

        protected virtual void OnCellFormatting(NormeLinGridViewCellFormattingEventArgs e)
        {
            bool cellFormatingDoAColoration = allowCellFormattingOnSort;
            if (CellFormatting != null)
            {
                CellFormatting(this, e);
                cellFormatingDoAColoration = cellFormatingDoAColoration && e.AllowCellFormattingOnSort;
            }
            if (cellFormatingDoAColoration)
            {
                if (sourceBindingListView != null && sourceBindingListView.IsSorted)
                {
                    if (Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    {
                        HSLColor color = new HSLColor(((Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
                        int coeff = 0;
                        bool filter = false;

                        if (sourceBindingListView.SortProperty != null)
                        {
                            filter = Columns[e.ColumnIndex].DataPropertyName == sourceBindingListView.SortProperty.Name;
                        } // In Case SuperGrid.
                        else if (sourceBindingListView.SortDescriptions != null && sourceBindingListView.SortDescriptions.Count > 0)
                        {
                            foreach (ListSortDescription item in sourceBindingListView.SortDescriptions)
                            {
                                if (item.PropertyDescriptor.Name == Columns[e.ColumnIndex].DataPropertyName)
                                {
                                    filter = true;
                                    break;
                                }
                            }
                        }
                        if (filter)
                        {
                            color.Saturation += 40;
                            coeff = 20;
                        }
                        if ((Rows[e.RowIndex].DataBoundItem as ISortGroup).SortGroup % 2 > 0)
                            color.Luminosity -= coeff;
                        else
                            color.Luminosity -= 20 + coeff;

                        e.CellStyle.BackColor = (Color)color;
                    }
                }
            }
        }

        #endregion

        #region Event OnDataGridViewEditingControlShowing

        protected virtual void OnDataGridViewEditingControlShowing(System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (editingControlShowing != null)
            {
                editingControlShowing(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewCellMouseDown

        protected virtual void OnDataGridViewCellMouseDown(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (CellMouseDown != null)
            {
                CellMouseDown(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewCellParsing

        protected virtual void OnDataGridViewCellParsing(System.Windows.Forms.DataGridViewCellParsingEventArgs e)
        {
            if (CellParsing != null)
            {
                CellParsing(this, e);
            }
        }

        #endregion

        #region Event OnCurrentCellDirtyStateChanged

        protected virtual void OnCurrentCellDirtyStateChanged()
        {
            if (CurrentCellDirtyStateChanged != null)
            {
                CurrentCellDirtyStateChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Event OnRowEnter

        protected virtual void OnRowEnter(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (RowEnter != null)
            {
                RowEnter(this, e);
            }
        }

        #endregion

        #region Event OnRowLeave

        protected virtual void OnRowLeave(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (RowLeave != null)
            {
                RowLeave(this, e);
            }
        }

        #endregion

        #region Event OnCellEnter

        protected virtual void OnCellEnter(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (CellEnter != null)
            {
                CellEnter(this, e);
            }
        }

        #endregion

        #region Event OnCellMouseEnter

        protected virtual void OnCellMouseEnter(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (CellMouseEnter != null)
            {
                CellMouseEnter(this, e);
            }
        }

        #endregion

        #region Event OnCellMouseLeave

        protected virtual void OnCellMouseLeave(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (CellMouseLeave != null)
            {
                CellMouseLeave(this, e);
            }
        }

        #endregion

        #region Event OnCellDoubleClick

        protected virtual void OnCellDoubleClick(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift))
                {
                    if (e.ColumnIndex > 0 && e.RowIndex > -1 && Rows[e.RowIndex].Cells[e.ColumnIndex] is ProgressMonitorCell)
                    {
                        ProgressMonitorCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex] as ProgressMonitorCell;
                        try
                        {
                            string sMessage = "";
                            try
                            {
                                sMessage = Name;
                                System.Windows.Forms.Control c = Parent;
                                while (c != null)
                                {
                                    sMessage = c.Name + "::" + sMessage;
                                    c = c.Parent;
                                }
                            }
                            catch { }

                            try
                            {
                                sMessage = sMessage + System.Environment.NewLine + cell.DebugQuery;
                            }
                            catch { }
                            sMessage = "Method : " + sMessage.Replace("System.Data.SqlClient.SqlParameter", "");
                            if (Rows[e.RowIndex].DataBoundItem != null)
                            {
                                object obj = Rows[e.RowIndex].DataBoundItem;
                                PropertyInfo pi;
                                pi = obj.GetType().GetProperty("Functions", BindingFlags.Public | BindingFlags.Instance);
                                if (pi != null)
                                {
                                    if (pi.PropertyType == typeof(System.String))
                                    {
                                        string sValue = pi.GetValue(obj) as string;
                                        if (!string.IsNullOrEmpty(sValue))
                                        {
                                            sMessage = sMessage + "\t\t\tQuery" + System.Environment.NewLine + sValue + System.Environment.NewLine + "\t\t\t---------------";
                                        }
                                    }
                                }
                            }
                            MessageBox.Show(sMessage, "", ValvoNia.Base.Enums.SP_Message_Image.Debug, sMessage, null);
                        }
                        catch { }
                    }
                    return;
                }
            }
            if (CellDoubleClick != null)
            {
                CellDoubleClick(this, e);
            }
        }

        #endregion

        #region Event OnCellValidated

        protected virtual void OnCellValidated(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (CellValidated != null)
            {
                CellValidated(this, e);
            }
        }

        #endregion

        #region Event OnCellBeginEdit

        protected virtual void OnCellBeginEdit(System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            if (cellBeginEdit != null)
            {
                cellBeginEdit(this, e);
            }
        }

        #endregion

        #region Event OnCellEndEdit

        protected virtual void OnCellEndEdit(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (cellEndEdit != null)
            {
                cellEndEdit(this, e);
            }
        }

        #region Event RowStateChanged

        private void OnRowStateChanged(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (cellContentClick != null)
            {
                cellContentClick(this, e);
            }
        }

        #endregion

        #endregion

        #region Event OnRowsAdded

        protected virtual void OnRowsAdded(System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            if (rowsAdded != null)
            {
                rowsAdded(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewMouseDown

        protected virtual void OnDataGridViewMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewMouseUp

        protected virtual void OnDataGridViewMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewMouseLeave

        protected virtual void OnDataGridViewMouseLeave(System.EventArgs e)
        {
            if (MouseLeave != null)
            {
                MouseLeave(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewMouseMove

        protected virtual void OnDataGridViewMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewDragDrop

        protected virtual void OnDataGridViewDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            if (DragDrop != null)
            {
                DragDrop(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewDragOver

        protected virtual void OnDataGridViewDragOver(System.Windows.Forms.DragEventArgs e)
        {
            if (dragOver != null)
            {
                dragOver(this, e);
            }
        }

        #endregion

        #region Event OnDataGridViewDragEnter

        protected virtual void OnDataGridViewDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            if (dragEnter != null)
            {
                dragEnter(this, e);
            }
        }

        #endregion

        #region Event OnEndRowsRemoved

        protected virtual void OnEndRowsRemoved()
        {
            if (endRowsRemoved != null)
                endRowsRemoved(this, new NormeLinGridViewEndRemovedEventArgs(removedRowsCount));
        }

        #endregion

        #region Event OnDataGridViewClic

        protected virtual void OnDataGridViewClic(DataGridViewRow RowClic, DataGridViewColumn ColumnClic, DataGridViewHitTestType Type)
        {
            if (dataGridViewClic != null)
                dataGridViewClic(this, new NormeLinGridViewClicEventArgs(RowClic, ColumnClic, Type));
        }

        #endregion

        #region LoadDataAsyc

        protected virtual void OnLoadingDataAuto(LoadingDataAutoEventArgs e)
        {
            if (LoadingDataAuto != null)
                LoadingDataAuto(this, e);
        }

        protected virtual void OnBeginLoadDataAuto()
        {
            if (BeginLoadDataAuto != null)
                BeginLoadDataAuto(this, new BeginLoadDataAutoEventArgs(currentVirtualFilter, currentFilter));
        }

        protected virtual void OnLoadDataAutoCompleted(LoadDataAutoCompletedEventArgs args)
        {
            if (LoadDataAutoCompleted != null)
                LoadDataAutoCompleted(this, args);
        }

        #endregion LoadDataAsyc

        #region IProcess events

        public void OnProcessStarting()
        {
            if (processStarting != null)
                processStarting(this, new EventArgs());
        }

        public void OnProcessEnding()
        {
            if (processEnding != null)
                processEnding(this, new EventArgs());
        }

        public void OnBeforeDelete(System.ComponentModel.CancelEventArgs args)
        {
            if (beforeDelete != null)
                beforeDelete(this, args);
        }
        #endregion // IProcess events

        #region SortMain

        private void OnSortMainChanged()
        {
            if (filterChanged != null)
                filterChanged(this, new EventArgs());
        }
        #endregion
        #endregion
    }

    #endregion

    #endregion
}
