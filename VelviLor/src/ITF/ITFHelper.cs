/*
 * Protects short text payloads with a UTC minute timestamp, AES-CBC and an HMAC-SHA256 tag, and
 * uses that format to read and unlock features of an IDynamicSecure DLL. Outgoing text gets the
 * 12-digit timestamp prefixed, is encrypted, has the tag over the ciphertext appended, and is
 * base64-encoded. Incoming text is decoded, its tag checked, then decrypted, and its timestamp
 * must be within two minutes of now before the prefix is stripped. Every path reads the same three
 * static key properties and writes its intermediate values to the console. The testing region adds
 * untagged variants that stream through base64 transforms, plus byte-formatting helpers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using ValvoNia.Base;
using static ValvoNia.Base.DllImport.DynamicSecure;

namespace VelviLor.ITF
{
	public static class ITFHelper
	{
		#region Private Constants
		/// <summary>
		/// Length of the "yyyyMMddHHmm" prefix: 4 + 2 + 2 + 2 + 2 = 12 characters.
		/// </summary>
		private const int TimeStampLength = 12;
		/// <summary>
		/// Checked as an absolute difference, so stamps up to two minutes in the future also pass.
		/// </summary>
		private const int TimeStampLeniencyMins = 2;     // Within 2 minutes of request
		#endregion Private Constants

		#region Public Constants
		public const string OffTimeResult = "OFFTIME";
		public const string TamperedResult = "TAMPERED";
		#endregion Public Constants

		#region Private Static Variables

		/// <summary>
		/// Each property decodes its base64 text on every read, so every caller receives a fresh
		/// array.
		/// </summary>
		private static byte[] _ivb64 => Convert.FromBase64String("42sR+b+5IQ==");
		private static byte[] _key => Convert.FromBase64String("SN95sMVs/+eG29tRcLX3uDj3mJdGQBmbjUdbPfFAtN8=");
		private static byte[] _hmacKey => Convert.FromBase64String("mtcR1Khqv39oeaWc3gWM+P2+YUQ6ntYJ2hS/Qb6fupj=");

		#endregion Private Static Variables

		/// <summary>
		/// Decipher a string
		/// </summary>
		/// <param name="cipher">The cypher to decode.</param>		
		/// <returns>(string) The decoded string.</returns>
		/// <exception cref='DecipherException'>On error, exception may be raised.</exception>
		public static string Decipher(string cipher)
		{
			// ReverseAES signals a failed tag check by returning TamperedResult instead of
			// plaintext, which is why the result is compared with it before the timestamp is
			// checked.
			var result = ReverseAES(cipher, _key, _ivb64, _hmacKey);
			if(result == TamperedResult)
			{
				throw new DecipherException {Status = DecipherStatus.TamperedResult, DecipheredValue = string.Empty};
			}

			// A result that decrypts but is shorter than 12 characters, unparsable or stale also
			// ends up here.
			if(!CheckTimeStamp(result))
			{
				throw new DecipherException {Status = DecipherStatus.OffTimeResult, DecipheredValue = string.Empty};
			}

			// return the deciphered result, removing the embedded timestamp from the front
			return result.Substring(TimeStampLength);
		}

		/// <summary>
		/// Takes a plaintext string and returns a cipher of it.
		/// </summary>
		/// <param name="plaintext">The plaintext input string</param>		
		/// <returns></returns>
		public static string Cipher(string plaintext)
		{
			byte[] hmacb = null;
			// The combined ciphertext-and-tag bytes are not needed here; only the base64 string is
			// returned.
			return ForwardAES(TimeStamp() + plaintext, _key, _ivb64, _hmacKey, out hmacb);
		}

		/// <summary>
		/// Get Dll feature from Sentinel-HASP dll
		/// Must be used with a legacy DLL as it is not thread safe
		/// </summary>
		/// <param name="dll"></param>
		/// <returns></returns>
		public static Feature DllFeature(IDynamicSecure dll)
		{
			string decipheredBuilder = String.Empty;
			if(dll.IsSecure)
			{
				string input = null;
				// Identity fills input with a base64 string in the same tagged format that
				// ReverseAES expects.
				dll.Identity(ref input);
				

				decipheredBuilder = ReverseAES(input, _key, _ivb64, _hmacKey);

				// A failed tag check returns the 8-character TamperedResult, which is shorter than
				// TimeStampLength, so it fails this check and the method returns null.
				if(CheckTimeStamp(decipheredBuilder))
				{
					return Features.GetFeatureFromID(decipheredBuilder.Substring(TimeStampLength));
				}
			}
			return null;
		}

		/// <summary>
		/// Unlock a Dll with a Given LicenceFeature
		/// </summary>
		/// <param name="dll"></param>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static bool DllUnlock(IDynamicSecure dll, Feature feature)
		{
			string cipher = String.Empty;
			if(dll.IsSecure)
			{
				byte[] _mac;

				cipher = ForwardAES(TimeStamp() + feature.ID, _key, _ivb64, _hmacKey, out _mac);
				_mac = null;

				// The DLL's Unlock call is treated as successful only when it returns 0.
				return dll.Unlock(cipher) == 0;
			}
			return false;
		}

		#region Private Methods
		private static string ForwardAES(string plain, byte[] key, byte[] iv, byte[] hmacKey, out byte[] _mac)
		{
			string b64cipher = null;
			Console.WriteLine("Forward encryption...");
			using(AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
			using(HMACSHA256 hmac = new HMACSHA256(hmacKey))
			using(ToBase64Transform b64 = new ToBase64Transform())
			{
				Console.WriteLine("Plain : {0} [{1}]", plain.Length, plain);

				Console.WriteLine(string.Concat("IV  : ", BytesToStr(iv)));

				// The key and IV must match those used in ReverseAES, or the tag check passes but
				// decryption fails or yields different text.
				aes.Mode = CipherMode.CBC;
				aes.KeySize = 128;
				aes.Key = key;
				aes.IV = iv;

				var encryptor = aes.CreateEncryptor();
				using(var ms = new MemoryStream())
				using(var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
				{
					// Disposing the writer flushes it and closes the CryptoStream, which writes
					// the final padded block. Without this, ms would be missing the last block.
					using(var sw = new StreamWriter(cs))
						sw.Write(plain);

					// ToArray still works after the MemoryStream was closed by the chain above.
					var cipherbytes = ms.ToArray();
					Console.WriteLine(string.Concat("Plain : ", BytesToStr(cipherbytes)));

					// The tag covers the ciphertext only, so the receiver can verify it before
					// decrypting.
					var mac = hmac.ComputeHash(cipherbytes);
					Console.WriteLine(string.Concat("HMac : ", BytesToStr(mac)));

					// Layout is ciphertext followed by the 32-byte tag. With PKCS7 padding, 17
					// UTF-8 bytes give 32 bytes of ciphertext, 64 bytes in total and 88 base64
					// characters.
					_mac = cipherbytes.Concat(mac).ToArray();
					Console.WriteLine(string.Concat("Encrypted : ", BytesToStr(_mac)));

					b64cipher = Convert.ToBase64String(_mac);
					Console.WriteLine("Encrypted : {0} [{1}]", b64cipher.Length, b64cipher);
				}
			}

			return b64cipher;
		}

		private static string ReverseAES(string b64cipher, byte[] key, byte[] iv, byte[] hmacKey)
		{
			Console.WriteLine("Reverse encryption...");
			string plain = null;
			using(AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
			using(HMACSHA256 hmac = new HMACSHA256(hmacKey))
			{
				Console.WriteLine("Encrypted : {0} [{1}]", b64cipher.Length, b64cipher);

				Console.WriteLine(string.Concat("IV  : ", BytesToStr(iv)));

				aes.Mode = CipherMode.CBC;
				aes.KeySize = 128;
				aes.Key = key;
				aes.IV = iv;

				// Invalid base64 makes Convert.FromBase64String below throw FormatException.
				var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
				Console.WriteLine(string.Concat("Cipher : ", BytesToStr(Convert.FromBase64String(b64cipher))));
				using(var ms = new MemoryStream(Convert.FromBase64String(b64cipher)))
				{
					Console.WriteLine(string.Concat("Encrypted : ", BytesToStr(ms.ToArray())));

					// read mac
					byte[] rxMac = new byte[hmac.HashSize / 8];

					// Length of the ciphertext without the tag. For a 64-byte message this is 64 −
					// 32 = 32.
					var stMaclen = (int) ms.Length - rxMac.Length;

					// Input shorter than the tag moves the position before the stream start, and
					// MemoryStream throws IOException.
					ms.Seek(-rxMac.Length, SeekOrigin.End);
					ms.Read(rxMac, 0, rxMac.Length);
					Console.WriteLine(string.Concat("Signature : ", BytesToStr(rxMac)));

					// ToArray returns the whole buffer regardless of the position left by the read
					// above.
					var mac = hmac.ComputeHash(ms.ToArray(), 0, stMaclen);

					Console.WriteLine(string.Concat("HMac : ", BytesToStr(mac)));

					// diff starts at zero only when the lengths match. It then ORs in every byte
					// difference without stopping early, so the loop takes the same time wherever
					// a mismatch is.
					var diff = rxMac.Length ^ mac.Length;
					for(var i = 0; i < rxMac.Length && i < mac.Length; i++)
						diff |= rxMac[i] ^ mac[i];
					var verified = diff == 0;

					if(!verified)
					{
						Console.WriteLine("Signature : mismatch");
						return TamperedResult;
					}

					// if hmac is valid, decrypt from hmac-less intruction body
					using(var intrb = new MemoryStream(ms.ToArray(), 0, stMaclen))
					{
						Console.WriteLine(string.Concat("intr : ", BytesToStr(mac)));
						// Only the first stMaclen bytes are decrypted. Bad padding or a wrong key
						// raises CryptographicException during ReadToEnd.
						using(var cs = new CryptoStream(intrb, decryptor, CryptoStreamMode.Read))
						using(var sr = new StreamReader(cs))
						{
							plain = sr.ReadToEnd();
							Console.WriteLine("Plain : {0} [{1}]", plain.Length, plain);
						}
					}

					return plain;
				}
			}
		}

		/// <summary>
		/// Create a UTC timestamp string to precede the payload
		/// </summary>
		/// <returns>timestamp string</returns>
		private static string TimeStamp()
		{
			DateTime dt = DateTime.UtcNow;
			// Zero-padded fields make the output exactly TimeStampLength characters, in the same
			// order that CheckTimeStamp parses.
			return string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
		}

		/// <summary>
		/// Check timestamp is valid and within time limit
		/// </summary>
		/// <param name="timestamped">string with timestamp</param>
		/// <returns>TRUE if within time limit, FALSE if not</returns>
		private static bool CheckTimeStamp(string timestamped)
		{
			// This also rejects the TamperedResult text, so callers need no separate length guard.
			if(timestamped.Length < TimeStampLength)
				return false;

			DateTime stamp = new DateTime(), now = DateTime.UtcNow;
			if(!DateTime.TryParseExact(timestamped.Substring(0, TimeStampLength), "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out stamp))
				return false;

			// The stamp has no seconds, so a stamp made at mm:59 and checked 2.5 minutes later is
			// already rejected.
			var delta = TimeSpan.FromTicks(now.Ticks - stamp.Ticks);
			if(Math.Abs(delta.TotalMinutes) <= TimeStampLeniencyMins)
				return true;               // valid time, permit use

			return false;                        // time mismatch, invalid
		}

		#endregion Private Methods

		#region Testing
		public static string TestForwardAES(string plainText)
		{
			return ForwardAES(plainText, _key, _ivb64);
		}

		public static string TestReverseAES(string cypherText)
		{
			return ReverseAES(cypherText, _key, _ivb64);
		}

		public static string TestForwardAll(string featureId, out string aesb64, out string aeshmacb64, out byte[] aeshmac)
		{
			var plain = TimeStamp() + featureId;
			aeshmac = null;

			aesb64 = ForwardAES(plain, _key, _ivb64);

			aeshmacb64 = ForwardAES(plain, _key, _ivb64, _hmacKey, out aeshmac);

			return plain;
		}

		public static void TestReverseAny(string aesB64Cipher, out string aesB64, string aesHmacB64Cipher, out string aesHmacB64)
		{
			// Blank or whitespace input returns an empty string instead of attempting decryption.
			aesB64 = aesB64Cipher.Trim() != string.Empty ? ReverseAES(aesB64Cipher, _key, _ivb64) : string.Empty;

			aesHmacB64 = aesHmacB64Cipher.Trim() != string.Empty ? ReverseAES(aesHmacB64Cipher, _key, _ivb64, _hmacKey) : string.Empty;
		}

		/// <summary>
		/// Helpers
		/// </summary>
		private static byte[] Encrypt_AES(string plain, byte[] key, byte[] iv)
		{
			using(var aes = new AesCryptoServiceProvider())
			{
				aes.Mode = CipherMode.CBC;
				aes.KeySize = 128;
				aes.Key = key;
				aes.IV = iv;

				var encryptor = aes.CreateEncryptor();

				using(var ms = new MemoryStream())
				using(var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
				{
					using(var sw = new StreamWriter(cs))
						sw.Write(plain);

					return ms.ToArray();
				}
			}
		}

		private static string Decrypt_AES(byte[] cypherBytes, byte[] key, byte[] iv)
		{
			string plain = null;
			using(AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
			{
				aes.Mode = CipherMode.CBC;
				aes.KeySize = 128;
				aes.Key = key;
				aes.IV = iv;

				var decryptor = aes.CreateDecryptor();

				using(var ms = new MemoryStream(cypherBytes))
				using(var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
				using(var sr = new StreamReader(cs))
				{
					plain = sr.ReadToEnd();
				}
			}

			return plain;
		}

		private static string ForwardAES(string plain, byte[] key, byte[] iv)
		{
			string b64cipher = null;
			using(var dec = new AesCryptoServiceProvider())
			using(var b64 = new ToBase64Transform())
			{
				dec.Mode = CipherMode.CBC;
				dec.KeySize = 128;
				dec.Key = key;
				dec.IV = iv;

				var encryptor = dec.CreateEncryptor();
				// Data flows from the writer through the AES encryptor into the base64 transform
				// and then into ms. As a result, ms holds ASCII base64 text, not raw ciphertext.
				using(var ms = new MemoryStream())
				using(var cb = new CryptoStream(ms, b64, CryptoStreamMode.Write))
				using(var cs = new CryptoStream(cb, encryptor, CryptoStreamMode.Write))
				{
					using(var sw = new StreamWriter(cs))
						sw.Write(plain);
					// This runs after the writer's using block, so both CryptoStreams have flushed
					// their final blocks.
					b64cipher = Encoding.ASCII.GetString(ms.ToArray());
				}
			}

			return b64cipher;
		}

		private static string ReverseAES(string b64cipher, byte[] key, byte[] iv)
		{
			string plain = null;
			using(var dec = new AesCryptoServiceProvider())
			using(var b64 = new FromBase64Transform())
			{
				dec.Mode = CipherMode.CBC;
				dec.KeySize = 128;
				dec.Key = key;
				dec.IV = iv;

				var decryptor = dec.CreateDecryptor();
				// Reverse chain: ASCII base64 text is decoded to bytes, then decrypted. There is
				// no tag check, so this accepts only untagged ciphertext.
				using(var ms = new MemoryStream(Encoding.ASCII.GetBytes(b64cipher)))
				using(var cb = new CryptoStream(ms, b64, CryptoStreamMode.Read))
				using(var cs = new CryptoStream(cb, decryptor, CryptoStreamMode.Read))
				using(var sr = new StreamReader(cs))
				{
					plain = sr.ReadToEnd();
				}
			}

			return plain;
		}

		public static string RandomKey(string varName)
		{
			var ivbytes = new byte[16];
			var b64 = string.Empty;

			using(var rng = new RNGCryptoServiceProvider())
			{
				// Fills all 16 bytes with cryptographically random data, which are then formatted
				// as C# byte literals.
				rng.GetBytes(ivbytes);

				return StringFromBytes(ivbytes, varName);
			}
		}

		/// <summary>
		/// format byte array as C# source
		/// </summary>
		/// <param name="bytes"></param>
		/// <param name="varName"></param>
		/// <returns></returns>
		public static string StringFromBytes(byte[] bytes, string varName)
		{
			var format = new StringBuilder();

			var row = string.Empty;

			for(var i = 0; i < bytes.Length; i++)
			{
				var b = bytes[i];

				// row is empty for the first byte, then a newline plus indentation. {0x01, 0xff}
				// becomes "0x01, " + newline + indent + "0xff, ".
				format.Append(row);

				format.AppendFormat("0x{0:x2}, ", b);

				row = "\r\n				";
			}
			return format.ToString();
		}

		private static void TestEncryption(string plain)
		{
			var cipherBytes = ConvertToByteArray(ForwardAES(plain, _key, _ivb64));
			var encrypted = Encrypt_AES(plain, _key, _ivb64);
		}

		private static byte[] ConvertToByteArray(string ivb64)
		{
			var bytes = new byte[4096];
			
			var readPos = 0;
			using(var cs = new FromBase64Transform())
			using(var ms = new MemoryStream(Encoding.ASCII.GetBytes(ivb64)))
			using(var cb = new CryptoStream(ms, cs, CryptoStreamMode.Read))
			{
				// Only this one Read is taken, so at most 4096 decoded bytes are returned, and the
				// copy is sized to the count actually read.
				var readlen = cb.Read(bytes, 0, 4096);

				var ivbytes = new byte[readlen];

				while(readPos < readlen)
				{
					ivbytes[readPos] = bytes[readPos];

					readPos++;
				}

				return ivbytes;
			}
		}

		private static string BytesToStr(byte[] bytes)
		{
			var sb = new StringBuilder();
			// Produces "[length] " followed by lowercase hex pairs. {0x0a, 0xff} gives "[2] 0a,
			// ff, ".
			sb.AppendFormat("[{0}] ", bytes.Length);
			for(var i = 0; i < bytes.Length; i++)
			{
				var _byte = bytes[i];
				sb.AppendFormat("{0:x2}, ", _byte);
			}
			return sb.ToString();
		}
		#endregion Encryption
	}
}
