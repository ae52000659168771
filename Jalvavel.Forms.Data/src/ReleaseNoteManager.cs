/*
 * Finds a release-note file in a folder beside the executable and opens it through Process.Start.
 * UpdateReleaseNoteFile must run first: it resolves a path from the current language and
 * application version, then caches that path together with an availability flag, and
 * ShowReleaseNote reads both. Candidate names are tried from most to least specific. For each
 * name, an extension is preferred when its registry association, queried through Shlwapi's
 * AssocQueryString, does not report the bare quoted %1 value as its DDE application.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Data {
	public class ReleaseNoteManager {
		#region NativeMethods

		/// <summary>
		/// See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/shell/reference/functions/assocquerystring.asp
		/// </summary>
		[DllImport(@"Shlwapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, [In, Out] ref uint pcchOut);

		#endregion

		#region Fields

		/// <summary>
		/// Stays null until UpdateReleaseNoteFile runs. A null after an update means no candidate
		/// file existed.
		/// </summary>
		private string releaseNoteFileFullPath = null;
		private bool releaseNoteAvailable = false;

		#endregion

		#region Public Properties

		/// <summary>
		/// Get if Release note available.
		/// </summary>
		public bool ReleaseNoteAvailable {
			get { return this.releaseNoteAvailable; }
		}

		#endregion

		#region Public Methodes

		/// <summary>
		/// Scans the disk again on every call, so a note added or removed after startup is seen
		/// only when this is called again.
		/// </summary>
		public void UpdateReleaseNoteFile() {
			this.releaseNoteFileFullPath = GetReleaseNoteFileName();
			this.releaseNoteAvailable = this.releaseNoteFileFullPath != null;
		}

		/// <summary>
		/// Show the release note.
		/// </summary>
		public void ShowReleaseNote() {
			// Throws instead of doing nothing when no file was found, so callers check
			// ReleaseNoteAvailable first or catch InvalidOperationException.
			if (this.ReleaseNoteAvailable) {
				System.Diagnostics.Process.Start(this.releaseNoteFileFullPath);
			}
			else {
				throw new InvalidOperationException(@"Can not open release note file!");
			}
		}

		#endregion

		#region Private Methodes

		//AssocF flags
		[Flags]
		private enum AssocF {
			Init_NoRemapCLSID = 0x00001,
			Init_ByExeName = 0x00002,
			/// <summary>
			/// Alias carrying the same bit as Init_ByExeName.
			/// </summary>
			Open_ByExeName = 0x00002,
			Init_DefaultToStar = 0x00004,
			Init_DefaultToFolder = 0x00008,
			NoUserSettings = 0x00010,
			NoTruncate = 0x00020,
			Verify = 0x00040,
			RemapRunDll = 0x00080,
			NoFixUps = 0x00100,
			IgnoreBaseClass = 0x00200
		}

		//AssocF assocStr
		private enum AssocStr {
			/// <summary>
			/// Later members count up from 1, so Executable is 2 and DDEApplication is 9. These
			/// values are passed unchanged to the native call.
			/// </summary>
			Command = 1,
			Executable,
			FriendlyDocName,
			FriendlyAppName,
			NoOpen,
			ShellNewValue,
			DDECommand,
			DDEIfExec,
			DDEApplication,
			DDETopic
		}

		/// <summary>
		/// Get release note file.
		/// </summary>
		/// <returns></returns>
		private static string GetReleaseNoteFileName() {
			string releaseNoteDirectoryFullPath = null;
			string releaseNotefileFullPath = null;
			// Tried in this order for every base name, so this order decides which file wins when
			// several exist.
			string[] specificExtensionList = { @".html", @".htm", @".xml" };
			string languageSuffix = null;
			// Maps the UI language to the suffix appended to the file name. Any language not
			// listed falls back to FR.
			switch (Variables.Langue) {
				case Langue.FRANCAIS:
					languageSuffix = @"FR";
					break;
				case Langue.ANGLAIS:
					languageSuffix = @"EN";
					break;
				case Langue.ALLEMAND:
					languageSuffix = @"FR";
					break;
				case Langue.ESPAGNOL:
					languageSuffix = @"ES";
					break;
				case Langue.CHINOIS:
					languageSuffix = @"CN";
					break;
				case Langue.COREEN:
					languageSuffix = @"KO";
					break;
				case Langue.ITALIEN:
					languageSuffix = @"IT";
					break;
				case Langue.ANGLAIS_US:
					languageSuffix = @"US";
					break;
				case Langue.PORTUGAIS:
					languageSuffix = @"PT";
					break;
				case Langue.JAPONAIS:
					languageSuffix = @"JP";
					break;
				case Langue.POLONAIS:
					languageSuffix = @"PL";
					break;
				default:
					languageSuffix = @"FR"; // Par défaut
					break;
			}
			string fileName = @"Notes_de_version_contenu_";

			releaseNoteDirectoryFullPath = Path.Combine(Variables.ExecutableFolder, @"Notes de version");
			// Without this folder no lookup is attempted, and null is returned.
			if (System.IO.Directory.Exists(releaseNoteDirectoryFullPath)) {
				// Example: version 3.2.15 in English gives the base
				// Notes_de_version_contenu_3.2.15EN, with no separator before the suffix. The
				// helper then appends .html, .htm or .xml to that base.
				releaseNotefileFullPath = GetTheFirstAvailableReleaseNoteFile(Path.Combine(releaseNoteDirectoryFullPath, string.Format(@"{0}{1}.{2}.{3}{4}", fileName, Variables.VersionApplication.Major, Variables.VersionApplication.Minor, Variables.VersionApplication.Build, languageSuffix)), specificExtensionList);
				if (releaseNotefileFullPath == null) {
					// Falls back to the French note for the same full version.
					releaseNotefileFullPath = GetTheFirstAvailableReleaseNoteFile(Path.Combine(releaseNoteDirectoryFullPath, string.Format(@"{0}{1}.{2}.{3}{4}", fileName, Variables.VersionApplication.Major, Variables.VersionApplication.Minor, Variables.VersionApplication.Build, @"FR")), specificExtensionList);
					if (releaseNotefileFullPath == null) {
						// Then drops the build number, for example Notes_de_version_contenu_3.2EN.
						releaseNotefileFullPath = GetTheFirstAvailableReleaseNoteFile(Path.Combine(releaseNoteDirectoryFullPath, string.Format(@"{0}{1}.{2}{3}", fileName, Variables.VersionApplication.Major, Variables.VersionApplication.Minor, languageSuffix)), specificExtensionList);
						if (releaseNotefileFullPath == null) {
							// Last resort is major.minor with FR. If this also misses, null flows
							// back and the note is reported unavailable.
							releaseNotefileFullPath = GetTheFirstAvailableReleaseNoteFile(Path.Combine(releaseNoteDirectoryFullPath, string.Format(@"{0}{1}.{2}{3}", fileName, Variables.VersionApplication.Major, Variables.VersionApplication.Minor, @"FR")), specificExtensionList);
						}
					}
				}
			}
			return releaseNotefileFullPath;
		}

		/// <summary>
		/// The first argument is a base path without an extension, and each list entry is appended
		/// to it. A blank base or an empty or null list returns null.
		/// </summary>
		private static string GetTheFirstAvailableReleaseNoteFile(string fileNameWithExtention, string[] specificExtensionList) {
			if (string.IsNullOrWhiteSpace(fileNameWithExtention) || null == specificExtensionList || specificExtensionList.Length == 0) {
				return null;
			}
			// First pass: returns the first existing file whose extension's DDE application
			// association differs from the literal "%1", quotes included.
			for (int i = 0; i < specificExtensionList.Length; i++) {
				string candidateAvailableReleaseNoteFName = specificExtensionList[i];
				if (File.Exists(fileNameWithExtention + candidateAvailableReleaseNoteFName)) {
					if (AssocQueryString(AssocStr.DDEApplication, candidateAvailableReleaseNoteFName) != @"""%1""") {
						return fileNameWithExtention + candidateAvailableReleaseNoteFName; // Si le fichier trouvé s'éxécute directement alors on le prend.
					}
				}
			}
			// Second pass, reached only when no existing candidate passed that test: returns the
			// first existing file in list order. A path is therefore returned whenever any
			// candidate exists.
			for (int i = 0; i < specificExtensionList.Length; i++) {
				string candidateAvailableReleaseNoteFName = specificExtensionList[i];
				if (File.Exists(fileNameWithExtention + candidateAvailableReleaseNoteFName)) {
					return fileNameWithExtention + candidateAvailableReleaseNoteFName;
				}
			}
			return null;
		}

		#endregion

		#region All Func for AssocQueryString

		/// <summary>
		/// Query a string value in the registry using Vista's AssocQueryString API.
		/// </summary>
		/// <param name="str">
		/// See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/shell/reference/enums/assocstr.asp
		/// </param>
		/// <param name="extension">
		/// The extension.
		/// </param>
		/// <returns>
		/// The queried value.
		/// </returns>
		private static string AssocQueryString(AssocStr str, string extension) {
			// Two-call pattern: the first call passes a null buffer so that returnLength receives
			// the required size in characters. The second call fills a builder of that capacity.
			StringBuilder stringBuilder;
			uint returnLength = 0;
			AssocQueryString(AssocF.Verify, str, extension, null, null, ref returnLength);

			stringBuilder = new StringBuilder((int)returnLength);
			AssocQueryString(AssocF.Verify, str, extension, null, stringBuilder, ref returnLength);
			return stringBuilder.ToString();
		}

		# endregion All Func for AssocQueryString
	}
}
