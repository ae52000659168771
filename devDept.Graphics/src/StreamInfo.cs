/*
 * Three int fields (count, level and flags) followed by two longs, size and position, so size and
 * position can exceed the int range.
 */
using System.Diagnostics;

internal struct StreamInfo
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Count;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Level;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Flags;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public long Size;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public long Position;
}
