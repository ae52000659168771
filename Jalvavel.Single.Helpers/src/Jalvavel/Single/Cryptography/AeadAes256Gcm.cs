using System.Security.Cryptography;

namespace Jalvavel.Single.Cryptography;

/// <summary>
/// Authenticated encryption with AES-256 in Galois/Counter mode. An encrypted block is the nonce
/// (when it is included), the cipher text, then the tag.
/// </summary>
public class AeadAes256Gcm
{
    private const int DefaultNonceSize = 12;
    private const int DefaultTagSize = 16;

    /// <summary>
    /// Encrypts data with a new nonce from the system's secure random generator.
    /// </summary>
    public byte[] EncryptString(byte[] data, byte[] key, byte[]? associatedData, bool includeNonce)
    {
        var nonce = RandomNumberGenerator.GetBytes(DefaultNonceSize);
        var cipher = new byte[data.Length];
        var tag = new byte[DefaultTagSize];

        using var aes = new AesGcm(key, DefaultTagSize);
        aes.Encrypt(nonce, data, cipher, tag, associatedData);

        return includeNonce ? [.. nonce, .. cipher, .. tag] : [.. cipher, .. tag];
    }

    /// <summary>
    /// Decrypts a block; the nonce is read from its start when included, else taken from the
    /// argument. Sizes left null take the defaults (12-byte nonce, 16-byte tag).
    /// </summary>
    public byte[] DecryptString(byte[] data, byte[] key, byte[]? associatedData, bool nonceIncluded, byte[]? nonce, int? nonceSize, int? tagSize)
    {
        var nonceLength = nonceIncluded ? nonceSize ?? DefaultNonceSize : 0;
        var tagLength = tagSize ?? DefaultTagSize;

        if (nonceIncluded)
        {
            nonce = data[..nonceLength];
        }

        ArgumentNullException.ThrowIfNull(nonce);

        var cipher = data[nonceLength..^tagLength];
        var tag = data[^tagLength..];
        var plain = new byte[cipher.Length];

        using var aes = new AesGcm(key, tagLength);
        aes.Decrypt(nonce, cipher, tag, plain, associatedData);

        return plain;
    }
}
