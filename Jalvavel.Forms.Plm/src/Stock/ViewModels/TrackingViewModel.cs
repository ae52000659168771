/*
 * Wraps one tracking record (an ITrackingDto) as a bindable view model for a stock tracking grid,
 * forwarding most properties to the model and raising change notifications. Related objects
 * (certificate, delivery detail, tracking origins and heats) are wrapped lazily in child view
 * models or value lists, cached in fields and pushed back into the model when replaced. The owning
 * TrackingViewModelList controls behaviour from outside: its ShowErrors flag turns validation
 * messages on, its IsReadOnly and CanEditQuantity flags drive per-column read-only rules, and its
 * RaiseListChangedEvents flag suppresses every notification this object raises.
 * OnPropertyReverting clears the cached wrappers so they are rebuilt from the reverted model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ElnoRa.Data.Alridex.Stock.HeatListEditor;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// One row of tracking data; the debugger display shows the identifying fields and the
    /// selection state at a glance.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay(@"Id={this.Id}, Number={this.Number}, CompanyId={this.CompanyId}, Selected={this.Selected}")]
    internal class TrackingViewModel : ViewModelObjectBase<ITrackingDto>, IReadOnlyPropertyObject, IViewModelObjectSettableId, SolveVanDataErrorInfo, IDataErrorInfo
    {
        #region Properties

        /// <summary>
        /// Owning list, or null when the row stands alone; every check that reads it treats null as
        /// "no list rules apply".
        /// </summary>
        private TrackingViewModelList _viewModelList;
        /// <summary>
        /// Set only by the constructors and never replaced, so every forwarding property reads and
        /// writes this one instance.
        /// </summary>
        private ITrackingDto _modelObject;
        /// <summary>
        /// Lazy caches of the child wrappers; null means "not built yet", and the getters rebuild
        /// them from the model.
        /// </summary>
        private CertificateViewModel _certViewModel;
        private DeliveryDetailViewModel _deliveryDetailViewModel;
        private TrackingOriginViewModelList _trackingOrigins;
        private HeatValueList _heatValueList;
        private bool _selected;
        /// <summary>
        /// Passed unchanged to every child view model created here.
        /// </summary>
        private readonly bool _isValuationEnabled;
        /// <summary>
        /// Read only by HasError_Heats to decide whether an empty heat list is an error.
        /// </summary>
        private bool _isHeatNumberRequired;
        /// <summary>
        /// Display unit fixed at construction; compared against the profile's unit in ProfileName
        /// and passed to the delivery detail wrapper.
        /// </summary>
        private readonly Unite _displayUnit;
        private bool _isMultiple;
        private int _trackingIndex;

        /// <summary>
        /// The setter raises no change notification.
        /// </summary>
        internal TrackingViewModelList ViewModelList
        {
            get { return _viewModelList; }
            set
            {
                _viewModelList = value;
            }
        }

        /// <summary>
        /// Notification is raised only on an actual change, so setting the same value twice fires
        /// once; HasError_CertificateNumber only reports a missing certificate number for selected
        /// rows.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    RaisePropertyChanged();
                }
            }
        }
        /// <summary>
        /// Both of these are plain stored values and raise no change notification.
        /// </summary>
        public bool IsMultiple
        {
            get { return _isMultiple; }
            set
            {
                _isMultiple = value;
            }
        }
        public int TrackingIndex
        {
            get { return _trackingIndex; }
            set
            {
                _trackingIndex = value;
            }
        }

        public bool HasError
        {
            get
            {
                // True when Error holds any non-whitespace text; Error returns empty whenever the
                // owning list hides errors.
                return !string.IsNullOrWhiteSpace(Error);
            }
        }

        [TradKeyWordAttribute("Identifiant")]
        public override int Id
        {
            get { return ModelObject.Id; }
        }

        public string Number
        {
            get { return ModelObject.Number; }
            set { SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, "Number"), value); }
        }

        public int CompanyId
        {
            get { return ModelObject.CompanyId; }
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
        /// Raises under the dotted model path as well as "Certificate", so bindings on either name
        /// refresh after the foreign key changes.
        /// </summary>
        public int? CertificateId
        {
            get { return ModelObject.CertificateId; }
            set
            {
                if (ModelObject.CertificateId != value)
                {
                    ModelObject.CertificateId = value;
                    RaisePropertyChanged("ModelObject.CertificateId");
                    RaisePropertyChanged("Certificate");
                }
            }
        }
        public IStockArticleDto StockArticle
        {
            get { return ModelObject.StockArticle; }
            set
            {
                // Reference comparison: assigning a different object with equal content still
                // counts as a change.
                if (!ReferenceEquals(ModelObject.StockArticle, value))
                {
                    ModelObject.StockArticle = value;
                    RaisePropertyChanged();
                }
            }
        }
        /// <summary>
        /// Null when there is no article, so the column shows nothing.
        /// </summary>
        public string StockArticleName
        {
            get
            {
                if (StockArticle == null) return null;
                return StockArticle.Name;
            }
        }

        public int? DeliveryDetailId
        {
            get { return ModelObject.DeliveryDetailId; }
            set
            {
                if (ModelObject.DeliveryDetailId != value)
                {
                    ModelObject.DeliveryDetailId = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int? Quantity
        {
            get { return ModelObject.Quantity; }
            set
            {
                if (ModelObject.Quantity != value)
                {
                    ModelObject.Quantity = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Exact double comparison; any bit-level difference counts as a change.
        /// </summary>
        public double Length
        {
            get { return ModelObject.Length; }
            set
            {
                if (ModelObject.Length != value)
                {
                    ModelObject.Length = value;
                    RaisePropertyChanged();
                }
            }
        }

        public double Width
        {
            get { return ModelObject.Width; }
            set
            {
                if (ModelObject.Width != value)
                {
                    ModelObject.Width = value;
                    RaisePropertyChanged();
                }
            }
        }

        public double? Weight
        {
            get { return ModelObject.Weight; }
            set
            {
                if (ModelObject.Weight != value)
                {
                    ModelObject.Weight = value;
                    RaisePropertyChanged();
                }
            }
        }

        public TrackingStatus Status
        {
            get { return ModelObject.Status; }
            set
            {
                if (ModelObject.Status != value)
                {
                    ModelObject.Status = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string CertificateNumber
        {
            get { return ModelObject.CertificateNumber; }
            set { SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, "CertificateNumber"), value); }
        }

        /// <summary>
        /// Reads through ModelObject.Certificate directly rather than the cached Certificate
        /// wrapper.
        /// </summary>
        public String CertificateTypeDisplayText
        {
            get
            {
                if (ModelObject.Certificate.CertificateType == null) return null;
                return ModelObject.Certificate.CertificateType.TranslatedText;
            }
        }

        public IEnumValueDto CertificateType
        {
            get { return ModelObject.Certificate.CertificateType; }
            set
            {
                // Compares by Index, not by reference; when the current type is null the
                // assignment always goes ahead, even if the new value is also null.
                if (ModelObject.Certificate.CertificateType != null && ModelObject.Certificate.CertificateType.Index == value?.Index)
                    return;

                ModelObject.Certificate.CertificateType = value;
                RaisePropertyChanged();
                RaisePropertyChanged("Certificate.CertificateType");
            }
        }

        public CountryDto Country
        {
            get { return ModelObject.Certificate.Country; }
            set
            {
                // Compares by Id; CountryId is kept in step with the object so the key and the
                // navigation value never disagree after this setter runs.
                if (ModelObject.Certificate.Country == null || ModelObject.Certificate.Country.Id != value?.Id)
                {
                    ModelObject.Certificate.Country = value;
                    ModelObject.Certificate.CountryId = value == null ? (int?)null : value.Id;
                    RaisePropertyChanged("Certificate.Country");
                    RaisePropertyChanged("Certificate.CountryId");
                }
            }
        }

        public string CountryName
        {
            get
            {
                if (ModelObject.Certificate.Country == null) return null;
                return ModelObject.Certificate.Country.Name;
            }
        }

        public override ITrackingDto ModelObject
        {
            get { return _modelObject; }
        }

        [TradKeyWordAttribute("Id tracabilite")]
        public override string DisplayName
        {
            get { return Number; }
        }

        /// <summary>
        /// No property names are listed, so the array is empty.
        /// </summary>
        public static readonly string[] EditableProperties = new string[]
		{

		};

        /// <summary>
        /// Built on first read from the model's certificate; if the model has none, the getter
        /// returns null and tries again on the next read.
        /// </summary>
        public CertificateViewModel Certificate
        {
            get
            {
                if (_certViewModel == null)
                {
                    if (ModelObject.Certificate != null)
                        _certViewModel = new CertificateViewModel(_isValuationEnabled, ModelObject.Certificate);
                }

                return _certViewModel;
            }
            // Unwraps the view model to its CertificateDto before handing it to SetPropertyValue;
            // a null view model, or one whose model is not a CertificateDto, stores null.
            set
            {
                if (_certViewModel == value)
                    return;

                _certViewModel = value;

                CertificateDto mdl = null;
                if (_certViewModel != null)
                    mdl = _certViewModel.ModelObject as CertificateDto;

                SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, "Certificate"), mdl);
                // CertificateId is derived from the certificate, so its bindings are told to
                // refresh too.
                RaisePropertyChanged("CertificateId");
            }
        }

        /// <summary>
        /// Same lazy pattern as Certificate, but the wrapper also receives the display unit.
        /// </summary>
        public DeliveryDetailViewModel DeliveryDetail
        {
            get
            {
                if (_deliveryDetailViewModel == null)
                {
                    if (ModelObject.DeliveryDetail != null)
                        _deliveryDetailViewModel = new DeliveryDetailViewModel(_isValuationEnabled, ModelObject.DeliveryDetail, this._displayUnit);
                }

                return _deliveryDetailViewModel;
            }
            set
            {
                if (_deliveryDetailViewModel == value)
                    return;

                _deliveryDetailViewModel = value;

                DeliveryDetailDto mdl = null;
                if (_deliveryDetailViewModel != null)
                    mdl = _deliveryDetailViewModel.ModelObject as DeliveryDetailDto;

                SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, "DeliveryDetail"), mdl);
            }
        }

        /// <summary>
        /// Converts the model's origins into a view-model list on first read; stays null while the
        /// model has none.
        /// </summary>
        public TrackingOriginViewModelList TrackingOrigins
        {
            get
            {
                if (_trackingOrigins == null)
                {
                    if (ModelObject.TrackingOrigins != null)
                        _trackingOrigins = TrackingOriginViewModelList.ToViewModelObjectList(new TrackingOriginDtoList(ModelObject.TrackingOrigins), this._isValuationEnabled, false);
                }

                return _trackingOrigins;
            }
            // Assigning null clears the cache but leaves ModelObject.TrackingOrigins untouched; a
            // non-null list is unwrapped item by item and copied into a new model list.
            set
            {
                if (_trackingOrigins != value)
                    _trackingOrigins = value;

                TrackingOriginDtoList mdlTrackingOriginList = null;
                if (_trackingOrigins != null)
                {
                    mdlTrackingOriginList = new TrackingOriginDtoList(
                        _trackingOrigins.Select(obj => obj.ModelObject as TrackingOriginDto));

                    ModelObject.TrackingOrigins = new TrackingOriginDtoList(mdlTrackingOriginList);
                }
            }
        }

        /// <summary>
        /// Joins heat numbers with ", ", so heats "A1" and "B2" give "A1, B2"; an empty heat list
        /// gives an empty string and a missing one gives null.
        /// </summary>
        public string HeatNumbers
        {
            get
            {
                var heatListText = default(string);
                if (ModelObject.Heats != null)
                    heatListText = string.Join(", ", ModelObject.Heats.Select(heat => heat.Number));

                return heatListText;
            }
        }
        /// <summary>
        /// Projects each heat to a HeatValue holding only Number and CheckNumber; when the model
        /// has no heats an empty list is cached, so the getter never returns null.
        /// </summary>
        public HeatValueList HeatValueList
        {
            get
            {
                if (_heatValueList == null)
                {
                    if (this.ModelObject.Heats != null)
                        this._heatValueList = new HeatValueList(this.ModelObject.Heats.Select(str => new HeatValue() { Number = str.Number, CheckNumber = str.CheckNumber }));
                    else
                        this._heatValueList = new HeatValueList();

                }

                return this._heatValueList;
            }
            // A null or empty value stores null heats on the model instead of an empty list; each
            // new HeatDto is stamped with this tracking's Id.
            set
            {
                HeatDtoList mdlHeatList = null;

                if (value != null && value.Any())
                {
                    mdlHeatList = new HeatDtoList();
                    foreach (var eachHeatValue in value)
                    {
                        mdlHeatList.Add(new HeatDto()
                        {
                            Number = eachHeatValue.Number,
                            TrackingId = this.Id,
                            CheckNumber = eachHeatValue.CheckNumber
                        });
                    }
                }

                var propertyName = "ModelObject.Heats";
                // The cache is replaced only when SetPropertyValue reports success, so a rejected
                // change leaves the old values showing.
                if (SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, propertyName), mdlHeatList))
                    this._heatValueList = value;
            }
        }

        /// <summary>
        /// Prefers the equality profile when the profile's unit differs from the display unit. With
        /// the default Unite.Mm display, a profile in another unit that has an EqualityProfile
        /// shows that profile's name; with no EqualityProfile it falls back to the profile's own
        /// name; with no article or profile it returns an empty string.
        /// </summary>
        public string ProfileName
        {
            get
            {
                var profileName = string.Empty;
                if (ModelObject?.StockArticle?.Profile != null)
                {
                    if (this.ModelObject.StockArticle.Profile.Unit != this._displayUnit)
                    {
                        if (this.ModelObject.StockArticle.EqualityProfile != null)
                        {
                            profileName = this.ModelObject.StockArticle.EqualityProfile.Name;
                            return profileName;
                        }
                    }
                    profileName = this.ModelObject.StockArticle.Profile.Name;
                }
                return profileName;
            }
        }

        /// <summary>
        /// These three getters return null as soon as the article or the referenced item is
        /// missing.
        /// </summary>
        public string MaterialName

        {
            get
            {
                if (ModelObject.StockArticle == null) return null;
                if (ModelObject.StockArticle.Material == null) return null;
                return ModelObject.StockArticle.Material.Name;
            }
        }

        public string TreatmentName
        {
            get
            {
                if (ModelObject.StockArticle == null) return null;
                if (ModelObject.StockArticle.Treatment == null) return null;
                return ModelObject.StockArticle.Treatment.Name;
            }
        }
        public string ProductName
        {
            get
            {
                if (ModelObject.StockArticle == null) return null;
                if (ModelObject.StockArticle.Product == null) return null;
                return ModelObject.StockArticle.Product.Name;
            }
        }

        /// <summary>
        /// Reads through the Certificate wrapper, which is null when the model has no certificate.
        /// </summary>
        public DateTime? ShippingDateTime
        {
            get { return Certificate.ShippingDateTime; }
            set
            {
                DateTime? date1 = Certificate.ShippingDateTime;
                DateTime? date2 = value;

                // Assigns and notifies only when the two nullable dates differ.
                if (date1 != date2 || (date1 != null && date1.GetValueOrDefault() != date2.GetValueOrDefault()))
                {
                    Certificate.ShippingDateTime = value;
                    RaisePropertyChanged();
                }
            }
        }

        public DateTime? ControlDateTime
        {
            get { return Certificate.ControlDateTime; }
            set
            {
                DateTime? date1 = Certificate.ControlDateTime;
                DateTime? date2 = value;

                if (date1 != date2 || (date1 != null && date1.GetValueOrDefault() != date2.GetValueOrDefault()))
                {
                    Certificate.ControlDateTime = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool CertificateFlag
        {
            get { return ModelObject.CertificateFlag; }
        }

        /// <summary>
        /// Guards against a null model and skips SetPropertyValue when the text is unchanged.
        /// </summary>
        public string Comment
        {
            get
            {
                if (ModelObject == null) return null;
                return ModelObject.Comment;
            }
            set
            {
                if (ModelObject != null)
                {
                    if (ModelObject.Comment != value)
                        SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, "Comment"), value);
                }
            }
        }

        public string RollingNumber
        {
            get
            {
                if (ModelObject == null) return null;
                return ModelObject.RollingNumber;
            }
            set
            {
                if (ModelObject != null)
                {
                    if (ModelObject.RollingNumber != value)
                        SetPropertyValue(() => new PropertySetter<ITrackingDto>(this, "RollingNumber"), value);
                }
            }
        }

        /// <summary>
        /// Constant false: rows that have errors are never allowed to be saved.
        /// </summary>
        public bool AllowSavingIfError
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Whole-row error text: empty when the owning list hides errors; otherwise the indexer is
        /// asked first with a null column and then with "StockArticle", and the first non-empty
        /// message wins.
        /// </summary>
        public string Error
        {
            get
            {
                if (this.ViewModelList != null)
                {
                    if (!this.ViewModelList.ShowErrors)
                        return string.Empty;
                }

                // Validation of the object itself.
                string error = this[null];
                if (string.IsNullOrWhiteSpace(error))
                    error = this["StockArticle"];

                return error;
            }
        }

        /// <summary>
        /// Per-column validation, active only when there is an owning list with ShowErrors set.
        /// Only the "CertificateNumber" and "Heeats" keys are checked, so any other column name,
        /// including null, yields null.
        /// </summary>
        public string this[String columnName]
        {
            get
            {
                if (this.ViewModelList != null)
                {
                    if (this.ViewModelList.ShowErrors)
                    {
                        if (columnName == "CertificateNumber")
                        {
                            if (HasError_CertificateNumber())
                                return Traduction.TradWord("La lettre du certificat ne peut pas être vide!");
                        }
                        else if (columnName == "Heeats")
                        {
                            if (HasError_Heats())
                                return Traduction.TradWord("Le numéro de coulée est obligatoire!");
                        }
                    }
                }
                return null;
            }
        }

        private bool HasError_CertificateNumber()
        {
            if (Selected)
                if (string.IsNullOrWhiteSpace(CertificateNumber))
                    return true;

            return false;
        }

        /// <summary>
        /// With heat numbers required, a row whose heats are missing or empty fails, since
        /// HeatNumbers is then null or empty.
        /// </summary>
        private bool HasError_Heats()
        {
            if (this._isHeatNumberRequired)
                if (string.IsNullOrWhiteSpace(HeatNumbers))
                    return true;

            return false;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts from a fresh empty TrackingDto; the display unit defaults to millimetres.
        /// </summary>
        public TrackingViewModel(bool isValuationEnabled, Unite displayUnit = Unite.Mm)
        {
            _isValuationEnabled = isValuationEnabled;
            _modelObject = new TrackingDto();
            _displayUnit = displayUnit;
        }

        public TrackingViewModel(bool isValuationEnabled, ITrackingDto tracking, Unite displayUnit = Unite.Mm)
        {
            // Throws before any field is set, so a wrapper never exists without a model.
            if (tracking == null) throw new ArgumentNullException("tracking");

            _isValuationEnabled = isValuationEnabled;
            _modelObject = tracking;
            _displayUnit = displayUnit;
        }

        #endregion

        #region Other methods

        /// <summary>
        /// After the base revert, the matching cached wrapper is dropped so its getter rebuilds it
        /// from the reverted model, and bindings are told to re-read it; only the first matching
        /// name is handled.
        /// </summary>
        public override void OnPropertyReverting(string propertyName)
        {
            base.OnPropertyReverting(propertyName);

            if (propertyName == "Certificate") { _certViewModel = null; RaisePropertyChanged("Certificate"); return; }
            if (propertyName == "DeliveryDetail") { _deliveryDetailViewModel = null; RaisePropertyChanged("DeliveryDetail"); return; }
            if (propertyName == "ModelObject.Heats") { _heatValueList = null; RaisePropertyChanged("Heeats"); RaisePropertyChanged("HeatValueList"); return; }
        }

        /// <summary>
        /// Goes through the Selected setter, so the change notification fires.
        /// </summary>
        public void InvertSelection()
        {
            Selected = !Selected;
        }

        public void SetId(int newId)
        {
            // Only positive ids are applied; zero or negative values leave the current Id
            // unchanged.
            if (newId > 0)
            {
                if (ModelObject.Id != newId)
                    ModelObject.Id = newId;
            }
        }

        /// <summary>
        /// Returns true only when there is an owning list and its CanEditQuantity flag is set;
        /// without a list it returns false.
        /// </summary>
        public bool CanDeleteObject()
        {
            var cantDelete = false;
            if(this.ViewModelList != null)
            {
                if(this.ViewModelList.CanEditQuantity)
                    cantDelete = true;
            }

            return cantDelete;
        }

        /// <summary>
        /// A read-only owning list makes every column read-only. Otherwise CanEditQuantity affects
        /// only StockArticleName, which becomes editable when that flag is set. CountryName,
        /// Quantity and "Heeats" are always editable, and every other name, listed or not, defaults
        /// to read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            var isReadOnly = false;
            if(this.ViewModelList != null)
            {
                if(this.ViewModelList.IsReadOnly)
                    return true;
            }

            if (this.ViewModelList != null)
            {
                if (this.ViewModelList.CanEditQuantity)
                    isReadOnly = true;
            }

            var resultReadOnly = true;
            switch (propertyName)
            {
                case "ProfileName":
                case "MaterialName":
                case "TreatmentName":
                case "ProductName":
                    resultReadOnly = true;
                    break;
                case "StockArticleName":
                    resultReadOnly = !isReadOnly;
                    break;
                case "CountryName":
                case "Quantity":
                    resultReadOnly = false;
                    break;
                case "Heeats":
                    resultReadOnly = false;
                    break;
            }

            return resultReadOnly;
        }

        /// <summary>
        /// When the owning list has RaiseListChangedEvents turned off, the whole method returns
        /// early, so both the key syncing below and the notification are skipped.
        /// </summary>
        public override void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (this.ViewModelList != null)
            {
                if (!this.ViewModelList.RaiseListChangedEvents)
                    return;
            }

            // Keeps the foreign-key fields in step with the nested objects' Ids before listeners
            // are told of the change; a missing nested object sets the key to null.
            switch (propertyName)
            {
                case "Certificate.Id": ModelObject.CertificateId = ModelObject?.Certificate?.Id; break;
                case "DeliveryDetail.Id": ModelObject.DeliveryDetailId = ModelObject?.DeliveryDetail?.Id; break;
            }

            base.RaisePropertyChanged(propertyName);
        }

        #endregion
    }
}
