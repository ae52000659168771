/*
 * Same shape as ObjectHolder: one ImageSource field named Holder.
 */
using System.Diagnostics;

internal struct ObjectWrapper
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ImageSource Holder;
}
