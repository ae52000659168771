/*
 * Bundles four int settings (flags, depth, mode and level) with a header handle and with palette,
 * resource cache, font cache, path buffer and text run fields, so one struct value carries them
 * together. Every field is hidden from debugger windows.
 */
using System.Diagnostics;

internal struct DeviceContextState
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Flags;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Depth;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Mode;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Level;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectHandle Header;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ColorSpace Palette;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ResourceTable Cache;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontCache Fonts;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public PathBuffer Paths;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public TextRun Text;
}
