/*
 * Four single-precision floats, X, Y, Width and Height, in declaration order. VectorUnion overlays
 * this struct with another type.
 */
using System.Diagnostics;

internal struct FloatGarlavel
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float X;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Y;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Width;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Height;
}
