/*
 * Turns a source stream with a masked header into a readable in-memory stream. Decrypt reads a
 * length-prefixed header and an IV, unmasks the header with the IV, and takes a flag byte, a
 * cipher id and a key from it. The flags then choose how the rest of the source is handled:
 * decrypted, decrypted and passed through ad.kt, passed through ad.kt alone, or copied as is.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class StreamDecryptor
{
	static StreamDecryptor()
	{
	}

	public static Stream Decrypt(Stream stream)
	{
		BinaryReader stream_reader = new BinaryReader(stream);
		byte num = 0;
		SymmetricAlgorithm symmetricAlgorithm = null;
		int data_long = stream_reader.ReadUInt16();
		byte[] data = new byte[data_long];
		stream_reader.Read(data, 0, data_long);
		int iv_length = stream_reader.ReadByte();
		byte[] iv = new byte[iv_length];
		stream_reader.Read(iv, 0, iv.Length);
		// Header byte i is XORed with iv[i % iv_length]: with 5 header bytes and a 3-byte IV, byte
		// 4 uses iv[1].
		for(int i = 0; i < data_long; i++)
		{
			data[i] ^= iv[i % iv_length];
		}
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(data, writable: false));
		using (binaryReader)
		{
			string value = binaryReader.ReadString();
			num = binaryReader.ReadByte();
			byte b = binaryReader.ReadByte();
			byte key_offset = binaryReader.ReadByte();
			int key_length = binaryReader.ReadByte();
			byte[] key = new byte[key_length];
			binaryReader.Read(key, 0, key_length);
			// An offset of 64 or more copies the key from the assembly's public key, starting 12
			// bytes past the offset, so an unsigned assembly throws.
			if (key_offset >= 64)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, key_offset + 12, key, 0, key_length);
			}
			else
			{
				binaryReader.Read(key, 0, key_length);
			}
			symmetricAlgorithm = CreateAlgorithm(b);
			symmetricAlgorithm.IV = iv;
			symmetricAlgorithm.Key = key;
		}
		MemoryStream memoryStream2 = new MemoryStream();
		// Bit 2 decrypts everything after the header; only then does bit 1 add an ad.kt pass.
		if ((num & 2) != 0)
		{
			using (CryptoStream stream2 = new CryptoStream(stream_reader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(stream2, memoryStream2);
			}
			if ((num & 1) != 0)
			{
				memoryStream2.Position = 0L;
				MemoryStream memoryStream3 = new MemoryStream();
				ad.kt(memoryStream2, memoryStream3);
				memoryStream2 = memoryStream3;
			}
		}
		else if(num == 1)
		{
			ad.kt(stream_reader.BaseStream, memoryStream2);
		}
		else
		{
			CopyStream(stream_reader.BaseStream, memoryStream2);
		}
		memoryStream2.Position = 0L;
		return memoryStream2;
	}
	public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
	{
		return CreateAlgorithmCore(algorithmId);
	}
	/// <summary>
	/// Ids 1 to 5 give framework ciphers; an id outside 1 to 7 returns null, so Decrypt then fails
	/// when it sets the IV.
	/// </summary>
	private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
	{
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
				return new aj();
			case 7:
				return new ah();
			default:
				return null;
		}
	}
	/// <summary>
	/// Copies in 4096-byte chunks until Read returns zero, without rewinding or closing either
	/// stream.
	/// </summary>
	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		while (true)
		{
			int num = source.Read(buffer, 0, buffer.Length);
			if (num <= 0)
			{
				break;
			}
			destination.Write(buffer, 0, num);
		}
	}
}
