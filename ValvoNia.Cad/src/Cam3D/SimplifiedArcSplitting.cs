/*
 * How arcs split: whole, into halves or into quarters; UniqueArc is zero.
 */
namespace ValvoNia.Cad.Cam3D
{
	public enum SimplifiedArcSplitting
	{
		UniqueArc = 0,
		HalfCircle = 1,
		QuarterCircle = 2
	}
}
