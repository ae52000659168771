using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ProtectedStreamReader
{
	public static Stream DecryptStream(Stream input)
	{
		BinaryReader reader = new BinaryReader(input);
		int headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, headerLength);
		int maskLength = reader.ReadByte();
		byte[] mask = new byte[maskLength];
		reader.Read(mask, 0, mask.Length);
		for (int index = 0; index < headerLength; index++)
		{
			header[index] ^= mask[index % maskLength];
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
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			algorithm = CreateAlgorithm(algorithmId);
			algorithm.IV = mask;
			algorithm.Key = key;
		}

		MemoryStream output = new MemoryStream();
		if ((flags & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, output);
			}
			if ((flags & 1) != 0)
			{
				output.Position = 0L;
				MemoryStream decompressed = new MemoryStream();
				BinderHelpers.Decompress(output, decompressed);
				output = decompressed;
			}
		}
		else if (flags == 1)
		{
			BinderHelpers.Decompress(reader.BaseStream, output);
		}
		else
		{
			CopyStream(reader.BaseStream, output);
		}
		output.Position = 0L;
		return output;
	}

	public ProtectedStreamReader()
	{
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
	{
		return SelectAlgorithm(algorithmId);
	}

	private static SymmetricAlgorithm SelectAlgorithm(byte algorithmId)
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
			return new LegacyCipher();
		case 7:
			return new SecondaryCipher();
		default:
			return null;
		}
	}

	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		int count;
		while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
		{
			destination.Write(buffer, 0, count);
		}
	}
}
