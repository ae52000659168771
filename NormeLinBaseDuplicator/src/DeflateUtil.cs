/*
 * Decompresses a deflate-style bit stream: CopyDecompressed drives an Inflater, whose ReadBlock
 * reads block headers and then fills the caller's buffer from the open block. A BitReader supplies
 * bits least-significant first, and a SlidingWindow keeps recent output so back-references can
 * copy earlier bytes. Decoding resumes across calls: a match cut short by a full buffer stays in
 * matchRemaining and matchDistance and is finished on the next call. The literal and distance
 * trees come from FixedTables, either a fixed set or trees built from code lengths read from the
 * stream.
 */
using System;
using System.IO;

internal sealed class DeflateUtil
{
	public sealed class Inflater
	{
		private BitReader reader;

		private InflateTables tables;

		private bool lastBlock;

		private int storedRemaining;

		private long blockStart;

		private long blockEnd;

		private bool finished;

		private int matchRemaining;

		private bool endOfBlock;

		/// <summary>
		/// Match distances must be below this size; ReadFromBlock checks this before each copy.
		/// </summary>
		private SlidingWindow window = new SlidingWindow(32769);

		/// <summary>
		/// A negative value means no block is open, so ReadBlock reads a header before decoding.
		/// </summary>
		private int blockType = -1;

		private int matchDistance = -1;

		public Inflater(Stream input)
		{
			reader = new BitReader(input);
		}

		/// <summary>
		/// Fills up to count bytes and reads the next header each time the open block yields
		/// nothing. It returns fewer than count only when the last block is exhausted, and 0 on
		/// every call after that.
		/// </summary>
		public int ReadBlock(byte[] buffer, int offset, int count)
		{
			if (count == 0 || finished)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				while (blockType < 0 && !finished)
				{
					// A false result means the previous header was marked last, so the whole
					// stream is done.
					finished = !ReadBlockHeader();
				}
				if (finished)
				{
					break;
				}
				int read = ReadFromBlock(buffer, offset + total, count - total);
				if (read <= 0)
				{
					blockType = -1;
				}
				else
				{
					total += read;
				}
			}
			return total;
		}

		private bool ReadBlockHeader()
		{
			if (lastBlock)
			{
				return false;
			}
			blockStart = reader.BitPosition;
			lastBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(3);
			if (blockType == 6)
			{
				// Stored data starts on a byte boundary, so leftover header bits are dropped
				// before its length is read.
				reader.AlignToByte();
				storedRemaining = reader.ReadBits(16) ^ 40375;
				tables = null;
				// Setting endOfBlock keeps ReadFromBlock off the tree-decoding path for this
				// block.
				endOfBlock = true;
			}
			else if (blockType == 3)
			{
				storedRemaining = 0;
				tables = FixedTables.bn;
				endOfBlock = false;
			}
			else if (blockType == 5)
			{
				CodeEntry[] literalCodes;
				CodeEntry[] distanceCodes;
				ReadDynamicTables(reader, out literalCodes, out distanceCodes);
				storedRemaining = 0;
				tables = FixedTables.bx(literalCodes, distanceCodes);
				endOfBlock = false;
			}
			blockEnd = reader.BitPosition;
			return true;
		}

		/// <summary>
		/// Returns how many bytes were written. A result of 0 means the stored length is used up or
		/// the end-of-block symbol was seen, and ReadBlock takes that as the cue to close the
		/// block.
		/// </summary>
		private int ReadFromBlock(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == 6)
			{
				if (storedRemaining > 0)
				{
					int chunk = Math.Min(count, storedRemaining);
					reader.ReadRawBytes(buffer, offset, chunk);
					window.WriteBytes(buffer, offset, chunk);
					storedRemaining -= chunk;
					count -= chunk;
					offset += chunk;
				}
			}
			else if (!endOfBlock)
			{
				if (matchRemaining > 0)
				{
					// Finishes a match left over from the previous call before any new symbol is
					// decoded.
					CopyMatch(buffer, ref offset, ref count);
				}
				if (count > 0)
				{
					do
					{
						int symbol = DecodeSymbol(reader, tables.LiteralTree);
						// endOfBlock stays true afterwards, so later calls return 0 for this
						// block.
						endOfBlock = symbol == 256;
						if (endOfBlock)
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
						if (symbol <= 285)
						{
							int length = DecodeLength(reader, symbol);
							int distance = DecodeDistance(reader, tables.DistanceTree);
							// The distance must fall inside both the window and the output so far.
							// With 10 bytes written, a distance of 11 is rejected.
							if (distance < 1 || distance >= window.WindowSize || distance > window.TotalWritten)
							{
								throw new InvalidDataException("Invalid match distance.");
							}
							matchRemaining = length;
							matchDistance = distance;
							CopyMatch(buffer, ref offset, ref count);
						}
					}
					while (count > 0);
				}
			}
			blockEnd = reader.BitPosition;
			return offset - start;
		}

		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			// Copies at most count bytes of the pending match. When the distance is shorter than
			// the length, source and output overlap, so only distance bytes are fetched and then
			// repeated. For distance 2 and length 5, it fetches 2 bytes and writes 2, 2, then 1.
			int num = Math.Min(matchRemaining, count);
			byte[] array = window.CopyFromHistory(matchDistance, Math.Min(num, matchDistance));
			count -= num;
			matchRemaining -= num;
			while (num > array.Length)
			{
				Array.Copy(array, 0, buffer, offset, array.Length);
				num -= array.Length;
				offset += array.Length;
				window.WriteBytes(array, 0, array.Length);
			}
			Array.Copy(array, 0, buffer, offset, num);
			offset += num;
			window.WriteBytes(array, 0, num);
		}

		/// <summary>
		/// Decodes and discards count bytes in 1024-byte chunks, and returns false if the stream
		/// ends first.
		/// </summary>
		public bool SkipBytes(int count)
		{
			byte[] array = new byte[1024];
			int num;
			while (count > 0 && (num = ReadBlock(array, 0, Math.Min(1024, count))) > 0)
			{
				count -= num;
			}
			return count <= 0;
		}

		/// <summary>
		/// Decodes to the end of the last block and keeps none of the output.
		/// </summary>
		public void DiscardAll()
		{
			byte[] buffer = new byte[1024];
			while (ReadBlock(buffer, 0, 1024) > 0)
			{
			}
		}

		/// <summary>
		/// Reads one bit per tree level, so a leaf at depth n consumes n bits.
		/// </summary>
		private static int DecodeSymbol(BitReader reader, FlowStateTwo node)
		{
			while (node != null && !node.cv)
			{
				node = ((reader.ReadBits(1) > 0) ? node.cy : node.cx);
			}
			return node.cw;
		}

		private static int DecodeLength(BitReader reader, int symbol)
		{
			int result;
			int extraBits;
			FixedTables.cb(symbol, out result, out extraBits);
			if (extraBits > 0)
			{
				return result + reader.ReadBits(extraBits);
			}
			return result;
		}

		private static int DecodeDistance(BitReader reader, FlowStateTwo tree)
		{
			int symbol = DecodeSymbol(reader, tree);
			int baseValue = FixedTables.br[symbol];
			int extraBits = FixedTables.bs[symbol];
			if (extraBits <= 0)
			{
				return baseValue;
			}
			return baseValue + reader.ReadBits(extraBits);
		}

		private void ReadDynamicTables(BitReader reader, out CodeEntry[] literalCodes, out CodeEntry[] distanceCodes)
		{
			// Each count is stored as an offset from its minimum, which gives ranges of 257–288
			// literal codes, 1–32 distance codes and 4–19 code-length codes.
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = FixedTables.bo;
			int[] codeLengths = new int[19];
			// Code lengths arrive in the permuted order held in order, and entries that are not
			// sent stay 0.
			for (int i = 0; i < codeLengthCount; i++)
			{
				codeLengths[order[i]] = reader.ReadBits(3);
			}
			FlowStateTwo codeLengthTree = FixedTables.bz(FixedTables.bv(codeLengths));
			// Literal and distance lengths are read as one run, so a repeat code may run from the
			// literal set into the distance set.
			int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
			literalCodes = new CodeEntry[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalCodes[i].cu = lengths[i];
			}
			FixedTables.bw(literalCodes);
			distanceCodes = new CodeEntry[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceCodes[i].cu = lengths[i + literalCount];
			}
			FixedTables.bw(distanceCodes);
		}

		/// <summary>
		/// Symbols 0–15 are lengths themselves. Symbol 16 repeats the previous length 3–6 times,
		/// and symbols 17 and 18 skip 3–10 or 11–138 entries, which keep their initial 0. A repeat
		/// that runs past count throws, and so does a 16 at index 0.
		/// </summary>
		private static int[] ReadCodeLengths(BitReader reader, FlowStateTwo tree, int count)
		{
			int[] result = new int[count];
			for (int i = 0; i < count; i++)
			{
				int symbol = DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					result[i] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = reader.ReadBits(2) + 3;
					if (i == 0 || i + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					for (int j = 0; j < repeat; j++)
					{
						result[i + j] = result[i - 1];
					}
					// Subtracts one because the loop's i++ supplies the final step.
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					int repeat = reader.ReadBits(3) + 3;
					if (i + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					i += repeat - 1;
				}
				else if (symbol == 18)
				{
					int repeat = reader.ReadBits(7) + 11;
					if (i + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					i += repeat - 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Inputs that are not listed give -1.
		/// </summary>
		internal static int TableLookupValue(int value)
		{
			switch (value)
			{
			case 88:
				return -59;
			case 89:
				return -61;
			case 93:
				return -62;
			case 94:
				return -55;
			case 97:
				return -63;
			case 98:
				return -52;
			default:
				return -1;
			}
		}
	}

	/// <summary>
	/// Loads whole bytes into bitBuffer only when a read needs more bits. BitPosition counts the
	/// bits consumed, including any that AlignToByte drops.
	/// </summary>
	private sealed class BitReader
	{
		private uint bitBuffer;

		private int bitsUsed;

		private int bitsLoaded;

		private Stream stream;

		internal long BitPosition;

		internal BitReader(Stream input)
		{
			stream = input;
		}

		internal int ReadBits(int count)
		{
			BitPosition += count;
			for (int missing = count - (bitsLoaded - bitsUsed); missing > 0; missing -= 8)
			{
				// At the end of the stream ReadByte gives -1, and the checked cast turns that into
				// an OverflowException.
				bitBuffer |= checked((uint)stream.ReadByte()) << bitsLoaded;
				bitsLoaded += 8;
			}
			// The mask keeps only the low count bits; for count 3 it is 7.
			int result = (int)(bitBuffer >> bitsUsed) & ((1 << count) - 1);
			bitsUsed += count;
			if (bitsLoaded == bitsUsed)
			{
				bitsLoaded = (bitsUsed = 0);
				bitBuffer = 0u;
				return result;
			}
			// Once a whole byte has been consumed it is shifted out, so fewer than 8 unread bits
			// remain in the buffer before the next load.
			if (bitsUsed >= 8)
			{
				bitBuffer >>= bitsUsed;
				bitsLoaded -= bitsUsed;
				bitsUsed = 0;
			}
			return result;
		}

		/// <summary>
		/// Bytes load only on demand, so once the leftover bits are cleared the next read begins at
		/// the next byte of the stream.
		/// </summary>
		internal void AlignToByte()
		{
			if (bitsLoaded != bitsUsed)
			{
				BitPosition += bitsLoaded - bitsUsed;
			}
			bitsLoaded = (bitsUsed = 0);
			bitBuffer = 0u;
		}

		/// <summary>
		/// Reads from the stream directly and bypasses bitBuffer, so it gives the right bytes only
		/// after AlignToByte. It throws EndOfStreamException if the stream ends before count bytes
		/// arrive.
		/// </summary>
		internal void ReadRawBytes(byte[] buffer, int offset, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, offset + read, count - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				read += n;
			}
			BitPosition += read << 3;
		}
	}

	/// <summary>
	/// A circular buffer where position is the next write index. TotalWritten counts every byte
	/// ever written and limits valid match distances.
	/// </summary>
	private sealed class SlidingWindow
	{
		private byte[] buffer;

		private int position;

		internal int WindowSize;

		internal long TotalWritten;

		internal SlidingWindow(int size)
		{
			WindowSize = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[position++] = value;
			if (position >= WindowSize)
			{
				position = 0;
			}
			TotalWritten++;
		}

		internal void WriteBytes(byte[] data, int offset, int count)
		{
			TotalWritten += count;
			if (count < WindowSize)
			{
				if (position + count > WindowSize)
				{
					int firstPart = WindowSize - position;
					Array.Copy(data, offset, buffer, position, firstPart);
					// For size 10, position 8 and count 5: firstPart is 2, secondPart is 3, and
					// position becomes 3.
					int secondPart = position + count - WindowSize;
					Array.Copy(data, offset + firstPart, buffer, 0, secondPart);
					position = secondPart;
				}
				else
				{
					Array.Copy(data, offset, buffer, position, count);
					position += count;
					if (position == WindowSize)
					{
						position = 0;
					}
				}
			}
			else
			{
				// A write at least as long as the window keeps only its last WindowSize bytes.
				Array.Copy(data, offset + count - WindowSize, buffer, 0, WindowSize);
				position = 0;
			}
		}

		/// <summary>
		/// Returns length bytes starting distance bytes before position, wrapping to the buffer's
		/// end when needed. For size 10, position 3, distance 5 and length 4, it copies indices 8,
		/// 9, 0 and 1.
		/// </summary>
		internal byte[] CopyFromHistory(int distance, int length)
		{
			byte[] array = new byte[length];
			if (position >= distance)
			{
				Array.Copy(buffer, position - distance, array, 0, length);
			}
			else
			{
				int num = distance - position;
				if (num < length)
				{
					Array.Copy(buffer, WindowSize - num, array, 0, num);
					Array.Copy(buffer, 0, array, num, length - num);
				}
				else
				{
					Array.Copy(buffer, WindowSize - num, array, 0, length);
				}
			}
			return array;
		}
	}

	/// <summary>
	/// Writes all decoded output in 81920-byte chunks until ReadBlock returns 0, and closes neither
	/// stream.
	/// </summary>
	public static void CopyDecompressed(Stream input, Stream output)
	{
		byte[] array = new byte[81920];
		Inflater inflater = new Inflater(input);
		while (true)
		{
			int num = inflater.ReadBlock(array, 0, array.Length);
			if (num <= 0)
			{
				break;
			}
			output.Write(array, 0, num);
		}
	}
}
