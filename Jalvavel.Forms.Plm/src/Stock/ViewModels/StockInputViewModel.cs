/*
 * Wraps one stock movement DTO as an editable, notifying view model for a stock input: it either
 * builds a new manual input movement or wraps an existing one, and it exposes the movement's
 * article parts, storage, location, tracking, project, contract and valuation fields. Reference
 * properties lazily wrap the DTO's linked objects in child view models and cache them. Setters
 * write back through SetPropertyValue with a PropertySetter path on the DTO. The
 * RaisePropertyChanged override then resets the stock article when its defining parts change,
 * keeps the location's storage aligned and recomputes weight and, when valuation is enabled,
 * amount, before passing the notification on.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// Exposes a stock movement DTO to the form: values are read straight from ModelObject, while
    /// reference properties cache child view models built from it on first read.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class StockInputViewModel : ViewModelObjectBase<IStockMovementDto>,
        IReadOnlyPropertyObject
    {
        /// <summary>
        /// Owning list; while its RaiseListChangedEvents is false, RaisePropertyChanged returns
        /// early, which skips both the recomputations and the notification.
        /// </summary>
        private StockInputViewModelList _viewModelList;
        internal StockInputViewModelList ViewModelList
        {
            get { return _viewModelList; }
            set { _viewModelList = value; }
        }

        /// <summary>
        /// Wrapped DTO, set by either constructor and returned by ModelObject.
        /// </summary>
        private IStockMovementDto _model;
        /// <summary>
        /// Fixed at construction; decides whether RaisePropertyChanged recomputes Amount and is
        /// passed to each TrackingViewModel this class builds.
        /// </summary>
        private readonly bool _isValuationEnabled;

        #region Construction

        /// <summary>
        /// Starts a new movement with type Input and origin Manual; every other DTO field keeps its
        /// default until a setter writes it.
        /// </summary>
        public StockInputViewModel(bool isValuationEnabled)
        {
            _isValuationEnabled = isValuationEnabled;
            _model = new StockMovementDto()
            {
                MvtType = StockMovementType.Input,
                MvtOrigin = StockMovementOrigin.Manual
            };
        }

        /// <summary>
        /// Wraps an existing movement as is and rejects a null DTO with ArgumentNullException.
        /// </summary>
        public StockInputViewModel(bool isValuationEnabled, IStockMovementDto stockInput)
        {
            if (stockInput == null)
                throw new ArgumentNullException("stockInput");

            _isValuationEnabled = isValuationEnabled;
            _model = stockInput;
        }

        #endregion Construction

        /// <summary>
        /// Constant false: this view model never reports an error state by itself.
        /// </summary>
        public bool HasError
        {
            get { return false; }
        }

        #region Id & Company

        /// <summary>
        /// Gets the StockInputViewModel identifier.
        /// </summary>
        public override int Id
        {
            get { return ModelObject.Id; }
        }

        /// <summary>
        /// Writes the DTO directly rather than through SetPropertyValue, and raises CompanyId only
        /// when the value actually differs.
        /// </summary>
        public int CompanyId
        {
            get { return ModelObject.CompanyId; }
            set
            {
                if (ModelObject.CompanyId != value)
                {
                    ModelObject.CompanyId = value;
                    RaisePropertyChanged("CompanyId");
                }
            }
        }

        #endregion Id & Company

        #region StockArticle

        #region Profile

        private ProfileViewModel _profile;
        /// <summary>
        /// Built once from ModelObject.Profile and then served from the cache, so later changes to
        /// the DTO's profile are not seen until the setter replaces or clears the cached instance.
        /// </summary>
        public ProfileViewModel Profile
        {
            get
            {
                if (_profile == null && ModelObject.Profile != null)
                {
                    _profile = new ProfileViewModel(ModelObject.Profile);
                }

                return _profile;
            }
            // Passes the selected profile's DTO, or null when cleared, to the StockArticle.Profile
            // path under the name Profile, which RaisePropertyChanged treats as an article change.
            set
            {
                if (_profile != value)
                {
                    _profile = value;
                    SetPropertyValue(() =>
                        new PropertySetter<IStockMovementDto>(this, "StockArticle.Profile"),
                        _profile?.ModelObject as ProfileDto,
                        "Profile", true);
                }
            }
        }

        /// <summary>
        /// Prefers the name held on the DTO's stock article and falls back to the cached Profile
        /// view model when any link in that chain is null.
        /// </summary>
        public string ProfileName
        {
            get { return ModelObject?.StockArticle?.Profile?.Name ?? Profile?.Name; }
        }

        #endregion Profile

        #region Material

        private MaterialViewModel _material;
        /// <summary>
        /// Cached like Profile: wrapped from ModelObject.Material on first read and written back to
        /// StockArticle.Material under the name Material.
        /// </summary>
        public MaterialViewModel Material
        {
            get
            {
                if (_material == null && ModelObject.Material != null)
                {
                    _material = new MaterialViewModel(ModelObject.Material);
                }

                return _material;
            }
            set
            {
                if (_material != value)
                {
                    _material = value;
                    SetPropertyValue(() =>
                        new PropertySetter<IStockMovementDto>(this, "StockArticle.Material"),
                        _material?.ModelObject as MaterialDto,
                        "Material", true);
                }
            }
        }

        public string MaterialName
        {
            get { return ModelObject?.StockArticle?.Material?.Name ?? Material?.Name; }
        }

        #endregion Material

        #region Treatment

        private TreatmentViewModel _treatment;
        public TreatmentViewModel Treatment
        {
            get
            {
                // Unlike Profile and Material, the treatment is read from the stock article, and
                // the null-conditional means a missing article yields no treatment instead of an
                // exception.
                if (_treatment == null && ModelObject.StockArticle?.Treatment != null)
                {
                    _treatment = new TreatmentViewModel(ModelObject.StockArticle.Treatment);
                }

                return _treatment;
            }
            set
            {
                if (_treatment != value)
                {
                    _treatment = value;
                    SetPropertyValue(() =>
                        new PropertySetter<IStockMovementDto>(this, "StockArticle.Treatment"),
                        _treatment?.ModelObject as TreatmentDto,
                        "Treatment", true);
                }
            }
        }

        public string TreatmentName
        {
            get { return ModelObject?.StockArticle?.Treatment?.Name ?? Treatment?.Name; }
        }

        #endregion Treatment

        #region Product

        private ProductViewModel _product;
        public ProductViewModel Product
        {
            get
            {
                // Read from the stock article like Treatment; a Product change recomputes weight
                // but is not in the amount list of RaisePropertyChanged.
                if (_product == null && ModelObject.StockArticle?.Product != null)
                {
                    _product = new ProductViewModel(ModelObject.StockArticle.Product);
                }

                return _product;
            }
            set
            {
                if (_product != value)
                {
                    _product = value;
                    SetPropertyValue(() =>
                        new PropertySetter<IStockMovementDto>(this, "StockArticle.Product"),
                        _product?.ModelObject as ProductDto,
                        "Product", true);
                }
            }
        }

        public string ProductName
        {
            get { return ModelObject?.StockArticle?.Product?.Name ?? Product?.Name; }
        }

        #endregion Product

        #endregion StockArticle

        #region InputDateTime

        public override IStockMovementDto ModelObject
        {
            get { return _model; }
        }

        /// <summary>
        /// Reads MvtDateTime but passes InputDate as the notification name to SetPropertyValue.
        /// </summary>
        public DateTime InputDateTime
        {
            get { return ModelObject.MvtDateTime; }
            set { SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "MvtDateTime"), value, "InputDate", true); }
        }

        #endregion InputDateTime

        #region Quantity

        /// <summary>
        /// Setter routes to the Quantity path with the name InputQuantity.
        /// </summary>
        public double Quantity
        {
            get { return ModelObject.Quantity; }
            set { SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Quantity"), value, "InputQuantity", true); }
        }

        #endregion Quantity

        #region Length, Width, Weight

        public double Length
        {
            get { return ModelObject.Length.ToDouble(0); }
            set { SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Length"), value, "InputLength", true); }
        }

        public double Width
        {
            get { return ModelObject.Width.ToDouble(0); }
            set { SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Width"), value, "InputWidth", true); }
        }

        /// <summary>
        /// False when no profile is selected; otherwise the answer comes from IsPlate on the
        /// profile's category.
        /// </summary>
        public bool IsPlate
        {
            get
            {
                var profile = Profile;

                if (profile == null)
                    return false;

                return profile.ModelObject.Category.IsPlate();
            }
        }

        #endregion Length, Width, Weight

        #region Storage

        private StorageViewModel _storage;
        public StorageViewModel Storage
        {
            get
            {
                if (_storage == null && ModelObject.Storage != null)
                {
                    _storage = new StorageViewModel(ModelObject.Storage);
                }

                return _storage;
            }
            // Setting a storage may clear the location, and setting a location may set the
            // storage, so the two setters call each other in one direction each.
            set
            {
                if (_storage != value)
                {
                    _storage = value;
                    var storage = _storage?.ModelObject as StorageDto;
                    var bRet = SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Storage"), storage, "InputStorage", true);
                    // When SetPropertyValue reports true, a location that belongs to another
                    // storage object is dropped, so a location never points outside the chosen
                    // storage.
                    if (bRet)
                    {
                        if (Location != null && Location.ModelObject.Storage != storage)
                            Location = null;
                    }
                }
            }
        }

        public string StorageName
        {
            get { return ModelObject?.Storage?.Name ?? Storage?.Name; }
        }

        #endregion Storage

        #region Location

        private LocationViewModel _location;
        public LocationViewModel Location
        {
            get
            {
                if (_location == null && ModelObject.Location != null)
                {
                    _location = new LocationViewModel(ModelObject.Location);
                }

                return _location;
            }
            // After a location is accepted, its own storage becomes the selected storage; the
            // Storage setter then compares that storage with the location's and keeps the location
            // when they match.
            set
            {
                if (_location != value)
                {
                    _location = value;
                    var location = _location?.ModelObject as LocationDto;
                    var bRet = SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Location"), location, "InputLocation", true);
                    if (bRet)
                    {
                        if (location != null)
                        {
                            if (location.Storage != null)
                            {
                                // A new StorageViewModel is built from the location's storage
                                // instead of reusing the cached one.
                                Storage = new StorageViewModel(location.Storage);
                            }
                        }
                    }
                }
            }
        }

        public string LocationName
        {
            get { return ModelObject?.Location?.Name ?? Location?.Name; }
        }

        #endregion Location

        #region Tracking

        private TrackingViewModel _tracking;
        public TrackingViewModel Tracking
        {
            get
            {
                if (_tracking == null && ModelObject.Tracking != null)
                {
                    // Tracking view models get the valuation flag and Unite.Number in addition to
                    // the DTO.
                    _tracking = new TrackingViewModel(_isValuationEnabled, ModelObject.Tracking, Unite.Number);
                }

                return _tracking;
            }
            set
            {
                if (_tracking != value)
                {
                    _tracking = value;
                    SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Tracking"), _tracking?.ModelObject as TrackingDto, "Tracking", true);
                }
            }
        }

        public string TrackingName
        {
            // Reads the number straight from the DTO's tracking, not from the cached Tracking view
            // model.
            get { return ModelObject.Tracking == null ? null : ModelObject.Tracking.Number; }
        }
        
        /// <summary>
        /// Tracking can only be chosen once both profile and material are known.
        /// </summary>
        public bool TrackingEnabled
        {
            get { return (Profile != null && Material != null); }
        }
        #endregion Tracking

        #region NewTrackingRollingNumber

        /// <summary>
        /// Kept only on this view model: it is not written to the DTO and raises no notification.
        /// </summary>
        private string _newTrackingRollingNumber;

        public string NewTrackingRollingNumber
        {
            get { return _newTrackingRollingNumber; }
            set { _newTrackingRollingNumber = value; }
        }

        #endregion NewTrackingRollingNumber

        #region DisplayName

        [TradKeyWord("Entrée")]
        public override string DisplayName
        {
            // Formats the movement type and date; for example an input movement yields the enum
            // name Input followed by the date in the current culture's default format.
            get
            {
                if (ModelObject != null)
                {
                    return String.Format("{0} {1}", ModelObject.MvtType, ModelObject.MvtDateTime);
                }
                return "Entrée";
            }
        }

        #endregion DisplayName

        #region Editable Property

        /// <summary>
        /// Quantity can be edited only after all four steps are in place: profile and material,
        /// then tracking, storage and location; any missing step returns false.
        /// </summary>
        public bool InputQuantityEnabled
        {
            get
            {
                if (TrackingEnabled)
                {
                    if (Tracking != null)
                    {
                        if (Storage != null)
                        {
                            return Location != null;
                        }
                    }
                }

                return false;
            }
        }

        #endregion Editable Property

        #region Project

        private ProjectViewModel _project;
        /// <summary>
        /// Lazily wraps ModelObject.Project and writes the selected project's DTO to the Project
        /// path.
        /// </summary>
        public ProjectViewModel Project
        {
            get
            {
                if (_project == null && ModelObject.Project != null)
                {
                    _project = new ProjectViewModel(ModelObject.Project);
                }

                return _project;
            }
            set
            {
                if (_project != value)
                {
                    _project = value;
                    SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Project"), _project?.ModelObject as ProjectDto, "Project", true);
                }
            }
        }

        #endregion Project

        #region Weight, Unit, Price

        /// <summary>
        /// Weight is normally derived by RaisePropertyChanged from quantity and article; a manual
        /// write here goes through the Weight path, and Weight is listed as an input of the amount
        /// computation.
        /// </summary>
        public double Weight
        {
            get { return ModelObject.Weight.ToDouble(0); }
            set { SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Weight"), value, "Weight", true); }
        }

        private UnitViewModel _unit;
        public UnitViewModel Unit
        {
            get
            {
                if (_unit == null && ModelObject.StockArticle?.ValuationUnit != null)
                {
                    _unit = new UnitViewModel(ModelObject.StockArticle.ValuationUnit);
                }

                return _unit;
            }
            // Writes the valuation unit directly on the DTO rather than through SetPropertyValue,
            // creating an empty stock article first when none exists yet.
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    var unit = _unit?.ModelObject as UnitDto;
                    try
                    {
                        if (ModelObject.StockArticle == null)
                        {
                            ModelObject.StockArticle = new StockArticleDto();
                        }

                        // A ValidationException thrown by this assignment is caught and logged
                        // under the UPDATE STOCK INPUT ERROR tag, so the form keeps running.
                        ModelObject.StockArticle.ValuationUnit = unit;
                        // Raising Unit recomputes Amount when valuation is enabled; UnitId is
                        // raised so its dependent display refreshes too.
                        RaisePropertyChanged("Unit");
                        RaisePropertyChanged("UnitId");
                    }
                    catch (ValidationException e)
                    {
                        //uniquement sur l'input
                        ValvoNia.Base.Log.WriteLog(e, "UPDATE STOCK INPUT ERROR");
                    }
                }
            }
        }

        /// <summary>
        /// Null when the stock article or its valuation unit is missing.
        /// </summary>
        public int? UnitId
        {
            get { return ModelObject?.StockArticle?.ValuationUnit?.Id ?? null; }
        }

        /// <summary>
        /// Prefers the DTO's valuation unit name and falls back to the cached Unit view model.
        /// </summary>
        public string UnitName
        {
            get { return ModelObject?.StockArticle?.ValuationUnit?.Name ?? Unit?.Name; }
        }

        /// <summary>
        /// The setter also raises InputPrice explicitly after SetPropertyValue.
        /// </summary>
        public double Price
        {
            get { return ModelObject.Price.ToDouble(0); }
            set
            {
                SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Price"), value, "InputPrice", true);
                RaisePropertyChanged("InputPrice");
            }
        }

        /// <summary>
        /// Amount is normally computed by RaisePropertyChanged; Amount itself is not in either
        /// recompute list, so raising it here triggers no further computation.
        /// </summary>
        public double Amount
        {
            get { return ModelObject.Amount.ToDouble(0); }
            set
            {
                SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Amount"), value, "Amount", true);
                RaisePropertyChanged("Amount");
            }
        }

        #endregion Weight, Unit, Price

        #region Contract

        private ContractViewModel _contract;
        /// <summary>
        /// Lazily wraps ModelObject.Contract and writes the selected contract's DTO to the Contract
        /// path.
        /// </summary>
        public ContractViewModel Contract
        {
            get
            {
                if (_contract == null && ModelObject.Contract != null)
                {
                    _contract = new ContractViewModel(ModelObject.Contract);
                }

                return _contract;
            }
            set
            {
                if (_contract != value)
                {
                    _contract = value;
                    SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "Contract"), _contract?.ModelObject as ContractDto, "Contract", true);
                }
            }
        }

        #endregion Contract

        #region IsDirectOutput

        /// <summary>
        /// Passes straight through to the DTO's IsDirectOutput flag via SetPropertyValue.
        /// </summary>
        public bool IsDirectOutput
        {
            get { return ModelObject.IsDirectOutput; }
            set { SetPropertyValue(() => new PropertySetter<IStockMovementDto>(this, "IsDirectOutput"), value, "IsDirectOutput", true); }
        }

        #endregion IsDirectOutput

        #region IPropertyObject members

        #region CanDeleteObject

        /// <summary>
        /// Determines whether this instance can delete object.
        /// On ne sait pas supprimer une entrée de stock.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can delete object; otherwise, <c>false</c>.
        /// </returns>
        public bool CanDeleteObject()
        {
            // Constant false: a stock input can never be deleted through this object.
            return false;
        }

        #endregion CanDeleteObject

        #region IsReadonlyProperty

        /// <summary>
        /// Returns true for every property name, so every property is reported as read-only
        /// whatever name is asked.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        #endregion IsReadonlyProperty

        #region RaisePropertyChanged

        #region Double computation using RaisePropertyChanged

        /// <summary>
        /// Runs for every notification this class raises. The order matters: the article reset
        /// comes first, then weight, then amount, and the base notification comes last, so
        /// listeners only see values that are already recomputed.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Skip the notification while the linked list suspends its change events.
            if (ViewModelList != null && ViewModelList.RaiseListChangedEvents == false)
                return;

            #region Storage, Profile, Material, Treatment or Product Property Case

            // With no storage selected, the location's StorageId becomes -1.
            if (propertyName == "Storage")
            {
                // Align the location storage with the selected storage
                if (ModelObject.Location != null)
                    ModelObject.Location.StorageId = ModelObject.Storage?.Id ?? -1;
            }
            else if (propertyName == "Profile" ||
                propertyName == "Material" ||
                propertyName == "Treatment" ||
                propertyName == "Product")
            {
                // Reset the stock article and its tracking for each modification
                ModelObject.StockArticleId = 0;
                // The stock article object is kept but its Id and Name are cleared, so the changed
                // profile, material, treatment or product no longer refers to the article that was
                // stored before.
                ModelObject.StockArticle.Id = 0;
                ModelObject.StockArticle.Name = string.Empty;
                // A tracking belongs to one article, so it is cleared through the Tracking setter
                // whenever the article definition changes.
                Tracking = null;
            }

            #endregion Storage, Profile, Material, Treatment or Product Property Case

            #region Weight, Amount Computation

            // Check if the property changed is a field necessary for weight computation
            if (propertyName == "Profile" ||
                propertyName == "Material" ||
                propertyName == "Treatment" ||
                propertyName == "Product" ||
                propertyName == "Length" ||
                propertyName == "Width" ||
                propertyName == "Quantity")
                ModelObject.Weight = GetComputedWeight();

            // Weight is recomputed before this block, so an amount derived from Weight uses the
            // new value; Product changes weight here but does not trigger a new amount.
            if (_isValuationEnabled)
            {
                // Check if the property changed is a field necessary for amount computation
                if (propertyName == "Profile" ||
                    propertyName == "Material" ||
                    propertyName == "Treatment" ||
                    propertyName == "Unit" ||
                    propertyName == "Price" ||
                    propertyName == "Length" ||
                    propertyName == "Width" ||
                    propertyName == "Weight" ||
                    propertyName == "Quantity")
                    ModelObject.Amount = GetComputedAmount();
            }

            #endregion Weight, Amount Computation

            // Raised last, with the original name, after the DTO fields above are updated.
            base.RaisePropertyChanged(propertyName);
        }

        #endregion Double computation using RaisePropertyChanged

        #region Pending members

        /// <summary>
        /// Quantity times the unit weight of the stock article for the given length and width, as
        /// computed by HelperStock; for example quantity 3 with a unit weight of 12.5 gives 37.5.
        /// </summary>
        public double GetComputedWeight()
        {
            return ModelObject.Quantity * HelperStock.GetStockArticleWeight(ModelObject.StockArticle, ModelObject.Length.ToDoubleEx(), ModelObject.Width.ToDoubleEx());
        }

        /// <summary>
        /// Delegates to HelperStock with the quantity, the valuation unit's category and
        /// coefficient, and the raw price, length, width and weight fields; without a stock article
        /// or valuation unit, null is passed for category and coefficient.
        /// </summary>
        public double GetComputedAmount()
        {
            return HelperStock.GetStockArticleAmount(ModelObject.Quantity, ModelObject.StockArticle?.ValuationUnit?.Category, ModelObject.StockArticle?.ValuationUnit?.Coefficient, ModelObject.Price, ModelObject.Length, ModelObject.Width, ModelObject.Weight);
        }

        #endregion Pending members

        #endregion RaisePropertyChanged

        #endregion IPropertyObject members
    }
}
