/*
 * Holds a drawing state: a matrix stored as a PointF, float width and height, four MatrixRecord
 * colours for fill, stroke, clip and shadow, and three PaintRecord handles for font, brush and
 * pen. All fields are hidden from debugger windows.
 */
using System.Diagnostics;

internal struct GraphicsState
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public PointF Matrix;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Width;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public float Height;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public MatrixRecord FillColor;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public MatrixRecord StrokeColor;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public MatrixRecord ClipColor;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public MatrixRecord ShadowColor;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public PaintRecord FontHandle;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public PaintRecord BrushHandle;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public PaintRecord PenHandle;
}
