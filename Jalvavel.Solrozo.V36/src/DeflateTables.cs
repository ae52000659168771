/*
 * Builds and serves the tables used when compressing and decompressing deflate data: the fixed
 * literal/length and distance codes with their decoding trees, base values and extra-bit counts
 * for length and distance symbols, canonical code assignment from bit lengths, package-merge
 * computation of length-limited code lengths, and run-length coding of a code-length sequence.
 * Each code is kept as a Coordinate whose Horizontal holds the code bits and whose Vertical holds
 * its bit length. The static constructor fills the extra-bit tables and the fixed codes before it
 * builds FixedTrees from them. Trees are walked from the most significant bit of each code, Left
 * for 0 and Right for 1.
 */
using System;
using System.Linq;

internal sealed class DeflateTables
{
    #region Huffman Tree & Encoding
    /// <summary>
    /// Fixed literal/length codes for symbols 0..287, indexed by symbol value and filled by the
    /// static constructor.
    /// </summary>
    internal static Coordinate[] LiteralLengthCodes;
    internal static Coordinate[] DistanceCodes;
    /// <summary>
    /// Decoding trees for the fixed codes, built last in the static constructor from the two tables
    /// above.
    /// </summary>
    internal static HuffmanTreePair FixedTrees;

    static DeflateTables()
    {
        // Length symbols 257..264 (indices 0..7) and 285 (index 28) take no extra bits; from index
        // 8 the count rises by one every four symbols, so indices 8..11 get 1 and 24..27 get 5.
        LengthExtraBits = new int[29];
        int extraBits = 0;
        for (int index = 8; index < 28; index++)
        {
            if (index % 4 == 0)
            {
                extraBits++;
            }
            LengthExtraBits[index] = extraBits;
        }
        // Distance codes 0..3 take no extra bits; from index 4 the count rises every two codes, so
        // codes 4 and 5 get 1 and codes 28 and 29 get 13.
        DistanceExtraBits = new int[30];
        extraBits = 0;
        for (int index = 4; index < 30; index++)
        {
            if (index % 2 == 0)
            {
                extraBits++;
            }
            DistanceExtraBits[index] = extraBits;
        }
        LiteralLengthCodes = new Coordinate[0x120];
        DistanceCodes = new Coordinate[0x20];
        // Literals 0..143 get 8-bit codes starting at 0x30, so symbol 0 is 00110000.
        for (int index = 0; index <= 0x8f; index++)
        {
            LiteralLengthCodes[index].Horizontal = 0x30 + index;
            LiteralLengthCodes[index].Vertical = 8;
        }
        // Literals 144..255 get 9-bit codes starting at 400, binary 110010000.
        for (int index = 0x90; index <= 0xff; index++)
        {
            LiteralLengthCodes[index].Horizontal = (400 + index) - 0x90;
            LiteralLengthCodes[index].Vertical = 9;
        }
        // Symbols 256..279 get the shortest codes, 7 bits long with values 0..23.
        for (int index = 0x100; index <= 0x117; index++)
        {
            LiteralLengthCodes[index].Horizontal = index - 0x100;
            LiteralLengthCodes[index].Vertical = 7;
        }
        // Symbols 280..287 get 8-bit codes 0xC0..0xC7, placed after the 8-bit literal codes
        // 0x30..0xBF.
        for (int index = 280; index <= 0x11f; index++)
        {
            LiteralLengthCodes[index].Horizontal = (0xc0 + index) - 280;
            LiteralLengthCodes[index].Vertical = 8;
        }
        // All 32 distance codes are 5 bits long and equal to their own index.
        for (int index = 0; index <= 0x1f; index++)
        {
            DistanceCodes[index].Horizontal = index;
            DistanceCodes[index].Vertical = 5;
        }
        FixedTrees = BuildTreePair(LiteralLengthCodes, DistanceCodes);
    }

    /// <summary>
    /// Sums values[i] * weights[i] over the length of values, so weights must be at least as long;
    /// an empty values gives 0.
    /// </summary>
    internal static int DotProduct(int[] values, int[] weights)
    {
        int total = 0;
        for (int index = 0; index < values.Length; index++)
        {
            total += values[index] * weights[index];
        }
        return total;
    }

    /// <summary>
    /// Counts the bits the given symbol frequencies would take under the fixed codes, leaving out
    /// extra bits; the arrays may be shorter than 288 and 32 entries but not longer.
    /// </summary>
    internal static int CalculateEncodedBits(int[] literalCounts, int[] distanceCounts)
    {
        int bits = 0;
        for (int index = 0; index < literalCounts.Length; index++)
        {
            bits += literalCounts[index] * LiteralLengthCodes[index].Vertical;
        }
        for (int index = 0; index < distanceCounts.Length; index++)
        {
            bits += distanceCounts[index] * DistanceCodes[index].Vertical;
        }
        return bits;
    }

    /// <summary>
    /// Turns per-symbol bit lengths into symbols with canonical codes; a length of 0 leaves that
    /// symbol without a code.
    /// </summary>
    internal static Coordinate[] CreateSymbols(int[] lengths)
    {
        Coordinate[] symbols = new Coordinate[lengths.Length];
        for (int index = 0; index < lengths.Length; index++)
        {
            symbols[index].Vertical = lengths[index];
        }
        AssignCanonicalCodes(symbols);
        return symbols;
    }

    /// <summary>
    /// Assigns canonical codes in place: shorter codes come first and, within one length, codes
    /// rise with symbol index. Example: lengths {2,1,3,3} give counts 1, 1, 2 for lengths 1..3 and
    /// first codes 0, 2 and 6, so the symbols get 10, 0, 110 and 111. The array must be non-empty.
    /// </summary>
    internal static void AssignCanonicalCodes(Coordinate[] symbols)
    {
        int maxLength = symbols[0].Vertical;
        for (int index = 1; index < symbols.Length; index++)
        {
            if (symbols[index].Vertical > maxLength)
            {
                maxLength = symbols[index].Vertical;
            }
        }
        int[] lengthCounts = new int[maxLength + 1];
        for (int index = 0; index < symbols.Length; index++)
        {
            lengthCounts[symbols[index].Vertical]++;
        }
        int[] nextCodes = new int[maxLength + 1];
        int code = 0;
        // Zero-length symbols are counted at index 0 but must take no code space, so that count is
        // cleared before the first codes are derived.
        lengthCounts[0] = 0;
        for (int index = 1; index <= maxLength; index++)
        {
            // The first code of each length is the one after the last code of the previous length,
            // shifted left by one bit.
            code = (code + lengthCounts[index - 1]) << 1;
            nextCodes[index] = code;
        }
        for (int index = 0; index < symbols.Length; index++)
        {
            int length = symbols[index].Vertical;
            // Symbols of the same length take consecutive codes in index order.
            if (length != 0)
            {
                symbols[index].Horizontal = nextCodes[length];
                nextCodes[length]++;
            }
        }
    }

    internal static HuffmanTreePair BuildTreePair(Coordinate[] literalCodes, Coordinate[] distanceCodes)
    {
        return new HuffmanTreePair() { LiteralTree = BuildTree(literalCodes), DistanceTree = BuildTree(distanceCodes) };
    }

    /// <summary>
    /// Keeps only symbols with a positive length, tags each with its index as the value its leaf
    /// will return, and splits them into a tree from the root.
    /// </summary>
    internal static HuffmanNode BuildTree(Coordinate[] codes)
    {
        int index;
        int count = 0;
        CodedSymbol[] symbols = new CodedSymbol[codes.Length];
        for (index = 0; index < codes.Length; index++)
        {
            if (codes[index].Vertical <= 0)
            {
                continue;
            }
            CodedSymbol c = new CodedSymbol();
            c.Symbol = codes[index];
            c.Code = (ushort)index;
            symbols[count++] = c;
        }
        return BuildNode(symbols, count, 0, 0);
    }

    /// <summary>
    /// Builds the node reached by the top depth bits equal to prefix. A symbol whose length equals
    /// depth and whose code equals prefix makes this node a leaf; the others are split on their
    /// next bit. Example with codes 0, 10, 110, 111: at the root, 0 goes left and becomes a leaf at
    /// depth 1, while the other three go right and split again on their second bit.
    /// </summary>
    private static HuffmanNode BuildNode(CodedSymbol[] symbols, int count, int prefix, int depth)
    {
        CodedSymbol[] zeroSymbols = new CodedSymbol[count];
        CodedSymbol[] oneSymbols = new CodedSymbol[count];
        HuffmanNode node = new HuffmanNode();
        node.IsLeaf = false;
        int oneCount = 0;
        int zeroCount = 0;
        for (int index = 0; index < count; index++)
        {
            CodedSymbol c = symbols[index];
            if (c.Symbol.Vertical == depth && c.Symbol.Horizontal == prefix)
            {
                node.IsLeaf = true;
                node.SymbolValue = c.Code;
                continue;
            }
            // Shifting by the remaining length minus one picks the bit at position depth, counted
            // from the top of the code.
            if (((c.Symbol.Horizontal >> (c.Symbol.Vertical - depth - 1)) & 1) != 0)
            {
                oneSymbols[oneCount++] = c;
            }
            else
            {
                zeroSymbols[zeroCount++] = c;
            }
        }
        // Children are built only for inner nodes; with no coded symbols the node stays a non-leaf
        // with both children null.
        if (!node.IsLeaf)
        {
            if (zeroCount > 0)
            {
                node.Left = BuildNode(zeroSymbols, zeroCount, prefix << 1, depth + 1);
            }
            if (oneCount > 0)
            {
                node.Right = BuildNode(oneSymbols, oneCount, (prefix << 1) | 1, depth + 1);
            }
        }
        return node;
    }
    #endregion

    #region Length & Distance Symbols
    /// <summary>
    /// Order in which code-length code lengths are listed in a dynamic block header.
    /// </summary>
    internal static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };
    /// <summary>
    /// Base lengths for symbols 257..285; the extra bits give the offset added to each base.
    /// </summary>
    internal static readonly int[] LengthBases = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
    internal static readonly int[] LengthExtraBits;
    /// <summary>
    /// Base distances for distance codes 0..29.
    /// </summary>
    internal static readonly int[] DistanceBases = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
    internal static readonly int[] DistanceExtraBits;

    /// <summary>
    /// Takes a length symbol 257..285 and returns its base length and extra-bit count; other
    /// symbols index outside the tables.
    /// </summary>
    internal static void GetLengthInfo(int symbol, out int baseLength, out int extraBits)
    {
        baseLength = LengthBases[symbol - 0x101];
        extraBits = LengthExtraBits[symbol - 0x101];
    }

    /// <summary>
    /// Finds the length symbol whose range holds length, which must be 3..258. Example: 20 is not a
    /// base, the search points at 23 (index 13), so index 12 is used, giving symbol 269, extra
    /// value 1 and 2 extra bits.
    /// </summary>
    internal static void GetLengthSymbol(int length, out int symbol, out int extraValue, out int extraBits)
    {
        int index = Array.BinarySearch(LengthBases, length);
        if (index < 0)
        {
            // A negative result is the complement of the first larger base, so one less is the
            // largest base not above the value.
            index = ~index - 1;
        }
        symbol = index + 0x101;
        extraValue = length - LengthBases[index];
        extraBits = LengthExtraBits[index];
    }

    /// <summary>
    /// Same search over distances, which must be 1..32768; distance 100 falls after base 97 at
    /// index 13, giving code 13, extra value 3 and 5 extra bits.
    /// </summary>
    internal static void GetDistanceSymbol(int distance, out int symbol, out int extraValue, out int extraBits)
    {
        int index = Array.BinarySearch(DistanceBases, distance);
        if (index < 0)
        {
            index = ~index - 1;
        }
        symbol = index;
        extraValue = distance - DistanceBases[index];
        extraBits = DistanceExtraBits[index];
    }
    #endregion

    #region Utils - Sorting, int to length
    /// <summary>
    /// Code lengths for the given frequencies, none longer than maxLength; zero frequencies give
    /// length 0.
    /// </summary>
    internal static int[] BuildLengthLimitedCodes(int[] frequencies, int maxLength)
    {
        return HuffmanLengthLimiter.ComputeLimitedLengths(frequencies, maxLength);
    }

    /// <summary>
    /// Same with the 15-bit cap that deflate literal/length and distance codes allow.
    /// </summary>
    internal static int[] BuildCodeLengths(int[] frequencies)
    {
        return HuffmanLengthLimiter.ComputeLimitedLengths(frequencies, 15);
    }

    /// <summary>
    /// Extra bits that follow code-length symbols 16, 17 and 18; every other symbol has none.
    /// </summary>
    internal static int GetRepeatExtraBits(int symbol)
    {
        switch (symbol)
        {
            case 0x10:
                return 2;
            case 0x11:
                return 3;
            case 0x12:
                return 7;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Encodes lengths[offset..offset+count) in the code-length alphabet. Each 16, 17 or 18 in the
    /// output is followed by one extra value, so a reader must take that next item as the extra
    /// value, not as a symbol. Example: 5,5,5,5,5 gives 5, 16, 1, while 4,4,4 stays 4, 4, 4 because
    /// only two repeats follow the first 4.
    /// </summary>
    internal static int[] RunLengthEncode(int[] lengths, int offset, int count)
    {
        IntBuffer sb = new IntBuffer();
        int ip = 0;
        while (ip < count)
        {
            if (lengths[offset + ip] == 0)
            {
                int zeroCount = 0;
                // Counts the zero run starting here, stopping at the end of the range, at 138 (the
                // most symbol 18 can cover) or at a nonzero length.
                while (true)
                {
                    ++zeroCount;
                    if (ip + zeroCount >= count || zeroCount >= 138 || lengths[offset + ip + zeroCount] != 0)
                    {
                        break;
                    }
                }
                // One or two zeros are written as literal 0s; runs of 3..10 use symbol 17 and runs
                // of 11..138 use symbol 18, each storing the run less its minimum. Example: a run
                // of 12 zeros gives 18, 1.
                if (zeroCount < 3)
                {
                    if (zeroCount >= 1)
                    {
                        sb.Add(0);
                    }
                    if (zeroCount >= 2)
                    {
                        sb.Add(0);
                    }
                }
                else if (zeroCount < 11)
                {
                    sb.Add(17);
                    sb.Add(zeroCount - 3);
                }
                else
                {
                    sb.Add(18);
                    sb.Add(zeroCount - 11);
                }
                ip += zeroCount;
            }
            else
            {
                int value = lengths[offset + ip++];
                sb.Add(value);
                // Symbol 16 repeats the previous length 3..6 times, so at most six following
                // copies are counted; fewer than three are left for later passes of the loop,
                // which write them as literals.
                int repeatCount = 0;
                while (ip + repeatCount < count && repeatCount < 6 && lengths[offset + ip + repeatCount] == value)
                {
                    repeatCount++;
                }
                if (repeatCount >= 3)
                {
                    sb.Add(16);
                    sb.Add(repeatCount - 3);
                    ip += repeatCount;
                }
            }
            if (ip >= count)
            {
                return sb.ToArray();
            }
        }

        return sb.ToArray();
    }
    #endregion

    private sealed class HuffmanLengthLimiter
    {
        /// <summary>
        /// Sorts frequencies ascending while carrying their original indices, drops the zeros,
        /// computes lengths for the rest and writes them back to their original positions; a lone
        /// nonzero symbol gets length 1 and zero-frequency symbols keep 0.
        /// </summary>
        internal static int[] ComputeLimitedLengths(int[] frequencies, int maxLength)
        {
            int[] order = new int[frequencies.Length];
            for (int index = 0; index < order.Length; index++)
            {
                order[index] = index;
            }
            int[] sorted = new int[frequencies.Length];
            Array.Copy(frequencies, sorted, frequencies.Length);
            Array.Sort(sorted, order);
            int zeroCount;
            for (zeroCount = 0; zeroCount < sorted.Length && sorted[zeroCount] == 0; ++zeroCount)
                ;
            int[] nonZero = new int[sorted.Length - zeroCount];
            Array.Copy(sorted, zeroCount, nonZero, 0, nonZero.Length);
            int[] cis;
            if (nonZero.Length == 0)
            {
                cis = new int[0];
            }
            else if (nonZero.Length == 1)
            {
                cis = new int[1] { 1 };
            }
            else
            {
                cis = PackageMerge(nonZero, maxLength);
            }
            var returnVal = new int[frequencies.Length];
            for (int index = 0; index < cis.Length; ++index)
            {
                // cis is in sorted order, so entry i belongs to the symbol at sorted position i
                // plus the skipped zeros.
                returnVal[order[index + zeroCount]] = cis[index];
            }
            return returnVal;
        }

        /// <summary>
        /// Package-merge on frequencies sorted ascending, with at least two entries. Each level
        /// merges the leaves with pairwise sums of the level below; walking back from the top, the
        /// first 2(n-1) items are taken, each leaf taken adds one to its length, and the packages
        /// taken set how many items the next lower level supplies. Example: {1,1,2,4} with
        /// maxLength 2 makes level 1 equal to 1,1,2,2,4,6; its first six items hold all four leaves
        /// and two packages, level 0 then gives four more leaves, so every length is 2.
        /// </summary>
        private static int[] PackageMerge(int[] frequencies, int maxLength)
        {
            int symbolCount = frequencies.Length;
            int[][] levels = new int[maxLength][];
            levels[0] = frequencies;
            // An odd item left over is dropped, since a package needs two items.
            int[] packages = new int[frequencies.Length / 2];
            for (int index = 0; index < packages.Length; index++)
            {
                packages[index] = frequencies[index * 2] + frequencies[index * 2 + 1];
            }
            for (int level = 1; level < maxLength; level++)
            {
                int[] merged = MergeSorted(packages, frequencies);
                levels[level] = merged;
                packages = new int[merged.Length / 2];
                for (int index = 0; index < packages.Length; index++)
                {
                    packages[index] = merged[index * 2] + merged[index * 2 + 1];
                }
            }
            int[] lengths = new int[symbolCount];
            int pairCount = symbolCount - 1;
            for (int level = maxLength - 1; level >= 0; level--)
            {
                int[] row = levels[level];
                int packageCount = 0;
                int leaf = 0;
                for (int index = 0; index < pairCount * 2; index++)
                {
                    // Leaves are matched by value in order; merging places a leaf ahead of any
                    // equal package, which lets this test tell them apart.
                    if (leaf < frequencies.Length && frequencies[leaf] == row[index])
                    {
                        lengths[leaf]++;
                        leaf++;
                    }
                    else
                    {
                        packageCount++;
                    }
                }
                pairCount = packageCount;
            }
            return lengths;
        }

        /// <summary>
        /// Merges two ascending arrays into one; on a tie the leaf goes first.
        /// </summary>
        private static int[] MergeSorted(int[] packages, int[] leaves)
        {
            int[] merged = new int[packages.Length + leaves.Length];
            int packageIndex = 0;
            int leafIndex = 0;
            int mergedIndex = 0;
            while (packageIndex < packages.Length && leafIndex < leaves.Length)
            {
                if (packages[packageIndex] < leaves[leafIndex])
                {
                    merged[mergedIndex++] = packages[packageIndex++];
                }
                else
                {
                    merged[mergedIndex++] = leaves[leafIndex++];
                }
            }
            while (packageIndex < packages.Length)
            {
                merged[mergedIndex++] = packages[packageIndex++];
            }
            while (leafIndex < leaves.Length)
            {
                merged[mergedIndex++] = leaves[leafIndex++];
            }
            return merged;
        }
    }

    /// <summary>
    /// Pairs a code and its bit length with the symbol index that a tree leaf reports.
    /// </summary>
    private struct CodedSymbol
    {
        internal Coordinate Symbol;
        internal ushort Code;
    }
}
