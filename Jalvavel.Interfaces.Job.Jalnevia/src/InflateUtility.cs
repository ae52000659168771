using System;
using System.IO;

internal sealed class InflateUtility
{
    /// <summary>
    /// Decodes the compressed input through an InflateReader and writes each decoded chunk of up to
    /// 81920 bytes to output, stopping when Read returns 0; neither stream is flushed or closed
    /// here.
    /// </summary>
    public static void CopyStream(Stream input, Stream output)
    {
        byte[] array = new byte[81920];
        InflateReader reader = new InflateReader(input);
        int num;
        while ((num = reader.Read(array, 0, array.Length)) > 0)
        {
            output.Write(array, 0, num);
        }
    }

    /// <summary>
    /// Decodes blocks lazily, so output can be pulled in chunks of any size: Read alternates
    /// between reading a block header and draining that block's data, and all decoding state lives
    /// in fields so a block, or a single back-reference, can be left half-finished between calls.
    /// </summary>
    public sealed class InflateReader
    {
        private BitReader bitReader;

        /// <summary>
        /// Holds the most recent decoded bytes for back-references, so copy distances must not
        /// exceed its capacity.
        /// </summary>
        private SlidingWindow window = new SlidingWindow(32769);

        private BlockState blockState;

        /// <summary>
        /// -1 means no block is open and the next Read must parse a header; 3, 1 and 5 select
        /// stored, prebuilt-table and stream-table blocks.
        /// </summary>
        private int blockType = -1;

        /// <summary>
        /// Together with copyRemaining, this keeps a back-reference that did not fit in the
        /// caller's buffer, so the next ReadBlockData can finish it first.
        /// </summary>
        private int copyDistance = -1;

        private bool lastBlock;

        private int storedRemaining;

        private long blockStartBits;

        private long positionBits;

        private bool endOfStream;

        private int copyRemaining;

        /// <summary>
        /// Set once symbol 256 ends a Huffman block; stored blocks set it at the header so only the
        /// stored branch runs for them.
        /// </summary>
        private bool blockEnded;

        public InflateReader(Stream input)
        {
            bitReader = new BitReader(input);
        }

        /// <summary>
        /// Returns fewer than length bytes only when the stream has ended; a block that yields 0
        /// bytes is treated as finished and the loop moves on to the next header.
        /// </summary>
        public int Read(byte[] output, int offset, int length)
        {
            if (length == 0 || endOfStream)
            {
                return 0;
            }
            int result = 0;
            while (result < length)
            {
                while (blockType < 0 && !endOfStream)
                {
                    // ReadBlockHeader returns false only after the block flagged as last, which
                    // ends the stream.
                    endOfStream = !ReadBlockHeader();
                }
                if (endOfStream)
                {
                    break;
                }
                int num = ReadBlockData(output, offset + result, length - result);
                if (num > 0)
                {
                    result += num;
                }
                else
                {
                    blockType = -1;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a 1-bit last-block flag and a 3-bit type, then prepares the state that
        /// ReadBlockData uses for that type.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (lastBlock)
            {
                return false;
            }
            blockStartBits = bitReader.bitsConsumed;
            lastBlock = bitReader.ReadBits(1) > 0;
            blockType = bitReader.ReadBits(3);
            if (blockType == 3)
            {
                // Stored data starts on a byte boundary, and its 16-bit length is XORed with a
                // fixed constant before use.
                bitReader.AlignToByte();
                int num = bitReader.ReadBits(16) ^ 0xD694;
                storedRemaining = num;
                blockState = null;
                blockEnded = true;
            }
            else if (blockType == 1)
            {
                storedRemaining = 0;
                blockState = FixedTables.ae;
                blockEnded = false;
            }
            else if (blockType == 5)
            {
                HuffmanEntry[] literalCodes;
                HuffmanEntry[] distanceCodes;
                // Type 5 reads its own code tables from the stream; type 1 reuses a prebuilt state
                // without reading further bits.
                ReadDynamicTables(bitReader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                blockState = FixedTables.ao(literalCodes, distanceCodes);
                blockEnded = false;
            }
            positionBits = bitReader.bitsConsumed;
            return true;
        }

        /// <summary>
        /// Writes up to length bytes and returns the count; a return of 0 tells Read the block is
        /// exhausted.
        /// </summary>
        private int ReadBlockData(byte[] output, int outOff, int length)
        {
            int start = outOff;
            if (blockType == 3)
            {
                if (storedRemaining > 0)
                {
                    int val = Math.Min(length, storedRemaining);
                    bitReader.ReadBytes(output, outOff, val);
                    window.WriteBytes(output, outOff, val);
                    storedRemaining -= val;
                    length -= val;
                    outOff += val;
                }
            }
            else if (!blockEnded)
            {
                // A pending copy must finish before new symbols are decoded, or output would be
                // written out of order.
                if (copyRemaining > 0)
                {
                    CopyFromWindow(output, ref outOff, ref length);
                }
                if (length > 0)
                {
                    do
                    {
                        int num = DecodeSymbol(bitReader, blockState.bq);
                        // The end-of-block symbol leaves length unused, so the call returns a
                        // short count and the next call returns 0.
                        blockEnded = num == 256;
                        if (blockEnded)
                        {
                            break;
                        }
                        if (num < 256)
                        {
                            output[outOff++] = (byte)num;
                            window.WriteByte((byte)num);
                            length--;
                            continue;
                        }
                        // Symbols 257 to 285 are a length followed by a distance; larger symbols
                        // write nothing and decoding continues.
                        if (num <= 285)
                        {
                            int copyLength = ReadLength(bitReader, num);
                            int distance = ReadDistance(bitReader, blockState.br);
                            copyDistance = distance;
                            copyRemaining = copyLength;
                            // If the copy is longer than the space left, the remainder stays in
                            // copyRemaining for the next call.
                            CopyFromWindow(output, ref outOff, ref length);
                        }
                    }
                    while (length > 0);
                }
            }
            positionBits = bitReader.bitsConsumed;
            return outOff - start;
        }

        /// <summary>
        /// Handles overlapping copies: when the distance is shorter than the count, only distance
        /// bytes are fetched and that chunk is repeated. For example, distance 2 and count 5 after
        /// "ab" writes "ab", "ab", then "a", giving "ababa". Each piece is also appended to the
        /// window so later references see it.
        /// </summary>
        private void CopyFromWindow(byte[] output, ref int outOff, ref int length)
        {
            int num = Math.Min(copyRemaining, length);
            byte[] array = window.GetLastBytes(copyDistance, Math.Min(num, copyDistance));
            // Both counters are reduced up front by the full amount this call will write.
            length -= num;
            copyRemaining -= num;
            while (num > array.Length)
            {
                Array.Copy(array, 0, output, outOff, array.Length);
                outOff += array.Length;
                num -= array.Length;
                window.WriteBytes(array, 0, array.Length);
            }
            Array.Copy(array, 0, output, outOff, num);
            outOff += num;
            window.WriteBytes(array, 0, num);
        }

        /// <summary>
        /// Discards up to length decoded bytes in 1024-byte reads and returns false if the stream
        /// ended first.
        /// </summary>
        public bool Skip(int length)
        {
            byte[] array = new byte[1024];
            int num;
            while (length > 0 && (num = Read(array, 0, Math.Min(1024, length))) > 0)
            {
                length -= num;
            }
            return length <= 0;
        }

        public void Drain()
        {
            byte[] array = new byte[1024];
            int num;
            while ((num = Read(array, 0, 1024)) > 0)
            {
            }
        }

        /// <summary>
        /// Walks the tree one bit at a time, following bp on a 1 bit and bo on a 0 bit, until a
        /// node whose bm is set, and returns that node's bn.
        /// </summary>
        private static int DecodeSymbol(BitReader input, HuffmanTree codes)
        {
            while (codes != null && !codes.bm)
            {
                codes = ((input.ReadBits(1) > 0) ? codes.bp : codes.bo);
            }
            return codes.bn;
        }

        /// <summary>
        /// The base length and extra-bit count come from FixedTables.ar; the extra bits are read as
        /// an unsigned offset added to the base.
        /// </summary>
        private static int ReadLength(BitReader input, int symbol)
        {
            int baseValue;
            int extraBits;
            FixedTables.ar(symbol, out baseValue, out extraBits);
            if (extraBits > 0)
            {
                return baseValue + input.ReadBits(extraBits);
            }
            return baseValue;
        }

        /// <summary>
        /// Decodes a distance symbol with the distance tree, then adds the symbol's extra bits to
        /// its base from the ai and aj tables.
        /// </summary>
        private static int ReadDistance(BitReader input, HuffmanTree codes)
        {
            int num = DecodeSymbol(input, codes);
            int baseValue = FixedTables.ai[num];
            int extraBits = FixedTables.aj[num];
            if (extraBits <= 0)
            {
                return baseValue;
            }
            int extra = input.ReadBits(extraBits);
            return baseValue + extra;
        }

        private void ReadDynamicTables(BitReader input, out HuffmanEntry[] literalCodes, out HuffmanEntry[] distanceCodes)
        {
            // The header gives three counts: literal codes (5 bits plus 257), distance codes (5
            // bits plus 1) and code-length codes (4 bits plus 4). A value of 4 in the last field,
            // for example, means 8 three-bit lengths follow.
            int num = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            int num2 = input.ReadBits(4) + 4;
            int[] order = FixedTables.af;
            int[] array = new int[19];
            // The lengths arrive in the order from FixedTables.af; entries not reached stay 0.
            for (int i = 0; i < num2; i++)
            {
                array[order[i]] = input.ReadBits(3);
            }
            HuffmanTree tree = FixedTables.ap(FixedTables.am(array));
            // The literal and distance lengths are read as one sequence, so a repeat run may cross
            // from one table into the other.
            int[] array2 = ReadCodeLengths(input, tree, num + distanceCount);
            literalCodes = new HuffmanEntry[num];
            for (int i = 0; i < num; i++)
            {
                literalCodes[i].bl = array2[i];
            }
            FixedTables.an(literalCodes);
            distanceCodes = new HuffmanEntry[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].bl = array2[i + num];
            }
            FixedTables.an(distanceCodes);
        }

        /// <summary>
        /// Symbols 0 to 15 are lengths. Symbol 16 repeats the previous length 3 to 6 times, 17
        /// gives 3 to 10 zeros and 18 gives 11 to 138 zeros; for example, 18 with extra value 0
        /// gives 11 zeros. Zeros are not written because new arrays are already zero. Each skip
        /// adds the run minus one, since the loop adds the last one.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader input, HuffmanTree tree, int count)
        {
            int[] array = new int[count];
            for (int num = 0; num < count; num++)
            {
                int symbol = DecodeSymbol(input, tree);
                if (symbol < 16)
                {
                    array[num] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = input.ReadBits(2) + 3;
                    for (int i = 0; i < repeat; i++)
                    {
                        array[num + i] = array[num - 1];
                    }
                    num += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = input.ReadBits(3) + 3;
                    num += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = input.ReadBits(7) + 11;
                    num += zeros - 1;
                }
            }
            return array;
        }
    }

    /// <summary>
    /// Reads bits least-significant first: bitBuffer holds bytes loaded from the stream, bitCount
    /// is how many bits were loaded and bitPosition how many of them were used.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer;

        private int bitPosition;

        private int bitCount;

        private Stream stream;

        internal long bitsConsumed;

        internal BitReader(Stream input)
        {
            stream = input;
        }

        internal int ReadBits(int bits)
        {
            bitsConsumed += bits;
            // Loads whole bytes until enough unused bits exist; with 2 unused bits and a 5-bit
            // request, one byte is loaded.
            for (int num = bits - (bitCount - bitPosition); num > 0; num -= 8)
            {
                // At end of stream ReadByte returns -1, and the checked conversion to uint throws
                // OverflowException instead of loading bits.
                bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
                bitCount += 8;
            }
            int result = (int)(bitBuffer >> bitPosition) & ((1 << bits) - 1);
            bitPosition += bits;
            if (bitCount == bitPosition)
            {
                bitPosition = (bitCount = 0);
                bitBuffer = 0u;
                return result;
            }
            // Shifting out used bytes keeps bitPosition below 8 between calls, so a 16-bit read
            // still fits in the 32-bit buffer.
            if (bitPosition >= 8)
            {
                bitBuffer >>= bitPosition;
                bitCount -= bitPosition;
                bitPosition = 0;
            }
            return result;
        }

        /// <summary>
        /// Drops the unused bits of the current byte and counts them as consumed; bytes are only
        /// loaded whole, so the next read starts on a byte boundary.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitCount != bitPosition)
            {
                bitsConsumed += bitCount - bitPosition;
            }
            bitCount = (bitPosition = 0);
            bitBuffer = 0u;
        }

        /// <summary>
        /// Reads straight from the stream and skips the bit buffer, so it is only correct right
        /// after AlignToByte.
        /// </summary>
        internal void ReadBytes(byte[] buffer, int offset, int length)
        {
            int num;
            while (length > 0 && (num = stream.Read(buffer, offset, length)) > 0)
            {
                bitsConsumed += num << 3;
                offset += num;
                length -= num;
            }
        }
    }

    /// <summary>
    /// A circular buffer where position is the next write index and wraps to 0 at capacity.
    /// </summary>
    private sealed class SlidingWindow
    {
        private byte[] buffer;

        private int position;

        internal int capacity;

        internal long totalWritten;

        internal SlidingWindow(int size)
        {
            capacity = size;
            buffer = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            buffer[position++] = value;
            if (position >= capacity)
            {
                position = 0;
            }
            totalWritten++;
        }

        internal void WriteBytes(byte[] data, int offset, int length)
        {
            totalWritten += length;
            // When more than capacity bytes arrive, only the last capacity bytes are kept,
            // starting at index 0.
            if (length >= capacity)
            {
                Array.Copy(data, offset + length - capacity, buffer, 0, capacity);
                position = 0;
                return;
            }
            // Splits a write that wraps; with capacity 10, position 8 and length 5, two bytes go
            // to 8 and 9, three go to 0 to 2, and position becomes 3.
            if (position + length > capacity)
            {
                int first = capacity - position;
                int rest = position + length - capacity;
                Array.Copy(data, offset, buffer, position, first);
                Array.Copy(data, offset + first, buffer, 0, rest);
                position = rest;
                return;
            }
            Array.Copy(data, offset, buffer, position, length);
            position += length;
            if (position == capacity)
            {
                position = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting dist bytes behind the next write position. With capacity
        /// 10, position 3, dist 5 and length 4, tail is 2, so indexes 8 and 9 and then 0 and 1 are
        /// copied.
        /// </summary>
        internal byte[] GetLastBytes(int dist, int length)
        {
            byte[] result = new byte[length];
            if (position >= dist)
            {
                Array.Copy(buffer, position - dist, result, 0, length);
                return result;
            }
            int tail = dist - position;
            if (tail >= length)
            {
                Array.Copy(buffer, capacity - tail, result, 0, length);
            }
            else
            {
                Array.Copy(buffer, capacity - tail, result, 0, tail);
                Array.Copy(buffer, 0, result, tail, length - tail);
            }
            return result;
        }
    }
}
