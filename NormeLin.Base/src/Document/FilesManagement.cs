/*
 * Stores document files in a configured folder, one file per document, named by the document
 * GUID's string form. ManagementFolder yields the configured path only when it is non-blank and
 * the directory exists, otherwise null. IsReady, FileExists and WarningMessage build on that
 * value. FileTest checks a row against its stored file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;

namespace NormeLin.Base.Document
{
	public static partial class FilesManagement
	{
		public static bool IsReady
		{
			// The parameter and the directory are re-checked on every access, so readiness can
			// change between calls.
			get { return (ManagementFolder != null); }
		}

		public static string ManagementFolder
		{
			get
			{
				if ((string.IsNullOrWhiteSpace(ValvoNia.Base.Param.ElectronicDocumentManagementFolder) == false)) {
					if ((DirectoryExists(ValvoNia.Base.Param.ElectronicDocumentManagementFolder))) {
						return ValvoNia.Base.Param.ElectronicDocumentManagementFolder;
					}
				}
				return null;
			}
		}

		public static bool FilestreamMigrated
		{
			get { return Document_Factory.TestColumn(ed.azm(186588)) == false; }
		}

		public static string WarningMessage
		{
			get {
				// The migration check comes first, so while it fails the folder message is never
				// returned.
				if ((FilestreamMigrated == false)) {
					return ed.azm(186519);
				} else if ((IsReady == false)) {
					return ed.azm(189724);
				} else {
					return null;
				}
			}
		}

		public static bool DirectoryExists(string path)
		{
			return System.IO.Directory.Exists(path);
		}

		public static bool FileExists(Guid guid)
		{
			if ((IsReady == false))
				return false;
			return File.Exists(Path.Combine(ManagementFolder, guid.ToString()));
		}

		/// <summary>
		/// These helpers do not check IsReady; with a null folder Path.Combine throws, so callers
		/// must check readiness first.
		/// </summary>
		public static string GetPathFile(Guid guid)
		{
			return Path.Combine(ManagementFolder, guid.ToString());
		}

		public static void CopyFromFile(FileInfo file, Guid guid)
		{
			// The last argument lets the copy overwrite an existing file with the same GUID name.
			File.Copy(file.FullName, Path.Combine(ManagementFolder, guid.ToString()), true);
		}

		public static void CopyFromGuid(Guid oldGuid, Guid newGuid)
		{
			File.Copy(Path.Combine(ManagementFolder, oldGuid.ToString()), Path.Combine(ManagementFolder, newGuid.ToString()), true);
		}

		public static void DeleteFiles(IEnumerable<Guid> guidList)
		{
			if ((guidList == null)) {
				throw new ArgumentNullException(ed.azm(189127));
			}
			// GUIDs with no file are skipped.
			foreach (Guid guid in guidList) {
				if ((FileExists(guid))) {
					DeleteFile(guid);
				}
			}
		}

		public static void DeleteFile(Guid guid)
		{
			if ((FileExists(guid))) {
				File.Delete(Path.Combine(ManagementFolder, guid.ToString()));
			}
		}

		public static string FileTest(Document_Row dr)
		{
			// Throws FormatException when DOC_GUID is not valid GUID text.
			System.Guid guid = new System.Guid(dr.DOC_GUID.ToString());
			if ((FileExists(guid) == false)) {
				return Traduction.TradWord(ed.azm(189118));
			} else {
				FileInfo fileInfo = new FileInfo(GetPathFile(guid));
				// A null result means the file exists and its length matches DOC_SIZE.
				if (fileInfo.Length != dr.DOC_SIZE.ToLong(0L)) {
					return Traduction.TradWord(ed.azm(189080));
				}
				return null;
			}
		}
	}
}
