using System;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A supplier order (OrderApiClient).
	/// </summary>
	public class OrderDto : IOrderDto
	{
		public OrderApprovalStatus ApprovalStatus { get; set; }
		public IAddressDto BillingAddress { get; set; }
		public int? BillingAddressId { get; set; }
		public bool CertificateFlag { get; set; }
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public ICompanyDto Company { get; set; }
		public int CompanyId { get; set; }
		public IContactDto Contact { get; set; }
		public int? ContactId { get; set; }
		public IContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public DateTime CreationDateTime { get; set; }
		public IAddressDto DeliveryAddress { get; set; }
		public int? DeliveryAddressId { get; set; }
		public DateTime? DeliveryDateTime { get; set; }
		public string DeliveryMethod { get; set; }
		public string DeliveryNumbers { get; set; }
		public OrderDetailDtoList Details { get; set; }
		public int Id { get; set; }
		public IOrderApprovalDto LastApproval { get; set; }
		public string Number { get; set; }
		public string PaymentTerms { get; set; }
		public OrderProductionChange ProductionChange { get; set; }
		public double? ProgressPctQuantity { get; set; }
		public double? ProgressPctWeight { get; set; }
		public IProjectDto Project { get; set; }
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
		public ISupplierDto Supplier { get; set; }
		public int SupplierId { get; set; }
		public string SupplierReference { get; set; }
		public double? TotalAmount { get; set; }
		public double? TotalWeight { get; set; }

		public OrderStatusDtoList Statuses { get; set; }
	}
}
