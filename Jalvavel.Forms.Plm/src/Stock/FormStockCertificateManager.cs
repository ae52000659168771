/*
 * Drives the stock certificate edit form: it binds a certificate view model to the form's
 * controls, fills the supplier, type and country pickers from backend API calls, and loads
 * trackings and documents lazily the first time their tabs are opened. A save that includes
 * document changes runs as a handshake between two threads. BeforeSave opens a serializable
 * TransactionScope, takes its propagation token and starts the document control's save. The
 * control's saving callback blocks until DoSaveCertificate has sent the certificate with that
 * token and set certificateSavedEvent. The final save task then waits for documentsSavedEvent and
 * commits or rolls back the scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System.ComponentModel;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ElnoRa.Data.Documents;
using ZalneBex.Enums.Documents;
using System.Threading;
using System.Windows.Forms;
using Jalvavel.Forms;
using ElnoRa;
using ElnoRa.Data;
using ZalneBex.Documents;
using System.Transactions;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockCertificateManager : FormStandardForApiManager<FormStockCertificate>
    {
        #region Private fields

        /// <summary>
        /// View model currently bound to the form. New and Open replace it, and DoSaveCertificate,
        /// DoDelete and GetTrackings read its Id and model object.
        /// </summary>
        private CertificateViewModel currentCertificate;
        /// <summary>
        /// Supplies the API callers, company id, feature flags and, when opening, the certificate
        /// to edit. Several handlers dereference it without a null check, so it must be set before
        /// the form is used.
        /// </summary>
        private StockCertificateContext certificateContext;

        /// <summary>
        /// Lazy-load flags: each is set the first time its tab is visited, so later tab switches do
        /// not query the backend again.
        /// </summary>
        private bool trackingsLoaded;
        private bool documentsLoaded;
        /// <summary>
        /// Set by DocumentListChanged on add, change or delete. It decides whether a save sends the
        /// document list and runs the transaction handshake.
        /// </summary>
        private bool documentsChanged;
        /// <summary>
        /// Signalled by DoSaveCertificate once the certificate API call has returned or failed.
        /// documentListControl1_SavingDocumentsRequired waits on it before reading
        /// savedCertificate.
        /// </summary>
        private ManualResetEvent certificateSavedEvent;
        /// <summary>
        /// Signalled by WorkCompleted when the document control finishes a Save.
        /// WaitForDocumentsSaved waits on it.
        /// </summary>
        private ManualResetEvent documentsSavedEvent;
        /// <summary>
        /// Certificate returned by SaveCertificate. It is written by DoSaveCertificate and read by
        /// the document control's saving callback after certificateSavedEvent is set.
        /// </summary>
        private ICertificateDto savedCertificate;
        /// <summary>
        /// Error from the document save, or a TimeoutException set by WaitForDocumentsSaved. A null
        /// value is what lets CompleteTransactionScope commit.
        /// </summary>
        private Exception documentSaveError;
        /// <summary>
        /// Scope opened in BeforeSave. Each path that ends it disposes it: BeforeSave clears a
        /// leftover one, DoSaveCertificate disposes it on failure, and CompleteTransactionScope
        /// disposes it after deciding whether to complete.
        /// </summary>
        private TransactionScope transactionScope;
        /// <summary>
        /// Propagation token of the ambient transaction, passed to both SaveCertificate and
        /// UploadDocument so the two calls can join the same transaction. BeforeSave and AfterSave
        /// reset it to null.
        /// </summary>
        private byte[] transactionToken;

        #endregion Private fields

        #region Constructors

        public FormStockCertificateManager() : base()
        {
            // -- For manager forms --
            // Always set control champ obligatoire
            ChampObligatoire(Form.tbxNumber, Form.stbcSupplier);

            ((SpTextBox)Form.tbxNumber).ForbiddenChar = Jalvavel.Processes.Constants.HtmlSpecialChars;
            // The certificate number accepts at most 31 characters, and the HTML special
            // characters set just above are rejected as input.
            Form.tbxNumber.MaxLength = 31;
            Form.dtiShippingDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            // Date and time are shown together, built as the culture's short date pattern, a
            // space, then its short time pattern. For example, "dd/MM/yyyy" and "HH:mm" give
            // "dd/MM/yyyy HH:mm".
            Form.dtiShippingDate.CustomFormat = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern + ' ' + ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern;
            Form.dtiShippingDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            Form.dtiShippingDate.CausesValidation = true;

            Form.dtiControlDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            Form.dtiControlDate.CustomFormat = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern + ' ' + ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern;
            Form.dtiControlDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            Form.dtiControlDate.CausesValidation = true;

            // The form always opens on the general tab, so neither lazy-load handler runs until
            // the user switches tabs.
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
            SetFirstControl(Form.tbxNumber);
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the control setup is done before the
        /// context is stored. BuildTrackingColumns needs the context, because the columns depend on
        /// IsProductManagementEnabled.
        /// </summary>
        internal FormStockCertificateManager(StockCertificateContext stockCertificateContext) : this()
        {
            certificateContext = stockCertificateContext;

            // Define a cle1
            string cle1 = string.Empty;
            // With no context or no certificate, the key shown is an empty string.
            if (stockCertificateContext != null && stockCertificateContext.Certificate != null)
                cle1 = stockCertificateContext.Certificate.Number;
            SetCle1(cle1);
            // Configure grid columns
            BuildTrackingColumns();
        }

        #endregion Constructors

        #region Private methods

        #region UI event handlers

        private void Certificate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on every view model property change. It re-applies the supplier lock and
            // re-evaluates the save buttons, so any binding edit makes the form dirty.
            RefreshSupplierEnabled(e.PropertyName);

            EnableSaveButtons();
        }

        private void stbcSupplier_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            SupplierViewModelList suppliers = null;

            // A NotFound status is treated as "no suppliers" and shown silently as an empty list.
            // Any other failure is displayed, and the picker still gets an empty list instead of
            // null.
            try
            {
                suppliers = SupplierViewModelList.ToViewModelObjectList(certificateContext.StockMgrApiCaller.GetSuppliersList(CpyId));
            }
            catch (Processes.Base.BackendApi.ApiException x)
            {
                if (x.StatusCode != System.Net.HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(x);
            }
            catch (Exception x)
            {
                ElnoRa.MessageBox.Show(x);
            }

            e.Entities = suppliers ?? new SupplierViewModelList(false);
        }

        private void stbcCertificateType_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            EnumValueViewModelList enumValues = null;

            try
            {
                // Requests the enum values for the single id in the set. Failures are handled the
                // same way as for suppliers: NotFound is silent, others are shown, and the result
                // falls back to an empty list.
                enumValues = EnumValueViewModelList.ToViewModelObjectList(certificateContext.BaseInfoApiCaller.GetEnumValuesByEnumIds(new HashSet<int> { 87 }));
            }
            catch (Processes.Base.BackendApi.ApiException x)
            {
                if (x.StatusCode != System.Net.HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(x);
            }
            catch (Exception x)
            {
                ElnoRa.MessageBox.Show(x);
            }

            e.Entities = enumValues ?? new EnumValueViewModelList(false);
        }

        private void stbcCountry_EntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            CountryViewModelList countries = null;

            try
            {
                // Countries use the same error handling: NotFound yields an empty list without a
                // message.
                countries = CountryViewModelList.ToViewModelObjectList(certificateContext.BaseInfoApiCaller.GetCountries());
            }
            catch (Processes.Base.BackendApi.ApiException x)
            {
                if (x.StatusCode != System.Net.HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(x);
            }
            catch (Exception x)
            {
                ElnoRa.MessageBox.Show(x);
            }

            e.Entities = countries ?? new CountryViewModelList(false);
        }

        private void tsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            // Only the trackings and documents tabs trigger a load, and each load goes through its
            // once-only guard.
            if (e.NewTab == Form.tiTrackings)
                LoadTrackingsOnce();
            else if (e.NewTab == Form.tiDocuments)
                LoadDocumentsOnce();
        }

        private void dgvTrackings_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Starting and finishing the automatic grid load both refresh the enabled state. That
            // disables tab switching and the ribbon while the grid's wait animation runs.
            RefreshControlsEnabled();
        }

        private void dgvTrackings_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Runs as the grid's data provider. It calls the backend each time the grid reloads,
            // but LoadTrackingsOnce starts that reload only once.
            var trackingList = GetTrackings();
            e.DataSource = trackingList;
        }

        private void dgvTrackings_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
                ElnoRa.Data.MessageBox.Show(e.Error);

            RefreshControlsEnabled();
        }

        private void dgvTrackings_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The Cancel button being enabled means there are unsaved edits. The user is pushed to
            // save first, and the check is repeated after ForceUserToSave, so the tracking opens
            // only if the edits were resolved.
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            if (!Form.tsBtnCancel.Enabled && Form.dgvTrackings.SelectedRow.Count > 0)
            {

                var selectedTracking = Form.dgvTrackings.SelectedRow[0].DataBoundItem as TrackingViewModel;
                if (selectedTracking is not null)
                {
                    // The tracking form gets a context derived from this one and the selected
                    // tracking's model object. It is opened modally with modification-only rights
                    // and is disposed when the dialog closes.
                    using (var f = new FormStockTrackingManager(new Contexts.StockTrackingContext(certificateContext) { Tracking = selectedTracking.ModelObject }))
                    {
                        // Set rights
                        f.SetDroits(new ValvoNia.Base.Function { bCreation = false, bModification = true, bDelete = false });
                        f.CreationMode = false;
                        f.DisableBtnNextDbInput = true;
                        f.Load();
                        OpenModalManagedForm(f, disableNextDbInput: true);
                    }
                }
            }
        }

        private void documentListControl1_LoadingDocumentsRequired(object sender, DocumentListEventArgs e)
        {
            // The documents are keyed by the origin and key that Open sets to
            // DocumentOrigins.Certificate and the certificate Id.
            var documentListControl = sender as DocumentListControl;

            var docLink = new DocLinkDto()
            {
                Origin = documentListControl.DocumentOrigin,
                Key1 = documentListControl.DocumentOriginKey1
            };

            e.Documents = certificateContext.BaseInfoApiCaller.GetDocuments(certificateContext.CompanyId, new List<DocLinkDto>() { docLink });
        }

        private void documentListControl1_DownloadDocumentRequired(object sender, int docId, string filePath)
        {
            certificateContext.BaseInfoApiCaller.DownloadDocument(docId, filePath); //we don't need return
        }

        private void documentListControl1_UploadDocumentRequired(object sender, int docId, FileParameter fileParameter)
        {
            // Each upload carries the transaction token. When BeforeSave opened a scope, the
            // uploads can therefore join the same transaction as the certificate save; otherwise
            // the token is null.
            certificateContext.BaseInfoApiCaller.UploadDocument(docId, fileParameter, transactionToken);
        }

        private void documentListControl1_DocumentListChanged(object sender, ListChangedEventArgs e)
        {
            // Other list change kinds, such as a reset or a move, do not mark the documents as
            // changed.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemChanged:
                case ListChangedType.ItemDeleted:
                    documentsChanged = true;
                    EnableSaveButtons();
                    break;
            }
        }

        private void documentListControl1_BeforeStartWork(object sender, BeforeStartWorkEventArgs e)
        {
            RefreshControlsEnabled();
        }

        /// <summary>
        /// A SaveFile completion records the document error and wakes WaitForDocumentsSaved. Other work kinds only
        /// refresh the busy state.
        /// </summary>
        private void documentListControl1_WorkCompleted(object sender, WorkCompletedEventArgs e)
        {
            RefreshControlsEnabled();

            switch (e.WorkKind)
            {
                case WorkKind.Save:
                    documentSaveError = e.Error;
                    if (documentsSavedEvent != null)
                        documentsSavedEvent.Set();
                    break;
            }
        }

        /// <summary>
        /// Called when the document control starts saving. It waits up to 60 seconds for DoSaveCertificate to
        /// finish the certificate save, then hands back the documents returned by it. If the save
        /// failed or timed out, savedCertificate is null and no documents are passed on.
        /// </summary>
        private void documentListControl1_SavingDocumentsRequired(object sender, DocumentListEventArgs e)
        {
            if (certificateSavedEvent != null)
            {
                // Blocks the document control's save work until DoSaveCertificate signals, or
                // until 60000 ms pass. Documents are handed over only while certificateSavedEvent
                // exists, which BeforeSave ensures by creating it before StartSaveDocuments.
                WaitHandle.WaitAny(new[] { certificateSavedEvent }, 60000);
                e.Documents = savedCertificate?.Documents;
            }
        }

        #endregion UI event handlers

        private bool IsTrackingsOrDocumentsBusy()
        {
            // Busy means either the trackings grid is showing its load animation or the document
            // control is running work.
            return Form.dgvTrackings.EnableWaitAnim
                || Form.documentListControl1.IsBusy;
        }

        private void RefreshControlsEnabled()
        {
            bool enabled = !IsTrackingsOrDocumentsBusy();

            // The update goes through Form.InvokeMethod because it is reached from grid-load and
            // document-work callbacks as well as UI events.
            Form.InvokeMethod((System.Windows.Forms.MethodInvoker)(() =>
            {
                Form.tsGeneral.Enabled = enabled;
                RibbonToolPanel.TabEnabled = enabled;
            }));
        }

        private void BuildTrackingColumns()
        {
            // Tracking columns vary with whether product management is enabled in the context.
            BuildStockColumns.Trackings(Form.dgvTrackings, certificateContext.IsProductManagementEnabled);
        }

        private void AttachCertificateEvents()
        {
            // Attach and Detach must be paired on the same currentCertificate instance. Replacing
            // currentCertificate between them would leave the old instance subscribed.
            if (currentCertificate != null)
                currentCertificate.PropertyChanged += Certificate_PropertyChanged;
        }

        private void DetachCertificateEvents()
        {
            if (currentCertificate != null)
                currentCertificate.PropertyChanged -= Certificate_PropertyChanged;
        }

        /// <summary>
        /// The supplier selector is only unlocked in creation mode, whatever property changed. The
        /// argument is not used.
        /// </summary>
        private void RefreshSupplierEnabled(string propertyName = null)
        {
            Form.stbcSupplier.Enabled = CreationMode;
        }

        /// <summary>
        /// The trackings load only on the first visit to their tab. trackingsLoaded keeps later tab switches
        /// from reloading them.
        /// </summary>
        private void LoadTrackingsOnce()
        {
            if (!trackingsLoaded)
            {
                Form.dgvTrackings.LoadDataAuto();
                trackingsLoaded = true;
            }
        }

        private ISortableBindingList GetTrackings()
        {
            // Get trackings
            return TrackingViewModelList.ToViewModelObjectList(certificateContext.StockMgrApiCaller.GetCertificate(currentCertificate.Id
                , CertificateExpandMode.Trackings
                , TrackingExpandMode.None
                , null
                , null)?.Trackings?.OfType<ITrackingDto>(), certificateContext.IsValuationEnabled);

        }

        /// <summary>
        /// The documents load only once, on the first visit to their tab. AfterCancel resets documentsLoaded to
        /// force a reload.
        /// </summary>
        private void LoadDocumentsOnce()
        {
            if (!documentsLoaded)
            {
                Form.documentListControl1.StartLoadDocuments();
                documentsLoaded = true;
            }
        }

        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // Each save starts by clearing the previous token and document error and disposing any
            // scope left over from an earlier attempt.
            base.BeforeSave(e);

            transactionToken = null;
            documentSaveError = null;

            if (transactionScope != null)
            {
                transactionScope.Dispose();
                transactionScope = null;
            }

            if (documentsChanged)
            {
                // Switching to the documents tab raises SelectedTabChanged, which loads the
                // documents if they have not been loaded yet, before the control is asked to save.
                if (Form.tsGeneral.SelectedTab != Form.tiDocuments)
                    Form.tsGeneral.SelectedTab = Form.tiDocuments;

                certificateSavedEvent?.Dispose();
                // Must exist before StartSaveDocuments. Otherwise the saving callback would find
                // it null, skip waiting and send no documents.
                certificateSavedEvent = new ManualResetEvent(false);

                var options = new TransactionOptions();
                options.IsolationLevel = IsolationLevel.Serializable;
                options.Timeout = TimeSpan.FromMinutes(2);

                // Created on the UI thread with Required, so it becomes the ambient transaction
                // there. It allows 2 minutes, while WaitForDocumentsSaved waits up to 10 minutes
                // for the documents.
                transactionScope = new TransactionScope(TransactionScopeOption.Required, options);

                documentsSavedEvent?.Dispose();
                // Created before the document save starts, so WorkCompleted always has an event to
                // signal.
                documentsSavedEvent = new ManualResetEvent(false);

                // The token is only taken when a scope is actually ambient. If transactionToken stays null,
                // both SaveCertificate and UploadDocument are called with no transaction to join.
                if (Transaction.Current != null)
                    transactionToken = TransactionInterop.GetTransmitterPropagationToken(Transaction.Current);

                // Starts the document control's save work. Its saving callback then blocks until
                // DoSaveCertificate has run.
                Form.documentListControl1.StartSaveDocuments();
            }
        }

        protected override void AfterCancel()
        {
            base.AfterCancel();

            // Reloads only when loaded documents were edited. Clearing documentsLoaded lets
            // LoadDocumentsOnce fetch them again, which replaces the cancelled edits with the
            // server's list.
            if (documentsLoaded && documentsChanged)
            {
                documentsChanged = false;
                documentsLoaded = false;
                LoadDocumentsOnce();
            }
        }

        protected override void AfterSave(SaveResult saveResult = null)
        {
            base.AfterSave(saveResult);

            // When saveResult is null, the flag stays set, so the next save still sends the
            // document list.
            if (saveResult != null && documentsChanged)
                documentsChanged = false;

            transactionToken = null;
        }

        protected override void DoDelete(CancelEventArgs e)
        {
            base.DoDelete(e);

            // The delete is cancelled when the API reports it did not delete the certificate.
            e.Cancel = !certificateContext.StockMgrApiCaller.DeleteCertificate(currentCertificate.Id);
        }

        protected override Func<SaveResult> GetSaveFunction()
        {
            return DoSaveCertificate;
        }

        protected override System.Threading.Tasks.Task<bool> GetFinalSaveTask()
        {
            System.Threading.Tasks.Task<bool> task = null;

            // Returns an unstarted task wrapping WaitForDocumentsSaved once documentsSavedEvent
            // exists, and null otherwise.
            if (documentsSavedEvent != null)
                task = new System.Threading.Tasks.Task<bool>(WaitForDocumentsSaved);

            return task;
        }

        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            ICertificateDto cert = null;
            // In creation mode, or without a certificate in the context, the key picker offers an
            // empty list. Otherwise it offers just the context's certificate.
            if (!this.CreationMode && certificateContext != null && certificateContext.Certificate != null)
                cert = certificateContext.Certificate;

            if (cert != null)
            {
                return CertificateViewModelList.ToViewModelObjectList(new List<ICertificateDto>() { cert }, certificateContext.IsValuationEnabled);
            }

            return new CertificateViewModelList(false);
        }

        protected override void HandleEvents()
        {
            // Each handler added here has a matching removal in UnhandleEvents. A handler added
            // without its removal would stay subscribed after unbinding.
            base.HandleEvents();

            Form.stbcCertificateType.EntitiesListRequired += stbcCertificateType_EntitiesListRequired;
            Form.tsGeneral.SelectedTabChanged += tsGeneral_SelectedTabChanged;
            Form.documentListControl1.DownloadDocumentRequired += documentListControl1_DownloadDocumentRequired;
            Form.documentListControl1.UploadDocumentRequired += documentListControl1_UploadDocumentRequired;
            Form.stbcCountry.EntitiesListRequired += stbcCountry_EntitiesListRequired;
            Form.dgvTrackings.LoadingDataAuto += dgvTrackings_LoadingDataAuto;
            Form.dgvTrackings.BeginLoadDataAuto += dgvTrackings_BeginLoadDataAuto;
            Form.dgvTrackings.LoadDataAutoCompleted += dgvTrackings_LoadDataAutoCompleted;
            Form.documentListControl1.WorkCompleted += documentListControl1_WorkCompleted;
            Form.documentListControl1.LoadingDocumentsRequired += documentListControl1_LoadingDocumentsRequired;
            Form.documentListControl1.SavingDocumentsRequired += documentListControl1_SavingDocumentsRequired;
            Form.documentListControl1.DocumentListChanged += documentListControl1_DocumentListChanged;
            Form.stbcSupplier.EntitiesListRequired += stbcSupplier_EntitiesListRequired;
            Form.dgvTrackings.CellDoubleClick += dgvTrackings_CellDoubleClick;
            Form.documentListControl1.BeforeStartWork += documentListControl1_BeforeStartWork;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.stbcCertificateType.EntitiesListRequired -= stbcCertificateType_EntitiesListRequired;
            Form.tsGeneral.SelectedTabChanged -= tsGeneral_SelectedTabChanged;
            Form.documentListControl1.DownloadDocumentRequired -= documentListControl1_DownloadDocumentRequired;
            Form.documentListControl1.UploadDocumentRequired -= documentListControl1_UploadDocumentRequired;
            Form.stbcCountry.EntitiesListRequired -= stbcCountry_EntitiesListRequired;
            Form.dgvTrackings.LoadingDataAuto -= dgvTrackings_LoadingDataAuto;
            Form.dgvTrackings.BeginLoadDataAuto -= dgvTrackings_BeginLoadDataAuto;
            Form.dgvTrackings.LoadDataAutoCompleted -= dgvTrackings_LoadDataAutoCompleted;
            Form.documentListControl1.WorkCompleted -= documentListControl1_WorkCompleted;
            Form.documentListControl1.LoadingDocumentsRequired -= documentListControl1_LoadingDocumentsRequired;
            Form.documentListControl1.SavingDocumentsRequired -= documentListControl1_SavingDocumentsRequired;
            Form.documentListControl1.DocumentListChanged -= documentListControl1_DocumentListChanged;
            Form.stbcSupplier.EntitiesListRequired -= stbcSupplier_EntitiesListRequired;
            Form.dgvTrackings.CellDoubleClick -= dgvTrackings_CellDoubleClick;
            Form.documentListControl1.BeforeStartWork -= documentListControl1_BeforeStartWork;
        }

        protected override void New(IViewModelObjectBase entity1, string newEntityName)
        {
            base.New(entity1, newEntityName);

            // CpyId must be set from the entity before it is copied into the new certificate.
            SetCpyId(entity1);
            currentCertificate = new CertificateViewModel(certificateContext.IsValuationEnabled);
            currentCertificate.CompanyId = CpyId;
            // The new entity name becomes the certificate number.
            currentCertificate.Number = newEntityName;
        }

        protected override void Open(IViewModelObjectBase entity1, IViewModelObjectBase entity2 = null)
        {
            // Only entity1 is passed to the base. The certificate itself comes from the context,
            // not from the entities.
            base.Open(entity1);

            SetCpyId(entity1);

            ICertificateDto certif = null;

            if (certificateContext != null && certificateContext.Certificate != null)
                certif = certificateContext.Certificate;

            // Opening without a certificate in the context throws ArgumentOutOfRangeException.
            if (certif != null)
                currentCertificate = new CertificateViewModel(certificateContext.IsValuationEnabled, certif);
            else
                throw new ArgumentOutOfRangeException("certificate");

            if (currentCertificate == null)
                throw new ArgumentNullException("viewModelCertificate");

            // The document list is keyed by the certificate Id, which the document load handler
            // reads back.
            Form.documentListControl1.DocumentOriginKey1 = currentCertificate.Id;

            RefreshSupplierEnabled();

            Form.documentListControl1.DocumentOrigin = DocumentOrigins.Certificate;
        }

        /// <summary>
        /// Detaching the listener comes before unbinding, so teardown does not raise save-button
        /// updates on a closing form.
        /// </summary>
        protected override void BeforeClose(CancelEventArgs e)
        {
            base.BeforeClose(e);

            DetachCertificateEvents();

            ClearDataBindings();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The documents tab is hidden unless EDM is enabled in the context.
            Form.tiDocuments.Visible = certificateContext.EdmEnabled;
            RefreshSupplierEnabled();
            // Attached after New or Open has created currentCertificate, so the subscription
            // targets the instance being edited.
            AttachCertificateEvents();
        }

        protected override void SetDataBindings()
        {
            // Existing bindings are cleared first, so rebinding to a new view model does not leave
            // two bindings on a control.
            ClearDataBindings();

            // Each binding links a control property, named as a string, to a view model property
            // named with nameof.
            Form.bsViewModel.DataSource = currentCertificate;
            AddViewModelDataBinding(Form.tbxNumber, "Text", nameof(CertificateViewModel.Number));
            AddViewModelDataBinding(Form.stbcSupplier, "SelectedEntity", nameof(CertificateViewModel.Supplier));
            AddViewModelDataBinding(Form.dtiControlDate, "Value", nameof(CertificateViewModel.ControlDateTime));
            AddViewModelDataBinding(Form.dtiShippingDate, "Value", nameof(CertificateViewModel.ShippingDateTime));
            AddViewModelDataBinding(Form.stbcCertificateType, "SelectedEntity", nameof(CertificateViewModel.CertificateType));
            AddViewModelDataBinding(Form.stbcCountry, "SelectedEntity", nameof(CertificateViewModel.Country));
        }

        #region OnSave and futur OnFinalSave

        private SaveResult DoSaveCertificate()
        {
            // The DTO behind the view model is cast to CertificateDto and edited in place, so its
            // Documents and OnlyAddDocuments values stay on the view model's model object after
            // the save.
            var ct = currentCertificate.ModelObject as CertificateDto;

            SaveResult saveResult = null;

            savedCertificate = null;
            // With changed documents, the full list from the control is sent and OnlyAddDocuments
            // is false. If the control returns no list, Documents keeps its previous value.
            // Without changes, Documents is null and OnlyAddDocuments is true.
            if (documentsChanged)
            {
                ct.OnlyAddDocuments = false;
                var svm = Form.documentListControl1.GetDocumentViewModelList();
                if (svm != null)
                    ct.Documents = new List<DocumentDto>(svm.ToModelList().OfType<DocumentDto>());
            }
            else
            {
                ct.OnlyAddDocuments = true;
                ct.Documents = null;
            }

            try
            {
                // The result is stored for the document thread, while SaveResult is built from the
                // sent DTO and its Id.
                savedCertificate = certificateContext.StockMgrApiCaller.SaveCertificate(ct, transactionToken);
                saveResult = new SaveResult(ct, ct.Id);
            }
            catch (Exception ex)
            {
                // On failure, disposing the uncompleted scope rolls back the transaction, and
                // CleanBgw is asked to stop the document control's background work before the
                // error is shown. saveResult then stays null.
                if (transactionScope != null)
                {
                    transactionScope.Dispose();
                    transactionScope = null;
                }

                Form.documentListControl1.CleanBgw();

                ElnoRa.MessageBox.Show(ex);
            }

            // Releases documentListControl1_SavingDocumentsRequired, which is blocked waiting for the saved certificate, so the document
            // control can take the server's document list. This must happen on both success and
            // failure, or documentListControl1_SavingDocumentsRequired would sit until its 60 second timeout.
            if (certificateSavedEvent != null && documentsChanged)
                certificateSavedEvent.Set();

            return saveResult;
        }

        /// <summary>
        /// Final save step, run as a task. It waits up to ten minutes for the document control to
        /// report SaveFile completion. It then completes or rolls back the scope on the UI thread,
        /// because the scope was created there. It returns false if the document save reported an
        /// error or did not complete in time.
        /// </summary>
        private bool WaitForDocumentsSaved()
        {
            // WaitAny returns WaitTimeout when the event is not set within 600000 ms. That becomes
            // a TimeoutException, so the scope is rolled back and the method returns false.
            if (WaitHandle.WaitAny(new[] { documentsSavedEvent }, 600000) == WaitHandle.WaitTimeout)
                documentSaveError = new TimeoutException();

            InvokeMethod((System.Windows.Forms.MethodInvoker)CompleteTransactionScope);

            return documentSaveError == null;
        }

        private void CompleteTransactionScope()
        {
            if (transactionScope != null)
            {
                // The using block disposes the scope in both cases. Complete is called first only
                // when there is no document error, and disposing without Complete rolls the
                // transaction back.
                using (transactionScope)
                {
                    if (documentSaveError == null)
                        transactionScope.Complete();
                }
            }
        }

        #endregion OnSave and futur OnFinalSave

        #endregion Private methods
    }
}
