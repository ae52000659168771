/*
 * Manages a window that turns the selected price responses of one price enquiry into orders, one
 * order per supplier. The internal constructor stores the enquiry context, sets the enquiry number
 * as the key and builds the supplier and response grids. AfterOpenAndNew fills both lists from the
 * enquiry's selected responses, and each grid reads its list when it loads. Two ListChanged
 * handlers keep the selection of a supplier and its responses in step. DoSave sends the selected
 * suppliers, each with its selected response ids, to the API caller in one call, and both save and
 * cancel close the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Drives FormStockPriceResponseOrderCreation through the FormStandardForApiManager base,
    /// overriding its event wiring, key list, open, save and cancel hooks.
    /// </summary>
    public sealed class FormStockPriceResponseOrderCreationManager : FormStandardForApiManager<FormStockPriceResponseOrderCreation>
    {
        /// <summary>
        /// Supplies the enquiry, the API caller, the default employee and the order auto-number
        /// flag. Only the internal constructor sets it, and AfterOpenAndNew and DoSave read it
        /// without a null check, so it must be set before the form opens.
        /// </summary>
        StockPriceEnquiryContext _context;

        /// <summary>
        /// Both lists stay null until CreateViewModels runs, which is why the toolbar handlers test
        /// for null first.
        /// </summary>
        PriceEnquirySupplierViewModelList _suppliers = null;
        PriceResponseViewModelList _responses = null;

        /// <summary>
        /// Shows the general tab first whenever the manager is created.
        /// </summary>
        public FormStockPriceResponseOrderCreationManager() : base()
        {
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }

        /// <summary>
        /// Chaining to this() selects the tab first; the context is stored before the grids are
        /// built and the enquiry number is set as the key value.
        /// </summary>
        internal FormStockPriceResponseOrderCreationManager(StockPriceEnquiryContext stockPriceEnquiryContext)
            : this()
        {
            ChampObligatoire();
            this.SetFirstControl(Form.stbcEmployee);
            _context = stockPriceEnquiryContext;
            SetCle1(stockPriceEnquiryContext.PriceEnquiry.Number);
            InitializeGrids();
        }

        #region Global objects event handlers

        #region SelectTextBoxes
        /// <summary>
        /// Fills the employee picker only when it asks for entities, fetching the current company's
        /// employees with no filter.
        /// </summary>
        private void Form_EmployeeStbcEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var employees = _context.StockMgrApiCaller.GetEmployeesList(CpyId, null, null, EmployeeFilter.None);

            e.Entities = EmployeeViewModelList.ToViewModelObjectList(employees, false);
        }
        #endregion
        #endregion

        #region DataGridView events
        /// <summary>
        /// Re-checks the ribbon at the start of a load, because UpdateRibbon turns the tab off
        /// while either grid shows its wait animation.
        /// </summary>
        private void DgvSuppliersBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            this.UpdateRibbon();
        }

        /// <summary>
        /// Hands the grid whatever list _suppliers refers to at load time; CreateViewModels
        /// replaces the list and then calls LoadDataAuto so the new one is picked up.
        /// </summary>
        private void DgvSuppliersLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = _suppliers;
        }

        /// <summary>
        /// A load error is shown but does not stop the rest: the current row is refreshed only when
        /// the binding source has data, and the ribbon is re-checked because loading has ended.
        /// </summary>
        private void DgvSuppliersLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);

            if (Form.bsSuppliers.DataSource != null)
                Form.bsSuppliers.ResetCurrentItem();

            this.UpdateRibbon();
        }
        #endregion

        #region DataGridView and Ribbon toolbar event handlers
        /// <summary>
        /// The select, unselect and invert buttons change every row in the list and then redraw the
        /// grid; they do nothing before the lists exist.
        /// </summary>
        private void BtnSelectSuppliersClick(object sender, EventArgs e)
        {
            if (_suppliers != null)
            {
                _suppliers.SelectAll();
                Form.dgvSuppliers.Refresh();
            }
        }

        private void BtnUnSelectSuppliersClick(object sender, EventArgs e)
        {
            if (_suppliers != null)
            {
                _suppliers.UnselectAll();
                Form.dgvSuppliers.Refresh();
            }
        }

        private void BtnInvertSuppliersClick(object sender, EventArgs e)
        {
            if (_suppliers != null)
            {
                _suppliers.InvertAll();
                Form.dgvSuppliers.Refresh();
            }
        }

        /// <summary>
        /// Only an ItemChanged on the property named by _Champ.aicm(225637) is handled. Its
        /// Selected value is copied to every response with the same SupplierId; for example,
        /// unchecking supplier 7 unchecks all of supplier 7's responses. List events are off during
        /// the loop, so no per-row ItemChanged reaches DgvResponsesListChanged. The one
        /// ResetBindings afterwards redraws the grid, and that handler ignores it because it is not
        /// an ItemChanged.
        /// </summary>
        private void DgvSuppliersListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name == _Champ.aicm(225637))
            {
                var changedRecord = _suppliers[e.NewIndex];
                if (_responses?.Any() == true)
                {
                    _responses.RaiseListChangedEvents = false;
                    foreach (PriceResponseViewModel response in _responses)
                    {
                        if (response.SupplierId == changedRecord.SupplierId)
                        {
                            response.Selected = changedRecord.Selected;
                        }
                    }
                    _responses.RaiseListChangedEvents = true;
                    _responses.ResetBindings();
                }
            }
        }
        #endregion

        #region DataGridView events
        /// <summary>
        /// Same ribbon re-check as for the supplier grid, so the tab stays off while this grid is
        /// loading.
        /// </summary>
        private void DgvResponsesBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            UpdateRibbon();
        }

        private void DgvResponsesLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = _responses;
        }

        /// <summary>
        /// The save buttons are enabled only when the loaded responses grid has at least one row.
        /// With no rows they are left as they were.
        /// </summary>
        private void DgvResponsesLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);

            UpdateRibbon();

            if (Form.bsResponses.Count > 0)
            {
                EnableSaveButtons();
            }
        }
        #endregion

        #region DataGridView and Ribbon toolbar event handlers
        /// <summary>
        /// The response toolbar buttons mirror the supplier ones, changing every response row and
        /// then redrawing. They do not move supplier selection, since RaiseListChangedEvents on the
        /// responses list is not turned off here.
        /// </summary>
        private void BtnSelectResponsesClick(object sender, EventArgs e)
        {
            if (_responses != null)
            {
                _responses.SelectAll();
                Form.dgvResponses.Refresh();
            }
        }

        private void BtnUnSelectResponsesClick(object sender, EventArgs e)
        {
            if (_responses != null)
            {
                _responses.UnselectAll();
                Form.dgvResponses.Refresh();
            }
        }

        private void BtnInvertResponsesClick(object sender, EventArgs e)
        {
            if (_responses != null)
            {
                _responses.InvertAll();
                Form.dgvResponses.Refresh();
            }
        }

        /// <summary>
        /// Checking a response always selects its supplier. Unchecking one keeps the supplier
        /// selected only if another response of that supplier is still selected. Example: responses
        /// A and B of one supplier are both checked; unchecking A leaves the supplier selected
        /// because of B, and unchecking B then clears it. Supplier list events are off meanwhile.
        /// Otherwise DgvSuppliersListChanged would copy the supplier state back onto every sibling
        /// response.
        /// </summary>
        private void DgvResponsesListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor.Name == _Champ.aicm(225629))
            {
                var changedRecord = _responses[e.NewIndex];
                if (_suppliers?.Any() == true)
                {
                    var supplier = _suppliers.FirstOrDefault(sup => sup.Id == changedRecord.SupplierId);
                    if (supplier != null)
                    {
                        _suppliers.RaiseListChangedEvents = false;
                        if (changedRecord.Selected)
                        {
                            if (!supplier.Selected)
                            {
                                supplier.Selected = true;
                            }
                        }
                        else if (!changedRecord.Selected)
                        {
                            if (supplier.Selected)
                            {
                                // Recomputed from the whole response list rather than set to
                                // false, so the other selected responses of the same supplier are
                                // taken into account.
                                supplier.Selected = _responses.Any(prr => prr.SupplierId == changedRecord.SupplierId && prr.Selected);
                            }
                        }
                        _suppliers.RaiseListChangedEvents = true;
                        _suppliers.ResetBindings();
                    }
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Builds both grids' columns with a selection column using the checkbox image list, and
        /// sets the two edit flags the same way on each grid.
        /// </summary>
        private void InitializeGrids()
        {
            BuildStockColumns.PriceEnquirySuppliers(Form.dgvSuppliers, showSelect: true, Form.ilCheckBoxImages);
            Form.dgvSuppliers.CanEditGrid = false;
            Form.dgvSuppliers.EditGrid = true;
            BuildStockColumns.PriceResponses(Form.dgvResponses, showSelect: true, Form.ilCheckBoxImages);
            Form.dgvResponses.CanEditGrid = false;
            Form.dgvResponses.EditGrid = true;
        }

        /// <summary>
        /// The ribbon tab is enabled only when neither grid is busy and Save is disabled. Once
        /// EnableSaveButtons turns Save on, the tab goes off. The value is applied through
        /// Form.InvokeMethod.
        /// </summary>
        private void UpdateRibbon()
        {
            var enabled = !IsBusy() && !Form.tsBtnSave.Enabled;
            Form.InvokeMethod(() => RibbonToolPanel.TabEnabled = enabled);
        }

        /// <summary>
        /// A grid counts as busy while its wait animation is on.
        /// </summary>
        private bool IsBusy()
        {
            return Form.dgvSuppliers.EnableWaitAnim || Form.dgvResponses.EnableWaitAnim;
        }
        #endregion

        #region FormBaseManager
        /// <summary>
        /// Wires the picker, grid-load and toolbar handlers after the base wiring. The ListChanged
        /// handlers on the two lists are not wired here, because CreateViewModels replaces those
        /// lists and re-attaches them itself.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            #region SelectTextBoxes
            Form.stbcEmployee.EntitiesListRequired += Form_EmployeeStbcEntitiesListRequired;
            #endregion

            #region DataGridViews
            #region Suppliers
            Form.dgvSuppliers.BeginLoadDataAuto += DgvSuppliersBeginLoadDataAuto;
            Form.dgvSuppliers.LoadingDataAuto += DgvSuppliersLoadingDataAuto;
            Form.dgvSuppliers.LoadDataAutoCompleted += DgvSuppliersLoadDataAutoCompleted;
            #endregion

            #region Responses
            Form.dgvResponses.BeginLoadDataAuto += DgvResponsesBeginLoadDataAuto;
            Form.dgvResponses.LoadingDataAuto += DgvResponsesLoadingDataAuto;
            Form.dgvResponses.LoadDataAutoCompleted += DgvResponsesLoadDataAutoCompleted;
            #endregion
            #endregion

            #region Ribbon Toolbar
            #region Suppliers
            this.Form.btnSelectSuppliers.Click += BtnSelectSuppliersClick;
            this.Form.btnUnSelectSuppliers.Click += BtnUnSelectSuppliersClick;
            this.Form.btnInvertSuppliers.Click += BtnInvertSuppliersClick;
            #endregion

            #region Responses
            this.Form.btnSelectResponses.Click += BtnSelectResponsesClick;
            this.Form.btnUnSelectResponses.Click += BtnUnSelectResponsesClick;
            this.Form.btnInvertResponses.Click += BtnInvertResponsesClick;
            #endregion
            #endregion
        }

        /// <summary>
        /// Detaches exactly the handlers HandleEvents attached, so a handler added there must also
        /// be removed here.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            #region SelectTextBoxes
            Form.stbcEmployee.EntitiesListRequired -= Form_EmployeeStbcEntitiesListRequired;
            #endregion

            #region DataGridViews
            #region Suppliers
            Form.dgvSuppliers.BeginLoadDataAuto -= DgvSuppliersBeginLoadDataAuto;
            Form.dgvSuppliers.LoadingDataAuto -= DgvSuppliersLoadingDataAuto;
            Form.dgvSuppliers.LoadDataAutoCompleted -= DgvSuppliersLoadDataAutoCompleted;
            #endregion

            #region Responses
            Form.dgvResponses.BeginLoadDataAuto -= DgvResponsesBeginLoadDataAuto;
            Form.dgvResponses.LoadingDataAuto -= DgvResponsesLoadingDataAuto;
            Form.dgvResponses.LoadDataAutoCompleted -= DgvResponsesLoadDataAutoCompleted;
            #endregion
            #endregion

            #region Ribbon toolbar
            #region Suppliers
            this.Form.btnSelectSuppliers.Click -= BtnSelectSuppliersClick;
            this.Form.btnUnSelectSuppliers.Click -= BtnUnSelectSuppliersClick;
            this.Form.btnInvertSuppliers.Click -= BtnInvertSuppliersClick;
            #endregion

            #region Responses
            this.Form.btnSelectResponses.Click -= BtnSelectResponsesClick;
            this.Form.btnUnSelectResponses.Click -= BtnUnSelectResponsesClick;
            this.Form.btnInvertResponses.Click -= BtnInvertResponsesClick;
            #endregion
            #endregion
        }

        /// <summary>
        /// The key picker offers only the context's enquiry. With no context or no enquiry it gets
        /// an empty list.
        /// </summary>
        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            return _context?.PriceEnquiry != null ? PriceEnquiryViewModelList.ToViewModelObjectList(new List<IPriceEnquiryDto>() { _context.PriceEnquiry }, false) : new PriceEnquiryViewModelList(false);
        }

        /// <summary>
        /// The view models are rebuilt on each open or new, and only then is the default employee
        /// preselected, if the context has one.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            CreateViewModels();

            if (_context.DefaultEmployee != null)
            {
                Form.stbcEmployee.SelectedEntity = new EmployeeViewModel(_context.DefaultEmployee);
            }
        }

        /// <summary>
        /// Blocks the save when any supplier row reports an error, showing a translated message
        /// with the translated form title as caption. The base hook still runs, receiving the
        /// cancel flag already set.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            if (_suppliers.Any(sup => sup.HasError))
            {
                string captionMessage = Traduction.TradWord(Form.Title);
                ElnoRa.MessageBox.Show(Traduction.TradWord(_Champ.aicm(225781)), captionMessage, SP_Message_Image.Error, MessageBoxButtons.OK);
                e.Cancel = true;
            }
            base.BeforeSave(e);
        }

        /// <summary>
        /// Builds one DTO per selected supplier, holding the ids of that supplier's selected
        /// responses. Example: supplier 3 is selected and has responses 10 and 11, with only 11
        /// checked, so its DTO lists [11]. Every DTO gets the same employee id from the picker.
        /// </summary>
        protected override bool DoSave()
        {
            List<IPriceEnquirySupplierDto> suppliers = new List<IPriceEnquirySupplierDto>();
            foreach (PriceEnquirySupplierViewModel supplier in _suppliers)
            {
                if (supplier.Selected)
                {
                    // NewOrderEmployeeId is 0 when no employee has been picked.
                    var priceEnquirySupplier = new PriceEnquirySupplierDto() { SupplierId = supplier.SupplierId, PriceEnquiryId = supplier.PriceEnquiryId, NewOrderNumber = supplier.NewOrderNumber, NewOrderEmployeeId = Form.stbcEmployee.SelectedEntity?.Id ?? 0, ResponseIdForNewOrderList = new List<int>() };
                    foreach (PriceResponseViewModel response in _responses)
                    {
                        if (response.SupplierId == supplier.SupplierId)
                        {
                            if (response.Selected)
                            {
                                priceEnquirySupplier.ResponseIdForNewOrderList.Add(response.Id);
                            }
                        }
                    }
                    // A selected supplier whose responses are all unchecked is dropped, so no
                    // order is requested for it.
                    if (priceEnquirySupplier.ResponseIdForNewOrderList.Any())
                    {
                        suppliers.Add(priceEnquirySupplier);
                    }
                }
            }
            try
            {
                // All orders go to the API in one call. base.DoSave runs only if this call does
                // not throw; any exception is shown and the save reports false.
                _context.StockMgrApiCaller.CreateOrdersFromPriceResponses(suppliers);

                return base.DoSave();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
                return false;
            }
        }

        protected override void AfterCancel()
        {
            base.AfterCancel();
            // Cancelling closes the window rather than returning the form to an editable state.
            CloseAction();
        }

        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);
            // A non-null result marks the last action as Update (the orders were saved) before the window is closed.
            if (saveResult != null)
            {
                LastAction = FormStandardAction.Update;
            }
            CloseAction();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds both lists from the enquiry. First it detaches ListChanged from the old lists,
        /// so a replaced list no longer drives selection sync. It re-attaches only after the lists
        /// are filled and both grids are asked to load, so building and loading trigger no
        /// cross-updates between suppliers and responses.
        /// </summary>
        private void CreateViewModels()
        {
            if (_suppliers != null)
            {
                _suppliers.ListChanged -= DgvSuppliersListChanged;
            }
            _suppliers = new PriceEnquirySupplierViewModelList(false);
            if (_responses != null)
            {
                _responses.ListChanged -= DgvResponsesListChanged;
            }
            _responses = new PriceResponseViewModelList(false);
            // The lists stay empty, and the grids load empty, unless the enquiry has both details
            // and suppliers.
            if (_context.PriceEnquiry?.Details?.Any() == true && _context.PriceEnquiry?.Suppliers?.Any() == true)
            {
                foreach (var detail in _context.PriceEnquiry.Details)
                {
                    // Only details still in progress and having responses are used, and within
                    // them only responses already marked IsSelected.
                    if (detail.Status == PriceEnquiryDetailStatus.InProgress && detail.Responses?.Any() == true)
                    {
                        foreach (var response in detail.Responses)
                        {
                            if (response.IsSelected)
                            {
                                // An existing supplier row is looked up first, so a supplier row
                                // is created only for the first matching response.
                                var supplier = _suppliers.FirstOrDefault(sup => sup.Id == response.SupplierId);
                                if (supplier == null)
                                {
                                    // A new supplier row starts selected. With an auto-number
                                    // pattern, its order number is set to the _Champ.aicm(225322)
                                    // value; otherwise it is null.
                                    supplier = new PriceEnquirySupplierViewModel(_context.PriceEnquiry.Suppliers.FirstOrDefault(sup => sup.SupplierId == response.SupplierId)) { Selected = true, HasOrderAutoNumber = _context.HasStockOrderAutoNumPattern, NewOrderNumber = _context.HasStockOrderAutoNumPattern ? _Champ.aicm(225322) : null };
                                    _suppliers.Add(supplier);
                                }
                                // Each response row carries its detail and the supplier's name,
                                // and it starts selected to match its supplier.
                                _responses.Add(new PriceResponseViewModel(response, detail, supplier.SupplierName, true) { Selected = true });
                            }
                        }
                    }
                }
            }
            Form.dgvSuppliers.LoadDataAuto();
            Form.dgvResponses.LoadDataAuto();
            _responses.ListChanged += DgvResponsesListChanged;
            _suppliers.ListChanged += DgvSuppliersListChanged;
        }
        #endregion
    }
}
