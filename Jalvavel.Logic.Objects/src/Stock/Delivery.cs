using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;
using ZalneBex.Enums.Documents;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Delivery data object (the receipt of an order), and a document origin of type DELIVERY keyed
    /// by its Id.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Number={this.Number}, OrderId={this.OrderId}")]
    public class Delivery : IDelivery
    {
        /// <summary>implements IDelivery</summary>
        public int Id { get; set; }

        /// <summary>implements IDelivery</summary>
        public string Number { get; set; }

        /// <summary>implements IDelivery</summary>
        public int OrderId { get; set; }

        /// <summary>implements IDelivery</summary>
        public IOrder Order { get; set; }

        /// <summary>implements IDelivery</summary>
        public int CompanyId { get; set; }

        /// <summary>implements IDelivery</summary>
        public int? EmployeeId { get; set; }

        /// <summary>implements IDelivery</summary>
        public IEmployee Employee { get; set; }

        /// <summary>implements IDelivery</summary>
        public ILocation Location { get; set; }

        /// <summary>implements IDelivery</summary>
        public DateTime DeliveryDateTime { get; set; }

        /// <summary>implements IDelivery</summary>
        public string Comment1 { get; set; }

        /// <summary>implements IDelivery</summary>
        public string Comment2 { get; set; }

        /// <summary>implements IDelivery</summary>
        public string Comment3 { get; set; }

        /// <summary>implements IDelivery</summary>
        public DeliveryDetailList Details { get; set; }

        /// <summary>implements IDelivery</summary>
        public double? TotalAmount { get; set; }

        /// <summary>implements IDelivery</summary>
        public int DeliveryDetailId { get; set; }

        /// <summary>implements IDocumentOrigin</summary>
        public DocumentOrigins Origin => DocumentOrigins.Delivery;

        /// <summary>implements IDocumentOrigin</summary>
        public int? OriginKey1 => Id;

        /// <summary>implements IDocumentOrigin</summary>
        public int? OriginKey2 => null;

        /// <summary>implements IDocumentOrigin</summary>
        public string OriginKey3 => null;

        /// <summary>implements IDocumentOrigin</summary>
        public string OriginKey4 => null;

        /// <summary>implements IDocumentOrigin</summary>
        public string OriginKey5 => null;

        /// <summary>implements IDocumentOrigin</summary>
        public List<IDocument> Documents { get; set; }

        /// <summary>implements IDocumentOrigin</summary>
        public bool OnlyAddDocuments { get; set; }
    }
}
