/*
 * Reads a framed resource stream in which a length-prefixed header, masked with the IV bytes that
 * follow it, chooses a symmetric algorithm, a key and option bits for the payload after it. The
 * options decide whether the payload passes through a decryptor and whether it goes to n.jg or to
 * CopyStream. The result is copied into a memory stream, which is rewound and returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
  public static Stream Decrypt(Stream innerStream)
  {
    // load from resource
    BinaryReader br = new BinaryReader(innerStream);

    int length = br.ReadUInt16();
    byte[] header = new byte[length];
    br.Read(header, 0, length);

    int ivLength = br.ReadByte();
    byte[] iv = new byte[ivLength];
    br.Read(iv, 0, iv.Length);

    // Unmasks the header by XOR with the IV repeated: with length 5 and ivLength 2, header[4] uses
    // iv[0].
    for (int i = 0; i < length; i++)
      header[i] = (byte)(header[i] ^ iv[i % ivLength]);

    byte options = 0;
    SymmetricAlgorithm symmetric = null;

    using (BinaryReader sr = new BinaryReader(new MemoryStream(header, false)))
    {
      sr.ReadString();
      options = sr.ReadByte();
      byte cryptoMode = sr.ReadByte();
      byte publicKeyTokenOffset = sr.ReadByte();
      int keyLength = sr.ReadByte();

      byte[] key = new byte[keyLength];
      sr.Read(key, 0, keyLength);

      // Offsets below 64 take the key from the header. Otherwise the key is copied from the
      // assembly's public key starting at offset plus 12: offset 64 and keyLength 16 copy bytes 76
      // to 91. An assembly with no public key throws.
      if (publicKeyTokenOffset < 64)
      {
        sr.Read(key, 0, keyLength);
      }
      else
      {
        byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        if (null == publicKey)
          throw new InvalidOperationException();
        Buffer.BlockCopy(publicKey, publicKeyTokenOffset + 12, key, 0, keyLength);
      }

      Type algorithmType = null;
      switch (cryptoMode)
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

      // A mode outside 1 to 5 leaves algorithmType null, so this call throws.
      symmetric = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
      symmetric.IV = iv;
      symmetric.Key = key;
    }

    var memory_stream__ = new MemoryStream();

    // The encrypted branch tests bit 0x1, but the plain branch needs options to equal exactly 0x1:
    // options 0x5 are copied as they are.
    if ((options & 0x2) == 0x2)
    {
      using (var stream = new CryptoStream(br.BaseStream, symmetric.CreateDecryptor(), CryptoStreamMode.Read))
      {
        if ((options & 0x1) == 0x1)
        {
          n.jg(stream, memory_stream__);
        }
        else
        {
          CopyStream(stream, memory_stream__);
        }
      }
    }
    else
    {
      if (options == 0x1)
      {
        n.jg(br.BaseStream, memory_stream__);
      }
      else
      {
        CopyStream(br.BaseStream, memory_stream__);
      }
    }

    // Rewinds so the caller reads from the start.
    memory_stream__.Position = 0;

    return memory_stream__;
  }

  public static void CopyStream(Stream inputStream, Stream decompressedStream)
  {
    byte[] buffer = new byte[81920];

    // Copies until Read returns zero or less.
    do
    {
      int bytesRead = inputStream.Read(buffer, 0, buffer.Length);

      if (bytesRead <= 0)
        break;

      decompressedStream.Write(buffer, 0, bytesRead);
    } while (true);
  }
}

internal struct IntPair
{
  public int First, Second;
}
