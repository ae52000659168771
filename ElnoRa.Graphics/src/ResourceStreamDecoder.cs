/*
 * Turns a packed resource stream back into plain bytes, returned as a new MemoryStream rewound to
 * position zero. Decode reads a length-prefixed header and a mask, XORs the header with the mask,
 * and then reads from the header a flags byte, an algorithm id and the key settings. The mask is
 * also used as the cipher's IV. Depending on the flags, the rest of the input is decrypted,
 * unpacked with fe.bum, both, or copied unchanged. CopyStream does the copies and CreateAlgorithm
 * picks the cipher.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace ElnoRa.Graphics
{
	internal static class ResourceStreamDecoder
	{
		public static Stream Decode(Stream input)
		{
			BinaryReader reader = new BinaryReader(input);
			int headerLength = (int)reader.ReadUInt16();
			byte[] header = new byte[headerLength];
			reader.Read(header, 0, headerLength);
			int maskLength = (int)reader.ReadByte();
			byte[] mask = new byte[maskLength];
			reader.Read(mask, 0, mask.Length);
			int index = 0;
			while (index < headerLength)
			{
				// The mask repeats cyclically: with a 4-byte mask, header index 5 is XORed with
				// mask index 1.
				header[index] ^= mask[index % maskLength];
				index++;
			}
			byte flags = 0;
			SymmetricAlgorithm algorithm = null;
			using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
			{
				// The leading string is read only to move past it.
				headerReader.ReadString();
				flags = headerReader.ReadByte();
				byte algorithmId = headerReader.ReadByte();
				byte keySource = headerReader.ReadByte();
				int keyLength = (int)headerReader.ReadByte();
				byte[] key = new byte[keyLength];
				headerReader.Read(key, 0, keyLength);
				// When keySource is 64 or more, the key comes from the executing assembly's public
				// key, starting at offset keySource + 12. For example, 64 gives offset 76. An
				// assembly without a public key throws.
				if (keySource >= 64)
				{
					byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
					if (publicKey == null)
					{
						throw new InvalidOperationException();
					}
					Buffer.BlockCopy(publicKey, (int)(keySource + 12), key, 0, keyLength);
				}
				else
				{
					headerReader.Read(key, 0, keyLength);
				}
				algorithm = CreateAlgorithm(algorithmId);
				algorithm.IV = mask;
				algorithm.Key = key;
			}
			MemoryStream output = new MemoryStream();
			// With the 2 bit set, the remainder is decrypted, and a set 1 bit then also unpacks
			// the decrypted bytes. Without the 2 bit, only flags equal to exactly 1 unpacks; any
			// other value copies the bytes raw.
			if ((flags & 2) != 0)
			{
				using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
				{
					CopyStream(cryptoStream, output);
				}
				if ((flags & 1) != 0)
				{
					output.Position = 0L;
					MemoryStream unpacked = new MemoryStream();
					fe.bum(output, unpacked);
					output = unpacked;
				}
			}
			else if (flags == 1)
			{
				fe.bum(reader.BaseStream, output);
			}
			else
			{
				CopyStream(reader.BaseStream, output);
			}
			output.Position = 0L;
			return output;
		}

		public static SymmetricAlgorithm CreateAlgorithm(byte algorithmId)
		{
			return CreateAlgorithmCore(algorithmId);
		}

		/// <summary>
		/// Ids 1 to 7 each map to a cipher; any other id returns null.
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
					return new fk();
				case 7:
					return new fi();
				default:
					return null;
			}
		}

		public static void CopyStream(Stream source, Stream destination)
		{
			// Copies in 4096-byte chunks until Read returns zero or less.
			byte[] buffer = new byte[4096];
			for (; ; )
			{
				int read = source.Read(buffer, 0, buffer.Length);
				if (read <= 0)
				{
					break;
				}
				destination.Write(buffer, 0, read);
			}
		}
	}
}
