/*
 * Reads a stream bit by bit, least significant bit of each byte first, counting consumed bits in
 * Position; ReadBytes bypasses the bit buffer, so callers align first.
 */
using System.IO;

internal sealed partial class ci
{
	private sealed class BitReader
	{
		internal long Position;

		private uint bitBuffer;

		private int bitsUsed;

		private int bitsLoaded;

		private Stream stream;

		internal BitReader(Stream stream)
		{
			this.stream = stream;
		}

		internal int ReadBits(int count)
		{
			Position += count;
			// Loads bytes above the unread bits until count bits are held; at end of stream the -1
			// from ReadByte fails the checked cast.
			for (int num = count - (bitsLoaded - bitsUsed); num > 0; num -= 8)
			{
				bitBuffer |= checked((uint)stream.ReadByte()) << bitsLoaded;
				bitsLoaded += 8;
			}
			int num2 = (int)(bitBuffer >> bitsUsed) & ((1 << count) - 1);
			bitsUsed += count;
			if (bitsLoaded == bitsUsed)
			{
				bitsLoaded = (bitsUsed = 0);
				bitBuffer = 0u;
				return num2;
			}
			if (bitsUsed >= 8)
			{
				bitBuffer >>= bitsUsed;
				bitsLoaded -= bitsUsed;
				bitsUsed = 0;
			}
			return num2;
		}

		/// <summary>
		/// Drops every loaded but unread bit, still counting them in Position.
		/// </summary>
		internal void AlignToByte()
		{
			if (bitsLoaded != bitsUsed)
			{
				Position += bitsLoaded - bitsUsed;
			}
			bitsLoaded = (bitsUsed = 0);
			bitBuffer = 0u;
		}

		internal void ReadBytes(byte[] buffer, int offset, int count)
		{
			int num;
			while (count > 0 && (num = stream.Read(buffer, offset, count)) > 0)
			{
				Position += num << 3;
				offset += num;
				count -= num;
			}
		}
	}
}
