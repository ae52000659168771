/*
 * Turns a stream holding a length-prefixed header, an IV and a payload into an in-memory stream of
 * the payload, decrypted or unpacked as the header's flags say. DecryptStream reads the header,
 * XORs it with the IV, and takes the flags, an algorithm id and the key from it. It then routes
 * the rest of the input through the decryptor from CreateAlgorithm, through n.ef, or through a
 * plain CopyStream. The returned MemoryStream is rewound to position zero.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
	static ResourceDecryptor()
	{
	}

	public static Stream DecryptStream(Stream input)
	{
		BinaryReader reader = new BinaryReader(input);
		// The header length is a two-byte unsigned prefix, so it ranges from 0 to 65535 bytes.
		int headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, headerLength);
		int ivLength = reader.ReadByte();
		byte[] iv = new byte[ivLength];
		reader.Read(iv, 0, iv.Length);
		for (int index = 0; index < headerLength; index++)
		{
			// The IV repeats cyclically over the header: with a 4-byte IV, header byte 5 is XORed
			// with iv[1].
			header[index] ^= iv[index % ivLength];
		}
		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false)))
		{
			// The leading string is read only to move past it to the flag byte.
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
				{
					throw new InvalidOperationException();
				}
				// When the offset is 64 or more, the key is copied from the assembly's public key,
				// starting keyOffset + 12 bytes in; an assembly without a public key throws.
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			algorithm = CreateAlgorithm(algorithmId);
			algorithm.IV = iv;
			algorithm.Key = key;
		}
		MemoryStream output = new MemoryStream();
		// Bit 2 marks an encrypted payload, and the CryptoStream reads the input from wherever the
		// header reading stopped.
		if ((flags & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, output);
			}
			if ((flags & 1) != 0)
			{
				// The stream is rewound so that n.ef reads the decrypted bytes from the start; its
				// output then replaces the decrypted stream.
				output.Position = 0L;
				MemoryStream unpacked = new MemoryStream();
				n.ef(output, unpacked);
				output = unpacked;
			}
		}
		else if (flags == 1)
		{
			n.ef(reader.BaseStream, output);
		}
		else
		{
			// This branch is reached without bit 2 whenever flags is not exactly 1, for example 0
			// or 5, so the payload is copied unchanged.
			CopyStream(reader.BaseStream, output);
		}
		output.Position = 0L;
		return output;
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
	{
		return CreateAlgorithmCore(algorithmId);
	}

	private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmId)
	{
		// Ids 1 to 7 map to algorithm instances, and any other id yields null.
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
			return new t();
		case 7:
			return new r();
		default:
			return null;
		}
	}

	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		// Copies in 4096-byte chunks until Read returns zero, leaves both streams open and leaves
		// the source at its end.
		while (true)
		{
			int count = source.Read(buffer, 0, buffer.Length);
			if (count > 0)
			{
				destination.Write(buffer, 0, count);
				continue;
			}
			break;
		}
	}
}
