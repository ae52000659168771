namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPriceEnquirySupplierDto
	{
		int NewOrderEmployeeId { get; set; }
		string NewOrderNumber { get; set; }
		int? PriceEnquiryId { get; set; }
		int SupplierId { get; set; }
		string SupplierReference { get; set; }

		string SupplierName { get; set; }

		bool IsToExportAtMail { get; set; }
	}
}
