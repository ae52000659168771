/*
 * Explicit-layout union for font data: a header handle at offset zero, a text-style status at
 * offset four, and six alternative payload structs that all start at offset eight. Only one
 * payload is meaningful at a time, because writing one overwrites the bytes the others read. The
 * nested payloads are plain int records, except IntsAndRef, which adds a layout-hint field after
 * its two ints.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
internal struct FontUnion
{
	[FieldOffset(0)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public ObjectHandle Header;
	[FieldOffset(4)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public TextStyle Status;
	/// <summary>
	/// Every payload begins with an int at offset eight. So after Single.Code = 5, the fields
	/// Index.Value, TripleCounts.Major, TripleIndex.X, Pair.Width and Group.Start all read 5.
	/// </summary>
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontUnion.IntsAndRef Group;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontUnion.CodeRecord Single;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontUnion.TripleVersion TripleCounts;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontUnion.ValueRecord Index;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontUnion.TripleIndex2 TripleIndex;
	[FieldOffset(8)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public FontUnion.TripleRecord Pair;

	/// <summary>
	/// Three ints, the same shape as TripleIndex2 and TripleVersion, so these three payloads alias
	/// field by field: Height matches Y and Minor, and Depth matches Z and Patch.
	/// </summary>
	public struct TripleRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Width;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Height;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Depth;
	}

	public struct CodeRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Code;
	}

	public struct IntsAndRef
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Start;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int End;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public LayoutHint Ref;
	}

	public struct TripleIndex2
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int X;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Y;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Z;
	}

	public struct ValueRecord
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Value;
	}

	public struct TripleVersion
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Major;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Minor;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Patch;
	}
}
