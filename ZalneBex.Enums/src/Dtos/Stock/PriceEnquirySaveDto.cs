using System;
using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class PriceEnquirySaveDto : IPriceEnquirySaveDto
	{
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public int? ContractId { get; set; }
		public DateTime? DeliveryDate { get; set; }
		public int Id { get; set; }
		public string Number { get; set; }
		public PriceEnquiryProductionChange ProductionChange { get; set; }
		public int? ProjectId { get; set; }
		public string ResponseDeadline { get; set; }
		public PriceEnquiryStatusValue Status { get; set; }
		public IEnumerable<IPriceEnquirySupplierDto> Suppliers { get; set; }

		public HashSet<int> SupplierIds { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.PreparePriceEnquiry: a data area it fills when none is given) reads; no mapper or provider of this version fills it.
		public string DataArea { get; set; }
	}
}
