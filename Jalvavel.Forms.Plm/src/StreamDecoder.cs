/*
 * Decode turns an input stream into a new MemoryStream set to position 0. It reads a
 * length-prefixed header and an IV, XORs the header with the IV, and takes flags, an algorithm
 * type and a key from it. With flag bit 2 set, the rest of the input is decrypted with the
 * CreateAlgorithm result, and bit 1 then passes the result through aqc.aief. Otherwise, a flags
 * value of exactly 1 sends the rest through aqc.aief, and any other value copies it unchanged with
 * CopyStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;

internal class StreamDecoder
{
	public static Stream Decode(Stream input)
	{
		BinaryReader reader = new BinaryReader(input);
		ushort headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, headerLength);
		byte ivLength = reader.ReadByte();
		byte[] iv = new byte[ivLength];
		reader.Read(iv, 0, iv.Length);
		// Each header byte is XORed with the IV byte at index modulo ivLength. With an 8-byte IV,
		// header byte 9 uses IV byte 1. An ivLength of 0 throws DivideByZeroException when the
		// header is non-empty.
		for (int index = 0;	index < headerLength; index++)
		{
			header[index] = (byte)(header[index] ^ iv[index % ivLength]);
		}
		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
		{
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmType = headerReader.ReadByte();
			byte keyOffset = headerReader.ReadByte();
			byte keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			// When keyOffset is 64 or more, the key comes from the executing assembly's public key
			// starting at keyOffset + 12. For example, offset 64 and length 16 copy bytes 76 to
			// 91. A null public key throws InvalidOperationException.
			if (keyOffset >= 64)
			{
				var publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			else
			{
				headerReader.Read(key, 0, keyLength);
			}
			algorithm = CreateAlgorithm(algorithmType);
			algorithm.Key = key;
			algorithm.IV = iv;
		}
		var output = new MemoryStream();
		if ((flags & 2) != 0)
		{
			using (var cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, output);
			}
			if ((flags & 1) != 0)
			{
				output.Position = 0;
				var decompressed = new MemoryStream();
				aqc.aief(output, decompressed);
				output = decompressed;
			}
		}
		else
		{
			if (flags == 1)
			{
				aqc.aief(reader.BaseStream, output);
			}
			else
			{
				CopyStream(reader.BaseStream, output);
			}
		}
		output.Position = 0;
		return output;
	}

	public static SymmetricAlgorithm CreateAlgorithm(byte algorithmType)
	{
		return CreateAlgorithmCore(algorithmType);
	}

	private static SymmetricAlgorithm CreateAlgorithmCore(byte algorithmType)
	{
		switch (algorithmType)
		{
			case 1:
				{
					return DES.Create();
				}
			case 2:
				{
					return Aes.Create();
				}
			case 3:
				{
					return TripleDES.Create();
				}
			case 4:
				{
					return Rijndael.Create();
				}
			case 5:
				{
					return RC2.Create();
				}
			case 6:
				{
					return new aqi();
				}
			case 7:
				{
					return new aqg();
				}
		}
		// Unknown algorithm types return null, so the Key assignment in Decode then throws
		// NullReferenceException.
		return null;
	}

	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		while (true)
		{
			// Reads in chunks of up to 4096 bytes until Read returns 0, writing only the bytes
			// actually read.
			int read = source.Read(buffer, 0, buffer.Length);
			if (read <= 0)
			{
				break;
			}
			destination.Write(buffer, 0, read);
		}
	}
}
