/*
 * Decompresses a bit-packed stream of blocks, each either stored bytes or Huffman-coded literals
 * and back-references. Decompress pulls output in chunks from Decoder until a read returns zero.
 * Decoder reads a block header when blockType is -1, then produces bytes from the current block.
 * Every output byte is also written to a SlidingWindow so that later back-references can copy
 * earlier output. A back-reference that does not fit in the caller's buffer is carried over to the
 * next Read through copyRemaining and copyDistance, and BitReader supplies the bits
 * least-significant first while counting the bits consumed.
 */
using System;
using System.IO;
internal sealed class DeflateDecoder
{
    public static void Decompress(Stream input, Stream output)
    {
        // Decoder.Read returns at most the requested count, so this buffer only sets the chunk
        // size. The loop ends on the first zero return, which Read gives only once the final block
        // has been fully drained.
        byte[] buffer = new byte[81920];
        DeflateDecoder.Decoder decoder = new DeflateDecoder.Decoder(input);
        while (true)
        {
            int read = decoder.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                break;
            }
            output.Write(buffer, 0, read);
        }
    }

    public sealed class Decoder
    {
        /// <summary>
        /// Shared by header parsing, table reading and symbol decoding, so all of them must read
        /// from it in stream order.
        /// </summary>
        private DeflateDecoder.BitReader input;

        private be tables;

        private bool isFinalBlock;

        /// <summary>
        /// Bytes still to copy from the current stored block (blockType 2); this is zero for coded
        /// blocks.
        /// </summary>
        private int storedRemaining;

        private long blockStart;

        private long position;

        private bool isFinished;

        /// <summary>
        /// Length left over from a back-reference that was cut short because the caller's buffer
        /// filled. It is finished before any new symbol is decoded.
        /// </summary>
        private int copyRemaining;

        private bool isBlockEnd;

        /// <summary>
        /// The window holds one byte more than a 32768-byte history, and distances up to Size are
        /// accepted.
        /// </summary>
        private DeflateDecoder.SlidingWindow window = new DeflateDecoder.SlidingWindow(32769);

        /// <summary>
        /// A value of -1 means no block is open, and Read must parse a header before it can produce
        /// data.
        /// </summary>
        private int blockType = -1;

        private int copyDistance = -1;

        public Decoder(Stream input)
        {
            this.input = new DeflateDecoder.BitReader(input);
        }

        /// <summary>
        /// Fills the buffer across block boundaries. When a block yields zero bytes, blockType is
        /// reset so the next pass reads a new header. After the final block is drained,
        /// ReadBlockHeader returns false, isFinished sticks and every later call returns 0.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || this.isFinished)
            {
                return 0;
            }
            int total = 0;
            while (total < count)
            {
                while (this.blockType < 0 && !this.isFinished)
                {
                    this.isFinished = !this.ReadBlockHeader();
                }
                if (this.isFinished)
                {
                    break;
                }
                int read = this.ReadBlockData(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    this.blockType = -1;
                }
            }
            return total;
        }

        /// <summary>
        /// Layout is one final-flag bit followed by a 3-bit type. Returns false only when the
        /// previous block was marked final, which ends the stream.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (this.isFinalBlock)
            {
                return false;
            }
            this.blockStart = this.input.Position;
            this.isFinalBlock = this.input.ReadBits(1) > 0;
            this.blockType = this.input.ReadBits(3);
            bc[] literalCodes, distanceCodes;
            if (this.blockType == 2)
            {
                // Stored data starts on a byte boundary, so the bits left over from the header are
                // dropped first.
                this.input.AlignToByte();
                // The stored length is the next 16 bits combined by XOR with a fixed constant.
                this.storedRemaining = this.input.ReadBits(16) ^ 27623;
                this.tables = null;
                // Setting isBlockEnd keeps ReadBlockData off the Huffman path for this block.
                this.isBlockEnd = true;
            }
            else if (this.blockType == 1)
            {
                literalCodes = ay.tm;
                distanceCodes = ay.tn;
                this.storedRemaining = 0;
                this.tables = ay.to;
                this.isBlockEnd = false;
            }
            else if (this.blockType == 3)
            {
                this.ReadDynamicTables(this.input, out literalCodes, out distanceCodes);
                this.storedRemaining = 0;
                this.tables = ay.tz(literalCodes, distanceCodes);
                this.isBlockEnd = false;
            }
            this.position = this.input.Position;
            return true;
        }

        /// <summary>
        /// Returns the number of bytes written. Zero means the block is exhausted, either because
        /// storedRemaining ran out or because the end-of-block symbol was already seen with nothing
        /// pending.
        /// </summary>
        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (this.blockType == 2)
            {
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
            else if (!this.isBlockEnd)
            {
                if (this.copyRemaining > 0)
                {
                    // Finishes a back-reference carried over from the previous call before any new
                    // symbol is decoded.
                    this.CopyFromWindow(buffer, ref offset, ref count);
                }
                if (count > 0)
                {
                    do
                    {
                        int symbol = DecodeSymbol(this.input, this.tables.va);
                        // Symbol 256 ends the block. Any bytes produced so far are still returned,
                        // and the next call yields 0 so that Read moves on.
                        this.isBlockEnd = symbol == 256;
                        if (this.isBlockEnd)
                        {
                            break;
                        }
                        if (symbol < 256)
                        {
                            buffer[offset++] = (byte)symbol;
                            this.window.Write((byte)symbol);
                            count -= 1;
                            continue;
                        }
                        if (symbol <= 285)
                        {
                            int length = DecodeLength(this.input, symbol);
                            int distance = DecodeDistance(this.input, this.tables.vb);
                            // The distance must be at least 1 and must not exceed either the
                            // window size or the number of bytes ever written. This rejects
                            // references to history that does not exist.
                            if (distance <= 0 || distance > this.window.Size || distance > this.window.TotalWritten)
                            {
                                throw new InvalidDataException("Invalid back-reference distance in compressed data.");
                            }
                            this.copyDistance = distance;
                            this.copyRemaining = length;
                            this.CopyFromWindow(buffer, ref offset, ref count);
                        }
                    } while (count > 0);
                }
            }
            this.position = this.input.Position;
            return offset - start;
        }

        /// <summary>
        /// Uses at most copyDistance bytes per window read, so overlapping references repeat a
        /// pattern. With distance 2, length 5 and a window ending "ab", the chunk is "ab". The loop
        /// copies "ab" twice and the final copy adds "a", giving "ababa". Writing each piece back
        /// to the window keeps later reads correct. If count is smaller than copyRemaining, the
        /// rest stays pending under the same distance.
        /// </summary>
        private void CopyFromWindow(byte[] buffer, ref int offset, ref int count)
        {
            int length = Math.Min(this.copyRemaining, count);
            byte[] chunk = this.window.Read(this.copyDistance, Math.Min(length, this.copyDistance));
            count = count - length;
            this.copyRemaining -= length;
            while (length > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset = offset + chunk.Length;
                length -= chunk.Length;
                this.window.Write(chunk, 0, chunk.Length);
            }
            Array.Copy(chunk, 0, buffer, offset, length);
            offset = offset + length;
            this.window.Write(chunk, 0, length);
        }

        /// <summary>
        /// Returns true only if all the requested bytes were decoded and discarded. It returns
        /// false if the stream ended first.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }
            return count <= 0;
        }

        public void SkipToEnd()
        {
            byte[] buffer = new byte[1024];
            do
            {
            } while (Read(buffer, 0, 1024) > 0);
        }

        /// <summary>
        /// Walks the tree one bit at a time, where a 1 bit follows uz and a 0 bit follows uy, until
        /// it reaches a node with uw set. A null link means the bits match no code.
        /// </summary>
        private static int DecodeSymbol(DeflateDecoder.BitReader reader, bd node)
        {
            while (node != null && !node.uw)
            {
                node = reader.ReadBits(1) > 0 ? node.uz : node.uy;
            }
            if (node == null)
            {
                throw new InvalidDataException("Invalid Huffman code in compressed data.");
            }
            return node.ux;
        }

        /// <summary>
        /// The length symbol is resolved into a base value and a count of extra bits, and those
        /// bits are added to the base.
        /// </summary>
        private static int DecodeLength(DeflateDecoder.BitReader reader, int symbol)
        {
            int baseLength, extraBits;
            ay.uc(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                return baseLength + reader.ReadBits(extraBits);
            }
            return baseLength;
        }

        /// <summary>
        /// A distance symbol indexes the parallel arrays tt (base) and tu (extra bit count).
        /// </summary>
        private static int DecodeDistance(DeflateDecoder.BitReader reader, bd tree)
        {
            int symbol = DecodeSymbol(reader, tree);
            int baseDistance = ay.tt[symbol];
            int extraBits = ay.tu[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }
            return baseDistance + reader.ReadBits(extraBits);
        }

        private void ReadDynamicTables(DeflateDecoder.BitReader reader, out bc[] literalCodes, out bc[] distanceCodes)
        {
            // HLIT, HDIST and HCLEN style counts are read with biases. For example, all-zero
            // fields give 257 literal codes, 1 distance code and 4 code-length codes.
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = ay.tp;
            int[] codeLengthLengths = new int[19];
            // Code-length code lengths arrive in the permuted order given by ay.tp. Entries that
            // are not sent stay zero.
            for (int index = 0; index < codeLengthCount; index++)
            {
                codeLengthLengths[order[index]] = reader.ReadBits(3);
            }
            bd codeLengthTree = ay.ua(ay.tx(codeLengthLengths));
            // Literal and distance lengths are read as one run, so a repeat may cross from the
            // literal part into the distance part. They are split afterwards by index.
            int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
            literalCodes = new bc[literalCount];
            for (int index = 0; index < literalCount; index++)
            {
                literalCodes[index].uv = lengths[index];
            }
            ay.ty(literalCodes);
            distanceCodes = new bc[distanceCount];
            for (int index = 0; index < distanceCount; index++)
            {
                distanceCodes[index].uv = lengths[index + literalCount];
            }
            ay.ty(distanceCodes);
        }

        /// <summary>
        /// Symbols 0 to 15 are literal lengths. Symbol 16 repeats the previous length 3 to 6 times,
        /// symbol 17 gives 3 to 10 zeros and symbol 18 gives 11 to 138 zeros. Zero runs only
        /// advance the index, relying on the new array being zero-filled.
        /// </summary>
        private static int[] ReadCodeLengths(DeflateDecoder.BitReader reader, bd tree, int count)
        {
            int[] lengths = new int[count];
            for (int index = 0; index < count; index++)
            {
                int symbol = DecodeSymbol(reader, tree);
                if (symbol < 16)
                {
                    lengths[index] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = reader.ReadBits(2) + 3;
                    // A repeat at index 0 has no previous length, and a run that passes count
                    // would write beyond the array, so both are rejected.
                    if (index == 0 || index + repeat > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat in compressed data.");
                    }
                    for (int step = 0; step < repeat; step++)
                    {
                        lengths[index + step] = lengths[index - 1];
                    }
                    // Subtracting 1 offsets the loop's own increment. For example, a repeat of 4
                    // at index 10 fills 10 through 13, and the next symbol lands at 14.
                    index += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = reader.ReadBits(3) + 3;
                    index += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = reader.ReadBits(7) + 11;
                    index += zeros - 1;
                }
            }
            return lengths;
        }
    }

    private sealed class BitReader
    {
        private uint bitBuffer;

        private int bitIndex;

        private int bitCount;

        private Stream stream;

        internal long Position;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Bytes are appended above the bits already buffered, and values are taken from the low
        /// end. For example, with bitCount 8, bitIndex 5 and count 6, one byte is added so bitCount
        /// becomes 16. The value is (buffer &gt;&gt; 5) &amp; 63 and bitIndex becomes 11, then the
        /// buffer shifts right by 11, leaving bitCount 5 and bitIndex 0.
        /// </summary>
        internal int ReadBits(int count)
        {
            this.Position += count;
            for (int missing = count - (this.bitCount - this.bitIndex); missing > 0; missing -= 8)
            {
                // At end of stream, ReadByte returns -1, and the checked conversion to uint throws
                // OverflowException.
                this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitCount;
                this.bitCount += 8;
            }
            int value = (int)(this.bitBuffer >> this.bitIndex) & ((1 << count) - 1);
            this.bitIndex += count;
            if (this.bitCount == this.bitIndex)
            {
                this.bitCount = (this.bitIndex = 0);
                this.bitBuffer = 0u;
                return value;
            }
            if (this.bitIndex >= 8)
            {
                this.bitBuffer >>= this.bitIndex;
                this.bitCount -= this.bitIndex;
                this.bitIndex = 0;
            }
            return value;
        }

        /// <summary>
        /// Fewer than 8 bits are ever left buffered after a read, so dropping them moves to the
        /// next byte boundary. Position still counts the dropped bits.
        /// </summary>
        internal void AlignToByte()
        {
            if (this.bitCount != this.bitIndex)
            {
                this.Position += (long)(this.bitCount - this.bitIndex);
            }
            this.bitCount = (this.bitIndex = 0);
            this.bitBuffer = 0u;
        }

        internal void ReadBytes(byte[] buffer, int offset, int count)
        {
            int read = this.stream.Read(buffer, offset, count);
            // Reads straight from the stream, bypassing the bit buffer, which must therefore
            // already be empty through AlignToByte.
            this.Position += (long)(read << 3);
        }
    }

    private sealed class SlidingWindow
    {
        private byte[] buffer;

        private int position;

        internal int Size;

        internal long TotalWritten;

        internal SlidingWindow(int size)
        {
            this.Size = size;
            this.buffer = new byte[size];
        }

        internal void Write(byte value)
        {
            this.buffer[this.position++] = value;
            if (this.position >= this.Size)
            {
                this.position = 0;
            }
            this.TotalWritten += 1L;
        }

        /// <summary>
        /// When count is at least Size, only the last Size bytes are kept and position restarts at
        /// 0. A write that passes the end of the buffer is split into a tail piece and a piece at
        /// the front.
        /// </summary>
        internal void Write(byte[] data, int offset, int count)
        {
            this.TotalWritten += (long)count;
            if (count >= this.Size)
            {
                Array.Copy(data, offset + count - this.Size, this.buffer, 0, this.Size);
                this.position = 0;
                return;
            }
            if (this.position + count > this.Size)
            {
                int firstPart = this.Size - this.position;
                int secondPart = this.position + count - this.Size;
                Array.Copy(data, offset, this.buffer, this.position, firstPart);
                Array.Copy(data, offset + firstPart, this.buffer, 0, secondPart);
                this.position = secondPart;
                return;
            }
            Array.Copy(data, offset, this.buffer, this.position, count);
            this.position += count;
            if (this.position == this.Size)
            {
                this.position = 0;
            }
        }

        /// <summary>
        /// The caller keeps length at or below distance, so a contiguous read never passes the
        /// write position. Otherwise tail bytes come from the end of the buffer. For example, with
        /// Size 32769, position 10, distance 30 and length 25, tail is 20, so 20 bytes come from
        /// index 32749 and 5 from index 0.
        /// </summary>
        internal byte[] Read(int distance, int length)
        {
            byte[] result = new byte[length];
            if (this.position >= distance)
            {
                Array.Copy(this.buffer, this.position - distance, result, 0, length);
                return result;
            }
            int tail = distance - this.position;
            if (tail >= length)
            {
                Array.Copy(this.buffer, this.Size - tail, result, 0, length);
                return result;
            }
            Array.Copy(this.buffer, this.Size - tail, result, 0, tail);
            Array.Copy(this.buffer, 0, result, tail, length - tail);
            return result;
        }
    }
}
