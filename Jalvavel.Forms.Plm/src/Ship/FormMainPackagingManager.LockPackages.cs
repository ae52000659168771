/*
 * Drives the packaging screen of the package manager form. It locks the current element's packages
 * before a package check, and it enables grid and button actions from the user's rights, the
 * selected tab, the filter and the current package. LockPackages locks the packages of
 * _currentElement and, only when the lock is granted, detaches the table's change handler,
 * disables the check buttons and starts a PackageControl whose Completed event goes to
 * PackageControl_Completed. The Control* methods and SetButtonPermission read shared fields such
 * as _currentElement, _currentPackageRow, _initialPackageRow, _filter and _packageDetTable, so
 * they reflect those fields as they stand when called. SaveQtyComponent changes one composition
 * line's quantity and carries the difference into the component view tables, the parts of an
 * assembly and the package weight.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm.Ship;
using ZalneBex;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Cad;
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        void LockPackages()
        {
            // The lock covers the packages returned by the query for the current element ID and is
            // tagged with the form name; if Add(true) refuses it, nothing else in this method
            // runs.
            _packageLock = new NormeLin.Base.Lock.LockRequete($"Jalvavel.Forms.Plm.ShpMainPackaging.tsBtnSave_Click", NormeLin.Plm.Ship.Package.Package_Factory.GetLockPackagesByComIdQuery(_currentElement.ID), form.Name);
            if (_packageLock.Add(true))
            {
                // Binding and the row change handler are switched off so that edits PackageControl
                // makes to _packageTable do not trigger the usual per-column reactions; this
                // method never reattaches the handler.
                SuspendBindingNormeLinBase = true;
                _packageTable.RowDataColumnChange -= PackageTable_RowDataColumnChange;
                // Passing false disables both check buttons whatever tab or filter is active.
                ControlMenuSPageLevel(false);
                PackageControl packageControl = new PackageControl(_currentElement.ID)
                {
                    PackageTable = this._packageTable
                };

                // Subscribing before Start means a completion raised during Start still reaches
                // the handler.
                packageControl.Completed += PackageControl_Completed;

                packageControl.Start();
            }
        }

        void EditOrderPackage()
        {
            if (form.dgvPackages.CurrentRow != null)
            {                                
                // Renumbering runs only with no pending save (save button disabled) and the grid
                // out of edit mode.
                if (!form.tsBtnSave.Enabled && !form.dgvPackages.EditGrid)
                {                                       
                    PackageNumberControl(form.dgvPackages.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.Package.Package_Row);
                    ControlPackage();
                }

            }
        }
               

        private void ControlMenuSPageLevel(bool newdata = true)
        {        
            // Both buttons are enabled only on the package level tab under the project filter, and
            // never when newdata is false.
            bool Enbtn = newdata && ((object)form.spTabStrip1.SelectedTab == form.btnLevelPackage && _filter == MainShippingFilter.ProjectFilter);
            form.btnControl.Enabled = Enbtn;
            form.btnCmControl.Enabled = Enbtn;
        }
        private void SetButtonPermission()
        {
            // An element ID above 0 is required before any drop, add or edit on the packages grid,
            // whatever rights the function grants.
            bool data = _currentElement.ID > 0;
            form.dgvPackages.AllowDrop = data && Function.bModification;
            form.dgvPackages.AllowUserToAddRows = data && Function.bCreation;
            form.dgvPackages.CanEditGrid= data && Function.bModification;

        }
        private void ControlMenuPackages()
        {            
            bool access = Function != null && _currentPackageRow != null && _currentPackageRow.IsPendingOrPrepared();
            if (access)
            {
                // A site package needs one of the two LGT permissions; a pending or prepared
                // non-site package passes as it is.
                access = (_currentPackageRow.IsSitePackage() && IsPermissionLGTAvTechFunction()) || (_currentPackageRow.IsSitePackage() && IsPermissionLGTAvMecFunction()) || !_currentPackageRow.IsSitePackage();
            }
            form.dgvComposition.AllowDrop = Function.bModification && access;
            form.dgvAssemblies.AllowDrop = form.dgvComposition.AllowDrop;
            form.dgvParts.AllowDrop = form.dgvComposition.AllowDrop;
            // Composition cells are editable only with a current package and no
            // _initialPackageRow.
            form.dgvComposition.CanEditGrid = _initialPackageRow == null && _currentPackageRow != null;
            // If any detail line has an SFP_ID that converts to 0, adding rows is refused
            // outright; otherwise it also needs modify rights, access, a filter other than
            // MefFilter and no _initialPackageRow, and the bar's New button follows that result.
            if (_packageDetTable != null && _packageDetTable.Any(p => p.SFP_ID.ToInt32(0) == 0))
            {
                form.dgvComposition.AllowUserToAddRows = false;
            } else
            {
                form.dgvComposition.AllowUserToAddRows = Function.bModification && access && _filter != MainShippingFilter.MefFilter && _initialPackageRow == null;
                form.dgvComposition.EnableButtonNewInBar = form.dgvComposition.AllowUserToAddRows;
            }
            
            form.dgvComposition.AllowUserToDeleteRows = Function.bDelete && access && _currentPackageRow != null;
            ControlMenuComposition();
            form.btnSetQty.Enabled = Function.bModification && access;
            // Production depends only on the selected tab, not on rights.
            form.btnProduction.Enabled = (object)form.spTabStrip1.SelectedTab == form.btnLevelComposition;
        }
        /// <summary>
        /// A negative quantity (the default) asks the user through FormShpSetQuantity, while zero
        /// or more is applied without a dialog; it returns false once a change is confirmed and
        /// true when there is no current row, no bound line or the dialog is not accepted.
        /// </summary>
        private bool SaveQtyComponent(int quantity = -1)
        {
            bool br = true;
            if (form.dgvComposition.CurrentRow != null)
            {
                // In the dialog case the proposed quantity is the job quantity plus a cell of the
                // current row, e.g. job 4 plus cell 6 gives 10.
                int quantitycom = quantity < 0 ? GetQuantityJob() + form.dgvComposition.CurrentRow.Cells[global::aps.aicm(326237)].Value.ToInt32(0) : quantity;
                //Get data
                NormeLin.Plm.Ship.PackageDet.PackageDet_Row packageDet = form.dgvComposition.CurrentRow.DataBoundItem as NormeLin.Plm.Ship.PackageDet.PackageDet_Row;
                // A row bound to no package line, such as the grid's new row, has no quantity to set.
                if (packageDet == null)
                    return br;
                //control form

                int modify = quantitycom;
                // Lines with BOO_PRODUCT equal to 1 pass -1 as the dialog's modify value instead
                // of the proposed quantity.
                if (packageDet.BOO_PRODUCT.ToInt32(-1) == 1)
                {
                    modify = -1;
                }

                FormShpSetQuantity formShpSetQuantity = new FormShpSetQuantity(packageDet, quantitycom, modify);
                formShpSetQuantity.MinValue = 1;
                System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.DialogResult.None;
                if (quantity < 0)
                {
                    dialogResult = formShpSetQuantity.ShowDialog();
                }
                else
                {
                    // Without the dialog, Quantity is set straight from the argument and MinValue
                    // plays no part, so SaveQtyComponent(0) reaches the else branch below and
                    // removes the current grid row.
                    formShpSetQuantity.Quantity = quantitycom;
                    dialogResult = System.Windows.Forms.DialogResult.OK;
                }
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (packageDet != null && formShpSetQuantity.Quantity > 0 && formShpSetQuantity.Quantity != packageDet.PKG_DET_QTY.ToInt32(0))
                    {
                        // num is the signed change, e.g. going from 3 to 5 gives 2.
                        int num = formShpSetQuantity.Quantity - packageDet.PKG_DET_QTY.ToInt32(0);
                        packageDet.PKG_DET_QTY = formShpSetQuantity.Quantity;

                        NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Row packageComponentViewRow = null; ;
                        NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table packageComponentViewtable = null;
                        if (packageDet.IsAssembly())
                        {

                            packageComponentViewRow = _packageAssemblyViewTable.FindRow(packageDet.GetAssemblyFilter());
                            packageComponentViewtable = _packageDetTable.PartTable;
                            NormeLin.Plm.Ship.PackageDet.PackageDet_Row[] assemblyParts = _packageDetTable.Select(p => IsComponentOfAssembly(p, packageComponentViewRow));
                            if (assemblyParts != null && assemblyParts.Any())
                            {
                                // Assembly parts are rescaled by new quantity over proposed
                                // quantity: proposed 10 and new 5 give ratio 0.5, so a part with
                                // QTY 4 and current 4 becomes 2 and passes partNum -2 to the
                                // article update.
                                double ratio = (double)packageDet.PKG_DET_QTY.ToInt32(0) / (double)quantitycom;
                                if (ratio > 0d)
                                {
                                    foreach (NormeLin.Plm.Ship.PackageDet.PackageDet_Row part in assemblyParts)
                                    {
                                        int partNum = (int)(ratio * part.QTY.ToInt32(0)) - part.PKG_DET_QTY.ToInt32(0);
                                        part.PKG_DET_QTY = ratio * part.QTY.ToInt32(0);
                                        UpdateArticleTableAfterOperatiorOnPackage(packageComponentViewtable, part.DWG_ID.ToInt32(0), part.ASS_ID.ToInt32(0), part.FAS_ID.ToInt32(0), part.JOB_ID.ToInt32(0), partNum, part.PCE_ID.ToInt32(0));
                                    }
                                }
                            }
                        }
                        else if (packageDet.IsPartForSite())
                        {
                            // Site parts only locate their link view row;
                            // packageComponentViewtable stays null for the update call below.
                            packageComponentViewRow = PackageCmPartLinkView_Table.FindRow(packageDet.GetPartForSiteFilter());
                        }
                        else if (packageDet.IsPart())
                        {                            
                            NormeLin.Plm.Ship.PackageComponentView.PackageComponentView_Table packreview = null;
                            // Under the MEF filter the CM part view is searched with the filter
                            // built from true, when that table exists; otherwise the ordinary part
                            // view is searched with false.
                            if (_filter == MainShippingFilter.MefFilter && PackageCmPartView_Table != null)
                            {
                                packreview = PackageCmPartView_Table;
                                packageComponentViewRow = packreview.FindRow(packageDet.GetPartFilter(true));
                            }
                            else
                            {                                
                                packreview = _packagePartViewTable;
                                packageComponentViewRow = packreview.FindRow(packageDet.GetPartFilter(false));
                            }
                            packageComponentViewtable = _packageDetTable.AssemblyTable;
                        }
                        else
                        {
                            if (packageDet.IsFreeProduct())
                            {
                                // A free product also writes the new quantity to its
                                // ShippingFreeProduct row, looked up by SFP_ID.
                                NormeLin.Plm.Ship.ShippingFreeProduct.ShippingFreeProduct_Row sfp = _packageDetTable.ShippingFreeProductTable.FindPrimaryKey(packageDet.SFP_ID.ToInt32(0));
                                if (sfp != null)
                                {
                                    sfp.SFP_QTY = formShpSetQuantity.Quantity;
                                }
                                if (formShpSetQuantity.Quantity == 0)
                                {
                                    _packageDetTable.ShippingFreeProductTable.Remove(sfp);
                                }
                            }
                        }
                        if (packageComponentViewRow != null)
                        {
                            // The view row holds the total over every copy of the package, so the
                            // change is multiplied by PKG_QTY: num 2 with PKG_QTY 3 adds 6.
                            packageComponentViewRow.PKG_DET_QTY = packageComponentViewRow.PKG_DET_QTY.ToInt32(0) + num * _currentPackageRow.PKG_QTY.ToInt32(0);
                            UpdateTableAfterOperatiorOnPackage(packageComponentViewtable, packageDet.DWG_ID.ToInt32(0), packageDet.ASS_ID.ToInt32(0), packageComponentViewRow.FAS_ID.ToInt32(0), packageComponentViewRow.JOB_ID.ToInt32(0), num);
                        }

                        if (_currentPackageRow != null)
                        {
                            // wei uses the line's PDS, and ne uses the view row's PDS_BRUT when
                            // one was found, else PDS as well; e.g. num 2 and PDS 1.5 give 3 for
                            // both when no view row exists.
                            double wei = (double)num * packageDet.PDS.ToDouble(0);
                            double ne = (double)num * (packageComponentViewRow != null ? packageComponentViewRow.PDS_BRUT.ToDouble(0) : packageDet.PDS.ToDouble(0));
                            _currentPackageRow.UpdateWeight(ne, wei);
                        }
                    }
                    else
                    {
                        // Reached when the quantity is unchanged or not above 0; only 0 removes
                        // the row.
                        if (formShpSetQuantity.Quantity == 0)
                        {
                            form.dgvComposition.Rows.Remove(form.dgvComposition.CurrentRow);
                        }
                    }
                    br = false;
                }
            }
            return br;
        }
    }
}
