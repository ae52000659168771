using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Ship
{
    /// <summary>
    /// Represents the logic object ShippingProduct.
    /// </summary>
    [DebuggerDisplay("ShipmentId={this.ShipmentId}, ShipmentDetailId={this.ShipmentDetailId}, PackageId={this.PackageId}, PackageDetailId={this.PackageDetailId}, QuantityToShip={this.QuantityToShip}")]
    public class ShippingProduct : IShippingProduct, ILogicObject
    {
        #region Private Properties
        /// <summary>
        /// A product line may sit in a shipment, a package, both or neither, so every shipment and
        /// package key here is nullable.
        /// </summary>
        private int? _shipmentId;
        private string _shipmentName;
        /// <summary>
        /// Project, drawing, assembly, part and product ids are plain ints and read as 0 when not
        /// set.
        /// </summary>
        private int _projectId;
        private string _projectName;
        /// <summary>
        /// The contract is optional; ContractName is carried next to it and not resolved from it.
        /// </summary>
        private int? _contractId;
        private string _contractName;
        /// <summary>
        /// Set only when the product belongs to a shipment detail line; DebuggerDisplay shows it
        /// next to the package keys to tell the two sources apart.
        /// </summary>
        private int? _shipmentDetailId;
        private int? _packageId;
        private int? _packageDetailId;
        private string _packageNumber;
        private int _drawingId;
        private string _drawingName;
        private int _assemblyId;
        private string _assemblyName;
        private int _partId;
        private int _productId;
        private string _productName;
        /// <summary>
        /// Null when the product has no linked stock article.
        /// </summary>
        private int? _stockArticleId;
        /// <summary>
        /// The three quantities are nullable and independent of QuantityToShip; null means the
        /// source level is absent, which differs from a quantity of 0.
        /// </summary>
        private int? _shipmentDetailQuantity;
        private int? _packageQuantity;
        private int? _packageDetailQuantity;
        /// <summary>
        /// The amount acted on; a plain int, so it is 0 when not set.
        /// </summary>
        private int _quantityToShip;
        /// <summary>
        /// Stays null until the product has been prepared.
        /// </summary>
        private DateTime? _preparedDateTime;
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
        ///     Get or set the property ShipmentName.
        /// </summary>
        public string ShipmentName
        {
            get { return _shipmentName; }
            set { _shipmentName = value; }
        }
        /// <summary>
        ///     Get or set the property ProjectId.
        /// </summary>
        public int ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        /// <summary>
        ///     Get or set the property ProjectName.
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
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
        ///     Get or set the property ContractName.
        /// </summary>
        public string ContractName
        {
            get { return _contractName; }
            set { _contractName = value; }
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
        ///     Get or set the property PackageId.
        /// </summary>
        public int? PackageId
        {
            get { return _packageId; }
            set { _packageId = value; }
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
        ///     Get or set the property PackageNumber.
        /// </summary>
        public string PackageNumber
        {
            get { return _packageNumber; }
            set { _packageNumber = value; }
        }
        /// <summary>
        ///     Get or set the property DrawingId.
        /// </summary>
        public int DrawingId
        {
            get { return _drawingId; }
            set { _drawingId = value; }
        }
        /// <summary>
        ///     Get or set the property DrawingName.
        /// </summary>
        public string DrawingName
        {
            get { return _drawingName; }
            set { _drawingName = value; }
        }
        /// <summary>
        ///     Get or set the property AssemblyId.
        /// </summary>
        public int AssemblyId
        {
            get { return _assemblyId; }
            set { _assemblyId = value; }
        }
        /// <summary>
        ///     Get or set the property AssemblyName.
        /// </summary>
        public string AssemblyName
        {
            get { return _assemblyName; }
            set { _assemblyName = value; }
        }
        /// <summary>
        ///     Get or set the property PartId.
        /// </summary>
        public int PartId
        {
            get { return _partId; }
            set { _partId = value; }
        }
        /// <summary>
        ///     Get or set the property ProductId.
        /// </summary>
        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        /// <summary>
        ///     Get or set the property ProductName.
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }
        /// <summary>
        ///     Get or set the property StockArticleId.
        /// </summary>
        public int? StockArticleId
        {
            get { return _stockArticleId; }
            set { _stockArticleId = value; }
        }
        /// <summary>
        ///     Get or set the property ShipmentDetailQuantity.
        /// </summary>
        public int? ShipmentDetailQuantity
        {
            get { return _shipmentDetailQuantity; }
            set { _shipmentDetailQuantity = value; }
        }
        /// <summary>
        ///     Get or set the property PackageQuantity.
        /// </summary>
        public int? PackageQuantity
        {
            get { return _packageQuantity; }
            set { _packageQuantity = value; }
        }
        /// <summary>
        ///     Get or set the property PackageDetailQuantity.
        /// </summary>
        public int? PackageDetailQuantity
        {
            get { return _packageDetailQuantity; }
            set { _packageDetailQuantity = value; }
        }
        /// <summary>
        ///     Get or set the property QuantityToShip.
        /// </summary>
        public int QuantityToShip
        {
            get { return _quantityToShip; }
            set { _quantityToShip = value; }
        }
        /// <summary>
        ///     Get or set the property PreparedDateTime.
        /// </summary>
        public DateTime? PreparedDateTime
        {
            get { return _preparedDateTime; }
            set { _preparedDateTime = value; }
        }
        #endregion
    }
}
