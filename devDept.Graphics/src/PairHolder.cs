/*
 * Pairs an ObjectHandle header with a RenderState body.
 */
using System.Diagnostics;

internal struct PairHolder
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectHandle Header;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public RenderState Body;
}
