/// <summary>
/// Holds an image source, two scale factors, an index and a float sample array that is created on
/// first request; the nested Cell keeps the same fields plus a weight, and ResetCell hands a cell
/// by reference to its Reset.
/// </summary>
internal struct SampleBuffer
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public ImageSource Origin;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public float ScaleX;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public float ScaleY;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public int Index;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal float[] Samples;

	public float[] GetSamples()
	{
		// The 1025-element array is created only while Samples is null, then reused; since this is
		// a struct, calling on a copy caches the array in that copy only.
		return Samples ?? (Samples = new float[1025]);
	}

	internal void ResetCell(ref Cell cell)
	{
		// Passing by ref lets Reset act on the caller's cell, not a copy.
		cell.Reset();
	}

	internal struct Cell
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public ImageSource Origin;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public float ScaleX;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public float ScaleY;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int Index;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public float Weight;

		internal void Reset()
		{
		}
	}
}
