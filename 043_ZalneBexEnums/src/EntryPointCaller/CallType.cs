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
		Post
	}
}
