/*
 * Holds an int id, two short values named Left and Right, and int flags.
 */
using System.Diagnostics;

internal struct MetadataRecord
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Id;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public short Left;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public short Right;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Flags;
}
