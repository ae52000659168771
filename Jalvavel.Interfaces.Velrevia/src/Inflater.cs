/*
 * Decompresses a block-structured, deflate-like bit stream: Decompress pulls decoded bytes from
 * InflaterStream in 81920-byte chunks and writes them to the output. InflaterStream.Read
 * alternates between reading a block header and draining that block's data, and treats a zero-byte
 * block read as the signal to read the next header. BitReader supplies bits least-significant
 * first, plus raw bytes, and counts its position in bits. OutputWindow keeps the last 32769 output
 * bytes so back-references can be copied. A back-reference that does not fit the caller's buffer
 * is carried across Read calls in _copyLength and _copyDistance.
 */
using System;
using System.IO;

/// <summary>
/// Decompresses streams written in the block-based deflate variant.
/// </summary>
internal sealed class Inflater
{
    #region Methods

    /// <summary>
    /// Decompresses the whole input stream into the output stream.
    /// </summary>
    public static void Decompress(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        InflaterStream inflater = new InflaterStream(input);
        while (true)
        {
            int read = inflater.Read(buffer, 0, buffer.Length);
            // Read fills the whole request unless the data ends, so a zero return here means the
            // compressed stream is exhausted.
            if (read <= 0)
            {
                break;
            }
            output.Write(buffer, 0, read);
        }
    }

    #endregion

    /// <summary>
    /// Reads decompressed data block by block from a compressed stream.
    /// </summary>
    public sealed class InflaterStream
    {
        #region Fields

        /// <summary>
        /// Values of the 4-bit type field that follows the last-block bit in each block header.
        /// </summary>
        private const int StoredBlock = 4;
        private const int DynamicBlock = 8;
        private const int FixedBlock = 12;
        private const int EndOfBlock = 256;
        private const int MaxLengthCode = 285;

        private BitReader _input;
        private s _decoder;
        private bool _isLastBlock;
        /// <summary>
        /// Bytes still to be copied verbatim from the current stored block.
        /// </summary>
        private int _storedRemaining;
        private long _blockStart;
        private long _position;
        private bool _finished;
        /// <summary>
        /// Pending back-reference: bytes of the current match not yet delivered because the
        /// caller's buffer filled up first.
        /// </summary>
        private int _copyLength;
        private bool _blockEnded;
        /// <summary>
        /// Holds recent output for back-references; ReadBlockData rejects any distance larger than
        /// this size.
        /// </summary>
        private OutputWindow _window = new OutputWindow(32769);
        /// <summary>
        /// -1 means no block is active and Read must read a header before it can produce data.
        /// </summary>
        private int _blockType = -1;
        private int _copyDistance = -1;

        #endregion

        #region Constructor

        public InflaterStream(Stream input)
        {
            _input = new BitReader(input);
        }

        #endregion

        #region Methods

        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || _finished)
            {
                return 0;
            }

            int total = 0;
            while (total < count)
            {
                // Loops until a header is read or none is left; ReadBlockHeader returns false only
                // once the block flagged as last has already been consumed.
                while (_blockType < 0 && !_finished)
                {
                    _finished = !ReadBlockHeader();
                }
                if (_finished)
                {
                    break;
                }

                int read = ReadBlockData(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    // A block that yields no bytes is finished, so clearing the type makes the
                    // next pass read a new header.
                    _blockType = -1;
                }
            }
            return total;
        }

        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            // Reads at most 1024 bytes per pass; the loop stops early when Read returns 0 at the
            // end of the data.
            while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }
            // True only if every requested byte was skipped; a count of zero or less returns true
            // without reading.
            return count <= 0;
        }

        public void ReadToEnd()
        {
            byte[] buffer = new byte[1024];
            // Drains and discards the rest of the data, although the window keeps being updated.
            do
            {
            } while (Read(buffer, 0, 1024) > 0);
        }

        private bool ReadBlockHeader()
        {
            // The previous header set the last-block flag, so no further block exists.
            if (_isLastBlock)
            {
                return false;
            }

            _blockStart = _input.Position;
            _isLastBlock = _input.ReadBits(1) > 0;
            _blockType = _input.ReadBits(4);

            if (_blockType == StoredBlock)
            {
                // Stored data starts on a byte boundary, so the remaining bits of the current byte
                // are dropped first.
                _input.AlignToByte();
                // After alignment this 16-bit read consumes exactly two bytes and leaves the bit
                // buffer empty, which ReadBytes needs because it reads the stream directly.
                int length = _input.ReadBits(16) ^ 49942;
                _storedRemaining = length;
                _decoder = null;
                // Marks the coded-symbol path as done; stored blocks are handled only through
                // _storedRemaining.
                _blockEnded = true;
            }
            else if (_blockType == FixedBlock)
            {
                _storedRemaining = 0;
                _decoder = m.bm;
                _blockEnded = false;
            }
            else if (_blockType == DynamicBlock)
            {
                q[] literalCodes;
                q[] distanceCodes;
                ReadDynamicCodes(_input, out literalCodes, out distanceCodes);
                _storedRemaining = 0;
                _decoder = m.bw(literalCodes, distanceCodes);
                _blockEnded = false;
            }

            _position = _input.Position;
            return true;
        }

        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;

            if (_blockType == StoredBlock)
            {
                if (_storedRemaining > 0)
                {
                    int length = Math.Min(count, _storedRemaining);
                    long before = _input.Position;
                    _input.ReadBytes(buffer, offset, length);
                    // ReadBytes may deliver fewer bytes than asked, so the true count comes from
                    // the bit position, which advanced by 8 per byte read.
                    length = (int)((_input.Position - before) >> 3);
                    // Zero bytes read while the block still expects data means the input ended
                    // early.
                    if (length <= 0)
                    {
                        throw new InvalidDataException("Unexpected end of compressed data.");
                    }
                    _window.Write(buffer, offset, length);
                    _storedRemaining -= length;
                    count -= length;
                    offset += length;
                }
            }
            else if (!_blockEnded)
            {
                // Finish a match left over from the previous call before decoding new symbols.
                if (_copyLength > 0)
                {
                    // Fills the buffer from the window first; a leftover match was already checked
                    // against the window size when it was decoded.
                    CopyFromWindow(buffer, ref offset, ref count);
                }
                if (count > 0)
                {
                    do
                    {
                        int symbol = ReadSymbol(_input, _decoder.cy);
                        // The end-of-block symbol 256 leaves _blockEnded true, so the next call
                        // returns 0 and Read moves on to the next header.
                        _blockEnded = symbol == EndOfBlock;
                        if (_blockEnded)
                        {
                            break;
                        }

                        // Symbols 0–255 are literal bytes; each is also written to the window so
                        // later matches can refer to it.
                        if (symbol < EndOfBlock)
                        {
                            buffer[offset++] = (byte)symbol;
                            _window.WriteByte((byte)symbol);
                            count--;
                            continue;
                        }

                        if (symbol <= MaxLengthCode)
                        {
                            // Symbols 257–285 start a match: the length comes from the symbol plus
                            // extra bits, then a distance code follows from the second tree.
                            int length = ReadLength(_input, symbol);
                            int distance = ReadDistance(_input, _decoder.cz);
                            // A distance of zero, or one reaching further back than the window
                            // holds, cannot be resolved.
                            if (distance <= 0 || distance > _window.Size)
                            {
                                throw new InvalidDataException("Invalid back-reference distance.");
                            }
                            _copyDistance = distance;
                            _copyLength = length;
                            CopyFromWindow(buffer, ref offset, ref count);
                        }
                    } while (count > 0);
                }
            }

            _position = _input.Position;
            return offset - start;
        }

        /// <summary>
        /// Copies up to count bytes of the pending match into the buffer and appends them to the
        /// window. When the distance is shorter than the length, the source overlaps the output, so
        /// a chunk of distance bytes is repeated. Example: window ending in "ab", distance 2,
        /// length 5 gives chunk "ab", written twice and then once more cut to one byte, producing
        /// "ababa". If count is smaller than the match, the rest stays in _copyLength, and on the
        /// next call the same distance again points at the right continuation because the window
        /// has grown.
        /// </summary>
        private void CopyFromWindow(byte[] buffer, ref int offset, ref int count)
        {
            int length = Math.Min(_copyLength, count);
            byte[] chunk = _window.GetBytes(_copyDistance, Math.Min(length, _copyDistance));
            count = count - length;
            _copyLength -= length;

            while (length > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset = offset + chunk.Length;
                length -= chunk.Length;
                _window.Write(chunk, 0, chunk.Length);
            }

            Array.Copy(chunk, 0, buffer, offset, length);
            offset = offset + length;
            _window.Write(chunk, 0, length);
        }

        private static int ReadSymbol(BitReader input, r node)
        {
            while (node != null && !node.cu)
            {
                // Walks the tree one bit at a time: a 1 bit follows cx, a 0 bit follows cw, and
                // the walk ends at a node whose cu is true.
                node = input.ReadBits(1) > 0 ? node.cx : node.cw;
            }
            if (node == null)
            {
                throw new InvalidDataException("Invalid code in compressed data.");
            }
            return node.cv;
        }

        private static int ReadLength(BitReader input, int symbol)
        {
            int baseLength;
            int extraBits;
            // m.ca supplies the base length and the number of extra bits for the symbol; the extra
            // bits are added as an unsigned offset.
            m.ca(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                return baseLength + input.ReadBits(extraBits);
            }
            return baseLength;
        }

        private static int ReadDistance(BitReader input, r tree)
        {
            int symbol = ReadSymbol(input, tree);
            // The symbol must index both the m.bq and m.br tables, so it is checked against the
            // shorter of the two.
            if (symbol < 0 || symbol >= m.bq.Length || symbol >= m.br.Length)
            {
                throw new InvalidDataException("Invalid distance code.");
            }
            int baseDistance = m.bq[symbol];
            int extraBits = m.br[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }
            int extra = input.ReadBits(extraBits);
            return baseDistance + extra;
        }

        private void ReadDynamicCodes(BitReader input, out q[] literalCodes, out q[] distanceCodes)
        {
            // Header counts: 5 bits plus 257 literal/length codes, 5 bits plus 1 distance code,
            // and 4 bits plus 4 code-length codes (at most 19).
            int literalCount = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            int codeLengthCount = input.ReadBits(4) + 4;
            int[] order = m.bn;
            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                // Each 3-bit length goes to the slot given by the m.bn order table; slots past
                // codeLengthCount stay 0.
                codeLengthLengths[order[i]] = input.ReadBits(3);
            }

            r codeLengthTree = m.bx(m.bu(codeLengthLengths));
            // Literal and distance lengths are read as one sequence, so a repeat code may run from
            // the literal part into the distance part.
            int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);

            literalCodes = new q[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].ct = lengths[i];
            }
            m.bv(literalCodes);

            distanceCodes = new q[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                // Distance lengths start right after the last literal length in the shared array.
                distanceCodes[i].ct = lengths[i + literalCount];
            }
            m.bv(distanceCodes);
        }

        private static int[] ReadCodeLengths(BitReader input, r tree, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = ReadSymbol(input, tree);
                // Symbols 0–15 are direct code lengths, 16 repeats the previous length, and 17 and
                // 18 skip entries, which stay 0 because new int arrays start zeroed.
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    // Repeats the previous length 3–6 times. Example: at i = 10 with extra bits 2,
                    // the repeat is 5, entries 10–14 get lengths[9], and i ends at 14 so the loop
                    // resumes at 15.
                    int repeat = input.ReadBits(2) + 3;
                    // A repeat needs a previous entry and must not run past the end of the array.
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
                    // Leaves 3–10 zero lengths.
                    int repeat = input.ReadBits(3) + 3;
                    i += repeat - 1;
                }
                else if (symbol == 18)
                {
                    // Leaves 11–138 zero lengths.
                    int repeat = input.ReadBits(7) + 11;
                    i += repeat - 1;
                }
            }
            return lengths;
        }

        #endregion
    }

    /// <summary>
    /// Reads single bits and raw bytes from a stream.
    /// </summary>
    private sealed class BitReader
    {
        #region Fields

        /// <summary>
        /// Bits fetched from the stream but not yet consumed start at _bitIndex; _bitCount is the
        /// number of valid bits held.
        /// </summary>
        private uint _bitBuffer;
        private int _bitIndex;
        private int _bitCount;
        private Stream _stream;
        /// <summary>
        /// Counts consumed bits, not bytes; ReadBlockData divides a difference of two positions by
        /// 8 to get a byte count.
        /// </summary>
        internal long Position;

        #endregion

        #region Constructor

        internal BitReader(Stream stream)
        {
            _stream = stream;
        }

        #endregion

        #region Methods

        internal int ReadBits(int count)
        {
            Position += count;
            // Fetches whole bytes until enough unread bits are held, placing each new byte above
            // the bits already buffered. At end of stream ReadByte returns -1, and the checked
            // conversion to uint throws OverflowException.
            for (int missing = count - (_bitCount - _bitIndex); missing > 0; missing -= 8)
            {
                _bitBuffer |= checked((uint)_stream.ReadByte()) << _bitCount;
                _bitCount += 8;
            }

            // Example: with _bitIndex 3 and _bitCount 8, reading 7 bits fetches one more byte
            // (_bitCount 16), returns bits 3–9, and the shift below leaves 6 bits at index 0.
            int value = (int)(_bitBuffer >> _bitIndex) & ((1 << count) - 1);
            _bitIndex += count;
            // Once every buffered bit is consumed, the buffer is cleared, so a byte-aligned read
            // leaves nothing buffered.
            if (_bitCount == _bitIndex)
            {
                _bitCount = _bitIndex = 0;
                _bitBuffer = 0u;
                return value;
            }
            // Dropping consumed bytes keeps _bitIndex below 8, so the 32-bit buffer has room for
            // the bytes fetched by later reads.
            if (_bitIndex >= 8)
            {
                _bitBuffer >>= _bitIndex;
                _bitCount -= _bitIndex;
                _bitIndex = 0;
            }
            return value;
        }

        internal void AlignToByte()
        {
            if (_bitCount != _bitIndex)
            {
                // The discarded padding bits still count toward Position, so bit positions stay
                // consistent with the bytes consumed.
                Position += _bitCount - _bitIndex;
            }
            _bitCount = _bitIndex = 0;
            _bitBuffer = 0u;
        }

        internal void ReadBytes(byte[] buffer, int offset, int count)
        {
            int read = _stream.Read(buffer, offset, count);
            // Advances by the bytes actually read, in bits; this bypasses the bit buffer, so it is
            // only correct when no bits are buffered.
            Position += read << 3;
        }

        #endregion
    }

    /// <summary>
    /// Ring buffer holding the most recently written output.
    /// </summary>
    private sealed class OutputWindow
    {
        #region Fields

        private byte[] _buffer;
        /// <summary>
        /// Index where the next byte goes; the most recent byte sits just before it, wrapping
        /// around the end of the array.
        /// </summary>
        private int _position;
        internal int Size;
        internal long TotalWritten;

        #endregion

        #region Constructor

        internal OutputWindow(int size)
        {
            Size = size;
            _buffer = new byte[size];
        }

        #endregion

        #region Methods

        internal void WriteByte(byte value)
        {
            _buffer[_position++] = value;
            if (_position >= Size)
            {
                _position = 0;
            }
            TotalWritten++;
        }

        internal void Write(byte[] data, int offset, int count)
        {
            TotalWritten += count;

            // Input at least as long as the window keeps only its last Size bytes, stored from
            // index 0 so that the next write position is 0.
            if (count >= Size)
            {
                Array.Copy(data, offset + count - Size, _buffer, 0, Size);
                _position = 0;
                return;
            }

            // A write that crosses the end is split: the first part fills up to the end, and the
            // rest continues from index 0.
            if (_position + count > Size)
            {
                int firstPart = Size - _position;
                int secondPart = _position + count - Size;
                Array.Copy(data, offset, _buffer, _position, firstPart);
                Array.Copy(data, offset + firstPart, _buffer, 0, secondPart);
                _position = secondPart;
                return;
            }

            Array.Copy(data, offset, _buffer, _position, count);
            _position += count;
            if (_position == Size)
            {
                _position = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance bytes before the write position, so length must
        /// not exceed distance. Example: Size 32769, position 10, distance 15, length 8 gives tail
        /// 5, so the result is the 5 bytes at 32764–32768 followed by the 3 bytes at 0–2.
        /// </summary>
        internal byte[] GetBytes(int distance, int length)
        {
            byte[] result = new byte[length];
            if (_position >= distance)
            {
                Array.Copy(_buffer, _position - distance, result, 0, length);
            }
            else
            {
                int tail = distance - _position;
                if (tail < length)
                {
                    Array.Copy(_buffer, Size - tail, result, 0, tail);
                    Array.Copy(_buffer, 0, result, tail, length - tail);
                }
                else
                {
                    Array.Copy(_buffer, Size - tail, result, 0, length);
                }
            }
            return result;
        }

        #endregion
    }
}
