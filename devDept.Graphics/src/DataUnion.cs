/*
 * Explicit-layout union in which Bits starts at offset zero, while Lower and Upper both start at
 * offset four and share the same bytes.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
internal struct DataUnion
{
	[FieldOffset(0)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public DictionaryEntry Bits;
	[FieldOffset(4)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectRecord Lower;
	[FieldOffset(4)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StreamSegment Upper;
}
