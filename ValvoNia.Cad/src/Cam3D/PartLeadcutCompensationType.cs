/*
 * Leadcut compensation side; each member carries a TradKeyWord keyword.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	public enum PartLeadcutCompensationType
	{
		[TradKeyWord("Aucun")]
		None = 0,
		[TradKeyWord("Gauche")]
		Left = 1,
		[TradKeyWord("Droite")]
		Right = 2
	}
}
