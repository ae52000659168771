/*
 * Turns an encoded resource stream into a new MemoryStream that holds the decoded bytes, rewound
 * to position zero. Decode reads a length-prefixed header and an IV and XORs the header with the
 * IV. From the header it then parses flags, an algorithm id and key material. CreateAlgorithm
 * turns that id into a SymmetricAlgorithm, and CopyStream moves the body across, through a
 * CryptoStream or ake.ldj as the flags select.
 */
using System;
using System.IO;
using System.Security.Cryptography;

internal class ResourceStreamDecoder
{

    static ResourceStreamDecoder()
    {
    }

    public static Stream Decode(Stream c)
    {
        BinaryReader binaryReader = new BinaryReader(c);
        int headerLength = binaryReader.ReadUInt16();
        byte[] header = new byte[headerLength];
        binaryReader.Read(header, 0, headerLength);
        // The header length is a two-byte prefix, but the IV length is a single byte, so the IV
        // holds at most 255 bytes.
        int ivLength = binaryReader.ReadByte();
        byte[] iv = new byte[ivLength];
        binaryReader.Read(iv, 0, iv.Length);
        // Each header byte is XORed with the IV byte at its index modulo the IV length. With an
        // 8-byte IV, header byte 10 uses IV byte 2. A zero IV length with a non-empty header
        // divides by zero here.
        for (int i = 0; i < headerLength; i++)
        {
            header[i] = (byte)(header[i] ^ iv[i % ivLength]);
        }
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
        try
        {
            // The leading string is read only to move past it to the flags byte.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // An offset below 64 takes the key from the header. Otherwise the key is copied from
            // the executing assembly's public key, starting at keyOffset + 12, and a missing
            // public key throws InvalidOperationException.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            algorithm = CreateAlgorithm(algorithmId);
            algorithm.IV = iv;
            algorithm.Key = key;
        }
        finally
        {
            if (headerReader != null)
            {
                ((IDisposable)headerReader).Dispose();
            }
        }
        MemoryStream output = new MemoryStream();
        // Bit 2 of flags decrypts the rest of the stream. After decryption, bit 1 also passes the
        // result through ake.ldj into a fresh stream.
        if ((flags & 2) != 0)
        {
            CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
            try
            {
                CopyStream(cryptoStream, output);
            }
            finally
            {
                if (cryptoStream != null)
                {
                    ((IDisposable)cryptoStream).Dispose();
                }
            }
            if ((flags & 1) != 0)
            {
                output.Position = 0L;
                MemoryStream inflated = new MemoryStream();
                ake.ldj(output, inflated);
                output = inflated;
            }
        }
        else
        {
            // Without bit 2, only a flags value of exactly 1 goes through ake.ldj. Any other value
            // copies the body unchanged.
            if (flags == 1)
            {
                ake.ldj(binaryReader.BaseStream, output);
            }
            else
            {
                CopyStream(binaryReader.BaseStream, output);
            }
        }
        output.Position = 0L;
        return output;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte c)
    {
        return ResourceStreamDecoder.CreateAlgorithmCore(c);
    }

    private static SymmetricAlgorithm CreateAlgorithmCore(byte c)
    {
        // Ids 1 to 7 each map to an algorithm, and any other id returns null.
        switch (c)
        {
            case 1:
            {
                return DES.Create();
            }
            case 2:
            {
                return Aes.Create();
            }
            case 3:
            {
                return TripleDES.Create();
            }
            case 4:
            {
                return Rijndael.Create();
            }
            case 5:
            {
                return RC2.Create();
            }
            case 6:
            {
                return new akk();
            }
            case 7:
            {
                return new aki();
            }
        }
        return null;
    }

    public static void CopyStream(Stream c, Stream e)
    {
        // Copies in 4096-byte chunks until Read returns zero or less, and leaves both streams
        // open.
        byte[] numArray = new byte[4096];
        while (true)
        {
            int num = c.Read(numArray, 0, (int)numArray.Length);
            int num1 = num;
            if (num <= 0)
            {
                break;
            }
            e.Write(numArray, 0, num1);
        }
    }
}

internal struct BlockLengths
{
    public int DataLength;
    public int IvLength;
}
