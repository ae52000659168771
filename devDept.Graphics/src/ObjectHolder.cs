/*
 * Wraps one ImageSource reference, named Holder, hidden from debugger views.
 */
using System.Diagnostics;

internal struct ObjectHolder
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ImageSource Holder;
}
