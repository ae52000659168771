using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockPriceEnquiryDetailsManager : FormStandardForApiManager<FormStockPriceEnquiryDetails>
    {
        /// <summary>
        /// The price enquiry details list bound to the grid.
        /// </summary>
        private PriceEnquiryDetailViewModelList _priceEnquiryDetailList;

        /// <summary>
        /// Disabled los case events during a cancel operation, needed to prevent the auto call from the data binding of the datasource reset.
        /// </summary>
        private bool _disableCaseEvents;

        /// <summary>
        /// The stock price enquiry context.
        /// </summary>
        private StockPriceEnquiryContext _context;

        /// <summary>
        /// The id price enquiry.
        /// </summary>
        private int _idPriceEnquiry = -1;

        /// <summary>
        /// The last action.
        /// </summary>
        private FormStandardAction _lastAction;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormStockPriceEnquiryDetailsManager()
        {
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }

        public FormStandardAction OpenFormLastAction 
        {
            get
            {
                return _lastAction;
            }

            protected set
            {
                _lastAction = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stockPriceEnquiryContext">the context.</param>
        internal FormStockPriceEnquiryDetailsManager(StockPriceEnquiryContext stockPriceEnquiryContext) : this()
        {
            _context = stockPriceEnquiryContext;
            // The id is copied once here; every load and save of this screen uses it, not the
            // context enquiry read later.
            _idPriceEnquiry = _context.PriceEnquiry.Id;
            BuildColumns();

            // Deletion is done through the grid lines, not through the standard delete button.
            DisableBtnDelete = true;

            this.SetFirstControl(Form.dgvDetails);
            this.SetCle1(stockPriceEnquiryContext.PriceEnquiry.Number);
            this.OpenFormLastAction = FormStandardAction.Undefined;
        }

        /// <summary>
        /// Event handler.
        /// Called on before loading data.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the data before loading data event.</param>
        private void HandleDgvDetailsBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // The handler is detached before the list is replaced, so the old list stops enabling
            // the save buttons; it is attached again to the new list when the load completes.
            if (this._priceEnquiryDetailList is not null)
            {
                this._priceEnquiryDetailList.ListChanged -= HandleBindingListChanged;
            }
            RefreshControlsEnabled();
        }

        /// <summary>
        /// Event handler.
        /// Called on loading data.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the data on loading data event.</param>
        private void HandleDgvDetailsLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var tmp = GetDetailForm();

            e.DataSource = tmp;
        }

        /// <summary>
        /// Event handler.
        /// Called after data is loaded.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the data completed event.</param>
        private void HandleDgvDetailsLoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error is not null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // A data source of any other type leaves the field null, which the later steps and
                // the save treat as having no lines.
                this._priceEnquiryDetailList = e.DataSource as PriceEnquiryDetailViewModelList;
            }
            if (Form.bsPriceEnquiryDetails.DataSource is not null)
            {
                this.Form.bsPriceEnquiryDetails.ResetCurrentItem();
            }

            if (this._priceEnquiryDetailList is not null)
            {
                // Reattached only to the list just loaded; after a load error the previous list is
                // kept and gets the handler back.
                this._priceEnquiryDetailList.ListChanged += this.HandleBindingListChanged;
            }
            this.RefreshControlsEnabled();
            this.SetStockStatsString();

            // The flag set by BeforeCancel is cleared only here, after the reload it triggered has
            // finished, so GetDetailForm can tell a cancel reload from any other load.
            if (this._disableCaseEvents)
            {
                this._disableCaseEvents = false;
            }
        }

        /// <summary>
        /// Event handler.
        /// Called on cell clicked.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the cell event arguments.</param>
        private void HandleDgvDetailsCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.DisplayEditForm();
        }

        /// <summary>
        /// Event handler.
        /// Called on new item button clicked.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the event arguments.</param>
        private void HandleBtnNewClick(object sender, EventArgs e)
        {
            this.DisplayEditForm(true);
        }

        /// <summary>
        /// Event handler.
        /// Called on delete.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the cancel event arguments.</param>
        private void HandleDgvDetailsBeforeDelete(object sender, CancelEventArgs e)
        {
            // Confirmation is asked only for selected lines that already have responses; lines
            // without responses are deleted without a question.
            if (this.Form.dgvDetails.SelectedRow is not null && this.Form.dgvDetails.SelectedRow.Count > 0)
            {
                var itemsToDeleteStr = default(string);

                foreach (DataGridViewRow selectedRow in this.Form.dgvDetails.SelectedRow)
                {
                    var selectedObject = selectedRow.DataBoundItem as PriceEnquiryDetailViewModel;
                    if (selectedObject is not null && selectedObject.ModelObject.HasResponses)
                    {
                        // The line indexes are joined with single spaces, for example lines 2 and
                        // 5 give "2 5".
                        itemsToDeleteStr += (itemsToDeleteStr is null ? "" : " ") + selectedObject.Index;
                    }
                }
                if (itemsToDeleteStr is not null)
                {
                    // Answering No cancels the whole deletion, including selected lines that have
                    // no responses.
                    if (ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("Do you want to delete the item(s) number: {0}?"), itemsToDeleteStr), Traduction.TradWord(this.Form.Title), ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler. 
        /// Called on changed data in a data binding list.
        /// Raised a list items changes.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the list changed event arguments.</param>
        private void HandleBindingListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemMoved:
                    // Any added, deleted, changed or moved line enables saving; resets and
                    // property descriptor changes do not, so a reload alone never marks the screen
                    // as modified.
                    this.EnableSaveButtons();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Event handler.
        /// Called on current datasource item changed.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the event arguments.</param>
        private void HandleBsPriceEnquiryDetailsCurrentItemChanged(object sender, EventArgs e)
        {
            RefreshControlsEnabled();
        }

        /// <summary>
        /// Event handler. 
        /// Called on item import.
        /// </summary>
        /// <param name="sender">the caller object.</param>
        /// <param name="e">the event arguments.</param>
        private void HandleBtnImportClick(object sender, EventArgs e)
        {
            // The cancel button is enabled only while there are pending changes; the user is first
            // asked to save them, and the import opens only if none remain afterwards.
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            // Checked again because the user may decline to save, in which case the import is not
            // opened.
            if (!Form.tsBtnCancel.Enabled)
            {
                using FormStockPurchaseRequestImportManager figm = new FormStockPurchaseRequestImportManager(_context);

                // The import form gets the rights of the current function; without one, it gets
                // full create, modify and delete rights.
                figm.SetDroits(this._context.CurrentFunction ?? new Function { bCreation = true, bModification = true, bDelete = true });
                figm.CreationMode = false;
                figm.DisableBtnNextDbInput = true;
                figm.Load();
                OpenModalManagedForm(figm, null, true);
            }
        }

        /// <summary>
        /// Load the data.
        /// </summary>
        private void RefreshData()
        {
            this.Form.dgvDetails.LoadDataAuto();
        }

        /// <summary>
        /// Gets the price enquiry details.
        /// </summary>
        /// <returns>the price enquiry details view models.</returns>
        private ISortableBindingList GetDetailForm()
        {
            IEnumerable<IPriceEnquiryDetailDto> dataSource = default;

            // On cancel, no need to query the back end when there was no data at all.
            if (!(this._disableCaseEvents && this._priceEnquiryDetailList is not null && this._priceEnquiryDetailList.InitialItemCount <= 0))
            {
                var resultList = _context.StockMgrApiCaller.GetPriceEnquiryByIds(ZalneBex.Enums.Stock.PriceEnquiryExpandMode.Details, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode.Full, ZalneBex.Enums.Stock.PriceResponseExpandMode.None, new HashSet<int> { this._idPriceEnquiry });

                // The query asks for a single id, so only the first returned enquiry is used; a
                // null result gives an empty list.
                var result = resultList?.FirstOrDefault();

                dataSource = result?.Details?.OfType<IPriceEnquiryDetailDto>();
            }

            // Kept in step with what was loaded: false when the service returns nothing, no
            // matching enquiry or no details, or when the back end was skipped.
            _context.PriceEnquiry.HasDetails = dataSource?.Any() ?? false;

            return PriceEnquiryDetailViewModelList.ToViewModelObjectList(this._idPriceEnquiry, dataSource, Form.dgvDetails.Function);
        }

        /// <summary>
        /// Sets the state string with the number of details.
        /// </summary>
        private void SetStockStatsString()
        {
            string stateString = default;

            string articles = Traduction.TradWord("article(s)");

            // For example, 3 lines give "3 article(s)", with the word translated.
            stateString = string.Format("{0} {1}", this.Form.bsPriceEnquiryDetails.Count, articles);

            this.SetStateString(stateString);
        }

        /// <summary>
        /// Tells whether the grid is loading data.
        /// </summary>
        /// <returns>true if the grid is loading.</returns>
        private bool IsLoading()
        {
            return this.Form.dgvDetails.EnableWaitAnim;
        }

        /// <summary>
        /// Enables the tabs when no loading nor pending save is in progress.
        /// </summary>
        private void RefreshControlsEnabled()
        {
            // The tabs and ribbon stay disabled while the grid shows its wait animation or while
            // there are unsaved changes, so the user cannot leave this screen with pending edits.
            bool enabled = !this.IsLoading() && !this.Form.tsBtnSave.Enabled;

            // The grid may raise its load events off the UI thread, so the controls are changed
            // through InvokeMethod.
            this.Form.InvokeMethod(() =>
            {
                this.Form.tsGeneral.Enabled = enabled;
                this.RibbonToolPanel.TabEnabled = enabled;
            });
        }

        /// <summary>
        /// Builds the columns.
        /// </summary>
        protected void BuildColumns()
        {
            // The columns depend on whether the enquiry is in Asked status and on whether product
            // management is enabled.
            BuildStockColumns.PriceEnquiryDetails(this.Form.dgvDetails, this._context.PriceEnquiry.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Sent, this._context.IsProductManagementEnabled, ValvoNia.Base.Enums.Unite.Undefined);
            if (this._context.CurrentFunction is not null)
            {
                this.Form.dgvDetails.Function = this._context.CurrentFunction;
            }
        }

        /// <summary>
        /// Routine.
        /// Loads the form.
        /// </summary>
        public override void Load()
        {
            base.Load();
            // Import is available only for an enquiry that already exists and whose status is not
            // Asked.
            Form.btnImport.Enabled = !this.CreationMode && this._context.PriceEnquiry.Status != ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Sent;
        }

        /// <summary>
        /// Before a cancel operation (e.g. from the current class) occurs.
        /// </summary>
        /// <param name="e">the event data.</param>
        protected override void BeforeCancel(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeCancel(e);

            // Set before the base cancel resets the data source, so the reload that follows is
            // recognised as a cancel in GetDetailForm and cleared again when the load completes.
            this._disableCaseEvents = true;
        }

        /// <summary>
        /// Canceling *in*formations edition.
        /// </summary>
        protected override void DoCancel()
        {
            base.DoCancel();

            this.RefreshData();
        }

        /// <summary>
        /// Routine.
        /// Saves data from fields to data object and saves this object in base.
        /// </summary>
        /// <returns>true if save was successful.</returns>
        protected override bool DoSave()
        {
            try
            {
                var priceEnquiryId = this._idPriceEnquiry;

                var imss = new List<ZalneBex.Stock.IPriceEnquiryDetailSaveDto>();

                if (this._priceEnquiryDetailList is not null && this._priceEnquiryDetailList.Any())
                {
                    foreach (var im in this._priceEnquiryDetailList)
                    {
                        imss.Add(new ZalneBex.Stock.PriceEnquiryDetailSaveDto
                        {
                            Id = im.Id,
                            PriceEnquiryId = this._idPriceEnquiry,
                            Index = im.Index,
                            StockArticleId = im.ModelObject.StockArticle.Id,
                            ProfileId = im.ModelObject.StockArticle?.ProfileId ?? 0,
                            MaterialId = im.ModelObject.StockArticle?.MaterialId ?? 0,
                            TreatmentId = im.ModelObject.StockArticle?.TreatmentId ?? 0,
                            ProductId = im.ModelObject.StockArticle?.ProductId ?? 0,
                            NewStockArticleValuationUnitId = 0,
                            NewStockArticleExternalKey = null,
                            PurchaseRequestDetailId = null,
                            Quantity = im.Quantity,
                            Length = im.Length,
                            Width = im.Width,
                            Weight = im.Weight,
                            Comment = im.Comment,
                            ProductionChange = im.ProductionChange,
                        });
                    }
                }

                // The whole list is sent for this enquiry id, including an empty list when all
                // lines were removed.
                var priceEnquiryDetails = _context.StockMgrApiCaller.SavePriceEnquiryDetails(imss, true, new HashSet<int> { priceEnquiryId });

                // Handle model object updated after save.
                if (priceEnquiryDetails is not null)
                {
                    // When the service returns null or an empty list, the ids and the initial item
                    // count are left as they were.
                    if (priceEnquiryDetails.Any())
                    {
                        foreach (PriceEnquiryDetailViewModel priceEnquiryDetailViewModel in this._priceEnquiryDetailList)
                        {
                            // Added
                            if (priceEnquiryDetailViewModel.Id <= 0)
                            {
                                var priceEnquiryDetailDto = priceEnquiryDetails.FirstOrDefault(e => e.Index == priceEnquiryDetailViewModel.Index);

                                if (priceEnquiryDetailDto is not null)
                                {
                                    priceEnquiryDetailViewModel.SetId(priceEnquiryDetailDto.Id);
                                }
                            }
                        }

                        // Records how many lines the back end now holds; GetDetailForm uses this
                        // count to decide whether a cancel needs a reload.
                        this._priceEnquiryDetailList.InitialItemCount = priceEnquiryDetails.Count;
                    }
                }

                // HasDetails is taken from the saved result rather than from the grid, so it
                // follows what the back end returned.
                this._context.PriceEnquiry.HasDetails = priceEnquiryDetails is not null && priceEnquiryDetails.Any();

                // The base save runs only after the service call has succeeded; any exception
                // shows a message and returns false, leaving the screen modified.
                return base.DoSave();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);

                return false;
            }
        }

        /// <summary>
        /// Things to do after an open or new operation.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            if (this._context.CurrentFunction is not null)
            {
                // On open the import button follows the modification right of the current
                // function, if there is one.
                Form.btnImport.Enabled = this._context.CurrentFunction.bModification;
            }
            this.RefreshData();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvDetails.BeginLoadDataAuto += HandleDgvDetailsBeginLoadDataAuto;
            this.Form.dgvDetails.ClickBtnNew += HandleBtnNewClick;
            this.Form.dgvDetails.LoadingDataAuto += HandleDgvDetailsLoadingDataAuto;
            this.Form.dgvDetails.LoadDataAutoCompleted += HandleDgvDetailsLoadDataAutoCompleted;
            this.Form.dgvDetails.CellDoubleClick += HandleDgvDetailsCellDoubleClick;
            this.Form.dgvDetails.BeforeDelete += HandleDgvDetailsBeforeDelete;
            this.Form.bsPriceEnquiryDetails.CurrentItemChanged += HandleBsPriceEnquiryDetailsCurrentItemChanged;

            this.Form.btnImport.Click += this.HandleBtnImportClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.dgvDetails.LoadDataAutoCompleted -= HandleDgvDetailsLoadDataAutoCompleted;
            this.Form.dgvDetails.BeginLoadDataAuto -= HandleDgvDetailsBeginLoadDataAuto;
            this.Form.dgvDetails.ClickBtnNew -= HandleBtnNewClick;
            this.Form.bsPriceEnquiryDetails.CurrentItemChanged -= HandleBsPriceEnquiryDetailsCurrentItemChanged;
            this.Form.dgvDetails.LoadingDataAuto -= HandleDgvDetailsLoadingDataAuto;
            this.Form.btnImport.Click -= this.HandleBtnImportClick;
            this.Form.dgvDetails.CellDoubleClick -= HandleDgvDetailsCellDoubleClick;
            this.Form.dgvDetails.BeforeDelete -= HandleDgvDetailsBeforeDelete;
        }

        /// <summary>
        /// Routine.
        /// Gets the entities matching the key field.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            IPriceEnquiryDto resultList = null;

            // On New, The _context is not filled.
            if (this._context is not null)
            {
                resultList = this._context.PriceEnquiry;
            }
            else
            {
                resultList = this._context.StockMgrApiCaller.GetPriceEnquiryByNumber(this.CpyId, this.Form.ecCle1.Text, ZalneBex.Enums.Stock.PriceEnquiryExpandMode.None, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode.None, ZalneBex.Enums.Stock.PriceResponseExpandMode.None);
            }

            return resultList is not null ? PriceEnquiryViewModelList.ToViewModelObjectList(new List<ZalneBex.Stock.IPriceEnquiryDto> { resultList }, false) : new PriceEnquiryViewModelList(false);
        }

        /// <summary>
        /// Routine.
        /// Displays the edit item form.
        /// </summary>
        /// <param name="displayInNewItemMode">true to open the form on a new item.</param>
        private void DisplayEditForm(bool displayInNewItemMode = false)
        {
            using FormStockPriceEnquiryDetailEditManager figm = new FormStockPriceEnquiryDetailEditManager(Form.bsPriceEnquiryDetails, this._context);
            figm.SetDroits(this.Form.dgvDetails.Function);
            figm.Load();
            if (displayInNewItemMode)
            {
                // New is called after Load, so the form opens on an empty line.
                figm.New();
            }
            // The edit form works on the same binding source as the grid, so its changes show in
            // the grid and raise the list events that enable saving.
            figm.ShowDialog();
        }

        protected override void OnSaveButtonEnabledChanged()
        {
            base.OnSaveButtonEnabledChanged();

            // Import stays disabled while there are unsaved changes and for an enquiry in Asked
            // status.
            Form.btnImport.Enabled = !this.IsSaveButtonEnabled() && this._context.PriceEnquiry.Status != ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Sent;
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm is FormStockPurchaseRequestImportManager)
            {
                if (Variables.IsModeDebugTech)
                {
                    // The enquiry id is shown in the import title only in technical debug mode.
                    formManager.SetTitleExtension($"(Rdd:{this._idPriceEnquiry})");
                }
            }
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            if (managedForm is FormStockPurchaseRequestImportManager)
            {
                var fitm = (FormStockPurchaseRequestImportManager)managedForm;

                // The lines are reloaded only when the import form reports an action; closing it
                // with no action keeps the current grid.
                if (fitm.LastAction is not Jalvavel.Forms.Data.FormStandardAction.Undefined)
                {
                    this.RefreshData();
                    this.OpenFormLastAction = fitm.LastAction;
                }
            }
        }
    }
}
