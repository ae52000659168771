/*
 * Decodes a compressed, bit-packed stream into plain bytes. The stream is made of blocks, and each
 * block is raw stored bytes, data decoded with the fixed table set ex.bsz, or data decoded with
 * tables read from the stream. Decompress pulls chunks from InflateReader, which parses block
 * headers through BitReader, turns symbols into literal bytes or length/distance back-references,
 * and records every output byte in HistoryWindow so later back-references can copy from it. A
 * back-reference longer than the space left in the caller's buffer is held in copyLength and
 * copyDistance and finished on the next Read call, so one reader must serve all reads in order.
 */
using System;
using System.IO;

internal sealed class DeflateDecoder
{
    /// <summary>
    /// Copies in 81920-byte chunks until Read returns 0, which happens only once the final block
    /// has been fully consumed.
    /// </summary>
    public static void Decompress(Stream source, Stream destination)
    {
        byte[] buffer = new byte[81920];
        InflateReader inputStream = new InflateReader(source);
        while (true)
        {
            int num = inputStream.Read(buffer, 0, buffer.Length);
            if (num <= 0)
            {
                break;
            }
            destination.Write(buffer, 0, num);
        }
    }

    /// <summary>
    /// Maps the ten listed codes to fixed negative values, and every other code, zero and negatives
    /// included, to -1.
    /// </summary>
    internal static int MapCode(int code)
    {
        switch (code)
        {
            case 144:
                return -253;
            case 140:
                return -255;
            case 139:
                return -11;
            case 134:
                return -4;
            case 136:
                return -242;
            case 130:
                return -247;
            case 137:
                return -241;
            case 141:
                return -244;
            case 142:
                return -245;
            case 148:
                return -240;
            default:
                return -1;
        }
    }

    public sealed class InflateReader
    {
        public InflateReader(Stream stream)
        {
            this.input = new BitReader(stream);
        }

        /// <summary>
        /// Fills up to count bytes and can cross block boundaries within one call. It returns fewer
        /// than count only when the stream ends, and 0 on every later call.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || this.endOfStream)
            {
                return 0;
            }
            int total = 0;
            while (total < count)
            {
                // A negative blockType means no block is active, either at the start or after
                // ReadBlockData reported the block exhausted. The header that follows is then
                // read.
                while (this.blockType < 0 && !this.endOfStream)
                {
                    this.endOfStream = !this.ReadBlockHeader();
                }
                if (this.endOfStream)
                {
                    break;
                }
                int read = this.ReadBlockData(buffer, offset + total, count - total);
                // A result of 0 means the current block produced nothing more. Resetting blockType
                // makes the next pass read the following header.
                if (read <= 0)
                {
                    this.blockType = -1;
                }
                else
                {
                    total += read;
                }
            }
            return total;
        }

        private bool ReadBlockHeader()
        {
            // The final block's header has already been read and its data drained, so Read treats
            // this as the end of the stream.
            if (this.isFinalBlock)
            {
                return false;
            }
            this.blockStart = this.input.Position;
            this.isFinalBlock = this.input.ReadBits(1) > 0;
            this.blockType = this.input.ReadBits(3);
            if (this.blockType == 1)
            {
                // Stored data starts on a byte boundary, so the unread bits of the current byte
                // are dropped before the 16-bit count is read.
                this.input.AlignToByte();
                // The byte count is the next 16 bits combined by XOR with a fixed constant.
                // blockDone is set here, but ReadBlockData checks blockType == 1 first and does
                // not consult it for stored blocks.
                this.storedRemaining = this.input.ReadBits(16) ^ 16481;
                this.tables = null;
                this.blockDone = true;
            }
            else if (this.blockType == 3)
            {
                this.storedRemaining = 0;
                this.tables = ex.bsz;
                this.blockDone = false;
            }
            else if (this.blockType == 6)
            {
                fb[] literalLengths;
                fb[] distances;
                // The literal/length and distance code lengths come from the stream and are built
                // into tables with ex.btj.
                this.ReadDynamicTables(this.input, out literalLengths, out distances);
                this.storedRemaining = 0;
                this.tables = ex.btj(literalLengths, distances);
                this.blockDone = false;
            }
            this.blockEnd = this.input.Position;
            return true;
        }

        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (this.blockType == 1)
            {
                // Stored bytes go to the caller and also into the window, because later blocks may
                // refer back to them.
                if (this.storedRemaining > 0)
                {
                    int length = Math.Min(count, this.storedRemaining);
                    this.input.ReadBytes(buffer, offset, length);
                    this.window.Write(buffer, offset, length);
                    this.storedRemaining -= length;
                    count -= length;
                    offset += length;
                }
            }
            else if (!this.blockDone)
            {
                // Finishes a back-reference left over from an earlier call before any new symbol
                // is decoded.
                if (this.copyLength > 0)
                {
                    this.CopyMatch(buffer, ref offset, ref count);
                }
                if (count > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(this.input, this.tables.buk);
                        // Symbol 256 ends the block. The next call then writes nothing, returns 0,
                        // and Read moves on to the next header.
                        this.blockDone = symbol == 256;
                        if (this.blockDone)
                        {
                            break;
                        }
                        if (symbol < 256)
                        {
                            buffer[offset++] = (byte)symbol;
                            this.window.WriteByte((byte)symbol);
                            count--;
                        }
                        else if (symbol <= 285)
                        {
                            int length = ReadLength(this.input, symbol);
                            int distance = ReadDistance(this.input, this.tables.bul);
                            this.copyDistance = distance;
                            this.copyLength = length;
                            this.CopyMatch(buffer, ref offset, ref count);
                        }
                    }
                    while (count > 0);
                }
            }
            this.blockEnd = this.input.Position;
            // Returns the number of bytes written into the buffer during this call.
            return offset - start;
        }

        /// <summary>
        /// Copies min(copyLength, count) bytes from copyDistance back. When the distance is shorter
        /// than the length, only distance bytes are fetched and repeated. For example, window "…ab"
        /// with distance 2 and length 5 fetches "ab", writes "ab" twice, then "a", giving "ababa".
        /// Anything beyond count stays in copyLength for the next call.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int num = Math.Min(this.copyLength, count);
            byte[] array = this.window.ReadBack(this.copyDistance, Math.Min(num, this.copyDistance));
            count -= num;
            this.copyLength -= num;
            while (num > array.Length)
            {
                Array.Copy(array, 0, buffer, offset, array.Length);
                offset += array.Length;
                num -= array.Length;
                // Each repeated chunk is written to the window as well, which keeps copyDistance
                // pointing at the same repeating pattern if the copy resumes later.
                this.window.Write(array, 0, array.Length);
            }
            Array.Copy(array, 0, buffer, offset, num);
            offset += num;
            this.window.Write(array, 0, num);
        }

        /// <summary>
        /// Discards up to count bytes in 1024-byte pieces. Returns false if the stream ended before
        /// count bytes were skipped.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] array = new byte[1024];
            int num;
            while (count > 0 && (num = this.Read(array, 0, Math.Min(1024, count))) > 0)
            {
                count -= num;
            }
            return count <= 0;
        }

        /// <summary>
        /// Drains and discards everything left in the stream.
        /// </summary>
        public void SkipToEnd()
        {
            byte[] buffer = new byte[1024];
            do
            {
            }
            while (this.Read(buffer, 0, 1024) > 0);
        }

        private static int DecodeSymbol(DeflateDecoder.BitReader reader, fc node)
        {
            // Follows buj on a 1 bit and bui on a 0 bit, reading one bit per step, until it
            // reaches a node whose bug flag is set. It then returns that node's buh.
            while (node != null && !node.bug)
            {
                node = reader.ReadBits(1) > 0 ? node.buj : node.bui;
            }
            return node.buh;
        }

        private static int ReadLength(DeflateDecoder.BitReader reader, int symbol)
        {
            int num;
            int num2;
            // ex.btm supplies a base length and an extra-bit count for the symbol. The extra bits
            // are read as an unsigned value and added to the base.
            ex.btm(symbol, out num, out num2);
            if (num2 > 0)
            {
                return num + reader.ReadBits(num2);
            }
            return num;
        }

        private static int ReadDistance(DeflateDecoder.BitReader reader, fc tree)
        {
            int symbol = DecodeSymbol(reader, tree);
            // The base distance and the number of extra bits come from parallel tables indexed by
            // the decoded distance symbol.
            int baseDistance = ex.btd[symbol];
            int extraBits = ex.bte[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }
            int extra = reader.ReadBits(extraBits);
            return baseDistance + extra;
        }

        private void ReadDynamicTables(DeflateDecoder.BitReader reader, out fb[] literalLengths, out fb[] distances)
        {
            // Header counts: 5 bits plus 257 give the literal/length count, 5 bits plus 1 the
            // distance count, and 4 bits plus 4 the number of 3-bit code-length-code entries.
            int num = reader.ReadBits(5) + 257;
            int num2 = reader.ReadBits(5) + 1;
            int num3 = reader.ReadBits(4) + 4;
            int[] array = new int[19];
            int[] bta = ex.bta;
            for (int i = 0; i < num3; i++)
            {
                // Entries are stored at the positions listed in ex.bta. Slots past num3 stay 0.
                array[bta[i]] = reader.ReadBits(3);
            }
            fc fc = ex.btk(ex.bth(array));
            // Both length sets are decoded as one run so that repeat codes can cross from one set
            // into the other. For example, num = 260 and num2 = 5 decode 265 values: the first 260
            // become literal/length lengths and the last 5 distance lengths.
            int[] array2 = ReadCodeLengths(reader, fc, num + num2);
            literalLengths = new fb[num];
            for (int i = 0; i < num; i++)
            {
                literalLengths[i].buf = array2[i];
            }
            ex.bti(literalLengths);
            distances = new fb[num2];
            for (int i = 0; i < num2; i++)
            {
                distances[i].buf = array2[i + num];
            }
            ex.bti(distances);
        }

        private static int[] ReadCodeLengths(DeflateDecoder.BitReader reader, fc tree, int count)
        {
            int[] array = new int[count];
            for (int i = 0; i < count; i++)
            {
                int num = DecodeSymbol(reader, tree);
                if (num < 16)
                {
                    array[i] = num;
                }
                else if (num == 16)
                {
                    // Code 16 repeats the previous length 3 to 6 times. Subtracting 1 from the
                    // skip accounts for the loop's own i++.
                    int num2 = reader.ReadBits(2) + 3;
                    for (int j = 0; j < num2; j++)
                    {
                        array[i + j] = array[i - 1];
                    }
                    i += num2 - 1;
                }
                else if (num == 17)
                {
                    // Codes 17 and 18 skip 3 to 10 and 11 to 138 entries, which keep the 0 the new
                    // array started with.
                    int num3 = reader.ReadBits(3) + 3;
                    i += num3 - 1;
                }
                else if (num == 18)
                {
                    int num4 = reader.ReadBits(7) + 11;
                    i += num4 - 1;
                }
            }
            return array;
        }

        private BitReader input;
        private fd tables;
        private bool isFinalBlock;
        private int storedRemaining;
        private long blockStart;
        private long blockEnd;
        private bool endOfStream;
        private int copyLength;
        private bool blockDone;
        /// <summary>
        /// Holds 32769 bytes of past output for back-references.
        /// </summary>
        private HistoryWindow window = new HistoryWindow(32769);
        private int blockType = -1;
        private int copyDistance = -1;
    }

    private sealed class BitReader
    {
        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        internal int ReadBits(int numBits)
        {
            // Position counts bits, not bytes, and is advanced before any byte is loaded.
            this.Position += (long)numBits;
            int num = numBits - (this.bitCount - this.bitOffset);
            while (num > 0)
            {
                // Bytes are placed above the bits already buffered, so bits come out
                // least-significant first. At end of input ReadByte returns -1, and the checked
                // cast throws OverflowException.
                this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitCount;
                this.bitCount += 8;
                num -= 8;
            }
            // For example, with 2 unread bits (bitCount 5, bitOffset 3), ReadBits(7) loads one
            // byte and makes bitCount 13. It returns bits 3 to 9, and the buffer is then shifted
            // by 10, leaving bitCount 3.
            int num2 = (int)(this.bitBuffer >> this.bitOffset & (uint)((1 << numBits) - 1));
            this.bitOffset += numBits;
            if (this.bitCount == this.bitOffset)
            {
                this.bitCount = (this.bitOffset = 0);
                this.bitBuffer = 0U;
                return num2;
            }
            if (this.bitOffset >= 8)
            {
                this.bitBuffer >>= this.bitOffset;
                this.bitCount -= this.bitOffset;
                this.bitOffset = 0;
            }
            return num2;
        }

        internal void AlignToByte()
        {
            // Loading stops as soon as enough bits are present, so the discarded remainder is
            // always fewer than 8 bits, the rest of the current byte.
            if (this.bitCount != this.bitOffset)
            {
                this.Position += (long)(this.bitCount - this.bitOffset);
            }
            this.bitOffset = 0;
            this.bitCount = 0;
            this.bitBuffer = 0U;
        }

        internal void ReadBytes(byte[] buffer, int offset, int count)
        {
            // Reads straight from the underlying stream, which is valid only after AlignToByte has
            // emptied the bit buffer. Position advances by 8 bits for each byte Stream.Read
            // actually returned.
            int num = this.stream.Read(buffer, offset, count);
            this.Position += (long)(num << 3);
        }

        private Stream stream;
        internal long Position;
        private uint bitBuffer;
        private int bitCount;
        private int bitOffset;
    }

    private sealed class HistoryWindow
    {
        internal HistoryWindow(int size)
        {
            this.Size = size;
            this.data = new byte[size];
        }

        internal void WriteByte(byte b)
        {
            this.data[this.position] = b;
            if (++this.position >= this.Size)
            {
                this.position = 0;
            }
            this.TotalWritten += 1L;
        }

        internal void Write(byte[] buffer, int offset, int count)
        {
            this.TotalWritten += (long)count;
            // When count is at least Size, only the last Size bytes are kept, and the write
            // position restarts at 0.
            if (count >= this.Size)
            {
                Array.Copy(buffer, offset + count - this.Size, this.data, 0, this.Size);
                this.position = 0;
                return;
            }
            if (this.position + count > this.Size)
            {
                // A write that passes the end wraps around. For example, with Size 10, position 7
                // and count 5, the first 3 bytes go to slots 7 to 9 and the last 2 to slots 0 and
                // 1, leaving position 2.
                int first = this.Size - this.position;
                int rest = this.position + count - this.Size;
                Array.Copy(buffer, offset, this.data, this.position, first);
                Array.Copy(buffer, offset + first, this.data, 0, rest);
                this.position = rest;
                return;
            }
            Array.Copy(buffer, offset, this.data, this.position, count);
            this.position += count;
            if (this.position == this.Size)
            {
                this.position = 0;
            }
        }

        /// <summary>
        /// Returns count bytes starting distance bytes before the write position. For example, with
        /// position 3, distance 5 and count 4, it takes the last 2 slots of the array and then
        /// slots 0 and 1.
        /// </summary>
        internal byte[] ReadBack(int distance, int count)
        {
            byte[] array = new byte[count];
            if (this.position >= distance)
            {
                Array.Copy(this.data, this.position - distance, array, 0, count);
            }
            else
            {
                int num = distance - this.position;
                if (num >= count)
                {
                    Array.Copy(this.data, this.Size - num, array, 0, count);
                }
                else
                {
                    Array.Copy(this.data, this.Size - num, array, 0, num);
                    Array.Copy(this.data, 0, array, num, count - num);
                }
            }
            return array;
        }

        internal int Size;
        /// <summary>
        /// Counts every byte ever written, including bytes later overwritten.
        /// </summary>
        internal long TotalWritten;
        private byte[] data;
        private int position;
    }
}
