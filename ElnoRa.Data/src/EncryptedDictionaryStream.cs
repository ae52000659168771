/*
 * Decodes a stream laid out as a 16-bit header length, the header, a one-byte IV length, the IV
 * and the payload, and returns the result in a new MemoryStream rewound to position zero. The
 * header is masked with the IV and holds a skipped string, a flag byte, an algorithm id and key
 * data. The flags decide whether the payload is decrypted with the algorithm from GetAlgorithm,
 * run through at.cgx, both, or copied unchanged by CopyStream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;

internal class EncryptedDictionaryStream
{
	static EncryptedDictionaryStream()
	{
	}

	public static Stream Decrypt(Stream c)
	{
		BinaryReader binaryReader = new BinaryReader(c);
		int headerLength = binaryReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		binaryReader.Read(header, 0, headerLength);
		int ivLength = binaryReader.ReadByte();
		byte[] iv = new byte[ivLength];
		binaryReader.Read(iv, 0, iv.Length);
		for (int i = 0; i < headerLength; i++)
		{
			// Unmasks the header by cycling through the IV: with an 8-byte IV, header byte 10 is
			// XORed with iv[2].
			header[i] = (byte)(header[i] ^ iv[i % ivLength]);
		}
		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
		{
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
				// Offsets of 64 or more take the key from the executing assembly's public key,
				// starting keyOffset + 12 bytes in.
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			algorithm = GetAlgorithm(algorithmId);
			algorithm.IV = iv;
			algorithm.Key = key;
		}
		MemoryStream stream = new MemoryStream();
		// Flag 2 decrypts, and flag 1 added to it then runs at.cgx on the plaintext; a flag byte
		// of exactly 1 runs only at.cgx; any other value, such as 4 or 5, copies the raw bytes.
		if ((flags & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, stream);
			}
			if ((flags & 1) != 0)
			{
				stream.Position = 0L;
				MemoryStream memoryStream = new MemoryStream();
				at.cgx(stream, memoryStream);
				stream = memoryStream;
			}
		}
		else if (flags == 1)
		{
			at.cgx(binaryReader.BaseStream, stream);
		}
		else
		{
			CopyStream(binaryReader.BaseStream, stream);
		}
		stream.Position = 0L;
		return stream;
	}

	public static SymmetricAlgorithm GetAlgorithm(byte c)
	{
		return CreateAlgorithm(c);
	}

	private static SymmetricAlgorithm CreateAlgorithm(byte c)
	{
		switch (c)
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
			return new az();
		case 7:
			return new ax();
		default:
			return null;
		}
	}

	public static void CopyStream(Stream c, Stream e)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			int num = c.Read(array, 0, array.Length);
			if (num <= 0)
			{
				break;
			}
			e.Write(array, 0, num);
		}
	}
}
