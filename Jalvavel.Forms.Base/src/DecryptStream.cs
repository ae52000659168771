/*
 * Reads a framed stream and returns its payload as a new MemoryStream rewound to zero. Decrypt
 * reads a length-prefixed header and an IV, unmasks the header by XOR with the IV, and takes a
 * flags byte, an algorithm id and a key from it. CreateAlgorithm maps the id to a cipher, and
 * CopyStream drains the rest of the source through decryption, bw.bhc, or both.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
    public static Stream Decrypt(Stream source)
    {
        int headerLength;
        byte[] header = null;
        int ivLength = 0;
        byte[] iv = null;
        int index = 0;
        MemoryStream decompressed = null;

        BinaryReader reader = new BinaryReader(source);

        // The header length is a two-byte little-endian count, so the header is at most 65535
        // bytes; the one-byte IV length that follows caps the IV at 255 bytes.
        headerLength = reader.ReadUInt16();
        header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        ivLength = reader.ReadByte();
        iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);

        // Each header byte is XORed with the IV byte at index modulo ivLength, so with a 4-byte IV
        // header byte 5 uses iv[1]; an empty IV with a non-empty header throws
        // DivideByZeroException.
        for (index = 0; index < headerLength; index++)
        {
            header[index] = (byte)(header[index] ^ iv[index % ivLength]);
        }

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;

        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);

            // Offsets below 64 fill the key from the header bytes after the first key run; larger
            // offsets copy keyLength bytes of the assembly's public key, starting at keyOffset
            // plus 12.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }

                Buffer.BlockCopy(publicKey, (int)(keyOffset + 12), key, 0, keyLength);
            }

            algorithm = CreateAlgorithm(algorithmId);
            // The setters throw if the IV or key size does not suit the chosen cipher, and an
            // unknown id leaves algorithm null, which fails here.
            algorithm.IV = iv;
            algorithm.Key = key;
        }
        MemoryStream result = new MemoryStream();
        // With flag value 2 set, the remaining bytes are decrypted, and flag value 1 then also
        // passes them through bw.bhc. Without 2, only flags exactly equal to 1 uses bw.bhc, and
        // any other value copies the bytes unchanged.
        if ((flags & 2) != 0)
        {
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, result);
            }
            if ((flags & 1) != 0)
            {
                // Rewinding lets bw.bhc read the decrypted bytes from the start instead of from
                // the end.
                result.Position = 0L;
                decompressed = new MemoryStream();
                bw.bhc(result, decompressed);
                result = decompressed;
            }
        }
        else if (flags == 1)
        {
            bw.bhc(reader.BaseStream, result);
        }
        else
        {
            CopyStream(reader.BaseStream, result);
        }
        result.Position = 0L;

        return result;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return ResourceDecryptor.CreateAlgorithmCore(algorithmId);
    }

    private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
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
                return new cd();

            case 7:
                return new cb();
        }
        // Ids outside 1 to 7 give null.
        return null;
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero, leaving both streams open.
        byte[] buffer = new byte[4096];
        for ( ; ; )
        {
            int num = source.Read(buffer, 0, buffer.Length);
            if (num <= 0)
            {
                break;
            }
            destination.Write(buffer, 0, num);
        }
    }

}

internal struct IntPair
{
    public int First;
    public int Second;
}
