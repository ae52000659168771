/*
 * A table entry with a LabelKey key, an int size and an OutlineRecord payload.
 */
using System.Diagnostics;

internal struct TableEntry
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public LabelKey Key;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Size;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public OutlineRecord Data;
}
