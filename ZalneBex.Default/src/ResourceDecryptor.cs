/*
 * Turns an input stream into a new MemoryStream positioned at zero. It reads a length-prefixed
 * header and a salt, unmasks the header with the salt, then reads flags, an algorithm id and a key
 * from it. It builds a symmetric algorithm from these and sends the rest of the input through a
 * decryptor, through k.anx, or straight through CopyStream, depending on the flag bits.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

#nullable disable

internal class ResourceDecryptor
{
  public static Stream Decrypt(Stream input)
  {
    BinaryReader reader = new BinaryReader(input);
    // The layout is a two-byte unsigned header length, the header bytes, a one-byte salt length,
    // then the salt, and the payload follows.
    int headerLength = (int) reader.ReadUInt16();
    byte[] header = new byte[headerLength];
    reader.Read(header, 0, headerLength);
    int saltLength = (int) reader.ReadByte();
    byte[] salt = new byte[saltLength];
    reader.Read(salt, 0, salt.Length);
    // Each header byte is XORed with the salt byte at its index modulo the salt length, so with a
    // 3-byte salt, header byte 4 uses salt byte 1. A zero-length salt makes the modulo throw.
    for (int index = 0; index < headerLength; ++index)
      header[index] ^= salt[index % saltLength];

    byte flags;
    SymmetricAlgorithm algorithm;
    using (BinaryReader headerReader = new BinaryReader((Stream) new MemoryStream(header, false)))
    {
      // The leading length-prefixed string is read only to step past it, and its value is
      // discarded.
      headerReader.ReadString();
      flags = headerReader.ReadByte();
      byte algorithmId = headerReader.ReadByte();
      byte keyOffset = headerReader.ReadByte();
      int keyLength = (int) headerReader.ReadByte();
      byte[] key = new byte[keyLength];
      headerReader.Read(key, 0, keyLength);
      // When keyOffset is 64 or more, the key bytes are copied from the executing assembly's
      // public key starting at keyOffset plus 12, so an assembly without a public key makes this
      // throw.
      if (keyOffset >= (byte) 64)
      {
        byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        if (publicKey == null)
          throw new InvalidOperationException();
        Buffer.BlockCopy((Array) publicKey, (int) keyOffset + 12, (Array) key, 0, keyLength);
      }
      else
      {
        headerReader.Read(key, 0, keyLength);
      }
      Type type = (Type) null;
      switch (algorithmId)
      {
        case 1:
          type = typeof (DES);
          break;
        case 2:
          type = typeof (Aes);
          break;
        case 3:
          type = typeof (TripleDES);
          break;
        case 4:
          type = typeof (Rijndael);
          break;
        case 5:
          type = typeof (RC2);
          break;
      }
      // Create is invoked by reflection as a public static method with no arguments on whichever
      // algorithm type the id selected.
      algorithm = (SymmetricAlgorithm) type.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, (Binder) null, (object) null, (object[]) null);
      // The salt doubles as the IV, so its length must be a block size the chosen algorithm
      // accepts, or the setter throws.
      algorithm.IV = salt;
      algorithm.Key = key;
    }

    MemoryStream output = new MemoryStream();
    // Bit 2 selects decryption, and inside that branch bit 1 chooses k.anx over a plain copy.
    // Without bit 2, only a flags value of exactly 1 uses k.anx, so flags 3 decrypts then uses
    // k.anx, flags 2 decrypts then copies, and flags 5 falls through to a raw copy.
    if ((flags & 2) != 0)
    {
      // reader.BaseStream now sits just past the salt, so decryption starts at the payload, and
      // disposing the CryptoStream also closes that input stream.
      using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
      {
        if ((flags & 1) != 0)
          k.anx((Stream) cryptoStream, (Stream) output);
        else
          ResourceDecryptor.CopyStream((Stream) cryptoStream, (Stream) output);
      }
    }
    else if (flags == 1)
    {
      k.anx(reader.BaseStream, (Stream) output);
    }
    else
    {
      ResourceDecryptor.CopyStream(reader.BaseStream, (Stream) output);
    }
    // Rewinding lets the caller read the result from its start.
    output.Position = 0L;
    return (Stream) output;
  }

  public static void CopyStream(Stream source, Stream destination)
  {
    // Copies in 81920-byte chunks until Read returns 0, writing only the count actually read on
    // each pass.
    byte[] buffer = new byte[81920];
    int count;
    while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
      destination.Write(buffer, 0, count);
  }
}
