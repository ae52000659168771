/// <summary>
/// Reads a packed stream made of a length-prefixed header, an IV that XOR-masks that header, and
/// then a payload. The unmasked header supplies a flags byte, an algorithm id and key bytes, which
/// come either from the header or from the executing assembly's public key. The flags decide
/// whether the rest of the stream is read through a decrypting CryptoStream, passed through m.dz,
/// or copied as is. The result is a new memory stream, rewound for the caller.
/// </summary>
internal class ResourceDecryptor {
  public static System.IO.Stream Decrypt(System.IO.Stream input) {
    var reader = new System.IO.BinaryReader(input);
    // The header length is a two-byte unsigned prefix, so it ranges from 0 to 65535.
    int headerLength = reader.ReadUInt16();
    var header = new byte[headerLength];
    reader.Read(header, 0, headerLength);
    int ivLength = reader.ReadByte();
    var iv = new byte[ivLength];
    reader.Read(iv, 0, iv.Length);
    // The IV is reused as a repeating XOR mask. With a 16-byte IV, header byte 20 is XORed with
    // iv[4].
    for (var i = 0; i < headerLength; i++) header[i] = (byte)(header[i] ^ iv[i % ivLength]);

    byte flags = 0;
    System.Security.Cryptography.SymmetricAlgorithm algorithm = null;
    using (var headerReader = new System.IO.BinaryReader(new System.IO.MemoryStream(header, false))) {
      // The leading string is read only to move past it.
      headerReader.ReadString();
      flags = headerReader.ReadByte();
      var algorithmId = headerReader.ReadByte();
      var keyOffset = headerReader.ReadByte();
      int keyLength = headerReader.ReadByte();
      var key = new byte[keyLength];
      headerReader.Read(key, 0, keyLength);
      // An offset of 64 or more takes the key from the public key at that offset plus 12,
      // replacing the bytes just read.
      if (keyOffset >= 64) {
        var publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        if (null == publicKey) throw new System.InvalidOperationException();
        System.Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
      }
      else {
        headerReader.Read(key, 0, keyLength);
      }

      System.Type algorithmType = null;
      switch (algorithmId) {
        case 1: algorithmType = typeof(System.Security.Cryptography.DES); break;
        case 2: algorithmType = typeof(System.Security.Cryptography.Aes); break;
        case 3: algorithmType = typeof(System.Security.Cryptography.TripleDES); break;
        case 4: algorithmType = typeof(System.Security.Cryptography.Rijndael); break;
        case 5: algorithmType = typeof(System.Security.Cryptography.RC2); break;
      }
      // Create is called by reflection on the type chosen by ids 1 to 5, and the IV and key are
      // then set on that instance.
      algorithm = (System.Security.Cryptography.SymmetricAlgorithm)algorithmType.InvokeMember("Create", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, null, null);
      algorithm.IV = iv;
      algorithm.Key = key;
    }

    var output = new System.IO.MemoryStream();
    // Bit 2 decrypts the rest of the base stream. Inside that branch, bit 1 sends the decrypted
    // bytes to m.dz instead of a plain copy.
    if ((flags & 2) != 0) {
      using var cryptoStream = new System.Security.Cryptography.CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
      if ((flags & 1) != 0) m.dz(cryptoStream, output);
      else CopyStream(cryptoStream, output);
    }
    else if (flags == 1) m.dz(reader.BaseStream, output);
    else CopyStream(reader.BaseStream, output);
    // Rewinding lets the caller read from the start without seeking.
    output.Position = 0L;
    return output;
  }

  public static void CopyStream(System.IO.Stream source, System.IO.Stream destination) {
    // Copying ends when Read returns 0.
    var buffer = new byte[81920];
    int read;
    while ((read = source.Read(buffer, 0, buffer.Length)) > 0) destination.Write(buffer, 0, read);
  }
}
