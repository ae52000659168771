/*
 * Explicit-layout union for state data: an ObjectHandle header at offset zero, a StreamSignature
 * status at offset four, and eleven alternative payload structs that all start at offset eight.
 * The payloads share memory, so only the one last written holds meaningful values, and reading
 * another reinterprets those bytes. Most payloads are plain int records of one to four fields.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
internal struct StateUnion
{
	[FieldOffset(0)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectHandle Header;
	[FieldOffset(4)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StreamSignature Status;
	/// <summary>
	/// Geometry is itself an explicit union, giving two names to each of its two ints.
	/// </summary>
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.ValueOverlay Geometry;
	/// <summary>
	/// For example, SizePart.Width = 640 and SizePart.Height = 480 make DimPart read Row 640 and
	/// Column 480, PairPart read 640 and 480, and Geometry read Packed 640 and LowWord 480.
	/// </summary>
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.SizePair SizePart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.GarlavelIndex GarlavelIndexPart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.DimPair DimPart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.GarlavelValue GarlavelValuePart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.SingleValue SingleValuePart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.IndexPair IndexPart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.PairRecord PairPart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.CountPair CountPart;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.GarlavelRecord GarlavelPart;
	/// <summary>
	/// The first two ints of RangePart line up with the other two-int payloads, and its Extra field
	/// follows them.
	/// </summary>
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public StateUnion.RangeRecord RangePart;

	public struct RangeRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Start;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int End;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public RectRecord Extra;
	}

	public struct PairRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int First;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Second;
	}

	public struct IndexPair
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Low;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int High;
	}

	/// <summary>
	/// Four ints, the same shape as GarlavelIndex and GarlavelValue. Writing it overwrites all
	/// bytes of every shorter int payload.
	/// </summary>
	public struct GarlavelRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int X0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Y0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int X1;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Y1;
	}

	public struct SizePair
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Width;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Height;
	}

	/// <summary>
	/// Packed and Whole alias the int at offset zero, and HighWord and LowWord alias the int at
	/// offset four. Neither pair splits an int into halves.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct ValueOverlay
	{
		[FieldOffset(0)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Packed;
		[FieldOffset(0)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Whole;
		[FieldOffset(4)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int HighWord;
		[FieldOffset(4)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int LowWord;
	}

	/// <summary>
	/// Covers only the first four payload bytes, so writing it leaves the rest of a larger payload
	/// unchanged.
	/// </summary>
	public struct SingleValue
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Value;
	}

	public struct GarlavelValue
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Left;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Top;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Right;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Bottom;
	}

	public struct CountPair
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Major;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Minor;
	}

	public struct DimPair
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Row;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Column;
	}

	public struct GarlavelIndex
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int A;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int B;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int C;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int D;
	}
}
