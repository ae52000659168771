/*
 * Turns an encoded stream into a MemoryStream rewound to its start. Decode reads a header and a
 * mask and XORs the header with the mask. It then takes from the header a flags byte, an algorithm
 * id and key bytes, which come from the header or from the executing assembly's public key.
 * CreateAlgorithm maps the id to a SymmetricAlgorithm whose IV is the mask. The flags decide
 * whether the rest of the source is decrypted, passed through z.vf, both, or copied as it is.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class StreamDecoder
{
    public static System.IO.Stream Decode(System.IO.Stream source)
    {
        System.IO.BinaryReader reader = new System.IO.BinaryReader(source);

        // The header length is a 16-bit prefix, so a header holds at most 65535 bytes, while the
        // one-byte mask length allows at most 255.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        int maskLength = reader.ReadByte();
        byte[] mask = new byte[maskLength];
        reader.Read(mask, 0, mask.Length);

        // Each header byte is XORed with mask[index % maskLength], so a 3-byte mask repeats every
        // three bytes; a zero-length mask with a non-empty header makes the modulo throw
        // DivideByZeroException.
        for (int index = 0; index < headerLength; index++)
            header[index] = (byte)(header[index] ^ mask[index % maskLength]);

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        using (System.IO.BinaryReader headerReader = new System.IO.BinaryReader(new System.IO.MemoryStream(header, false)))
        {
            // The leading length-prefixed string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            byte algorithmId = headerReader.ReadByte();
            byte keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            byte[] key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                // With keyOffset 64 and keyLength 16, the key is public key bytes 76 to 91 (offset
                // + 12 onward); a null public key throws InvalidOperationException.
                Assembly assemblyInfo = Assembly.GetExecutingAssembly();
                byte[] publickey = assemblyInfo.GetName().GetPublicKey();

                if (publickey == null)
                    throw new System.InvalidOperationException();

                System.Buffer.BlockCopy(publickey, keyOffset + 12, key, 0, keyLength);
            }
            // An unknown id gives null here, so setting IV throws NullReferenceException.
            algorithm = CreateAlgorithm(algorithmId);
            algorithm.IV = mask;
            algorithm.Key = key;
        }

        System.IO.MemoryStream result = new System.IO.MemoryStream();
        // With flag value 2 set, the remaining source is decrypted; value 1 then sends the
        // decrypted bytes through z.vf, after rewinding result because the copy left it at its
        // end.
        if ((flags & 2) != 0)
        {
            using (System.Security.Cryptography.CryptoStream decryptStream = new System.Security.Cryptography.CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read))
            {
                CopyStream(decryptStream, result);
            }
            if ((flags & 1) != 0)
            {
                result.Position = 0L;
                System.IO.MemoryStream unpacked = new System.IO.MemoryStream();
                z.vf(result, unpacked);
                result = unpacked;
            }
        }
        else
        {
            // Without the 2 bit, only flags exactly 1 goes through z.vf, so flags 5 (5 & 2 = 0, 5
            // != 1) falls back to a plain copy.
            if (flags == 1)
                z.vf(reader.BaseStream, result);
            else
                CopyStream(reader.BaseStream, result);
        }
        result.Position = 0L;
        return result;
    }

    public static System.Security.Cryptography.SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return CreateAlgorithmCore(algorithmId);
    }

    private static System.Security.Cryptography.SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
        // Ids 1 to 7 are recognised; any other id returns null.
        switch (algorithmId)
        {
            case 1:
                return System.Security.Cryptography.DES.Create();
            case 2:
                return System.Security.Cryptography.Aes.Create();
            case 3:
                return System.Security.Cryptography.TripleDES.Create();
            case 4:
                return System.Security.Cryptography.Rijndael.Create();
            case 5:
                return System.Security.Cryptography.RC2.Create();
            case 6:
                return new af();
            case 7:
                return new ad();
            default:
                return null;
        }
    }

    public static void CopyStream(System.IO.Stream source, System.IO.Stream target)
    {
        // Copies in 4096-byte chunks until Read returns 0 at the end of the source.
        byte[] buffer = new byte[4096];
        while (true)
        {
            int read = source.Read(buffer, 0, buffer.Length);
            if (read > 0)
                target.Write(buffer, 0, read);
            else
                break;
        }
    }
}
