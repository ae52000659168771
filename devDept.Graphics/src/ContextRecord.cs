/*
 * A plain record that pairs two ints, an id and a count, with an object-handle header and a
 * core-state body.
 */
using System.Diagnostics;

internal struct ContextRecord
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Id;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Count;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectHandle Header;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public CoreState Body;
}
