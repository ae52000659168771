/*
 * Records an int kind, two native pointers for a handle and a module, and an ErrorCode info value.
 */
using System.Diagnostics;

internal struct HandleRecord
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Kind;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public System.IntPtr Handle;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public System.IntPtr Module;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ErrorCode Info;
}
