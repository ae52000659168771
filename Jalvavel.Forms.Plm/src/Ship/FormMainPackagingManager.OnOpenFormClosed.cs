/*
 * Handles what happens when child forms of the packaging window are shown or closed, and the
 * toolbar actions of that window. When the shipping-free-product form opens, it gets the shared
 * details table and the current package id, and SuspendBindingNormeLinBase is raised. When that
 * form closes, the flag is cleared, the details are reloaded, and the package weights are
 * recomputed and saved. The package-detail form gets context keys when shown, and on close it
 * triggers a grid reload or a refresh by package id. Create, report and search first call
 * ForceUserToSave, and then go on only when no edits are left pending.
 */
#region Namespaces

using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Filter;
using NormeLin.Base.Project;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.ShippingFreeProduct;
using Jalvavel.Edition;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship.Search;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using ZalneBex.Enums;
using TeldaRia;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// This is the main form in the packaging form family. It implements the packaging main window.
    /// </summary>
    /// <remarks>
    /// Associated standard sub-forms are
    /// <see cref="Search.FormPackagingSearch" />: package search,
    /// <see cref="FormPackageManager"/>: package details,
    /// <see cref="Package.FormPackageListManager"/>: display the list of packages,
    /// <see cref="ShippingFreeProduct.FormShippingFreeProductManager"/>: details of the ad hoc products (shipping free product).
    /// </remarks>
    /// 
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        #region Event management

        /// <summary>
        /// Management of closed sub-form.
        /// </summary>
        /// <param name="formManager">Form manager.</param>
        /// <param name="managedForm">Form within the bounds of local processing.</param>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            // -1 means no package; it is replaced only when the closed form's row is still
            // attached to a table.
            int idPackage = -1;
            // The base handler runs first, so the local refresh works on whatever state the base
            // has left.
            base.OnOpenFormClosed(formManager, managedForm);
            bool refresh = false;
            if (managedForm is FormPackageManager)
            {
                FormPackageManager x = (FormPackageManager)managedForm;
                if (x.PackageRow != null)
                {
                    if (((Package_Row)x.PackageRow).DataRow.RowState != DataRowState.Detached)
                    {
                        idPackage = ObjectExtensions.ToInt32(x.PackageRow.PKG_ID);// To refresh the main window at closing
                        // In case a new package was created, we refresh the grid.
                        if (!IsRowValid(x.PackageRow))
                        {
                            ReloadPackageGrid();
                            form.dgvPackages.Refresh();
                        }
                        // The grid is reloaded before this call, so the refresh by id runs against
                        // the reloaded rows.
                        UpdateForCloseSubForm(idPackage);
                    }
                }
            }
            else if (managedForm is FormShippingFreeProductManager)
            {//It is a packing detail
                // The free products of the current package are fetched again by package id, so the
                // details table holds what the closed form changed before LoadBsPackageDetTable
                // rebinds it.
                if (_currentPackageRow != null)
                {
                    if (_packageDetTable != null)
                    {
                        _packageDetTable.ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdPackage(_currentPackageRow.PKG_ID.ToInt32());
                    }
                }
                LoadBsPackageDetTable();
                if(_currentPackageDetRow != null)
                {
                    // The flag is held while the detail row is updated from the free product, and
                    // it is lowered just after, whatever its earlier value.
                    if (!SuspendBindingNormeLinBase)
                    {
                        SuspendBindingNormeLinBase = true;
                    }
                    _currentPackageDetRow.UpdateFromFreeProduct(((FormShippingFreeProductManager)managedForm).ShippingFreeProductRow);
                }
                refresh = true;
            }
            // This also clears the flag raised in OnOpenFormShown when the free-product form was
            // opened.
            if (SuspendBindingNormeLinBase)
            {
                SuspendBindingNormeLinBase = false;
            }
            // Only the free-product branch sets refresh, so closing a package form never saves
            // here.
            if (refresh)
            {
                if (managedForm is FormShippingFreeProductManager)
                {
                    // The view is updated first. Weights are then recomputed from the reloaded
                    // details, and Action_Save is called only when a package is current.
                    UpdateView(false);
                    if (_currentPackageRow != null)
                    {
                        UpdatePackageWeights();
                        Action_Save();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the net and gross weights of the current package from its details.
        /// </summary>
        private void UpdatePackageWeights()
        {
            // Nothing changes when there is no current package or details table, or when the
            // package row is marked deleted.
            if (_currentPackageRow != null && _packageDetTable != null && _currentPackageRow.State != DataRowState.Deleted)
            {
                double netWeight = 0d;
                double grossWeight = 0d;
                // Each detail adds quantity times unit weight. Example: quantity 3 at net 1.5 and
                // gross 2, plus quantity 1 at net 4 and gross 5, gives net 8.5 and gross 11,
                // before the tare weight is added.
                foreach (PackageDet_Row det in _packageDetTable)
                {
                    // The quantity is converted to an integer before it is multiplied by the
                    // double weights.
                    netWeight += det.PKG_DET_QTY.ToInt32() * det.PDS.ToDouble();
                    grossWeight += det.PKG_DET_QTY.ToInt32() * det.PDS_BRUT.ToDouble();
                }
                _currentPackageRow.PKG_NET_WGT = netWeight;
                _currentPackageRow.PKG_GRS_WGT = grossWeight + _currentPackageRow.PKG_TAR_WGT.ToDouble();
                // Any detail linked to a shipping free product (SFP_ID above 0) makes the package
                // Mixed. Otherwise the composition is left as it was.
                if (_packageDetTable.Any(p => p.SFP_ID.ToInt32() > 0))
                {
                    _currentPackageRow.PKG_CMP = PackageComposition.Mixed;
                }
            }
        }

        /// <summary>
        /// Referenced the sub-forms.<br />
        /// </summary>
        /// <param name="formManager">Form manager.</param>
        /// <param name="managedForm">Form within the bounds of local processing.</param>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            if (managedForm is FormPackageManager)
            {
                // -1 and an empty label mean that no key has been found yet. Cle0 is set only when
                // both the id and the label end up valid.
                int cleId = -1;
                String cleLabel = "";
                MainShippingFilter fil = _filter;
                // In packaging-filter mode the current element itself is the key. With no element
                // selected, the key is the project of the current package.
                if (fil == MainShippingFilter.PackagingFilter)
                {
                    if(_currentElement != Element.Null)
                    { 
                        cleId = _currentElement.ID;
                        cleLabel = _currentElement.Name;
                    }
                    else if(_projectTable != null && _currentPackageRow != null)
                    {
                        var project = _projectTable.FindPrimaryKey(_currentPackageRow.COM_ID.ToInt32());
                        if(project != null)
                        {
                            cleId = project.COM_ID.ToInt32();
                            cleLabel = project.COM_NAM.ToString();
                        }
                    }
                }
                else if(fil == MainShippingFilter.MefFilter)
                {
                    // In MEF mode the key is set only when the element maps to exactly one
                    // project. Zero or several projects leave it unset for the fallback below.
                    if(_currentElement != Element.Null)
                    { 
                        var listProjects = Project_Factory.GetByMefId(_currentElement.ID);

                        if (listProjects != null)
                        {
                            if (listProjects.Count == 1)
                            {
                                //Only one pproject in the list of project for the mef of the Mes
                                cleId = listProjects.GetFirst().COM_ID.ToInt32();
                                cleLabel = listProjects.GetFirst().COM_NAM.ToString();
                            }
                        }
                    }
                }
                //For filter = Id Project
                if(cleId < 0 || String.IsNullOrWhiteSpace(cleLabel))
                {
                    if (_projectTable != null && _currentPackageRow != null)
                    {
                        var project = _projectTable.FindPrimaryKey(_currentPackageRow.COM_ID.ToInt32());
                        if (project != null)
                        {
                            cleId = project.COM_ID.ToInt32();
                            cleLabel = project.COM_NAM.ToString();
                        }
                    }
                }
                // A positive id with a blank label, or a label with no id, leaves the child form
                // without keys.
                if(cleId > 0)
                {
                    if (!String.IsNullOrWhiteSpace(cleLabel))
                    {

                        FormPackageManager childManager = (FormPackageManager)managedForm;
                        // lockValue true is passed so that cle0 is set as locked on the child
                        // form.
                        childManager.SetCle0(cleLabel, cleId, lockValue:true);

                        if (_currentPackageRow != null)
                        {
                            // Cle1 carries the package number and id, but only when a package row
                            // is current.
                            childManager.SetCle1(_currentPackageRow.PKG_NUM.ToString(), _currentPackageRow.PKG_ID.ToInt32());
                            if (Variables.IsModeDebugTech)
                            {
                                // In technical debug mode the child's title is extended with the
                                // package id.
                                formManager.SetTitleExtension(string.Format(Resources.AppPlm.FormPackaging_TitreExtensionTech, _currentPackageRow.PKG_ID.ToString(), true));
                            }
                        }
                    }
                }
            }
            else if (managedForm is FormShippingFreeProductManager)
            {
                ((FormShippingFreeProductManager)managedForm).PackageDetTable = this._packageDetTable;
                // The current package is taken from the grid's current row, which overwrites
                // _currentPackageRow. With no current row, the package id passed is 0.
                if (form.dgvPackages.CurrentRow != null)
                {
                    _currentPackageRow = form.dgvPackages.CurrentRow.DataBoundItem as Package_Row;
                    ((FormShippingFreeProductManager)managedForm).PackageId = _currentPackageRow.PKG_ID.ToInt32();
                }
                else
                {
                    ((FormShippingFreeProductManager)managedForm).PackageId = 0;
                }
                if (_currentPackageDetRow != null)
                {
                    managedForm.SetCle0(_currentPackageDetRow.DESCRIPTION.ToString().ToUpper(), _currentPackageDetRow.SFP_ID.ToInt32()); //To force auto discovery, and to link with detail.
                }
                // Raised here and cleared in OnOpenFormClosed once this form closes.
                SuspendBindingNormeLinBase = true;
            }
            else if(_lastDetRow != null)
            {
                // Any other child form is handed to ShipHelper with the last detail row, but only
                // when such a row exists.
                ShipHelper.OnOpenFormShown(_lastDetRow, formManager, managedForm);
            }
        }

        #endregion Event management
        #region Cleared

        /// <summary>
        /// Clears resources before destroying this form manager.
        /// </summary>
        /// <returns><c>True</c> if the disposal was completed successfully.</returns>
        public override bool Dispose()
        {
            // Local cleanup runs only when the base disposal reports success, and that same result
            // is returned.
            bool result = base.Dispose();
            if (result)
            {
                _auxFlag=true;
                if (_searchManager != null)
                {
                    // The handler is detached before disposal, and the field is nulled so that
                    // PackagingSearch builds a new search manager next time.
                    _searchManager.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(FormPackagingSearchManagerManagerFormClosed);
                    _searchManager.Dispose();
                    _searchManager = null;
                }
                // FreeMemory runs last, after the search manager is released.
                FreeMemory();
            }
            return result;
        }

        #endregion Cleared
        #region Packaging actions

        /// <summary>
        /// Creates a new packaging.
        /// </summary>
        private void CreatePackage(object sender, EventArgs e)
        {
            // An enabled cancel button signals pending edits. The check is repeated after
            // ForceUserToSave, so creation happens only if no edits are left pending.
            if (form.tsBtnCancel.Enabled)
            {//If there are some modification we force the user to save.
                ForceUserToSave();
            }
            if (!form.tsBtnCancel.Enabled)
            {
                CreateAndRefresh();
            }
        }

        /// <summary>
        /// Reloads the packages when there is no pending modification.
        /// </summary>
        private void ReloadPackages(object sender, EventArgs e)
        {
            // The click is ignored while the save button is enabled, so pending edits are not
            // discarded by the reload.
            if (!form.tsBtnSave.Enabled)
            {
                // Selection and cached elements are cleared, and _previewFlag2 is set, before
                // UpdateView(true) rebuilds the view.
                ResetPackageSelection();
                PackageEltMgr.Clear();
                _previewFlag2 = true;
                UpdateView(true);
            }
        }
        
        /// <summary>
        /// Managed change of selected line.
        /// </summary>
        private void DgvPackages_SelectionChanged(object sender, EventArgs e)
        {
                // Details are refreshed only when exactly one package row is selected and the
                // current row has changed.
                if ((form.dgvPackages.SelectedRow.Count == 1))
                {
                    // The details are rebound before SetForCurrentRow applies the newly current
                    // row.
                    if (!CurrentRowIsMatching(-1))
                    {
                        LoadBsPackageDetTable();
                        SetForCurrentRow();
                    }
                }
        }

        /// <summary>
        /// Opens the report manager for the packaging module, limited to the current filter element
        /// and the selected packages, once no unsaved edits remain.
        /// </summary>
        private void ReportAllSelectedPackages(object sender, EventArgs e)
        {
            if (form.tsBtnSave.Enabled)
            {//If there are some modification we force the user to save.
                ForceUserToSave();
            }
            if (!form.tsBtnSave.Enabled)
            {
                Function afu = new Function();

                ReportContext rc = new ReportContext();
                rc.ReportModule = ReportModule.Packaging;
                rc.UserId = CurrentUser.ID;
                // In packaging-filter mode the element id is passed as the shipping charge, and in
                // MEF mode as the MEF. Other filters add no element parameter.
                if (_filter == MainShippingFilter.PackagingFilter)
                {
                    rc.AddParam("IdShippingCharge", "ShippingCharge", ReportParamType.Integer).Value = _currentElement.ID;
                }
                else if(_filter == MainShippingFilter.MefFilter)
                {
                    rc.AddParam("IdMef", "Mef", ReportParamType.Integer).Value = _currentElement.ID;
                }

                
                //If row have id we use them as a filter
                var ids = form.dgvPackages.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((Package_Row)dgvr.DataBoundItem).PKG_ID.ToInt32()).ToArray();
                // With no selected rows no id criterion is added. One id uses the single-id call
                // and several use the array call; for example, ids {12, 15} become one list
                // criterion.
                if (ids.Length != 0)
                {
                    if (ids.Length > 1)
                    {
                        rc.AddIdListCriteria(FilterDataType.Package, true, ids);
                    }
                    else
                    {
                        rc.AddIdListCriteria(FilterDataType.Package, true, ids[0]);
                    }
                }

                // The report form is not opened directly. A Function naming FormReportManager,
                // with the context as its parameter, is sent to the ribbon rights manager.
                afu.TypeFunction = typeof(FormReportManager);
                afu.Parameter = new object[] { rc };
                afu.bModification = true;
                SendRibbonDroitManager(afu);
            }
        }

        private void PackagingSearch(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(form.btnFind);
            // The search proceeds only when ForceUserToSave returns true.
            if (ForceUserToSave())
            {
                // The search manager is built and loaded once, with ExecuteSearch as its callback,
                // and reused after that. Every click shows it as a modal dialog.
                if (_searchManager == null)
                {
                    _searchManager = new FormPackagingSearchManager(_packageTypeTable, ExecuteSearch);
                    _searchManager.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormPackagingSearchManagerManagerFormClosed);
                    _searchManager.Load();
                }
                _searchManager.ShowDialog();
            }
        }
        #endregion Packaging actions
    }
}
