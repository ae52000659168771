/*
 * Loads the shipping manager's grids for whichever tab is selected, and detaches a shipment row
 * from the current carriage. OnLoadData is the entry point. It reloads the filter, carriage,
 * shipment or composition grids. Before loading carriage or shipment data it adds lock keys to soi
 * for carriages and soj for shipments, and treats a false result as a conflict that disables the
 * composition or skips the refresh. Most loader methods call LoadDataAuto on one grid.
 * OnMovedLiveToCarriage clears a shipment's carriage, adjusts the carriage weight, queues the
 * shipment in snh and sets _liveChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Event Methods

        /// <summary>
        /// Returns at once while _loading is set, so a call made during a load does nothing;
        /// otherwise exactly one tab branch runs, then the live shipment tree may reload.
        /// </summary>
        private void OnLoadData(bool loadLiveShipments)
        {
            if (_loading)
                return;

            // loadLock becomes true only when a soi or soj add returns false; it stays false when
            // the lock was taken or when no lock was needed.
            var loadLock = false;

            BeforeLevelLoad();

            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                // Entering the filter level clears the selected shipment detail and disables
                // btnControl before the active filter tab's grid is rebuilt.
                currentShipmentDet = null;
                Form.btnControl.Enabled = false;
                OnReloadData();
                AfterFilterLevelLoad();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelCarriage)
            {
                if (_disabledTabsPointingByUrl == null)
                {
                    LoadDataCarriages();

                    // Urlden guid değer gelmemiş ise normal efek gerçekleşsin
                    AfterCarriageLevelLoad();
                }
            }
            else if (isTreeVisible())
            {
                if (currentCarriage != null)
                {
                    var carriageKey = LockKey.Key(currentCarriage.CAR_ID.ToString());
                    // Locked holds the inverse of the conflict, true when the add succeeded, and
                    // is written again after the grids reload so it still holds that result.
                    loadLock = !soi.Add(carriageKey);
                    currentCarriage.Locked = !loadLock;
                }

                // Carriages are reloaded as well only when a shipment-level filter is set, that is
                // _levelFilterShp above zero.
                if (_levelFilterShp > 0)
                    LoadDataCarriages();

                LoadDataShipments();
                OnAvailableShipments();

                if (currentCarriage != null)
                    currentCarriage.Locked = !loadLock;
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelComposition)
            {
                LockKey carriageKey = null;
                if (currentCarriage != null)
                {
                    // A carriage already marked Locked is not added to soi again; loadLock then
                    // stays false and control falls through to the shipment lock.
                    if (!currentCarriage.Locked)
                    {
                        carriageKey = LockKey.Key(currentCarriage.CAR_ID.ToString());
                        loadLock = !soi.Add(carriageKey);
                        currentCarriage.Locked = !loadLock;
                    }

                    // On a carriage lock conflict the packages and composition still load but the
                    // composition is disabled, and this return also skips the live shipment
                    // reload.
                    if (loadLock)
                    {
                        LoadDataPackages();
                        LoadDataComposition();
                        DisableComposition();
                        return;
                    }
                }
                else
                    loadLock = false;

                if (!loadLock)
                {
                    // The shipment is locked in soj; when no carriage is selected, the carriage
                    // that Carriage_Factory reports for the shipment is locked in soi too, for ids
                    // above zero only, and either conflict disables the composition instead of
                    // loading it.
                    if (currentShipment != null)
                    {
                        var shipmentKey = LockKey.Key(currentShipment.SHP_ID.ToString());
                        loadLock = !soj.Add(shipmentKey);
                        if (!loadLock)
                        {
                            if (currentCarriage == null)
                            {
                                var carId = Carriage_Factory.GetCarIdOfShpId(currentShipment.SHP_ID.ToInt32());
                                if (carId > 0)
                                {
                                    carriageKey = LockKey.Key(carId.ToString());
                                    loadLock = !soi.Add(carriageKey);
                                }
                            }
                        }
                    }
                }

                if (!loadLock)
                {
                    LoadDataPackages();
                    LoadDataComposition();
                }
                else
                    DisableComposition();
            }

            // Live shipments reload only when requested and when no lock conflict occurred.
            if (loadLiveShipments && loadLock == false)
                LoadDataLiveShipments();
        }

        private void LoadDataLiveShipments()
        {
            // Nothing loads unless the tree toggle is checked and the explorer exists.
            if (!Form.btnShowTree.Checked)
                return;

            if (Form.shipExplorer == null)
                return;

            CarriageStateFilter[] selectedFilters = null;
            // selectedFilters stays null when the selector returns null or when the joined int
            // values equal the compared literal, and the explorer then receives null state
            // filters.
            if (Form.carriageStateFilterSelector.GetSelectedValues() != null)
            {
                if (string.Join("', '", Form.carriageStateFilterSelector.GetSelectedValues().Select(val => (int) val)) !=
                    "'', '")
                    selectedFilters = Form.carriageStateFilterSelector.GetSelectedValues();
            }

            // A positive project or customer live id selects the overload taking both ids;
            // otherwise the tree loads from selectedFilter.
            if (_projectLiveId > 0 || _customerLiveId > 0)
                Form.shipExplorer.LoadTree(filterElement, _customerLiveId, _projectLiveId, selectedFilters,
                    Form.btnShowIncomingCarriage.Checked);
            else
                Form.shipExplorer.LoadTree(filterElement, selectedFilter, selectedFilters,
                    Form.btnShowIncomingCarriage.Checked);
        }

        /// <summary>
        /// Only the first matching filter tab is rebuilt; when none of the four tabs is selected
        /// nothing reloads.
        /// </summary>
        private void OnReloadData()
        {
            if (Form.tsFilter.SelectedTab == Form.tiProjectFilter)
            {
                OnRebuildProjectLive();
                return;
            }

            if (Form.tsFilter.SelectedTab == Form.tiCustomerFilter)
            {
                OnRebuildCustomerLive();
                return;
            }

            if (Form.tsFilter.SelectedTab == Form.tiMefFilter)
            {
                OnRebuildMefLive();
                return;
            }

            if (Form.tsFilter.SelectedTab == Form.tiSubcontractorFilter)
                OnRebuildSubcontractorLive();
        }

        private void OnRebuildProjectLive()
        {
            // While _liveFiltering is set the grid is reloaded and the flag cleared, so that call
            // skips the progress monitor update.
            if (_liveFiltering)
            {
                Form.dgvProjectFilter.LoadDataAuto();
                _liveFiltering = false;
                return;
            }

            // At most one project is collected, the Project_Row bound to the current row, and the
            // monitor is updated only when one was found and the monitor exists.
            var prjs = new List<Project_Row>();

            if (Form.dgvProjectFilter.CurrentRow != null)
            {
                if (Form.dgvProjectFilter.CurrentRow.DataBoundItem is Project_Row)
                    prjs.Add((Project_Row)Form.dgvProjectFilter.CurrentRow.DataBoundItem);
            }

            if (progressMonitorManager != null)
            {
                if (prjs.Count > 0)
                    progressMonitorManager.SetProgress(prjs);
            }
        }

        private void OnRebuildCustomerLive()
        {
            Form.dgvCustomerFilter.LoadDataAuto();
        }

        private void OnRebuildMefLive()
        {
            Form.dgvMefFilter.LoadDataAuto();
        }

        private void OnRebuildSubcontractorLive()
        {
            Form.dgvSubcontractorFilter.LoadDataAuto();
        }

        private void LoadDataCarriages()
        {
            Form.dgvCarriages.LoadDataAuto();
        }

        private void LoadDataShipments()
        {
            Form.dgvShipments.LoadDataAuto();
        }

        private void LoadDataComposition()
        {
            // The composition grid is left untouched while isCompositionActive returns true.
            if (!isCompositionActive())
                Form.dgvComposition.LoadDataAuto();
        }

        /// <summary>
        /// Returns true when any of the four package grids was reloaded; each grid that is not
        /// reloaded gets its slashed or combined column definitions instead. For example, with
        /// PackageManagement off, the view set to Both, and parts and bars hidden, no grid reloads
        /// and the result is false.
        /// </summary>
        private bool LoadDataPackages()
        {
            var sortApplied = false;

            if (ValvoNia.Base.Param.PackageManagement)
            {
                sortApplied = true;
                Form.dgvPackages.LoadDataAuto();
            }
            else
                DefineSlashedPackageColumns();

            if (ValvoNia.Base.Param.PackageComponentsView == PackageComponentsView.Both)
                DefineCombinedPackageComponentColumns(null);
            else
            {
                sortApplied = true;
                Form.dgvAssemblies.LoadDataAuto();
            }

            SOLVEVAN_Table partPackages = null;
            if (packagePartsVisible())
            {
                sortApplied = true;
                Form.dgvParts.LoadDataAuto();
            }
            else
            {
                // partPackages is always null, so this clears the parts binding, assigning only
                // when a source is still set; the bars block below does the same.
                if (Form.bsParts.DataSource != partPackages)
                    Form.bsParts.DataSource = partPackages;
                DefineSlashedPartColumns();
            }

            SOLVEVAN_Table barPackages = null;
            if (packageBarsVisible())
            {
                sortApplied = true;
                Form.dgvBars.LoadDataAuto();
            }
            else
            {
                if (Form.bsBars.DataSource != barPackages)
                    Form.bsBars.DataSource = barPackages;
                DefineSlashedBarColumns();
            }

            return sortApplied;
        }

        private void OnAvailableShipments()
        {
            Form.dgvAvailableShipments.LoadDataAuto();
        }

        private void OnMovedLiveToCarriage(Shipment_Row live)
        {
            // Relies on currentShipment and currentCarriage being set; a null live returns with no
            // change.
            if (live == null)
                return;

            using (var shipments = new DataView(currentShipment.DataRow.Table))
            {
                // The shipment is found by SHP_ID in the table behind currentShipment, and zero or
                // several matches abort with no change.
                shipments.RowFilter = "SHP_ID = " + live.SHP_ID.ToInt32();
                if (shipments.Count != 1)
                    return;

                var live2 = shipments[0].Row.ToSpRow() as Shipment_Row;

                // The row loses its carriage id and takes the ASS_LIV and DWG_LIV values of live;
                // its gross and net weights are passed negated so they are subtracted from the
                // carriage.
                live2.CAR_ID = DBNull.Value;
                live2.ASS_LIV = live.ASS_LIV;
                live2.DWG_LIV = live.DWG_LIV;
                UpdateCarriageWeight(-live2.SHP_GRS_WGT.ToDouble(), -live2.SHP_NET_WGT.ToDouble());

                // The current carriage's link to this shipment is removed if present; then live,
                // not the table row, is queued in snh, which is created on first use, and
                // _liveChanged marks the pending change.
                CarriageShp_Row riago = carriageShpTable.FindPrimaryKey(currentCarriage.CAR_ID, live.SHP_ID);
                if (riago != null)
                    carriageShpTable.Remove(riago);

                if (snh == null)
                    snh = new List<Shipment_Row>();

                snh.Add(live);

                _liveChanged = true;
            }
        }

        #endregion
    }
}
