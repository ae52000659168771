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
		EqualityProfile = 2,
		/// <summary>Expansion named by NormeLin.Base (another version); no part gives its value.</summary>
		Regroup = 4,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		CUF = 8,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		UnitaryWeights = 16,
		Equality = 32
	}
}
