using System;
using System.IO;

/// <summary>
/// Decompresses data that was packed in a deflate-like block format.
/// </summary>
internal sealed class Inflater
{
	/// <summary>
	/// Decompresses everything from <paramref name="input"/> into <paramref name="output"/>.
	/// </summary>
	public static void Decompress(Stream input, Stream output)
	{
		byte[] buffer = new byte[81920];
		InflaterReader reader = new InflaterReader(input);
		while (true)
		{
			int read = reader.Read(buffer, 0, buffer.Length);
			if (read <= 0)
			{
				break;
			}
			output.Write(buffer, 0, read);
		}
	}

	/// <summary>
	/// Reads decompressed bytes from a compressed stream.
	/// </summary>
	public sealed class InflaterReader
	{
		#region Constants
		private const int StoredBlock = 4;
		private const int FixedBlock = 2;
		private const int DynamicBlock = 6;
		private const int EndOfBlock = 256;
		private const int StoredLengthKey = 0x88D6;
		#endregion

		#region Instance Fields
		/// <summary>
		/// The current input data
		/// </summary>
		private StreamManipulator input;

		/// <summary>
		/// The literal/length and distance trees of the current block
		/// </summary>
		private x trees;

		/// <summary>
		/// The header flag of the current block
		/// </summary>
		private bool isLastBlock;

		/// <summary>
		/// Bytes left in the current stored block
		/// </summary>
		private int uncompressedSize;

		/// <summary>
		/// Bit position where the current block started
		/// </summary>
		private long blockStart;

		/// <summary>
		/// Bits of compressed data read so far
		/// </summary>
		private long bitsRead;

		/// <summary>
		/// True once the last block has been read
		/// </summary>
		private bool isFinished;

		/// <summary>
		/// Bytes left to copy for the current back reference
		/// </summary>
		private int copyLength;

		/// <summary>
		/// True when the end of the current compressed block was reached
		/// </summary>
		private bool isBlockEnd;

		/// <summary>
		/// Track the recently written data in the output window
		/// </summary>
		private OutputWindow output = new OutputWindow(32769);

		private int blockType = -1;
		private int copyDistance = -1;
		#endregion

		public InflaterReader(Stream stream)
		{
			input = new StreamManipulator(stream);
		}

		/// <summary>
		/// Reads up to <paramref name="count"/> decompressed bytes.
		/// </summary>
		/// <returns>The number of bytes read; 0 at the end of the data.</returns>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || isFinished)
			{
				return 0;
			}

			int total = 0;
			while (total < count)
			{
				while (blockType < 0 && !isFinished)
				{
					isFinished = !ReadBlockHeader();
				}
				if (isFinished)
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
					blockType = -1;
				}
			}
			return total;
		}

		/// <summary>
		/// Decodes the next block header.
		/// </summary>
		/// <returns>False if the last block was already read.</returns>
		private bool ReadBlockHeader()
		{
			if (isLastBlock)
			{
				return false;
			}

			blockStart = input.BitPosition;
			isLastBlock = input.ReadBits(1) > 0;
			blockType = input.ReadBits(3);

			if (blockType == StoredBlock)
			{
				input.SkipToByteBoundary();
				int length = input.ReadBits(16) ^ StoredLengthKey;
				uncompressedSize = length;
				trees = null;
				isBlockEnd = true;
			}
			else if (blockType == FixedBlock)
			{
				uncompressedSize = 0;
				trees = p.oo;
				isBlockEnd = false;
			}
			else if (blockType == DynamicBlock)
			{
				v[] literalCodes, distanceCodes;
				ReadDynamicCodes(input, out literalCodes, out distanceCodes);
				uncompressedSize = 0;
				trees = p.oz(literalCodes, distanceCodes);
				isBlockEnd = false;
			}

			bitsRead = input.BitPosition;
			return true;
		}

		/// <summary>
		/// Reads data of the current block.
		/// </summary>
		/// <returns>The number of bytes written to the buffer.</returns>
		private int ReadBlock(byte[] buffer, int offset, int count)
		{
			int start = offset;

			if (blockType == StoredBlock)
			{
				if (uncompressedSize > 0)
				{
					int length = Math.Min(count, uncompressedSize);
					input.ReadBytes(buffer, offset, length);
					output.Write(buffer, offset, length);
					uncompressedSize -= length;
					count -= length;
					offset += length;
				}
			}
			else if (!isBlockEnd)
			{
				if (copyLength > 0)
				{
					CopyMatch(buffer, ref offset, ref count);
				}

				if (count > 0)
				{
					do
					{
						int symbol = DecodeSymbol(input, trees.qa);
						isBlockEnd = symbol == EndOfBlock;
						if (isBlockEnd)
						{
							break;
						}

						if (symbol < 256)
						{
							// literal found
							buffer[offset++] = (byte)symbol;
							output.WriteByte((byte)symbol);
							count -= 1;
							continue;
						}

						if (symbol <= 285)
						{
							// length/distance pair found
							int length = DecodeLength(input, symbol);
							int distance = DecodeDistance(input, trees.qb);
							if (distance <= 0 || distance > output.Size || distance > output.TotalWritten)
							{
								throw new InvalidDataException("Invalid back reference distance.");
							}
							copyDistance = distance;
							copyLength = length;
							CopyMatch(buffer, ref offset, ref count);
						}
					} while (count > 0);
				}
			}

			bitsRead = input.BitPosition;
			return offset - start;
		}

		/// <summary>
		/// Copies the pending back reference from the output window.
		/// </summary>
		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(copyLength, count);
			byte[] data = output.ReadBack(copyDistance, Math.Min(length, copyDistance));
			count = count - length;
			copyLength -= length;

			while (length > data.Length)
			{
				Array.Copy(data, 0, buffer, offset, data.Length);
				offset = offset + data.Length;
				length -= data.Length;
				output.Write(data, 0, data.Length);
			}

			Array.Copy(data, 0, buffer, offset, length);
			offset = offset + length;
			output.Write(data, 0, length);
		}

		/// <summary>
		/// Skips <paramref name="count"/> decompressed bytes.
		/// </summary>
		/// <returns>True if all bytes could be skipped.</returns>
		public bool Skip(int count)
		{
			byte[] buffer = new byte[1024];
			int read;
			while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
			{
				count -= read;
			}
			return count <= 0;
		}

		/// <summary>
		/// Reads and discards the rest of the data.
		/// </summary>
		public void SkipToEnd()
		{
			byte[] buffer = new byte[1024];
			do
			{
			} while (Read(buffer, 0, 1024) > 0);
		}

		/// <summary>
		/// Walks the huffman tree bit by bit down to a leaf.
		/// </summary>
		private static int DecodeSymbol(StreamManipulator input, w node)
		{
			while (node != null && !node.pw)
			{
				node = input.ReadBits(1) > 0 ? node.pz : node.py;
			}
			return node.px;
		}

		/// <summary>
		/// Decodes the length of a length/distance pair.
		/// </summary>
		private static int DecodeLength(StreamManipulator input, int symbol)
		{
			int baseLength, extraBits;
			p.pc(symbol, out baseLength, out extraBits);
			if (extraBits > 0)
			{
				return baseLength + input.ReadBits(extraBits);
			}
			return baseLength;
		}

		/// <summary>
		/// Decodes the distance of a length/distance pair.
		/// </summary>
		private static int DecodeDistance(StreamManipulator input, w tree)
		{
			int code = DecodeSymbol(input, tree);
			int distanceStart = p.ot[code];
			int extraBits = p.ou[code];
			if (extraBits <= 0)
			{
				return distanceStart;
			}
			int extra = input.ReadBits(extraBits);
			return distanceStart + extra;
		}

		/// <summary>
		/// Decodes the length/distance code tables of a dynamic block.
		/// </summary>
		private void ReadDynamicCodes(StreamManipulator input, out v[] literalCodes, out v[] distanceCodes)
		{
			int literalCount = input.ReadBits(5) + 257;
			int distanceCount = input.ReadBits(5) + 1;
			int codeLengthCount = input.ReadBits(4) + 4;
			int[] order = p.op;
			int[] codeLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				codeLengths[order[i]] = input.ReadBits(3);
			}

			w codeLengthTree = p.pa(p.ox(codeLengths));
			int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);

			literalCodes = new v[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalCodes[i].pv = lengths[i];
			}
			p.oy(literalCodes);

			distanceCodes = new v[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceCodes[i].pv = lengths[i + literalCount];
			}
			p.oy(distanceCodes);
		}

		/// <summary>
		/// Decodes the run-length coded code lengths.
		/// </summary>
		private static int[] ReadCodeLengths(StreamManipulator input, w tree, int count)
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
					int repeatCount = input.ReadBits(2) + 3;
					if (i == 0 || i + repeatCount > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					for (int j = 0; j < repeatCount; j++)
					{
						lengths[i + j] = lengths[i - 1];
					}
					i += repeatCount - 1;
				}
				else if (symbol == 17)
				{
					int zeroCount = input.ReadBits(3) + 3;
					i += zeroCount - 1;
				}
				else if (symbol == 18)
				{
					int zeroCount = input.ReadBits(7) + 11;
					i += zeroCount - 1;
				}
			}
			return lengths;
		}
	}

	/// <summary>
	/// Reads single bits and bytes from the underlying stream.
	/// </summary>
	private sealed class StreamManipulator
	{
		private uint buffer;
		private int bitOffset;
		private int bitsInBuffer;
		private Stream stream;
		internal long BitPosition;

		internal StreamManipulator(Stream stream)
		{
			this.stream = stream;
		}

		internal int ReadBits(int count)
		{
			BitPosition += count;
			for (int needed = count - (bitsInBuffer - bitOffset); needed > 0; needed -= 8)
			{
				buffer |= checked((uint)stream.ReadByte()) << bitsInBuffer;
				bitsInBuffer += 8;
			}

			int result = (int)(buffer >> bitOffset) & ((1 << count) - 1);
			bitOffset += count;
			if (bitsInBuffer == bitOffset)
			{
				bitsInBuffer = bitOffset = 0;
				buffer = 0u;
				return result;
			}

			if (bitOffset >= 8)
			{
				buffer >>= bitOffset;
				bitsInBuffer -= bitOffset;
				bitOffset = 0;
			}
			return result;
		}

		internal void SkipToByteBoundary()
		{
			if (bitsInBuffer != bitOffset)
			{
				BitPosition += bitsInBuffer - bitOffset;
			}
			bitsInBuffer = bitOffset = 0;
			buffer = 0u;
		}

		internal void ReadBytes(byte[] data, int offset, int count)
		{
			int read = stream.Read(data, offset, count);
			BitPosition += read << 3;
		}
	}

	/// <summary>
	/// Sliding window over the most recently decompressed bytes.
	/// </summary>
	private sealed class OutputWindow
	{
		private byte[] window;
		private int windowEnd;
		internal int Size;
		internal long TotalWritten;

		internal OutputWindow(int size)
		{
			Size = size;
			window = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			window[windowEnd++] = value;
			if (windowEnd >= Size)
			{
				windowEnd = 0;
			}
			TotalWritten++;
		}

		internal void Write(byte[] data, int offset, int count)
		{
			TotalWritten += count;

			if (count >= Size)
			{
				Array.Copy(data, offset + count - Size, window, 0, Size);
				windowEnd = 0;
				return;
			}

			if (windowEnd + count > Size)
			{
				int first = Size - windowEnd;
				int rest = windowEnd + count - Size;
				Array.Copy(data, offset, window, windowEnd, first);
				Array.Copy(data, offset + first, window, 0, rest);
				windowEnd = rest;
				return;
			}

			Array.Copy(data, offset, window, windowEnd, count);
			windowEnd += count;
			if (windowEnd == Size)
			{
				windowEnd = 0;
			}
		}

		internal byte[] ReadBack(int distance, int length)
		{
			byte[] result = new byte[length];
			if (windowEnd >= distance)
			{
				Array.Copy(window, windowEnd - distance, result, 0, length);
				return result;
			}

			int tail = distance - windowEnd;
			if (tail < length)
			{
				Array.Copy(window, Size - tail, result, 0, tail);
				Array.Copy(window, 0, result, tail, length - tail);
			}
			else
			{
				Array.Copy(window, Size - tail, result, 0, length);
			}
			return result;
		}
	}
}
