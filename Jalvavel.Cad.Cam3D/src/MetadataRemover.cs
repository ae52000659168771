/*
 * Reads a header from the stream, unmasks it with a repeating XOR key, and uses its fields to pick
 * a symmetric cipher and key. It then decrypts and/or passes the rest of the stream through ca.rq
 * into a new memory stream. The input must sit at the header, and the result is rewound to
 * position zero.
 */
using System;
using System.IO;
using System.Security.Cryptography;

internal class MetadataRemover
{
    public static Stream RemoveMetadata(Stream inputStream)
    {
        // Чтение данных из потока
        var reader = new BinaryReader(inputStream);
        // Header layout: a 16-bit payload length, the payload, a one-byte key length, then the key
        // bytes, which later also become the cipher IV.
        int payloadLength = reader.ReadUInt16();
        byte[] payload = new byte[payloadLength];
        reader.Read(payload, 0, payloadLength);

        int keyLength = reader.ReadByte();
        byte[] key = new byte[keyLength];
        reader.Read(key, 0, key.Length);

        // Декодирование данных
        for (int i = 0; i < payloadLength; i++)
        {
            // With a 3-byte key, payload byte 4 is masked by key[1], since 4 % 3 is 1; a zero key
            // length makes the modulo throw.
            payload[i] ^= key[i % keyLength];
        }

        // Извлечение данных метаданных
        byte compression;
        byte encryption;
        byte keySource;
        int encryptionKeyLength;
        byte[] encryptionKey;

        using var decodedMemoryStream = new MemoryStream(payload, false);
        using var decodedReader = new BinaryReader(decodedMemoryStream);

        _ = decodedReader.ReadString(); // Name
        compression = decodedReader.ReadByte();
        encryption = decodedReader.ReadByte();
        keySource = decodedReader.ReadByte();
        encryptionKeyLength = decodedReader.ReadByte();
        encryptionKey = new byte[encryptionKeyLength];
        decodedReader.Read(encryptionKey, 0, encryptionKeyLength);

        // At 64 or more, the key is copied from the assembly's public key starting at offset
        // keySource + 12; below 64, it is read again from the payload over the first read.
        if (keySource >= 64)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            byte[]? publicKey = assembly.GetName().GetPublicKey();
            if (publicKey == null) throw new InvalidOperationException();
            Buffer.BlockCopy(publicKey, keySource + 12, encryptionKey, 0, encryptionKeyLength);
        }
        else
        {
            decodedReader.Read(encryptionKey, 0, encryptionKeyLength);
        }

        // Дешифрование данных
        var algorithm = encryption switch
        {
            1 => typeof(DES),
            2 => typeof(Aes),
            3 => typeof(TripleDES),
            4 => typeof(Rijndael),
            5 => typeof(RC2),
            _ => null
        };

        var transform = (SymmetricAlgorithm)algorithm!.InvokeMember("Create", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, null, null)!;
        transform.IV = key;
        transform.Key = encryptionKey;

        var outputStream = new MemoryStream();
        // Flag value 2 marks an encrypted remainder, and flag 1 then sends it through ca.rq
        // instead of a plain copy; unencrypted data uses ca.rq only when the flags equal exactly
        // 1.
        if ((compression & 2) != 0)
        {
            using var cryptoStream = new CryptoStream(reader.BaseStream, transform.CreateDecryptor(), CryptoStreamMode.Read);
            if ((compression & 1) != 0)
            {
                ca.rq(cryptoStream, outputStream);
            }
            else
            {
                CopyStream(cryptoStream, outputStream);
            }
        }
        else if (compression == 1)
        {
            ca.rq(reader.BaseStream, outputStream);
        }
        else
        {
            CopyStream(reader.BaseStream, outputStream);
        }

        // Подготовка данных для возврата
        outputStream.Position = 0;

        return outputStream;
    }

    public static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        int count;

        // Stops when Read returns zero, so it copies until the end of the input.
        while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, count);
        }
    }
}
