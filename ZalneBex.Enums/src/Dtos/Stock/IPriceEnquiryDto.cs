using System;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquiryDto : IDto
	{
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		int CompanyId { get; set; }
		ContractDto Contract { get; set; }
		int? ContractId { get; set; }
		DateTime? DeliveryDate { get; set; }
		bool HasDetails { get; set; }
		bool HasPriceResponse { get; set; }
		int Id { get; set; }
		string Number { get; set; }
		PriceEnquiryProductionChange ProductionChange { get; set; }
		ProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		string ResponseDeadline { get; set; }
		PriceEnquiryStatusValue Status { get; set; }

		DateTime? CreationDateTime { get; set; }
		string CreationUserName { get; set; }
		List<PriceEnquiryDetailDto> Details { get; set; }
		DateTime? ModificationDateTime { get; set; }
		string ModificationUserName { get; set; }
		List<PriceEnquirySupplierDto> Suppliers { get; set; }
	}
}
