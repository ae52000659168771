/*
 * Event handlers for the shipping manager screen: project-state filter changes, the edition,
 * planning, barcode and report buttons, switching between filter modes, and the packaging search
 * dialog. Most button handlers first check whether the form's Save or Cancel button is enabled,
 * call ForceUserToSave, then check again so the action runs only once nothing is pending. The
 * report button turns the selected project, carriage and shipment rows into ID criteria on a
 * ReportContext and sends it through a Function to SendRibbonDroitManager. The filter handler
 * resets the added levels and checks exactly one filter button, then either selects the target tab
 * or refreshes the data; it records the clicked button so a repeated click can be skipped. The
 * search dialog is created on first use and disposed when it closes, so the next search builds a
 * new one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Filter;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship.Search;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        private void OnProjectStateFilter_Changed(object sender, EventArgs e)
        {
            // The handler must only be attached to a ProjectManagerStateFilterSelector, because
            // the cast result is used without a null check; the selected states go straight to
            // FilterProjectsByState.
            ProjectManagerStateFilterSelector projStateFilter = sender as ProjectManagerStateFilterSelector;
            FilterProjectsByState(projStateFilter.GetSelectedValues());
        }

        #region Button Action

        private void OnEdition_Click(object sender, EventArgs e)
        {
            // An enabled Cancel button is treated as a sign of pending edits, so the user is asked
            // to save before the edition check runs.
            if (Form.tsBtnCancel.Enabled) ForceUserToSave();

            // The state is read again after the prompt, so LookForManualUpdate runs only when the
            // edits were saved or discarded; if the user kept them, the click does nothing.
            if (!Form.tsBtnCancel.Enabled) LookForManualUpdate();
        }

        private void OnPlan_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, there is no save prompt here: while Save is enabled, the
            // click is simply ignored.
            if (!Form.tsBtnSave.Enabled)
            {
                // The planning screen is opened with create, delete and modify rights all granted.
                Function function = new Function
                                    {
                                        TypeFunction = typeof(FormShpPlanningManager),
                                        bCreation = true,
                                        bDelete = true,
                                        bModification = true
                                    };
                // functionForm stays null when the planning screen is not opened, so the disposing handler
                // is attached only when a screen was actually returned.
                functionForm = SendRibbonDroitManager(function);
                if (functionForm != null)
                {
                    functionForm.SpDisposing += OnShippingPlanning_SpDisposing;
                }
            }
        }

        private void OnBarcodeInput_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled) ForceUserToSave();

            if (!Form.tsBtnCancel.Enabled)
            {
                // On the carriage level tab, carriage barcode reading is shown. On any other tab,
                // shipment barcode reading starts only if CanReadShipmentBarcode allows it.
                if (Form.spTabStrip1.SelectedTab == Form.btnLevelCarriage)
                {
                    DisplayCarriageBarcodeReading();
                }
                else if (CanReadShipmentBarcode())
                {
                    ReadShipmentBarcode();
                }
            }
        }

        private void OnPackages_Click(object sender, EventArgs e)
        {
            // This gate uses the Save button rather than Cancel; the report opens only after the
            // prompt leaves Save disabled.
            if (Form.tsBtnSave.Enabled) ForceUserToSave();

            if (!Form.tsBtnSave.Enabled)
            {
                Function function = new Function
                                    {
                                        TypeFunction = typeof(FormReportManager)
                                    };

                // The context carries the shipping module, the current user and one ID criterion
                // for each entity type with a selection.
                ReportContext parameters = new ReportContext();
                parameters.ReportModule = ReportModule.Shipping;
                parameters.UserId = CurrentUser.ID;

                // Project criteria are added only while the project filter mode is checked.
                // Carriage and shipment selections below are always considered.
                if (this.Form.btnProjectFilter.Checked)
                {
                    int[] projectFilterValues = Form.dgvProjectFilter.SelectedRow.OfType<DataGridViewRow>()
                                                    .Select(dgvr => ((Project_Row) dgvr.DataBoundItem).COM_ID.ToInt32(0))
                                                    .ToArray();
                    if (projectFilterValues.Length > 0)
                    {
                        // With one selected row, the single-value overload is used; with several,
                        // the whole array is passed. With no selection, no criterion is added and
                        // the report is not narrowed by that type.
                        if (projectFilterValues.Length > 1)parameters.AddIdListCriteria(FilterDataType.Project, true, projectFilterValues);
                        else parameters.AddIdListCriteria(FilterDataType.Project, true, projectFilterValues[0]);
                    }
                }
                
                int[] carriageValues = Form.dgvCarriages.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((Carriage_Row) dgvr.DataBoundItem).CAR_ID.ToInt32(0)).ToArray();
                if (carriageValues.Length > 0)
                {
                    // For example, three selected carriages pass an array of three CAR_IDs, while
                    // a single carriage passes carriageValues[0] alone.
                    if (carriageValues.Length > 1)parameters.AddIdListCriteria(FilterDataType.Carriage, true, carriageValues);
                    else parameters.AddIdListCriteria(FilterDataType.Carriage, true, carriageValues[0]);
                }
                
                int[] shipmentValues = Form.dgvShipments.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((Shipment_Row) dgvr.DataBoundItem).SHP_ID.ToInt32(0)).ToArray();
                if (shipmentValues.Length > 0)
                {
                    if (shipmentValues.Length > 1)
                        parameters.AddIdListCriteria(FilterDataType.Shipment, true, shipmentValues);
                    else parameters.AddIdListCriteria(FilterDataType.Shipment, true, shipmentValues[0]);
                }

                // The context travels to the report manager as the only element of the Parameter
                // array, with modification rights granted.
                function.Parameter = new object[] {parameters};
                function.bModification = true;
                SendRibbonDroitManager(function);
            }
        }

        #endregion

        #region filter

        private void OnFilterButton_Click(object sender, EventArgs e)
        {
            // A second click on the filter that is already active returns early, unless one of the
            // listed conditions on filterMefId, filterCarriageId, filterProjectId or spl forces the filter to be rebuilt anyway.
            if (selectedFilterButton == sender)
            {
                // For example, clicking btnMefFilter again while filterMefId is 5 skips this
                // return, so the method-filter view is rebuilt.
                if (!(sender == Form.btnMefFilter && filterMefId > 0))
                {
                    if (!(sender == Form.btnAnyFilter && filterCarriageId > 0))
                    {
                        if (!(sender == Form.btnProjectFilter && filterProjectId > 0))
                        {
                            if (!((sender == Form.btnProjectFilter && spl != null)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // Every mode starts from the base levels: the current filter element is cleared and
            // any levels added by earlier navigation are removed before either branch runs.
            filterElement = Element.Null;
            RemoveAllAddedLevels();

            if (sender == Form.btnAnyFilter)
            {
                Form.btnAnyFilter.Checked = true;

                Form.btnMefFilter.Checked = false;
                Form.btnCustomerFilter.Checked = false;
                Form.btnProjectFilter.Checked = false;
                Form.btnSubcontractorFilter.Checked = false;

                // The any-filter mode has no level filter tab; its data is shown from the carriage
                // level.
                Form.btnLevelFilter.Visible = false;
                Form.btnLevelFilter.LevelText = "Filtres similaires";
                Form.btnLevelFilter.Icon = Form.btnAnyFilter.Icon;
                Form.tsFilter.SelectedTab = Form.tiAnyFilter;

                selectedFilter = MainShippingFilter.AnyFilter;

                // When filterCarriageId is positive, the carriage and shipment tools are hidden and the
                // carriage and composition levels are disabled.
                if (filterCarriageId > 0)
                {
                    Form.btnShowTree.Visible = false;

                    Form.btnPackages.Visible = false;
                    Form.icVertical.Visible = false;
                    Form.carriageStateFilterSelector.Visible = false;
                    Form.btnControl.Visible = false;
                    Form.btnProduction.Visible = false;
                    Form.btnFind.Visible = false;
                    Form.btnEdition.Visible = false;
                    Form.btnPlan.Visible = false;
                    Form.btnBarCodeInput.Visible = false;
                    Form.lbActualWeight.Visible = false;
                    Form.btnLevelCarriage.Enabled = false;
                    Form.btnLevelComposition.Enabled = false;

                    treeDockPanel.SetVisibility(false);
                }

                ChangeFilter();
                // If the carriage tab is already selected, it is not assigned again;
                // RefreshData(false) is called directly instead.
                if (Form.spTabStrip1.SelectedTab != Form.btnLevelCarriage)
                {
                    Form.spTabStrip1.SelectedTab = Form.btnLevelCarriage;
                }
                else
                {
                    RefreshData(false);
                }
            }
            else
            {
                // In the other filter modes, the error filter, tile visibility and filter change
                // are applied before the button and tab states are updated.
                setErrorFilter();
                ChangeTilesVisibility();
                ChangeFilter();

                // snq is false only while the carriage state selector is reset to
                // (CarriageStateFilter)(-1), and it is set back to true right after.
                snq = false;
                Form.carriageStateFilterSelector.Value = (CarriageStateFilter) (-1);
                snq = true;

                if (sender == Form.btnProjectFilter)
                {
                    // spa is set only in the project branch; the other branches leave it
                    // unchanged.
                    spa = true;

                    Form.btnAnyFilter.Checked = false;
                    Form.btnProjectFilter.Checked = true;
                    Form.btnCustomerFilter.Checked = false;
                    Form.btnMefFilter.Checked = false;
                    Form.btnSubcontractorFilter.Checked = false;

                    Form.btnLevelFilter.LevelText = "Filtre projet";
                    Form.btnLevelFilter.Icon = Form.btnProjectFilter.Icon;
                    Form.tsFilter.SelectedTab = Form.tiProjectFilter;
                    selectedFilter = MainShippingFilter.ProjectFilter;

                    // When spl is non-null, the same tools are hidden as in the any-filter
                    // carriage case, but here the filter, carriage and shipment levels are
                    // disabled instead of carriage and composition.
                    if (spl != null)
                    {
                        Form.btnShowTree.Visible = false;

                        Form.btnPackages.Visible = false;
                        Form.icVertical.Visible = false;
                        Form.carriageStateFilterSelector.Visible = false;
                        Form.btnControl.Visible = false;
                        Form.btnProduction.Visible = false;
                        Form.btnFind.Visible = false;
                        Form.btnEdition.Visible = false;
                        Form.btnPlan.Visible = false;
                        Form.btnBarCodeInput.Visible = false;
                        Form.lbActualWeight.Visible = false;
                        Form.btnLevelFilter.Enabled = false;
                        Form.btnLevelCarriage.Enabled = false;
                        Form.btnLevelShipment.Enabled = false;

                        treeDockPanel.SetVisibility(false);
                    }
                }
                else if (sender == Form.btnCustomerFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProjectFilter.Checked = false;
                    Form.btnCustomerFilter.Checked = true;
                    Form.btnMefFilter.Checked = false;
                    Form.btnSubcontractorFilter.Checked = false;

                    Form.btnLevelFilter.LevelText = "Filtre secteur";
                    Form.btnLevelFilter.Icon = Form.btnCustomerFilter.Icon;
                    Form.tsFilter.SelectedTab = Form.tiCustomerFilter;
                    selectedFilter = MainShippingFilter.CustomerFilter;
                }
                else if (sender == Form.btnMefFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProjectFilter.Checked = false;
                    Form.btnCustomerFilter.Checked = false;
                    Form.btnMefFilter.Checked = true;
                    Form.btnSubcontractorFilter.Checked = false;

                    Form.btnLevelFilter.LevelText = "Filtre méthode";
                    Form.btnLevelFilter.Icon = Form.btnMefFilter.Icon;
                    Form.tsFilter.SelectedTab = Form.tiMefFilter;
                    selectedFilter = MainShippingFilter.MefFilter;
                }
                else if (sender == Form.btnSubcontractorFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProjectFilter.Checked = false;
                    Form.btnCustomerFilter.Checked = false;
                    Form.btnMefFilter.Checked = false;
                    Form.btnSubcontractorFilter.Checked = true;

                    Form.btnLevelFilter.LevelText = "Filtre Sous-Traitant";
                    Form.btnLevelFilter.Icon = Form.btnSubcontractorFilter.Icon;
                    Form.tsFilter.SelectedTab = Form.tiSubcontractorFilter;
                    selectedFilter = MainShippingFilter.Subcontractor;
                }

                // Every mode except any-filter clears the level's selected element and shows the
                // level filter tab before moving to it.
                Form.btnLevelFilter.SelectedElement = string.Empty;
                Form.btnLevelFilter.Visible = true;
                // As in the any-filter branch, the tab is only assigned when it differs; otherwise
                // the data is refreshed explicitly.
                if (Form.spTabStrip1.SelectedTab != Form.btnLevelFilter)
                {
                    Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
                }

                else
                {
                    RefreshData(false);
                }
            }

            // The tab title refresh and strip repaint run after both branches, so they reflect the
            // newly chosen mode.
            RefreshOngletTitle();
            Form.spTabStrip1.Refresh();
            // The filter is remembered so that the early return at the top can recognise a
            // repeated click; the cast leaves selectedFilterButton null when the sender is not a ButtonItem.
            selectedFilterButton = sender as ButtonItem;

            // SetFilterActive runs last, after the mode, the tabs and the remembered button are
            // all updated.
            SetFilterActive();
        }
        #endregion

        #region Find Item

        private void OnFind_Click(object sender, EventArgs e)
        {
            // The click is logged before the save prompt, so it is recorded even if the search
            // never opens.
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnFind);
            // Here ForceUserToSave returns a flag, and the search opens only when it is true.
            if (ForceUserToSave())
            {
                // The search manager is built and loaded once. Later clicks reuse it until its
                // FormClosed handler discards it.
                if (packagingSearchManager == null)
                {
                    packagingSearchManager = new FormPackagingSearchManager(SearchTarget.Shipping,
                        packageTypeTable, OnSearchPackagingCompleted);
                    packagingSearchManager.FormClosed += FormSearchFormClosed;
                    packagingSearchManager.Load();
                }

                // The dialog is modal, so the shipping screen waits until the search is closed.
                packagingSearchManager.ShowDialog();
            }
        }

        private void FormSearchFormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler is unsubscribed before disposing. Setting the field to null makes the
            // next OnFind_Click create and load a fresh instance.
            packagingSearchManager.FormClosed -= FormSearchFormClosed;
            packagingSearchManager.Dispose();
            packagingSearchManager = null;
        }


        #endregion
    }
}
