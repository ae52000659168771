/*
 * Part of the shipping manager that works out which grids and buttons are usable and refreshes the
 * shown lists. GetQuantity finds the quantity for a shipment detail row by matching it against one
 * of the cached component view tables, chosen by element kind and by whether the MEF filter is
 * active, or against the package view for packages. The Set...State methods combine the sns right
 * flags with the current shipment, carriage, selected tab and filter to allow or block editing,
 * adding, deleting and dropping on the grids, and SetCompositionTableState ends by calling
 * SetCompositionButtonsState. ShowCurrentFilter resets the shipments context menu and then
 * refreshes shipments, packages and composition in that order.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Private applicative methods

        /// <summary>
        /// Get the quantity to assign to a shipment details.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private int GetQuantity(ShipmentDet_Row row = null)
        {
            int result = 0;
            ShipmentComponentView_Row viewRow = null;
            // Without a current shipment detail nothing is looked up and 0 is returned.
            if (currentShipmentDet == null)
            {
                return result;
            }

            if (row == null)
            {
                // When no row is passed, the composition grid's current row is used; the as cast
                // gives null if that row is not bound to a ShipmentDet_Row.
                row = form.dgvComposition.CurrentRow.DataBoundItem as ShipmentDet_Row;
            }

            ShipmentDet_Row detailsRow = row;
            ShipmentComponentView_Table searchTbl;
            string filter;
            PackageView_Row pkgRow;

            // applicative element
            if (detailsRow.IsPart())
            {
                // With the MEF filter selected and the part parts table loaded, the part is
                // matched on drawing, assembly, piece and LMF ids; otherwise the part components
                // table is searched with drawing, assembly, piece, FAS and JOB ids.
                if (selectedFilter == MainShippingFilter.MefFilter && _tblByPartParts != null)
                {
                    searchTbl = _tblByPartParts;
                    filter = string.Format(
                        ModelConstants.FilterByPartComponents,
                        detailsRow.DWG_ID.ToInt32(),
                        detailsRow.ASS_ID.ToInt32(),
                        detailsRow.PCE_ID.ToInt32(),
                        detailsRow.LMF_ID.ToInt32()
                    );
                }
                else
                {
                    searchTbl = _tblByPartComponents;
                    filter = string.Format(
                        ModelConstants.FilterByPartParts,
                        detailsRow.DWG_ID.ToInt32(),
                        detailsRow.ASS_ID.ToInt32(),
                        detailsRow.PCE_ID.ToInt32(),
                        detailsRow.FAS_ID.ToInt32(-1),
                        detailsRow.JOB_ID.ToInt32(-1)
                    );
                }

                // The chosen table can still be null when it was not loaded, in which case the
                // lookup is skipped and viewRow stays null.
                if (searchTbl != null && !string.IsNullOrEmpty(filter))
                {
                    viewRow = searchTbl.FindRow(filter);
                }
            }
            else if (detailsRow.IsAssembly())
            {
                // Assemblies follow the same choice as parts: the MEF branch matches on drawing,
                // assembly, FAS and MEF ids, the other branch on drawing, assembly, FAS and JOB
                // ids.
                if (selectedFilter == MainShippingFilter.MefFilter && _tblByAssemblyParts != null)
                {
                    searchTbl = _tblByAssemblyParts;
                    filter = string.Format(
                        ModelConstants.FilterByAssemblyComponents,
                        detailsRow.DWG_ID.ToInt32(),
                        detailsRow.ASS_ID.ToInt32(),
                        detailsRow.FAS_ID.ToInt32(-1),
                        detailsRow.MEF_ID.ToInt32(-1)
                    );
                }
                else
                {
                    searchTbl = _tblByAssemblyComponents;
                    filter = string.Format(
                        ModelConstants.FilterByAssemblyParts,
                        detailsRow.DWG_ID.ToInt32(),
                        detailsRow.ASS_ID.ToInt32(),
                        detailsRow.FAS_ID.ToInt32(-1),
                        detailsRow.JOB_ID.ToInt32(-1)
                    );
                }

                if (searchTbl != null && !string.IsNullOrEmpty(filter))
                {
                    viewRow = searchTbl.FindRow(filter);
                }
            }
            else if (detailsRow.IsPackage())
            {
                // Packages are looked up by primary key in the package view and take its QTY
                // directly; viewRow stays null, so this quantity is not overwritten below.
                pkgRow = packageViewTable.FindPrimaryKey(detailsRow.PKG_ID.ToInt32());
                if (pkgRow != null)
                {
                    result = pkgRow.QTY.ToInt32();
                }
            }

            // For parts and assemblies the result is the remaining quantity QTY_LFT of the matched
            // view row; a row of none of the three kinds, or one with no match, yields 0.
            if (viewRow != null)
            {
                result = viewRow.QTY_LFT.ToInt32();
            }

            return result;
        }

        /// <summary>
        /// Sets the check buttons state.
        /// </summary>
        private void SetCheckButtonsState()
        {
            // The carriage state selector is usable only when AnyFilter is selected and the
            // carriage tab is showing.
            form.carriageStateFilterSelector.Enabled =
                selectedFilter == MainShippingFilter.AnyFilter
                && form.spTabStrip1.SelectedTab == form.btnLevelCarriage;
        }

        /// <summary>
        /// Set the control and CM control buttons state.
        /// </summary>
        private void SetControlButtonsState(bool selected = true)
        {
            List<int> shipmentIds = GetSelectedShipmentIds();
            bool isCmControlAllowed = IsCmControlAllowed() &&
                                      shipmentIds != null &&
                                      shipmentIds.Any();
            // The control buttons need either a selected carriage on the carriage tab or CM
            // control rights with at least one selected shipment; the CM control button also
            // needs the CM control rights.
            bool isControlAllowed = form.spTabStrip1.SelectedTab == form.btnLevelCarriage &&
                                    GetSelectedCarriageIds().Count > 0;
            // The selected argument overrides everything, so SetControlButtonsState(false)
            // disables both buttons. Example: on the carriage tab with two selected carriages but
            // no CM rights, showControl is true and only btnControl is enabled, since btnCmControl
            // also needs IsCmControlAllowed.
            bool showControl = selected && (isControlAllowed || isCmControlAllowed);

            form.btnControl.Enabled = showControl;
            form.btnCmControl.Enabled = showControl && IsCmControlAllowed();
        }

        /// <summary>
        /// Set the carriages dgv state
        /// </summary>
        private void SetCarriagesTableState()
        {
            // active is a constant true, so each permission below depends only on its remaining
            // terms.
            const bool active = true;
            bool isCarriagesAllowed = CarriagesAllowed();

            form.dgvCarriages.AllowUserToAddRows = active &&
                                                   sns.bCreation &&
                                                   isCarriagesAllowed;
            // Editing also needs a current carriage and deleting needs _isSiteRegister; all three
            // carriage grid permissions need CarriagesAllowed.
            form.dgvCarriages.CanEditGrid = active &&
                                            sns.bModification &&
                                            currentCarriage != null &&
                                            isCarriagesAllowed;
            form.dgvCarriages.AllowUserToDeleteRows = active &&
                                                      sns.bDelete &&
                                                      _isSiteRegister &&
                                                      isCarriagesAllowed;
            // Deleting from the available shipments grid depends only on the delete flag and on
            // _currentShipmentId being zero or negative, not on CarriagesAllowed.
            form.dgvAvailableShipments.AllowUserToDeleteRows = active &&
                                                               sns.bDelete &&
                                                               _currentShipmentId <= 0;
        }

        /// <summary>
        /// Gets whether the carriage rows from the carriage dgv can be edited,
        /// deleted or added.
        /// </summary>
        /// <returns>A boolean value.</returns>
        private bool CarriagesAllowed()
        {
            // Carriages stay allowed when no positive project id is found or the project lookup
            // returns nothing; only a found project whose COM_STD is neither InternalExit nor
            // Trace forbids them.
            bool allowed = true;

            int prjId = filterElement.ID;

            // With a current shipment, its COM_ID replaces the filter element's id when the
            // selected filter is AnyFilter or differs from the enum's default value.
            if ((selectedFilter == MainShippingFilter.AnyFilter ||
                 selectedFilter != default(MainShippingFilter)) &&
                currentShipment != null)
            {
                prjId = currentShipment.COM_ID.ToInt32();
            }

            if (prjId > 0)
            {
                var projects = NormeLin.Base.Project.Project_Factory.GetById(prjId);
                if (projects != null && projects.Count > 0)
                {
                    // Only the first project returned by the lookup is checked.
                    if (projects[0].COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.InternalExit &&
                        projects[0].COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Trace)
                    {
                        allowed = false;
                    }
                }
            }

            return allowed;
        }

        /// <summary>
        /// Set the shipments dgv state
        /// </summary>
        private void SetShipmentsTableState()
        {
            // Every shipments grid permission requires CanEditShipments; adding, and the Function
            // creation and modification flags, also require _currentShipmentId to be zero or
            // negative.
            bool canEdit = CanEditShipments();

            //--- Set the table states.
            base.Form.dgvShipments.AllowDrop = canEdit && sns.bModification;
            base.Form.dgvShipments.AllowUserToAddRows = canEdit &&
                                                        sns.bCreation &&
                                                        _currentShipmentId <= 0;
            base.Form.dgvShipments.CanEditGrid = canEdit &&
                                                 sns.bModification &&
                                                 currentShipment != null;

            bool forDeletion = canEdit &&
                               sns.bDelete &&
                               CheckShipmentRemoval();
            if (this.form.dgvShipments.Function != null)
            {
                // A new Function is built from the grid's current one with updated flags and
                // assigned back to the grid, so the grid receives the recomputed delete, creation
                // and modification rights together.
                var activeFunction = new Function(this.form.dgvShipments.Function) { bDelete = forDeletion };

                activeFunction.bCreation = canEdit && sns.bCreation && _currentShipmentId <= 0;
                activeFunction.bModification = canEdit &&
                                               sns.bModification &&
                                               currentShipment != null &&
                                               _currentShipmentId <= 0;

                this.form.dgvShipments.Function = activeFunction;
            }
        }

        /// <summary>
        /// Set the composition dgv state
        /// </summary>
        private void SetCompositionTableState()
        {
            // All composition permissions below share the state from CheckCompositionTableState.
            bool state = CheckCompositionTableState();
            base.Form.dgvComposition.AllowDrop = sns.bModification && state;
            if (this.form.dgvComposition.Function != null)
            {
                Function activeFunction = new Function(this.form.dgvComposition.Function);
                activeFunction.bDelete = sns.bDelete && state;
                this.form.dgvComposition.Function = activeFunction;
            }

            // Editing and adding composition rows are also blocked while _activeFilter is set.
            base.Form.dgvComposition.CanEditGrid = state && _activeFilter == null;
            base.Form.dgvComposition.AllowUserToAddRows = sns.bModification &&
                                                          state &&
                                                          _activeFilter == null;

            base.Form.btnSetQty.Enabled = sns.bModification && state;
            // The chained assignment runs right to left, so the parts, assemblies and bars grids
            // accept drops exactly when the composition grid does, as set above.
            base.Form.dgvParts.AllowDrop = base.Form.dgvAssemblies.AllowDrop =
                base.Form.dgvBars.AllowDrop = base.Form.dgvComposition.AllowDrop;

            // Production is enabled when carriage or assembly component data is loaded or an index
            // is selected, regardless of the rights flags.
            base.Form.btnProduction.Enabled =
                _tblByCarriage != null ||
                _tblByAssemblyComponents != null ||
                GetSelectedIndex() != null;

            SetCompositionButtonsState();
        }

        /// <summary>
        /// Get whether all the informations for the table state are available
        /// </summary>
        /// <returns></returns>
        private bool CheckCompositionTableState()
        {
            // Without sns the state is false; otherwise it starts true only for a current shipment
            // that is pending or prepared.
            bool pendingState = sns == null
                                ? false
                                : currentShipment != null && currentShipment.IsPendingOrPrepared();

            if (pendingState)
            {
                // The XOR keeps the state true when exactly one side holds: manage mode on a
                // non-site shipment, or assignment mode or an open site shipment. Example: manage
                // mode on a normal shipment with assignment mode off gives true XOR false, which
                // is true; if both sides are true the result is false.
                pendingState = (CheckIfManageMode() && !currentShipment.IsSiteShipment()) ^
                               (IsAssignmentMode() || IsOpenSiteShipment());
            }

            // A current carriage that is not locked blocks the composition grid whatever the
            // shipment checks gave.
            if (currentCarriage != null && !currentCarriage.Locked)
            {
                pendingState = false;
            }

            return pendingState;
        }

        #endregion

        #region Show functions


        /// <summary>
        /// Show the filtered data.
        /// </summary>
        private void ShowFilteredData()
        {
            // Apply the filters for the shipments table.
            if (_tblByShipment != null)
            {
                // The shipments table's filter and sort are re-applied before the button caption
                // is refreshed.
                _tblByShipment.DoFilterAndSort();
            }

            ShowShipmentsButtonCaption();
        }

        /// <summary>
        /// Show the data according the current filter.
        /// </summary>
        private void ShowCurrentFilter()
        {
            // Set the default context menu.
            SetShipmentsContextMenu(null);

            // Shipments are shown before packages and composition.
            ShowShipments();
            ShowPackages();
            ShowComposition();
        }

        /// <summary>
        /// Show the packages.
        /// </summary>
        private void ShowPackages()
        {
            if (packageViewTable != null)
            {
                // The base filter comes from ValidateQtyPkg; the grid's own filter text is joined
                // with OR only when that text is non-empty and the apply-filter button is checked,
                // so base A and grid filter B give "A OR B".
                string sFilter = ValidateQtyPkg();
                string filter = this.form.dgvPackages.btnApplyFilter.Filter.Value;

                if (!string.IsNullOrEmpty(filter))
                {
                    if (this.form.dgvPackages.btnApplyFilter.Checked)
                        sFilter += " OR " + filter;
                }

                // The Filter is only assigned when its text changed; when it is the same,
                // DoFilterAndSort re-runs the current filter and sort instead, and the packaging
                // caption is refreshed in both cases.
                if (packageViewTable.Filter != sFilter)
                    packageViewTable.Filter = sFilter;
                else
                    packageViewTable.DoFilterAndSort();

                ShowPackagingCaption();
            }
        }
        #endregion
    }
}
