using System;
using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquirySaveDto
	{
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		int CompanyId { get; set; }
		int? ContractId { get; set; }
		DateTime? DeliveryDate { get; set; }
		int Id { get; set; }
		string Number { get; set; }
		PriceEnquiryProductionChange ProductionChange { get; set; }
		int? ProjectId { get; set; }
		string ResponseDeadline { get; set; }
		PriceEnquiryStatusValue Status { get; set; }
		IEnumerable<IPriceEnquirySupplierDto> Suppliers { get; set; }

		HashSet<int> SupplierIds { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.PreparePriceEnquiry: a data area it fills when none is given) reads; no mapper or provider of this version fills it.
		string DataArea { get; set; }
	}
}
