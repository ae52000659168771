/*
 * Copies a subcontractor package either to another subcontractor or into a customer shipment, and
 * handles reloading the parts view and applying the assemblies filter. Both copy handlers pass the
 * current shipment's id, a destination name, the Param.ShpWeightCoef value and the current user id
 * to Shipment_Factory. They then confirm the copy by looking up the destination name within the
 * current shipment's company. If nothing is found, a translated warning is shown; otherwise both
 * shipment grids reload. An exception from the copy or the lookup is caught and shown with the
 * same warning plus its message.
 */
using System;
using System.Windows.Forms;
using NormeLin;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using NormeLin.Base;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Forms.Plm.Ship.Subcontracting;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region CopySubcontractorShipmentToSubcontractor

        /// <summary>
        /// Opens the copy dialog in ToSubContractor mode, limited by filterMefId, and proceeds only
        /// on OK. The dialog's DestinationShipmentData tuple supplies the new package name (Item2)
        /// and the target subcontractor company id (Item3).
        /// </summary>
        private void OnCopySubcontractorShipmentToSubcontractor(object sender, EventArgs e)
        {
            using (FormSubcontractingShipmentCopyManager frm = new FormSubcontractingShipmentCopyManager(currentShipment, CopyMode.ToSubContractor, filterMefId))
            {
                frm.Load();
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.Cancel) return;
                // Any dialog result other than Cancel or OK also ends the handler without copying.
                if (result == DialogResult.OK)
                {
                    var sd = frm.DestinationShipmentData;
                    string shipmentName = sd.Item2;
                    int companyId = sd.Item3;
                    int coef = Param.ShpWeightCoef;
                    try
                    {
                        Shipment_Factory.CopySubcontractorShipmentToSubcontractor(currentShipment.SHP_ID.ToInt32(), shipmentName, companyId, coef, CurrentUser.ID);
                        // The lookup searches by name within currentShipment.COM_ID, not the
                        // companyId picked in the dialog; an empty result is reported as a failed
                        // copy.
                        if (Shipment_Factory.GetByName(shipmentName, currentShipment.COM_ID.ToInt32()).Count == 0)
                        {
                            string msg = Traduction.TradWord("La copie n'a pu aboutir car le numéro de colis sous-traitant") + " " + Traduction.TradWord("pour la société sous-traitance sélectionnée");
                            string title = Traduction.TradWord("Message système");
                            MessageBox.Show(msg, title, ValvoNia.Base.Enums.SP_Message_Image.Warning);
                        }
                        else
                        {
                            // Both grids are reloaded so the new package appears in the shipment
                            // list and in the available list.
                            form.dgvShipments.LoadDataAuto();
                            this.form.dgvAvailableShipments.LoadDataAuto();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Shows the same text as the empty-lookup case, with ex.Message passed as
                        // extra detail.
                        string msg = Traduction.TradWord("La copie n'a pu aboutir car le numéro de colis sous-traitant") + " " + Traduction.TradWord("pour la société sous-traitance sélectionnée");
                        string title = Traduction.TradWord("Message système");
                        MessageBox.Show(msg, title, ValvoNia.Base.Enums.SP_Message_Image.Warning, ex.Message);
                    }
                }
            }
        }

        #endregion CopySubcontractorShipmentToSubcontractor

        #region CopySubcontractorShipmentToShipment

        /// <summary>
        /// Copies the selected subcontractor package into a customer shipment; does nothing when no
        /// package is selected (currentShipment is null).
        /// </summary>
        private void OnCopySubcontractorShipmentToShipment(object sender, EventArgs e)
        {
            bool create = false;
            string shipmentName = null;

            // Stays -1 unless a copy is attempted; it is then set to 0 or 1 before the factory
            // call.
            int mode = -1;


            if (currentShipment != null)
            {
                // With auto numbering disabled, the user names the destination package in the
                // dialog. Otherwise the name comes from the company's next shipment number and no
                // dialog is shown.
                if (Param.PackageAutoNumMode == ValvoNia.Base.Enums.PackageAutoNumMode.Disabled)
                {
                    using (FormSubcontractingShipmentCopyManager frm = new FormSubcontractingShipmentCopyManager(currentShipment, CopyMode.ToShipment, filterMefId))
                    {
                        frm.Load();
                        DialogResult result = frm.ShowDialog();
                        if (result == DialogResult.Cancel) return;
                        if (result == DialogResult.OK)
                        {
                            var sd = frm.DestinationShipmentData;
                            shipmentName = sd.Item2;
                            create = true;
                        }
                    }
                }
                else
                {
                    var nextNum = Shipment_Factory.GetShipmentNextNum(currentShipment.COM_ID.ToInt32());
                    // When GetShipmentNextNum returns null, shipmentName stays null, but create is
                    // still set, so the copy and the name lookup run with a null name.
                    if (nextNum != null)
                    {
                        shipmentName = nextNum.ToString();
                    }
                    create = true;
                }

                if (create)
                {
                    // For example, a view of OnlyComponentsFilteredByPackage or
                    // OnlyComponentsBySubcontractor gives mode 1, and every other view gives mode
                    // 0.
                    mode = Param.PackageComponentsView != ValvoNia.Base.Enums.PackageComponentsView.OnlyComponentsFilteredByPackage &&
                           Param.PackageComponentsView != ValvoNia.Base.Enums.PackageComponentsView.OnlyComponentsBySubcontractor ? 0 : 1;
                    int coef = Param.ShpWeightCoef;
                    try
                    {
                        Shipment_Factory.CopySubcontractorShipmentToShipment(mode, currentShipment.SHP_ID.ToInt32(), shipmentName, coef, CurrentUser.ID);

                        // Success is judged by finding the new name in the current shipment's
                        // company; no match shows the customer-package warning.
                        if (Shipment_Factory.GetByName(shipmentName, currentShipment.COM_ID.ToInt32()).Count == 0)
                        {
                            string msg = Traduction.TradWord("La copie n'a pu aboutir car le numéro de colis client") + " " + Traduction.TradWord("pour la société de service vous concernant");
                            string title = Traduction.TradWord("Message système");
                            MessageBox.Show(msg, title, ValvoNia.Base.Enums.SP_Message_Image.Warning);
                        }
                        else
                        {
                            form.dgvShipments.LoadDataAuto();
                            this.form.dgvAvailableShipments.LoadDataAuto();
                        }

                    }
                    catch (Exception ex)
                    {
                        string msg = Traduction.TradWord("La copie n'a pu aboutir car le numéro de colis client") + " " + Traduction.TradWord("pour la société de service vous concernant");
                        string title = Traduction.TradWord("Message système");
                        MessageBox.Show(msg, title, ValvoNia.Base.Enums.SP_Message_Image.Warning, ex.Message);
                    }
                }
            }

        }

        #endregion CopySubcontractorShipmentToShipment

        /// <summary>
        /// Reapplies the part filter first, so the title is updated after the filtered parts are
        /// loaded.
        /// </summary>
        private void OnReload(object sender, EventArgs e)
        {
            this.ApplyPartFilter();
            this.UpdateUIPartsFormTitle();
        }
        private void OnAssembliesFilterApplied(object sender, EventArgs e)
        {
            string tmp = null;
            // The filter text is passed only while the toggle button is checked; unchecked,
            // ApplyAssemblyFilter receives null.
            if (form.dgvAssemblies.btnApplyFilter.Checked)
            {
                tmp = form.dgvAssemblies.btnApplyFilter.Filter.Value;
            }

            this.ApplyAssemblyFilter(tmp);
            this.UpdateComponentFormTitle();
        }



    }



}
