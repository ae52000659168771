/*
 * Holds two integers as a mutable value type that is copied on assignment.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base;

internal struct IntPair
{
	public int First;

	public int Second;
}
