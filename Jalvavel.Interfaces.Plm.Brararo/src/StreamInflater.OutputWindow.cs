/*
 * Keeps the most recent Size output bytes in a circular buffer, with position marking where the
 * next byte goes, so back-references can copy earlier output; TotalWritten counts every byte ever
 * written.
 */
using System;

internal sealed partial class StreamInflater
{
	private sealed class OutputWindow
	{
		private byte[] buffer;

		private int position;

		internal int Size;

		internal long TotalWritten;

		internal OutputWindow(int size)
		{
			Size = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[position++] = value;
			if (position >= Size)
			{
				position = 0;
			}
			TotalWritten++;
		}

		internal void WriteBytes(byte[] data, int offset, int count)
		{
			TotalWritten += count;
			// A write at least Size long keeps only its last Size bytes.
			if (count >= Size)
			{
				Array.Copy(data, offset + count - Size, buffer, 0, Size);
				position = 0;
				return;
			}
			if (position + count > Size)
			{
				int first = Size - position;
				int rest = position + count - Size;
				Array.Copy(data, offset, buffer, position, first);
				Array.Copy(data, offset + first, buffer, 0, rest);
				position = rest;
				return;
			}
			Array.Copy(data, offset, buffer, position, count);
			position += count;
			if (position == Size)
			{
				position = 0;
			}
		}

		/// <summary>
		/// Returns length bytes starting distance back from position, joining the end and start of
		/// the buffer when the span wraps; callers keep length at most distance. With Size 10,
		/// position 3, distance 5 and length 4, tail is 2, so buffer[8..9] and then buffer[0..1]
		/// are copied.
		/// </summary>
		internal byte[] CopyRecent(int distance, int length)
		{
			byte[] result = new byte[length];
			if (position >= distance)
			{
				Array.Copy(buffer, position - distance, result, 0, length);
				return result;
			}
			int tail = distance - position;
			if (tail >= length)
			{
				Array.Copy(buffer, Size - tail, result, 0, length);
				return result;
			}
			Array.Copy(buffer, Size - tail, result, 0, tail);
			Array.Copy(buffer, 0, result, tail, length - tail);
			return result;
		}
	}
}
