using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.EntryPointCaller
{
	/// <summary>
	/// The attribute holds the display keyword for the HTTP verb.
	/// </summary>
	public enum CallType
	{
		[TradKeyWordAttribute("HttpGet")]
		Get,
		[TradKeyWordAttribute("HttpPost")]
		Post,
		// Another version's names of Get and Post (Jalvavel.Logic's EntryPointCallerService).
		Http_Get_Call = Get,
		Http_Post_Call = Post
	}
}
