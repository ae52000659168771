/*
 * Carries one order's values as plain properties, each reading and writing its own private field
 * with no checks, conversions or derived values, so whatever a caller sets is exactly what is read
 * back. OrderSaveKeyList uses Id as the key for each item it holds. Non-nullable members fall back
 * to their type defaults when never set, while nullable ones stay null, so an unset optional link
 * or total can be told apart from a zero one.
 */
using System;
using System.Diagnostics;

using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
	/// <summary>
	/// The debugger shows only Id, so two instances whose Id was never set both display Id=0 in
	/// watch windows.
	/// </summary>
	[DebuggerDisplay("Id={this.Id}")]
	public class OrderSave : IOrderSave, ILogicObject
	{
		/// <summary>
		/// OrderSaveKeyList reads this value as each item's key; being a plain int it starts at 0,
		/// and the setter accepts any value, negatives included.
		/// </summary>
		int id;
		/// <summary>
		/// Order.Id
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		string number;
		/// <summary>
		/// Order.Number
		/// </summary>
		public string Number
		{
			get { return number; }
			set { number = value; }
		}
		/// <summary>
		/// CompanyId and SupplierId are non-nullable, so an order always reads back a value for
		/// both, 0 when never assigned, unlike the optional links below.
		/// </summary>
		int companyId;
		/// <summary>
		/// Order.CompanyId
		/// </summary>
		public int CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}
		int supplierId;
		/// <summary>
		/// Order.SupplierId
		/// </summary>
		public int SupplierId
		{
			get { return supplierId; }
			set { supplierId = value; }
		}
		/// <summary>
		/// The nullable ids from here to billingAddressId let an order leave a project, contract,
		/// contact or address link out: null means absent, whereas 0 would be stored and read back
		/// as a real id.
		/// </summary>
		int? projectId;
		/// <summary>
		/// Order.ProjectId
		/// </summary>
		public int? ProjectId
		{
			get { return projectId; }
			set { projectId = value; }
		}
		int? contractId;
		/// <summary>
		/// Order.ContractId
		/// </summary>
		public int? ContractId
		{
			get { return contractId; }
			set { contractId = value; }
		}
		int? contactId;
		/// <summary>
		/// Order.ContactId
		/// </summary>
		public int? ContactId
		{
			get { return contactId; }
			set { contactId = value; }
		}
		int? deliveryAddressId;
		/// <summary>
		/// Order.DeliveryAddressId
		/// </summary>
		public int? DeliveryAddressId
		{
			get { return deliveryAddressId; }
			set { deliveryAddressId = value; }
		}
		int? billingAddressId;
		/// <summary>
		/// Order.BillingAddressId
		/// </summary>
		public int? BillingAddressId
		{
			get { return billingAddressId; }
			set { billingAddressId = value; }
		}
		/// <summary>
		/// Non-nullable, so a creation time that was never set reads as DateTime.MinValue rather
		/// than null; the setter does not check the Kind or range of the value.
		/// </summary>
		DateTime creationDateTime;
		/// <summary>
		/// Order.CreationDateTime
		/// </summary>
		public DateTime CreationDateTime
		{
			get { return creationDateTime; }
			set { creationDateTime = value; }
		}
		/// <summary>
		/// Uses the same OrderStatusValue type as OrderStatusSave.Status, so a status can be copied
		/// between the two without conversion; when unset it holds the enum's zero value.
		/// </summary>
		OrderStatusValue status;
		/// <summary>
		/// Order.Status
		/// </summary>
		public OrderStatusValue Status
		{
			get { return status; }
			set { status = value; }
		}
		/// <summary>
		/// Weight and amount are nullable and stored as given; nothing here sums them from order
		/// lines, so they stay null until a caller assigns a total.
		/// </summary>
		double? totalWeight;
		/// <summary>
		/// Order.TotalWeight
		/// </summary>
		public double? TotalWeight
		{
			get { return totalWeight; }
			set { totalWeight = value; }
		}
		string comment1;
		/// <summary>
		/// Order.Comment1
		/// </summary>
		public string Comment1
		{
			get { return comment1; }
			set { comment1 = value; }
		}
		string comment2;
		/// <summary>
		/// Order.Comment2
		/// </summary>
		public string Comment2
		{
			get { return comment2; }
			set { comment2 = value; }
		}
		string comment3;
		/// <summary>
		/// Order.Comment3
		/// </summary>
		public string Comment3
		{
			get { return comment3; }
			set { comment3 = value; }
		}
		/// <summary>
		/// Nullable, so an order may have no delivery date while its creation time always holds
		/// some value.
		/// </summary>
		DateTime? deliveryDateTime;
		/// <summary>
		/// Order.DeliveryDateTime
		/// </summary>
		public DateTime? DeliveryDateTime
		{
			get { return deliveryDateTime; }
			set { deliveryDateTime = value; }
		}
		double? totalAmount;
		/// <summary>
		/// Order.TotalAmount
		/// </summary>
		public double? TotalAmount
		{
			get { return totalAmount; }
			set { totalAmount = value; }
		}
		/// <summary>
		/// ProductionChange and ApprovalStatus are kept exactly as set; with no setter logic, a
		/// number cast to the enum that matches no named member is stored too.
		/// </summary>
		OrderProductionChange productionChange;
		/// <summary>
		/// Order.ProductionChange
		/// </summary>
		public OrderProductionChange ProductionChange
		{
			get { return productionChange; }
			set { productionChange = value; }
		}
		OrderApprovalStatus approvalStatus;
		/// <summary>
		/// Order.ApprovalStatus
		/// </summary>
		public OrderApprovalStatus ApprovalStatus
		{
			get { return approvalStatus; }
			set { approvalStatus = value; }
		}
		string supplierReference;
		/// <summary>
		/// Order.SupplierReference
		/// </summary>
		public string SupplierReference
		{
			get { return supplierReference; }
			set { supplierReference = value; }
		}
		string deliveryMethod;
		/// <summary>
		/// Order.DeliveryMethod
		/// </summary>
		public string DeliveryMethod
		{
			get { return deliveryMethod; }
			set { deliveryMethod = value; }
		}
		string paymentTerms;
		/// <summary>
		/// Order.PaymentTerms
		/// </summary>
		public string PaymentTerms
		{
			get { return paymentTerms; }
			set { paymentTerms = value; }
		}
		/// <summary>
		/// The Property* values below are free text rather than enums or numbers, so tolerances and
		/// classes are neither parsed nor validated at this level.
		/// </summary>
		string propertyType;
		/// <summary>
		/// Order.PropertyType
		/// </summary>
		public string PropertyType
		{
			get { return propertyType; }
			set { propertyType = value; }
		}
		string propertyThicknessTolerance;
		/// <summary>
		/// Order.PropertyThicknessTolerance
		/// </summary>
		public string PropertyThicknessTolerance
		{
			get { return propertyThicknessTolerance; }
			set { propertyThicknessTolerance = value; }
		}
		string propertySurfaceState;
		/// <summary>
		/// Order.PropertySurfaceState
		/// </summary>
		public string PropertySurfaceState
		{
			get { return propertySurfaceState; }
			set { propertySurfaceState = value; }
		}
		string propertySupplyStatus;
		/// <summary>
		/// Order.PropertySupplyStatus
		/// </summary>
		public string PropertySupplyStatus
		{
			get { return propertySupplyStatus; }
			set { propertySupplyStatus = value; }
		}
		string propertyMaterialQuality;
		/// <summary>
		/// Order.PropertyMaterialQuality
		/// </summary>
		public string PropertyMaterialQuality
		{
			get { return propertyMaterialQuality; }
			set { propertyMaterialQuality = value; }
		}
		string propertyExecutionClass;
		/// <summary>
		/// Order.PropertyExecutionClass
		/// </summary>
		public string PropertyExecutionClass
		{
			get { return propertyExecutionClass; }
			set { propertyExecutionClass = value; }
		}
		string propertyPlanarityTolerance;
		/// <summary>
		/// Order.PropertyPlanarityTolerance
		/// </summary>
		public string PropertyPlanarityTolerance
		{
			get { return propertyPlanarityTolerance; }
			set { propertyPlanarityTolerance = value; }
		}
		string propertyTestCertificate;
		/// <summary>
		/// Order.PropertyTestCertificate
		/// </summary>
		public string PropertyTestCertificate
		{
			get { return propertyTestCertificate; }
			set { propertyTestCertificate = value; }
		}
		string propertyMaterialIdentification;
		/// <summary>
		/// Order.PropertyMaterialIdentification
		/// </summary>
		public string PropertyMaterialIdentification
		{
			get { return propertyMaterialIdentification; }
			set { propertyMaterialIdentification = value; }
		}
		string propertyOther;
		/// <summary>
		/// Order.PropertyOther
		/// </summary>
		public string PropertyOther
		{
			get { return propertyOther; }
			set { propertyOther = value; }
		}
	}
}
