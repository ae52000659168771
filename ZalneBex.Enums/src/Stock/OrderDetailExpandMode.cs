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
		All = 0x3F,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ExpandStockArticleInfo = 64,
		ExpandProductInfo = 128,
		ExpandStockArticleReturnableInfo = 256,
		DeliveredQuantity = 512,
		Simple = 1024,
		/// <summary>Same as Trackings.</summary>
		Tracking = Trackings,
		Certificate = 4096,
		Article = 8192,
		ORDER_DETAIL_STOCK_ARTICLE = 16384,
		ORDER_DETAIL_STOCK_ARTICLE_PRODUCT_PRODUCT_MEASURE_CHARACTERIZATION = 32768,
		ORDER_DETAIL_ARTICLE_ARTICLE_PRODUCT = 65536,
		/// <summary>Same as OrderDetailProjects.</summary>
		OrderDetailProject = OrderDetailProjects,
		Projects = 262144,
		Product = 524288,
		PurchaseRequestDetail = 1048576,
		Project = 2097152,
		// Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
		WithExtendedInfo = 4194304,
		Details = 8388608
	}
}
