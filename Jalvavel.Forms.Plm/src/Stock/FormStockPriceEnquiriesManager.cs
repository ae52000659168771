/*
 * Lists stock price enquiries and lets the user narrow them by a project or contract picked in a
 * second filter grid, and by status and production-change selectors. Selector changes and tab
 * switches lead to RefreshCurrentTab, ReloadPriceEnquiries or LoadFilterData, which start the
 * grids' automatic loading. The LoadingDataAuto handlers then fetch view-model lists through
 * stockContext.StockMgrApiCaller, and the completion handlers update tab enablement, the status
 * text and the grid rights. Deletions are queued while the save button is enabled and reach the
 * API only in AfterSave. Selector values are restored from configuration when the form becomes
 * visible and written back before it closes.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.ProjectManager;
using ElnoRa.Data.Alridex.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockPriceEnquiriesManager : FormStandardManager<FormStockPriceEnquiries>
    {
        #region Fields - Auto-generated

        /// <summary>
        /// Row picked in the filter grid, or null when nothing with a real Id is selected or the
        /// filter is None. GetPriceEnquiries uses its Id as the project or contract key, and new or
        /// opened enquiry forms receive it.
        /// </summary>
        private IViewModelObjectBase selectedFilterItem;
        /// <summary>
        /// Filled only when Param.DrawingStatus is set; otherwise it stays null and is still passed
        /// to the filter column builder in ApplyFilter.
        /// </summary>
        private DrawingStatusCollection drawingStatusCollection;
        /// <summary>
        /// Assigned by the StockContext constructor only after the parameterless constructor has
        /// run. It supplies the API caller, the rights checks and the level management mode, and
        /// every child context is built from it.
        /// </summary>
        private StockContext stockContext;

        #endregion

        #region Fields - Manual

        /// <summary>
        /// Ids marked for deletion while a save is pending. A HashSet means a row deleted twice
        /// before saving is sent once. It is created in DgvPriceEnquiries_BeforeDelete and consumed
        /// in AfterSave.
        /// </summary>
        private HashSet<int> priceEnquiryIdsToDelete;

        #endregion

        #region Constants - Manual - Private

        /// <summary>
        /// Resource-backed strings resolved once, when the type is initialized. Settings keys come
        /// in separate Load and Save fields, read by LoadSettings and SaveSettings respectively.
        /// </summary>
        private static readonly string PriceEnquiryContextMenuName = aps.aicm(220977);
        private static readonly string ProjectStateLoadSuffix = aps.aicm(221033);
        private static readonly string ProjectStateSaveSuffix = aps.aicm(220540);
        private static readonly string LevelBindingPropertyName = aps.aicm(221000);
        private static readonly string LevelBindingDataMember = aps.aicm(221097);
        private static readonly string FilterSettingLoadKey = aps.aicm(221172);
        private static readonly string StatusFilterSettingLoadKey = aps.aicm(221151);
        private static readonly string ProductionChangeSettingLoadKey = aps.aicm(220688);
        private static readonly string FilterSettingSaveKey = aps.aicm(220810);
        private static readonly string StatusFilterSettingSaveKey = aps.aicm(220878);
        private static readonly string StatusFilterSeparator = aps.aicm(220479);
        private static readonly string ProductionChangeSettingSaveKey = aps.aicm(220417);
        private static readonly string AllFilterItemsWord = aps.aicm(219942);
        private static readonly string NomenclatureFilterItemsWord = aps.aicm(219951);
        private static readonly string DefaultItemsWord = aps.aicm(220381);
        private static readonly string NoFilterItemsWord = aps.aicm(219960);
        private static readonly string StateStringFormat = aps.aicm(219913);
        private static readonly string ChangeStatusTitleWord = aps.aicm(220018);
        private static readonly string ConfirmChangeStatusWord = aps.aicm(219970);
        private static readonly string DeleteTitleWord = aps.aicm(220593);
        private static readonly string CannotDeleteStatusWord = aps.aicm(220546);
        private static readonly string NumberStatusSeparator = aps.aicm(220572);
        private static readonly string ConfirmDeleteWithResponseWord = aps.aicm(220640);
        private const string PriceEnquiryFilterSetting = "FormStockPriceEnquiries-PriceEnquiryFilter";
        private const string PriceEnquiryStatusFilterSetting = "FormStockPriceEnquiries-PriceEnquiryStatusFilter";
        private const string PriceEnquiryProductionChangeFilterSetting = "FormStockPriceEnquiries-PriceEnquiryProductionChangeFilter";

        #endregion

        #region Properties - Auto-generated - Private

        /// <summary>
        /// Wraps the filter selector's value. The setter assigns only on a real change, so an
        /// unchanged value never reassigns the selector and never reaches its ValueChanged handler,
        /// which would call ApplyFilter again.
        /// </summary>
        private PriceEnquiryFilter SelectedFilter
        {
            get
            {
                return Form.stockPriceEnquiriesSelector.Value;
            }
            set
            {
                if (Form.stockPriceEnquiriesSelector.Value != value)
                {
                    Form.stockPriceEnquiriesSelector.Value = value;
                }
            }
        }

        #endregion

        #region Properties - Manual - Private

        /// <summary>
        /// -1 until Open runs, then the parsed key. It is the first argument of every list call to
        /// the API.
        /// </summary>
        private int openedId = -1;

        #endregion

        #region Constructors - Manual - Public

        /// <summary>
        /// The status and project-state selectors start disabled; EnableSelectors and ApplyFilter
        /// enable them later. The binding source gets a list type so the columns can bind before
        /// any rows arrive. The project-state selector is shown, and restored from the user's last
        /// choice, only when drawing statuses are on. The constructor ends by applying the None
        /// filter and loading the enquiry grid.
        /// </summary>
        public FormStockPriceEnquiriesManager()
        {
            Form.pnlMain.Dock = DockStyle.Fill;
            Form.tsFilter.Visible = false;
            DisableBtnDelete = true;
            Form.spTabStrip1.SelectedTab = Form.btnLevelPriceEnquiries;
            Form.tsFilter.SelectedTab = Form.tiFilter;
            Form.stockPriceEnquiriesStatusSelector.Enabled = false;
            Form.projectMgrStateFilterSelector.Enabled = false;
            // A Type as DataSource gives the BindingSource the item schema without any rows.
            Form.bsPriceEnquiries.DataSource = typeof(PriceEnquiryViewModelList);
            Form.dgvPriceEnquiries.SP_ContextMenuBar = Form.cmbPriceEnquiry;
            Form.dgvPriceEnquiries.SP_ContextMenuName = PriceEnquiryContextMenuName;
            Form.stockPriceEnquiriesStatusSelector.MultiSelection = true;
            // With drawing statuses off, the project-state selector is hidden and set to all
            // statuses, so the hidden selector cannot narrow the project list when GetProjects
            // reads it.
            if (Param.DrawingStatus)
            {
                Form.projectMgrStateFilterSelector.Mode = ProjectManagerStateFilterSelectorMode.StockFilter;
                Form.projectMgrStateFilterSelector.Visible = true;
                Form.projectMgrStateFilterSelector.SetSelectedValues(Form.projectMgrStateFilterSelector.GetLastSelectionUser($"{Form.Name}{ProjectStateLoadSuffix}"));
                drawingStatusCollection = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
                SP_Traduction.TradProjectStatusTypeCollection(drawingStatusCollection, false);
            }
            else
            {
                Form.projectMgrStateFilterSelector.Visible = false;
                Form.projectMgrStateFilterSelector.Value = DrawingStatus.AllStatus;
            }
            // ApplyFilter(None) hides the filter tab, drops any filter item and selects the
            // enquiries tab. ReloadPriceEnquiries then clears that tab's selection text and starts
            // the grid load.
            ApplyFilter(PriceEnquiryFilter.None);
            ReloadPriceEnquiries();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so all of its setup happens before
        /// stockContext is assigned. Columns depend on the level management mode. The filter button
        /// that does not fit the mode is hidden, and in contract mode the project-state selector is
        /// hidden too.
        /// </summary>
        public FormStockPriceEnquiriesManager(StockContext stockContext) : this()
        {
            this.stockContext = stockContext;
            BuildPriceEnquiriesColumns();
            if (this.stockContext.StockLevelManagement == StockLevelManagement.Contract)
            {
                Form.stockPriceEnquiriesSelector.HideButton(PriceEnquiryFilter.Project);
                Form.projectMgrStateFilterSelector.Visible = false;
            }
            else if (this.stockContext.StockLevelManagement == StockLevelManagement.Project)
            {
                Form.stockPriceEnquiriesSelector.HideButton(PriceEnquiryFilter.Contract);
            }
        }

        #endregion

        #region Methods - Manual - Protected

        /// <summary>
        /// Subscribes every handler and binds a property of the enquiries level button to the
        /// enquiries binding source through the looked-up names. UnhandleEvents must remove exactly
        /// this set and clear that binding.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.stockPriceEnquiriesSelector.ValueChanged += StockPriceEnquiriesSelector_ValueChanged;
            Form.bsPriceEnquiries.CurrentItemChanged += BsPriceEnquiries_CurrentItemChanged;
            Form.cmbPriceEnquiry.PopupOpen += CmbPriceEnquiry_PopupOpen;
            Form.btnLevelPriceEnquiries.DataBindings.Add(new Binding(LevelBindingPropertyName, Form.bsPriceEnquiries, LevelBindingDataMember, true));
            Form.dgvFilter.LoadDataAutoCompleted += DgvFilter_LoadDataAutoCompleted;
            Form.btnResponse.Click += BtnResponse_Click;
            Form.spTabStrip1.SelectedTabChanged += SpTabStrip1_SelectedTabChanged;

            Form.btnExport.Click += BtnExport_Click;
            Form.projectMgrStateFilterSelector.ValueChanged += ProjectMgrStateFilterSelector_ValueChanged;
            Form.btnCopy.Click += BtnCopy_Click;
            Form.bsFilter.CurrentItemChanged += BsFilter_CurrentItemChanged;
            Form.dgvPriceEnquiries.LoadingDataAuto += DgvPriceEnquiries_LoadingDataAuto;
            Form.dgvPriceEnquiries.BeforeDelete += DgvPriceEnquiries_BeforeDelete;
            Form.btnChangeStatus.Click += BtnChangeStatus_Click;
            Form.stockPriceEnquiriesStatusSelector.ValueChanged += StockPriceEnquiriesStatusSelector_ValueChanged;
            Form.dgvFilter.BeginLoadDataAuto += DgvFilter_BeginLoadDataAuto;
            Form.dgvPriceEnquiries.BeginLoadDataAuto += DgvPriceEnquiries_BeginLoadDataAuto;
            Form.dgvPriceEnquiries.LoadDataAutoCompleted += DgvPriceEnquiries_LoadDataAutoCompleted;
            Form.dgvPriceEnquiries.CellDoubleClick += DgvPriceEnquiries_CellDoubleClick;
            Form.btnRefresh.Click += BtnRefresh_Click;
            Form.dgvPriceEnquiries.ClickBtnNew += DgvPriceEnquiries_ClickBtnNew;
            Form.dgvFilter.LoadingDataAuto += DgvFilter_LoadingDataAuto;
            Form.stockPriceEnquiriesProductionChangeSelector.ValueChanged += StockPriceEnquiriesProductionChangeSelector_ValueChanged;
        }

        /// <summary>
        /// Mirrors HandleEvents. Each -= is independent, so the order here need not match. Clearing
        /// DataBindings removes the binding added there.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.stockPriceEnquiriesStatusSelector.ValueChanged -= StockPriceEnquiriesStatusSelector_ValueChanged;
            Form.dgvPriceEnquiries.ClickBtnNew -= DgvPriceEnquiries_ClickBtnNew;
            Form.stockPriceEnquiriesProductionChangeSelector.ValueChanged -= StockPriceEnquiriesProductionChangeSelector_ValueChanged;
            Form.btnCopy.Click -= BtnCopy_Click;
            Form.cmbPriceEnquiry.PopupOpen -= CmbPriceEnquiry_PopupOpen;
            Form.dgvPriceEnquiries.BeforeDelete -= DgvPriceEnquiries_BeforeDelete;
            Form.btnChangeStatus.Click -= BtnChangeStatus_Click;
            Form.btnResponse.Click -= BtnResponse_Click;
            Form.bsFilter.CurrentItemChanged -= BsFilter_CurrentItemChanged;
            Form.spTabStrip1.SelectedTabChanged -= SpTabStrip1_SelectedTabChanged;
            Form.bsPriceEnquiries.CurrentItemChanged -= BsPriceEnquiries_CurrentItemChanged;
            Form.btnRefresh.Click -= BtnRefresh_Click;
            Form.dgvPriceEnquiries.BeginLoadDataAuto -= DgvPriceEnquiries_BeginLoadDataAuto;
            Form.btnLevelPriceEnquiries.DataBindings.Clear();
            Form.dgvPriceEnquiries.CellDoubleClick -= DgvPriceEnquiries_CellDoubleClick;
            Form.btnExport.Click -= BtnExport_Click;
            Form.dgvFilter.BeginLoadDataAuto -= DgvFilter_BeginLoadDataAuto;
            Form.dgvPriceEnquiries.LoadingDataAuto -= DgvPriceEnquiries_LoadingDataAuto;
            Form.dgvFilter.LoadingDataAuto -= DgvFilter_LoadingDataAuto;
            Form.projectMgrStateFilterSelector.ValueChanged -= ProjectMgrStateFilterSelector_ValueChanged;
            Form.dgvFilter.LoadDataAutoCompleted -= DgvFilter_LoadDataAutoCompleted;
            Form.stockPriceEnquiriesSelector.ValueChanged -= StockPriceEnquiriesSelector_ValueChanged;
            Form.dgvPriceEnquiries.LoadDataAutoCompleted -= DgvPriceEnquiries_LoadDataAutoCompleted;
        }

        /// <summary>
        /// The key is converted with ToInt32 and a default of 0; the result scopes all later list
        /// calls.
        /// </summary>
        protected override void Open(string Key)
        {
            base.Open(Key);
            openedId = Key.ToInt32(0);
        }

        /// <summary>
        /// Order matters. The display unit is set first, then LoadSettings restores the selectors,
        /// whose ValueChanged handlers may start loads of their own. Finally the visible tab is
        /// refreshed with the restored values.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            stockContext.DisplayUnit = StockContext.GetDisplayUnit(Form.Name, false);
            LoadSettings();
            RefreshCurrentTab();
        }

        /// <summary>
        /// Saves the selectors after the base close logic.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();

            SaveSettings();
        }

        /// <summary>
        /// Reloads only when the closed child reports an action, so closing an untouched child does
        /// not query the server again. For an enquiry form, either its own last action or the last
        /// action of a form it opened counts. For a response form, only its own last action counts.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            if (managedForm is FormStockPriceEnquiryManager priceEnquiryManager)
            {
                if (priceEnquiryManager.LastAction != FormStandardAction.Undefined)
                {
                    RefreshCurrentTab();
                }
                else if (priceEnquiryManager.OpenFormLastAction != FormStandardAction.Undefined)
                {
                    RefreshCurrentTab();
                }
            }
            else if (managedForm is FormStockPriceResponseManager priceResponseManager)
            {
                if (priceResponseManager.LastAction != FormStandardAction.Undefined)
                {
                    RefreshCurrentTab();
                }
            }
        }

        /// <summary>
        /// Sends all queued deletions in one call. A failure is only shown. The UI is then
        /// re-enabled and reloaded either way, so the grid shows what the server holds. All of this
        /// runs before base.AfterSave.
        /// </summary>
        protected override void AfterSave()
        {
            if (priceEnquiryIdsToDelete?.Any() == true)
            {
                try
                {
                    stockContext.StockMgrApiCaller.DeletePriceEnquiriesAndDetalsByIds(priceEnquiryIdsToDelete);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e);
                }
            }

            UpdateTabStripEnabled();
            UpdateFunction();
            RefreshCurrentTab();
            base.AfterSave();
        }

        /// <summary>
        /// Save and cancel are disabled first, so UpdateTabStripEnabled sees nothing pending and
        /// enables the tabs again. Reloading brings back rows that were only removed locally. With
        /// save now disabled, the next delete starts a fresh id set instead of adding to the
        /// abandoned one.
        /// </summary>
        protected override void Cancel()
        {
            Enable_BtnSave(false);
            Enable_BtnCancel(false);
            UpdateTabStripEnabled();
            UpdateFunction();
            RefreshCurrentTab();
            base.Cancel();
        }

        #endregion

        #region Event Handlers - Manual - Priviate

        /// <summary>
        /// ApplyFilter can show or hide the filter tab, so the tab strip is repainted afterwards.
        /// </summary>
        private void StockPriceEnquiriesSelector_ValueChanged(object sender, EventArgs e)
        {
            ApplyFilter(SelectedFilter);
            Form.spTabStrip1.Refresh();
        }

        /// <summary>
        /// A status change reloads the enquiries and switches to their tab. The level button is
        /// repainted to drop its cleared selection text.
        /// </summary>
        private void StockPriceEnquiriesStatusSelector_ValueChanged(object sender, EventArgs e)
        {
            ReloadPriceEnquiries();
            Form.btnLevelPriceEnquiries.Refresh();
        }

        /// <summary>
        /// Same handling as a status change: reload the enquiries and repaint the level button.
        /// </summary>
        private void StockPriceEnquiriesProductionChangeSelector_ValueChanged(object sender, EventArgs e)
        {
            ReloadPriceEnquiries();
            Form.btnLevelPriceEnquiries.Refresh();
        }

        /// <summary>
        /// The project-state filter only narrows the project list, so only the filter grid reloads.
        /// </summary>
        private void ProjectMgrStateFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            LoadFilterData();
        }

        /// <summary>
        /// Ignored while deletions wait for a save. A reload then would show the removed rows again
        /// while their ids are still queued.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false)
            {
                RefreshCurrentTab();
            }
        }

        /// <summary>
        /// Acts only on the enquiries tab and only when nothing is waiting to be saved.
        /// </summary>
        private void BtnChangeStatus_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false && Form.spTabStrip1.SelectedTab == Form.btnLevelPriceEnquiries)
            {
                ChangeStatus();
            }
        }

        /// <summary>
        /// Same guard as the status change: enquiries tab and no pending save.
        /// </summary>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false && Form.spTabStrip1.SelectedTab == Form.btnLevelPriceEnquiries)
            {
                CopyPriceEnquiry();
            }
        }

        /// <summary>
        /// Opens the response form for the current enquiry with modify-only rights and no
        /// new-record or next-input buttons. The using block disposes the manager after the modal
        /// form closes, and OnOpenFormClosed decides whether to reload.
        /// </summary>
        private void BtnResponse_Click(object sender, EventArgs e)
        {
            if (!(Form.bsPriceEnquiries.Current is PriceEnquiryViewModel priceEnquiry))
            {
                return;
            }

            using (var mgr = new FormStockPriceResponseManager(new StockPriceEnquiryContext(stockContext)
            {
                PriceEnquiry = priceEnquiry.ModelObject
            }))
            {
                mgr.SetDroits(new Function
                              {
                                  bCreation = false,
                                  bModification = true,
                                  bDelete = false
                              });
                mgr.DisableBtnNew = true;
                mgr.DisableBtnNextDbInput = true;
                mgr.Load();
                OpenModalManagedForm(mgr);
            }
        }

        /// <summary>
        /// The export dialog gets the API caller and the current enquiry's id before Load; nothing
        /// happens without a current enquiry.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            if (!(Form.bsPriceEnquiries.Current is PriceEnquiryViewModel priceEnquiry))
            {
                return;
            }

            using (var mgr = new FormStockPriceEnquiryExportManager())
            {
                mgr.ApiCaller = stockContext.StockMgrApiCaller;
                mgr.PriceEnquiryId = priceEnquiry.Id;
                mgr.Load();
                mgr.ShowDialog();
            }
        }

        /// <summary>
        /// Recomputes the menu items every time the context menu opens. Export and response need no
        /// pending save and an enquiry that is not closed and has details. Copy needs exactly one
        /// selected row. The current function's rights are then ANDed in. Change status is only
        /// narrowed here, never set to true. For response, the price-response function is used when
        /// it exists, otherwise the current function.
        /// </summary>
        private void CmbPriceEnquiry_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            bool canExportAndResponse = false;
            bool noSaveAction = Form.tsBtnSave.Enabled == false;
            bool hasDetails = false;
            if (Form.bsPriceEnquiries.Current is PriceEnquiryViewModel priceEnquiry)
            {
                // Example: a Sent enquiry with details, nothing pending, and a current function
                // without the creation right. Export ends disabled, while response stays enabled
                // if the price-response function allows creation.
                canExportAndResponse = priceEnquiry.Status != PriceEnquiryStatusValue.Closed;
                hasDetails = priceEnquiry.HasDetails;
            }

            Form.btnExport.Enabled = noSaveAction && canExportAndResponse && hasDetails;
            Form.btnResponse.Enabled = noSaveAction && canExportAndResponse && hasDetails;
            Form.btnCopy.Enabled = Form.dgvPriceEnquiries.SelectedRow.Count == 1;
            if (stockContext.CurrentFunction != null)
            {
                Form.btnExport.Enabled &= stockContext.CurrentFunction.bCreation;
                Form.btnChangeStatus.Enabled &= stockContext.CurrentFunction.bModification;
                Form.btnCopy.Enabled &= stockContext.CurrentFunction.bCreation;
            }

            var function = stockContext.GetPriceResponseFunction();
            function ??= stockContext.CurrentFunction;
            if (function != null)
            {
                Form.btnResponse.Enabled &= function.bCreation;
            }
        }

        /// <summary>
        /// Every tab switch reloads the grid that became visible.
        /// </summary>
        private void SpTabStrip1_SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
        {
            RefreshCurrentTab();
        }

        /// <summary>
        /// While either grid is loading, the new current row is not taken: selectedFilterItem keeps
        /// its value and only the label is blanked. Otherwise a row whose Id is -1 counts as no
        /// selection. In every case the enquiries label is cleared, the selectors are enabled again
        /// for the current tab and the status text is updated.
        /// </summary>
        private void BsFilter_CurrentItemChanged(object sender, EventArgs e)
        {
            if (IsLoading() == false)
            {
                if (Form.bsFilter.Current is IViewModelObjectBase currentData && currentData.Id != -1)
                {
                    Form.btnLevelFilter.SelectedElement = currentData.DisplayName;
                    selectedFilterItem = currentData;
                }
                else
                {
                    selectedFilterItem = null;
                    Form.btnLevelFilter.SelectedElement = string.Empty;
                }
            }
            else
            {
                Form.btnLevelFilter.SelectedElement = string.Empty;
            }

            Form.btnLevelPriceEnquiries.SelectedElement = string.Empty;
            EnableSelectors(true);
            UpdateStateString();
        }

        private void BsPriceEnquiries_CurrentItemChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the filter grid's automatic load starts.
        /// </summary>
        private void DgvFilter_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            UpdateTabStripEnabled(); // To make sure, from the beginning, that we will have the correct state for disabling the tabs
        }

        /// <summary>
        /// Supplies the filter grid's rows. The value is null for the None filter or when the fetch
        /// fails.
        /// </summary>
        private void DgvFilter_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = GetFilterDataSource();
        }

        /// <summary>
        /// A load error is shown, but the current item is still reset. ResetCurrentItem raises
        /// CurrentItemChanged, so BsFilter_CurrentItemChanged runs on the new list and updates
        /// selectedFilterItem and the label.
        /// </summary>
        private void DgvFilter_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            if (Form.bsFilter.DataSource != null)
            {
                Form.bsFilter.ResetCurrentItem();
            }

            UpdateTabStripEnabled(); // To make sure, from the beginning, that we will have the correct state for disabling the tabs
            UpdateStateString();
        }

        /// <summary>
        /// Runs when the enquiry grid's automatic load starts.
        /// </summary>
        private void DgvPriceEnquiries_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            UpdateTabStripEnabled(); // To make sure, from the beginning, that we will have the correct state for disabling the tabs
        }

        /// <summary>
        /// This source is never null; GetPriceEnquiries returns an empty list on failure.
        /// </summary>
        private void DgvPriceEnquiries_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = GetPriceEnquiries();
        }

        /// <summary>
        /// Besides the tab state and status text, the grid rights are recomputed, because the right
        /// to create depends on the selected statuses.
        /// </summary>
        private void DgvPriceEnquiries_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            UpdateTabStripEnabled(); // To make sure, from the beginning, that we will have the correct state for disabling the tabs
            UpdateStateString();
            UpdateFunction();
        }

        /// <summary>
        /// Opens a blank enquiry form preset with the selected project or contract. It gets full
        /// rights here, but UpdateFunction still decides whether the grid's new button is offered.
        /// </summary>
        private void DgvPriceEnquiries_ClickBtnNew(object sender, EventArgs e)
        {
            try
            {
                // An enabled cancel button means changes are pending. ForceUserToSave lets the
                // user resolve them. If cancel is still enabled afterwards, the user stayed and no
                // form opens.
                if (Form.tsBtnCancel.Enabled)
                {
                    ForceUserToSave();
                    if (Form.tsBtnCancel.Enabled) // User likes to stay on the form
                    {
                        return;
                    }
                }

                // Held true while the modal child is open. The finally block resets it even if
                // loading or showing the child throws.
                SuspendBindingNormeLinBase = true;
                var priceEnquiryContext = new StockPriceEnquiryContext(stockContext);
                using (var mgr = new FormStockPriceEnquiryManager(selectedFilterItem, priceEnquiryContext))
                {
                    mgr.SetDroits(new Function
                                  {
                                      bCreation = true,
                                      bModification = true,
                                      bDelete = true
                                  });
                    mgr.CreationMode = true;
                    mgr.DisableBtnNextDbInput = false;
                    mgr.Load();
                    OpenModalManagedForm(mgr);
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
        }

        /// <summary>
        /// Same path as the menu's edit action, including its guard against pending changes.
        /// </summary>
        private void DgvPriceEnquiries_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditCurrentPriceEnquiry();
        }

        /// <summary>
        /// Queues the selected enquiries for deletion instead of deleting them at once. A fresh set
        /// is started when nothing is pending, so several deletes before one save add up. A closed
        /// enquiry cancels the whole operation. Otherwise the server is asked which ids have
        /// responses, and one confirmation covers all of them. Example: three rows selected, one
        /// with a response. One Yes/No prompt appears. No keeps all three; Yes queues the three ids
        /// and locks selectors and tabs until save or cancel.
        /// </summary>
        private void DgvPriceEnquiries_BeforeDelete(object sender, CancelEventArgs e)
        {
            if (!Form.tsBtnSave.Enabled || priceEnquiryIdsToDelete == null)
            {
                priceEnquiryIdsToDelete = new HashSet<int>();
            }

            string mb_title = Traduction.TradWord(DeleteTitleWord);
            var idsToDelete = new HashSet<int>();
            if (Form.dgvPriceEnquiries.SelectedRow.Count > 0)
            {
                foreach (DataGridViewRow row in Form.dgvPriceEnquiries.SelectedRow)
                {
                    if (row.DataBoundItem is PriceEnquiryViewModel priceEnquiry)
                    {
                        // Stops at the first closed row and names it in the message. Ids collected
                        // before it are dropped because e.Cancel is set.
                        if (priceEnquiry.Status == PriceEnquiryStatusValue.Closed)
                        {
                            string statusName = string.Format(Traduction.TradWord(CannotDeleteStatusWord), priceEnquiry.Status.GetTrad());
                            e.Cancel = true;
                            MessageBox.Show(priceEnquiry.Number + NumberStatusSeparator + statusName, mb_title, SP_Message_Image.Exclamation, System.Windows.Forms.MessageBoxButtons.OK);
                            break;
                        }

                        idsToDelete.Add(priceEnquiry.Id);
                    }
                }

                if (e.Cancel == false && idsToDelete.Any())
                {
                    // HasPriceResponse is read from the server with only that expansion, not from
                    // the grid rows.
                    var responses = stockContext.StockMgrApiCaller.GetPriceEnquiryByIds(PriceEnquiryExpandMode.HasPriceResponse,
                                                                                        PriceEnquiryDetailExpandMode.None,
                                                                                        PriceResponseExpandMode.None,
                                                                                        idsToDelete);
                    var hasAtLeastOnePriceResponse = false;
                    foreach (DataGridViewRow row in Form.dgvPriceEnquiries.SelectedRow)
                    {
                        if (!(row.DataBoundItem is PriceEnquiryViewModel priceEnquiry))
                        {
                            continue;
                        }

                        // A row missing from the server result counts as having no response.
                        var response = responses.FirstOrDefault(x => x.Id == priceEnquiry.Id);
                        if (response?.HasPriceResponse == true)
                        {
                            hasAtLeastOnePriceResponse = true;
                            break;
                        }
                    }

                    if (hasAtLeastOnePriceResponse && MessageBox.Show(Traduction.TradWord(ConfirmDeleteWithResponseWord), mb_title, SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }

                    if (e.Cancel == false)
                    {
                        foreach (var id in idsToDelete)
                        {
                            priceEnquiryIdsToDelete.Add(id);
                        }

                        Enable_BtnSave(true);
                        Enable_BtnCancel(true);
                        EnableSelectors(false);
                        UpdateTabStripEnabled();
                        // Passing false forbids creating new enquiries while deletions are
                        // pending; deleting stays allowed within the user's rights.
                        UpdateFunction(false);
                    }
                }
            }
        }

        #endregion

        #region Methods - Manual - Private

        /// <summary>
        /// Column layout depends on whether stock levels are managed by contract or by project.
        /// </summary>
        private void BuildPriceEnquiriesColumns()
        {
            BuildStockColumns.PriceEnquiries(Form.dgvPriceEnquiries, stockContext.StockLevelManagement);
        }

        private void LoadFilterData()
        {
            Form.dgvFilter.LoadDataAuto();
        }

        private void LoadPriceEnquiriesData()
        {
            Form.dgvPriceEnquiries.LoadDataAuto();
        }

        /// <summary>
        /// Project and Contract show the filter tab with the selector's icon and description,
        /// rebuild the filter grid's columns for that filter and load it. Only Project enables the
        /// project-state selector. Any other value hides the filter tab, drops selectedFilterItem,
        /// selects the enquiries tab, clears the status text and reloads.
        /// </summary>
        private void ApplyFilter(PriceEnquiryFilter filter)
        {
            Form.projectMgrStateFilterSelector.Enabled = filter == PriceEnquiryFilter.Project;
            if (filter == PriceEnquiryFilter.Project || filter == PriceEnquiryFilter.Contract)
            {
                Form.btnLevelFilter.SelectedElement = string.Empty;
                Form.btnLevelFilter.Visible = true;
                Form.btnLevelFilter.Icon = Form.stockPriceEnquiriesSelector.GetCurrentIcon();
                Form.btnLevelFilter.LevelText = Form.stockPriceEnquiriesSelector.Value.GetDescription();
                Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
                BuildStockColumns.PriceEnquiriesFilter(Form.dgvFilter, filter, drawingStatusCollection);
                Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
                if (Form.tsFilter.SelectedTab != Form.tiFilter)
                {
                    Form.tsFilter.SelectedTab = Form.tiFilter;
                }

                LoadFilterData();
                return;
            }

            Form.btnLevelFilter.Visible = false;
            selectedFilterItem = null;
            if (Form.spTabStrip1.SelectedTab != Form.btnLevelPriceEnquiries)
            {
                Form.spTabStrip1.SelectedTab = Form.btnLevelPriceEnquiries;
            }

            SetStateString("");
            RefreshCurrentTab();
        }

        /// <summary>
        /// Clears the selection text and selects the enquiries tab before loading, so a status or
        /// production-change filter applies to the grid the user is looking at.
        /// </summary>
        private void ReloadPriceEnquiries()
        {
            Form.btnLevelPriceEnquiries.SelectedElement = string.Empty;
            Form.spTabStrip1.SelectedTab = Form.btnLevelPriceEnquiries;
            LoadPriceEnquiriesData();
        }

        /// <summary>
        /// Either grid showing its wait animation counts as loading.
        /// </summary>
        private bool IsLoading()
        {
            return Form.dgvFilter.EnableWaitAnim || Form.dgvPriceEnquiries.EnableWaitAnim;
        }

        /// <summary>
        /// The status and production-change selectors only narrow the enquiry grid, so they are
        /// enabled only on its tab; the filter selector follows the flag alone. Example: true while
        /// the filter tab is shown leaves both narrowing selectors disabled.
        /// </summary>
        private void EnableSelectors(bool enabled = true)
        {
            Form.stockPriceEnquiriesStatusSelector.Enabled = enabled && Form.spTabStrip1.SelectedTab == Form.btnLevelPriceEnquiries;
            Form.stockPriceEnquiriesProductionChangeSelector.Enabled = enabled && Form.spTabStrip1.SelectedTab == Form.btnLevelPriceEnquiries;
            Form.stockPriceEnquiriesSelector.Enabled = enabled;
        }

        /// <summary>
        /// Null for the None filter or any value other than Project and Contract.
        /// </summary>
        private ISortableBindingList GetFilterDataSource()
        {
            ISortableBindingList ret = null;
            switch (SelectedFilter)
            {
                case PriceEnquiryFilter.Project:
                {
                    ret = GetProjects();
                    break;
                }

                case PriceEnquiryFilter.Contract:
                {
                    ret = GetContracts();
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Any failure is shown and null returned, so the filter grid gets no rows.
        /// </summary>
        private ISortableBindingList GetContracts()
        {
            try
            {
                return ContractViewModelList.ToViewModelObjectList(stockContext.StockMgrApiCaller.GetContractsList(openedId,
                                                                                                                   ContractExpandMode.None),
                                                                   false);
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }

            return null;
        }

        /// <summary>
        /// State narrowing applies only while the state selector is enabled, which ApplyFilter
        /// allows only under the Project filter. A 404 from the API yields null without a message;
        /// other failures are shown and also yield null.
        /// </summary>
        private ISortableBindingList GetProjects()
        {
            try
            {
                var status = ProjectStatusFilter.All;
                if (Form.projectMgrStateFilterSelector.Enabled == true)
                {
                    status = Form.projectMgrStateFilterSelector.GetSelectedValues().ToProjectStatusFilter();
                }
                else
                {
                    status = ProjectStatusFilter.All;
                }

                return ProjectViewModelList.ToViewModelObjectList(stockContext.StockMgrApiCaller.GetProjectsList(openedId,
                                                                                                                 status),
                                                                  false);
            }
            catch (ApiException e)
            {
                if (e.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(e);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }

            return null;
        }

        /// <summary>
        /// -1 is sent for a key that has no selected item. The filter item's Id fills only the key
        /// matching the current filter. Example: Project filter with a project of Id 12 sends
        /// ids_objData -1 and ids_prxData 12. The status argument is the selector's combined flags.
        /// A 404 gives an empty list silently.
        /// </summary>
        private ISortableBindingList GetPriceEnquiries()
        {
            PriceEnquiryViewModelList priceEnquiries = null;
            try
            {
                int ids_objData = -1;
                int ids_prxData = -1;
                if (selectedFilterItem != null)
                {
                    switch (SelectedFilter)
                    {
                        case PriceEnquiryFilter.Project:
                        {
                            ids_prxData = selectedFilterItem.Id;
                            break;
                        }

                        case PriceEnquiryFilter.Contract:
                        {
                            ids_objData = selectedFilterItem.Id;
                            break;
                        }
                    }
                }

                var ids_typeData = Form.stockPriceEnquiriesProductionChangeSelector.Value;
                PriceEnquiryStatusFilter combinedValue = Form.stockPriceEnquiriesStatusSelector.GetCombinedValue();
                priceEnquiries = PriceEnquiryViewModelList.ToViewModelObjectList(stockContext.StockMgrApiCaller.GetPriceEnquiries(openedId,
                                                                                                                                  ids_objData,
                                                                                                                                  ids_prxData,
                                                                                                                                  combinedValue,
                                                                                                                                  ids_typeData,
                                                                                                                                  PriceEnquiryExpandMode.Suppliers | PriceEnquiryExpandMode.ProjectManager,
                                                                                                                                  PriceEnquiryDetailExpandMode.None,
                                                                                                                                  PriceResponseExpandMode.None),
                                                                                 false);
            }
            catch (ApiException e)
            {
                if (e.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(e);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }

            return priceEnquiries ?? new PriceEnquiryViewModelList(false);
        }

        /// <summary>
        /// Loads only the grid of the visible tab; any other tab loads nothing.
        /// </summary>
        private void RefreshCurrentTab()
        {
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                LoadFilterData();
            }
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelPriceEnquiries)
            {
                LoadPriceEnquiriesData();
            }
        }

        /// <summary>
        /// Nothing opens without a current row, while deletions wait for a save, or while the grid
        /// is in edit mode.
        /// </summary>
        private void EditCurrentPriceEnquiry()
        {
            if (Form.dgvPriceEnquiries.CurrentRow == null)
            {
                return;
            }

            if (Form.tsBtnSave.Enabled == false && Form.dgvPriceEnquiries.EditGrid == false)
            {
                OpenPriceEnquiry();
            }
        }

        /// <summary>
        /// Uses the same pending-change guard as creating. The child opens in edit mode without
        /// next-input and gets the current function's rights when one is set; otherwise SetDroits
        /// is not called.
        /// </summary>
        private void OpenPriceEnquiry()
        {
            try
            {
                if (Form.tsBtnCancel.Enabled)
                {
                    ForceUserToSave();
                    if (Form.tsBtnCancel.Enabled) // User likes to stay on the form
                    {
                        return;
                    }
                }

                SuspendBindingNormeLinBase = true;
                StockPriceEnquiryContext priceEnquiryContext;
                priceEnquiryContext = new StockPriceEnquiryContext(stockContext)
                {
                    PriceEnquiry = (Form.bsPriceEnquiries.Current as PriceEnquiryViewModel).ModelObject
                };
                using (var mgr = new FormStockPriceEnquiryManager(selectedFilterItem, priceEnquiryContext))
                {
                    if (stockContext.CurrentFunction != null)
                    {
                        mgr.SetDroits(stockContext.CurrentFunction);
                    }

                    mgr.CreationMode = false;
                    mgr.DisableBtnNextDbInput = true;
                    mgr.Load();
                    OpenModalManagedForm(mgr);
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
        }

        /// <summary>
        /// Closed enquiries are skipped rather than blocking. The offered statuses are based on
        /// Pending unless any selected enquiry is Sent. Example: one Pending and one Sent row give
        /// Sent as the base for GetForPriceEnquiry. Selecting only Closed rows collects no ids, so
        /// no dialog opens. After OK and a Yes, every collected id gets the new status in one API
        /// call and the tab reloads.
        /// </summary>
        private void ChangeStatus()
        {
            if (Form.dgvPriceEnquiries.SelectedRow.Count > 0)
            {
                var totalStatus = PriceEnquiryStatusValue.Pending;
                var ids = new HashSet<int>();
                foreach (DataGridViewRow row in Form.dgvPriceEnquiries.SelectedRow)
                {
                    if (row.DataBoundItem is PriceEnquiryViewModel priceEnquiry && priceEnquiry.Status != PriceEnquiryStatusValue.Closed)
                    {
                        if (priceEnquiry.Status == PriceEnquiryStatusValue.Sent)
                        {
                            totalStatus = PriceEnquiryStatusValue.Sent;
                        }

                        ids.Add(priceEnquiry.Id);
                    }
                }

                if (ids.Any())
                {
                    var statusCollection = PriceEnquiryStatusCollection.GetForPriceEnquiry(totalStatus);
                    var statusList = new TradComboList<TradComboListItem>();
                    foreach (var item in statusCollection)
                    {
                        statusList.Add(item);
                    }

                    var context = new StockChangeStatusContext(stockContext, statusList)
                    {
                        ShowEmployee = false,
                        ShowDateTime = false
                    };

                    using (var mgr = new FormStockChangeStatusDialogManager(context))
                    {
                        mgr.Load();
                        if (mgr.ShowDialog() == DialogResult.OK)
                        {
                            string mb_title = Traduction.TradWord(ChangeStatusTitleWord);
                            if (MessageBox.Show(string.Format(Traduction.TradWord(ConfirmChangeStatusWord), context.SelectedStatut.TradText), mb_title, SP_Message_Image.Question, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                var newStatus = context.SelectedStatut.Value.ToEnumType<PriceEnquiryStatusValue>();
                                stockContext.StockMgrApiCaller.UpdatePriceEnquiryStatus(ids, newStatus);
                                RefreshCurrentTab();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the base grid rights. Creating stays allowed only if the status selection
        /// holds All or Pending, and delete is set to true. Explicit arguments then override both,
        /// and the current function's rights, when set, are ANDed last, so an argument cannot grant
        /// more than that function allows. Example: statuses {Sent} with no arguments turn creation
        /// off.
        /// </summary>
        private void UpdateFunction(bool? canCreateNewPriceEnquiry = null, bool? canDeletePriceEnquiry = null)
        {
            var statuses = Form.stockPriceEnquiriesStatusSelector.GetSelectedValues();
            var function = BuildStockColumns.GetPriceEnquiriesFunction();
            function.bCreation &= statuses.Contains(PriceEnquiryStatusFilter.All)
                                  || statuses.Contains(PriceEnquiryStatusFilter.Pending);
            function.bDelete = true;
            if (canCreateNewPriceEnquiry.HasValue)
            {
                function.bCreation = canCreateNewPriceEnquiry.Value;
            }

            if (canDeletePriceEnquiry.HasValue)
            {
                function.bDelete = canDeletePriceEnquiry.Value;
            }

            if (stockContext.CurrentFunction != null)
            {
                function.bCreation &= stockContext.CurrentFunction.bCreation;
                function.bModification &= stockContext.CurrentFunction.bModification;
                function.bDelete &= stockContext.CurrentFunction.bDelete;
            }

            Form.dgvPriceEnquiries.Function = function;
        }

        /// <summary>
        /// Works on exactly one selected row. Cancelling the dialog returns without a reload.
        /// </summary>
        private void CopyPriceEnquiry()
        {
            if (Form.dgvPriceEnquiries.SelectedRow.Count != 1)
            {
                // Nothing to do
                return;
            }

            if (!(Form.dgvPriceEnquiries.SelectedRow[0].DataBoundItem is PriceEnquiryViewModel priceEnquiry))
            {
                return;
            }

            string customNumber = null;
            HashSet<int> supplierIds = null;
            using (var mgr = new FormStockCopyPriceEnquiryDialogManager(new StockPriceEnquiryContext(stockContext)
                                                                            {
                                                                                PriceEnquiry = priceEnquiry.ModelObject
                                                                            }))
            {
                mgr.Load();
                if (mgr.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                customNumber = mgr.NewNumber;
                // Supplier ids are copied into a set while the dialog manager is still alive; null
                // stays null.
                var tmp = mgr.SupplierIds;
                supplierIds = tmp?.ToHashSet();
            }

            try
            {
                // A duplication failure is shown, and the tab is reloaded either way.
                stockContext.StockMgrApiCaller.DuplicatePriceEnquiry(priceEnquiry.Id, customNumber, supplierIds);
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }

            RefreshCurrentTab();
        }

        /// <summary>
        /// The count comes from the binding source of the visible tab, and the wording depends on
        /// the filter, with the default word for any other value. StateStringFormat is formatted
        /// with the count first and the word second.
        /// </summary>
        private void UpdateStateString()
        {
            string selectionText = string.Empty;
            string itemsText = Traduction.TradWord(DefaultItemsWord);
            switch (SelectedFilter)
            {
                case PriceEnquiryFilter.None:
                {
                    itemsText = Traduction.TradWord(NoFilterItemsWord);
                    break;
                }

                case PriceEnquiryFilter.Project:
                {
                    itemsText = Traduction.TradWord(AllFilterItemsWord);
                    break;
                }

                case PriceEnquiryFilter.Contract:
                {
                    itemsText = Traduction.TradWord(NomenclatureFilterItemsWord);
                    break;
                }
            }

            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                selectionText = string.Format(StateStringFormat, Form.bsFilter.Count, itemsText);
            }
            else
            {
                selectionText = string.Format(StateStringFormat, Form.bsPriceEnquiries.Count, itemsText);
            }

            SetStateString(selectionText);
        }

        /// <summary>
        /// Tabs, ribbon and selectors are usable only when neither grid is loading and nothing is
        /// waiting to be saved. The flag is computed before Form.InvokeMethod runs the local
        /// function, so it reflects the moment of the call.
        /// </summary>
        private void UpdateTabStripEnabled()
        {
            var enabled = IsLoading() == false && Form.tsBtnSave.Enabled == false;

            void SetEnabled()
            {
                Form.spTabStrip1.Enabled = enabled;
                RibbonToolPanel.TabEnabled = enabled;
                Form.stockPriceEnquiriesSelector.Enabled = enabled;
                EnableSelectors(enabled);
            }

            Form.InvokeMethod(SetEnabled);
        }

        /// <summary>
        /// Restores the selectors. A setting that does not parse, or is not a defined enum value,
        /// is ignored and the selector keeps its current value. The status setting is a comma list;
        /// each entry is converted with int.MinValue as the default, and entries outside
        /// PriceEnquiryStatusFilter are dropped. Example: "2,,5" gives entries 2 and 5, each kept
        /// only if defined. The status selector is set even when the resulting array is empty.
        /// </summary>
        private void LoadSettings()
        {
            if (int.TryParse(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(FilterSettingLoadKey, true), out int state))
            {
                if (Enum.IsDefined(typeof(PriceEnquiryFilter), state))
                {
                    Form.stockPriceEnquiriesSelector.Value = (PriceEnquiryFilter)state;
                }
            }

            string[] statusList = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(StatusFilterSettingLoadKey, true).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var statusArray = statusList.Select(value => value.ToInt32(int.MinValue))
                                        .Where(value => Enum.IsDefined(typeof(PriceEnquiryStatusFilter), value))
                                        .Select(value => (PriceEnquiryStatusFilter)value)
                                        .ToArray();
            Form.stockPriceEnquiriesStatusSelector.SetSelectedValues(statusArray);
            if (int.TryParse(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(ProductionChangeSettingLoadKey, true), out state))
            {
                if (Enum.IsDefined(typeof(PriceEnquiryProductionChangeFilter), state))
                {
                    Form.stockPriceEnquiriesProductionChangeSelector.Value = (PriceEnquiryProductionChangeFilter)state;
                }
            }
        }

        /// <summary>
        /// Writes each enum value as an integer inside one mass update. The update is closed with
        /// EndMassUpdate before the local settings file is saved. The project-state selection is
        /// saved only when drawing statuses are on, matching the restore in the constructor.
        /// </summary>
        private void SaveSettings()
        {
            ValvoNia.Base.Configuration.SpConfiguration.BeginMassUpdate(true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(FilterSettingSaveKey, ((int)Form.stockPriceEnquiriesSelector.Value).ToString(), true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(StatusFilterSettingSaveKey, string.Join(StatusFilterSeparator, Form.stockPriceEnquiriesStatusSelector.GetSelectedValues().Select(value => ((int)value).ToString())), true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(ProductionChangeSettingSaveKey, ((int)Form.stockPriceEnquiriesProductionChangeSelector.Value).ToString(), true);
            if (Param.DrawingStatus)
            {
                Form.projectMgrStateFilterSelector.SaveLastSelectionUser($"{Form.Name}{ProjectStateSaveSuffix}");
            }

            ValvoNia.Base.Configuration.SpConfiguration.EndMassUpdate();
            ValvoNia.Base.Configuration.LocalSettingsHelper.SaveFile(null);
        }

        #endregion
    }
}
