/*
 * Overlays a FloatGarlavel and a StringBuffer at offset zero. Writing either one overwrites the
 * bytes they share.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
internal struct VectorUnion
{
	[FieldOffset(0)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FloatGarlavel Vector;
	[FieldOffset(0)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StringBuffer Bounds;
}
