using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All equals StockArticle, which is 1, so All does not include PriceEnquiryDetail.
	/// </summary>
	[Flags]
	public enum PurchaseRequestDetailExpandMode
	{
		None = 0,
		StockArticle = 1,
		All = 1,
		PriceEnquiryDetail = 2,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		PurchaseRequest = 4,
		withEmployeeResponsible = 8
	}
}
