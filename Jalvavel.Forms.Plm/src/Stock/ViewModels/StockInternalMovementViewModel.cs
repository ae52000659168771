/*
 * Wraps one internal stock movement DTO with its stock article, tracking, current location and
 * optional plate offcut so it can be shown and edited as a row. Only the destination quantity and
 * destination location are editable, and only while the owning list is not read-only. The
 * destination quantity goes into the DTO through a property setter, and only if it lies between
 * zero and the current quantity. The destination location's id is written straight to the DTO.
 * Validation reports a translated error when the piece is too long or wide for the destination
 * storage, and change notifications are muted while the owning list turns off list-changed events.
 */
using Core = ValvoNia;
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    using ValvoNia.Base.Extensions;
    using ZalneBex.Base;
    using ZalneBex.Nesting;
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;
    using System;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Internal Movement ViewModel
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class StockInternalMovementViewModel : ViewModelObjectBase<IStockInternalMovementDto>, Core.Base.Data.IReadOnlyPropertyObject, Core.Base.Data.SolveVanDataErrorInfo, IDataErrorInfo
    {
        #region constructeur

        /// <summary>
        /// Crée une nouvelle instance de <see cref="StockInternalMovementViewModel"/>.
        /// </summary>
        /// <param name="internalMovement">
        /// Le mouvement interne.
        /// </param>
        /// <param name="stockArticle">
        /// Article en stock.
        /// </param>
        /// <param name="tracking">
        /// Le tracking affecté au mouvement.
        /// </param>
        /// <param name="currentLocation">
        /// L'emplacement courant.
        /// </param>
        /// <param name="plateOffcut">
        /// L'offcut affecté à ce mouvement. <b>Null</b> si pas d'affectation.
        /// </param>
        public StockInternalMovementViewModel(IStockInternalMovementDto internalMovement, IStockArticleDto stockArticle, ITrackingDto tracking, ILocationDto currentLocation, IPlateOffcutDto plateOffcut)
        {
            // The movement, article, tracking and current location are required; only the plate
            // offcut may be null, in which case PlateOffcutId and PlateOffcutName return null.
            if (internalMovement is null)
            {
                throw new ArgumentNullException(nameof(internalMovement));
            }

            this.internalMovement = internalMovement;
            this.stockArticle = stockArticle ?? throw new ArgumentNullException(nameof(stockArticle));
            this.tracking = tracking ?? throw new ArgumentNullException(nameof(tracking));
            this.currentLocation = currentLocation ?? throw new ArgumentNullException(nameof(currentLocation));
            this.plateOffcut = plateOffcut;
        }

        #endregion constructeur

        #region Champs privés

        /// <summary>
        /// Owning list, or null. When set, its IsReadOnly and RaiseListChangedEvents values control
        /// editability in IsReadOnlyProperty and notifications in RaisePropertyChanged.
        /// </summary>
        private StockInternalMovementViewModelList viewModelList;

        private ZalneBex.Stock.IStockInternalMovementDto internalMovement;

        private bool selected;

        private double destinationBookedQuantity;

        private double finalBookedQuantity;

        private string profileNameDisplay;

        private IStockArticleDto stockArticle;

        private ITrackingDto tracking;

        private ILocationDto currentLocation;

        /// <summary>
        /// Local de destination.
        /// </summary>
        private ILocationDto destinationLocation;

        private IPlateOffcutDto plateOffcut;

        /// <summary>
        /// Valeur actuelle.
        /// </summary>
        private double currentQuantity;

        /// <summary>
        /// Valeur affectée.
        /// </summary>
        private double bookedQuantity;

        private int? uniqueBookingId;

        private StockInternalMovementBookingViewModelList bookingViewModelList;

        #endregion Champs privés

        #region Propriétés

        internal StockInternalMovementViewModelList ViewModelList
        { get => this.viewModelList; set => this.viewModelList = value; }

        /// <summary>
        /// Error only checks DestinationQuantity, so this flag reflects only the destination
        /// storage size check.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(this.Error);

        public override IStockInternalMovementDto ModelObject => this.internalMovement;

        /// <summary>
        /// Every instance reports -1, including in the debugger display, so Id cannot tell two rows
        /// apart.
        /// </summary>
        public override int Id => -1;

        public bool Selected
        {
            get => this.selected;
            set
            {
                // The equality guard keeps a repeated assignment, such as one from
                // InvertSelection, from raising a notification.
                if (this.selected != value)
                {
                    this.selected = value;
                    this.RaisePropertyChanged(nameof(this.Selected));
                }
            }
        }

        public int? StockArticleId => this.stockArticle?.Id;

        /// <summary>
        /// Obtient le nom du profil
        /// </summary>
        public string ProfileName => this.stockArticle?.Profile?.Name;

        /// <summary>
        /// Obtient le nom affiché pour le profil. Peut-être différent.
        /// </summary>
        public string ProfileNameDisplay
        {
            get => this.profileNameDisplay;
            set
            {
                if (this.profileNameDisplay != value)
                {
                    this.profileNameDisplay = value;
                    this.RaisePropertyChanged(nameof(this.ProfileNameDisplay));
                }
            }
        }

        public string MaterialName => this.stockArticle?.Material?.Name;

        public string TreatmentName => this.stockArticle?.Treatment?.Name;

        public string ProductName => this.stockArticle?.Product?.Name;

        public int? PlateOffcutId => this.plateOffcut?.Id;

        public string PlateOffcutName => this.plateOffcut?.Name;

        public int? TrackingId => this.tracking?.Id;

        public string TrackingNumber => this.tracking?.Number;

        public double Length => ModelObject.Length.ToDouble();

        public double? Width => ModelObject.Width;

        /// <summary>
        /// Setting CurrentQuantity raises no notification, yet it bounds DestinationQuantity and
        /// feeds FinalQuantity and CanOnlyMoveNonbooked.
        /// </summary>
        public double CurrentQuantity
        {
            get { return currentQuantity; }
            set { currentQuantity = value; }
        }

        /// <summary>
        /// Plain storage with no notification; CanOnlyMoveNonbooked compares this value with
        /// FinalQuantity.
        /// </summary>
        public double BookedQuantity
        {
            get { return bookedQuantity; }
            set { bookedQuantity = value; }
        }

        public int? UniqueBookingId
        {
            get { return uniqueBookingId; }
            set { uniqueBookingId = value; }
        }

        public string CurrentStorageName => this.currentLocation?.Storage?.Name;

        public string CurrentLocationName => this.currentLocation?.Name;

        public int? CurrentLocationId => this.currentLocation?.Id;

        public ILocationDto DestinationLocation
        {
            get => this.destinationLocation;
            set
            {
                if (this.destinationLocation != value)
                {
                    this.destinationLocation = value;
                    // The id is written directly to the DTO, not through SetPropertyValue; a null
                    // location stores 0.
                    ModelObject.DestinationLocationId = destinationLocation?.Id ?? 0;
                    // The location and its derived name and id properties are raised here.
                    this.RaisePropertyChanged(nameof(this.DestinationLocation));
                    this.RaisePropertyChanged(nameof(this.DestinationStorageName));
                    this.RaisePropertyChanged(nameof(this.DestinationLocationName));
                    this.RaisePropertyChanged(nameof(this.DestinationLocationId));
                }
            }
        }

        public string DestinationStorageName => destinationLocation?.Storage?.Name;

        public string DestinationLocationName => destinationLocation?.Name;

        public int? DestinationLocationId => destinationLocation?.Id;

        /// <summary>
        /// Derived on each read and never raised. For example, a current quantity of 10 and a
        /// destination quantity of 4 give 6.
        /// </summary>
        public double FinalQuantity => this.CurrentQuantity - ModelObject.DestinationQuantity;

        public double FinalBookedQuantity
        {
            get { return finalBookedQuantity; }
            set
            {
                if (finalBookedQuantity != value)
                {
                    finalBookedQuantity = value;
                    RaisePropertyChanged(nameof(FinalBookedQuantity));
                }
            }
        }

        public double DestinationQuantity
        {
            get => ModelObject.DestinationQuantity;
            set
            {
                if (ModelObject.DestinationQuantity != value)
                {
                    // Values outside zero to CurrentQuantity are silently dropped. With a current
                    // quantity of 10, setting 12 or -1 leaves the DTO unchanged and raises
                    // nothing.
                    if (value >= 0d && value <= this.CurrentQuantity)
                    {
                        // The value reaches the DTO's DestinationQuantity through the setter built
                        // by FinalQuantitySetter; the explicit raise follows.
                        base.SetPropertyValue(this.FinalQuantitySetter, value, nameof(DestinationQuantity), true);
                        this.RaisePropertyChanged(nameof(DestinationQuantity));
                    }
                }
            }
        }

        public double DestinationBookedQuantity
        {
            get { return destinationBookedQuantity; }
            set
            {
                if (destinationBookedQuantity != value)
                {
                    destinationBookedQuantity = value;
                    RaisePropertyChanged(nameof(DestinationBookedQuantity));
                }
            }
        }

        /// <summary>
        /// True when the booked amount fits in what stays behind. For example, booked 3 and final 6
        /// gives true, while booked 7 and final 6 gives false.
        /// </summary>
        public bool CanOnlyMoveNonbooked => BookedQuantity <= FinalQuantity;

        public bool OnlyMoveNonbooked
        {
            get => this.ModelObject.OnlyMoveNonbooked;
            set
            {
                if (ModelObject.OnlyMoveNonbooked != value)
                {
                    // Writes the DTO's OnlyMoveNonbooked through the setter from
                    // CanOnlyMoveNonbookedSetter; unlike DestinationQuantity, no explicit raise
                    // follows here.
                    base.SetPropertyValue(this.CanOnlyMoveNonbookedSetter, value, nameof(OnlyMoveNonbooked), true);
                }
            }
        }

        public StockInternalMovementBookingViewModelList BookingViewModelList
        { get => bookingViewModelList; set => bookingViewModelList = value; }

        public override string DisplayName
        {
            get
            {
                var result = "";
                // Articles with a positive profile id get a composed label; all others show only
                // the product name.
                if (this.stockArticle.ProfileId > 0)
                {
                    // The treatment name is appended to the material name with no separator. For
                    // example, profile P1, material S235, no treatment and length 6000 give "P1 -
                    // S235 - 6000".
                    result = ProfileName.ToString() + " - " + MaterialName.ToString() + TreatmentName?.ToString() + " - " + Length.ToString();

                    var width = this.Width;

                    // A null width compares false, so the width part is only added for a positive
                    // width. With width 1500 the example becomes "P1 - S235 - 6000 - 1500".
                    if (width > 0d)
                    {
                        result += " - " + this.Width.ToString();
                    }

                    if (!string.IsNullOrWhiteSpace(this.TrackingNumber))
                    {
                        result += " - Tracking : " + TrackingNumber + " ";
                    }
                }
                else
                {
                    result = ProductName;
                }

                return result;
            }
        }

        public bool AllowSavingIfError => true;

        #endregion Propriétés

        #region Méthodes

        public void InvertSelection()
        {
            this.Selected = !this.Selected;
        }

        /// <summary>
        /// Picks the profile name to display for the requested unit; with no profile,
        /// ProfileNameDisplay is left as it was and stays null if never set.
        /// </summary>
        public void ChangeDisplayUnit(Core.Base.Enums.Unite displayUnit)
        {
            if (this.stockArticle.Profile != null)
            {
                // The equality profile's name is used only when an equality profile exists and the
                // requested unit is defined and differs from the profile's own unit; otherwise the
                // profile's name is used.
                if (this.stockArticle.EqualityProfile != null && displayUnit != this.stockArticle.Profile.Unit && (displayUnit != Core.Base.Enums.Unite.Undefined))
                {
                    this.ProfileNameDisplay = this.stockArticle.EqualityProfile.Name;
                }
                else
                {
                    this.ProfileNameDisplay = this.stockArticle.Profile.Name;
                }
            }
        }

        public bool CanDeleteObject() => false;

        #endregion Méthodes

        #region IReadOnlyPropertyObject

        /// <summary>
        /// A read-only owning list locks every property; otherwise only DestinationQuantity and
        /// DestinationLocation are editable.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                if (this.ViewModelList.IsReadOnly)
                {
                    return true;
                }
            }

            return propertyName != nameof(DestinationQuantity) && propertyName != nameof(DestinationLocation);
        }

        #endregion IReadOnlyPropertyObject

        #region INotifyPropertyChanged

        /// <summary>
        /// Every notification from this class, including those from Selected and
        /// DestinationLocation, passes through here. While the owning list has
        /// RaiseListChangedEvents off, it is dropped; with no owning list, it is always raised.
        /// </summary>
        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {

            if (this.ViewModelList != null)
            {
                if (!this.ViewModelList.RaiseListChangedEvents)
                {
                    return;
                }
            }
            
            base.RaisePropertyChanged(propertyName);
        }

        #endregion INotifyPropertyChanged

        #region SolveVanDataErrorInfo

        public string Error => this[nameof(DestinationQuantity)];

        public string this[string columnName]
        {
            get
            {
                // Only DestinationQuantity is validated; every other column name yields null,
                // which means no error.
                switch (columnName)
                {
                    case nameof(DestinationQuantity):
                        if (this.ExceedsDestinationStorage())
                        {
                            // The message comes from the translation lookup of the key
                            // XT_QTE_INSUFFISANTE.
                            return Core.Base.Traduction.TradWord("XT_QTE_INSUFFISANTE");
                        }

                        break;
                }

                return null;
            }
        }

        #endregion SolveVanDataErrorInfo

        #region méthodes privées

        /// <summary>
        /// Indique si la dimension actuelle ne rentre pas dans le stock destination.
        /// </summary>
        private bool ExceedsDestinationStorage()
        {
            // No error is possible while nothing is moved, or when the destination storage has no
            // positive maximum length.
            if (this.DestinationQuantity > 0)
            {
                if (this.DestinationLocation?.Storage?.MaxLength > 0)
                {
                    // For example, a length of 6500 against a storage maximum length of 6000
                    // reports an error.
                    if (this.Length > this.DestinationLocation.Storage.MaxLength)
                    {
                        return true; // pas rentré
                    }

                    // For plates, the width is also checked against the storage's maximum length.
                    // A width of 2500 against 2000 fails, and a null width never fails.
                    if (this.stockArticle?.Profile?.Category.IsPlate() == true)
                    {
                        var srcWidth = this.Width;
                        var dstMaxLength = this.DestinationLocation.Storage.MaxLength;

                        if (srcWidth > dstMaxLength)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Nom de la propriété de liaison.
        /// </summary>
        private IPropertySetter FinalQuantitySetter()
        {
            // A new setter is built on each call and targets the DTO's DestinationQuantity;
            // DestinationQuantity passes this method to SetPropertyValue.
            return new PropertySetter<IStockInternalMovementDto>(this, nameof(IStockInternalMovementDto.DestinationQuantity));
        }

        /// <summary>
        /// Nom de la propriété de liaison.
        /// </summary>
        private IPropertySetter CanOnlyMoveNonbookedSetter()
        {
            // Builds a setter for the DTO's OnlyMoveNonbooked on each call, for use by the
            // OnlyMoveNonbooked property.
            return new PropertySetter<IStockInternalMovementDto>(this, nameof(IStockInternalMovementDto.OnlyMoveNonbooked));
        }

        #endregion méthodes privées

        public override bool Revert()
        {
            // Each child booking is reverted before the movement itself; a null or empty booking
            // list skips this step.
            if (this.BookingViewModelList?.Any() == true)
            {
                foreach (var booking in this.BookingViewModelList)
                {
                    booking.Revert();
                }
            }

            return base.Revert();
        }
    }
}
