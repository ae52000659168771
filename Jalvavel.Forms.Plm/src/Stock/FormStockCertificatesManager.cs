/*
 * Drives a two-level stock certificate browser: the first level lists suppliers, stock articles,
 * orders or trackings from the stock API, and the second lists the certificates narrowed by the
 * row picked there. Changing the filter selector runs ManageFilter, which sets up the filter tab.
 * Grid reloads go through UpdateUI, which refreshes whichever tab is selected; each grid's
 * LoadingDataAuto handler fetches its list and its completion handler re-enables navigation and
 * updates the status text. The shared _currentFilter row links the two levels and also decides
 * whether new certificates may be created. The chosen filters are saved to configuration on close
 * and restored when the form becomes visible.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Configuration;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Plm.Stock.Contexts;
    using Jalvavel.Forms.Plm.Stock.ViewModels;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;
    using Jalvavel.Processes.Base.BackendApi;
    using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
    using MessageBox = ElnoRa.MessageBox;

    public sealed class FormStockCertificatesManager : FormStandardForApiManager<FormStockCertificates>
    {
        /// <summary>
        /// Set only by the constructor that takes a context; every data call and
        /// BuildGridColumnsManager read it, so the parameterless constructor alone leaves the
        /// manager unusable for loading.
        /// </summary>
        private StockContext _stockContext;
        /// <summary>
        /// Row picked in the filter grid, or null when none is picked or its Id is -1;
        /// CertificatesBindingList turns its Id into a query argument and SetFunction checks its
        /// type to allow creation.
        /// </summary>
        private IViewModelObjectBase _currentFilter;
        /// <summary>
        /// Gate read by UpdateUI: while false, refresh requests are ignored, so ManageFilter can
        /// switch tabs and selectors without each change reloading a grid.
        /// </summary>
        private bool mustCreateOnAdd = true;
        /// <summary>
        /// Configuration attribute keys under which the two selector values are stored as integer
        /// strings.
        /// </summary>
        private const string CERTIFICATE_FILTER = "FormStockCertificates-CertificateFilter";
        private const string CERTIFICATE_STATE_FILTER = "FormStockCertificates-CertificateStateFilter";

        /// <summary>
        /// Reads and writes the filter selector on the form, so the selector itself holds this
        /// value.
        /// </summary>
        private CertificateFilter Filter
        {
            get
            {
                return this.Form.stockCertificatesSelector.Value;
            }

            set
            {
                // Writes only on a real change, so setting the same value does not reassign the
                // selector.
                if (this.Form.stockCertificatesSelector.Value != value)
                {
                    this.Form.stockCertificatesSelector.Value = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as Filter, for the certificate state selector that appears only for orders
        /// and trackings.
        /// </summary>
        private CertificateStateFilter StateFilter
        {
            get
            {
                return this.Form.stockCertificatesStatesSelector.Value;
            }

            set
            {
                if (this.Form.stockCertificatesStatesSelector.Value != value)
                {
                    this.Form.stockCertificatesStatesSelector.Value = value;
                }
            }
        }

        /// <summary>
        /// Sets the fixed layout: main panel docked, filter strip hidden, delete disabled, and the
        /// filter tab selected first.
        /// </summary>
        public FormStockCertificatesManager()
        {
            this.Form.pnlMain.Dock = DockStyle.Fill;
            this.Form.tsFilter.Visible = false;
            this.DisableBtnDelete = true;
            this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;
            this.Form.tsFilter.SelectedTab = this.Form.tiFilter;
            // Binding to the list type gives the grid its item schema before any data is loaded.
            this.Form.bsCertificates.DataSource = typeof(CertificateViewModelList);
        }

        /// <summary>
        /// Context-based constructor; the context is stored before the columns are built because
        /// column setup reads its EDM flag and current function.
        /// </summary>
        public FormStockCertificatesManager(StockContext stockContext)
            : this()
        {
            this._stockContext = stockContext;
            this.BuildGridColumnsManager();
        }

        private void BuildGridColumnsManager()
        {
            // Column layout depends on whether EDM is enabled; the context's function, when
            // present, gives the grid its rights.
            BuildStockColumns.Certificates(this.Form.dgvCertificates, this._stockContext.EdmEnabled);
            if (this._stockContext.CurrentFunction != null)
            {
                this.Form.dgvCertificates.Function = this._stockContext.CurrentFunction;
            }
        }

        /// <summary>
        /// Restores both selectors from configuration; a stored value that is missing, not numeric,
        /// or not a defined enum member leaves that selector unchanged.
        /// </summary>
        private void ReadSettings()
        {
            int id;
            if (int.TryParse(SpConfiguration.GetAttribute(CERTIFICATE_FILTER), out id))
            {
                if (Enum.IsDefined(typeof(CertificateFilter), id))
                {
                    this.Form.stockCertificatesSelector.Value = (CertificateFilter)id;
                }
            }

            if (int.TryParse(SpConfiguration.GetAttribute(CERTIFICATE_STATE_FILTER), out id))
            {
                if (Enum.IsDefined(typeof(CertificateStateFilter), id))
                {
                    this.Form.stockCertificatesStatesSelector.Value = (CertificateStateFilter)id;
                }
            }
        }

        /// <summary>
        /// Persists both selectors as integers inside one mass-update block, then saves the local
        /// settings file so the values survive a restart.
        /// </summary>
        private void WriteSettings()
        {
            SpConfiguration.BeginMassUpdate();
            var iD = (int)this.Form.stockCertificatesStatesSelector.Value;
            SpConfiguration.SetAttribute(CERTIFICATE_STATE_FILTER, iD.ToString());
            var iD2 = (int)this.Form.stockCertificatesSelector.Value;
            SpConfiguration.SetAttribute(CERTIFICATE_FILTER, iD2.ToString());
            SpConfiguration.EndMassUpdate();
            LocalSettingsHelper.SaveFile();
        }

        /// <summary>
        /// Picks the loader for the filter grid from the active Filter; any value outside the four
        /// cases returns null.
        /// </summary>
        private ISortableBindingList RetrieveFilterBindingList()
        {
            ISortableBindingList bindingList = null;
            switch (this.Filter)
            {
                case CertificateFilter.Supplier:
                    bindingList = this.SupplierBindingList();
                    break;
                case CertificateFilter.StockArticle:
                    bindingList = this.ArticleBindingList();
                    break;
                case CertificateFilter.Order:
                    bindingList = this.OrderBindingList();
                    break;
                case CertificateFilter.TrackingID:
                    bindingList = this.TrackingBindingList();
                    break;
            }

            return bindingList;
        }

        /// <summary>
        /// Loads trackings for the company, passing -1 for the other API arguments; with the
        /// MissingCertificate state only trackings whose CertificateFlag is false are kept.
        /// </summary>
        private ISortableBindingList TrackingBindingList()
        {
            TrackingViewModelList list = null;
            try
            {
                bool onlyNotCertified = this.StateFilter == CertificateStateFilter.MissingCertificate;
                var trackingDtos = this._stockContext.StockMgrApiCaller.GetTrackingList(this._stockContext.CompanyId, -1, -1, -1, -1, -1);
                if (onlyNotCertified)
                {
                    return TrackingViewModelList.ToViewModelObjectList(trackingDtos.Where(x => x.CertificateFlag == false), this._stockContext.IsValuationEnabled);
                }
                else
                {
                    return TrackingViewModelList.ToViewModelObjectList(trackingDtos, this._stockContext.IsValuationEnabled);
                }
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            return list ?? new TrackingViewModelList();
        }

        /// <summary>
        /// Loads every stock article; the API call takes no company id. Failures follow the same
        /// rule: NotFound stays silent, other errors are shown, and an empty list is returned.
        /// </summary>
        private ISortableBindingList ArticleBindingList()
        {
            StockArticleViewModelList bindingList = null;
            try
            {
                return StockArticleViewModelList.ToViewModelObjectList(this._stockContext.StockMgrApiCaller.GetStockArticlesList());
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            return bindingList ?? new StockArticleViewModelList();
        }

        /// <summary>
        /// Loads the company's suppliers; each catch returns an empty SupplierViewModelList, with a
        /// message unless the API answered NotFound.
        /// </summary>
        private ISortableBindingList SupplierBindingList()
        {
            SupplierViewModelList bindingList = null;
            ISortableBindingList bindingList2;
            try
            {
                bindingList2 = SupplierViewModelList.ToViewModelObjectList(this._stockContext.StockMgrApiCaller.GetSuppliersList(this._stockContext.CompanyId));
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(ex);
                }

                return bindingList ?? new SupplierViewModelList();
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2);
                return bindingList ?? new SupplierViewModelList();
            }

            return bindingList2;
        }

        /// <summary>
        /// Loads orders for certificate work; with the MissingCertificate state the API is asked
        /// for orders that still lack certificates.
        /// </summary>
        private ISortableBindingList OrderBindingList()
        {
            OrderViewModelList bindingList = null;
            try
            {
                bool nonCertified = this.StateFilter == CertificateStateFilter.MissingCertificate;
                return OrderViewModelList.ToViewModelObjectList(this._stockContext.StockMgrApiCaller.GetOrdersForCertificate(this._stockContext.CompanyId, nonCertified));
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            return bindingList ?? new OrderViewModelList();
        }

        /// <summary>
        /// Builds the certificate query: every id starts at -1 and only the one matching the active
        /// Filter takes _currentFilter.Id. Example: Filter Order with order 42 selected calls
        /// GetCertificatesList(company, 42, -1, -1, -1); note the order of arguments is order,
        /// supplier, article, tracking.
        /// </summary>
        private ISortableBindingList CertificatesBindingList()
        {
            try
            {
                int orderId = -1, articleId = -1, supplierId = -1, trackingId = -1;
                // With no filter row picked, all four ids stay -1.
                if (this._currentFilter != null)
                {
                    switch (this.Filter)
                    {
                        case CertificateFilter.Supplier:
                            supplierId = this._currentFilter.Id;
                            break;
                        case CertificateFilter.StockArticle:
                            articleId = this._currentFilter.Id;
                            break;
                        case CertificateFilter.Order:
                            orderId = this._currentFilter.Id;
                            break;
                        case CertificateFilter.TrackingID:
                            trackingId = this._currentFilter.Id;
                            break;
                    }
                }

                return CertificateViewModelList.ToViewModelObjectList(
                    this._stockContext.StockMgrApiCaller.GetCertificatesList(this._stockContext.CompanyId, orderId, supplierId, articleId, trackingId),
                    this._stockContext.IsValuationEnabled);
            }
            catch (ApiException ex)
            {
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            // Reached only after an exception, so a failed load shows an empty grid instead of
            // leaving the previous rows.
            return new CertificateViewModelList();
        }

        /// <summary>
        /// Switches the screen to the given filter. A filter from Supplier up to TrackingID shows
        /// the filter tab; any other value, such as the -1 passed by AfterOpenAndNew, hides it,
        /// clears _currentFilter and shows the certificates tab. The work is framed by
        /// mustCreateOnAdd so only the final UpdateUI reloads data.
        /// </summary>
        private void ManageFilter(CertificateFilter filter)
        {
            this.mustCreateOnAdd = false;
            // The unsigned comparison sends any negative value or any value beyond TrackingID to
            // the else branch.
            if (filter != (CertificateFilter)(-1) && (uint)filter <= (uint)CertificateFilter.TrackingID)
            {
                // A new filter drops the previous selection text; CurrentFilterHasChanged sets it
                // again once a row is current.
                this.Form.btnLevelFilter.SelectedElement = string.Empty;
                this.Form.btnLevelFilter.Visible = true;
                this.Form.btnLevelFilter.Icon = this.Form.stockCertificatesSelector.GetCurrentIcon();
                this.Form.btnLevelFilter.LevelText = ((ElnoRa.EnumSelectorItem<ZalneBex.Enums.Stock.CertificateFilter>)this.Form.stockCertificatesSelector).Value.GetDescription();
                this.BuildFilterColumns(filter);
                // Only the tracking list can be edited in place, and new rows cannot be added from
                // its bar; edits are saved through DoSave.
                if (filter == CertificateFilter.TrackingID)
                {
                    this.Form.dgvFilter.CanEditGrid = true;
                    this.Form.dgvFilter.EnableButtonNewInBar = false;
                }

                if (this.Form.spTabStrip1.SelectedTab != this.Form.btnLevelFilter)
                {
                    this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;
                }

                if (this.Form.tsFilter.SelectedTab != this.Form.tiFilter)
                {
                    this.Form.tsFilter.SelectedTab = this.Form.tiFilter;
                }

                // The state selector only means something for orders and trackings, where it
                // defaults to MissingCertificate; for the other filters it is hidden and set to
                // -1, so the loaders' MissingCertificate test is false.
                bool flag = filter == CertificateFilter.Order || filter == CertificateFilter.TrackingID;
                this.Form.stockCertificatesStatesSelector.Visible = flag;
                this.StateFilter = flag ? CertificateStateFilter.MissingCertificate : unchecked((CertificateStateFilter)(-1));
            }
            else
            {
                this.Form.btnLevelFilter.Visible = false;
                this._currentFilter = null;
                if (this.Form.spTabStrip1.SelectedTab != this.Form.btnLevelCertificates)
                {
                    this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelCertificates;
                }

                this.SetStateString(string.Empty);
                this.Form.stockCertificatesStatesSelector.Visible = false;
                this.StateFilter = unchecked((CertificateStateFilter)(-1));
            }

            this.mustCreateOnAdd = true;
            // Runs once after the gate is reopened, reloading whichever tab is now selected.
            this.UpdateUI();
        }

        /// <summary>
        /// Column set depends on the filter type and on the stock level, valuation and product
        /// management settings of the context.
        /// </summary>
        private void BuildFilterColumns(CertificateFilter filter)
        {
            BuildStockColumns.CertificatesFilter(
                this.Form.dgvFilter,
                filter,
                this._stockContext.StockLevelManagement,
                this._stockContext.IsValuationEnabled,
                this._stockContext.IsProductManagementEnabled);
        }

        /// <summary>
        /// Refresh button handler; ignored while a save is pending so unsaved grid edits are not
        /// overwritten by a reload.
        /// </summary>
        private void UpdateRefresh(object sender, EventArgs e)
        {
            if (this.Form.tsBtnSave.Enabled == false)
            {
                this.UpdateUI();
            }
        }

        /// <summary>
        /// Runs when the filter selector changes: rebuilds the filter tab for the new value, then
        /// repaints the tab strip so the new icon and label show.
        /// </summary>
        private void LoadDataView(object sender, EventArgs e)
        {
            this.ManageFilter(this.Filter);
            this.Form.spTabStrip1.Refresh();
        }

        /// <summary>
        /// A state change alters the order and tracking queries, so the selected tab is reloaded.
        /// </summary>
        private void StateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        private void CurrentFilterChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Load start on the filter grid; the shared routine disables navigation while the wait
        /// animation is visible.
        /// </summary>
        private void DataFilterBeginLoadDataAutoCompleted(object sender, BeginLoadDataAutoEventArgs e)
        {
            this.DataViewBeginLoadDataAutoCompleted();
        }

        /// <summary>
        /// Supplies the filter grid with the list for the active Filter, which can be null for a
        /// value outside the four cases.
        /// </summary>
        private void DataFilterLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ISortableBindingList list = this.RetrieveFilterBindingList();
            e.DataSource = list;
        }

        /// <summary>
        /// After the filter grid loads: reports any load error, refreshes the current item of the
        /// binding source, re-enables controls and updates the count text.
        /// </summary>
        private void LoadDataFilterCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            if (this.Form.bsFilter.DataSource != null)
            {
                this.Form.bsFilter.ResetCurrentItem();
            }

            this.DataViewBeginLoadDataAutoCompleted();
            this.UpdateStateBarText();
        }

        /// <summary>
        /// Entering edit mode on the filter grid enables save and cancel; because save is then
        /// enabled, the shared routine disables tabs, ribbon and selector until the edit is saved
        /// or cancelled.
        /// </summary>
        private void EditGridHandle(object sender, EventArgs e)
        {
            if (this.Form.dgvFilter.EditGrid)
            {
                this.Form.tsBtnCancel.Enabled = true;
                this.Form.tsBtnSave.Enabled = true;
                this.DataViewBeginLoadDataAutoCompleted();
            }
        }

        /// <summary>
        /// New certificate from the certificates grid. Pending edits are first pushed through
        /// ForceUserToSave; if cancel is still enabled afterwards the user kept them, and nothing
        /// opens.
        /// </summary>
        private void DataViewClickBtnNew(object sender, EventArgs e)
        {
            if (this.Form.tsBtnCancel.Enabled)
            {
                this.ForceUserToSave();
            }

            if (this.Form.tsBtnCancel.Enabled == false)
            {
                StockCertificateContext stockCertificateContext = null;
                // For an order, the trackings still lacking a certificate are fetched; NotFound
                // means there are none, so an information message is shown and no form opens.
                if (this._currentFilter is OrderViewModel currentFilter)
                {
                    var orderId = currentFilter.Id;
                    stockCertificateContext = new StockCertificateContext(this._stockContext);
                    try
                    {
                        var trackingOtos = this._stockContext.StockMgrApiCaller.GetNotCertifiedTrackings(orderId);
                        stockCertificateContext.Trackings = trackingOtos;
                        // The order's supplier is used only when the new context has none yet.
                        if (stockCertificateContext.Supplier == null && currentFilter.Supplier != null)
                        {
                            stockCertificateContext.Supplier = currentFilter.Supplier;
                        }
                    }
                    catch (ApiException ex)
                    {
                        if (ex.StatusCode != HttpStatusCode.NotFound)
                        {
                            MessageBox.Show(ex);
                        }
                        else
                        {
                            var title = Traduction.TradWord(this.Form.Title);
                            MessageBox.Show(Traduction.TradWord("La commande n'a pas de réception en attente de certificat"), title, SP_Message_Image.Information, MessageBoxButtons.OK);
                        }

                        return;
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show(ex2);
                        return;
                    }
                }
                else if (this._currentFilter is TrackingViewModel currentFilter2)
                {
                    stockCertificateContext = new StockCertificateContext(this._stockContext);
                    stockCertificateContext.Trackings = new List<ITrackingDto>();
                    stockCertificateContext.Trackings.Add(currentFilter2.ModelObject);
                    try
                    {
                        var supplierDto = this._stockContext.StockMgrApiCaller.GetOrderSupplierFromTrackingId(currentFilter2.Id);
                        if (supplierDto != null)
                        {
                            stockCertificateContext.Supplier = new SupplierViewModel(supplierDto);
                        }
                    }
                    catch (ApiException ex3)
                    {
                        if (ex3.StatusCode != HttpStatusCode.NotFound)
                        {
                            MessageBox.Show(ex3);
                        }
                    }
                    catch (Exception ex4)
                    {
                        MessageBox.Show(ex4);
                        return;
                    }
                }

                // Stays null for supplier or article filters, so the button does nothing there.
                if (stockCertificateContext != null)
                {
                    using (var formManager = new FormStockCertifyTrackingsManager(stockCertificateContext))
                    {
                        // The certification form gets full creation, edit and delete rights of its
                        // own, in creation mode, and closes when another entry is started.
                        formManager.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                        formManager.CreationMode = true;
                        formManager.DisableBtnDelete = true;
                        formManager.DisableBtnNextDbInput = true;
                        formManager.FermetureSurAutreSaisie = true;
                        formManager.Load();
                        this.OpenModalManagedForm(formManager);
                    }

                    // Recomputes grid rights after the modal form closes, since the selected
                    // tracking may now carry a certificate.
                    this.SetFunction();
                }
            }
        }

        private void DataViewCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.EditCertificateIfPossible();
        }

        /// <summary>
        /// Load start on the certificates grid; same routine as the filter grid.
        /// </summary>
        private void DataViewBeginLoadDataAutoCompleted(object sender, BeginLoadDataAutoEventArgs e)
        {
            this.DataViewBeginLoadDataAutoCompleted();
        }

        /// <summary>
        /// Supplies the certificates grid with the list narrowed by _currentFilter.
        /// </summary>
        private void DataViewLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            ISortableBindingList list = this.CertificatesBindingList();
            e.DataSource = list;
        }

        /// <summary>
        /// After the certificates grid loads: reports any error, re-enables controls and updates
        /// the count text.
        /// </summary>
        private void LoadDataViewCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            this.DataViewBeginLoadDataAutoCompleted();
            this.UpdateStateBarText();
        }

        /// <summary>
        /// Tracks the current row of the filter grid. While either grid is loading, only the
        /// selection text is cleared and _currentFilter is kept, so rows passing by during a reload
        /// do not replace the chosen filter.
        /// </summary>
        private void CurrentFilterHasChanged(object sender, EventArgs e)
        {
            if (this.WaitAnimVisible() == false)
            {
                // An Id of -1 is treated the same as no row.
                if (this.Form.bsFilter.Current is IViewModelObjectBase filterObject && filterObject.Id != -1)
                {
                    this.Form.btnLevelFilter.SelectedElement = filterObject.DisplayName;
                    this._currentFilter = filterObject;
                }
                else
                {
                    this._currentFilter = null;
                    this.Form.btnLevelFilter.SelectedElement = string.Empty;
                }
            }
            else
            {
                this.Form.btnLevelFilter.SelectedElement = string.Empty;
            }

            // Any new filter row invalidates the certificate selection text; rights and count are
            // then recomputed for the new row.
            this.Form.btnLevelCertificates.SelectedElement = string.Empty;
            this.SetFunction();
            this.UpdateStateBarText();
        }

        /// <summary>
        /// Opens a certificate only when a row is current, no save is pending and the grid is not
        /// in edit mode.
        /// </summary>
        private void EditCertificateIfPossible()
        {
            if (this.Form.dgvCertificates.CurrentRow != null && this.Form.tsBtnSave.Enabled == false && this.Form.dgvCertificates.EditGrid == false)
            {
                this.EditCertificate();
            }
        }

        /// <summary>
        /// Same pending-edit rule as creation: ForceUserToSave first, and stop if cancel is still
        /// enabled.
        /// </summary>
        private void EditCertificate()
        {
            if (this.Form.tsBtnCancel.Enabled)
            {
                this.ForceUserToSave();
            }

            if (this.Form.tsBtnCancel.Enabled == false)
            {
                // The current binding item is passed as the certificate to edit.
                using (var formManager = new FormStockCertificateManager(new StockCertificateContext(this._stockContext) { Certificate = (this.Form.bsCertificates.Current as CertificateViewModel).ModelObject }))
                {
                    // Without a function on the context, the child form keeps its default rights.
                    if (this._stockContext.CurrentFunction != null)
                    {
                        formManager.SetDroits(this._stockContext.CurrentFunction);
                    }

                    formManager.CreationMode = false;
                    formManager.DisableBtnNextDbInput = true;
                    formManager.Load();
                    this.OpenModalManagedForm(formManager);
                }
            }
        }

        /// <summary>
        /// Both refreshers start the grid's automatic load, which raises the BeginLoadDataAuto,
        /// LoadingDataAuto and LoadDataAutoCompleted handlers wired in HandleEvents.
        /// </summary>
        private void RefreshDataFilter()
        {
            this.Form.dgvFilter.LoadDataAuto();
        }

        private void RefreshDataView()
        {
            this.Form.dgvCertificates.LoadDataAuto();
        }

        /// <summary>
        /// Central reload entry point; it reloads only the grid on the selected tab and does
        /// nothing while ManageFilter holds mustCreateOnAdd false.
        /// </summary>
        private void UpdateUI()
        {
            if (this.mustCreateOnAdd == false)
            {
                return;
            }

            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
            {
                this.RefreshDataFilter();
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCertificates)
            {
                this.RefreshDataView();
            }
        }

        /// <summary>
        /// Builds the status line from the count of the visible list. On the filter tab the noun
        /// follows the active Filter, so three orders give the count 3 followed by the translated
        /// word for orders; on the certificates tab the certificate count and noun are used.
        /// </summary>
        private void UpdateStateBarText()
        {
            string text = string.Empty;
            string arg = Traduction.TradWord("certificats");
            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
            {
                switch (this.Filter)
                {
                    case CertificateFilter.Order:
                        arg = Traduction.TradWord("commandes");
                        break;
                    case CertificateFilter.Supplier:
                        arg = Traduction.TradWord("fournisseurs");
                        break;
                    case CertificateFilter.StockArticle:
                        arg = Traduction.TradWord("articles");
                        break;
                    case CertificateFilter.TrackingID:
                        arg = Traduction.TradWord("trackings");
                        break;
                }

                text = string.Format("{0} {1}(s) trouvé(s).", this.Form.bsFilter.Count, arg);
            }
            else
            {
                text = string.Format("{0} {1}(s) trouvé(s).", this.Form.bsCertificates.Count, arg);
            }

            this.SetStateString(text);
        }

        /// <summary>
        /// Controls are enabled only when neither grid shows the wait animation and no save is
        /// pending; tab strip, ribbon tabs, filter selector and grid rights are all set through
        /// Form.InvokeMethod.
        /// </summary>
        private void DataViewBeginLoadDataAutoCompleted()
        {
            var enabled = this.WaitAnimVisible() == false && this.Form.tsBtnSave.Enabled == false;

            this.Form.InvokeMethod(
                () =>
                    {
                        this.Form.spTabStrip1.Enabled = enabled;
                        this.RibbonToolPanel.TabEnabled = enabled;
                        this.Form.stockCertificatesSelector.Enabled = enabled;
                        this.SetFunction(enabled);
                    });
        }

        /// <summary>
        /// Grid rights start from a read-only function. Creation is allowed only on the
        /// certificates tab with an order picked under the Order filter, or with a tracking whose
        /// CertificateId is 0 under the TrackingID filter. The enabled argument affects only the
        /// selector.
        /// </summary>
        private void SetFunction(bool enabled = true)
        {
            this.Form.stockCertificatesSelector.Enabled = enabled;
            var function = Function.ReadOnlyFunction();
            function.bCreation = this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelCertificates &&
                ((this.Filter == CertificateFilter.Order && this._currentFilter is OrderViewModel) ||
                    (this.Filter == CertificateFilter.TrackingID && this._currentFilter is TrackingViewModel trk && trk.CertificateId == 0));
            // Each right is then combined with the context's function, so this screen never grants
            // more than the context allows.
            if (this._stockContext.CurrentFunction != null)
            {
                function.bModification = function.bModification && this._stockContext.CurrentFunction.bModification;
                function.bCreation = function.bCreation && this._stockContext.CurrentFunction.bCreation;
                function.bDelete = function.bDelete && this._stockContext.CurrentFunction.bDelete;
            }

            this.Form.dgvCertificates.Function = function;
        }

        private bool WaitAnimVisible()
        {
            return this.Form.dgvFilter.EnableWaitAnim || this.Form.dgvCertificates.EnableWaitAnim;
        }

        private void SpTabStripSelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Under the TrackingID filter, trackings edited in the filter grid (those with stored undo
        /// information) are sent to the API in one call before the base save runs; with no edited
        /// rows no call is made.
        /// </summary>
        protected override bool DoSave()
        {
            if (this.Filter == CertificateFilter.TrackingID)
            {
                if (this.Form.bsFilter.DataSource is TrackingViewModelList list)
                {
                    var modifiedCertificates = list.Where(trk => trk.HasUndoInfoStored()).Select(trk => trk.ModelObject).ToList();
                    if (modifiedCertificates != null && modifiedCertificates.Any())
                    {
                        this._stockContext.StockMgrApiCaller.SaveTrackings(this._stockContext.CompanyId, modifiedCertificates);
                    }
                }
            }

            return base.DoSave();
        }

        /// <summary>
        /// After saving, the filter grid leaves edit mode; since save is no longer enabled,
        /// navigation comes back on before the selected tab is reloaded.
        /// </summary>
        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);
            this.Form.dgvFilter.EditGrid = false;
            this.DataViewBeginLoadDataAutoCompleted();
            this.UpdateUI();
        }

        /// <summary>
        /// Cancel follows the same steps as save: leave edit mode, re-enable controls, reload the
        /// selected tab.
        /// </summary>
        protected override void AfterCancel()
        {
            base.AfterCancel();
            this.Form.dgvFilter.EditGrid = false;
            this.DataViewBeginLoadDataAutoCompleted();
            this.UpdateUI();
        }

        /// <summary>
        /// Settings are restored after the base form is shown, so the stored filter replaces the
        /// default selector value.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            this.ReadSettings();
        }

        /// <summary>
        /// Filters are written on every close attempt, after the base handling has run.
        /// </summary>
        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeClose(e);
            this.WriteSettings();
        }

        /// <summary>
        /// Wires grids, binding sources, selectors and the refresh button to this manager; the
        /// certificates tab image is bound to the Image of the current certificate item.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.bsCertificates.CurrentItemChanged += this.CurrentFilterChanged;
            this.Form.dgvCertificates.ClickBtnNew += this.DataViewClickBtnNew;
            this.Form.dgvFilter.ClickEditGrid += this.EditGridHandle;
            this.Form.bsFilter.CurrentItemChanged += this.CurrentFilterHasChanged;
            this.Form.dgvFilter.LoadDataAutoCompleted += this.LoadDataFilterCompleted;
            this.Form.dgvCertificates.CellDoubleClick += this.DataViewCellDoubleClick;
            this.Form.spTabStrip1.SelectedTabChanged += this.SpTabStripSelectedTabChanged;
            this.Form.dgvCertificates.LoadDataAutoCompleted += this.LoadDataViewCompleted;
            this.Form.dgvCertificates.LoadingDataAuto += this.DataViewLoadingDataAuto;
            this.Form.dgvCertificates.BeginLoadDataAuto += this.DataViewBeginLoadDataAutoCompleted;
            this.Form.stockCertificatesSelector.ValueChanged += this.LoadDataView;
            this.Form.dgvFilter.BeginLoadDataAuto += this.DataFilterBeginLoadDataAutoCompleted;
            this.Form.btnRefresh.Click += this.UpdateRefresh;
            this.Form.btnLevelCertificates.DataBindings.Add(new Binding("Image", this.Form.bsCertificates, "Image", true));
            this.Form.dgvFilter.LoadingDataAuto += this.DataFilterLoadingDataAuto;
            this.Form.stockCertificatesStatesSelector.ValueChanged += this.StateChanged;
        }

        /// <summary>
        /// Detaches every handler added in HandleEvents; clearing DataBindings removes all bindings
        /// of the certificates tab button, not just the image binding.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.dgvFilter.ClickEditGrid -= this.EditGridHandle;
            this.Form.dgvFilter.LoadDataAutoCompleted -= this.LoadDataFilterCompleted;
            this.Form.dgvCertificates.CellDoubleClick -= this.DataViewCellDoubleClick;
            this.Form.stockCertificatesSelector.ValueChanged -= this.LoadDataView;
            this.Form.btnLevelCertificates.DataBindings.Clear();
            this.Form.dgvFilter.LoadingDataAuto -= this.DataFilterLoadingDataAuto;
            this.Form.stockCertificatesStatesSelector.ValueChanged -= this.StateChanged;
            this.Form.dgvCertificates.BeginLoadDataAuto -= this.DataViewBeginLoadDataAutoCompleted;
            this.Form.dgvCertificates.LoadingDataAuto -= this.DataViewLoadingDataAuto;
            this.Form.bsCertificates.CurrentItemChanged -= this.CurrentFilterChanged;
            this.Form.bsFilter.CurrentItemChanged -= this.CurrentFilterHasChanged;
            this.Form.dgvCertificates.ClickBtnNew -= this.DataViewClickBtnNew;
            this.Form.dgvFilter.BeginLoadDataAuto -= this.DataFilterBeginLoadDataAutoCompleted;
            this.Form.spTabStrip1.SelectedTabChanged -= this.SpTabStripSelectedTabChanged;
            this.Form.btnRefresh.Click -= this.UpdateRefresh;
            this.Form.dgvCertificates.LoadDataAutoCompleted -= this.LoadDataViewCompleted;
        }

        /// <summary>
        /// New or opened screen starts with no filter, which selects the certificates tab and hides
        /// the filter tab.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            this.ManageFilter(unchecked((CertificateFilter)(-1)));
        }

        /// <summary>
        /// In technical debug mode, a certificate opened for editing shows the current
        /// certificate's Id in its title.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            if (managedForm is FormStockCertificateManager stockCertificate)
            {
                if (Variables.IsModeDebugTech)
                {
                    if (stockCertificate.CreationMode == false)
                    {
                        formManager.SetTitleExtension(
                            "[" + (this.Form.bsCertificates.Current as CertificateViewModel).Id + "]");
                    }
                }
            }
        }

        /// <summary>
        /// A child certificate or certification form that ended with an action triggers a reload of
        /// the selected tab; closing without any action leaves the grids as they are.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (managedForm is FormStockCertificateManager stockCertificate)
            {
                if (stockCertificate.LastAction != FormStandardAction.Undefined)
                {
                    this.UpdateUI();
                }
            }
            else if (managedForm is FormStockCertifyTrackingsManager stockCertificateCertify)
            {
                if (stockCertificateCertify.LastAction != FormStandardAction.Undefined)
                {
                    this.UpdateUI();
                }
            }
        }
    }
}
