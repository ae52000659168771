/*
 * Drives the views of the packaging manager form. UpdateView chooses what to load from the
 * selected level tab (filter, package or composition). For the composition level it takes three
 * locks in turn before loading the assembly and part grids, and unbinds the package-detail source
 * if any lock fails. ExecuteSearch runs a search on a background thread that switches tabs through
 * InvokeMethod, waiting on three reset events between steps so the levels load in order. The
 * remaining methods position package binding sources on an id, rebind sources to the current row's
 * table, and add quantities to component view rows matched by filters built from format constants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Forms.Plm.Ship.Search;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;


namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager
    {
        private void UpdateView(bool bReloadTree)
        {
            // Only the composition branch sets lockKey, keyed on the current package id.
            LockKey lockKey = null;
            bool bFail = false;

            BeginUpdateView();
            // On the filter level, the filter grid for the selected filter tab is loaded and the
            // package binding is reset and reloaded before LockOpenTable runs.
            if (form.spTabStrip1.SelectedTab == form.btnLevelFilter)
            {
                LoadFilterView();
                LoadPackagingFilterView();
                LockOpenTable();
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelPackage)
            {
                LoadBsPackageTable();
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
            {
                if (_currentPackageRow != null)
                {
                    // The carriage lock for the current package is added only when this user and
                    // computer do not already hold a query lock on that table. When the lock is
                    // already held, bFail stays false and the next lock is still attempted.
                    _packageLock = new LockRequete(global::aps.aicm(312824), Carriage_Factory.GetLockCarriagesByPkgIdQuery(_currentPackageRow.PKG_ID.ToInt32(0)), this.Form.Name);
                    // Ajout Lock
                    if (!Lock_Factory.bHasLockTableForUserComputer(global::aps.aicm(312824), ValvoNia.Base.Enums.LockFlag.Requete))
                    {
                        bFail = _packageLock.Add() == false;
                    }
                    if (!bFail)
                    {
                        // The shipment lock is attempted only after the carriage lock succeeded or
                        // was already held, following the same already-held check.
                        _packageDetLock = new LockRequete(global::aps.aicm(312354), Shipment_Factory.GetLockShipmentsByPkgIdQuery(_currentPackageRow.PKG_ID.ToInt32(0)), this.Form.Name);
                        // Ajout Lock
                        if (!Lock_Factory.bHasLockTableForUserComputer(global::aps.aicm(312354), ValvoNia.Base.Enums.LockFlag.Requete))
                        {
                            bFail = _packageDetLock.Add() == false;
                        }
                    }
                    if (!bFail)
                    {
                        // The third lock goes through the production lock manager, keyed by the
                        // package id as a string.
                        lockKey = LockKey.Key(_currentPackageRow.PKG_ID.ToString());
                        bFail = _productionLockManager.Add(lockKey) == false;
                    }
                    if (!bFail)
                    {
                        LoadComponentTables();
                    }
                    else
                    {
                        // When any of the three locks fails, the component grids are not loaded
                        // and the package detail binding is emptied instead.
                        LoadUnLoadBsPackageDetTable();
                    }
                }
                else
                {
                    // With no current package there is nothing to lock, so the component grids
                    // load directly.
                    LoadComponentTables();
                }
            }

            // The tree reload depends only on the argument, not on which tab was handled.
            if (bReloadTree)
            {
                ReloadTree();
            }
        }

        private void LoadComponentTables()
        {
            form.dgvAssemblies.LoadDataAuto();
            form.dgvParts.LoadDataAuto();
        }

        private void LoadBsPackageDetTable()
        {
            // The composition grid loads only when both _pendingFlag and _secondaryFlag are false.
            // Otherwise the call does nothing.
            if (!_pendingFlag)
            {
                if (!_secondaryFlag)
                {
                    form.dgvComposition.LoadDataAuto();
                }
            }
        }

        private void LoadFilterView()
        {
            if (base.Form.tsFilter.SelectedTab == base.Form.tiProjectFilter)
            {
                LoadProjectFilterTable();
            }
            else if (base.Form.tsFilter.SelectedTab == base.Form.tiMefFilter)
            {
                LoadMefFilterTable();
            }
        }

        private void LoadMefFilterTable()
        {
            form.dgvMefFilter.LoadDataAuto();
        }

        private void LoadBsPackageTable()
        {
            form.dgvPackages.LoadDataAuto();
        }

        private void LoadProjectFilterTable()
        {
            // When _previewFlag2 is set, the grid is reloaded once and the flag is cleared, so the
            // next call takes the progress-monitor path below.
            if (_previewFlag2)
            {
                form.dgvProjectFilter.LoadDataAuto();
                _previewFlag2 = false;
                return;
            }
            // Collects at most one row: the grid's current row, when it is bound to a Project_Row.
            List<Project_Row> projectNoFilterRows = new List<Project_Row>();
            if (form.dgvProjectFilter.CurrentRow != null)
            {
                if (form.dgvProjectFilter.CurrentRow.DataBoundItem is Project_Row)
                {
                    projectNoFilterRows.Add((Project_Row)form.dgvProjectFilter.CurrentRow.DataBoundItem);
                }
            }
            if (_progressMonitor != null)
            {
                // The progress monitor is given the list only when it holds that row, so an empty
                // selection leaves the monitor unchanged.
                if (projectNoFilterRows.Count > 0)
                {
                    _progressMonitor.SetProgress(projectNoFilterRows);
                }
            }
        }

        private void ReloadTree()
        {
            // The tree loads only when the tree button is checked and the explorer exists.
            if (form.btnShowTree.Checked)
            {
                if (form.shipExplorer != null)
                {
                    if (_pafProjectId > 0)
                    {
                        // When ExecuteSynchroneSearch has set a positive _pafProjectId and a
                        // carriage code was entered, the tree loads with those search ids instead
                        // of _filter.
                        if (_blockOnEnteredId)
                        {
                            form.shipExplorer.LoadTree(_stepElement, _searchProjectId, _pafProjectId);
                            return;
                        }
                    }
                    form.shipExplorer.LoadTree(_stepElement, _filter);
                }
            }
        }

        private void LoadUnLoadBsPackageDetTable()
        {
            // Setting a Type as the DataSource drops any loaded table. The binding keeps the
            // column layout of PackageDet_Table but has no rows.
            this.form.bsPackageDetTable.DataSource = typeof(PackageDet_Table);
        }

        private void LoadPackagingFilterView()
        {
            // The package binding is reset to an empty source of the table type before the package
            // table is loaded again.
            this.form.bsPackageTable.DataSource = typeof(Package_Table);
            LoadPackageTable();
        }

        private void ExecuteSearch(PackagingSearchResultArgs args)
        {
            // Any running result selection is aborted before a new search starts.
            AbortResultSelection();
            // A new thread starts only when the field is null. The thread clears the field when it
            // finishes, so a search requested while one is still running is dropped.
            if (_emailSelectionThread == null)
            {
                _emailSelectionThread = new Thread(delegate ()
                {
                    ExecuteSynchroneSearch(args);
                    _emailSelectionThread = null;
                });
                _emailSelectionThread.Priority = ThreadPriority.Normal;
                _emailSelectionThread.Start();
            }
        }

        private void ExecuteSynchroneSearch(PackagingSearchResultArgs args)
        {
            // Runs on the background thread, so every UI change goes through InvokeMethod. A
            // PKG_ID below 0 does nothing.
            if (args.PKG_ID > -1)
            {
                InvokeMethod(new MethodInvoker(delegate ()
                {
                    // _blockOnEnteredId is true only when a carriage code was given. ReloadTree
                    // then uses the package and carriage ids stored here.
                    _blockOnEnteredId = !string.IsNullOrEmpty(args.CARRIAGE_CODE);
                    _pafProjectId = args.PKG_ID;
                    _searchProjectId = args.CAR_ID;
                    if (_progressMonitor != null)
                    {
                        _progressMonitor.ReloadElement();
                    }
                }));
                // WaitAny returns after 10000 ms even if the event is never signalled, so the tab
                // sequence always goes on. A null event skips the wait.
                if (_resetEventA != null)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { _resetEventA }, 10000);
                }
                InvokeMethod(new MethodInvoker(delegate ()
                {
                    this.form.spTabStrip1.SelectedTab = this.form.btnLevelFilter;
                }));
                if (_resetEventB != null)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { _resetEventB }, 10000);
                }
                InvokeMethod(new MethodInvoker(delegate ()
                {
                    this.form.spTabStrip1.SelectedTab = this.form.btnLevelPackage;
                }));
                if (_resetEventC != null)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { _resetEventC }, 10000);
                }
                // The composition level is selected only when both DWG_ID and ASS_ID are positive.
                // Otherwise the search stops on the package level.
                if ((args.DWG_ID > 0) && (args.ASS_ID > 0))
                {
                    InvokeMethod(new MethodInvoker(delegate ()
                    {
                        this.form.spTabStrip1.SelectedTab = this.form.btnLevelComposition;
                    }));
                }
            }
        }

        private bool SearchPackageTableGrid(int nPkgID)
        {
            string filtExpression = "";
            int rowIndex = -1;

            // GetFilterBindingSource returns the binding source and fills filtExpression by ref.
            // Find uses it as the property to match nPkgID against.
            BindingSource bsPackageTable = GetFilterBindingSource(ref filtExpression);
            if (bsPackageTable != null && bsPackageTable.Count > 0)
            {
                if (nPkgID > 0)
                {
                    try
                    {
                        // An exception from Find is swallowed, leaving rowIndex at -1, which falls
                        // through to the first-row case below.
                        rowIndex = bsPackageTable.Find(filtExpression, nPkgID);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (rowIndex != -1)
                {
                    // Setting Position to its current value raises no change, so ResetItem makes
                    // bound controls refresh the found row anyway.
                    if (bsPackageTable.Position == rowIndex)
                    {
                        bsPackageTable.ResetItem(rowIndex);
                    }
                    bsPackageTable.Position = rowIndex;
                }
                else
                {
                    // When the id is not found, or nPkgID is 0 or less, the first row is selected
                    // and the method returns false.
                    if (bsPackageTable.Count > 0)
                    {
                        bsPackageTable.Position = 0;
                    }
                }
            }
            return rowIndex >= 0;
        }

        private bool SearchPackageTable(int nPkgID)
        {
            int rowIndex = -1;

            if (nPkgID > 0)
            {
                Package_Row row = this._packageTable.FindPrimaryKey(nPkgID);
                // The package binding is pointed at _packageTable before IndexOf, so the table
                // index is used as the binding position.
                if (this.form.bsPackageTable.DataSource != this._packageTable)
                {
                    this.form.bsPackageTable.DataSource = this._packageTable;
                }
                rowIndex = this._packageTable.IndexOf(row);
            }
            if (rowIndex != -1)
            {
                this.form.bsPackageTable.Position = rowIndex;
                return true;
            }
            else
            {
                // When the id is not found, the first row is selected and false is returned,
                // matching SearchPackageTableGrid.
                if (this.form.bsPackageTable.Count > 0)
                {
                    this.form.bsPackageTable.Position = 0;
                }
                return false;
            }
        }

        private void CurrentPackageRowChanged(Package_Row newRow)
        {
            // A row from a different table rebinds the package binding source to that table.
            if (newRow != null && newRow.Table != base.Form.bsPackageTable.DataSource)
            {
                base.Form.bsPackageTable.DataSource = newRow.Table;
            }
            if (_currentPackageRow != newRow)
            {
                // The required-table handler moves from the old row to the new one, so only the
                // current package row calls back into this form.
                if (_currentPackageRow != null)
                {
                    _currentPackageRow.PackageDetTableRequired -= new Package_Row.PackageDetTableRequiredEventHandler(CurrentPackageDetTableRequired);
                }
                _currentPackageRow = newRow;
                if (_currentPackageRow != null)
                {
                    // The composition selection and view are reset only when a different, non-null
                    // package becomes current. SetTitle runs on every call.
                    this.form.btnLevelComposition.SelectedElement = "";
                    ResetCompositionView();
                    _currentPackageRow.PackageDetTableRequired += CurrentPackageDetTableRequired;
                }
            }
            SetTitle(true);
        }

        private PackageDet_Table CurrentPackageDetTableRequired(object o)
        {
            // Every package row that raises the event is given the same shared _packageDetTable.
            return _packageDetTable;
        }

        private void CurrentPackageDetRowChanged(PackageDet_Row newRow)
        {
            if (newRow != null && newRow.Table != this.form.bsPackageDetTable.DataSource)
            {
                this.form.bsPackageDetTable.DataSource = newRow.Table;
            }
        }

        private void LoadPackageTypeTable()
        {
            // Hands the package type table to the search column of the packages grid. The column
            // must be a DbSearchTextBoxColumn, or the cast throws.
            if (_packageTypeTable != null)
            {
                ((ElnoRa.Data.DbSearchTextBoxColumn)form.dgvPackages.Columns[NormeLin.Plm.Ship.PackageType.PackageType_Table.PKG_TYP_NAM]).SPTable = _packageTypeTable;
            }
        }

        private void UpdateTableAfterOperatiorOnPackage(PackageComponentView_Table table, int nProdOrderId, int nArticleId, int nThirdIndusId, int nOperationId, int nQuantity, int nSubProdOrderId = -1)
        {
            if (table != null)
            {
                // The filter is built as order and article clause, then the third-industry clause
                // or its no-third-industry form, then the operation clause or its no-operation
                // form, then an optional sub-order clause, then the end text. For example, with
                // nThirdIndusId 0, nOperationId 5 and nSubProdOrderId -1, the result is ORDER +
                // NO3TH + OPE(5) + END.
                string replaceFilter = string.Format(FormMainPackagingManager.FILTER_MODIFY_ORDER, nProdOrderId, nArticleId);
                if (nThirdIndusId > 0)
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ORDER_3TH, nThirdIndusId);
                }
                else
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ORDER_NO3TH, System.Array.Empty<object>());
                }
                if (nOperationId > 0)
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ORDER_OPE, nOperationId);
                }
                else
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ORDER_NOOPE, System.Array.Empty<object>());
                }
                // The sub-order clause has no alternative form. A value of 0 or less simply adds
                // nothing.
                if (nSubProdOrderId > 0)
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ORDER_SUB, nSubProdOrderId);
                }
                replaceFilter += FormMainPackagingManager.FILTER_MODIFY_ORDER_END;

                DataRow[] rows = table.SelectDataRows(replaceFilter);
                PackageComponentView_Row row = null;
                // nQuantity is added to each matched row. A missing stored quantity is read as 0
                // through ToInt32(0), so 0 plus 3 stores 3.
                for (int i = 0; i < rows.Length; i++)
                {
                    row = (PackageComponentView_Row)rows[i].ToSpRow();
                    // Rows where IsAssembly is true get the quantity added to PKG_DET_PCE_QTY. All
                    // other rows get it added to PKG_DET_ASS_QTY.
                    if (row.IsAssembly())
                    {
                        row.PKG_DET_PCE_QTY = row.PKG_DET_PCE_QTY.ToInt32(0) + nQuantity.ToInt32(0);
                    }
                    else
                    {
                        row.PKG_DET_ASS_QTY = row.PKG_DET_ASS_QTY.ToInt32(0) + nQuantity.ToInt32(0);
                    }
                }
            }
        }

        private void UpdateArticleTableAfterOperatiorOnPackage(PackageComponentView_Table table, int nProdOrderId, int nArticleId, int nThirdIndusId, int nOperationId, int nQuantity, int nSubProdOrderId = -1)
        {
            if (table != null)
            {
                // Built the same way as the order filter but from the article format constants.
                // The sub-article clause is again added only for a positive id.
                string replaceFilter = string.Format(FormMainPackagingManager.FILTER_MODIFY_ARTICLE, nProdOrderId, nArticleId);
                if (nThirdIndusId > 0)
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ARTICLE_3TH, nThirdIndusId);
                }
                else
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ARTICLE_NO3TH, System.Array.Empty<object>());
                }
                if (nOperationId > 0)
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ARTICLE_OPE, nOperationId);
                }
                else
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ARTICLE_NOOPE, System.Array.Empty<object>());
                }
                if (nSubProdOrderId > 0)
                {
                    replaceFilter += string.Format(FormMainPackagingManager.FILTER_MODIFY_ARTICLE_SUB, nSubProdOrderId);
                }
                replaceFilter += FormMainPackagingManager.FILTER_MODIFY_ARTICLE_END;

                DataRow[] rows = table.SelectDataRows(replaceFilter);
                PackageComponentView_Row row = null;
                // Every matched row gets nQuantity added to PKG_DET_PCE_QTY, whatever its kind. A
                // missing value counts as 0.
                for (int i = 0; i < rows.Length; i++)
                {
                    row = (PackageComponentView_Row)rows[i].ToSpRow();
                    row.PKG_DET_PCE_QTY = row.PKG_DET_PCE_QTY.ToInt32(0) + nQuantity.ToInt32(0);
                }
            }
        }
    }
}
