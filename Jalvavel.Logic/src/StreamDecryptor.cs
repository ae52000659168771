/*
 * Decrypts a stream laid out as a length-prefixed header, a mask, and then a payload. The header
 * is unmasked by XOR with the repeating mask, then read for flags, an algorithm id and key
 * material, and the mask is also used as the cipher's IV. Depending on the flag bits, the payload
 * is decrypted, passed through ow.cnd, both, or copied unchanged. The result is returned as an
 * in-memory stream rewound to its start.
 */
using System;
using System.IO;
using System.Security.Cryptography;

#nullable disable
internal class StreamDecryptor
{
  public static Stream Decrypt(Stream a)
  {
    BinaryReader binaryReader = new BinaryReader(a);
    // BinaryReader reads little-endian, so the header length ranges from 0 to 65535; the mask
    // length read next is a single byte, from 0 to 255.
    int headerLength = binaryReader.ReadUInt16();
    byte[] header = new byte[headerLength];
    binaryReader.Read(header, 0, headerLength);
    int maskLength = binaryReader.ReadByte();
    byte[] mask = new byte[maskLength];
    binaryReader.Read(mask, 0, mask.Length);
    // The mask repeats over the header: with a 4-byte mask, header byte 5 is XORed with mask byte
    // 5 % 4 = 1. A non-empty header with an empty mask makes the modulo throw
    // DivideByZeroException.
    for (int index = 0; index < headerLength; ++index)
      header[index] = (byte) (header[index] ^ mask[index % maskLength]);
    byte flags;
    SymmetricAlgorithm algorithm;
    using (BinaryReader headerReader = new BinaryReader((Stream) new MemoryStream(header, false)))
    {
      // The header starts with a length-prefixed string that is read and discarded before the flag
      // and key fields.
      headerReader.ReadString();
      flags = headerReader.ReadByte();
      byte algorithmId = headerReader.ReadByte();
      byte keyOffset = headerReader.ReadByte();
      int keyLength = (int) headerReader.ReadByte();
      byte[] key = new byte[keyLength];
      headerReader.Read(key, 0, keyLength);
      // For offsets from 64 upward, the key is copied from the assembly's public key instead,
      // starting 12 bytes past the offset; an assembly without a public key throws
      // InvalidOperationException.
      if ((int) keyOffset < 64)
      {
        headerReader.Read(key, 0, keyLength);
      }
      else
      {
        byte[] publicKey = typeof (StreamDecryptor).Assembly.GetName().GetPublicKey();
        if (publicKey == null)
          throw new InvalidOperationException();
        Buffer.BlockCopy((Array) publicKey, (int) keyOffset + 12, (Array) key, 0, keyLength);
      }
      // An algorithm id outside 1 to 7 yields null, so setting IV throws NullReferenceException,
      // and a mask whose length does not fit the algorithm's block size is rejected when IV is
      // set.
      algorithm = StreamDecryptor.CreateAlgorithm(algorithmId);
      algorithm.IV = mask;
      algorithm.Key = key;
    }
    MemoryStream memoryStream = new MemoryStream();
    // If the value-2 bit is set, the rest of the stream is decrypted, and if the value-1 bit is
    // also set, the result is then passed through ow.cnd. Without the 2 bit, only a flags value of
    // exactly 1 uses ow.cnd. For example, 3 decrypts and then calls ow.cnd, 1 calls only ow.cnd,
    // and 5 is copied unchanged.
    if (((int) flags & 2) != 0)
    {
      // Disposing the CryptoStream also disposes the stream it reads from, so the input stream is
      // closed after this branch.
      using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
        StreamDecryptor.CopyStream((Stream) cryptoStream, (Stream) memoryStream);
      if (((int) flags & 1) != 0)
      {
        // The decrypted stream is rewound first, because the write left its position at the end.
        memoryStream.Position = 0L;
        MemoryStream target = new MemoryStream();
        ow.cnd(memoryStream, target);
        memoryStream = target;
      }
    }
    else if ((int) flags == 1)
      ow.cnd(binaryReader.BaseStream, memoryStream);
    else
      StreamDecryptor.CopyStream(binaryReader.BaseStream, (Stream) memoryStream);
    // Rewinding lets the caller read from the start; the caller owns the returned stream.
    memoryStream.Position = 0L;
    return (Stream) memoryStream;
  }

  public static SymmetricAlgorithm CreateAlgorithm(byte a) => StreamDecryptor.CreateAlgorithmCore(a);

  /// <summary>
  /// Ids 1 to 5 create the framework's DES, AES, TripleDES, Rijndael and RC2 implementations, 6 and
  /// 7 construct pc and pa, and any other id returns null.
  /// </summary>
  private static SymmetricAlgorithm CreateAlgorithmCore(byte a)
  {
    switch (a)
    {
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
        return (SymmetricAlgorithm) new pc();
      case 7:
        return (SymmetricAlgorithm) new pa();
      default:
        return (SymmetricAlgorithm) null;
    }
  }

  /// <summary>
  /// Copies in 4096-byte chunks until Read returns 0. Both streams stay open, and the target's
  /// position is left after the copied bytes.
  /// </summary>
  public static void CopyStream(Stream a, Stream b)
  {
    byte[] numArray = new byte[4096];
    while (true)
    {
      int num = a.Read(numArray, 0, numArray.Length);
      if (num > 0)
        b.Write(numArray, 0, num);
      else
        break;
    }
  }
}
