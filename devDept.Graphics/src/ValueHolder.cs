/*
 * Wraps one ImageSource reference, here named Target, hidden from debuggers.
 */
using System.Diagnostics;

internal struct ValueHolder
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ImageSource Target;
}
