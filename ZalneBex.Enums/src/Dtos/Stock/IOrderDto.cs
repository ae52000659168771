using System;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier order.
	/// </summary>
	public interface IOrderDto : IDto
	{
		OrderApprovalStatus ApprovalStatus { get; set; }
		IAddressDto BillingAddress { get; set; }
		int? BillingAddressId { get; set; }
		bool CertificateFlag { get; set; }
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		ICompanyDto Company { get; set; }
		int CompanyId { get; set; }
		IContactDto Contact { get; set; }
		int? ContactId { get; set; }
		IContractDto Contract { get; set; }
		int? ContractId { get; set; }
		DateTime CreationDateTime { get; set; }
		IAddressDto DeliveryAddress { get; set; }
		int? DeliveryAddressId { get; set; }
		DateTime? DeliveryDateTime { get; set; }
		string DeliveryMethod { get; set; }
		string DeliveryNumbers { get; set; }
		OrderDetailDtoList Details { get; set; }
		int Id { get; set; }
		IOrderApprovalDto LastApproval { get; set; }
		string Number { get; set; }
		string PaymentTerms { get; set; }
		OrderProductionChange ProductionChange { get; set; }
		double? ProgressPctQuantity { get; set; }
		double? ProgressPctWeight { get; set; }
		IProjectDto Project { get; set; }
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
		ISupplierDto Supplier { get; set; }
		int SupplierId { get; set; }
		string SupplierReference { get; set; }
		double? TotalAmount { get; set; }
		double? TotalWeight { get; set; }

		OrderStatusDtoList Statuses { get; set; }
	}
}
