/*
 * Handles the shipping manager form's toolbar buttons, package-status buttons and carriage context
 * menu by calling the manager's save, cancel, reload and status-change routines. Several handlers
 * treat an enabled Cancel button as a sign of pending edits: they call ForceUserToSave, then check
 * the button again and run their action only if it is now disabled. The handlers share manager
 * state: selectedFilter, filterElement, currentShipment, currentCarriage, the sns rights object
 * and companyCity. The carriage menu's popup handler turns lock checks, the carriage status and
 * user rights into enabled flags for each menu item.
 */
using System;
using System.Linq;
using ElnoRa;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using DevComponents;
using DevComponents.DotNetBar;
using ValvoNia.Cn;
using NormeLin.Base.Lock;
using NormeLin.Base.Tools;
using Jalvavel.Forms.Plm.Plan;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Event handling

        /// <summary>
        /// Acts only while the Save button is disabled, and opens the packaging manager through
        /// SendRibbonDroitManager with modification rights.
        /// </summary>
        private void tsBtnSaveFilter_Click(object sender, EventArgs e)
        {
            if (!Form.tsBtnSave.Enabled)
            {
                // -1 marks that no key was found and is passed on as is.
                var kId = -1;
                var function = new Function
                {
                    bModification = true,
                    TypeFunction = Type.GetType("Jalvavel.Forms.Plm.Ship.FormMainPackagingManager")
                };
                // For the project, MEF and customer filters the key is the filtered element's ID;
                // otherwise it falls back to the current shipment's COM_ID. For example, with
                // ProjectFilter and an element whose ID is 42, kId becomes 42 and currentShipment
                // is ignored.
                if (filterElement != Element.Null && (selectedFilter == MainShippingFilter.ProjectFilter || selectedFilter == MainShippingFilter.MefFilter || selectedFilter == MainShippingFilter.CustomerFilter))
                    kId = filterElement.ID;
                else if (currentShipment != null)
                    kId = currentShipment.COM_ID.ToInt32(0);

                // The project state selection is saved under the form name plus
                // "_ProjectMgrStateFilter", but only when a key exists, DrawingStatus is set and
                // the project filter is active.
                if (kId != -1 && Param.DrawingStatus && selectedFilter == MainShippingFilter.ProjectFilter)
                    Form.projectMgrStateFilterSelector.SaveLastSelectionUser(Form.Name + "_ProjectMgrStateFilter", false);

                // This is a positional array: key, filter, package type table, shipping project
                // table, and whether _KeyId is positive.
                function.Parameter = new object[] { kId, selectedFilter, packageTypeTable, shippingProjectTable, _KeyId > 0 };
                functionForm = SendRibbonDroitManager(function);
                // The dispose handler is attached only when a form was returned, so a null result
                // leaves nothing subscribed.
                if (functionForm != null)
                    functionForm.SpDisposing += _FormRibbonDroitManager_SpDisposing;

            }
        }

        private void ButtonShippingOnClick(object sender, EventArgs e)
        {
            // A checked Production button is disabled before the shipping view is shown.
            if (Form.btnProduction.Checked)
                Form.btnProduction.Enabled = false;

            ShowShipping();
        }

        private void btnThirdnerCentral_Click(object sender, EventArgs e)
        {
            ShowStockCentral(true);
        }

        private void tsBtnSave_Click(object sender, EventArgs e)
        {
            // Returns while Save is enabled, so the save steps below run only when the button is
            // disabled.
            if (Form.tsBtnSave.Enabled)
                return;

            SaveCarriageAndPackagesOrShipments();
            // The package elements are cleared after saving, and _Exporting is set before the
            // stock view reloads.
            PackageEltMgr.Clear();
            _Exporting = true;
            ShowStockCentral(true);
        }

        private void simplifiedCarriageOrPackageManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exactly one composition row must be selected; zero or several do nothing.
            if (Form.dgvComposition.SelectedRow.Count != 1)
                return;

            if (!TableUnlock(LockType.CarriageAndPackage))
                return;

            // When another user holds the lock for key -1, the non-carriage data is saved and the
            // simplified carriage view opens. Otherwise the non-carriage lock is released and
            // nothing opens.
            if (IsTableLockedForKeyByOther(-1))
            {
                SaveNotCarriageAndPackages();
                ShowSimplifiedCarriageManagement();
                return;
            }

            TableUnlock(LockType.NotCarriageAndPackage);
        }

        private void tsBtnCancel_Click(object sender, EventArgs e)
        {
            // ForceUserToSave may resolve the pending edit, so the Cancel button is checked again
            // before the cancel runs.
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            if (!Form.tsBtnCancel.Enabled)
                CancelCarriageAndPackagesOrShipmentEdit(-1);
        }

        private void tsBtnReload_Click(object sender, EventArgs e)
        {
            // The same save-first gate as cancel: the reload happens only once no edit is pending.
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            if (!Form.tsBtnCancel.Enabled)
                ReloadCarriageAndPackagesOrShipments();
        }

        private void btnPlg_Click(object sender, EventArgs e)
        {
            ShowDirectionResult res;
            if (currentCarriage == null)
                return;

            // Only the empty-carriage, missing-address and undefined results show a message; any
            // other result returns silently.
            switch (res = currentCarriage.ShowDirection(companyCity))
            {
                case ShowDirectionResult.EmptyCarriage:
                    MessageBox.Show(Traduction.TradWord("Shipping_show_route_empty_carriage"), Form.Titre, SP_Message_Image.Information, System.Windows.Forms.MessageBoxButtons.OK);
                    break;
                case ShowDirectionResult.MissingCompanyAddress:
                    MessageBox.Show(Traduction.TradWord("Shipping_show_route_no_destination"), Form.Titre, SP_Message_Image.Information, System.Windows.Forms.MessageBoxButtons.OK);
                    break;
                case ShowDirectionResult.Undefined:
                    MessageBox.Show(Traduction.TradWord("Shipping_show_route_destination_undefined"), Form.Titre, SP_Message_Image.Information, System.Windows.Forms.MessageBoxButtons.OK);
                    break;
            }
        }

        private void btnPackEmptyPrinted_Click(object sender, EventArgs e)
        {
            // The four print buttons map to the to-do, in-progress, printed and stock-out package
            // statuses.
            ChangeStatusPackages(PackageStatus.CsmShippingPackageStatusToDo);
        }

        private void btnPackInPrinted_Click(object sender, EventArgs e)
        {
            ChangeStatusPackages(PackageStatus.CsmShippingPackageStatusInProgress);
        }

        private void btnPackEndPrinted_Click(object sender, EventArgs e)
        {
            ChangeStatusPackages(PackageStatus.CsmShippingPackageStatusPrinted);
        }

        private void btnPackServed_Click(object sender, EventArgs e)
        {
            ChangeStatusPackages(PackageStatus.CsmShippingPackageStatusStockOut);
        }

        private void btnPackEtat_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            // A shipment status of 256 reverts to ShipOut and a status of 1 reverts to InProgress;
            // any other status changes nothing.
            if (currentShipment.SHP_STA_Int == 256)
                RevertStatusShipments(PackageStatus.CsmShippingPackageStatusShipOut);
            else if (currentShipment.SHP_STA_Int == 1)
                RevertStatusShipments(PackageStatus.CsmShippingPackageStatusInProgress);
        }

        private void sendToCustomerFIFOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FIFO sends use the ShipOut status, while the shipping variant below uses InProgress.
            SendToCustomerFifo(PackageStatus.CsmShippingPackageStatusShipOut);
        }

        private void sendToCustomerShippingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendToCustomerFifo(PackageStatus.CsmShippingPackageStatusInProgress);
        }

        private void ChangeOrReportCarriage(object sender, EventArgs eventArgs)
        {
            // An empty state selection is replaced by Any, so the filter always has a value.
            if (Form.carriageStateFilterSelector.GetSelectedValues().Length < 1)
            {
                var value = new[] { CarriageStateFilter.Any };
                Form.carriageStateFilterSelector.SetSelectedValues(value);
            }

            // When several states are chosen and Any is one of them, the value is reduced to the
            // first selected entry.
            if (Form.carriageStateFilterSelector.GetSelectedValues().Length > 1)
                if (Form.carriageStateFilterSelector.GetSelectedValues().Contains(CarriageStateFilter.Any))
                    Form.carriageStateFilterSelector.Value = Form.carriageStateFilterSelector.GetSelectedValues()[0];


            if (selectedFilter == MainShippingFilter.AnyFilter)
            {
                // With no main filter, the filter is reapplied only after opening errors, and the
                // composition reloads without touching the carriage table.
                if (_HasOpeningErrors)
                    ApplyFilter();
                ReloadComposition();
                return;
            }
            if (carriageTable == null)
                return;

            // The carriage table is filtered and the carriage under the binding source's cursor is
            // reloaded.
            carriageTable.Filter = ApplyShippingFilters();

            LoadCarriage(Form.bsCarriageTable.Current as Carriage_Row);
        }

        private void menuItemSend_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            var lock1 = false;
            // The menu can open only with modification rights, exactly one selected carriage and a
            // current carriage.
            var canOpen = sns.bModification && Form.dgvCarriages.SelectedRow.Count == 1 && currentCarriage != null;


            if (canOpen)
            {
                // A lock held by another user on the carriage, or on any shipment linked to it,
                // disables the menu and shows the locked icon.
                lock1 = Lock_Factory.IsTableLockedForKeyByOther("CARRIAGE", currentCarriage.CAR_ID.ToString());
                canOpen = !lock1;
            }

            if (canOpen)
            {
                var lisShippingIdAssociate = Shipment_Factory.GetShpIdsByCarId(currentCarriage.CAR_ID.ToInt32(0));
                if (lisShippingIdAssociate.Count > 0)
                {
                    lock1 = Lock_Factory.IsTableLockedForKeyByOther("SHP_ID", lisShippingIdAssociate);
                    canOpen = !lock1;
                }
                else
                {
                    // A carriage with no linked shipments also disables the menu, but without the
                    // lock icon because lock1 stays false.
                    canOpen = false;
                }
            }

            if (canOpen)
            {
                Form.btnCmCarStatus.Image = null;

                foreach (BaseItem item in Form.btnCmCarStatus.SubItems)
                {
                    item.Tooltip = string.Empty;
                }

                // Lock markers are cleared first; then a carriage with empty elements still
                // disables every item.
                canOpen = !Carriage_Factory.HasEmptyElements(currentCarriage.CAR_ID.ToInt32(0));
            }
            else if (lock1)
            {
                Form.btnCmCarStatus.Image = ShippingGeneralRes.Locked.ToBitmap();

                foreach (BaseItem item in Form.btnCmCarStatus.SubItems)
                {
                    item.Tooltip = Traduction.TradWord("Shipping_carriage_lock_not_modifiable");
                }
            }

            // Each item is enabled according to the carriage status. For example, status 2 enables
            // Pending and Delivered but disables Checked (2 < 1 is false) and Sent (2 < 2 is
            // false).
            Form.btnCmCarStatusPending.Enabled = canOpen && (currentCarriage.CAR_STA_Int == 1 || currentCarriage.CAR_STA_Int == 4 || currentCarriage.CAR_STA_Int == 2);
            Form.btnCmCarStatusChecked.Enabled = canOpen && currentCarriage.CAR_STA_Int < 1;
            Form.btnCmCarStatusSent.Enabled = canOpen && currentCarriage.CAR_STA_Int < 2;
            Form.btnCmCarStatusDelivered.Enabled = canOpen && currentCarriage.CAR_STA_Int == 2;
            Form.btnCmCarShowPath.Enabled = canOpen && companyCity != null && !companyCity.IsEmpty();
            Form.btnCmCarCreateMef.Enabled = canOpen && sns != null && sns.bCreation && currentCarriage.CAR_STA_Int < 2;

            if (Form.btnCmCarCreateMef.Enabled)
            {
                // MEF creation also needs at least one carriage part returned by the query; the
                // result is kept in _TempView.
                _TempView = QueriesFactory.GetCarriagePartsForMefCreation(currentCarriage.CAR_ID.ToInt32(0));
                Form.btnCmCarCreateMef.Enabled = _TempView.Count > 0;
            }

            // Associating an MEF follows the same final rule as creating one.
            Form.btnCmCarAssociateMef.Enabled = Form.btnCmCarCreateMef.Enabled;
        }
        #endregion Event handling
    }
}
