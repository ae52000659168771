using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IOrderSaveDto
	{
		int? BillingAddressId { get; set; }

		string Comment1 { get; set; }

		string Comment2 { get; set; }

		string Comment3 { get; set; }

		int CompanyId { get; set; }

		int? ContactId { get; set; }

		int? ContractId { get; set; }

		DateTime CreationDateTime { get; set; }

		int? DeliveryAddressId { get; set; }

		DateTime? DeliveryDateTime { get; set; }

		string DeliveryMethod { get; set; }

		int? Id { get; set; }

		string Number { get; set; }

		string PaymentTerms { get; set; }

		OrderProductionChange ProductionChange { get; set; }

		int? ProjectId { get; set; }

		string PropertyExecutionClass { get; set; }

		string PropertyMaterialIdentification { get; set; }

		string PropertyMaterialQuality { get; set; }

		string PropertyOther { get; set; }

		string PropertyPlanarityTolerance { get; set; }

		string PropertySupplyStatus { get; set; }

		string PropertySurfaceState { get; set; }

		string PropertyTestCertificate { get; set; }

		string PropertyThicknessTolerance { get; set; }

		string PropertyType { get; set; }

		OrderStatusValue Status { get; set; }

		int SupplierId { get; set; }

		string SupplierReference { get; set; }
	}
}
