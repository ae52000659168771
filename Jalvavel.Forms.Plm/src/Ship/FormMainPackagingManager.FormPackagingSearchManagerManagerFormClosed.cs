/*
 * Event handlers for the packaging manager form: closing the search form, grid filter buttons,
 * package status commands, context menu enabling, cell clicks, row colouring and drag and drop.
 * Most handlers read the state of the form's toolbar buttons to decide whether edits are pending
 * before acting. The filter handler switches the shared _filter value, the checked button, the
 * filter tab and the selected strip tab, then reloads the tree. The _currentPackageRow,
 * _initialPackageRow, _searchManager and _btnDocCollections fields are read and written across
 * these handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship.Search;
using NormeLin.Plm.Ship.PackageDet;


namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        #region Filtrage des grilles

        /// <summary>
        ///     Gestion de l'événement Closed à la fermeture de la recherche
        /// </summary>
        private void FormPackagingSearchManagerManagerFormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler is detached before disposing, so the disposed search manager no longer
            // holds a reference to this handler, and the field is then cleared.
            this._searchManager.FormClosed -=
                this.FormPackagingSearchManagerManagerFormClosed;
            this._searchManager.Dispose();
            this._searchManager = null;
        }

        private void FmLibraryManagerPreview(object sender, EventArgs e)
        {
            // An enabled cancel button means there are unsaved edits, so the user is pushed to
            // save them first.
            if (this.form.tsBtnCancel.Enabled) this.ForceUserToSave();

            // The cancel button is read again after the save attempt, so packages are locked only
            // when no edits remain pending.
            if (!this.form.tsBtnCancel.Enabled) this.LockPackages();
        }

        private void FmLibraryManagerTreePreview(object sender, MouseEventArgs e)
        {
            // Reacts only to a right click, when the package level tab is not the selected one and
            // that tab has a non-blank selected element.
            if (e.Button == MouseButtons.Right)
                if (this.form.spTabStrip1.SelectedTab != this.form.btnLevelPackage)
                    if (!string.IsNullOrWhiteSpace(this.form.btnLevelPackage.SelectedElement))
                    {
                        this.LoadPackagingFilterView();
                        this.UpdatePanelsVisibility();
                        this.UpdateView(false);
                    }
        }

        private void FmFilterClick(object sender, EventArgs e)
        {
            // The last clicked filter button is stored at the end of this method, so clicking the
            // same button again does nothing and keeps the loaded tables.
            if (sender == this._btnDocCollections) return;

            // The current element and the tables are reset before switching, so no rows from the
            // previous filter remain.
            this._currentElement = global::ValvoNia.Base.Element.Null;
            this.ResetTables();

            // The Any filter hides the level filter tab and shows packages directly on the package
            // level tab.
            if (sender == this.form.btnAnyFilter)
            {
                this._previewFlag2 = true;
                this.form.btnProjectFilter.Checked = false;
                this.form.btnMefFilter.Checked = false;
                this.form.btnAnyFilter.Checked = true;
                this.form.btnLevelFilter.Visible = false;
                this.form.tsFilter.SelectedTab = this.form.tiAnyFilter;
                this.form.btnLevelFilter.LevelText = "Pack Filter";
                this.form.btnLevelFilter.Icon = this.form.btnAnyFilter.Icon;

                this._filter = MainShippingFilter.AnyFilter;

                // Selecting a tab that is already selected changes nothing, so in that case the
                // view is refreshed here instead.
                if (this.form.spTabStrip1.SelectedTab != this.form.btnLevelPackage)
                    this.form.spTabStrip1.SelectedTab = this.form.btnLevelPackage;
                else
                    this.UpdateView(false);
            }
            else
            {
                // Both the Project and the MEF filter reload the filter view and the package
                // detail table before their own settings.
                this.LoadPackagingFilterView();
                this.LoadUnLoadBsPackageDetTable();

                if (sender == this.form.btnProjectFilter)
                {
                    this._previewFlag2 = true;

                    // Only the Project filter clears PackageEltMgr components and sets
                    // _previewFlag2; the MEF branch does neither.
                    PackageEltMgr.ClearComponents();

                    this.form.btnProjectFilter.Checked = true;
                    this.form.btnMefFilter.Checked = false;
                    this.form.btnAnyFilter.Checked = false;
                    this.form.tsFilter.SelectedTab =
                        this.form.tiProjectFilter;
                    this.form.btnLevelFilter.LevelText = "Project Filter";
                    this.form.btnLevelFilter.Icon =
                        this.form.btnProjectFilter.Icon;

                    this._filter =
                        MainShippingFilter.ProjectFilter;

                    // When an initial package row is set, the scan panel is hidden and the chained
                    // assignment below sets every listed control's Visible or Enabled to false.
                    if (this._initialPackageRow != null)
                    {
                        this._scanDockPanel.SetVisibility(false);

                        this.form.btnShowTree.Visible =
                            this.form.btnBarCodeInput.Visible =
                                this.form.btnLevelPackage.Enabled =
                                    this.form.btnLevelFilter.Enabled =
                                        this.form.btnFind.Visible =
                                            this.form.btnEdition.Visible =
                                                this.form.btnControl.Visible =
                                                    this.form.icVertical.Visible =
                                                        this.form.lbActualWeight.Visible =
                                                            this.form.btnProduction.Visible = false;
                    }
                }

                // Tested separately from the Project branch; because sender is compared with each
                // button, at most one of the two branches runs.
                if (sender == this.form.btnMefFilter)
                {
                    this.form.btnAnyFilter.Checked = false;
                    this.form.btnProjectFilter.Checked = false;
                    this.form.btnMefFilter.Checked = true;
                    this.form.tsFilter.SelectedTab = this.form.tiMefFilter;
                    this.form.btnLevelFilter.LevelText = "MEF Filter";
                    this.form.btnLevelFilter.Icon = this.form.btnMefFilter.Icon;

                    this._filter = MainShippingFilter.MefFilter;
                }

                // The level filter tab is cleared of any selected element and shown for both the
                // Project and MEF filters.
                this.form.btnLevelFilter.SelectedElement = string.Empty;
                this.form.btnLevelFilter.Visible = true;

                if (this.form.spTabStrip1.SelectedTab != this.form.btnLevelFilter)
                    this.form.spTabStrip1.SelectedTab = this.form.btnLevelFilter;
                else
                    this.UpdateView(false);
            }

            this.form.spTabStrip1.Refresh();

            // If sender is not a ButtonItem this stores null, so the next click is not skipped by
            // the check at the top.
            this._btnDocCollections = sender as ButtonItem;

            // The tree is reloaded after every filter change that gets past the first check.
            this.ReloadTree();
        }

        #endregion

        #region Gestion des status des colis

        private void FmStatusMenuItemClick1(object sender, EventArgs e)
        {
            if (this.form.tsBtnCancel.Enabled) this.ForceUserToSave();

            // The status command depends on the current package's status: only Prepared and
            // Checked packages are passed on, and any other status does nothing.
            if (this._currentPackageRow.PKG_STA_Int == (int) PackageStatus.Prepared)
                this.StatusBtnClickDelegator(PackageStatus.Prepared);
            else if (this._currentPackageRow.PKG_STA_Int == (int) PackageStatus.Checked)
                this.StatusBtnClickDelegator(PackageStatus.Checked);
        }

        private void FmChangeAnyFilter1(object sender, EventArgs e)
        {
            // Sets every selected package to Prepared.
            this.ChangeSelectedPackagesStatus(PackageStatus.Prepared);
        }


        private void FmChangeProjectFilter1(object sender, EventArgs e)
        {
            // Sets every selected package to Checked.
            this.ChangeSelectedPackagesStatus(PackageStatus.Checked);
        }

        private void FmProductionClick(object sender, EventArgs e)
        {
            // Once checked, the production button is disabled so it cannot be clicked again; the
            // progress update runs in both cases.
            if (this.form.btnProduction.Checked)
                this.form.btnProduction.Enabled = false;
            this.updateProductionProgress();
        }

        #endregion


        private void FmItemMenuOpen(object sender, PopupOpenEventArgs e)
        {
            IEnumerable<DataGridViewRow> selected = this.form.dgvPackages.SelectedRow.Cast<DataGridViewRow>();

            List<Package_Row> packages = selected.Select(row => row.DataBoundItem as Package_Row).ToList();

            // Status items need at least one selected row, and the item check is only run when the
            // selection is not empty.
            bool enable = packages.Count > 0;
            if (enable) enable = NormeLin.Plm.Ship.PackageDet.PackageDet_Factory.AllContainItems(packages.Select(pkgRow => pkgRow.PKG_ID.ToInt32()).ToList());
            this.form.btnCmStatus.Enabled = enable;
            // Each status item is allowed only when all selected packages share a valid source
            // status; for example one Pending and one Prepared package enable only the Checked
            // item.
            this.form.btnCmStatusPending.Enabled = enable && packages.All(pkgRow => pkgRow.IsPreparedOrChecked());
            this.form.btnCmStatusPrepared.Enabled = enable && packages.All(pkgRow => pkgRow.PKG_STA_Int == (int)PackageStatus.Pending);
            this.form.btnCmStatusChecked.Enabled = enable && packages.All(pkgRow => pkgRow.IsPendingOrPrepared());
        }

        private void FmRootsMenuOpen(object sender, PopupOpenEventArgs e)
        {
            // New and delete empty package items need exactly one selected project row and a
            // package auto numbering mode other than zero.
            bool enabled = this.form.dgvProjectFilter.SelectedRow.Count == 1;
            if (enabled)
            {
                enabled = (int) Param.PackageAutoNumMode != 0;
            }

            this.form.btnCmbNewEmptyPackages.Enabled = enabled;
            this.form.btnCmbDeleteEmptyPackages.Enabled = enabled;
        }

        private void FmCellContentChangedPackage(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the row as a double click would, but only when nothing awaits saving, the
            // composition grid is not in edit mode and no initial package row is set.
            if (!this.form.tsBtnSave.Enabled)
                if (!this.form.dgvComposition.EditGrid)
                    if (this._initialPackageRow == null)
                        this.Grid_CellDoubleClick(sender, e);
        }

        private void FmCellContentChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.form.tsBtnSave.Enabled)
            {
                SP_DataGridView senderGrid = (SP_DataGridView) sender;
                int column = e.ColumnIndex;
                // If the grid has no Description_Str column the index is null, the comparison
                // below is false and nothing happens.
                int? descriptionColumn = senderGrid.Columns["Description_Str"]?.Index;

                if (column == descriptionColumn)
                    this.Grid_CellDoubleClick(sender, e);
            }
        }

        private void FmDragOver(object sender, EventArgs e)
        {
            if (sender is SP_DataGridViewX)
            {
                if (!(sender is SP_DataGridViewX senderDataGridView)) return;
                if (senderDataGridView.SelectedRows.Count <= 0) return;
                // Dragging starts only when the grid has selected rows and the refresh routines
                // return true; the selected row collection is the drag data.
                if (!this.RunRefreshRoutines(senderDataGridView)) return;
                senderDataGridView.DoDragDrop(senderDataGridView.SelectedRows, DragDropEffects.All);
            }
        }

        private void FmDragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering this control starts with no drop effect allowed.
            e.Effect = DragDropEffects.None;
        }

        private void FmFormatting(object sender, NormeLinGridViewCellFormattingEventArgs args)
        {
            SP_DataGridView grid = (SP_DataGridView) sender;
            // Formatting is skipped while the UI XML is reloading or the grid is busy processing.
            if (this._reloadUiXml || grid.IsProcessing)
                return;
            if (grid.Rows.Count <= 0) return;
            if (grid.Rows[args.RowIndex].DataBoundItem is
                IWeightCheckable)
            {
                if (grid.Rows[args.RowIndex].DataBoundItem is IWeightCheckable checkableRow)
                {
                    // Rows without a weight are painted light coral with red selected text, and
                    // the method returns so the assembly colouring below cannot override it.
                    if (checkableRow.IsWeightNull())
                    {
                        args.CellStyle.SelectionForeColor = Color.Red;
                        args.CellStyle.BackColor = Color.LightCoral;
                        return;
                    }
                }
            }

            if (grid.Rows[args.RowIndex].DataBoundItem is
                IAssPriCheckable)
            {
                if (grid.Rows[args.RowIndex].DataBoundItem is IAssPriCheckable checkableRow)
                {
                    // Assembly rows with no AssPri value are painted dark orange with orange red
                    // selected text.
                    if (checkableRow.IsAssembly())
                    {
                        if (!checkableRow.HasAssPri())
                        {
                            args.CellStyle.BackColor = Color.DarkOrange;
                            args.CellStyle.SelectionForeColor = Color.OrangeRed;
                        }
                    }
                }
            }
        }

        private void FmValidateAction(object sender, EventArgs e)
        {
            // Passes null event arguments, so Grid_CellDoubleClick must work without a cell
            // position here.
            this.Grid_CellDoubleClick(sender, null);
        }

        private void FmEditManagerDragOver(object sender, DragEventArgs e)
        {
            // Drops are allowed only when a current package is set and the data carries a
            // non-empty selected row collection; otherwise the effect is None.
            if (this._currentPackageRow != null)
            {
                if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)))
                {
                    if (e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) is
                            DataGridViewSelectedRowCollection selectedRows && selectedRows.Count > 0)
                    {
                        // Several rows are always copied; a single row is moved only when KeyState
                        // is exactly 9, and copied for any other key state.
                        if (selectedRows.Count != 1)
                            e.Effect = DragDropEffects.Copy;
                        else if (e.KeyState != 9)
                            e.Effect = DragDropEffects.Copy;
                        else
                            e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
