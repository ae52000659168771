using System;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquiryDto : IPriceEnquiryDto
	{
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public ContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public DateTime? DeliveryDate { get; set; }
		public bool HasDetails { get; set; }
		public bool HasPriceResponse { get; set; }
		public int Id { get; set; }
		public string Number { get; set; }
		public PriceEnquiryProductionChange ProductionChange { get; set; }
		public ProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public string ResponseDeadline { get; set; }
		public PriceEnquiryStatusValue Status { get; set; }

		public DateTime? CreationDateTime { get; set; }
		public string CreationUserName { get; set; }
		public List<PriceEnquiryDetailDto> Details { get; set; }
		public DateTime? ModificationDateTime { get; set; }
		public string ModificationUserName { get; set; }
		public List<PriceEnquirySupplierDto> Suppliers { get; set; }
	}
}
