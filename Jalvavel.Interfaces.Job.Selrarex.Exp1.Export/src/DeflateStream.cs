/*
 * Builds the Huffman coding tables for DEFLATE (RFC 1951): the fixed literal/length and distance
 * codes, canonical codes assigned from bit lengths, decode trees that read each code from its most
 * significant bit, lookups from a length or distance to its code and extra bits, run-length coding
 * of code-length lists with the repeat symbols 16, 17 and 18, and length-limited code lengths from
 * package-merge. The static constructor fills every shared table before any member is used. It
 * calls BuildTrees last because that call reads the finished fixed codes. Each ValuePair holds the
 * code bits in Primary and the bit count in Secondary.
 */
using System;

sealed class HuffmanTables
{
    internal static ValuePair[] LiteralCodes;  // lit/len codes for fixed Huffman
    internal static ValuePair[] DistanceCodes;  // distance codes for fixed Huffman
    internal static DeflateTrees Trees;                 // lit/len + distance trees for fixed Huffman

    /// <summary>
    /// Order in which the lengths of the code-length alphabet are sent in a dynamic block header,
    /// so trailing entries that are rarely used can be left out.
    /// </summary>
    internal static readonly int[] CodeLengthOrder =
    {
        16, 17, 18, 0, 8, 7, 9, 6, 10,
        5, 11, 4, 12, 3, 13, 2, 14, 1, 15,
    };

    internal static readonly int[] LengthBases = new int[29] {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
            35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258
        };

    /// <summary>
    /// Filled by the static constructor; index i belongs to length code 257 + i.
    /// </summary>
    internal static readonly int[] LengthExtraBits = new int[29];

    internal static readonly int[] DistanceBases =
        {
        1, 2, 3, 4, 5, 7, 9, 13, 17, 25,
        33, 49, 65, 97, 129, 193, 257, 385, 513, 769,
        1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
        };

    internal static readonly int[] DistanceExtraBits = new int[30];

    static HuffmanTables()
    {
        LiteralCodes = new ValuePair[288];
        DistanceCodes = new ValuePair[32];

        // Indexes 0 to 7 stay 0, and from index 8 the count rises by one every four codes, so
        // index 8 gets 1 and index 27 gets 5. Index 28 (length 258) is outside the loop and keeps
        // 0.
        for (int n = 8, d = 0; n < 28; ++n)
        {
            if ((n % 4) == 0) ++d;
            LengthExtraBits[n] = d;
        }

        // Indexes 0 to 3 stay 0, and from index 4 the count rises every two codes, reaching 13 at
        // index 29 (base 24577).
        for (int n = 4, d = 0; n < 30; ++n)
        {
            if ((n % 2) == 0) ++d;
            DistanceExtraBits[n] = d;
        }

        // Symbol 0 gets the 8-bit code 48 and symbol 143 gets 191. With the 9-bit codes 400 to
        // 511, the 7-bit codes 0 to 23 and the 8-bit codes 192 to 199, these four ranges fill the
        // code space exactly.
        for (var n = 0; n <= 143; ++n)
        {
            LiteralCodes[n].Primary = 48 + n;
            LiteralCodes[n].Secondary = 8;
        }
        for (var n = 144; n <= 255; ++n)
        {
            LiteralCodes[n].Primary = 400 + n - 144;
            LiteralCodes[n].Secondary = 9;
        }
        for (var n = 256; n <= 279; ++n)
        {
            LiteralCodes[n].Primary = n - 256;
            LiteralCodes[n].Secondary = 7;
        }
        for (var n = 280; n <= 287; ++n)
        {
            LiteralCodes[n].Primary = 192 + n - 280;
            LiteralCodes[n].Secondary = 8;
        }

        // distance codes are all 5 bits long
        for (var n = 0; n <= 31; ++n)
        {
            DistanceCodes[n].Primary = n;
            DistanceCodes[n].Secondary = 5;
        }
        Trees = BuildTrees(LiteralCodes, DistanceCodes);
    }

    /// <summary>
    /// Sums ts[n] * ls[n] over the length of ts, for example frequencies times code lengths gives a
    /// size in bits without extra bits. ls must be at least as long as ts.
    /// </summary>
    internal static int DotProduct(int[] ts, int[] ls)
    {
        int total = 0;
        for (int n = 0; n < ts.Length; n++)
            total += ts[n] * ls[n];
        return total;
    }

    /// <summary>
    /// Prices literal/length counts ts and distance counts ls under the fixed code lengths, without
    /// extra bits. ts may have at most 288 entries and ls at most 32.
    /// </summary>
    internal static int WeightedCost(int[] ts, int[] ls)
    {
        int total = 0;
        for (int n = 0; n < ts.Length; n++)
            total += ts[n] * LiteralCodes[n].Secondary;
        for (int n = 0; n < ls.Length; n++)
            total += ls[n] * DistanceCodes[n].Secondary;
        return total;
    }

    internal static ValuePair[] BuildCodes(int[] lengths)
    {
        var codes = new ValuePair[lengths.Length];
        for (int n = 0; n < lengths.Length; n++)
            codes[n].Secondary = lengths[n];
        AssignCanonicalCodes(codes);
        return codes;
    }

    /// <summary>
    /// Canonical assignment: codes of one length are consecutive in symbol order, and each length
    /// starts after the shorter ones, shifted left. For lengths {2,1,3,3}, nextCodes becomes 0, 2
    /// and 6 for lengths 1, 2 and 3, so symbol 1 gets 0, symbol 0 gets 10, and symbols 2 and 3 get
    /// 110 and 111.
    /// </summary>
    internal static void AssignCanonicalCodes(ValuePair[] codes)
    {
        int maxLength = codes[0].Secondary;

        for (int n = 1; n < codes.Length; n++)
            if (maxLength < codes[n].Secondary)
                maxLength = codes[n].Secondary;

        int[] lengthCounts = new int[maxLength + 1];
        for (int n = 0; n < codes.Length; n++)
            lengthCounts[codes[n].Secondary]++;

        int[] nextCodes = new int[maxLength + 1];
        int code = 0;
        // Unused symbols have length 0; their count is cleared so they do not shift the first code
        // of length 1.
        lengthCounts[0] = 0;
        for (int length = 1; length <= maxLength; length++)
        {
            code = (code + lengthCounts[length - 1]) << 1;
            nextCodes[length] = code;
        }
        for (int n = 0; n < codes.Length; n++)
        {
            int length = codes[n].Secondary;
            // Symbols of length 0 keep whatever Primary they had and get no code.
            if (length != 0)
                codes[n].Primary = nextCodes[length]++;
        }
    }

    internal static DeflateTrees BuildTrees(ValuePair[] literalCodes, ValuePair[] distanceCodes)
    {
        return new DeflateTrees
        {
            LiteralTree = BuildTree(literalCodes),
            DistanceTree = BuildTree(distanceCodes)
        };
    }

    /// <summary>
    /// Only symbols with a positive length enter the tree, so a node's Left or Right stays null
    /// where no code continues.
    /// </summary>
    internal static HuffmanNode BuildTree(ValuePair[] codes)
    {
        var entries = new LeafEntry[codes.Length];
        int count = 0;
        for (int index = 0; index < codes.Length; index++)
        {
            if (codes[index].Secondary <= 0)
                continue;

            var entry = new LeafEntry();
            entry.Code = codes[index];
            entry.Symbol = (ushort)index;
            entries[count++] = entry;
        }
        return BuildNode(entries, count, 0, 0);
    }

    /// <summary>
    /// Splits the entries on the bit at position depth, counted from the most significant bit of
    /// each code. A node becomes a leaf when some entry's whole code equals the path so far
    /// (prefix, depth bits long); then it is not split further. Left is the 0 branch and Right the
    /// 1 branch.
    /// </summary>
    private static HuffmanNode BuildNode(LeafEntry[] entries, int count, int prefix, int depth)
    {
        var zeros = new LeafEntry[count]; // entries whose next bit is 0
        var ones = new LeafEntry[count];  // entries whose next bit is 1

        var node = new HuffmanNode();
        node.IsLeaf = false;
        int zeroCount = 0, oneCount = 0;

        for (int n = 0; n < count; n++)
        {
            LeafEntry entry = entries[n];
            if (entry.Code.Secondary == depth && entry.Code.Primary == prefix)
            {
                node.IsLeaf = true;
                node.Symbol = entry.Symbol;
                continue;
            }
            // For code 110 (length 3) at depth 1 this shifts right by 1 and tests the middle bit,
            // here 1.
            if (((entry.Code.Primary >> (entry.Code.Secondary - depth - 1)) & 1) == 0)
                zeros[zeroCount++] = entry;
            else
                ones[oneCount++] = entry;
        }

        if (!node.IsLeaf)
        {
            if (zeroCount > 0)
                node.Left = BuildNode(zeros, zeroCount, prefix << 1, depth + 1);
            if (oneCount > 0)
                node.Right = BuildNode(ones, oneCount, (prefix << 1) | 1, depth + 1);
        }
        return node;
    }

    /// <summary>
    /// code must be a length symbol from 257 to 285.
    /// </summary>
    internal static void GetLengthExtraBits(int code, out int baseLength, out int extraBits)
    {
        baseLength = LengthBases[code - 257];
        extraBits = LengthExtraBits[code - 257];
    }

    /// <summary>
    /// Finds the largest base not above length; a miss gives the insertion point, and one less is
    /// the base below it. Length 12 misses with insertion point 9 (base 13), so n = 8, code 265,
    /// extra value 1 in 1 bit. length must be 3 to 258.
    /// </summary>
    internal static void GetLengthCode(int length, out int code, out int extraValue, out int extraBits)
    {
        int n = Array.BinarySearch<int>(LengthBases, length);
        if (n < 0)
            n = (~n) - 1;
        code = n + 257;
        extraValue = length - LengthBases[n];
        extraBits = LengthExtraBits[n];
    }

    /// <summary>
    /// Same search over DistanceBases: distance 6 gives n = 4, code 4, base 5, extra value 1 in 1
    /// bit. distance must be 1 to 32768.
    /// </summary>
    internal static void GetDistanceCode(int distance, out int code, out int extraValue, out int extraBits)
    {
        int n = Array.BinarySearch<int>(DistanceBases, distance);
        if (n < 0)
            n = (~n) - 1;
        code = n;
        extraValue = distance - DistanceBases[n];
        extraBits = DistanceExtraBits[n];
    }

    internal static int[] BuildLengths(int[] frequencies, int maxBits)
    {
        return TreeBuilder.BuildLimitedLengths(frequencies, maxBits);
    }

    internal static int[] BuildDefaultLengths(int[] frequencies)
    {
        return TreeBuilder.BuildLimitedLengths(frequencies, 15);
    }

    /// <summary>
    /// 16 repeats the previous length 3 to 6 times, 17 gives 3 to 10 zeros and 18 gives 11 to 138
    /// zeros.
    /// </summary>
    internal static int GetRepeatExtraBits(int code)
    {
        switch (code)
        {
            case 16: return 2;
            case 17: return 3;
            case 18: return 7;
            default: return 0;
        }
    }

    /// <summary>
    /// Writes symbols and their extra values into one stream. A 16, 17 or 18 is always followed
    /// directly by its extra value, so a reader must use GetRepeatExtraBits to tell the two apart.
    /// </summary>
    internal static int[] RunLengthEncode(int[] lengths, int offset, int count)
    {
        var output = new IntBuffer();
        int index = 0;
        while (index < count)
        {
            if (lengths[offset + index] == 0)
            {
                int zeros = 0;
                do
                {
                    zeros++;
                } while (index + zeros < count && zeros < 138 && lengths[offset + index + zeros] == 0);

                // Runs of one or two zeros cost less as plain zeros. For 7 zeros the output is 17,
                // 4, and for 20 zeros it is 18, 9.
                if (zeros < 3)
                {
                    if (zeros >= 1)
                        output.Add(0);
                    if (zeros >= 2)
                        output.Add(0);
                }
                else if (zeros < 11)
                {
                    output.Add(17);
                    output.Add(zeros - 3);
                }
                else
                {
                    output.Add(18);
                    output.Add(zeros - 11);
                }
                index += zeros;
            }
            else
            {
                // The value is written once, then up to 6 following copies are counted. For
                // 5,5,5,5,5 the output is 5, 16, 1. With fewer than 3 copies index does not move
                // past them, so the next passes write them one at a time.
                int value = lengths[offset + index++];
                output.Add(value);
                int repeats = 0;
                while (index + repeats < count && repeats < 6 && lengths[offset + index + repeats] == value)
                    repeats++;
                if (repeats >= 3)
                {
                    output.Add(16);
                    output.Add(repeats - 3);
                    index += repeats;
                }
            }
        }
        return output.ToArray();
    }

    private sealed class TreeBuilder
    {
        /// <summary>
        /// Sorts the frequencies ascending and moves symbol indexes along with them, drops zero
        /// frequencies, and maps the computed lengths back to the original symbols. Unused symbols
        /// get 0, and a single used symbol gets length 1 so that it still has a code.
        /// </summary>
        internal static int[] BuildLimitedLengths(int[] frequencies, int maxBits)
        {
            int[] symbols = new int[frequencies.Length];
            int[] sorted = new int[frequencies.Length];
            for (int n = 0; n < symbols.Length; n++)
                symbols[n] = n;
            Array.Copy(frequencies, sorted, frequencies.Length);
            Array.Sort<int, int>(sorted, symbols);

            int first = 0;
            while (first < sorted.Length && sorted[first] == 0)
                first++;

            int[] weights = new int[sorted.Length - first];
            Array.Copy(sorted, first, weights, 0, weights.Length);

            int[] lengths;
            if (weights.Length == 0)
                lengths = new int[0];
            else if (weights.Length == 1)
                lengths = new int[] { 1 };
            else
                lengths = PackageMerge(weights, maxBits);

            int[] result = new int[frequencies.Length];
            for (int n = 0; n < lengths.Length; n++)
                result[symbols[n + first]] = lengths[n];
            return result;
        }

        /// <summary>
        /// Each level pairs neighbours of the level below into packages and merges them with the
        /// original weights. The backward pass then starts with the first 2(count-1) items of the
        /// top level. Every original weight among the chosen items gets one more bit, and each
        /// chosen package brings in two items of the level below. With maxBits levels no length can
        /// pass maxBits. Weights 1,1,2,4 with maxBits 3 give lengths 3,3,2,1.
        /// </summary>
        private static int[] PackageMerge(int[] weights, int maxBits)
        {
            int count = weights.Length;
            int[][] levels = new int[maxBits][];
            levels[0] = weights;
            int[] packages = new int[weights.Length / 2];
            for (int n = 0; n < packages.Length; n++)
                packages[n] = weights[n * 2] + weights[n * 2 + 1];

            for (int level = 1; level < maxBits; level++)
            {
                int[] merged = Merge(packages, weights);
                levels[level] = merged;
                packages = new int[merged.Length / 2];
                for (int n = 0; n < packages.Length; n++)
                    packages[n] = merged[n * 2] + merged[n * 2 + 1];
            }

            int[] lengths = new int[count];
            // Each pass takes active * 2 items, because every package chosen one level up stands
            // for two items here.
            int active = count - 1;
            for (int level = maxBits - 1; level >= 0; level--)
            {
                int[] items = levels[level];
                int packaged = 0;
                int weightIndex = 0;
                for (int n = 0; n < active * 2; n++)
                {
                    // Items are told apart by value; this works because Merge puts a weight ahead
                    // of an equal package.
                    if (weightIndex < weights.Length && weights[weightIndex] == items[n])
                    {
                        lengths[weightIndex]++;
                        weightIndex++;
                    }
                    else
                        packaged++;
                }
                active = packaged;
            }
            return lengths;
        }

        /// <summary>
        /// Merges two ascending arrays. On a tie the element of second is taken first.
        /// </summary>
        private static int[] Merge(int[] first, int[] second)
        {
            int[] result = new int[first.Length + second.Length];
            int i = 0, j = 0, k = 0;
            while (i < first.Length && j < second.Length)
            {
                if (first[i] < second[j])
                    result[k++] = first[i++];
                else
                    result[k++] = second[j++];
            }
            while (i < first.Length)
                result[k++] = first[i++];
            while (j < second.Length)
                result[k++] = second[j++];
            return result;
        }
    }

    private struct LeafEntry
    {
        internal ValuePair Code;
        internal ushort Symbol;
    }
}

/// <summary>
/// Growable list of ints that doubles its capacity when full, starting with 16 slots.
/// </summary>
internal class IntBuffer
{
    private int[] elements = new int[16];
    private int count;

    /// <summary>
    /// The number of entries in the buffer.
    /// </summary>
    public int Count => count;

    public int this[int index] => elements[index];

    /// <summary>
    /// Returns the index the value was stored at.
    /// </summary>
    public int Add(int v)
    {
        if (count == elements.Length)
        {
            var newElements = new int[count * 2];
            Array.Copy(elements, 0, newElements, 0, count);
            elements = newElements;
        }
        elements[count] = v;
        var entryIndex = count;
        count++;
        return entryIndex;
    }

    public int[] ToArray()
    {
        var output = new int[count];
        Array.Copy(elements, output, count);
        return output;
    }
}

/// <summary>
/// Decode tree node: Left follows a 0 bit and Right a 1 bit. Symbol is only set on leaves.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
}

/// <summary>
/// The decode tree pair for one block: literal/length and distance.
/// </summary>
internal sealed class DeflateTrees
{
    internal HuffmanNode LiteralTree;
    internal HuffmanNode DistanceTree;
}
