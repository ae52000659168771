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
		StockArticle = 2,
		/// <summary>No extra data, as Default (the name the stock services use).</summary>
		None = Default,
		/// <summary>No extra data, as Default (the name the inventory service uses).</summary>
		Nothing = Default,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		PlateOffcut = 4
	}
}
