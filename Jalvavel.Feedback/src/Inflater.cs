/*
 * Decompresses a bit stream made of blocks into an output stream, with Inflate pulling 81920-byte
 * chunks from a DeflateDecoder until it yields nothing. The decoder reads each block header
 * through a BitReader and picks a table set for the block. It then either passes raw bytes through
 * or decodes literal and match symbols by walking Huffman trees. Every produced byte is also
 * written to an OutputWindow ring buffer so later back-references can copy from it. A match that
 * does not fit the caller's buffer is kept in matchLength and matchDistance and finished on the
 * next Read.
 */
using System;
using System.IO;

internal sealed class Inflater
{
    /// <summary>
    /// Read returns 0 only once the decoder has finished, so the loop ends at the end of the final
    /// block; the output stream is written to but not flushed or closed here.
    /// </summary>
    public static void Inflate(Stream input, Stream output)
    {
        byte[] buf = new byte[81920];
        DeflateDecoder inflater = new DeflateDecoder(input);
        int n;

        while ((n = inflater.Read(buf, 0, buf.Length)) > 0)
        {
            output.Write(buf, 0, n);
        }
    }

    /// <summary>
    /// blockType of -1 means no block is in progress, which makes the next Read fetch a new header
    /// before decoding.
    /// </summary>
    public sealed class DeflateDecoder
    {
        private const int StoredBlock = 3;
        private const int FixedBlock = 14;
        private const int DynamicBlock = 7;
        private const int StoredLengthMask = 64945;
        private const int EndOfBlock = 256;
        private const int MaxLengthSymbol = 285;

        private BitReader reader;
        private BlockTables tables;
        private bool finalBlock;
        private int storedRemaining;
        private long blockStart;
        private long position;
        private bool finished;
        /// <summary>
        /// Bytes of the current match still to be copied, carried across Read calls when the
        /// caller's buffer fills first.
        /// </summary>
        private int matchLength;
        private bool blockEnded;
        private OutputWindow window = new OutputWindow(32769);
        private int blockType = -1;
        private int matchDistance = -1;

        public DeflateDecoder(Stream stream)
        {
            reader = new BitReader(stream);
        }

        /// <summary>
        /// Fills up to length bytes, crossing block boundaries as needed; a zero result from
        /// ReadBlock marks the block as spent. For example, asking for 100 bytes when the current
        /// block holds 40 gives 40, then 0 (blockType reset), then a new header and up to 60 more
        /// from the next block.
        /// </summary>
        public int Read(byte[] buffer, int offset, int length)
        {
            if (length == 0 || finished)
            {
                return 0;
            }
            int result = 0;
            while (result < length)
            {
                while (blockType < 0 && !finished)
                {
                    // ReadBlockHeader returns false only when the previously read header carried
                    // the final flag, so the decoder stops after the final block is exhausted.
                    finished = !ReadBlockHeader();
                }
                if (finished)
                {
                    break;
                }
                int read = ReadBlock(buffer, offset + result, length - result);
                if (read > 0)
                {
                    result += read;
                }
                else
                {
                    blockType = -1;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a 1-bit final flag and a 4-bit type; for stored blocks the bit reader is aligned
        /// to a byte boundary first, because the 16-bit length and the payload are read as whole
        /// bytes.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (finalBlock)
            {
                return false;
            }
            blockStart = reader.totalBits;
            finalBlock = reader.ReadBits(1) > 0;
            blockType = reader.ReadBits(4);
            if (blockType == StoredBlock)
            {
                reader.AlignToByte();
                // The 16-bit field is combined with StoredLengthMask by XOR to give the byte count
                // of the stored payload.
                storedRemaining = reader.ReadBits(16) ^ StoredLengthMask;
                tables = null;
                blockEnded = true;
            }
            else if (blockType == FixedBlock)
            {
                storedRemaining = 0;
                tables = DeflateTables.FixedTables;
                blockEnded = false;
            }
            else if (blockType == DynamicBlock)
            {
                HuffmanCode[] literalCodes;
                HuffmanCode[] distanceCodes;
                ReadDynamicTables(reader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                tables = DeflateTables.CreateTables(literalCodes, distanceCodes);
                blockEnded = false;
            }
            position = reader.totalBits;
            return true;
        }

        /// <summary>
        /// Returns how many bytes it put into buffer; every byte also goes into the window so
        /// matches in this or later blocks can refer back to it.
        /// </summary>
        private int ReadBlock(byte[] buffer, int offset, int length)
        {
            int start = offset;
            if (blockType == StoredBlock)
            {
                if (storedRemaining > 0)
                {
                    int count = Math.Min(length, storedRemaining);
                    reader.ReadRawBytes(buffer, offset, count);
                    window.WriteBytes(buffer, offset, count);
                    storedRemaining -= count;
                    length -= count;
                    offset += count;
                }
            }
            else if (!blockEnded)
            {
                if (matchLength > 0)
                {
                    // A match left unfinished by the previous call must be completed before any
                    // new symbol is decoded, or its bytes would be emitted out of order.
                    CopyMatch(buffer, ref offset, ref length);
                }
                if (length > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(reader, tables.LiteralTree);
                        // blockEnded stays set, so the next call returns 0 at once, which Read
                        // treats as the end of the block.
                        blockEnded = symbol == EndOfBlock;
                        if (blockEnded)
                        {
                            break;
                        }
                        // Symbols below 256 are literal bytes; symbols from 257 up to
                        // MaxLengthSymbol start a match: a length code followed by a distance
                        // code.
                        if (symbol < EndOfBlock)
                        {
                            buffer[offset++] = (byte)symbol;
                            window.WriteByte((byte)symbol);
                            length--;
                            continue;
                        }
                        if (symbol <= MaxLengthSymbol)
                        {
                            int matchLen = ReadLength(reader, symbol);
                            int distance = ReadDistance(reader, tables.DistanceTree);
                            matchDistance = distance;
                            matchLength = matchLen;
                            CopyMatch(buffer, ref offset, ref length);
                        }
                    }
                    while (length > 0);
                }
            }
            position = reader.totalBits;
            return offset - start;
        }

        /// <summary>
        /// Copies min(matchLength, length) bytes and leaves the remainder in matchLength. The
        /// history chunk is capped at matchDistance bytes because, for a shorter distance, the rest
        /// of the match repeats bytes the match itself produces. Example: window ending "ab",
        /// distance 2, length 5: chunk is "ab", the loop emits "ab" twice, and the final copy adds
        /// "a", giving "ababa".
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int length)
        {
            int count = Math.Min(matchLength, length);
            byte[] chunk = window.CopyFromHistory(matchDistance, Math.Min(count, matchDistance));
            length = length - count;
            matchLength -= count;
            while (count > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset = offset + chunk.Length;
                count -= chunk.Length;
                window.WriteBytes(chunk, 0, chunk.Length);
            }
            Array.Copy(chunk, 0, buffer, offset, count);
            offset = offset + count;
            window.WriteBytes(chunk, 0, count);
        }

        /// <summary>
        /// Decodes and discards; returns true when count bytes were consumed, false when the stream
        /// ended first.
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

        public void Drain()
        {
            byte[] buffer = new byte[1024];
            while (Read(buffer, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Walks the tree one bit at a time, a 1 bit going to One and a 0 bit to Zero, until it
        /// reaches a leaf whose Value is the symbol.
        /// </summary>
        private static int DecodeSymbol(BitReader input, HuffmanTree node)
        {
            while (node != null && !node.IsLeaf)
            {
                node = input.ReadBits(1) > 0 ? node.One : node.Zero;
            }
            return node.Value;
        }

        /// <summary>
        /// The length symbol selects a base length and a count of extra bits, and the extra bits
        /// are added to that base.
        /// </summary>
        private static int ReadLength(BitReader input, int symbol)
        {
            int baseLength;
            int extraBits;
            DeflateTables.GetLengthBase(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                return baseLength + input.ReadBits(extraBits);
            }
            return baseLength;
        }

        private static int ReadDistance(BitReader input, HuffmanTree tree)
        {
            int symbol = DecodeSymbol(input, tree);
            int baseDistance = DeflateTables.DistanceBase[symbol];
            int extraBits = DeflateTables.DistanceExtraBits[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }
            int extra = input.ReadBits(extraBits);
            return baseDistance + extra;
        }

        /// <summary>
        /// The header counts come from 5, 5 and 4 bits offset by 257, 1 and 4; a literal field of
        /// 29 gives 286 literal codes. The 3-bit code-length lengths are stored at positions taken
        /// from CodeLengthOrder, and unlisted positions stay 0.
        /// </summary>
        private void ReadDynamicTables(BitReader input, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
        {
            int literalCount = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            int codeLengthCount = input.ReadBits(4) + 4;
            int[] order = DeflateTables.CodeLengthOrder;
            int[] codeLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengths[order[i]] = input.ReadBits(3);
            }
            HuffmanTree codeLengthTree = DeflateTables.BuildTree(DeflateTables.CreateCodes(codeLengths));
            // One run of lengths covers both alphabets: the first literalCount entries belong to
            // literal codes and the rest to distance codes.
            int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);

            literalCodes = new HuffmanCode[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].Length = lengths[i];
            }
            DeflateTables.AssignCodes(literalCodes);

            distanceCodes = new HuffmanCode[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].Length = lengths[i + literalCount];
            }
            DeflateTables.AssignCodes(distanceCodes);
        }

        /// <summary>
        /// Symbols 0-15 are lengths themselves. Symbol 16 repeats the previous length 3-6 times, 17
        /// gives 3-10 zeros and 18 gives 11-138 zeros. Zeros only advance i because the array
        /// starts zeroed, and the extra -1 offsets the loop's own increment. Example: symbol 18
        /// with extra bits 5 skips 16 entries.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader input, HuffmanTree tree, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(input, tree);
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = input.ReadBits(2) + 3;
                    for (int j = 0; j < repeat; j++)
                    {
                        lengths[i + j] = lengths[i - 1];
                    }
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = input.ReadBits(3) + 3;
                    i += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = input.ReadBits(7) + 11;
                    i += zeros - 1;
                }
            }
            return lengths;
        }
    }

    /// <summary>
    /// Bits are consumed least significant first: bitPosition is the next unread bit, bitCount the
    /// number of bits loaded, and totalBits the running count of consumed bits.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer;
        private int bitPosition;
        private int bitCount;
        private Stream stream;
        internal long totalBits;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        internal int ReadBits(int count)
        {
            totalBits += count;
            for (int needed = count - (bitCount - bitPosition); needed > 0; needed -= 8)
            {
                // Stream.ReadByte returns -1 at end of input, and the checked cast turns that into
                // an OverflowException rather than loading bits.
                bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
                bitCount += 8;
            }
            // The mask keeps the low count bits; for count 3 it is 7.
            int result = (int)(bitBuffer >> bitPosition) & ((1 << count) - 1);
            bitPosition += count;
            if (bitCount == bitPosition)
            {
                bitCount = bitPosition = 0;
                bitBuffer = 0u;
                return result;
            }
            // Shifting out consumed whole bytes keeps loaded bits within the 32-bit buffer for the
            // next load.
            if (bitPosition >= 8)
            {
                bitBuffer >>= bitPosition;
                bitCount -= bitPosition;
                bitPosition = 0;
            }
            return result;
        }

        /// <summary>
        /// Drops any loaded but unread bits, still counting them in totalBits, so the next read
        /// starts on a fresh byte from the stream.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitCount != bitPosition)
            {
                totalBits += bitCount - bitPosition;
            }
            bitCount = bitPosition = 0;
            bitBuffer = 0u;
        }

        /// <summary>
        /// Bypasses the bit buffer, so it is only meaningful after AlignToByte; totalBits grows by
        /// 8 per byte the stream actually returned.
        /// </summary>
        internal void ReadRawBytes(byte[] buffer, int offset, int count)
        {
            int read = stream.Read(buffer, offset, count);
            totalBits += read << 3;
        }
    }

    /// <summary>
    /// Ring buffer of recent output; position is the next write index and wraps to 0 at size.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] buffer;
        private int position;
        internal int size;
        internal long totalWritten;

        internal OutputWindow(int size)
        {
            this.size = size;
            buffer = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            buffer[position++] = value;
            if (position >= size)
            {
                position = 0;
            }
            totalWritten++;
        }

        /// <summary>
        /// When count reaches size, only the last size bytes are kept, stored from index 0.
        /// Otherwise a write that crosses the end is split: with size 10, position 8 and count 5,
        /// two bytes go to 8-9, three to 0-2, and position becomes 3.
        /// </summary>
        internal void WriteBytes(byte[] bytes, int offset, int count)
        {
            totalWritten += count;
            if (count >= size)
            {
                Array.Copy(bytes, offset + count - size, buffer, 0, size);
                position = 0;
                return;
            }
            if (position + count > size)
            {
                int first = size - position;
                int rest = position + count - size;
                Array.Copy(bytes, offset, buffer, position, first);
                Array.Copy(bytes, offset + first, buffer, 0, rest);
                position = rest;
                return;
            }
            Array.Copy(bytes, offset, buffer, position, count);
            position += count;
            if (position == size)
            {
                position = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance bytes before position, and callers keep length no
        /// larger than distance. With size 10, position 3, distance 5 and length 4, wrapped is 2,
        /// so bytes 8-9 are followed by bytes 0-1.
        /// </summary>
        internal byte[] CopyFromHistory(int distance, int length)
        {
            byte[] result = new byte[length];
            if (position >= distance)
            {
                Array.Copy(buffer, position - distance, result, 0, length);
                return result;
            }
            int wrapped = distance - position;
            if (wrapped >= length)
            {
                Array.Copy(buffer, size - wrapped, result, 0, length);
                return result;
            }
            Array.Copy(buffer, size - wrapped, result, 0, wrapped);
            Array.Copy(buffer, 0, result, wrapped, length - wrapped);
            return result;
        }
    }
}
