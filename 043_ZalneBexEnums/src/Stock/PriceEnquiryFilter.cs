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
		Contract = 1
	}
}
