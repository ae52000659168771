using System.ComponentModel;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is -1.
	/// </summary>
	public enum PriceEnquiryFilter
	{
		[Description("Aucun")]
		None = -1,
		[Description("Affaire")]
		Project = 0,
		[Description("Contrat")]
		Contract = 1,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 2,
		Late = 3,
		NoLate = 4,
		Done = 5,
		NotDone = 6
	}
}
