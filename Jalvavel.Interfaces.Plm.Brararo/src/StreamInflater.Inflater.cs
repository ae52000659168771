/*
 * Decompresses a Huffman and back-reference coded bit stream on demand. Read parses a header
 * through ReadBlockHeader whenever no block is active, then lets InflateBlock fill the caller's
 * buffer until it yields nothing, which resets blockType so the next header is read. Every output
 * byte is also written to an OutputWindow so later back-references can copy from it. A
 * back-reference cut short by a full buffer stays in copyLength and copyDistance and is finished
 * first on the next call. Output ends once the block flagged final is used up.
 */
using System;
using System.IO;

internal sealed partial class StreamInflater
{
	public sealed class Inflater
	{
		private BitReader reader;

		private HuffmanTables tables;

		private bool isFinalBlock;

		private int storedRemaining;

		private long blockStart;

		private long blockEnd;

		private bool finished;

		private int copyLength;

		private bool endOfBlock;

		private OutputWindow window = new OutputWindow(32769);

		/// <summary>
		/// -1 means no block is active, so Read must parse a header before inflating.
		/// </summary>
		private int blockType = -1;

		private int copyDistance = -1;

		public Inflater(Stream input)
		{
			reader = new BitReader(input);
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			// Once finished is set, every later call returns 0 without touching the stream.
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
				int read = InflateBlock(buffer, offset + total, count - total);
				if (read > 0)
				{
					total += read;
				}
				else
				{
					blockType = -1;
				}
			}
			return total;
		}

		private bool ReadBlockHeader()
		{
			if (isFinalBlock)
			{
				return false;
			}
			blockStart = reader.BitsRead;
			isFinalBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(3);
			// Stored block: the bit buffer is dropped so the 16-bit length and the raw bytes after
			// it start on a byte boundary; endOfBlock is true so InflateBlock never takes the
			// Huffman path for it.
			if (blockType == 2)
			{
				reader.AlignToByte();
				int length = reader.ReadBits(16) ^ 0xFA0E;
				storedRemaining = length;
				tables = null;
				endOfBlock = true;
			}
			else if (blockType == 4)
			{
				storedRemaining = 0;
				tables = InflateTables.ah;
				endOfBlock = false;
			}
			else if (blockType == 5)
			{
				HuffmanEntry[] literals;
				HuffmanEntry[] distances;
				ReadDynamicTables(reader, out literals, out distances);
				storedRemaining = 0;
				tables = InflateTables.ar(literals, distances);
				endOfBlock = false;
			}
			blockEnd = reader.BitsRead;
			return true;
		}

		private int InflateBlock(byte[] buffer, int offset, int count)
		{
			int start = offset;
			// Returns 0 once storedRemaining reaches zero, which Read takes as the end of the
			// block.
			if (blockType == 2)
			{
				if (storedRemaining > 0)
				{
					int length = Math.Min(count, storedRemaining);
					reader.ReadRawBytes(buffer, offset, length);
					window.WriteBytes(buffer, offset, length);
					storedRemaining -= length;
					count -= length;
					offset += length;
				}
			}
			else if (!endOfBlock)
			{
				// A back-reference left unfinished by the previous call is completed before any
				// new symbol is decoded.
				if (copyLength > 0)
				{
					CopyPending(buffer, ref offset, ref count);
				}
				if (count > 0)
				{
					do
					{
						int symbol = DecodeSymbol(reader, tables.bt);
						// Symbol 256 ends the block; endOfBlock stays set, so later calls return 0
						// and Read moves on to the next header.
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
						}
						else if (symbol <= 285)
						{
							// Length then distance are decoded, and CopyPending copies as much as
							// fits, leaving the remainder in copyLength.
							int length = DecodeLength(reader, symbol);
							int distance = DecodeDistance(reader, tables.bu);
							copyDistance = distance;
							copyLength = length;
							CopyPending(buffer, ref offset, ref count);
						}
					}
					while (count > 0);
				}
			}
			blockEnd = reader.BitsRead;
			return offset - start;
		}

		/// <summary>
		/// Copies at most count bytes of the pending back-reference. When the distance is shorter
		/// than the length, the chunk of the last distance bytes is repeated: distance 1 and length
		/// 4 give a one-byte chunk written four times. Each pass also goes into the window so it
		/// stays in step with the output.
		/// </summary>
		private void CopyPending(byte[] buffer, ref int offset, ref int count)
		{
			int remaining = Math.Min(copyLength, count);
			byte[] chunk = window.CopyRecent(copyDistance, Math.Min(remaining, copyDistance));
			count -= remaining;
			copyLength -= remaining;
			while (remaining > chunk.Length)
			{
				Array.Copy(chunk, 0, buffer, offset, chunk.Length);
				offset += chunk.Length;
				remaining -= chunk.Length;
				window.WriteBytes(chunk, 0, chunk.Length);
			}
			Array.Copy(chunk, 0, buffer, offset, remaining);
			offset += remaining;
			window.WriteBytes(chunk, 0, remaining);
		}

		/// <summary>
		/// Discards count decoded bytes through a scratch buffer; returns false if the data ends
		/// first.
		/// </summary>
		public bool SkipBytes(int count)
		{
			int num = default(int);
			byte[] array = new byte[1024];
			while (count > 0 && (num = Read(array, 0, Math.Min(1024, count))) > 0)
			{
				count -= num;
			}
			return count <= 0;
		}

		/// <summary>
		/// Decodes and discards everything left until Read returns 0.
		/// </summary>
		public void DrainStream()
		{
			byte[] array = new byte[1024];
			do
			{
			}
			while (Read(array, 0, 1024) > 0);
		}

		private static int DecodeSymbol(BitReader bits, HuffmanNode node)
		{
			// Takes bs on a 1 bit and br on a 0 bit until reaching a node with bp set, then
			// returns its bq.
			while (node != null && !node.bp)
			{
				node = ((bits.ReadBits(1) > 0) ? node.bs : node.br);
			}
			return node.bq;
		}

		private static int DecodeLength(BitReader bits, int symbol)
		{
			InflateTables.av(symbol, out int length, out int extraBits);
			if (extraBits > 0)
			{
				return length + bits.ReadBits(extraBits);
			}
			return length;
		}

		private static int DecodeDistance(BitReader bits, HuffmanNode tree)
		{
			int symbol = DecodeSymbol(bits, tree);
			// Base value from al plus an am-sized number of extra bits read from the stream.
			int distance = InflateTables.al[symbol];
			int extraBits = InflateTables.am[symbol];
			if (extraBits <= 0)
			{
				return distance;
			}
			int extra = bits.ReadBits(extraBits);
			return distance + extra;
		}

		private void ReadDynamicTables(BitReader bits, out HuffmanEntry[] literals, out HuffmanEntry[] distances)
		{
			// The header gives 257 to 288 literal lengths, 1 to 32 distance lengths and 4 to 19
			// code-length lengths; the last are 3 bits each in ai order, and entries not listed
			// stay 0.
			int literalCount = bits.ReadBits(5) + 257;
			int distanceCount = bits.ReadBits(5) + 1;
			int codeLengthCount = bits.ReadBits(4) + 4;
			int[] order = InflateTables.ai;
			int[] codeLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				codeLengths[order[i]] = bits.ReadBits(3);
			}
			HuffmanNode codeTree = InflateTables.at(InflateTables.ap(codeLengths));
			// Literal and distance lengths are read as one run, so a repeat code may cross from
			// one list into the other.
			int[] lengths = ReadCodeLengths(bits, codeTree, literalCount + distanceCount);
			literals = new HuffmanEntry[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literals[i].bo = lengths[i];
			}
			InflateTables.aq(literals);
			distances = new HuffmanEntry[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distances[i].bo = lengths[i + literalCount];
			}
			InflateTables.aq(distances);
		}

		/// <summary>
		/// Codes 0 to 15 are lengths; 16 repeats the previous length 3 to 6 times; 17 and 18 leave
		/// 3 to 10 and 11 to 138 zeros by skipping, since the array starts zeroed. For example, 18
		/// with extra bits 5 skips 16 entries: i advances by repeat - 1 and the loop's i++ adds the
		/// last one.
		/// </summary>
		private static int[] ReadCodeLengths(BitReader bits, HuffmanNode tree, int count)
		{
			int[] lengths = new int[count];
			for (int i = 0; i < count; i++)
			{
				int symbol = DecodeSymbol(bits, tree);
				if (symbol < 16)
				{
					lengths[i] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = bits.ReadBits(2) + 3;
					for (int r = 0; r < repeat; r++)
					{
						lengths[i + r] = lengths[i - 1];
					}
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					int repeat = bits.ReadBits(3) + 3;
					i += repeat - 1;
				}
				else if (symbol == 18)
				{
					int repeat = bits.ReadBits(7) + 11;
					i += repeat - 1;
				}
			}
			return lengths;
		}
	}
}
