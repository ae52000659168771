/*
 * Internal curve line pattern; Continuous is the zero default.
 */
namespace ValvoNia.Cad.GXF
{
	internal enum CurvePattern
	{
		Continuous = 0,
		Dashed = 1
	}
}
