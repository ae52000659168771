/*
 * Growable int buffer: Add appends a value and returns its index, doubling the array from 16 slots
 * whenever it is full, and ToArray copies out only the Count items in use.
 */
using System;

internal class IntList
{
    private int[] SymbolArray;
    private int count;

    public int Count => count;
    public int this[int index] => SymbolArray[index];

    public IntList()
    {
        SymbolArray = new int[16];
    }

    public int Add(int Code)
    {
        if (count == SymbolArray.Length)
        {
            int[] NewAllocated = new int[count * 2];
            Array.Copy(SymbolArray, 0, NewAllocated, 0, count);
            SymbolArray = NewAllocated;
        }

        SymbolArray[count] = Code;
        return count++;
    }

    public int[] ToArray()
    {
        int[] NewFormatted = new int[count];
        Array.Copy(SymbolArray, 0, NewFormatted, 0, count);
        return NewFormatted;
    }
}
