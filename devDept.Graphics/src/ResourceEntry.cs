/*
 * A key-value pair of a LabelKey and a ColorRecord, hidden from debuggers.
 */
using System.Diagnostics;

internal struct ResourceEntry
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public LabelKey Key;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ColorRecord Value;
}
