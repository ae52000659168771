using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.ProjectManager
{
	/// <summary>
	/// Unity is 0 and means counting by units.
	/// </summary>
	public enum ProductManagementMode
	{
		[TradKeyWordAttribute("Unitaire")]
		Unity,
		[TradKeyWordAttribute("Longueur")]
		Length,
		[TradKeyWordAttribute("Largeur")]
		Width,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		LM = 3,
		SM = 4,
		IM = 5
	}
}
