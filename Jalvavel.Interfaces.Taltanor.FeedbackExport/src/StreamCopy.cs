/*
 * Decompresses a DEFLATE-style bit stream whose block headers carry a 3-bit type (5 stored, 1
 * prebuilt tables, 3 dynamic Huffman codes) and writes the result to another stream. CopyStream
 * pulls output from an Inflater in fixed chunks. The Inflater parses block headers through one
 * BitReader, decodes literals and back-references, and records every produced byte in an
 * OutputWindow so later matches can copy from history. The BitReader serves both bit reads and,
 * after alignment, raw byte reads from the same stream. Match state left unfinished when the
 * caller's buffer fills is kept and resumed on the next Read.
 */
using System;
using System.IO;

internal sealed class StreamCopy
{
    public static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        Inflater inflater = new Inflater(input);
        while (true)
        {
            // Read returns fewer than requested only when the data ends, so a short chunk is still
            // written and only 0 stops the loop.
            int num = inflater.Read(buffer, 0, buffer.Length);
            if (num <= 0)
            {
                break;
            }
            output.Write(buffer, 0, num);
        }
    }

    public sealed class Inflater
    {
        private BitReader bitReader;
        private l tables;
        /// <summary>
        /// Once the header bit marks the final block, the next header request reports end of stream
        /// instead of reading more bits.
        /// </summary>
        private bool finalBlock;
        /// <summary>
        /// Bytes still to be copied from the current stored block.
        /// </summary>
        private int storedRemaining;
        /// <summary>
        /// Receives every output byte, so back-references can reach up to 32769 bytes behind the
        /// current position.
        /// </summary>
        private OutputWindow window = new OutputWindow(32769);
        /// <summary>
        /// -1 means no block is active, and the next Read must parse a header before decoding.
        /// </summary>
        private int blockType = -1;
        /// <summary>
        /// Distance of the pending match; kept with copyLength so a match cut off by a full caller
        /// buffer resumes on the next call.
        /// </summary>
        private int copyDistance = -1;
        private long blockStartBits;
        private long blockEndBits;
        private bool endOfStream;
        private int copyLength;
        /// <summary>
        /// True when the block has nothing left to decode: set by end-of-block symbol 256, and set
        /// at once for stored blocks so only storedRemaining drives them.
        /// </summary>
        private bool blockDone;

        public Inflater(Stream input)
        {
            bitReader = new BitReader(input);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // A zero or negative count returns 0 without touching the bit stream.
            if (count == 0 || endOfStream)
            {
                return 0;
            }
            int num = 0;
            if (0 < count)
            {
                do
                {
                    if (blockType < 0)
                    {
                        endOfStream = !ReadBlockHeader();
                    }
                    if (endOfStream)
                    {
                        break;
                    }
                    // A result of 0 means the current block is exhausted; blockType is reset so
                    // the next pass reads a new header.
                    int num2 = InflateBlock(buffer, offset + num, count - num);
                    if (num2 <= 0)
                    {
                        blockType = -1;
                        continue;
                    }
                    num += num2;
                }
                while (num < count);
            }
            return num;
        }

        private bool ReadBlockHeader()
        {
            if (finalBlock)
            {
                return false;
            }
            blockStartBits = bitReader.bitPosition;
            // One flag bit, then 3 type bits; both are read least-significant bit first.
            finalBlock = bitReader.ReadBits(1) > 0;
            blockType = bitReader.ReadBits(3);
            if (blockType == 5)
            {
                // Stored data starts on a byte boundary. After the 16-bit read below the bit
                // buffer is empty again, so ReadBytes can read the stream directly.
                bitReader.AlignToByte();
                // The stored byte count is the 16-bit field XORed with a fixed constant.
                storedRemaining = bitReader.ReadBits(16) ^ 15402;
                tables = null;
                blockDone = true;
            }
            else if (blockType == 1)
            {
                storedRemaining = 0;
                tables = DeflateTables.ai;
                blockDone = false;
            }
            else if (blockType == 3)
            {
                HuffmanCode[] literalCodes;
                HuffmanCode[] distanceCodes;
                ReadDynamicCodes(bitReader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                tables = DeflateTables.at(literalCodes, distanceCodes);
                blockDone = false;
            }
            blockEndBits = bitReader.bitPosition;
            return true;
        }

        /// <summary>
        /// Returns the number of bytes written into buffer; it returns 0 only when the block has no
        /// more output, which Read treats as the end of the block.
        /// </summary>
        private int InflateBlock(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (blockType == 5)
            {
                if (storedRemaining > 0)
                {
                    int num = Math.Min(count, storedRemaining);
                    bitReader.ReadBytes(buffer, offset, num);
                    window.Write(buffer, offset, num);
                    storedRemaining -= num;
                    count -= num;
                    offset += num;
                }
            }
            else if (!blockDone)
            {
                if (copyLength > 0)
                {
                    // Finishes a match left over from the previous call before decoding new
                    // symbols.
                    CopyMatch(buffer, ref offset, ref count);
                }
                if (count > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(bitReader, tables.bu);
                        blockDone = (symbol == 256);
                        if (blockDone)
                        {
                            break;
                        }
                        if (symbol < 256)
                        {
                            buffer[offset++] = (byte)symbol;
                            window.WriteByte((byte)symbol);
                            count--;
                            continue;
                        }
                        // Symbols 257 to 285 are lengths; a distance symbol follows, and the match
                        // is copied at once, possibly only in part if count runs out.
                        if (symbol <= 285)
                        {
                            int length = DecodeLength(bitReader, symbol);
                            int distance = DecodeDistance(bitReader, tables.bv);
                            copyDistance = distance;
                            copyLength = length;
                            CopyMatch(buffer, ref offset, ref count);
                        }
                    }
                    while (count > 0);
                }
            }
            blockEndBits = bitReader.bitPosition;
            return offset - start;
        }

        /// <summary>
        /// Copies min(copyLength, count) bytes from history. When the distance is shorter than the
        /// length, the history slice is repeated: distance 3, length 7 copies 3, 3 and then 1 byte,
        /// each appended to the window as it goes.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int num = Math.Min(copyLength, count);
            byte[] history = window.GetHistory(copyDistance, Math.Min(num, copyDistance));
            count -= num;
            copyLength -= num;
            while (num > history.Length)
            {
                Array.Copy(history, 0, buffer, offset, history.Length);
                offset += history.Length;
                num -= history.Length;
                window.Write(history, 0, history.Length);
            }
            Array.Copy(history, 0, buffer, offset, num);
            offset += num;
            window.Write(history, 0, num);
        }

        /// <summary>
        /// Discards up to count decoded bytes; returns false if the data ended before count bytes
        /// were skipped.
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
        /// Walks the tree one bit at a time, taking bt on a 1 bit and bs on a 0 bit, until a node
        /// with bq set, and returns its br.
        /// </summary>
        private static int DecodeSymbol(BitReader reader, HuffmanNode node)
        {
            while (node != null && !node.bq)
            {
                node = ((reader.ReadBits(1) > 0) ? node.bt : node.bs);
            }
            return node.br;
        }

        private static int DecodeLength(BitReader reader, int symbol)
        {
            int baseLength;
            int extraBits;
            DeflateTables.aw(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                // The extra bits are read as an unsigned number and added to the base length.
                return baseLength + reader.ReadBits(extraBits);
            }
            return baseLength;
        }

        private static int DecodeDistance(BitReader reader, HuffmanNode node)
        {
            int symbol = DecodeSymbol(reader, node);
            int baseDistance = DeflateTables.am[symbol];
            int extraBits = DeflateTables.an[symbol];
            if (extraBits > 0)
            {
                return baseDistance + reader.ReadBits(extraBits);
            }
            return baseDistance;
        }

        private void ReadDynamicCodes(BitReader reader, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
        {
            // The header gives 257 to 288 literal/length lengths, 1 to 32 distance lengths and 4
            // to 19 code-length lengths, each field stored minus its minimum.
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = DeflateTables.aj;
            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                // Each 3-bit length goes to the index named by the next entry of aj; indices never
                // reached stay 0.
                codeLengthLengths[order[i]] = reader.ReadBits(3);
            }
            HuffmanNode codeLengthTree = DeflateTables.au(DeflateTables.aq(codeLengthLengths));
            // Literal and distance lengths come as one sequence, so repeats may run across the
            // boundary between the two parts.
            int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
            literalCodes = new HuffmanCode[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].bp = lengths[i];
            }
            DeflateTables.ar(literalCodes);
            distanceCodes = new HuffmanCode[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].bp = lengths[i + literalCount];
            }
            DeflateTables.ar(distanceCodes);
        }

        /// <summary>
        /// Symbols below 16 are literal lengths. 16 repeats the previous length 3 to 6 times; 17
        /// and 18 leave 3 to 10 or 11 to 138 zeros by skipping, since the array starts zeroed. For
        /// example, 18 with extra bits 5 skips 16 entries.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader reader, HuffmanNode tree, int count)
        {
            int[] lengths = new int[count];
            int index = 0;
            while (index < count)
            {
                int symbol = DecodeSymbol(reader, tree);
                if (symbol < 16)
                {
                    lengths[index] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = reader.ReadBits(2) + 3;
                    for (int i = 0; i < repeat; i++)
                    {
                        lengths[index + i] = lengths[index - 1];
                    }
                    // The loop's index++ adds the last step of the run.
                    index += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int repeat = reader.ReadBits(3) + 3;
                    index += repeat - 1;
                }
                else if (symbol == 18)
                {
                    int repeat = reader.ReadBits(7) + 11;
                    index += repeat - 1;
                }
                index++;
            }
            return lengths;
        }

        /// <summary>
        /// Maps a few input codes to fixed negative results: 93 gives -58, 108 gives -60, 109 -7,
        /// 110 -28, 113 -59, 114 -5, and every other code gives -1.
        /// </summary>
        internal static int TranslateCode(int code)
        {
            if (code == 93)
            {
                return -58;
            }
            switch (code - 108)
            {
            case 0:
                return -60;
            case 1:
                return -7;
            case 2:
                return -28;
            case 5:
                return -59;
            case 6:
                return -5;
            }
            return -1;
        }
    }

    /// <summary>
    /// Buffers bits least-significant first in a uint and refills one byte at a time only when a
    /// read needs more bits.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer;
        private int bitsConsumed;
        private int bitsAvailable;
        private Stream stream;
        internal long bitPosition;

        internal BitReader(Stream input)
        {
            stream = input;
        }

        /// <summary>
        /// If the byte 0xB4 (10110100) is buffered, ReadBits(3) returns 4 and leaves 5 bits unread.
        /// At end of stream ReadByte gives -1, and the checked conversion throws OverflowException.
        /// </summary>
        internal int ReadBits(int count)
        {
            bitPosition += count;
            for (int missing = count - (bitsAvailable - bitsConsumed); missing > 0; missing -= 8)
            {
                bitBuffer |= checked((uint)stream.ReadByte()) << bitsAvailable;
                bitsAvailable += 8;
            }
            // Refilling stops as soon as enough bits are present, so fewer than 8 unread bits
            // remain after any read.
            int num = (int)(bitBuffer >> bitsConsumed) & ((1 << count) - 1);
            bitsConsumed += count;
            if (bitsAvailable == bitsConsumed)
            {
                bitsAvailable = (bitsConsumed = 0);
                bitBuffer = 0u;
                return num;
            }
            // Shifting out consumed bits keeps the 32-bit buffer from overflowing on later
            // refills.
            if (bitsConsumed >= 8)
            {
                bitBuffer >>= bitsConsumed;
                bitsAvailable -= bitsConsumed;
                bitsConsumed = 0;
            }
            return num;
        }

        /// <summary>
        /// Discards the unread bits of the current byte; these are fewer than 8, so the next read
        /// starts on a byte boundary.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitsAvailable != bitsConsumed)
            {
                bitPosition += bitsAvailable - bitsConsumed;
            }
            bitsAvailable = (bitsConsumed = 0);
            bitBuffer = 0u;
        }

        /// <summary>
        /// Bypasses the bit buffer, so it is only consistent after the buffer has been emptied by
        /// alignment.
        /// </summary>
        internal void ReadBytes(byte[] buffer, int offset, int count)
        {
            int num = stream.Read(buffer, offset, count);
            bitPosition += num << 3;
        }
    }

    /// <summary>
    /// Circular buffer of the most recent output; position is where the next byte goes.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] buffer;
        private int position;
        internal int size;
        internal long totalWritten;

        internal OutputWindow(int windowSize)
        {
            size = windowSize;
            buffer = new byte[windowSize];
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

        internal void Write(byte[] data, int offset, int count)
        {
            totalWritten += count;
            // With count at least size, only the last size bytes can matter, so they replace the
            // whole buffer.
            if (count >= size)
            {
                Array.Copy(data, offset + count - size, buffer, 0, size);
                position = 0;
                return;
            }
            // Splits a write across the end: at size 10, position 8 and count 5, two bytes go to
            // slots 8 to 9 and three to slots 0 to 2, leaving position 3.
            if (position + count > size)
            {
                int first = size - position;
                int rest = position + count - size;
                Array.Copy(data, offset, buffer, position, first);
                Array.Copy(data, offset + first, buffer, 0, rest);
                position = rest;
                return;
            }
            Array.Copy(data, offset, buffer, position, count);
            position += count;
            if (position == size)
            {
                position = 0;
            }
        }

        /// <summary>
        /// Copies length bytes starting distance back from position. With size 32769, position 10
        /// and distance 20, the start lies 10 bytes before the end. A length of 5 is read there
        /// directly, while 15 takes those 10 bytes and then 5 from the front.
        /// </summary>
        internal byte[] GetHistory(int distance, int length)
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
