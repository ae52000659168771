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
		All = 7,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		NONE = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Basic = 8,
		ExpandTrackings = 16,
		ExpandDeliveryDetailProjects = 32,
		ExpandStockArticles = 64,
		// An other-version member that GarteVia.API's DeliveryController names in its route defaults; own value (chosen).
		ArticleSupplier = 128
	}
}
