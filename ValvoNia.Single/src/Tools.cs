using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace ValvoNia.Single
{
    /// <summary>
    /// Checks on logins, and the cipher of stored credentials and texts, that only this assembly,
    /// which holds the fixed logins and key, can make.
    /// </summary>
    public static partial class Tools
    {
        /// <summary>
        /// Encrypts value in place with this assembly's fixed key; the result is written as base64
        /// whatever the kind, so a text encrypted as one kind decrypts as Base64 too. A failure (no usable key) throws and leaves value as it was, so no plain text is stored
        /// in its place.
        /// </summary>
        public static void Encrypt(InputKind kind, ref string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value);
            value = Convert.ToBase64String(Cipher.Run(true, data));
        }

        /// <summary>
        /// The form 017's 4D import calls (another version): the decrypted text, or the text as it was when it cannot be decrypted.
        /// </summary>
        public static string Decrypt(InputKind kind, string value)
        {
            Decrypt(kind, ref value);
            return value;
        }

        /// <summary>
        /// Decrypts in place what Encrypt wrote; false, with value left as it was, when the text
        /// cannot be decrypted.
        /// </summary>
        public static bool Decrypt(InputKind kind, ref string value)
        {
            try
            {
                byte[] data = Cipher.Run(false, Convert.FromBase64String(value));
                value = Encoding.UTF8.GetString(data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compresses (gzip) and encrypts a text with this assembly's fixed key; the result is
        /// written as base64. A failure (no usable key) throws.
        /// </summary>
        public static string EncryptAndCompress(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (MemoryStream zipped = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(Cipher.Run(true, zipped.ToArray()));
            }
        }

        /// <summary>
        /// The text EncryptAndCompress wrote; a text that is not one throws.
        /// </summary>
        public static string DecryptAndUncompress(string text)
        {
            byte[] data = Cipher.Run(false, Convert.FromBase64String(text));
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream plain = new MemoryStream())
            {
                zip.CopyTo(plain);
                return Encoding.UTF8.GetString(plain.ToArray());
            }
        }

        /// <summary>
        /// EncryptAndCompress for a long text built in a StringBuilder; the result comes as a list
        /// of pieces (one here), which DecryptAndUncompress joins again.
        /// </summary>
        public static List<StringBuilder> EncryptAndCompress(StringBuilder text)
        {
            return new List<StringBuilder> { new StringBuilder(EncryptAndCompress(text.ToString())) };
        }

        public static StringBuilder DecryptAndUncompress(List<StringBuilder> pieces)
        {
            StringBuilder joined = new StringBuilder();
            foreach (StringBuilder piece in pieces)
            {
                joined.Append(piece);
            }
            return new StringBuilder(DecryptAndUncompress(joined.ToString()));
        }

        private sealed class Cipher : CryptoHelper
        {
            internal static byte[] Run(bool encrypt, byte[] data)
            {
                using (ICryptoTransform transform = encrypt ? GetEncryptor() : GetDecryptor())
                {
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        /// <summary>
        /// True when the login is the fixed support login (compared without case); a null or empty
        /// login, or an empty support login, never matches.
        /// </summary>
        public static bool IsUserSelbeRel(string login)
        {
            return !string.IsNullOrEmpty(login)
                && !string.IsNullOrEmpty(Secrets.UserSelbeRel)
                && string.Equals(login.Trim(), Secrets.UserSelbeRel, StringComparison.OrdinalIgnoreCase);
        }
    }
}
