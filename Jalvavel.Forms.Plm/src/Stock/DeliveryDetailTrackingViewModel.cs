/*
 * Represents one pairing of a delivery detail with one of its trackings, exposing detail fields
 * alongside the tracking's number and quantity. Most properties read through to the two DTOs; only
 * the article label and the quantity to cancel are held by the row itself. The constructor chooses
 * the article label from the display unit. QuantityToCancel is bounded by the tracking's delivered
 * quantity, and editability is decided by IsReadOnlyProperty together with the owning list.
 */
using System;
using ValvoNia.Base.Data;
using ValvoNia.Base.Attributes;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Stock;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    internal class DeliveryDetailTrackingViewModel : ViewModelObjectBase<IDeliveryDetailDto>, IReadOnlyPropertyObject
    {
        private IDeliveryDetailDto deliveryDetail;
        private ITrackingDto tracking;
        /// <summary>
        /// Starts at 0 and changes only through the QuantityToCancel setter's checks.
        /// </summary>
        private double quantityToCancel;
        private string stockArticleName;

        internal DeliveryDetailTrackingViewModelList ViewModelList { get; set; }
        public bool HasError { get { return false; } }

        public override int Id
        {
            // Id comes from the delivery detail, so two trackings of detail 12 give two rows that
            // both report Id 12.
            get { return deliveryDetail.Id; }
        }

        public override IDeliveryDetailDto ModelObject
        {
            get { return deliveryDetail; }
        }

        public override string DisplayName
        {
            // Combines the detail's order number and the tracking number through a format string
            // taken from aps.aicm.
            get { return string.Format(aps.aicm(196678), deliveryDetail.DeliveryDetailOrderNumber , tracking.Number); }
        }

        public int DeliveryId
        {
            get { return deliveryDetail.DeliveryId;}
        }

        public int TrackingId
        {
            get { return tracking.Id; }
        }

        public string TrackingNumber
        {
            get { return tracking.Number; }
        }

        public int? DeliveredTrackingQuantity
        {
            get { return tracking.Quantity; }
        }

        public int OrderDetailNumber
        {
            // 0 when the detail has no order detail.
            get { return deliveryDetail.OrderDetail?.OrderDetailNumber ?? 0; }
        }

        public int DeliveryDetailOrderNumber
        {
            get { return deliveryDetail.DeliveryDetailOrderNumber; }
        }

        public string StockArticleName
        {
            get
            {
                return stockArticleName;
            }
            set 
            {
                stockArticleName = value;
            }
        }

        public double EffectiveDeliveredLength 
        { 
            get 
            { 
                // Falls back to the order detail when the delivered length is 0 or negative; for
                // example, Length 0 with an order detail length of 2500 yields 2500.
                return deliveryDetail.Length > 0 ? deliveryDetail.Length : deliveryDetail.OrderDetail.Length; 
            } 
        }

        public double EffectiveDeliveredWidth
        {
            get
            {
                // Same fallback rule as the length, applied to the width.
                return deliveryDetail.Width > 0 ? deliveryDetail.Width : deliveryDetail.OrderDetail.Width;
            }
        }

        public double QuantityToCancel 
        { 
            get
            {
                return quantityToCancel;
            }

            set
            {
                // A value is kept only if it differs from the current one and lies in
                // 0..DeliveredTrackingQuantity. With a quantity of 5, setting 3 is accepted while
                // 6 or -1 is silently ignored. When DeliveredTrackingQuantity is null, the lifted
                // comparison is false, so no value is accepted.
                if(quantityToCancel != value && value >= 0 && value <= this.DeliveredTrackingQuantity)
                {
                    quantityToCancel = value;
                    RaisePropertyChanged(aps.aicm(196698));
                }
            }
        }

        public DeliveryDetailTrackingViewModel(IDeliveryDetailDto deliveryDetail, ITrackingDto tracking, Unite displayUnit)
        {
            // Both DTOs are mandatory; these checks run before the article name is read.
            this.deliveryDetail = deliveryDetail ?? throw new ArgumentNullException(aps.aicm(196789));
            this.tracking = tracking ?? throw new ArgumentNullException(aps.aicm(196740));

            // The plain article name is the default label, kept unless the unit check below
            // replaces it.
            this.StockArticleName = deliveryDetail.StockArticle.Name;

			// Undefined skips the relabelling entirely, as does an article without a Profile or
			// one whose profile unit already matches.
			if (displayUnit != Unite.Undefined)
            {
                // check if valid unit
                if(deliveryDetail.StockArticle.Profile != null && displayUnit != deliveryDetail.StockArticle.Profile.Unit)
                {
                    var profileName = deliveryDetail.StockArticle.EqualityProfile?.Name;
                    if (!string.IsNullOrEmpty(profileName))
                    {
                        // The label is rebuilt from the equality-profile name, the material name
                        // and the treatment name, joined by the same separator. A null Treatment
                        // leaves the last part empty, because concatenating null adds nothing.
                        this.StockArticleName = deliveryDetail.StockArticle.EqualityProfile?.Name +aps.aicm(196749) + deliveryDetail.StockArticle.Material.Name + aps.aicm(196749) + deliveryDetail.StockArticle.Treatment?.Name;
                    }
                }
            }
        }

        public bool CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// A read-only owning list locks every property. Otherwise only the single property named
        /// by aps.aicm(196759) is editable, and a row outside any list follows that second rule.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (ViewModelList != null) 
                if(ViewModelList.IsReadOnly)
                    return true;
            if(propertyName == aps.aicm(196759))
                return false;
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Suppressed notifications from the owning list also silence QuantityToCancel changes
            // raised through this method.
            if (ViewModelList != null && !ViewModelList.RaiseListChangedEvents)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
