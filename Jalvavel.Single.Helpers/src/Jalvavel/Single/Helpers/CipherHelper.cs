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

    /// <summary>
    /// Reverses EncryptString: cipherText is the base64 text it gave, password the same base64 key.
    /// </summary>
    public static string DecryptString(string cipherText, string password)
    {
        var encryptedBytes = Convert.FromBase64String(cipherText);
        var keyBytes = Convert.FromBase64String(password);

        var cipher = new AeadAes256Gcm();

        // The nonce stands at the start of the data, where EncryptString put it
        var dataBytes = cipher.DecryptString(encryptedBytes, keyBytes, null, true, null, null, null);

        return Encoding.UTF8.GetString(dataBytes);
    }
}
