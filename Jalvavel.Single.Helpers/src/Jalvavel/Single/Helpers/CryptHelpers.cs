using System.Security.Cryptography;

namespace Jalvavel.Single.Helpers;

public static class CryptHelpers
{
    public static byte[] GenerateRandomBytes(int length) 
    {
        byte[] bytesToFill = new byte[length];
        using RandomNumberGenerator rng = RandomNumberGenerator.Create();
        rng.GetBytes(bytesToFill);
        return bytesToFill;
    }

    /// <summary>
    /// Generates random 256-bit key using a CPRNG.
    /// </summary>
    public static byte[] Generate256BitKey()
    {
        return GenerateRandomBytes(32);
    }

    /// <summary>
    /// Generates random 128-bit key using a CPRNG.
    /// </summary>
    public static byte[] Generate128BitKey()
    {
        return GenerateRandomBytes(16);
    }

    /// <summary>
    /// Generates a random salt of a given length, or a 128-bit salt if no length is provided.
    /// </summary>
    public static byte[] GenerateSalt(int saltLength = 0)
    {
        // Zero selects a 16-byte salt; any other length passes through, and a negative one throws
        // on allocation.
        return saltLength != 0 ? GenerateRandomBytes(saltLength) : Generate128BitKey();
    }

    /// <summary>
    /// The same password, salt, iteration count and algorithm always derive the same bytes, e.g. 32
    /// for a 256-bit key.
    /// </summary>
    public static byte[] GetHashedBytesFromPBKDF2(byte[] passwordBytes, byte[] saltBytes, int keyBytesLength, int iterations, HashAlgorithmName hashAlgorithmName)
    {
        using var pbkdf2 = new Rfc2898DeriveBytes(passwordBytes, saltBytes, iterations, hashAlgorithmName);
        return pbkdf2.GetBytes(keyBytesLength);
    }
}
