using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Details and EqualityProfile are separate bits.
	/// </summary>
	[Flags]
	public enum PurchaseRequestByStockArticleExpandMode
	{
		None = 0,
		Details = 1,
		EqualityProfile = 2
	}
}
