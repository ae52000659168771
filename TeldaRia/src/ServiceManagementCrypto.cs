/*
 * Turns a prefixed, masked stream into a readable MemoryStream. Read takes a header and IV from
 * the front, unmasks the header with the IV, gets an algorithm from CreateDecryptor and a key from
 * the header or the executing assembly's public key, then, by flag bits, decrypts the body, passes
 * it through u.hg, or copies it with Copy.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
namespace TeldaRia
{
  internal class ServiceManagementCrypto
  {
    public static Stream Read(Stream stream)
    {
      BinaryReader reader = new BinaryReader(stream);
      // Layout read in order: a 16-bit header length, the header, a one-byte IV length, the IV;
      // the body follows.
      int headerLength = reader.ReadUInt16();
      byte[] header = new byte[headerLength];
      reader.Read(header, 0, headerLength);
      int ivLength = reader.ReadByte();
      byte[] iv = new byte[ivLength];
      reader.Read(iv, 0, iv.Length);
      // XORs each header byte with the IV repeated cyclically; with a 16-byte IV, header byte 20
      // uses IV byte 4.
      for (int index = 0; index < headerLength; ++index)
        header[index] = (byte) (header[index] ^ iv[index % ivLength]);

      byte flags = 0;
      SymmetricAlgorithm algorithm = null;
      using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
      {
        // Skips a length-prefixed string at the header's start.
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
          byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
          if (publicKey == null)
            throw new InvalidOperationException();
          // Copies the key from the public key starting at keyOffset + 12; offset 64 with length
          // 16 takes bytes 76 to 91.
          Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
        }
        algorithm = ServiceManagementCrypto.CreateDecryptor(algorithmId);
        algorithm.IV = iv;
        algorithm.Key = key;
      }

      MemoryStream output = new MemoryStream();
      // With bit value 2 set the body is decrypted, then passed to u.hg if bit value 1 is also
      // set; otherwise only flags exactly 1 go to u.hg, and anything else is copied as is.
      if ((flags & 2) != 0)
      {
        using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
          ServiceManagementCrypto.Copy(cryptoStream, output);
        if ((flags & 1) != 0)
        {
          output.Position = 0L;
          MemoryStream decompressed = new MemoryStream();
          u.hg(output, decompressed);
          output = decompressed;
        }
      }
      else if (flags == 1)
        u.hg(reader.BaseStream, output);
      else
        ServiceManagementCrypto.Copy(reader.BaseStream, output);
      output.Position = 0L;
      return output;
    }

    public static SymmetricAlgorithm CreateDecryptor(byte algorithm)
    {
      switch (algorithm)
      {
        case 0:
          return (SymmetricAlgorithm) null;
        case 1:
          return (SymmetricAlgorithm) DES.Create();
        case 2:
          return (SymmetricAlgorithm) Aes.Create();
        case 3:
          return (SymmetricAlgorithm) TripleDES.Create();
        case 4:
          return (SymmetricAlgorithm) Rijndael.Create();
        case 5:
          return (SymmetricAlgorithm) RC2.Create();
        case 6:
          return (SymmetricAlgorithm) new aa();
        case 7:
          return (SymmetricAlgorithm) new y();
        default:
          return (SymmetricAlgorithm) null;
      }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns 0; neither stream is closed or rewound.
    /// </summary>
    public static void Copy(Stream from, Stream to)
    {
      byte[] buffer = new byte[4096];
      while (true)
      {
        int count = from.Read(buffer, 0, buffer.Length);
        if (count > 0)
          to.Write(buffer, 0, count);
        else
          break;
      }
    }
  }
}
