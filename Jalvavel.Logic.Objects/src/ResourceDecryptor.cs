/*
 * Reads an input stream laid out as a 16-bit header length, the header, a one-byte IV length, the
 * IV and a payload; it unmasks the header with the IV, takes flags, an algorithm id and a key from
 * it, then decrypts the payload, passes it through r.bwd, does both or copies it as is, and
 * returns a rewound MemoryStream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
    public static Stream Decrypt(Stream input)
    {
        BinaryReader reader = new BinaryReader(input);
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int ivLength = reader.ReadByte();
        byte[] iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);
        // Each header byte is XORed with IV byte i modulo the IV length, so with a 4-byte IV
        // header byte 5 uses iv[1]; an empty IV with a non-empty header throws
        // DivideByZeroException.
        for (int i = 0; i < headerLength; i++)
        {
            header[i] ^= iv[i % ivLength];
        }

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false)))
        {
            // The leading string is read only to move past it, and its value is not used.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // An offset below 64 takes the key from the header; otherwise keyLength bytes come
            // from the assembly's public key starting at keyOffset + 12, so offset 100 starts at
            // byte 112, and an assembly with no public key throws.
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
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            // An unknown algorithm id yields null, and setting IV on it then throws
            // NullReferenceException.
            algorithm = CreateAlgorithm(algorithmId);
            algorithm.IV = iv;
            algorithm.Key = key;
        }

        MemoryStream output = new MemoryStream();
        // Flags 2 decrypts, 3 decrypts and then runs r.bwd, exactly 1 runs r.bwd alone, and any
        // other value such as 0 or 5 copies the payload unchanged.
        if ((flags & 2) != 0)
        {
            // Decryption reads on from just past the IV, and disposing the CryptoStream also
            // closes the input stream.
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }
            if ((flags & 1) != 0)
            {
                output.Position = 0L;
                MemoryStream unpacked = new MemoryStream();
                r.bwd(output, unpacked);
                output = unpacked;
            }
        }
        else if (flags == 1)
        {
            r.bwd(reader.BaseStream, output);
        }
        else
        {
            CopyStream(reader.BaseStream, output);
        }
        output.Position = 0L;
        return output;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return CreateAlgorithmCore(algorithmId);
    }

    private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
        // Ids 1 to 5 give the standard .NET algorithms, 6 and 7 construct x and v, and any other
        // id returns null.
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
                return new x();
            case 7:
                return new v();
            default:
                return null;
        }
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies 4096-byte chunks until Read returns zero, draining the source to its end.
        byte[] buffer = new byte[4096];
        while (true)
        {
            int count = source.Read(buffer, 0, buffer.Length);
            if (count <= 0)
            {
                break;
            }
            destination.Write(buffer, 0, count);
        }
    }
}
