/*
 * Decompresses a stream of Huffman-coded blocks from one Stream into another, and also offers four
 * small key-to-value lookup switches. CopyStream wraps the input in an Inflater and pulls chunks
 * until Read returns 0. The Inflater reads each block header through a BitReader and decodes the
 * block as stored bytes, fixed trees or dynamically built trees, emitting literals or
 * back-reference copies. Every produced byte is also appended to an OutputWindow ring buffer so
 * that later matches can read earlier output. Each Inflater creates its own BitReader and
 * OutputWindow, and their bit and window positions carry over between Read calls.
 */
using System;
using System.IO;

internal sealed class DeflateHelpers
{
    /// <summary>
    /// Neither stream is closed or flushed here, so the caller keeps ownership of both.
    /// </summary>
    public static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        Inflater inflater = new Inflater(input);
        int read;
        while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
        {
            // Only the first read bytes of each chunk are written, so a short final chunk adds no
            // stale data from the previous pass.
            output.Write(buffer, 0, read);
        }
    }

    /// <summary>
    /// Returns a fixed negative value for five specific keys and -1 for any other key;
    /// TableConstantB behaves the same way with five keys, C with ten and D with nine.
    /// </summary>
    internal static int TableConstantA(int key)
    {
        switch (key)
        {
            case 12: return -25;
            case 13: return -30;
            case 17: return -26;
            case 19: return -20;
            case 24: return -31;
            default: return -1;
        }
    }

    internal static int TableConstantB(int key)
    {
        switch (key)
        {
            case 11: return -24;
            case 14: return -6;
            case 16: return -7;
            case 18: return -23;
            case 21: return -3;
            default: return -1;
        }
    }

    internal static int TableConstantC(int key)
    {
        switch (key)
        {
            case 37: return -50;
            case 47: return -21;
            case 48: return -22;
            case 50: return -17;
            case 51: return -27;
            case 52: return -10;
            case 53: return -32;
            case 54: return -28;
            case 55: return -29;
            case 65: return -18;
            default: return -1;
        }
    }

    internal static int TableConstantD(int key)
    {
        switch (key)
        {
            case 67: return -127;
            case 68: return -123;
            case 69: return -122;
            case 71: return -113;
            case 73: return -121;
            case 75: return -124;
            case 78: return -110;
            case 81: return -19;
            case 84: return -125;
            default: return -1;
        }
    }

    /// <summary>
    /// Decoding is pull-based, and all progress lives in fields so that a block or a single
    /// back-reference can be split across Read calls. A blockType of -1 means no block is open, so
    /// the next Read must parse a header first.
    /// </summary>
    public sealed class Inflater
    {
        private const int StoredBlockType = 7;
        private const int FixedBlockType = 8;
        private const int DynamicBlockType = 4;

        private BitReader reader;
        private BlockTrees trees;
        private bool isFinalBlock;
        private int storedRemaining;
        private long blockStart;
        private long blockEnd;
        private bool finished;
        private int copyRemaining;
        private bool endOfBlock;
        /// <summary>
        /// The window keeps the most recent 32769 output bytes; InflateBlock rejects any distance
        /// larger than this capacity.
        /// </summary>
        private OutputWindow window = new OutputWindow(32769);
        private int blockType = -1;
        private int copyDistance = -1;

        public Inflater(Stream input)
        {
            reader = new BitReader(input);
        }

        /// <summary>
        /// Fills up to count bytes, opening new blocks as needed. A zero result from InflateBlock
        /// marks the current block as used up, and resetting blockType makes the loop read the next
        /// header. Once the final block is exhausted, ReadBlockHeader returns false, finished
        /// latches and every later call returns 0. A count of 0 returns at once without touching
        /// any state.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || finished)
            {
                return 0;
            }
            int total = 0;
            while (total < count)
            {
                while (blockType < 0 && !finished)
                {
                    finished = !ReadBlockHeader();
                }
                if (finished)
                {
                    break;
                }
                int read = InflateBlock(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    blockType = -1;
                }
            }
            return total;
        }

        /// <summary>
        /// Reads a one-bit final flag and then a four-bit type. It returns false only when the
        /// previous header carried the final flag, so the block marked final is still decoded in
        /// full. blockStart and blockEnd record the bit position before and after the header.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (isFinalBlock)
            {
                return false;
            }
            blockStart = reader.position;
            isFinalBlock = reader.ReadBits(1) > 0;
            blockType = reader.ReadBits(4);
            if (blockType == StoredBlockType)
            {
                // Stored data begins on a byte boundary, so the remaining buffered bits are
                // dropped before the 16-bit length field is read.
                reader.AlignToByte();
                int length = reader.ReadBits(16) ^ 22202;
                storedRemaining = length;
                trees = null;
                // Setting endOfBlock keeps InflateBlock out of the symbol loop. The stored block
                // ends when storedRemaining reaches 0 and InflateBlock returns 0.
                endOfBlock = true;
            }
            else if (blockType == FixedBlockType)
            {
                storedRemaining = 0;
                trees = DeflateTables.FixedTrees;
                endOfBlock = false;
            }
            else if (blockType == DynamicBlockType)
            {
                OffsetPair[] literalCodes, distanceCodes;
                ReadDynamicTrees(reader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                trees = DeflateTables.CreateTrees(literalCodes, distanceCodes);
                endOfBlock = false;
            }
            blockEnd = reader.position;
            return true;
        }

        /// <summary>
        /// Returns the number of bytes placed in buffer during this call. A result of 0 means the
        /// block is finished, either because its stored length is used up or because the
        /// end-of-block symbol was seen on an earlier call. Literal and copied bytes go to both
        /// buffer and window.
        /// </summary>
        private int InflateBlock(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (blockType == StoredBlockType)
            {
                if (storedRemaining > 0)
                {
                    int chunk = Math.Min(count, storedRemaining);
                    // ReadBytes reads straight from the underlying stream, which is valid here
                    // only because AlignToByte has already emptied the bit buffer.
                    reader.ReadBytes(buffer, offset, chunk);
                    window.WriteBytes(buffer, offset, chunk);
                    storedRemaining -= chunk;
                    count -= chunk;
                    offset += chunk;
                }
            }
            else if (!endOfBlock)
            {
                // A match left unfinished because the previous caller's buffer filled up is
                // resumed before any new symbol is decoded.
                if (copyRemaining > 0)
                {
                    CopyMatch(buffer, ref offset, ref count);
                }
                if (count > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(reader, trees.LiteralTree);
                        // If symbol 256 arrives after some bytes were written, this call still
                        // returns those bytes. The next call then skips decoding and returns 0,
                        // which makes Read open the next block.
                        endOfBlock = symbol == 256;
                        if (endOfBlock)
                        {
                            break;
                        }
                        if (symbol < 256)
                        {
                            buffer[offset++] = (byte)symbol;
                            window.WriteByte((byte)symbol);
                            count -= 1;
                            continue;
                        }
                        // Symbols 257 to 285 start a back-reference: a length with optional extra
                        // bits, followed by a distance decoded from the distance tree.
                        if (symbol <= 285)
                        {
                            int length = ReadLength(reader, symbol);
                            int distance = ReadDistance(reader, trees.DistanceTree);
                            if (distance <= 0 || distance > window.capacity)
                            {
                                throw new InvalidDataException("Invalid back-reference distance.");
                            }
                            copyDistance = distance;
                            copyRemaining = length;
                            CopyMatch(buffer, ref offset, ref count);
                        }
                    } while (count > 0);
                }
            }
            blockEnd = reader.position;
            return offset - start;
        }

        /// <summary>
        /// Copies min(copyRemaining, count) bytes of the pending match, and whatever is left stays
        /// in copyRemaining for the next call. When the length exceeds the distance, only distance
        /// bytes are fetched and they are repeated. For example, with a window ending in "ab",
        /// distance 2 and length 5, it fetches "ab", copies "ab" twice in the loop and then "a",
        /// giving "ababa". Each piece is also appended to the window.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int toCopy = Math.Min(copyRemaining, count);
            byte[] previous = window.GetPreviousBytes(copyDistance, Math.Min(toCopy, copyDistance));
            count = count - toCopy;
            copyRemaining -= toCopy;
            while (toCopy > previous.Length)
            {
                Array.Copy(previous, 0, buffer, offset, previous.Length);
                offset = offset + previous.Length;
                toCopy -= previous.Length;
                window.WriteBytes(previous, 0, previous.Length);
            }
            Array.Copy(previous, 0, buffer, offset, toCopy);
            offset = offset + toCopy;
            window.WriteBytes(previous, 0, toCopy);
        }

        /// <summary>
        /// Decodes and discards output in 1 KB steps. It returns true when the full count was
        /// consumed and false if the data ended first; a count of zero or less returns true without
        /// reading.
        /// </summary>
        public bool SkipBytes(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }
            return count <= 0;
        }

        /// <summary>
        /// Decodes and discards everything up to the end of the final block.
        /// </summary>
        public void Drain()
        {
            byte[] buffer = new byte[1024];
            while (Read(buffer, 0, 1024) > 0) ;
        }

        /// <summary>
        /// Walks the tree one bit per level, where 1 goes Right and 0 goes Left. Reaching null
        /// means the bits read so far match no code.
        /// </summary>
        private static int DecodeSymbol(BitReader bits, TreeNode node)
        {
            while (node != null && !node.IsLeaf)
            {
                node = bits.ReadBits(1) > 0 ? node.Right : node.Left;
            }
            if (node == null)
            {
                throw new InvalidDataException("Invalid Huffman code.");
            }
            return node.Value;
        }

        /// <summary>
        /// GetLengthCode supplies the base length and the number of extra bits; the extra bits,
        /// read as an unsigned value, are added to the base.
        /// </summary>
        private static int ReadLength(BitReader bits, int symbol)
        {
            int baseLength, extraBits;
            DeflateTables.GetLengthCode(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                return baseLength + bits.ReadBits(extraBits);
            }
            return baseLength;
        }

        private static int ReadDistance(BitReader bits, TreeNode tree)
        {
            int code = DecodeSymbol(bits, tree);
            // Checks the decoded code against both tables before indexing either one.
            if (code < 0 || code >= DeflateTables.DistanceBase.Length || code >= DeflateTables.DistanceExtraBits.Length)
            {
                throw new InvalidDataException("Invalid distance code.");
            }
            int baseDistance = DeflateTables.DistanceBase[code];
            int extraBits = DeflateTables.DistanceExtraBits[code];
            if (extraBits > 0)
            {
                return baseDistance + bits.ReadBits(extraBits);
            }
            return baseDistance;
        }

        /// <summary>
        /// The header gives 257 to 288 literal lengths (5 bits plus 257), 1 to 32 distance lengths
        /// (5 bits plus 1) and 4 to 19 code-length lengths (4 bits plus 4). The 3-bit code-length
        /// lengths are stored in CodeLengthOrder's permuted slots, and slots not listed stay 0. One
        /// combined run of lengths is then decoded and split into the literal and distance sets,
        /// and AssignCodes derives codes from the lengths.
        /// </summary>
        private void ReadDynamicTrees(BitReader bits, out OffsetPair[] literalCodes, out OffsetPair[] distanceCodes)
        {
            int literalCount = bits.ReadBits(5) + 257;
            int distanceCount = bits.ReadBits(5) + 1;
            int codeLengthCount = bits.ReadBits(4) + 4;
            int[] order = DeflateTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengthLengths[order[i]] = bits.ReadBits(3);
            }
            TreeNode codeLengthTree = DeflateTables.BuildTree(DeflateTables.BuildCodes(codeLengthLengths));
            int[] lengths = ReadCodeLengths(bits, codeLengthTree, literalCount + distanceCount);
            literalCodes = new OffsetPair[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                // Only Second is filled in, with the code length, before AssignCodes runs.
                literalCodes[i].Second = lengths[i];
            }
            DeflateTables.AssignCodes(literalCodes);
            distanceCodes = new OffsetPair[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].Second = lengths[i + literalCount];
            }
            DeflateTables.AssignCodes(distanceCodes);
        }

        /// <summary>
        /// Symbols 0 to 15 are lengths taken as they are. Symbol 16 repeats the previous length 3
        /// to 6 times, 17 writes 3 to 10 zeros and 18 writes 11 to 138 zeros. Zero runs only
        /// advance i, because the new array already holds zeros. For example, symbol 17 at i=4 with
        /// extra bits 2 gives 5 zeros: i becomes 8 and then 9 after the loop increment, covering
        /// indexes 4 to 8. Runs that would pass count are rejected, and so is a repeat at index 0,
        /// which has no previous length.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader bits, TreeNode tree, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(bits, tree);
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = bits.ReadBits(2) + 3;
                    if (i == 0 || i + repeat > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat.");
                    }
                    for (int j = 0; j < repeat; j++)
                    {
                        lengths[i + j] = lengths[i - 1];
                    }
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = bits.ReadBits(3) + 3;
                    if (i + zeros > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat.");
                    }
                    i += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = bits.ReadBits(7) + 11;
                    if (i + zeros > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat.");
                    }
                    i += zeros - 1;
                }
            }
            return lengths;
        }
    }

    /// <summary>
    /// Supplies bits least-significant first. buffer holds bitCount loaded bits, of which
    /// bitPosition are already consumed, and position counts every bit consumed so far.
    /// </summary>
    private sealed class BitReader
    {
        private uint buffer;
        private int bitPosition;
        private int bitCount;
        private Stream stream;
        internal long position;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Loads whole bytes only as needed. For example, a 3-bit read on an empty buffer loads one
        /// byte, returns its low 3 bits and keeps 5. At end of stream, ReadByte gives -1 and the
        /// checked uint conversion throws OverflowException.
        /// </summary>
        internal int ReadBits(int count)
        {
            position += count;
            for (int missing = count - (bitCount - bitPosition); missing > 0; missing -= 8)
            {
                buffer |= checked((uint)stream.ReadByte()) << bitCount;
                bitCount += 8;
            }
            int result = (int)(buffer >> bitPosition) & ((1 << count) - 1);
            bitPosition += count;
            // When every loaded bit has been consumed, the state is cleared; otherwise, once 8 or
            // more bits are consumed, the buffer is shifted down so that new bytes still fit in 32
            // bits.
            if (bitCount == bitPosition)
            {
                bitCount = bitPosition = 0;
                buffer = 0;
                return result;
            }
            if (bitPosition >= 8)
            {
                buffer >>= bitPosition;
                bitCount -= bitPosition;
                bitPosition = 0;
            }
            return result;
        }

        /// <summary>
        /// Discards the buffered unread bits but adds them to position, so that position still
        /// reflects the bits skipped.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitCount != bitPosition)
            {
                position += bitCount - bitPosition;
            }
            bitCount = bitPosition = 0;
            buffer = 0;
        }

        /// <summary>
        /// Bypasses the bit buffer and adds 8 bits to position for each byte. It stops early if the
        /// stream returns 0.
        /// </summary>
        internal void ReadBytes(byte[] data, int offset, int count)
        {
            int read;
            while (count > 0 && (read = stream.Read(data, offset, count)) > 0)
            {
                position += read << 3;
                offset += read;
                count -= read;
            }
        }
    }

    /// <summary>
    /// Ring buffer of the most recent capacity output bytes. writePosition is the next slot to
    /// write, and totalWritten counts every byte ever written.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] buffer;
        private int writePosition;
        internal int capacity;
        internal long totalWritten;

        internal OutputWindow(int capacity)
        {
            this.capacity = capacity;
            buffer = new byte[capacity];
        }

        internal void WriteByte(byte value)
        {
            buffer[writePosition++] = value;
            if (writePosition >= capacity)
            {
                writePosition = 0;
            }
            totalWritten++;
        }

        internal void WriteBytes(byte[] data, int offset, int count)
        {
            totalWritten += count;
            // A chunk as large as the window keeps only its last capacity bytes, placed in order
            // from index 0. Because writePosition becomes 0, the oldest byte is the next one
            // overwritten.
            if (count >= capacity)
            {
                Array.Copy(data, offset + count - capacity, buffer, 0, capacity);
                writePosition = 0;
                return;
            }
            // Splits a write that wraps. For example, capacity 10, writePosition 8 and count 5 put
            // 2 bytes at 8 to 9 and 3 bytes at 0 to 2, leaving writePosition at 3.
            if (writePosition + count > capacity)
            {
                int firstPart = capacity - writePosition;
                int secondPart = writePosition + count - capacity;
                Array.Copy(data, offset, buffer, writePosition, firstPart);
                Array.Copy(data, offset + firstPart, buffer, 0, secondPart);
                writePosition = secondPart;
                return;
            }
            Array.Copy(data, offset, buffer, writePosition, count);
            writePosition += count;
            if (writePosition == capacity)
            {
                writePosition = 0;
            }
        }

        /// <summary>
        /// Reads count bytes starting distance back from writePosition and wraps to the end of the
        /// array when needed. For example, capacity 10, writePosition 2, distance 5 and count 4
        /// give tail 3, which copies indexes 7 to 9 and then index 0.
        /// </summary>
        internal byte[] GetPreviousBytes(int distance, int count)
        {
            byte[] result = new byte[count];
            if (writePosition >= distance)
            {
                Array.Copy(buffer, writePosition - distance, result, 0, count);
                return result;
            }
            int tail = distance - writePosition;
            if (tail >= count)
            {
                Array.Copy(buffer, capacity - tail, result, 0, count);
            }
            else
            {
                Array.Copy(buffer, capacity - tail, result, 0, tail);
                Array.Copy(buffer, 0, result, tail, count - tail);
            }
            return result;
        }
    }
}
