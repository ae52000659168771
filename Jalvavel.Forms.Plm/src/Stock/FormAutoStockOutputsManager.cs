/*
 * Shows automatic stock outputs of feedback bars on three tabs: bars still to be checked, bars
 * whose outputs can be corrected, and shipping products to destock. DoRefresh loads only the
 * selected tab. For the two grid tabs, the begin handler detaches ListChanged from the old list,
 * the loading handler fetches data from the StockMgrApiCaller using the hidden selector's combined
 * status filter, and the completion handler stores the new list, reattaches ListChanged and
 * updates the item count. Item edits raise ListChanged, which enables Save. DoSave then sends the
 * selected tab's data to the API, and AfterSave reloads it. The StockContext passed to the
 * constructor is shared by every load and save, while the shipping destock context is created on
 * the first visit to that tab.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Constants;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Feedback;
using ZalneBex.Ship;
using Jalvavel.Processes;
using ApiException = Jalvavel.Processes.Base.BackendApi.ApiException;
using MessageBox = ElnoRa.MessageBox;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using ErrorCode = ZalneBex.Enums.ErrorCode;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The StockContext constructor must be the one used, because Initialize, the loaders, the
    /// link-cell handlers and the save calls all read _stockContext.
    /// </summary>
    public sealed class FormAutoStockOutputsManager : FormStandardForApiManager<FormAutoStockOutputs>
    {
        #region Fields
        /// <summary>
        /// This list is bound to the To be checked grid and is replaced on each completed load,
        /// with its ListChanged subscription moving along with it. It is null until the first load,
        /// so the select, unselect and invert handlers check for null.
        /// </summary>
        private FeedbackBarStockViewModelList _FeedbackBarStockToBeCheckedViewModelList;
        /// <summary>
        /// This list is bound to the Bars grid (dgvStockOutputs) and is handled the same way as the
        /// To be checked list.
        /// </summary>
        private FeedbackBarStockViewModelList _FeedbackBarStockViewModelList;
        private StockContext _stockContext;
        /// <summary>
        /// Set in BeforeCancel and cleared by whichever load-completion handler runs next.
        /// </summary>
        private bool _cancellationHappened;
        private bool _isProductManagementEnabled;
        private bool _shippingMgrEnabled;
        /// <summary>
        /// Copied from Param.StockFeedbackAuto. It decides whether the To be checked tab exists and
        /// which tab FormVisible opens on.
        /// </summary>
        private bool _autoStockOutputFeedbackEnabled;
        /// <summary>
        /// Stays null until the Shipping products tab is first selected, so LoadShippingProduct
        /// passes null to the destock control before that.
        /// </summary>
        private ShippingProductDestockContext _shippingProductDestockContext = null;
        #endregion

        public FormAutoStockOutputsManager() : base()
        {
            // Both status selectors take several values, which are sent as a combined filter. They
            // stay hidden, so their current values are used without the user seeing them.
            Form.feedbackBarStockToBeCheckedSelector.MultiSelection = true;
            Form.feedbackBarStockStatusSelector.MultiSelection = true;

            // Creating, deleting, moving to the next entry and printing are all turned off, so the
            // form only reviews and saves existing stock outputs.
            this.DisableBtnNew = true;
            this.DisableBtnDelete = true;
            this.DisableBtnNextDbInput = true;
            // The form stays open when another entry is opened elsewhere.
            this.FermetureSurAutreSaisie = false;
            this.DisableBtnPrint = true;

            // The splitter and bottom panel are hidden, which leaves the tab strip holding all the
            // content.
            Form.expandableSplitter1.Visible = false;
            Form.pnlBottom.Visible = false;
            Form.feedbackBarStockToBeCheckedSelector.Visible = false;
            Form.feedbackBarStockStatusSelector.Visible = false;

            // This must be read before the StockContext constructor runs, because that constructor
            // uses it to decide whether shipping products are shown.
            _shippingMgrEnabled = ModuleManager.Manager.HaveModule(Features.ShippingManagement);

            this.SetFirstControl(Form.tsButtonBar);
        }

        /// <summary>
        /// It chains to the parameterless constructor first, so the controls are configured and
        /// _shippingMgrEnabled is set before the choices below. For example, with the shipping
        /// module present and auto feedback on, both optional tabs are hidden and the strip
        /// disappears.
        /// </summary>
        public FormAutoStockOutputsManager(StockContext stockContext) : this()
        {
            _stockContext = stockContext;
            _autoStockOutputFeedbackEnabled = Param.StockFeedbackAuto;

            // The To be checked tab exists only when automatic stock output feedback is off.
            Form.tiToBeChecked.Visible = !_autoStockOutputFeedbackEnabled;
            // Product management is never offered when the ShippingManagement module is present,
            // even if the stock context enables it.
            _isProductManagementEnabled = !_shippingMgrEnabled && _stockContext.IsProductManagementEnabled;
            Form.tiShippingProducts.Visible = _isProductManagementEnabled;

            // With both remaining tabs hidden, only Bars is left, so the tab strip itself is
            // hidden.
            if (!_isProductManagementEnabled && _autoStockOutputFeedbackEnabled)
                Form.tsGeneral.Visible = false;

            // Initialize reads _stockContext, so it has to run after the assignment above.
            Initialize();
        }

        private void HandleEntityEvents()
        {
        }

        private void UnhandleEntityEvents()
        {
        }

        /// <summary>
        /// Any change to a tracking number refreshes the entity state and turns the save buttons
        /// on.
        /// </summary>
        private void OnTrackingNumberChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateEntityState(e.PropertyName);
            EnableSaveButtons();
        }

        private void UpdateEntityState(string eventPropertyName = null)
        {
        }

        public override void Load()
        {
            base.Load();
        }

        protected override void DoDelete(CancelEventArgs e)
        {
            base.DoDelete(e);
        }

        /// <summary>
        /// Only the selected tab's data is sent, and the other tabs' lists are left untouched. The
        /// &amp;&amp; short-circuits, so base.DoSave runs only when the API call reported success.
        /// If no known tab is selected, success stays true and only the base save runs.
        /// </summary>
        protected override bool DoSave()
        {
            bool success = true;
            if (Form.tsGeneral.SelectedTab == Form.tiToBeChecked)
            {
                success = InvokeToBeChecked();
            }
            else if (Form.tsGeneral.SelectedTab == Form.tiBars)
            {
                success = InvokeBars();
            }
            else if (Form.tsGeneral.SelectedTab == Form.tiShippingProducts)
            {
                success = InvokeShippingProducts();
            }

            return success && base.DoSave();
        }

        /// <summary>
        /// Each grid has three load stages, each with its own handler: begin, fetch (which sets
        /// e.DataSource) and completion. The destock control reports its completion separately.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnSelect.Click += new System.EventHandler(OnBtnSelectButtonClick);
            Form.btnUnSelect.Click += new System.EventHandler(OnBtnUnSelectButtonClick);
            Form.dgvStockOutputs.CellContentClick += new DataGridViewCellEventHandler(OnStockOutputsCellContentClick);
            Form.dgvStockOutputs.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnStockOutputsLoadDataAutoCompleted);
            Form.shippingProductDestockControl1.Completed += new CompletedEventHandler(OnShippingProductdestockControl1Completed);
            Form.btnInvert.Click += new System.EventHandler(OnBtnInvertButtonClick);
            Form.dgvStockOutputs.LoadingDataAuto += new LoadingDataAutoEventHandler(OnStockOutputsLoadingDataAuto);
            Form.dgvStockOutputs.BeginLoadDataAuto += OnStockOutputsBeginLoadDataAuto;
            Form.dgvToBeChecked.LoadingDataAuto += new LoadingDataAutoEventHandler(OnToBeCheckedLoadingDataAuto);
            Form.tsGeneral.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(OnTsGeneralSelectedTabChanged);
            // SelectedTabChanging is handled so that leaving the Shipping products tab can be
            // cancelled while edits are unsaved.
            Form.tsGeneral.SelectedTabChanging += new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(OnTsGeneralSelectedTabChanging);
            Form.dgvToBeChecked.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(OnCellFormatting);
            Form.dgvToBeChecked.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(OnToBeCheckedBeginLoadDataAuto);
            Form.dgvToBeChecked.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(OnToBeCheckedLoadDataAutoCompleted);
            Form.feedbackBarStockToBeCheckedSelector.ValueChanged += OnFeedbackBarStockToBeCheckedSelectorValueChanged;
            Form.feedbackBarStockStatusSelector.ValueChanged += OnFeedbackBarStockStatusSelectorValueChanged;
            Form.btnRefresh.Click += OnBtnRefreshClick;
            Form.dgvToBeChecked.CellContentClick += new DataGridViewCellEventHandler(OnToBeCheckedCellContentClick);
            Form.dgvStockOutputs.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(OnBarsCellFormatting);
            Form.shippingProductDestockControl1.DestockChanged += new ShippingProductDestockControl.DestockChangedEventHandler(OnShippingProductDestockControlDestockChanged);
        }

        /// <summary>
        /// base.UnhandleEvents runs first, and then the grid, tab, selector, refresh and formatting
        /// handlers are removed by method group.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvStockOutputs.CellContentClick -= OnStockOutputsCellContentClick;
            Form.dgvStockOutputs.LoadDataAutoCompleted -= OnStockOutputsLoadDataAutoCompleted;
            Form.shippingProductDestockControl1.Completed -= OnShippingProductdestockControl1Completed;
            Form.dgvStockOutputs.LoadingDataAuto -= OnStockOutputsLoadingDataAuto;
            Form.dgvStockOutputs.BeginLoadDataAuto -= OnStockOutputsBeginLoadDataAuto;
            Form.dgvToBeChecked.LoadingDataAuto -= OnToBeCheckedLoadingDataAuto;
            Form.tsGeneral.SelectedTabChanged -= OnTsGeneralSelectedTabChanged;
            Form.dgvToBeChecked.CellFormatting -= OnCellFormatting;
            Form.dgvToBeChecked.BeginLoadDataAuto -= OnToBeCheckedBeginLoadDataAuto;
            Form.dgvToBeChecked.LoadDataAutoCompleted -= OnToBeCheckedLoadDataAutoCompleted;
            Form.feedbackBarStockToBeCheckedSelector.ValueChanged -= OnFeedbackBarStockToBeCheckedSelectorValueChanged;
            Form.feedbackBarStockStatusSelector.ValueChanged -= OnFeedbackBarStockStatusSelectorValueChanged;
            Form.btnRefresh.Click -= OnBtnRefreshClick;
            Form.dgvToBeChecked.CellContentClick -= OnToBeCheckedCellContentClick;
            Form.dgvStockOutputs.CellFormatting -= OnBarsCellFormatting;
        }

        /// <summary>
        /// The selector's combined value is the filter the loaders send, so any change reloads the
        /// current tab to apply it.
        /// </summary>
        void OnFeedbackBarStockToBeCheckedSelectorValueChanged(object sender, EventArgs e)
        {
            DoRefresh();
        }

        void OnFeedbackBarStockStatusSelectorValueChanged(object sender, EventArgs e)
        {
            DoRefresh();
        }

        /// <summary>
        /// The opened entity is handed to SetCpyId, and the CpyId it sets is what both grid loaders
        /// send to the API.
        /// </summary>
        protected override void Open(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase entity1)
        {
            base.Open(entity1);
            SetCpyId(entity1);
        }

        /// <summary>
        /// The flag is set after the base method runs and regardless of e.Cancel.
        /// </summary>
        protected override void BeforeCancel(CancelEventArgs e)
        {
            base.BeforeCancel(e);

            _cancellationHappened = true;
        }

        /// <summary>
        /// Bindings and entity handlers are released only after the base close logic has run.
        /// </summary>
        protected override void BeforeClose(CancelEventArgs e)
        {
            base.BeforeClose(e);
            ClearDataBindings();
            UnhandleEntityEvents();
        }

        /// <summary>
        /// Old error markers are cleared first. The warning is asked only if nothing earlier has
        /// already cancelled the save, and choosing Cancel sets e.Cancel. base.BeforeSave runs in
        /// both cases.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            Form.errorProviderForm.ClearError();

            var title = Traduction.TradWord(Form.Title);

            if (!e.Cancel && MessageBox.Show(Traduction.TradWord("Order of your entries may be corrupted, do you want to save ?")
                                            , title
                                            , Core.Base.Enums.SP_Message_Image.Warning
                                            , MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }

            base.BeforeSave(e);
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            UpdateEntityState();
            HandleEntityEvents();
        }

        protected override void AfterSave(Jalvavel.Processes.Api.Model.ViewModels.SaveResult saveResult = null)
        {
            // The current tab is reloaded from the service after a save or a cancel, so the grid
            // shows the stored state.
            base.AfterSave(saveResult);
            DoRefresh();
        }

        protected override void DoCancel()
        {
            base.DoCancel();
            DoRefresh();
        }

        /// <summary>
        /// No bindings are built here, because the grids receive their data through LoadDataAuto
        /// rather than form data bindings.
        /// </summary>
        protected override void SetDataBindings()
        {
            ClearDataBindings();
        }

        /// <summary>
        /// The opening tab follows the auto feedback setting. When that setting is on, the To be
        /// checked tab is hidden, so Bars is chosen instead. DoRefresh then loads whichever tab was
        /// picked.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            if (!_autoStockOutputFeedbackEnabled)
                Form.tsGeneral.SelectedTab = Form.tiToBeChecked;
            else
                Form.tsGeneral.SelectedTab = Form.tiBars;

            DoRefresh();
        }

        /// <summary>
        /// The columns of both grids are built from the context's stock level management mode and
        /// current function, and the To be checked grid also gets the checkbox image list. This has
        /// to happen before the first load so the click and formatting handlers find their columns.
        /// </summary>
        private void Initialize()
        {
            BuildStockColumns.StockOutputsToBeChecked(Form.dgvToBeChecked, _stockContext.StockLevelManagement, false, _stockContext.CurrentFunction, Form.ilCheckBoxImages);
            BuildStockColumns.AutoStockOutputs(Form.dgvStockOutputs, _stockContext.StockLevelManagement, false, _stockContext.CurrentFunction);
        }

        /// <summary>
        /// A click on the bChecked link cell of a data row opens the stock level picker. This is
        /// allowed only when there is no current function or the function grants modification.
        /// Header clicks (row index -1), other column types and blank cells are ignored. The grid's
        /// name is passed on so the matching list supplies the other outputs.
        /// </summary>
        void OnToBeCheckedCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                SP_DataGridView sender1 = sender as SP_DataGridView;
                if ((_stockContext.CurrentFunction == null || _stockContext.CurrentFunction.bModification)
                    && sender1 != null && sender1.Columns.Contains("bChecked") && sender1.Columns["bChecked"].Index == e.ColumnIndex)
                {
                    DataGridViewLinkCell cell =
                        sender1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
                    if (cell != null)
                    {
                        if (!string.IsNullOrWhiteSpace(cell.Value.ToTrimNullable()))
                        {
                            DataGridViewRow row = Form.dgvToBeChecked.Rows[e.RowIndex];
                            this.NewStockOutputLinkCellClicked(row.DataBoundItem as FeedbackBarStockViewModel, sender1.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ListChanged is detached from the list that is about to be replaced, so filling the new
        /// list does not enable Save and the old list keeps no handler.
        /// </summary>
        void OnToBeCheckedBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (_FeedbackBarStockToBeCheckedViewModelList != null)
                _FeedbackBarStockToBeCheckedViewModelList.ListChanged -= OnFeedbackBarStockViewModelListChanged;
            SetControlsState();
        }

        void OnToBeCheckedLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // GetToBeCheckedDataSource never returns null, because it gives an empty list when the
            // fetch fails.
            e.DataSource = GetToBeCheckedDataSource();
        }

        /// <summary>
        /// An ApiException whose Result equals LanguageManagementIsDisable is not shown, and the
        /// returned data source is kept. Other ApiExceptions are shown in a message box. Errors of
        /// any other type are neither shown nor stored, so the previous list stays in the field and
        /// is resubscribed below.
        /// </summary>
        void OnToBeCheckedLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ApiException ex = e.Error as ApiException;
                if (ex != null)
                {
                    // This is a hard cast to the string-typed ApiException. An ApiException of
                    // another generic type would throw an InvalidCastException here.
                    if (((Jalvavel.Processes.Base.BackendApi.ApiException<string>)ex).Result != ErrorCode.LanguageManagementIsDisable.ToString())
                        ElnoRa.Data.MessageBox.Show(e.Error);
                    else
                        _FeedbackBarStockToBeCheckedViewModelList = e.DataSource as FeedbackBarStockViewModelList;
                }
            }
            else
                _FeedbackBarStockToBeCheckedViewModelList = e.DataSource as FeedbackBarStockViewModelList;

            // ResetCurrentItem runs only when a data source is bound, so the first load with
            // nothing bound is skipped.
            if (Form.bsToBeChecked.DataSource != null)
                Form.bsToBeChecked.ResetCurrentItem();
            // The list now in the field gets the handler, so from here on any item edit enables
            // Save.
            if (_FeedbackBarStockToBeCheckedViewModelList != null)
                _FeedbackBarStockToBeCheckedViewModelList.ListChanged += OnFeedbackBarStockViewModelListChanged;
            // The enabled state is recomputed and the status bar shows the new item count.
            SetControlsState();
            DisplayCurrentProcess();

            // This clears the flag set in BeforeCancel once the reload after a cancel has
            // finished.
            if (_cancellationHappened)
                _cancellationHappened = false;
        }

        /// <summary>
        /// Rows in ToBeChecked status are colored here. bLink columns get the tracking-link color,
        /// and the TrackingNumber column gets the stock-input color only when the number is blank.
        /// Other statuses and other columns keep their default style. The column index is checked
        /// before indexing Columns, and the method returns early when it is out of range.
        /// </summary>
        void OnCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewColumn column = null;

                if (e.ColumnIndex < 0 || e.ColumnIndex >= Form.dgvToBeChecked.Columns.Count || (column = Form.dgvToBeChecked.Columns[e.ColumnIndex]) == null)
                    return;

                if (column.Name.StartsWith("bLink") || column.DataPropertyName == "TrackingNumber")
                {
                    DataGridViewRow row = Form.dgvToBeChecked.Rows[e.RowIndex];
                    if (row != null)
                    {
                        FeedbackBarStockViewModel bar = (row.DataBoundItem as FeedbackBarStockViewModel);
                        if (bar != null && bar.Status == FeedbackBarStockStatus.ToBeChecked)
                        {
                            if (column.Name.StartsWith("bLink"))
                                e.CellStyle.BackColor = GetColorForTrackingLink();
                            else if (string.IsNullOrWhiteSpace(bar.TrackingNumber))
                                e.CellStyle.BackColor = GetColorForStockInputLink();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as OnToBeCheckedBeginLoadDataAuto but for the Bars list, whose handler
        /// OnToBeCheckedBindingListChanged likewise enables Save when items change.
        /// </summary>
        void OnStockOutputsBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (_FeedbackBarStockViewModelList != null)
                _FeedbackBarStockViewModelList.ListChanged -= OnToBeCheckedBindingListChanged;
            SetControlsState();
        }

        void OnStockOutputsLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = GetOutputsDataSource();
        }

        /// <summary>
        /// Mirrors OnToBeCheckedLoadDataAutoCompleted for the Bars grid and bsFeedbackBarStocks,
        /// including the hard cast to ApiException&lt;string&gt; and the resubscription of
        /// whichever list is kept.
        /// </summary>
        void OnStockOutputsLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ApiException ex = e.Error as ApiException;
                if (ex != null)
                {
                    if (((Jalvavel.Processes.Base.BackendApi.ApiException<string>)ex).Result != ErrorCode.LanguageManagementIsDisable.ToString())
                        ElnoRa.Data.MessageBox.Show(e.Error);
                    else
                        _FeedbackBarStockViewModelList = e.DataSource as FeedbackBarStockViewModelList;
                }
            }
            else
                _FeedbackBarStockViewModelList = e.DataSource as FeedbackBarStockViewModelList;

            if (Form.bsFeedbackBarStocks.DataSource != null)
                Form.bsFeedbackBarStocks.ResetCurrentItem();
            if (_FeedbackBarStockViewModelList != null)
                _FeedbackBarStockViewModelList.ListChanged += OnToBeCheckedBindingListChanged;
            SetControlsState();
            DisplayCurrentProcess();

            if (_cancellationHappened)
                _cancellationHappened = false;
        }

        /// <summary>
        /// Uses the same guard as the To be checked click handler, but it reacts to the
        /// bcgDorrevikOutId link column of the Bars grid.
        /// </summary>
        private void OnStockOutputsCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                SP_DataGridView sender1 = sender as SP_DataGridView;
                if ((_stockContext.CurrentFunction == null || _stockContext.CurrentFunction.bModification)
                    && sender1 != null && sender1.Columns.Contains("bcgDorrevikOutId") && sender1.Columns["bcgDorrevikOutId"].Index == e.ColumnIndex)
                {
                    DataGridViewLinkCell cell =
                        sender1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
                    if (cell != null)
                    {
                        if (!string.IsNullOrWhiteSpace(cell.Value.ToTrimNullable()))
                        {
                            DataGridViewRow row = Form.dgvStockOutputs.Rows[e.RowIndex];
                            this.NewStockOutputLinkCellClicked(row.DataBoundItem as FeedbackBarStockViewModel, sender1.Name);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Applies the same coloring as OnCellFormatting to the Bars grid, for rows in
        /// OutputMissing status instead of ToBeChecked.
        /// </summary>
        void OnBarsCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewColumn column = null;

                if (e.ColumnIndex < 0 || e.ColumnIndex >= Form.dgvStockOutputs.Columns.Count || (column = Form.dgvStockOutputs.Columns[e.ColumnIndex]) == null)
                    return;

                if (column.Name.StartsWith("bLink") || column.DataPropertyName == "TrackingNumber")
                {
                    DataGridViewRow row = Form.dgvStockOutputs.Rows[e.RowIndex];
                    if (row != null)
                    {
                        FeedbackBarStockViewModel bar = (row.DataBoundItem as FeedbackBarStockViewModel);
                        if (bar != null && bar.Status == FeedbackBarStockStatus.OutputMissing)
                        {
                            if (column.Name.StartsWith("bLink"))
                                e.CellStyle.BackColor = GetColorForTrackingLink();
                            else if (string.IsNullOrWhiteSpace(bar.TrackingNumber))
                                e.CellStyle.BackColor = GetColorForStockInputLink();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// True only when none of the two grids and the destock control is showing its wait
        /// animation.
        /// </summary>
        private bool IsEnabled()
        {
            return !Form.dgvToBeChecked.EnableWaitAnim && !Form.dgvStockOutputs.EnableWaitAnim && !Form.shippingProductDestockControl1.EnableWaitAnim();
        }

        /// <summary>
        /// The enabled state also requires Save to be off, so the ribbon tabs lock while edits are
        /// unsaved. For example, if every load has finished but one item was edited, Save is on and
        /// enabled is false.
        /// </summary>
        private void SetControlsState()
        {
            bool enabled = IsEnabled() && !Form.tsBtnSave.Enabled;
            // The load events can be raised off the UI thread, so the enabled state is captured
            // first and then applied through Form.InvokeMethod.
            MethodInvoker method = () =>
                                         {
                                             this.RibbonToolPanel.TabEnabled = enabled;
                                             this.SetControlsState(enabled);
                                         };

            Form.InvokeMethod(method);
        }

        private void SetControlsState(bool enabled = true)
        {
        }

        /// <summary>
        /// Fetches feedback bar stocks for CpyId, filtered by the hidden To be checked selector,
        /// and converts them to view models using the context's valuation flag. A NotFound
        /// ApiException is silent, while other failures show a message box. In every failure case
        /// an empty list is returned, so the grid always receives a non-null source.
        /// </summary>
        private ValvoNia.Base.Collections.ISortableBindingList GetToBeCheckedDataSource()
        {
            FeedbackBarStockViewModelList viewModelList = null;
            try
            {
                FeedbackBarStockStatusFilter filter
                    = Form.feedbackBarStockToBeCheckedSelector.GetCombinedValue();
                viewModelList
                    = FeedbackBarStockViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetFeedbackBarStocks(CpyId, filter), _stockContext.IsValuationEnabled, false);
            }
            catch (ApiException apiEx)
            {
                if (apiEx.StatusCode != System.Net.HttpStatusCode.NotFound)
                    MessageBox.Show(apiEx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            return viewModelList ?? new FeedbackBarStockViewModelList(false);
        }

        /// <summary>
        /// Same as GetToBeCheckedDataSource, except that the filter comes from
        /// feedbackBarStockStatusSelector and feeds the Bars tab.
        /// </summary>
        private ValvoNia.Base.Collections.ISortableBindingList GetOutputsDataSource()
        {
            FeedbackBarStockViewModelList viewModelList = null;
            try
            {
                FeedbackBarStockStatusFilter filter
                    = Form.feedbackBarStockStatusSelector.GetCombinedValue();
                viewModelList
                    = FeedbackBarStockViewModelList.ToViewModelObjectList(_stockContext.StockMgrApiCaller.GetFeedbackBarStocks(CpyId, filter), _stockContext.IsValuationEnabled, false);
            }
            catch (ApiException apiEx)
            {
                if (apiEx.StatusCode != System.Net.HttpStatusCode.NotFound)
                    MessageBox.Show(apiEx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            return viewModelList ?? new FeedbackBarStockViewModelList(false);
        }

        /// <summary>
        /// Starts from the system highlight color, lowers its saturation by 40 and raises its
        /// luminosity by 40, which gives a paler tone for tracking-link cells.
        /// </summary>
        private HSLColor GetColorForTrackingLink()
        {
            HSLColor color = new HSLColor(Color.FromKnownColor(KnownColor.Highlight));
            color.Saturation = color.Saturation - 40;
            color.Luminosity = color.Luminosity + 40;
            return color;
        }

        /// <summary>
        /// Starts from Colors.Red.Light, raises its saturation by 40 and lowers its luminosity by
        /// 40, which gives a stronger red for a blank tracking number.
        /// </summary>
        private HSLColor GetColorForStockInputLink()
        {
            HSLColor color = new HSLColor(Colors.Red.Light);
            color.Saturation = color.Saturation + 40;
            color.Luminosity = color.Luminosity - 40;
            return color;
        }

        /// <summary>
        /// Builds a FeedbackBarStockContext for the clicked bar and sets SelectedOutputs to every
        /// other output from the list that matches the grid name. For any other name,
        /// SelectedOutputs is left unset. It throws when the row has no bound
        /// FeedbackBarStockViewModel. The picker is shown modally and disposed by the using block.
        /// </summary>
        private void NewStockOutputLinkCellClicked(FeedbackBarStockViewModel contextBar, string senderName)
        {
            if (contextBar == null)
                throw new ArgumentNullException("contextBar");
            FeedbackBarStockContext barContext = new FeedbackBarStockContext(_stockContext);
            barContext.FeedbackBarStockViewModel = contextBar;
            if (senderName == "dgvToBeChecked")
                barContext.SelectedOutputs = new List<ZalneBex.Feedback.IFeedbackBarStockDto>(_FeedbackBarStockToBeCheckedViewModelList.GetAllOtherOutputs(contextBar.Id));
            else if (senderName == "dgvStockOutputs")
                barContext.SelectedOutputs = new List<ZalneBex.Feedback.IFeedbackBarStockDto>(_FeedbackBarStockViewModelList.GetAllOtherOutputs(contextBar.Id));

            using (FormStockDimensionSelectionManager formSelection = new FormStockDimensionSelectionManager(barContext))
            {
                formSelection.Load();
                // The output stock level changes only on OK with a level chosen. That change
                // raises ListChanged, which enables Save.
                if (formSelection.ShowDialog() == DialogResult.OK)
                {
                    if (formSelection.SelectedStockLevelViewModel != null)
                        contextBar.OutputStockLevel = formSelection.SelectedStockLevelViewModel;
                }
            }
        }

        /// <summary>
        /// Reloads only the selected tab and does nothing when no known tab is selected. The grid
        /// tabs go through their LoadDataAuto stages, and the shipping tab re-initializes its
        /// control.
        /// </summary>
        private void DoRefresh()
        {
            if (Form.tsGeneral.SelectedTab == Form.tiToBeChecked)
            {
                LoadToBeChecked();
                return;
            }

            if (Form.tsGeneral.SelectedTab == Form.tiBars)
            {
                LoadOutput();
                return;
            }

            if (Form.tsGeneral.SelectedTab == Form.tiShippingProducts)
            {
                LoadShippingProduct();
                return;
            }
        }

        private void LoadToBeChecked()
        {
            Form.dgvToBeChecked.LoadDataAuto();
        }

        private void LoadOutput()
        {
            Form.dgvStockOutputs.LoadDataAuto();
        }

        /// <summary>
        /// Passes the shared destock context, which is null until the Shipping products tab has
        /// been selected once.
        /// </summary>
        private void LoadShippingProduct()
        {
            Form.shippingProductDestockControl1.Initialize(_shippingProductDestockContext);
        }

        /// <summary>
        /// The status text is the count followed by the translated word. For example, 12 rows in
        /// bsToBeChecked gives "12 items". Any tab other than the two grid tabs is counted through
        /// the destock control.
        /// </summary>
        private void DisplayCurrentProcess()
        {
            string itemsLabel = Traduction.TradWord("items");
            string message = string.Empty;
            if (Form.tsGeneral.SelectedTab == Form.tiToBeChecked)
                message = string.Format("{0} {1}", Form.bsToBeChecked.Count, itemsLabel);
            else if (Form.tsGeneral.SelectedTab == Form.tiBars)
                message = string.Format("{0} {1}", Form.bsFeedbackBarStocks.Count, itemsLabel);
            else
                message = string.Format("{0} {1}", this.Form.shippingProductDestockControl1.GetShippingProductCount(), itemsLabel);

            this.SetStateString(message);
        }

        /// <summary>
        /// The API is called only when the control returns a non-null, non-empty list of valid
        /// products. Otherwise the method returns false, and DoSave skips the base save. The
        /// company id and API caller both come from the destock context.
        /// </summary>
        private bool InvokeShippingProducts()
        {
            List<IShippingProductToDestockDto> toDestock = this.Form.shippingProductDestockControl1.GetValidShippingProductToDestock();

            return toDestock != null
                && toDestock.Count > 0
                && this._shippingProductDestockContext.StockMgrApiCaller.DestockShippingProducts(this._shippingProductDestockContext.CompanyId, toDestock, true);
        }

        /// <summary>
        /// Sends the items selected in the To be checked list as FeedbackBarStockDto instances.
        /// Success means the API returned a non-null result.
        /// </summary>
        private bool InvokeToBeChecked()
        {
            return _stockContext.StockMgrApiCaller.RunManualAutoStockOutput(_FeedbackBarStockToBeCheckedViewModelList.GetSelectedToProcess().OfType<FeedbackBarStockDto>().ToList()) != null;
        }

        /// <summary>
        /// Sends what GetForSaving returns from the Bars list. OfType keeps only
        /// FeedbackBarStockDto instances, and a non-null API result counts as success.
        /// </summary>
        private bool InvokeBars()
        {
            return _stockContext.StockMgrApiCaller.FixAutoStockOutput(_FeedbackBarStockViewModelList.GetForSaving().OfType<FeedbackBarStockDto>().ToList()) != null;
        }

        /// <summary>
        /// Item-level changes enable Save. Reset and property-descriptor notifications fall through
        /// the switch and leave Save as it is.
        /// </summary>
        private void OnFeedbackBarStockViewModelListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemMoved:
                    EnableSaveButtons();
                    break;
            }
        }

        void OnToBeCheckedBindingListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemMoved:
                    EnableSaveButtons();
                    break;
            }
        }

        /// <summary>
        /// The click is ignored while Save is enabled, so a reload cannot overwrite unsaved edits.
        /// </summary>
        void OnBtnRefreshClick(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled)
                return;

            DoRefresh();
        }

        /// <summary>
        /// The select, unselect and invert buttons act only on the To be checked list and do
        /// nothing before its first load.
        /// </summary>
        void OnBtnSelectButtonClick(object sender, EventArgs e)
        {
            if (_FeedbackBarStockToBeCheckedViewModelList != null)
                _FeedbackBarStockToBeCheckedViewModelList.SelectAll();
        }

        void OnBtnUnSelectButtonClick(object sender, EventArgs e)
        {
            if (_FeedbackBarStockToBeCheckedViewModelList != null)
                _FeedbackBarStockToBeCheckedViewModelList.UnselectAll();
        }

        void OnBtnInvertButtonClick(object sender, EventArgs e)
        {
            if (_FeedbackBarStockToBeCheckedViewModelList != null)
                _FeedbackBarStockToBeCheckedViewModelList.InvertAll();
        }

        /// <summary>
        /// Leaving the Shipping products tab is blocked while Save is enabled, which keeps unsaved
        /// destock quantities on screen. The other tabs can be left at any time.
        /// </summary>
        void OnTsGeneralSelectedTabChanging(object sender, DevComponents.DotNetBar.TabStripTabChangingEventArgs e)
        {
            if (e.OldTab == Form.tiShippingProducts)
                e.Cancel = IsSaveButtonEnabled();
        }

        /// <summary>
        /// On the first visit to the shipping tab, the destock context is built from the stock
        /// context with destocking turned off and then loaded. After that, DoRefresh loads
        /// whichever tab is selected.
        /// </summary>
        void OnTsGeneralSelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            if (e.NewTab == Form.tiShippingProducts && _shippingProductDestockContext == null)
            {
                this._shippingProductDestockContext = new ShippingProductDestockContext(this._stockContext);
                this._shippingProductDestockContext.WithDestock = false;
                this.LoadShippingProduct();
            }

            this.DoRefresh();
        }

        /// <summary>
        /// The shipping tab's counterpart of the grid completion handlers updates the enabled state
        /// and item count and clears the cancel flag.
        /// </summary>
        void OnShippingProductdestockControl1Completed(object sender, CompletedEventArgs e)
        {
            this.SetControlsState();
            this.DisplayCurrentProcess();

            if (_cancellationHappened)
                _cancellationHappened = false;
        }

        /// <summary>
        /// Only a positive selected quantity enables Save. A null destock or a zero quantity leaves
        /// Save unchanged.
        /// </summary>
        void OnShippingProductDestockControlDestockChanged(object sender, ShippingProductDestockViewModel destock)
        {
            if (destock != null && destock.DestockSelectedQuantity > 0)
                this.EnableSaveButtons();
        }
    }
}
