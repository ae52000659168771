using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.LinkWebData
{
	/// <summary>
	/// All is 0 and is the default. ManualError narrows Error to entries that are handled manually.
	/// </summary>
	public enum LinkWDataFluxShow
	{
		[TradKeyWordAttribute("Tous")]
		All,
		[TradKeyWordAttribute("Les flux sans erreur")]
		NoError,
		[TradKeyWordAttribute("Les flux en erreur")]
		Error,
		[TradKeyWordAttribute("Les flux en erreur géré manuellement")]
		ManualError
	}
}
