using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Messages;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Sort;
namespace ElnoRa
{
    public partial class SP_DataGridView : ValvoNia.UI.SpUserControl, INotifyPropertyChanged, ISupportInitialize, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        public void CancelMoveFilterButton()
        {
            if (HeaderToolBar != null)
            {
                // The button is moved from the header toolbar back into the grid context menu.
                // Calling this method when it was never moved throws InvalidOperationException.
                if (HeaderToolBar.Contains(btnApplyFilter))
                {
                    HeaderToolBar.Remove(btnApplyFilter);
                }
                else
                    throw new InvalidOperationException();
                btnApplyFilter.Size = new Size(14, 16);
                contextMenuItem.SubItems.Add(btnApplyFilter);
                // HeaderToolBar is cleared so that a second call throws instead of adding the
                // button to the context menu twice.
                HeaderToolBar = null;
                RefreshContextMenu();
            }
            else
                throw new InvalidOperationException();
        }

        public int SetColumnRecherche(DataGridViewColumn column)
        {
            int iColumn = -1;
            if (column != null) iColumn = column.Index;
            else iColumn = -1;
            // Search state is reset only when the column actually changes. Selecting the same
            // column again keeps the current search text and results.
            if (searchColumnIndex != iColumn)
            {

                searchColumnIndex = iColumn;
                // A null column gives -1, which skips the caption update, so the previous caption
                // stays visible.
                if (searchColumnIndex >= 0 && dataGridView.Columns.Count > 0)
                    tbSearch.Caption = column.HeaderText;
                searchResultCountItem.Text = "";

                toolBar.Refresh();
                tbSearch.TextBox.Text = "";
                if (searchResults != null) searchResults.Clear();
                dataGridView.Refresh();
            }
            return iColumn;
        }

        public int SetColumnRecherche(int colNum)
        {
            // A negative colNum passes this test and makes the indexer throw; an index past the
            // last column returns -1 without changing anything.
            if (dataGridView.Columns.Count > colNum)
            {
                return SetColumnRecherche(dataGridView.Columns[colNum]);
            }
            return -1;
        }

        public Rectangle GetCellDisplayRectangle(int columnIndex, int rowIndex, bool cutOverflow)
        {
            return dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, cutOverflow);
        }

        public virtual bool BeginEdit(bool bselectAll)
        {
            return dataGridView.BeginEdit(bselectAll);
        }
        public bool EndEdit()
        {
            return dataGridView.EndEdit();
        }
        public void SelectAll()
        {
            dataGridView.SelectAll();
        }

        public void BeginInit()
        {
            ((ISupportInitialize)dataGridView).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)dataGridView).EndInit();
        }

        public void CancelEdit()
        {
            dataGridView.CancelEdit();
        }

        public void ClearSelection()
        {
            dataGridView.ClearSelection();
        }

        public void ClearColumns()
        {
            // -2 can never equal an index or the "no column" value -1, so the next
            // SetColumnRecherche call always counts as a change and resets the search.
            searchColumnIndex = -2;
            dataGridView.Columns.Clear();
        }

        public void Find(string Chaine)
        {
            // Setting the text and then calling the handler directly runs the search even if the
            // text was already equal to Chaine.
            tbSearch.TextBox.Text = Chaine;
            Search();
        }

        public int DisplayedRowCount(bool includePartialRow)
        {
            return dataGridView.DisplayedRowCount(includePartialRow);
        }

        ///<summary>Méthode pour le chargement automatique de données à partir d'une source de données dans le grid View</summary>
        public void LoadDataAuto()
        {
            // The filter values are copied from the button only while it is checked; otherwise the
            // values from the last load are reused unchanged.
            if (btnApplyFilter.Checked)
            {
                currentFilter = btnApplyFilter.Filter;
                currentVirtualFilter = btnApplyFilter.VirtualFilter;
            }
            LoadingDataAutoEventArgs lda = new LoadingDataAutoEventArgs(currentVirtualFilter, currentFilter);

            // With no data source nothing is loaded, and the event args built above go unused.
            if (LoadingDataAuto != null)
            {
                EnableWaitAnim = true;
                OnBeginLoadDataAuto();
                // A second call while a load is still running does nothing: the worker is not
                // restarted and DoExecuteProgress is not called again. The wait animation and
                // OnBeginLoadDataAuto are still triggered.
                if (!backgroundWorker.IsBusy)
                {
                    backgroundWorker.RunWorkerAsync((object)lda);

                    DoExecuteProgress();
                }
            }
        }

        ///<summary>Méthode pour controler les erreur des Rows</summary>
        ///<returns>List des index des Rows en eereur</returns>
        public List<DataGridViewRow> HaveRowError()
        {
            List<DataGridViewRow> RowError = null;
            RowError = SP_DataGridViewX.HaveRowError(dataGridView);
            return RowError;
        }

        ///<summary>indique s'il y a des erreurs dans le Grid (Méthode publique)</summary>
        public bool CanSaveData()
        {
            bool bWriteLog = false;
            // The out flag is the value returned, so the meaning of the result comes from
            // SP_DataGridViewX.HaveRowError.
            SP_DataGridViewX.HaveRowError(dataGridView, out bWriteLog);
            return bWriteLog;
        }

        ///<summary>
        ///indique si un menu est visible ou non
        ///</summary>
        /// <param name="sColumnName">le nom du menu</param>
        public bool IsColumnContextMenuHidden(string sColumnName)
        {
            // An unknown or empty name reports false, the same as a visible item.
            if (!string.IsNullOrEmpty(sColumnName) && menuColumns.SubItems.Contains(sColumnName))
            {
                return !menuColumns.SubItems[sColumnName].Visible;
            }
            return false;
        }

        ///<summary>
        ///permet d'indiquer les colonnes a masquer dans le menu contextuel.<see cref="ShowContextMenu"/> 
        ///</summary>
        /// <param name="ColumnNameList">liste des  noms de colonnes a masquer dans le menu contextuel.
        /// <para></para> Attention : les noms de colonnes fournis dans la liste des colonnes masquées
        /// <code>sont forcement les noms des nodes de menu contextuel </code>
        /// <code>Exemple:</code>
        /// <code>    SetColumnContextMenu_HideColumn("CreatorID", "ModifierID");</code>
        /// </param>
        public void SetColumnContextMenu_HideColumn(params string[] ColumnNameList)
        {
            string[] strColumnNameList = ColumnNameList;
            for (int i = 0; i < strColumnNameList.Length; i++)
            {
                string columnName = strColumnNameList[i];
                // This overload only hides items: names that are empty or have no menu item are
                // ignored, and nothing is shown again.
                if (!String.IsNullOrEmpty(columnName) && menuColumns.SubItems.Contains(columnName))
                {
                    menuColumns.SubItems[columnName].Visible = false;
                }
            }
        }

        ///<summary>
        ///permet d'indiquer les colonnes a masquer dans le menu contextuel.<see cref="ShowContextMenu"/> 
        ///</summary>
        /// <param name="ColumnList">liste des colonnes a masquer dans le menu contextuel.
        /// <code>Exemple:</code>
        /// <code>    SetColumnContextMenu_HideColumn("CreatorID", "ModifierID");</code>
        /// </param>
        public void SetColumnContextMenu_HideColumn(params DataGridViewColumn[] ColumnList)
        {
            // Every column menu item is reset here. Virtual filter columns are always hidden,
            // listed columns are hidden, and all other items, including those with no matching
            // column, are shown again. Items hidden by earlier calls therefore reappear.
            foreach (BaseItem col in menuColumns.SubItems)
            {
                if (Columns.Contains(col.Name))
                {
                    if (Columns[col.Name] is VirtualColumnFilter)
                    {
                        col.Visible = false;
                    }
                    else
                    {
                        bool bHideListC = false;
                        for (int i = 0; i < ColumnList.Length; i++)
                        {
                            if (ColumnList[i] == Columns[col.Name])
                            {
                                bHideListC = true;
                                break;
                            }
                        }
                        col.Visible = bHideListC == false;
                    }
                }
                else
                    col.Visible = true;
            }
        }

        ///<summary>Méthode pour supprimer la/les ligne(s) selectionnées</summary>
        public void RemoveSelectedRows()
        {
            // Rows are removed from the last selected entry to the first. Each RemoveAt shrinks
            // SelectedRows, so walking forward would skip entries or run past the end.
            for (int rowIndex = dataGridView.SelectedRows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                dataGridView.Rows.RemoveAt(dataGridView.SelectedRows[rowIndex].Index);
            }
        }

        /// <summary>Méthode pour dire que les propriétés sont en Readonly (champ liste)</summary>
        /// <param name="propertyList">liste des colonnes à rendre en readonly</param>
        public void SetNewRowReadOnlyProperty(params string[] propertyList)
        {
            NewRowReadOnlyList = propertyList;
        }

        /// <summary>Méthode pour dire que les propriétés sont obligatoires (champ liste)</summary>
        /// <param name="propertyList">liste des colonnes obligatoires</param>
        public void SetNewRowChampObligatoire(params string[] propertyList)
        {
            NewRowChampObligatoireList = propertyList;
        }

        ///<summary>
        ///Méthode pour dire que la grid est en readonly
        ///</summary>
        /// <param name="value">grid en readonly ou pas</param>
        public virtual void SetReadOnly(bool value)
        {
            ReadOnly = value;
        }

        ///<summary>
        ///Méthode pour modifier le bar du Menu contextuel 
        ///<para>Et le nom du menu contextuel</para>
        ///</summary>
        /// <param name="contextMenuBar">contextMenuBar qui remplacera le menu contextuel par défaut</param>
        public void SetContextMenuBarAndName(ContextMenuBar contextMenuBar)
        {
            SP_ContextMenuBar = contextMenuBar;
            // The first item of the bar is taken as the menu name, so a bar with no items throws
            // here.
            SP_ContextMenuName = contextMenuBar.Items[0].Name;
        }

        public DataGridView.HitTestInfo HitTest(int x, int y)
        {
            return dataGridView.HitTest(x, y);
        }
        ///<summary>
        ///Méthode pour modifier la police de l'affichage de donnée
        ///</summary>
        public void SetFont(Font font)
        {
            dataGridView.Font = font;
        }

        public void CommitEdit(DataGridViewDataErrorContexts commit)
        {
            // The context passed by the caller is ignored; Commit is always used.
            dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>Méthode pour modifier le mode de selection des lignes</summary>
        public void SetSelectionMode(DataGridViewSelectionMode mode)
        {
            dataGridView.SelectionMode = mode;
        }

        /// <summary>Méthode pour masquer le bouton sort et filtre</summary>
        public void HideFilterAndSort()
        {
            btnApplyFilter.Visible = false;
            btnApplySort.Visible = false;
        }
        ///<summary>
        ///redessine la colonne
        ///</summary>
        /// <param name="columnIndex">l'index de la colonne a redessiner</param>
        public void InvalidateColumn(int columnIndex)
        {
            dataGridView.InvalidateColumn(columnIndex);
        }

        ///<summary>Définit la liste de tri à utiliser au chargement des données</summary>
        /// <param name="sortDescriptionList">La liste de tri à utiliser au chargement des données</param>
        public void SetDefaultSortDescriptions(SortDescriptionList sortDescriptionList)
        {
            if (sortDescriptionList != null && sortDescriptionList.Count > 0)
            {
                // A default sort is applied only when no sort is already active, so it never
                // overrides a sort the user has chosen. A null or empty list is ignored.
                if (!btnApplySort.Checked)
                {
                    btnApplySort.SetSortDescriptionList(sortDescriptionList);
                    // The handler is called before Checked is set, so the list is applied once
                    // here.
                    ItemApplySort_CheckedChanged(this, EventArgs.Empty);
                    btnApplySort.Checked = true;
                }
            }
        }

        ///<summary>Méthode pour annuler le thread de remplissage de la grid</summary>
        protected virtual void OnCancelThreadLoading(Thread thread)
        {
            if (thread == null)
                throw new ArgumentNullException("SP_DataGridView.OnCancelThreadLoading");
            if (cancelThreadLoading != null)
                cancelThreadLoading(this, new CancelThreadLoadingEventArgs(thread));
        }

        ///<summary>Méthode pour liberer les ressources</summary>
        /// <param name="disposing">indique si on disposer ou pas</param>
        protected override void Dispose(bool disposing)
        {
            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "--Dispose-- Debut", "", "");
            if (backgroundWorker != null)
            {
                if (backgroundWorker.IsBusy)
                {
                    // Raise the cancel request with the tracked thread first;
                    // OnCancelThreadLoading throws ArgumentNullException if loadingThread is null
                    // while the worker is still busy.
                    OnCancelThreadLoading(loadingThread);
                    // Block until the background load has finished before disposing, so the worker
                    // never touches disposed controls. DoEvents keeps the UI thread pumping while
                    // waiting; without it, a worker that marshals back to the UI thread could
                    // deadlock this loop.
                    while (backgroundWorker.IsBusy)
                    {
                        Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
            }
            // OnDispose runs after the worker has stopped and before any child control is
            // released, so it can still read the grid state.
            OnDispose();

            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "--Dispose-- FIN OnDispose", "", "");

            if (saveConfig)
            {
                if (gridConfig != null)
                {
                    if (DesignMode == false)
                    {
                        ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "-Dispose-- DelConfig", "", "");
                        // Layout settings are written here, only at run time, and before the child
                        // controls below are released.
                        gridConfig.SetConfig();
                    }
                }
            }
            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, string.Format("-Dispose-- disposing = {0}", disposing), "", "");
            if (disposing)
            {
                if (toolBar != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "dgv--OnDispose()-- debut", "", "");
                    toolBar.Dispose();
                    toolBar = null;
                }
                if (sectRow != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "sectRow--OnDispose()-- debut", "", "");
                    sectRow.Dispose();
                    sectRow = null;
                }
                if (btnReloadData != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "btnReloadData--OnDispose()-- debut", "", "");
                    btnReloadData.Click -= us_reloadData_Click;
                    btnReloadData = null;
                }
                if (itemExpandAll != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "btnPrintTable--OnDispose()-- debut", "", "");
                    itemExpandAll.Click -= ItemExpandAll_Click;
                    itemExpandAll = null;
                }
                if (btnSaveGridPos != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "btnSaveGridPos--OnDispose()-- debut", "", "");
                    btnSaveGridPos.Click -= us_saveGridPos_Click;
                }
                if (btnResetGridPos != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "btnResetGridPos--OnDispose()-- debut", "", "");
                    btnResetGridPos.Click -= us_resetGridPos_Click;
                }

                btnSettings = null;
                btnExport = null;

                // ReSharper disable once UseNullPropagation
                if (btnApplySort != null)
                {
                    btnApplySort = null;
                }

                btnApplyFilter = null;

                // ReSharper disable once UseNullPropagation
                if (contextMenu != null)
                {
                    ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "contextMenuBar--OnDispose()-- debut", "", "");
                    contextMenu.Dispose();
                }
            }
            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "--Dispose-- debut", "", "");
            // DataSource is reset only after base.Dispose, so anything it triggers runs against a
            // control that has already been disposed.
            base.Dispose(disposing);
            DataSource = null;
            btnApplyFilter = null;
            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, "--Dispose-- Fin", "", "");
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Return is forwarded to the grid key handler, and base processing still runs
            // afterwards, so the key is not swallowed.
            if (keyData == Keys.Return)
                dgv_grid_KeyDown(this, new EventArgs());
            return base.ProcessCmdKey(ref msg, keyData);
        }
        protected virtual void OnGridKeyDown(KeyEventArgs e)
        {
            if (gridKeyDown != null)
                gridKeyDown(this, e);
        }

        protected virtual void OnShowToolBarChanged()
        {
            if (ShowToolBarChanged != null)
                ShowToolBarChanged(this, new EventArgs());
        }
    }
}
