/*
 * Turns an encoded input stream into a readable in-memory stream. DecryptStream reads a
 * length-prefixed header and a key table, XORs the header with that table, and parses flags, an
 * algorithm id and key material from it. The key table then serves as the cipher IV. Flag bit 2
 * routes the payload through a CryptoStream, bit 1 through w.cv, and CopyStream handles plain
 * copying. The source is read in order, so the header must come before the payload.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal static class StreamDecryptor
{
  public static Stream DecryptStream(Stream source)
  {
    BinaryReader br = new BinaryReader(source);

    int headerLength = br.ReadUInt16();
    byte[] bytes = new byte[headerLength];
    br.Read(bytes, 0, headerLength);

    int byteCount = br.ReadByte();
    byte[] keys = new byte[byteCount];
    br.Read(keys, 0, keys.Length);

    // The key table repeats across the header, so with 3 keys, header byte 4 is XORed with keys[1]
    // (4 % 3 = 1).
    for (int y = 0; y < headerLength; y++)
    {
      bytes[y] = (byte)(bytes[y] ^ keys[y % byteCount]);
    }

    byte flags = 0;
    SymmetricAlgorithm encryption = null;
    using (BinaryReader br2 = new BinaryReader(new MemoryStream(bytes, false)))
    {
      br2.ReadString();
      flags = br2.ReadByte();
      byte algorithm = br2.ReadByte();
      byte secretKeyOffset = br2.ReadByte();
      byte secretKeyLength = br2.ReadByte();
      byte[] secretKey = new byte[secretKeyLength];
      br2.Read(secretKey, 0, secretKeyLength);

      // With an offset of 64 or more, the key bytes come from the assembly's public key, starting
      // 12 bytes past that offset.
      if (secretKeyOffset >= 64)
      {
        byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey()
                           ?? throw new InvalidOperationException();
        Buffer.BlockCopy(publicKey, secretKeyOffset + 12, secretKey,
          0, secretKeyLength);
      }
      else
      {
        br2.Read(secretKey, 0, secretKeyLength);
      }

      Type encryptType = algorithm switch
      {
        1 => typeof(DES),
        2 => typeof(Aes),
        3 => typeof(TripleDES),
        4 => typeof(Rijndael),
        5 => typeof(RC2),
        _ => null
      };
      encryption = (SymmetricAlgorithm)encryptType.InvokeMember("Create",
        BindingFlags.Static | BindingFlags.InvokeMethod | BindingFlags.Public, null,
        null, null);
      encryption.IV = keys;
      encryption.Key = secretKey;
    }

    MemoryStream copy = new MemoryStream();
    // Bit 2 is tested before the exact flags == 1 check, so flags 3 decrypts and then passes
    // through w.cv.
    if ((flags & 2) != 0)
    {
      using (CryptoStream cryptoStream =
        new CryptoStream(br.BaseStream, encryption.CreateDecryptor(),
          CryptoStreamMode.Read))
      {
        if ((flags & 1) != 0)
        {
          w.cv(cryptoStream, copy);
        }
        else
        {
          CopyStream(cryptoStream, copy);
        }
      }
    }
    else if (flags == 1)
    {
      w.cv(br.BaseStream, copy);
    }
    else
    {
      CopyStream(br.BaseStream, copy);
    }

    // The copy is rewound so callers read it from the start.
    copy.Position = 0L;
    return copy;
  }

  public static void CopyStream(Stream a, Stream b)
  {
    byte[] array = new byte[81920];

    while (true)
    {
      // A Read returning zero marks end of stream and ends the loop.
      int num = a.Read(array, 0, array.Length);
      if (num <= 0)
      {
        break;
      }

      b.Write(array, 0, num);
    }
  }
}
