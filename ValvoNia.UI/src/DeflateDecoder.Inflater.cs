/*
 * Decodes a deflate-style bit stream, block by block, into caller buffers, using this format's own
 * block-type codes. Read opens each block through ReadBlockHeader. ReadBlock then emits either
 * stored bytes or prefix-coded literals and back-references, and it finishes a partly copied match
 * on the next call. BitReader supplies bits low-order first and tracks the bit offset. Every
 * emitted byte also goes into SlidingWindow, where CopyMatch reads back earlier output.
 */
using System;
using System.IO;

internal sealed partial class DeflateDecoder
{
	public sealed class Inflater
	{
		private const int StoredBlock = 11;

		private const int FixedBlock = 4;

		private const int DynamicBlock = 6;

		private const int StoredLengthKey = 55250;

		private const int EndOfBlock = 256;

		private const int MaxLengthSymbol = 285;

		private BitReader reader;

		/// <summary>
		/// Holds the most recent 32769 output bytes for back-references; it persists across blocks
		/// and Read calls.
		/// </summary>
		private SlidingWindow window = new SlidingWindow(32769);

		private ac tables;

		private bool isFinalBlock;

		private int storedRemaining;

		/// <summary>
		/// -1 means no block is open, so Read parses the next header before decoding more.
		/// </summary>
		private int blockType = -1;

		private int matchDistance = -1;

		private long blockStart;

		private long position;

		private bool isEndOfStream;

		/// <summary>
		/// Bytes of the current back-reference not yet emitted because the caller's buffer filled;
		/// ReadBlock finishes them first on the next call, using matchDistance.
		/// </summary>
		private int matchLength;

		private bool isBlockEnd;

		public Inflater(Stream input)
		{
			reader = new BitReader(input);
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || isEndOfStream)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				// ReadBlockHeader returns false only once the final block has already been
				// consumed.
				while (blockType < 0 && !isEndOfStream)
				{
					isEndOfStream = !ReadBlockHeader();
				}
				if (isEndOfStream)
				{
					break;
				}
				int read = ReadBlock(buffer, offset + total, count - total);
				if (read > 0)
				{
					total += read;
				}
				else
				{
					// A block that yields nothing is exhausted, so the next pass reads a new
					// header.
					blockType = -1;
				}
			}
			return total;
		}

		private bool ReadBlockHeader()
		{
			// The final flag was set by the previous header, so no further header exists.
			if (isFinalBlock)
			{
				return false;
			}
			blockStart = reader.BitPosition;
			isFinalBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(4);
			if (blockType == StoredBlock)
			{
				// Stored data starts on a byte boundary; after the 16-bit length below the bit
				// buffer is empty again, so ReadBlock can pull raw bytes straight from the stream.
				reader.AlignToByte();
				// The length is XOR-masked with StoredLengthKey.
				storedRemaining = reader.ReadBits(16) ^ StoredLengthKey;
				tables = null;
				isBlockEnd = true;
			}
			else if (blockType == FixedBlock)
			{
				storedRemaining = 0;
				tables = w.jg;
				isBlockEnd = false;
			}
			else if (blockType == DynamicBlock)
			{
				ReadDynamicTables(reader, out var literalCodes, out var distanceCodes);
				storedRemaining = 0;
				tables = w.jq(literalCodes, distanceCodes);
				isBlockEnd = false;
			}
			position = reader.BitPosition;
			return true;
		}

		private int ReadBlock(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == StoredBlock)
			{
				if (storedRemaining > 0)
				{
					// Copies only what fits in the caller's buffer; the rest waits for later
					// calls.
					int chunk = Math.Min(count, storedRemaining);
					reader.ReadBytes(buffer, offset, chunk);
					// Stored bytes also enter the window, since later blocks may refer back into
					// them.
					window.Write(buffer, offset, chunk);
					storedRemaining -= chunk;
					count -= chunk;
					offset += chunk;
				}
			}
			else if (!isBlockEnd)
			{
				// Finishes a match cut short by a full buffer in the previous call before decoding
				// new symbols.
				if (matchLength > 0)
				{
					CopyMatch(buffer, ref offset, ref count);
				}
				while (count > 0)
				{
					int symbol = DecodeSymbol(reader, tables.kr);
					// Keeping the end-of-block state makes later calls return 0 for this block, so
					// Read moves on to the next header.
					isBlockEnd = symbol == EndOfBlock;
					if (isBlockEnd)
					{
						break;
					}
					if (symbol < 256)
					{
						buffer[offset++] = (byte)symbol;
						window.WriteByte((byte)symbol);
						count--;
						continue;
					}
					// Symbols 257 to 285 carry a length followed by a distance code; CopyMatch may
					// leave matchLength above zero if count runs out.
					if (symbol <= MaxLengthSymbol)
					{
						int length = DecodeLength(reader, symbol);
						int distance = DecodeDistance(reader, tables.ks);
						matchDistance = distance;
						matchLength = length;
						CopyMatch(buffer, ref offset, ref count);
					}
				}
			}
			position = reader.BitPosition;
			return offset - start;
		}

		/// <summary>
		/// Emits up to count bytes of the pending match. When the length exceeds the distance, the
		/// reference overlaps its own output, so the fetched history, which holds one repeating
		/// period, is copied repeatedly. Example: distance 3, length 7, count 100 fetches 3 bytes
		/// and writes 3, 3, then 1.
		/// </summary>
		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			int remaining = Math.Min(matchLength, count);
			byte[] history = window.ReadBack(matchDistance, Math.Min(remaining, matchDistance));
			count -= remaining;
			matchLength -= remaining;
			while (remaining > history.Length)
			{
				Array.Copy(history, 0, buffer, offset, history.Length);
				remaining -= history.Length;
				offset += history.Length;
				window.Write(history, 0, history.Length);
			}
			Array.Copy(history, 0, buffer, offset, remaining);
			offset += remaining;
			window.Write(history, 0, remaining);
		}

		/// <summary>
		/// Returns true only when all count bytes were decoded and dropped; false means the stream
		/// ended first.
		/// </summary>
		public bool Skip(int count)
		{
			byte[] array = new byte[1024];
			while (count > 0)
			{
				int read = Read(array, 0, Math.Min(1024, count));
				if (read <= 0)
				{
					break;
				}
				count -= read;
			}
			return count <= 0;
		}

		public void SkipToEnd()
		{
			byte[] array = new byte[1024];
			while (Read(array, 0, 1024) > 0)
			{
			}
		}

		/// <summary>
		/// Walks from node one bit per step, taking kq on a 1 bit and kp on a 0 bit while kn is
		/// set, then returns that node's ko.
		/// </summary>
		private static int DecodeSymbol(BitReader input, ab node)
		{
			while (node != null && node.kn)
			{
				node = ((input.ReadBits(1) > 0) ? node.kq : node.kp);
			}
			return node.ko;
		}

		private static int DecodeLength(BitReader input, int symbol)
		{
			// w.jt gives the base and the extra-bit count for the symbol; the extra bits are added
			// to the base.
			w.jt(symbol, out var baseLength, out var extraBits);
			if (extraBits <= 0)
			{
				return baseLength;
			}
			return baseLength + input.ReadBits(extraBits);
		}

		private static int DecodeDistance(BitReader input, ab tree)
		{
			int symbol = DecodeSymbol(input, tree);
			// The distance symbol indexes w.jk for the base and w.jl for the number of extra bits.
			int baseDistance = w.jk[symbol];
			int extraBits = w.jl[symbol];
			if (extraBits <= 0)
			{
				return baseDistance;
			}
			return baseDistance + input.ReadBits(extraBits);
		}

		private void ReadDynamicTables(BitReader input, out aa[] literalCodes, out aa[] distanceCodes)
		{
			// Header counts: 257 to 288 literal lengths, 1 to 32 distance lengths, 4 to 19
			// code-length entries.
			int literalCount = input.ReadBits(5) + 257;
			int distanceCount = input.ReadBits(5) + 1;
			int codeLengthCount = input.ReadBits(4) + 4;
			int[] order = w.jh;
			int[] codeLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				// The three-bit lengths arrive in the order given by w.jh; entries not sent stay
				// 0.
				codeLengths[order[i]] = input.ReadBits(3);
			}
			ab codeLengthTree = w.jr(w.jo(codeLengths));
			// Both sets are read as one run, so repeat codes can cross from one set into the
			// other; the run is then split at literalCount.
			int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);
			literalCodes = new aa[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalCodes[i].km = lengths[i];
			}
			w.jp(literalCodes);
			distanceCodes = new aa[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceCodes[i].km = lengths[i + literalCount];
			}
			w.jp(distanceCodes);
		}

		private static int[] ReadCodeLengths(BitReader input, ab tree, int count)
		{
			int[] lengths = new int[count];
			for (int i = 0; i < count; i++)
			{
				int symbol = DecodeSymbol(input, tree);
				if (symbol < 16)
				{
					lengths[i] = symbol;
				}
				else if (symbol == 16)
				{
					// Repeats the previous length 3 to 6 times; the loop's own increment supplies
					// the last step, hence repeat - 1.
					int repeat = input.ReadBits(2) + 3;
					for (int j = 0; j < repeat; j++)
					{
						lengths[i + j] = lengths[i - 1];
					}
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					// Zero runs only skip ahead because new int arrays start at 0: 3 to 10 zeros
					// here, 11 to 138 for symbol 18.
					int zeros = input.ReadBits(3) + 3;
					i += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = input.ReadBits(7) + 11;
					i += zeros - 1;
				}
			}
			return lengths;
		}

		internal static int MapCode(int code)
		{
			// Maps a few codes at fixed offsets from 97 to negative values; any other code yields
			// -1.
			switch (code - 97)
			{
			case 0:
				return -7;
			case 2:
				return -2;
			case 5:
				return -12;
			case 6:
				return -6;
			case 7:
				return -11;
			case 8:
				return -1;
			default:
				return -1;
			}
		}
	}

	/// <summary>
	/// Serves bits least-significant first from a 32-bit buffer that is refilled a byte at a time,
	/// and counts every bit consumed in BitPosition.
	/// </summary>
	private sealed class BitReader
	{
		private uint bitBuffer;

		private int bitIndex;

		private int bitCount;

		private Stream stream;

		internal long BitPosition;

		internal BitReader(Stream input)
		{
			stream = input;
		}

		internal int ReadBits(int count)
		{
			BitPosition += count;
			// Adds whole bytes above the bits already held until count bits are unread; checked
			// turns a -1 end-of-stream result into an OverflowException.
			for (int missing = count - (bitCount - bitIndex); missing > 0; missing -= 8)
			{
				bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
				bitCount += 8;
			}
			// Example: with bitIndex 3 and count 5, this takes bits 3 to 7 of the buffer.
			int result = (int)(bitBuffer >> bitIndex) & ((1 << count) - 1);
			bitIndex += count;
			if (bitCount == bitIndex)
			{
				bitCount = (bitIndex = 0);
				bitBuffer = 0u;
				return result;
			}
			// Shifts out fully consumed bytes so the 32-bit buffer keeps room for later refills.
			if (bitIndex >= 8)
			{
				bitBuffer >>= bitIndex;
				bitCount -= bitIndex;
				bitIndex = 0;
			}
			return result;
		}

		internal void AlignToByte()
		{
			if (bitCount != bitIndex)
			{
				// Discarded padding bits still count toward BitPosition.
				BitPosition += bitCount - bitIndex;
			}
			bitCount = (bitIndex = 0);
			bitBuffer = 0u;
		}

		internal void ReadBytes(byte[] buffer, int offset, int count)
		{
			int read = stream.Read(buffer, offset, count);
			BitPosition += read << 3;
		}
	}

	/// <summary>
	/// Circular buffer of recent output; writeIndex is where the next byte goes, and it wraps to 0
	/// at Size.
	/// </summary>
	private sealed class SlidingWindow
	{
		private byte[] buffer;

		private int writeIndex;

		internal int Size;

		internal long TotalWritten;

		internal SlidingWindow(int size)
		{
			Size = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[writeIndex++] = value;
			if (writeIndex >= Size)
			{
				writeIndex = 0;
			}
			TotalWritten++;
		}

		internal void Write(byte[] source, int offset, int count)
		{
			TotalWritten += count;
			// A write at least as large as the window keeps only its last Size bytes.
			if (count >= Size)
			{
				Array.Copy(source, offset + count - Size, buffer, 0, Size);
				writeIndex = 0;
				return;
			}
			// A write that passes the end is split between the tail and the start of the buffer.
			if (writeIndex + count > Size)
			{
				int first = Size - writeIndex;
				int second = writeIndex + count - Size;
				Array.Copy(source, offset, buffer, writeIndex, first);
				Array.Copy(source, offset + first, buffer, 0, second);
				writeIndex = second;
				return;
			}
			Array.Copy(source, offset, buffer, writeIndex, count);
			writeIndex += count;
			if (writeIndex == Size)
			{
				writeIndex = 0;
			}
		}

		/// <summary>
		/// Returns count bytes starting distance bytes before writeIndex. Example with Size 10,
		/// writeIndex 2, distance 5 and count 4: tail is 3, so buffer[7..9] and then buffer[0] are
		/// returned.
		/// </summary>
		internal byte[] ReadBack(int distance, int count)
		{
			byte[] result = new byte[count];
			if (writeIndex >= distance)
			{
				Array.Copy(buffer, writeIndex - distance, result, 0, count);
				return result;
			}
			int tail = distance - writeIndex;
			if (tail >= count)
			{
				Array.Copy(buffer, Size - tail, result, 0, count);
			}
			else
			{
				Array.Copy(buffer, Size - tail, result, 0, tail);
				Array.Copy(buffer, 0, result, tail, count - tail);
			}
			return result;
		}
	}
}
