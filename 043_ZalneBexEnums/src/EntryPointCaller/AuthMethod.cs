using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.EntryPointCaller
{
	/// <summary>
	/// None sends no credentials.
	/// </summary>
	public enum AuthMethod
	{
		[TradKeyWordAttribute("Aucune")]
		None,
		[TradKeyWordAttribute("Base")]
		Basic,
		[TradKeyWordAttribute("Bearer token (PLM)")]
		Bearer
	}
}
