/*
 * Holds an origin offset pair and three image sources, for fill, stroke and clip, all hidden from
 * debugger views.
 */
using System.Diagnostics;

internal struct ColorState
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public OffsetPair Origin;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ImageSource Fill;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ImageSource Stroke;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ImageSource Clip;
}
