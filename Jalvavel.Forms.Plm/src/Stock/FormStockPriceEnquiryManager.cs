/*
 * Runs the form for creating and editing one stock price enquiry. New builds an empty
 * PriceEnquiryViewModel, while Open wraps the context's enquiry after the stock API refreshes its
 * details and price-response flags. Both paths lead into AfterOpenAndNew, which subscribes to
 * view-model changes, loads the supplier lists and adapts the project and contract fields. Save
 * sends the model fields and the chosen supplier ids to SavePriceEnquiriesWithSuppliers. The
 * shared StockPriceEnquiryContext supplies the API caller, the current enquiry, auto-numbering and
 * the stock level mode. A Closed status disables editing and deletion after open, save and cancel.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.TradCombos;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Stock;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockPriceEnquiryManager : FormStandardForApiManager<FormStockPriceEnquiry>
    {
        /// <summary>
        /// Replaced by New and Open; its PropertyChanged handler is attached in AfterOpenAndNew and
        /// detached in BeforeClose.
        /// </summary>
        private PriceEnquiryViewModel _priceEnquiryViewModel;
        /// <summary>
        /// Open, Save, ReloadSuppliersAsync, AfterOpenAndNew and the list handlers read this
        /// without a null check, so these paths expect the internal constructor to have received a
        /// non-null context.
        /// </summary>
        private StockPriceEnquiryContext _stockPriceEnquiryContext;
        /// <summary>
        /// In creation mode, when this is a ProjectViewModel, AfterOpenAndNew presets it as the
        /// enquiry's project and locks the project selector.
        /// </summary>
        private IViewModelObjectBase _currentProject;
        /// <summary>
        /// Filled from the details form's LastAction when that form closes, so a caller can read
        /// what happened there.
        /// </summary>
        private FormStandardAction _openFormLastAction;

        public FormStandardAction OpenFormLastAction
        {
            get => _openFormLastAction;
            private set => _openFormLastAction = value;
        }

        /// <summary>
        /// Sets up the key field: it is mandatory, rejects HTML special characters and accepts at
        /// most 31 characters. The details and export buttons start disabled and are decided later
        /// from the loaded view model.
        /// </summary>
        public FormStockPriceEnquiryManager()
        {
            ChampObligatoire(new Control[] { Form.tbxPriceEnquiryNumber });
            Form.tbxPriceEnquiryNumber.ForbiddenChar = Constants.HtmlSpecialChars;
            Form.tbxPriceEnquiryNumber.MaxLength = 31;

            Form.tsGeneral.SelectedTab = Form.tiGeneral;

            SetFirstControl(Form.tbxPriceEnquiryNumber);
            Form.btnPriceEnquiryDetails.Enabled = false;
            Form.btnExport.Enabled = false;

            Form.suppliersSelectorControl.AvailableItemsKeyTrad = "suppliers";
            Form.suppliersSelectorControl.ChosenItemsKeyTrad = "suppliers";
        }

        /// <summary>
        /// Derives the initial key. If the context has an enquiry with number "PE-12", the key is
        /// "PE-12". With no enquiry but an auto-number pattern, the key is the translated
        /// placeholder TradFormStock.StockPriceEnquiry, the number box is disabled and
        /// FermetureSurAutreSaisie is set. With a null context, the key stays empty.
        /// </summary>
        internal FormStockPriceEnquiryManager(IViewModelObjectBase currentFilterObject, StockPriceEnquiryContext stockContext) : this()
        {
            _currentProject = currentFilterObject;
            _stockPriceEnquiryContext = stockContext;
            string number = string.Empty;
            if (_stockPriceEnquiryContext != null)
            {
                if (_stockPriceEnquiryContext.PriceEnquiry != null)
                {
                    number = _stockPriceEnquiryContext.PriceEnquiry.Number;
                }
                else if (_stockPriceEnquiryContext.HasStockPriceEnquiryAutoNumPattern == true)
                {
                    number = TradFormStock.StockPriceEnquiry;
                    FermetureSurAutreSaisie = true;
                    Form.tbxPriceEnquiryNumber.Enabled = false;
                }
            }

            SetCle1(number);
        }

        #region Event dispatcher

        /// <summary>
        /// Fills the contract selector on demand with every contract of the current company,
        /// fetched without expansion.
        /// </summary>
        private void StbcContractObject_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            List<ZalneBex.ProjectManager.IContractDto> contractDtos = _stockPriceEnquiryContext.StockMgrApiCaller.GetContractsList(CpyId, ZalneBex.Enums.ProjectManager.ContractExpandMode.None);
            e.Entities = ContractViewModelList.ToViewModelObjectList(contractDtos, false);
        }

        private void StbcProject_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // The two status flags are combined, so only projects in production or still to
            // produce are offered.
            const ZalneBex.Enums.ProjectManager.ProjectStatusFilter projectStatusFilter = ZalneBex.Enums.ProjectManager.ProjectStatusFilter.Production | ZalneBex.Enums.ProjectManager.ProjectStatusFilter.ToProduce;
            List<ZalneBex.ProjectManager.IProjectDto> projectDtos = _stockPriceEnquiryContext.StockMgrApiCaller.GetProjectsList(CpyId, projectStatusFilter);
            e.Entities = ProjectViewModelList.ToViewModelObjectList(projectDtos, false);
        }

        private void BtnPriceEnquiryDetails_Click(object sender, EventArgs e)
        {
            // Unsaved changes are detected by the cancel button being enabled.
            if (Form.tsBtnCancel.Enabled == true)
            {
                ForceUserToSave();
            }
            // The cancel state is read again after ForceUserToSave, so the details form opens only
            // when that button is disabled by then.
            if (Form.tsBtnCancel.Enabled == false)
            {
                // The details manager reads the enquiry from the shared context, so the current
                // model object is written back first.
                _stockPriceEnquiryContext.PriceEnquiry = _priceEnquiryViewModel.ModelObject;
                using (FormStockPriceEnquiryDetailsManager formStockPriceEnquiryDetailsManager = new FormStockPriceEnquiryDetailsManager(_stockPriceEnquiryContext))
                {
                    if (_stockPriceEnquiryContext.CurrentFunction != null)
                    {
                        formStockPriceEnquiryDetailsManager.SetDroits(_stockPriceEnquiryContext.CurrentFunction);
                    }

                    // Opens the details in edit mode with next-record navigation disabled. When it
                    // closes, OnOpenFormClosed records its LastAction.
                    formStockPriceEnquiryDetailsManager.CreationMode = false;
                    formStockPriceEnquiryDetailsManager.DisableBtnNextDbInput = true;
                    formStockPriceEnquiryDetailsManager.Load();
                    OpenModalManagedForm(formStockPriceEnquiryDetailsManager, null, true);
                }
            }
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            // The export form works from the API caller and the enquiry id alone, and the using
            // block disposes it after the modal dialog closes.
            using (FormStockPriceEnquiryExportManager formStockPriceEnquiryExportManager = new FormStockPriceEnquiryExportManager())
            {
                formStockPriceEnquiryExportManager.ApiCaller = _stockPriceEnquiryContext.StockMgrApiCaller;
                formStockPriceEnquiryExportManager.PriceEnquiryId = _priceEnquiryViewModel.Id;
                formStockPriceEnquiryExportManager.Load();
                formStockPriceEnquiryExportManager.ShowDialog();
            }
        }

        /// <summary>
        /// Paired with UnsubscribeViewModelEvents; both skip a null view model.
        /// </summary>
        private void SubscribeViewModelEvents()
        {
            if (_priceEnquiryViewModel != null)
            {
                _priceEnquiryViewModel.PropertyChanged += PriceEnquiryViewModel_PropertyChanged;
            }
        }

        private void UnsubscribeViewModelEvents()
        {
            if (_priceEnquiryViewModel != null)
            {
                _priceEnquiryViewModel.PropertyChanged -= PriceEnquiryViewModel_PropertyChanged;
            }
        }

        private void PriceEnquiryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change re-runs the save-button logic. The details and export buttons
            // only react when the event carries a null property name.
            PriceEnquiryViewModel_DisableBtnOpenDetailsAndExport(e.PropertyName);
            EnableSaveButtons();
        }

        /// <summary>
        /// Acts only for a null name, which is also the default. Details needs a saved enquiry: a
        /// new one has Id 0 and keeps the button off. Export needs HasDetails to be true.
        /// </summary>
        private void PriceEnquiryViewModel_DisableBtnOpenDetailsAndExport(string propertyName = null)
        {
            if (propertyName == null)
            {
                Form.btnPriceEnquiryDetails.Enabled = _priceEnquiryViewModel.Id != 0;
                Form.btnExport.Enabled = _priceEnquiryViewModel.HasDetails == true;
            }
        }

        #endregion

        /// <summary>
        /// Moving a supplier between the lists counts as an edit and can enable the save buttons.
        /// </summary>
        private void Generic_SuppliersMoved(object sender, EventArgs e)
        {
            EnableSaveButtons();
        }

        /// <summary>
        /// Rebuilds the status combo from the statuses GetForPriceEnquiry returns for the given
        /// status. Its bindings are cleared before the data source is swapped, and the labels are
        /// translated by DoTrad.
        /// </summary>
        private void SelectItemAsync(ZalneBex.Enums.Stock.PriceEnquiryStatusValue currentStatus)
        {
            PriceEnquiryStatusCollection priceEnquiryStatusCollection = PriceEnquiryStatusCollection.GetForPriceEnquiry(currentStatus);
            Form.cbStatus.DataBindings.Clear();
            priceEnquiryStatusCollection.DoTrad();
            Form.cbStatus.DataSource = priceEnquiryStatusCollection;
        }

        /// <summary>
        /// Called with "status is Closed": true disables the general and supplier panels and passes
        /// false to the comments walk, while false re-enables them.
        /// </summary>
        private void DisableElementsIfInError(bool inError)
        {
            Form.pnlGeneral.Enabled = !inError;
            DisableGroupReadOnly(Form.ccComments, !inError);
            Form.pnlSuppliers.Enabled = !inError;
        }

        /// <summary>
        /// Applies ControlReadOnlyRecursif to each child control and descends into that child's own
        /// controls only when the call returns true.
        /// </summary>
        private void DisableGroupReadOnly(Control c, bool changeGeneral = false)
        {
            foreach (Control ctl in c.Controls)
            {
                if (SP_Fonction_Form.ControlReadOnlyRecursif(changeGeneral, ctl))
                {
                    DisableGroupReadOnly(ctl, changeGeneral);
                }
            }
        }

        #region Save/Delete

        protected override void DoDelete(CancelEventArgs e)
        {
            // Confirmation is asked only when the enquiry already has price responses; answering
            // No marks the delete as cancelled.
            if (_priceEnquiryViewModel.ModelObject.HasPriceResponse == true &&
                ElnoRa.MessageBox.Show(Traduction.TradWord("prices deleted with price enquery"), Form.Title,
                    SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
            // The base delete runs even when the user answered No, with Cancel already set, and
            // may cancel as well. The API delete runs only if nothing cancelled it.
            base.DoDelete(e);
            if (e.Cancel == false)
            {
                // Deletes the enquiry and its details through a one-element id set.
                _stockPriceEnquiryContext.StockMgrApiCaller.DeletePriceEnquiriesAndDetalsByIds(new HashSet<int> { _priceEnquiryViewModel.Id });
            }
        }

        /// <summary>
        /// The base save pipeline calls Save through this delegate, and its result reaches
        /// AfterSave.
        /// </summary>
        protected override Func<SaveResult> GetSaveFunction()
        {
            return Save;
        }

        protected override void AfterSave(SaveResult saveResult = null)
        {
            // A null result comes from Save when the API returned no enquiry; then only the base
            // handling runs.
            if (saveResult != null)
            {
                DisableElementsIfInError(_priceEnquiryViewModel.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Closed);
                DisableBtnDelete = _priceEnquiryViewModel.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Closed;
                Form.btnPriceEnquiryDetails.Enabled = true;
                // The currently chosen suppliers become the state that AfterCancel reverts to.
                Form.suppliersSelectorControl.SetCurrentAsToRevertTo();

                // Id 0 here means the enquiry was just created, so the server-assigned id is
                // copied into the model.
                if (_priceEnquiryViewModel.ModelObject.Id == 0)
                {
                    PriceEnquiryDto priceEnquiryDto = saveResult.Dto as PriceEnquiryDto;
                    if (priceEnquiryDto != null)
                    {
                        // Suppresses save-button updates while the id and number are assigned, so
                        // these assignments do not register as user edits. The finally block
                        // restores the flag even if an assignment throws.
                        suspendEnableSaveButtons = true;
                        try
                        {
                            _priceEnquiryViewModel.ModelObject.Id = priceEnquiryDto.Id;
                            // With auto-numbering, the server's number replaces the placeholder
                            // both in the model and in the key box.
                            if (_stockPriceEnquiryContext?.HasStockPriceEnquiryAutoNumPattern == true)
                            {
                                _priceEnquiryViewModel.Number = priceEnquiryDto.Number;
                                Form.ecCle1.Text = _priceEnquiryViewModel.Number;
                            }
                        }
                        finally
                        {
                            this.suspendEnableSaveButtons = false;
                        }
                    }
                }
                _priceEnquiryViewModel.ClearPropertyCache();
            }
            base.AfterSave(saveResult);
        }

        protected override void AfterCancel()
        {
            // After the base cancel, the status combo, the Closed lock and the supplier lists are
            // realigned with the view model and the last saved supplier selection.
            base.AfterCancel();
            Form.cbStatus.SelectedValue = _priceEnquiryViewModel.IntStatus;
            DisableElementsIfInError(_priceEnquiryViewModel.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Closed);
            DisableBtnDelete = _priceEnquiryViewModel.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Closed;
            Form.suppliersSelectorControl.Revert();
        }

        /// <summary>
        /// Copies the model fields into a save DTO and sends a one-element list with the flag true.
        /// It returns the first returned DTO with its id, or null when the API returned null or an
        /// empty list.
        /// </summary>
        private SaveResult Save()
        {
            IPriceEnquirySaveDto priceEnquirySaveDto = new PriceEnquirySaveDto
            {
                Id = _priceEnquiryViewModel.ModelObject.Id,
                CompanyId = _priceEnquiryViewModel.ModelObject.CompanyId,
                ProjectId = _priceEnquiryViewModel.ModelObject.ProjectId,
                ContractId = _priceEnquiryViewModel.ModelObject.ContractId,
                Number = _priceEnquiryViewModel.ModelObject.Number,
                ResponseDeadline = _priceEnquiryViewModel.ModelObject.ResponseDeadline,
                DeliveryDate = _priceEnquiryViewModel.ModelObject.DeliveryDate,
                Comment1 = _priceEnquiryViewModel.ModelObject.Comment1,
                Comment2 = _priceEnquiryViewModel.ModelObject.Comment2,
                Comment3 = _priceEnquiryViewModel.ModelObject.Comment3,
                Status = _priceEnquiryViewModel.ModelObject.Status,
                SupplierIds = new HashSet<int>()
            };
            // Supplier ids come from the chosen list's item tags. The HashSet drops duplicates,
            // and an empty choice saves an empty set.
            List<ListViewItem> suppliersItems = Form.suppliersSelectorControl.GetChosenItems();
            if (suppliersItems != null && suppliersItems.Any())
            {
                foreach (ListViewItem supplier in suppliersItems)
                {
                    // Items whose Tag is not an IPriceEnquirySupplierDto are skipped.
                    if (supplier.Tag is IPriceEnquirySupplierDto item)
                    {
                        priceEnquirySaveDto.SupplierIds.Add(item.SupplierId);
                    }
                }
            }

            List<IPriceEnquirySaveDto> priceEnquirySaveDtoList = new List<IPriceEnquirySaveDto> { priceEnquirySaveDto };
            var priceEnquiryDtoList = _stockPriceEnquiryContext.StockMgrApiCaller.SavePriceEnquiriesWithSuppliers(priceEnquirySaveDtoList, true);
            if (priceEnquiryDtoList != null && priceEnquiryDtoList.Any())
            {
                IPriceEnquiryDto priceEnquiryDto = priceEnquiryDtoList.FirstOrDefault();
                return new SaveResult(priceEnquiryDto, priceEnquiryDto.Id);
            }
            return null;
        }

        #endregion

        #region Suppliers

        /// <summary>
        /// Fetches the company's suppliers for this enquiry and wraps each in a ListViewItem named
        /// and labelled by supplier name. The DTO is kept in Tag, where Save reads the supplier id
        /// back.
        /// </summary>
        private void ReloadSuppliersAsync()
        {
            List<ListViewItem> availableItems;
            List<ListViewItem> chosenItems;
            List<ZalneBex.Stock.IPriceEnquirySupplierDto> bradavanSuppliers = _stockPriceEnquiryContext.StockMgrApiCaller.GetAllSuppliersForPriceEnquiry(_priceEnquiryViewModel.CompanyId, _priceEnquiryViewModel.Id);

            availableItems = new List<ListViewItem>();
            chosenItems = new List<ListViewItem>();
            if (bradavanSuppliers != null && bradavanSuppliers.Any())
            {
                int currentPriceEnquiryId = _priceEnquiryViewModel.Id;
                foreach (var item in bradavanSuppliers)
                {
                    // Suppliers are split by comparing their PriceEnquiryId with the current
                    // enquiry id, and the lists are passed to Initialize in the order chosenItems,
                    // availableItems.
                    if (item.PriceEnquiryId == currentPriceEnquiryId)
                    {
                        availableItems.Add(new ListViewItem { Name = item.SupplierName, Text = item.SupplierName, Tag = item });
                    }
                    else
                    {
                        chosenItems.Add(new ListViewItem { Name = item.SupplierName, Text = item.SupplierName, Tag = item });
                    }
                }
            }
            Form.suppliersSelectorControl.Initialize(chosenItems, availableItems);
        }

        #endregion

        #region Manager methods

        /// <summary>
        /// Every subscription here has a matching removal in UnhandleEvents. Removing a newly built
        /// EventHandler works because delegates compare equal by target and method.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.stbcContract.EntitiesListRequired += StbcContractObject_EntitiesListRequired;
            Form.stbcProject.EntitiesListRequired += StbcProject_EntitiesListRequired;
            Form.suppliersSelectorControl.ItemMoved += new EventHandler(Generic_SuppliersMoved);
            Form.btnPriceEnquiryDetails.Click += BtnPriceEnquiryDetails_Click;
            Form.btnExport.Click += BtnExport_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.stbcContract.EntitiesListRequired -= StbcContractObject_EntitiesListRequired;
            Form.stbcProject.EntitiesListRequired -= StbcProject_EntitiesListRequired;
            Form.suppliersSelectorControl.ItemMoved -= new EventHandler(Generic_SuppliersMoved);
            Form.btnPriceEnquiryDetails.Click -= BtnPriceEnquiryDetails_Click;
            Form.btnExport.Click -= BtnExport_Click;
        }

        /// <summary>
        /// The company id comes from entity1, and the status list starts from Pending. The view
        /// model starts with that company and the number typed as the new key.
        /// </summary>
        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);
            SetCpyId(entity1);
            SelectItemAsync(ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Pending);
            this._priceEnquiryViewModel = new PriceEnquiryViewModel(new PriceEnquiryDto())
            {
                CompanyId = CpyId,
                Number = newEntityName
            };
        }

        protected override void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2)
        {
            // Only entity1 is passed on to the base Open.
            base.Open(entity1);
            SetCpyId(entity1);
            SelectItemAsync(_stockPriceEnquiryContext.PriceEnquiry.Status);
            // Re-reads the enquiry with details and price-response expansion just to refresh both
            // flags on the context's enquiry. A missing result sets both flags to false.
            var priceEnquiryList = _stockPriceEnquiryContext.StockMgrApiCaller.GetPriceEnquiryByIds(ZalneBex.Enums.Stock.PriceEnquiryExpandMode.HasDetails | ZalneBex.Enums.Stock.PriceEnquiryExpandMode.HasPriceResponse, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode.None, ZalneBex.Enums.Stock.PriceResponseExpandMode.None, new HashSet<int> { _stockPriceEnquiryContext.PriceEnquiry.Id });
            var priceEnquiry = priceEnquiryList?.FirstOrDefault();
            _stockPriceEnquiryContext.PriceEnquiry.HasDetails = priceEnquiry?.HasDetails ?? false;
            _stockPriceEnquiryContext.PriceEnquiry.HasPriceResponse = priceEnquiry?.HasPriceResponse ?? false;
            // The view model wraps the context's enquiry object itself, the same object the
            // details button later writes back.
            this._priceEnquiryViewModel = new PriceEnquiryViewModel(_stockPriceEnquiryContext.PriceEnquiry);
            DisableElementsIfInError(_priceEnquiryViewModel.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Closed);
            DisableBtnDelete = _priceEnquiryViewModel.Status == ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Closed;
        }

        protected override void BeforeClose(CancelEventArgs e)
        {
            // Bindings are cleared before the view model handler is detached, so closing leaves
            // the form's controls unbound.
            base.BeforeClose(e);
            ClearDataBindings();
            UnsubscribeViewModelEvents();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // Subscribing here means the project preset below already raises PropertyChanged
            // through the new handler.
            SubscribeViewModelEvents();
            if (_currentProject != null)
            {
                if (CreationMode)
                {
                    Jalvavel.Forms.Plm.Stock.ViewModels.ProjectViewModel projectViewModel = _currentProject as Jalvavel.Forms.Plm.Stock.ViewModels.ProjectViewModel;
                    if (projectViewModel != null)
                    {
                        _priceEnquiryViewModel.Project = projectViewModel;
                        Form.stbcProject.Enabled = false;
                    }
                }
            }
            ReloadSuppliersAsync();
            // Mono hides the project field. Multi moves the project field into the contract's
            // position and hides the contract. Other values leave both fields visible.
            switch (_stockPriceEnquiryContext.StockLevelManagement)
            {
                case StockLevelManagement.Mono:
                    Form.lblProject.Visible = false;
                    Form.stbcProject.Visible = false;
                    break;
                case StockLevelManagement.Multi:
                    Form.lblProject.Top = Form.lblContract.Top;
                    Form.stbcProject.Top = Form.stbcContract.Top;
                    Form.lblContract.Visible = false;
                    Form.stbcContract.Visible = false;
                    break;
            }
            // Called without a property name, so the details and export buttons are re-evaluated
            // from the current view model.
            PriceEnquiryViewModel_DisableBtnOpenDetailsAndExport();
        }

        protected override void SetDataBindings()
        {
            // Clearing first keeps repeated calls from stacking duplicate bindings. The binding
            // source then points at the current view model, and the comments control gets three
            // separate property bindings.
            ClearDataBindings();
            Form.bsViewModel.DataSource = _priceEnquiryViewModel;
            AddViewModelDataBinding(Form.tbxPriceEnquiryNumber, "Text", "Number");
            AddViewModelDataBinding(Form.cbStatus, "SelectedValue", "IntStatus");
            AddViewModelDataBinding(Form.stbcContract, "TextId", "ContractValue");
            AddViewModelDataBinding(Form.stbcProject, "TextId", "ProjectValue");
            AddViewModelDataBinding(Form.tbxResponseDeadline, "Text", "ResponseDeadline");
            AddViewModelDataBinding(Form.dtiDeliveryDate, "Value", "DeliveryDate");
            AddViewModelDataBinding(Form.ccComments, "CommentAssembly", "CommentAssembly");
            AddViewModelDataBinding(Form.ccComments, "CommentPart", "CommentPart");
            AddViewModelDataBinding(Form.ccComments, "Comment1", "Comment1");
            AddViewModelDataBinding(Form.tbxCreationDate, "Text", "CreationDate");
            AddViewModelDataBinding(Form.tbxCreationUser, "Text", "CreationUserFullName");
            AddViewModelDataBinding(Form.tbxModificationDate, "Text", "ModificationDate");
            AddViewModelDataBinding(Form.tbxModificationUser, "Text", "ModificationUserFullName");
        }

        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            // Reacts only when the closed form is the details manager: it keeps that form's
            // LastAction and refreshes the details and export buttons.
            if (managedForm is FormStockPriceEnquiryDetailsManager priceEnquiryDetailsManager)
            {
                OpenFormLastAction = priceEnquiryDetailsManager.LastAction;
                PriceEnquiryViewModel_DisableBtnOpenDetailsAndExport();
            }
        }

        /// <summary>
        /// In creation mode without auto-numbering, looks up an existing enquiry by the typed
        /// number. In edit mode, returns the context's enquiry. Otherwise, and when the lookup
        /// finds nothing, it returns an empty list.
        /// </summary>
        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            ZalneBex.Stock.IPriceEnquiryDto priceEnquiryDto = null;
            if (CreationMode == true)
            {
                if (_stockPriceEnquiryContext == null || _stockPriceEnquiryContext.HasStockPriceEnquiryAutoNumPattern == false)
                {
                    priceEnquiryDto = _stockPriceEnquiryContext.StockMgrApiCaller.GetPriceEnquiryByNumber(
                        CpyId,
                        Form.ecCle1.Text, ZalneBex.Enums.Stock.PriceEnquiryExpandMode.None, ZalneBex.Enums.Stock.PriceEnquiryDetailExpandMode.None, ZalneBex.Enums.Stock.PriceResponseExpandMode.None
                    );
                }
            }
            else if (_stockPriceEnquiryContext != null)
            {
                priceEnquiryDto = this._stockPriceEnquiryContext.PriceEnquiry;
            }

            if (priceEnquiryDto != null)
            {
                return PriceEnquiryViewModelList.ToViewModelObjectList(new List<ZalneBex.Stock.IPriceEnquiryDto> { priceEnquiryDto }, false);
            }
            return new PriceEnquiryViewModelList(false);
        }

        #endregion
    }
}
