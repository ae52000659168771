using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object ShippingProductsDestockManager.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}")]
    public class ShippingProductsDestockManager : IShippingProductsDestockManager, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// Collects everything one destocking run must save; the lists and sets are not created
        /// here and are null until assigned.
        /// </summary>
        private IStockMovementSaveKeyList _stockMovementToCreateKeyList;
        private List<IStockMovementProject> _stockMovementProjectToCreateList;
        private IBookingSaveKeyList _bookingToUpdateKeyList;
        /// <summary>
        /// HashSets keep each booking, shipment detail and package detail id only once even when
        /// several products point at it.
        /// </summary>
        private HashSet<int> _bookingToDeleteIds;
        private HashSet<int> _shipmentDetailToStockIds;
        private HashSet<int> _packageDetailToStockIds;
        /// <summary>
        /// When false, ValuationType has no stated effect here; it keeps its enum default until
        /// set.
        /// </summary>
        private bool _isValuationEnabled;
        private StockValuationType _valuationType;
        /// <summary>
        /// Optional hook that receives the stock movements and returns the sequence to use; it is
        /// null unless assigned, so callers must check before invoking.
        /// </summary>
        private Func<IEnumerable<IStockMovement>, IEnumerable<IStockMovement>> _checkPostMvtFunction;
        #endregion
        #region Public Properties
        /// <summary>
        ///     Get or set the property StockMovementToCreateKeyList.
        /// </summary>
        public IStockMovementSaveKeyList StockMovementToCreateKeyList
        {
            get { return _stockMovementToCreateKeyList; }
            set { _stockMovementToCreateKeyList = value; }
        }
        /// <summary>
        ///     Get or set the property StockMovementProjectToCreateList.
        /// </summary>
        public List<IStockMovementProject> StockMovementProjectToCreateList
        {
            get { return _stockMovementProjectToCreateList; }
            set { _stockMovementProjectToCreateList = value; }
        }
        /// <summary>
        ///     Get or set the property BookingToUpdateKeyList.
        /// </summary>
        public IBookingSaveKeyList BookingToUpdateKeyList
        {
            get { return _bookingToUpdateKeyList; }
            set { _bookingToUpdateKeyList = value; }
        }
        /// <summary>
        ///     Get or set the property BookingToDeleteIds.
        /// </summary>
        public HashSet<int> BookingToDeleteIds
        {
            get { return _bookingToDeleteIds; }
            set { _bookingToDeleteIds = value; }
        }
        /// <summary>
        ///     Get or set the property ShipmentDetailToStockIds.
        /// </summary>
        public HashSet<int> ShipmentDetailToStockIds
        {
            get { return _shipmentDetailToStockIds; }
            set { _shipmentDetailToStockIds = value; }
        }
        /// <summary>
        ///     Get or set the property PackageDetailToStockIds.
        /// </summary>
        public HashSet<int> PackageDetailToStockIds
        {
            get { return _packageDetailToStockIds; }
            set { _packageDetailToStockIds = value; }
        }
        /// <summary>
        ///     Get or set the property IsValuationEnabled.
        /// </summary>
        public bool IsValuationEnabled
        {
            get { return _isValuationEnabled; }
            set { _isValuationEnabled = value; }
        }
        /// <summary>
        ///     Get or set the property ValuationType.
        /// </summary>
        public StockValuationType ValuationType
        {
            get { return _valuationType; }
            set { _valuationType = value; }
        }
        /// <summary>
        ///     Get or set the property CheckPostMvtFunction.
        /// </summary>
        public Func<IEnumerable<IStockMovement>, IEnumerable<IStockMovement>> CheckPostMvtFunction
        {
            get { return _checkPostMvtFunction; }
            set { _checkPostMvtFunction = value; }
        }

        #endregion
    }
}
