/*
 * Turns an encoded input stream into a readable MemoryStream. Decode unmasks a length-prefixed
 * header with a repeating XOR mask and reads a flag byte, an algorithm id and key material from
 * it. It then builds a symmetric algorithm whose IV is the mask, and the flags decide how the rest
 * of the input is decrypted and copied.
 */
using System.Reflection;
using System.Security.Cryptography;

internal static class ResourceDecoder {
    public static Stream Decode(Stream input) {
        BinaryReader reader = new BinaryReader(input);
        Int32 headerLength = reader.ReadUInt16();
        Byte[] header = new Byte[headerLength];
        reader.Read(header, 0, headerLength);
        Int32 maskLength = reader.ReadByte();
        Byte[] mask = new Byte[maskLength];
        reader.Read(mask, 0, mask.Length);
        // Each header byte is XORed with the mask byte at its index modulo the mask length, so
        // with a 4-byte mask header byte 5 uses mask byte 1; an empty mask with a nonempty header
        // throws DivideByZeroException.
        for (Int32 index = 0; index < headerLength; index++) {
            header[index] = (Byte)(header[index] ^ mask[index % maskLength]);
        }

        Byte flags = 0;
        SymmetricAlgorithm algorithm = null!;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false))) {
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            Byte algorithmId = headerReader.ReadByte();
            Byte keyOffset = headerReader.ReadByte();
            Int32 keyLength = headerReader.ReadByte();
            Byte[] key = new Byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // An offset of 64 or more takes the key from the executing assembly's public key,
            // starting 12 bytes past the offset; an unsigned assembly throws.
            if (keyOffset >= 64) {
                Byte[]? publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null) {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            } else {
                headerReader.Read(key, 0, keyLength);
            }

            Type? algorithmType = null;
            switch (algorithmId) {
                case 1:
                    algorithmType = typeof(DES);
                    break;
                case 2:
                    algorithmType = typeof(Aes);
                    break;
                case 3:
                    algorithmType = typeof(TripleDES);
                    break;
                case 4:
                    algorithmType = typeof(Rijndael);
                    break;
                case 5:
                    algorithmType = typeof(RC2);
                    break;
            }
            // An id outside 1 to 5 leaves algorithmType null, so this call throws.
            algorithm = (SymmetricAlgorithm)algorithmType!.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null)!;
            // The IV setter rejects a mask whose length differs from the algorithm's block size.
            algorithm.IV = mask;
            algorithm.Key = key;
        }

        MemoryStream output = new MemoryStream();
        // Bit 2 decrypts the remaining input and bit 1 then picks mr.bcp over CopyStream;
        // disposing the CryptoStream also closes the input.
        if ((flags & 2) != 0) {
            using (CryptoStream decrypted = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read)) {
                if ((flags & 1) != 0) {
                    mr.bcp(decrypted, output);
                } else {
                    CopyStream(decrypted, output);
                }
            }
        } else if (flags == 1) {
            mr.bcp(reader.BaseStream, output);
        } else {
            CopyStream(reader.BaseStream, output);
        }

        // Rewound so the caller reads from the start.
        output.Position = 0L;
        return output;
    }

    /// <summary>
    /// Copies in 81920-byte chunks until Read returns zero, leaving both streams open.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination) {
        Byte[] buffer = new Byte[81920];
        while (true) {
            Int32 read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0) {
                return;
            }
            destination.Write(buffer, 0, read);
        }
    }
}
