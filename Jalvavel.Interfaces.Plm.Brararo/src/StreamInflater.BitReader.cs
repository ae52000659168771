/*
 * Reads bit fields least-significant bit first from a stream, holding the unread bits of fetched
 * bytes in bitBuffer, and adds every bit consumed or skipped to BitsRead.
 */
using System.IO;

internal sealed partial class StreamInflater
{
	private sealed class BitReader
	{
		private uint bitBuffer;

		private int bitPosition;

		private int bitCount;

		private Stream stream;

		internal long BitsRead;

		internal BitReader(Stream input)
		{
			stream = input;
		}

		internal int ReadBits(int count)
		{
			BitsRead += count;
			// Fetches whole bytes above the bits already buffered until at least count bits are
			// unread; checked makes the -1 that ReadByte returns at end of stream throw
			// OverflowException.
			for (int i = count - (bitCount - bitPosition); i > 0; i -= 8)
			{
				bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
				bitCount += 8;
			}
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
				return result;
			}
			return result;
		}

		internal void AlignToByte()
		{
			if (bitCount != bitPosition)
			{
				BitsRead += bitCount - bitPosition;
			}
			bitCount = (bitPosition = 0);
			bitBuffer = 0u;
		}

		/// <summary>
		/// Reads straight from the stream and bypasses the bit buffer, so callers align first; only
		/// the bytes the stream actually returned are counted.
		/// </summary>
		internal void ReadRawBytes(byte[] buffer, int offset, int count)
		{
			int num = stream.Read(buffer, offset, count);
			BitsRead += num << 3;
		}
	}
}
