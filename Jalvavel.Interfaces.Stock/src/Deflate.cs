/*
 * Builds DEFLATE Huffman tables. The static constructor fills the fixed literal/length and
 * distance codes and turns them into bit-by-bit decoding trees. The other methods work from symbol
 * frequencies: they compute code lengths (package-merge in LengthBuilder), assign canonical codes
 * to those lengths, map match lengths and distances to base codes plus extra bits, and run-length
 * encode a code-length sequence. The methods chain as frequencies to CreateCodeLengths, its
 * lengths to CreateNodes, and those entries to BuildTree. The static fields are set once and read
 * by GetEncodedBitCount.
 */
using System;

internal sealed class Deflate
{
    /// <summary>
    /// Fixed-code tables with 288 literal/length and 32 distance entries: ig receives the code
    /// value and ih the bit length, and GetEncodedBitCount reads those lengths.
    /// </summary>
    internal static z[] LiteralNodes;
    internal static z[] DistanceNodes;
    /// <summary>
    /// Decoding trees for the fixed tables, built once in the static constructor.
    /// </summary>
    internal static TreePair Trees;

    //
    // Huffman
    //
    internal static readonly int[] CodeLengthOrder = {
            16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15
    };

    /// <summary>
    /// Base match length for length symbols 257..285, indexed by symbol - 257; a symbol covers base
    /// to base + 2^extra - 1, e.g. symbol 269 covers 19..22, and the last entry 258 takes no extra
    /// bits. Ascending order is required by the binary search in GetLengthCodeInfo.
    /// </summary>
    internal static readonly int[] LengthBase = {
            3,   4,   5,   6,   7,   8,   9,  10,  11,  13,  15,  17,  19,  23,  27,  31,
           35,  43,  51,  59,  67,  83,  99, 115, 131, 163, 195, 227, 258
    };

    internal static readonly int[] LengthExtraBits = {
            0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0
    };

    /// <summary>
    /// Base distance for distance codes 0..29, paired with the counts in DistanceExtraBits;
    /// ascending order is required by GetDistanceCodeInfo's binary search, and the last code covers
    /// 24577..32768.
    /// </summary>
    internal static readonly int[] DistanceBase = {
            1,    2,    3,    4,     5,     7,     9,     13,    17,    25,    33,
           49,   65,   97,  129,   193,   257,   385,   513,   769,  1025,  1537,
         2049, 3073, 4097, 6145,  8193, 12289, 16385, 24577,
    };

    internal static readonly int[] DistanceExtraBits = {
            0,  0,  0,  0,  1,  1,  2,  2,  3,  3,  4,  4,  5,  5,  6,  6, 7, 7, 8, 8, 9, 9,
           10, 10, 11, 11, 12, 12, 13, 13,
    };

    static Deflate()
    {
        int i;

        LiteralNodes = new z[288];
        DistanceNodes = new z[32];

        // Fixed literal/length codes
        for (i = 0; i <= 143; i++) { LiteralNodes[i].ig = 48 + i; LiteralNodes[i].ih = 8; }
        // Symbols 144..255 take 9-bit codes starting at 400, so symbol 144 gets 110010000.
        for (i = 144; i <= 255; i++) { LiteralNodes[i].ig = 400 + i - 144; LiteralNodes[i].ih = 9; }
        for (i = 256; i <= 279; i++) { LiteralNodes[i].ig = i - 256; LiteralNodes[i].ih = 7; }
        for (i = 280; i <= 287; i++) { LiteralNodes[i].ig = 192 + i - 280; LiteralNodes[i].ih = 8; }

        // Fixed distance codes
        for (i = 0; i < 32; i++) { DistanceNodes[i].ig = i; DistanceNodes[i].ih = 5; }

        // Must run after both tables are filled, since BuildTrees reads their ig and ih values.
        Trees = BuildTrees(LiteralNodes, DistanceNodes);
    }

    /// <summary>
    /// Sums LengthCodeBits[j] * CountList[j] over the first array's length; CountList must be at
    /// least as long or indexing throws.
    /// </summary>
    internal static int DotProduct(int[] LengthCodeBits, int[] CountList)
    {
        int i = 0;
        for (int j = 0; j < LengthCodeBits.Length; j++)
        {
            i += LengthCodeBits[j] * CountList[j];
        }
        return i;
    }

    /// <summary>
    /// Bit total under the fixed codes only: each literal/length count times its fixed length, plus
    /// each entry of the second array times the fixed 5-bit distance length. Extra bits are not
    /// counted, and arrays longer than 288 or 32 entries throw.
    /// </summary>
    internal static int GetEncodedBitCount(int[] Frequency, int[] BitsLengths)
    {
        int i = 0;
        for (int j = 0; j < Frequency.Length; j++)
        {
            i += Frequency[j] * LiteralNodes[j].ih;
        }
        for (int j = 0; j < BitsLengths.Length; j++)
        {
            i += BitsLengths[j] * DistanceNodes[j].ih;
        }
        return i;
    }

    /// <summary>
    /// Copies the lengths into fresh entries and lets AssignCodes fill the code values; zero-length
    /// entries keep code 0.
    /// </summary>
    internal static z[] CreateNodes(int[] CodeLength)
    {
        z[] DeflatePair = new z[CodeLength.Length];
        for (int i = 0; i < CodeLength.Length; i++)
        {
            DeflatePair[i].ih = CodeLength[i];
        }

        AssignCodes(DeflatePair);

        return DeflatePair;
    }

    /// <summary>
    /// Assigns canonical codes: codes of one length are consecutive in symbol order, and the first
    /// code of each length is the end of the shorter length's codes shifted left one bit. Example
    /// lengths [2,1,3,3]: counts 1, 1, 2 give first codes 0, 2 and 6, so the symbols get 10, 0, 110
    /// and 111. Requires a non-empty array.
    /// </summary>
    internal static void AssignCodes(z[] ExtendedCodes)
    {
        int MaxBits = ExtendedCodes[0].ih;
        for (int i = 1; i < ExtendedCodes.Length; i++)
        {
            if (MaxBits < ExtendedCodes[i].ih) MaxBits = ExtendedCodes[i].ih;
        }

        int[] Counts = new int[MaxBits + 1];

        for (int i = 0; i < ExtendedCodes.Length; i++)
        {
            Counts[ExtendedCodes[i].ih]++;
        }

        // Compute the first code for each length.
        int[] StartIndicesPerBits = new int[MaxBits + 1];

        int Start = 0;
        // Without this reset, unused symbols of length 0 would push every start code up.
        Counts[0] = 0; /* no codes were defined for length 0 */

        for (int i = 1; i <= MaxBits; i++)
        {
            Start = (Start + Counts[i - 1]) << 1;
            StartIndicesPerBits[i] = Start;
        }

        // Generate the codes.
        for (int i = 0; i < ExtendedCodes.Length; i++)
        {
            int Length = ExtendedCodes[i].ih;
            if (Length != 0)
            {
                // The post-increment hands the next consecutive code to the next symbol of the
                // same length.
                ExtendedCodes[i].ig = StartIndicesPerBits[Length]++;
            }
        }
    }

    internal static TreePair BuildTrees(z[] CodeLengths, z[] ExtendLengthCodes)
    {
        return new TreePair()
        {
            LiteralTree = BuildTree(CodeLengths),
            DistanceTree = BuildTree(ExtendLengthCodes)
        };
    }

    /// <summary>
    /// Collects the symbols with a non-zero length, keeping their original index as Symbol, and
    /// splits them recursively into a binary tree from the root; unused symbols get no leaf.
    /// </summary>
    internal static TreeNode BuildTree(z[] CodeLengths)
    {
        int Count = 0;
        TreeEntry TemporaryTuple;
        TreeEntry[] ValidCodeTable = new TreeEntry[CodeLengths.Length];

        for (int i = 0; i < CodeLengths.Length; i++)
        {
            if (CodeLengths[i].ih > 0)
            {
                TemporaryTuple = new TreeEntry();
                TemporaryTuple.Node = CodeLengths[i];
                TemporaryTuple.Code = (ushort)i;
                ValidCodeTable[Count++] = TemporaryTuple;
            }
        }

        return BuildSubTree(ValidCodeTable, Count, 0, 0);
    }

    /// <summary>
    /// Builds the node reached by BitOffset bits of BitPath. An entry whose length equals the depth
    /// and whose code equals the path makes this node a leaf. The remaining entries are split by
    /// their next bit into Left for 0 and Right for 1. In a prefix-free code nothing remains to
    /// split below a leaf.
    /// </summary>
    private static TreeNode BuildSubTree(TreeEntry[] TreeDef, int Count, int BitPath, int BitOffset)
    {
        TreeEntry[] ZeroBranches = new TreeEntry[Count];
        TreeEntry[] OneBranches = new TreeEntry[Count];
        var SubTree = new TreeNode();
        SubTree.IsLeaf = false;
        int ZeroCount = 0;
        int OneCount = 0;

        for (int i = 0; i < Count; i++)
        {
            TreeEntry Entry = TreeDef[i];

            if (Entry.Node.ih == BitOffset && Entry.Node.ig == BitPath)
            {
                SubTree.IsLeaf = true;
                SubTree.Symbol = Entry.Code;
                continue;
            }

            // Bit index ih - BitOffset - 1 reads the code most significant bit first; a 3-bit code
            // 110 at depth 1 shifts by 1 and reads 1.
            if (((Entry.Node.ig >> (Entry.Node.ih - BitOffset - 1)) & 1) != 0)
                OneBranches[OneCount++] = Entry;
            else
                ZeroBranches[ZeroCount++] = Entry;
        }

        if (!SubTree.IsLeaf)
        {
            if (ZeroCount > 0)
                SubTree.Left = BuildSubTree(ZeroBranches, ZeroCount, BitPath << 1, BitOffset + 1);
            if (OneCount > 0)
                SubTree.Right = BuildSubTree(OneBranches, OneCount, (BitPath << 1) | 1, BitOffset + 1);
        }

        return SubTree;
    }

    /// <summary>
    /// Maps a length symbol 257..285 to its base length and extra-bit count; other symbols index
    /// out of range.
    /// </summary>
    internal static void GetLengthCode(int Symbol, out int Length, out int ExtraBits)
    {
        Length = LengthBase[Symbol - 257];
        ExtraBits = LengthExtraBits[Symbol - 257];
    }

    /// <summary>
    /// On a miss BinarySearch returns the complement of the insertion point, so ~Index - 1 is the
    /// largest base below Length. Example 20: insertion point 13 gives Index 12, base 19, code 269
    /// and extra value 1 in 2 bits. Length must be 3..258, because below 3 Index becomes -1 and
    /// throws.
    /// </summary>
    internal static void GetLengthCodeInfo(int Length, out int LengthCode, out int ExtraLengthValue, out int ExtraBits)
    {
        int Index = Array.BinarySearch(LengthBase, Length);
        if (Index < 0)
        {
            Index = ~Index - 1;
        }
        LengthCode = Index + 257;
        ExtraLengthValue = Length - LengthBase[Index];
        ExtraBits = LengthExtraBits[Index];
    }

    internal static void GetDistanceCodeInfo(
        int Distance,
        out int DistanceCode,
        out int ExtraDistanceValue,
        out int ExtraBits)
    {
        // Same search over DistanceBase; e.g. distance 100 gives insertion point 14, code 13, base
        // 97 and extra value 3 in 5 bits. Distance must be at least 1.
        int Index = Array.BinarySearch(DistanceBase, Distance);
        if (Index < 0)
        {
            Index = ~Index - 1;
        }
        DistanceCode = Index;
        ExtraDistanceValue = Distance - DistanceBase[Index];
        ExtraBits = DistanceExtraBits[Index];
    }

    internal static int[] CreateCodeLengths(int[] Frequency, int MaxCodeLength)
    {
        return LengthBuilder.ComputeCodeLengths(Frequency, MaxCodeLength);
    }

    internal static int[] CreateFixedCodeLengths(int[] Frequency)
    {
        // Caps code lengths at 15 bits.
        return LengthBuilder.ComputeCodeLengths(Frequency, 15);
    }

    /// <summary>
    /// Extra-bit widths that follow code-length symbols 16, 17 and 18; every other symbol has none.
    /// </summary>
    internal static int GetRepeatExtraBits(int symbol)
    {
        switch (symbol)
        {
            case 16: return 2;
            case 17: return 3;
            case 18: return 7;
            default: return 0;
        }
    }

    /// <summary>
    /// Run-length encodes Count lengths from Offset into one int stream in which each 16, 17 or 18
    /// is followed by its raw extra value, so a reader needs GetRepeatExtraBits to tell symbols
    /// from values. Zero runs of 3..10 use 17, runs of 11..138 use 18, and shorter zero runs stay
    /// literal.
    /// </summary>
    internal static int[] EncodeCodeLengths(int[] CodeLengths, int Offset, int Count)
    {
        IntList Result = new IntList();
        int i = 0;

        while (i < Count)
        {
            if (CodeLengths[Offset + i] == 0)
            {
                int Run = 0;
                // A run stops at 138, the longest that 18 can express; a longer stretch continues
                // in the next pass.
                do
                {
                    Run++;
                } while (i + Run < Count && Run < 138 && CodeLengths[Offset + i + Run] == 0);

                if (Run < 3)
                {
                    if (Run >= 1) Result.Add(0);
                    if (Run >= 2) Result.Add(0);
                }
                else if (Run < 11)
                {
                    Result.Add(17);
                    Result.Add(Run - 3);
                }
                else
                {
                    Result.Add(18);
                    Result.Add(Run - 11);
                }
                i += Run;
            }
            else
            {
                int Value = CodeLengths[Offset + i++];
                Result.Add(Value);

                // Counts up to 6 copies after the emitted value, the most that 16 can carry; fewer
                // than 3 copies are not consumed and come out literally in later passes. Example:
                // [5,5,5,5,5] gives 5, 16, 1.
                int Repeat = 0;
                while (i + Repeat < Count && Repeat < 6 && CodeLengths[Offset + i + Repeat] == Value)
                {
                    Repeat++;
                }

                if (Repeat >= 3)
                {
                    Result.Add(16);
                    Result.Add(Repeat - 3);
                    i += Repeat;
                }
            }
        }

        return Result.ToArray();
    }

    private sealed class LengthBuilder
    {
        /// <summary>
        /// Sorts frequencies ascending while carrying their symbol indices and drops the
        /// zero-frequency prefix of length k. It computes lengths for the rest and scatters them
        /// back by original index. Unused symbols get 0, and a single used symbol gets 1 bit.
        /// </summary>
        internal static int[] ComputeCodeLengths(int[] Frequency, int MaxCodeLength)
        {
            int[] Indices = new int[Frequency.Length];
            int[] MergedFrequency = new int[Frequency.Length];

            for (int i = 0; i < Indices.Length; i++)
            {
                Indices[i] = i;
            }

            Array.Copy(Frequency, MergedFrequency, Frequency.Length);
            // Sorting by keys also reorders Indices, so position i + k still names its symbol.
            Array.Sort(MergedFrequency, Indices);

            int k = 0;
            for (; k < MergedFrequency.Length; k++)
            {
                if (MergedFrequency[k] != 0) break;
            }

            int[] Actives = new int[MergedFrequency.Length - k];
            Array.Copy(MergedFrequency, k, Actives, 0, Actives.Length);

            int[] BitsLengths;
            if (Actives.Length == 0)
            {
                BitsLengths = new int[0];
            }
            else if (Actives.Length == 1)
            {
                BitsLengths = new int[] { 1 };
            }
            else
            {
                BitsLengths = GiveBitLength(Actives, MaxCodeLength);
            }

            var tmpArray = new int[Frequency.Length];
            for (int i = 0; i < BitsLengths.Length; i++)
            {
                tmpArray[Indices[i + k]] = BitsLengths[i];
            }
            return tmpArray;
        }

        /// <summary>
        /// Package-merge over ascending weights: level 0 is the weights, and each higher level
        /// merges the weights with pairwise sums of the level below. Walking down from the top
        /// level, the first 2n-2 items are taken; each leaf taken adds a bit to its symbol, and
        /// each package taken asks for two items at the next level. Example [1,1,3] with
        /// MaxCodeLength 2: level 1 is [1,1,2,3], and all four are taken. That takes one package,
        /// so two items at level 0 give lengths [2,2,1].
        /// </summary>
        private static int[] GiveBitLength(int[] WeightArray, int MaxCodeLength)
        {
            int[][] ReferenceArray = new int[MaxCodeLength][];
            ReferenceArray[0] = WeightArray;

            int[] NodeArray = new int[WeightArray.Length / 2];
            for (int i = 0; i < NodeArray.Length; i++)
            {
                NodeArray[i] = WeightArray[i * 2] + WeightArray[i * 2 + 1];
            }

            for (int i = 1; i < MaxCodeLength; i++)
            {
                int[] ParentArray = GenerateParentTree(NodeArray, WeightArray);
                ReferenceArray[i] = ParentArray;

                NodeArray = new int[ParentArray.Length / 2];
                for (int j = 0; j < NodeArray.Length; j++)
                {
                    NodeArray[j] = ParentArray[j * 2] + ParentArray[j * 2 + 1];
                }
            }

            int[] CallenOffset = new int[WeightArray.Length];
            int CurrentHeight = WeightArray.Length - 1;
            for (int ik = MaxCodeLength - 1; ik >= 0; ik--)
            {
                int[] CallenNodes = ReferenceArray[ik];
                int NodeCallen = 0;
                int Leaf = 0;

                for (int im = 0; im < CurrentHeight * 2; im++)
                {
                    if (Leaf < WeightArray.Length && WeightArray[Leaf] == CallenNodes[im])
                    {
                        CallenOffset[Leaf]++;
                        Leaf++;
                    }
                    else
                    {
                        NodeCallen++;
                    }
                }

                CurrentHeight = NodeCallen;
            }

            return CallenOffset;
        }

        private static int[] GenerateParentTree(int[] SubTree, int[] ChildrenArray)
        {
            int i = 0;
            int j = 0;
            int k = 0;

            var ResultTree = new int[SubTree.Length + ChildrenArray.Length];

            while (j < SubTree.Length && i < ChildrenArray.Length)
            {
                // Merges two ascending arrays; on a tie the ChildrenArray weight goes first.
                if (SubTree[j] < ChildrenArray[i])
                    ResultTree[k++] = SubTree[j++];
                else
                    ResultTree[k++] = ChildrenArray[i++];
            }

            while (j < SubTree.Length)
            {
                ResultTree[k++] = SubTree[j++];
            }

            while (i < ChildrenArray.Length)
            {
                ResultTree[k++] = ChildrenArray[i++];
            }

            return ResultTree;
        }
    }

    private struct TreeEntry
    {
        internal z Node;
        internal ushort Code;
    }
}
