/*
 * Encrypts and decrypts strings with AES using the key and IV held in static fields, so cipher
 * text only decrypts with those same values. Text is UTF-8 encoded, and the Base64 methods wrap
 * the byte-level ones.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PelneRen.Common.Tools
{
    internal static partial class AESToolsInternal
    {
        // placeholder: supply the real key material
        static byte[] key_256 = new byte[32];
        // placeholder: supply the real initialization vector
        static byte[] iv_256 = new byte[16];
        static byte[] cachedGeneratedKey;

        internal static string SimpleEncryptToBase64(string plainText)
        {
            return Convert.ToBase64String(SimpleEncrypt(plainText));
        }

        internal static string SimpleDecrypt(string cipher)
        {
            return SimpleDecrypt(Convert.FromBase64String(cipher));
        }

        internal static byte[] SimpleEncrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key_256, iv_256))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(plainText);
                // Under the Aes.Create defaults, output is padded to 16-byte blocks: 5 input bytes
                // give 16 cipher bytes, and 16 give 32.
                return encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
            }
        }

        internal static string SimpleDecrypt(byte[] cipher)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(key_256, iv_256))
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }
    
}
