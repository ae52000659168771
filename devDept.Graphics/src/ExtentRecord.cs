/*
 * Stores four int channels (alpha, red, green and blue) plus an int index. As ints, nothing here
 * limits a channel to the 0–255 range.
 */
using System.Diagnostics;

internal struct ExtentRecord
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Alpha;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Red;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Green;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Blue;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Index;
}
