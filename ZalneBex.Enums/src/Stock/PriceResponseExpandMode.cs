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
		ValuationUnit = 1,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		none = None
	}
}
