/*
 * Rebuilds a readable stream from a stream that opens with a masked header. DecryptStream reads
 * the header, unmasks it with the IV stored after it, and takes flags, an algorithm id and a key
 * from it. CreateAlgorithm turns that id into the cipher used on the remaining payload. CopyTo
 * moves bytes between the streams. The result is a MemoryStream rewound to position 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace Jalvavel.Viewer
{
    static class ViewerEntityHelpers
    {
        #region Read

        /// <summary>
        /// Decrypts a previously encrypted stream.
        /// </summary>
        public static Stream DecryptStream(Stream fsIn)
        {
            // The reader is never disposed, because its BaseStream is read again for the payload
            // after the header.
            BinaryReader brIn = new BinaryReader(fsIn);

            int dataLen = brIn.ReadUInt16();
            byte[] data = new byte[dataLen];

            brIn.Read(data, 0, dataLen);

            // The IV doubles as the header's XOR mask; with ivLen 8, header byte 10 is XORed with
            // iv[2].
            int ivLen = brIn.ReadByte();
            byte[] iv = new byte[ivLen];

            brIn.Read(iv, 0, iv.Length);

            for (int i = 0; i < dataLen; i++)
                data[i] = (byte)(data[i] ^ iv[i % ivLen]);

            byte flags = 0;
            SymmetricAlgorithm alg = null;

            // Header layout: a length-prefixed string that is skipped, then flags, algorithm id,
            // key offset, key length and key bytes.
            using (BinaryReader brHeader = new BinaryReader(new MemoryStream(data, false)))
            {
                brHeader.ReadString();
                flags = brHeader.ReadByte();
                byte algId = brHeader.ReadByte();
                byte keyOffset = brHeader.ReadByte();
                int keyLen = brHeader.ReadByte();
                byte[] key = new byte[keyLen];

                brHeader.Read(key, 0, keyLen);

                // Offsets below 64 take the key from the next keyLen header bytes, replacing the
                // bytes read just before.
                if (keyOffset < 64)
                {
                    brHeader.Read(key, 0, keyLen);
                }
                else
                {
                    // Otherwise the key comes from the assembly's public key at keyOffset + 12;
                    // keyOffset 64 with keyLen 16 copies bytes 76 to 91.
                    byte[] signKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                    if (signKey == null)
                        throw new InvalidOperationException();

                    Buffer.BlockCopy(signKey, keyOffset + 12, key, 0, keyLen);
                }

                alg = CreateAlgorithm(algId);
                // The IV length must suit the cipher, for example 16 bytes for AES, or the setter
                // throws.
                alg.IV = iv;
                alg.Key = key;
            }

            MemoryStream ms = new MemoryStream();

            // Flags 3 decrypts and then passes the result through w.pd, flags 1 only uses w.pd,
            // and flags 0 or 5 copies the payload unchanged.
            if ((flags & 2) != 0)
            {
                // Disposing the CryptoStream also closes the caller's underlying stream.
                using (CryptoStream cs = new CryptoStream(brIn.BaseStream
                  , alg.CreateDecryptor()
                  , CryptoStreamMode.Read))
                    CopyTo(cs, ms);

                if ((flags & 1) != 0)
                {
                    // The stream is rewound so w.pd reads the decrypted bytes from their start.
                    ms.Position = 0L;
                    MemoryStream msOut = new MemoryStream();
                    w.pd(ms, msOut);
                    ms = msOut;
                }
            }
            else if (flags == 1)
            {
                w.pd(brIn.BaseStream, ms);
            }
            else
            {
                CopyTo(brIn.BaseStream, ms);
            }

            ms.Position = 0L;
            return ms;
        }

        /// <summary>
        /// Ids 1 to 7 each return a new instance, which the caller then owns; any other id returns
        /// null.
        /// </summary>
        public static SymmetricAlgorithm CreateAlgorithm(byte algoId)
        {
            return CreateAlgorithmInternal(algoId);
        }

        static SymmetricAlgorithm CreateAlgorithmInternal(byte algoId)
        {
            switch (algoId)
            {
                case 1: return DES.Create();
                case 2: return Aes.Create();
                case 3: return TripleDES.Create();
                case 4: return Rijndael.Create();
                case 5: return RC2.Create();
                case 6: return new ac();
                case 7: return new aa();
                default: return null;
            }
        }

        /// <summary>
        /// Copies all remaining bytes of <paramref name="src"/> to <paramref name="dst"/>.
        /// </summary>
        public static void CopyTo(Stream src, Stream dst)
        {
            // Copying starts at both streams' current positions and continues until Read returns
            // 0; neither stream is rewound.
            byte[] buffer = new byte[4096];
            int read;

            while ((read = src.Read(buffer, 0, buffer.Length)) > 0)
            {
                dst.Write(buffer, 0, read);
            }
        }

        #endregion
    }
}
