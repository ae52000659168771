/*
 * Builds the DEFLATE fixed Huffman codes and the length and distance base and extra-bit tables
 * once, in the static constructor. It also turns frequencies into length-limited code lengths,
 * lengths into canonical codes, and codes into bit-by-bit decode trees. A typical path runs from
 * frequencies through BuildLengths and BuildCodes to CreateTrees or RunLengthEncode. The static
 * code arrays are shared and writable, and FixedTrees is built from them, so the constructor fills
 * them before it builds the trees.
 */
using System;

internal sealed class DeflateTables
{
    /// <summary>
    /// Indexed by literal/length symbol 0–287: First is the fixed code and Second its bit length,
    /// which EncodedCost also reads.
    /// </summary>
    internal static OffsetPair[] LiteralCodes;

    internal static OffsetPair[] DistanceCodes;

    internal static BlockTrees FixedTrees;

    /// <summary>
    /// The order in which the 19 code-length-code lengths appear in a dynamic block header.
    /// </summary>
    internal static readonly int[] CodeLengthOrder;

    /// <summary>
    /// Smallest match length for each length code 257–285, indexed by code minus 257. It must stay
    /// ascending for the binary search in GetLengthCodeInfo.
    /// </summary>
    internal static readonly int[] LengthBase;

    internal static readonly int[] LengthExtraBits;

    /// <summary>
    /// Smallest distance for each distance code 0–29, ascending for GetDistanceCodeInfo.
    /// </summary>
    internal static readonly int[] DistanceBase;

    internal static readonly int[] DistanceExtraBits;

    static DeflateTables()
    {
        LiteralCodes = new OffsetPair[288];
        DistanceCodes = new OffsetPair[32];

        CodeLengthOrder = new int[19]
        {
            16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15
        };

        LengthBase = new int[29]
        {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
            35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258
        };

        LengthExtraBits = new int[29];
        // Indices 0–7 stay 0, then 8–11 get 1, 12–15 get 2, and so on up to 24–27 with 5, while
        // index 28 (length 258) stays 0.
        int lengthExtra = 0;
        for (int i = 8; i < 28; i++)
        {
            if (i % 4 == 0)
            {
                lengthExtra++;
            }
            LengthExtraBits[i] = lengthExtra;
        }

        DistanceBase = new int[30]
        {
            1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193,
            257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
        };

        DistanceExtraBits = new int[30];
        // Indices 0–3 stay 0, 4–5 get 1, 6–7 get 2, and so on up to 28–29 with 13.
        int distanceExtra = 0;
        for (int i = 4; i < 30; i++)
        {
            if (i % 2 == 0)
            {
                distanceExtra++;
            }
            DistanceExtraBits[i] = distanceExtra;
        }

        // Fixed layout: symbols 0–143 use 8-bit codes from 48, 144–255 use 9-bit codes from 400,
        // 256–279 use 7-bit codes from 0, and 280–287 use 8-bit codes from 192. For example,
        // symbol 65 gets code 113 in 8 bits.
        for (int i = 0; i <= 143; i++)
        {
            LiteralCodes[i].First = 48 + i;
            LiteralCodes[i].Second = 8;
        }
        for (int i = 144; i <= 255; i++)
        {
            LiteralCodes[i].First = 400 + i - 144;
            LiteralCodes[i].Second = 9;
        }
        for (int i = 256; i <= 279; i++)
        {
            LiteralCodes[i].First = i - 256;
            LiteralCodes[i].Second = 7;
        }
        for (int i = 280; i <= 287; i++)
        {
            LiteralCodes[i].First = 192 + i - 280;
            LiteralCodes[i].Second = 8;
        }
        // Each distance code equals its index in 5 bits, including 30 and 31, which DistanceBase
        // does not cover.
        for (int i = 0; i <= 31; i++)
        {
            DistanceCodes[i].First = i;
            DistanceCodes[i].Second = 5;
        }

        // Must run last, because BuildTree reads the code arrays filled above.
        FixedTrees = CreateTrees(LiteralCodes, DistanceCodes);
    }

    /// <summary>
    /// weights must be at least as long as counts. For example, counts {2,3} with weights {8,9}
    /// give 43.
    /// </summary>
    internal static int WeightedSum(int[] counts, int[] weights)
    {
        int result = 0;
        for (int i = 0; i < counts.Length; i++)
        {
            result += counts[i] * weights[i];
        }
        return result;
    }

    /// <summary>
    /// Bit cost of the symbols under the fixed code lengths, not counting extra bits. The arrays
    /// may be no longer than 288 and 32.
    /// </summary>
    internal static int EncodedCost(int[] literalCounts, int[] distanceCounts)
    {
        int result = 0;
        for (int i = 0; i < literalCounts.Length; i++)
        {
            result += literalCounts[i] * LiteralCodes[i].Second;
        }
        for (int j = 0; j < distanceCounts.Length; j++)
        {
            result += distanceCounts[j] * DistanceCodes[j].Second;
        }
        return result;
    }

    /// <summary>
    /// A length of 0 marks an unused symbol, whose code stays 0.
    /// </summary>
    internal static OffsetPair[] BuildCodes(int[] lengths)
    {
        OffsetPair[] array = new OffsetPair[lengths.Length];
        for (int i = 0; i < lengths.Length; i++)
        {
            array[i].Second = lengths[i];
        }
        AssignCodes(array);
        return array;
    }

    /// <summary>
    /// Canonical assignment: codes of one length are consecutive in symbol order, and each length's
    /// first code follows on from the shorter lengths. The array must not be empty, since its first
    /// entry seeds the maximum.
    /// </summary>
    internal static void AssignCodes(OffsetPair[] nodes)
    {
        int maxLength = nodes[0].Second;
        for (int i = 1; i < nodes.Length; i++)
        {
            if (maxLength < nodes[i].Second)
            {
                maxLength = nodes[i].Second;
            }
        }

        int[] lengthCounts = new int[maxLength + 1];
        for (int i = 0; i < nodes.Length; i++)
        {
            lengthCounts[nodes[i].Second]++;
        }

        int[] nextCode = new int[maxLength + 1];
        int code = 0;
        // Cleared so that unused symbols take up no code values.
        lengthCounts[0] = 0;
        for (int bits = 1; bits <= maxLength; bits++)
        {
            // Parsed as (code + count) << 1. For lengths {2,1,3,3} this gives nextCode 0, 2 and 6
            // for 1, 2 and 3 bits, so the symbols get codes 2, 0, 6 and 7.
            code = code + lengthCounts[bits - 1] << 1;
            nextCode[bits] = code;
        }

        for (int i = 0; i < nodes.Length; i++)
        {
            int length = nodes[i].Second;
            if (length != 0)
            {
                nodes[i].First = nextCode[length];
                nextCode[length]++;
            }
        }
    }

    internal static BlockTrees CreateTrees(OffsetPair[] literalCodes, OffsetPair[] distanceCodes)
    {
        BlockTrees result = new BlockTrees
        {
            LiteralTree = BuildTree(literalCodes),
            DistanceTree = BuildTree(distanceCodes)
        };
        return result;
    }

    /// <summary>
    /// Keeps only symbols with a positive length and records each one's index, which ends up as the
    /// leaf Value.
    /// </summary>
    internal static TreeNode BuildTree(OffsetPair[] lengths)
    {
        PendingSymbol[] nodes = new PendingSymbol[lengths.Length];
        int count = 0;
        for (int i = 0; i < lengths.Length; i++)
        {
            if (lengths[i].Second <= 0)
            {
                continue;
            }
            PendingSymbol newNode = default(PendingSymbol);
            newNode.Symbol = lengths[i];
            newNode.Code = (ushort)i;
            nodes[count++] = newNode;
        }
        return BuildNode(nodes, count, 0, 0);
    }

    /// <summary>
    /// code and bits are the prefix path to this node. A symbol whose length equals the depth and
    /// whose code equals the prefix becomes this leaf, and the rest split on their next bit. An
    /// empty list yields an internal node with no children.
    /// </summary>
    private static TreeNode BuildNode(PendingSymbol[] nodes, int count, int code, int bits)
    {
        PendingSymbol[] zeros = new PendingSymbol[count];
        PendingSymbol[] ones = new PendingSymbol[count];
        TreeNode node = new TreeNode();
        node.IsLeaf = false;
        int onesCount = 0;
        int zerosCount = 0;
        for (int i = 0; i < count; i++)
        {
            PendingSymbol current = nodes[i];
            if (current.Symbol.Second == bits && current.Symbol.First == code)
            {
                node.IsLeaf = true;
                node.Value = current.Code;
                continue;
            }
            // Parsed as (First >> (Second - bits - 1)) & 1, the bit at this depth counted from the
            // top. For example, code 110 of length 3 at depth 1 gives 1, so it goes Right.
            if ((current.Symbol.First >> current.Symbol.Second - bits - 1 & 1) != 0)
            {
                ones[onesCount++] = current;
            }
            else
            {
                zeros[zerosCount++] = current;
            }
        }
        // A leaf ends the descent, so any other symbols sharing its prefix are not placed below
        // it.
        if (!node.IsLeaf)
        {
            if (zerosCount > 0)
            {
                node.Left = BuildNode(zeros, zerosCount, code << 1, bits + 1);
            }
            if (onesCount > 0)
            {
                node.Right = BuildNode(ones, onesCount, code << 1 | 1, bits + 1);
            }
        }
        return node;
    }

    /// <summary>
    /// code must lie in 257–285.
    /// </summary>
    internal static void GetLengthCode(int code, out int lengthBase, out int extraBits)
    {
        lengthBase = LengthBase[code - 257];
        extraBits = LengthExtraBits[code - 257];
    }

    /// <summary>
    /// For length 20, the search returns the complement of 13, which becomes index 12. That gives
    /// code 269, extra value 1 and 2 extra bits. Length 258 matches exactly and gives code 285 with
    /// 0 bits.
    /// </summary>
    internal static void GetLengthCodeInfo(int length, out int lengthCode, out int extraValue, out int extraBits)
    {
        int index = Array.BinarySearch<int>(LengthBase, length);
        if (index < 0)
        {
            // The complement is the insertion point, the first larger base, so minus one picks the
            // largest base not above the value. Values below the first base give -1.
            index = ~index - 1;
        }
        lengthCode = index + 257;
        extraValue = length - LengthBase[index];
        extraBits = LengthExtraBits[index];
    }

    /// <summary>
    /// For offset 100, the index becomes 13 (base 97), so the extra value is 3 with 6 extra bits.
    /// Offsets above 24577 all land on code 29.
    /// </summary>
    internal static void GetDistanceCodeInfo(int offset, out int distanceCode, out int extraValue, out int extraBits)
    {
        int index = Array.BinarySearch<int>(DistanceBase, offset);
        if (index < 0)
        {
            index = ~index - 1;
        }
        distanceCode = index;
        extraValue = offset - DistanceBase[index];
        extraBits = DistanceExtraBits[index];
    }

    internal static int[] BuildLengths(int[] frequencies, int maxCodeLen)
    {
        return HuffmanBuilder.BuildCodeLengths(frequencies, maxCodeLen);
    }

    /// <summary>
    /// 15 bits is the DEFLATE limit for literal/length and distance code lengths.
    /// </summary>
    internal static int[] BuildLengthsLimit15(int[] frequencies)
    {
        return BuildLengths(frequencies, 15);
    }

    /// <summary>
    /// 16 repeats the previous length 3–6 times, 17 writes 3–10 zeros and 18 writes 11–138 zeros.
    /// </summary>
    internal static int GetCodeLengthExtraBits(int code)
    {
        switch (code)
        {
            case 16:
                return 2;
            case 17:
                return 3;
            case 18:
                return 7;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The output is flat: each 16, 17 or 18 is followed by its extra value, so it can be read only
    /// while the lengths stay below 16.
    /// </summary>
    internal static int[] RunLengthEncode(int[] codeLengthSequence, int start, int count)
    {
        IntBuffer writer = new IntBuffer();
        int position = 0;
        while (position < count)
        {
            if (codeLengthSequence[start + position] == 0)
            {
                // The do-while counts the current zero, then stops at 138, at the end of the
                // range, or at a non-zero length.
                int run = 0;
                do
                {
                    run++;
                }
                while (position + run < count && run < 138 && codeLengthSequence[start + position + run] == 0);

                // Runs of 1–2 are written as plain zeros, because code 17 needs at least 3.
                if (run < 3)
                {
                    if (run >= 1)
                    {
                        writer.Add(0);
                    }
                    if (run >= 2)
                    {
                        writer.Add(0);
                    }
                }
                else if (run < 11)
                {
                    writer.Add(17);
                    writer.Add(run - 3);
                }
                else
                {
                    writer.Add(18);
                    writer.Add(run - 11);
                }
                position += run;
            }
            else
            {
                // The value is written once, then up to 6 following copies are counted for code
                // 16, which repeats the previous length.
                int value = codeLengthSequence[start + position++];
                writer.Add(value);
                int repeat = 0;
                while (position + repeat < count && repeat < 6 && codeLengthSequence[start + position + repeat] == value)
                {
                    repeat++;
                }
                // Fewer than 3 copies are not consumed and get written one by one on later passes.
                // So 5,5,5 stays 5,5,5, while five 8s become 8,16,1.
                if (repeat >= 3)
                {
                    writer.Add(16);
                    writer.Add(repeat - 3);
                    position += repeat;
                }
            }
        }
        return writer.ToArray();
    }

    public DeflateTables()
    {
    }

    private sealed class HuffmanBuilder
    {
        /// <summary>
        /// Sorts the frequencies ascending, drops zero frequencies, builds lengths for the rest and
        /// maps them back to symbol order. Unused symbols get length 0.
        /// </summary>
        internal static int[] BuildCodeLengths(int[] frequencies, int maxCodeLen)
        {
            int[] order = new int[frequencies.Length];
            int[] sorted = new int[frequencies.Length];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = i;
            }
            Array.Copy(frequencies, sorted, frequencies.Length);
            // order is reordered in step with sorted, so order[k] is the symbol whose frequency is
            // sorted[k].
            Array.Sort<int, int>(sorted, order);

            int firstUsed = 0;
            while (firstUsed < sorted.Length && sorted[firstUsed] == 0)
            {
                firstUsed++;
            }

            int[] used = new int[sorted.Length - firstUsed];
            Array.Copy(sorted, firstUsed, used, 0, used.Length);

            int[] lengths;
            if (used.Length == 0)
            {
                lengths = new int[0];
            }
            else if (used.Length == 1)
            {
                // A lone symbol gets length 1, since package-merge with one weight would pick
                // nothing and leave it at 0.
                lengths = new int[1] { 1 };
            }
            else
            {
                lengths = PackageMerge(used, maxCodeLen);
            }

            int[] result = new int[frequencies.Length];
            for (int i = 0; i < lengths.Length; i++)
            {
                // lengths[i] belongs to sorted position i + firstUsed.
                result[order[i + firstUsed]] = lengths[i];
            }
            return result;
        }

        /// <summary>
        /// Package-merge: each level merges pairs from the level above with the original weights.
        /// Walking back down from the top row, every chosen symbol entry adds one bit to that
        /// symbol. For weights {1,1,2,4} with a 3-bit limit, the walk adds 1,1,1,1, then 1,1,1,0,
        /// then 1,1,0,0, giving lengths 3,3,2,1.
        /// </summary>
        private static int[] PackageMerge(int[] weights, int maxCodeLen)
        {
            int symbolCount = weights.Length;
            int[][] levels = new int[maxCodeLen][];
            levels[0] = weights;

            // Adjacent items are summed in pairs, and an odd last item is dropped.
            int[] packages = new int[weights.Length / 2];
            for (int i = 0; i < packages.Length; i++)
            {
                packages[i] = weights[i * 2] + weights[i * 2 + 1];
            }

            for (int level = 1; level < maxCodeLen; level++)
            {
                int[] merged = MergeSorted(packages, weights);
                levels[level] = merged;
                packages = new int[merged.Length / 2];
                for (int i = 0; i < packages.Length; i++)
                {
                    packages[i] = merged[i * 2] + merged[i * 2 + 1];
                }
            }

            int[] result = new int[symbolCount];
            // The top row selects 2n−2 items. Each package chosen at a level expands into two
            // items on the level below, which become that level's take.
            int take = symbolCount - 1;
            for (int level = maxCodeLen - 1; level >= 0; level--)
            {
                int[] row = levels[level];
                int packaged = 0;
                int symbol = 0;
                for (int j = 0; j < take * 2; j++)
                {
                    // Symbols are recognised by value. MergeSorted puts a weight ahead of an equal
                    // package, so the in-order scan meets the symbol first.
                    if (symbol < weights.Length && weights[symbol] == row[j])
                    {
                        result[symbol]++;
                        symbol++;
                    }
                    else
                    {
                        packaged++;
                    }
                }
                take = packaged;
            }
            return result;
        }

        /// <summary>
        /// Stable merge of two ascending arrays, with ties going to the weight.
        /// </summary>
        private static int[] MergeSorted(int[] packages, int[] weights)
        {
            int[] result = new int[packages.Length + weights.Length];
            int packageIndex = 0;
            int weightIndex = 0;
            int outIndex = 0;
            while (packageIndex < packages.Length && weightIndex < weights.Length)
            {
                if (packages[packageIndex] < weights[weightIndex])
                {
                    result[outIndex++] = packages[packageIndex++];
                }
                else
                {
                    result[outIndex++] = weights[weightIndex++];
                }
            }
            while (packageIndex < packages.Length)
            {
                result[outIndex++] = packages[packageIndex++];
            }
            while (weightIndex < weights.Length)
            {
                result[outIndex++] = weights[weightIndex++];
            }
            return result;
        }

        public HuffmanBuilder()
        {
        }
    }

    /// <summary>
    /// Symbol is the (code, length) pair and Code is the symbol's index.
    /// </summary>
    private struct PendingSymbol
    {
        internal OffsetPair Symbol;

        internal ushort Code;
    }
}
