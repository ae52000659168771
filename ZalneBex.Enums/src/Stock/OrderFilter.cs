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
		Supplier = 2,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 3,
		OnlySatisfied = 4,
		OnlyUnsatisfied = 5,
		OnlyPartiallySatisfied = 6
	}
}
