/*
 * Welding symbol element side: above at zero, below at one.
 */
namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	public enum ElementPosition
	{
		AboveSide = 0,
		BelowSide = 1
	}
}
