using System;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// The implicit values 0 to 3 make All equal EqualityProfile|Product.
	/// </summary>
	[Flags]
	public enum StockArticleExpandMode
	{
		None,
		EqualityProfile,
		Product,
		All,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		Nothing = None,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		NONE = None,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		none = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		WithProduct = 4,
		Basic = 8,
		ProfileOnly = 16,
		Profile = 32,
		/// <summary>Expands the stock levels (053's purchase-request import dialog, another version); chosen value.</summary>
		StockLevel = 64
	}
}
