using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Default is 0 and loads no extra data.
	/// </summary>
	[Flags]
	public enum InventoryExpandMode
	{
		Default = 0,
		Measures = 1,
		StockArticle = 2
	}
}
