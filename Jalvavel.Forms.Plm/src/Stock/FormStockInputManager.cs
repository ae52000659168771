/*
 * Drives a stock input entry form: it binds a stock movement view model and a certificate view
 * model to the form's controls, fills each selector's list from the base-info and stock API
 * callers, and shows, places and makes mandatory controls according to the stock context and the
 * chosen article mode. OnInputStockPropertyChanged is the hub for edits. It loads a chosen
 * tracking's heats and certificate and, when valuation is enabled, looks up the stock article, its
 * unit and its price. Saving runs BeforeSave, then SaveFn and, when certificate documents changed,
 * a document save that shares a TransactionScope and its propagation token and waits on an event
 * that SaveFn sets. OnWorkCompleted ends any document load or save and then completes or discards
 * that transaction.
 */
namespace Jalvavel.Forms.Plm.Stock
{
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using ValvoNia.Base.Extensions;
  using Jalvavel.Forms.Data;
  using Jalvavel.Forms.Plm.Stock.Contexts;
  using Jalvavel.Forms.Plm.Stock.ViewModels;
  using ZalneBex.Enums.ProjectManager;
  using ZalneBex.Enums.Stock;
  using ZalneBex.Stock;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Net;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using ElnoRa.Data.Alridex.Stock.ViewModels;
  using ElnoRa.Data.Documents;
  using DevComponents.DotNetBar;
  using System.Transactions;
  using Jalvavel.Processes.Base.BackendApi;
  using Jalvavel.Processes.Api.Model.ViewModels;
  using ZalneBex.Documents;
  using ZalneBex.Enums.Documents;

  public sealed class FormStockInputManager : FormStandardForApiManager<FormStockInput>
  {
    /// <summary>
    /// View model bound to bsViewModel; New or Open sets it, and it is watched through
    /// OnInputStockPropertyChanged once AfterOpenAndNew subscribes.
    /// </summary>
    private StockInputViewModel stockInputViewModel;
    /// <summary>
    /// Heats shown in dgvHeats. They are replaced only through BindNewHeatList so that the
    /// ListChanged handler moves with the list, and SaveFn copies them into the tracking when a
    /// certificate number is set.
    /// </summary>
    private HeatViewModelList heats;
    /// <summary>
    /// Settings that decide valuation, product management, document management and stock level
    /// mode. The default constructor leaves it null, and most members dereference it without a
    /// check, so the internal constructor must be used.
    /// </summary>
    private StockLevelContext stockContext;
    /// <summary>
    /// Certificate edited on the certificate tab and the source of bsCertificateViewModel. It is
    /// replaced when a tracking is chosen or cleared, and its Number decides through HasCertNumber
    /// whether a certificate is saved.
    /// </summary>
    private CertificateViewModel certificateViewModel;
    /// <summary>
    /// First movement of type Input returned by the last SaveFn call, or null before a save
    /// succeeds; the document handlers use it to tell whether the stock input and its certificate
    /// already exist on the server.
    /// </summary>
    private IStockMovementDto firstStockMvtInput;

    /// <summary>
    /// Transaction that BeforeSave opens only when certificate documents must be saved too.
    /// TransactionSave completes it or lets it roll back, and always disposes it.
    /// </summary>
    private TransactionScope trs;
    /// <summary>
    /// Propagation token of that transaction, passed to SaveStockInput and to each document upload
    /// so that both join it; null when no transaction is open.
    /// </summary>
    private byte[] tranFileToken;

    /// <summary>
    /// Set when the document list gets an added, changed or deleted item, which makes BeforeSave
    /// start the document save and lets SaveFn signal certificateHaveBeenSaved. It is cleared after
    /// a cancel, after a non-null save result, or when document work completes while
    /// packageHasBeenChanged is set.
    /// </summary>
    private bool isHandlingAnEventCertificateDocuments;
    /// <summary>
    /// SaveFn signals this once the stock input is stored; OnStartSavingCertificateDocuments waits
    /// on it so that documents are sent only after their certificate exists.
    /// </summary>
    private ManualResetEvent certificateHaveBeenSaved;
    private ManualResetEvent allDocumentsHaveBeenSaved;
    /// <summary>
    /// True while a tracking's heats, certificate or documents are loading. IsFormBusy counts it,
    /// so the form stays disabled and tracking changes are ignored until EndLoading clears it.
    /// </summary>
    private bool packageHasBeenChanged;

    /// <summary>
    /// Registers the fields every input needs, shows both date and time in dtiDate using the
    /// culture's short patterns, and opens the general tab. Tracking selection stays disabled until
    /// SetTrackingEnabled turns it on, and deleting is never offered here.
    /// </summary>
    public FormStockInputManager()
      : base()
    {
      this.ChampObligatoire(new Control[]
       {
         Form.dtiDate,
         Form.stbcStorage,
         Form.stbcLocation, 
         Form.iiInputQuantity
       });

      this.Form.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
      // Example: a culture with the patterns dd.MM.yyyy and HH:mm gives the custom format
      // "dd.MM.yyyy HH:mm".
      this.Form.dtiDate.CustomFormat = string.Format("{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.ShortTimePattern);
      this.Form.dtiDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
      this.Form.dtiDate.CausesValidation = true;

      this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;

      this.SetFirstControl(this.Form.dtiDate);

      this.Form.stbcTracking.Enabled = false;
      this.DisableBtnDelete = true;
    }

    /// <summary>
    /// Constructor used with a stock context. After the default setup it adapts mandatory and
    /// visible fields to valuation, shows the article mode selector only with product management,
    /// lays out the article rows and builds the heats grid columns.
    /// </summary>
    internal FormStockInputManager(StockLevelContext stockContext)
      : this()
    {
      this.stockContext = stockContext;

      // If valuation is enabled the defined fields for stock article creation must be mandatory
      if (this.stockContext.IsValuationEnabled)
      {
        this.champObligatoire.Add(this.Form.tbmPrice);
      }
      // Else the stock article field "Unit" and the stock mvt field "Amount" must not be used because all amount fields are empty
      else
      {
        this.Form.lblPrice.Visible = false;
        this.Form.tbmPrice.Visible = false;

        this.Form.lblUnit.Visible = false;
        this.Form.stbcUnit.Visible = false;

        this.Form.lblAmount.Visible = false;
        this.Form.tbmAmount.Visible = false;
      }

      // ArrangeStockArticleControls reads the selector's mode even when the selector is hidden, so
      // its current mode still decides the layout.
      this.Form.stockArticleSelector.Visible = this.stockContext.IsProductManagementEnabled;

      this.ArrangeStockArticleControls();

      this.InitializeHeatsGrid();
    }

    #region Auto complete search
    /// <summary>
    /// Each EntitiesListRequired handler below answers a selector's request for its choice list by
    /// calling an API and wrapping the returned DTOs in the matching view model list.
    /// </summary>
    private void OnProfileEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      var list = this.BaseInfoApiCaller.GetProfilesOfDefaultStockUnit();

      e.Entities = ProfileViewModelList.ToViewModelObjectList(list);
    }

    private void OnMaterialEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      var list = this.BaseInfoApiCaller.GetMaterialsList();

      e.Entities = MaterialViewModelList.ToViewModelObjectList(list);
    }

    private void OnTreatmentEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      var list = this.BaseInfoApiCaller.GetTreatmentsList();

      e.Entities = TreatmentViewModelList.ToViewModelObjectList(list);
    }

    private void OnProductEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      var list = this.BaseInfoApiCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None);

      e.Entities = ProductViewModelList.ToViewModelObjectList(list);
    }

    private void OnStorageEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      // Storages are limited to the current company.
      var list = this.BaseInfoApiCaller.GetStoragesList(this.CpyId);

      e.Entities = StorageViewModelList.ToViewModelObjectList(list);
    }

    private void OnLocationEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      // storageId stays -1 unless a storage with a positive id is chosen, so the request carries a
      // storage only once one has been picked.
      var storageId = -1;

      if (this.stockInputViewModel != null)
      {
        if (this.stockInputViewModel.Storage != null)
        {
          if (this.stockInputViewModel.Storage.Id > 0)
          {
            storageId = this.stockInputViewModel.Storage.Id;
          }
        }
      }

      var list = this.BaseInfoApiCaller.GetLocationsList(this.CpyId, storageId);

      e.Entities = LocationViewModelList.ToViewModelObjectList(list);
    }

    /// <summary>
    /// Builds the tracking list from the current article. Each unset profile, material, treatment
    /// or product id is sent as -1, heats and certificates are always expanded, and certificate
    /// documents are expanded only when document management is on.
    /// </summary>
    private void OnTrackingEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      // Clears an earlier error on the tracking field before the new request.
      this.Form.errorProviderForm.SetError(this.Form.stbcTracking, string.Empty);

      var profileId = this.stockInputViewModel?.Profile?.Id ?? -1;
      var materialId = this.stockInputViewModel?.Material?.Id ?? -1;
      var treatmentId = this.stockInputViewModel?.Treatment?.Id ?? -1;
      var productId = this.stockInputViewModel?.Product?.Id ?? -1;

      try
      {
        var expandMode = TrackingExpandMode.Heats | TrackingExpandMode.Certificate;
        var certificateExpandMode = CertificateExpandMode.None;

        if (this.stockContext.EdmEnabled)
        {
          certificateExpandMode = CertificateExpandMode.Documents;
        }

        var trackings = this.stockContext.StockMgrApiCaller.GetTrackingList(this.stockContext.CompanyId, -1, profileId, materialId, treatmentId, productId, 0, 0, expandMode, certificateExpandMode);

        e.Entities = TrackingViewModelList.ToViewModelObjectList(trackings, this.stockContext.IsValuationEnabled);
      }
      catch (ApiException ex)
      {
        // if not found this is OK just deselect
        if (ex.StatusCode == HttpStatusCode.NotFound)
        {
          // In this case e.Entities is left unassigned.
          this.stockInputViewModel.Tracking = null;
        }
        else
        {
          ElnoRa.MessageBox.Show(ex);
        }
      }
      catch (Exception ex)
      {
        ElnoRa.MessageBox.Show(ex);
      }
    }

    private void OnUnitEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      var list = this.BaseInfoApiCaller.GetActiveUnitsList();

      e.Entities = UnitViewModelList.ToViewModelObjectList(list);
    }

    private void OnContractEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      // Contracts are read for the current company without expansion.
      var list = this.stockContext.StockMgrApiCaller.GetContractsList(this.CpyId, ContractExpandMode.None);

      e.Entities = ContractViewModelList.ToViewModelObjectList(list);
    }
    #endregion

    /// <summary>
    /// Handles the direct output check box. With no stock level management, checking it shows the
    /// project field, makes it mandatory, and clears and locks the contract; unchecking it hides
    /// and clears the project and unlocks the contract. With stock level management, only the
    /// project's mandatory state and IsDirectOutput follow the check box.
    /// </summary>
    private void OnStockLevelManagementSelected(object sender, EventArgs e)
    {
      if (this.stockContext.StockLevelManagement == StockLevelManagement.None)
      {
        if (this.Form.chbDirectOutput.Checked)
        {
          this.Form.lblProject.Visible = true;
          this.Form.stbcProject.Visible = true;

          this.champObligatoire.Add(this.Form.stbcProject);

          this.Form.stbcContract.Enabled = false;
          this.stockInputViewModel.Contract = null;
          this.stockInputViewModel.IsDirectOutput = true;
        }
        else
        {
          this.Form.lblProject.Visible = false;
          this.Form.stbcProject.Visible = false;

          this.champObligatoire.Remove(this.Form.stbcProject);

          this.Form.stbcProject.MandatoryField = false;

          this.Form.stbcContract.Enabled = true;
          this.stockInputViewModel.Project = null;
          this.stockInputViewModel.IsDirectOutput = false;
        }
      }
      else
      {
        if (this.Form.chbDirectOutput.Checked)
        {
          this.champObligatoire.Add(this.Form.stbcProject);

          this.stockInputViewModel.IsDirectOutput = true;
        }
        else
        {
          this.champObligatoire.Remove(this.Form.stbcProject);

          this.Form.stbcProject.MandatoryField = false;

          this.stockInputViewModel.IsDirectOutput = false;
        }
      }
    }

    /// <summary>
    /// When the selector switches mode, the fields of the mode just left are cleared so that their
    /// values are not kept, and the rows are laid out again.
    /// </summary>
    private void OnStockArticleSelectedChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName is nameof(StockArticleSelector.SelectedMode))
      {
        if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
        {
          this.stockInputViewModel.Product = null;
        }
        else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
        {
          this.stockInputViewModel.Profile = null;
          this.stockInputViewModel.Material = null;
          this.stockInputViewModel.Treatment = null;

          // Length and width only apply to profiles, so product mode resets them to zero.
          this.stockInputViewModel.Length = 0;
          this.stockInputViewModel.Width = 0;
        }

        this.ArrangeStockArticleControls();
      }
    }

    #region Event Heat

    /// <summary>
    /// The supplier, certificate type and country lists share one pattern. A not-found answer
    /// silently gives an empty list, any other error is shown, and the selector always receives a
    /// list, which is empty when the call failed.
    /// </summary>
    private void OnSupplierEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      SupplierViewModelList suppliers = null;

      try
      {
        suppliers = SupplierViewModelList.ToViewModelObjectList(this.stockContext.StockMgrApiCaller.GetSuppliersList(this.CpyId));
      }
      catch (ApiException apiEx)
      {
        if (apiEx.StatusCode != HttpStatusCode.NotFound)
        {
          ElnoRa.MessageBox.Show(apiEx);
        }
      }
      catch (Exception ex)
      {
        ElnoRa.MessageBox.Show(ex);
      }

      e.Entities = suppliers ?? new SupplierViewModelList();
    }

    private void OnCertificateTypeEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      EnumValueViewModelList list = null;

      try
      {
        list = EnumValueViewModelList.ToViewModelObjectList(this.stockContext.BaseInfoApiCaller.GetEnumValuesByEnumIds(new HashSet<int> { 87 }));
      }
      catch (ApiException apiEx)
      {
        if (apiEx.StatusCode != HttpStatusCode.NotFound)
        {
          ElnoRa.MessageBox.Show(apiEx);
        }
      }
      catch (Exception ex)
      {
        ElnoRa.MessageBox.Show(ex);
      }

      e.Entities = list ?? new EnumValueViewModelList();
    }

    private void OnCertificateCountryEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      CountryViewModelList countries = null;

      try
      {
        countries = CountryViewModelList.ToViewModelObjectList(this.stockContext.BaseInfoApiCaller.GetCountries());
      }
      catch (ApiException apiEx)
      {
        if (apiEx.StatusCode != HttpStatusCode.NotFound)
        {
          ElnoRa.MessageBox.Show(apiEx);
        }
      }
      catch (Exception ex)
      {
        ElnoRa.MessageBox.Show(ex);
      }

      e.Entities = countries ?? new CountryViewModelList();
    }

    /// <summary>
    /// Only additions, edits and removals in the heats grid enable saving; other notifications,
    /// such as resets, are ignored.
    /// </summary>
    private void OnHeatsChanged(object sender, ListChangedEventArgs e)
    {
      if (e.ListChangedType is ListChangedType.ItemAdded or ListChangedType.ItemChanged or ListChangedType.ItemDeleted)
      {
        base.EnableSaveButtons();
      }
    }
    #endregion

    /// <summary>
    /// After the base load, the length field takes the context's unit, or Unite.uS when no context
    /// is set, and the width field always takes the same unit as length.
    /// </summary>
    public override void Load()
    {
      base.Load();

      this.Form.tbmLength.SP_Unite = this.stockContext?.ParamUnit ?? Unite.uS;
      this.Form.tbmWidth.SP_Unite = this.Form.tbmLength.SP_Unite;
    }

    /// <summary>
    /// Subscribes the form's controls to their handlers. Each subscription here has a matching
    /// removal in UnhandleEvents, so a handler added to one must be added to the other.
    /// </summary>
    protected override void HandleEvents()
    {
      base.HandleEvents();

      this.Form.stbcUnit.EntitiesListRequired += this.OnUnitEntitiesListRequired;

      this.Form.stbcProfile.EntitiesListRequired += this.OnProfileEntitiesListRequired;
      this.Form.stbcContract.EntitiesListRequired += this.OnContractEntitiesListRequired;
      this.Form.stbcSupplier.EntitiesListRequired += this.OnSupplierEntitiesListRequired;
      this.Form.stbcTracking.EntitiesListRequired += this.OnTrackingEntitiesListRequired;
      this.Form.tsGeneral.SelectedTabChanged += this.OnPageChanged;

      this.Form.stbcStorage.EntitiesListRequired += this.OnStorageEntitiesListRequired;
      this.Form.stbcMaterial.EntitiesListRequired += this.OnMaterialEntitiesListRequired;

      this.Form.stbcTreatment.EntitiesListRequired += this.OnTreatmentEntitiesListRequired;
      this.Form.stockArticleSelector.PropertyChanged += this.OnStockArticleSelectedChanged;

      this.Form.stbcLocation.EntitiesListRequired += this.OnLocationEntitiesListRequired;

      this.Form.documentListControl1.UploadDocumentRequired += this.OnUploadingCertificateDocument;

      this.Form.stbcCertificateCountry.EntitiesListRequired += this.OnCertificateCountryEntitiesListRequired;
      this.Form.stbcCertificateType.EntitiesListRequired += this.OnCertificateTypeEntitiesListRequired;

      this.Form.stbcProject.EntitiesListRequired += this.OnProjectEntitiesListRequired;
      this.Form.documentListControl1.DocumentListChanged += this.OnCertificateDocumentsChanged;
      this.Form.chbDirectOutput.CheckedChanged += this.OnStockLevelManagementSelected;
      this.Form.stbcProduct.EntitiesListRequired += this.OnProductEntitiesListRequired;

      this.Form.documentListControl1.SavingDocumentsRequired += this.OnStartSavingCertificateDocuments;
      this.Form.documentListControl1.BeforeStartWork += this.OnBeforeStartWork;
      this.Form.documentListControl1.LoadingDocumentsRequired += this.OnStartLoadingCertificateDocuments;
      this.Form.documentListControl1.WorkCompleted += this.OnWorkCompleted;
    }

    /// <summary>
    /// Mirrors HandleEvents and removes the same handlers after the base removals.
    /// </summary>
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();

      this.Form.stbcUnit.EntitiesListRequired -= this.OnUnitEntitiesListRequired;

      this.Form.stbcProfile.EntitiesListRequired -= this.OnProfileEntitiesListRequired;
      this.Form.stbcContract.EntitiesListRequired -= this.OnContractEntitiesListRequired;
      this.Form.stbcSupplier.EntitiesListRequired -= this.OnSupplierEntitiesListRequired;
      this.Form.stbcTracking.EntitiesListRequired -= this.OnTrackingEntitiesListRequired;
      this.Form.tsGeneral.SelectedTabChanged -= this.OnPageChanged;

      this.Form.stbcStorage.EntitiesListRequired -= this.OnStorageEntitiesListRequired;
      this.Form.stbcMaterial.EntitiesListRequired -= this.OnMaterialEntitiesListRequired;

      this.Form.stbcTreatment.EntitiesListRequired -= this.OnTreatmentEntitiesListRequired;

      this.Form.stbcLocation.EntitiesListRequired -= this.OnLocationEntitiesListRequired;

      this.Form.documentListControl1.UploadDocumentRequired -= this.OnUploadingCertificateDocument;

      this.Form.stbcCertificateCountry.EntitiesListRequired -= this.OnCertificateCountryEntitiesListRequired;
      this.Form.stbcCertificateType.EntitiesListRequired -= this.OnCertificateTypeEntitiesListRequired;

      this.Form.stockArticleSelector.PropertyChanged -= this.OnStockArticleSelectedChanged;
      this.Form.stbcProject.EntitiesListRequired -= this.OnProjectEntitiesListRequired;
      this.Form.documentListControl1.DocumentListChanged -= this.OnCertificateDocumentsChanged;
      this.Form.chbDirectOutput.CheckedChanged -= this.OnStockLevelManagementSelected;
      this.Form.stbcProduct.EntitiesListRequired -= this.OnProductEntitiesListRequired;

      this.Form.documentListControl1.SavingDocumentsRequired -= this.OnStartSavingCertificateDocuments;
      this.Form.documentListControl1.BeforeStartWork -= this.OnBeforeStartWork;
      this.Form.documentListControl1.LoadingDocumentsRequired -= this.OnStartLoadingCertificateDocuments;
      this.Form.documentListControl1.WorkCompleted -= this.OnWorkCompleted;
    }

    /// <summary>
    /// The form counts as busy while the document control works, while a tracking or certificate
    /// load is pending, or while the heats grid shows its wait animation.
    /// </summary>
    private bool IsFormBusy()
    {
      return this.Form.documentListControl1.IsBusy || this.packageHasBeenChanged || this.Form.dgvHeats.EnableWaitAnim;
    }

    /// <summary>
    /// Evaluates the busy state on the calling thread and applies it through the form's
    /// InvokeMethod; the tab strip and the ribbon tab are both disabled while busy.
    /// </summary>
    private void RefreshFormEnabledState()
    {
      var enabled = !this.IsFormBusy();

      this.Form.InvokeMethod(() =>
      {
        this.Form.tsGeneral.Enabled = enabled;
        this.RibbonToolPanel.TabEnabled = enabled;
      });
    }

    private void OnProjectEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
    {
      // Offers the current company's projects that match ProjectStatusFilter.AnyActive.
      var projects = this.stockContext.StockMgrApiCaller.GetProjectsList(this.CpyId, ProjectStatusFilter.AnyActive);

      e.Entities = ProjectViewModelList.ToViewModelObjectList(projects);
    }

    /// <summary>
    /// Refreshes the enabled state when the document control is about to start a load or a save.
    /// </summary>
    private void OnBeforeStartWork(object sender, BeforeStartWorkEventArgs e)
    {
      this.RefreshFormEnabledState();
    }

    /// <summary>
    /// Supplies the documents to load: those of the current certificate, or an empty list when
    /// there is no certificate or its document list is null.
    /// </summary>
    private void OnStartLoadingCertificateDocuments(object sender, DocumentListEventArgs e)
    {
      e.Documents = this.certificateViewModel?.ModelObject?.Documents ?? new List<DocumentDto>();
    }

    /// <summary>
    /// Any added, changed or deleted document marks that documents must be saved with the next
    /// save, and then enables the save buttons; other notifications return without doing either.
    /// Before the first successful save, the certificate model's documents are rebuilt from the
    /// control, or set to null when the control holds none; after that save the model is left as it
    /// is.
    /// </summary>
    private void OnCertificateDocumentsChanged(object sender, ListChangedEventArgs e)
    {
      switch (e.ListChangedType)
      {
        case ListChangedType.ItemAdded:
        case ListChangedType.ItemChanged:
        case ListChangedType.ItemDeleted:
          this.isHandlingAnEventCertificateDocuments = true;

          if (this.certificateViewModel.ModelObject == null)
          {
            break;
          }

          if (this.firstStockMvtInput == null)
          {
            DocumentViewModelList models = this.Form.documentListControl1.GetDocumentViewModelList();

            if (models != null && models.Count > 0)
            {
              // Only the DocumentDto items of the converted list are kept.
              this.certificateViewModel.ModelObject.Documents = models.ToModelList().OfType<DocumentDto>().ToList();
            }
            else
            {
              this.certificateViewModel.ModelObject.Documents = null;
            }
          }

          break;
        default:
          return;
      }

      base.EnableSaveButtons();
    }

    /// <summary>
    /// Runs when the document control finishes a load or a save. It ends a pending load and
    /// restores the form. When BeforeSave opened a transaction, it also finishes it: the
    /// transaction is completed when SaveFn got an Input movement back and rolled back otherwise.
    /// </summary>
    private void OnWorkCompleted(object sender, WorkCompletedEventArgs e)
    {
      if (this.packageHasBeenChanged)
      {
        this.packageHasBeenChanged = false;
        this.isHandlingAnEventCertificateDocuments = false;
      }

      this.EndLoading();

      if (this.trs != null)
      {
        this.TransactionSave(this.firstStockMvtInput != null);
      }
    }

    /// <summary>
    /// Completes the transaction only when allDocsSaved is true and a scope exists. The finally
    /// block then disposes the scope, which rolls it back when Complete was not called, and drops
    /// the token and both wait handles, so the next save starts with no transaction.
    /// </summary>
    private void TransactionSave(bool allDocsSaved)
    {
      try
      {
        if (allDocsSaved)
        {
          if (this.trs == null)
          {
            return;
          }

          this.trs.Complete();
        }
      }
      finally
      {
        this.trs?.Dispose();
        this.trs = null;
        this.tranFileToken = null;

        this.certificateHaveBeenSaved?.Dispose();
        this.certificateHaveBeenSaved = null;

        this.allDocumentsHaveBeenSaved?.Dispose();
        this.allDocumentsHaveBeenSaved = null;
      }
    }

    /// <summary>
    /// Called when the document control is about to save. During a transactional save it blocks for
    /// up to 60000 ms (one minute) until SaveFn signals that the stock input and certificate are
    /// stored, then hands over the saved certificate's documents. If the wait times out before
    /// anything is saved, the documents are null. Outside such a save, e.Documents is left
    /// untouched.
    /// </summary>
    private void OnStartSavingCertificateDocuments(object sender, DocumentListEventArgs e)
    {
      if (this.certificateHaveBeenSaved != null)
      {
        WaitHandle.WaitAny(new[] { this.certificateHaveBeenSaved }, 60000);
        e.Documents = this.firstStockMvtInput?.Tracking?.Certificate?.Documents;
      }
    }

    private void OnUploadingCertificateDocument(object sender, int id, FileParameter file)
    {
      // Each uploaded file carries the transaction token, so it belongs to the same transaction as
      // the stock input; the token is null when no transaction is open.
      this.stockContext.BaseInfoApiCaller.UploadDocument(id, file, this.tranFileToken);
    }

    /// <summary>
    /// Central reaction to view model edits. Every change refreshes dependent visibility and the
    /// save buttons. A tracking change loads that tracking's heats and certificate. With valuation
    /// enabled, a change to an article field looks up the stock article, its valuation unit and its
    /// price.
    /// </summary>
    private void OnInputStockPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      this.SetVisibility(e.PropertyName);
      this.EnableSaveButtons();

      if (e.PropertyName is nameof(StockInputViewModel.Tracking))
      {
        // Tracking changes made while a load is running are ignored, so that load is neither
        // restarted nor overwritten.
        if (!this.IsFormBusy())
        {
          this.UpdateNewTrackingRollingNumber();

          var tracking = this.stockInputViewModel.Tracking?.ModelObject;

          if (tracking != null)
          {
            // The heats come from the tracking model, which the tracking list request already
            // expanded.
            this.BindNewHeatList(tracking.Heats);

            if (tracking.Certificate != null && tracking.Certificate.Id > 0)
            {
              // A stored certificate (Id > 0) replaces the current one and starts a load. Without
              // document management, EndLoading restores the form at once; otherwise
              // OnWorkCompleted restores it after the documents arrive.
              this.certificateViewModel = new CertificateViewModel(stockContext.IsValuationEnabled, tracking.Certificate);

              this.Form.Cursor = Cursors.WaitCursor;
              this.RefreshFormEnabledState();
              this.packageHasBeenChanged = true;

              if (this.stockContext.EdmEnabled)
              {
                this.Form.documentListControl1.StartLoadDocuments();
              }
              else
              {
                this.EndLoading();
              }
            }
          }
          else
          {
            // Clearing the tracking gives a new empty certificate, an empty document list and an
            // empty heats list.
            this.SetNewTrackingCertificateViewModel();
          }
        }
      }

      // The rest of this handler only matters when amounts are tracked.
      if (!this.stockContext.IsValuationEnabled)
      {
        return;
      }

      if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
      {
        if (e.PropertyName is nameof(StockInputViewModel.Profile) or nameof(StockInputViewModel.Material) or nameof(StockInputViewModel.Treatment))
        {
          // Nothing is looked up until both a profile and a material are chosen; the treatment is
          // optional and is sent as -1 when unset.
          var profileId = this.stockInputViewModel.Profile?.Id ?? null;

          if (profileId != null)
          {
            var materialId = this.stockInputViewModel.Material?.Id ?? null;

            if (materialId != null)
            {
              var artVat = this.stockContext.StockMgrApiCaller.GetStockArticleValuationUnit(-1, profileId.Value, materialId.Value, this.stockInputViewModel.Treatment?.Id ?? -1, -1, -1, -1);

              // The found article id is written to both the nested article and the foreign key, so
              // the PMP lookup below finds it either way.
              this.stockInputViewModel.ModelObject.StockArticle.Id = artVat.Id;
              this.stockInputViewModel.ModelObject.StockArticleId = artVat.Id;
              this.stockInputViewModel.Unit = new UnitViewModel(artVat.ValuationUnit);
            }
          }
        }
      }

      if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
      {
        if (e.PropertyName is nameof(StockInputViewModel.Product))
        {
          var productId = this.stockInputViewModel.Product?.Id ?? null;

          if (productId != null)
          {
            // In product mode only the product id is sent, and every other criterion is -1.
            var artVat = this.stockContext.StockMgrApiCaller.GetStockArticleValuationUnit(-1, -1, -1, -1, -1, productId.Value, -1);

            this.stockInputViewModel.ModelObject.StockArticle.Id = artVat.Id;
            this.stockInputViewModel.ModelObject.StockArticleId = artVat.Id;
            this.stockInputViewModel.Unit = new UnitViewModel(artVat.ValuationUnit);
          }
        }
      }

      // With PMP valuation, the price is read for the article at the input date whenever a field
      // that picks the article, or the width, changes. An article id of zero means no article yet,
      // and any answer other than exactly one price sets the price to 0.
      if (this.stockContext.ValuationType == StockValuationType.Pmp)
      {
        if (e.PropertyName is nameof(StockInputViewModel.Profile) or nameof(StockInputViewModel.Material) or nameof(StockInputViewModel.Treatment) or nameof(StockInputViewModel.Product) or nameof(StockInputViewModel.Width))
        {
          var stockArticleId = this.stockInputViewModel.ModelObject.StockArticle?.Id ?? this.stockInputViewModel.ModelObject.StockArticleId;

          if (stockArticleId != 0)
          {
            var pmp = this.stockContext.StockMgrApiCaller.GetPMP(new List<StockMovementDto> { new StockMovementDto { StockArticleId = stockArticleId, CompanyId = this.stockInputViewModel.CompanyId, MvtDateTime = this.stockInputViewModel.InputDateTime } });

            if (pmp != null && pmp.Count == 1)
            {
              this.stockInputViewModel.Price = pmp.FirstOrDefault()?.Price ?? 0;
            }
            else
            {
              this.stockInputViewModel.Price = 0;
            }
          }
        }
      }
      else if (stockContext.ValuationType == StockValuationType.Batch)
      {
        // With batch valuation, the price comes from the chosen tracking's batch price, or 0 when
        // it has none, and the field is locked; without a tracking the price is editable again.
        if (e.PropertyName is nameof(StockInputViewModel.Tracking))
        {
          if (this.stockInputViewModel.ModelObject.Tracking != null)
          {
            this.stockInputViewModel.Price = this.stockInputViewModel.ModelObject.Tracking.BatchPrice ?? 0;
            this.Form.tbmPrice.Enabled = false;
          }
          else
          {
            this.Form.tbmPrice.Enabled = true;
          }
        }
      }
    }

    /// <summary>
    /// Subscribes to the view model's property changes; UnsubscribeEvents undoes this when the form
    /// closes or a new entry is cancelled.
    /// </summary>
    private void ListenStockMovementFieldsChanges()
    {
      if (this.stockInputViewModel != null)
      {
        this.stockInputViewModel.PropertyChanged += this.OnInputStockPropertyChanged;
      }
    }

    private void UnsubscribeEvents()
    {
      if (this.stockInputViewModel != null)
      {
        this.stockInputViewModel.PropertyChanged -= this.OnInputStockPropertyChanged;
      }
    }

    /// <summary>
    /// Starts a new entry with empty input and certificate view models tied to the current company;
    /// documents added on the form are filed as certificate documents.
    /// </summary>
    protected override void New(IViewModelObjectBase entity1)
    {
      base.New(entity1);
      base.SetCpyId(entity1);

      this.stockInputViewModel = new StockInputViewModel(this.stockContext.IsValuationEnabled);
      this.stockInputViewModel.CompanyId = this.CpyId;

      this.certificateViewModel = new CertificateViewModel(this.stockContext.IsValuationEnabled);
      this.certificateViewModel.CompanyId = this.CpyId;

      this.Form.documentListControl1.DocumentOrigin = DocumentOrigins.Certificate;
    }

    /// <summary>
    /// Opens an existing stock input view model. A null entity throws, and an entity of any other
    /// type fails the cast.
    /// </summary>
    protected override void Open(IViewModelObjectBase entity)
    {
      base.Open(entity);
      base.SetCpyId(entity);

      if (entity != null)
      {
        this.stockInputViewModel = (StockInputViewModel)entity;
      }
      else
      {
        throw new ArgumentNullException("From form stock input manager open, entity must not be null.");
      }
    }

    /// <summary>
    /// Removes the bindings and the view model subscription before the form closes.
    /// </summary>
    protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
    {
      base.BeforeClose(e);

      this.ClearDataBindings();

      this.UnsubscribeEvents();
    }

    /// <summary>
    /// Unsubscribes before the base cancels the new entry.
    /// </summary>
    protected override void BeforeCancelNew(System.ComponentModel.CancelEventArgs e)
    {
      this.UnsubscribeEvents();

      base.BeforeCancelNew(e);
    }

    /// <summary>
    /// Both a failed save and a cancelled save move to the tab that holds the first highlighted
    /// error.
    /// </summary>
    protected override void OnBeforeSaveError()
    {
      base.OnBeforeSaveError();

      this.SelectTabOfFirstError();
    }

    protected override void OnBeforeSaveCanceled()
    {
      base.OnBeforeSaveCanceled();

      this.SelectTabOfFirstError();
    }

    /// <summary>
    /// Finds the panel that contains the highlighted control and selects its tab; an error outside
    /// the three known panels leaves the tab unchanged.
    /// </summary>
    private void SelectTabOfFirstError()
    {
      if (!this.Form.errorProviderForm.HasError || this.Form.errorProviderForm.Highlighter == null)
      {
        return;
      }

      var panel = ElnoRa.ErrorProvider.GetContainerPanelEx(this.Form.errorProviderForm.Highlighter.ContainerControl);

      if (panel == null)
      {
        return;
      }

      if (panel == this.Form.pnlGeneral)
      {
        this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
      }
      else if (panel == this.Form.pnlCertificate)
      {
        this.Form.tsGeneral.SelectedTab = this.Form.tiCertificate;
      }
      else if (panel == this.Form.pnlDocuments)
      {
        this.Form.tsGeneral.SelectedTab = this.Form.tiDocuments;
      }
    }

    /// <summary>
    /// Prefills a new or opened entry from the stock context. The view model is watched first, so
    /// the values copied in below reach OnInputStockPropertyChanged the same way user edits would.
    /// </summary>
    protected override void AfterOpenAndNew()
    {
      base.AfterOpenAndNew();

      this.ListenStockMovementFieldsChanges();

      // The documents tab is shown only with document management.
      this.Form.tiDocuments.Visible = this.stockContext.EdmEnabled;

      if (this.stockContext == null)
      {
        return;
      }

      if (this.stockContext.Profile != null)
      {
        this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Profile;
        this.stockInputViewModel.Profile = this.stockContext.Profile;
      }

      if (this.stockContext.Material != null)
      {
        this.stockInputViewModel.Material = this.stockContext.Material;
      }

      if (this.stockContext.Treatment != null)
      {
        this.stockInputViewModel.Treatment = this.stockContext.Treatment;
      }

      if (this.stockContext.Product != null)
      {
        // A context product is applied only when product management is enabled.
        if (this.stockContext.IsProductManagementEnabled)
        {
          this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
          this.stockInputViewModel.Product = this.stockContext.Product;
        }
      }

      if (this.stockContext.Storage != null)
      {
        this.stockInputViewModel.Storage = this.stockContext.Storage;
      }

      if (this.stockContext.Location != null)
      {
        this.stockInputViewModel.Location = this.stockContext.Location;
      }

      // If location not defined from stock context, select location flagged as default or first of list if none flagged as default.
      if (this.stockInputViewModel.Location == null)
      {
        var locations = this.stockContext.BaseInfoApiCaller.GetDefaultLocationForCompany(this.stockContext.CompanyId);

        var defaultLocation = locations?.FirstOrDefault();

        if (defaultLocation != null)
        {
          // The storage is taken from the default location, so storage and location match.
          var stg = new StorageViewModel(defaultLocation.Storage);
          this.stockInputViewModel.Storage = stg;

          LocationViewModel loc = new LocationViewModel(defaultLocation);
          this.stockInputViewModel.Location = loc;
        }
      }

      if (this.stockContext.Length != null)
      {
        this.stockInputViewModel.Length = this.stockContext.Length.Value;
      }

      if (this.stockContext.Width != null)
      {
        this.stockInputViewModel.Width = this.stockContext.Width.Value;
      }

      if (this.stockContext.Tracking != null)
      {
        this.stockInputViewModel.Tracking = this.stockContext.Tracking;

        // A context tracking with a stored id loads its heats and certificate in the background.
        if (this.stockInputViewModel.Tracking != null && this.stockInputViewModel.Tracking.Id > 0)
        {
          this.LoadSelectedTracking();
        }
      }

      this.BindNewHeatList(new HeatDtoList());

      this.SetVisibility(null);
    }

    /// <summary>
    /// Binds the input fields to bsViewModel and the certificate fields to bsCertificateViewModel.
    /// </summary>
    protected override void SetDataBindings()
    {
      base.ClearDataBindings();

      this.Form.bsViewModel.DataSource = this.stockInputViewModel;
      this.AddViewModelDataBinding(this.Form.stbcProfile, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Profile));
      this.AddViewModelDataBinding(this.Form.tbmLength, "SP_Val", nameof(StockInputViewModel.Length));
      this.AddViewModelDataBinding(this.Form.tbmWidth, "SP_Val", nameof(StockInputViewModel.Width));

      this.AddViewModelDataBinding(this.Form.dtiDate, nameof(Control.Text), nameof(StockInputViewModel.InputDateTime));
      this.AddViewModelDataBinding(this.Form.stbcStorage, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Storage));

      // Certificate
      this.AddDataBinding(this.Form.stbcCertificateType, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), this.Form.bsCertificateViewModel, nameof(CertificateViewModel.CertificateType));
      this.AddDataBinding(this.Form.stbcCertificateCountry, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), this.Form.bsCertificateViewModel, nameof(CertificateViewModel.Country));
      this.AddDataBinding(this.Form.dtiControlDate, nameof(Control.Text), this.Form.bsCertificateViewModel, nameof(CertificateViewModel.ControlDateTime));
      this.AddDataBinding(this.Form.dtiShippingDate, nameof(Control.Text), this.Form.bsCertificateViewModel, nameof(CertificateViewModel.ShippingDateTime));
      this.AddViewModelDataBinding(this.Form.tbmPrice, "SP_Val", nameof(StockInputViewModel.Price));
      this.AddViewModelDataBinding(this.Form.tbmAmount, "SP_Val", nameof(StockInputViewModel.Amount));
      this.AddDataBinding(this.Form.stbcSupplier, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), this.Form.bsCertificateViewModel, nameof(CertificateViewModel.Supplier));
      this.AddDataBinding(this.Form.tbxNumber, nameof(Control.Text), this.Form.bsCertificateViewModel, nameof(CertificateViewModel.Number));


      this.AddViewModelDataBinding(this.Form.tbmWeight, "SP_Val", nameof(StockInputViewModel.Weight));
      this.AddViewModelDataBinding(this.Form.stbcUnit, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Unit));

      this.AddViewModelDataBinding(this.Form.stbcMaterial, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Material));
      this.AddViewModelDataBinding(this.Form.stbcTreatment, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Treatment));

      this.AddViewModelDataBinding(this.Form.tbxNewTrackingRollingNumber, nameof(Control.Text), nameof(StockInputViewModel.NewTrackingRollingNumber));
      this.AddViewModelDataBinding(this.Form.stbcProject, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Project));
      this.AddViewModelDataBinding(this.Form.stbcContract, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Contract));
      // The certificate bindings were added above; their source is attached here, and
      // RestoreFormAfterLoading and SetNewTrackingCertificateViewModel later swap it.
      this.Form.bsCertificateViewModel.DataSource = certificateViewModel;

      this.AddViewModelDataBinding(this.Form.stbcProduct, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Product));
      this.AddViewModelDataBinding(this.Form.iiInputQuantity, "Value", nameof(StockInputViewModel.Quantity));

      this.AddViewModelDataBinding(this.Form.stbcLocation, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Location));
      this.AddViewModelDataBinding(this.Form.stbcTracking, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(StockInputViewModel.Tracking));
    }

    /// <summary>
    /// Builds the heats grid columns once, from the constructor that takes a context.
    /// </summary>
    private void InitializeHeatsGrid()
    {
      BuildStockColumns.Heats(this.Form.dgvHeats);
    }

    /// <summary>
    /// Detaches the handler from the old list before replacing it, so edits to a list that is no
    /// longer shown cannot enable saving, then binds the new list to the grid.
    /// </summary>
    private void BindNewHeatList(HeatDtoList heats)
    {
      if (this.heats != null)
      {
        this.heats.ListChanged -= this.OnHeatsChanged;
      }

      this.heats = HeatViewModelList.ToViewModelObjectList(heats);
      this.Form.dgvHeats.DataSource = this.heats;

      if (this.heats != null)
      {
        this.heats.ListChanged += this.OnHeatsChanged;
      }
    }

    /// <summary>
    /// Validates beyond the mandatory fields: the input date must not be in the future, the length
    /// and, for plates, the width must not exceed the storage's MaxLength, and a supplier is
    /// required whenever a certificate number is given. It then drops any leftover transaction.
    /// When documents changed, it opens a serializable two-minute TransactionScope, takes its
    /// propagation token and starts the document save, which waits for SaveFn.
    /// </summary>
    protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
    {
      // These checks run only when nothing earlier cancelled the save. Each failure sets an error
      // and cancels, so several errors can show at once.
      if (!e.Cancel)
      {
        this.Form.errorProviderForm.ClearError();

        if (this.stockInputViewModel.InputDateTime > DateTime.Now)
        {
          this.Form.errorProviderForm.SetError(this.Form.dtiDate, Traduction.TradWord("Entrée au dernier tour attendue"));
          e.Cancel = true;
        }

        var isPlate = this.stockInputViewModel.Profile?.ModelObject.Category.IsPlate() == true;

        // A MaxLength of 0 or less skips the check. Example with MaxLength 6000: Length 5000 and a
        // plate Width 6500 flag only the width, and only when its field is enabled; Length 6500
        // flags the storage and the length whatever the width is.
        if (this.stockInputViewModel.Storage is { MaxLength: > 0 } && ((this.stockInputViewModel.Length > this.stockInputViewModel.Storage.MaxLength) || (isPlate && this.stockInputViewModel.Width > this.stockInputViewModel.Storage.MaxLength)))
        {
          if (this.stockInputViewModel.Length > this.stockInputViewModel.Storage.MaxLength)
          {
            this.Form.errorProviderForm.SetError(this.Form.stbcStorage, Traduction.TradWord("Valeur trop grande"));
            this.Form.errorProviderForm.SetError(this.Form.tbmLength, Traduction.TradWord("Valeur trop grande"));
          }
          else if (this.Form.tbmWidth.Enabled)
          {
            this.Form.errorProviderForm.SetError(this.Form.tbmWidth, Traduction.TradWord("Valeur trop grande"));
          }

          e.Cancel = true;
        }

        if (this.HasCertNumber())
        {
          if (string.IsNullOrWhiteSpace(this.certificateViewModel.SupplierName))
          {
            this.Form.errorProviderForm.SetError(this.Form.stbcSupplier, Traduction.TradWord("Fournisseur inconnu"));
            e.Cancel = true;
          }
        }
      }

      base.BeforeSave(e);

      // A token or scope left by an earlier attempt is dropped on every save, including a
      // cancelled one.
      this.tranFileToken = null;

      if (this.trs != null)
      {
        this.trs.Dispose();
        this.trs = null;
      }

      if (e.Cancel)
      {
        return;
      }

      // Mandatory fields are verified only after the custom checks pass; any error on the form
      // stops here, before the document save starts.
      this.champObligatoire.Verify(true);

      if (this.Form.errorProviderForm.HasError)
      {
        return;
      }

      // Documents are saved only when the document list changed; otherwise SaveFn runs with a null
      // token and no scope.
      if (this.isHandlingAnEventCertificateDocuments)
      {
        if (this.Form.tsGeneral.SelectedTab != this.Form.tiDocuments)
        {
          this.Form.tsGeneral.SelectedTab = this.Form.tiDocuments;
        }

        this.certificateHaveBeenSaved = new ManualResetEvent(false);

        this.allDocumentsHaveBeenSaved = new ManualResetEvent(false);

        // The scope becomes Transaction.Current on this thread, and its token is read right away
        // so that the stock input save and the uploads can join it.
        this.trs = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                                                                         {
                                                                           Timeout = TimeSpan.FromMinutes(2), 
                                                                           IsolationLevel = IsolationLevel.Serializable
                                                                         });

        if (Transaction.Current != null)
        {
          this.tranFileToken = TransactionInterop.GetTransmitterPropagationToken(Transaction.Current);
        }
        
        this.Form.documentListControl1.StartSaveDocuments();
      }
    }

    protected override Func<Processes.Api.Model.ViewModels.SaveResult> GetSaveFunction()
    {
      // The base form runs SaveFn to store the input.
      return this.SaveFn;
    }

    /// <summary>
    /// A cancel discards the pending document save and leaves the heats grid editable but not in
    /// edit mode.
    /// </summary>
    protected override void AfterCancel()
    {
      base.AfterCancel();

      if (this.isHandlingAnEventCertificateDocuments)
      {
        this.isHandlingAnEventCertificateDocuments = false;
      }

      this.Form.dgvHeats.CanEditGrid = true;
      this.Form.dgvHeats.EditGrid = false;
    }

    /// <summary>
    /// After a save the three panels are locked; the document flag is cleared only when a result
    /// came back.
    /// </summary>
    protected override void AfterSave(Processes.Api.Model.ViewModels.SaveResult saveResult)
    {
      base.AfterSave(saveResult);

      if (saveResult != null)
      {
        if (this.isHandlingAnEventCertificateDocuments)
        {
          this.isHandlingAnEventCertificateDocuments = false;
        }
      }

      this.tranFileToken = null;

      this.Form.pnlGeneral.Enabled = false;
      this.Form.pnlCertificate.Enabled = false;
      this.Form.pnlDocuments.Enabled = false;
    }

    /// <summary>
    /// Fetches the chosen tracking in a background task, with its heats, its certificate and, under
    /// document management, its documents. The continuation binds the heats, replaces the
    /// certificate view model and then either starts the document load, which ends in
    /// OnWorkCompleted, or calls EndLoading directly. A fault clears the loading flag and shows the
    /// error.
    /// </summary>
    private void LoadSelectedTracking()
    {
      IEnumerable<ITrackingDto> trackings = null;

      this.Form.Cursor = Cursors.WaitCursor;
      this.RefreshFormEnabledState();

      var task = new Task(() =>
      {
        var filter = new TrackingListFilterDto
                     {
                       ExpandMode = TrackingExpandMode.Heats | TrackingExpandMode.Certificate,
                       CompanyId = this.stockContext.CompanyId,
                       TrackingId = this.stockInputViewModel.Tracking.Id
                     };

        if (this.stockContext.EdmEnabled)
        {
          filter.CertificateExpandMode = CertificateExpandMode.Documents;
        }

        trackings = this.stockContext.StockMgrApiCaller.GetTrackingList(filter);
      });

      task.ContinueWith(t =>
      {
        if (t.IsFaulted)
        {
          this.packageHasBeenChanged = false;
          ElnoRa.MessageBox.Show(t.Exception);

          return;
        }

        if (trackings != null && trackings.Any())
        {
          this.BindNewHeatList(trackings.First().Heats);

          var certificate = trackings.First().Certificate;

          if (certificate != null && certificate.Id > 0)
          {
            this.certificateViewModel = new CertificateViewModel(this.stockContext.IsValuationEnabled, certificate);

            if (this.stockContext.EdmEnabled)
            {
              this.Form.InvokeMethod(() => this.Form.documentListControl1.StartLoadDocuments());

              return;
            }

            this.EndLoading();

            return;
          }

          // A tracking without a stored certificate gets a new empty one.
          this.certificateViewModel = new CertificateViewModel(this.stockContext.IsValuationEnabled);
          this.EndLoading();
        }
      });

      // The flag is raised before the task starts, so the continuation that clears it always runs
      // after it is set.
      this.packageHasBeenChanged = true;
      task.Start();
    }

    /// <summary>
    /// Clears the loading flag first so the restore sees the form as not busy, then runs the
    /// restore through InvokeMethod.
    /// </summary>
    private void EndLoading()
    {
      this.packageHasBeenChanged = false;

      this.Form.InvokeMethod(this.RestoreFormAfterLoading);
    }

    /// <summary>
    /// Resets the cursor, re-enables the form, rebinds the certificate fields to the current
    /// certificate view model and updates whether its number can be edited.
    /// </summary>
    private void RestoreFormAfterLoading()
    {
      this.Form.Cursor = Cursors.Default;

      this.RefreshFormEnabledState();

      this.Form.bsCertificateViewModel.DataSource = this.certificateViewModel;

      this.UpdateCertificateNumberEnabled();
    }

    /// <summary>
    /// The number box is locked when the certificate already has a number and a tracking name is
    /// set; otherwise the number can be typed.
    /// </summary>
    private void UpdateCertificateNumberEnabled()
    {
      var hasTrackingCertificate = this.HasCertNumber() && !string.IsNullOrWhiteSpace(this.stockInputViewModel.TrackingName);

      this.Form.tbxNumber.Enabled = !hasTrackingCertificate;
    }

    /// <summary>
    /// Used when the tracking is cleared: a fresh certificate is bound, the document list is reset,
    /// the heats grid gets an empty list and the number box is re-evaluated.
    /// </summary>
    private void SetNewTrackingCertificateViewModel()
    {
      this.certificateViewModel = new CertificateViewModel(this.stockContext.IsValuationEnabled);

      this.Form.bsCertificateViewModel.DataSource = this.certificateViewModel;
      this.Form.documentListControl1.Reset();
      this.BindNewHeatList(new HeatDtoList());
      this.UpdateCertificateNumberEnabled();
    }

    /// <summary>
    /// Documents can be managed only for a certificate with a number; this is checked each time the
    /// documents tab is opened.
    /// </summary>
    private void OnPageChanged(object sender, TabStripTabChangedEventArgs e)
    {
      if (e.NewTab == this.Form.tiDocuments)
      {
        this.Form.documentListControl1.Enabled = this.HasCertNumber();
      }
    }

    /// <summary>
    /// Top coordinate of a layout row: 27 plus 39 per row, so row 0 is at 27, row 2 at 105 and row
    /// 7 at 300.
    /// </summary>
    internal static int CalculatePos(int rowIdx)
    {
      var offset = 27;
      var add = 39;

      return offset + rowIdx * add;
    }

    /// <summary>
    /// Places the contract, the direct output check box and the project for the given row. Without
    /// stock level management, the contract and check box share rowIdx, and the project goes on the
    /// next row in the right column, aligned with the input quantity and shown only while direct
    /// output is checked. With stock level management, the contract is hidden and the project and
    /// check box share rowIdx.
    /// </summary>
    private void ArrangeContractAndProjectControls(int rowIdx)
    {
      if (this.stockContext.StockLevelManagement == StockLevelManagement.None)
      {
        this.Form.lblContract.Top = CalculatePos(rowIdx);
        this.Form.stbcContract.Top = CalculatePos(rowIdx);
        this.Form.chbDirectOutput.Top = CalculatePos(rowIdx);

        rowIdx++;

        this.Form.lblProject.Visible = this.Form.chbDirectOutput.Checked;
        this.Form.lblProject.Top = CalculatePos(rowIdx);
        this.Form.lblProject.Left = this.Form.lblInputQuantity.Left;

        this.Form.stbcProject.Visible = this.Form.chbDirectOutput.Checked;
        this.Form.stbcProject.Top = CalculatePos(rowIdx);
        this.Form.stbcProject.Left = this.Form.iiInputQuantity.Left;
      }
      else
      {
        this.Form.lblContract.Visible = false;
        this.Form.stbcContract.Visible = false;
        this.Form.lblProject.Top = CalculatePos(rowIdx);
        this.Form.stbcProject.Top = CalculatePos(rowIdx);
        this.Form.chbDirectOutput.Top = CalculatePos(rowIdx);
      }
    }

    /// <summary>
    /// Lays out the left column for the selector mode and sets the matching mandatory fields.
    /// Example in profile mode with product management: profile at row 2 (105), material 3,
    /// treatment 4, tracking 5, rolling number 6, storage 7 (300), location 8 (339) and contract on
    /// row 9 (378). Product mode uses fixed rows 2 to 7, and weight, price, unit and amount move up
    /// two rows there, where length and width are hidden.
    /// </summary>
    private void ArrangeStockArticleControls()
    {
      if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
      {
        // The rows start one lower when product management, and with it the mode selector, is
        // enabled.
        var rowIdx = this.stockContext.IsProductManagementEnabled ? 2 : 1;

        this.Form.lblProfile.Visible = true;
        this.Form.lblProfile.Top = CalculatePos(rowIdx);
        this.Form.stbcProfile.Visible = true;
        this.Form.stbcProfile.Top = CalculatePos(rowIdx);

        rowIdx++;

        this.Form.lblMaterial.Visible = true;
        this.Form.lblMaterial.Top = CalculatePos(rowIdx);
        this.Form.stbcMaterial.Visible = true;
        this.Form.stbcMaterial.Top = CalculatePos(rowIdx);

        rowIdx++;

        this.Form.lblTreatment.Visible = true;
        this.Form.lblTreatment.Top = CalculatePos(rowIdx);
        this.Form.stbcTreatment.Visible = true;
        this.Form.stbcTreatment.Top = CalculatePos(rowIdx);

        this.Form.lblProduct.Visible = false;
        this.Form.stbcProduct.Visible = false;

        rowIdx++;

        this.Form.lblTraceability.Top = CalculatePos(rowIdx);
        this.Form.stbcTracking.Top = CalculatePos(rowIdx);

        rowIdx++;

        this.Form.lblNewTrackingRollingNumber.Top = CalculatePos(rowIdx);
        this.Form.tbxNewTrackingRollingNumber.Top = CalculatePos(rowIdx);

        rowIdx++;

        this.Form.lblStorage.Top = CalculatePos(rowIdx);
        this.Form.stbcStorage.Top = CalculatePos(rowIdx);

        rowIdx++;

        this.Form.lblLocation.Top = CalculatePos(rowIdx);
        this.Form.stbcLocation.Top = CalculatePos(rowIdx);

        this.ArrangeContractAndProjectControls(rowIdx + 1);

        this.Form.lblLength.Visible = true;
        this.Form.tbmLength.Visible = true;
        this.Form.lblWidth.Visible = true;
        this.Form.tbmWidth.Visible = true;

        this.Form.lblWeight.Top = CalculatePos(3);
        this.Form.tbmWeight.Top = CalculatePos(3);
        this.Form.lblPrice.Top = CalculatePos(4);
        this.Form.tbmPrice.Top = CalculatePos(4);
        this.Form.lblUnit.Top = CalculatePos(5);
        this.Form.stbcUnit.Top = CalculatePos(5);
        this.Form.lblAmount.Top = CalculatePos(6);
        this.Form.tbmAmount.Top = CalculatePos(6);

        // Profile mode requires profile, material and length and drops the product requirement;
        // SetVisibility adds or removes width according to the plate state.
        this.champObligatoire.Add(this.Form.stbcProfile, this.Form.stbcMaterial, this.Form.tbmLength);
        this.champObligatoire.Remove(this.Form.stbcProduct);
      }
      else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
      {
        this.Form.lblProfile.Visible = false;
        this.Form.stbcProfile.Visible = false;
        this.Form.lblMaterial.Visible = false;
        this.Form.stbcMaterial.Visible = false;
        this.Form.lblTreatment.Visible = false;
        this.Form.stbcTreatment.Visible = false;

        this.Form.lblProduct.Visible = true;
        this.Form.lblProduct.Top = CalculatePos(2);
        this.Form.stbcProduct.Visible = true;
        this.Form.stbcProduct.Top = CalculatePos(2);

        this.Form.lblTraceability.Top = CalculatePos(3);
        this.Form.stbcTracking.Top = CalculatePos(3);

        this.Form.lblNewTrackingRollingNumber.Top = CalculatePos(4);
        this.Form.tbxNewTrackingRollingNumber.Top = CalculatePos(4);

        this.Form.lblStorage.Top = CalculatePos(5);
        this.Form.stbcStorage.Top = CalculatePos(5);

        this.Form.lblLocation.Top = CalculatePos(6);
        this.Form.stbcLocation.Top = CalculatePos(6);

        this.ArrangeContractAndProjectControls(7);

        this.Form.lblLength.Visible = false;
        this.Form.tbmLength.Visible = false;
        this.Form.lblWidth.Visible = false;
        this.Form.tbmWidth.Visible = false;

        this.Form.lblWeight.Top = CalculatePos(1);
        this.Form.tbmWeight.Top = CalculatePos(1);
        this.Form.lblPrice.Top = CalculatePos(2);
        this.Form.tbmPrice.Top = CalculatePos(2);
        this.Form.lblUnit.Top = CalculatePos(3);
        this.Form.stbcUnit.Top = CalculatePos(3);
        this.Form.lblAmount.Top = CalculatePos(4);
        this.Form.tbmAmount.Top = CalculatePos(4);

        // Product mode requires only the product among the article fields, so width is removed as
        // well.
        this.champObligatoire.Add(this.Form.stbcProduct);
        this.champObligatoire.Remove(this.Form.stbcProfile);
        this.champObligatoire.Remove(this.Form.stbcMaterial);
        this.champObligatoire.Remove(this.Form.tbmLength);
        this.champObligatoire.Remove(this.Form.tbmWidth);
      }
    }

    /// <summary>
    /// Applies the rules that depend on a changed property. A project change empties the location
    /// selector's cache. A length change enables and requires width only for plates, zeroing it
    /// otherwise, and refreshes tracking. A price or unit change refreshes tracking. With
    /// valuation, a positive price makes the unit mandatory.
    /// </summary>
    private void SetVisibility(string propertyName = null)
    {
      if (propertyName.ToStringValue(nameof(StockInputViewModel.Project)) == nameof(StockInputViewModel.Project))
      {
        this.Form.stbcLocation.ClearEntitiesCache();
      }

      if (propertyName.ToStringValue(nameof(StockInputViewModel.Length)) == nameof(StockInputViewModel.Length))
      {
        if (this.stockInputViewModel.IsPlate)
        {
          this.Form.tbmWidth.Enabled = true;
          this.champObligatoire.Add(this.Form.tbmWidth);
        }
        else
        {
          this.Form.tbmWidth.Enabled = false;
          this.champObligatoire.Remove(this.Form.tbmWidth);

          if (this.stockInputViewModel.Width != 0)
          {
            // A width left over from a plate is reset, so a non-plate input carries no width.
            this.stockInputViewModel.Width = 0;
          }
        }

        this.SetTrackingEnabled(this.stockInputViewModel.TrackingEnabled);
      }

      if (propertyName.ToStringValue(nameof(StockInputViewModel.Price)) == nameof(StockInputViewModel.Price)
          || propertyName.ToStringValue(nameof(StockInputViewModel.Unit)) == nameof(StockInputViewModel.Unit))
      {
        this.SetTrackingEnabled(this.stockInputViewModel.TrackingEnabled);
      }

      if (this.stockContext.IsValuationEnabled)
      {
        if (propertyName.ToStringValue(nameof(StockInputViewModel.Price)) == nameof(StockInputViewModel.Price))
        {
          var price = this.stockInputViewModel?.Price;
          if (price != null && price > 0)
          {
            this.champObligatoire.Add(this.Form.stbcUnit);
          }
          else
          {
            this.champObligatoire.Remove(this.Form.stbcUnit);
          }
        }
      }
    }

    /// <summary>
    /// Turns tracking selection on or off. The cached list is dropped so the next request uses the
    /// current article, a disabled selector loses its selection, and the rolling number field
    /// follows.
    /// </summary>
    private void SetTrackingEnabled(bool enabled)
    {
      this.Form.stbcTracking.Enabled = enabled;
      this.Form.stbcTracking.ClearEntitiesCache();

      if (!enabled)
      {
        this.Form.stbcTracking.SelectedEntity = null;
      }

      this.UpdateNewTrackingRollingNumber();
    }

    /// <summary>
    /// The new rolling number can be typed only while tracking is enabled and no existing tracking
    /// is chosen. Its text is cleared when tracking is disabled, or when a tracking was chosen
    /// while the box was still enabled, which is why the test reads Enabled before it is
    /// reassigned.
    /// </summary>
    private void UpdateNewTrackingRollingNumber()
    {
      if (!this.Form.stbcTracking.Enabled || (this.stockInputViewModel.Tracking != null && this.Form.tbxNewTrackingRollingNumber.Enabled))
      {
        this.Form.tbxNewTrackingRollingNumber.Text = null;
      }

      this.Form.tbxNewTrackingRollingNumber.Enabled = this.Form.stbcTracking.Enabled && this.stockInputViewModel.Tracking == null;
    }

    /// <summary>
    /// Runs the stock input save. The rolling number always goes onto the tracking, which is
    /// created empty when missing; the certificate and any heats are attached only when the
    /// certificate has a number. The token joins the save to an open document transaction. The
    /// first returned Input movement is kept for the document handlers and, when a document save is
    /// waiting, triggers the signal; with no such movement the result is null.
    /// </summary>
    private Processes.Api.Model.ViewModels.SaveResult SaveFn()
    {
      // Reset first, so that a failed save leaves firstStockMvtInput null and OnWorkCompleted
      // rolls the transaction back.
      this.firstStockMvtInput = null;

      var st = this.stockInputViewModel.ModelObject as StockMovementDto;

      if (st.Tracking == null)
      {
        st.Tracking = new TrackingDto();
      }

      st.Tracking.RollingNumber = this.stockInputViewModel.NewTrackingRollingNumber;

      if (this.HasCertNumber())
      {
        st.Tracking.Certificate = this.certificateViewModel.ModelObject as CertificateDto;

        // An empty heats list is not sent, which leaves any heats already on the tracking model in
        // place.
        if (this.heats?.Any() == true)
        {
          st.Tracking.Heats = new HeatDtoList(this.heats.Select(vm => vm.ModelObject as HeatDto));
        }
      }

      var result = this.stockContext.StockMgrApiCaller.SaveStockInput(st, this.tranFileToken);

      if (result != null && result.Count > 0)
      {
        this.firstStockMvtInput = result.FirstOrDefault(mvt => mvt.MvtType == StockMovementType.Input);

        if (this.firstStockMvtInput != null)
        {
          if (this.certificateHaveBeenSaved != null)
          {
            if (this.isHandlingAnEventCertificateDocuments)
            {
              this.certificateHaveBeenSaved.Set();
            }
          }

          return new Processes.Api.Model.ViewModels.SaveResult(this.firstStockMvtInput, this.firstStockMvtInput.Id);
        }
      }

      return null;
    }

    
    /// <summary>
    /// True when a certificate view model exists and its number is not blank; this decides whether
    /// the certificate, heats and documents are handled.
    /// </summary>
    private bool HasCertNumber()
    {
      return this.certificateViewModel is not null && !string.IsNullOrWhiteSpace(this.certificateViewModel.Number);
    }
  }
}
