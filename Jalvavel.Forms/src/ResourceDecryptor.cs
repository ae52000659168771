/*
 * Turns an input stream into a new in-memory stream positioned at zero. Decrypt reads a header and
 * an IV, XORs the header with the IV, and then reads flags, an algorithm id and key material from
 * the header. CreateAlgorithm maps the id to a symmetric algorithm. Depending on the flags, the
 * rest of the input is decrypted through a CryptoStream, passed to ar.zm, or copied unchanged with
 * CopyStream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
    // Token: 0x06000020 RID: 32 RVA: 0x00002564 File Offset: 0x00000764
    public static Stream Decrypt(Stream input)
    {
        var binaryReader = new BinaryReader(input);
        // The header length is an unsigned two-byte value, so the header holds at most 65535
        // bytes.
        int headerLength = binaryReader.ReadUInt16();
        var header = new byte[headerLength];
        binaryReader.Read(header, 0, headerLength);
        int ivLength = binaryReader.ReadByte();
        var iv = new byte[ivLength];
        binaryReader.Read(iv, 0, iv.Length);
        for (var i = 0; i < headerLength; i++)
        {
            // Each header byte is XORed with the IV byte at its position modulo the IV length;
            // with a 4-byte IV, header byte 5 uses iv[1].
            header[i] = (byte)(header[i] ^ iv[i % ivLength]);
        }
        byte flags = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        var headerReader = new BinaryReader(new MemoryStream(header, false));
        try
        {
            // The leading string is read only to move past it.
            headerReader.ReadString();
            flags = headerReader.ReadByte();
            var algorithmId = headerReader.ReadByte();
            var keyOffset = headerReader.ReadByte();
            int keyLength = headerReader.ReadByte();
            var key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            if (keyOffset < 64)
            {
                headerReader.Read(key, 0, keyLength);
            }
            else
            {
                // For offsets of 64 or more, the key is copied from the executing assembly's
                // public key starting at keyOffset + 12; a null public key throws
                // InvalidOperationException.
                var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null)
                {
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            // An unknown id makes CreateAlgorithm return null, so assigning Key then throws
            // NullReferenceException.
            symmetricAlgorithm = CreateAlgorithm(algorithmId);
            symmetricAlgorithm.Key = key;
            symmetricAlgorithm.IV = iv;
        }
        finally
        {
            if (headerReader != null)
            {
                ((IDisposable)headerReader).Dispose();
            }
        }
        var memoryStream = new MemoryStream();
        // Flag bit 2 selects decryption of the remaining input; if bit 1 is also set, the
        // decrypted bytes are rewound and passed through ar.zm into a second stream.
        if ((flags & 2) != 0)
        {
            var cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read);
            try
            {
                CopyStream(cryptoStream, memoryStream);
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
                memoryStream.Position = 0L;
                var memoryStream2 = new MemoryStream();
                ar.zm(memoryStream, memoryStream2);
                memoryStream = memoryStream2;
            }
        }
        else if (flags == 1)
        {
            // Without bit 2, only a flags value of exactly 1 sends the raw remainder through
            // ar.zm; any other value copies it unchanged.
            ar.zm(binaryReader.BaseStream, memoryStream);
        }
        else
        {
            CopyStream(binaryReader.BaseStream, memoryStream);
        }
        // Rewinding lets the caller read the result from its start.
        memoryStream.Position = 0L;
        return memoryStream;
    }

    // Token: 0x06000021 RID: 33 RVA: 0x00002828 File Offset: 0x00000A28
    public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
    {
        return CreateAlgorithmCore(algorithmId);
    }

    // Token: 0x06000022 RID: 34 RVA: 0x00002840 File Offset: 0x00000A40
    private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
    {
        // Ids 1 to 7 each map to one algorithm, and any other id returns null.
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
                return new ay();

            case 7:
                return new aw();

            default:
                return null;
        }
    }

    // Token: 0x06000023 RID: 35 RVA: 0x000028BC File Offset: 0x00000ABC
    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero, so the source is read to its end and
        // the destination is not rewound.
        var array = new byte[4096];
        int i = source.Read(array, 0, array.Length);
        while (i > 0)
        {
            destination.Write(array, 0, i);
            i = source.Read(array, 0, array.Length);
        }
    }
}
