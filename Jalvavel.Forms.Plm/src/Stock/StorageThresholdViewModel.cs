/*
 * A view model that wraps a storage threshold record for one stock article at a storage and
 * location, so that the record can be edited in a bound grid. It exposes the record's length,
 * width and minimum/maximum quantities, and validates them through the indexer, which `Error` also
 * uses. It applies profile-category rules both to validation and to which columns are editable. An
 * owning list, when one is set, can make every column read-only and can mute change notifications.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Stock
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    class StorageThresholdViewModel : ViewModelObjectBase<IStorageThresholdDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo, IDataErrorInfo
    {
        #region Attributes

        /// <summary>
        /// The owning list. When it is null, the row acts alone: nothing is forced read-only and
        /// notifications always fire.
        /// </summary>
        private StorageThresholdViewModelList viewModelList;

        private IStorageThresholdDto threshold;

        private bool _Selected = false;

        private readonly Unite displayUnit;

        private ILocationDto storageLocation;

        private bool _IsNew;

        #endregion

        #region Properties

        public bool AllowSavingIfError => false;

        /// <summary>
        /// Returns the first non-blank message in the order Length, Width, Minimum. Asking for
        /// Minimum also runs the Maximum checks, because both names share one branch in the
        /// indexer.
        /// </summary>
        public string Error
        {
            get
            {
                string error = this[nameof(Length)];
                if (string.IsNullOrWhiteSpace(error))
                {
                    error = this[nameof(Width)];
                }
                if (string.IsNullOrWhiteSpace(error))
                {
                    error = this[nameof(Minimum)];
                }
                return error;
            }
        }

        /// <summary>
        /// Per-column validation. Any column not named here, or a column that passes its checks,
        /// yields null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(Length))
                {
                    if (ShowLengthError()) return Traduction.TradWord("Champ requis.");
                }
                else if(columnName == nameof(Width))
                {
                    if (ShowWidthError()) return Traduction.TradWord("Champ requis.");
                }
                else if (columnName == nameof(Minimum) || columnName == nameof(Maximum))
                {
                    // The "required" check comes before the ordering check. With both values at 0,
                    // the user sees "required", not the ordering message.
                    if (ShowMinimumOrMaximumError()) return Traduction.TradWord("Champ requis.");
                    if (ShowMinimumError()) return Traduction.TradWord("Minimum strictement inférieur au maximum.");
                }
                return null;
            }
        }

        private bool ShowLengthError()
        {
            // Erreur si la longueur n'est pas renseignée
            // et que l'objet n'est pas un profil.
            return Length <= 0 && ModelObject.ProfileCategory != Profile_Category.Profile;
        }

        private bool ShowWidthError()
        {
            // Erreur si la largeur n'est pas renseignée
            // et que l'objet est une plaque.
            return Width <= 0 && ModelObject.ProfileCategory.IsPlate();
        }

        /// <summary>
        /// Fails only when neither bound is given. Null is read as 0, so Minimum null with Maximum
        /// 0 is an error, while Minimum null with Maximum 5 passes.
        /// </summary>
        private bool ShowMinimumOrMaximumError()
        {
            return this.Minimum.ToDouble(0) <= 0
                && this.Maximum.ToDouble(0) <= 0;
        }

        /// <summary>
        /// On an int?, a null operand makes each comparison false, so a missing bound never
        /// triggers this message. Minimum 10 with Maximum 5 returns true; Minimum 10 with Maximum
        /// null returns false.
        /// </summary>
        private bool ShowMinimumError()
        {
            // Affiche un message lorsque le minimum est supérieur au maximum,
            // et que le minimum et le maximum sont supérieurs à 0.
            if (Minimum > 0)
            {
                if (Maximum > 0)
                {
                    if (Minimum > Maximum)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Indique si c'est un nouveau seuil, non encore sauvegardé.
        /// </summary>
        public bool IsNew
        {
            get => _IsNew;
            set => _IsNew = value;
        }

        public bool Selected
        {
            get => _Selected;
            set
            {
                if (_Selected != value)
                {
                    _Selected = value;
                    RaisePropertyChanged(nameof(Selected));
                }
            }
        }

        internal StorageThresholdViewModelList ViewModelList
        {
            get => viewModelList;
            set => viewModelList = value;
        }

        public bool HasError => false;

        public override int Id => ModelObject.Id;

        public string StockArticleName => ModelObject.StockArticleName;

        public string StorageName => ModelObject.StorageName;

        public string LocationName => ModelObject.LocationName;

        /// <summary>
        /// Longueur en millimètre.
        /// </summary>
        public double Length
        {
            // An absent length reads as 0, and ShowLengthError then reports it as missing.
            get => ModelObject.Length.ToDouble(0);
            set => SetPropertyValue(() => new PropertySetter<IStorageThresholdDto>(this, nameof(ModelObject.Length)), (object)value, nameof(Length), true);
        }

        public double Width
        {
            get => ModelObject.Width.ToDouble(0);
            set => SetPropertyValue(() => new PropertySetter<IStorageThresholdDto>(this, nameof(ModelObject.Width)), (object)value, nameof(Width), true);
        }

        public int? Minimum
        {
            get => ModelObject.Minimum.ToInt32Nullable();
            set
            {
                // Without a wrapped record, the assignment is dropped and no notification is sent.
                if (ModelObject != null)
                {
                    ModelObject.Minimum = value.HasValue ? (double)value.Value : (double?)null;

                    // Both names are raised because each bound's validation message depends on the
                    // other. A grid showing Maximum must refresh its error when Minimum changes.
                    RaisePropertyChanged(nameof(Minimum));
                    RaisePropertyChanged(nameof(Maximum));
                }
            }
        }

        public int? Maximum
        {
            get => ModelObject.Maximum.ToInt32Nullable();
            set
            {
                if (ModelObject != null)
                {
                    ModelObject.Maximum = value.HasValue ? (double)value.Value : (double?)null;

                    RaisePropertyChanged(nameof(Maximum));
                    RaisePropertyChanged(nameof(Minimum));
                }
            }
        }

        public override IStorageThresholdDto ModelObject => this.threshold;

        [TradKeyWord("Seuil")]
        public override string DisplayName => StockArticleName;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts from an empty threshold record that is flagged as new.
        /// </summary>
        public StorageThresholdViewModel(Unite displayUnit)
            : this(new StorageThresholdDto(), displayUnit, true)
        {
        }

        public StorageThresholdViewModel(IStorageThresholdDto threshold, Unite displayUnit, bool isNew = false)
        {
            if (threshold is null)
            {
                throw new ArgumentNullException(nameof(threshold));
            }

            this.threshold = threshold;
            this.displayUnit = displayUnit;
            this.IsNew = isNew;

            // LocationId is nullable, so a null id fails this comparison and leaves
            // storageLocation unset.
            if (threshold.LocationId > 0)
            {
                this.storageLocation = new LocationDto()
                {
                    Id = threshold.LocationId.Value,
                    Name = threshold.LocationName
                };
            }
        }

        #endregion

        #region Methods

        public void InvertSelection()
        {
            this.Selected = !this.Selected;
        }

        /// <summary>
        /// Storage and location ids and names are written in pairs. A null argument clears both the
        /// id and the name for that side.
        /// </summary>
        public void SetStorageAndLocation(IStorageDto storageDto, ILocationDto locationDto)
        {
            this.ModelObject.StorageId = storageDto is null ? (int?)null : storageDto.Id;
            this.ModelObject.StorageName = storageDto is null ? null : storageDto.Name;

            this.ModelObject.LocationId = locationDto is null ? (int?)null : locationDto.Id;
            this.ModelObject.LocationName = locationDto is null ? null : locationDto.Name;

            // Only the minimum and maximum columns are notified here, and no storage or location
            // property change is raised.
            RaisePropertyChanged(nameof(Minimum));
            RaisePropertyChanged(nameof(Maximum));
        }

        /// <summary>
        /// Modifie l'Id du modèle (logique métier).
        /// </summary>
        /// <param name="newId"></param>
        public void SetId(int newId)
        {
            // L'Id doit être supérieur à 0 (0 signifie non encore créé).
            if (newId <= 0)
            {
                // Values of 0 or below are ignored, so an assigned id can't be reset to the "not
                // yet created" state through this method.
                return;
            }

            if (ModelObject.Id != newId)
            {
                ModelObject.Id = newId;
            }
        }

        public bool CanDeleteObject()
            => true;

        public bool IsReadOnlyProperty(string propertyName)
        {
            // A read-only owning list overrides every per-column rule below.
            if (this.ViewModelList != null && this.ViewModelList.IsReadOnly)
            {
                return true;
            }

            // Any property not listed below stays read-only. Length is editable unless the
            // category is Profile, and Width is editable only for plate categories. These match
            // the conditions used by ShowLengthError and ShowWidthError.
            bool readOnly = true;
            if (propertyName == nameof(this.Selected))
            {
                readOnly = false;
            }
            else if (propertyName == nameof(this.Length))
            {
                readOnly = ModelObject.ProfileCategory == Profile_Category.Profile;
            }
            else if (propertyName == nameof(this.Width))
            {
                readOnly = !ModelObject.ProfileCategory.IsPlate();
            }
            else if (propertyName == nameof(this.Minimum))
            {
                readOnly = false;
            }
            else if (propertyName == nameof(this.Maximum))
            {
                readOnly = false;
            }
            return readOnly;
        }

        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // While the owning list has RaiseListChangedEvents off, every notification from this
            // row is discarded, including those raised by the Minimum and Maximum setters.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
            {
                return;
            }
            base.RaisePropertyChanged(propertyName);
        }

        #endregion
    }
}
