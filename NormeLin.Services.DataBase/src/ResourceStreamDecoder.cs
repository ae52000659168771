/*
 * Reads a resource stream laid out as a header and a payload, and returns the payload in a new
 * MemoryStream rewound to position 0. The stream begins with a length-prefixed header and an IV,
 * and the header is unmasked with the IV. The header then gives a mode byte, a cipher choice and a
 * key. The mode bits select decryption, passing through px.ddp, both, or a plain copy through
 * CopyStream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceStreamDecoder
{
    public static Stream Decode(Stream source)
    {
        BinaryReader reader = new BinaryReader(source);

        // The header length is a two-byte unsigned count, at most 65535; the IV length that
        // follows is a single byte.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);

        int ivLength = reader.ReadByte();
        byte[] iv = new byte[ivLength];
        reader.Read(iv, 0, iv.Length);

        // Each header byte is XORed with the IV byte at its index modulo the IV length. With a
        // 16-byte IV, for example, header byte 17 uses IV byte 1. An IV length of zero makes the
        // modulo throw.
        for (int i = 0; i < headerLength; i++)
        {
            header[i] = (byte)(header[i] ^ iv[i % ivLength]);
        }

        byte mode = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading string in the header is read and discarded.
            headerReader.ReadString();
            mode = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);

            // With an offset of 64 or more, the key comes from the executing assembly's public
            // key, starting at offset plus 12, and overwrites the bytes just read; an assembly
            // without a public key throws.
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

            // Create is invoked by reflection on the chosen type; an algorithm id outside 1 to 5
            // leaves the type null, and the call throws here.
            algorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
            algorithm.IV = iv;
            algorithm.Key = key;
        }

        MemoryStream result = new MemoryStream();
        // When the 2 bit of mode is set, the rest of the source is decrypted, and the 1 bit also
        // routes it through px.ddp. Without the 2 bit, px.ddp runs only when mode is exactly 1, so
        // a mode of 5 is copied as it is.
        if ((mode & 2) != 0)
        {
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                if ((mode & 1) != 0)
                {
                    px.ddp(cryptoStream, result);
                }
                else
                {
                    CopyStream(cryptoStream, result);
                }
            }
        }
        else if (mode == 1)
        {
            px.ddp(reader.BaseStream, result);
        }
        else
        {
            CopyStream(reader.BaseStream, result);
        }

        result.Position = 0L;
        return result;
    }

    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 81920-byte chunks until Read returns zero; the destination is neither flushed
        // nor rewound here.
        byte[] buffer = new byte[81920];
        while (true)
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
