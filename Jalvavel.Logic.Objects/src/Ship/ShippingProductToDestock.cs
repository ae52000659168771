using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object ShippingProductToDestock.
    /// </summary>
    [DebuggerDisplay("ShipmentId={this.ShipmentId}, PackageId={this.PackageId}, ShipmentDetailId={this.ShipmentDetailId}, PackageDetailId={this.PackageDetailId}")]
    public class ShippingProductToDestock : IShippingProductToDestock, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// The four keys are nullable because a product to destock may come from a shipment detail,
        /// a package detail, or both.
        /// </summary>
        private int? _shipmentId;
        private int? _packageId;
        private int? _shipmentDetailId;
        private int? _packageDetailId;
        /// <summary>
        /// Holds the shipping product that this entry is destocking.
        /// </summary>
        private IShippingProduct _currentShippingProduct;
        /// <summary>
        /// Null until assigned; each element records one stock level or booking the quantity is
        /// drawn from.
        /// </summary>
        private List<IShippingProductToDestockStockLevelBooking> _stockLevelBookingList;
        #endregion

        #region Public Properties
        /// <summary>
        ///     Get or set the property ShipmentId.
        /// </summary>
        public int? ShipmentId
        {
            get { return _shipmentId; }
            set { _shipmentId = value; }
        }
        /// <summary>
        ///     Get or set the property PackageId.
        /// </summary>
        public int? PackageId
        {
            get { return _packageId; }
            set { _packageId = value; }
        }
        /// <summary>
        ///     Get or set the property ShipmentDetailId.
        /// </summary>
        public int? ShipmentDetailId
        {
            get { return _shipmentDetailId; }
            set { _shipmentDetailId = value; }
        }
        /// <summary>
        ///     Get or set the property PackageDetailId.
        /// </summary>
        public int? PackageDetailId
        {
            get { return _packageDetailId; }
            set { _packageDetailId = value; }
        }
        /// <summary>
        ///     Get or set the property CurrentShippingProduct.
        /// </summary>
        public IShippingProduct CurrentShippingProduct
        {
            get { return _currentShippingProduct; }
            set { _currentShippingProduct = value; }
        }
        /// <summary>
        ///     Get or set the property StockLevelBookingList.
        /// </summary>
        public List<IShippingProductToDestockStockLevelBooking> StockLevelBookingList
        {
            get { return _stockLevelBookingList; }
            set { _stockLevelBookingList = value; }
        }

        #endregion
    }
}
