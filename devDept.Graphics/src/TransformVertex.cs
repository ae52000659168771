/*
 * A vertex with three Coordinate fields (origin, axis and normal) followed by U, V, weight and
 * alpha floats. Sequential layout with Pack = 4 fixes the field order in memory and caps alignment
 * at four bytes, so reordering fields changes the layout.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
internal struct TransformVertex
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public Coordinate Origin;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public Coordinate Axis;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public Coordinate Normal;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float U;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float V;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Weight;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Alpha;
}
