/*
 * Two ints, Low then High. Nothing here keeps Low from exceeding High.
 */
using System.Diagnostics;

internal struct IntPair
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Low;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int High;
}
