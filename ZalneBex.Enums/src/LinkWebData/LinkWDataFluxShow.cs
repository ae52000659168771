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
		ManualError,
		/// <summary>Outgoing flows (sent content starting LINK_01_OUT); named by NormeLin.Base Link_Web_Data_Factory (another version).</summary>
		Out = 4,
		/// <summary>Incoming flows (sent content starting LINK_01_IN); named by NormeLin.Base Link_Web_Data_Factory (another version).</summary>
		In = 5,
		/// <summary>Other flows (sent content not starting LINK_01_); named by NormeLin.Base Link_Web_Data_Factory (another version).</summary>
		Autre = 6
	}
}
