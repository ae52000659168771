/*
 * Turns a stream with a small header into a readable in-memory stream. Decrypt reads an XOR-masked
 * header, picks a cipher and key from it, and then, according to header flags, decrypts, passes
 * through ap.ajk, or copies the remaining bytes. CreateAlgorithm maps header ids to ciphers, and
 * CopyStream does the buffered copying.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor {
    static ResourceDecryptor() {}

    /// <summary>
    /// Layout is a UInt16 header length, the header bytes, a one-byte IV length, the IV bytes, then
    /// the payload to the end of the input.
    /// </summary>
    public static Stream Decrypt(Stream input) {
        BinaryReader reader = new BinaryReader(input);
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int ivLength = reader.ReadByte();
        byte[] iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);
        // Unmasks the header with the IV repeated cyclically, so with a 4-byte IV, header byte 5
        // uses iv[1]; an empty IV with a non-empty header throws DivideByZeroException.
        for (int index = 0; index < headerLength; index++)
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false))) {
            // The leading length-prefixed string is read only to skip past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyIndex = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // When keyIndex is 64 or more, the key comes from the assembly's public key starting
            // at byte keyIndex + 12, so index 64 starts at byte 76; an unsigned assembly throws.
            if (keyIndex < 64) {
                headerReader.Read(key, 0, keyLength);
            } else {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                    throw new InvalidOperationException();
                Buffer.BlockCopy(publicKey, keyIndex + 12, key, 0, keyLength);
            }
            algorithm = CreateAlgorithm(algorithmId);
            algorithm.IV = iv;
            algorithm.Key = key;
        }

        MemoryStream output = new MemoryStream();
        // Bit 2 means encrypted, and bit 1 then also sends the output through ap.ajk; without bit
        // 2, only a flags value of exactly 1 uses ap.ajk.
        if ((flags & 2) != 0) {
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                CopyStream(cryptoStream, output);
            if ((flags & 1) != 0) {
                output.Position = 0L;
                MemoryStream unpacked = new MemoryStream();
                ap.ajk(output, unpacked);
                output = unpacked;
            }
        } else {
            if (flags == 1)
                ap.ajk(reader.BaseStream, output);
            else
                CopyStream(reader.BaseStream, output);
        }
        // Rewinds so the caller reads from the start.
        output.Position = 0L;
        return output;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId) {
        return CreateAlgorithmCore(algorithmId);
    }

    static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId) {
        switch (algorithmId) {
            case 1:
                return DES.Create();
            case 2:
                return Aes.Create();
            case 3:
                return TripleDES.Create();
            case 4:
                return Rijndael.Create();
            case 5:
                return RC2.Create();
            case 6:
                return new aw();
            case 7:
                return new au();
            // Unknown ids give null, so Decrypt then fails when it sets the IV.
            default:
                return null;
        }
    }

    public static void CopyStream(Stream source, Stream destination) {
        byte[] buffer = new byte[4096 /*0x1000*/];
        while (true) {
            int count = source.Read(buffer, 0, buffer.Length);
            // Stops at the first read that returns zero bytes.
            if (count <= 0)
                return;
            destination.Write(buffer, 0, count);
        }
    }
}

internal struct IntPair {
    public int First;
    public int Second;
}
