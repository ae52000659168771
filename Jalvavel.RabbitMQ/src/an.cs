/*
 * Unpacks a resource stream into a rewound memory stream. Decrypt unmasks a header and builds a
 * cipher through CreateAlgorithm, with a key from the header or the assembly public key. Then, by
 * the flag bits, it decrypts, runs ag.arv, or copies the payload through CopyStream.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Reflection;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
internal class ResourceStreamDecryptor
{
	public static Stream Decrypt(Stream e)
	{
		BinaryReader reader = new BinaryReader(e);
		// Layout: a UInt16 header length, the masked header, a one-byte mask length, the mask
		// bytes; everything after that is the payload.
		int headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, headerLength);
		int headerKeyLength = reader.ReadByte();
		byte[] headerKey = new byte[headerKeyLength];
		reader.Read(headerKey, 0, headerKey.Length);
		for (int i = 0; i < headerLength; i++)
		{
			// The mask repeats: with a 4-byte mask, header[5] is XORed with headerKey[1].
			header[i] = (byte)(header[i] ^ headerKey[i % headerKeyLength]);
		}
		byte flags = 0;
		SymmetricAlgorithm symmetricAlgorithm = null;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
		{
			// The leading string is read only to skip past it.
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmId = headerReader.ReadByte();
			byte keySource = headerReader.ReadByte();
			int keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			if (keySource < 64)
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
				// The key comes from the public key starting keySource + 12 bytes in; a null
				// public key throws above.
				Buffer.BlockCopy(publicKey, keySource + 12, key, 0, keyLength);
			}
			symmetricAlgorithm = CreateAlgorithm(algorithmId);
			// The header mask doubles as the IV, so its length must fit the chosen cipher's block
			// size.
			symmetricAlgorithm.IV = headerKey;
			symmetricAlgorithm.Key = key;
		}
		MemoryStream output = new MemoryStream();
		if ((flags & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, output);
			}
			if ((flags & 1) != 0)
			{
				output.Position = 0L;
				MemoryStream transformed = new MemoryStream();
				ag.arv(output, transformed);
				output = transformed;
			}
		}
		else if (flags == 1)
		{
			ag.arv(reader.BaseStream, output);
		}
		else
		{
			CopyStream(reader.BaseStream, output);
		}
		output.Position = 0L;
		return output;
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte e)
	{
		return CreateAlgorithmCore(e);
	}

	private static SymmetricAlgorithm CreateAlgorithmCore(byte e)
	{
		switch (e)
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
			return new am();
		case 7:
			return new ak();
		default:
			// Any id outside 1 to 7 yields null.
			return null;
		}
	}

	public static void CopyStream(Stream e, Stream o)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			int num = e.Read(array, 0, array.Length);
			// Copies in 4 KB chunks until Read reports no more bytes.
			if (num <= 0)
			{
				break;
			}
			o.Write(array, 0, num);
		}
	}
}
internal struct Int32Pair
{
	public int First;

	public int Second;
}
