/*
 * Mark locations on web or flanges, each tagged with a TradKeyWord key; Web is 0.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
	public enum MarkLocation
	{
		[TradKeyWord("Ame")]
		Web,
		[TradKeyWord("Aile superieure")]
		TopFlange,
		[TradKeyWord("Aile inferieure")]
		BottomFlange
	}
}
