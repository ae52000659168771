/*
 * GXF entity kinds numbered zero to seven, with Undefined at zero.
 */
namespace ValvoNia.Cad.GXF
{
	public enum EntityType
	{
		Undefined = 0,
		Mesh = 1,
		Path = 2,
		Text = 3,
		Line = 4,
		Arc = 5,
		Circle = 6,
		Spline = 7
	}
}
