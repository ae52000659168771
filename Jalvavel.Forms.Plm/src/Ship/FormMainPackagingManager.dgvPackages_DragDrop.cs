/*
 * Event handlers of the packaging form manager for drag-and-drop, cell editing, row deletion, tab
 * switching and automatic loading of projects and packages. Editing in the packages grid and the
 * composition grid follows one paired pattern. CellBeginEdit saves the cell's starting text in
 * _registryKey and takes a row lock through a new LockManager, cancelling the edit if the lock is
 * refused. CellEndEdit compares the final value with _registryKey, drops the lock when nothing
 * changed, and otherwise validates and stores the quantity. Because _registryKey,
 * _catalogLockManager, _processedDocIds and _lockAcquired are shared fields, each begin handler
 * must run before its matching end handler.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Manager del form FormMainPackaging
    /// </summary>
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        #region Event Handlers

        /// <summary>
        /// Drop di un lotto di Components sulla griglia dei packages
        /// </summary>
        private void dgvPackages_DragDrop(object sender, DragEventArgs e)
        {
            // The dragged data is read as the selected rows of a DataGridView, and each row's
            // bound item is read as a PackageComponentView_Row.
            DataGridViewSelectedRowCollection _selectedRowCollection = e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) as DataGridViewSelectedRowCollection;
            List<PackageComponentView_Row> _packageComponenents = new List<PackageComponentView_Row>();

            foreach (DataGridViewRow _row in _selectedRowCollection)
            {
                // A component is kept only when a package is selected and its remaining quantity
                // holds at least one full package quantity under integer division. For example,
                // QTY_LFT 7 with PKG_QTY 3 gives 2 and is kept, while QTY_LFT 2 gives 0 and is
                // skipped.
                PackageComponentView_Row _element = _row.DataBoundItem as PackageComponentView_Row;

                //Il componente non è ancora stato assegnato e il package non è nullo
                if (_currentPackageRow != null && _element.QTY_LFT.ToInt32(0) / _currentPackageRow.PKG_QTY.ToInt32(0) >= 1)
                    _packageComponenents.Add(_element);
            }

            // UpdateShippingQty receives the drop effect and -1 as given. The weight display is
            // refreshed only after components were assigned, so a drop with no qualifying rows
            // changes nothing.
            if (_packageComponenents.Count > 0)
            {
                //Assegna tutti i componenti al package
                UpdateShippingQty(_packageComponenents, e.Effect, -1);

                displayPackWeight();
            }
        }

        /// <summary>
        /// Prima di editare i valori sulla griglia blocca la riga del package
        /// </summary>
        private void dgvPackages_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // This starts false on every edit. It becomes true only when the new lock's ID is
            // already in _processedDocIds.
            _lockAcquired = false;

            // Only existing, non-new rows bound to a Package_Row get a lock. For any other cell
            // the edit proceeds without a lock, and _registryKey keeps its previous value.
            if (form.dgvPackages.Rows[e.RowIndex].DataBoundItem != null && !form.dgvPackages.Rows[e.RowIndex].IsNewRow && form.dgvPackages.Rows[e.RowIndex].DataBoundItem is Package_Row)
            {
                Package_Row _row = form.dgvPackages.Rows[e.RowIndex].DataBoundItem as Package_Row;

                if (_row != null)
                {
                    // A null or DBNull cell is stored as an empty string, so CellEndEdit can
                    // compare the old and new values as text.
                    if (form.dgvPackages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || form.dgvPackages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                        _registryKey = string.Empty;
                    else
                        _registryKey = form.dgvPackages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    // The lock key comes from PKG_ID. A new LockManager replaces the one from the
                    // previous locked edit, so CellEndEdit works on the manager of the latest
                    // edit.
                    LockKey _lockKey = LockKey.Key(_row.PKG_ID.ToString());

                    //Nuovo lock manager
                    _catalogLockManager = new LockManager(Name, global::aps.aicm(317832));
                    _catalogLockManager.CanIgnore = false;

                    // If the lock cannot be added, the edit is cancelled. Otherwise the lock ID is
                    // added to _processedDocIds the first time it is seen, and a repeated ID sets
                    // _lockAcquired instead.
                    if (!_catalogLockManager.Add(_lockKey))
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    if (!_processedDocIds.Contains(_catalogLockManager.CurrentLock.ID))
                        _processedDocIds.Add(_catalogLockManager.CurrentLock.ID);
                    else
                        _lockAcquired = true;
                }
            }
        }

        /// <summary>
        /// Assegnazione della qty dal campo tmp->dr
        /// </summary>
        private void dgvPackages_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (form.dgvPackages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                // When the value is unchanged and a lock manager exists, the lock is cancelled
                // only if its ID is in _processedDocIds, and the handler returns either way. With
                // no manager, an unchanged value still falls through to the checks below.
                if (_registryKey == form.dgvPackages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                {
                    //Non è cambiato il valore esco
                    if (_catalogLockManager != null)
                    {
                        if (_processedDocIds.Contains(_catalogLockManager.CurrentLock.ID))
                            _catalogLockManager.CancelCurrentLock();

                        return;
                    }
                }

                // Only the column matching this name goes through quantity validation. Edits to
                // any other column end after the comparison above.
                if (form.dgvPackages.Columns[e.ColumnIndex].Name == global::aps.aicm(317926))
                {
                    // CurrentPackageRowChanged is called before _currentPackageRow is read for the
                    // package ID.
                    CurrentPackageRowChanged(form.dgvPackages.Rows[e.RowIndex].DataBoundItem as Package_Row);

                    // Text that does not convert to a number becomes 0.
                    int _newQty = form.dgvPackages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32(0);
                    // The package is reloaded by ID, so the delta is measured against the stored
                    // PKG_QTY rather than the grid's value.
                    Package_Table _packages = Package_Factory.GetById(_currentPackageRow.PKG_ID.ToInt32(0), null);

                    if (_packages != null && _packages.Count > 0)
                    {
                        FormPackageManager.ValidateQtyPkg _validateQty = new FormPackageManager.ValidateQtyPkg(_packages[0].PKG_QTY.ToInt32(0), _newQty);

                        // For an increase, OnActValidateQtyEvent is raised again and again until a
                        // pass leaves NewQty unchanged. For example, if a handler turns 7 into 8,
                        // the loop runs once more and stops when 8 stays 8.
                        if (_validateQty.GetDelta() > 0)
                        {
                            //Ripete la validazione finché la qty non cambia più
                            do
                            {
                                _newQty = _validateQty.NewQty;
                                OnActValidateQtyEvent(_validateQty);
                            }
                            while (_newQty != _validateQty.NewQty);

                            // The result is then raised to the quantity already assigned to
                            // shipments. For example, 4 with 6 assigned becomes 6. The value is
                            // written and the handler returns.
                            int _assignedQty = ShipmentDet_Factory.GetTotalQuantityOfPkgAssigned(_currentPackageRow.PKG_ID.ToInt32(0));

                            //La qty non può scendere sotto quella già spedita
                            if (_validateQty.NewQty < _assignedQty)
                                _validateQty.NewQty = _assignedQty;

                            _currentPackageRow.PKG_QTY = _validateQty.NewQty;
                            return;
                        }

                        // For a decrease, no validation event is raised; only the floor at the
                        // assigned quantity applies. A delta of zero leaves PKG_QTY untouched.
                        if (_validateQty.GetDelta() < 0)
                        {
                            int _assignedQty = ShipmentDet_Factory.GetTotalQuantityOfPkgAssigned(_currentPackageRow.PKG_ID.ToInt32(0));

                            if (_validateQty.NewQty < _assignedQty)
                                _validateQty.NewQty = _assignedQty;

                            _currentPackageRow.PKG_QTY = _validateQty.NewQty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Abilita il tasto new se sulla griglia di composizione si possono aggiungere righe
        /// </summary>
        private void dgvComposition_UpdateNewButton(object sender, System.EventArgs e)
        {
            //Se ci sono ancora righe da inserire abilito il tasto new
            form.dgvComposition.EnableButtonNewInBar = form.dgvComposition.AllowUserToAddRows;
        }

        /// <summary>
        /// Prima di editare una riga della griglia dei Componenti
        /// </summary>
        private void dgvComposition_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // This follows the same lock pattern as the packages grid, keyed on PKG_DET_ID. New
            // rows are not excluded here, but any item that is not a PackageDet_Row fails the cast
            // and is skipped.
            _lockAcquired = false;

            if (form.dgvComposition.Rows[e.RowIndex].DataBoundItem != null)
            {
                PackageDet_Row _row = form.dgvComposition.Rows[e.RowIndex].DataBoundItem as PackageDet_Row;

                if (_row != null)
                {
                    if (form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                        _registryKey = string.Empty;
                    else
                        _registryKey = form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    LockKey _lockKey = LockKey.Key(_row.PKG_DET_ID.ToString());

                    //Nuovo lock manager
                    _catalogLockManager = new LockManager(Name, global::aps.aicm(317659));
                    _catalogLockManager.CanIgnore = false;

                    if (!_catalogLockManager.Add(_lockKey))
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    if (!_processedDocIds.Contains(_catalogLockManager.CurrentLock.ID))
                        _processedDocIds.Add(_catalogLockManager.CurrentLock.ID);
                    else
                        _lockAcquired = true;
                }
            }
        }

        /// <summary>
        /// Modifica la qty del componente del pacco
        /// </summary>
        private void dgvComposition_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                PackageDet_Row _row = form.dgvComposition.Rows[e.RowIndex].DataBoundItem as PackageDet_Row;
                string _previousValue = "";

                // For free products the compared value is TmpQty instead of the cell text, so the
                // unchanged check and the new quantity both come from TmpQty.
                if (_row.IsFreeProduct())
                    _previousValue = _row.TmpQty.ToString();
                else
                    _previousValue = form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                // The unchanged path matches the packages grid: the lock is released only for a
                // recorded ID, and the handler falls through when there is no manager.
                if (_registryKey == _previousValue)
                {
                    //Non è cambiato il valore esco
                    if (_catalogLockManager != null)
                    {
                        if (_processedDocIds.Contains(_catalogLockManager.CurrentLock.ID))
                            _catalogLockManager.CancelCurrentLock();

                        return;
                    }
                }

                CurrentPackageDetRowChanged(form.dgvComposition.Rows[e.RowIndex].DataBoundItem as PackageDet_Row);

                // The new quantity is capped at the old quantity plus CalcParentRowCountForPart().
                // For example, an old value of 3 with 5 available gives a cap of 8, so entering 10
                // saves 8. Non-numeric text on either side counts as 0.
                int _newQty = ObjectExtensions.ToInt32(_previousValue, 0);
                int _maxQty = ObjectExtensions.ToInt32(_registryKey, 0) + CalcParentRowCountForPart();

                //La qty non può superare quella disponibile
                if (_newQty > _maxQty)
                    _newQty = _maxQty;

                // PKG_DET_QTY receives the old text before SaveQtyComponent gets the capped value,
                // and then both view filters are applied again.
                _currentPackageDetRow.PKG_DET_QTY = _registryKey;
                SaveQtyComponent(_newQty);
                SetFilterRootQtyTable();
                SetFilterPackageComponenetViewTable();
            }
        }

        /// <summary>
        /// Any cell change reruns EditOrderPackage, just as dgvComposition_DE does.
        /// </summary>
        private void dgvComposition_CellChanged(object sender, DataGridViewCellEventArgs e)
        {
            EditOrderPackage();
        }

        private void RefreshPackages_Click(object sender, System.EventArgs e)
        {
            ResetRow();
            OpenFormPackage();
        }

        /// <summary>
        /// This handler does nothing, so attaching it to an event has no effect.
        /// </summary>
        private void IgnoredEvent(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Dopo la rimozione di righe aggiorna la griglia dei packages
        /// </summary>
        private void dgvPackages_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // This runs only on the package tab and only when at least one row was removed. If the
            // package table is now empty, the selection is reset before asyncRun.
            if (form.spTabStrip1.SelectedTab == form.btnLevelPackage && e.iRowsRemoved > 0)
            {
                if (_packageTable != null && _packageTable.Count == 0)
                    ResetRow();

                asyncRun();
            }
        }

        /// <summary>
        /// Dopo la modifica della qty ricalcola il totale del pacco
        /// </summary>
        private void dgvComposition_DE(object sender, System.EventArgs e)
        {
            EditOrderPackage();
        }

        /// <summary>
        /// Prima di cancellare devo verificare se il package può essere cancellato
        /// </summary>
        private void dgvPackages_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // A row can be deleted only when _productionLockManager grants a suppression lock on
            // the package ID. Rows not bound to a Package_Row can never be deleted.
            LockKey _lockKey;

            Package_Row _row = e.Row.DataBoundItem as Package_Row;

            if (_row != null)
            {
                _lockKey = LockKey.Key(_row.PKG_ID.ToString());
                e.Cancel = !_productionLockManager.Add(_lockKey, LockType.Suppression);
                return;
            }

            e.Cancel = true;
        }

        private void RefreshControls(object sender, System.EventArgs e)
        {
            refreshForm();
        }

        private void btnProduction_CheckedChangedComposition(object sender, System.EventArgs e)
        {
            // The column's visibility follows the production toggle, but only if the grid has that
            // column; the two handlers below do the same for the assemblies and parts grids.
            if (form.dgvComposition.Columns.Contains(global::aps.aicm(320434)))
                form.dgvComposition.Columns[global::aps.aicm(320434)].Visible = form.btnProduction.Checked;
        }

        private void btnProduction_CheckedChangedAssemblies(object sender, System.EventArgs e)
        {
            if (form.dgvAssemblies.Columns.Contains(global::aps.aicm(320399)))
                form.dgvAssemblies.Columns[global::aps.aicm(320399)].Visible = form.btnProduction.Checked;
        }

        private void btnProduction_CheckedChangedParts(object sender, System.EventArgs e)
        {
            if (form.dgvParts.Columns.Contains(global::aps.aicm(320415)))
                form.dgvParts.Columns[global::aps.aicm(320415)].Visible = form.btnProduction.Checked;
        }

        private void QuantityChanged(object sender, System.EventArgs e)
        {
            CreateNewPackages();
        }

        private void TabCaptionChanged(object sender, System.EventArgs e)
        {
            DeleteEmptyPackages();
        }

        /// <summary>
        /// Update e aggiorna i manager al cambio di tab
        /// </summary>
        private void spTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Every tab change refreshes the view, the panel visibility and the package weight, in
            // that order.
            UpdateView(false);
            UpdatePanelsVisibility();
            displayPackWeight();
        }

        /// <summary>
        /// Non permette il cambio di tab se ci sono modifiche da salvare
        /// </summary>
        private void spTabStrip1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            // The tab cannot change while the save button is enabled, which keeps unsaved edits on
            // the current tab.
            e.Cancel = form.tsBtnSave.Enabled;
        }

        private void projects_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            //Blocca il semaforo durante il caricamento
            if (_resetEventA != null)
                _resetEventA.Reset();

            // _fillRowInfo stays true from the start of the load until the load completes.
            _fillRowInfo = true;
            refreshForm();
        }

        /// <summary>
        /// Caricamento della lista dei Progetti con il filtro impostato
        /// </summary>
        private void projects_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // When GetProjects returns a table, the typed filter is applied to it; a null result
            // is passed on as a null data source.
            Project_Table _rt = GetProjects();

            if (_rt != null)
                _rt.Filter = e.Filter.Value;

            e.DataSource = _rt;
        }

        private void projects_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // If _progressMonitor is set, it receives the loaded table. A pending _searchElementId
            // takes priority and is cleared to -1 once used. Otherwise the initial package row's
            // COM_ID is searched and the package tab is selected; _initialPackageRow itself is not
            // cleared.
            _projectTable = e.DataSource as Project_Table;
            if (_progressMonitor != null)
                _progressMonitor.SetProgress(_projectTable);

            _fillRowInfo = false;

            if (_searchElementId >= 0)
            {
                SearchPackageTableGrid(_searchElementId);
                _searchElementId = -1;
            }
            else if (_initialPackageRow != null)
            {
                SearchPackageTableGrid(_initialPackageRow.COM_ID.ToInt32(0));
                form.spTabStrip1.SelectedTab = Form.btnLevelPackage;
            }

            refreshForm();
            // _resetEventA is set only after the form refresh and assembly aggregation, so
            // anything waiting on it proceeds after both.
            agregateAssemblies();

            //Eventualmente riattiva il semaforo sbloccato per forzare l'avanzamento
            if (_resetEventA != null)
                _resetEventA.Set();
        }

        private void packages_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Starting a package load sets _fillRowInfo and refreshes the form, but unlike the
            // project load it does not touch _resetEventA.
            _fillRowInfo = true;
            refreshForm();
        }

        #endregion Event Handlers
    }
}
