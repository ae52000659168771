/*
 * Wraps a booking DTO for editing. Most properties either read the DTO directly or lazily build
 * and cache a child view model (contract, project, profile, material, treatment, product, storage,
 * location, tracking, plate offcut) from the DTO's navigation object. Setters store the new
 * wrapper and push its concrete DTO through SetPropertyValue with a PropertySetter factory, except
 * that profile, material, treatment and product go through SetStockArticlePart onto the booking's
 * stock article. The overridden RaisePropertyChanged keeps foreign-key ids in step and resets the
 * stock article identity and tracking when an article part changes, and it is skipped entirely
 * while the owning list has list-changed events turned off. OnPropertyReverting drops the matching
 * cached wrapper so the next read rebuilds it, and the Initial* properties expose a snapshot taken
 * by the DTO constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class BookingViewModel : ViewModelObjectBase<IBookingDto>, IReadOnlyPropertyObject
    {
        #region Fields

        /// <summary>
        /// Owning list, read by RaisePropertyChanged to decide whether notifications and their id
        /// bookkeeping run at all; null when the booking is not attached to a list, in which case
        /// notifications always run.
        /// </summary>
        private BookingViewModelList viewModelList_viewModelList;
        /// <summary>
        /// The wrapped DTO, fixed in a constructor and returned by ModelObject; every property
        /// reads from or writes into it.
        /// </summary>
        private readonly IBookingDto modelObject_bookingDto;
        /// <summary>
        /// Used only when the Tracking getter builds its TrackingViewModel.
        /// </summary>
        private readonly bool objectService_isValuationEnabled;
        /// <summary>
        /// Lazily built wrapper caches, one per navigation property. Null means "not built yet", so
        /// the getter tries again from the DTO, and OnPropertyReverting sets them back to null to
        /// force a rebuild.
        /// </summary>
        private ContractViewModel value_contract;
        private ProjectViewModel value_project;
        private ProfileViewModel value_profile;
        private MaterialViewModel value_material;
        private TreatmentViewModel value_treatment;
        private ProductViewModel value_product;
        private StorageViewModel value_storage;
        private LocationViewModel value_location;
        private TrackingViewModel value_tracking;
        private PlateOffcutViewModel value_plateOffcut;
        /// <summary>
        /// Snapshot fields filled only by the DTO constructor. Ids become -1 when the navigation
        /// object was null, and all of them stay at their defaults (0) with the parameterless
        /// constructor.
        /// </summary>
        private readonly int initialStockArticleId_int;
        private readonly int initialLocationId_int;
        private readonly double initialLength_dbl;
        private readonly double initialWidth_dbl;
        private readonly int initialPlateOffcutId_int;
        private readonly int initialTrackingId_int;
        private readonly double initialQuantity_dbl;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts from an empty BookingDto and takes no snapshot, so every Initial* property
        /// reports 0 for a booking made this way.
        /// </summary>
        public BookingViewModel(bool isValuationEnabled)
        {
            this.objectService_isValuationEnabled = isValuationEnabled;
            this.modelObject_bookingDto = new BookingDto();
        }

        public BookingViewModel(bool isValuationEnabled, IBookingDto booking)
        {
            // The check runs before anything is stored, so a null booking leaves no partly filled
            // fields behind.
            if (booking == null) throw new ArgumentNullException(@"booking");
            this.objectService_isValuationEnabled = isValuationEnabled;
            this.modelObject_bookingDto = booking;
            this.initialStockArticleId_int = booking.StockArticleId;
            // Example: a booking without a Location stores -1 here, while a Location with Id 7
            // stores 7; the offcut and tracking ids below follow the same rule.
            this.initialLocationId_int = booking.Location?.Id ?? -1;
            this.initialLength_dbl = booking.Length;
            this.initialWidth_dbl = booking.Width;
            this.initialPlateOffcutId_int = booking.PlateOffcut?.Id ?? -1;
            this.initialTrackingId_int = booking.Tracking?.Id ?? -1;
            this.initialQuantity_dbl = booking.Quantity;
        }

        #endregion

        #region Properties

        internal BookingViewModelList ViewModelList
        {
            get
            {
                return this.viewModelList_viewModelList;
            }
            set
            {
                this.viewModelList_viewModelList = value;
            }
        }

        #region ISupportInitializeNotification
        public bool HasError
        {
            get
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region ModelObject

        #region IBookingDto

        public override int Id
        {
            get
            {
                return this.ModelObject.Id;
            }
        }

        public int StockArticleId
        {
            get
            {
                return this.ModelObject.StockArticleId;
            }
        }

        public int CompanyId
        {
            get
            {
                return this.ModelObject.CompanyId;
            }
            set
            {
                // The guard makes assigning the current company id a no-op, so no change
                // notification is sent for it.
                if (this.ModelObject.CompanyId != value)
                {
                    this.ModelObject.CompanyId = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets Contract
        /// </summary>
        public ContractViewModel Contract
        {
            get
            {
                // Built on first read from the DTO's Contract and cached. While the DTO has no
                // contract the cache stays null, and later reads check the DTO again.
                if (this.value_contract == null && this.ModelObject.Contract != null)
                {
                    this.value_contract = new ContractViewModel(this.ModelObject.Contract);
                }
                return this.value_contract;
            }
            set
            {
                // Compares through the getter, so a contract held only by the DTO is wrapped first
                // and then compared with the incoming value.
                if (this.Contract != value)
                {
                    this.value_contract = value;
                    // The wrapper's model is passed on as ContractDto. The as cast gives null both
                    // for a null wrapper and for a model of another type, and that null is what
                    // SetPropertyValue receives.
                    if (this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Contract));
                        }, this.value_contract?.ModelObject as ContractDto, propertyName: @"Contract"))
                    {
                        // Contract and Project are mutually exclusive: setting one clears the
                        // other. Only a non-null value clears the other, so clearing one never
                        // calls back into this setter.
                        if (this.value_contract != null) Project = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string ContractName
        {
            get
            {
                // Reads the name from the DTO, not from the cached wrapper; null when the booking
                // has no contract.
                var option = this.ModelObject?.Contract;
                return option == null ? default(string) : option.Name;
            }
        }

        /// <summary>
        /// Gets or sets Project
        /// </summary>
        public ProjectViewModel Project
        {
            get
            {
                if (this.value_project == null && this.ModelObject.Project != null)
                {
                    this.value_project = new ProjectViewModel(this.ModelObject.Project);
                }
                return this.value_project;
            }
            set
            {
                if (this.Project != value)
                {
                    this.value_project = value;
                    if (this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Project));
                        }, this.value_project?.ModelObject as ProjectDto, propertyName: @"Project"))
                    {
                        // Mirrors the Contract rule: a non-null project clears the contract, and
                        // clearing the project leaves the contract as it is.
                        if (this.value_project != null) Contract = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string ProjectName
        {
            get
            {
                var option = this.ModelObject?.Project;
                return option == null ? default(string) : option.Name;
            }
        }

        /// <summary>
        /// Gets NestingNumber
        /// </summary>
        public int? NestingNumber
        {
            get
            {
                var option = this.ModelObject;
                return option == null ? default(int?) : option.NestingNumber;
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string FabJobName
        {
            get
            {
                // Guarded against a null ModelObject like the other name getters; null when there
                // is no DTO.
                var option = this.ModelObject;
                return option == null ? default(string) : option.FabJobName;
            }
        }

        /// <summary>
        /// Gets or sets PlateOffcut
        /// </summary>
        public PlateOffcutViewModel PlateOffcut
        {
            get
            {
                if (this.value_plateOffcut == null && this.ModelObject.PlateOffcut != null)
                {
                    this.value_plateOffcut = new PlateOffcutViewModel(this.ModelObject.PlateOffcut);
                }
                return this.value_plateOffcut;
            }
            set
            {
                if (this.value_plateOffcut != value)
                {
                    this.value_plateOffcut = value;
                    // The result is ignored: changing the offcut has no follow-up on other
                    // properties.
                    this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.PlateOffcut));
                        }, this.value_plateOffcut?.ModelObject as PlateOffcutDto, propertyName: @"PlateOffcut");
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string PlateOffcutName
        {
            get
            {
                var option = this.ModelObject?.PlateOffcut;
                return option == null ? default(string) : option.Name;
            }
        }

        public bool PlateOffcutEnabled
        {
            get
            {
                // Every condition must hold. Example: a plate profile, a material, a storage, a
                // location and Length 2000 with Width 0 gives false until a positive width is
                // entered; a non-plate profile always gives false here.
                return this.Profile != null && this.Material != null && this.Storage != null && this.Location != null && this.Length > 0 && this.IsPlate && this.Width > 0;
            }
        }

        #region StockArticle

        #region profile

        /// <summary>
        /// Gets or sets Profile
        /// </summary>
        public ProfileViewModel Profile
        {
            get
            {
                // Profile lives on the stock article, so a booking with no article, or an article
                // with no profile, leaves the cache null.
                if (this.value_profile == null && this.ModelObject.StockArticle?.Profile != null)
                {
                    this.value_profile = new ProfileViewModel(this.ModelObject.StockArticle.Profile);
                }
                return this.value_profile;
            }
            set
            {
                if (this.value_profile != value)
                {
                    this.value_profile = value;
                    // Routed through SetStockArticlePart, which also keeps ProfileId equal to the
                    // new DTO's Id, or null when the profile is cleared.
                    this.SetStockArticlePart<IProfileDto>(sa => sa.Profile, (sa, v) => { sa.Profile = v; sa.ProfileId = v?.Id; }, this.value_profile?.ModelObject as ProfileDto, @"Profile");
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string ProfileName
        {
            get
            {
                // Walks booking, stock article and profile with direct casts to the concrete DTO
                // types; an article or profile of another type throws InvalidCastException instead
                // of giving null.
                string option;
                var option2 = this.ModelObject;
                if (option2 == null)
                {
                    option = default(string);
                }
                else
                {
                    var option3 = ((IBookingDto)option2).StockArticle;
                    if (option3 == null)
                    {
                        option = default(string);
                    }
                    else
                    {
                        var option4 = ((StockArticleDto)option3).Profile;
                        if (option4 == null)
                        {
                            option = default(string);
                        }
                        else
                        {
                            option = ((ProfileDto)option4).Name;
                        }
                    }
                }
                // Falls back to the wrapper's name when the DTO chain gives null. Example: with no
                // stock article the chain gives null, and Profile is null as well because its
                // getter reads the same article, so the result is null.
                return option ?? this.Profile?.Name;
            }
        }

        #endregion

        #region Material

        /// <summary>
        /// Gets or sets Material
        /// </summary>
        public MaterialViewModel Material
        {
            get
            {
                if (this.value_material == null && this.ModelObject.StockArticle?.Material != null)
                {
                    this.value_material = new MaterialViewModel(this.ModelObject.StockArticle.Material);
                }
                return this.value_material;
            }
            set
            {
                if (this.value_material != value)
                {
                    this.value_material = value;
                    // Same routing as Profile: the material goes onto the stock article and
                    // MaterialId follows its Id, or null when cleared.
                    this.SetStockArticlePart<IMaterialDto>(sa => sa.Material, (sa, v) => { sa.Material = v; sa.MaterialId = v?.Id; }, this.value_material?.ModelObject as MaterialDto, @"Material");
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string MaterialName
        {
            get
            {
                // Same walk as ProfileName, ending at the article's material, with the same direct
                // casts.
                string option;
                var option2 = this.ModelObject;
                if (option2 == null)
                {
                    option = default(string);
                }
                else
                {
                    var option3 = ((IBookingDto)option2).StockArticle;
                    if (option3 == null)
                    {
                        option = default(string);
                    }
                    else
                    {
                        var option4 = ((StockArticleDto)option3).Material;
                        if (option4 == null)
                        {
                            option = default(string);
                        }
                        else
                        {
                            option = ((MaterialDto)option4).Name;
                        }
                    }
                }
                return option ?? this.Material?.Name;
            }
        }

        #endregion

        #region Treatment

        /// <summary>
        /// Gets or sets Treatment
        /// </summary>
        public TreatmentViewModel Treatment
        {
            get
            {
                if (this.value_treatment == null && this.ModelObject.StockArticle?.Treatment != null)
                {
                    this.value_treatment = new TreatmentViewModel(this.ModelObject.StockArticle.Treatment);
                }
                return this.value_treatment;
            }
            set
            {
                if (this.value_treatment != value)
                {
                    this.value_treatment = value;
                    // Same routing as Profile, keeping TreatmentId in step with the new treatment.
                    this.SetStockArticlePart<TreatmentDto>(sa => sa.Treatment, (sa, v) => { sa.Treatment = v; sa.TreatmentId = v?.Id; }, this.value_treatment?.ModelObject as TreatmentDto, @"Treatment");
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string TreatmentName
        {
            get
            {
                // Same walk as ProfileName, ending at the article's treatment.
                string option;
                var option2 = this.ModelObject;
                if (option2 == null)
                {
                    option = default(string);
                }
                else
                {
                    var option3 = ((IBookingDto)option2).StockArticle;
                    if (option3 == null)
                    {
                        option = default(string);
                    }
                    else
                    {
                        var option4 = ((StockArticleDto)option3).Treatment;
                        if (option4 == null)
                        {
                            option = default(string);
                        }
                        else
                        {
                            option = ((TreatmentDto)option4).Name;
                        }
                    }
                }
                return option ?? this.Treatment?.Name;
            }
        }

        #endregion

        #region Product

        /// <summary>
        /// Gets or sets Product
        /// </summary>
        public ProductViewModel Product
        {
            get
            {
                if (this.value_product == null && this.ModelObject.StockArticle?.Product != null)
                {
                    this.value_product = new ProductViewModel(this.ModelObject.StockArticle.Product);
                }
                return this.value_product;
            }
            set
            {
                if (this.value_product != value)
                {
                    this.value_product = value;
                    // Among the article parts only Product also raises its Name property, and only
                    // when SetStockArticlePart reports a real change.
                    if (this.SetStockArticlePart<IProductDto>(sa => sa.Product, (sa, v) => { sa.Product = v; sa.ProductId = v?.Id; }, this.value_product?.ModelObject as ProductDto, @"Product"))
                    {
                        this.RaisePropertyChanged(@"ProductName");
                    }
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string ProductName
        {
            get
            {
                string option;
                var option2 = this.ModelObject;
                if (option2 == null)
                {
                    option = default(string);
                }
                else
                {
                    // Reaches the product with a null-conditional step instead of the separate
                    // article check used by the other part names.
                    var option3 = ((IBookingDto)option2).StockArticle?.Product;
                    if (option3 == null)
                    {
                        option = default(string);
                    }
                    else
                    {
                        option = ((ProductDto)option3).Name;
                    }
                }
                return option ?? this.Product?.Name;
            }
        }
        #endregion

        #endregion

        public DateTime BookingDateTime
        {
            get
            {
                return this.ModelObject.BookingDateTime;
            }
            set
            {
                // No equality guard here: every assignment goes to SetPropertyValue, which decides
                // whether anything changed. Quantity, Length, Width, Status and the comments
                // follow the same pattern.
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.BookingDateTime));
                        }, value, propertyName: @"BookingDateTime");
            }
        }

        /// <summary>
        /// These values never change after construction, unlike StockArticleId, which
        /// RaisePropertyChanged resets to 0 when an article part changes.
        /// </summary>
        public int InitialStockArticleId
        {
            get
            {
                return this.initialStockArticleId_int;
            }
        }

        public int InitialLocationId
        {
            get
            {
                return this.initialLocationId_int;
            }
        }

        public double InitialLength
        {
            get
            {
                return this.initialLength_dbl;
            }
        }

        public double InitialWidth
        {
            get
            {
                return this.initialWidth_dbl;
            }
        }

        public int InitialPlateOffcutId
        {
            get
            {
                return this.initialPlateOffcutId_int;
            }
        }

        public int InitialTrackingId
        {
            get
            {
                return this.initialTrackingId_int;
            }
        }

        public double InitialQuantity
        {
            get
            {
                return this.initialQuantity_dbl;
            }
        }

        public double Quantity
        {
            get
            {
                return this.ModelObject.Quantity;
            }
            set
            {
                // Quantity is stored as given; no range check is made in this setter.
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Quantity));
                        }, value, propertyName: @"Quantity");
            }
        }

        public double? OptionOriginalQuantity
        {
            get
            {
                return this.ModelObject.OptionOriginalQuantity;
            }
            set
            {
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.OptionOriginalQuantity));
                        }, value, propertyName: @"OptionOriginalQuantity");
            }
        }

        public double Length
        {
            get
            {
                return this.ModelObject.Length.ToDouble();
            }
            set
            {
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Length));
                        }, value, propertyName: @"Length");
            }
        }

        public double Width
        {
            get
            {
                // Converted the same way as Length.
                return this.ModelObject.Width.ToDouble();
            }
            set
            {
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Width));
                        }, value, propertyName: @"Width");
            }
        }

        public BookingStatus Status
        {
            get
            {
                return this.ModelObject.Status;
            }
            set
            {
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Status));
                        }, value, propertyName: @"Status");
            }
        }

        #region Storage

        /// <summary>
        /// Gets or sets Storage
        /// </summary>
        public StorageViewModel Storage
        {
            get
            {
                // Built from the booking's own Storage, not from the location's storage.
                if (this.value_storage == null && this.ModelObject.Storage != null)
                {
                    this.value_storage = new StorageViewModel(this.ModelObject.Storage);
                }
                return this.value_storage;
            }
            set
            {
                StorageDto setValue;
                if (this.value_storage != value)
                {
                    this.value_storage = value;
                    setValue = this.value_storage?.ModelObject as StorageDto;

                    // The location check below runs only when SetPropertyValue reports that the
                    // storage changed.
                    if (this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Storage));
                        }, setValue, propertyName: @"Storage"))
                    {
                        // Reference check on the location's own storage DTO. Example: switching to
                        // another storage while the location belongs to the old one clears
                        // Location, and setting Storage to null clears any location that has a
                        // storage.
                        if (this.Location != null && this.Location.ModelObject.Storage != setValue) this.Location = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string StorageName
        {
            get
            {
                var option = this.ModelObject;
                if (option == null) return default(string);
                var option1 = ((IBookingDto)option).Storage;
                if (option1 == null) return default(string);
                return ((StorageDto)option1).Name;
            }
        }

        #endregion

        #region Location

        /// <summary>
        /// Gets or sets Location
        /// </summary>
        public LocationViewModel Location
        {
            get
            {
                // Built from the DTO's Location and cached like the other wrappers.
                if (this.value_location == null && this.ModelObject.Location != null)
                {
                    this.value_location = new LocationViewModel(this.ModelObject.Location);
                }
                return this.value_location;
            }
            set
            {
                LocationDto setValue;
                if (this.value_location != value)
                {
                    this.value_location = value;
                    setValue = this.value_location?.ModelObject as LocationDto;
                    // The storage follow-up runs only when SetPropertyValue reports a change.
                    if (this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Location));
                        }, setValue, propertyName: @"Location"))
                    {
                        // Choosing a location also selects the location's storage, wrapped in a
                        // new StorageViewModel; a location without a storage, or clearing the
                        // location, leaves Storage untouched. The Storage setter then compares the
                        // location with that storage, and if it clears the location, this setter
                        // receives null, which ends the chain.
                        if (setValue != null)
                        {
                            if (setValue.Storage != null)
                            {
                                this.Storage = new StorageViewModel(setValue.Storage);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string LocationName
        {
            get
            {
                var option = this.ModelObject;
                if (option == null) return default(string);
                var option1 = ((IBookingDto)option).Location;
                if (option1 == null) return default(string);
                return ((LocationDto)option1).Name;
            }
        }

        #endregion

        #region Tracking

        /// <summary>
        /// Gets or sets Tracking
        /// </summary>
        public TrackingViewModel Tracking
        {
            get
            {
                if (this.value_tracking == null && this.ModelObject.Tracking != null)
                {
                    // The DTO's tracking is cast to ITrackingDto and wrapped together with the
                    // valuation flag given to the constructor.
                    this.value_tracking = new TrackingViewModel(this.objectService_isValuationEnabled, (ITrackingDto)this.ModelObject.Tracking);
                }
                return this.value_tracking;
            }
            set
            {
                if (this.value_tracking != value)
                {
                    this.value_tracking = value;
                    // Without a follow-up: a new tracking does not change the other properties.
                    this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Tracking));
                        }, this.value_tracking?.ModelObject as TrackingDto, propertyName: @"Tracking");
                }
            }
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string TrackingName
        {
            get
            {
                // Shows the tracking's Number rather than a name.
                var option = this.ModelObject.Tracking;
                return option == null ? default(string) : option.Number;
            }
        }

        public bool TrackingEnabled
        {
            get
            {
                // && binds tighter than ||, so this reads ((Profile and Material and Length > 0)
                // or Product) and Storage and Location. Example: a product with a storage and a
                // location and no profile is enabled, and a profile and material with Length 0 and
                // no product are not.
                var enabled = (this.Profile != null && this.Material != null && this.Length > 0 || this.Product != null) && this.Storage != null && this.Location != null;
                // A plate profile additionally needs a positive width. Example: a plate with
                // Length 3000 and Width 0 stays disabled.
                if (enabled && this.Profile != null && this.IsPlate)
                {
                    enabled &= this.Width > 0;
                }
                return enabled;
            }
        }

        public bool BookingQuantityEnabled
        {
            get
            {
                // Adds the need for a chosen tracking on top of TrackingEnabled, which already
                // requires the storage and location checked again here.
                return this.TrackingEnabled && this.Tracking != null && this.Storage != null && this.Location != null;
            }
        }
        #endregion

        /// <summary>
        /// The booking's profile, material, treatment and product are its stock article's parts
        /// (the article is made when the booking has none yet); a changed part is raised like a
        /// booking property, so the article identity is reset in RaisePropertyChanged.
        /// </summary>
        private bool SetStockArticlePart<TDto>(Func<StockArticleDto, TDto> getPart, Action<StockArticleDto, TDto> setPart, TDto value, string propertyName) where TDto : class
        {
            // Creates an empty article when the booking has none, even when the value then turns
            // out to be unchanged. Example: clearing Profile on a booking without an article
            // leaves an empty StockArticleDto and returns false.
            if (this.ModelObject.StockArticle == null) this.ModelObject.StockArticle = new StockArticleDto();
            // With the class constraint, == here is a reference comparison of the current part and
            // the new DTO.
            if (getPart(this.ModelObject.StockArticle) == value) return false;
            setPart(this.ModelObject.StockArticle, value);
            // Raising the part's own name lets RaisePropertyChanged reset the article identity and
            // clear the tracking.
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        #region Referential

        public bool IsPlate
        {
            get
            {
                var option = this.Profile;
                // False without a profile; otherwise decided by the profile's category, which
                // feeds PlateOffcutEnabled and TrackingEnabled.
                return option != null && option.ModelObject.Category.IsPlate();
            }
        }

        #endregion

        #endregion

        #endregion

        #region IDisplayableObject
        [TradKeyWord("Booking")]
        public override string DisplayName
        {
            get
            {
                // Uses the stock article's name when there is one, else the translated word for
                // "Booking" followed by the booking's Id.
                return this.ModelObject.StockArticle?.Name ?? $"{ValvoNia.Base.Traduction.TradWord("Booking")} { this.Id }";
            }
        }
        #endregion

        public override IBookingDto ModelObject
        {
            get
            {
                return this.modelObject_bookingDto;
            }
        }


        public int FabJobStatus
        {
            get
            {
                if (this.ModelObject != null)
                {
                    // Returns 1 for either of the two MefStatusFilter values tested, and 0 for any
                    // other status or a missing DTO.
                    if (this.ModelObject.FabJobStatus == MefStatusFilter.Termine || this.ModelObject.FabJobStatus == MefStatusFilter.Enproduction) return 1;
                }
                return 0;
            }
        }

        /// <summary> Obtient ou défini le commentaire 1 du stockage </summary>
        public string Comment1
        {
            get
            {
                return this.ModelObject.Comment1;
            }
            set
            {
                // Passed straight to SetPropertyValue, like Comment2 and Comment3 below.
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Comment1));
                        }, value, propertyName: @"Comment1");
            }
        }

        /// <summary> Obtient ou défini le commentaire 2 du stockage </summary>
        public string Comment2
        {
            get
            {
                return this.ModelObject.Comment2;
            }
            set
            {
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Comment2));
                        }, value, propertyName: @"Comment2");
            }
        }

        /// <summary> Obtient ou défini le commentaire 3 du stockage </summary>
        public string Comment3
        {
            get
            {
                return this.ModelObject.Comment3;
            }
            set
            {
                this.SetPropertyValue(() =>
                        {
                            return new PropertySetter<IBookingDto>(this, nameof(IBookingDto.Comment3));
                        }, value, propertyName: @"Comment3");
            }
        }

        /// <summary>
        /// Drops the cached wrapper for the reverted property so the getter rebuilds it from the
        /// restored DTO.
        /// </summary>
        public override void OnPropertyReverting(string propertyName)
        {
            // The base class handles the revert first; the matching cache is cleared after that.
            base.OnPropertyReverting(propertyName);
            // The names compared here must match the propertyName strings the setters pass on. Any
            // other name clears no cache.
            if (propertyName == @"Contract")
            {
                this.value_contract = null;
            }
            else
            {
                if (propertyName == @"Project")
                {
                    this.value_project = null;
                }
                else
                {
                    if (propertyName == @"Profile")
                    {
                        this.value_profile = null;
                    }
                    else
                    {
                        if (propertyName == @"Material")
                        {
                            this.value_material = null;
                        }
                        else
                        {
                            if (propertyName == @"Treatment")
                            {
                                this.value_treatment = null;
                            }
                            else
                            {
                                if (propertyName == @"Tracking")
                                {
                                    this.value_tracking = null;
                                }
                                else if (propertyName == @"Product")
                                {
                                    this.value_product = null;
                                }
                                else if (propertyName == @"Storage")
                                {
                                    this.value_storage = null;
                                }
                                else if (propertyName == @"Location")
                                {
                                    this.value_location = null;
                                }
                                else if (propertyName == @"PlateOffcut")
                                {
                                    this.value_plateOffcut = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletion is allowed for every booking.
        /// </summary>
        public bool CanDeleteObject()
        {
            return true;
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                var read = this.ViewModelList.IsReadOnly;
                return true;
            }
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The whole method is skipped, id bookkeeping included, while the owning list has
            // RaiseListChangedEvents off; with no list it always runs.
            if (this.ViewModelList == null || this.ViewModelList.RaiseListChangedEvents != false)
            {
                // A null property name skips the bookkeeping and is passed to the base as is.
                if (propertyName != null)
                {
                    switch (propertyName)
                    {
                        case @"Storage":
                            // Keeps the location's StorageId equal to the booking's storage.
                            // Example: storage Id 5 sets it to 5, and clearing the storage sets
                            // -1; a booking without a location skips this.
                            if (this.ModelObject.Location != null)
                            {
                                ILocationDto locationDto = this.ModelObject.Location;
                                locationDto.StorageId = this.ModelObject?.Storage?.Id ?? -1;
                            }
                            break;
                        case @"Contract":
                            // ContractId follows the contract DTO, and becomes null when the
                            // contract is cleared.
                            this.ModelObject.ContractId = this.ModelObject?.Contract?.Id;
                            break;
                        case @"Project":
                            // ProjectId follows the project DTO the same way.
                            this.ModelObject.ProjectId = this.ModelObject?.Project?.Id;
                            break;
                        case @"Profile":
                        case @"Product":
                        case @"Material":
                        case @"Treatment":
                            // A changed article part makes the booking's article a new one: both
                            // ids go to 0, the name is emptied and the tracking is cleared. This
                            // needs a non-null StockArticle, which SetStockArticlePart creates
                            // before raising; Tracking is not a case here, so clearing it does not
                            // come back into this branch.
                            this.ModelObject.StockArticleId = 0;
                            this.ModelObject.StockArticle.Id = 0;
                            this.ModelObject.StockArticle.Name = string.Empty;
                            this.Tracking = null;
                            break;
                    }
                }

                // The base is raised only after the bookkeeping, so listeners already see the
                // updated ids.
                base.RaisePropertyChanged(propertyName);
            }
        }
    }
}
