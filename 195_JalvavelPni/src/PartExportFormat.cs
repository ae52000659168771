using ValvoNia.Base.Attributes;

namespace Jalvavel.Pni
{
	public enum PartExportFormat
	{
		/// <summary>
		/// Explicit values keep stored numbers stable. The attribute text is the translation key.
		/// </summary>
		[TradKeyWord("Aucun")]
		None = 0,
		[TradKeyWord("DSTV")]
		DSTV = 1,
		[TradKeyWord("PIECE CNC")]
		CNCPart = 2
	}
}
