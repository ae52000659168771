using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.EntryPointCaller
{
	/// <summary>
	/// The attribute holds a short display name, not the MIME string.
	/// </summary>
	public enum MediaType
	{
		[TradKeyWordAttribute("Xml")]
		ApplicationXml,
		[TradKeyWordAttribute("Json")]
		ApplicationJson,
		[TradKeyWordAttribute("Text")]
		ApplicationText
	}
}
