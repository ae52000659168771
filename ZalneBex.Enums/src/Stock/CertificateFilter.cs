using System.ComponentModel;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is -1, and the filters start from 0 at Order.
	/// </summary>
	public enum CertificateFilter
	{
		[Description("Aucun")]
		None = -1,
		[Description("Commande")]
		Order,
		[Description("Fournisseur")]
		Supplier,
		[Description("Article de stock")]
		StockArticle,
		[Description("ID Tracabilite")]
		TrackingID,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 4,
		Late = 5,
		NoLate = 6,
		Done = 7,
		NotDone = 8
	}
}
