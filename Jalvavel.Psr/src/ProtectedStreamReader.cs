/*
 * Turns a stream holding a masked header and a payload into an in-memory stream rewound to the
 * start. The header is unmasked with key bytes read from the same stream. It then names the cipher
 * and where its key comes from, and carries flags that choose decryption, StreamUtil.hk, both, or
 * a plain copy.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ProtectedStreamReader {
	public static Stream DecryptStream(Stream stream) {
		BinaryReader br = new BinaryReader(stream);

		//header length
		int destrlen = br.ReadUInt16();
		byte[] destrbuf = new byte[destrlen];
		// The header is XOR-masked: with a 3-byte key, header byte 4 is combined with keybuf[1].
		br.Read(destrbuf, 0, destrlen);

		//keylen
		int keylen = br.ReadByte();
		byte[] keybuf = new byte[keylen];
		// These bytes later become the cipher IV, so their count must match the chosen algorithm's
		// block size.
		br.Read(keybuf, 0, keybuf.Length);

		//header ^ keybuf index
		for (int i = 0; i < destrlen; i++) {
			destrbuf[i] = (byte) (destrbuf[i] ^ keybuf[i%keylen]);
		}

		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		using (BinaryReader brd = new BinaryReader(new MemoryStream(destrbuf, false))) {
			brd.ReadString();
			flags = brd.ReadByte();

			byte algorithmId = brd.ReadByte();
			byte pubkeyFlag = brd.ReadByte();
			byte pubkeyLen = brd.ReadByte();
			byte[] key = new byte[pubkeyLen];
			brd.Read(key, 0, pubkeyLen);
			// Below 64, the key comes from the header. Otherwise it is copied from this assembly's
			// public key starting at pubkeyFlag + 12, so a flag of 64 with length 16 takes bytes
			// 76 to 91.
			if (pubkeyFlag < (byte) 64) {
				brd.Read(key, 0, pubkeyLen);
			}
			else {
				byte[] source = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (source == null) {
					throw new InvalidOperationException();
				}

				Buffer.BlockCopy(source, pubkeyFlag + 12, key, 0, pubkeyLen);
			}

			algorithm = GetAlgorithm(algorithmId);
			algorithm.IV = keybuf;
			algorithm.Key = key;
		}

		MemoryStream result = new MemoryStream();
		if ((flags & 2) != 0) {
			using (CryptoStream cstrm =
				new CryptoStream(br.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read)) {
				CopyStream(cstrm, result);
			}

			if ((flags & 1) != 0) {
				result.Position = 0L;
				MemoryStream ms = new MemoryStream();
				StreamUtil.hk(result, ms);
				result = ms;
			}
		}
		else {
			// When bit 2 is clear, hk runs only if flags is exactly 1.
			if (flags == 1) {
				StreamUtil.hk(br.BaseStream, result);
			}
			else {
				CopyStream(br.BaseStream, result);
			}
		}

		result.Position = 0L;
		return result;
	}

	public static SymmetricAlgorithm GetAlgorithm(byte id) {
		return ProvideSymmetricAlgorithm(id);
	}

	private static SymmetricAlgorithm ProvideSymmetricAlgorithm(byte id) {
		switch (id) {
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
				return new FallbackCipher();
			case 7:
				return new LegacyCipher();
		}

		// Any id outside 1 to 7 yields null.
		return null;
	}

	/// <summary>
	/// Copies in 4096-byte chunks until Read returns 0, and leaves both streams open at their
	/// current positions.
	/// </summary>
	public static void CopyStream(Stream srcstrm, Stream dststrm) {
		byte[] buffer = new byte[4096];
		while (true) {
			int count = srcstrm.Read(buffer, 0, buffer.Length);
			if (count <= 0) {
				break;
			}

			dststrm.Write(buffer, 0, count);
		}
	}
}
