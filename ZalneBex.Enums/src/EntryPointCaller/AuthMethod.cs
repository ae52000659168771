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
		Bearer,
		/// <summary>Another version's names of None, Basic and Bearer (062's WaEntryPointCaller and services).</summary>
		NONE = None,
		BASIC = Basic,
		BEARER = Bearer
	}
}
