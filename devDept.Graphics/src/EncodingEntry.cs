/*
 * Pairs a reference-block table with an int index, both hidden from debuggers.
 */
using System.Diagnostics;

internal struct EncodingEntry
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ReferenceBlock Table;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Index;
}
