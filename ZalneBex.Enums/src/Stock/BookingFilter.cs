using System.ComponentModel;
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is -1, so 0 stays a real filter for Project.
	/// </summary>
	public enum BookingFilter
	{
		[Description("Aucun")]
		None = -1,
		[Description("Affaire")]
		Project = 0,
		[Description("Contrat")]
		Contract = 1,
		[Description("Article de stock")]
		StockArticle = 2,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 3,
		OnlySatisfied = 4,
		OnlyUnsatisfied = 5,
		OnlyPartiallySatisfied = 6
	}
}
