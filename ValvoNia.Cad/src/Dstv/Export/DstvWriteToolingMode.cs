/*
 * Tooling writing mode with TradKeyWord keywords; AllFaces is the zero default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	public enum DstvWriteToolingMode
	{
		[TradKeyWord("Toutes")]
		AllFaces = 0,
		[TradKeyWord("Sauf ame arriere")]
		ExceptBackWeb = 1

	}
}
