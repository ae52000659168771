/*
 * Keeps the main shipping manager's grids, bindings and cached tables in step with the data across
 * save, cancel, open and child-window events. After a save or cancel it picks one refresh path
 * from what changed: shipments first, then shipment details or composition, and otherwise the
 * selected tab. It then releases the modification lock and clears the state of the edit that just
 * finished. Opening loads the lookup tables. A child carriage, shipment or free product window is
 * given keys from the current rows or the active filter when shown, and its outcome on closing
 * decides whether bindings are fully rebuilt.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Country;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.PackageType;
using Jalvavel.Forms.Data;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Protected Methods

        /// <summary>
        /// Grid edit modes are switched off before any reload. The reload branches below are
        /// exclusive, so only the first match in the order shipments, shipment details, carriage
        /// tab, composition tab drives the refresh.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();
            RefreshAfterSave();

            // cuando se guarda, se sale de modo edición (si está en modo edición)
            if (form.spTabStrip1.SelectedTab == form.btnLevelCarriage && form.dgvCarriages.EditGrid) form.dgvCarriages.EditGrid = false;
            else if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
            {
                if (form.dgvComposition.EditGrid) form.dgvComposition.EditGrid = false;
            }

            if (ShipmentsHaveChanged())
            {
                // Changed shipments need a full shipment reload, then the current item is reset so
                // the bound controls re-read it, and the details are shown again.
                ReloadShipments();
                form.bsShipmentTable.ResetCurrentItem();
                RefreshShipmentDetails();
            }
            else if (ShipmentDetsHaveChanged())
            {
                // The shipments grid leaves edit mode before its details are reloaded, so the
                // reload does not run while that grid is still editing.
                form.dgvShipments.EditGrid = false;
                ReloadShipmentDets();
                form.bsShipmentTable.ResetCurrentItem();
                RefreshShipmentDetails();
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelCarriage)
            {
                if (currentCarriage != null)
                {
                    // A saved carriage with status 2 has its delayed flag cleared. ToBoolean is
                    // given false as its fallback, so this only runs when the flag reads as true.
                    if (currentCarriage.CAR_STA_Int == 2)
                    {
                        if (currentCarriage.CAR_DELAYED.ToBoolean(false)) currentCarriage.CAR_DELAYED = false;
                    }
                }
                // Resetting the current item makes the carriage binding source push the saved
                // values back to its grid and controls.
                form.bsCarriageTable.ResetCurrentItem();
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
            {
                pnEditRow();
            }

            if (IsToBeFilteredOutByCarriage()) ApplyCarriageFilter();
            // The lock is released only after the reloads above. Pending rows, import state, the
            // manual selection and the carriage to import are then cleared, and the three
            // unfiltered counts go back to -1, so nothing from this edit carries into the next
            // one.
            ReleaseLock(LockType.Modification);
            snh = null;
            ClearImportState();
            unfilteredAssemblyCount = -1;
            unfilteredPartCount = -1;
            unfilteredPackageCount = -1;
            SetCarriageToImport(null);
            ClearManualSelection();
            // Packages are refreshed only when the package management parameter is on.
            if (Param.PackageManagement) RefreshPackages();
        }

        /// <summary>
        /// The tables are loaded into fields that the rest of the manager reads. Projects, vehicles
        /// and vehicle classes come from this class's own getters. The company city and package
        /// types are scoped to CurrentCompany.ID. InitializeAfterOpen is called only once every
        /// table is loaded.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            ReportLoadingProgress(-1, global::aps.aic(Jalvavel.Edition.Base.Block.ShippingActive));
            countryTable = Country_Factory.GetAll();
            shippingProjectTable = GetShippingProjects();
            vehicleTable = GetVehicles();
            vehicleClassTable = GetVehicleClasses();
            companyCity = Company_Factory.GetCity(CurrentCompany.ID);
            packageTypeTable = PackageType_Factory.GetByCpyId(CurrentCompany.ID);
            InitializeAfterOpen();
        }

        protected override void Cancel()
        {
            base.Cancel();
            // State is restored and the lock released before the change checks below, which then
            // decide which part of the data to reload.
            RestoreAfterCancel();
            ReleaseLock(LockType.Modification);

            if (ShipmentsHaveChanged())
            {
                // Shipments are reloaded before the rows listed in snh are taken out of
                // shipmentTable.
                ReloadShipmentsAfterCancel();
                if ((object)shipmentTable != null)
                {
                    // The rows held in snh are removed from shipmentTable only when shipments changed. The
                    // list is cleared only inside this branch, so it survives a cancel that did
                    // not touch shipments.
                    if (snh != null && snh.Count > 0)
                    {
                        foreach (var shipmentRow in snh)
                        {
                            shipmentTable.RemoveRow(shipmentRow);
                        }
                        snh = null;
                    }
                }
            }
            else if (CompositionHasChanged())
            {
                // When only the composition changed, the free product sub-grid is reloaded first
                // and the composition view refreshed from it.
                LoadDataInSubDataGridShippingFreeProducts();
                RefreshCompositionAfterCancel();
            }

            // Every cancel resets the edit button and closes the panel. The editable fields are
            // then shown again only for the carriage or shipment tab, whichever is selected.
            ChangeEditButtonPn();
            pnClose();
            if (form.spTabStrip1.SelectedTab == form.btnLevelCarriage) ShowCarriageEditabuleFieldsInformationInForm();
            if (form.spTabStrip1.SelectedTab == form.btnLevelShipment) ShowShipmentEditabuleFieldsInformationInForm();
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            // The tab simulation goes through InvokeMethod with a MethodInvoker. Loading progress
            // is reported as complete only after that call returns.
            InvokeMethod(new MethodInvoker(SimulateClickTabCarriagesInCaseTabShipmentHasBeenSelectedForceInitBdCarriages));
            ReportLoadingProgress(100, null);
        }

        /// <summary>
        /// Seeds each child window that opens with the keys of the row it should show, taken from
        /// the current carriage, shipment or shipment detail, or from the active filter.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            
            if (managedForm is FormCarriageManager)
            {
                FormCarriageManager carriage = (FormCarriageManager)managedForm;
                if (currentCarriage != null)
                {
                    if (ValvoNia.Base.Variables.IsModeDebugTech) // para modo debug tecnico, mostramos el id
                    {
                        formManager.SetTitleExtension(string.Format(" ({0})", currentCarriage.CAR_ID.ToString()));
                    }
                    // The carriage name and id become the child's second key. ToInt32(0) turns an
                    // unreadable id into 0.
                    carriage.SetCle1((currentCarriage.CAR_NAM).ToString(), currentCarriage.CAR_ID.ToInt32(0));
                }
            }
            else if (managedForm is FormShippingFreeProductManager)
            {
                ((FormShippingFreeProductManager)managedForm).ShipmentDetTable = shipmentDetTable;

                // The carriage id comes from currentCarriage first and from currentShipmentDet only when currentCarriage is null.
                if (currentCarriage != null)
                {
                    ((FormShippingFreeProductManager)managedForm).CarriageId = currentCarriage.CAR_ID.ToInt32(0);
                }
                else if (currentShipmentDet != null)
                {
                    ((FormShippingFreeProductManager)managedForm).CarriageId = currentShipmentDet.CAR_ID.ToInt32(0);
                }

                if (currentShipmentDet != null)
                {
                    // The shipment detail's description is passed upper-cased as the first key,
                    // with SFP_ID as its id.
                    managedForm.SetCle0(currentShipmentDet.DESCRIPTION.ToString().ToUpper(), currentShipmentDet.SFP_ID.ToInt32(0));
                }
            }
            else if (managedForm is FormShipmentManager)
            {
                // The values -1 and empty mean no company was found yet. Either one left that way
                // sends the code to the fallback lookup below.
                int idCompany = -1;
                string companyName = "";

                if (filterElement != Element.Null)
                {
                    switch (selectedFilter)
                    {
                        case MainShippingFilter.ProjectFilter:
                            // Under the project filter, the filter element's own id and name are
                            // used as the company.
                            idCompany = filterElement.ID;
                            companyName = filterElement.Name;
                            break;
                        case MainShippingFilter.CustomerFilter:
                            var arrProj = Project_Factory.GetByCliId(filterElement.ID);
                            // A customer gives a company only when it has exactly one project.
                            // With two projects, for example, idCompany stays -1 and the fallback
                            // below is tried.
                            if ((object)arrProj != null && arrProj.Count == 1)
                            {
                                idCompany = arrProj.GetFirst().COM_ID.ToInt32(0);
                                companyName = (arrProj.GetFirst().COM_NAM).ToString();
                            }
                            break;
                        case MainShippingFilter.MefFilter:
                            if (filterElement != Element.Null)
                            {
                                var arrProjOfMef = Project_Factory.GetByMefId(filterElement.ID);
                                if ((object)arrProjOfMef != null && arrProjOfMef.Count == 1)
                                {
                                    idCompany = arrProjOfMef.GetFirst().COM_ID.ToInt32(0);
                                    companyName = (arrProjOfMef.GetFirst().COM_NAM).ToString();
                                }
                            }
                            break;
                    }
                }

                // Fallback: the company is looked up through currentShipment's COM_ID in shippingProjectTable. A missing table,
                // missing row or missing key leaves the values unset.
                if (idCompany < 0 || string.IsNullOrWhiteSpace(companyName))
                {
                    if ((object)shippingProjectTable != null)
                    {
                        if ((object)currentShipment != null)
                        {
                            // COM_ID is used as the primary key into shippingProjectTable. An
                            // unreadable value becomes 0.
                            Project_Row proj = shippingProjectTable.FindPrimaryKey(currentShipment.COM_ID.ToInt32(0));
                            if (proj != null)
                            {
                                idCompany = proj.COM_ID.ToInt32(0);
                                companyName = (proj.COM_NAM).ToString();
                            }
                        }
                    }
                }

                // The shipment child is seeded only with a positive id and a non-blank name. An id
                // of 0 from the ToInt32 fallback is skipped, and the window then opens with no
                // keys set.
                if (idCompany > 0)
                {
                    if (!string.IsNullOrWhiteSpace(companyName))
                    {
                        FormShipmentManager shipment = (FormShipmentManager)managedForm;
                        shipment.SetCle0(companyName, idCompany, true);
                        if (currentShipment != null)
                        {
                            shipment.SetCle1((currentShipment.SHP_NAM).ToString(), currentShipment.SHP_ID.ToInt32(0));
                            if (ValvoNia.Base.Variables.IsModeDebugTech) // para modo debug tecnico, mostramos el id
                            {
                                formManager.SetTitleExtension(string.Format(" ({0})", currentShipment.SHP_ID.ToString(), true));
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other child window is handed to ShipHelper, but only when a current detail
                // row exists.
                if (currentDetRow != null)
                {
                    ShipHelper.OnOpenFormShown(currentDetRow, formManager, managedForm); 
                }
            }
        }

        /// <summary>
        /// Decides, once a child window closes, whether the carriage bindings must be rebuilt in
        /// full or a light refresh is enough. The flag gathers every case that needs a full
        /// rebuild.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            bool hasBeenAChangeInCarriageOrShipmentOrShipmentDet = false;
            if (managedForm is FormCarriageManager)
            {
                FormCarriageManager carriage = (FormCarriageManager)managedForm;
                // A detached row belongs to no table, so it is treated like a missing row. In that
                // case only a deletion in the child is checked.
                if ((object)carriage.CarriageRow != null && carriage.CarriageRow.DataRow.RowState != DataRowState.Detached)
                {
                    int idCarriageBefore = -1;
                    if (currentCarriage != null) idCarriageBefore = currentCarriage.CAR_ID.ToInt32(0);
                    // A carriage that ends with status 2 always forces a full rebind.
                    if (carriage.CarriageRow.CAR_STA_Int == 2) hasBeenAChangeInCarriageOrShipmentOrShipmentDet = true;
                    int idCarriageAfter = carriage.CarriageRow.CAR_ID.ToInt32(0);

                    if (idCarriageBefore != idCarriageAfter)
                    {
                        // With a filter active, the list view filter moves to the new carriage.
                        // With no filter, the new id is kept in pendingCarriageId and a full
                        // rebind is forced.
                        if (selectedFilter != MainShippingFilter.AnyFilter)
                        {
                            SetCarriageFilterToListView(idCarriageAfter);
                            if (carriage.StatusToApply > 0)
                            {
                                // When the child window applied a status, the pending status
                                // change on currentCarriage is rolled back, but only if it differs from the
                                // original value.
                                if (currentCarriage != null && currentCarriage.CAR_STA_Int != currentCarriage.DataRow["CAR_STA", DataRowVersion.Original].ToInt32(0)) currentCarriage.DataRow.RejectChanges();
                            }
                        }
                        else
                        {
                            pendingCarriageId = idCarriageAfter;
                            hasBeenAChangeInCarriageOrShipmentOrShipmentDet = true;
                        }
                    }

                    // When the carriage row has no changes apart from closed-remark ones, and no
                    // full rebind is due, only the light list view data is reloaded and the grid
                    // redrawn.
                    if (!CarriageRowHasChangesExceptChangesToRemarkClosed(carriage.CarriageRow) && !hasBeenAChangeInCarriageOrShipmentOrShipmentDet)
                    {
                        ReloadCarriagesWithoutSaveToVerySimpleInfoForListView();
                        form.dgvCarriages.Refresh();
                    }
                }
                else if (carriage.JustDeleted)
                {
                    // A carriage deleted in the child no longer has a usable row, but the bindings
                    // still need a full rebuild.
                    hasBeenAChangeInCarriageOrShipmentOrShipmentDet = true;
                }
            } 
            else if (managedForm is FormShipmentManager)
            {
                FormShipmentManager shipment = (FormShipmentManager)managedForm;
                if (shipment.ShipmentRow != null && shipment.ShipmentRow.DataRow.RowState != DataRowState.Detached)
                {
                    int idShipment = shipment.ShipmentRow.SHP_ID.ToInt32(0);
                    if (selectedFilter != MainShippingFilter.AnyFilter)
                    {
                        // With a filter active, the imported shipment details of this shipment are
                        // removed from the list view. With no filter, the id waits in
                        // pendingShipmentId for the rebind.
                        DeleteImportedShipmentDetOfCarriageToImportFromListView(idShipment);
                    }
                    else
                    {
                        pendingShipmentId = idShipment;
                        hasBeenAChangeInCarriageOrShipmentOrShipmentDet = true;
                    }
                }
            }
            else if (managedForm is FormShippingFreeProductManager)
            {
                // A closed free product window always forces a rebind. The sub-grid is reloaded
                // first and the current detail updated from the row the child edited.
                LoadDataInSubDataGridShippingFreeProducts();
                if (currentShipmentDet != null)
                {
                    currentShipmentDet.UpdateFromFreeProduct(((FormShippingFreeProductManager)managedForm).ShippingFreeProductRow);
                }
                hasBeenAChangeInCarriageOrShipmentOrShipmentDet = true;
            }

            // Binding suspension is lifted whether or not anything changed, so the rebuild below
            // runs with bindings active.
            if (SuspendBindingNormeLinBase) SuspendBindingNormeLinBase = false;
            if (hasBeenAChangeInCarriageOrShipmentOrShipmentDet) // solo si ha cambiado algo, tiene que recargar del todo los bindings
            {
                // The rebuild applies the carriage filter when it is due. For the free product
                // child, the first row of its sub-grid is then selected.
                SetAndInitBindingSourceCarriages(IsToBeFilteredOutByCarriage());
                if (managedForm is FormShippingFreeProductManager)
                {
                    SelectFirstRowOfSubDataGridShippingFreeProduct();
                }
            }
        }
        #endregion Protected Methods 
    }
}
