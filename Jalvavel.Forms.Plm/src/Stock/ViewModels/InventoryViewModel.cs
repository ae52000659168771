/*
 * Wraps one inventory record DTO for an editable stock form, exposing its fields as notifying
 * properties and keeping related values consistent as the user edits. Storage, location, profile,
 * material, treatment, product, tracking, plate offcut, unit and supplier are lazily wrapped in
 * child view models, and when one is set, its DTO is written back into the record. Every
 * notification passes through the RaisePropertyChanged override, which syncs foreign-key IDs,
 * resets the stock article identity when a defining part changes, then recomputes weight and, when
 * valuation is enabled, the amount. The owning list, when present, decides read-only state and can
 * suppress notifications together with all of those recalculations.
 */
using System;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// Implements the settable-id and read-only interfaces through SetId and IsReadOnlyProperty
    /// below. The record is held in a private field assigned only by the constructors, and each
    /// constructor either creates a record or rejects null, so ModelObject is never null after
    /// construction.
    /// </summary>
    internal class InventoryViewModel : ViewModelObjectBase<IInventoryDto>, IReadOnlyPropertyObject, IViewModelObjectSettableId
    {
        #region properties

        #region default

        /// <summary>
        /// Owning list, null for a standalone item. When set, its IsReadOnly flag drives
        /// CanDeleteObject and IsReadOnlyProperty, and its RaiseListChangedEvents flag can silence
        /// this item's notifications along with the recalculations they trigger.
        /// </summary>
        internal InventoryViewModelList ViewModelList { get; set; }

        public override int Id => ModelObject.Id;

        public override IInventoryDto ModelObject => modelObject;

        /// <summary>
        /// Prefers the nested stock article's name and falls back to the flat StockArticleName
        /// field, so a record loaded without its article object still shows a name.
        /// </summary>
        public override string DisplayName => ModelObject.StockArticle?.Name ?? ModelObject.StockArticleName;

        /// <summary>
        /// Bypasses SetPropertyValue and raises only when the value differs. The caller-supplied
        /// name CompanyId matches no case in the override, so nothing is recomputed.
        /// </summary>
        public int CompanyId
        {
            get => ModelObject.CompanyId;
            set
            {
                if (ModelObject.CompanyId != value)
                {
                    ModelObject.CompanyId = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Unlike the other name properties in this class, these two fall back to an empty string
        /// rather than null.
        /// </summary>
        public string StorageName => ModelObject?.Storage?.Name ?? string.Empty;
        public string LocationName => ModelObject?.Location?.Name ?? string.Empty;

        public double Length
        {
            get => ModelObject.Length.ToDouble();
            // Any length change invalidates a chosen plate offcut. Clearing it through the
            // PlateOffcut setter nulls the DTO link, and the override then nulls PlateOffcutId and
            // recomputes weight from the article instead of the offcut. The null check reads the
            // getter, which may first build the cached wrapper from the DTO.
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Length)), value, nameof(Length), true);
                if (PlateOffcut != null) PlateOffcut = null;
            }
        }

        public double Width
        {
            get => ModelObject.Width.ToDouble();
            // Same offcut invalidation as Length, because an offcut is tied to both plate
            // dimensions.
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Width)), value, nameof(Width), true);
                if (PlateOffcut != null) PlateOffcut = null;
            }
        }

        public double Quantity
        {
            get => ModelObject.Quantity.ToDouble();
            // The explicit raise goes through the override, where Quantity is in both recompute
            // lists. For example, quantity going from 2 to 4 with a per-piece weight of 10 moves
            // Weight from 20 to 40, and with valuation on the amount is then rebuilt from that new
            // weight.
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Quantity)), value, nameof(Quantity), true);
                RaisePropertyChanged(nameof(Quantity));
            }
        }

        public DateTime CreationDateTime
        {
            // Exposed under a different name than the record's InventoryDateTime field. The setter
            // compares directly and raises only on a real change.
            get => ModelObject.InventoryDateTime.ToDateTime(true);
            set
            {
                if (ModelObject.InventoryDateTime != value)
                {
                    ModelObject.InventoryDateTime = value;
                    RaisePropertyChanged(nameof(CreationDateTime));
                }
            }
        }

        #endregion default

        #region ErrorMessage

        /// <summary>
        /// Cached copy of the record's error text with tab characters turned into line breaks. Null
        /// means not yet read, so a record without a message is re-read on every get, while a
        /// non-null value sticks until ResetErrorMessage clears it.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Warning tooltip built from errorMessage. It is rebuilt only when the text was just
        /// re-read or no tooltip exists yet.
        /// </summary>
        private SuperTooltipInfo superTooltipInfo;

        public SuperTooltipInfo ErrorMessage
        {
            // A record message "A\tB" becomes a tooltip body with A and B on separate lines. An
            // empty message returns null so no tooltip shows, and because an empty string is
            // cached as non-null, the record is not re-read again until reset.
            get
            {
                var hasChanged = false;
                if (errorMessage == null)
                {
                    errorMessage = ModelObject.ErrorMessage?.Replace("\t", Environment.NewLine);
                    hasChanged = true;
                }

                if (string.IsNullOrEmpty(errorMessage)) return null;

                if (superTooltipInfo == null || hasChanged)
                {
                    superTooltipInfo = new SuperTooltipInfo
                        {
                            TipType = SuperTooltipInfo.TooltipType.Warning,
                            HeaderText = "Alert",
                            BodyText = errorMessage
                        };
                }

                return superTooltipInfo;
            }
        }

        /// <summary>
        /// Reads the record directly without caching and replaces the two-character sequence
        /// backslash-t, not the tab character that ErrorMessage replaces, so the two properties can
        /// format the same source text differently.
        /// </summary>
        public string ErrorMessageText => ModelObject.ErrorMessage?.Replace(@"\t", Environment.NewLine);

        /// <summary>
        /// Get-only with an initializer, so it is true for every instance.
        /// </summary>
        public bool CanSave { get; } = true;

        #endregion ErrorMessage

        #region Storage

        /// <summary>
        /// Lazily built wrapper of the record's storage. Once built it is reused, so replacing
        /// ModelObject.Storage directly, without going through the setter, leaves this cache
        /// showing the old storage. The other wrapper fields below behave the same way.
        /// </summary>
        private StorageViewModel storage;

        public StorageViewModel Storage
        {
            get
            {
                if (storage == null)
                {
                    if (ModelObject.Storage != null)
                    {
                        storage = new StorageViewModel(ModelObject.Storage);
                    }
                }

                return storage;
            }
            set
            {
                if (storage != value)
                {
                    storage = value;

                    StorageDto modelStorage = null;

                    if (storage != null)
                    {
                        // The as cast gives null for any model that is not a StorageDto, and that
                        // null then clears the record's storage.
                        modelStorage = storage.ModelObject as StorageDto;
                    }

                    // When SetPropertyValue reports the change, a location whose own storage is
                    // not the new storage object is cleared, so location and storage do not point
                    // at different storages.
                    if (SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Storage)), modelStorage, nameof(Storage), true))
                    {
                        if (Location != null)
                        {
                            if (Location.ModelObject.Storage != modelStorage)
                            {
                                Location = null;
                            }
                        }
                    }

                    // Raising Storage reaches the override, which copies the new storage's Id into
                    // StorageId, or -1 when there is none. StorageName is raised as well so bound
                    // text refreshes.
                    RaisePropertyChanged(nameof(Storage));
                    RaisePropertyChanged(nameof(StorageName));
                }
            }
        }

        #endregion Storage

        #region Location

        private LocationViewModel location;

        public LocationViewModel Location
        {
            get
            {
                if (location == null)
                {
                    if (ModelObject.Location != null)
                    {
                        location = new LocationViewModel(ModelObject.Location);
                    }
                }

                return location;
            }
            set
            {
                if (location != value)
                {
                    // The field is assigned before Storage is set below, so the Storage setter's
                    // consistency check already sees this new location.
                    location = value;

                    LocationDto modelLocation = null;

                    if (location != null)
                    {
                        modelLocation = location.ModelObject as LocationDto;
                    }

                    if (SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Location)), modelLocation, nameof(Location), true))
                    {
                        if (modelLocation != null)
                        {
                            if (modelLocation.Storage != null)
                            {
                                // Picking a location pulls in its storage. A newly created wrapper
                                // is passed, so the Storage setter writes that storage into the
                                // record and the override syncs StorageId.
                                Storage = new StorageViewModel(modelLocation.Storage);
                            }
                        }
                    }

                    // The override maps this to LocationId, with -1 when the location was cleared.
                    RaisePropertyChanged(nameof(Location));
                    RaisePropertyChanged(nameof(LocationName));
                }
            }
        }

        #endregion Location

        #region Profile

        private ProfileViewModel profile;

        public ProfileViewModel Profile
        {
            get
            {
                if (profile == null)
                {
                    if (ModelObject.StockArticle?.Profile != null)
                    {
                        profile = new ProfileViewModel(ModelObject.StockArticle.Profile);
                    }
                }

                return profile;
            }
            set
            {
                if (profile != value)
                {
                    profile = value;

                    ProfileDto modelProfile = null;

                    if (profile != null)
                    {
                        modelProfile = profile.ModelObject as ProfileDto;
                    }

                    // The stock article is created on demand. This must happen before the raise
                    // below, because the override's Profile case writes Id and Name on
                    // StockArticle.
                    if (ModelObject.StockArticle == null)
                    {
                        ModelObject.StockArticle = new StockArticleDto();
                    }

                    ModelObject.StockArticle.ProfileId = profile?.Id;

                    ModelObject.StockArticle.Profile = modelProfile;

                    // The override answers a Profile notification by zeroing StockArticleId and
                    // the article's Id and emptying its name, so the record no longer carries the
                    // previous article's identity. It then recomputes weight and, with valuation
                    // on, the amount.
                    RaisePropertyChanged(nameof(Profile));
                    RaisePropertyChanged(nameof(ProfileName));

                    // Tracking and plate offcut were chosen for the previous article, so both are
                    // dropped. Each clear raises its own notification and ID sync.
                    if (Tracking != null) Tracking = null;
                    if (PlateOffcut != null) PlateOffcut = null;
                }
            }
        }

        /// <summary>
        /// Prefers the name on the record's nested profile and falls back to the wrapper's name.
        /// </summary>
        public string ProfileName => ModelObject?.StockArticle?.Profile?.Name ?? Profile?.Name;

        /// <summary>
        /// False without a profile; otherwise the profile's category decides. Together with
        /// positive dimensions, this gates PlateOffcutEnabled.
        /// </summary>
        public bool IsPlate => Profile?.ModelObject.Category.IsPlate() ?? false;

        #endregion Profile

        #region Material

        private MaterialViewModel material;

        public MaterialViewModel Material
        {
            get
            {
                if (material == null)
                {
                    if (ModelObject.StockArticle?.Material != null)
                    {
                        material = new MaterialViewModel(ModelObject.StockArticle.Material);
                    }
                }

                return material;
            }
            set
            {
                // Follows the same steps as Profile: create the article if missing, write the ID
                // and object, raise so the override resets the article identity and recomputes,
                // then drop tracking and offcut.
                if (material != value)
                {
                    material = value;

                    MaterialDto modelMaterial = null;

                    if (material != null)
                    {
                        modelMaterial = material.ModelObject as MaterialDto;
                    }

                    if (ModelObject.StockArticle == null)
                    {
                        ModelObject.StockArticle = new StockArticleDto();
                    }

                    ModelObject.StockArticle.MaterialId = material?.Id;

                    ModelObject.StockArticle.Material = modelMaterial;

                    RaisePropertyChanged(nameof(Material));
                    RaisePropertyChanged(nameof(MaterialName));

                    if (Tracking != null) Tracking = null;
                    if (PlateOffcut != null) PlateOffcut = null;
                }
            }
        }

        public string MaterialName => ModelObject?.StockArticle?.Material?.Name ?? Material?.Name;

        #endregion Material

        #region Treatment

        private TreatmentViewModel treatment;

        public TreatmentViewModel Treatment
        {
            get
            {
                if (treatment == null)
                {
                    if (ModelObject.StockArticle?.Treatment != null)
                    {
                        treatment = new TreatmentViewModel(ModelObject.StockArticle.Treatment);
                    }
                }

                return treatment;
            }
            set
            {
                // Same sequence as Profile and Material, since the treatment is also part of what
                // defines the stock article.
                if (treatment != value)
                {
                    treatment = value;

                    TreatmentDto model = null;

                    if (treatment != null)
                    {
                        model = treatment.ModelObject as TreatmentDto;
                    }

                    if (ModelObject.StockArticle == null)
                    {
                        ModelObject.StockArticle = new StockArticleDto();
                    }

                    ModelObject.StockArticle.TreatmentId = treatment?.Id;

                    ModelObject.StockArticle.Treatment = model;

                    RaisePropertyChanged(nameof(Treatment));
                    RaisePropertyChanged(nameof(TreatmentName));

                    if (Tracking != null) Tracking = null;
                    if (PlateOffcut != null) PlateOffcut = null;
                }
            }
        }

        public string TreatmentName => ModelObject?.StockArticle?.Treatment?.Name ?? Treatment?.Name;

        #endregion Treatment

        #region Product

        private ProductViewModel product;

        public ProductViewModel Product
        {
            get
            {
                if (product == null)
                {
                    if (ModelObject.StockArticle?.Product != null)
                    {
                        product = new ProductViewModel(ModelObject.StockArticle.Product);
                    }
                }

                return product;
            }
            set
            {
                // Same sequence as the other article parts. Product also appears in both recompute
                // lists of the override.
                if (product != value)
                {
                    product = value;

                    ProductDto model = null;

                    if (product != null)
                    {
                        model = product.ModelObject as ProductDto;
                    }

                    if (ModelObject.StockArticle == null)
                    {
                        ModelObject.StockArticle = new StockArticleDto();
                    }

                    ModelObject.StockArticle.ProductId = product?.Id;

                    ModelObject.StockArticle.Product = model;

                    RaisePropertyChanged(nameof(Product));
                    RaisePropertyChanged(nameof(ProductName));

                    if (Tracking != null) Tracking = null;
                    if (PlateOffcut != null) PlateOffcut = null;
                }
            }
        }

        public string ProductName => ModelObject?.StockArticle?.Product?.Name ?? Product?.Name;

        #endregion Product

        #region Tracking

        private TrackingViewModel tracking;

        public TrackingViewModel Tracking
        {
            get
            {
                if (tracking == null)
                {
                    if (ModelObject.Tracking != null)
                    {
                        // The wrapper gets the valuation flag current at its first access. A later
                        // SetIsValuationEnabled call only changes this class's field and does not
                        // reach an already built wrapper.
                        tracking = new TrackingViewModel(isValuationEnabled, ModelObject.Tracking);
                    }
                }

                return tracking;
            }
            set
            {
                if (tracking != value)
                {
                    tracking = value;

                    TrackingDto model = null;

                    if (tracking != null)
                    {
                        model = tracking.ModelObject as TrackingDto;
                    }

                    // Unlike the article parts, tracking is stored on the record and needs no
                    // stock article. Raising Tracking makes the override set TrackingId to the
                    // tracking's Id, or to null rather than -1 when it is cleared.
                    ModelObject.Tracking = model;

                    RaisePropertyChanged(nameof(Tracking));
                    RaisePropertyChanged(nameof(TrackingName));
                }
            }
        }

        /// <summary>
        /// Prefers the record's tracking number and falls back to the wrapper's display name.
        /// </summary>
        public string TrackingName => ModelObject.Tracking?.Number ?? Tracking?.DisplayName;

        /// <summary>
        /// Profile plus material, or a product alone, is enough. For example, material alone gives
        /// false, while material and profile without a product gives true.
        /// </summary>
        public bool TrackingEnabled => (Profile != null && Material != null) || Product != null;

        #endregion Tracking

        #region Offcut

        private PlateOffcutViewModel plateOffcut;

        public PlateOffcutViewModel PlateOffcut
        {
            get
            {
                if (plateOffcut == null)
                {
                    if (ModelObject.PlateOffcut != null)
                    {
                        plateOffcut = new PlateOffcutViewModel(ModelObject.PlateOffcut);
                    }
                }

                return plateOffcut;
            }
            set
            {
                if (plateOffcut != value)
                {
                    plateOffcut = value;

                    PlateOffcutDto modelOffcut = null;

                    if (plateOffcut != null)
                    {
                        modelOffcut = plateOffcut.ModelObject as PlateOffcutDto;
                    }

                    // The offcut link lives on the record, not on the stock article. The raise
                    // makes the override set PlateOffcutId (null when cleared) and recompute
                    // weight, and a present offcut weight there replaces the article-based weight.
                    ModelObject.PlateOffcut = modelOffcut;

                    RaisePropertyChanged(nameof(PlateOffcut));
                    RaisePropertyChanged(nameof(PlateOffcutName));
                }
            }
        }

        public string PlateOffcutName => ModelObject?.PlateOffcut?.Name;

        /// <summary>
        /// With a profile whose category is a plate, a material, length 2000 and width 1000, the
        /// result is true. Setting the width to 0 makes it false, because both dimensions must be
        /// positive.
        /// </summary>
        public bool PlateOffcutEnabled => Profile != null && Material != null && Length > 0 && IsPlate && Width > 0;

        #endregion Offcut

        #region Weight

        public double Weight
        {
            get => ModelObject.Weight.ToDouble();
            // Weight is not in the override's weight recompute list, so a manually entered weight
            // stays until a quantity, dimension, article part or offcut change overwrites it with
            // the computed value.
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Weight)), value, nameof(Weight), true);
            }
        }

        #endregion Weight

        #region Valuation

        private UnitViewModel unit;

        public UnitViewModel Unit
        {
            get
            {
                if (unit == null)
                {
                    if (ModelObject.StockArticle?.ValuationUnit != null)
                    {
                        unit = new UnitViewModel(ModelObject.StockArticle.ValuationUnit);
                    }
                }

                return unit;
            }
            set
            {
                // Unlike the other article parts, a unit change writes only the object, not an ID,
                // and leaves the article identity, tracking and offcut alone. Through the override
                // it only triggers an amount recompute when valuation is enabled.
                if (unit != value)
                {
                    unit = value;

                    UnitDto model = null;

                    if (unit != null)
                    {
                        model = unit.ModelObject as UnitDto;
                    }

                    if (ModelObject.StockArticle == null)
                    {
                        ModelObject.StockArticle = new StockArticleDto();
                    }

                    ModelObject.StockArticle.ValuationUnit = model;

                    RaisePropertyChanged(nameof(Unit));
                    RaisePropertyChanged(nameof(UnitName));
                }
            }
        }

        /// <summary>
        /// Derived from the nested unit object, so it is null whenever the article or its valuation
        /// unit is missing.
        /// </summary>
        public int? UnitId => ModelObject?.StockArticle?.ValuationUnit?.Id;

        public string UnitName => ModelObject?.StockArticle?.ValuationUnit?.Name;

        public double Price
        {
            get => ModelObject.Price.ToDouble();
            set
            {
                // A manually entered price clears IsPMP on the record. The raise that follows then
                // recomputes the amount when valuation is on.
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Price)), value, nameof(Price), true);
                ModelObject.IsPMP = false;
                RaisePropertyChanged(nameof(Price));
            }
        }

        public double Amount
        {
            get => ModelObject.Amount.ToDouble();
            // Amount is in neither recompute list, so a typed amount stays until a price, unit,
            // quantity, dimension, weight or article change recalculates it.
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Amount)), value,
                    nameof(Amount), true);
                RaisePropertyChanged(nameof(Amount));
            }
        }

        public string CertificateNumber
        {
            get => ModelObject.CertificateNumber;
            // Plain pass-throughs: the certificate and heat numbers match no override case, so
            // they affect neither IDs nor computed values.
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.CertificateNumber)), value, nameof(CertificateNumber), true);
            }
        }

        public string HeatNumbers
        {
            get => ModelObject.HeatNumbers;
            set
            {
                SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.HeatNumbers)), value, nameof(HeatNumbers), true);
            }
        }

        #endregion Valuation

        #region Supplier

        private SupplierViewModel supplier;

        public SupplierViewModel Supplier
        {
            get
            {
                if (supplier == null)
                {
                    if (ModelObject.Supplier != null)
                    {
                        supplier = new SupplierViewModel(ModelObject.Supplier);
                    }
                }

                return supplier;
            }
            set
            {
                // The supplier is written only through SetPropertyValue. The override maps a
                // Supplier notification to SupplierId, with -1 when it is cleared, and nothing
                // else in this class depends on it.
                if (supplier != value)
                {
                    supplier = value;

                    SupplierDto model = null;

                    if (supplier != null)
                    {
                        model = supplier.ModelObject as SupplierDto;
                    }

                    SetPropertyValue(() => new PropertySetter<IInventoryDto>(this, nameof(IInventoryDto.Supplier)), model, nameof(Supplier), true);
                }
            }
        }

        public string SupplierName => ModelObject.Supplier?.Name;

        #endregion Supplier

        #endregion properties

        private IInventoryDto modelObject;

        /// <summary>
        /// Gates amount computation here and is handed to the tracking wrapper. It is false for
        /// instances from the parameterless constructor.
        /// </summary>
        private bool isValuationEnabled;

        /// <summary>
        /// Starts from an empty record with valuation off and runs no initial computation.
        /// </summary>
        public InventoryViewModel()
        {
            modelObject = new InventoryDto();
        }

        public InventoryViewModel(bool isValuationEnabled)
        {
            this.isValuationEnabled = isValuationEnabled;
            modelObject = new InventoryDto();
        }

        /// <summary>
        /// Existing records get missing values filled in. A weight of zero or less is replaced by
        /// the computed weight first, because the amount formula reads the record's weight; then,
        /// with valuation enabled, an amount of zero or less is computed. These writes go straight
        /// to the DTO and raise no notification.
        /// </summary>
        public InventoryViewModel(bool isValuationEnabled, IInventoryDto inventory)
        {
            if (inventory == null) throw new ArgumentNullException(nameof(inventory));

            this.isValuationEnabled = isValuationEnabled;
            modelObject = inventory;

            if (ModelObject.Weight.ToDouble() <= 0.0)
            {
                ModelObject.Weight = GetComputedWeight();
            }

            if (ModelObject.Amount.ToDouble() <= 0.0)
            {
                if (this.isValuationEnabled)
                {
                    ModelObject.Amount = ComputeAmount().GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Only changes the flag. The stored amount is not recomputed until the next notification
        /// from the amount list.
        /// </summary>
        public void SetIsValuationEnabled(bool isValuationEnabled)
        {
            this.isValuationEnabled = isValuationEnabled;
        }

        /// <summary>
        /// Clears both the cache and the record's text, then notifies. The getter re-reads the now
        /// null message and returns null, and the tooltip is dropped so a later message builds a
        /// fresh one.
        /// </summary>
        public void ResetErrorMessage()
        {
            errorMessage = null;
            ModelObject.ErrorMessage = null;
            RaisePropertyChanged(nameof(ErrorMessage));
            superTooltipInfo = null;
        }

        /// <summary>
        /// Accepts only positive IDs and writes only on a change, raising no notification. Zero or
        /// negative values are ignored, so this method cannot reset an ID.
        /// </summary>
        public void SetId(int newId)
        {
            if (newId > 0)
            {
                if (ModelObject.Id != newId)
                {
                    ModelObject.Id = newId;
                }
            }
        }

        /// <summary>
        /// A standalone item can always be deleted; an item inside a list only while that list is
        /// not read-only.
        /// </summary>
        public bool CanDeleteObject()
        {
            var vml = ViewModelList;

            return vml == null || !vml.IsReadOnly;
        }

        /// <summary>
        /// A property is read-only only when the owning list is read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            var vml = ViewModelList;

            if (vml != null)
            {
                if (vml.IsReadOnly) return true;
            }

            return false;
        }

        #region overridings

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When the owning list has event raising turned off, the method returns before
            // anything else. ID syncing, article reset and the weight and amount recomputation are
            // then skipped for that change, not deferred.
            if (ViewModelList != null)
            {
                if (!ViewModelList.RaiseListChangedEvents)
                {
                    return;
                }
            }

            // A null name is possible only when passed explicitly, since CallerMemberName fills it
            // otherwise. It skips the ID sync switch and matches none of the lists below, so only
            // the base notification runs.
            if (propertyName != null)
            {
                // Switching on length, then on one character, only narrows the candidates; the
                // full string comparison in each branch decides. For example, Storage has length 7
                // and 'r' at index 3, so it reaches the StorageId sync, while Product and Profile
                // split on 'd' and 'f' at that same index.
                switch (propertyName.Length)
                {
                    case 7:
                        {
                            switch (propertyName[3])
                            {
                                case 'd':
                                    {
                                        if (propertyName == nameof(Product))
                                        {
                                            // These resets require StockArticle to be non-null,
                                            // and the setters that raise these names create it
                                            // first. Zeroing the IDs and emptying the name
                                            // detaches the record from the previous article's
                                            // identity.
                                            ModelObject.StockArticleId = 0;
                                            ModelObject.StockArticle.Id = 0;
                                            ModelObject.StockArticle.Name = string.Empty;
                                        }
                                    }
                                    break;
                                case 'f':
                                    {
                                        if (propertyName == nameof(Profile))
                                        {
                                            ModelObject.StockArticleId = 0;
                                            ModelObject.StockArticle.Id = 0;
                                            ModelObject.StockArticle.Name = string.Empty;
                                        }
                                    }
                                    break;
                                case 'r':
                                    {
                                        if (propertyName == nameof(Storage))
                                        {
                                            // Storage, location and supplier use -1 for none,
                                            // while tracking and plate offcut below use null.
                                            ModelObject.StorageId = ModelObject?.Storage?.Id ?? -1;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case 8:
                        {
                            switch (propertyName[0])
                            {
                                case 'L':
                                    {
                                        if (propertyName == nameof(Location))
                                        {
                                            ModelObject.LocationId = ModelObject?.Location?.Id ?? -1;
                                        }
                                    }
                                    break;
                                case 'M':
                                    {
                                        if (propertyName == nameof(Material))
                                        {
                                            ModelObject.StockArticleId = 0;
                                            ModelObject.StockArticle.Id = 0;
                                            ModelObject.StockArticle.Name = string.Empty;
                                        }
                                    }
                                    break;
                                case 'S':
                                    {
                                        if (propertyName == nameof(Supplier))
                                        {
                                            ModelObject.SupplierId = ModelObject?.Supplier?.Id ?? -1;
                                        }
                                    }
                                    break;
                                case 'T':
                                    {
                                        if (propertyName == nameof(Tracking))
                                        {
                                            ModelObject.TrackingId = ModelObject?.Tracking?.Id ?? (int?)null;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case 9:
                        {
                            if (propertyName == nameof(Treatment))
                            {
                                ModelObject.StockArticleId = 0;
                                ModelObject.StockArticle.Id = 0;
                                ModelObject.StockArticle.Name = string.Empty;
                            }
                        }
                        break;
                    case 11:
                        {
                            if (propertyName == nameof(PlateOffcut))
                            {
                                ModelObject.PlateOffcutId = ModelObject?.PlateOffcut?.Id ?? (int?)null;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            // Each of these changes a factor of the computed weight: quantity, dimensions, the
            // article parts or the offcut. Weight itself is absent, so a manual weight edit is not
            // overwritten here.
            if (propertyName == nameof(Profile) ||
                propertyName == nameof(Material) ||
                propertyName == nameof(Treatment) ||
                propertyName == nameof(Product) ||
                propertyName == nameof(PlateOffcut) ||
                propertyName == nameof(Length) ||
                propertyName == nameof(Width)
                || propertyName == nameof(Quantity))
            {
                ModelObject.Weight = GetComputedWeight();
            }

            // Amount depends on weight, so this check must stay after the weight recomputation
            // above. Weight is in the list, so a manual weight edit also refreshes the amount.
            // Product and PlateOffcut are in the list as well, since they change the weight.
            if (isValuationEnabled)
            {
                if (propertyName == nameof(Profile) ||
                    propertyName == nameof(Material) ||
                    propertyName == nameof(Treatment) ||
                    propertyName == nameof(Product) ||
                    propertyName == nameof(PlateOffcut) ||
                    propertyName == nameof(Unit) ||
                    propertyName == nameof(Price) ||
                    propertyName == nameof(Length) ||
                    propertyName == nameof(Width) ||
                    propertyName == nameof(Weight) ||
                    propertyName == nameof(Quantity))
                {
                    ModelObject.Amount = ComputeAmount().GetValueOrDefault();
                }
            }

            // The base notification goes out last, so listeners read the already updated IDs,
            // weight and amount.
            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Per-piece weight comes from the plate offcut when it has a weight, otherwise from
        /// HelperStock using the stock article, length and width; the result is quantity times
        /// that. For example, quantity 3 with an offcut weight of 12.5 gives 37.5. Only a null
        /// offcut weight falls through, so an offcut weight of zero yields zero.
        /// </summary>
        public double GetComputedWeight()
        {
            var weightPlateOffcut = ModelObject.PlateOffcut?.Weight;
            var weightOffcut = !(weightPlateOffcut is null) ? weightPlateOffcut.GetValueOrDefault() : HelperStock.GetStockArticleWeight(ModelObject.StockArticle, ModelObject.Length.ToDoubleEx(), ModelObject.Width.ToDoubleEx());
            return ModelObject.Quantity * weightOffcut;
        }

        /// <summary>
        /// Gathers quantity, the valuation unit's category and coefficient (both null when no unit
        /// is set), price, dimensions and the stored weight for HelperStock. Because the stored
        /// weight is read, it must be recomputed first. The result is always wrapped in a value, so
        /// GetValueOrDefault at the callers returns the helper's result.
        /// </summary>
        private double? ComputeAmount()
        {
            var quantity = ModelObject.Quantity;

            var unitcategory = ModelObject.StockArticle?.ValuationUnit?.Category;

            var unitcoefficient = ModelObject.StockArticle?.ValuationUnit?.Coefficient;

            return new double?(HelperStock.GetStockArticleAmount(quantity, unitcategory, unitcoefficient, ModelObject.Price, ModelObject.Length, ModelObject.Width, ModelObject.Weight));
        }

        #endregion overridings
    }

}
