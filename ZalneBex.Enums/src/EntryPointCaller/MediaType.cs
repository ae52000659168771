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
		ApplicationText,
		/// <summary>Another version's names of ApplicationJson and ApplicationText (062's entry point caller).</summary>
		Json = ApplicationJson,
		JSON = ApplicationJson,
		PlainText = ApplicationText,
		/// <summary>No media type (062's ExportDataService clears a call's body with it); chosen value.</summary>
		UNKNOWN = 3,
		// Another version's name of ApplicationXml, and an HTML text (Jalvavel.Logic's EntryPointCallerService; own value, chosen).
		XmlText = ApplicationXml,
		HtmlText = 4
	}
}
