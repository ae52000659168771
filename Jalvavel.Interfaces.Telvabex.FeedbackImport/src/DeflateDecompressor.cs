/*
 * Decompresses a bit-packed input stream into an output stream, block by block, where each block
 * holds either raw bytes or Huffman-coded literals and back-references. Decompress calls
 * InflateState.Read in 81920-byte chunks. Read parses a block header whenever no block is active,
 * then lets ReadBlockData fill the caller's buffer. BitReader hands out input bits from the low
 * end of each byte, and every output byte is also written into OutputWindow, a circular history
 * that back-references copy from. A back-reference too long for the caller's buffer is held in
 * copyRemaining and copyDistance and finished on the next Read.
 */
using System;
using System.IO;

internal sealed class DeflateDecompressor
{
	/// <summary>
	/// Decompresses the whole input stream into the output stream.
	/// </summary>
	public static void Decompress(Stream input, Stream output)
	{
		// The loop ends only when Read returns 0, which happens once the final block is used up;
		// short reads just continue.
		byte[] buffer = new byte[81920];
		InflateState state = new InflateState(input);
		while (true) {
			int read = state.Read(buffer, 0, buffer.Length);
			if (read <= 0) {
				break;
			}
			output.Write(buffer, 0, read);
		}
	}

	public sealed class InflateState
	{
		const int StoredBlock     = 3;
		const int FixedBlock      = 13;
		const int DynamicBlock    = 1;
		const int StoredLengthKey = 34818;
		const int EndOfBlock      = 256;
		const int LastLengthCode  = 285;

		private BitReader reader;
		private HuffmanTables tables;
		private bool isFinalBlock;
		private int storedRemaining;
		private long blockStart;
		private long position;
		private bool finished;
		private int copyRemaining;
		private bool blockEnded;
		/// <summary>
		/// Ring of the most recent 32769 output bytes; match distances are checked against this
		/// size.
		/// </summary>
		private OutputWindow window = new OutputWindow(32769);
		/// <summary>
		/// -1 means no block is active, so Read must parse a header before decoding more.
		/// </summary>
		private int blockType = -1;
		private int copyDistance = -1;

		public InflateState(Stream input)
		{
			reader = new BitReader(input);
		}

		/// <summary>
		/// Reads up to count decompressed bytes into the buffer.
		/// </summary>
		/// <returns>The number of bytes written, 0 at the end of the data.</returns>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || finished) {
				return 0;
			}
			int total = 0;
			while (total < count) {
				while (blockType < 0 && !finished) {
					// ReadBlockHeader returns false only after the final block has already been
					// consumed, which marks the whole stream finished.
					finished = !ReadBlockHeader();
				}
				if (finished) {
					break;
				}
				int read = ReadBlockData(buffer, offset + total, count - total);
				if (read > 0) {
					total += read;
				} else {
					// A zero result means the current block is exhausted, so resetting blockType
					// makes the next pass read the following header.
					blockType = -1;
				}
			}
			return total;
		}

		private bool ReadBlockHeader()
		{
			if (isFinalBlock) {
				return false;
			}
			blockStart = reader.BitPosition;
			// The header is one final-block bit followed by four type bits.
			isFinalBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(4);
			if (blockType == StoredBlock) {
				// Alignment drops the unread bits of the current byte, so the length field and the
				// raw bytes start on a byte boundary.
				reader.AlignToByte();
				int length = reader.ReadBits(16) ^ StoredLengthKey;
				storedRemaining = length;
				tables = null;
				// Setting blockEnded keeps the Huffman path in ReadBlockData from ever running for
				// raw data.
				blockEnded = true;
			} else if (blockType == FixedBlock) {
				storedRemaining = 0;
				tables = DeflateTables.FixedTables;
				blockEnded = false;
			} else if (blockType == DynamicBlock) {
				HuffmanCode[] literalCodes, distanceCodes;
				ReadDynamicCodes(reader, out literalCodes, out distanceCodes);
				storedRemaining = 0;
				tables = DeflateTables.BuildTables(literalCodes, distanceCodes);
				blockEnded = false;
			}
			position = reader.BitPosition;
			return true;
		}

		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == StoredBlock) {
				// Once storedRemaining reaches zero nothing is read and 0 is returned, which ends
				// the block.
				if (storedRemaining > 0) {
					int length = Math.Min(count, storedRemaining);
					reader.ReadBytes(buffer, offset, length);
					window.WriteBytes(buffer, offset, length);
					storedRemaining -= length;
					offset += length;
				}
			} else if (!blockEnded) {
				// A match left over from the previous call is finished before any new symbol is
				// decoded.
				if (copyRemaining > 0) {
					CopyMatch(buffer, ref offset, ref count);
				}
				if (count > 0) {
					do {
						int symbol = DecodeSymbol(reader, tables.LiteralTree);
						blockEnded = symbol == EndOfBlock;
						if (blockEnded) {
							break;
						}
						// Symbols below 256 are literal bytes, and symbols from 257 up to
						// LastLengthCode are lengths followed by a distance.
						if (symbol < EndOfBlock) {
							buffer[offset++] = (byte)symbol;
							window.WriteByte((byte)symbol);
							count--;
							continue;
						}
						if (symbol <= LastLengthCode) {
							int length = ReadLength(reader, symbol);
							int distance = ReadDistance(reader, tables.DistanceTree);
							// The distance must point inside the history; with a 32769-byte
							// window, a distance of 40000 throws.
							if (distance < 1 || distance > window.WindowSize) {
								throw new InvalidDataException("Invalid match distance.");
							}
							copyDistance = distance;
							// These are set before copying so that, if the buffer fills mid-match,
							// the rest carries over to the next call.
							copyRemaining = length;
							CopyMatch(buffer, ref offset, ref count);
						}
					} while (count > 0);
				}
			}
			position = reader.BitPosition;
			return offset - start;
		}

		/// <summary>
		/// When the distance is shorter than the length, the source overlaps the bytes being
		/// written. One chunk of distance bytes is therefore fetched and repeated: distance 2 and
		/// length 5 over history "ab" give "ababa".
		/// </summary>
		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(copyRemaining, count);
			byte[] chunk = window.CopyFromHistory(copyDistance, Math.Min(length, copyDistance));
			count -= length;
			copyRemaining -= length;
			while (length > chunk.Length) {
				Array.Copy(chunk, 0, buffer, offset, chunk.Length);
				offset += chunk.Length;
				length -= chunk.Length;
				window.WriteBytes(chunk, 0, chunk.Length);
			}
			Array.Copy(chunk, 0, buffer, offset, length);
			offset += length;
			window.WriteBytes(chunk, 0, length);
		}

		/// <summary>
		/// Skips count decompressed bytes.
		/// </summary>
		/// <returns>true if all bytes could be skipped.</returns>
		public bool SkipBytes(int count)
		{
			byte[] buffer = new byte[1024];
			int read;
			// Stops early when Read returns 0, leaving count positive so the method returns false.
			while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0) {
				count -= read;
			}
			return count <= 0;
		}

		/// <summary>
		/// Reads and drops the rest of the decompressed data.
		/// </summary>
		public void DiscardRemaining()
		{
			byte[] buffer = new byte[1024];
			do {
			} while (Read(buffer, 0, 1024) > 0);
		}

		/// <summary>
		/// Walks the tree one bit at a time, with a 1 bit taking OneBranch, until it reaches a leaf
		/// whose Symbol is the result.
		/// </summary>
		private static int DecodeSymbol(BitReader reader, HuffmanTree tree)
		{
			while (tree != null && !tree.IsLeaf) {
				tree = reader.ReadBits(1) > 0 ? tree.OneBranch : tree.ZeroBranch;
			}
			return tree.Symbol;
		}

		private static int ReadLength(BitReader reader, int symbol)
		{
			int length, extraBits;
			// The base length and extra-bit count come from DeflateTables; the extra bits, read as
			// an integer, are added to the base.
			DeflateTables.GetLengthBase(symbol, out length, out extraBits);
			if (extraBits > 0) {
				return length + reader.ReadBits(extraBits);
			}
			return length;
		}

		private static int ReadDistance(BitReader reader, HuffmanTree tree)
		{
			int symbol = DecodeSymbol(reader, tree);
			int distance = DeflateTables.DistanceBase[symbol];
			int extraBits = DeflateTables.DistanceExtraBits[symbol];
			if (extraBits > 0) {
				int extra = reader.ReadBits(extraBits);
				return distance + extra;
			}
			return distance;
		}

		private void ReadDynamicCodes(BitReader reader, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
		{
			// Each count is stored with an offset: from 257 to 288 literal codes, from 1 to 32
			// distance codes, and from 4 to 19 code-length codes.
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = DeflateTables.CodeLengthOrder;
			int[] codeLengthLengths = new int[19];
			// Code-length lengths arrive in CodeLengthOrder, and entries that are not sent stay 0.
			for (int index = 0; index < codeLengthCount; index++) {
				codeLengthLengths[order[index]] = reader.ReadBits(3);
			}
			HuffmanTree codeLengthTree = DeflateTables.BuildTree(DeflateTables.CreateCodes(codeLengthLengths));
			// Literal and distance lengths are read as one sequence, so a repeat may run from the
			// literal part into the distance part.
			int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);

			literalCodes = new HuffmanCode[literalCount];
			for (int index = 0; index < literalCount; index++) {
				literalCodes[index].Length = lengths[index];
			}
			DeflateTables.AssignCodes(literalCodes);

			distanceCodes = new HuffmanCode[distanceCount];
			for (int index = 0; index < distanceCount; index++) {
				distanceCodes[index].Length = lengths[index + literalCount];
			}
			DeflateTables.AssignCodes(distanceCodes);
		}

		private static int[] ReadCodeLengths(BitReader reader, HuffmanTree tree, int count)
		{
			int[] lengths = new int[count];
			for (int index = 0; index < count; index++) {
				int symbol = DecodeSymbol(reader, tree);
				// Values 0 to 15 are literal lengths. 16 repeats the previous length 3 to 6 times,
				// while 17 and 18 skip 3 to 10 or 11 to 138 entries, which stay zero from array
				// creation.
				if (symbol < 16) {
					lengths[index] = symbol;
				} else if (symbol == 16) {
					int repeat = reader.ReadBits(2) + 3;
					// A repeat needs a previous entry and must not pass count; with count 10,
					// index 8 and repeat 3, it throws.
					if (index == 0 || index + repeat > count) {
						throw new InvalidDataException("Invalid code length repeat.");
					}
					for (int step = 0; step < repeat; step++) {
						lengths[index + step] = lengths[index - 1];
					}
					// Subtract one because the for loop's own increment covers the last step.
					index += repeat - 1;
				} else if (symbol == 17) {
					int repeat = reader.ReadBits(3) + 3;
					if (index + repeat > count) {
						throw new InvalidDataException("Invalid code length repeat.");
					}
					index += repeat - 1;
				} else if (symbol == 18) {
					int repeat = reader.ReadBits(7) + 11;
					if (index + repeat > count) {
						throw new InvalidDataException("Invalid code length repeat.");
					}
					index += repeat - 1;
				}
			}
			return lengths;
		}
	}

	private sealed class BitReader
	{
		private uint bitBuffer;
		private int bitOffset;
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
			// Whole bytes are loaded above the bits already held until enough unread bits cover
			// count.
			for (int needed = count - (bitCount - bitOffset); needed > 0; needed -= 8) {
				// At end of input ReadByte returns -1, which the checked cast turns into an
				// OverflowException rather than a run of set bits.
				bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
				bitCount += 8;
			}
			// For example, with bitBuffer 0b10110, bitOffset 1 and count 3, (0b1011) & 0b111 gives
			// 3.
			int result = (int)(bitBuffer >> bitOffset) & ((1 << count) - 1);
			bitOffset += count;
			if (bitCount == bitOffset) {
				bitCount = bitOffset = 0;
				bitBuffer = 0u;
				return result;
			}
			// Consumed whole bytes are shifted out, so the buffered bits stay within the 32-bit
			// field.
			if (bitOffset >= 8) {
				bitBuffer >>= bitOffset;
				bitCount -= bitOffset;
				bitOffset = 0;
			}
			return result;
		}

		internal void AlignToByte()
		{
			if (bitCount != bitOffset) {
				// Skipped bits still count toward BitPosition, which keeps it an exact bit offset
				// into the input.
				BitPosition += bitCount - bitOffset;
			}
			bitCount = bitOffset = 0;
			bitBuffer = 0u;
		}

		internal void ReadBytes(byte[] buffer, int offset, int count)
		{
			int total = 0;
			while (total < count) {
				// This reads straight from the stream and relies on AlignToByte having emptied the
				// bit buffer first.
				int read = stream.Read(buffer, offset + total, count - total);
				if (read <= 0) {
					throw new EndOfStreamException("Unexpected end of stored block.");
				}
				total += read;
				BitPosition += read << 3;
			}
		}
	}

	private sealed class OutputWindow
	{
		private byte[] history;
		private int position;
		internal int WindowSize;
		internal long TotalWritten;

		internal OutputWindow(int size)
		{
			WindowSize = size;
			history = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			history[position++] = value;
			if (position >= WindowSize) {
				position = 0;
			}
			TotalWritten++;
		}

		internal void WriteBytes(byte[] data, int offset, int count)
		{
			TotalWritten += count;
			// A write at least as large as the window keeps only its last WindowSize bytes.
			if (count >= WindowSize) {
				Array.Copy(data, offset + count - WindowSize, history, 0, WindowSize);
				position = 0;
				return;
			}
			// Wrapping example: with WindowSize 10, position 8 and count 5, 2 bytes go to the end
			// and 3 to the start, leaving position 3.
			if (position + count > WindowSize) {
				int first = WindowSize - position;
				int rest = position + count - WindowSize;
				Array.Copy(data, offset, history, position, first);
				Array.Copy(data, offset + first, history, 0, rest);
				position = rest;
				return;
			}
			Array.Copy(data, offset, history, position, count);
			position += count;
			if (position == WindowSize) {
				position = 0;
			}
		}

		internal byte[] CopyFromHistory(int distance, int count)
		{
			byte[] result = new byte[count];
			// The source begins distance bytes before the write position, wrapping to the array's
			// end when that falls before index 0.
			if (position >= distance) {
				Array.Copy(history, position - distance, result, 0, count);
				return result;
			}
			int tail = distance - position;
			// For example, with WindowSize 10, position 2, distance 5 and count 4, tail is 3, so
			// indices 7 to 9 are copied first and then index 0.
			if (tail < count) {
				Array.Copy(history, WindowSize - tail, result, 0, tail);
				Array.Copy(history, 0, result, tail, count - tail);
			} else {
				Array.Copy(history, WindowSize - tail, result, 0, count);
			}
			return result;
		}
	}
}
