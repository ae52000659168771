using ZalneBex.Enums.Stock;
using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class OrderSaveDto : IOrderSaveDto
	{
		public int? BillingAddressId { get; set; }
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public int? ContactId { get; set; }
		public int? ContractId { get; set; }
		public DateTime CreationDateTime { get; set; }
		public int? DeliveryAddressId { get; set; }
		public DateTime? DeliveryDateTime { get; set; }
		public string DeliveryMethod { get; set; }
		public int? Id { get; set; }
		public string Number { get; set; }
		public string PaymentTerms { get; set; }
		public OrderProductionChange ProductionChange { get; set; }
		public int? ProjectId { get; set; }
		public string PropertyExecutionClass { get; set; }
		public string PropertyMaterialIdentification { get; set; }
		public string PropertyMaterialQuality { get; set; }
		public string PropertyOther { get; set; }
		public string PropertyPlanarityTolerance { get; set; }
		public string PropertySupplyStatus { get; set; }
		public string PropertySurfaceState { get; set; }
		public string PropertyTestCertificate { get; set; }
		public string PropertyThicknessTolerance { get; set; }
		public string PropertyType { get; set; }
		public OrderStatusValue Status { get; set; }
		public int SupplierId { get; set; }
		public string SupplierReference { get; set; }
	}
}
