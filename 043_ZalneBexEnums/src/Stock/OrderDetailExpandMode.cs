using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 63, the union of the six expansions.
	/// </summary>
	[Flags]
	public enum OrderDetailExpandMode
	{
		None = 0,
		StockArticle = 1,
		DeliveredQty = 2,
		PurchaseRequestAndDetails = 4,
		OrderDetailProjects = 8,
		Trackings = 0x10,
		ProjectManagement = 0x20,
		All = 0x3F
	}
}
