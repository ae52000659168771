using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic): an enquiry with its lines, saved in one call
	/// (the back-end's priceenquiries/savepriceenquiryanddetails, which Jalvavel.Processes.Base's PriceEnquiryApiClient sends).
	/// </summary>
	public class PriceEnquiryAndDetailsSaveDto : IPriceEnquiryAndDetailsSaveDto
	{
		public int? EmployeeId { get; set; }
		public IPriceEnquirySaveDto PriceEnquiry { get; set; }
		public IEnumerable<IPriceEnquiryDetailSaveDto> Details { get; set; }
	}
}
