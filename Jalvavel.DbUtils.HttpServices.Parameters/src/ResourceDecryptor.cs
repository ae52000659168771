/*
 * Turns a packed resource stream into a readable MemoryStream. It reads a length-prefixed header
 * and a mask, unmasks the header with a repeating XOR, and takes flags, a cipher choice and a key
 * from it. Depending on the flags, the rest of the source is decrypted, decompressed, both, or
 * copied as is, with CopyStream doing the plain copies.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
    public static Stream Decrypt(Stream source)
    {
        var reader = new BinaryReader(source);

        // The header length is a 16-bit prefix and the mask length a single byte.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);

        int maskLength = reader.ReadByte();
        byte[] mask = new byte[maskLength];
        reader.Read(mask, 0, mask.Length);

        for (int i = 0; i < headerLength; i++)
        {
            // The mask repeats: with a 4-byte mask, header byte 5 uses mask[5 % 4] = mask[1]. A
            // zero-length mask with a non-empty header throws DivideByZeroException.
            header[i] = (byte)(header[i] ^ mask[i % maskLength]);
        }

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (var headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // This string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();

            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);

            // An offset of 64 or more copies the key from the assembly's public key, starting 12
            // bytes past the offset; below 64 the key is read from the header.
            if (keyOffset >= 64)
            {
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }

                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            else
            {
                headerReader.Read(key, 0, keyLength);
            }

            Type algorithmType = null;
            switch (algorithmId)
            {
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

            algorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create",
                BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
            // The mask also serves as the IV, so its length must match the chosen cipher's block
            // size.
            algorithm.IV = mask;
            algorithm.Key = key;
        }

        var output = new MemoryStream();
        // Bit 2 selects decryption, with bit 1 then choosing decompression. Without bit 2,
        // decompression runs only when the flags equal exactly 1.
        if ((flags & 2) != 0)
        {
            using (var cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(),
                       CryptoStreamMode.Read))
            {
                if ((flags & 1) != 0)
                {
                    ResourceDecompressor.Decompress(cryptoStream, output);
                }
                else
                {
                    CopyStream(cryptoStream, output);
                }
            }
        }
        else if (flags == 1)
        {
            ResourceDecompressor.Decompress(reader.BaseStream, output);
        }
        else
        {
            CopyStream(reader.BaseStream, output);
        }

        // Rewound so callers read from the start.
        output.Position = 0L;
        return output;
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 81920-byte chunks until Read returns zero at the end of the source.
        byte[] buffer = new byte[81920];
        int read;
        while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
        {
            destination.Write(buffer, 0, read);
        }
    }
}
