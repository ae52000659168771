/*
 * Elements a file name can be built from, with TradKeyWord keys; explicit values 0 to 4 stay fixed
 * if members move.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Ged
{
	public enum FileNameElement
	{
		[TradKeyWord("Affaire")]
		Project = 0,
		[TradKeyWord("Plan")]
		Drawing = 1,
		[TradKeyWord("Repere principal")]
		Assembly = 2,
		[TradKeyWord("Repere secondaire")]
		Part = 3,
		[TradKeyWord("Text libre")]
		FreeText = 4
	}
}
