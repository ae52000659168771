using System.IO;
using ValvoNia.Base.BlockString;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.Extensions
{
	public static class StringExtensions
	{
		/// <summary>
		/// The word in the current language (Traduction.TradWord); ElnoRa and Jalvavel.Interfaces call it on their keys.
		/// </summary>
		public static string TradWord(this string key)
		{
			return Traduction.TradWord(key);
		}

		public static StringIf If(this string trueValue, bool predicate)
		{
			return new StringIf(trueValue, predicate);
		}

		public static string If(this string trueValue, bool predicate, string falseValue)
		{
			return predicate ? trueValue : falseValue;
		}

		/// <summary>
		/// Get left part of string, equivalent of T-SQL LEFT function.
		/// </summary>
		public static string Left(this string value, int length)
		{
			// Left and Right pass null through unchanged instead of throwing.
			if (value == null)
				return null;
			// A length longer than the string is clamped, so "abc".Left(5) gives "abc".
			return value.SP_Substring(0, length <= value.Length ? length : value.Length);
		}

		/// <summary>
		/// Get right part of string, equivalent of T-SQL RIGHT function.
		/// </summary>
		public static string Right(this string value, int length)
		{
			if (value == null)
				return null;
			// Start index is Length - length, so "abcdef".Right(2) starts at 4 and gives "ef". A
			// length longer than the string starts at 0 and returns the whole string.
			return value.SP_Substring(length <= value.Length ? value.Length - length : 0);
		}

		/// <summary>
		/// Get last folder name from path string.
		/// </summary>
		public static string LastFolderName(this string path)
		{
			if (path == null)
				return null;
			// The trailing separator is trimmed first, otherwise GetFileName of "C:\a\b\" would
			// return an empty string instead of "b".
			return Path.GetFileName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
		}

		public static string ToASCII(this string value, Encoder encoder)
		{
			return StringFunctions.StringToASCII(encoder, value);
		}

		/// <summary>The text used as the format of string.Format with the given values.</summary>
		public static string FormatString(this string value, params object[] args) => string.Format(value, args);

		public static string FormatStringName(this string value, int maxChar, bool uppercase)
		{
			if (value == null)
				return null;

			// Trim runs before truncation, so leading spaces do not use up maxChar. For example, "
			// abcdef" with maxChar 3 gives "abc".
			value = value.Trim();
			if (uppercase)
				value = value.ToUpperInvariant();

			if (value.Length > maxChar)
				value = value.Substring(0, maxChar);

			return value;
		}

		public static string SurroundWith(this string value, string surrounding)
		{
			return $"{surrounding}{value}{surrounding}";
		}

		public static string DoubleQuotes(this string value)
		{
			return value.SurroundWith("\"");
		}

		public static string SingleQuotes(this string value)
		{
			return value.SurroundWith("'");
		}

		public static BlockStringValue ToBlockString(this string value, IBlockStringSeparator separator)
		{
			return value != null ? BlockStringValue.Read(value, separator) : null;
		}
	}
}
