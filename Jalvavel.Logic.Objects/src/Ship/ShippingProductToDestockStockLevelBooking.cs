using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object ShippingProductToDestockStockLevelBooking.
    /// </summary>
    [DebuggerDisplay("TrackingId={this.TrackingId}, LocationId={this.LocationId}, BookingId={this.BookingId}, ProjectId={this.ProjectId}, ContractId={this.ContractId}, Quantity={this.Quantity}")]
    public class ShippingProductToDestockStockLevelBooking : IShippingProductToDestockStockLevelBooking, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// Every key is nullable, so an entry may refer to a location without tracking, or to stock
        /// without a booking.
        /// </summary>
        private int? _trackingId;
        private int? _locationId;
        private int? _projectId;
        private int? _contractId;
        private int? _bookingId;
        /// <summary>
        /// A double, unlike the int QuantityToShip on ShippingProduct, so fractional stock
        /// quantities are allowed.
        /// </summary>
        private double _quantity;
        #endregion

        #region Public Properties
        /// <summary>
        ///     Get or set the property TrackingId.
        /// </summary>
        public int? TrackingId
        {
            get { return _trackingId; }
            set { _trackingId = value; }
        }
        /// <summary>
        ///     Get or set the property LocationId.
        /// </summary>
        public int? LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        /// <summary>
        ///     Get or set the property ProjectId.
        /// </summary>
        public int? ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        /// <summary>
        ///     Get or set the property ContractId.
        /// </summary>
        public int? ContractId
        {
            get { return _contractId; }
            set { _contractId = value; }
        }
        /// <summary>
        ///     Get or set the property BookingId.
        /// </summary>
        public int? BookingId
        {
            get { return _bookingId; }
            set { _bookingId = value; }
        }
        /// <summary>
        ///     Get or set the property Quantity.
        /// </summary>
        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        #endregion
    }
}
