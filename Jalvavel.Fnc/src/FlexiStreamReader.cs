/*
 * Reads text as strict UTF-8 and, on the first undecodable bytes, switches for good to
 * Encoding.Default. StreamReader gets an Encoding wrapper with byte order mark detection on and
 * decodes through the wrapper's FallbackDecoder. That decoder retries a failed buffer with the
 * default code page and records the switch in the wrapper, so later decoders and CurrentEncoding
 * follow it. The wrapper only decodes, and its encoding methods throw.
 */
using System;
using System.IO;
using System.Text;

namespace Jalvavel.Fnc
{
    // looks for and uses byte order marks, prompting autodetect of utf-8
    // but if a BOM is not found or does not match the text read, then
    // the system default code page is used as a fallback
    public class FlexiStreamReader : StreamReader
    {
        /// <summary>
        /// Passing true turns on byte order mark detection, so a mark found at the start replaces
        /// the wrapper with the encoding it names.
        /// </summary>
        public FlexiStreamReader(Stream stream)
            : base(stream, new EncodingWithFallback(), true)
        {
        }

        public FlexiStreamReader(string path)
            : base(path, new EncodingWithFallback(), true)
        {
        }

        // returns the encoding that was actually used

        public override Encoding CurrentEncoding
        {
            // Unwraps the wrapper to report UTF-8 or the default code page; if a byte order mark
            // replaced the wrapper, the base encoding is returned as it is.
            get
            {
                if (base.CurrentEncoding as EncodingWithFallback != null) return (base.CurrentEncoding as EncodingWithFallback).InternalEncoding;

                return base.CurrentEncoding;
            }
        }

        // wraps the encoding for fallback behavior

        class EncodingWithFallback : Encoding
        {
            public Encoding InternalEncoding { get { return _internal; } }

            /// <summary>
            /// Starts as strict UTF-8; once it is replaced by Encoding.Default it never returns to
            /// UTF-8, and FallbackDecoder.Switch writes it too.
            /// </summary>
            Encoding _internal;
            /// <summary>
            /// Set by the first decode failure; it blocks a second switch, so a failure under the
            /// default code page is rethrown.
            /// </summary>
            bool _fallback;

            public EncodingWithFallback()
            {
                // The first true writes a byte order mark when encoding; the second makes invalid
                // bytes throw DecoderFallbackException, which is what triggers the switch.
                _internal = new UTF8Encoding(true, true);
            }

            /// <summary>
            /// Encoding is not supported because the wrapper serves reading only, so GetByteCount
            /// and GetBytes throw.
            /// </summary>
            public override int GetByteCount(char[] chars, int index, int count)
            {
                throw new NotSupportedException();
            }

            public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
            {
                throw new NotSupportedException();
            }

            public override int GetCharCount(byte[] bytes, int index, int count)
            {
                try
                {
                    return _internal.GetCharCount(bytes, index, count);
                }
                catch (DecoderFallbackException)
                {
                    if (_fallback) throw;

                    _fallback = true;

                    _internal = Encoding.Default;

                    // Recounts the same byte range, so ASCII text holding one lone UTF-8 lead byte
                    // is counted entirely under the default code page.
                    return _internal.GetCharCount(bytes, index, count);
                }
            }

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
            {
                try
                {
                    return _internal.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
                }
                catch (DecoderFallbackException)
                {
                    if (_fallback) throw;

                    _fallback = true;

                    _internal = Encoding.Default;

                    return _internal.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
                }
            }

            /// <summary>
            /// StreamReader decodes through this decoder, which keeps its own state across buffers.
            /// </summary>
            public override Decoder GetDecoder()
            {
                return new FallbackDecoder(this);
            }

            // keeps partial byte sequences between buffers, switching to the default code page on invalid bytes
            private class FallbackDecoder : Decoder
            {
                EncodingWithFallback _owner;
                Decoder _decoder;
                bool _usingFallback;

                public FallbackDecoder(EncodingWithFallback owner)
                {
                    _owner = owner;
                    // Copying the owner's flag means a decoder created after a switch starts on
                    // the default code page and rethrows any further failure.
                    _usingFallback = owner._fallback;
                    _decoder = owner._internal.GetDecoder();
                }

                public override int GetCharCount(byte[] bytes, int index, int count)
                {
                    try
                    {
                        return _decoder.GetCharCount(bytes, index, count);
                    }
                    catch (DecoderFallbackException)
                    {
                        // Switching again cannot help a second failure, so it propagates to the
                        // reader.
                        if (_usingFallback) throw;
                        Switch();
                        return _decoder.GetCharCount(bytes, index, count);
                    }
                }

                public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
                {
                    try
                    {
                        return _decoder.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
                    }
                    catch (DecoderFallbackException)
                    {
                        if (_usingFallback) throw;
                        Switch();
                        return _decoder.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
                    }
                }

                public override void Reset()
                {
                    _decoder.Reset();
                }

                /// <summary>
                /// Updates the owner as well, so CurrentEncoding reports the default code page and
                /// new decoders begin with it; the caller's retry then decodes the whole buffer
                /// again from its start.
                /// </summary>
                private void Switch()
                {
                    _usingFallback = true;
                    _owner._fallback = true;
                    _owner._internal = Encoding.Default;
                    _decoder = _owner._internal.GetDecoder();
                }
            }

            public override int GetMaxByteCount(int charCount)
            {
                try
                {
                    return _internal.GetMaxByteCount(charCount);
                }
                catch (DecoderFallbackException)
                {
                    if (_fallback) throw;

                    _fallback = true;

                    _internal = Encoding.Default;

                    return _internal.GetMaxByteCount(charCount);
                }
            }

            /// <summary>
            /// Answers from whichever encoding is current, so the bound changes after a switch.
            /// </summary>
            public override int GetMaxCharCount(int byteCount)
            {
                try
                {
                    return _internal.GetMaxCharCount(byteCount);
                }
                catch (DecoderFallbackException)
                {
                    if (_fallback) throw;

                    _fallback = true;

                    _internal = Encoding.Default;

                    return _internal.GetMaxCharCount(byteCount);
                }
            }

        }

    }
}
