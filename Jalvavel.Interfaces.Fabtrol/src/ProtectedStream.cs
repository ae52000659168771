/*
 * Decodes a stream made of a length-prefixed header, a mask and a payload, and returns the payload
 * as a new MemoryStream rewound to position 0. Decode XORs the header with the mask, reads flags,
 * an algorithm id and key bytes from it, and builds the cipher through CreateAlgorithm with the
 * mask as IV. It then decrypts, unpacks through y.lp, or plainly copies the rest of the source
 * with CopyStream, depending on the flags.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ProtectedStream
{
    public static Stream Decode(Stream source)
    {
        BinaryReader reader = new BinaryReader(source);
        // The input starts with a UInt16 header length, the header bytes, a one-byte mask length
        // and the mask, read in that order.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int maskLength = reader.ReadByte();
        byte[] mask = new byte[maskLength];
        reader.Read(mask, 0, mask.Length);
        // The mask repeats over the header: with a 3-byte mask, header byte 4 is XORed with
        // mask[1]. A zero mask length with a non-empty header throws DivideByZeroException at the
        // modulo.
        for (int index = 0; index < headerLength; index++)
            header[index] = (byte)(header[index] ^ mask[index % maskLength]);

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
        {
            // The leading length-prefixed string is read only to move past it, and its value is
            // dropped.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            if (keyOffset < 0x40)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                // When keyOffset is 0x40 or more, the key is copied from this assembly's public
                // key starting at keyOffset + 12. A null key throws InvalidOperationException, and
                // a range past the array's end makes BlockCopy throw.
                byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                    throw new InvalidOperationException();
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            algorithm = CreateAlgorithm(algorithmId);
            // The mask doubles as the IV, so its length must match the algorithm's block size or
            // setting IV throws.
            algorithm.IV = mask;
            algorithm.Key = key;
        }

        MemoryStream result = new MemoryStream();
        // Flag value 2 selects decryption of the remaining source, and flag value 1 then also
        // passes the decrypted bytes through y.lp after rewinding them. Without value 2, y.lp runs
        // only when flags is exactly 1, and any other value copies the payload unchanged.
        if ((flags & 2) != 0)
        {
            // Disposing the CryptoStream also closes the source stream it wraps.
            using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                CopyStream(cryptoStream, result);
            if ((flags & 1) != 0)
            {
                result.Position = 0L;
                MemoryStream unpacked = new MemoryStream();
                y.lp(result, unpacked);
                result = unpacked;
            }
        }
        else
        {
            if (flags == 1)
                y.lp(reader.BaseStream, result);
            else
                CopyStream(reader.BaseStream, result);
        }
        // The result is rewound so that callers read it from the start and not from its end.
        result.Position = 0L;
        return result;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return CreateAlgorithmCore(algorithmId);
    }

    static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
        // Ids 1 to 5 map to framework algorithm factories and 6 and 7 to ae and ac. Any other id
        // returns null.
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
                return new ae();
            case 7:
                return new ac();
            default:
                return null;
        }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns 0 or less. Neither stream is rewound or closed
    /// here.
    /// </summary>
    public static void CopyStream(Stream source, Stream destination)
    {
        byte[] buffer = new byte[4096];
        while (true)
        {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read <= 0)
                return;
            destination.Write(buffer, 0, read);
        }
    }
}
