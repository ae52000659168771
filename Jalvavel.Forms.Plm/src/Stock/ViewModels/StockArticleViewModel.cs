/*
 * Wraps a stock article DTO for the forms layer. It exposes the article's values and names, and
 * builds child view models for profile, material, treatment, product and valuation unit from the
 * DTO's navigation objects on first read. Setting one of those children passes the DTO through
 * SetPropertyValue and raises a change notification; for profile, material, treatment and product
 * it also writes the child's Id into the DTO's key field. Storage and location live only in this
 * object and are kept consistent with each other. An owning list, when set, can make every
 * property read-only and can suppress notifications.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    class StockArticleViewModel :
        ViewModelObjectBase<IStockArticleDto>,
        IReadOnlyPropertyObject
    {
        #region Private Fields

        /// <summary>
        /// Owning list, null when the article stands alone; IsReadOnlyProperty and
        /// RaisePropertyChanged both read it.
        /// </summary>
        private StockArticleViewModelList viewModelList;
        /// <summary>
        /// Set once by the constructor, which rejects null, so the getters below can dereference
        /// ModelObject.
        /// </summary>
        private IStockArticleDto modelObject;
        /// <summary>
        /// Caches built on first read from the DTO; OnPropertyReverting clears profile, material,
        /// treatment and product so the next read rebuilds them from the reverted DTO.
        /// </summary>
        private ProfileViewModel profile;
        private MaterialViewModel material;
        private TreatmentViewModel treatment;
        private ProductViewModel product;
        private UnitViewModel valuationUnit;
        /// <summary>
        /// Storage and location are not held in the DTO, so changing them does not pass through
        /// SetPropertyValue.
        /// </summary>
        private StorageViewModel storage;
        private LocationViewModel location;

        #endregion

        #region Public Properties

        /// <summary>
        /// Set threshold since the saved off-set value
        /// </summary>
        public bool ThresholdFlag
        {
            get { return this.ModelObject.ThresholdFlag; }
        }

        internal StockArticleViewModelList ViewModelList
        {
            get { return this.viewModelList; }
            set { this.viewModelList = value; }
        }

        /// <summary>
        /// Defines if this object has validation error
        /// </summary>
        public bool HasError
        {
            // Always false; no validation is done here.
            get { return false; }
        }

        public override int Id
        {
            get { return this.ModelObject.Id; }
        }

        public string Name
        {
            get { return this.ModelObject.Name; }
        }

        [ValvoNia.Base.Attributes.TradKeyWord("StockArticle")]
        public override string DisplayName => this.Name;

        public string ExtKey
        {
            get { return this.ModelObject.ExtKey; }
            set
            {
                // The setter lambda names the DTO's ExtKey, so SetPropertyValue decides whether
                // the value changes.
                SetPropertyValue(() => new PropertySetter<IStockArticleDto>(this, nameof(this.ModelObject.ExtKey)), value);
            }
        }

        public ProfileViewModel Profile
        {
            get
            {
                // Caches only when the DTO has a Profile; if it has none, each read returns null
                // and checks again.
                if (this.profile == null && this.ModelObject.Profile != null)
                    this.profile = new ProfileViewModel(this.ModelObject.Profile);
                return this.profile;
            }
            set
            {
                // Reference comparison: assigning the same instance does nothing and raises
                // nothing.
                if (this.profile != value)
                {
                    // The cache takes the new value before SetPropertyValue runs, so it keeps that
                    // value even when the call returns false.
                    this.profile = value;
                    // The 'as' cast hands SetPropertyValue null when the child's model is not a
                    // ProfileDto. Only when the call returns true is Profile announced and the Id
                    // written: choosing a profile with Id 7 sets ProfileId to 7, and clearing it
                    // sets null.
                    if (this.SetPropertyValue(() => new PropertySetter<IStockArticleDto>(this, nameof(this.ModelObject.ProfileId)),
                        value?.ModelObject as ProfileDto))
                    {
                        this.RaisePropertyChanged(nameof(this.Profile));
                        // Set itself
                        this.ModelObject.ProfileId = value == null ? null : (int?)value.ModelObject.Id;
                    }
                }
            }
        }

        public string ProfileName
        {
            // Prefers the name on the DTO's own Profile and falls back to the view model, which
            // may hold a profile assigned through the setter.
            get => this.ModelObject?.Profile?.Name ?? this.Profile?.Name;
        }

        public MaterialViewModel Material
        {
            get
            {
                if (this.material == null && this.ModelObject.Material != null)
                    this.material = new MaterialViewModel(this.ModelObject.Material);
                return this.material;
            }
            set
            {
                if (this.material != value)
                {
                    this.material = value;
                    // Same pattern as Profile, writing MaterialId on success.
                    if (this.SetPropertyValue(() => new PropertySetter<IStockArticleDto>(this, nameof(this.ModelObject.MaterialId)),
                        value?.ModelObject as MaterialDto))
                    {
                        this.RaisePropertyChanged(nameof(this.Material));
                        // Set itself
                        this.ModelObject.MaterialId = value == null ? null : (int?)value.ModelObject.Id;
                    }
                }
            }
        }

        public string MaterialName
        {
            get => this.ModelObject?.Material?.Name ?? this.Material?.Name;
        }

        public TreatmentViewModel Treatment
        {
            get
            {
                if (this.treatment == null && this.ModelObject.Treatment != null)
                    this.treatment = new TreatmentViewModel(this.ModelObject.Treatment);
                return this.treatment;
            }
            set
            {
                if (this.treatment != value)
                {
                    this.treatment = value;
                    // Same pattern as Profile, writing TreatmentId on success.
                    if (this.SetPropertyValue(() => new PropertySetter<IStockArticleDto>(this, nameof(this.ModelObject.TreatmentId)),
                        value?.ModelObject as TreatmentDto))
                    {
                        this.RaisePropertyChanged(nameof(this.Treatment));
                        // Set itself
                        this.ModelObject.TreatmentId = value == null ? null : (int?)value.ModelObject.Id;
                    }
                }
            }
        }

        public string TreatmentName
        {
            get => this.ModelObject?.Treatment?.Name ?? this.Treatment?.Name;
        }

        public ProductViewModel Product
        {
            get
            {
                if (this.product == null && this.ModelObject.Product != null)
                    this.product = new ProductViewModel(this.ModelObject.Product);
                return this.product;
            }
            set
            {
                if (this.product != value)
                {
                    this.product = value;
                    // Same pattern as Profile, writing ProductId on success; announcing Product
                    // can also fill an empty valuation unit in RaisePropertyChanged.
                    if (this.SetPropertyValue(() => new PropertySetter<IStockArticleDto>(this, nameof(this.ModelObject.ProductId)),
                        value?.ModelObject as ProductDto))
                    {
                        this.RaisePropertyChanged(nameof(this.Product));
                        // Set itself
                        this.ModelObject.ProductId = value == null ? null : (int?)value.ModelObject.Id;
                    }
                }
            }
        }

        public string ProductName
        {
            get => this.ModelObject?.Product?.Name ?? this.Product?.Name;
        }

        public UnitViewModel ValuationUnit
        {
            get
            {
                if (this.valuationUnit == null && this.ModelObject.ValuationUnit != null)
                    this.valuationUnit = new UnitViewModel(this.ModelObject.ValuationUnit);
                return this.valuationUnit;
            }
            set
            {
                if (this.valuationUnit != value)
                {
                    this.valuationUnit = value;
                    // Unlike the other children, the setter names ValuationUnit itself, and no Id
                    // field is written afterwards.
                    if (this.SetPropertyValue(() => new PropertySetter<IStockArticleDto>(this, nameof(this.ModelObject.ValuationUnit)),
                        value?.ModelObject as UnitDto))
                    {
                        this.RaisePropertyChanged(nameof(this.ValuationUnit));
                    }
                }
            }
        }


        public string ValuationUnitName
        {
            // DTO name first, then the cached or assigned view model.
            get => this.ModelObject?.ValuationUnit?.Name ?? this.ValuationUnit?.Name;
        }

        public override IStockArticleDto ModelObject
        {
            get { return this.modelObject; }
        }

        public StorageViewModel Storage
        {
            get
            {
                // No lazy build: stays null until assigned directly or through Location.
                return this.storage;
            }
            set
            {
                if (this.storage != value)
                {
                    this.storage = value;
                    // The new storage's DTO is compared by reference with the current location's
                    // storage; on a mismatch, Location is reset to null, which raises its own
                    // notification before Storage is announced.
                    StorageDto dto = null;
                    if (this.storage != null)
                        dto = storage.ModelObject as StorageDto;
                    // However Storage is not stored in Dto, just in the upper class, so no test saved flag

                    if (this.Location != null && this.Location.ModelObject?.Storage != dto)
                        this.Location = null;

                    RaisePropertyChanged(nameof(this.Storage));
                }
            }
        }
        public LocationViewModel Location
        {
            get
            {
                return this.location;
            }
            set
            {
                if (this.location != value)
                {
                    this.location = value;
                    LocationDto dto = null;
                    // A location whose DTO carries a storage replaces Storage with a new
                    // StorageViewModel.
                    if (this.location != null)
                        dto = location.ModelObject as LocationDto;
                    // The location field is already set, so the Storage setter's mismatch check
                    // runs against the new location, not the old one.
                    if (dto != null)
                    {
                        if (dto.Storage != null)
                            this.Storage = new StorageViewModel(dto.Storage);
                    }
                    // However Storage is not stored in Dto, just in the upper class, so no test saved flag
                    RaisePropertyChanged(nameof(this.Location));
                }
            }
        }
        #endregion

        /// <summary>
        /// Rejects a null DTO, since every property reads ModelObject without a null check.
        /// </summary>
        public StockArticleViewModel(IStockArticleDto stockArticle)
        {
            if (stockArticle == null)
                throw new ArgumentNullException(nameof(stockArticle));
            this.modelObject = stockArticle;
        }

        public override void OnPropertyReverting(string propertyName)
        {
            // The base revert runs first; the cache is cleared afterwards.
            base.OnPropertyReverting(propertyName);

            // Matches the navigation names Profile, Material, Treatment and Product, not the Id
            // names the setters pass to SetPropertyValue.
            if (propertyName == nameof(this.ModelObject.Profile))
            {
                this.profile = null;
            }
            else if (propertyName == nameof(this.ModelObject.Material))
            {
                this.material = null;
            }
            else if (propertyName == nameof(this.ModelObject.Treatment))
            {
                this.treatment = null;
            }
            else if (propertyName == nameof(this.ModelObject.Product))
            {
                this.product = null;
            }
        }


        public void SetId(int newId)
        {
            // Ignores zero, negative and unchanged values: SetId(0) leaves the Id as it is, and
            // SetId(42) on article 17 sets it to 42.
            if (newId > 0 && this.ModelObject.Id != newId)
                this.ModelObject.Id = newId;
        }


        #region Business actions
        public bool CanDeleteObject()
        {
            // Always false, so this article is never offered for deletion.
            return false;
        }
        #endregion

        #region IReadOnlyPropertyObject

        /// <summary>
        /// Ignores propertyName: it returns true for every property while the owning list is
        /// read-only, and false when there is no list.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // Every property is reported as read-only while the owning list is read-only.
            return this.ViewModelList != null && this.ViewModelList.IsReadOnly ? true : false;
        }

        #endregion

        /// <summary>
        /// Notifies that a property has been changed.
        /// </summary>
        /// <param name="propertyName">Raises the event for the property name given.</param>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With list events switched off, it returns before the base call, so no notification
            // is raised and no default valuation unit is filled.
            if (this.ViewModelList != null &&
                !this.ViewModelList.RaiseListChangedEvents)
                return;
            // When a product is announced and no valuation unit is set, the product's unit is
            // copied in. That assignment goes through the ValuationUnit setter, so ValuationUnit
            // is announced before Product.
            if (propertyName == nameof(this.Product))
            {
                if (this.Product != null && this.ValuationUnit == null)
                {
                    if (this.Product.ModelObject.Unit != null)
                        this.ValuationUnit = new UnitViewModel(this.Product.ModelObject.Unit);
                }
            }
            // Every other property name goes straight to the base notification.
            base.RaisePropertyChanged(propertyName);
        }
    }




}
