#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValvoNia.Base.Enums;

#endregion

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// Code page lookup and conversion between the program's ANSI encoding and UTF-16, plus
	/// byte-order-mark detection for files.
	/// </summary>
	public static class Encoding
	{
		#region Default Codepage

		/// <summary>
		/// An explicit code page wins over the configured one; only when both are Default is the
		/// system ANSI code page matched against the enum, falling back to 1252 when no member
		/// matches.
		/// </summary>
		public static CodePage GetInterfacesCodePage(CodePage? currentCodePage = null)
		{
			// On intialise d'après la valeur de app.config
			CodePage cpe = Param.CodePage;
			// on priorise la codepage en entrée
			if (currentCodePage != null)
			{
				cpe = currentCodePage.Value;
			}
			// vraie que si elle est défini
			if (cpe != CodePage.Default)
			{
				return cpe;
			}
			// Sinon on essaie de la déterminer directement.
			if (System.Text.Encoding.Default.WindowsCodePage > 0)
			{
				if (Enum.GetValues(typeof(CodePage)) != null)
				{
					string[] codepages = Enum.GetNames(typeof(CodePage));
					for (int i = 0; i < codepages.Length; i++)
					{
						string codePageEnum = codepages[i];
						// Parsing each name back to the enum lets the integer value be compared
						// with WindowsCodePage, e.g. a system code page of 1251 returns the member
						// whose value is 1251.
						CodePage codePage = (CodePage)Enum.Parse(typeof(CodePage), codePageEnum);
						if ((int)codePage == System.Text.Encoding.Default.WindowsCodePage)
						{
							return codePage;
						}
					}
				}
			}
			// En dernier recours : on force la codepage 1252 car serait la plus employé dans les systèmes.
			return CodePage.Ansi_1252;
		}

		/// <summary>
		/// Resolves a CodePage to a .NET Encoding; the Default branch is reached only if
		/// GetInterfacesCodePage returns Default, which its shown paths never do.
		/// </summary>
		public static System.Text.Encoding GetEncoding(CodePage? currentCodePage = null)
		{
			CodePage defaultCodepage = GetInterfacesCodePage(currentCodePage);

			System.Text.Encoding enc = null;
			if (defaultCodepage != CodePage.Default)
			{
				enc = System.Text.Encoding.GetEncoding((int)defaultCodepage);
			}
			else
			{
				enc = System.Text.Encoding.Default;
			}

			return enc;
		}

		#endregion

		/// <summary>
		/// Any code page other than Undefined, including null, which GetValueOrDefault turns into
		/// Default, is resolved directly; only Undefined triggers detection from the text.
		/// </summary>
		public static System.Text.Encoding GetEncoding(string value, CodePage? currentCodePage = null)
		{
			System.Text.Encoding enc = null;

			// Si currentCodepage est precisé on renvoi cette valeur.
			if (currentCodePage.GetValueOrDefault() != CodePage.Undefined)
			{
				enc = GetEncoding(currentCodePage);
			}
			else
			{
				// la squence de test doit etre singulière à un texte qui premet de trouver un texte dans l'encodage correspondant.
				string testSequence = "TN_ID";

				System.Text.Encoding destEncoding = System.Text.Encoding.Unicode;

				byte[] bytes = destEncoding.GetBytes(value);

				// The replacement fallback writes the test sequence for every unmappable
				// character, so its absence after a round trip means the encoding holds the whole
				// text.
				System.Text.Encoding defEncoding = System.Text.Encoding.GetEncoding(System.Text.Encoding.Default.CodePage, new EncoderReplacementFallback(testSequence), new DecoderReplacementFallback(testSequence));
				// If the text itself contains the test sequence, every candidate looks like a
				// failure and the system default is returned at the end.
				if (defEncoding.GetString(System.Text.Encoding.Convert(destEncoding, defEncoding, bytes)).Contains(testSequence) == false)
				{
					return defEncoding;
				}

				// echec on essaye des les codepages SBCS
				foreach (var codePage in GetSBSCCodePages())
				{
					if (codePage != CodePage.Default && codePage != CodePage.Undefined)
					{
						try
						{
							// GetEncoding throws for code pages the machine cannot provide; the
							// catch moves on to the next candidate.
							var encoder = System.Text.Encoding.GetEncoding((int)codePage, new EncoderReplacementFallback(testSequence), new DecoderReplacementFallback(testSequence));
							if (encoder.GetString(System.Text.Encoding.Convert(destEncoding, encoder, bytes)).Contains(testSequence) == false)
							{
								return encoder;
							}
						}
						catch
						{
							// Ecoding not supported.
						}
					}
				}

				// echec on essaye des les codepages DBCS
				foreach (var codePage in GetDBSCCodePages())
				{
					if (codePage != CodePage.Default && codePage != CodePage.Undefined)
					{
						try
						{
							var encoder = System.Text.Encoding.GetEncoding((int)codePage, new EncoderReplacementFallback(testSequence), new DecoderReplacementFallback(testSequence));
							if (encoder.GetString(System.Text.Encoding.Convert(destEncoding, encoder, bytes)).Contains(testSequence) == false)
							{
								return encoder;
							}
						}
						catch
						{
							// Ecoding not supported.
						}
					}
				}

				// When no candidate holds the text, the system default is returned with its
				// replacement fallback, so lossy characters become the test sequence.
				return defEncoding;
			}

			return enc;
		}

		#region Unicode

		/// <param name="value">value to convert in unicode format.</param>
		/// <returns>the value in unicode format.</returns>
		public static String ToUnicode(this String value, CodePage? codePage = null)
		{
			// On part du principe que le programme n'est pas en unicode.
			System.Text.Encoding defaultEncoding = System.Text.Encoding.Default;

			System.Text.Encoding currentEncoding = GetEncoding(codePage);

			System.Text.Encoding destEncoding = System.Text.Encoding.Unicode;

			if (currentEncoding != null && !String.IsNullOrEmpty(value))
			{
				// Detection decides which code page produces the bytes, overriding the system
				// default when the text needs another one.
				System.Text.Encoding valueEncoding = GetEncoding(value, CodePage.Undefined);

				Byte[] bytes = defaultEncoding.GetBytes(value);

				if (defaultEncoding.CodePage != valueEncoding.CodePage)
				{
					bytes = valueEncoding.GetBytes(value);
				}

				// Si on a pas la bonne codepage en entrée, on applique le transcodage
				if (defaultEncoding.CodePage != currentEncoding.CodePage)
				{
					// Convert 
					Byte[] newBytes = System.Text.Encoding.Convert(currentEncoding, destEncoding, bytes);

					return destEncoding.GetString(newBytes);
				}

				// Convert 
				Byte[] newUnicodeBytes = System.Text.Encoding.Convert(defaultEncoding, destEncoding, bytes);

				return destEncoding.GetString(newUnicodeBytes);
			}

			return value;
		}

		/// <param name="value">value to convert from unicode format.</param>
		/// <returns>the value in the program encoding.</returns>
		public static String ToASCII(String value, CodePage? codePage = null)
		{
			if (codePage == null)
			{
				codePage = CodePage.Undefined;
			}

			System.Text.Encoding destEncoding = null;

			if (!String.IsNullOrEmpty(value))
			{
				// On part du principe que le programme n'est pas en unicode.
				destEncoding = GetEncoding(value, codePage);

				if (destEncoding != null)
				{
					System.Text.Encoding defaultEncoding = System.Text.Encoding.Default;

					System.Text.Encoding currentEncoding = System.Text.Encoding.Unicode;

					Byte[] bytes = currentEncoding.GetBytes(value);

					// Change encoding to payload.
					Byte[] newPayloadBytes = System.Text.Encoding.Convert(currentEncoding, destEncoding, bytes);

					// When the target equals the system code page the result is the same bytes
					// decoded directly; otherwise the target's bytes are reinterpreted through the
					// system code page.
					if (defaultEncoding.CodePage == destEncoding.CodePage)
					{
						// change to programme encoding.
						Byte[] newProgrammeBytes = System.Text.Encoding.Convert(currentEncoding, defaultEncoding, bytes);

						return defaultEncoding.GetString(newProgrammeBytes);
					}

					return defaultEncoding.GetString(newPayloadBytes);
				}
			}

			return value;
		}

		#endregion

		#region Get Codepages

		/// <summary>
		/// Candidate single-byte code pages for detection; order sets priority.
		/// </summary>
		public static List<CodePage> GetSBSCCodePages()
		{
			// Valeur SBC c'est à dire que les codepages sont Mono Bit.
			return new List<CodePage>
			{
				CodePage.Ansi_874,
				CodePage.Ansi_1250,
				CodePage.Ansi_1251,
				CodePage.Ansi_1252,
				CodePage.Ansi_1254,
				CodePage.Ansi_1255,
				CodePage.Ansi_1257,
				CodePage.Ansi_1258
			};
		}

		/// <summary>
		/// Candidate double-byte code pages, tried only after every single-byte one failed.
		/// </summary>
		public static List<CodePage> GetDBSCCodePages()
		{
			// Valeur DBC c'est à dire que les codepages sont bi-Bit donc compliqué.
			return new List<CodePage>()
			{
				CodePage.Ansi_932,
				CodePage.Ansi_936,
				CodePage.Ansi_949,
				CodePage.Ansi_950,
				CodePage.Ansi_1361
			};
		}

		#endregion

		#region ReadStreamWithEncoding

		/// <summary>
		/// Reads up to five bytes; a shorter file leaves zeros, which match no mark here, so the
		/// system default is used.
		/// </summary>
		public static System.Text.Encoding GetFileEncoding(string srcFile)
		{
			// *** Use Default of Encoding.Default (Ansi CodePage)
			System.Text.Encoding enc = System.Text.Encoding.Default;

			// *** Detect byte order mark if any - otherwise assume default
			byte[] buffer = new byte[5];
			using (FileStream file = new FileStream(srcFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				file.Read(buffer, 0, 5);
				file.Close();
			}

			if (buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xbf)
			{
				enc = System.Text.Encoding.UTF8;
			}
			else if (buffer[0] == 0xfe && buffer[1] == 0xff)
			{
				enc = System.Text.Encoding.BigEndianUnicode;
			}
			else if (buffer[0] == 0xff && buffer[1] == 0xfe)
			{
				enc = System.Text.Encoding.Unicode;
			}
			else if (buffer[0] == 0 && buffer[1] == 0 && buffer[2] == 0xfe && buffer[3] == 0xff)
			{
				enc = new UTF32Encoding(true, true);
			}
			else if (buffer[0] == 0x2b && buffer[1] == 0x2f && buffer[2] == 0x76)
			{
				enc = System.Text.Encoding.UTF7;
			}

			return enc;
		}

		/// <summary>
		/// Open a stream automaticly determine encoding.
		/// </summary>
		/// <param name="srcFile">File to open.</param>
		/// <returns>the stream open with good encoding.</returns>
		public static StreamReader OpenStreamReaderWithEncoding(string srcFile)
		{
			// StreamReader still detects a byte-order mark by default, so the encoding passed here
			// acts mainly for files without one.
			System.Text.Encoding enc = GetFileEncoding(srcFile);

			// return open file with encoding;
			return new StreamReader(srcFile, enc);
		}

		#endregion
	}
}
