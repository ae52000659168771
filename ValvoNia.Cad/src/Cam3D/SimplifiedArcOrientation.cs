/*
 * Simplified arc orientation choices, with Trigo as the zero default.
 */
namespace ValvoNia.Cad.Cam3D
{
	public enum SimplifiedArcOrientation
	{
		Trigo = 0,
		Consecutiv = 1
	}
}
