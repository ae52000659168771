/*
 * Describes a supplier order for a company, optionally tied to a project, contract, contact and
 * delivery and billing addresses. It also holds its dates, status history, detail lines, approval
 * state and free-text properties. Each optional link comes as a nullable id next to the object it
 * names, so the id can be set while the object is left null.
 */
using System;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Indicates a logical object that represents order
    /// </summary>
    public interface IOrder : ILogicObject
    {
        int Id { get; set; }

        string Number { get; set; }
        
        int CompanyId { get; set; }

        ICompany Company { get; set; }

        /// <summary>
        /// SupplierId is not nullable, unlike the project, contract and contact ids, so every order
        /// names a supplier.
        /// </summary>
        int SupplierId { get; set; }

        ISupplier Supplier { get; set; }

        int? ProjectId { get; set; }

        IProject Project { get; set; }

        int? ContractId { get; set; }

        IContract Contract { get; set; }

        int? ContactId { get; set; }

        IContact Contact { get; set; }

        int? DeliveryAddressId { get; set; }

        IAddress DeliveryAddress { set; get; }

        int? BillingAddressId { get; set; }
        
        IAddress BillingAddress { get; set; }

        DateTime CreationDateTime { get; set; }

        DateTime? DeliveryDateTime { get; set; }
        
        /// <summary>
        /// Status is a single value and Statuses is a list; the interface does not keep the two in
        /// step.
        /// </summary>
        OrderStatusValue Status { get; set; }
        
        double? TotalWeight { get; set; }

        string Comment1 { get; set; }

        string Comment2 { get; set; }

        string Comment3 { get; set; }

        OrderDetailList Details { set; get; }

        OrderStatusList Statuses { set; get; }

        double? TotalAmount { get; set; }

        bool CertificateFlag { set; get; }

        OrderProductionChange ProductionChange { get; set; }

        OrderApprovalStatus ApprovalStatus { get; set; }

        IOrderApproval LastApproval { get; set; }

        #region Additional line fields
        
        /// <summary>
        /// The additional fields from here on are all plain strings, with no enum or range check in
        /// the interface.
        /// </summary>
        string SupplierReference { set; get; }

        string DeliveryMethod { set; get; }

        string PaymentTerms { set; get; }

        string PropertyType { set; get; }

        string PropertyThicknessTolerance { set; get; }

        string PropertySurfaceState { set; get; }

        string PropertySupplyStatus { set; get; }

        string PropertyMaterialQuality { set; get; }

        string PropertyExecutionClass { set; get; }

        string PropertyPlanarityTolerance { set; get; }

        string PropertyTestCertificate { set; get; }

        string PropertyMaterialIdentification { set; get; }

        string PropertyOther { set; get; }

        #endregion
    }
}
