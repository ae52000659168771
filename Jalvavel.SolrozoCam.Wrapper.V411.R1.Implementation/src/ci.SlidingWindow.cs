/*
 * Keeps the last Size bytes written in a ring buffer, with position as the next write slot, so
 * earlier output can be copied back by distance; TotalWritten counts every byte ever written.
 */
using System;

internal sealed partial class ci
{
	private sealed class SlidingWindow
	{
		internal int Size;

		internal long TotalWritten;

		private byte[] buffer;

		private int position;

		internal SlidingWindow(int size)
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

		internal void Write(byte[] data, int offset, int count)
		{
			TotalWritten += count;
			// A write at least Size long leaves only its last Size bytes, laid down from slot
			// zero.
			if (count >= Size)
			{
				Array.Copy(data, offset + count - Size, buffer, 0, Size);
				position = 0;
				return;
			}
			if (position + count > Size)
			{
				int num = Size - position;
				int num2 = position + count - Size;
				Array.Copy(data, offset, buffer, position, num);
				Array.Copy(data, offset + num, buffer, 0, num2);
				position = num2;
			}
			else
			{
				Array.Copy(data, offset, buffer, position, count);
				if ((position += count) == Size)
				{
					position = 0;
				}
			}
		}

		internal byte[] CopyBack(int distance, int length)
		{
			byte[] array = new byte[length];
			// Example with Size 10, position 3, distance 5, length 4: the source starts at slot 8,
			// so slots 8 and 9 are copied, then slots 0 and 1.
			if (position < distance)
			{
				int num = distance - position;
				if (num < length)
				{
					Array.Copy(buffer, Size - num, array, 0, num);
					Array.Copy(buffer, 0, array, num, length - num);
				}
				else
				{
					Array.Copy(buffer, Size - num, array, 0, length);
				}
			}
			else
			{
				Array.Copy(buffer, position - distance, array, 0, length);
			}
			return array;
		}
	}
}
