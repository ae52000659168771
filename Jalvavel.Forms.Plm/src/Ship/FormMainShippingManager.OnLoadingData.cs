/*
 * Loads the shipping manager's two parts grids and handles editing of the carriage grid.
 * OnLoadingData picks the main parts table from selectedFilter and the shipment locations, and
 * OnLoadDataCompleted registers that table in SpDatabase, filters it, updates progress and
 * releases _filterSync. OnBeginLoadData, OnLoadingDataGenProd and OnLoadDataGenProdCompleted do
 * the same for the production preview table: they remove the old table and reset
 * _filterProductionSync first, then reload, then set it again. The carriage handlers lock a
 * carriage by CAR_ID when a cell edit starts and release that lock when the value did not change.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Hmi;
using ZalneBex.Enums;

#endregion

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Functions

        // Build data table for the grid dgvParts
        private void OnLoadingData(object sender, LoadingDataAutoEventArgs e)
        {
            // Configure
            if (currentShipment != null)
                ShipmentComponentView_Factory.shpTypWgt = currentShipment.SHP_TYP_WGT.ToEnumType(WeightType.Net);
            else
                ShipmentComponentView_Factory.shpTypWgt = WeightType.Net;

            // Stays -1 unless a shipment or filter gives an ID; only a value above zero counts as
            // a project selection in the default branch.
            var comId = -1;
            var locations = currentShipment != null
                ? currentShipment.Locations
                : ShipmentLocations.BuildWorkshopToCustomer();

            // Init 
            var blnShowAllPartToCustomer = false;
            // Every branch of the switch assigns this before it is handed to e.DataSource.
            ShipmentComponentView_Table result;
            switch (selectedFilter)
            {
                
                // filterMefId wins over the element's ID when it is positive and different; for
                // example, element ID 12 with filterMefId 7 queries 7.
                case MainShippingFilter.MefFilter:
                    var mefId = filterElement.ID;
                    if ((filterMefId > 0) && (mefId != filterMefId)) 
                        mefId = filterMefId;

                    // The site-aware table is kept in _dtPartsWithSite and returned directly, so
                    // the location-based row removal below is skipped for it.
                    if (UseSiteParts())
                    {
                        _dtPartsWithSite = ShipmentComponentView_Factory.GetPartsByMefIdWithSite(mefId);
                        result = _dtPartsWithSite;
                        break;
                    }

                    // ShowAllPartToCustomer is only asked when the locations do not go to the
                    // customer; otherwise the flag stays false.
                    if (!locations.IsToCustomer()) blnShowAllPartToCustomer = ShowAllPartToCustomer();

                    _dtParts = ShipmentComponentView_Factory.GetPartsByMefId(mefId, false, null, locations, -1, false, blnShowAllPartToCustomer);

                    if (!locations.IsToCustomer())
                    {
                        // In DataColumn expression syntax AND binds tighter than OR, so this
                        // matches rows with PP_USE <= 1 and LEVEL = 1, or rows on an open carriage
                        // (CAR_ID > 0 and CAR_STA 'Open'). The matches are collected into an array
                        // first and then removed one by one.
                        ShipmentComponentView_Row[] rows = _dtParts.Select("PP_USE <= 1 AND LEVEL = 1 OR (CAR_ID > 0) AND (CAR_STA = 'Open')");
                        for (int i = 0; i < rows.Length; i++)
                        {
                            _dtParts.RemoveRow(rows[i]);
                        }
                    }
                    
                    result = _dtParts;
                    break;
                
                // comId comes from the current shipment if there is one; the shipment's own
                // locations are then replaced by workshop-to-customer when the filter element has
                // a positive ID, or by null otherwise.
                case MainShippingFilter.Subcontractor:
                    if (currentShipment != null)
                        comId = currentShipment.COM_ID.ToInt32();

                    if (filterElement.ID > 0)
                        locations = ShipmentLocations.BuildWorkshopToCustomer();
                    else
                        locations = null;

                    if (locations.IsToSubContractor()) blnShowAllPartToCustomer = ShowAllPartToCustomer();

                    // Passes -1 as the first argument and comId as the fifth, so the query is
                    // driven by the company and locations rather than a single MEF.
                    _dtParts = ShipmentComponentView_Factory.GetPartsByMefId(-1, false, null, locations, comId, false, blnShowAllPartToCustomer);

                    result = _dtParts;
                    break;
                
                // Covers the project and customer filters and any other value. The current
                // shipment's COM_ID and WS_ID come first, then the project ID (overridden by a
                // differing positive filterProjectId), then the customer ID.
                default:
                    var cliId = -1;
                    int? wsId = null;
                    if (currentShipment != null)
                    {
                        comId = currentShipment.COM_ID.ToInt32();
                        wsId = (currentShipment.WS_ID.ToInt32());
                    }
                    else if (selectedFilter == MainShippingFilter.ProjectFilter)
                    {
                        comId = filterElement.ID;
                        if ((filterProjectId > 0) && (comId != filterProjectId))
                            comId = filterProjectId;
                    }
                    else if (selectedFilter == MainShippingFilter.CustomerFilter)
                        cliId = filterElement.ID;


                    // A positive comId takes priority over cliId. If neither is positive, nothing
                    // is reloaded, and the return below hands back whatever _dtParts or
                    // _dtOriginEditParts already held.
                    if (comId > 0)
                    {
                        if (!locations.IsToCustomer())
                        {
                            blnShowAllPartToCustomer = ShowAllPartToCustomer();
                            _dtParts = ShipmentComponentView_Factory.GetPartsByMefId(-1, false, null, locations, comId, false, blnShowAllPartToCustomer);
                        }
                        else
                        {
                            _dtOriginEditParts = ShipmentComponentView_Factory.GetPartsByComId(comId, wsId, locations);
                        }
                    }
                    else if (cliId > 0)
                        _dtOriginEditParts = ShipmentComponentView_Factory.GetPartsByCliId(cliId, wsId, locations);


                    
                    // Uses the same IsToCustomer test as the load above, so the returned field is
                    // the one that branch filled.
                    if (!locations.IsToCustomer())
                        result = _dtParts;
                    else
                        result = _dtOriginEditParts;

                    break;
            }

            // Apply
            e.DataSource = result;
        }

        // Configure grid view and update location progress monitoring
        private void OnLoadDataCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The shipped-quantity column is shown only under the subcontractor filter.
            Form.dgvParts.Columns["CPS_QTY_SHP"].Visible = (selectedFilter == MainShippingFilter.Subcontractor);
            // Also shown for a project filter when the current shipment has a positive SUP_ID;
            // ToInt32(-1) is given -1 as its fallback, which fails the > 0 test.
            Form.dgvParts.Columns["SHP_DATE_CUS_PROD"].Visible = ((selectedFilter == MainShippingFilter.Subcontractor) || ((selectedFilter == MainShippingFilter.ProjectFilter) && (currentShipment != null) && (currentShipment.SUP_ID.ToInt32(-1) > 0)));

            // Registers the loaded table in SpDatabase before any row filter is applied.
            SOLVEVAN_Table sp = GetPartsDataTable();
            if (sp != null)
            {
                SpDatabase.Add(sp);
                string filter = FilterPartCondition();
                // The condition is joined with " AND " when FilterPartCondition is not empty.
                if (IsExceptionFilter()) filter += (string.IsNullOrEmpty(filter) ? "" : " AND ") + "PP_USE > 1";
                sp.Filter = filter;

                ShipmentComponentView_Table mefTable = sp as ShipmentComponentView_Table;
                // The part count is only recorded while it is still -1, so later reloads keep the
                // first count taken.
                if (mefTable != null && _partCount == -1)
                    _partCount = mefTable.Count;

                // The grid's own filter is appended after the part condition; for example "A" plus
                // "B" becomes "A AND B".
                if (!string.IsNullOrEmpty(e.Filter.Value))
                    filter += " AND " + e.Filter.Value;

                sp.Filter = filter;

                // Update location progress
                if (Form.btnProduction.Checked && (progressMonitorManager != null))
                {
                    // The progress monitor receives the filtered table as an IList, and only while
                    // the production button is checked.
                    IList list = sp as IList;
                    progressMonitorManager.SetProgress(list);
                }
            }

            // Clears the loading flags before UpdateLoadingState so that the state it shows
            // reflects the finished load.
            _applyParamsJOB = false;
            _loadingParts = false;
            UpdateLoadingState();

            // Call Event Selection Change for dgvParts
            OnSelectionChanged_dgvParts();

            // The production preview grid is refreshed here only under the exception filter.
            if (IsExceptionFilter()) UpdateGridViewGenProd();

            // Manage selection - Slow with a lot of rows...
            SelectRow_dgvParts();

            // Manage lock
            if (_filterSync != null) _filterSync.Set();
        }

        // Create a datatable just for view grid
        private void OnBeginLoadData(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Filter's synchronization
            if (_filterProductionSync != null) _filterProductionSync.Reset();

            // Clear data
            SOLVEVAN_Table sp = GetProductionPartsDataTable();
            // Removes the previous production table from SpDatabase so that the completed handler
            // can add the new one.
            if (sp != null)
                SpDatabase.Remove(sp);


            // Marks a production load in progress until OnLoadDataGenProdCompleted clears both
            // flags.
            _applyParamsJOB = true;
            _loadingProductionParts = true;
            UpdateLoadingState();
        }

        // Build only production data table for preview grid _dgvGenProd
        private void OnLoadingDataGenProd(object sender, LoadingDataAutoEventArgs e)
        {
            // Configure
            if (currentShipment != null)
                ShipmentComponentView_Factory.shpTypWgt = currentShipment.SHP_TYP_WGT.ToEnumType(WeightType.Net);
            else
                ShipmentComponentView_Factory.shpTypWgt = Param.ShpWeightType;

            // Default locations are used unless a current shipment supplies its own.
            ShipmentLocations locations = ShipmentLocations.Default;
            var projectId = -1;
            int mefId;
            MainShippingFilter level = selectedFilter;
            ShipmentComponentView_Table result;
            switch (level)
            {
                case MainShippingFilter.MefFilter:
                    mefId = filterElement.ID;
                    if ((filterMefId > 0) && (mefId != filterMefId)) mefId = filterMefId;

                    if (currentShipment != null)
                        locations = currentShipment.Locations;

                    // The production loads pass true as the sixth argument and false as the
                    // seventh, where the main grid passes false and the ShowAllPartToCustomer
                    // flag.
                    _dtProductionParts = ShipmentComponentView_Factory.GetPartsByMefId(mefId, false, null, locations, -1, true, false);

                    result = _dtProductionParts;
                    break;
                
                // The project ID goes in the company argument slot, with the same filterProjectId
                // override as the MEF case.
                case MainShippingFilter.ProjectFilter:
                    projectId = filterElement.ID;
                    if ((filterProjectId > 0) && (projectId != filterProjectId))
                        projectId = filterProjectId;
                        
                    if (currentShipment != null)
                        locations = currentShipment.Locations;

                    _dtProductionParts = ShipmentComponentView_Factory.GetPartsByMefId(-1, false, null, locations, projectId, true, false);

                    result = _dtProductionParts;
                    break;
                
                // Without a current shipment, comId stays -1 and the locations stay at their
                // default.
                case MainShippingFilter.Subcontractor:

                    var comId = -1;
                    if (currentShipment != null)
                    {
                        locations = currentShipment.Locations;
                        comId = currentShipment.COM_ID.ToInt32();
                    }
                    
                    _dtProductionParts = ShipmentComponentView_Factory.GetPartsByMefId(-1, false, null, locations, comId, true, false);
                    result = _dtProductionParts;
                    break;
                
                // Other filters give no production data source.
                default:

                    result = null;
                    break;
            }

            e.DataSource = result;
        }

        // Configure data table for preview grid _dgvGenProd
        private void OnLoadDataGenProdCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // Follows the main completed handler but adds no PP_USE exception clause and does not
            // record _partCount.
            SOLVEVAN_Table sp = GetProductionPartsDataTable();
            if (sp != null)
            {
                SpDatabase.Add(sp);

                string filter = FilterPartCondition();
                if (!string.IsNullOrEmpty(e.Filter.Value))
                    filter += " AND " + e.Filter.Value;

                sp.Filter = filter;

                // Update location progress
                if (Form.btnProduction.Checked && (progressMonitorManager != null))
                {
                    IList list = sp as IList;
                    progressMonitorManager.SetProgress(list);
                }
            }

            _applyParamsJOB = false;
            _loadingProductionParts = false;
            UpdateLoadingState();
            // After the production load, the main grid's selection handling and parts grid are
            // refreshed so the two grids agree.
            OnSelectionChanged_dgvParts();
            UpdateGridViewParts();

            // Manage lock
            if (_filterProductionSync != null) _filterProductionSync.Set();
        }

        // Treatment for some events of datagrid
        private void DgvParts_Event(object sender, EventArgs e)
        {
            // Check is not a method from a programming
            if (!(sender is SP_DataGridViewX)) return;

            // The type check above guarantees this cast; the null test only guards the selection
            // count.
            SP_DataGridViewX dgv = sender as SP_DataGridViewX;
            // Check if selected rows
            if ((dgv == null) || (dgv.SelectedRows.Count <= 0)) return;
            // Drag starts only with at least one selected row and when CanDragParts allows it; the
            // selected rows are sent as a Copy drag.
            if (CanDragParts())
                // Run drag and drop
                dgv.DoDragDrop(dgv.SelectedRows, DragDropEffects.Copy);
        }

        // Not authorized to drop
        private void DgvParts_Event_QueryContinueDrag(object sender, DragEventArgs e)
        {
            // Sets the effect to None every time it is raised, so this grid never accepts a drop.
            e.Effect = DragDropEffects.None;
        }

        // Refresh list of possible enterprises
        private void OnEditingCompleted(object sender, EventArgs e)
        {
            // Clear filters
            EraseFilter();
            // Calls SetFilter(-1) after EraseFilter so the filter is rebuilt with no element
            // chosen.
            SetFilter(-1);
        }

        // Suppress except availables shipments
        private void OnExceptSelectionChanged(object sender, EventArgs e) { Form.dgvAvailableShipments.AllowUserToDeleteRows = (_suppressAvailableShipmentSearch <= 0); }

        /// <summary>
        /// Saves the cell's current text and locks the row's carriage before the edit is allowed to
        /// go ahead.
        /// </summary>
        private void OnCellBeginEdit_dgvCarriages(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Init
            _validation = false;
            // These early returns leave e.Cancel false, so unbound and new rows are edited without
            // a lock.
            if (Form.dgvCarriages.Rows[e.RowIndex].DataBoundItem == null) return;
            if (Form.dgvCarriages.Rows[e.RowIndex].IsNewRow) return;

            Carriage_Row carriageRow = Form.dgvCarriages.Rows[e.RowIndex].DataBoundItem as Carriage_Row;
            if (carriageRow == null) return;

            // Keep old value
            _oldCarriageValue = Form.dgvCarriages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && Form.dgvCarriages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value
                ? Form.dgvCarriages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() 
                : string.Empty;
            
            // The lock key is the carriage ID as text, so two edits of the same carriage compete
            // for the same key.
            LockKey keyLock = LockKey.Key(carriageRow.CAR_ID.ToString());

            // Create
            _lockManager = new LockManager(Name, "dgvCarriage");
            // A new LockManager is made for each edit, and CanIgnore is false; when Add fails, the
            // edit is cancelled.
            _lockManager.CanIgnore = false;
            e.Cancel = !_lockManager.Add(keyLock);
            
            if (e.Cancel)
                return;
            // The first edit of a carriage records its lock ID in _carIdWarning; any later edit of
            // the same ID sets _validation to true instead.
            if (!_carIdWarning.Contains(_lockManager.CurrentLock.ID))
                _carIdWarning.Add(_lockManager.CurrentLock.ID);
            else
                _validation = true;
        }

        private void OnCellValueChanged_dgvCarriages(object sender, DataGridViewCellEventArgs e)
        {
            // A null cell value leaves the lock in place.
            if (Form.dgvCarriages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;

            if (!_validation)
            {
                // With _validation false, an unchanged value releases the lock; for example, old
                // "12" and new "12" calls CancelCurrentLock.
                if (_oldCarriageValue == Form.dgvCarriages.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                    if (_lockManager != null)
                        _lockManager.CancelCurrentLock();
            }
        }

        private void OnRowsRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // The filter is cleared only on the carriage tab, once the grid is empty and not
            // processing; authorization is updated in every case.
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelCarriage)
            {
                if (Form.dgvCarriages.Rows.Count == 0)
                {
                    if (!Form.dgvCarriages.IsProcessing)
                        EraseFilter();
                }
            }

            UpdateAuthorization_dgvCarriages();
        }

        /// <summary>
        /// Leaving a row and leaving the grid both run the same new-carriage handling.
        /// </summary>
        private void OnRowLeave_dgvCarriages(object sender, DataGridViewCellEventArgs e) { OnRowLeave_dgvNewCarriage(); }

        private void OnLeave_dgvCarriages(object sender, EventArgs e) { OnRowLeave_dgvNewCarriage(); }

        private void OnRowValidating_dgvCarriages(object sender, DataGridViewRowCancelEventArgs e)
        {
            // A row that is not bound to a Carriage_Row cannot be checked, so leaving it is
            // refused.
            Carriage_Row carriageRow = e.Row.DataBoundItem as Carriage_Row;
            if (carriageRow == null)
            {
                e.Cancel = true;
                return;
            }

            LockKey key = LockKey.Key(carriageRow.CAR_ID.ToString());
            // Validation passes only if soi grants a Modification lock on the carriage ID.
            e.Cancel = !soi.Add(key, LockType.Modification);
        }

        #endregion
    }
}
