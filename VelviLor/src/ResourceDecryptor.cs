/*
 * Decrypt turns a stream that starts with a masked header into a fresh MemoryStream rewound to
 * position 0. It reads the header and IV, builds a SymmetricAlgorithm from the header's algorithm
 * id and key, then, by the header flags, decrypts the rest, hands it to afv.kef, or copies it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor {
	private const byte CompressedFlag=1;
	private const byte EncryptedFlag=2;

	public static Stream Decrypt(Stream a) {
		var reader=new BinaryReader(a);
		var headerLength=reader.ReadUInt16();
		var header=new byte[headerLength];
		reader.Read(header, 0, headerLength);
		var ivLength=reader.ReadByte();
		var iv=new byte[ivLength];
		reader.Read(iv, 0, iv.Length);
		// Unmasks the header by XOR with the IV repeated; for example, header byte 5 with a 4-byte
		// IV uses iv[1].
		for (var s=0; s<headerLength; s++)
			header[s]=(byte)(header[s]^iv[s%ivLength]);

		byte flags;
		SymmetricAlgorithm algorithm;
		var headerReader=new BinaryReader(new MemoryStream(header, false));
		try {
			headerReader.ReadString();
			flags=headerReader.ReadByte();
			var algorithmId=headerReader.ReadByte();
			var keyOffset=headerReader.ReadByte();
			var keyLength=headerReader.ReadByte();
			var key=new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			// Offsets of 64 and up take the key bytes from the executing assembly's public key
			// starting at keyOffset+12, and a null public key throws.
			if (keyOffset>=64) {
				var publicKey=Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey==null)
					throw new InvalidOperationException();

				Buffer.BlockCopy(publicKey, keyOffset+12, key, 0, keyLength);
			}
			 else {
				headerReader.Read(key, 0, keyLength);
			}
			algorithm=CreateAlgorithm(algorithmId);
			algorithm.IV=iv;
			algorithm.Key=key;
		} finally {
			if (headerReader!=null)
				((IDisposable)headerReader).Dispose();
		}
		var result=new MemoryStream();
		// Flags 3 decrypts and then runs afv.kef; exactly 1 runs afv.kef on the raw payload; any
		// other value without bit 2, such as 0 or 5, is copied as is.
		if ((flags&EncryptedFlag)!=0) {
			var decryptor=new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
			try {
				CopyStream(decryptor, result);
			} finally {
				if (decryptor!=null)
					((IDisposable)decryptor).Dispose();
			}
			if ((flags&CompressedFlag)!=0) {
				result.Position=0;
				var decompressed=new MemoryStream();
				afv.kef(result, decompressed);
				result=decompressed;
			}
		}
		else if (flags==CompressedFlag)
			afv.kef(reader.BaseStream, result);

		else
			CopyStream(reader.BaseStream, result);

		result.Position=0;
		return result;
	}
	public static SymmetricAlgorithm CreateAlgorithm(byte a) {
		return CreateAlgorithmById(a);
	}
	private static SymmetricAlgorithm CreateAlgorithmById(byte a) {
		switch (a) {
		case 1: return DES.Create();
		case 2: return Aes.Create();
		case 3: return TripleDES.Create();
		case 4: return Rijndael.Create();
		case 5: return RC2.Create();
		case 6: return new agb();
		case 7: return new afz();
		// An unknown id yields null, and Decrypt then fails when it sets the IV.
		default: return null;
		}
	}
	public static void CopyStream(Stream a, Stream c) {
		var buffer=new byte[4096];
		while (true) {
			var read=a.Read(buffer, 0, buffer.Length);
			if (read<=0)
				return;

			c.Write(buffer, 0, read);
		}
	}
}
