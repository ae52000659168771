/*
 * Loads, creates and saves a list of product versions kept as XML in an update directory, held in
 * an SpVersionDB data set with "Versions" and "DefVersions" tables. An instance comes from a
 * directory path, a stream or a byte buffer. The directory constructor picks the shared or local
 * file name, then reads that file, or writes a seeded default row when asked to create it. It
 * records a missing directory or unreadable content in InvalidDirectory and InvalidContent. Later
 * calls find, add or merge DefVersions rows matched on product, major, minor and build, mark which
 * local installers carry matching file versions, and write the data set back with Save.
 */
namespace Jalvavel.Update
{
	using Db;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics;
	using System.Linq;
	using System.IO;
	using System.Security.Permissions;

	public class VersionFile
	{
		private SpVersionDB db;
		/// <summary>
		/// Set when the directory is missing or the instance was read from a stream or buffer;
		/// CheckLocalFilesAvailability does nothing while it is set.
		/// </summary>
		private bool invalidDirectory;
		/// <summary>
		/// Set when the file cannot be read, or is absent and was not to be created.
		/// </summary>
		private bool invalidContent;
		/// <summary>
		/// Only the directory constructor sets this, and only when asked for the local file.
		/// </summary>
		private bool isLocal;
		private static string versionFileName = "VersionN.xml";
		private static string LocalFileNameSuffix = ".local";
		/// <summary>
		/// Both paths stay empty unless the directory constructor finds or creates the directory.
		/// </summary>
		private string updateDirPath = "";
		private string fileName = "";

		public bool InvalidDirectory
		{
			get
			{
				return this.invalidDirectory;
			}
			set
			{
				this.invalidDirectory = value;
			}
		}

		public bool InvalidContent
		{
			get
			{
				return this.invalidContent;
			}
			set
			{
				this.invalidContent = value;
			}
		}

		public bool IsLocal
		{
			get
			{
				return isLocal;
			}
			set
			{
				isLocal = value;
			}
		}

		public string UpdateDirPath
		{
			get
			{
				return updateDirPath;
			}
		}

		public DataTable VersionTable
		{
			get
			{
				return db.Tables["Versions"];
			}
		}

		internal static string VersionFileName
		{
			get
			{
				return versionFileName;
			}
		}

		private void Init()
		{
			db = new SpVersionDB();
		}

		/// <summary>
		/// For a directory C:\Upd the shared file is C:\Upd\VersionN.xml.config and the local one
		/// is C:\Upd\VersionN.xml.local.config.
		/// </summary>
		internal VersionFile(string absDirPath, bool local, bool createIfNotExists)
		{
			Init();
			DirectoryInfo dirInfo = new DirectoryInfo(absDirPath);
			if (null != dirInfo)
			{
				if (!dirInfo.Exists && createIfNotExists)
					System.IO.Directory.CreateDirectory(absDirPath);

				// DirectoryInfo caches Exists from before CreateDirectory ran, so Refresh is
				// needed to see the new directory.
				dirInfo.Refresh();
				if (dirInfo.Exists)
				{
					this.updateDirPath = dirInfo.FullName;
					if (!local)
						this.fileName = Path.Combine(dirInfo.FullName, VersionFileName + ".config");
					else
					{
						this.fileName = Path.Combine(dirInfo.FullName, VersionFileName + LocalFileNameSuffix + ".config");
						isLocal = local;
					}

					FileInfo fileInfo = new FileInfo(this.fileName);
					if (fileInfo.Exists)
					{
						try
						{
							this.db.ReadXml(fileInfo.FullName);
						}
						catch
						{
							// A failed read may leave partial rows, so the table is cleared and
							// the content flagged instead of letting the exception escape.
							db.Tables["Versions"].Clear();
							invalidContent = true;
						}
					}
					else
					{
						if (createIfNotExists)
						{
							// Seeds one row from the fixed values shown and the current time in
							// yyyyMMddHHmmssfff form, then writes it without schema so the file
							// exists at once.
							db.Tables["Versions"].Rows.Add(new object[] { "Jalvavel".ToString(), 0, 0, 0, 0, DateTime.Now.ToString("yyyyMMddHHmmssfff"), "", "", 0 });
							db.WriteXml(this.fileName, System.Data.XmlWriteMode.IgnoreSchema);
						}
						else
							invalidContent = true;
					}
				}
				else
				{
					invalidDirectory = true;
					invalidContent = true;
				}
			}
			else
			{
				invalidDirectory = true;
				invalidContent = true;
			}
		}

		/// <summary>
		/// A read error here reaches the caller, unlike in the directory constructor.
		/// </summary>
		internal VersionFile(Stream stream)
		{
			Init();

			this.db.ReadXml(stream);
			invalidDirectory = true;
		}

		internal VersionFile(byte[] buf)
		{
			Init();
			invalidDirectory = true;
			// The memory stream is disposed even when the read throws.
			var ms = new MemoryStream(buf);
			try
			{
				db.ReadXml(ms);
			}
			finally
			{
				if (null != ms)
				{
					ms.Dispose();
				}
			}
		}


		/// <summary>
		/// Sets LocalyAvail on each DefVersions row to 1 only if three checks pass: the row's
		/// directory exists under the update path, its setup program matches the row's major, minor
		/// and build, and its update program also matches when one is named. Otherwise it sets 0.
		/// </summary>
		internal void CheckLocalFilesAvailability()
		{
			if (isLocal && !this.invalidDirectory && !this.invalidContent)
			{
				foreach (SpVersionDB.VersionsRow row in this.db.Tables["DefVersions"].Rows)
				{
					bool available = false;
					SpVersion requiredVer = null;
					DirectoryInfo currentDir = new DirectoryInfo(Path.Combine(this.updateDirPath, row.Directory.ToString()));
					requiredVer = new SpVersion(Convert.ToInt32(row.Major), Convert.ToInt32(row.Minor),
						Convert.ToInt32(row.Build), Convert.ToInt32(row.Revision), 0, null);
					available = false;
					if (currentDir.Exists)
					{
						string prog = Path.Combine(currentDir.FullName, row.SetupProgram.ToString());
						if (FileWithCorrectVersion(prog, requiredVer))
						{

							if (!string.IsNullOrEmpty(row.UpdateProgram.ToString()))
							{
								if ((row.UpdateProgram.ToString().Length > 0))
								{
									string updateProg = Path.Combine(currentDir.FullName, row.UpdateProgram.ToString());

									if (FileWithCorrectVersion(updateProg, requiredVer))
										available = true;
								}
							}
							else
								available = true;

						}
					}

					if (available)
						row.LocalyAvail = 1;
					else
						row.LocalyAvail = 0;
				}
			}
		}


		internal bool Save()
		{
			try
			{
				db.WriteXml(fileName);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true when the row is imported as new. Returns false when an existing row with
		/// the same product, major, minor and build is updated instead. Only directory, setup
		/// program, revision and a non-blank update program are copied, so a blank update program
		/// keeps the old value.
		/// </summary>
		internal bool ImportOrUpdate(SpVersionDB.VersionsRow row)
		{
			IEnumerable<DataRow> coincidentVersions;
			var ord = new OrdFilterCol();
			ord.row = row;
			coincidentVersions = db.Tables["DefVersions"].AsEnumerable().Where(ord.coincidentVersions);

			if (coincidentVersions.Count() <= 0)
			{
				db.Tables["DefVersions"].ImportRow(ord.row);
				return true;
			}
			else
			{
				SpVersionDB.VersionsRow currentVersion = coincidentVersions.First() as SpVersionDB.VersionsRow;
				currentVersion.Directory = ord.row.Directory;
				currentVersion.SetupProgram = ord.row.SetupProgram;
				if (!string.IsNullOrWhiteSpace(ord.row.UpdateProgram))
					currentVersion.UpdateProgram = ord.row.UpdateProgram;
				currentVersion.Revision = ord.row.Revision;
				return false;
			}
		}

		/// <summary>
		/// Returns the first DefVersions row matching product, major, minor and build, ignoring
		/// revision, or null when none matches.
		/// </summary>
		internal SpVersionDB.VersionsRow GetVersionRow(string prodName, SpVersion ver)
		{
			IEnumerable<DataRow> returnVal;
			var ord = new ProdFilterCol();
			ord.prodName = prodName;
			ord.ver = ver;
			returnVal = db.Tables["DefVersions"].AsEnumerable().Where(ord.coincidentVersions);
			if (returnVal.Count() > 0)
			{
				return returnVal.First() as SpVersionDB.VersionsRow;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Version numbers are assigned in string form, and a null update program leaves that
		/// column at its default.
		/// </summary>
		internal void AddVersionRow(string prodName, SpVersion ver, string directory, string updateProgram, string setupProgram, 
			string publicVersionName)
		{
			DataRow dataRow;
			
			dataRow = db.Tables["DefVersions"].NewRow();
			dataRow["Major"] = ver.Major.ToString();
			dataRow["Minor"] = ver.Minor.ToString();
			dataRow["Build"] = ver.Build.ToString();
			dataRow["Revision"] = ver.Revision.ToString();
			dataRow["Product"] = prodName;
			dataRow["Directory"] = directory;
			if (updateProgram != null)
				dataRow["UpdateProgram"] = updateProgram;
			dataRow["SetupProgram"] = setupProgram;
			dataRow["PublicVersionName"]= publicVersionName;

			db.Tables["DefVersions"].Rows.Add(dataRow);
		}

		/// <summary>
		/// The row must already be marked available by CheckLocalFilesAvailability. Returns the
		/// fourth part of the setup program's file version.
		/// </summary>
		internal int GetSetupRevisionForRow(SpVersionDB.VersionsRow row)
		{
			if (null == row) {
				throw (new System.ArgumentNullException("row"));
			}
			if (1 != row.LocalyAvail)
			{
				throw new ArgumentException("rowAvailable");
			}

			return (FileVersionInfo.GetVersionInfo(Path.Combine(UpdateDirPath, row.Directory, row.SetupProgram)).FilePrivatePart);
		}

		private bool FileWithCorrectVersion(string path, SpVersion ver)
		{
			if (new FileInfo(path).Exists)
			{
				FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
				if (info != null)
				{
					return (info.FileMajorPart == ver.Major) && (info.FileMinorPart == ver.Minor) && (info.FileBuildPart == ver.Build);
				}
			}
			return false;
		}

		/// <summary>
		/// Holds the row to compare against for use as a Where predicate; the index argument is
		/// ignored.
		/// </summary>
		private sealed class OrdFilterCol
		{
			public SpVersionDB.VersionsRow row;

			internal bool coincidentVersions(DataRow line, int idx)
			{
				return (line["Product"].ToString() == row.Product) && (Convert.ToInt32(line["Major"]) == row.Major) && (Convert.ToInt32(line["Minor"]) == row.Minor) && (Convert.ToInt32(line["Build"]) == row.Build);
			}
		}

		/// <summary>
		/// Same match as OrdFilterCol, but takes the product name and version directly instead of
		/// from a row.
		/// </summary>
		private sealed class ProdFilterCol {
			public string prodName;
			public SpVersion ver;

			internal bool coincidentVersions(DataRow line, int idx)
			{
				return (line["Product"].ToString() == prodName) && (Convert.ToInt32(line["Major"]) == ver.Major) && (Convert.ToInt32(line["Minor"]) == ver.Minor) && (Convert.ToInt32(line["Build"]) == ver.Build);
			}
		}
	}
}
