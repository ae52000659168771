using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// There is no All member, so combinations are built by hand.
	/// </summary>
	[Flags]
	public enum PriceEnquiryDetailExpandMode
	{
		None = 0,
		StockArticle = 1,
		PurchaseRequestDetail = 2,
		IsPudLinkedNst = 4,
		Responses = 8,
		HasResponses = 0x10,
		PriceEnquiry = 0x20,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Full = 64,
		General = 128,
		PRRs = 256,
		withPurchaseRequestDetailsId = 512
	}
}
