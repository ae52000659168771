/*
 * Decompresses a DEFLATE-style stream of stored and Huffman-coded blocks from one stream into
 * another. BitReader hands out bits least-significant first. InflateStream reads each block header
 * and then either copies raw bytes or decodes literals and length/distance pairs. It records every
 * output byte in OutputWindow so that later matches can copy from earlier output. A match cut
 * short by a full caller buffer resumes on the next Read through matchRemaining and matchDistance,
 * so callers may read in any chunk size.
 */
using System;
using System.IO;

internal sealed class Inflater
{
	/// <summary>
	/// Pulls decompressed data in 81920-byte chunks until Read reports zero, which happens only
	/// once the final block is fully consumed.
	/// </summary>
	public static void CopyStream(Stream input, Stream output)
	{
		byte[] buffer = new byte[81920];
		Inflater.InflateStream inflateStream = new Inflater.InflateStream(input);
		for (;;)
		{
			int read = inflateStream.Read(buffer, 0, buffer.Length);
			if (read <= 0)
			{
				break;
			}
			output.Write(buffer, 0, read);
		}
	}

	public sealed class InflateStream
	{
		private Inflater.BitReader reader;

		private CodeTables tables;

		private bool isFinalBlock;

		private int storedRemaining;

		private long blockStartPosition;

		private long lastPosition;

		private bool finished;

		private int matchRemaining;

		private bool endOfBlock;

		private Inflater.OutputWindow window = new Inflater.OutputWindow(32769);

		/// <summary>
		/// -1 means no block is open, so the next Read must parse a header first.
		/// </summary>
		private int blockType = -1;

		private int matchDistance = -1;

		public InflateStream(Stream input)
		{
			this.reader = new Inflater.BitReader(input);
		}

		/// <summary>
		/// Alternates header parsing and block decoding until count bytes are produced or the final
		/// block ends, so a single call may span several blocks; zero is returned only at the end
		/// of the data.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || this.finished)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				while (this.blockType < 0 && !this.finished)
				{
					this.finished = !this.ReadBlockHeader();
				}
				if (this.finished)
				{
					break;
				}
				int read = this.ReadBlockData(buffer, offset + total, count - total);
				if (read > 0)
				{
					total += read;
				}
				else
				{
					// A zero return means the current block is exhausted, so the next pass reads a
					// new header.
					this.blockType = -1;
				}
			}
			return total;
		}

		private bool ReadBlockHeader()
		{
			// Once the block flagged final has been drained, no header follows and Read reports
			// the end.
			if (this.isFinalBlock)
			{
				return false;
			}
			this.blockStartPosition = this.reader.bitPosition;
			// Header layout is one final-block bit followed by a three-bit type.
			this.isFinalBlock = this.reader.ReadBits(1) > 0;
			this.blockType = this.reader.ReadBits(3);
			CodeEntry[] literalCodes;
			CodeEntry[] distanceCodes;
			if (this.blockType == 3)
			{
				this.reader.AlignToByte();
				// The stored length is the next 16 bits XORed with a constant; after AlignToByte
				// and a full 16-bit read the bit buffer is empty, which lets ReadRaw read straight
				// from the stream.
				this.storedRemaining = this.reader.ReadBits(16) ^ 12976;
				this.tables = null;
				this.endOfBlock = true;
			}
			else if (this.blockType == 2)
			{
				literalCodes = DeflateTables.al;
				distanceCodes = DeflateTables.am;
				this.storedRemaining = 0;
				this.tables = DeflateTables.an;
				this.endOfBlock = false;
			}
			else if (this.blockType == 1)
			{
				this.ReadDynamicTables(this.reader, out literalCodes, out distanceCodes);
				this.storedRemaining = 0;
				this.tables = DeflateTables.ay(literalCodes, distanceCodes);
				this.endOfBlock = false;
			}
			this.lastPosition = this.reader.bitPosition;
			return true;
		}

		/// <summary>
		/// Returns the number of bytes written; zero means the block has nothing left to give.
		/// </summary>
		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (this.blockType == 3)
			{
				if (this.storedRemaining > 0)
				{
					int chunk = Math.Min(count, this.storedRemaining);
					this.reader.ReadRaw(buffer, offset, chunk);
					this.window.WriteBlock(buffer, offset, chunk);
					this.storedRemaining -= chunk;
					count -= chunk;
					offset += chunk;
				}
			}
			else if (!this.endOfBlock)
			{
				// Finishes a match left over from the previous call before decoding new symbols.
				if (this.matchRemaining > 0)
				{
					this.CopyMatch(buffer, ref offset, ref count);
				}
				if (count > 0)
				{
					do
					{
						int symbol = InflateStream.DecodeSymbol(this.reader, this.tables.ca);
						// Symbol 256 closes the block; endOfBlock stays set so later calls return
						// zero.
						this.endOfBlock = symbol == 256;
						if (this.endOfBlock)
						{
							break;
						}
						if (symbol < 256)
						{
							buffer[offset++] = (byte)symbol;
							this.window.WriteByte((byte)symbol);
							count--;
						}
						else if (symbol <= 285)
						{
							// Symbols 257 to 285 start a back-reference: a length with extra bits,
							// then a distance code from the second tree.
							int length = InflateStream.ReadLength(this.reader, symbol);
							int distance = InflateStream.ReadDistance(this.reader, this.tables.cb);
							this.matchDistance = distance;
							this.matchRemaining = length;
							this.CopyMatch(buffer, ref offset, ref count);
						}
					}
					while (count > 0);
				}
			}
			this.lastPosition = this.reader.bitPosition;
			return offset - start;
		}

		/// <summary>
		/// Overlapping matches repeat a short pattern: with distance 2 and length 5 over output
		/// "ab", the pattern is "ab" and the copies give "ababa". Each piece also goes into the
		/// window so later matches can see it.
		/// </summary>
		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			int remaining = Math.Min(this.matchRemaining, count);
			byte[] pattern = this.window.ReadFromWindow(this.matchDistance, Math.Min(remaining, this.matchDistance));
			count -= remaining;
			this.matchRemaining -= remaining;
			while (remaining > pattern.Length)
			{
				Array.Copy(pattern, 0, buffer, offset, pattern.Length);
				offset += pattern.Length;
				remaining -= pattern.Length;
				this.window.WriteBlock(pattern, 0, pattern.Length);
			}
			Array.Copy(pattern, 0, buffer, offset, remaining);
			offset += remaining;
			this.window.WriteBlock(pattern, 0, remaining);
		}

		/// <summary>
		/// Returns false if the data ended before count bytes could be skipped.
		/// </summary>
		public bool SkipBytes(int count)
		{
			byte[] buffer = new byte[1024];
			int read;
			while (count > 0 && (read = this.Read(buffer, 0, Math.Min(1024, count))) > 0)
			{
				count -= read;
			}
			return count <= 0;
		}

		public void DrainStream()
		{
			byte[] buffer = new byte[1024];
			while (this.Read(buffer, 0, 1024) > 0)
			{
			}
		}

		/// <summary>
		/// Walks from the root one bit per step, taking bz on a 1 and bx on a 0, until it reaches a
		/// node whose bv is set, and returns that node's bw.
		/// </summary>
		private static int DecodeSymbol(Inflater.BitReader reader, ConstantSource node)
		{
			while (node != null && !node.bv)
			{
				node = reader.ReadBits(1) > 0 ? node.bz : node.bx;
			}
			return node.bw;
		}

		/// <summary>
		/// The extra bits are added to the base value, so a base of 11 with one extra bit of 1
		/// gives 12.
		/// </summary>
		private static int ReadLength(Inflater.BitReader reader, int symbol)
		{
			int baseValue;
			int extraBits;
			DeflateTables.bb(symbol, out baseValue, out extraBits);
			if (extraBits > 0)
			{
				return baseValue + reader.ReadBits(extraBits);
			}
			return baseValue;
		}

		private static int ReadDistance(Inflater.BitReader reader, ConstantSource tree)
		{
			int code = InflateStream.DecodeSymbol(reader, tree);
			int baseDistance = DeflateTables.ar[code];
			int extraBits = DeflateTables.at[code];
			if (extraBits <= 0)
			{
				return baseDistance;
			}
			return baseDistance + reader.ReadBits(extraBits);
		}

		private void ReadDynamicTables(Inflater.BitReader reader, out CodeEntry[] literalCodes, out CodeEntry[] distanceCodes)
		{
			// Counts are stored with offsets: 5 bits plus 257 literal codes, 5 bits plus 1
			// distance codes, and 4 bits plus 4 code-length lengths.
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] codeLengthOrder = DeflateTables.ao;
			int[] codeLengthLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				// Code-length lengths arrive in the order given by DeflateTables.ao; any entries
				// not read stay zero.
				codeLengthLengths[codeLengthOrder[i]] = reader.ReadBits(3);
			}
			ConstantSource codeLengthTree = DeflateTables.az(DeflateTables.aw(codeLengthLengths));
			// Literal and distance lengths are read as one run, so a repeat code may cross from
			// one table into the other before the split below.
			int[] lengths = InflateStream.ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
			literalCodes = new CodeEntry[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalCodes[i].bu = lengths[i];
			}
			DeflateTables.ax(literalCodes);
			distanceCodes = new CodeEntry[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceCodes[i].bu = lengths[i + literalCount];
			}
			DeflateTables.ax(distanceCodes);
		}

		/// <summary>
		/// Symbols 0 to 15 are explicit lengths; 16 repeats the previous length 3 to 6 times, 17
		/// gives 3 to 10 zeros, and 18 gives 11 to 138 zeros.
		/// </summary>
		private static int[] ReadCodeLengths(Inflater.BitReader reader, ConstantSource tree, int count)
		{
			int[] lengths = new int[count];
			for (int i = 0; i < count; i++)
			{
				int symbol = InflateStream.DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					lengths[i] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = reader.ReadBits(2) + 3;
					for (int k = 0; k < repeat; k++)
					{
						lengths[i + k] = lengths[i - 1];
					}
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					int zeros = reader.ReadBits(3) + 3;
					// Zeros are written by skipping ahead, since the array starts zeroed; the
					// minus one offsets the loop's own increment, so 7 bits of 5 after symbol 18
					// skip 16 entries.
					i += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = reader.ReadBits(7) + 11;
					i += zeros - 1;
				}
			}
			return lengths;
		}
	}

	private sealed class BitReader
	{
		private uint bitBuffer;

		private int bitsUsed;

		private int bitsLoaded;

		private Stream stream;

		internal long bitPosition;

		internal BitReader(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// With 3 unused bits buffered, a request for 5 bits loads one more byte above bit 3 and
		/// masks out the low 5 bits. A ReadByte end-of-stream result of -1 fails the checked cast
		/// and throws OverflowException.
		/// </summary>
		internal int ReadBits(int count)
		{
			this.bitPosition += count;
			for (int needed = count - (this.bitsLoaded - this.bitsUsed); needed > 0; needed -= 8)
			{
				this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitsLoaded;
				this.bitsLoaded += 8;
			}
			int result = (int)(this.bitBuffer >> this.bitsUsed) & ((1 << count) - 1);
			this.bitsUsed += count;
			if (this.bitsLoaded == this.bitsUsed)
			{
				this.bitsLoaded = (this.bitsUsed = 0);
				this.bitBuffer = 0u;
				return result;
			}
			// Shifting consumed bits out keeps the unread bits near the bottom of the 32-bit
			// buffer, so later loads do not overflow it.
			if (this.bitsUsed >= 8)
			{
				this.bitBuffer >>= this.bitsUsed;
				this.bitsLoaded -= this.bitsUsed;
				this.bitsUsed = 0;
			}
			return result;
		}

		/// <summary>
		/// Drops the buffered bits that are left over, and counts them in bitPosition, so that the
		/// next read starts on a byte boundary.
		/// </summary>
		internal void AlignToByte()
		{
			if (this.bitsLoaded != this.bitsUsed)
			{
				this.bitPosition += this.bitsLoaded - this.bitsUsed;
			}
			this.bitsLoaded = (this.bitsUsed = 0);
			this.bitBuffer = 0u;
		}

		internal void ReadRaw(byte[] buffer, int offset, int count)
		{
			int read = this.stream.Read(buffer, offset, count);
			// bitPosition advances by the bytes actually read, which can be fewer than requested.
			this.bitPosition += read << 3;
		}
	}

	/// <summary>
	/// Ring buffer of the most recent output that back-references copy from; writeIndex is the
	/// position of the next byte.
	/// </summary>
	private sealed class OutputWindow
	{
		private byte[] buffer;

		private int writeIndex;

		internal int size;

		internal long totalWritten;

		internal OutputWindow(int size)
		{
			this.size = size;
			this.buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			this.buffer[this.writeIndex++] = value;
			if (this.writeIndex >= this.size)
			{
				this.writeIndex = 0;
			}
			this.totalWritten++;
		}

		internal void WriteBlock(byte[] data, int offset, int count)
		{
			this.totalWritten += count;
			// A block at least as long as the ring keeps only its last size bytes and restarts the
			// ring at index 0.
			if (count >= this.size)
			{
				Array.Copy(data, offset + count - this.size, this.buffer, 0, this.size);
				this.writeIndex = 0;
				return;
			}
			// Wrapping example: with size 10, writeIndex 8 and count 5, two bytes fill the end,
			// three go to the start, and writeIndex becomes 3.
			if (this.writeIndex + count > this.size)
			{
				int firstPart = this.size - this.writeIndex;
				int secondPart = this.writeIndex + count - this.size;
				Array.Copy(data, offset, this.buffer, this.writeIndex, firstPart);
				Array.Copy(data, offset + firstPart, this.buffer, 0, secondPart);
				this.writeIndex = secondPart;
				return;
			}
			Array.Copy(data, offset, this.buffer, this.writeIndex, count);
			this.writeIndex += count;
			if (this.writeIndex == this.size)
			{
				this.writeIndex = 0;
			}
		}

		/// <summary>
		/// Reads count bytes that start distance bytes behind writeIndex. With writeIndex 3,
		/// distance 5 and count 4, tailLength is 2, so the result takes the last two ring bytes and
		/// then indexes 0 and 1.
		/// </summary>
		internal byte[] ReadFromWindow(int distance, int count)
		{
			byte[] result = new byte[count];
			if (this.writeIndex >= distance)
			{
				Array.Copy(this.buffer, this.writeIndex - distance, result, 0, count);
				return result;
			}
			int tailLength = distance - this.writeIndex;
			if (tailLength >= count)
			{
				Array.Copy(this.buffer, this.size - tailLength, result, 0, count);
			}
			else
			{
				Array.Copy(this.buffer, this.size - tailLength, result, 0, tailLength);
				Array.Copy(this.buffer, 0, result, tailLength, count - tailLength);
			}
			return result;
		}
	}
}
