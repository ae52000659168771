/*
 * Decompresses a block-structured, Huffman-coded bit stream into a destination stream. Decompress
 * repeatedly calls InflateReader.Read, which alternates between parsing a block header and
 * emitting that block's bytes until the final block is exhausted. Bits are pulled
 * least-significant first through BitReader. Every emitted byte is also recorded in a 32769-byte
 * SlidingWindow so back-references can copy earlier output. A back-reference that does not fit in
 * the caller's buffer is parked in copyRemaining and copyDistance and resumed on the next Read, so
 * the reader's fields carry state between calls.
 */
using System;
using System.IO;

internal sealed class Inflater
{
    /// <summary>
    /// Read returns 0 only once the reader is finished, so this loop drains the whole stream in
    /// 81920-byte chunks, writing each chunk before reading the next.
    /// </summary>
    public static void Decompress(Stream source, Stream destination)
    {
        byte[] array = new byte[81920];
        InflateReader reader = new InflateReader(source);
        int num;
        do
        {
            num = reader.Read(array, 0, array.Length);
            if (num > 0)
            {
                destination.Write(array, 0, num);
            }
        } while (num > 0);
    }

    public sealed class InflateReader
    {
        private BitReader bits;
        private SlidingWindow window = new SlidingWindow(32769);
        private cy tables = null;
        /// <summary>
        /// A negative value means no block is in progress, which makes Read parse the next header
        /// before producing more bytes.
        /// </summary>
        private int blockType = -1;
        private bool isFinalBlock = false;
        /// <summary>
        /// copyDistance and copyRemaining describe a back-reference that is only partly emitted;
        /// CopyFromWindow resumes it first on the next call.
        /// </summary>
        private int copyDistance = -1;
        private int storedRemaining = 0;
        private long blockStart;
        private long position;
        private bool finished = false;
        private int copyRemaining = 0;
        /// <summary>
        /// Set when symbol 256 is decoded, so the next ReadBlockData call on this block returns 0
        /// and Read moves on to the next header.
        /// </summary>
        private bool endOfBlock = false;

        public InflateReader(Stream input)
        {
            bits = new BitReader(input);
        }

        /// <summary>
        /// Fills up to length bytes, possibly spanning several blocks. For example, with length 100
        /// and a 30-byte stored block, the first ReadBlockData returns 30, the next returns 0 and
        /// resets blockType, and the loop parses the following header. A short count is returned
        /// only when the final block ends.
        /// </summary>
        public int Read(byte[] array, int offset, int length)
        {
            if (length != 0 && !finished)
            {
                int num = 0;
                while (num < length)
                {
                    while (blockType < 0 && !finished)
                    {
                        finished = !ReadBlockHeader();
                    }
                    if (finished)
                    {
                        break;
                    }
                    int num2 = ReadBlockData(array, offset + num, length - num);
                    if (num2 <= 0)
                    {
                        blockType = -1;
                    }
                    else
                    {
                        num += num2;
                    }
                }
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Returns false only when the previous block carried the final flag. Otherwise it reads a
        /// 1-bit final flag and a 3-bit block type, then prepares that type's state.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (isFinalBlock)
            {
                return false;
            }
            blockStart = bits.Position;
            isFinalBlock = bits.ReadBits(1) > 0;
            blockType = bits.ReadBits(3);
            if (blockType == 5)
            {
                // Stored bytes are later taken straight from the stream by ReadBytes, so leftover
                // bits must be dropped first. After the 16-bit read that follows, the bit buffer
                // is empty again and the stream sits on a byte boundary.
                bits.AlignToByte();
                storedRemaining = bits.ReadBits(16) ^ 4367;
                tables = null;
                endOfBlock = true;
            }
            else if (blockType == 3)
            {
                endOfBlock = false;
                storedRemaining = 0;
                tables = cs.eah;
            }
            else if (blockType == 1)
            {
                ReadDynamicTables(bits, out cw[] leftLengthCodeLengths, out cw[] leftDistanceCodeLengths);
                storedRemaining = 0;
                tables = cs.ear(leftLengthCodeLengths, leftDistanceCodeLengths);
                endOfBlock = false;
            }
            position = bits.Position;
            return true;
        }

        /// <summary>
        /// Returns the number of bytes written at offset, and 0 when the current block has nothing
        /// left. Stored blocks copy raw bytes. Coded blocks first finish any pending copy, then
        /// decode literals and length/distance pairs until the buffer is full or the end symbol
        /// appears.
        /// </summary>
        private int ReadBlockData(byte[] array, int offset, int length)
        {
            int num = offset;
            if (blockType == 5)
            {
                if (storedRemaining > 0)
                {
                    int num2 = Math.Min(length, storedRemaining);

                    bits.ReadBytes(array, offset, num2);
                    window.Write(array, offset, num2);

                    storedRemaining -= num2;
                    length -= num2;
                    offset += num2;
                }
            }
            else if (!endOfBlock)
            {
                if (copyRemaining > 0)
                {
                    CopyFromWindow(array, ref offset, ref length);
                }
                if (length > 0)
                {
                    do
                    {
                        var num4 = DecodeSymbol(bits, tables.ebt);
                        // Breaking here keeps the bytes already written for this call; endOfBlock
                        // then makes the next call skip decoding and return 0.
                        endOfBlock = (num4 == 256);
                        if (endOfBlock)
                        {
                            break;
                        }

                        if (num4 < 256)
                        {
                            array[offset++] = (byte)num4;

                            window.WriteByte((byte)num4);
                            length--;
                            continue;
                        }

                        if (num4 <= 285)
                        {
                            // The length symbol is followed in the stream by its extra bits, then
                            // a distance symbol. Whatever does not fit in the remaining length
                            // stays in copyRemaining.
                            copyRemaining = DecodeLength(bits, num4);
                            copyDistance = DecodeDistance(bits, tables.ebu);
                            CopyFromWindow(array, ref offset, ref length);
                        }
                    } while (length > 0);
                }
            }
            position = bits.Position;
            return offset - num;
        }

        /// <summary>
        /// Emits min(copyRemaining, length) bytes from copyDistance back. When the distance is
        /// shorter than the run, the fetched chunk is repeated. For example, with distance 2, run 5
        /// and window ending in "ab", the chunk "ab" is written twice and then "a", giving "ababa".
        /// Each piece is also appended to the window so later references see it.
        /// </summary>
        private void CopyFromWindow(byte[] array, ref int offset, ref int length)
        {
            int num = Math.Min(copyRemaining, length);
            byte[] buffer = window.CopyBack(copyDistance, Math.Min(num, copyDistance));
            length -= num;
            copyRemaining -= num;
            while (num > buffer.Length)
            {
                Array.Copy(buffer, 0, array, offset, buffer.Length);
                num -= buffer.Length;
                offset += buffer.Length;
                window.Write(buffer, 0, buffer.Length);
            }
            Array.Copy(buffer, 0, array, offset, num);
            offset += num;
            window.Write(buffer, 0, num);
        }

        /// <summary>
        /// Discards up to count bytes in 1 KB reads. Returns true if all of them were consumed,
        /// including when count is 0, and false if the data ended first.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] array = new byte[1024];
            int num;
            while (count > 0 && (num = Read(array, 0, Math.Min(1024, count))) > 0)
            {
                count -= num;
            }
            return count <= 0;
        }

        public void SkipToEnd()
        {
            byte[] array = new byte[1024];
            while (Read(array, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Walks the tree one bit per step, following ebr on a 0 bit and ebs on a 1 bit until a
        /// node with ebp set, and returns that node's ebq.
        /// </summary>
        private static int DecodeSymbol(BitReader reader, cx node)
        {
            while (node != null && !node.ebp)
            {
                node = ((reader.ReadBits(1) <= 0) ? node.ebr : node.ebs);
            }
            return node.ebq;
        }

        /// <summary>
        /// Takes a base value and an extra-bit count for symbol c from cs.eau. When the count is
        /// positive, that many bits are read and added to the base.
        /// </summary>
        private static int DecodeLength(BitReader reader, int c)
        {
            cs.eau(c, out int num, out int num2);
            if (num2 <= 0)
            {
                return num;
            }
            return num + reader.ReadBits(num2);
        }

        /// <summary>
        /// The distance symbol indexes cs.eal for the base and cs.eam for the number of extra bits
        /// to add.
        /// </summary>
        private static int DecodeDistance(BitReader reader, cx root)
        {
            int num = DecodeSymbol(reader, root);
            int num2 = cs.eal[num];
            int num3 = cs.eam[num];
            if (num3 > 0)
            {
                int num4 = reader.ReadBits(num3);
                return num2 + num4;
            }
            return num2;
        }

        /// <summary>
        /// Header fields give the literal/length count (5 bits + 257), the distance count (5 bits +
        /// 1) and how many 3-bit code-length-code lengths follow (4 bits + 4). Those lengths are
        /// stored at positions taken from cs.eai, and unlisted positions stay 0. One combined
        /// length sequence is then decoded and split. For example, field values 29 and 29 give 286
        /// + 30 = 316 entries.
        /// </summary>
        private void ReadDynamicTables(BitReader reader, out cw[] leftLengthCodeLengths, out cw[] leftDistanceCodeLengths)
        {
            int num = reader.ReadBits(5) + 257;

            int num2 = reader.ReadBits(5) + 1;

            int num3 = reader.ReadBits(4) + 4;
            int[] array = new int[19];

            int[] order = cs.eai;
            for (int i = 0; i < num3; i++)
            {
                array[order[i]] = reader.ReadBits(3);
            }
            var root = cs.eas(cs.eap(array));
            int[] array2 = ReadCodeLengths(reader, root, num + num2);
            leftLengthCodeLengths = new cw[num];
            for (int j = 0; j < num; j++)
            {
                leftLengthCodeLengths[j].ebo = array2[j];
            }
            cs.eaq(leftLengthCodeLengths);
            leftDistanceCodeLengths = new cw[num2];
            for (int k = 0; k < num2; k++)
            {
                leftDistanceCodeLengths[k].ebo = array2[k + num];
            }
            cs.eaq(leftDistanceCodeLengths);
        }

        /// <summary>
        /// Symbols below 16 are lengths. 16 repeats the previous length 3–6 times, 17 skips 3–10
        /// entries and 18 skips 11–138 entries. Skipped entries keep the zero the new array starts
        /// with. Each repeat advances i by count − 1 because the loop adds the last 1.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader reader, cx root, int c)
        {
            int[] array = new int[c];
            for (int i = 0; i < c; i++)
            {
                int num = DecodeSymbol(reader, root);
                if (num < 16)
                {
                    array[i] = num;
                }
                else if (num == 16)
                {
                    int num2 = reader.ReadBits(2) + 3;
                    int num4 = 0;
                    while (num4 < num2)
                    {
                        array[i + num4] = array[i - 1];
                        num4++;
                    }
                    i += num2 - 1;
                }
                else if (num == 17)
                {
                    int num3 = reader.ReadBits(3) + 3;
                    i += num3 - 1;
                }
                else if (num == 18)
                {
                    int num2 = reader.ReadBits(7) + 11;
                    i += num2 - 1;
                }
            }
            return array;
        }
    }

    /// <summary>
    /// Position counts bits consumed, including bits dropped by AlignToByte and bytes read whole.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer = 0u;
        private int bitOffset = 0;
        private int bitCount = 0;
        private Stream stream;
        internal long Position = 0L;

        internal BitReader(Stream input)
        {
            stream = input;
        }

        /// <summary>
        /// Loads whole bytes above the buffered bits until enough are present, then extracts value
        /// bits starting at bitOffset. For example, with bitOffset 6, bitCount 8 and value 5, one
        /// byte is loaded (bitCount 16) and bits 6–10 are returned. The buffer is then shifted by
        /// 11, leaving bitCount 5 and bitOffset 0. ReadByte's −1 at end of stream makes the checked
        /// cast throw OverflowException.
        /// </summary>
        internal int ReadBits(int value)
        {
            Position += value;
            for (int num = value - (bitCount - bitOffset); num > 0; num -= 8)
            {
                bitBuffer |= checked((uint)stream.ReadByte()) << bitCount;
                bitCount += 8;
            }
            int result = (int)((bitBuffer >> bitOffset) & ((1 << value) - 1));
            bitOffset += value;
            if (bitCount == bitOffset)
            {
                bitCount = (bitOffset = 0);
                bitBuffer = 0u;
                return result;
            }
            // Shifting out consumed bits keeps unread bits at the bottom of the uint, so later
            // refills have room above them.
            if (bitOffset >= 8)
            {
                bitBuffer >>= bitOffset;
                bitCount -= bitOffset;
                bitOffset = 0;
            }
            return result;
        }

        internal void AlignToByte()
        {
            if (bitCount != bitOffset)
            {
                Position += bitCount - bitOffset;
            }
            bitCount = (bitOffset = 0);
            bitBuffer = 0u;
        }

        /// <summary>
        /// Reads exactly count bytes from the stream itself, so the bit buffer must be empty first.
        /// Throws EndOfStreamException if the stream ends early, and adds 8 to Position per byte.
        /// </summary>
        internal void ReadBytes(byte[] array, int offset, int count)
        {
            int total = 0;
            while (total < count)
            {
                int num = stream.Read(array, offset + total, count - total);
                if (num <= 0)
                {
                    throw new EndOfStreamException();
                }
                total += num;
                Position += num << 3;
            }
        }
    }

    /// <summary>
    /// Circular buffer holding the last Size bytes written. writeIndex is the next slot to fill,
    /// and TotalWritten counts every byte ever written.
    /// </summary>
    private sealed class SlidingWindow
    {
        private byte[] buffer;
        private int writeIndex;
        internal int Size;
        internal long TotalWritten;

        internal SlidingWindow(int size)
        {
            Size = size;
            buffer = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            buffer[writeIndex++] = value;
            if (writeIndex >= Size)
            {
                writeIndex = 0;
            }
            TotalWritten++;
        }

        /// <summary>
        /// When count is at least Size, only the newest Size bytes survive, stored from slot 0.
        /// Otherwise a write crossing the end is split. For example, with Size 10, writeIndex 8 and
        /// count 5, 2 bytes go to slots 8–9 and 3 to slots 0–2, leaving writeIndex 3.
        /// </summary>
        internal void Write(byte[] data, int offset, int count)
        {
            TotalWritten += count;
            if (count >= Size)
            {
                Array.Copy(data, offset + count - Size, buffer, 0, Size);
                writeIndex = 0;
                return;
            }
            if (writeIndex + count > Size)
            {
                int num = Size - writeIndex;
                Array.Copy(data, offset, buffer, writeIndex, num);
                int num2 = writeIndex + count - Size;
                Array.Copy(data, offset + num, buffer, 0, num2);
                writeIndex = num2;
                return;
            }
            Array.Copy(data, offset, buffer, writeIndex, count);
            writeIndex += count;
            if (writeIndex == Size)
            {
                writeIndex = 0;
            }
        }

        /// <summary>
        /// Reads length bytes starting distance bytes before writeIndex; CopyFromWindow passes
        /// length no larger than distance. If the start lies before slot 0, it is taken from the
        /// tail. For example, with Size 10, writeIndex 3, distance 5 and length 4, slots 8–9 are
        /// read, then slots 0–1.
        /// </summary>
        internal byte[] CopyBack(int distance, int length)
        {
            byte[] array = new byte[length];
            if (writeIndex >= distance)
            {
                Array.Copy(buffer, writeIndex - distance, array, 0, length);
            }
            else
            {
                int num = distance - writeIndex;
                if (num < length)
                {
                    Array.Copy(buffer, Size - num, array, 0, num);
                    Array.Copy(buffer, 0, array, num, length - num);
                }
                else
                {
                    Array.Copy(buffer, Size - num, array, 0, length);
                }
            }
            return array;
        }
    }
}
