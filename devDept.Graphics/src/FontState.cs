/*
 * Collects four int font metrics (ascent, descent, line gap and leading) with a directory handle
 * and fields for the cmap, head, hmtx, maxp, post and OS/2 tables. Those table fields reuse
 * general types such as ColorSpace and PathBuffer, so the types alone do not tell the tables
 * apart.
 */
using System.Diagnostics;

internal struct FontState
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Ascent;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Descent;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int LineGap;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Leading;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectHandle Directory;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ColorSpace Cmap;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ResourceTable Head;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontCache Hmtx;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public PathBuffer Maxp;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public TextRun Post;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontAxis Os2;
}
