/*
 * Lets the user enter and review supplier price responses for one price enquiry. RefreshContext
 * reloads the enquiry, with its details, suppliers and responses, through the stock API and
 * flattens it into one row per detail and supplier; pairs with no stored response get
 * zero-quantity placeholder rows. Choosing a supplier loads that supplier's rows into the details
 * grid, and moving the current details row loads every supplier's row for the same detail into the
 * responses grid. Import, auto-select and order creation first make the user deal with unsaved
 * changes, then call the API, and end with RefreshContext followed by a details reload. Saving
 * sends the enquiry's suppliers and the responses that have content.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;


namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockPriceResponseManager : FormStandardForApiManager<FormStockPriceResponse>
    {
        #region Fields

        #region Context
        /// <summary>
        /// Holds the enquiry, the API callers, the display unit and the order rights. Only the
        /// internal constructor sets it; the parameterless constructor leaves it null.
        /// </summary>
        private StockPriceEnquiryContext _priceEnquiryContext;
        #endregion Context

        #region PriceEnquiry
        /// <summary>
        /// The enquiry as last reloaded by RefreshContext, with details, suppliers and responses
        /// expanded. Saving, importing and the supplier list all read it. It stays null until the
        /// first refresh, or when the API returns nothing.
        /// </summary>
        private IPriceEnquiryDto _priceEnquiry;
        #endregion PriceEnquiry

        #region PriceResponse
        /// <summary>
        /// Flat list of response rows for every supplier, rebuilt from scratch by each
        /// RefreshContext. Its ListChanged event is what turns the save button on.
        /// </summary>
        private PriceResponseViewModelList _priceResponseList;
        /// <summary>
        /// The details row whose PriceEnquiryDetailId the responses grid follows. It is cleared
        /// after each details load, so the next CurrentChanged always reloads the responses.
        /// </summary>
        private PriceResponseViewModel _selectedPriceResponse;
        /// <summary>
        /// The filtered list bound to bsDetails, cached once a details load completes. The select,
        /// unselect, invert and apply-unit buttons act on it. It is null from RefreshContext until
        /// the next load completes.
        /// </summary>
        private PriceResponseViewModelList _priceResponseListBindingList;
        #endregion PriceResponse

        #region PriceEnquirySupplier
        /// <summary>
        /// Supplier choices built from _priceEnquiry on the first request and reused afterwards, so
        /// later refreshes do not rebuild it.
        /// </summary>
        private PriceEnquirySupplierViewModelList _supplierList;
        /// <summary>
        /// The supplier view model chosen in stbcSupplier. UpdateSupplierReference copies its
        /// SupplierReference into _priceEnquiry, and RefreshContext copies the reloaded value back
        /// into it.
        /// </summary>
        private PriceEnquirySupplierViewModel _selectedPriceEnquirySupplier;
        #endregion PriceEnquirySupplier

        #region Import
        /// <summary>
        /// Runs the file import off the UI thread. The import, order and auto-select handlers all
        /// check IsBusy so that none of them starts while an import runs.
        /// </summary>
        private BackgroundWorker _backgroundWorker;
        #endregion Import

        #endregion Fields

        #region Constructeurs

        public FormStockPriceResponseManager()
        {
            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += Import_DoWork;
            _backgroundWorker.RunWorkerCompleted += Import_RunWorkerCompleted;

            // Import stays disabled until a supplier is picked, because the import needs the
            // selected supplier's id.
            Form.btnImport.Enabled = false;
        }

        internal FormStockPriceResponseManager(StockPriceEnquiryContext stockPriceEnquiryContext) : this()
        {
            _priceEnquiryContext = stockPriceEnquiryContext;
            // Uses the enquiry number as the form key. The grid columns are built once, here.
            SetCle1(stockPriceEnquiryContext.PriceEnquiry.Number);
            BuildColumns();
        }

        #endregion Constructeurs

        #region Events Handlers

        private void Import_Click(object sender, EventArgs e)
        {
            if (_backgroundWorker.IsBusy)
            {
                return;
            }

            // AskUserToSave may save the changes or leave them pending. The check after it aborts
            // when changes are still unsaved, because the import ends with RefreshContext, which
            // would throw away in-memory edits.
            if (Form.tsBtnSave.Enabled)
            {
                AskUserToSave();
            }

            if (Form.tsBtnSave.Enabled) return;

            try
            {
                Form.ofdPriceResponseFile.Title = Traduction.TradWord("Import price response file");
                Form.ofdPriceResponseFile.Multiselect = false;
                if (Form.ofdPriceResponseFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Cleared again at the end of Import_RunWorkerCompleted. While it is on,
                // IsAnyInWaitMode is true, so UpdateDgvEnable keeps the ribbon tabs disabled.
                Form.dgvDetails.EnableWaitAnim = true;
                _backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void OrderCreation_Click(object sender, EventArgs e)
        {
            if (_backgroundWorker.IsBusy) return;
            if (Form.tsBtnSave.Enabled)
            {
                AskUserToSave();
            }

            // Aborts for the same reason as the import: the refresh after the order form closes
            // would drop unsaved edits.
            if (Form.tsBtnSave.Enabled) return;

            // Gives the child form the latest reloaded enquiry instead of the one the context was
            // created with.
            _priceEnquiryContext.PriceEnquiry = _priceEnquiry;
            using (var orderCreationManager = new FormStockPriceResponseOrderCreationManager(_priceEnquiryContext))
            {
                orderCreationManager.SetDroits(new Function { bCreation = false, bModification = true, bDelete = false });
                orderCreationManager.DisableBtnNew = true;
                orderCreationManager.DisableBtnNextDbInput = true;
                orderCreationManager.Load();
                OpenModalManagedForm(orderCreationManager, null, true);

                // Copies the child's action only when it did something, so an untouched child form
                // does not overwrite this form's own LastAction with Undefined.
                if (orderCreationManager.LastAction != FormStandardAction.Undefined)
                {
                    LastAction = orderCreationManager.LastAction;
                }
            }

            // Orders created in the child form may change response states, so the data is reloaded
            // from the API.
            RefreshContext();
            Form.dgvDetails.LoadDataAuto();
        }

        private void SuppliersListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            if (_supplierList == null)
            {
                // Built once. A null enquiry or a null supplier collection falls back to an empty
                // list.
                _supplierList = PriceEnquirySupplierViewModelList.ToViewModelObjectList(_priceEnquiry?.Suppliers, false)
                    ?? new PriceEnquirySupplierViewModelList(false);
            }

            e.Entities = _supplierList;
        }

        private void SelectedSupplierChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // The control raises PropertyChanged for other properties too; only a selection change
            // should rebind.
            if (e.PropertyName != nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity)) return;

            // Runs while _selectedPriceEnquirySupplier still holds the previous supplier, so that
            // supplier's typed reference reaches _priceEnquiry before the switch.
            UpdateSupplierReference();

            // The binding and the handler are detached before rebinding. Without this, edits would
            // keep going to the old supplier and TextChanged would be subscribed twice.
            Form.tbSupplierReference.DataBindings.Clear();
            Form.tbSupplierReference.TextChanged -= SupplierReference_TextChanged;
            _selectedPriceEnquirySupplier = Form.stbcSupplier.SelectedEntity as PriceEnquirySupplierViewModel;

            if (Form.stbcSupplier.SelectedEntity != null)
            {
                if (Form.stbcSupplier.SelectedEntity is PriceEnquirySupplierViewModel supplier)
                {
                    Form.tbSupplierReference.Enabled = true;
                    Form.tbSupplierReference.DataBindings.Add(nameof(Control.Text), supplier, nameof(PriceEnquirySupplierViewModel.SupplierReference), true, DataSourceUpdateMode.OnPropertyChanged);
                    Form.tbSupplierReference.TextChanged += SupplierReference_TextChanged;
                }

                // Any non-null selection enables import and reloads the details grid, even if the
                // entity is not a PriceEnquirySupplierViewModel.
                Form.btnImport.Enabled = true;
                Form.dgvDetails.LoadDataAuto();
                return;
            }

            // With no supplier, the reference box and import are disabled and both grids are
            // emptied by dropping their data sources.
            Form.tbSupplierReference.Enabled = false;
            Form.tbSupplierReference.Text = null;
            Form.btnImport.Enabled = false;
            Form.bsDetails.DataSource = null;
            Form.bsResponses.DataSource = null;
        }

        private void SupplierReference_TextChanged(object sender, EventArgs e)
        {
            if(!(Form.stbcSupplier.SelectedEntity is PriceEnquirySupplierViewModel supplier)) return;
            // Only typing by the user, with the box focused, counts as a change. Text set by the
            // binding or by clearing does not enable save.
            if (!Form.tbSupplierReference.Focused) return;
            supplier.SupplierReference = Form.tbSupplierReference.Text;
            Form.tsBtnSave.Enabled = true;
        }

        private void Details_BeginLoadDataAutoEventArgs(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            UpdateDgvEnable();
        }

        private void Details_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // Returns null when no supplier is selected, which leaves the grid empty.
            ISortableBindingList dataSource = GetSelectedSupplierPriceResponses();
            e.DataSource = dataSource;
        }

        private void Details_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            // Reset so that BindingSourceDetailsCurrentChanged reloads the responses even when the
            // new current row has the same detail id as before.
            _selectedPriceResponse = null;

            // Cached for the bulk-tick and apply-unit buttons; it becomes null when the data
            // source is not a PriceResponseViewModelList.
            _priceResponseListBindingList = Form.bsDetails.DataSource as PriceResponseViewModelList;

            if (Form.bsDetails.DataSource != null)
            {
                Form.bsDetails.ResetCurrentItem();

            }

            UpdateDgvEnable();
        }

        private void Responses_BeginLoadDataAutoEventArgs(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            UpdateDgvEnable();
        }

        private void Responses_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // Returns null until a details row is current.
            ISortableBindingList dataSource = GetSelectedDetailsPriceResponses();
            e.DataSource = dataSource;
        }

        private void Responses_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            if (Form.bsResponses.DataSource != null)
            {
                Form.bsResponses.ResetCurrentItem();

            }

            UpdateDgvEnable();
        }

        private void BindingSourceDetailsCurrentChanged(object sender, EventArgs e)
        {
            if (!(Form.bsDetails.Current is PriceResponseViewModel currentResponse)) return;
            // Skips the reload when the current row still refers to the same detail. While
            // _selectedPriceResponse is null, the comparison with null is false, so the responses
            // always load.
            if (currentResponse.PriceEnquiryDetailId == _selectedPriceResponse?.PriceEnquiryDetailId) return;

            _selectedPriceResponse = currentResponse;
            Form.dgvResponses.LoadDataAuto();
        }

        private void UnitsListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // The active units are fetched from the API on every request, not cached.
            e.Entities = UnitViewModelList.ToViewModelObjectList(_priceEnquiryContext.BaseInfoApiCaller.GetActiveUnitsList(), true);
        }

        /// <summary>
        /// Wired to btnApply.Click. It gives the unit chosen in stbcUnit to each ticked row of the
        /// displayed supplier's list. Refresh redraws the grid so the new units show.
        /// </summary>
        private void LastUsedUnit_SelectedEntityChanged(object sender, EventArgs e)
        {
            if (!(Form.stbcUnit.SelectedEntity is UnitViewModel lastUsedUnit)) return;
            if (_priceResponseListBindingList?.Any() != true) return;
            foreach (var priceRes in _priceResponseListBindingList)
            {
                if (!priceRes.Selected) continue;
                priceRes.ResponseValuationUnit = lastUsedUnit;
            }

            Form.dgvDetails.Refresh();
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            if (_priceResponseListBindingList == null) return;

            _priceResponseListBindingList.SelectAll();
            Form.dgvDetails.Refresh();
        }

        private void UnselectAllButton_Click(object sender, EventArgs e)
        {
            if (_priceResponseListBindingList == null) return;

            _priceResponseListBindingList.UnselectAll();
            Form.dgvDetails.Refresh();
        }

        private void InvertAllButton_Click(object sender, EventArgs e)
        {
            if (_priceResponseListBindingList == null) return;

            _priceResponseListBindingList.InvertAll();
            Form.dgvDetails.Refresh();
        }

        /// <summary>
        /// If double clicked, we selected the represented supplier.
        /// </summary>
        private void Responses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            var selectedResponse = e.RowIndex >= 0 ? Form.bsResponses[e.RowIndex] as PriceResponseViewModel : null;
            if (selectedResponse != default)
            {
                // The supplier is switched only when one is already selected and it differs from
                // the clicked row's supplier. With no supplier selected, nothing happens.
                if (Form.stbcSupplier.SelectedEntity is PriceEnquirySupplierViewModel selectedSupplier
                    && selectedSupplier.Id != selectedResponse.SupplierId)
                {
                    var selectedSupplierDto = _priceEnquiry?.Suppliers.FirstOrDefault((sup) => sup.SupplierId == selectedResponse.SupplierId);
                    if (selectedSupplierDto != null)
                    {
                        // A new view model is built from the enquiry's supplier DTO rather than
                        // taken from _supplierList.
                        Form.stbcSupplier.SetSelectedEntity(new PriceEnquirySupplierViewModel(selectedSupplierDto));
                    }
                }
            }
        }

        private void PriceResponseList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only edits to existing rows count. Adds during a rebuild do not mark the form dirty,
            // because the handler is attached after the list is filled.
            if (e.ListChangedType != ListChangedType.ItemChanged) return;
            // HasError changes come from validation, not from the user, so they do not enable
            // save.
            if (e.PropertyDescriptor?.Name == nameof(PriceResponseViewModel.HasError)) return;

            EnableSaveButtons();
        }

        private void TsBtnAutoSelect_Click(object sender, EventArgs e)
        {
            if (_backgroundWorker.IsBusy) return;
            if (Form.tsBtnSave.Enabled)
            {
                AskUserToSave();
            }

            if (Form.tsBtnSave.Enabled) return;

            var selectedAutoSelectMode = Form.cbAutoSelect.SelectedItem as TradCombos.PriceResponsesAutoSelectMode;
            // Nothing happens until a mode has been picked, because the combo starts with no
            // selection.
            if (selectedAutoSelectMode != default)
            {
                var autoSelectMode = selectedAutoSelectMode.Value.ToEnumType<PriceResponsesAutoSelectMode>();
                var dto = new PriceResponseAutoSelectionDto
                {
                    AutoSelectMode = autoSelectMode,
                    PriceEnquiryIdList = new List<int>() { _priceEnquiryContext.PriceEnquiry.Id }
                };

                // Lowest-price mode is limited to ticked rows whose detail is Published. For
                // example, with three ticked rows of which one is not published, two detail ids
                // are sent. With none, a message is shown and no API call is made. Other modes
                // send only the enquiry id.
                if (autoSelectMode == PriceResponsesAutoSelectMode.SelectLowestPrice)
                {
                    var priceEnquiryDetailIdList = _priceResponseListBindingList?.Where(det => det.Selected && det.DetailStatus == PriceEnquiryDetailStatus.Published).Select(det => det.PriceEnquiryDetailId).ToList();
                    if (priceEnquiryDetailIdList?.Any() == true)
                    {
                        dto.PriceEnquiryDetailIdList = priceEnquiryDetailIdList;
                    }
                    else
                    {
                        const string message = "No unselected price responses to auto select with this mode.";
                        var caption = Traduction.TradWord(this.Form.Title);
                        MessageBox.Show(Traduction.TradWord(message), caption, SP_Message_Image.Info, MessageBoxButtons.OK);
                        return;
                    }
                }

                Form.dgvDetails.EnableWaitAnim = true;

                // The call is synchronous. The finally block turns the wait animation off even
                // when the call fails, and the return on error skips the refresh.
                try
                {
                    _priceEnquiryContext.StockMgrApiCaller.AutoSelectPriceResponses(dto);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                    return;
                }
                finally
                {
                    Form.dgvDetails.EnableWaitAnim = false;
                }

                RefreshContext();

                Form.dgvDetails.LoadDataAuto();
            }
        }
        #endregion Events Handlers

        #region Methods

        private void BuildColumns()
        {
            // Both grids use the same column builder with different flags. EditGrid is set while
            // CanEditGrid is false.
            BuildStockColumns.PriceResponses(Form.dgvDetails, true, Form.ilCheckBoxImages, true, false, false, false);
            Form.dgvDetails.EditGrid = true;
            Form.dgvDetails.CanEditGrid = false;

            BuildStockColumns.PriceResponses(Form.dgvResponses, false, Form.ilCheckBoxImages, false, true, false, true);
            Form.dgvResponses.EditGrid = true;
            Form.dgvResponses.CanEditGrid = false;
        }

        private void UpdateDgvEnable()
        {
            // Ribbon tabs are disabled while either grid is loading or while unsaved changes
            // exist, so other actions wait for a save.
            var canEnable = !IsAnyInWaitMode() && !Form.tsBtnSave.Enabled;

            // The flag is set through Form.InvokeMethod instead of being assigned directly.
            Form.InvokeMethod(() => RibbonToolPanel.TabEnabled = canEnable);
        }

        private bool IsAnyInWaitMode()
        {
            return Form.dgvDetails.EnableWaitAnim || Form.dgvResponses.EnableWaitAnim;
        }

        /// <summary>
        /// Also clears Selected on every row of the full list, including other suppliers' rows, so
        /// ticks never survive a reload. For example, 4 details and 3 suppliers give 12 rows;
        /// choosing one supplier returns its 4 rows and unticks all 12.
        /// </summary>
        private ISortableBindingList GetSelectedSupplierPriceResponses()
        {
            ISortableBindingList dataSource = null;

            if (Form.stbcSupplier.SelectedEntity is PriceEnquirySupplierViewModel supplier)
            {
                var filteredPriceResponseList = new PriceResponseViewModelList(false);
                foreach (var priceResponse in _priceResponseList)
                {
                    if (priceResponse.SupplierId == supplier.Id)
                    {
                        filteredPriceResponseList.Add(priceResponse);
                    }
                    priceResponse.Selected = false;
                }

                dataSource = filteredPriceResponseList;
            }

            return dataSource;
        }

        /// <summary>
        /// Gathers the rows of every supplier for the current detail. With 3 suppliers, the
        /// responses grid gets 3 rows, one per supplier.
        /// </summary>
        private ISortableBindingList GetSelectedDetailsPriceResponses()
        {
            ISortableBindingList dataSource = null;

            if (_selectedPriceResponse != default)
            {
                dataSource = PriceResponseViewModelList.ToViewModelObjectList(_priceResponseList.Where(a => a.PriceEnquiryDetailId == _selectedPriceResponse.PriceEnquiryDetailId).ToList(), false);
            }

            return dataSource;
        }

        private void Import_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Returns with no result for an enquiry without a positive id or when no supplier
                // is selected. e.Result then stays null, and the completion handler only
                // refreshes.
                if (!(_priceEnquiry?.Id > 0)) return;
                if (!(Form.stbcSupplier.SelectedEntity is PriceEnquirySupplierViewModel selectedSupplier)) return;

                // Reads the file chosen in Import_Click's dialog.
                StreamReader streamReader = new StreamReader(Form.ofdPriceResponseFile.FileName);

                try
                {
                    var file = new FileParameter(streamReader.BaseStream, Form.ofdPriceResponseFile.FileName);
                    // Sends the enquiry id, the supplier id, the file stream, the main language
                    // and the context's display unit. The returned list goes to the completion
                    // handler through e.Result.
                    List<IPriceResponseImportResultDto> result = _priceEnquiryContext.StockMgrApiCaller.ImportPriceResponses((int)_priceEnquiry.Id, selectedSupplier.Id, file, (int)Core.Base.Param.MainLanguage, _priceEnquiryContext.DisplayUnit);
                    e.Result = result;
                }
                finally
                {
                    // Runs after the API call returns, so the stream stays open for the whole
                    // upload.
                    if (streamReader != null) streamReader.Dispose();
                }

            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
        }

        private void Import_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var i_importResult = e.Result as List<IPriceResponseImportResultDto>;

                // The results dialog is shown only for a non-empty result. The refresh and reload
                // run either way.
                if (i_importResult != null && i_importResult.Any())
                {
                    var formPriceResponseResultManager = new FormStockPriceResponseResultsManager(i_importResult);
                    using (formPriceResponseResultManager)
                    {
                        formPriceResponseResultManager.Load();
                        formPriceResponseResultManager.ShowDialog();
                    }
                }

                RefreshContext();

                Form.dgvDetails.LoadDataAuto();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }

            // Placed outside the try block, so the wait animation ends even when the refresh or
            // the dialog throws.
            Form.dgvDetails.EnableWaitAnim = false;
        }

        #region Base Override Methods
        protected override void HandleEvents()
        {
            // Each handler added here is removed in UnhandleEvents.
            base.HandleEvents();

            Form.btnAutoSelect.Click += TsBtnAutoSelect_Click;
            Form.dgvResponses.BeginLoadDataAuto += Responses_BeginLoadDataAutoEventArgs;
            Form.bsDetails.CurrentChanged += BindingSourceDetailsCurrentChanged;
            Form.dgvResponses.CellDoubleClick += Responses_CellDoubleClick;
            Form.stbcSupplier.PropertyChanged += SelectedSupplierChangedEventHandler;
            Form.btnUnSelect.Click += UnselectAllButton_Click;
            // The Apply button reuses the unit handler, which applies the chosen unit to the
            // ticked rows.
            Form.btnApply.Click += LastUsedUnit_SelectedEntityChanged;
            Form.dgvResponses.LoadingDataAuto += Responses_LoadingDataAuto;
            Form.dgvResponses.LoadDataAutoCompleted += Responses_LoadDataAutoCompleted;
            Form.stbcUnit.EntitiesListRequired += UnitsListRequired;
            Form.dgvDetails.BeginLoadDataAuto += Details_BeginLoadDataAutoEventArgs;
            Form.btnCreateOrder.Click += OrderCreation_Click;
            Form.stbcSupplier.EntitiesListRequired += SuppliersListRequired;
            Form.btnImport.Click += Import_Click;
            Form.dgvDetails.LoadingDataAuto += Details_LoadingDataAuto;
            Form.btnSelect.Click += SelectAllButton_Click;
            Form.btnInvert.Click += InvertAllButton_Click;
            Form.dgvDetails.LoadDataAutoCompleted += Details_LoadDataAutoCompleted;
        }

        protected override void UnhandleEvents()
        {
            // Removes each of the handlers that HandleEvents adds.
            base.UnhandleEvents();

            Form.dgvResponses.BeginLoadDataAuto -= Responses_BeginLoadDataAutoEventArgs;
            Form.dgvResponses.CellDoubleClick -= Responses_CellDoubleClick;
            Form.bsDetails.CurrentChanged -= BindingSourceDetailsCurrentChanged;
            Form.stbcSupplier.PropertyChanged -= SelectedSupplierChangedEventHandler;
            Form.btnApply.Click -= LastUsedUnit_SelectedEntityChanged;
            Form.btnImport.Click -= Import_Click;
            Form.dgvResponses.LoadDataAutoCompleted -= Responses_LoadDataAutoCompleted;
            Form.dgvDetails.LoadingDataAuto -= Details_LoadingDataAuto;
            Form.dgvDetails.BeginLoadDataAuto -= Details_BeginLoadDataAutoEventArgs;
            Form.btnCreateOrder.Click -= OrderCreation_Click;
            Form.stbcUnit.EntitiesListRequired -= UnitsListRequired;
            Form.btnAutoSelect.Click -= TsBtnAutoSelect_Click;
            Form.stbcSupplier.EntitiesListRequired -= SuppliersListRequired;
            Form.dgvDetails.LoadDataAutoCompleted -= Details_LoadDataAutoCompleted;
            Form.dgvResponses.LoadingDataAuto -= Responses_LoadingDataAuto;
            Form.btnInvert.Click -= InvertAllButton_Click;
            Form.btnUnSelect.Click -= UnselectAllButton_Click;
            Form.btnSelect.Click -= SelectAllButton_Click;
        }

        protected override void SetDataBindings()
        {
            // Only clears the bindings. The supplier reference box is bound by hand when a
            // supplier is selected.
            ClearDataBindings();

        }

        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            // The key list holds only the context's enquiry, or is empty when there is none.
            if (_priceEnquiryContext?.PriceEnquiry != null)
            {
                return PriceEnquiryViewModelList.ToViewModelObjectList(new List<IPriceEnquiryDto> { _priceEnquiryContext.PriceEnquiry }, false);
            }

            return new PriceEnquiryViewModelList(false);
        }

        /// <summary>
        /// After show or new.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // With no order function returned, order creation stays enabled.
            Form.btnCreateOrder.Enabled = _priceEnquiryContext.GetOrderFunction()?.bCreation ?? true;

            BuildAutoSelectModeCombo();
            RefreshContext();
        }

        /// <summary>
        /// Actions into <see cref="FormStandardManager{TForm}.Save(object)"/> before real saving.
        /// </summary>
        /// <param name="i_cancelArgs"></param>
        protected override void BeforeSave(CancelEventArgs i_cancelArgs)
        {
            
            // Checks the full list, not only the supplier on screen, so an error in a hidden
            // supplier's row also blocks the save. The base call still runs with Cancel set.
            string caption = default;

            if (_priceResponseList.Any(prr => prr.HasError))
            {
                caption = Traduction.TradWord(this.Form.Title);
                MessageBox.Show(Traduction.TradWord(ValidationMessages.ObjectSomeDataAreIncorrect), caption, SP_Message_Image.Info, MessageBoxButtons.OK);
                i_cancelArgs.Cancel = true;
            }

            base.BeforeSave(i_cancelArgs);
        }

        protected override void DoCancel()
        {
            base.DoCancel();

            // Reloads from the API to discard edits held in the view models.
            RefreshContext();
            Form.dgvDetails.LoadDataAuto();
        }

        /// <summary>
        /// Saving actions.
        /// </summary>
        /// <returns>True if saving is ok, false otherwise.</returns>
        protected override bool DoSave()
        {
            // The current supplier's typed reference is copied into the enquiry DTO before the
            // suppliers are sent.
            UpdateSupplierReference();

            //Save simple price enquiry

            var priceEnquiryToSave = new PriceEnquirySaveDto()
            {
                Id = _priceEnquiry.Id,
                CompanyId = _priceEnquiry.CompanyId,
                Number = _priceEnquiry.Number,
                SupplierIds = _priceEnquiry.Suppliers.Select(supplier => supplier.SupplierId).ToHashSet(),
                Suppliers = _priceEnquiry.Suppliers
            };

            var priceEnquiriesToSave = new List<IPriceEnquirySaveDto> { priceEnquiryToSave };
            _priceEnquiryContext.StockMgrApiCaller.SavePriceEnquiriesWithSuppliers(priceEnquiriesToSave, true);

            //Save price response details
            var responseDto = _priceResponseList.Where(prr => prr.ResponseQuantity > 0 || (prr.ResponseQuantity == 0 && prr.Id > 0)).Select((prr) => prr.ModelObject).ToList();
            // The list sent here keeps rows with a positive quantity, plus stored rows (Id > 0)
            // whose quantity was set back to 0, so that those are updated too. Placeholders with
            // Id 0 and quantity 0 are left out. For example, rows with (Id 0, qty 5), (Id 7, qty
            // 0) and (Id 0, qty 0) send the first two.
            _priceEnquiryContext.StockMgrApiCaller.SavePriceResponsesForEnquiry(responseDto);

            return base.DoSave();
        }

        /// <summary>
        /// After saving.
        /// </summary>
        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);

            // Reloads so that the grids show ids and values as stored by the API.
            RefreshContext();
            Form.dgvDetails.LoadDataAuto();
        }
        #endregion Base Methods

        #region Methods
        private void BuildAutoSelectModeCombo()
        {
            var comboItemList = TradCombos.PriceResponsesAutoSelectModeCollection.GetAll();
            comboItemList.DoTrad();
            Form.cbAutoSelect.DataBindings.Clear();
            Form.cbAutoSelect.DataSource = comboItemList;
            // No mode is preselected, so Auto select does nothing until the user picks one.
            Form.cbAutoSelect.SelectedItem = default;
        }

        /// <summary>
        /// This sub has to be called after any operation which modify the database AND when form is initialized/reset.
        /// </summary>
        private void RefreshContext()
        {
            // Without an enquiry, nothing is reloaded, but the resets at the end still run.
            if (_priceEnquiryContext?.PriceEnquiry != null)
            {
                //The first time we have the supplier reference in the supplier list, after a save he is stored in the stock. Reload it from DB to fix it.
                _priceEnquiry = _priceEnquiryContext.StockMgrApiCaller.GetPriceEnquiryByIds(
                    PriceEnquiryExpandMode.Details | PriceEnquiryExpandMode.Suppliers,
                    PriceEnquiryDetailExpandMode.StockArticle | PriceEnquiryDetailExpandMode.Responses,
                    PriceResponseExpandMode.ValuationUnit,
                    new HashSet<int> { _priceEnquiryContext.PriceEnquiry.Id })?.FirstOrDefault();

                // Copies the stored reference into the selected view model, which the reference
                // box is bound to.
                if (_selectedPriceEnquirySupplier != default)
                {
                    var supplier = _priceEnquiry?.Suppliers?.FirstOrDefault(prsup => prsup.SupplierId == _selectedPriceEnquirySupplier.SupplierId);
                    if (supplier != default)
                    {
                        _selectedPriceEnquirySupplier.SupplierReference = supplier.SupplierReference;
                    }
                }

                // Detaches from the old list so edits to the discarded rows no longer enable save.
                if (_priceResponseList != default)
                {
                    _priceResponseList.ListChanged -= PriceResponseList_ListChanged;
                }

                _priceResponseList = new PriceResponseViewModelList(false);

                // Rows are produced only when both suppliers and details exist: one per detail and
                // supplier. For example, 5 details and 2 suppliers give 10 rows.
                if (_priceEnquiry?.Suppliers?.Any() == true)
                {
                    if (_priceEnquiry?.Details?.Any() == true)
                    {
                        foreach (var priceEnquirementDetail in _priceEnquiry.Details)
                        {
                            foreach (var supplier in _priceEnquiry.Suppliers)
                            {
                                // The first stored response for that supplier on the detail is
                                // used.
                                var priceResponse = priceEnquirementDetail.Responses?.FirstOrDefault((prr) => prr.SupplierId == supplier.SupplierId);
                                if (priceResponse != default)
                                {
                                    _priceResponseList.Add(new PriceResponseViewModel(priceResponse, priceEnquirementDetail, supplier.SupplierName, false));
                                }
                                else
                                {
                                    // Placeholder for a supplier that has not answered this detail
                                    // yet. With Id 0 and quantity 0, DoSave skips it unless a
                                    // quantity is entered.
                                    var responseDto = new PriceResponseDto()
                                    {
                                        Id = 0,
                                        PriceEnquiryDetailId = priceEnquirementDetail.Id,
                                        SupplierId = supplier.SupplierId,
                                        Quantity = 0,
                                        Length = 0,
                                        Width = 0,
                                        Weight = default,
                                        Comment = default,
                                        ValuationUnitId = 0,
                                        Price = 0,
                                        Amount = 0,
                                        IsSelected = false
                                    };

                                    _priceResponseList.Add(new PriceResponseViewModel(responseDto, priceEnquirementDetail, supplier.SupplierName, false));
                                }
                            }
                        }
                    }
                }

                // Attached only after the list is filled.
                _priceResponseList.ListChanged += PriceResponseList_ListChanged;
            }

            //Kind of reset
            _selectedPriceResponse = null;
            // The caller must reload the details grid for the cache to be filled again.
            _priceResponseListBindingList = null;
        }

        private void UpdateSupplierReference()
        {
            // Copies the reference into the matching supplier DTO of _priceEnquiry, which DoSave
            // sends. It does nothing when no supplier has been chosen or none matches.
            if (_selectedPriceEnquirySupplier == default) return;

            var supplier = _priceEnquiry.Suppliers?.FirstOrDefault(a => a.SupplierId == _selectedPriceEnquirySupplier.SupplierId);
            if (supplier != default)
            {
                supplier.SupplierReference = _selectedPriceEnquirySupplier.SupplierReference;
            }
        }

        #endregion Methods

        #endregion Methods
    }
}
