/*
 * Decompresses a bit-packed stream made of blocks. CopyStream pulls output from an Inflater in
 * 81920-byte chunks until Read returns zero. The Inflater reads each block header through a
 * BitReader. It then serves that block's bytes either raw or by decoding Huffman symbols into
 * literals and back-references. Every byte it emits also goes into an OutputWindow ring buffer
 * that back-references copy from. Block type, remaining stored bytes and any unfinished copy live
 * in Inflater fields, so a copy longer than the caller's buffer resumes on the next Read.
 */
using System;
using System.IO;

internal sealed class DeflateTrees
{
	internal HuffmanNode LiteralTree;

	internal HuffmanNode DistanceTree;
}

internal sealed class InflateUtil
{
	/// <summary>
	/// Stops at the first Read that returns zero or less, which happens once the final block has
	/// been consumed.
	/// </summary>
	public static void CopyStream(Stream input, Stream output)
	{
		byte[] buffer = new byte[81920];
		Inflater inflater = new Inflater(input);
		while (true)
		{
			int read = inflater.Read(buffer, 0, buffer.Length);
			if (read <= 0)
			{
				break;
			}
			output.Write(buffer, 0, read);
		}
	}

	public sealed class Inflater
	{
		private const int StoredBlock = 12;

		private const int FixedBlock = 13;

		private const int DynamicBlock = 8;

		private const int StoredLengthMask = 0xA55B;

		private BitReader reader;

		/// <summary>
		/// Holds the most recent 32769 output bytes. Back-reference distances up to this size are
		/// accepted when symbols are decoded.
		/// </summary>
		private OutputWindow window = new OutputWindow(32769);

		private DeflateTrees trees;

		/// <summary>
		/// Set to -1 when no block is open. Read then parses the next header before producing more
		/// bytes.
		/// </summary>
		private int blockType = -1;

		private bool isFinalBlock;

		private int storedRemaining;

		/// <summary>
		/// copyDistance and copyRemaining keep a back-reference that the caller's buffer could not
		/// fully take, so ReadFromBlock can resume it first.
		/// </summary>
		private int copyDistance = -1;

		private long blockStartBit;

		private long blockEndBit;

		private bool finished;

		private int copyRemaining;

		/// <summary>
		/// Set when symbol 256 ends a coded block. Stored blocks set it at the header and are
		/// bounded by storedRemaining instead.
		/// </summary>
		private bool blockDone;

		public Inflater(Stream input)
		{
			reader = new BitReader(input);
		}

		/// <summary>
		/// A zero return from ReadFromBlock means the current block is exhausted. In that case the
		/// loop clears blockType and reads the next header instead of returning. The result is
		/// short of count only when the final block ends.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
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
			// Once a block flagged final has been read, the next call reports no more blocks, and
			// Read then marks the stream finished.
			if (isFinalBlock)
			{
				return false;
			}
			blockStartBit = reader.TotalBits;
			isFinalBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(4);
			if (blockType == StoredBlock)
			{
				reader.AlignToByte();
				// Reads the 16-bit stored length after dropping the bits left in the current byte,
				// and XORs it with StoredLengthMask.
				storedRemaining = reader.ReadBits(16) ^ StoredLengthMask;
				trees = null;
				blockDone = true;
			}
			else if (blockType == FixedBlock)
			{
				storedRemaining = 0;
				trees = DeflateTables.xy;
				blockDone = false;
			}
			else if (blockType == DynamicBlock)
			{
				CodeLengthEntry[] literalLengths;
				CodeLengthEntry[] distanceLengths;
				ReadDynamicTrees(reader, out literalLengths, out distanceLengths);
				storedRemaining = 0;
				trees = DeflateTables.yi(literalLengths, distanceLengths);
				blockDone = false;
			}
			blockEndBit = reader.TotalBits;
			return true;
		}

		/// <summary>
		/// Returns the number of bytes placed in buffer. For a coded block it stops early at the
		/// end symbol, so the next call returns 0 and Read moves to the next header.
		/// </summary>
		private int ReadFromBlock(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == StoredBlock)
			{
				if (storedRemaining > 0)
				{
					int chunk = Math.Min(count, storedRemaining);
					reader.ReadBytes(buffer, offset, chunk);
					window.Write(buffer, offset, chunk);
					storedRemaining -= chunk;
					count -= chunk;
					offset += chunk;
				}
			}
			else if (!blockDone)
			{
				if (copyRemaining > 0)
				{
					CopyBackReference(buffer, ref offset, ref count);
				}
				if (count > 0)
				{
					do
					{
						int symbol = DecodeSymbol(reader, trees.LiteralTree);
						blockDone = symbol == 256;
						if (blockDone)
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
							int length = ReadLength(reader, symbol);
							int distance = ReadDistance(reader, trees.DistanceTree);
							if (distance < 1 || distance > window.windowSize)
							{
								throw new InvalidDataException("Invalid back-reference distance.");
							}
							copyDistance = distance;
							copyRemaining = length;
							// If count runs out mid-copy, copyRemaining keeps the rest for the
							// next call, which resumes it at the check above.
							CopyBackReference(buffer, ref offset, ref count);
						}
					}
					while (count > 0);
				}
			}
			blockEndBit = reader.TotalBits;
			return offset - start;
		}

		/// <summary>
		/// Copies at most count bytes of the pending back-reference, taking a chunk of min(length,
		/// distance) bytes from the window. When the length exceeds the distance, the chunk is
		/// repeated. For example, with the window ending in "ab", distance 2 and length 5, the
		/// output is "ab", "ab", "a". Each piece is written back to the window so later positions
		/// stay correct.
		/// </summary>
		private void CopyBackReference(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(copyRemaining, count);
			byte[] data = window.CopyLastBytes(copyDistance, Math.Min(length, copyDistance));
			count -= length;
			copyRemaining -= length;
			while (length > data.Length)
			{
				Array.Copy(data, 0, buffer, offset, data.Length);
				offset += data.Length;
				length -= data.Length;
				window.Write(data, 0, data.Length);
			}
			Array.Copy(data, 0, buffer, offset, length);
			offset += length;
			window.Write(data, 0, length);
		}

		/// <summary>
		/// Returns true when count bytes were consumed, and false if the stream ended first.
		/// </summary>
		public bool SkipBytes(int count)
		{
			byte[] buffer = new byte[1024];
			int read;
			while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
			{
				count -= read;
			}
			return count <= 0;
		}

		public void Drain()
		{
			byte[] buffer = new byte[1024];
			while (Read(buffer, 0, 1024) > 0)
			{
			}
		}

		/// <summary>
		/// Walks from the root one bit at a time, taking zk on a 1 bit and zj on a 0 bit, until it
		/// reaches a node with zh set. Reaching null means the bits match no code.
		/// </summary>
		private static int DecodeSymbol(BitReader reader, HuffmanNode node)
		{
			while (node != null && !node.zh)
			{
				node = ((reader.ReadBits(1) > 0) ? node.zk : node.zj);
			}
			if (node == null)
			{
				throw new InvalidDataException("Invalid Huffman code.");
			}
			return node.zi;
		}

		private static int ReadLength(BitReader reader, int symbol)
		{
			int baseLength;
			int extraBits;
			DeflateTables.yl(symbol, out baseLength, out extraBits);
			if (extraBits > 0)
			{
				return baseLength + reader.ReadBits(extraBits);
			}
			return baseLength;
		}

		/// <summary>
		/// Combines a base distance and an extra-bit count, looked up by the decoded code in
		/// DeflateTables.yc and yd. Codes outside either table throw.
		/// </summary>
		private static int ReadDistance(BitReader reader, HuffmanNode tree)
		{
			int code = DecodeSymbol(reader, tree);
			if (code < 0 || code >= DeflateTables.yc.Length || code >= DeflateTables.yd.Length)
			{
				throw new InvalidDataException("Invalid distance code.");
			}
			int baseDistance = DeflateTables.yc[code];
			int extraBits = DeflateTables.yd[code];
			if (extraBits <= 0)
			{
				return baseDistance;
			}
			int extra = reader.ReadBits(extraBits);
			return baseDistance + extra;
		}

		/// <summary>
		/// Reads the literal and distance counts and the count of code-length code lengths. It then
		/// reads 3-bit lengths in the order of DeflateTables.xz and builds the tree from them. That
		/// tree decodes one shared length run, which is split at literalCount. For example, with
		/// 260 literals and 2 distances, entries 0..259 become literal lengths and entries 260..261
		/// become distance lengths.
		/// </summary>
		private void ReadDynamicTrees(BitReader reader, out CodeLengthEntry[] literalLengths, out CodeLengthEntry[] distanceLengths)
		{
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = DeflateTables.xz;
			int[] codeLengths = new int[19];
			for (int k = 0; k < codeLengthCount; k++)
			{
				codeLengths[order[k]] = reader.ReadBits(3);
			}
			HuffmanNode codeLengthTree = DeflateTables.yj(DeflateTables.yg(codeLengths));
			int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
			literalLengths = new CodeLengthEntry[literalCount];
			for (int k = 0; k < literalCount; k++)
			{
				literalLengths[k].zg = lengths[k];
			}
			DeflateTables.yh(literalLengths);
			distanceLengths = new CodeLengthEntry[distanceCount];
			for (int k = 0; k < distanceCount; k++)
			{
				distanceLengths[k].zg = lengths[k + literalCount];
			}
			DeflateTables.yh(distanceLengths);
		}

		/// <summary>
		/// Symbol 16 repeats the previous length 3 to 6 times. Symbols 17 and 18 skip 3 to 10 and
		/// 11 to 138 entries, which stay zero because the array is freshly allocated. Adding
		/// repeat-1 and then the shared index++ advances by exactly repeat.
		/// </summary>
		private static int[] ReadCodeLengths(BitReader reader, HuffmanNode tree, int count)
		{
			int[] lengths = new int[count];
			int index = 0;
			while (index < count)
			{
				int symbol = DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					lengths[index] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = reader.ReadBits(2) + 3;
					// Symbol 16 is rejected at index 0 because there is no previous length to
					// copy.
					if (index == 0 || index + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					for (int j = 0; j < repeat; j++)
					{
						lengths[index + j] = lengths[index - 1];
					}
					index += repeat - 1;
				}
				else if (symbol == 17)
				{
					int repeat = reader.ReadBits(3) + 3;
					if (index + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					index += repeat - 1;
				}
				else if (symbol == 18)
				{
					int repeat = reader.ReadBits(7) + 11;
					if (index + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					index += repeat - 1;
				}
				index++;
			}
			return lengths;
		}
	}

	/// <summary>
	/// Reads bits least-significant first from a uint buffer. bitCount is the number of bits loaded
	/// and bitPosition is the number consumed. TotalBits counts every bit read or skipped.
	/// </summary>
	private sealed class BitReader
	{
		internal long TotalBits;

		private Stream stream;

		private uint bitBuffer;

		private int bitPosition;

		private int bitCount;

		internal BitReader(Stream input)
		{
			stream = input;
		}

		internal int ReadBits(int count)
		{
			TotalBits += count;
			// Loads only as many whole bytes as the request is short, so fewer than 8 unread bits
			// remain afterwards. At end of stream, ReadByte returns -1 and the checked cast throws
			// OverflowException.
			for (int missing = count - (bitCount - bitPosition); missing > 0; missing -= 8)
			{
				bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
				bitCount += 8;
			}
			// Example: with bitCount 8, bitPosition 5 and count 7, one byte is loaded (bitCount
			// 16). The result is bits 5..11, and the buffer is then shifted right by 12, leaving
			// bitCount 4.
			int result = (int)(bitBuffer >> bitPosition) & ((1 << count) - 1);
			bitPosition += count;
			if (bitCount == bitPosition)
			{
				bitCount = (bitPosition = 0);
				bitBuffer = 0u;
				return result;
			}
			if (bitPosition >= 8)
			{
				bitBuffer >>= bitPosition;
				bitCount -= bitPosition;
				bitPosition = 0;
			}
			return result;
		}

		internal void AlignToByte()
		{
			// The dropped bits are always fewer than 8, since ReadBits never buffers a spare whole
			// byte.
			if (bitCount != bitPosition)
			{
				TotalBits += bitCount - bitPosition;
			}
			bitCount = (bitPosition = 0);
			bitBuffer = 0u;
		}

		internal void ReadBytes(byte[] buffer, int offset, int count)
		{
			int read = stream.Read(buffer, offset, count);
			TotalBits += read << 3;
		}
	}

	/// <summary>
	/// A ring buffer where position is the next write slot. The newest byte sits just before it.
	/// </summary>
	private sealed class OutputWindow
	{
		internal int windowSize;

		internal long totalWritten;

		private byte[] buffer;

		private int position;

		internal OutputWindow(int size)
		{
			windowSize = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[position++] = value;
			if (position >= windowSize)
			{
				position = 0;
			}
			totalWritten++;
		}

		internal void Write(byte[] data, int offset, int count)
		{
			totalWritten += count;
			// A write at least as large as the window keeps only its last windowSize bytes,
			// starting at slot 0.
			if (count >= windowSize)
			{
				Array.Copy(data, offset + count - windowSize, buffer, 0, windowSize);
				position = 0;
				return;
			}
			if (position + count > windowSize)
			{
				int firstPart = windowSize - position;
				int rest = position + count - windowSize;
				Array.Copy(data, offset, buffer, position, firstPart);
				Array.Copy(data, offset + firstPart, buffer, 0, rest);
				position = rest;
				return;
			}
			Array.Copy(data, offset, buffer, position, count);
			position += count;
			if (position == windowSize)
			{
				position = 0;
			}
		}

		/// <summary>
		/// Copies count bytes starting distance bytes back from position, wrapping across the end
		/// of the array. Example: with windowSize 32769, position 3, distance 5 and count 4,
		/// wrapped is 2. Two bytes come from slot 32767 and two from slot 0.
		/// </summary>
		internal byte[] CopyLastBytes(int distance, int count)
		{
			byte[] result = new byte[count];
			if (position >= distance)
			{
				Array.Copy(buffer, position - distance, result, 0, count);
			}
			else
			{
				int wrapped = distance - position;
				if (wrapped >= count)
				{
					Array.Copy(buffer, windowSize - wrapped, result, 0, count);
				}
				else
				{
					Array.Copy(buffer, windowSize - wrapped, result, 0, wrapped);
					Array.Copy(buffer, 0, result, wrapped, count - wrapped);
				}
			}
			return result;
		}
	}
}
