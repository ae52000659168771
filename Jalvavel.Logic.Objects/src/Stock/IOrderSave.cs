/*
 * Carries the flat, id-only shape of an order for saving: company, supplier and optional project,
 * contract, contact and addresses, status and approval status, totals, comments and a set of
 * free-text properties. It holds no navigation objects, so a caller fills only ids and plain
 * values.
 */
using System;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderSave : ILogicObject
    {
        int Id { get; set; }
        string Number { get; set; }
        int CompanyId { get; set; }
        /// <summary>
        /// CompanyId and SupplierId are non-nullable, so an unset value reads as 0 rather than
        /// null.
        /// </summary>
        int SupplierId { get; set; }
        int? ProjectId { get; set; }
        int? ContractId { get; set; }
        int? ContactId { get; set; }
        int? DeliveryAddressId { get; set; }
        int? BillingAddressId { get; set; }
        DateTime CreationDateTime { get; set; }
        OrderStatusValue Status { get; set; }
        /// <summary>
        /// Totals are nullable and stored as given; nothing here sums them from order lines.
        /// </summary>
        double? TotalWeight { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
        string Comment3 { get; set; }
        DateTime? DeliveryDateTime { get; set; }
        double? TotalAmount { get; set; }
        OrderProductionChange ProductionChange { get; set; }
        OrderApprovalStatus ApprovalStatus { get; set; }
        string SupplierReference { get; set; }
        string DeliveryMethod { get; set; }
        string PaymentTerms { get; set; }
        /// <summary>
        /// Each Property field is free text; the type imposes no enum or format on it.
        /// </summary>
        string PropertyType { get; set; }
        string PropertyThicknessTolerance { get; set; }
        string PropertySurfaceState { get; set; }
        string PropertySupplyStatus { get; set; }
        string PropertyMaterialQuality { get; set; }
        string PropertyExecutionClass { get; set; }
        string PropertyPlanarityTolerance { get; set; }
        string PropertyTestCertificate { get; set; }
        string PropertyMaterialIdentification { get; set; }
        string PropertyOther { get; set; }
    }
}
