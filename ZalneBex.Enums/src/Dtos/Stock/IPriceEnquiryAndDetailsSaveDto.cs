namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquiryAndDetailsSaveDto
	{
		int? EmployeeId { get; set; }

		// Other-version member that Jalvavel.Logic's PriceEnquiryService (.ManagePriceEnquiries) saves (the enquiry and its lines).
		IPriceEnquirySaveDto PriceEnquiry { get; set; }

		System.Collections.Generic.IEnumerable<IPriceEnquiryDetailSaveDto> Details { get; set; }
	}
}
