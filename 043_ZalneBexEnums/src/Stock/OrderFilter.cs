using System.ComponentModel;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is -1, and Project starts at 0.
	/// </summary>
	public enum OrderFilter
	{
		[Description("Aucun")]
		None = -1,
		[Description("Affaire")]
		Project = 0,
		[Description("Contrat")]
		Contract = 1,
		[Description("Fournisseur")]
		Supplier = 2
	}
}
