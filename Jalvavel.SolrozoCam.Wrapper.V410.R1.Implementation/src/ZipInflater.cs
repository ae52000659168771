/*
 * Decompresses a Huffman- and LZ77-coded stream, block by block, into an output stream. Decompress
 * pulls chunks from a Decoder. The Decoder reads each block header through a BitReader, then
 * either copies stored bytes or decodes literal and length/distance symbols until the block's end
 * symbol. Every byte it produces also goes into an OutputWindow, so later matches can copy recent
 * output. The current block and any unfinished match persist in Decoder fields between Read calls,
 * so one Decoder must read its input stream sequentially.
 */
using System;
using System.IO;

internal sealed class ZipInflater
{
	public static void Decompress(Stream input, Stream output)
	{
		byte[] buffer = new byte[81920];
		ZipInflater.Decoder decoder = new ZipInflater.Decoder(input);
		while (true)
		{
			// Read returns 0 only once the last block is exhausted or the buffer size is zero, so
			// this loop drains the whole stream.
			int count = decoder.Read(buffer, 0, buffer.Length);
			if (count <= 0)
			{
				break;
			}
			output.Write(buffer, 0, count);
		}
	}

	public sealed class Decoder
	{
		public Decoder(Stream stream)
		{
			this.input = new ZipInflater.BitReader(stream);
		}
		/// <summary>
		/// Fills the buffer across block boundaries. A return smaller than count means the final
		/// block ended.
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
				// A blockType of -1 means no block is open. ReadBlockHeader returns false once the
				// last-block flag has been consumed, which marks the decoder finished.
				while (this.blockType < 0 && !this.finished)
				{
					this.finished = !this.ReadBlockHeader();
				}
				if (this.finished)
				{
					break;
				}
				int num = this.ReadBlockData(buffer, offset + total, count - total);
				// A block that yields nothing is treated as exhausted, so the next pass reads a
				// new header.
				if (num <= 0)
				{
					this.blockType = -1;
				}
				else
				{
					total += num;
				}
			}
			return total;
		}
		/// <summary>
		/// Reads a 1-bit last-block flag, then a 3-bit type. Type 1 is stored data, type 5 uses the
		/// cb.zd tables, and type 2 builds tables from the stream.
		/// </summary>
		private bool ReadBlockHeader()
		{
			if (this.lastBlock)
			{
				return false;
			}
			this.blockStart = this.input.bitPosition;
			this.lastBlock = (this.input.ReadBits(1) > 0);
			this.blockType = this.input.ReadBits(3);
			if (this.blockType == 1)
			{
				this.input.AlignToByte();
				// The stored byte count is read as 16 bits after byte alignment and XORed with a
				// constant. Setting blockDone keeps ReadBlockData off the symbol-decoding path for
				// this block.
				this.storedRemaining = this.input.ReadBits(16) ^ 47301;
				this.tables = null;
				this.blockDone = true;
			}
			else if (this.blockType == 5)
			{
				this.storedRemaining = 0;
				this.tables = cb.zd;
				this.blockDone = false;
			}
			else if (this.blockType == 2)
			{
				cf[] literalCodes;
				cf[] distanceCodes;
				this.ReadDynamicTables(this.input, out literalCodes, out distanceCodes);
				this.storedRemaining = 0;
				this.tables = cb.zn(literalCodes, distanceCodes);
				this.blockDone = false;
			}
			this.blockEnd = this.input.bitPosition;
			return true;
		}
		/// <summary>
		/// Returns the number of bytes written. Zero signals that the block is done, because its
		/// stored bytes are used up or the end symbol was reached.
		/// </summary>
		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (this.blockType == 1)
			{
				if (this.storedRemaining > 0)
				{
					int chunk = Math.Min(count, this.storedRemaining);
					this.input.ReadBytes(buffer, offset, chunk);
					this.window.Write(buffer, offset, chunk);
					this.storedRemaining -= chunk;
					count -= chunk;
					offset += chunk;
				}
			}
			else if (!this.blockDone)
			{
				// Finishes a match left over from an earlier call before decoding new symbols.
				if (this.copyLength > 0)
				{
					this.CopyMatch(buffer, ref offset, ref count);
				}
				if (count > 0)
				{
					do
					{
						int symbol = ZipInflater.Decoder.DecodeSymbol(this.input, this.tables.aar);
						// Symbol 256 ends the block. Symbols below it are literal bytes, and 257
						// to 285 start a length/distance match.
						this.blockDone = (symbol == 256);
						if (this.blockDone)
						{
							break;
						}
						if (symbol < 256)
						{
							buffer[offset++] = (byte)symbol;
							this.window.WriteByte((byte)symbol);
							count -= 1;
							continue;
						}
						if (symbol <= 285)
						{
							int length = ZipInflater.Decoder.DecodeLength(this.input, symbol);
							int distance = ZipInflater.Decoder.DecodeDistance(this.input, this.tables.aas);
							this.copyDistance = distance;
							this.copyLength = length;
							this.CopyMatch(buffer, ref offset, ref count);
						}
					}
					while (count > 0);
				}
			}
			this.blockEnd = this.input.bitPosition;
			return offset - start;
		}
		/// <summary>
		/// Copies at most count bytes of the pending match and keeps the remainder in copyLength.
		/// Only min(length, distance) bytes are fetched, because a match whose distance is shorter
		/// than its length repeats that span. For example, distance 1 and length 5 fetch one byte
		/// and copy it five times.
		/// </summary>
		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(this.copyLength, count);
			byte[] chunk = this.window.GetRecent(this.copyDistance, Math.Min(length, this.copyDistance));
			count -= length;
			this.copyLength -= length;
			while (length > chunk.Length)
			{
				Array.Copy(chunk, 0, buffer, offset, chunk.Length);
				offset += chunk.Length;
				length -= chunk.Length;
				this.window.Write(chunk, 0, chunk.Length);
			}
			Array.Copy(chunk, 0, buffer, offset, length);
			offset += length;
			this.window.Write(chunk, 0, length);
		}
		/// <summary>
		/// Returns true only if all count bytes were consumed before the stream ended.
		/// </summary>
		public bool Skip(int count)
		{
			byte[] array = new byte[1024];
			while (count > 0)
			{
				int num;
				if ((num = this.Read(array, 0, Math.Min(1024, count))) <= 0)
				{
					break;
				}
				count -= num;
			}
			return count <= 0;
		}
		public void SkipToEnd()
		{
			byte[] array = new byte[1024];
			while (this.Read(array, 0, 1024) > 0)
			{
			}
		}
		/// <summary>
		/// Reads one bit per step, following aaq on 1 and aap on 0 until it reaches a node with aan
		/// set, then returns that node's aao.
		/// </summary>
		private static int DecodeSymbol(ZipInflater.BitReader reader, cg node)
		{
			while (node != null && !node.aan)
			{
				node = ((reader.ReadBits(1) > 0) ? node.aaq : node.aap);
			}
			return node.aao;
		}
		private static int DecodeLength(ZipInflater.BitReader reader, int symbol)
		{
			int num;
			int num2;
			// cb.zq supplies a starting value and an extra-bit count for the symbol. The extra
			// bits, when present, are added to the value.
			cb.zq(symbol, out num, out num2);
			if (num2 <= 0)
			{
				return num;
			}
			return num + reader.ReadBits(num2);
		}
		private static int DecodeDistance(ZipInflater.BitReader reader, cg node)
		{
			int code = ZipInflater.Decoder.DecodeSymbol(reader, node);
			int baseDistance = cb.zh[code];
			int extraBits = cb.zi[code];
			if (extraBits <= 0)
			{
				return baseDistance;
			}
			int extra = reader.ReadBits(extraBits);
			return baseDistance + extra;
		}
		/// <summary>
		/// The header gives the literal count (5 bits + 257), the distance count (5 bits + 1) and
		/// the code-length count (4 bits + 4). Each code length takes 3 bits, placed at the index
		/// order[i]. Unlisted entries stay zero.
		/// </summary>
		private void ReadDynamicTables(ZipInflater.BitReader reader, out cf[] literalCodes, out cf[] distanceCodes)
		{
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = cb.ze;
			int[] codeLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				codeLengths[order[i]] = reader.ReadBits(3);
			}
			cg tree = cb.zo(cb.zl(codeLengths));
			// Both length lists are decoded as a single sequence and then split. A repeat run may
			// therefore cross from the literal lengths into the distance lengths.
			int[] lengths = ZipInflater.Decoder.ReadCodeLengths(reader, tree, literalCount + distanceCount);
			literalCodes = new cf[literalCount];
			for (int j = 0; j < literalCount; j++)
			{
				literalCodes[j].aam = lengths[j];
			}
			cb.zm(literalCodes);
			distanceCodes = new cf[distanceCount];
			for (int k = 0; k < distanceCount; k++)
			{
				distanceCodes[k].aam = lengths[k + literalCount];
			}
			cb.zm(distanceCodes);
		}
		private static int[] ReadCodeLengths(ZipInflater.BitReader reader, cg tree, int count)
		{
			int[] array = new int[count];
			for (int i = 0; i < count; i++)
			{
				int symbol = ZipInflater.Decoder.DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					array[i] = symbol;
				}
				else if (symbol == 16)
				{
					// Symbol 16 repeats the previous length 3 to 6 times. The loop index is
					// advanced past the filled entries.
					int repeat = reader.ReadBits(2) + 3;
					for (int j = 0; j < repeat; j++)
					{
						array[i + j] = array[i - 1];
					}
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					int zeros = reader.ReadBits(3) + 3;
					// Symbols 17 and 18 give runs of zero lengths (3 to 10, or 11 to 138). Since
					// the array starts zeroed, they only advance the index.
					i += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = reader.ReadBits(7) + 11;
					i += zeros - 1;
				}
			}
			return array;
		}
		/// <summary>
		/// Maps a fixed set of codes to negative values and returns -1 for every other code.
		/// </summary>
		internal static int LookupCode(int code)
		{
			switch (code)
			{
			case 47:
				return -31;
			case 52:
				return -32;
			case 55:
				return -30;
			case 56:
				return -26;
			case 57:
				return -127;
			case 59:
				return -10;
			case 60:
				return -9;
			case 61:
				return -2;
			case 62:
				return -122;
			case 63:
				return -123;
			case 64:
				return -15;
			case 65:
				return -120;
			case 69:
				return -125;
			default:
				return -1;
			}
		}
		private ZipInflater.BitReader input;
		private ch tables;
		private bool lastBlock;
		private int storedRemaining;
		private long blockStart;
		private long blockEnd;
		private bool finished;
		private int copyLength;
		private bool blockDone;
		private ZipInflater.OutputWindow window = new ZipInflater.OutputWindow(32768 + 1);
		private int blockType = -1;
		private int copyDistance = -1;
	}

	private sealed class BitReader
	{
		internal BitReader(Stream stream)
		{
			this.stream = stream;
		}
		/// <summary>
		/// Bits are taken least-significant first. For example, from an empty buffer, ReadBits(3)
		/// loads one byte and returns its low 3 bits. A following ReadBits(5) reads bits 3 to 7
		/// without loading more and resets the buffer. At the end of the stream, ReadByte returns
		/// -1 and the checked cast throws OverflowException.
		/// </summary>
		internal int ReadBits(int count)
		{
			this.bitPosition += (long)count;
			int i = count - (this.bitCount - this.bitOffset);
			while (i > 0)
			{
				this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitCount;
				this.bitCount += 8;
				i -= 8;
			}
			int result = (int)(this.bitBuffer >> this.bitOffset) & ((1 << count) - 1);
			this.bitOffset += count;
			if (this.bitCount == this.bitOffset)
			{
				this.bitCount = (this.bitOffset = 0);
				this.bitBuffer = 0u;
				return result;
			}
			// Shifts out consumed whole bytes so the unread bits stay within the 32-bit buffer.
			if (this.bitOffset >= 8)
			{
				this.bitBuffer >>= this.bitOffset;
				this.bitCount -= this.bitOffset;
				this.bitOffset = 0;
			}
			return result;
		}
		/// <summary>
		/// Discards the buffered bits but counts them in bitPosition, so the next read begins at a
		/// fresh stream byte.
		/// </summary>
		internal void AlignToByte()
		{
			if (this.bitCount != this.bitOffset)
			{
				this.bitPosition += (long)(this.bitCount - this.bitOffset);
			}
			this.bitCount = (this.bitOffset = 0);
			this.bitBuffer = 0u;
		}
		/// <summary>
		/// Reads whole bytes straight from the stream, bypassing the bit buffer, and stops early if
		/// the stream ends.
		/// </summary>
		internal void ReadBytes(byte[] buffer, int offset, int count)
		{
			int num;
			while (count > 0 && (num = this.stream.Read(buffer, offset, count)) > 0)
			{
				this.bitPosition += num << 3;
				offset += num;
				count -= num;
			}
		}
		private uint bitBuffer;
		private int bitOffset;
		private int bitCount;
		private Stream stream;
		internal long bitPosition;
	}

	private sealed class OutputWindow
	{
		internal OutputWindow(int size)
		{
			this.size = size;
			this.buffer = new byte[size];
		}
		internal void WriteByte(byte value)
		{
			this.buffer[this.position++] = value;
			if (this.position >= this.size)
			{
				this.position = 0;
			}
			this.total += 1L;
		}
		/// <summary>
		/// When count is at least size, only the last size bytes are kept. Otherwise writes wrap
		/// around. For example, with size 10, position 8 and count 5, two bytes land at 8 and 9 and
		/// three at 0 to 2, leaving position at 3.
		/// </summary>
		internal void Write(byte[] data, int offset, int count)
		{
			this.total += (long)count;
			if (count >= this.size)
			{
				Array.Copy(data, offset + count - this.size, this.buffer, 0, this.size);
				this.position = 0;
				return;
			}
			if (this.position + count > this.size)
			{
				int first = this.size - this.position;
				int rest = this.position + count - this.size;
				Array.Copy(data, offset, this.buffer, this.position, first);
				Array.Copy(data, offset + first, this.buffer, 0, rest);
				this.position = rest;
				return;
			}
			Array.Copy(data, offset, this.buffer, this.position, count);
			this.position += count;
			if (this.position == this.size)
			{
				this.position = 0;
			}
		}
		/// <summary>
		/// Returns count bytes starting distance bytes before position. For example, with size 10,
		/// position 3, distance 5 and count 4, wrapped is 2, so the copy takes buffer[8..9] and
		/// then buffer[0..1].
		/// </summary>
		internal byte[] GetRecent(int distance, int count)
		{
			byte[] array = new byte[count];
			if (this.position >= distance)
			{
				Array.Copy(this.buffer, this.position - distance, array, 0, count);
				return array;
			}
			int wrapped = distance - this.position;
			if (wrapped >= count)
			{
				Array.Copy(this.buffer, this.size - wrapped, array, 0, count);
			}
			else
			{
				Array.Copy(this.buffer, this.size - wrapped, array, 0, wrapped);
				Array.Copy(this.buffer, 0, array, wrapped, count - wrapped);
			}
			return array;
		}
		private byte[] buffer;
		private int position;
		internal int size;
		internal long total;
	}
}
