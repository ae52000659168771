using System;
using System.Data;
using System.Drawing;
using ValvoNia.Base;
using System.IO;
using System.Security.Cryptography;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Document
{
	[System.Diagnostics.DebuggerDisplay("DOC_NUM={this.DOC_NUM}, DOC_NAM={this.DOC_NAM}")]
	public class Document_Row : Row
	{
		#region "Properties"
		#region "DB_ELECTRONIC_DOCUMENT_MANAGEMENT"
		public object DOC_ID
		{
			get { return this[ed.azm(209487)]; }
			set { this[ed.azm(209494)] = value; }
		}
		public object CPY_ID
		{
			get { return this[ed.azm(209497)]; }
			set { this[ed.azm(209448)] = value; }
		}
		public object DOC_NUM
		{
			get { return this[ed.azm(209459)]; }
			set { this[ed.azm(209232)] = value; }
		}
		public object DOC_REV
		{
			get { return this[ed.azm(209184)]; }
			set { this[ed.azm(209192)] = value; }
		}
		public object DOC_GUID
		{
			get { return this[ed.azm(209200)]; }
			set { this[ed.azm(209209)] = value; }
		}
		public object DOC_NAM
		{
			get { return this[ed.azm(209158)]; }
			set { this[ed.azm(209166)] = value; }
		}
		public object DOC_NAM_ORIG
		{
			get { return this[ed.azm(215518)]; }
			set { this[ed.azm(215467)] = value; }
		}
		public object DOC_ICON
		{
			get { return this[ed.azm(215476)]; }
			set { this[ed.azm(215443)] = value; }
		}
		public object DOC_TYP
		{
			get { return this[ed.azm(215448)]; }
			set { this[ed.azm(215392)] = value; }
		}
		public object DOC_SIZE
		{
			get { return this[ed.azm(215400)]; }
			set { this[ed.azm(215409)] = value; }
		}
		public object DOC_AUTHOR
		{
			get { return this[ed.azm(215422)]; }
			set { this[ed.azm(215365)] = value; }
		}
		public object DOC_DATC
		{
			get { return this[ed.azm(215376)]; }
			set { this[ed.azm(215385)] = value; }
		}
		public object DOC_DATM
		{
			get { return this[ed.azm(215334)]; }
			set { this[ed.azm(215343)] = value; }
		}
		public object DOC_DOC
		{
			get { return this[ed.azm(215348)]; }
			set { this[ed.azm(215356)] = value; }
		}
		public object DOC_LCK
		{
			get { return this[ed.azm(215327)]; }
			set { this[ed.azm(218878)] = value; }
		}
		#endregion
		/// <summary>
		/// SHA256.
		/// </summary>
		public object DOC_SHA
		{
			get { return this[ed.azm(218822)]; }
			set { this[ed.azm(218830)] = value; }
		}
		/// <summary>
		/// Etat du document.
		/// </summary>
		public object DOC_STATE
		{
			get { return this[ed.azm(218838)]; }
			set { this[ed.azm(218844)] = value; }
		}
		public object TRI_CL
		{
			get { return this[ed.azm(218794)]; }
		}
		#region "Calculated"
		public bool IsDocLocked
		{
			// A missing or non-numeric lock value is read as 0, which means unlocked.
			get { return this[ed.azm(218797)].ToInt32(0) != 0; }
		}
		public bool IsDocLoaded
		{
			get { return IsContentLoaded; }
		}
		public string DocGrp
		{
			get
			{
				string str = this[ed.azm(218805)].ToString().Trim();
				if ((str.Length > 0)) {
					// When the first field is blank, the result is only the second field, with no
					// format around it.
					str += string.Format(ed.azm(218757), this[ed.azm(218813)]);
				} else {
					str = this[ed.azm(218813)].ToString();
				}
				return str;
			}
		}
		public string DocRev
		{
			get
			{
				string str = this[ed.azm(218764)].ToString().Trim();
				if ((str.Length <= 0)) {
					// A blank revision falls back to a value built from a second field, so DocRev
					// always has a revision part.
					str = string.Format(ed.azm(218772), this[ed.azm(218782)]);
				}
				return string.Format(ed.azm(218726), this[ed.azm(218733)], str);
			}
		}
		#endregion
		#region "DB_DOCUMENT_LINK"
		public object DLK_TBL_NAM
		{
			get { return this[ed.azm(218741)]; }
			set { this[ed.azm(218689)] = value; }
		}
		public object DLK_KEY1
		{
			get { return this[ed.azm(219098)]; }
			set { this[ed.azm(219063)] = value; }
		}
		public object DLK_KEY2
		{
			get { return this[ed.azm(218980)]; }
			set { this[ed.azm(218996)] = value; }
		}
		public object DLK_KEY3
		{
			get { return this[ed.azm(218955)]; }
			set { this[ed.azm(218960)] = value; }
		}
		public object DLK_KEY4
		{
			get { return this[ed.azm(218969)]; }
			set { this[ed.azm(218932)] = value; }
		}
		public object DLK_KEY5
		{
			get { return this[ed.azm(218077)]; }
			set { this[ed.azm(218026)] = value; }
		}
		#endregion
		#endregion
		#region "Constructors"
		/// <summary>
		/// New with DataRow.
		/// </summary>
		public Document_Row(DataRow dtRow) : base(dtRow)
		{
		}

		/// <summary>
		/// New with DataTable.
		/// </summary>
		public Document_Row(DataTable dt) : base(dt)
		{
		}
		#endregion
		#region "public"
		public override void SetDefaultValue()
		{
			// Initialisation des nouveaux champs
			DOC_DOC = DBNull.Value;
			DOC_STATE = 0;
		}

		/// <summary>
		/// Chargement du document dans la mémoire.
		/// </summary>
		public void LoadContentToMemory(bool revert, bool readNewMode = true)
		{
			// Ok si l'id est bon
			if (DOC_ID.ToInt32(0) > 0) {
				// Ok si le champ n'est pas null
				if ((DOC_DOC != DBNull.Value)) {
					// Ok si forcage ou si n'a pas de contenu
					if ((revert || IsContentLoaded == false)) {
						// Captured before DOC_DOC is overwritten so that a row that had no pending
						// edits can be returned to Unchanged after the content is filled in.
						bool unchanged = State == DataRowState.Unchanged;

						if ((readNewMode)) {
							// Chargement depuis le dossier de gestion des documents
							System.Guid guid = new System.Guid(DOC_GUID.ToString());
							// Si le fichier existe dans le dossier de gestion.
							if ((FilesManagement.FileExists(guid))) {
								// If the managed file is missing, DOC_DOC keeps its current value
								// and the row stays in the unloaded state; no exception is raised.
								using (FileStream fileStream = new FileStream(FilesManagement.GetPathFile(guid), FileMode.Open, FileAccess.Read)) {
									byte[] arb = new byte[fileStream.Length];
									// A single Read call is relied on to fill the whole buffer,
									// and the length is cast to Int32, so the file must be smaller
									// than 2 GB.
									fileStream.Read(arb, 0, Convert.ToInt32(fileStream.Length));
									DOC_DOC = arb;
								}
							}
						} else {
							// Chargement depuis la base de données
							DOC_DOC = Document_Factory.ReadContentDocId(DOC_ID.ToInt32(0));
						}

						//On remet l'état à l'état d'origine
						if ((unchanged)) {
							// Loading content is not treated as an edit: AcceptChanges clears the
							// modification so the row is not saved back only because of the load.
							DataRow.AcceptChanges();
						}
					}
				}
			}
		}

		/// <summary>
		/// Suppression du document en mémoire.
		/// </summary>
		public void UnloadContentOfMemory(bool deleteColumn)
		{
			// Ok si l'id est bon
			if (DOC_ID.ToInt32(0) > 0) {
				if (IsContentLoaded) {
					bool unchanged = State == DataRowState.Unchanged;

					// On enregistre un nouveau contenu
					byte[] arb = new byte[4];
					DOC_DOC = arb;

					// On remet l'état à l'état d'origine
					if ((unchanged)) {
						DataRow.AcceptChanges();
					}

					if ((deleteColumn)) {
						// The in-memory marker is set first; the database content is then deleted
						// only when the caller asks for it.
						Document_Factory.DeleteContentDocId(DOC_ID.ToInt32(0));
					}
				}
			}
		}

		/// <summary>
		/// Chargement dans un fichier.
		/// </summary>
		public bool GetFile(FileInfo file, bool overwrite)
		{
			FileStream fileStream = null;

			// Ok si le document n'est pas chargé en mémoire
			if ((IsDocLoaded == false)) {
				// Loading with revert false and the default read mode takes the content from the
				// management folder, not from the database.
				this.LoadContentToMemory(false);
				if ((IsDocLoaded == false)) {
					return false;
				}
			}

			// Ok si le contenu n'est pas null. Dans se cas on retourne false.
			if ((DOC_DOC == DBNull.Value)) {
				// A null DOC_DOC means there is no content to write, so no file is created or
				// opened.
				return false;
			}

			// Create a FileStream object to write a file to the hard disk.
			if ((overwrite)) {
				// OpenOrCreate keeps the existing bytes, so a longer previous file would leave a
				// tail; the length check after the write trims it.
				fileStream = new FileStream(file.FullName, FileMode.OpenOrCreate);
			} else {
				fileStream = new FileStream(file.FullName, FileMode.CreateNew);
			}

			// Try to write an array into the file and finally close the file.
			try {
				fileStream.Write((byte[])DOC_DOC, 0, ((byte[])DOC_DOC).Length);
				// Ok si la longeur ne correspond pas on réinitialise la longeur 
				if ((fileStream.Length != ((byte[])DOC_DOC).Length)) {
					// Example: an old 10-byte file overwritten with 6 bytes stays 10 bytes long
					// until SetLength(6) truncates it.
					fileStream.SetLength(((byte[])DOC_DOC).Length);
				}
			} finally {
				// Close the file
				if ((fileStream != null)) {
					fileStream.Dispose();
				}
			}

			// Enregistrement des date du fichier!
			File.SetCreationTime(file.FullName, DOC_DATC.ToDateTime(true));
			File.SetLastWriteTime(file.FullName, DOC_DATM.ToDateTime(true));

			return true;
		}

		/// <summary>
		/// Stockage d'un fichier.
		/// </summary>
		public void PutFile(FileInfo file, bool overwrite, bool ignoreFileName = false)
		{
			// Ok si le fichier spécifié existe
			if ((file.Exists)) {
				// Modification date modif
				ConnexionManager.PlmMain.dtDateModif = DateTime.Now;

				string strExt;
				// Enregistrement taille du fichier
				DOC_SIZE = file.Length;
				// Enregistrement extension du fichier
				strExt = file.Extension.ToUpperInvariant().TrimStart('.');
				// The type column keeps at most three characters: ".DOCX" becomes "DOC" and ".pdf"
				// becomes "PDF".
				if ((strExt.Length > 3)) {
					strExt = strExt.Substring(0, 3);
				}
				DOC_TYP = strExt;

				// Enregistrement du nom d'origine à condition que cela n'est pas été déjà renseigner
				if ((ignoreFileName == false)) {
					DOC_NAM_ORIG = file.Name;
				}

				// Date fichier
				DOC_DATC = File.GetCreationTime(file.FullName);

				// Date du contenu (qui n'a évidemment aucun rapport avec la date actuelle et n'est pas assimilable à une date concernant le fichier sur le système.)
				DOC_DATM = File.GetLastWriteTime(file.FullName);

				// Enregistrement de l'icone.
				System.Drawing.Bitmap bmp = ValvoNia.Base.Tools.DocumentIcon.GetIcon(file.FullName);
				// The icon is stored as a byte array through the Bitmap type converter so that it
				// fits the row column.
				DOC_ICON = System.ComponentModel.TypeDescriptor.GetConverter(bmp).ConvertTo(bmp, typeof(byte[]));

				// Copie du fichier dans le dossier de gestion des documents.
				using (FileStream fileStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read)) {
					byte[] arb = new byte[fileStream.Length];
					fileStream.Read(arb, 0, Convert.ToInt32(fileStream.Length));
					// The copy uses the row's existing DOC_GUID, so DOC_GUID must already hold a
					// valid Guid; an earlier file with the same Guid is replaced.
					FilesManagement.CopyFromFile(file, new System.Guid(DOC_GUID.ToString()));

					// SHA256
					using (SHA256 sHA256 = SHA256.Create()) {
						// The hash is taken from the bytes read from the source file, not from the
						// copy in the management folder.
						DOC_SHA = sHA256.ComputeHash(arb);
					}
				}
			}
		}

		private bool IsContentLoaded
		{
			get {
				// A null DOC_DOC counts as loaded, so LoadContentToMemory does nothing for it and
				// GetFile returns false.
				if ((DOC_DOC == DBNull.Value)) {
					return true;
				}
				byte[] arb = (byte[])DOC_DOC;
				// Only the exact 4-byte all-zero marker counts as unloaded; a real 4-byte file
				// with other values counts as loaded.
				if ((arb.Length == 4)) {
					if ((arb[0] == 0)) {
						if ((arb[1] == 0)) {
							if ((arb[2] == 0)) {
								if ((arb[3] == 0)) {
									return false;
								}
							}
						}
					}
				}
				return true;
			}
		}
		#endregion
	}
}
