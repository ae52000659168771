/*
 * Runs a stock bookings screen with two levels on a tab strip: a filter grid that lists projects,
 * contracts or stock articles, as chosen in a selector, and an options grid that lists the
 * bookings for the selected filter element. Each grid fills itself through LoadDataAuto: its
 * LoadingDataAuto handler builds a list from the stock API, and its LoadDataAutoCompleted handler
 * updates the state text and the navigation, and tracks the bookings list for deletions, which
 * AfterSave then sends to the API. Creating or editing a booking opens a modal child manager, and
 * the current level reloads once that child closes after an action. The "go to stock article"
 * command switches the selector to stock articles, and a worker task then moves the filter grid to
 * the remembered booking's article and opens the options tab. The selector choice and the project
 * state filter are saved on close and restored when the form becomes visible.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockOptionsManager : FormStandardManager<FormStockOptions>
    {
        #region PROPERTIES

        /// <summary>
        /// Bookings list currently shown in the options grid, set in
        /// dgvOptions_LoadDataAutoCompleted; AfterSave reads its deleted items, so it must be set
        /// before a save that follows deletions.
        /// </summary>
        private ViewModels.BookingViewModelList bookingViewModelList;
        /// <summary>
        /// Row selected in the filter grid; its Id restricts the bookings query in
        /// CreateBookingCatBindingList, and it is null when no valid row (Id -1) is current or no
        /// filter level applies.
        /// </summary>
        private IViewModelObjectBase selectedBookingFilterElement;
        private StockContext stockContext;
        private StockArticleContext stockArticleContext;

        private BookingFilter StockOptionsSelector
        {
            // Reads the value through the control cast to EnumSelectorItem<BookingFilter>, while
            // the setter reads the control's Value directly.
            get { return ((EnumSelectorItem<BookingFilter>)Form.stockOptionsSelector).Value; }
            set
            {
                // Writes only when the value differs, so assigning the current value leaves the
                // control untouched.
                if ((BookingFilter)Form.stockOptionsSelector.Value != value)
                    Form.stockOptionsSelector.Value = value;
            }
        }

        /// <summary>
        /// Drawing status collection, loaded only when Param.DrawingStatus is on and null
        /// otherwise; it is passed to BuildStockColumns.BookingsFilter to build the filter columns.
        /// </summary>
        private ValvoNia.Base.Collections.DrawingStatusCollection projectMgrStates;

        private List<string> bookingFilterSelectedChildren;
        /// <summary>
        /// Booking remembered by the "go to stock article" command; while set, finishing a filter
        /// load in stock article mode starts PositionDataGridViewsToDesired, and
        /// SelectFilterOrOptions clears it.
        /// </summary>
        private ViewModels.BookingViewModel savedBooking;
        /// <summary>
        /// Set on the UI thread just before the filter position is moved, so that
        /// DgvOptionsPositionChanged signals the waiting worker only for that move.
        /// </summary>
        private bool suspendDgvOptionsPositionChanged;
        /// <summary>
        /// Value comes from the key given to Open and is passed as the first argument of
        /// GetBookings; it stays -1 until Open runs.
        /// </summary>
        private int stockArticleId = -1;
        /// <summary>
        /// Combined with Form.Name to form the settings entry that holds the user's last project
        /// state selection, used for both restoring and saving.
        /// </summary>
        private const string projectManagerStateFilterOptionsEntryName = nameof(FormStockOptions) + "-BookingFilter";
        /// <summary>
        /// Created on first use in PositionDataGridViewsToDesired and reset on later uses; the
        /// worker thread waits on it until the UI thread confirms the position change.
        /// </summary>
        private ManualResetEvent waitUntilDgvOptionsPositionChangedSuspended;

        #endregion PROPERTIES

        #region CONSTRUCTOR

        public FormStockOptionsManager()
        {
            Form.pnlMain.Dock = DockStyle.Fill;
            Form.tsFilter.Visible = false;
            DisableBtnDelete = true;

            Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
            Form.tsFilter.SelectedTab = Form.tiFilter;
            // Giving the binding source a type lets the options grid bind to the columns of
            // BookingViewModelList before any data is loaded.
            Form.bsOptions.DataSource = typeof(ViewModels.BookingViewModelList);

            // Stays disabled until the Project filter is chosen in
            // StockOptionsSelectorValueChanged.
            Form.projectMgrStateFilterSelector.Enabled = false;

            Form.dgvOptions.SP_ContextMenuBar = Form.cmbOption;
            Form.dgvOptions.SP_ContextMenuName = FramesMode.Plm.ToString();

            // With drawing statuses turned on, the state selector works in stock filter mode and
            // starts with the selection the user saved last time under Form.Name plus the entry
            // name.
            if (Param.DrawingStatus)
            {
                Form.projectMgrStateFilterSelector.Mode = ProjectManagerStateFilterSelectorMode.StockFilter;
                Form.projectMgrStateFilterSelector.Visible = true;
                Form.projectMgrStateFilterSelector.SetSelectedValues(Form.projectMgrStateFilterSelector
                    .GetLastSelectionUser(Form.Name + projectManagerStateFilterOptionsEntryName));
            }
            else
            {
                Form.projectMgrStateFilterSelector.Visible = false;
                Form.projectMgrStateFilterSelector.Value = (DrawingStatus)(-1);
            }

            if (Param.DrawingStatus)
            {
                // Loaded only in this case, so projectMgrStates stays null when drawing statuses
                // are turned off.
                projectMgrStates = Param_Factory.GetDrawingStatusCollection();
                SP_Traduction.TradProjectStatusTypeCollection(projectMgrStates, false);
            }
        }

        public FormStockOptionsManager(StockContext stockContext) : this()
        {
            this.stockContext = stockContext;

            // Needs stockContext to be set first, because the options columns depend on its level
            // management and product management settings.
            InitializeOptionsGrid();

            // Filtrages sur les modes de gestion
            if (this.stockContext.StockLevelManagement == ValvoNia.Base.Enums.StockLevelManagement.None)
            {
                // Masquer les projets
                Form.stockOptionsSelector.HideButton(BookingFilter.Project);

                // Masquer les filtres projets suivant état
                Form.projectMgrStateFilterSelector.Visible = false;

                // Returning here skips the BookingArticle check below, which needs no handling
                // when level management is None.
                return;
            }

            if (this.stockContext.StockLevelManagement == StockLevelManagement.BookingArticle)
            {
                // Masquer les contrats
                Form.stockOptionsSelector.HideButton(BookingFilter.Contract);
            }
        }

        /// <summary>
        /// Chains through the StockContext constructor, so the grid setup and the level management
        /// rules run before the article specific settings below override them.
        /// </summary>
        public FormStockOptionsManager(StockArticleContext stockArticleContext) : this(stockArticleContext as StockContext)
        {
            this.stockArticleContext = stockArticleContext;

            Form.btnLevelFilter.Visible = false;

            //Masquer les filtres projets suivant état
            Form.projectMgrStateFilterSelector.Visible = false;
            Form.projectMgrStateFilterSelector.Value = (DrawingStatus)(-1);

            //Masquer les filtres sur le type de filtre (Projet ou Contrats ou Articles)
            Form.stockOptionsSelector.Visible = false;
            //specifier le type de filtre à visualiser
            StockOptionsSelector = BookingFilter.StockArticle;
        }

        #endregion CONSTRUCTOR

        #region EVENTS

        private void bsOptions_CurrentItemChanged(object sender, EventArgs e)
        {
        }

        private void bsFilter_CurrentItemChanged(object sender, EventArgs e)
        {
            // While either grid shows its wait animation, the filter selection is cleared from the
            // level button but selectedBookingFilterElement keeps its last value.
            if (!IsFormBusy)
            {
                // An Id of -1 counts as no selection, which clears the element used to restrict
                // the bookings query.
                if (((BindingSource)sender).Current is IViewModelObjectBase bookingViewModel && bookingViewModel.Id != -1)
                {
                    Form.btnLevelFilter.SelectedElement = bookingViewModel.DisplayName;
                    this.selectedBookingFilterElement = bookingViewModel;
                    bookingFilterSelectedChildren = new List<string>{ bookingViewModel.DisplayName };
                }
                else
                {
                    this.selectedBookingFilterElement = null;
                    Form.btnLevelFilter.SelectedElement = string.Empty;
                }
            }
            else
            {
                Form.btnLevelFilter.SelectedElement = string.Empty;
            }

            // Any change of filter row clears the options level label until the options grid binds
            // a new current item.
            Form.btnLevelOptions.SelectedElement = string.Empty;

            // Refreshes the state text with the new count for the current tab.
            DisplayTitleLink();
        }

        private void btnRefreshSave_Click(object sender, EventArgs e)
        {
            // A refresh runs only when there are no unsaved changes, that is while the save button
            // is disabled.
            if (!Form.tsBtnSave.Enabled)
                LoadFilterOrOptions();
        }

        private void cmbOption_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The command is offered only with a booking row under the cursor and when the screen
            // is not already filtering by stock article.
            Form.btnGoToStockArt.Enabled = (Form.bsOptions.Current as ViewModels.BookingViewModel) != null && StockOptionsSelector != BookingFilter.StockArticle;
        }

        private void btnGoToStockArt_Click(object sender, EventArgs e)
        {
            // Asks the user to save or cancel pending edits; if the cancel button is still enabled
            // afterwards, the edits remain and the command stops.
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            if (Form.tsBtnCancel.Enabled)
                return;

            if (Form.bsOptions.Current is ViewModels.BookingViewModel booking)
            {
                // Remembered before the selector switch, because the filter load that follows the
                // switch uses it to position the grids.
                savedBooking = booking;
                StockOptionsSelector = BookingFilter.StockArticle;
            }
        }

        private void DgvOptionsPositionChanged(object sender, EventArgs e)
        {
            if (sender is BindingSource bSource)
            {
                // Unsubscribes itself first, so each subscription made in
                // PositionDataGridViewsToDesired handles only one position change.
                bSource.PositionChanged -= this.DgvOptionsPositionChanged;

                if (StockOptionsSelector != BookingFilter.StockArticle)
                    return;

                if (savedBooking != null)
                {
                    // Signals the worker waiting in PositionDataGridViewsToDesired only when that
                    // method has set the suspend flag for this move.
                    if (this.suspendDgvOptionsPositionChanged)
                        this.waitUntilDgvOptionsPositionChangedSuspended.Set();
                }
            }
        }

        private void dgvFilter_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // A filter load that is starting locks or unlocks navigation through the busy state.
            RefreshAll();
        }

        private void StockOptionsSelector_ValueChanged(object sender, EventArgs e)
        {
            StockOptionsSelectorValueChanged(StockOptionsSelector);
            // The tab strip is redrawn because the filter level button's icon, text and visibility
            // may have changed.
            Form.spTabStrip1.Refresh();
        }

        private void projectMgrStateFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            LoadFilter();
        }

        private void StockOptionsSelectorValueChanged(BookingFilter selectedStockOptionsSelector)
        {
            // The project state filter applies only to the project list, so it is enabled just for
            // BookingFilter.Project.
            Form.projectMgrStateFilterSelector.Enabled = selectedStockOptionsSelector == BookingFilter.Project;

            // Any value outside the range from Project to StockArticle means no filter level: the
            // filter tab is hidden and the options load with no filter element. AfterOpenAndNew
            // passes -1 to reach this branch.
            if (selectedStockOptionsSelector < BookingFilter.Project || selectedStockOptionsSelector > BookingFilter.StockArticle)
            {
                Form.btnLevelFilter.Visible = false;
                selectedBookingFilterElement = null;
                if (Form.spTabStrip1.SelectedTab != Form.btnLevelOptions)
                    Form.spTabStrip1.SelectedTab = Form.btnLevelOptions;
                SetStateString("");
                LoadFilterOrOptions();
            }
            else
            {
                Form.btnLevelFilter.SelectedElement = string.Empty;
                Form.btnLevelFilter.Visible = true;
                // The filter level button takes its icon and its label from the option now chosen
                // in the selector.
                Form.btnLevelFilter.Icon = Form.stockOptionsSelector.GetCurrentIcon();
                Form.btnLevelFilter.LevelText = Form.stockOptionsSelector.Value.GetDescription();
                Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
                // The filter columns are rebuilt for the chosen kind before the grid is reloaded,
                // because projects, contracts and articles have different columns.
                BuildStockColumns.BookingsFilter(Form.dgvFilter, selectedStockOptionsSelector, projectMgrStates, stockContext.IsProductManagementEnabled);
                Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
                if (Form.tsFilter.SelectedTab != Form.tiFilter)
                    Form.tsFilter.SelectedTab = Form.tiFilter;
                // The filter grid loads by itself here, so the new list does not depend on the tab
                // change event.
                LoadFilter();
            }
        }
        #endregion EVENTS

        #region COLLECTIONS

        // LOAD AUTO
        private ISortableBindingList CreateFilterBindingList()
        {
            // Chooses the list builder from the selector; any other value returns null, so the
            // filter grid gets no data source.
            switch (StockOptionsSelector)
            {
                case BookingFilter.StockArticle:
                    return CreateStockArticleFilterViewModelList();

                case BookingFilter.Contract:
                    return CreateContractFilterViewModelList();

                case BookingFilter.Project:
                    return CreateProjectFilterViewModelList();
            }
            return null;
        }

        private ISortableBindingList CreateStockArticleFilterViewModelList()
        {
            try
            {
                // With a stock article context the list holds only that article, and the API is
                // not called.
                if (stockArticleContext?.StockArticle != null)
                    return new ViewModels.StockArticleViewModelList(false) { new ViewModels.StockArticleViewModel(stockArticleContext.StockArticle) };

                return ViewModels.StockArticleViewModelList.ToViewModelObjectList(stockContext.StockMgrApiCaller.GetStockArticlesList(), false);
            }
            catch (ApiException apiEx)
            {
                // A NotFound response means there is nothing to show; it is not reported, and like
                // any other failure it ends with the empty list returned below, so the method
                // never returns null.
                if (apiEx.StatusCode != HttpStatusCode.NotFound)
                    MessageBox.Show(apiEx);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            return new ViewModels.StockArticleViewModelList(false);
        }

        private ISortableBindingList CreateContractFilterViewModelList()
        {
            try
            {
                // Contracts are loaded for stockContext.CompanyId; on failure the same rules apply
                // as for the article list, with NotFound staying silent.
                return ViewModels.ContractViewModelList
                    .ToViewModelObjectList(stockContext.StockMgrApiCaller.GetContractsList(stockContext.CompanyId), false);
            }
            catch (ApiException apiEx)
            {
                if (apiEx.StatusCode != HttpStatusCode.NotFound)
                    MessageBox.Show(apiEx);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            return new ViewModels.ContractViewModelList(false);
        }

        private ISortableBindingList CreateProjectFilterViewModelList()
        {
            try
            {
                var projectStatusFilter = ProjectStatusFilter.All;

                // The user's state choice applies only while the state selector is visible; when
                // it is hidden (drawing statuses off, level management None, or an article
                // context) every project is loaded.
                if (Form.projectMgrStateFilterSelector.Visible)
                {
                    var selectedStates = Form.projectMgrStateFilterSelector.GetSelectedValues();
                    projectStatusFilter = selectedStates.ToProjectStatusFilter();
                }
                else
                    projectStatusFilter = ProjectStatusFilter.All;

                // Projects are loaded for the company with the computed status filter.
                return ViewModels.ProjectViewModelList.ToViewModelObjectList(stockContext.StockMgrApiCaller.GetProjectsList(stockContext.CompanyId, projectStatusFilter), false);

            }
            catch (ApiException apiEx)
            {
                if (apiEx.StatusCode != HttpStatusCode.NotFound)
                    MessageBox.Show(apiEx);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            return new ViewModels.ProjectViewModelList(false);
        }

        private ISortableBindingList CreateBookingCatBindingList()
        {
            try
            {
                // Only the id that matches the current selector is taken from the selected filter
                // element; the others stay at -1. This local stockArticleId hides the field of the
                // same name, which is passed separately as this.stockArticleId.
                var projectId = -1;
                var contractId = -1;
                var stockArticleId = -1;
                switch (StockOptionsSelector)
                {
                    case BookingFilter.Project:
                        projectId = (selectedBookingFilterElement != null) ? selectedBookingFilterElement.Id : -1;
                        break;

                    case BookingFilter.Contract:
                        contractId = (selectedBookingFilterElement != null) ? selectedBookingFilterElement.Id : -1;
                        break;

                    case BookingFilter.StockArticle:
                        stockArticleId = (selectedBookingFilterElement != null) ? selectedBookingFilterElement.Id : -1;
                        break;
                }
                // The first argument is the field set by Open, not the local variable; the local
                // variable goes in fifth position. Bookings are requested with all statuses and
                // every booking detail expanded, and with no article or product expansion.
                return Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModelList.ToViewModelObjectList(
                    stockContext.StockMgrApiCaller.GetBookings(this.stockArticleId,
                        contractId,
                        projectId,
                        -1,
                        stockArticleId,
                        -1,
                        -1,
                        -1,
                        -1,
                        -1,
                        BookingStatus.All,
                        BookingExpandMode.All,
                        StockArticleExpandMode.None,
                        ProductExpandMode.None),
                    this.stockContext.IsValuationEnabled, false);
            }
            catch (ApiException apiEx)
            {
                if (apiEx.StatusCode != HttpStatusCode.NotFound)
                    MessageBox.Show(apiEx);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            return new ViewModels.BookingViewModelList(false);
        }

        private void SaveFormSettings()
        {
            // The selector value and the state selection are written inside one mass update, and
            // then the local settings file is saved to disk.
            SpConfiguration.BeginMassUpdate(true);

            // Skipped with an article context, whose selector is always forced to StockArticle and
            // must not overwrite the user's usual choice.
            if (this.stockArticleContext == null)
            {
                SpConfiguration.SetAttribute(FormSettingAttributes.StockBookingFilter, ((int)StockOptionsSelector).ToString());
            }
            if (Param.DrawingStatus)
            {
                Form.projectMgrStateFilterSelector.SaveLastSelectionUser(Form.Name + projectManagerStateFilterOptionsEntryName, false);
            }

            SpConfiguration.EndMassUpdate();

            LocalSettingsHelper.SaveFile();
        }

        private void RestoreFormSettings()
        {
            if (this.stockArticleContext == null)
            {
                string bookingFilterSettingValue = SpConfiguration.GetAttribute(FormSettingAttributes.StockBookingFilter);
                // A stored value that does not parse as a number, or that is not a defined
                // BookingFilter value, leaves the selector as it is.
                if (int.TryParse(bookingFilterSettingValue, out int bookingFilterSettingAsNumeric))
                {
                    if (Enum.IsDefined(typeof(BookingFilter), bookingFilterSettingAsNumeric))
                        Form.stockOptionsSelector.Value = (BookingFilter)bookingFilterSettingAsNumeric;
                }
            }
        }

        #endregion COLLECTIONS

        #region DATAGRIDVIEWS

        private void InitializeOptionsGrid()
        {
            BuildStockColumns.Options(Form.dgvOptions, stockContext.StockLevelManagement, stockContext.IsProductManagementEnabled);
            // The grid's function is set only when the context provides one; otherwise the grid
            // keeps its default.
            if (stockContext.CurrentFunction != null)
                Form.dgvOptions.Function = stockContext.CurrentFunction;
        }

        private void btnNewOpenForm_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending edits must be saved or cancelled first; if the cancel button is still
                // enabled afterwards, no child form opens.
                if (Form.tsBtnCancel.Enabled)
                {
                    ForceUserToSave();
                    if (Form.tsBtnCancel.Enabled)
                        return;
                }

                // Binding is suspended while the modal child is open, and the finally block turns
                // it back on even if opening fails.
                SuspendBindingNormeLinBase = true;
                Contexts.StockBookingContext context = new Contexts.StockBookingContext(stockContext);

                using (FormStockOptionManager frm = new FormStockOptionManager(selectedBookingFilterElement, context))
                {
                    // The child form is given create, modify and delete rights whatever the
                    // current function allows, and opens in creation mode with the selected filter
                    // element as its parent.
                    frm.SetDroits(new ValvoNia.Base.Function
                    {
                        bCreation = true,
                        bModification = true,
                        bDelete = true
                    });
                    frm.CreationMode = true;
                    frm.DisableBtnNextDbInput = true;
                    frm.FermetureSurAutreSaisie = true;
                    frm.Load();
                    OpenModalManagedForm(frm);
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
        }

        private void dgvOptions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditGridRow();
        }

        private void EditGridRow()
        {
            if (Form.dgvOptions.CurrentRow == null)
                return;

            // Editing opens only when there are no unsaved changes and the grid is not being
            // edited in place.
            if (!Form.tsBtnSave.Enabled && !Form.dgvOptions.EditGrid)
                EditRowInsert();
        }

        private void EditRowInsert()
        {
            try
            {
                if (Form.tsBtnCancel.Enabled)
                {
                    ForceUserToSave();
                    if (Form.tsBtnCancel.Enabled)
                        return;
                }

                SuspendBindingNormeLinBase = true;

                // The child edits the model of the current booking row; the cast expects the
                // current item to be a BookingViewModel.
                var context = new StockBookingContext(stockContext) { Booking = ((ViewModels.BookingViewModel)Form.bsOptions.Current).ModelObject };

                using (var frm = new FormStockOptionManager(selectedBookingFilterElement, context))
                {
                    // The rights of the current function are passed on only when the context has
                    // one.
                    if (stockContext.CurrentFunction != null)
                        frm.SetDroits(stockContext.CurrentFunction);

                    frm.CreationMode = false;
                    frm.DisableBtnNextDbInput = true;
                    frm.Load();
                    OpenModalManagedForm(frm);
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
        }

        #endregion DATAGRIDVIEWS

        #region STATE CHANGING

        private void LoadFilter()
        {
            Form.dgvFilter.LoadDataAuto();
        }

        private void LoadOptions()
        {
            Form.dgvOptions.LoadDataAuto();
        }

        private void LoadFilterOrOptions()
        {
            // Only the level whose tab is selected is reloaded; with neither tab selected nothing
            // loads.
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                LoadFilter();
                return;
            }

            if (Form.spTabStrip1.SelectedTab == Form.btnLevelOptions)
                LoadOptions();
        }

        #endregion STATE CHANGING

        #region STATE

        /// <summary>
        /// A grid's wait animation is taken as the sign that it is loading.
        /// </summary>
        private bool IsFormBusy => Form.dgvFilter.EnableWaitAnim || Form.dgvOptions.EnableWaitAnim;

        private void SelectedTabChangedEvent(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
        {
            LoadFilterOrOptions();
        }

        private void RefreshAll()
        {
            // The value is computed on the calling thread, and the controls are updated through
            // InvokeMethod. The tab strip and the ribbon tab stay locked while a grid is loading
            // or while edits are unsaved.
            bool enabled = !IsFormBusy && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(new MethodInvoker(delegate
            {
                Form.spTabStrip1.Enabled = enabled;
                RibbonToolPanel.TabEnabled = enabled;
            }));
        }

        private void DisplayTitleLink()
        {
            string filter;
            BookingFilter stockOptions;

            var titleLink = string.Empty;

            // Falls back to "Entries", which stays the word whenever the options tab is current.
            filter = Traduction.TradWord("Entries", "Entries");
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter)
            {
                stockOptions = StockOptionsSelector;
                switch (stockOptions)
                {
                    case BookingFilter.Project:
                        filter = Traduction.TradWord("Projets", "Projects");
                        break;
                    case BookingFilter.Contract:
                        filter = Traduction.TradWord("Contrats", "Contracts");
                        break;
                    case BookingFilter.StockArticle:
                        filter = Traduction.TradWord("Articles", "Articles");
                        break;
                }
                // The format uses only {0}, the filter count, so five projects on the filter tab
                // show as "5 selected".
                titleLink = string.Format(Traduction.TradWord("{0} sélectionnés", "{0} selected"), Form.bsFilter.Count, filter);
            }
            else
                titleLink = string.Format(Traduction.TradWord("{0} sur {1} sélectionnés", "{0} on {1} selected"), Form.bsOptions.Count, filter);

            SetStateString(titleLink);
        }

        #endregion STATE

        #region BASEFORMMANAGER

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // Passing -1, outside the filter range, sets the screen to show the options without
            // any filter level.
            StockOptionsSelectorValueChanged((BookingFilter)(-1));
        }

        protected override void Open(string Key)
        {
            base.Open(Key);
            // The key is converted with ToInt32(0) and becomes the article id for every bookings
            // query that follows.
            stockArticleId = Key.ToInt32(0);
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Settings are restored before the first load, so that load uses the saved selector
            // choice.
            RestoreFormSettings();
            LoadFilterOrOptions();
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
            // Settings are saved after base.BeforeClose, once the base class has finished its
            // closing steps.
            SaveFormSettings();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvFilter.BeginLoadDataAuto += dgvFilter_BeginLoadDataAuto;
            Form.stockOptionsSelector.ValueChanged += StockOptionsSelector_ValueChanged;
            Form.dgvOptions.BeginLoadDataAuto += DgvOptions_BeginLoadDataAuto;
            Form.btnRefresh.Click += btnRefreshSave_Click;
            Form.btnGoToStockArt.Click += btnGoToStockArt_Click;
            Form.spTabStrip1.SelectedTabChanged += SelectedTabChangedEvent;
            Form.dgvOptions.LoadingDataAuto += dgvOptions_LoadingDataAuto;
            Form.projectMgrStateFilterSelector.ValueChanged += projectMgrStateFilterSelector_ValueChanged;
            Form.cmbOption.PopupOpen += cmbOption_PopupOpen;
            Form.bsOptions.CurrentItemChanged += bsOptions_CurrentItemChanged;
            // Binds the options level label to the DisplayName of the current booking;
            // UnhandleEvents removes it by clearing every binding on that button.
            Form.btnLevelOptions.DataBindings.Add(nameof(ElnoRa.Data.ButtonLevel.SelectedElement), Form.bsOptions, nameof(IViewModelObjectBase.DisplayName), true);
            Form.dgvOptions.LoadDataAutoCompleted += dgvOptions_LoadDataAutoCompleted;
            Form.dgvFilter.LoadingDataAuto += dgvFilter_LoadingDataAuto;
            Form.bsFilter.CurrentItemChanged += bsFilter_CurrentItemChanged;
            Form.dgvOptions.CellDoubleClick += dgvOptions_CellDoubleClick;
            Form.dgvFilter.LoadDataAutoCompleted += dgvFilter_LoadDataAutoCompleted;
            Form.dgvOptions.ClickBtnNew += btnNewOpenForm_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvFilter.BeginLoadDataAuto -= dgvFilter_BeginLoadDataAuto;
            Form.stockOptionsSelector.ValueChanged -= StockOptionsSelector_ValueChanged;
            Form.dgvOptions.BeginLoadDataAuto -= DgvOptions_BeginLoadDataAuto;
            Form.btnRefresh.Click -= btnRefreshSave_Click;
            Form.btnGoToStockArt.Click -= btnGoToStockArt_Click;
            Form.spTabStrip1.SelectedTabChanged -= SelectedTabChangedEvent;
            Form.dgvFilter.LoadingDataAuto -= dgvFilter_LoadingDataAuto;
            Form.dgvOptions.LoadingDataAuto -= dgvOptions_LoadingDataAuto;
            Form.cmbOption.PopupOpen -= cmbOption_PopupOpen;
            Form.projectMgrStateFilterSelector.ValueChanged -= projectMgrStateFilterSelector_ValueChanged;
            Form.bsOptions.CurrentItemChanged -= bsOptions_CurrentItemChanged;
            Form.btnLevelOptions.DataBindings.Clear();
            Form.dgvFilter.LoadDataAutoCompleted -= dgvFilter_LoadDataAutoCompleted;
            Form.dgvOptions.LoadDataAutoCompleted -= dgvOptions_LoadDataAutoCompleted;
            Form.bsFilter.CurrentItemChanged -= bsFilter_CurrentItemChanged;
            Form.dgvOptions.CellDoubleClick -= dgvOptions_CellDoubleClick;
            Form.dgvOptions.ClickBtnNew -= btnNewOpenForm_Click;
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Reloading the options after a cancel replaces the edited list with fresh data from
            // the API.
            LoadOptions();
        }
        #endregion BASEFORMMANAGER

        #region FORM MANAGERS

        protected override void AfterSave()
        {
            // Only items that implement IBookingDto are kept; the HashSet removes duplicate ids,
            // so the API gets a single call with distinct ids.
            var deletedBookings = bookingViewModelList.GetDeletedItems().OfType<ZalneBex.Stock.IBookingDto>().ToList();
            if (deletedBookings.Any())
            {
                var bookingIds = new HashSet<int>();
                foreach (var deletedBooking in deletedBookings)
                    bookingIds.Add(deletedBooking.Id);
                stockContext.StockMgrApiCaller.DeleteBookings(bookingIds.ToArray());
            }
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            // S'IL S'AGIT DU FORMULAIRE ENFANT
            if (managedForm is FormStockOptionManager)
            {
                // RECUPERATION DU FORMULAIRE ENFANT
                var childForm = (FormStockOptionManager)managedForm;

                // Only in technical debug mode and when editing, the child's title shows the id of
                // the current options row.
                if (Variables.IsModeDebugTech && !childForm.CreationMode)
                    formManager.SetTitleExtension(string.Format(Traduction.TradWord("[Réservation n°{0}]", "[Booking n°{0}]"), ((ViewModels.BookingViewModel)Form.bsOptions.Current).Id));
            }
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // S'IL S'AGIT DU FORMULAIRE ENFANT
            if (managedForm is FormStockOptionManager)
            {
                // The list is reloaded only when the child ended with an action, so closing it
                // without doing anything keeps the current data.
                if (((FormStockOptionManager)managedForm).LastAction != FormStandardAction.Undefined)
                    LoadFilterOrOptions();
            }
        }

        #endregion FORM MANAGERS

        #region BINDINGSOURCE, DGV, & VM EVENTS

        private void dgvFilter_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);

            // With data present the first row becomes current. With an article context the screen
            // goes straight to the options tab and hides the filter level, since the list holds
            // only that article.
            if (Form.bsFilter.DataSource != null)
            {
                //Sélection du premier élément
                Form.bsFilter.ResetCurrentItem();
                if (stockArticleContext?.StockArticle != null)
                {
                    Form.spTabStrip1.SelectedTab = Form.btnLevelOptions;
                    Form.btnLevelFilter.Visible = false;
                }
            }

            RefreshAll();

            DisplayTitleLink();

            // Positioning runs on a worker task, because it waits for the UI thread to confirm the
            // position change.
            if (StockOptionsSelector == BookingFilter.StockArticle && savedBooking != null)
                Task.Factory.StartNew(new Action(PositionDataGridViewsToDesired));
        }

        private void DgvOptions_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // The previous list is unsubscribed before reloading, so it cannot change the save
            // state while the new list is being built.
            if (bookingViewModelList != null)
                bookingViewModelList.ListChanged -= BookingViewModelList_ListChanged;
            RefreshAll();
        }

        private void BookingViewModelList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only deletions enable save and cancel here, since AfterSave later sends the deleted
            // bookings to the API.
            if (e.ListChangedType != ListChangedType.ItemDeleted) return;
            Enable_BtnSave(true);
            Enable_BtnCancel(true);
        }

        private void dgvOptions_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = CreateBookingCatBindingList();
        }

        private void dgvOptions_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // On error the previous list is kept and subscribed again, after being unsubscribed in
            // DgvOptions_BeginLoadDataAuto.
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);
            else
                bookingViewModelList = e.DataSource as ViewModels.BookingViewModelList;

            if (bookingViewModelList != null)
                bookingViewModelList.ListChanged += BookingViewModelList_ListChanged;
            RefreshAll();

            DisplayTitleLink();
        }

        private void dgvFilter_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = CreateFilterBindingList();
        }

        private void SelectFilterOrOptions()
        {
            // Clears the positioning state before switching tabs, and the tab change then loads
            // the options for the new filter row.
            savedBooking = null;
            suspendDgvOptionsPositionChanged = false;
            Form.spTabStrip1.SelectedTab = Form.btnLevelOptions;
        }

        /// <summary>
        ///   Positionner le DataGridView des filtres sur l'article de la réservation mémorisée avant de passer sur le tab 'Options'
        /// </summary>
        private void PositionDataGridViewsToDesired()
        {
            // PositionDataGridViewsToDesired runs on a worker thread started from
            // dgvFilter_LoadDataAutoCompleted and does nothing once savedBooking has been cleared.
            if (savedBooking == null)
                return;

            var bsFilter = Form.bsFilter;
            if (bsFilter != null && bsFilter.Count > 0)
            {
                int index = -1;
                var saId = savedBooking.StockArticleId;
                if (saId > 0)
                {
                    try
                    {
                        // The filter list is searched through the StockArticleId property name;
                        // any exception is ignored and leaves the index at -1, so no positioning
                        // takes place.
                        index = bsFilter.Find($"{nameof(ViewModels.BookingViewModel.StockArticleId)}", saId);
                    }
                    catch
                    {
                    }
                }
       
                if (index != -1 )
                {
                    if (bsFilter.Position != index)
                    {
                        // Subscribes before the move, so that DgvOptionsPositionChanged sees the
                        // position change and signals the wait handle.
                        bsFilter.PositionChanged += this.DgvOptionsPositionChanged;

                        InvokeMethod(new MethodInvoker(delegate
                        {
                            #region Workaround => en cas de même booking DEUXIEME appel pas de refresh du DGV des Options

                            // The wait handle is created or reset on the UI thread before the
                            // suspend flag is set, so a signal can only come from this move.
                            if (waitUntilDgvOptionsPositionChangedSuspended == null)
                                waitUntilDgvOptionsPositionChangedSuspended = new ManualResetEvent(false);
                            else
                                waitUntilDgvOptionsPositionChangedSuspended.Reset();

                            suspendDgvOptionsPositionChanged = true;

                            // If the position already equals the target when the delegate runs,
                            // resetting that item refreshes its row before the position is set
                            // again.
                            if (bsFilter.Position == index)
                                bsFilter.ResetItem(index);
                            bsFilter.Position = index;

                            #endregion Workaround => en cas de même booking DEUXIEME appel pas de refresh du DGV des Options
                        }));

                        // wait until the work is done
                        if (waitUntilDgvOptionsPositionChangedSuspended != null)
                            WaitHandle.WaitAny(new[] { waitUntilDgvOptionsPositionChangedSuspended }, 10000);
                    }

                    // Moving to the options tab runs on the UI thread, even when the filter was
                    // already on the right row and no wait took place.
                    InvokeMethod(new MethodInvoker(SelectFilterOrOptions));
                }
            }
        }

        #endregion BINDINGSOURCE, DGV, & VM EVENTS
    }
}
