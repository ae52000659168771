/*
 * Wraps one purchase request detail DTO for display and editing in a list, passing most scalar
 * fields straight through to the DTO. Profile, material, treatment and product view models are
 * built lazily from the DTO's stock article and cached, and their setters write the chosen id and
 * DTO back into that stock article. Every change notification goes through the
 * RaisePropertyChanged override, which can be muted by the owning list and which zeroes the stock
 * article identifiers when one of the four references changes. The production-change members
 * resolve a pending Changed or Deleted change by either keeping the current quantity or restoring
 * the previous one.
 */
namespace Jalvavel.Forms.Plm.Stock.ViewModels {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ZalneBex.Base;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;

    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class PurchaseRequestDetailViewModel : ViewModelObjectBase<IPurchaseRequestDetailDto>, IReadOnlyPropertyObject, IViewModelObjectSettableId {
        /// <summary>
        /// Owning list, possibly null; when set, it decides whether every property is read-only and
        /// whether notifications are raised at all.
        /// </summary>
        private PurchaseRequestDetailViewModelList _viewModelList;
        /// <summary>
        /// Assigned only by the constructors and never null afterwards, because the second
        /// constructor rejects null and the first creates a new DTO.
        /// </summary>
        private IPurchaseRequestDetailDto _model;
        /// <summary>
        /// Lazy caches: once built or assigned, the getters return them without re-reading the DTO,
        /// so later direct changes to the stock article are not reflected here.
        /// </summary>
        private ProfileViewModel _profile;
        private MaterialViewModel _material;
        private TreatmentViewModel _treatment;
        private ProductViewModel _product;
        private bool _selected;
        /// <summary>
        /// Compared with the stock article profile's unit to choose between the profile and its
        /// equality profile.
        /// </summary>
        private readonly Unite _displayUnit;

        internal PurchaseRequestDetailViewModelList ViewModelList {
            get { return this._viewModelList; }
            set { this._viewModelList = value; }
        }

        public bool Selected {
            get { return this._selected; }
            set {
                // The equality check means assigning the same value raises nothing, while each
                // real change is notified through the override below.
                if (this._selected != value) {
                    this._selected = value;
                    this.RaisePropertyChanged(nameof(this.Selected));
                }
            }
        }

        public override IPurchaseRequestDetailDto ModelObject {
            get { return this._model; }
        }

        [TradKeyWord("Identifiant")]
        public override int Id {
            get { return this.ModelObject.Id; }
        }

        public int PurchaseRequestId {
            get { return this.ModelObject.PurchaseRequestId; }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.PurchaseRequestId)), value, nameof(this.PurchaseRequestId), true); }
        }

        public string PurchaseRequestNumber {
            get { return this.ModelObject.PurchaseRequestNumber; }
        }

        public string PurchaseRequestContractName {
            get { return this.ModelObject.PurchaseRequestContractName; }
        }

        public string PurchaseRequestProjectName {
            get { return this.ModelObject.PurchaseRequestProjectName; }
        }

        public int? PurchaseRequestNestingNumber {
            get { return this.ModelObject.PurchaseRequestNestingNumber; }
        }

        public string PurchaseRequestStatusLabel {
            get { return this.ModelObject.PurchaseRequestStatus.GetTrad(); }
        }

        public int PurchaseRequestDetailNumber {
            get { return this.ModelObject.PurchaseRequestDetailNumber; }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.PurchaseRequestDetailNumber)), value, nameof(this.PurchaseRequestDetailNumber), true); }
        }

        public ProfileViewModel Profile {
            get {
                if (this._profile == null) {
                    if (this.ModelObject.StockArticle.Profile != null) {
                        // When the article profile's unit differs from the display unit and an
                        // equality profile exists, the equality profile is shown. If the units
                        // match or no equality profile exists, the article's own profile is used.
                        if (this.ModelObject.StockArticle.Profile.Unit != this._displayUnit && this.ModelObject.StockArticle.EqualityProfile != null) {
                            this._profile = new ProfileViewModel(this.ModelObject.StockArticle.EqualityProfile);
                        } else {
                            this._profile = new ProfileViewModel(this.ModelObject.StockArticle.Profile);
                        }
                    }
                }

                return this._profile;
            }

            set {
                if (this._profile != value) {
                    this._profile = value;
                    // The as cast gives null when the assigned view model wraps something other
                    // than a ProfileDto; in that case ProfileId still takes the view model's Id
                    // while Profile becomes null.
                    var p = this._profile?.ModelObject as ProfileDto;
                    this.ModelObject.StockArticle.ProfileId = this._profile?.Id;
                    // ProfileName is announced before the DTO's Profile is replaced, so a handler
                    // reading ProfileName at that moment still sees the old profile.
                    this.RaisePropertyChanged(nameof(this.ProfileName));
                    this.ModelObject.StockArticle.Profile = p;
                    // Raising Profile also zeroes StockArticle.Id and StockArticleId through the
                    // override.
                    this.RaisePropertyChanged(nameof(this.Profile));
                }
            }
        }

        public string ProfileName {
            get {
                // Stays empty when neither the DTO nor the cached view model has a profile,
                // whereas the other name properties return null in that case.
                var profileName = string.Empty;

                if (this.ModelObject?.StockArticle?.Profile != null) {
                    // Same unit rule as the Profile getter, applied to the DTO directly rather
                    // than to the cache.
                    if (this.ModelObject.StockArticle.Profile.Unit != this._displayUnit && this.ModelObject.StockArticle.EqualityProfile != null) {
                        profileName = this.ModelObject.StockArticle.EqualityProfile.Name;
                    } else {
                        profileName = this.ModelObject.StockArticle.Profile.Name;
                    }
                } else {
                    // Reached only when the DTO has no profile, so this shows a view model that
                    // was assigned or cached earlier, if any.
                    if (this.Profile?.ModelObject != null) {
                        profileName = this.Profile.Name;
                    }
                }

                return profileName;
            }
        }

        public MaterialViewModel Material {
            get {
                if (this._material == null) {
                    if (this.ModelObject.StockArticle.Material != null) {
                        this._material = new MaterialViewModel(this.ModelObject.StockArticle.Material);
                    }
                }

                return this._material;
            }

            set {
                if (this._material != value) {
                    this._material = value;
                    var m = this._material?.ModelObject as MaterialDto;
                    this.ModelObject.StockArticle.MaterialId = this._material?.Id;
                    this.RaisePropertyChanged(nameof(this.MaterialName));
                    this.ModelObject.StockArticle.Material = m;
                    this.RaisePropertyChanged(nameof(this.Material));
                }
            }
        }

        public string MaterialName {
            get {
                // Prefers the DTO material's name and falls back to the cached view model only
                // when the DTO material or its name is null.
                var materialName = this.ModelObject?.StockArticle?.Material?.Name;
                if (materialName == null) {
                    if (this.Material == null) { return null; }
                    materialName = this.Material.Name;
                }

                return materialName;
            }
        }

        public TreatmentViewModel Treatment {
            get {
                if (this._treatment == null) {
                    if (this.ModelObject.StockArticle.Treatment != null) {
                        this._treatment = new TreatmentViewModel(this.ModelObject.StockArticle.Treatment);
                    }
                }

                return this._treatment;
            }

            set {
                if (this._treatment != value) {
                    this._treatment = value;
                    var t = this._treatment?.ModelObject as TreatmentDto;
                    this.ModelObject.StockArticle.TreatmentId = this._treatment?.Id;
                    this.RaisePropertyChanged(nameof(this.TreatmentName));
                    this.ModelObject.StockArticle.Treatment = t;
                    this.RaisePropertyChanged(nameof(this.Treatment));
                }
            }
        }

        public string TreatmentName {
            get {
                // Same fallback as MaterialName: DTO treatment name first, then the cached view
                // model, else null.
                var treatmentName = this.ModelObject?.StockArticle?.Treatment?.Name;
                if (treatmentName == null) {
                    if (this.Treatment == null) { return null; }
                    treatmentName = this.Treatment.Name;
                }

                return treatmentName;
            }
        }

        public ProductViewModel Product {
            get {
                if (this._product == null) {
                    // Unlike the other three getters, a null stock article yields null here
                    // instead of being dereferenced.
                    if (this.ModelObject.StockArticle?.Product != null) {
                        this._product = new ProductViewModel(this.ModelObject.StockArticle.Product);
                    }
                }

                return this._product;
            }

            set {
                if (this._product != value) {
                    this._product = value;
                    var p = this._product?.ModelObject as ProductDto;
                    this.ModelObject.StockArticle.ProductId = this._product?.Id;
                    this.RaisePropertyChanged(nameof(this.ProductName));
                    this.ModelObject.StockArticle.Product = p;
                    this.RaisePropertyChanged(nameof(this.Product));
                }
            }
        }

        public string ProductName {
            get {
                // DTO product name first, then the cached product view model, else null.
                var productName = this.ModelObject?.StockArticle?.Product?.Name;
                if (productName == null) {
                    if (this.Product == null) { return null; }
                    productName = this.Product.Name;
                }

                return productName;
            }
        }

        public double Quantity {
            get { return this.ModelObject.Quantity; }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.Quantity)), value, nameof(this.Quantity), true); }
        }

        public double? PreviousQuantity {
            get { return this.ModelObject.PreviousQuantity; }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.PreviousQuantity)), value, nameof(this.PreviousQuantity), true); }
        }

        public double Length {
            get { return this.ModelObject.Length.ToDouble(0); }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.Length)), value, nameof(this.Length), true); }
        }

        public double Width {
            get { return this.ModelObject.Width.ToDouble(0); }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.Width)), value, nameof(this.Width), true); }
        }

        public ImportStatus ImportStatus {
            get { return this.ModelObject.ImportStatus; }
            // Writes the DTO directly without SetPropertyValue and raises no property change,
            // unlike the other editable fields.
            set {
                if (this.ModelObject.ImportStatus != value) {
                    this.ModelObject.ImportStatus = value;
                }
            }
        }

        public PurchaseRequestDetailProductionChange ProductionChange {
            get { return this.ModelObject.ProductionChange; }
            set { this.SetPropertyValue(() => new PropertySetter<IPurchaseRequestDetailDto>(this, nameof(IPurchaseRequestDetailDto.ProductionChange)), value, nameof(this.ProductionChange), true); }
        }

        public bool HasProductionChange {
            // None and any value other than Changed or Deleted count as no pending change.
            get { return this.ProductionChange == PurchaseRequestDetailProductionChange.Changed || this.ProductionChange == PurchaseRequestDetailProductionChange.Deleted; }
        }

        /// <summary>
        /// All three production-change actions are blocked once the line is linked to a price
        /// enquiry detail. Keeping the quantity is allowed for both Changed and Deleted changes.
        /// </summary>
        public bool ProductionChangeCanKeepQuantity {
            get { return this.ModelObject.PriceEnquiryDetail == null && (this.ProductionChange == PurchaseRequestDetailProductionChange.Changed || this.ProductionChange == PurchaseRequestDetailProductionChange.Deleted); }
        }

        public bool ProductionChangeCanReduceQuantity {
            // Accepting a production reduction only applies to Changed changes. The current Quantity
            // is kept and the stored previous value is dropped.
            get { return this.ModelObject.PriceEnquiryDetail == null && this.ProductionChange == PurchaseRequestDetailProductionChange.Changed; }
        }

        public bool ProductionChangeCanDelete {
            // The delete action only applies to Deleted changes on lines with no price enquiry
            // detail.
            get { return this.ModelObject.PriceEnquiryDetail == null && this.ProductionChange == PurchaseRequestDetailProductionChange.Deleted; }
        }

        [TradKeyWord("Detail")]
        public override string DisplayName {
            // The detail number as text, so detail 3 shows as "3".
            get { return this.PurchaseRequestDetailNumber.ToString(); }
        }

        public PurchaseRequestDetailViewModel(Unite displayUnit) {
            // Starts from a new, empty DTO; Id stays as the DTO sets it until SetId assigns a
            // positive value.
            this._model = new PurchaseRequestDetailDto();
            this._displayUnit = displayUnit;
        }

        public PurchaseRequestDetailViewModel(IPurchaseRequestDetailDto purchaseRequestDetail, Unite displayUnit) {
            // Rejected up front because every property reads through the model without a null
            // check on it.
            if (purchaseRequestDetail == null) {
                throw new ArgumentNullException(nameof(purchaseRequestDetail));
            }

            this._model = purchaseRequestDetail;
            this._displayUnit = displayUnit;
        }

        public void InvertSelection() {
            // Always flips the value, so the Selected setter always stores it and calls the
            // override, which may still skip the notification when the list mutes events.
            this.Selected = !this.Selected;
        }

        public void SetId(int newId) {
            // Zero and negative ids are ignored, and no property change is raised for Id.
            if (newId > 0) {
                if (this.ModelObject.Id != newId) {
                    this.ModelObject.Id = newId;
                }
            }
        }

        /// <summary>
        /// Keeps the current quantity. Example: Quantity 8, PreviousQuantity 10, Changed gives
        /// Quantity 8, PreviousQuantity null, ProductionChange None. Does nothing unless the guard
        /// allows it.
        /// </summary>
        public void ReduceQuantityProductionChange() {
            if (this.ProductionChangeCanReduceQuantity) {
                this.ProductionChange = PurchaseRequestDetailProductionChange.None;
                this.PreviousQuantity = null;
            }
        }

        /// <summary>
        /// Restores the quantity held before the production change. Example: Quantity 8,
        /// PreviousQuantity 10 gives Quantity 10, PreviousQuantity null, ProductionChange None. A
        /// null PreviousQuantity sets Quantity to 0.
        /// </summary>
        public void IgnoreProductionChange() {
            if (this.ProductionChangeCanKeepQuantity) {
                this.ProductionChange = PurchaseRequestDetailProductionChange.None;
                // PreviousQuantity must be read here before the next line clears it; swapping the
                // two lines would always set Quantity to 0.
                this.Quantity = this.PreviousQuantity ?? 0;
                this.PreviousQuantity = null;
            }
        }

        public bool CanDeleteObject() {
            // Returns true for every line and does not consult ProductionChangeCanDelete.
            return true;
        }

        public bool IsReadOnlyProperty(string propertyName) {
            if (this.ViewModelList != null) {
                // A read-only owning list makes every property read-only, Selected included.
                if (this.ViewModelList.IsReadOnly) {
                    return true;
                }
            }

            // Otherwise only Selected is editable; for example, Quantity reports true and Selected
            // reports false.
            bool isReadOnly = true;

            if (propertyName == nameof(this.Selected)) {
                isReadOnly = false;
            }

            return isReadOnly;
        }

        public override void RaisePropertyChanged([CallerMemberName]string propertyName = null) {
            if (this.ViewModelList != null) {
                // Returning here skips both the identifier reset below and the base notification,
                // so reference changes made while the list is muted leave StockArticle.Id and
                // StockArticleId unchanged.
                if (!this.ViewModelList.RaiseListChangedEvents) { return; }
            }

            if (propertyName == nameof(this.Profile)
                || propertyName == nameof(this.Material)
                || propertyName == nameof(this.Treatment)
                || propertyName == nameof(this.Product)) {
                // Reset identifier to force save
                this.ModelObject.StockArticle.Id = 0;
                // Both ids are zeroed before the base notification, so handlers of these four
                // properties already see 0.
                this.ModelObject.StockArticleId = 0;
            }

            base.RaisePropertyChanged(propertyName);
        }
    }
}
