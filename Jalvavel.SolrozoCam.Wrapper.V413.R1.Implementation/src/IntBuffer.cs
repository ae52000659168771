/*
 * Append-only int list that doubles its backing array when full. ToArray copies out only the Count
 * items added.
 */
using System;

internal class IntBuffer
{
    private int[] items;

    private int count;

    public int Count
    {
        get
        {
            return count;
        }
    }

    public int this[int index] => items[index];

    public IntBuffer()
    {
        items = new int[16];
    }

    /// <summary>
    /// Returns the index the value was stored at. Capacity grows 16, 32, 64 and so on.
    /// </summary>
    public int Add(int value)
    {
        if (count == items.Length)
        {
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        int index = count;
        count = index + 1;
        return index;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
