/*
 * Wraps one stock output movement DTO so a form can edit it. The DTO's fields become bindable
 * properties, and its related entities become child view models that are created only when first
 * read. Each reference setter stores the view model, passes its DTO to SetPropertyValue and, when
 * that returns true, adjusts a dependent property. Contract and project clear each other, a
 * storage that does not own the current location clears it, and a location brings in its own
 * storage; the offcut storage and location pair behaves the same way. Change notifications pass
 * through the RaisePropertyChanged override, which copies foreign keys into the DTO and resets the
 * stock article and tracking when an article-defining selection changes. Flags such as
 * TrackingEnabled and PlateOffcutEnabled are worked out again on each read from the current
 * selections.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ValvoNia.Single;
using ValvoNia.Base.Data;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class StockOutputViewModel
        : ViewModelObjectBase<IStockMovementDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// The DTO being edited. Only the constructors assign it, and the second one rejects null,
        /// so members read it without null checks.
        /// </summary>
        private IStockMovementDto modelObject;
        /// <summary>
        /// Cached wrappers around the DTO's related objects. Each getter builds its wrapper on
        /// first read when the DTO holds the object, and each setter replaces the wrapper before
        /// writing the DTO.
        /// </summary>
        private ProjectViewModel project;
        private ContractViewModel contract;
        private ProfileViewModel profile;
        private MaterialViewModel material;
        private TreatmentViewModel treatment;
        private ProductViewModel product;
        private StorageViewModel storage;
        private LocationViewModel location;
        private TrackingViewModel tracking;
        private PlateOffcutViewModel plateOffcut;
        private StorageViewModel offcutStorage;
        private LocationViewModel offcutLocation;
        /// <summary>
        /// Passed unchanged to every TrackingViewModel this class creates.
        /// </summary>
        private readonly bool isValuationEnabled;
        /// <summary>
        /// This field and offcutWeight live only in this view model: they are not written to the
        /// DTO and raise no change notification.
        /// </summary>
        private ZalneBex.Stock.IStockArticleDto stockArticle;
        private double offcutWeight;

        /// <summary>
        /// When this is set and its RaiseListChangedEvents is false, RaisePropertyChanged returns
        /// at once, so no DTO key sync happens and no notification is raised.
        /// </summary>
        internal StockOutputViewModelList ViewModelList { get; set; }

        /// <summary>
        /// Constant; no state of the movement makes this true.
        /// </summary>
        public bool HasError
        {
            get
            {
                return false;
            }
        }

        public override int Id => this.ModelObject.Id;

        /// <summary>
        /// Writes the DTO directly and notifies only when the value really changes, without going
        /// through SetPropertyValue.
        /// </summary>
        public int CompanyId
        {
            get => this.ModelObject.CompanyId;
            set
            {
                if (this.ModelObject.CompanyId != value)
                {
                    this.ModelObject.CompanyId = value;
                    this.RaisePropertyChanged(nameof(this.CompanyId));
                }
            }
        }

        public ContractViewModel Contract
        {
            get
            {
                // The wrapper is built only once. While the cache holds a value, a Contract object
                // placed on the DTO by other code is not picked up here.
                if (this.contract == null && this.ModelObject.Contract is not null)
                    this.contract = new ContractViewModel(this.ModelObject.Contract);
                return this.contract;
            }
            set
            {
                if (this.contract != value)
                {
                    this.contract = value;
                    // Contract and project exclude each other: a contract that is actually stored
                    // clears the project, and the Project setter clears the contract in turn.
                    // Clearing one leaves the other alone, so the two setters do not ping-pong.
                    if (this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Contract)), value is not null ? value.ModelObject as ContractDto : default, nameof(this.Contract)) && value is not null)
                        this.Project = null;
                }
            }
        }

        /// <summary>
        /// Reads the DTO, not the cached wrapper, so it reflects whatever contract the DTO
        /// currently holds.
        /// </summary>
        public string ContractName => this.ModelObject.Contract?.Name;

        public ProjectViewModel Project
        {
            get
            {
                if (this.project == null && this.ModelObject.Project is not null)
                    this.project = new ProjectViewModel(this.ModelObject.Project);
                return this.project;
            }
            set
            {
                if (this.project != value)
                {
                    this.project = value;
                    // The same rule as Contract, seen from the other side. Storing a non-null
                    // project clears the contract through its setter, and that null value then
                    // leaves the project in place.
                    if (this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Project)), value is not null ? value.ModelObject as ProjectDto : default, nameof(this.Project)) && value is not null)
                        this.Contract = null;
                }
            }
        }

        public string ProjectName => this.ModelObject.Project?.Name;

        public PlateOffcutViewModel PlateOffcut
        {
            get
            {
                if (this.plateOffcut == null && this.ModelObject.PlateOffcut is not null)
                    this.plateOffcut = new PlateOffcutViewModel(this.ModelObject.PlateOffcut);
                return this.plateOffcut;
            }
            set
            {
                if (this.plateOffcut != value)
                {
                    this.plateOffcut = value;
                    this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(PlateOffcut)), value is not null ? value.ModelObject as PlateOffcutDto : default, nameof(this.PlateOffcut));
                }
            }
        }

        public string PlateOffcutName => this.ModelObject?.PlateOffcut?.Name;

        /// <summary>
        /// True only for a plate profile that also has material, storage, location and both
        /// dimensions positive. For example, length 2000 with width 0 gives false.
        /// </summary>
        public bool PlateOffcutEnabled =>
            this.Profile != null &&
            this.Material != null &&
            this.Storage != null &&
            this.Location != null &&
            this.Length > 0d &&
            this.IsPlate &&
            this.Width > 0d;

        /// <summary>
        /// When a change notification named Profile reaches RaisePropertyChanged, the stock article
        /// id is reset and tracking is cleared. Material, Treatment and Product behave the same.
        /// </summary>
        public ProfileViewModel Profile
        {
            get
            {
                if (this.profile == null && this.ModelObject.Profile is not null)
                    this.profile = new ProfileViewModel(this.ModelObject.Profile);
                return this.profile;
            }
            set
            {
                if (this.profile != value)
                {
                    this.profile = value;
                    this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Profile)), value is not null ? value.ModelObject as ProfileDto : default, nameof(this.Profile));
                }
            }
        }

        /// <summary>
        /// Prefers the profile of the movement's stock article. The selected Profile's name is used
        /// only when the article or its profile is missing: with an article profile named A and a
        /// selected profile named B, this returns A. Material, treatment and product names use the
        /// same fallback.
        /// </summary>
        public string ProfileName => this.ModelObject?.StockArticle?.Profile?.Name ?? this.Profile?.Name;

        public MaterialViewModel Material
        {
            get
            {
                if (this.material == null && this.ModelObject.Material is not null)
                    this.material = new MaterialViewModel(this.ModelObject.Material);
                return this.material;
            }
            set
            {
                if (this.material != value)
                {
                    this.material = value;
                    this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Material)), value is not null ? value.ModelObject as MaterialDto : default, nameof(this.Material));
                }
            }
        }

        public string MaterialName => this.ModelObject?.StockArticle?.Material?.Name ?? this.Material?.Name;

        public TreatmentViewModel Treatment
        {
            get
            {
                if (this.treatment == null && this.ModelObject.Treatment is not null)
                    this.treatment = new TreatmentViewModel(this.ModelObject.Treatment);
                return this.treatment;
            }
            set
            {
                if (this.treatment != value)
                {
                    this.treatment = value;
                    this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Treatment)), value is not null ? value.ModelObject as TreatmentDto : default, nameof(this.Treatment));
                }
            }
        }

        public string TreatmentName => this.ModelObject?.StockArticle?.Treatment?.Name ?? this.Treatment?.Name;

        public ProductViewModel Product
        {
            get
            {
                if (this.product == null && this.ModelObject.Product is not null)
                    this.product = new ProductViewModel(this.ModelObject.Product);
                return this.product;
            }
            set
            {
                if (this.product != value)
                {
                    this.product = value;
                    this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Product)), value is not null ? value.ModelObject as ProductDto : default, nameof(this.Product));
                }
            }
        }

        public string ProductName => this.ModelObject?.StockArticle?.Product?.Name ?? this.Product?.Name;

        public override IStockMovementDto ModelObject => this.modelObject;

        /// <summary>
        /// Maps to the DTO's MvtDateTime. The setter passes the DTO member's name rather than this
        /// property's name.
        /// </summary>
        public DateTime OutputDateTime
        {
            get => this.ModelObject.MvtDateTime;
            set
            {
                this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(IStockMovementDto.MvtDateTime)), value);
            }
        }

        public double Quantity
        {
            get => this.ModelObject.Quantity;
            set
            {
                this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Quantity)), value);
            }
        }

        public double Length
        {
            get => this.ModelObject.Length.ToDouble();
            set
            {
                this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Length)), value);
            }
        }

        public double Width
        {
            get => this.ModelObject.Width.ToDouble();
            set
            {
                this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Width)), value);
            }
        }

        public double ScrapLength
        {
            get => this.ModelObject.ScrapLength.ToDouble();
            set
            {
                this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(ScrapLength)), value);
            }
        }

        public double ScrapWidth
        {
            get => this.ModelObject.ScrapWidth.ToDouble();
            set
            {
                this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(ScrapWidth)), value);
            }
        }

        public bool HasBooking => this.ModelObject.HasBooking;

        /// <summary>
        /// False when no profile is selected; otherwise the answer comes from the IsPlate extension
        /// on the profile's category.
        /// </summary>
        public bool IsPlate => this.Profile?.ModelObject.Category.IsPlate() ?? false;

        public StorageViewModel Storage
        {
            get
            {
                if (this.storage == null && this.ModelObject.Storage is not null)
                    this.storage = new StorageViewModel(this.ModelObject.Storage);
                return this.storage;
            }
            set
            {
                if (this.storage != value)
                {
                    this.storage = value;
                    // The as cast yields null for a view model whose DTO is not a StorageDto, so
                    // such a storage reaches the DTO as null.
                    StorageDto arg = value is null ? null : value.ModelObject as StorageDto;
                    // The location is kept only when its own storage is the very same object as
                    // the new storage DTO; any other storage, including null, clears it. When this
                    // setter is reached from the Location setter, this.Location already returns
                    // the newly assigned location.
                    if (this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Storage)), arg, nameof(this.Storage)) && this.Location != null && !ReferenceEquals(this.Location.ModelObject.Storage, arg))
                        this.Location = null;
                }
            }
        }

        public string StorageName => this.ModelObject?.Storage?.Name;

        public LocationViewModel Location
        {
            get
            {
                if (this.location == null && this.ModelObject.Location is not null)
                    this.location = new LocationViewModel(this.ModelObject.Location);
                return this.location;
            }
            set
            {
                if (this.location != value)
                {
                    // Assigned before SetPropertyValue so that the Storage setter, called below,
                    // tests this new location rather than the old one when deciding whether to
                    // clear it.
                    this.location = value;
                    LocationDto arg = value is null ? null : value.ModelObject as LocationDto;
                    // A location brings its storage along: if it has one, Storage is set to a new
                    // wrapper around that object. The Storage setter then keeps the location only
                    // if the wrapper's DTO is the same object the location holds.
                    if (this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Location)), arg, nameof(this.Location)) && !(arg is null) && arg.Storage is not null)
                        this.Storage = new StorageViewModel(arg.Storage);
                }
            }
        }

        public string LocationName => this.ModelObject?.Location?.Name;

        public TrackingViewModel Tracking
        {
            get
            {
                if (this.tracking == null && this.ModelObject.Tracking is not null)
                    this.tracking = new TrackingViewModel(this.isValuationEnabled, (ITrackingDto)this.ModelObject.Tracking, Unite.None);
                return this.tracking;
            }
            set
            {
                if (this.tracking != value)
                {
                    this.tracking = value;
                    this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(Tracking)), value is not null ? value.ModelObject as TrackingDto : default, nameof(this.Tracking));
                }
            }
        }

        public string TrackingName => this.ModelObject.Tracking?.Number;

        /// <summary>
        /// Requires storage and location, plus either a product or a profile with material and a
        /// positive length; a plate profile also needs a positive width. Example: a product with
        /// storage and location but no profile gives true, while a plate profile with material,
        /// length 1500 and width 0 gives false even when storage and location are set.
        /// </summary>
        public bool TrackingEnabled
        {
            get
            {
                bool enabled = ((Profile != null && Material != null && Length > 0d) || Product != null) &&
                    Storage != null && Location != null;
                if (enabled && Profile != null && IsPlate)
                    enabled &= Width > 0d;
                return enabled;
            }
        }

        /// <summary>
        /// Built from the movement type and date. The second branch applies only when ModelObject
        /// is null.
        /// </summary>
        [TradKeyWord("Sortie")]
        public override string DisplayName =>
            this.ModelObject is not null
                ? string.Format("输出 {0} {1}", (object)this.ModelObject.MvtType, (object)this.ModelObject.MvtDateTime)
                : "New Output";

        /// <summary>
        /// Adds the need for a selected tracking on top of TrackingEnabled.
        /// </summary>
        public bool OutputQuantityEnabled
        {
            get => TrackingEnabled && Tracking != null && Storage != null && Location != null;
        }

        public ZalneBex.Stock.IStockArticleDto StockArticle
        {
            get => this.stockArticle;
            set => this.stockArticle = value;
        }

        /// <summary>
        /// A null DTO weight reads as 0. The setter compares against the nullable value, so
        /// assigning 0 to a null weight still stores 0 and raises a notification.
        /// </summary>
        public double Weight
        {
            get => this.ModelObject.Weight ?? 0;
            set
            {
                if (this.ModelObject.Weight != value)
                {
                    this.ModelObject.Weight = value;
                    this.RaisePropertyChanged(nameof(this.Weight));
                }
            }
        }

        public double OffcutWeight
        {
            get => this.offcutWeight;
            set => this.offcutWeight = value;
        }

        /// <summary>
        /// Maps to the DTO's ScrapWeight under a different name, and notifies only under
        /// WeightToAllocate.
        /// </summary>
        public double WeightToAllocate
        {
            get => this.ModelObject.ScrapWeight;
            set
            {
                if (this.ModelObject.ScrapWeight != value)
                {
                    this.ModelObject.ScrapWeight = value;
                    this.RaisePropertyChanged(nameof(this.WeightToAllocate));
                }
            }
        }

        /// <summary>
        /// Works like Storage, for the offcut: a new offcut storage that does not own the current
        /// offcut location clears it.
        /// </summary>
        public StorageViewModel OffcutStorage
        {
            get
            {
                if (this.offcutStorage == null && this.ModelObject.OffcutStorage is not null)
                    this.offcutStorage = new StorageViewModel(this.ModelObject.OffcutStorage);
                return this.offcutStorage;
            }
            set
            {
                if (this.offcutStorage != value)
                {
                    this.offcutStorage = value;
                    StorageDto arg = value is null ? null : value.ModelObject as StorageDto;
                    if (this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(OffcutStorage)), arg, nameof(this.OffcutStorage)) && this.OffcutLocation != null && !ReferenceEquals(this.OffcutLocation.ModelObject.Storage, arg))
                        this.OffcutLocation = null;
                }
            }
        }

        /// <summary>
        /// Works like Location. The field is assigned before SetPropertyValue for the same reason,
        /// and a new offcut location that has a storage sets OffcutStorage to a wrapper around that
        /// storage.
        /// </summary>
        public LocationViewModel OffcutLocation
        {
            get
            {
                if (this.offcutLocation == null && this.ModelObject.OffcutLocation is not null)
                    this.offcutLocation = new LocationViewModel(this.ModelObject.OffcutLocation);
                return this.offcutLocation;
            }
            set
            {
                if (this.offcutLocation != value)
                {
                    this.offcutLocation = value;
                    LocationDto arg = value is null ? null : value.ModelObject as LocationDto;
                    if (this.SetPropertyValue(() => new Jalvavel.Processes.Api.Model.ViewModels.PropertySetter<ZalneBex.Stock.IStockMovementDto>((Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectPropertyChanged<ZalneBex.Stock.IStockMovementDto>)this, nameof(OffcutLocation)), arg, nameof(this.OffcutLocation)) && !(arg is null) && arg.Storage is not null)
                        this.OffcutStorage = new StorageViewModel(arg.Storage);
                }
            }
        }

        /// <summary>
        /// Starts a new manual output movement on a fresh DTO; all other DTO fields keep their
        /// defaults.
        /// </summary>
        public StockOutputViewModel(bool isValuationEnabled)
        {
            this.isValuationEnabled = isValuationEnabled;
            this.modelObject = new StockMovementDto()
            {
                MvtType = StockMovementType.Output,
                MvtOrigin = StockMovementOrigin.Manual
            };
        }

        /// <summary>
        /// Wraps an existing movement DTO and edits it in place; null throws ArgumentNullException.
        /// </summary>
        public StockOutputViewModel(bool isValuationEnabled, IStockMovementDto stockOutput)
        {
            if (stockOutput == null)
                throw new ArgumentNullException(nameof(stockOutput));
            this.isValuationEnabled = isValuationEnabled;
            this.modelObject = stockOutput;
        }

        /// <summary>
        /// Always false, whatever the movement's state.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Reports every property as read-only, whatever name is passed.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Notifications for this view model pass through here. The switch keeps the DTO's ids and
        /// dependent objects in step before the base class publishes the change.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The suppression check comes first, so while list events are off the id fields below
            // are not synchronised either.
            if (this.ViewModelList is not null && !this.ViewModelList.RaiseListChangedEvents)
                return;
            switch (propertyName)
            {
                // The location's StorageId follows the new storage and becomes -1 when no storage
                // is set. Nothing changes when the movement has no location.
                case "Storage":
                    if (this.ModelObject.Location is not null)
                        this.ModelObject.Location.StorageId = this.ModelObject?.Storage?.Id ?? -1;
                    break;
                // ContractId becomes null when the contract is cleared. The Project case does the
                // same with ProjectId.
                case "Contract":
                    this.ModelObject.ContractId = this.ModelObject?.Contract?.Id;
                    break;
                case "Project":
                    this.ModelObject.ProjectId = this.ModelObject?.Project?.Id;
                    break;
                // A change to any of these four selections means the chosen stock article no
                // longer matches, so its id is set to 0.
                case "Profile":
                case "Product":
                case "Material":
                case "Treatment":
                    this.ModelObject.StockArticleId = 0;
                    // The stock article object, when the movement holds one, is reset as well.
                    if (this.ModelObject.StockArticle is not null)
                    {
                        this.ModelObject.StockArticle.Name = string.Empty;
                        this.ModelObject.StockArticle.Id = 0;
                    }
                    // Goes through the Tracking setter, which acts only when the cached tracking
                    // is not already null.
                    this.Tracking = null;
                    break;
            }
            // Runs for every name that passed the suppression check, after the DTO update, so
            // listeners read keys that are already synchronised.
            base.RaisePropertyChanged(propertyName);
        }
    }
}
