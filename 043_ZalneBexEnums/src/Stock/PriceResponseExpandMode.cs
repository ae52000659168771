using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// A single optional expansion.
	/// </summary>
	[Flags]
	public enum PriceResponseExpandMode
	{
		None = 0,
		ValuationUnit = 1
	}
}
