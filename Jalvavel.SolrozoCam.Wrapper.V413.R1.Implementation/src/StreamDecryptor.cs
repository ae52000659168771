/*
 * Decrypt reads a length-prefixed header and an IV from the front of the input, unmasks the header
 * by XOR with the IV, and reads flags, an algorithm id and a key from it. CreateAlgorithm builds
 * the cipher from that id. The rest of the input is copied into a new MemoryStream, through the
 * cipher when flag bit 2 is set and through DeflateHelpers.CopyStream when the flags call for it.
 * The result is rewound to position zero before it is returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class StreamDecryptor
{
    /// <summary>
    /// The input is read forward from its current position, and the returned stream is a separate
    /// in-memory copy.
    /// </summary>
    public static Stream Decrypt(Stream input)
    {
        int headerLength = default(int);
        byte[] header = default(byte[]);
        int ivLength = default(int);
        byte[] iv = default(byte[]);
        int index = default(int);
        MemoryStream output = default(MemoryStream);
        BinaryReader reader = new BinaryReader(input);
        // The header length is a two-byte little-endian prefix, because BinaryReader reads
        // little-endian, so it ranges from 0 to 65535.
        headerLength = reader.ReadUInt16();
        header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        // The IV length is a single byte, and a zero length would make the modulo in the masking
        // loop divide by zero.
        ivLength = reader.ReadByte();
        iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);
        // Each header byte is XORed with the IV byte at the same position, wrapping around. For
        // example, with a 4-byte IV, header byte 5 uses iv[1].
        for (index = 0; index < headerLength; index++)
        {
        	header[index] = (byte)(header[index] ^ iv[index % ivLength]);
        }
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading length-prefixed string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            // Offsets below 64 take the key from the header. Otherwise the key bytes are copied
            // from the executing assembly's public key, starting at keyOffset + 12.
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                // An assembly without a public key gives null here, so decryption stops with an
                // exception.
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            // An unknown id yields null, and the IV assignment on the next line then throws a
            // NullReferenceException.
            algorithm = CreateAlgorithm(algorithmId);
            algorithm.IV = iv;
            algorithm.Key = key;
        }
        output = new MemoryStream();
        // Bit 2 marks encrypted data. The DeflateHelpers pass for bit 1 runs afterwards, on the
        // already decrypted bytes.
        if ((flags & 2) != 0)
        {
            // Disposing the CryptoStream also disposes the input stream beneath it.
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cryptoStream, output);
            }
            if ((flags & 1) != 0)
            {
                output.Position = 0;
                MemoryStream decompressed = new MemoryStream();
                DeflateHelpers.CopyStream(output, decompressed);
                output = decompressed;
            }
        }
        else
        {
            // Without bit 2, only a flag value of exactly 1 selects DeflateHelpers, and any other
            // value copies the raw bytes.
            if (flags == 1)
            {
                DeflateHelpers.CopyStream(reader.BaseStream, output);
            }
            else
            {
                CopyStream(reader.BaseStream, output);
            }
        }
        output.Position = 0;
        return output;
    }
    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return CreateAlgorithmCore(algorithmId);
    }
    /// <summary>
    /// Ids 1 to 7 each map to one cipher, and any other id returns null.
    /// </summary>
    private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
        switch (algorithmId)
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
        		return new FallbackCipher();

        	}
        	case 7:
        	{
        		return new LegacyCipher();

        	}
        	default:
        	{
        		return null;

        	}
        }
    }
    /// <summary>
    /// Copies in 4096-byte chunks until Read returns zero or less. Neither stream is rewound or
    /// closed.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        byte[] buffer = new byte[4096];
        while (true)
        {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                return;
            }
            destination.Write(buffer, 0, read);
        }
    }
}
