using Jalvavel.Single.Cryptography;
using System;
using System.Text;

namespace Jalvavel.Single.Helpers;

public class CipherHelper
{
    /// <summary>
    /// password must be a base64 string; FromBase64String throws FormatException otherwise. The
    /// result is base64 text.
    /// </summary>
    public static string EncryptString(string plainText, string password)
    {
        // Convert data component to bytes for encryption
        var dataBytes = Encoding.UTF8.GetBytes(plainText);

        // Convert key string back to bytes
        var keyBytes = Convert.FromBase64String(password);

        var cipher = new AeadAes256Gcm();

        // Encrypt the data with a brand new os-generated secure nonce
        var encryptedBytes = cipher.EncryptString(dataBytes, keyBytes, null, true);

        return Convert.ToBase64String(encryptedBytes);
    }
}
