/*
 * Decodes a bit-packed, block-structured compressed stream into caller buffers. abg alternates
 * between ReadBlockHeader, which reads a final flag and a 4-bit block type, and ReadBlockData,
 * which fills the buffer from a stored run or from coded literal and back-reference symbols. The
 * fields carry state across calls, so a stored run or copy cut short by the buffer resumes later,
 * and each output byte also enters the window that back-references read.
 */
using System;
using System.IO;

internal sealed partial class ci
{
	public sealed class cj
	{
		private SlidingWindow window = new SlidingWindow(32769);

		private BitReader input;

		private ch tables;

		private int blockType = -1;

		private int copyDistance = -1;

		private bool isFinalBlock;

		private int storedRemaining;

		private long blockStart;

		private long position;

		private bool isFinished;

		/// <summary>
		/// Bytes of the current back-reference still to emit; copyDistance holds their distance.
		/// </summary>
		private int copyRemaining;

		/// <summary>
		/// Set once a coded block's end symbol is read; ReadBlockData then returns 0, which sends
		/// abg to the next header.
		/// </summary>
		private bool isBlockEnd;

		public cj(Stream input)
		{
			this.input = new BitReader(input);
		}

		public int abg(byte[] buffer, int offset, int count)
		{
			if (count == 0 || isFinished)
			{
				return 0;
			}
			int i = 0;
			while (i < count)
			{
				while (blockType < 0 && !isFinished)
				{
					// ReadBlockHeader returns false only after a header that carried the final
					// flag.
					isFinished = !ReadBlockHeader();
				}
				if (isFinished)
				{
					break;
				}
				int num = ReadBlockData(buffer, offset + i, count - i);
				if (num > 0)
				{
					i += num;
				}
				else
				{
					blockType = -1;
				}
			}
			return i;
		}

		private bool ReadBlockHeader()
		{
			if (isFinalBlock)
			{
				return false;
			}
			blockStart = input.Position;
			isFinalBlock = input.ReadBits(1) > 0;
			blockType = input.ReadBits(4);
			if (blockType == 3)
			{
				input.AlignToByte();
				// The 16-bit stored length is read after byte alignment and combined with a
				// constant by XOR.
				storedRemaining = input.ReadBits(16) ^ 8711;
				tables = null;
				isBlockEnd = true;
			}
			else if (blockType == 6)
			{
				storedRemaining = 0;
				tables = cb.zd;
				isBlockEnd = false;
			}
			else if (blockType == 2)
			{
				ReadDynamicTables(input, out var literalTable, out var distanceTable);
				storedRemaining = 0;
				tables = cb.zn(literalTable, distanceTable);
				isBlockEnd = false;
			}
			position = input.Position;
			return true;
		}

		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == 3)
			{
				if (storedRemaining > 0)
				{
					int num = Math.Min(count, storedRemaining);
					input.ReadBytes(buffer, offset, num);
					window.Write(buffer, offset, num);
					storedRemaining -= num;
					count -= num;
					offset += num;
				}
			}
			else if (!isBlockEnd)
			{
				if (copyRemaining > 0)
				{
					CopyFromWindow(buffer, ref offset, ref count);
				}
				if (count > 0)
				{
					do
					{
						// Symbols below 256 are literal bytes, 256 ends the block, and 257 to 285
						// start a back-reference whose length and distance follow.
						int symbol = DecodeSymbol(input, tables.aap);
						isBlockEnd = symbol == 256;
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
						if (symbol <= 285)
						{
							int length = ReadLength(input, symbol);
							copyDistance = ReadDistance(input, tables.aaq);
							copyRemaining = length;
							CopyFromWindow(buffer, ref offset, ref count);
						}
					}
					while (count > 0);
				}
			}
			position = input.Position;
			return offset - start;
		}

		private void CopyFromWindow(byte[] buffer, ref int offset, ref int count)
		{
			// Only as much as the buffer has room for is emitted; the rest stays in copyRemaining
			// for the next call.
			int num = Math.Min(copyRemaining, count);
			count -= num;
			copyRemaining -= num;
			byte[] array = window.CopyBack(copyDistance, Math.Min(num, copyDistance));
			// A length past the distance repeats the fetched bytes: distance 2 over window bytes
			// ab with length 5 gives ab, ab, a, so ababa, each piece also re-entering the window.
			while (num > array.Length)
			{
				Array.Copy(array, 0, buffer, offset, array.Length);
				offset += array.Length;
				num -= array.Length;
				window.Write(array, 0, array.Length);
			}
			Array.Copy(array, 0, buffer, offset, num);
			offset += num;
			window.Write(array, 0, num);
		}

		/// <summary>
		/// Skips count output bytes through a scratch buffer, returning false if the stream ends
		/// first.
		/// </summary>
		public bool abk(int count)
		{
			byte[] array = new byte[1024];
			int num;
			while (count > 0 && (num = abg(array, 0, Math.Min(1024, count))) > 0)
			{
				count -= num;
			}
			return count <= 0;
		}

		public void abl()
		{
			byte[] array = new byte[1024];
			while (abg(array, 0, 1024) > 0)
			{
			}
		}

		private static int DecodeSymbol(BitReader reader, cg node)
		{
			// Walks from the root, taking aao on a 1 bit and aan on a 0 bit, until a node with aal
			// set, whose aam is returned.
			while (node != null && !node.aal)
			{
				node = (reader.ReadBits(1) > 0) ? node.aao : node.aan;
			}
			return node.aam;
		}

		private static int ReadLength(BitReader reader, int symbol)
		{
			cb.zq(symbol, out var baseLength, out var extraBits);
			if (extraBits > 0)
			{
				return baseLength + reader.ReadBits(extraBits);
			}
			return baseLength;
		}

		private static int ReadDistance(BitReader reader, cg tree)
		{
			int num = DecodeSymbol(reader, tree);
			int result = cb.zh[num];
			int num2 = cb.zi[num];
			if (num2 > 0)
			{
				result += reader.ReadBits(num2);
			}
			return result;
		}

		private void ReadDynamicTables(BitReader reader, out cf[] literalTable, out cf[] distanceTable)
		{
			// For example, 5 bits of 29 give 286 literal lengths; the 4 to 19 code-length lengths
			// go into slots in cb.ze order, the rest staying 0.
			int num = reader.ReadBits(5) + 257;
			int num2 = reader.ReadBits(5) + 1;
			int num3 = reader.ReadBits(4) + 4;
			int[] codeLengthLengths = new int[19];
			for (int i = 0; i < num3; i++)
			{
				codeLengthLengths[cb.ze[i]] = reader.ReadBits(3);
			}
			cg codeLengthTree = cb.zo(cb.zl(codeLengthLengths));
			// Both tables' lengths are read as one run, so a repeat can span from the literal part
			// into the distance part.
			int[] array = ReadCodeLengths(reader, codeLengthTree, num + num2);
			literalTable = new cf[num];
			for (int j = 0; j < num; j++)
			{
				literalTable[j].aak = array[j];
			}
			cb.zm(literalTable);
			distanceTable = new cf[num2];
			for (int k = 0; k < num2; k++)
			{
				distanceTable[k].aak = array[k + num];
			}
			cb.zm(distanceTable);
		}

		private static int[] ReadCodeLengths(BitReader reader, cg tree, int count)
		{
			int[] array = new int[count];
			int i = 0;
			while (i < count)
			{
				int num = DecodeSymbol(reader, tree);
				if (num < 16)
				{
					array[i++] = num;
					continue;
				}
				switch (num)
				{
				// 16 repeats the previous length 3 to 6 times; 17 and 18 leave 3 to 10 and 11 to
				// 138 slots at the initial zero, e.g. 18 with 7 zero bits skips 11.
				case 16:
				{
					int j = reader.ReadBits(2) + 3;
					for (int k = 0; k < j; k++)
					{
						array[i + k] = array[i - 1];
					}
					i += j - 1;
					break;
				}
				case 17:
				{
					int num2 = reader.ReadBits(3) + 3;
					i += num2 - 1;
					break;
				}
				case 18:
				{
					int num3 = reader.ReadBits(7) + 11;
					i += num3 - 1;
					break;
				}
				}
				i++;
			}
			return array;
		}

		internal static int abr(int value)
		{
			return value switch
			{
				53 => -32, 
				50 => -26, 
				54 => -25, 
				55 => -31, 
				51 => -21, 
				58 => -19, 
				64 => -17, 
				65 => -120, 
				57 => -119, 
				62 => -126, 
				63 => -127, 
				61 => -122, 
				59 => -128, 
				_ => -1, 
			};
		}
	}
}
