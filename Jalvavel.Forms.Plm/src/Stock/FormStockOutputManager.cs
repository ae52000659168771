/*
 * Drives the stock output form. A StockOutputViewModel bound to the controls holds the article,
 * location, lot, quantity and remnant dimensions, and a StockMovementProjectViewModelList in the
 * projects grid holds the weight given to each project. Selector controls fill their drop-down
 * lists on demand through the stock and base-info API callers, filtered by what the view model
 * currently holds. Each view-model property change goes through
 * StockOutputViewModel_PropertyChanged, which refreshes field states, looks up the stock article
 * and recomputes output weight, remnant weight and the weight still to allocate. BeforeSave
 * validates the fields and the project allocation, then StockOutputSave sends the movement and
 * returns the created output movement as the save result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;
using global::Jalvavel.Forms.Plm.Stock.ViewModels;
using global::Jalvavel.Logic;
using global::DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.Net;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Base;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;

namespace Jalvavel.Forms.Plm.Stock;

public sealed class FormStockOutputManager : FormStandardForApiManager<FormStockOutput>
{
    /// <summary>
    /// Created in New and bound to the controls in SetDataBindings; most handlers below read it
    /// directly to build their API filters and weights.
    /// </summary>
    private StockOutputViewModel _stockOutputViewModel;
    /// <summary>
    /// Rows of the projects grid, created in AfterOpenAndNew; its ListChanged keeps
    /// WeightToAllocate current, and StockOutputSave sends the rows that have both a project and a
    /// weight.
    /// </summary>
    private StockMovementProjectViewModelList _stockMovementProjectViewModelList;
    /// <summary>
    /// Context supplied by the caller: company, API caller, display unit, stock management mode,
    /// feature flags and optional defaults that AfterOpenAndNew copies into a new output.
    /// </summary>
    private readonly StockLevelContext _stockContext;
    /// <summary>
    /// Loaded once in the constructor and reused to rebuild the projects grid columns whenever the
    /// display unit changes.
    /// </summary>
    private readonly List<IProjectDto> _projectsList;

    /// <summary>
    /// Shared setup for the context constructor: marks date, storage, location, lot and output
    /// quantity as required and puts the form in its initial state, with booking off so contract
    /// and project stay locked until the box is ticked.
    /// </summary>
    public FormStockOutputManager()
    {
        // Champ Obligatoire
        this.ChampObligatoire(this.Form.dtiDate, this.Form.stbcStorage, this.Form.stbcLocation, this.Form.stbcTracking, this.Form.iiOutputQuantity);

        this.Form.dtiDate.Format = eDateTimePickerFormat.Custom;
        // Joins the culture's short date and short time patterns so the picker also shows the
        // time; for example dd/MM/yyyy and HH:mm give "dd/MM/yyyy HH:mm".
        this.Form.dtiDate.CustomFormat = String.Format(ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern + " " + ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern);
        this.Form.dtiDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
        this.Form.dtiDate.CausesValidation = true;

        this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
        this.SetFirstControl(this.Form.dtiDate);

        #region Booking
        // Booking starts unticked; HandleChbBookingCheckedChanged unlocks contract, project and
        // the action toolbar once it is ticked.
        this.Form.chbBooking.Enabled = true;
        this.Form.chbBooking.Checked = false;

        // champs Booking
        this.Form.stbcContract.Enabled = false;
        this.Form.stbcProject.Enabled = false;
        #endregion

        // Output quantity, lot and plate remnant stay disabled until UpdateDisplayField finds
        // enough data to enable them; the available quantity is display-only and starts empty.
        this.Form.iiOutputQuantity.Enabled = false;
        this.Form.iiAvailableQuantity.IsInputReadOnly = true;
        this.Form.iiAvailableQuantity.ValueObject = null;
        this.Form.stbcTracking.Enabled = false;
        this.Form.stbcPlateOffcut.Enabled = false;

        // autre action de l'écran
        this.Form.toolBarAction.Visible = false;

        //désactivation du bouton d'annulation, pas d'annulation possible sur une sortie de stock
        this.DisableBtnDelete = true;
        if (Param.UniteDefaut)
            this.Form.btnSetUnit.Visible = false;
    }

    /// <summary>
    /// Chains to the parameterless constructor, so the base form setup is done before the context
    /// is read.
    /// </summary>
    internal FormStockOutputManager(StockLevelContext stockContext) : this()
    {
        #region Params
        this._stockContext = stockContext;
        #endregion

        // Needed before the first layout pass and kept for the grid columns rebuilt in
        // StockLevelMovement_PropertyChanged.
        _projectsList = _stockContext.StockMgrApiCaller.GetProjectsList(_stockContext.CompanyId, ProjectStatusFilter.All);

        // The profile/product article selector is shown only when product management is enabled.
        this.Form.stockArticleSelector.Visible = _stockContext.IsProductManagementEnabled;
        // No view model exists yet at this point, so the layout is computed as for a non-plate
        // article.
        this.ResetVisibilityForAllFields();
    }


    #region Methods

    /// <summary>
    /// Ticking booking unlocks contract, project and the toolbar. Unticking also clears both
    /// selections so no stale contract or project reaches the save. UpdateDisplayField then narrows
    /// the two selectors so that only one of them can be filled.
    /// </summary>
    private void HandleChbBookingCheckedChanged(object sender, EventArgs e)
    {
        this.Form.stbcContract.Enabled = this.Form.chbBooking.Checked;
        this.Form.stbcProject.Enabled = this.Form.chbBooking.Checked;
        this.Form.toolBarAction.Visible = this.Form.chbBooking.Checked;

        if (!this.Form.chbBooking.Checked)
        {
            this.Form.stbcContract.SelectedEntity = null;
            this.Form.stbcProject.SelectedEntity = null;
        }
    }

    /// <summary>
    /// The profile list depends on the display unit, which is why a unit change clears this
    /// selector's cache and its selection.
    /// </summary>
    private void HandleStbcProfileEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableProfilesList = BaseInfoApiCaller.GetProfilesForUnit(this._stockContext.DisplayUnit);
        e.Entities = ProfileViewModelList.ToViewModelObjectList(availableProfilesList, false);
    }

    private void HandleStbcMaterialEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableMaterialsList = BaseInfoApiCaller.GetMaterialsList(MaterialExpandMode.None);
        e.Entities = MaterialViewModelList.ToViewModelObjectList(availableMaterialsList, false);
    }

    private void HandleStbcTreatmentEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableTreatmentsList = BaseInfoApiCaller.GetTreatmentsList(TreatmentExpandMode.None);
        e.Entities = TreatmentViewModelList.ToViewModelObjectList(availableTreatmentsList, false);
    }

    private void HandleStbcProductEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableProductList = BaseInfoApiCaller.GetProductList(ProductExpandMode.None);
        e.Entities = ProductViewModelList.ToViewModelObjectList(availableProductList, false);
    }

    /// <summary>
    /// Contracts and projects are requested for the form's company id (base.CpyId), which New and
    /// Open set through SetCpyId.
    /// </summary>
    private void HandleStbcContractEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableContractList = this._stockContext.StockMgrApiCaller.GetContractsList(base.CpyId, ContractExpandMode.None);
        e.Entities = ContractViewModelList.ToViewModelObjectList(availableContractList, false);
    }

    private void HandleStbcProjectEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableProjectList = this._stockContext.StockMgrApiCaller.GetProjectsList(base.CpyId, ProjectStatusFilter.All);
        e.Entities = ProjectViewModelList.ToViewModelObjectList(availableProjectList, false);
    }

    private void HandleStbcStorageEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableStoragesList = BaseInfoApiCaller.GetStoragesList(base.CpyId);
        e.Entities = StorageViewModelList.ToViewModelObjectList(availableStoragesList, false);
    }

    /// <summary>
    /// Locations are filtered by the chosen storage; -1 is sent when no storage with a positive id
    /// is selected. Choosing a storage clears this selector's cache in UpdateDisplayField, so the
    /// list is fetched again for the new storage.
    /// </summary>
    private void HandleStbcLocationEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        int storageId = -1;

        if (this._stockOutputViewModel != null && this._stockOutputViewModel.Storage != null && this._stockOutputViewModel.Storage.Id > 0)
            storageId = this._stockOutputViewModel.Storage.Id;

        var availableLocationsList = BaseInfoApiCaller.GetLocationsList(base.CpyId, storageId);
        e.Entities = LocationViewModelList.ToViewModelObjectList(availableLocationsList, false);
    }

    /// <summary>
    /// Lists the plate remnants that match the output's date, profile, material, storage, location,
    /// length, treatment and width, with an absent treatment sent as -1. The previous error mark is
    /// removed first so an old failure does not linger.
    /// </summary>
    private void HandleStbcPlateOffcutEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        this.Form.errorProviderForm.SetError(this.Form.stbcPlateOffcut, string.Empty);
        try
        {
            var availablePlatesOffcutList = this._stockContext.StockMgrApiCaller.GetAvailablePlateOffcuts(
                this._stockOutputViewModel.OutputDateTime,
                this._stockOutputViewModel.Profile.Id,
                this._stockOutputViewModel.Material.Id,
                this._stockOutputViewModel.Storage.Id,
                this._stockOutputViewModel.Location.Id,
                this._stockOutputViewModel.Length,
                this._stockOutputViewModel.Treatment?.Id ?? -1,
                this._stockOutputViewModel.Width);
            e.Entities = PlateOffcutViewModelList.ToViewModelObjectList(availablePlatesOffcutList, false);
        }
        catch (ApiException ex)
        {
            // si statut = 404, on considère que la liste retournée est vide
            if (ex.StatusCode == HttpStatusCode.NotFound)
            {
                // The selected remnant is cleared and e.Entities is left unset. Other API errors
                // and any other exception are shown in a message box and also leave the list
                // unset.
                this._stockOutputViewModel.PlateOffcut = null;
            }
            else
            {
                MessageBox.Show(ex);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
    }

    /// <summary>
    /// Lots are filtered by every article and location criterion, plus the selected plate remnant
    /// and product; each absent id is sent as -1. The valuation flag from the context is passed to
    /// the list conversion. Errors are handled the same way as in the remnant list.
    /// </summary>
    private void HandleStbcTrackingEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        this.Form.errorProviderForm.SetError(this.Form.stbcTracking, string.Empty);
        try
        {
            var availableTrackingsList = this._stockContext.StockMgrApiCaller.GetAvailableTrackings(
                this._stockOutputViewModel.OutputDateTime,
                this._stockOutputViewModel.Profile?.Id ?? -1,
                this._stockOutputViewModel.Material?.Id ?? -1,
                this._stockOutputViewModel.Storage.Id,
                this._stockOutputViewModel.Location.Id,
                this._stockOutputViewModel.Length,
                this._stockOutputViewModel.Treatment?.Id ?? -1,
                this._stockOutputViewModel.Width,
                this._stockOutputViewModel.PlateOffcut?.Id ?? -1,
                this._stockOutputViewModel.Product?.Id ?? -1);
            e.Entities = TrackingViewModelList.ToViewModelObjectList(availableTrackingsList, this._stockContext.IsValuationEnabled);
        }
        catch (ApiException ex)
        {
            // si statut = 404, on considère que la liste retournée est vide
            if (ex.StatusCode == HttpStatusCode.NotFound)
            {
                // A previously selected lot is dropped when no lot matches the current criteria.
                this._stockOutputViewModel.Tracking = null;
            }
            else
            {
                MessageBox.Show(ex);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
    }

    /// <summary>
    /// The remnant storage list is the same company storage list used for the output's own storage.
    /// </summary>
    private void HandleStbcOffcutStorageEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        var availableStoragesList = BaseInfoApiCaller.GetStoragesList(base.CpyId);
        e.Entities = StorageViewModelList.ToViewModelObjectList(availableStoragesList, false);
    }

    /// <summary>
    /// Same as the output location list, but filtered on OffcutStorage, so the remnant can be
    /// placed elsewhere than where the stock was taken.
    /// </summary>
    private void HandleStbcOffcutLocationEntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
    {
        int storageId = -1;

        if (this._stockOutputViewModel != null && this._stockOutputViewModel.OffcutStorage != null && this._stockOutputViewModel.OffcutStorage.Id > 0)
            storageId = this._stockOutputViewModel.OffcutStorage.Id;

        var availableLocationsList = BaseInfoApiCaller.GetLocationsList(base.CpyId, storageId);
        e.Entities = LocationViewModelList.ToViewModelObjectList(availableLocationsList, false);
    }

    /// <summary>
    /// Recomputes WeightToAllocate when a row is added or removed, or when a row's ProjectId or
    /// Weight changes. Edits to other row properties and other list events leave it untouched.
    /// </summary>
    private void StockMovementProjectViewModelList_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
        switch (e.ListChangedType)
        {
            case System.ComponentModel.ListChangedType.ItemAdded:
                this.ComputeWeightToAllocateValue();
                break;
            case System.ComponentModel.ListChangedType.ItemChanged:
                if (e.PropertyDescriptor.Name == nameof(StockMovementProjectViewModel.ProjectId)
                    || e.PropertyDescriptor.Name == nameof(StockMovementProjectViewModel.Weight))
                    this.ComputeWeightToAllocateValue();
                break;
            case System.ComponentModel.ListChangedType.ItemDeleted:
                this.ComputeWeightToAllocateValue();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Wired to the article selector in HandleEvents. When the mode changes, the fields of the
    /// other mode are cleared: profile mode drops the product, product mode drops profile,
    /// material, treatment and dimensions. The output therefore never carries both kinds of
    /// article, and the layout is rebuilt for the new mode.
    /// </summary>
    private void _stockOutputViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(StockArticleSelector.SelectedMode))
        {
            if(this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                this._stockOutputViewModel.Product = null;
            }
            else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                this._stockOutputViewModel.Profile = null;
                this._stockOutputViewModel.Length = 0;
                this._stockOutputViewModel.Material = null;
                this._stockOutputViewModel.Treatment = null;
                this._stockOutputViewModel.Width = 0;
            }

            this.ResetVisibilityForAllFields();
        }
    }

    /// <summary>
    /// Wired to the unit button in HandleEvents. Outside the stock-levels origin, the chosen unit
    /// is stored under the form name and read back from there; from stock levels it only updates
    /// the context.
    /// </summary>
    private void StockLevelMovement_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(SetDisplayUnitControl.SelectedUnit))
        {
            if (!this._stockContext.IsOriginStockLevels)
            {
                StockContext.SetDisplayUnit(this.Form.Name, this.Form.btnSetUnit.SelectedUnit);
                this._stockContext.DisplayUnit = StockContext.GetDisplayUnit(this.Form.Name, false);
            }
            else
                this._stockContext.DisplayUnit = this.Form.btnSetUnit.SelectedUnit;

            // actualisation de la liste des profilés
            this.Form.stbcProfile.ClearEntitiesCache();
            // Profiles are listed per unit (GetProfilesForUnit), so the cached list and the
            // current profile are both dropped when the unit changes.
            this._stockOutputViewModel.Profile = null;

            // actualisation des unités d'affichage
            this.Form.tbmLength.SP_Unite = this._stockContext.DisplayUnit;
            this.Form.tbmWidth.SP_Unite = this._stockContext.DisplayUnit;
            this.Form.tbmScrapLength.SP_Unite = this._stockContext.DisplayUnit;
            this.Form.tbmScrapWidth.SP_Unite = this._stockContext.DisplayUnit;
            this.Form.tbmOffcutWeight.SP_Unite = this._stockContext.DisplayUnit;
            this.Form.tbmOutputWeight.SP_Unite = this._stockContext.DisplayUnit;
            this.Form.tbmWeightToAllocate.SP_Unite = this._stockContext.DisplayUnit;

            // The grid columns depend on the unit, so they are rebuilt from scratch with the
            // project list loaded in the constructor.
            this.Form.dgvProjects.ClearColumns();
            BuildStockColumns.StockMovementProjects(this.Form.dgvProjects, this._projectsList, this._stockContext.DisplayUnit);
        }
    }

    /// <summary>
    /// Fills an empty projects grid in one step when weight is left to allocate: it adds one row
    /// for the booked project carrying the whole remaining weight. Nothing happens when booking is
    /// off, when neither project nor contract is set, or when the grid already has rows.
    /// </summary>
    private void HandleBtnAllocateAllClick(object sender, EventArgs e)
    {
        if ((this._stockMovementProjectViewModelList?.Count() ?? 0) == 0
            && this._stockOutputViewModel.WeightToAllocate > 0.0)
        {
            // contrôle sur le fait de saisir un type de projet
            if (!this.Form.chbBooking.Checked || (this._stockOutputViewModel.Project == null && this._stockOutputViewModel.Contract == null))
                return;

            IProjectDto project = null;
            // By project, the selected project is used. By contract, only a contract with exactly
            // one project qualifies; for example, a contract with two projects leaves project null
            // and no row is added.
            if (this._stockContext.StockLevelManagement == StockLevelManagement.ByProject)
            {
                if (this._stockOutputViewModel.Project != null)
                {
                    project = this._stockOutputViewModel.Project.ModelObject;
                }
            }

            if (this._stockContext.StockLevelManagement == StockLevelManagement.ByContract)
            {
                if (this._stockOutputViewModel.Contract != null)
                {
                    var tmp = this._stockOutputViewModel.Contract.ModelObject.Projects;
                    if(tmp is not null && tmp.Count == 1)
                        project = this._stockOutputViewModel.Contract.ModelObject.Projects.FirstOrDefault();
                }
            }

            if (project != null)
            {
                var newStockMovementProject = new StockMovementProjectViewModel();
                newStockMovementProject.ModelObject.ProjectId = project.Id;
                newStockMovementProject.ModelObject.Project = project as ProjectDto;
                // The row is added before its weight is set, so the ItemAdded recompute does not
                // count it, and WeightToAllocate read on the next line is still the full
                // remainder; for example, 80.5 remaining gives the row 80.5.
                this._stockMovementProjectViewModelList.Add(newStockMovementProject);
                newStockMovementProject.ModelObject.Weight = this._stockOutputViewModel.WeightToAllocate;
                // The weight is written on the ModelObject, so the grid is refreshed to show it.
                this.Form.dgvProjects.Refresh();
            }
        }
    }

    #endregion

    #region Behavior
    /// <inheritdoc/>
    public override void Load()
    {
        base.Load();
    }

    /// <inheritdoc/>
    protected override void HandleEvents()
    {
        // The grid's ListChanged handler is not wired here; AfterOpenAndNew attaches it when it
        // creates the list.
        base.HandleEvents();

        this.Form.stbcTreatment.EntitiesListRequired += HandleStbcTreatmentEntitiesListRequired;

        this.Form.stbcPlateOffcut.EntitiesListRequired += HandleStbcPlateOffcutEntitiesListRequired;

        this.Form.stockArticleSelector.PropertyChanged += _stockOutputViewModel_PropertyChanged;

        this.Form.stbcProduct.EntitiesListRequired += HandleStbcProductEntitiesListRequired;

        this.Form.stbcLocation.EntitiesListRequired += HandleStbcLocationEntitiesListRequired;

        this.Form.stbcStorage.EntitiesListRequired += HandleStbcStorageEntitiesListRequired;

        this.Form.stbcProfile.EntitiesListRequired += HandleStbcProfileEntitiesListRequired;

        this.Form.stbcProject.EntitiesListRequired += HandleStbcProjectEntitiesListRequired;

        this.Form.stbcTracking.EntitiesListRequired += HandleStbcTrackingEntitiesListRequired;

        this.Form.chbBooking.CheckedChanged += HandleChbBookingCheckedChanged;

        this.Form.stbcMaterial.EntitiesListRequired += HandleStbcMaterialEntitiesListRequired;

        this.Form.stbcOffcutLocation.EntitiesListRequired += HandleStbcOffcutLocationEntitiesListRequired;

        this.Form.btnSetUnit.PropertyChanged += StockLevelMovement_PropertyChanged;

        this.Form.btnAllocateAll.Click += HandleBtnAllocateAllClick;
        
        this.Form.stbcContract.EntitiesListRequired += HandleStbcContractEntitiesListRequired;

        this.Form.stbcOffcutStorage.EntitiesListRequired += HandleStbcOffcutStorageEntitiesListRequired;
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();

        this.Form.stbcProfile.EntitiesListRequired -= HandleStbcProfileEntitiesListRequired;

        this.Form.stbcTracking.EntitiesListRequired -= HandleStbcTrackingEntitiesListRequired;

        this.Form.stockArticleSelector.PropertyChanged -= _stockOutputViewModel_PropertyChanged;

        this.Form.stbcLocation.EntitiesListRequired -= HandleStbcLocationEntitiesListRequired;

        this.Form.chbBooking.CheckedChanged -= HandleChbBookingCheckedChanged;

        // The grid list exists only after AfterOpenAndNew, hence the null check before detaching
        // its handler.
        if (this._stockMovementProjectViewModelList != null)
            this._stockMovementProjectViewModelList.ListChanged -= this.StockMovementProjectViewModelList_ListChanged;

        this.Form.stbcTreatment.EntitiesListRequired -= HandleStbcTreatmentEntitiesListRequired;

        this.Form.stbcMaterial.EntitiesListRequired -= HandleStbcMaterialEntitiesListRequired;

        this.Form.stbcOffcutLocation.EntitiesListRequired -= HandleStbcOffcutLocationEntitiesListRequired;

        this.Form.btnSetUnit.PropertyChanged -= StockLevelMovement_PropertyChanged;

        this.Form.btnAllocateAll.Click -= HandleBtnAllocateAllClick;

        this.Form.stbcContract.EntitiesListRequired -= HandleStbcContractEntitiesListRequired;

        this.Form.stbcPlateOffcut.EntitiesListRequired -= HandleStbcPlateOffcutEntitiesListRequired;

        this.Form.stbcOffcutStorage.EntitiesListRequired -= HandleStbcOffcutStorageEntitiesListRequired;

        this.Form.stbcProject.EntitiesListRequired -= HandleStbcProjectEntitiesListRequired;

        this.Form.stbcStorage.EntitiesListRequired -= HandleStbcStorageEntitiesListRequired;

        this.Form.stbcProduct.EntitiesListRequired -= HandleStbcProductEntitiesListRequired;
    }

    /// <summary>
    /// Central reaction to any view-model change. Field states are updated first, then the save
    /// buttons, then the article lookup and weights for the properties that affect them. Quantity
    /// belongs to both weight groups below, so it refreshes both output and remnant weight.
    /// </summary>
    private void StockOutputViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        #region contrôles

        int? tmpId;

        this.UpdateDisplayField(e.PropertyName);

        this.EnableSaveButtons();

        // on cherche à récupérer les informations du stock correspondantes
        // à un profilé / matériau / traitement

        if (e.PropertyName == nameof(StockOutputViewModel.Profile)
            || e.PropertyName == nameof(StockOutputViewModel.Material)
            || e.PropertyName == nameof(StockOutputViewModel.Product)
            || e.PropertyName == nameof(StockOutputViewModel.Treatment))
        {
            // The article is reset before the lookup, so it stays null when neither a profile with
            // a material nor a product is set, and both weights then fall to 0.
            this._stockOutputViewModel.StockArticle = null;

            #region contrôles
            // on n'interroge pas l'API sans profilé et matériau renseignés
            tmpId = this._stockOutputViewModel.Profile?.Id;
            // Profile and material take priority over product. For example, profile 12 and
            // material 3 with no treatment call GetStockArticle(12, 3, -1, -1, -1); only when that
            // pair is incomplete is the product id sent, in the last position.
            if (tmpId != null && this._stockOutputViewModel.Material?.Id is not null)
            {
                var stockArticle = this._stockContext.StockMgrApiCaller.GetStockArticle(
                    tmpId.GetValueOrDefault(),
                    this._stockOutputViewModel.Material.Id,
                    this._stockOutputViewModel.Treatment?.Id ?? -1,
                    -1,
                    -1);
                this._stockOutputViewModel.StockArticle = stockArticle;
            }
            else
            {
                tmpId = this._stockOutputViewModel.Product?.Id;
                if (tmpId != null)
                {
                    var stockArticle = this._stockContext.StockMgrApiCaller.GetStockArticle(
                        -1,
                        -1,
                        -1,
                        -1,
                        tmpId.GetValueOrDefault());

                    this._stockOutputViewModel.StockArticle = stockArticle;
                }
            }
            #endregion

            // Order matters: output and remnant weights must be current before WeightToAllocate
            // subtracts them.
            this.UpdateWeight();
            this.UpdateOffcutWeight();
            this.ComputeWeightToAllocateValue();
        }

        // Dimensions, quantity and the plate remnant change the output weight; the remnant weight
        // depends only on the article, the scrap dimensions and the quantity.
        if (e.PropertyName == nameof(StockOutputViewModel.Length)
            || e.PropertyName == nameof(StockOutputViewModel.Width)
            || e.PropertyName == nameof(StockOutputViewModel.Quantity)
            || e.PropertyName == nameof(StockOutputViewModel.PlateOffcut))
        {
            this.UpdateWeight();
            this.ComputeWeightToAllocateValue();
        }

        if (e.PropertyName == nameof(StockOutputViewModel.ScrapLength)
            || e.PropertyName == nameof(StockOutputViewModel.ScrapWidth)
            || e.PropertyName == nameof(StockOutputViewModel.Quantity))
        {
            this.UpdateOffcutWeight();
            this.ComputeWeightToAllocateValue();
        }

        #endregion
    }

    /// <summary>
    /// Enables, disables and resets dependent fields for one changed property name. Each test
    /// passes the same name as its fallback to ToStringValue. If that extension returns the
    /// fallback for a null name, the parameterless call from AfterOpenAndNew runs every block.
    /// </summary>
    private void UpdateDisplayField(string propertyName = null)
    {
        #region Contrats, projets et lieu de stockage et dimensions

        // Contract and project exclude each other: contract is enabled only with booking on and no
        // project, and project only with booking on and no contract.
        if (propertyName.ToStringValue(nameof(StockOutputViewModel.HasBooking)) == nameof(StockOutputViewModel.HasBooking))
        {
            this.Form.stbcContract.Enabled = this.Form.chbBooking.Checked && this._stockOutputViewModel.Project == null;
        }

        if (propertyName.ToStringValue(nameof(StockOutputViewModel.Contract)) == nameof(StockOutputViewModel.Contract))
        {
            this.Form.stbcProject.Enabled = this.Form.chbBooking.Checked && this._stockOutputViewModel.Contract == null;
        }

        if (propertyName.ToStringValue(nameof(StockOutputViewModel.Storage)) == nameof(StockOutputViewModel.Storage))
        {
            // Locations depend on the storage, so the cached list is dropped and fetched again the
            // next time the selector opens.
            this.Form.stbcLocation.ClearEntitiesCache();
        }

        if (propertyName.ToStringValue(nameof(StockOutputViewModel.IsPlate)) == nameof(StockOutputViewModel.IsPlate))
        {
            // A plate needs a width, so the width becomes required and the remnant dimensions
            // restart at zero. For a bar, the width is disabled and no longer required, the
            // remnant width is hidden, and any leftover width or remnant width is reset to 0.
            if (this._stockOutputViewModel.IsPlate)
            {
                this.Form.tbmWidth.Enabled = true;
                this.Form.tbmScrapWidth.Enabled = true;

                champObligatoire.Add(this.Form.tbmWidth);

                this._stockOutputViewModel.ScrapLength = 0;
                this._stockOutputViewModel.ScrapWidth = 0;

                this.Form.tbmScrapLength.Enabled = true;
                this.Form.lblScrapWidth.Visible = true;
                this.Form.tbmScrapWidth.Visible = true;
                this.Form.tbmScrapWidth.Enabled = true;
            }
            else
            {
                this.Form.tbmWidth.Enabled = false;
                this.Form.tbmScrapLength.Enabled = true;

                this.Form.lblScrapWidth.Visible = false;
                this.Form.tbmScrapWidth.Visible = false;
                this.Form.tbmScrapWidth.Enabled = false;

                champObligatoire.Remove(this.Form.tbmWidth);

                if (this._stockOutputViewModel.Width != 0.0)
                {
                    this._stockOutputViewModel.Width = 0.0;
                }
                if (this._stockOutputViewModel.ScrapWidth != 0.0)
                {
                    this._stockOutputViewModel.ScrapWidth = 0.0;
                }
            }

            // The layout depends on IsPlate (remnant width row and plate remnant selector), and
            // the lot and remnant lists depend on the width. Both lists are therefore refreshed
            // and their selections cleared.
            this.ResetVisibilityForAllFields();

            // propagation vers les champs dépendants
            this.UpdateTrackingEnableStateAndData(this._stockOutputViewModel.TrackingEnabled);
            this.UpdatePlateOffcutEnableStateAndData(this._stockOutputViewModel.PlateOffcutEnabled);
        }

        // filtre des chutes / lots sur les caractéristiques de l'article et son emplacement
        if (propertyName.ToStringValue(nameof(StockOutputViewModel.Length)) == nameof(StockOutputViewModel.Length)
             || propertyName.ToStringValue(nameof(StockOutputViewModel.Profile)) == nameof(StockOutputViewModel.Profile)
             || propertyName.ToStringValue(nameof(StockOutputViewModel.Storage)) == nameof(StockOutputViewModel.Storage)
             || propertyName.ToStringValue(nameof(StockOutputViewModel.Location)) == nameof(StockOutputViewModel.Location)
             || propertyName.ToStringValue(nameof(StockOutputViewModel.Width)) == nameof(StockOutputViewModel.Width)
             || propertyName.ToStringValue(nameof(StockOutputViewModel.OutputDateTime)) == nameof(StockOutputViewModel.OutputDateTime))
        {
            // A change to any of these filters can make the chosen lot or remnant no longer match,
            // so both selections are cleared and their lists fetched again.
            this.UpdateTrackingEnableStateAndData(this._stockOutputViewModel.TrackingEnabled);
            this.UpdatePlateOffcutEnableStateAndData(this._stockOutputViewModel.PlateOffcutEnabled);
        }

        if (propertyName.ToStringValue(nameof(StockOutputViewModel.PlateOffcut)) == nameof(StockOutputViewModel.PlateOffcut))
        {
            // The lot list is also filtered by plate remnant and product, so changing either
            // resets only the lot.
            this.UpdateTrackingEnableStateAndData(this._stockOutputViewModel.TrackingEnabled);
        }

        if (propertyName.ToStringValue(nameof(StockOutputViewModel.Product)) == nameof(StockOutputViewModel.Product))
        {
            this.UpdateTrackingEnableStateAndData(this._stockOutputViewModel.TrackingEnabled);
        }

        #endregion

        if (propertyName.ToStringValue(nameof(StockOutputViewModel.HasBooking)) == nameof(StockOutputViewModel.HasBooking)
           || propertyName.ToStringValue(nameof(StockOutputViewModel.Contract)) == nameof(StockOutputViewModel.Contract)
           || propertyName.ToStringValue(nameof(StockOutputViewModel.Storage)) == nameof(StockOutputViewModel.Storage)
           || propertyName.ToStringValue(nameof(StockOutputViewModel.Project)) == nameof(StockOutputViewModel.Project)
           || propertyName.ToStringValue(nameof(StockOutputViewModel.Tracking)) == nameof(StockOutputViewModel.Tracking)
           || propertyName.ToStringValue(nameof(StockOutputViewModel.Location)) == nameof(StockOutputViewModel.Location))
        {
            // Booking, contract, project, storage, location and lot decide the quantities. With a
            // booking, the quantity reserved for the chosen contract or project is fetched;
            // without one, the free quantity. The result is shown and also caps the entry: 14
            // available limits the output quantity to 14. When output quantity is disabled, both
            // fields are emptied.
            this.Form.iiOutputQuantity.Enabled = this._stockOutputViewModel.OutputQuantityEnabled;

            if (this._stockOutputViewModel.OutputQuantityEnabled)
            {
                var bookedQuantity = 0;
                if (this._stockOutputViewModel.HasBooking)
                {
                    bookedQuantity = this._stockContext.StockMgrApiCaller.GetBookedQuantity(
                        this._stockOutputViewModel.OutputDateTime,
                        this._stockOutputViewModel.Profile?.Id ?? -1,
                        this._stockOutputViewModel.Material?.Id ?? -1,
                        this._stockOutputViewModel.Tracking.Id,
                        -1, // Stockunitand
                        this._stockOutputViewModel.Storage.Id,
                        this._stockOutputViewModel.Location.Id,
                        this._stockOutputViewModel.Length,
                        this._stockOutputViewModel.Treatment?.Id ?? -1,
                        this._stockOutputViewModel.Width,
                        this._stockOutputViewModel.Contract?.Id ?? -1,
                        this._stockOutputViewModel.Project?.Id ?? -1,
                        this._stockOutputViewModel.PlateOffcut?.Id ?? -1,
                        this._stockOutputViewModel.Product?.Id ?? -1);
                }
                else
                {
                    bookedQuantity = this._stockContext.StockMgrApiCaller.GetAvailableQuantity(
                        this._stockOutputViewModel.OutputDateTime,
                        this._stockOutputViewModel.Profile?.Id ?? -1,
                        this._stockOutputViewModel.Material?.Id ?? -1,
                        this._stockOutputViewModel.Tracking.Id,
                        this._stockOutputViewModel.Storage.Id,
                        this._stockOutputViewModel.Location.Id,
                        this._stockOutputViewModel.Length,
                        this._stockOutputViewModel.Treatment?.Id ?? -1,
                        this._stockOutputViewModel.Width,
                        this._stockOutputViewModel.PlateOffcut?.Id ?? -1,
                        this._stockOutputViewModel.Product?.Id ?? -1);

                }
                this.Form.iiAvailableQuantity.Value = bookedQuantity;
                this.Form.iiOutputQuantity.MaxValue = bookedQuantity;
            }
            else
            {
                this.Form.iiAvailableQuantity.ValueObject = null;
                this.Form.iiOutputQuantity.ValueObject = null;
            }
        }
    }

    /// <summary>
    /// Sets the lot selector's state and always drops its cached list and current selection. The
    /// next opening then queries the API with the current criteria, and no lot chosen under the old
    /// criteria stays selected.
    /// </summary>
    private void UpdateTrackingEnableStateAndData(bool trackingEnabled)
    {
        this.Form.stbcTracking.Enabled = trackingEnabled;
        // purge du cache des lots pour tenir compte des nouvelles données
        this.Form.stbcTracking.ClearEntitiesCache();
        this.Form.stbcTracking.SelectedEntity = null;
    }

    /// <summary>
    /// Same scheme for the plate remnant selector: its state follows the flag, and its cache and
    /// selection are always cleared.
    /// </summary>
    private void UpdatePlateOffcutEnableStateAndData(bool plateOffcutEnabled)
    {
        this.Form.stbcPlateOffcut.Enabled = plateOffcutEnabled;
        // purge du cache des chutes pour tenir compte des nouvelles données
        Form.stbcPlateOffcut.ClearEntitiesCache();
        this.Form.stbcPlateOffcut.SelectedEntity = null;
    }

    private bool IsAnyProjectWeightModified => this.Form.dgvProjects.EnableWaitAnim;

    /// <inheritdoc/>
    protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
    {
        // The form checks run only when nothing earlier cancelled the save. Each failing check
        // marks its control and cancels, but the later checks still run, so several errors can
        // show at once.
        if (!e.Cancel)
        {
            this.Form.errorProviderForm.ClearError();
            #region contrôles
            string message;
            // Ticking booking is not enough: HasBooking must hold. The error goes on the contract
            // or the project selector depending on how stock levels are managed.
            if (this.Form.chbBooking.Checked)
            {
                // une sortie sur réservation nécessite une réservation existante
                if (!this._stockOutputViewModel.HasBooking)
                {
                    message = ValvoNia.Base.Traduction.TradWord("SSM_BOOKING_ERROR");
                    if (this._stockContext.StockLevelManagement == ValvoNia.Base.Enums.StockLevelManagement.ByContract)
                        this.Form.errorProviderForm.SetError(this.Form.stbcContract, message);
                    else if (this._stockContext.StockLevelManagement == ValvoNia.Base.Enums.StockLevelManagement.ByProject)
                        this.Form.errorProviderForm.SetError(this.Form.stbcProject, message);

                    e.Cancel = true;
                }
            }

            // A remnant cannot be longer than the output length; for example, 2500 left from a
            // 2000 length fails. A remnant length of 0 skips the test.
            if (this._stockOutputViewModel.ScrapLength > 0 && this._stockOutputViewModel.ScrapLength > this._stockOutputViewModel.Length)
            {
                message = ValvoNia.Base.Traduction.TradWord("SSM_OUTPUTSTOCK_ERROR");
                this.Form.errorProviderForm.SetError(this.Form.tbmScrapLength, message);
                e.Cancel = true;
            }

            // Plate remnants get their own dimension checks; a remnant width larger than the plate
            // width also fails.
            if (this._stockOutputViewModel.IsPlate)
            {
                if (this._stockOutputViewModel.ScrapLength > 0 && this._stockOutputViewModel.ScrapWidth <= 0)
                {
                    message = ValvoNia.Base.Traduction.TradWord("SSM_BOOKING_ERROR");
                    this.Form.errorProviderForm.SetError(this.Form.tbmScrapWidth, message);
                    e.Cancel = true;
                }
                else if (this._stockOutputViewModel.ScrapWidth > 0 && this._stockOutputViewModel.ScrapLength <= 0)
                {
                    message = ValvoNia.Base.Traduction.TradWord("SSM_BOOKING_ERROR");
                    this.Form.errorProviderForm.SetError(this.Form.tbmScrapLength, message);
                    e.Cancel = true;
                }

                if (this._stockOutputViewModel.ScrapWidth > 0 && this._stockOutputViewModel.ScrapWidth > this._stockOutputViewModel.Width)
                {
                    message = ValvoNia.Base.Traduction.TradWord("SSM_OUTPUTSTOCKWIDTH_ERROR");
                    this.Form.errorProviderForm.SetError(this.Form.tbmScrapWidth, message);
                    e.Cancel = true;
                }
            }

            // The output date is compared with the local clock; a time in the future cancels the
            // save.
            if (this._stockOutputViewModel.OutputDateTime > DateTime.Now)
            {
                this.Form.errorProviderForm.SetError(this.Form.dtiDate, ValvoNia.Base.Traduction.TradWord("PLM_PACK_OUTPUT_ERR_DATE"));
                e.Cancel = true;
            }

            // contrôle the maxlength of the storage
            if(!e.Cancel)
            {
                // Only when every earlier check passed is the remnant compared with the maximum
                // length of its target storage: the remnant storage if one is chosen, otherwise
                // the output storage. A MaxLength of 0 disables the check. For example, MaxLength
                // 6000 with a 6500 remnant fails; for a plate profile the remnant width is held to
                // the same limit.
                if (this._stockOutputViewModel.ScrapLength > 0)
                {
                    var storageViewModel = this._stockOutputViewModel.Storage;
                    if (this._stockOutputViewModel.OffcutStorage is not null)
                        storageViewModel = this._stockOutputViewModel.OffcutStorage;

                    if (storageViewModel is not null && storageViewModel.MaxLength > 0)
                    {
                        var maxLength = storageViewModel.MaxLength;
                        if (this._stockOutputViewModel.ScrapLength > maxLength
                            || (this._stockOutputViewModel.Profile?.ModelObject.Category.IsPlate() == true && this._stockOutputViewModel.ScrapWidth > maxLength))
                        {
                            if (this._stockOutputViewModel.OffcutStorage is not null)
                                this.Form.errorProviderForm.SetError(this.Form.stbcOffcutStorage, ValvoNia.Base.Traduction.TradWord("SSM_MAX_LENGTH_MESSAGE"));
                            else
                                this.Form.errorProviderForm.SetError(this.Form.stbcStorage, ValvoNia.Base.Traduction.TradWord("SSM_MAX_LENGTH_MESSAGE"));

                            this.Form.errorProviderForm.SetError(this.Form.tbmScrapLength, ValvoNia.Base.Traduction.TradWord("SSM_MAX_LENGTH_MESSAGE"));
                            // The remnant width gets the mark only when the width field is in use.
                            if (this.Form.tbmWidth.Enabled)
                                this.Form.errorProviderForm.SetError(this.Form.tbmScrapWidth, ValvoNia.Base.Traduction.TradWord("SSM_MAX_LENGTH_MESSAGE"));

                            e.Cancel = true;
                        }
                    }
                }
            }
            #endregion

            // appel de la méthode de base de validation manuelle

            this.champObligatoire.Verify(false);

            // hasError is taken before the project checks, so it covers only field errors and
            // required fields. BuildProjectAllocation still runs when e.Cancel is false, even if
            // required fields are missing. Field errors bring the general tab forward; a cancel
            // caused only by the allocation brings the projects tab forward.
            bool hasError = e.Cancel || this.champObligatoire.ErrorProvider.HasError;

            this.BuildProjectAllocation(ref e);

            if (hasError)
                this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
            else if (e.Cancel)
                this.Form.tsGeneral.SelectedTab = this.Form.tiProjects;
        }

        base.BeforeSave(e);
    }

    /// <summary>
    /// Top pixel of a form row: 20 plus 35 per row, so row 2 is 90 and row 9 is 335.
    /// </summary>
    internal static int GetBaseRowTopLocation(int rowIdx)
    {
        // permet de calculer la position du haut d'une ligne d'un tableau
        int startTop = 20;
        int step = 35;

        return startTop + (rowIdx * step);

    }

    /// <inheritdoc/>
    protected override Func<SaveResult> GetSaveFunction()
    {
        // Saving is done by StockOutputSave, whose result carries the created output movement.
        return this.StockOutputSave;
    }

    /// <inheritdoc/>
    protected override void AfterSave(SaveResult saveResult)
    {
        base.AfterSave(null);
        // Once saved, both panels are locked so the recorded output can no longer be edited;
        // delete is already disabled in the constructor.
        this.Form.pnlGeneral.Enabled = false;
        this.Form.pnlProjects.Enabled = false;
    }

    /// <summary>
    /// Attached in AfterOpenAndNew once the view model exists, and removed in BeforeClose, so the
    /// handler is tied to the view model of the current record only.
    /// </summary>
    private void AddEventsAfterLoadOrNew()
    {
        if (this._stockOutputViewModel != null)
            this._stockOutputViewModel.PropertyChanged += this.StockOutputViewModel_PropertyChanged;
    }

    private void RemoveEventsBeforeCloseOrNew()
    {
        if (this._stockOutputViewModel != null)
            this._stockOutputViewModel.PropertyChanged -= this.StockOutputViewModel_PropertyChanged;
    }

    /// <inheritdoc/>
    protected override void New(IViewModelObjectBase entity1)
    {
        // A new output gets the valuation flag from the context and the company id that SetCpyId
        // took from the entity.
        base.New(entity1);

        this.SetCpyId(entity1);

        this._stockOutputViewModel = new StockOutputViewModel(_stockContext.IsValuationEnabled);
        this._stockOutputViewModel.CompanyId = this.CpyId;
    }

    /// <inheritdoc/>
    protected override void Open(IViewModelObjectBase entity)
    {
        ZalneBex.Stock.IStockMovementDto entity1 = null;

        base.Open(entity);

        this.SetCpyId(entity);

        if (entity1 == null)
            throw new ArgumentOutOfRangeException(nameof(entity));

        this._stockOutputViewModel = new StockOutputViewModel(_stockContext.IsValuationEnabled, entity1);

        if (this._stockOutputViewModel == null)
            throw new ArgumentNullException(nameof(_stockOutputViewModel));
    }

    /// <inheritdoc/>
    protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
    {
        // On close, bindings are cleared and the view-model handler is detached.
        base.BeforeClose(e);

        // object unloading
        this.ClearDataBindings();

        this.RemoveEventsBeforeCloseOrNew();
    }

    /// <inheritdoc/>
    protected override void AfterOpenAndNew()
    {
        base.AfterOpenAndNew();

        // The view-model handler is attached first, so each default copied from the context below
        // already triggers the article lookup, weights and field states.
        this.AddEventsAfterLoadOrNew();

        if (this._stockContext != null)
        {
            // match the new ViewModel with the default value
            // copy from the StockLevelContext to the StockOutputViewModel (if not null)
            if (this._stockContext.IsOriginStockLevels)
            {
                // From stock levels, the context's unit is used as is. Otherwise the button and
                // the context both take the unit stored under the form name, read with
                // retNullIfSaved true for the button and false for the context.
                this.Form.btnSetUnit.SelectedUnit = this._stockContext.DisplayUnit;
            }
            else
            {
                this.Form.btnSetUnit.SelectedUnit = StockContext.GetDisplayUnit(this.Form.Name, retNullIfSaved: true);
                this._stockContext.DisplayUnit = StockContext.GetDisplayUnit(this.Form.Name, retNullIfSaved: false);
            }

            // The context profile is copied only when it fits the display unit: the profile itself
            // if its unit matches; otherwise its equality profile if that one matches; otherwise
            // the profile when it has no equality profile and uses the default stock unit. For
            // example, a profile in another unit whose equality profile matches yields the
            // equality profile.
            if (this._stockContext.Profile != null)
            {
                if (this._stockContext.Profile.ModelObject.Unit == this._stockContext.DisplayUnit)
                    this._stockOutputViewModel.Profile = this._stockContext.Profile;
                else if (this._stockContext.EqualityProfile != null && this._stockContext.EqualityProfile.ModelObject.Unit == this._stockContext.DisplayUnit)
                    this._stockOutputViewModel.Profile = this._stockContext.EqualityProfile;
                else if (this._stockContext.EqualityProfile == null && this._stockContext.Profile.ModelObject.Unit == ValvoNia.Base.Param.DefaultStockUnit)
                    this._stockOutputViewModel.Profile = this._stockContext.Profile;
            }

            if (this._stockContext.Material != null)
            {
                this._stockOutputViewModel.Material = this._stockContext.Material;
            }

            if (this._stockContext.Treatment != null)
            {
                this._stockOutputViewModel.Treatment = this._stockContext.Treatment;
            }

            if (this._stockContext.Product != null)
            {
                if (this._stockContext.IsProductManagementEnabled)
                {
                    // The selector is switched to product mode before the product is set, and only
                    // when product management is enabled.
                    this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
                    this._stockOutputViewModel.Product = this._stockContext.Product;
                }
            }

            if (this._stockContext.Storage != null)
            {
                this._stockOutputViewModel.Storage = this._stockContext.Storage;
            }

            if (this._stockContext.Location != null)
            {
                this._stockOutputViewModel.Location = this._stockContext.Location;
            }

            if (this._stockContext.Length != null)
                this._stockOutputViewModel.Length = (double)this._stockContext.Length;

            if (this._stockContext.Width != null)
                this._stockOutputViewModel.Width = (double)this._stockContext.Width;

            if (this._stockContext.Tracking != null)
            {
                this._stockOutputViewModel.Tracking = this._stockContext.Tracking;
            }

            // A remnant with id 0 counts as no remnant and is not copied.
            if ((this._stockContext.PlateOffcut?.Id ?? 0) != 0)
            {
                this._stockOutputViewModel.PlateOffcut = this._stockContext.PlateOffcut;
            }
        }

        // Full field refresh with no property name, run after all defaults are in place.
        this.UpdateDisplayField();

        // grille d'affectation aux projets
        this._stockMovementProjectViewModelList = new StockMovementProjectViewModelList(this.Form.dgvProjects.Function);
        this.Form.dgvProjects.DataSource = this._stockMovementProjectViewModelList;
        this._stockMovementProjectViewModelList.ListChanged += this.StockMovementProjectViewModelList_ListChanged;
    }

    /// <inheritdoc/>
    protected override void SetDataBindings()
    {
        // Rebinds every control to the current view model; the date picker is bound through its
        // Text and the measure fields through SP_Val.
        this.ClearDataBindings();

        this.Form.bsViewModel.DataSource = this._stockOutputViewModel;
        this.AddViewModelDataBinding(this.Form.iiOutputQuantity, "Value", nameof(StockOutputViewModel.Quantity));
        this.AddViewModelDataBinding(this.Form.tbmOutputWeight, "SP_Val", nameof(StockOutputViewModel.Weight));

        this.AddViewModelDataBinding(this.Form.stbcStorage, "SelectedEntity", nameof(StockOutputViewModel.Storage));
        this.AddViewModelDataBinding(this.Form.tbmLength, "SP_Val", nameof(StockOutputViewModel.Length));
        this.AddViewModelDataBinding(this.Form.stbcPlateOffcut, "SelectedEntity", nameof(StockOutputViewModel.PlateOffcut));
        this.AddViewModelDataBinding(this.Form.stbcProduct, "SelectedEntity", nameof(StockOutputViewModel.Product));
        this.AddViewModelDataBinding(this.Form.dtiDate, "Text", nameof(StockOutputViewModel.OutputDateTime));
        this.AddViewModelDataBinding(this.Form.stbcTreatment, "SelectedEntity", nameof(StockOutputViewModel.Treatment));
        this.AddViewModelDataBinding(this.Form.stbcProject, "SelectedEntity", nameof(StockOutputViewModel.Project));
        this.AddViewModelDataBinding(this.Form.stbcContract, "SelectedEntity", nameof(StockOutputViewModel.Contract));
        this.AddViewModelDataBinding(this.Form.stbcMaterial, "SelectedEntity", nameof(StockOutputViewModel.Material));
        this.AddViewModelDataBinding(this.Form.stbcTracking, "SelectedEntity", nameof(StockOutputViewModel.Tracking));
        this.AddViewModelDataBinding(this.Form.stbcOffcutLocation, "SelectedEntity", nameof(StockOutputViewModel.OffcutLocation));
        this.AddViewModelDataBinding(this.Form.tbmScrapLength, "SP_Val", nameof(StockOutputViewModel.ScrapLength));
        this.AddViewModelDataBinding(this.Form.stbcLocation, "SelectedEntity", nameof(StockOutputViewModel.Location));
        this.AddViewModelDataBinding(this.Form.stbcOffcutStorage, "SelectedEntity", nameof(StockOutputViewModel.OffcutStorage));
        this.AddViewModelDataBinding(this.Form.tbmWeightToAllocate, "SP_Val", nameof(StockOutputViewModel.WeightToAllocate));
        this.AddViewModelDataBinding(this.Form.tbmOffcutWeight, "SP_Val", nameof(StockOutputViewModel.OffcutWeight));
        this.AddViewModelDataBinding(this.Form.tbmWidth, "SP_Val", nameof(StockOutputViewModel.Width));
        this.AddViewModelDataBinding(this.Form.stbcProfile, "SelectedEntity", nameof(StockOutputViewModel.Profile));
        this.AddViewModelDataBinding(this.Form.tbmScrapWidth, "SP_Val", nameof(StockOutputViewModel.ScrapWidth));

    }

    /// <inheritdoc/>
    protected override void FormVisible()
    {
        base.FormVisible();

        // By contract, the project selector is hidden. By project, the contract is hidden and the
        // project selector moves up to the contract's row.
        switch (this._stockContext.StockLevelManagement)
        {
            case StockLevelManagement.ByContract:
                this.Form.lblProject.Visible = false;
                this.Form.stbcProject.Visible = false;
                break;
            case StockLevelManagement.ByProject:
                // le projet prend la place du contrat
                this.Form.lblContract.Visible = false;
                this.Form.stbcContract.Visible = false;
                this.Form.lblProject.Top = this.Form.lblContract.Top;
                this.Form.stbcProject.Top = this.Form.stbcContract.Top;
                break;
        }
    }

    /// <summary>
    /// Manages the visibility of the form according to the selected article mode
    /// </summary>
    private void ResetVisibilityForAllFields()
    {
        // In profile mode the rows are laid out from the top. Profile starts at row 2 (top 90)
        // with product management and at row 1 (top 55) without it. Profile, material, treatment,
        // length and width then take consecutive rows; with product management they fill rows 2 to
        // 6, tops 90 to 230.
        if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
        {
            // article de type plat
            bool coupe = this._stockOutputViewModel?.IsPlate ?? false;
            // gestion de première ligne
            int rowIndex = this._stockContext.IsProductManagementEnabled ? 2 : 1;

            // profilé
            this.Form.lblProfile.Visible = true;
            this.Form.lblProfile.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.stbcProfile.Visible = true;
            this.Form.stbcProfile.Top = GetBaseRowTopLocation(rowIndex);
            rowIndex = rowIndex + 1;

            // matériau
            this.Form.lblMaterial.Visible = true;
            this.Form.lblMaterial.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.stbcMaterial.Visible = true;
            this.Form.stbcMaterial.Top = GetBaseRowTopLocation(rowIndex);
            rowIndex = rowIndex + 1;

            // traitement
            this.Form.lblTreatment.Visible = true;
            this.Form.lblTreatment.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.stbcTreatment.Visible = true;
            this.Form.stbcTreatment.Top = GetBaseRowTopLocation(rowIndex);

            // produit
            this.Form.lblProduct.Visible = false;
            this.Form.stbcProduct.Visible = false;
            rowIndex = rowIndex + 1;

            // longueur
            this.Form.lblLength.Visible = true;
            this.Form.lblLength.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.tbmLength.Visible = true;
            this.Form.tbmLength.Top = GetBaseRowTopLocation(rowIndex);
            rowIndex = rowIndex + 1;

            // largeur
            this.Form.lblWidth.Visible = true;
            this.Form.lblWidth.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.tbmWidth.Visible = true;
            this.Form.tbmWidth.Top = GetBaseRowTopLocation(rowIndex);

            // chute de plat
            this.Form.lblPlateOffcut.Visible = coupe;
            this.Form.stbcPlateOffcut.Visible = coupe;

            // longueur restante
            rowIndex = 9;
            // Remnant fields restart at fixed row 9 (top 335). For a plate, the remnant width
            // takes row 10 and the remnant storage and location rows 11 and 12. Otherwise the
            // remnant width is hidden at row 9, and storage and location move up to rows 10 and
            // 11.
            this.Form.lblScrapLength.Visible = true;
            this.Form.lblScrapLength.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.tbmScrapLength.Visible = true;
            this.Form.tbmScrapLength.Top = GetBaseRowTopLocation(rowIndex);
            rowIndex = rowIndex + (coupe ? 1 : 0);

            // largeur restante
            this.Form.lblScrapWidth.Visible = coupe;
            this.Form.lblScrapWidth.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.tbmScrapWidth.Visible = coupe;
            this.Form.tbmScrapWidth.Top = GetBaseRowTopLocation(rowIndex);
            rowIndex = rowIndex + 1;

            // stockage du restant
            this.Form.lblOffcutStorage.Visible = true;
            this.Form.lblOffcutStorage.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.stbcOffcutStorage.Visible = true;
            this.Form.stbcOffcutStorage.Top = GetBaseRowTopLocation(rowIndex);
            rowIndex = rowIndex + 1;

            // emplacement du restant
            this.Form.lblOffcutLocation.Visible = true;
            this.Form.lblOffcutLocation.Top = GetBaseRowTopLocation(rowIndex);
            this.Form.stbcOffcutLocation.Visible = true;
            this.Form.stbcOffcutLocation.Top = GetBaseRowTopLocation(rowIndex);

            // Required fields follow the mode: profile, material and length in profile mode,
            // product in product mode. tbmWidth is added only for plates, in UpdateDisplayField.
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

            #region Produit
            // Product mode shows only the product, on row 2 (top 90), and hides every profile,
            // dimension and remnant field.
            this.Form.lblProduct.Visible = true;
            this.Form.lblProduct.Top = GetBaseRowTopLocation(2);
            this.Form.stbcProduct.Visible = true;
            this.Form.stbcProduct.Top = GetBaseRowTopLocation(2);
            #endregion

            this.Form.lblLength.Visible = false;
            this.Form.tbmLength.Visible = false;
            this.Form.lblWidth.Visible = false;
            this.Form.tbmWidth.Visible = false;
            this.Form.lblPlateOffcut.Visible = false;
            this.Form.stbcPlateOffcut.Visible = false;
            this.Form.lblScrapLength.Visible = false;
            this.Form.tbmScrapLength.Visible = false;
            this.Form.lblScrapWidth.Visible = false;
            this.Form.tbmScrapWidth.Visible = false;
            this.Form.lblOffcutStorage.Visible = false;
            this.Form.stbcOffcutStorage.Visible = false;
            this.Form.lblOffcutLocation.Visible = false;
            this.Form.stbcOffcutLocation.Visible = false;

            this.champObligatoire.Add(this.Form.stbcProduct);
            this.champObligatoire.Remove(this.Form.stbcProfile);
            this.champObligatoire.Remove(this.Form.stbcMaterial);
            this.champObligatoire.Remove(this.Form.tbmLength);
            this.champObligatoire.Remove(this.Form.tbmWidth);
        }
    }

    #endregion

    #region Weight & Formula Functions

    /// <summary>
    /// Output weight is rounded to 2 decimals and is 0 without a stock article. A selected plate
    /// remnant supplies its own weight, for example 12.345 × 2 = 24.69. Otherwise HelperStock
    /// computes the article weight for the length and width, which is then multiplied by the
    /// quantity.
    /// </summary>
    private void UpdateWeight()
    {
        if (this._stockOutputViewModel.StockArticle != null)
        {
            if ((this._stockOutputViewModel.PlateOffcut?.Id ?? 0) != 0)
                this._stockOutputViewModel.Weight = Math.Round(this._stockOutputViewModel.PlateOffcut.Weight.GetValueOrDefault() * this._stockOutputViewModel.Quantity, 2);
            else
                this._stockOutputViewModel.Weight = Math.Round(HelperStock.GetStockArticleWeight(this._stockOutputViewModel.StockArticle, this._stockOutputViewModel.Length.ToDoubleEx(), this._stockOutputViewModel.Width.ToDoubleEx()) * this._stockOutputViewModel.Quantity, 2);
        }
        else
        {
            this._stockOutputViewModel.Weight = 0.0;
        }
    }

    /// <summary>
    /// Remnant weight uses the same article formula with the scrap length and width, times the
    /// quantity, rounded to 2 decimals. It is 0 without an article, or when the article has no
    /// profile, as with products.
    /// </summary>
    private void UpdateOffcutWeight()
    {
        if(this._stockOutputViewModel.StockArticle != null)
        {
            if(this._stockOutputViewModel.StockArticle.Profile != null)
            {
                this._stockOutputViewModel.OffcutWeight = Math.Round(HelperStock.GetStockArticleWeight(
                    this._stockOutputViewModel.StockArticle, 
                    this._stockOutputViewModel.ScrapLength.ToDoubleEx(), 
                    this._stockOutputViewModel.ScrapWidth.ToDoubleEx()) 
                    * this._stockOutputViewModel.Quantity, 
                    2);
                return;
            }
        }

        this._stockOutputViewModel.OffcutWeight = 0.0;
    }

    /// <summary>
    /// Weight still to allocate is the output weight minus the remnant weight minus the weights of
    /// grid rows that have a project and a positive weight, rounded to 2 decimals. For example,
    /// 120.5 − 20.25 − (50 + 30) = 20.25; a negative result blocks the save in
    /// BuildProjectAllocation.
    /// </summary>
    private void ComputeWeightToAllocateValue()
    {
        var totalValue = this._stockMovementProjectViewModelList?.Where(x => x.ProjectId > 0 && x.Weight > 0.00).Sum(x => x.Weight) ?? 0;
        this._stockOutputViewModel.WeightToAllocate = Math.Round(this._stockOutputViewModel.Weight - this._stockOutputViewModel.OffcutWeight - totalValue, 2);
    }
    #endregion
    /// <summary>
    /// Checks whether the allocation of weights against the project is consistent
    /// </summary>
    private void BuildProjectAllocation(ref System.ComponentModel.CancelEventArgs e)
    {
        // Skipped once another check has cancelled the save. Each of the four checks below marks
        // tbmWeightToAllocate and cancels: no row with both a project and a weight, a row with
        // only one of the two, over-allocation, or a project entered twice.
        if (e.Cancel)
            return;

        // vérification avant validation sur le fait d'avoir affecté un poids à au moins un projet
        if (this._stockMovementProjectViewModelList?.Any(x => x.Weight > 0.0 && x.ProjectId != 0) != true)
        {
            // A missing list fails here too, since the null-conditional result is then not true.
            this.Form.errorProviderForm.SetError(this.Form.tbmWeightToAllocate, ValvoNia.Base.Traduction.TradWord("SSM_NOT_PROJECT_SET"));
            e.Cancel = true;
        }

        // vérification avant validation sur le fait d'avoir saisi à la fois le projet et le poids sur chaque ligne
        if (this._stockMovementProjectViewModelList?.Any(x => (x.Weight > 0.0 && x.ProjectId == 0) || (x.Weight == 0.0 && x.ProjectId != 0)) == true)
        {
            // For example, a row with weight 10 and no project, or project 7 with weight 0, fails.
            this.Form.errorProviderForm.SetError(this.Form.tbmWeightToAllocate, ValvoNia.Base.Traduction.TradWord("SSM_NOT_SET_PROJECTS_VALUE"));
            e.Cancel = true;
        }

        // le poids affecté aux projets ne doit pas dépasser le poids à répartir
        if (this._stockOutputViewModel.WeightToAllocate < 0.0)
        {
            // A value below zero means the rows hold more than the output weight minus the remnant
            // weight.
            this.Form.errorProviderForm.SetError(this.Form.tbmWeightToAllocate, ValvoNia.Base.Traduction.TradWord("SSM_INCONSISTENT_WEIGHT"));
            e.Cancel = true;
        }

        // un même projet ne doit pas être saisi plusieurs fois
        if (this._stockMovementProjectViewModelList?.Where(x=>x.ProjectId != 0).GroupBy(x=>x.ProjectId).OrderBy(group => group.Key).Where(group => group.Count() > 1).Any() == true)
        {
            // Rows without a project are ignored; two rows for project 7 fail even when each
            // weight is valid.
            this.Form.errorProviderForm.SetError(this.Form.tbmWeightToAllocate, ValvoNia.Base.Traduction.TradWord("SSM_SET_SEVERAL_TIMES_PROJECT_VALUE"));
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Sends the output with only the rows that have a project and a positive weight. The API
    /// returns the movements it created; the first one of type Output becomes the SaveResult with
    /// its id, and null is returned when none comes back.
    /// </summary>
    private SaveResult StockOutputSave()
    {
        var stockOutputViewModel = this._stockOutputViewModel.ModelObject as StockMovementDto;
        stockOutputViewModel.Projects = this._stockMovementProjectViewModelList?.Where(x => x.ProjectId != 0 && x.Weight > 0).Select(x=>x.ModelObject as StockMovementProjectDto).ToList();
        List<IStockMovementDto> stockMovementDto = this._stockContext.StockMgrApiCaller.SaveStockOutput(stockOutputViewModel);

        // retour du résultat
        if (stockMovementDto != null && stockMovementDto.Count > 0)
        {
            var output = stockMovementDto.FirstOrDefault(mvt => mvt.MvtType == StockMovementType.Output);
            if (output != null)
                return new SaveResult(output, output.Id);
        }

        return null;
    }
}
