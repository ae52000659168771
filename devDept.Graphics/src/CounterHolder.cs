/*
 * Wraps a single int count in a struct, hidden from debugger views.
 */
using System.Diagnostics;

internal struct CounterHolder
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Count;
}
