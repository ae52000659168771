/*
 * Lets the user pick purchase request detail lines and import them into the order or price enquiry
 * carried by the stock context. The master grid loads purchase requests from the stock API,
 * filtered by contract, project and status, and the current request drives a detail grid whose
 * lists are cached per request id. Ticking a detail line raises ListChanged, which adds the line
 * to or removes it from selectedDetails, the list bound to the selection grid, and switches the
 * save buttons. Saving asks for confirmation, sends the selected ids to the order or price enquiry
 * import call, and a non-empty result locks the grids and marks the selection imported.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis.Employee;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Only order and price enquiry contexts are accepted, and every type test below branches on
    /// exactly these two.
    /// </summary>
    public class FormStockPurchaseRequestImportManager : FormStandardForApiManager<FormStockPurchaseRequestImport>
    {
        /// <summary>
        /// Set once from the constructor argument; its runtime type picks the import target, and it
        /// supplies the API caller, display unit, stock level mode and default employee.
        /// </summary>
        private readonly StockContext importStockContext;

        /// <summary>
        /// Taken from each successful master grid load; an errored load leaves the previous value
        /// in place.
        /// </summary>
        private PurchaseRequestViewModelList purchaseRequests;
        /// <summary>
        /// The detail list currently shown. ListChanged is attached to it only while it is
        /// displayed, and the select, unselect and invert buttons act on it alone.
        /// </summary>
        private PurchaseRequestDetailViewModelList purchaseRequestDetails;
        /// <summary>
        /// Ticked lines from every purchase request, not just the shown one, because cached lists
        /// keep their view-model instances; DoSave reads the ids from here.
        /// </summary>
        private readonly PurchaseRequestDetailViewModelList selectedDetails;
        /// <summary>
        /// Stays null until the first successful detail fetch.
        /// </summary>
        private Dictionary<int, PurchaseRequestDetailViewModelList> cachedPurchaseRequestDetails;
        /// <summary>
        /// Set only by AfterSave when the import returned lines; it then keeps the ribbon tab and
        /// selection toolbar disabled and makes ListChanged ignore ticks.
        /// </summary>
        private bool importDone;

        /// <summary>
        /// Written by DoSave and read by AfterSave; only the field matching the context type is
        /// ever assigned.
        /// </summary>
        private ZalneBex.Stock.ImportOrderDetailsResponse importOrderDetailsResponse;
        private ZalneBex.Stock.IImportPriceEnquiryDetailsResponse importPriceEnquiryDetailsResponse;

        internal FormStockPurchaseRequestImportManager(StockContext stockContext)
        {
            ChampObligatoire();

            // Rejecting other context types before any field is set lets later branches assume one
            // of the two matches.
            if (!(stockContext is StockOrderContext) && !(stockContext is StockPriceEnquiryContext))
                throw new NotSupportedException();

            importStockContext = stockContext;

            // BuildColumns is virtual and called here, so an override runs before a derived
            // class's constructor body has run.
            BuildColumns();

            DisableBtnDelete = true;

            // The status selector starts in import mode with one value, Pending, so the first
            // master load lists pending requests only.
            Form.stockPurchaseRequestsStatusSelector.Mode = ElnoRa.Data.Alridex.Stock.StockPurchaseRequestsStatusSelectorMode.Import;
            Form.stockPurchaseRequestsStatusSelector.MultiSelection = false;
            Form.stockPurchaseRequestsStatusSelector.SetSelectedValues(new[] { ZalneBex.Enums.Stock.PurchaseRequestStatusFilter.Pending });

            SetFirstControl(Form.stbcEmployee);

            // The first key field shows the number of the target order or price enquiry.
            if (stockContext is StockOrderContext stockOrderContext)
                SetCle1(stockOrderContext.Order.Number);
            else if (stockContext is StockPriceEnquiryContext stockPriceEnquiryContext)
                SetCle1(stockPriceEnquiryContext.PriceEnquiry.Number);

            // The selection list belongs to no single request, hence the id -1, and its Function
            // allows deleting only, not creating or editing.
            selectedDetails = new PurchaseRequestDetailViewModelList(-1, new Core.Base.Function { bCreation = false, bDelete = true, bModification = false }, importStockContext.DisplayUnit) { AllowIndexing = false };
            Form.bsSelection.DataSource = selectedDetails;
        }

        protected virtual void BuildColumns()
        {
            // dgvPrq
            BuildStockColumns.PurchaseRequests(Form.dgvPrq, importStockContext.StockLevelManagement);

            // dgvPrqDetails
            BuildStockColumns.PurchaseRequestDetailsForImport(Form.dgvPrqDetails, importStockContext.IsProductManagementEnabled, false, Form.ilCheckBoxImages, importStockContext.DisplayUnit);

            // dgvSelection
            BuildStockColumns.PurchaseRequestDetailsImportSelection(Form.dgvSelection, importStockContext.IsProductManagementEnabled, true, importStockContext.DisplayUnit);
        }

        /// <summary>
        /// A grid with its wait animation on is treated as loading; reloads are skipped and
        /// controls disabled while either grid is in that state.
        /// </summary>
        private bool IsAnyGridLoading()
        {
            return Form.dgvPrq.EnableWaitAnim || Form.dgvPrqDetails.EnableWaitAnim;
        }

        private ISortableBindingList LoadPurchaseRequests()
        {
            PurchaseRequestViewModelList result = null;

            try
            {
                // A lifted comparison with a null id yields false, so with no contract or project
                // selected the filter becomes -1.
                int contractId = Form.stbcContract.SelectedEntity?.Id > 0 ? Form.stbcContract.SelectedEntity.Id : -1;
                int projectId = Form.stbcProject.SelectedEntity?.Id > 0 ? Form.stbcProject.SelectedEntity.Id : -1;

                // The expand flags pull supplier, project manager and purchaser data for the
                // master rows; details are not expanded here and are fetched per request by
                // GetCachedPurchaseRequestDetails.
                result = PurchaseRequestViewModelList.ToViewModelObjectList(importStockContext.StockMgrApiCaller.GetPurchaseRequestsList(CpyId, contractId, projectId, -1, Form.stockPurchaseRequestsStatusSelector.Value, ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter.None,
                    ZalneBex.Enums.Stock.PurchaseRequestExpandMode.Supplier | ZalneBex.Enums.Stock.PurchaseRequestExpandMode.ProjectManager | ZalneBex.Enums.Stock.PurchaseRequestExpandMode.EmployeePurchaser, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode.None,
                    ZalneBex.Enums.Stock.ImportStatus.None, ZalneBex.Enums.Stock.StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None), true);
            }
            catch (Processes.Base.BackendApi.ApiException exc)
            {
                // NotFound is read as "no requests" and shown as an empty grid with no message.
                if (exc.StatusCode != HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(exc);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            // Never returns null, so the grid always gets a list, empty after any failure.
            return result ?? new PurchaseRequestViewModelList(false);
        }

        /// <summary>
        /// Returns the cached detail list for a request, or fetches it with stock article and stock
        /// level data and caches it; a null result from the API is not cached, so the next call
        /// tries again.
        /// </summary>
        private PurchaseRequestDetailViewModelList GetCachedPurchaseRequestDetails(int purId)
        {
            PurchaseRequestDetailViewModelList result = null;

            // The detail lists are cached per purchase request id, so switching between requests
            // shows the same view-model instances. Ticks and the rows held in selectedDetails stay consistent
            // across switches.
            cachedPurchaseRequestDetails?.TryGetValue(purId, out result);

            if (result is null)
            {
                var purchaseRequestDto = importStockContext.StockMgrApiCaller.GetPurchaseRequest(purId, ZalneBex.Enums.Stock.PurchaseRequestExpandMode.Details,
                     ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode.StockArticle,
                     ZalneBex.Enums.Stock.ImportStatus.None, ZalneBex.Enums.Stock.StockArticleExpandMode.StockLevel, ZalneBex.Enums.Base.ProductExpandMode.None);

                if (purchaseRequestDto != null)
                    result = PurchaseRequestDetailViewModelList.ToViewModelObjectList(purchaseRequestDto.Id, purchaseRequestDto.Details, null, importStockContext.DisplayUnit);

                if (result != null)
                {
                    // The cache is created on first use. UnselectAllCachedDetails and AfterSave treat a null cache as
                    // having nothing to unselect.
                    cachedPurchaseRequestDetails ??= new Dictionary<int, PurchaseRequestDetailViewModelList>();

                    cachedPurchaseRequestDetails[purId] = result;
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from an empty list that is returned unchanged when no request is current or the
        /// fetch fails; errors are shown here, so the grid load itself does not report them.
        /// </summary>
        private ISortableBindingList LoadPurchaseRequestDetails()
        {
            PurchaseRequestDetailViewModelList result = new PurchaseRequestDetailViewModelList(-1, null, importStockContext.DisplayUnit);

            if (Form.bsPurchaseRequest.Current != null)
            {
                if (Form.bsPurchaseRequest.Current is PurchaseRequestViewModel purchaseRequest && purchaseRequest is not null)
                {
                    try
                    {
                        result = GetCachedPurchaseRequestDetails(purchaseRequest.Id);
                    }
                    catch (Processes.Base.BackendApi.ApiException exc)
                    {
                        if (exc.StatusCode != HttpStatusCode.NotFound)
                            ElnoRa.MessageBox.Show(exc);
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                }
            }

            return result;
        }

        private void RefreshControlsEnabled()
        {
            // Controls are enabled only when neither grid is loading and no import has completed;
            // after an import they stay off for good.
            bool enabled = !IsAnyGridLoading() && !importDone;

            Form.InvokeMethod((MethodInvoker)delegate
            {
                RibbonToolPanel.TabEnabled = enabled;

                EnableSelectionToolbar(enabled);
            });
        }

        private void EnableSelectionToolbar(bool enable)
        {
            Form.toolBarSelect.Enabled = enable;
        }

        private void ReloadPurchaseRequestDetails()
        {
            if (!IsAnyGridLoading())
                Form.dgvPrqDetails.LoadDataAuto();
        }

        /// <summary>
        /// The ListChanged index is used directly as a row index of dgvPrqDetails.
        /// </summary>
        private void UpdateSelectionForDetailLine(int index)
        {
            if (Form.dgvPrqDetails.Rows[index] != null)
            {
                if (Form.dgvPrqDetails.Rows[index].DataBoundItem is PurchaseRequestDetailViewModel row && row is not null)
                {
                    if (row.Selected)
                    {
                        // Only lines whose production change is NoChanges may be selected; a tick
                        // on any other line is reverted instead of added.
                        if (row.ProductionChange == ZalneBex.Enums.Stock.PurchaseRequestDetailProductionChange.NoChanges)
                            selectedDetails.Add(row);
                        else
                            row.Selected = false;
                    }
                    else
                        selectedDetails.Remove(row);

                    // The save buttons follow the selection count: unticking the last selected
                    // line disables saving.
                    if (selectedDetails.Count > 0)
                        EnableSaveButtons();
                    else
                        DisableSaveButtons();
                }
            }
        }

        /// <summary>
        /// Unticks every cached list, not only the shown one; the shown list's ListChanged would
        /// feed these resets back into selectedDetails unless importDone is already set.
        /// </summary>
        private void UnselectAllCachedDetails()
        {
            if (cachedPurchaseRequestDetails?.Count > 0)
            {
                foreach (var pairPurIdPurDetails in cachedPurchaseRequestDetails)
                    pairPurIdPurDetails.Value.UnselectAll();
            }
        }

        /// <summary>
        /// The selected rows are the same instances the cached detail lists hold, so their new
        /// status appears in the detail grid once ResetBindings(false) refreshes values without a
        /// schema change.
        /// </summary>
        private void MarkSelectionImported()
        {
            foreach(var purDet in selectedDetails)
                purDet.ImportStatus = ZalneBex.Enums.Stock.ImportStatus.Imported;

            Form.bsPurchaseRequestDetails.ResetBindings(false);
        }

        private void ReloadPurchaseRequests()
        {
            if (!IsAnyGridLoading())
                Form.dgvPrq.LoadDataAuto();
        }

        private void dgvPrq_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs args)
        {
            RefreshControlsEnabled();

            // Clearing the detail source at the start of a master reload keeps the details of a
            // request that may drop out of the new list from staying on screen.
            Form.bsPurchaseRequestDetails.DataSource = null;
        }

        private void dgvPrq_LoadingDataAuto(object sender, LoadingDataAutoEventArgs args)
        {
            // LoadPurchaseRequests already shows API errors and returns an empty list, so the grid
            // gets a data source in every case.
            ISortableBindingList dataList = LoadPurchaseRequests();

            args.DataSource = dataList;
        }

        private void dgvPrq_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs args)
        {
            if (args.Error != null)
                ElnoRa.Data.MessageBox.Show(args.Error);
            else
                purchaseRequests = args.DataSource as PurchaseRequestViewModelList;

            // After the master load, the current item is re-read and, if one exists, its details
            // are reloaded through the loading check.
            if (Form.bsPurchaseRequest.DataSource != null)
            {
                Form.bsPurchaseRequest.ResetCurrentItem();

                if (Form.bsPurchaseRequest.Current != null)
                    ReloadPurchaseRequestDetails();
            }

            RefreshControlsEnabled();
        }

        private void dgvPrqDetails_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs args)
        {
            // The handler is detached from the old detail list before the reload. Otherwise ticks
            // on a list that is no longer shown could still change the selection. dgvPrqDetails_LoadDataAutoCompleted attaches it
            // to the new list.
            if (purchaseRequestDetails != null)
                purchaseRequestDetails.ListChanged -= PurchaseRequestDetails_ListChanged;

            RefreshControlsEnabled();
        }

        private void dgvPrqDetails_LoadingDataAuto(object sender, LoadingDataAutoEventArgs args)
        {
            ISortableBindingList dataList = LoadPurchaseRequestDetails();

            args.DataSource = dataList;
        }

        private void dgvPrqDetails_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs args)
        {
            // On error the previous list reference stays, and the handler is attached to it again
            // below.
            if (args.Error != null)
                ElnoRa.Data.MessageBox.Show(args.Error);
            else
                purchaseRequestDetails = args.DataSource as PurchaseRequestDetailViewModelList;

            if (Form.bsPurchaseRequestDetails.DataSource != null)
                Form.bsPurchaseRequestDetails.ResetCurrentItem();

            if (purchaseRequestDetails != null)
                purchaseRequestDetails.ListChanged += PurchaseRequestDetails_ListChanged;

            RefreshControlsEnabled();
        }

        private void PurchaseRequestDetails_ListChanged(object sender, ListChangedEventArgs args)
        {
            // Once an import has succeeded, the form is locked. Tick changes made after that,
            // including the resets from UnselectAllCachedDetails, must not add or remove lines in the selection list.
            if (importDone) return;

            // Only item changes to the Selected property count; other property changes such as
            // ImportStatus do not touch the selection.
            if (args.ListChangedType == ListChangedType.ItemChanged)
            {
                // The property name is taken from the lambda, so renaming Selected keeps this test
                // in step.
                if (args.PropertyDescriptor.Name == Core.Data.PropertyNameExtractor.Extract<PurchaseRequestDetailViewModel>(p => p.Selected))
                    UpdateSelectionForDetailLine(args.NewIndex);
            }
        }

        /// <summary>
        /// Moving in the master grid reloads the details, which come from the cache after a
        /// request's first visit.
        /// </summary>
        private void bsPurchaseRequest_CurrentChanged(object sender, EventArgs args)
        {
            ReloadPurchaseRequestDetails();
        }

        private void btnInvert_Click(object sender, EventArgs args)
        {
            // Each tick changed by InvertAll, UnselectAll or SelectAll passes through ListChanged,
            // so selectedDetails and the save buttons follow as with single clicks.
            if (purchaseRequestDetails != null)
                purchaseRequestDetails.InvertAll();
        }

        private void btnUnSelect_Click(object sender, EventArgs args)
        {
            if (purchaseRequestDetails != null)
                purchaseRequestDetails.UnselectAll();
        }

        private void btnSelect_Click(object sender, EventArgs args)
        {
            if (purchaseRequestDetails != null)
                purchaseRequestDetails.SelectAll();
        }

        private void stockPurchaseRequestsStatusSelector_ValueChanged(object sender, EventArgs args)
        {
            // Filter changes reload the master grid; a change made during a running load does not
            // start a second one.
            ReloadPurchaseRequests();
        }

        private void stbcEmployee_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs args)
        {
            // Fetched each time the selector asks for its entities, with no caching between
            // requests.
            var employees = importStockContext.StockMgrApiCaller.GetEmployeesList(CpyId, null, null, ZalneBex.Enums.ProjectManager.EmployeeFilter.Locked);

            args.Entities = Stock.ViewModels.EmployeeViewModelList.ToViewModelObjectList(employees, false);
        }

        private void stbcContract_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs args)
        {
            var contracts = importStockContext.StockMgrApiCaller.GetContractsList(CpyId, ZalneBex.Enums.ProjectManager.ContractExpandMode.None);

            args.Entities = ContractViewModelList.ToViewModelObjectList(contracts, false);
        }

        private void stbcProject_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs args)
        {
            var projects = importStockContext.StockMgrApiCaller.GetProjectsList(CpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.AnyActive);

            args.Entities = ProjectViewModelList.ToViewModelObjectList(projects, false);
        }

        private void stbcContract_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            ReloadPurchaseRequests();
        }

        private void stbcProject_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            ReloadPurchaseRequests();
        }

        /// <summary>
        /// Asks for confirmation before saving; Cancel sets e.Cancel, which is still passed to the
        /// base class.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            Form.errorProviderForm.ClearError();

            var msgTitleTxt = Traduction.TradWord("Validation de l'import");

            var formTitleTxt = Traduction.TradWord(Form.Title);

            if (ElnoRa.MessageBox.Show(msgTitleTxt, formTitleTxt, Core.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                e.Cancel = true;

            base.BeforeSave(e);
        }

        /// <summary>
        /// The key selector offers only the target document, wrapped in a one-item list, and its
        /// label names the document type; null is returned for any other context.
        /// </summary>
        protected override IEnumerable<Processes.Api.Model.ViewModels.IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            if (importStockContext is StockOrderContext stockOrderContext)
            {
                Form.lblCle1.Text = Traduction.TradWord("Commande");

                var order = stockOrderContext.Order;

                return OrderViewModelList.ToViewModelObjectList(new List<ZalneBex.Stock.IOrderDto> { order }, false);
            }
            else if (importStockContext is StockPriceEnquiryContext stockPriceEnquiryContext)
            {
                Form.lblCle1.Text = Traduction.TradWord("Demande de prix");

                var priceEnquiry = stockPriceEnquiryContext.PriceEnquiry;

                return PriceEnquiryViewModelList.ToViewModelObjectList(new List<ZalneBex.Stock.IPriceEnquiryDto> { priceEnquiry }, false);
            }
            else
                return null;
        }

        /// <summary>
        /// Prefills the filters from the target document, hides the filter the stock level mode
        /// does not use, sets the default employee, then loads the master grid.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            var contractVM = default(ContractViewModel);
            var projectVM = default(ProjectViewModel);

            if (importStockContext is StockOrderContext stockOrderContext)
            {
                if (stockOrderContext.Order is not null)
                {
                    // Orders are checked by ContractId and ProjectId, price enquiries by the
                    // nested entity's Id; either way a value of zero or below leaves the filter
                    // empty.
                    if (stockOrderContext.Order.ContractId > 0)
                        contractVM = new ContractViewModel(stockOrderContext.Order.Contract);

                    if (stockOrderContext.Order.ProjectId > 0)
                        projectVM = new ProjectViewModel(stockOrderContext.Order.Project);
                }
            }
            else if (importStockContext is StockPriceEnquiryContext stockPriceEnquiryContext)
            {
                if (stockPriceEnquiryContext.PriceEnquiry is not null)
                {
                    if (stockPriceEnquiryContext.PriceEnquiry.Contract?.Id > 0)
                        contractVM = new ContractViewModel(stockPriceEnquiryContext.PriceEnquiry.Contract);

                    if (stockPriceEnquiryContext.PriceEnquiry.Project?.Id > 0)
                        projectVM = new ProjectViewModel(stockPriceEnquiryContext.PriceEnquiry.Project);
                }
            }

            // Any stock level mode other than Contract or Project keeps both filters visible and
            // preselects neither.
            switch (importStockContext.StockLevelManagement)
            {
                case Core.Base.Enums.StockLevelManagement.Contract:
                    Form.lblProject.Visible = false;
                    Form.stbcProject.Visible = false;

                    if (contractVM != null)
                        Form.stbcContract.SetSelectedEntity(contractVM);

                    break;
                case Core.Base.Enums.StockLevelManagement.Project:
                    Form.lblContract.Visible = false;
                    Form.stbcContract.Visible = false;

                    // The project filter is moved to the contract filter's position so no gap is
                    // left where the contract filter was hidden.
                    Form.lblProject.Left = Form.lblContract.Left;
                    Form.stbcProject.Left = Form.stbcContract.Left;
                    
                    if (projectVM != null)
                        Form.stbcProject.SetSelectedEntity(projectVM);

                    break;
            }

            if (importStockContext.DefaultEmployee is not null)
                Form.stbcEmployee.SelectedEntity = new EmployeeViewModel(importStockContext.DefaultEmployee);

            // If setting a filter entity above already started a load through PropertyChanged,
            // this call is skipped by the loading check.
            ReloadPurchaseRequests();
        }

        protected override bool DoSave()
        {
            // Null when nothing is selected; otherwise holds the ids of every selected line across
            // all requests.
            int[] purDetIds = null;

            if (selectedDetails?.Count > 0)
                purDetIds = (from purDet in selectedDetails select purDet.Id).ToArray();

            try
            {
                if (importStockContext is StockOrderContext stockOrderContext)
                {
                    // The employee id is null when no employee is selected; the order's supplier
                    // is sent with the order id and company.
                    importOrderDetailsResponse = importStockContext.StockMgrApiCaller.ImportOrderDetails(importStockContext.CompanyId, stockOrderContext.Order.Id, stockOrderContext.Order.SupplierId, Form.stbcEmployee.SelectedEntity?.Id, purDetIds);
                }
                else if (importStockContext is StockPriceEnquiryContext stockPriceEnquiryContext)
                {
                    importPriceEnquiryDetailsResponse = importStockContext.StockMgrApiCaller.ImportPriceEnquiryDetailsFromPurchaseRequestDetails(stockPriceEnquiryContext.PriceEnquiry.Id, Form.stbcEmployee.SelectedEntity?.Id, purDetIds.ToHashSet());
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            return base.DoSave();
        }

        /// <summary>
        /// Counts an import as done only when the response holds at least one created line; only
        /// then are the grids locked and the selection marked imported.
        /// </summary>
        protected override void AfterSave(Processes.Api.Model.ViewModels.SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);

            if (importOrderDetailsResponse != null)
            {
                if ((importOrderDetailsResponse.OrderDetailDtoList?.Count ?? 0) > 0)
                {
                    Form.dgvPrqDetails.Function = Core.Base.Function.ReadOnlyFunction();

                    Form.dgvSelection.Function = Core.Base.Function.ReadOnlyFunction();

                    Form.dgvPrqDetails.ReadOnly = true;

                    Form.dgvSelection.ReadOnly = true;

                    Form.toolBarSelect.Enabled = false;

                    // importDone is set before unselecting so that ListChanged ignores the resets
                    // and selectedDetails still holds the lines that MarkSelectionImported marks.
                    importDone = true;

                    UnselectAllCachedDetails();

                    MarkSelectionImported();
                }

                // When the import cleared requests, the master grid is reloaded so their new state
                // shows; controls stay disabled because importDone is set.
                if ((importOrderDetailsResponse.ClearedPurchaseRequest?.Length ?? 0) > 0)
                    ReloadPurchaseRequests();
            }

            if (importPriceEnquiryDetailsResponse != null)
            {
                if ((importPriceEnquiryDetailsResponse.PriceEnquiryDetailDtoList?.Count ?? 0) > 0)
                {
                    Form.dgvPrqDetails.Function = Core.Base.Function.ReadOnlyFunction();

                    Form.dgvSelection.Function = Core.Base.Function.ReadOnlyFunction();

                    // As in the order branch, importDone is set before UnselectAllCachedDetails so
                    // the selection survives for MarkSelectionImported.
                    importDone = true;

                    UnselectAllCachedDetails();

                    Form.dgvPrqDetails.ReadOnly = true;

                    Form.dgvSelection.ReadOnly = true;

                    Form.toolBarSelect.Enabled = false;

                    MarkSelectionImported();
                }

                // A non-empty cleared list triggers the same master reload as for orders.
                if ((importPriceEnquiryDetailsResponse.ClearedPurchaseRequest?.Length ?? 0) > 0)
                    ReloadPurchaseRequests();
            }
        }

        protected override void DoCancel()
        {
            base.DoCancel();

            // On cancel, the selection is emptied and every cached list is unticked, so the grids
            // and selectedDetails agree again.
            selectedDetails.Clear();
            UnselectAllCachedDetails();
        }

        /// <summary>
        /// Wires the grid load stages, filter changes, toolbar buttons and entity lists; the detail
        /// ListChanged handler is not wired here but attached per list by the detail load handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvPrq.BeginLoadDataAuto += dgvPrq_BeginLoadDataAuto;
            Form.dgvPrq.LoadingDataAuto += dgvPrq_LoadingDataAuto;
            Form.dgvPrq.LoadDataAutoCompleted += dgvPrq_LoadDataAutoCompleted;

            Form.bsPurchaseRequest.CurrentChanged += bsPurchaseRequest_CurrentChanged;

            Form.dgvPrqDetails.BeginLoadDataAuto += dgvPrqDetails_BeginLoadDataAuto;
            Form.dgvPrqDetails.LoadingDataAuto += dgvPrqDetails_LoadingDataAuto;
            Form.dgvPrqDetails.LoadDataAutoCompleted += dgvPrqDetails_LoadDataAutoCompleted;

            Form.stockPurchaseRequestsStatusSelector.ValueChanged += stockPurchaseRequestsStatusSelector_ValueChanged;

            Form.btnInvert.Click += btnInvert_Click;
            Form.btnUnSelect.Click += btnUnSelect_Click;
            Form.btnSelect.Click += btnSelect_Click;

            Form.stbcContract.PropertyChanged += stbcContract_PropertyChanged;
            Form.stbcProject.PropertyChanged += stbcProject_PropertyChanged;

            Form.stbcEmployee.EntitiesListRequired += stbcEmployee_EntitiesListRequired;
            Form.stbcContract.EntitiesListRequired += stbcContract_EntitiesListRequired;
            Form.stbcProject.EntitiesListRequired += stbcProject_EntitiesListRequired;
        }

        /// <summary>
        /// Detaches the handlers wired in HandleEvents from the form's controls.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvPrq.BeginLoadDataAuto -= dgvPrq_BeginLoadDataAuto;
            Form.dgvPrq.LoadingDataAuto -= dgvPrq_LoadingDataAuto;
            Form.dgvPrq.LoadDataAutoCompleted -= dgvPrq_LoadDataAutoCompleted;

            Form.bsPurchaseRequest.CurrentItemChanged -= bsPurchaseRequest_CurrentChanged;

            Form.stockPurchaseRequestsStatusSelector.ValueChanged -= stockPurchaseRequestsStatusSelector_ValueChanged;

            Form.btnInvert.Click -= btnInvert_Click;
            Form.btnUnSelect.Click -= btnUnSelect_Click;
            Form.btnSelect.Click -= btnSelect_Click;

            Form.stbcContract.PropertyChanged -= stbcContract_PropertyChanged;
            Form.stbcProject.PropertyChanged -= stbcProject_PropertyChanged;

            Form.stbcEmployee.EntitiesListRequired -= stbcEmployee_EntitiesListRequired;
            Form.stbcContract.EntitiesListRequired -= stbcContract_EntitiesListRequired;
            Form.stbcProject.EntitiesListRequired -= stbcProject_EntitiesListRequired;
        }
    }
}
