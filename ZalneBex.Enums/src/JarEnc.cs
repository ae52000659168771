/*
 * Turns an encoded stream into a readable one. Decrypt reads a length-prefixed header and a mask,
 * unmasks the header by repeating XOR, and takes from it a flags byte, an algorithm id and key
 * bytes. The rest of the input is then decrypted, passed through k.bo, or both, into a
 * MemoryStream that is rewound before it is returned. CreateAlgorithm maps the id to a
 * SymmetricAlgorithm, and CopyStream moves bytes in 4096-byte chunks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class StreamDecryptor
{
  public static Stream Decrypt(Stream input)
  {
    BinaryReader reader = new BinaryReader(input);

    ushort headerLength = reader.ReadUInt16();
    byte[] header = new byte[headerLength];
    reader.Read(header, 0, headerLength);
    // The mask is later set as the cipher IV, so its length must suit the chosen algorithm or
    // setting IV throws.
    byte maskLength = reader.ReadByte();
    byte[] mask = new byte[maskLength];
    reader.Read(mask, 0, mask.Length);
    // The mask repeats over the header: with a 3-byte mask, header byte 4 is XORed with mask byte
    // 1 (4 % 3); a zero-length mask with a non-empty header throws DivideByZeroException.
    for (int index = 0; index < headerLength; ++index)
      header[index] = (byte) ((uint) header[index] ^ (uint) mask[index % (int) maskLength]);

    byte flags = (byte) 0;
    SymmetricAlgorithm algorithm = (SymmetricAlgorithm) null;
    BinaryReader headerReader = new BinaryReader((Stream) new MemoryStream(header, false));
    try
    {
      // Skips a leading length-prefixed string whose text is not used.
      headerReader.ReadString();

      flags = headerReader.ReadByte();
      byte algorithmId = headerReader.ReadByte();
      byte keyOffset = headerReader.ReadByte();
      byte keyLength = headerReader.ReadByte();
      byte[] key = new byte[(int) keyLength];

      headerReader.Read(key, 0, (int) keyLength);
      // Below 64 the key comes from the header itself; otherwise it is copied from the assembly's
      // public key, starting keyOffset + 12 bytes in.
      if (keyOffset < (byte) 64)
      {
        headerReader.Read(key, 0, (int) keyLength);
      }
      else
      {
        byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        // An assembly without a public key cannot supply the key, so decryption stops here.
        if (publicKey == null)
          throw new InvalidOperationException();
        Buffer.BlockCopy((Array) publicKey, (int) keyOffset + 12, (Array) key, 0, (int) keyLength);
      }

      // An unknown id yields null, so setting IV on it throws NullReferenceException.
      algorithm = StreamDecryptor.CreateAlgorithm(algorithmId);
      algorithm.IV = mask;
      algorithm.Key = key;
    }
    finally
    {
      if (headerReader != null)
        headerReader.Dispose();
    }

    MemoryStream output = new MemoryStream();

    // Bit 2 marks an encrypted body; bit 1 then also sends the decrypted bytes through k.bo into a
    // fresh stream.
    if ((flags & (byte) 2) != (byte) 0)
    {
      CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
      try
      {
        StreamDecryptor.CopyStream((Stream) cryptoStream, (Stream) output);
      }
      finally
      {
        if (cryptoStream != null)
          cryptoStream.Dispose();
      }
      if ((flags & (byte) 1) != (byte) 0)
      {
        output.Position = 0L;
        MemoryStream unpacked = new MemoryStream();
        k.bo(output, unpacked);
        output = unpacked;
      }
    }
    else
    {
      // Unencrypted input goes through k.bo only when flags is exactly 1; any other value copies
      // it unchanged.
      if (flags == (byte) 1)
        k.bo(reader.BaseStream, output);
      else
        StreamDecryptor.CopyStream(reader.BaseStream, output);
    }

    output.Position = 0L;
    return (Stream) output;
  }

  public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
  {
    return StreamDecryptor.CreateAlgorithmCore(algorithmId);
  }

  private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
  {
    switch (algorithmId)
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
        return (SymmetricAlgorithm) new q();
      case 7:
        return (SymmetricAlgorithm) new o();
      default:
        return (SymmetricAlgorithm) null;
    }
  }

  /// <summary>
  /// Stops at the first read that returns 0, the end-of-data signal; a short read is written as it
  /// is and the loop goes on.
  /// </summary>
  public static void CopyStream(Stream source, Stream destination)
  {
    byte[] buffer = new byte[4096];
    while (true)
    {
      int count = source.Read(buffer, 0, buffer.Length);
      if (count > 0)
        destination.Write(buffer, 0, count);
      else
        break;
    }
  }
}

internal struct IntPair
{
  public int First;
  public int Second;
}
