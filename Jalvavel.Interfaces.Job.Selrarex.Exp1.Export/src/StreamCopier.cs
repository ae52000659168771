/*
 * Decompresses a bit-packed stream of Huffman-coded blocks and writes the result to an output
 * stream. CopyStream pulls fixed-size chunks from an Inflater. The Inflater reads block headers
 * through a BitReader and decodes stored, fixed-table or dynamic-table blocks. Every byte it
 * produces also goes into an OutputWindow, so that later back-references can copy earlier output.
 * Decoding can resume: a partly read block, or a back-reference copy cut short by a full caller
 * buffer, continues on the next Read from the state fields the Inflater keeps.
 */
using System;
using System.IO;

internal sealed class StreamCopier
{
    public static void CopyStream(Stream input, Stream output)
    {
        // Output moves in 81920-byte chunks, and the loop ends only when Read returns 0, after the
        // final block is fully emitted.
        byte[] buffer = new byte[81920];
        Inflater inflater = new Inflater(input);
        while (true)
        {
            int read = inflater.Read(buffer, 0, buffer.Length);
            if (read <= 0)
                break;
            output.Write(buffer, 0, read);
        }
    }

    public sealed class Inflater
    {
        /// <summary>
        /// These values are compared against the 3-bit type field that ReadBlockHeader reads.
        /// </summary>
        private const int StoredBlock = 4;
        private const int FixedBlock = 5;
        private const int DynamicBlock = 2;
        private const int EndOfBlock = 256;
        private const int MaxLengthSymbol = 285;
        /// <summary>
        /// XORed with the 16-bit length field of a stored block to give its byte count.
        /// </summary>
        private const int StoredLengthKey = 14106;

        private BitReader bitReader;
        private DeflateTrees trees;
        private bool isLastBlock;
        private int storedRemaining;
        private long blockStartBit;
        private long blockEndBit;
        private bool isFinished;
        /// <summary>
        /// pendingLength and pendingDistance hold the unfinished rest of a back-reference copy that
        /// did not fit in the caller's buffer.
        /// </summary>
        private int pendingLength;
        /// <summary>
        /// Set once end-of-block is decoded in a Huffman block. It is also set for stored blocks,
        /// so that only the stored branch of ReadBlock runs.
        /// </summary>
        private bool blockDone;
        private OutputWindow window = new OutputWindow(32769);
        /// <summary>
        /// -1 means no block is open, so Read parses the next header before decoding.
        /// </summary>
        private int blockType = -1;
        private int pendingDistance = -1;

        public Inflater(Stream input)
        {
            bitReader = new BitReader(input);
        }

        /// <summary>
        /// Fills up to count bytes across block boundaries. It returns fewer than count only after
        /// the last block ends, and 0 from then on.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || isFinished)
                return 0;

            int total = 0;
            while (total < count)
            {
                while (blockType < 0 && !isFinished)
                    isFinished = !ReadBlockHeader();
                if (isFinished)
                    break;

                int read = ReadBlock(buffer, offset + total, count - total);
                // A zero result means the block is exhausted: its stored bytes are used up or
                // end-of-block was reached. Clearing blockType then forces a new header.
                if (read > 0)
                    total += read;
                else
                    blockType = -1;
            }
            return total;
        }

        private bool ReadBlockHeader()
        {
            if (isLastBlock)
                return false;

            blockStartBit = bitReader.bitPosition;
            // The header is a 1-bit last-block flag followed by a 3-bit block type.
            isLastBlock = bitReader.ReadBits(1) > 0;
            blockType = bitReader.ReadBits(3);

            if (blockType == StoredBlock)
            {
                // Stored data starts on a byte boundary. Aligning drops only the rest of the
                // current byte, so ReadRaw can then read straight from the stream.
                bitReader.AlignToByte();
                storedRemaining = bitReader.ReadBits(16) ^ StoredLengthKey;
                trees = null;
                blockDone = true;
            }
            else if (blockType == FixedBlock)
            {
                storedRemaining = 0;
                // Fixed blocks share one prebuilt pair of trees instead of building their own.
                trees = HuffmanTables.Trees;
                blockDone = false;
            }
            else if (blockType == DynamicBlock)
            {
                ValuePair[] literals;
                ValuePair[] distances;
                ReadDynamicTrees(bitReader, out literals, out distances);
                storedRemaining = 0;
                trees = HuffmanTables.BuildTrees(literals, distances);
                blockDone = false;
            }

            blockEndBit = bitReader.bitPosition;
            return true;
        }

        /// <summary>
        /// Writes decoded bytes into buffer starting at offset and returns how many it wrote.
        /// Stored blocks copy min(count, storedRemaining) raw bytes.
        /// </summary>
        private int ReadBlock(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (blockType == StoredBlock)
            {
                if (storedRemaining > 0)
                {
                    int chunk = Math.Min(count, storedRemaining);
                    bitReader.ReadRaw(buffer, offset, chunk);
                    // Stored bytes enter the window too, so back-references in later blocks can
                    // reach them.
                    window.WriteBytes(buffer, offset, chunk);
                    storedRemaining -= chunk;
                    offset += chunk;
                }
            }
            else if (!blockDone)
            {
                // A copy left over from the previous call must finish before new symbols are
                // decoded, or the output would be out of order.
                if (pendingLength > 0)
                    CopyPending(buffer, ref offset, ref count);

                if (count > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(bitReader, trees.LiteralTree);
                        // Leaving blockDone set makes later calls return 0, so Read moves on to
                        // the next header.
                        blockDone = symbol == EndOfBlock;
                        if (blockDone)
                            break;

                        if (symbol < EndOfBlock)
                        {
                            buffer[offset++] = (byte)symbol;
                            window.WriteByte((byte)symbol);
                            count--;
                            continue;
                        }

                        // Symbols 257 to MaxLengthSymbol are lengths, and each is followed by a
                        // distance code.
                        if (symbol <= MaxLengthSymbol)
                        {
                            int length = ReadLength(bitReader, symbol);
                            int distance = ReadDistance(bitReader, trees.DistanceTree);
                            // A distance may not reach past the window or past the bytes produced
                            // so far. For example, after 10 bytes of output, a distance of 11 is
                            // rejected.
                            if (distance <= 0 || distance > window.size || distance > window.totalWritten)
                                throw new InvalidDataException("Back-reference distance is out of range.");
                            pendingDistance = distance;
                            pendingLength = length;
                            // If count runs out first, CopyPending leaves the rest in
                            // pendingLength, and the loop exits because count is 0.
                            CopyPending(buffer, ref offset, ref count);
                        }
                    }
                    while (count > 0);
                }
            }

            blockEndBit = bitReader.bitPosition;
            return offset - start;
        }

        /// <summary>
        /// Copies min(pendingLength, count) bytes. The history slice holds at most distance bytes,
        /// because a length longer than the distance overlaps the bytes being written, and
        /// repeating the slice reproduces that overlap. For example, with distance 2, length 5 and
        /// last bytes "ab", the copy yields "ab", "ab", then "a", giving "ababa".
        /// </summary>
        private void CopyPending(byte[] buffer, ref int offset, ref int count)
        {
            int remaining = Math.Min(pendingLength, count);
            byte[] history = window.GetHistory(pendingDistance, Math.Min(remaining, pendingDistance));
            count -= remaining;
            pendingLength -= remaining;

            while (remaining > history.Length)
            {
                Array.Copy(history, 0, buffer, offset, history.Length);
                offset += history.Length;
                remaining -= history.Length;
                // Each chunk advances the window. A copy resumed on a later call then reads from
                // the new position with the same distance and sees the same repeating pattern.
                window.WriteBytes(history, 0, history.Length);
            }

            Array.Copy(history, 0, buffer, offset, remaining);
            offset += remaining;
            window.WriteBytes(history, 0, remaining);
        }

        /// <summary>
        /// Discards up to count output bytes in 1024-byte steps. It returns false if the data ends
        /// first, and true at once if count is zero or less.
        /// </summary>
        public bool SkipBytes(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
                count -= read;
            return count <= 0;
        }

        /// <summary>
        /// Reads and discards output until the last block has ended.
        /// </summary>
        public void DrainOutput()
        {
            byte[] buffer = new byte[1024];
            while (Read(buffer, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Walks down from the root one bit per level, 1 to Right and 0 to Left, until a leaf is
        /// reached. A missing child means the bits form no valid code.
        /// </summary>
        private static int DecodeSymbol(BitReader reader, HuffmanNode node)
        {
            while (node != null && !node.IsLeaf)
                node = reader.ReadBits(1) > 0 ? node.Right : node.Left;
            if (node == null)
                throw new InvalidDataException("Invalid Huffman code.");
            return node.Symbol;
        }

        /// <summary>
        /// The result is the base length for the symbol plus a raw value extraBits wide.
        /// </summary>
        private static int ReadLength(BitReader reader, int symbol)
        {
            int baseLength;
            int extraBits;
            HuffmanTables.GetLengthExtraBits(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
                return baseLength + reader.ReadBits(extraBits);
            return baseLength;
        }

        private static int ReadDistance(BitReader reader, HuffmanNode tree)
        {
            int code = DecodeSymbol(reader, tree);
            int baseDistance = HuffmanTables.DistanceBases[code];
            int extraBits = HuffmanTables.DistanceExtraBits[code];
            if (extraBits > 0)
                return baseDistance + reader.ReadBits(extraBits);
            return baseDistance;
        }

        /// <summary>
        /// The header gives 5 bits + 257 literal/length codes, 5 bits + 1 distance codes and 4 bits
        /// + 4 code-length codes. For example, the fields 29, 29 and 15 give 286, 30 and 19.
        /// </summary>
        private void ReadDynamicTrees(BitReader reader, out ValuePair[] literals, out ValuePair[] distances)
        {
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = HuffmanTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            // Each 3-bit length lands at the index given by CodeLengthOrder. Positions that are
            // not read stay 0.
            for (int i = 0; i < codeLengthCount; i++)
                codeLengthLengths[order[i]] = reader.ReadBits(3);

            HuffmanNode root = HuffmanTables.BuildTree(HuffmanTables.BuildCodes(codeLengthLengths));
            // Literal and distance lengths are read as one sequence, so a repeat run may cross
            // from one table into the other.
            int[] lengths = ReadCodeLengths(reader, root, literalCount + distanceCount);

            literals = new ValuePair[literalCount];
            for (int i = 0; i < literalCount; i++)
                literals[i].Secondary = lengths[i];
            HuffmanTables.AssignCanonicalCodes(literals);

            distances = new ValuePair[distanceCount];
            for (int i = 0; i < distanceCount; i++)
                distances[i].Secondary = lengths[i + literalCount];
            HuffmanTables.AssignCanonicalCodes(distances);
        }

        private static int[] ReadCodeLengths(BitReader reader, HuffmanNode root, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(reader, root);
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    // Symbol 16 repeats the previous length 3 to 6 times. For example, extra bits
                    // of 2 give 5 copies, and i += 4 plus the loop increment moves past all of
                    // them.
                    int repeat = reader.ReadBits(2) + 3;
                    if (i == 0 || i + repeat > count)
                        throw new InvalidDataException("Invalid code length repeat.");
                    for (int j = 0; j < repeat; j++)
                        lengths[i + j] = lengths[i - 1];
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    // Symbols 17 and 18 denote zero runs of 3 to 10 and 11 to 138. The array is
                    // already zero, so only i advances.
                    int repeat = reader.ReadBits(3) + 3;
                    i += repeat - 1;
                }
                else if (symbol == 18)
                {
                    int repeat = reader.ReadBits(7) + 11;
                    i += repeat - 1;
                }
            }
            return lengths;
        }
    }

    /// <summary>
    /// Delivers bits least-significant first from a 32-bit buffer. bitPosition counts every bit
    /// consumed, including skipped and raw bits.
    /// </summary>
    private sealed class BitReader
    {
        private uint buffer;
        private int consumedBits;
        private int availableBits;
        private Stream stream;
        internal long bitPosition;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        internal int ReadBits(int count)
        {
            bitPosition += count;
            // Whole bytes are fetched only while bits are short, so fewer than 8 unread bits stay
            // buffered afterwards. That is why AlignToByte can simply drop the buffer.
            for (int needed = count - (availableBits - consumedBits); needed > 0; needed -= 8)
            {
                // At end of stream ReadByte returns -1, and the checked cast then throws
                // OverflowException.
                buffer |= checked((uint)stream.ReadByte()) << availableBits;
                availableBits += 8;
            }

            // Masks the low count bits. For example, buffer 0b1011 with consumedBits 1 and count 2
            // gives 0b101 & 3 = 1.
            int value = (int)(buffer >> consumedBits) & ((1 << count) - 1);
            consumedBits += count;

            if (availableBits == consumedBits)
            {
                availableBits = consumedBits = 0;
                buffer = 0u;
                return value;
            }

            if (consumedBits >= 8)
            {
                // Shifting used bytes out keeps room in the 32-bit buffer for new bytes.
                buffer >>= consumedBits;
                availableBits -= consumedBits;
                consumedBits = 0;
            }
            return value;
        }

        internal void AlignToByte()
        {
            if (availableBits != consumedBits)
                bitPosition += availableBits - consumedBits;
            availableBits = consumedBits = 0;
            buffer = 0u;
        }

        internal void ReadRaw(byte[] target, int offset, int count)
        {
            while (count > 0)
            {
                // Stream.Read may return fewer bytes than asked for, so the method loops; a return
                // of 0 means the data ran out.
                int read = stream.Read(target, offset, count);
                if (read <= 0)
                    throw new EndOfStreamException();
                bitPosition += read << 3;
                offset += read;
                count -= read;
            }
        }
    }

    /// <summary>
    /// A circular history of output. position is the next write index and also the oldest byte once
    /// the window is full. totalWritten counts every byte ever written.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] window;
        private int position;
        internal int size;
        internal long totalWritten;

        internal OutputWindow(int size)
        {
            this.size = size;
            window = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            window[position++] = value;
            if (position >= size)
                position = 0;
            totalWritten++;
        }

        internal void WriteBytes(byte[] data, int offset, int count)
        {
            totalWritten += count;

            if (count >= size)
            {
                // When count is at least size, only the last size bytes matter. They are stored
                // from index 0, so position 0 again marks the oldest byte.
                Array.Copy(data, offset + count - size, window, 0, size);
                position = 0;
                return;
            }

            if (position + count > size)
            {
                int tail = size - position;
                int wrapped = position + count - size;
                Array.Copy(data, offset, window, position, tail);
                Array.Copy(data, offset + tail, window, 0, wrapped);
                position = wrapped;
                return;
            }

            Array.Copy(data, offset, window, position, count);
            position += count;
            if (position == size)
                position = 0;
        }

        /// <summary>
        /// Returns length bytes starting distance bytes behind position. The caller keeps length at
        /// or below distance, so the copy never passes position.
        /// </summary>
        internal byte[] GetHistory(int distance, int length)
        {
            byte[] result = new byte[length];
            if (position >= distance)
            {
                Array.Copy(window, position - distance, result, 0, length);
                return result;
            }

            // For example, with size 10, position 3, distance 5 and length 4, tail is 2, so
            // window[8..9] is followed by window[0..1].
            int tail = distance - position;
            if (tail >= length)
            {
                Array.Copy(window, size - tail, result, 0, length);
            }
            else
            {
                Array.Copy(window, size - tail, result, 0, tail);
                Array.Copy(window, 0, result, tail, length - tail);
            }
            return result;
        }
    }
}
