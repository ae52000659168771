using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 7, which covers the three expansions.
	/// </summary>
	[Flags]
	public enum DeliveryDetailExpandMode
	{
		None = 0,
		Trackings = 1,
		Projects = 2,
		StockArticle = 4,
		All = 7
	}
}
