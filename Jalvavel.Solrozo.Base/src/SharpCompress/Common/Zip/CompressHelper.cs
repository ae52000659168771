/*
 * Expands a bit-packed sequence of blocks into a target stream. Copy pulls output from
 * InflaterManaged in 81920-byte chunks until Read returns 0. InflaterManaged reads each block
 * header through BitReader, then produces bytes either by copying raw stored bytes or by decoding
 * prefix-coded literals and back-references. Each output byte is also written to OutputWindow so
 * later back-references can read it back. A pending copy length and distance survive between Read
 * calls, so a back-reference longer than the caller's buffer resumes on the next call.
 */
using System;
using System.IO;

namespace SharpCompress.Common.Zip
{
    internal sealed class CompressHelper
    {
        public static void Copy(Stream source, Stream target)
        {
            byte[] array = new byte[81920];
            InflaterManaged inflater = new InflaterManaged(source);
            int num;
            // Read returns 0 only once the last block is used up, so this loop drains the whole
            // source; each pass writes only the count Read reported.
            while ((num = inflater.Read(array, 0, array.Length)) > 0)
            {
                target.Write(array, 0, num);
            }
        }

        public sealed class InflaterManaged
        {
            /// <summary>
            /// Block type codes are compared with the 4-bit type field of a header; 256 is the
            /// decoded symbol that closes a compressed block.
            /// </summary>
            private const int StoredBlock = 12;
            private const int DynamicBlock = 13;
            private const int FixedBlock = 14;
            private const int EndOfBlock = 256;

            private BitReader _input;

            private ch _decoder;

            /// <summary>
            /// Taken from the first header bit; once set, the next header request returns false and
            /// ends the stream.
            /// </summary>
            private bool _lastBlock;

            private int _storedRemaining;

            private long _blockStart;

            private long _position;

            private bool _endOfStream;

            /// <summary>
            /// A back-reference still owed to the caller, kept with _copyDistance when the output
            /// buffer filled before the copy finished.
            /// </summary>
            private int _copyLength;

            /// <summary>
            /// Set when the end-of-block symbol is decoded, and set at once for stored blocks so
            /// the symbol-decoding branch never runs for them.
            /// </summary>
            private bool _blockDone;
            /// <summary>
            /// Circular history that back-references read from; it holds the most recent 32769
            /// output bytes.
            /// </summary>
            private OutputWindow _window = new OutputWindow(32769);
            /// <summary>
            /// -1 means no block is open and Read must parse a new header first.
            /// </summary>
            private int _blockType = -1;
            private int _copyDistance = -1;

            public InflaterManaged(Stream stream)
            {
                _input = new BitReader(stream);
            }

            /// <summary>
            /// Fills up to count bytes, crossing block boundaries. Example: count 100 and the open
            /// block has 40 bytes left; ReadBlockData returns 40, the next pass returns 0, which
            /// clears _blockType so a new header is read and the remaining 60 come from the next
            /// block.
            /// </summary>
            public int Read(byte[] buffer, int offset, int count)
            {
                if (count == 0 || _endOfStream)
                {
                    return 0;
                }
                int total = 0;
                while (total < count)
                {
                    while (_blockType < 0 && !_endOfStream)
                    {
                        _endOfStream = !ReadBlockHeader();
                    }
                    if (_endOfStream)
                    {
                        break;
                    }
                    int read = ReadBlockData(buffer, offset + total, count - total);
                    // Zero bytes means the open block is exhausted, not the stream.
                    if (read <= 0)
                    {
                        _blockType = -1;
                    }
                    else
                    {
                        total += read;
                    }
                }
                return total;
            }

            /// <summary>
            /// Returns false only when the previous header had the last-block flag. Reads 1 flag
            /// bit then 4 type bits; a stored block is byte-aligned and its 16-bit length is XORed
            /// with a fixed constant to give the byte count.
            /// </summary>
            private bool ReadBlockHeader()
            {
                if (_lastBlock)
                {
                    return false;
                }
                _blockStart = _input.Position;
                _lastBlock = _input.ReadBits(1) > 0;
                _blockType = _input.ReadBits(4);
                if (_blockType == StoredBlock)
                {
                    // Aligning drops the unread bits of the current byte, so the length and the
                    // raw bytes that follow start on a byte boundary.
                    _input.AlignToByte();
                    int length = _input.ReadBits(16) ^ 51408;
                    _storedRemaining = length;
                    _decoder = null;
                    _blockDone = true;
                }
                else if (_blockType == FixedBlock)
                {
                    _storedRemaining = 0;
                    _decoder = ca.bbq;
                    _blockDone = false;
                }
                else if (_blockType == DynamicBlock)
                {
                    cf[] literalLengths;
                    cf[] distances;
                    ReadDynamicTables(_input, out literalLengths, out distances);
                    _storedRemaining = 0;
                    _decoder = ca.bca(literalLengths, distances);
                    _blockDone = false;
                }
                _position = _input.Position;
                return true;
            }

            /// <summary>
            /// Writes into buffer from offset and returns how many bytes it wrote, using offset as
            /// a moving cursor measured against start.
            /// </summary>
            private int ReadBlockData(byte[] buffer, int offset, int count)
            {
                int start = offset;
                if (_blockType == StoredBlock)
                {
                    if (_storedRemaining > 0)
                    {
                        int length = Math.Min(count, _storedRemaining);
                        // Raw bytes are read straight from the stream, bypassing the bit buffer;
                        // this is only correct because AlignToByte emptied that buffer.
                        _input.ReadBytes(buffer, offset, length);
                        // Stored bytes enter the window too, so later blocks can reference them.
                        _window.Write(buffer, offset, length);
                        _storedRemaining -= length;
                        offset += length;
                    }
                }
                else if (!_blockDone)
                {
                    // A copy left over from the previous call is finished first; decoding new
                    // symbols before it would put output out of order.
                    if (_copyLength > 0)
                    {
                        CopyPending(buffer, ref offset, ref count);
                    }
                    if (count > 0)
                    {
                        do
                        {
                            int symbol = DecodeSymbol(_input, _decoder.bdc);
                            _blockDone = symbol == EndOfBlock;
                            if (_blockDone)
                            {
                                break;
                            }
                            if (symbol < EndOfBlock)
                            {
                                buffer[offset++] = (byte)symbol;
                                _window.WriteByte((byte)symbol);
                                count--;
                                continue;
                            }
                            // Symbols 257 to 285 start a back-reference; any larger symbol
                            // produces nothing and the loop moves on.
                            if (symbol <= 285)
                            {
                                int length = DecodeLength(_input, symbol);
                                int distance = DecodeDistance(_input, _decoder.bdd);
                                _copyDistance = distance;
                                _copyLength = length;
                                // If count runs out mid-copy, _copyLength stays above zero and the
                                // loop exits because count is 0.
                                CopyPending(buffer, ref offset, ref count);
                            }
                        }
                        while (count > 0);
                    }
                }
                _position = _input.Position;
                return offset - start;
            }

            /// <summary>
            /// Emits min(_copyLength, count) bytes taken from _copyDistance back. When the distance
            /// is shorter than the length, ReadBack yields only distance bytes and that chunk is
            /// repeated. Example: window ends with "ab", distance 2, length 5: chunk "ab" is
            /// written twice and then its first byte once, giving "ababa". Each piece is also
            /// written to the window.
            /// </summary>
            private void CopyPending(byte[] buffer, ref int offset, ref int count)
            {
                int length = Math.Min(_copyLength, count);
                byte[] chunk = _window.ReadBack(_copyDistance, Math.Min(length, _copyDistance));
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

            /// <summary>
            /// Discards up to count output bytes in 1024-byte steps; returns false if the stream
            /// ended before all were skipped.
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

            public void ReadToEnd()
            {
                byte[] buffer = new byte[1024];
                while (Read(buffer, 0, 1024) > 0)
                {
                }
            }

            /// <summary>
            /// Walks the tree one bit at a time, following bda on a 1 bit and bcz on a 0 bit, until
            /// a node with bcx set, and returns that node's bcy.
            /// </summary>
            private static int DecodeSymbol(BitReader reader, cg node)
            {
                while (node != null && !node.bcx)
                {
                    node = reader.ReadBits(1) > 0 ? node.bda : node.bcz;
                }
                return node.bcy;
            }

            /// <summary>
            /// The result is the base from ca.bcd plus extraBits further bits read as an unsigned
            /// number.
            /// </summary>
            private static int DecodeLength(BitReader reader, int symbol)
            {
                int baseLength;
                int extraBits;
                ca.bcd(symbol, out baseLength, out extraBits);
                if (extraBits > 0)
                {
                    return baseLength + reader.ReadBits(extraBits);
                }
                return baseLength;
            }

            /// <summary>
            /// The decoded code indexes ca.bbu for the base distance and ca.bbv for the count of
            /// extra bits added to it.
            /// </summary>
            private static int DecodeDistance(BitReader reader, cg tree)
            {
                int code = DecodeSymbol(reader, tree);
                int baseDistance = ca.bbu[code];
                int extraBits = ca.bbv[code];
                if (extraBits <= 0)
                {
                    return baseDistance;
                }
                return baseDistance + reader.ReadBits(extraBits);
            }

            /// <summary>
            /// Header counts: 257 to 288 literal/length lengths, 1 to 32 distance lengths, 4 to 19
            /// code-length lengths. The 3-bit lengths are stored in the order ca.bbr gives, and
            /// unlisted entries stay 0. Both tables come from one length sequence: with
            /// literalCount 260 and distanceCount 3, lengths[0..259] go to literals and
            /// lengths[260..262] to distances.
            /// </summary>
            private void ReadDynamicTables(BitReader reader, out cf[] literalLengths, out cf[] distances)
            {
                int literalCount = reader.ReadBits(5) + 257;
                int distanceCount = reader.ReadBits(5) + 1;
                int codeLengthCount = reader.ReadBits(4) + 4;
                int[] order = ca.bbr;
                int[] codeLengths = new int[19];
                for (int i = 0; i < codeLengthCount; i++)
                {
                    codeLengths[order[i]] = reader.ReadBits(3);
                }
                cg codeTree = ca.bcb(ca.bby(codeLengths));
                int[] lengths = ReadCodeLengths(reader, codeTree, literalCount + distanceCount);
                literalLengths = new cf[literalCount];
                for (int i = 0; i < literalCount; i++)
                {
                    literalLengths[i].bcw = lengths[i];
                }
                ca.bbz(literalLengths);
                distances = new cf[distanceCount];
                for (int i = 0; i < distanceCount; i++)
                {
                    distances[i].bcw = lengths[i + literalCount];
                }
                ca.bbz(distances);
            }

            /// <summary>
            /// 0 to 15 are literal lengths; 16 repeats the previous length 3 to 6 times; 17 and 18
            /// leave 3 to 10 or 11 to 138 zeros by skipping, since the array starts zeroed.
            /// Example: 18 with extra bits 0 advances n by 10, and the loop's n++ makes 11 zeros.
            /// Runs may cross from literal into distance lengths.
            /// </summary>
            private static int[] ReadCodeLengths(BitReader reader, cg tree, int count)
            {
                int[] lengths = new int[count];
                for (int n = 0; n < count; n++)
                {
                    int symbol = DecodeSymbol(reader, tree);
                    if (symbol < 16)
                    {
                        lengths[n] = symbol;
                    }
                    else if (symbol == 16)
                    {
                        int repeat = reader.ReadBits(2) + 3;
                        for (int k = 0; k < repeat; k++)
                        {
                            lengths[n + k] = lengths[n - 1];
                        }
                        n += repeat - 1;
                    }
                    else if (symbol == 17)
                    {
                        int repeat = reader.ReadBits(3) + 3;
                        n += repeat - 1;
                    }
                    else if (symbol == 18)
                    {
                        int repeat = reader.ReadBits(7) + 11;
                        n += repeat - 1;
                    }
                }
                return lengths;
            }
        }

        /// <summary>
        /// Reads bits least-significant first from a byte stream; Position counts bits consumed,
        /// including skipped ones.
        /// </summary>
        private sealed class BitReader
        {
            private uint _buffer;
            private int _consumed;
            private int _available;
            private Stream _stream;
            internal long Position;

            internal BitReader(Stream stream)
            {
                _stream = stream;
            }

            /// <summary>
            /// Appends whole bytes above the unread bits until count bits are buffered, then masks
            /// off the low count bits. Example: 8 available, 6 consumed, count 5 appends one byte,
            /// returns bits 6 to 10 and then shifts by 11, leaving 5 available. At end of stream
            /// ReadByte returns -1 and the checked conversion throws OverflowException.
            /// </summary>
            internal int ReadBits(int count)
            {
                Position += count;
                for (int needed = count - (_available - _consumed); needed > 0; needed -= 8)
                {
                    _buffer |= checked((uint)_stream.ReadByte()) << _available;
                    _available += 8;
                }
                int result = (int)(_buffer >> _consumed) & ((1 << count) - 1);
                _consumed += count;
                if (_available == _consumed)
                {
                    _available = _consumed = 0;
                    _buffer = 0u;
                    return result;
                }
                // Shifting out consumed bits keeps the 32-bit buffer from filling up.
                if (_consumed >= 8)
                {
                    _buffer >>= _consumed;
                    _available -= _consumed;
                    _consumed = 0;
                }
                return result;
            }

            /// <summary>
            /// Because refills fetch only the bytes a read needs, fewer than 8 bits are ever left
            /// here, so this drops just the rest of a partial byte.
            /// </summary>
            internal void AlignToByte()
            {
                if (_available != _consumed)
                {
                    Position += _available - _consumed;
                }
                _available = _consumed = 0;
                _buffer = 0u;
            }

            internal void ReadBytes(byte[] buffer, int offset, int count)
            {
                int read = _stream.Read(buffer, offset, count);
                // Position is in bits, so the byte count is multiplied by 8.
                Position += read << 3;
            }
        }

        /// <summary>
        /// Circular buffer where _position is the next write index and Total counts every byte ever
        /// written.
        /// </summary>
        private sealed class OutputWindow
        {
            private byte[] _buffer;
            private int _position;
            internal int Size;
            internal long Total;

            internal OutputWindow(int size)
            {
                Size = size;
                _buffer = new byte[size];
            }

            internal void WriteByte(byte value)
            {
                _buffer[_position++] = value;
                if (_position >= Size)
                {
                    _position = 0;
                }
                Total++;
            }

            internal void Write(byte[] data, int offset, int count)
            {
                Total += count;
                // When count reaches Size only the last Size bytes matter; they fill the buffer
                // from 0, and writing resumes at 0.
                if (count >= Size)
                {
                    Array.Copy(data, offset + count - Size, _buffer, 0, Size);
                    _position = 0;
                    return;
                }
                // Wrapping write. Example: Size 10, _position 8, count 5 puts 2 bytes at 8 and 9,
                // 3 bytes at 0 to 2, and leaves _position at 3.
                if (_position + count > Size)
                {
                    int first = Size - _position;
                    int rest = _position + count - Size;
                    Array.Copy(data, offset, _buffer, _position, first);
                    Array.Copy(data, offset + first, _buffer, 0, rest);
                    _position = rest;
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
            /// Copies length bytes starting distance bytes before _position. If that start lies
            /// before index 0, the first tail bytes come from the end of the buffer. Example: Size
            /// 10, _position 3, distance 5, length 4 takes indices 8, 9, 0, 1.
            /// </summary>
            internal byte[] ReadBack(int distance, int length)
            {
                byte[] result = new byte[length];
                if (_position >= distance)
                {
                    Array.Copy(_buffer, _position - distance, result, 0, length);
                    return result;
                }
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
                return result;
            }
        }
    }
}
