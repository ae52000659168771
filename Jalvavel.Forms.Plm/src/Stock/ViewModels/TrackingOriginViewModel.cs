/*
 * Wraps tracking-origin DTOs in view models held in a list that sets each item's back-reference
 * when it is inserted. The factory passes its valuation flag into every item, and each item passes
 * it on to the TrackingViewModel it builds lazily from the DTO's origin object. Assigning
 * TrackingOrigin replaces the cached view model and writes the new DTO back through
 * SetPropertyValue. Every property reports as read-only, and the items have no real identifier.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    class TrackingOriginViewModelList : ViewModelObjectList<TrackingOriginViewModel, ITrackingOriginDto>
    {
        bool readOnly;
        /// <summary>
        /// Fixed at construction; items only read it.
        /// </summary>
        public bool IsReadOnly => readOnly;

        public TrackingOriginViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Sets the back-reference before base insertion, so each listed item can reach its list.
        /// </summary>
        protected override void InsertItem(int index, TrackingOriginViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// A null sequence yields null, while an empty one yields an empty list. isValuationEnabled
        /// is handed to every item, not stored on the list.
        /// </summary>
        internal static TrackingOriginViewModelList ToViewModelObjectList(System.Collections.Generic.IEnumerable<ITrackingOriginDto> dtoList, bool isValuationEnabled, bool readOnly = false)
        {
            TrackingOriginViewModelList viewModelObjectList = null;
            if (dtoList != null)
            {
                viewModelObjectList = new TrackingOriginViewModelList(readOnly);
                foreach (ITrackingOriginDto st in dtoList)
                {
                    viewModelObjectList.Add(new TrackingOriginViewModel(isValuationEnabled, st));
                }
            }

            return viewModelObjectList;
        }
    }

    class TrackingOriginViewModel : ViewModelObjectBase<ITrackingOriginDto>, IReadOnlyPropertyObject
    {
        TrackingOriginViewModelList viewModelList;
        internal TrackingOriginViewModelList ViewModelList
        {
            get { return viewModelList; }
            set { viewModelList = value; }
        }

        public bool HasError => false;
        /// <summary>
        /// Constant -1 for every item, so Id cannot tell two origins apart.
        /// </summary>
        public override int Id => -1;

        /// <summary>
        /// A null TrackingId on the DTO becomes 0 here.
        /// </summary>
        public int TrackingId => ModelObject.TrackingId.GetValueOrDefault();

        public int TrackingOriginId => ModelObject.TrackingIdOriginId;

        private readonly ITrackingOriginDto modelObject;
        public override ITrackingOriginDto ModelObject
        {
            get
            {
                return modelObject;
            }
        }

        [TradKeyWord("")]
        public override string DisplayName
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Cache for the lazily built origin view model; it stays null while the DTO has no origin
        /// object.
        /// </summary>
        TrackingViewModel trackingOrigin;

        /// <summary>
        /// Captured at construction and passed to each TrackingViewModel this item creates.
        /// </summary>
        readonly bool isValuationEnabled;
        public TrackingViewModel TrackingOrigin
        {
            get
            {
                // Built only on first access when the DTO carries an origin. While the origin is
                // missing the check repeats on every read and null is returned.
                if (this.trackingOrigin == null)
                {
                    if (this.ModelObject.TrackingIdOrigin is object tracking)
                    {
                        this.trackingOrigin = new TrackingViewModel(isValuationEnabled, this.ModelObject.TrackingIdOrigin);
                    }
                }

                return this.trackingOrigin;
            }

            set

            {
                // Reference comparison, so assigning the same view model again writes nothing. The
                // cache is updated before the DTO is written.
                if (this.trackingOrigin != value)
                {
                    // Null when value is null or when its ModelObject is not a TrackingDto, and
                    // that null is then what is written to TrackingIdOrigin.
                    TrackingDto tracking = value?.ModelObject as TrackingDto;
                    this.trackingOrigin = value;

                    this.SetPropertyValue(() => new PropertySetter<ITrackingOriginDto>(this, "TrackingIdOrigin"), tracking);
                }
            }
        }

        public static readonly string[] EditableProperties = new string[] { };

        /// <summary>
        /// Rejects a null DTO so that ModelObject can be read without checks. The valuation flag is
        /// kept only for building TrackingOrigin.
        /// </summary>
        public TrackingOriginViewModel(bool isValuationEnabled, ITrackingOriginDto trackingOrigin)
        {
            if (trackingOrigin == null)
            {
                throw new ArgumentNullException(nameof(trackingOrigin));
            }
            this.isValuationEnabled = isValuationEnabled;
            this.modelObject = trackingOrigin;
        }

        public bool CanDeleteObject()
        {
            return false;
        }
        /// <summary>
        /// Gives true for every property name, with or without a list and regardless of its
        /// IsReadOnly value.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (this.ViewModelList != null)
            {
                bool readOnly = this.ViewModelList.IsReadOnly;
                return true;
            }

            return true;
        }
    }
}
