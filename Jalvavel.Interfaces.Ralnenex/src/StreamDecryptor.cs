/*
 * Turns a stream that starts with a masked header into a rewound in-memory stream. Decrypt reads
 * the header and the IV after it, unmasks the header with the IV, then takes a flags byte, an
 * algorithm id and a key from it. The key can come from the executing assembly's public key.
 * Depending on the flags, the rest of the input is decrypted with the algorithm from
 * CreateAlgorithm and may then go through u.es, goes through u.es alone, or is copied unchanged by
 * CopyStream.
 */
using System.IO;
using System.Security.Cryptography;

namespace Jalvavel.Interfaces.Ralnenex
{
    using System;
    using System.Reflection;

    static class StreamDecryptor
    {
        public static Stream Decrypt(Stream input)
        {
            int headerLength;
            var header = new byte[0];
            int ivLength;
            var iv = new byte[0];
            var index = default(int);

            var source = new BinaryReader(input);
            // The header length is a little-endian 16-bit prefix, so it is at most 65535 bytes.
            headerLength = source.ReadUInt16();
            header = new byte[headerLength];
            source.Read(header, 0, headerLength);

            // The IV length must be nonzero whenever the header is non-empty, because the loop
            // below takes the index modulo it.
            ivLength = source.ReadByte();
            iv = new byte[ivLength];
            source.Read(iv, 0, iv.Length);

            for (index = default(int); index < headerLength; index++)
            {
                // The IV repeats across the header: with a 4-byte IV, header byte 5 is XORed with
                // IV byte 1.
                header[index] = (byte) (header[index] ^ iv[index % ivLength]);
            }

            var flags = default(byte);
            SymmetricAlgorithm algorithm = null;

            using (var reader = new BinaryReader(new MemoryStream(header, false)))
            {
                // The leading string is read only to move past it; its value is not used.
                reader.ReadString();
                flags = reader.ReadByte();
                var algorithmId = reader.ReadByte();
                var keyOffset = reader.ReadByte(); // key offset in the assembly public key when 0x40 or above
                var keyLength = reader.ReadByte();
                var key = new byte[keyLength];

                reader.Read(key, 0, keyLength);

                // At 0x40 or above, the key bytes are copied from the public key starting 12 bytes
                // past keyOffset, replacing the bytes just read.
                if (keyOffset >= 0x40)
                {
                    var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                    // Without a public key there is nothing to copy the key from, so decryption
                    // stops here.
                    if (publicKey == null) throw new InvalidOperationException();

                    Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
                }
                else
                {
                    reader.Read(key, 0, keyLength);
                }

                algorithm = CreateAlgorithm(algorithmId);
                // CreateAlgorithm returns null for unknown ids, and the IV and key lengths must
                // suit the chosen algorithm before these setters accept them.
                algorithm.IV = iv;
                algorithm.Key = key;
            }


            var output = new MemoryStream();

            // Flag value 2 marks an encrypted payload; flag value 1 then also sends the decrypted
            // bytes through u.es.
            if ((flags & 2) != 0)
            {
                using (var cryptoStream = new CryptoStream(source.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                    CopyStream(cryptoStream, output);

                if ((flags & 1) != 0)
                {
                    // Rewinds so that u.es reads the decrypted bytes from their start.
                    output.Position = 0;

                    var decompressed = new MemoryStream();

                    u.es(output, decompressed);
                    output = decompressed;
                }
            }
            else if (flags == 1)
                u.es(source.BaseStream, output);
            else CopyStream(source.BaseStream, output);

            // Rewinds so that the caller reads from the beginning.
            output.Position = 0;

            return output;
        }

        public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
        {
            return CreateAlgorithmCore(algorithmId);
        }

        private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
        {
            // Maps ids 1 through 7 to an algorithm instance; any other id yields null.
            switch (algorithmId)
            {
                case 0x01:
                    return DES.Create();
                case 0x02:
                    return Aes.Create();
                case 0x03:
                    return TripleDES.Create();
                case 0x04:
                    return Rijndael.Create();
                case 0x05:
                    return RC2.Create();
                case 0x06:
                    return new ad();
                case 0x07:
                    return new ab();
                default:
                    return null;
            }
        }

        public static void CopyStream(Stream source, Stream destination)
        {
            // Copies in 4096-byte chunks until Read returns zero, leaves both streams open, and
            // leaves the destination positioned at its end.
            var buffer = new byte[4096];

            while (true)
            {
                var read = source.Read(buffer, 0, buffer.Length);
                if (read <= 0) break;

                destination.Write(buffer, 0, read);
            }
        }
    }
}
