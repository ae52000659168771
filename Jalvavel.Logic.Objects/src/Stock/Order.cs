/*
 * Holds one stock purchase order as plain data: identifiers for the company, supplier, project,
 * contract, contact and delivery and billing addresses, each paired with an object property. It
 * also carries dates, status values, totals, three free-text comments and a set of material
 * property strings. The only behaviour is the constructor, which starts the detail and status
 * lists empty and stamps the creation time. Each id and its object are separate auto-properties,
 * so setting one never updates the other, and callers must keep both consistent.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}, Number={this.Number}")]
    public class Order : IOrder, ILogicObject
    {
        #region Properties
        public int Id { get; set; }
        public string Number { get; set; }
        public int CompanyId { get; set; }
        public Base.ICompany Company { get; set; }
        
        public int SupplierId { get; set; }
        public ISupplier Supplier { get; set; }

        /// <summary>
        /// A null id here and in the other nullable ids below means the order has no such link,
        /// while CompanyId and SupplierId are plain ints that are always present.
        /// </summary>
        public int? ProjectId { get; set; }
        public IProject Project { get; set; }

        public int? ContractId { get; set; }
        public IContract Contract { get; set; }

        public int? ContactId { get; set; }
        public IContact Contact { get; set; }

        public int? DeliveryAddressId { get; set; }
        public IAddress DeliveryAddress { get; set; }
        
        public int? BillingAddressId { get; set; }
        public IAddress BillingAddress { get; set; }

        public DateTime CreationDateTime { get; set; }
        public DateTime? DeliveryDateTime { get; set; }

        public OrderDetailList Details { get; set; }
        /// <summary>
        /// Status and the Statuses list are stored separately; nothing in this class derives the
        /// current status from the list.
        /// </summary>
        public OrderStatusValue Status { get; set; }
        /// <summary>
        /// TotalWeight and TotalAmount are stored values, not computed from Details here, so they
        /// stay null until something assigns them.
        /// </summary>
        public double? TotalWeight { get; set; }
        
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        
        public OrderStatusList Statuses { get; set; }
        public double? TotalAmount { get; set; }

        public bool CertificateFlag { get; set; }
        
        public OrderProductionChange ProductionChange { get; set; }
        public OrderApprovalStatus ApprovalStatus { get; set; }
        public IOrderApproval LastApproval { get; set; }

        public string SupplierReference { get; set; }
        public string DeliveryMethod { get; set; }
        public string PaymentTerms { get; set; }

        public string PropertyType { get; set; }
        public string PropertyThicknessTolerance { get; set; }
        public string PropertySurfaceState { get; set; }
        public string PropertySupplyStatus { get; set; }
        public string PropertyMaterialQuality { get; set; }
        public string PropertyExecutionClass { get; set; }
        public string PropertyPlanarityTolerance { get; set; }
        public string PropertyTestCertificate { get; set; }
        public string PropertyMaterialIdentification { get; set; }
        public string PropertyOther { get; set; }
        #endregion
        #region Constructor
        public Order()
        {
            // Details and Statuses start as empty lists so callers can add to them at once, though
            // their setters can still assign null later.
            this.Details = new OrderDetailList();
            // The creation time is taken from local DateTime.Now through RemoveMs at construction;
            // a loader that assigns CreationDateTime afterwards replaces this value.
            this.CreationDateTime = DateTime.Now.RemoveMs();
            this.Statuses = new OrderStatusList();
        }
        #endregion
    }
}
