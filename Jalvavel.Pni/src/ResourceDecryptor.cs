/*
 * Turns a wrapped resource stream into a readable MemoryStream positioned at zero. Decrypt reads a
 * length-prefixed header and a XOR key, unmasks the header, and takes a flags byte, an algorithm
 * id and key material from it. CreateAlgorithm maps the id to a SymmetricAlgorithm, whose IV is
 * the XOR key. Depending on the flags, the rest of the input is then decrypted, passed through
 * m.mv, or copied as is, with CopyStream doing the buffered copies.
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
        // The header length is a 16-bit prefix and the XOR key length a single byte, so the key
        // holds at most 255 bytes.
        ushort headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int xorKeyLength = reader.ReadByte();
        byte[] xorKey = new byte[xorKeyLength];
        reader.Read(xorKey, 0, xorKey.Length);
        for (int i = 0; i < headerLength; i++)
        {
            // With a 3-byte key, header byte 4 is XORed with key byte 1.
            header[i] = (byte)(header[i] ^ xorKey[i % xorKeyLength]);
        }
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading length-prefixed string is read only to skip past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keySize = headerReader.ReadByte();
            byte[] key = new byte[keySize];
            headerReader.Read(key, 0, keySize);
            // Below 64, the key bytes come from the header; otherwise they are copied from the
            // assembly's public key starting at keyOffset + 12.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keySize);
            }
            else
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keySize);
            }
            algorithm = CreateAlgorithm(algorithmId);
            algorithm.Key = key;
            // The XOR key doubles as the IV, so its length must suit the algorithm's block size.
            algorithm.IV = xorKey;
        }
        MemoryStream output = new MemoryStream();
        // Flag value 2 marks encrypted data; flag value 1 then sends the plaintext through m.mv
        // into a second stream.
        if ((flags & 2) != 0)
        {
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }
            if ((flags & 1) != 0)
            {
                output.Position = 0L;
                MemoryStream decompressed = new MemoryStream();
                m.mv(output, decompressed);
                output = decompressed;
            }
        }
        else
        {
            // Unencrypted data goes through m.mv only when flags is exactly 1; any other value,
            // such as 0 or 5, is copied unchanged.
            if (flags == 1)
            {
                m.mv(reader.BaseStream, output);
            }
            else
            {
                CopyStream(reader.BaseStream, output);
            }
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
        // Ids 1 to 5 pick framework factories, 6 and 7 the types t and r; any other id returns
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
                return new t();
            case 7:
                return new r();
            default:
                return null;
        }
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero, leaving both streams open and
        // unrewound.
        byte[] buffer = new byte[4096];
        for (;;)
        {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                break;
            }
            destination.Write(buffer, 0, read);
        }
    }
}
