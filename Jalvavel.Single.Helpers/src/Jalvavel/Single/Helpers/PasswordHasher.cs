using System;
using System.Security.Cryptography;

namespace Jalvavel.Single.Helpers;

/// <summary>
/// Provides methods for hashing and verifying passwords.
/// </summary>
public static class PasswordHasher
{
	private static readonly HashAlgorithmName _algorithm = HashAlgorithmName.SHA512;
	private const int _saltSize = 16;
	private const int _keySize = 32;
    private const int _iterations = 100000;

#if NET
    /// <summary>
    /// Hashes a password.
    /// </summary>
    /// <param name="password">Password to hash.</param>
    /// <returns>STRING IN FORMAT HEX ENCODED HASHED PASSWORD-HEX ENCODED SALT</returns>
    public static string Hash(string password)
	{
		byte[] salt = RandomNumberGenerator.GetBytes(_saltSize);

		var hash = Rfc2898DeriveBytes.Pbkdf2(password, salt, _iterations, _algorithm, _keySize);

		// Hex uses only 0-9 and A-F, so the dash never appears inside either part: 64 hex chars,
		// dash, 32 hex chars.
		return Convert.ToHexString(hash) + "-" + Convert.ToHexString(salt);
	}

#endif

	/// <summary>
	/// Hashes a password the unsalted way of the older user table (SP_User), so that the result can be
	/// compared with the stored value as it is: the same password always gives the same text.
	/// </summary>
	/// <param name="password">Password to hash.</param>
	/// <returns>HEX ENCODED HASHED PASSWORD</returns>
	public static string LegacyHash(string password)
	{
#if NET
		return Convert.ToHexString(SHA512.HashData(System.Text.Encoding.UTF8.GetBytes(password)));
#else
		// .NET Framework (ValvoNia.Single's Tools.Hash) has neither call: the same upper-case hex of the same SHA-512.
		using (var sha = SHA512.Create())
		{
			return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password))).Replace("-", string.Empty);
		}
#endif
	}

#if NET

	/// <summary>
	/// Verifies a password against a hash.
	/// </summary>
	/// <param name="password">Password to check.</param>
	/// <param name="hashedPassword">Password hash to check against.</param>
	/// <returns>Whether the password matches the hash.</returns>
	public static bool Verify(string password, string hashedPassword)
	{
		if (string.IsNullOrEmpty(hashedPassword)) 
		{ 
			throw new ArgumentNullException("Password hash cannot be empty or null!"); 
		}
		string[] parts = hashedPassword.Split('-');
		if (parts.Length != 2)
		{
			throw new FormatException("Provided hash is in the wrong format.");
		}
		var hash = Convert.FromHexString(parts[0]);
		var salt = Convert.FromHexString(parts[1]);
		// Iterations, algorithm and key size must match Hash; changing any constant makes every
		// stored hash fail.
		var inputHash = Rfc2898DeriveBytes.Pbkdf2(password, salt, _iterations, _algorithm, _keySize);

		// Runs in time independent of where bytes differ; unequal lengths return false.
		return CryptographicOperations.FixedTimeEquals(hash, inputHash);
	}
#endif
}
