using System;
using System.Security.Cryptography;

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
    }
    
}
