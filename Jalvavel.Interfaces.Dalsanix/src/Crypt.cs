/*
 * Reads a stream laid out as a length-prefixed header, an IV and a payload, undoes the XOR of the
 * header with the IV, and parses a flag byte, an algorithm id and a key from the header. Depending
 * on the flags, Decrypt then decrypts the payload, passes it through n.bz, or copies it into a
 * MemoryStream that it rewinds before returning. CreateAlgorithm and CopyStream serve as its
 * helpers.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;

#endregion

internal class ResourceDecryptor
{
    public static Stream Decrypt(Stream input)
    {
        var reader = new BinaryReader(input);

        // Layout: a two-byte header length, the header bytes, a one-byte IV length, the IV bytes,
        // then the payload that is later consumed from the same stream.
        int headerLength = reader.ReadUInt16();
        var header = new byte[headerLength];
        reader.Read(header, 0, headerLength);

        int ivLength = reader.ReadByte();
        var iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);

        // Each header byte is XORed with the IV repeated cyclically; with an 8-byte IV, header
        // byte 10 uses iv[2].
        for (int index = 0; index < headerLength; index++)
        {
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);
        }

        var flags = (byte)0;
        SymmetricAlgorithm symAlgo = null;
        using (var headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            var algorithmId = headerReader.ReadByte();
            var keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            var key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // A key offset below 64 takes the key from the header; otherwise it is copied from the
            // assembly public key starting at keyOffset + 12, and an assembly without a public key
            // throws.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null) throw new InvalidOperationException();
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }

            symAlgo = CreateAlgorithm(algorithmId);
            symAlgo.IV = iv;
            symAlgo.Key = key;
        }

        var result = new MemoryStream();
        // Flag bit 2 decrypts the remaining input; bit 1 then also runs the rewound plaintext
        // through n.bz.
        if ((flags & 2) != 0)
        {
            using (var cs = new CryptoStream(reader.BaseStream, symAlgo.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cs, result);
            }

            if ((flags & 1) != 0)
            {
                result.Position = 0;
                var decompressed = new MemoryStream();
                n.bz(result, decompressed);
                result = decompressed;
            }
        }
        else
        {
            // Without bit 2, only a flag value of exactly 1 goes through n.bz; any other value
            // copies the payload unchanged.
            if (flags == 1)
            {
                n.bz(reader.BaseStream, result);
            }
            else
            {
                CopyStream(reader.BaseStream, result);
            }
        }

        // Rewound so callers read from the start.
        result.Position = 0;
        return result;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return CreateAlgorithmCore(algorithmId);
    }

    private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
        // Ids 1 to 5 map to framework algorithms, 6 and 7 to u and s, and any other id yields
        // null.
        switch (algorithmId)
        {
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
                return new u();
            case 7:
                return new s();
            default:
                return null;
        }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns zero or less, and leaves both streams open.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        var buffer = new byte[4096];
        while (true)
        {
            var count = source.Read(buffer, 0, buffer.Length);
            if (count <= 0)
            {
                return;
            }

            destination.Write(buffer, 0, count);
        }
    }
}

internal struct IntPair
{
    public int First;
    public int Second;
}
