/*
 * Growable list of ints that starts with room for 16 and doubles when full; ToArray copies out
 * only the Count items added.
 */
using System;

internal class IntBuffer
{
    private int[] items = new int[0x10];
    private int count = 0;
    public int Count
    {
        get
        {
            return count;
        }
    }

    public int this[int index]
    {
        get
        {
            return items[index];
        }
    }

    /// <summary>
    /// Returns the index the value was stored at, which equals Count before the call.
    /// </summary>
    public int Add(int value)
    {
        if (count == items.Length)
        {
            var grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
