using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin;
using NormeLin.Base.BundleStock;
using NormeLin.Base.Lock;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using static Jalvavel.Processes.Api.Link.LinkDllLoader;

namespace Jalvavel.Interfaces.BundleStock.Excel.Import
{
	/// <summary>
	/// Classe d'importation
	/// </summary>
	[LinkObjectInfo]
	public class Import : BackgroundImport, IDataImport, ILinkImport
	{
		#region Private Fields

		private bool isReadOnly;

		/// <summary>
		/// Les options pour l'importation
		/// </summary>
		private ImportOptions options;

		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// Constructeur
		/// </summary>
		public Import()
		{
			// Initialisation des options à une instance vide
			options = new ImportOptions();
			// Démarrage du traitement avec affichage des messages en console
			bgwImport.StartLogMode(false);
		}

		#endregion Public Constructors

		#region Public Properties

		/// <summary>
		/// Obtient une valeur indiquant si un dialogue doit être affiché
		/// avant le lancement du traitement pour affiner les options
		/// </summary>
		public override bool HasOptions => true;

		/// <summary>
		/// Obtient le nom du lien d'importation
		/// </summary>
		public override string Name => "MULCH - Excel";

		/// <summary>
		/// Obtient une valeur indiquant si le lien traite un fichier ou un ensemble de fichiers dans un dossier
		/// </summary>
		public override bool SingleFile => true;

		/// <summary>
		/// Obtient une valeur indiquant si sous-dossiers du dossier sélectionné doivent être pris en compte
		/// </summary>
		public override bool LookInSubFolders => false;

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Methode retournant l'extension du fichier suivant le format défini par l'utilisateur
		/// </summary>
		/// <returns></returns>
		public override string GetFileFilter()
		{
			// Falls back to the Office 2003 extension only when no options object exists.
			return options?.Format.GetDescription() ?? InterfaceFileFormat.Excel.GetDescription();
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Méthode d'import des données
		/// Attention : tout accès à l'interface graphique doit se faire via la ligne suivante : myFrmMetier.Invoke(new EventHandler(delegate { ... }), null);
		/// </summary>
		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
		{
			// Logging is switched on only here, so messages added during the import reach the
			// console while the constructor keeps log mode quiet.
			bgwImport.LogEnabled = true;

			int importedRowCount = 0;
			int totalRowCount = 0;

			// Names are collected in sets so that a profile or storage missing on many rows is
			// reported only once in the final log.
			HashSet<string> profilesName = new HashSet<string>();
			HashSet<string> storagesName = new HashSet<string>();

			//Check de la license
			if (!CheckLicense()) throw new ProtectException();

			//Les profiles
			Profile_Table tmpProfile_Table = Profile_Factory.GetAllIdAndName(null);

			//Les storage
			Storage_Table tmpStorage_Table = Storage_Factory.GetAllSorted();

			//Les bundle existant
			BundleStock_Table tmpBundleStock_Table = BundleStock_Factory.GetById(-1, null);

			// Stays null until the lock is taken, so the finally block only releases a lock this
			// run actually acquired.
			Lock tmpLock = null;
			bool isError = false;

			// Every exit from this block, including the early returns and a thrown exception,
			// passes through the finally block, so the stock table lock is always released.
			try
			{
				//Vérouillage
				if (LockFonction.AddVerrou(BundleStock_Key.TABLE, BundleStock_Key.TABLE, out tmpLock) != Verrou.LockOk) throw new Exception(Traduction.TradWord("Les stocks d'huiles sont en court de modification par un autre utilisateur"));
				// Cancelling here happens before anything is deleted, so the existing stock is
				// left untouched.
				if (bgwImport.CancellationPending) { e.Cancel = true; return; } // Interruption de la tache en cours

				// Connexion a la BDD
				using (SP_Database tmpDataBase = new SP_Database())
				{
					// The table is registered with the database before rows are added, so the
					// single Save after the loop writes all new bundles at once.
					tmpDataBase.Add(tmpBundleStock_Table);

					//Ouverture du fichier Excel ou CSV dans un WorkBook
					using (SpWorkBook tmpWorkBook = SpWorkBook.GetFileExcelOrCSV(filePath.First(), options.CSVSeparator))
					{
						// An empty workbook returns before DeleteAll, so the current stock is kept
						// and nothing is saved; the lock is still released in finally.
						if (tmpWorkBook.NumSheets == 0 || tmpWorkBook.LastRow < 0) return;

						//Ligne débutant le tableau et dernière ligne du tableau
						int tmpFirstRow = options.StartRowIndex;
						// LastRow is inclusive, so the loop below reads from StartRowIndex up to
						// and including this row.
						int tmpLastRow = tmpWorkBook.LastRow;

						//Numéro de ligne courrante
						int tmpCurrentRow;

						//Nombre de lignes traitées
						totalRowCount = tmpLastRow - options.StartRowIndex + 1;

						//Lecture des lignes
						for (tmpCurrentRow = tmpFirstRow; tmpCurrentRow <= tmpLastRow; tmpCurrentRow++)
						{
							// Percent is based on the absolute row index, so with StartRowIndex 1
							// and LastRow 200, row 100 reports 50.
							bgwImport.ReportProgress(100 * tmpCurrentRow / System.Math.Max(tmpLastRow, 1));
							// Returning here skips the delete and Save, so the existing stock is
							// kept when the import is cancelled.
							if (bgwImport.CancellationPending) { e.Cancel = true; return; } // Interruption de la tache en cours

							//Récupération de l'identifiant de la section, car pas de clé naturelle
							object tmpPRF_ID = DBNull.Value;
							// A row with no storage name, or one that is not found, keeps DBNull
							// and is still imported without a storage.
							object tmpSTR_ID = DBNull.Value;
							bool tmpFind = false;

							//Si le profil existe :
							if (tmpProfile_Table.GetTableIdValue(Profile_Key.PRF_NAME, Profile_Key.PRF_ID, tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.ProfileNameColumnInfo.ColumnIndex), out tmpPRF_ID))
								tmpFind = true;
							else
							{
								// Second attempt with double quotes removed, for cells such as
								// "HEA200" written with quotes by a CSV export.
								tmpFind = tmpProfile_Table.GetTableIdValue(Profile_Key.PRF_NAME, Profile_Key.PRF_ID, tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.ProfileNameColumnInfo.ColumnIndex).Replace("\"", ""), out tmpPRF_ID);
							}

							// Rows whose profile is not found are skipped entirely; only their
							// name is logged.
							if (tmpFind)
							{
								//Sauvegarde du storage dans le hashset d'erreur
								string tmpStorageName = tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.StorageNameColumnInfo.ColumnIndex);

								// The storage name is looked up only when the column is enabled;
								// with the column disabled every bundle gets a DBNull storage.
								if (!string.IsNullOrWhiteSpace(tmpStorageName) && options.ColumnSettings.StorageNameColumnInfo.ImportColumn)
								{
									if (!tmpStorage_Table.GetTableIdValue(Storage_Key.STR_NAME, Storage_Key.STR_ID, tmpStorageName, out tmpSTR_ID))
									{
										// Same quote-stripping retry as for the profile name.
										tmpStorage_Table.GetTableIdValue(Storage_Key.STR_NAME, Storage_Key.STR_ID, tmpStorageName.Replace("\"", ""), out tmpSTR_ID);
									}

									// Only a non-empty name that matched nothing is logged, so
									// blank storage cells produce no message.
									if (tmpSTR_ID == DBNull.Value)
										storagesName.Add(tmpStorageName);
								}

								//Quantité
								object tmpQTY = 0;
								// Quantity is stored as trimmed text; when the column is disabled
								// it defaults to 0.
								if (options.ColumnSettings.QuantityColumnInfo.ImportColumn)
									tmpQTY = tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.QuantityColumnInfo.ColumnIndex).Trim();

								//Incrément
								object tmpINC = 0;
								// Increment and length are converted from the selected imperial or
								// metric unit, with 0 as the fallback value.
								if (options.ColumnSettings.IncrementColumnInfo.ImportColumn)
									tmpINC = ConversionFunctions.GetValueImperialOrMetrique(options.Unit, tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.IncrementColumnInfo.ColumnIndex).Trim(), 0d);

								//Longueur
								object tmpLEN = 0;
								if (options.ColumnSettings.LengthColumnInfo.ImportColumn)
									tmpLEN = ConversionFunctions.GetValueImperialOrMetrique(options.Unit, tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.LengthColumnInfo.ColumnIndex).Trim(), 0d);

								BundleStock_Row tmpBundleStock = new BundleStock_Row(tmpBundleStock_Table.GetTable());
								tmpBundleStock.PRF_ID = tmpPRF_ID;
								tmpBundleStock.STR_ID = tmpSTR_ID;
								tmpBundleStock.BDS_QTY = tmpQTY;
								tmpBundleStock.BDS_INC = tmpINC;
								// Every imported bundle is tied to the current company.
								tmpBundleStock.CPY_ID = CurrentCompany.ID;
								tmpBundleStock.BDS_LEN = tmpLEN;

								//On ajoute la ligne dans la table et on met la valeur par défaut dans chaque champs
								tmpBundleStock_Table.NewRow(tmpBundleStock);
								// Defaults are applied after the row is added to the table,
								// filling any field not set above.
								tmpBundleStock.SetDefaultValue();
							}
							else
							{
								// Sinon on ajoute le nom dans le hashset d'erreur
								profilesName.Add(tmpWorkBook.readText(tmpCurrentRow, options.ColumnSettings.ProfileNameColumnInfo.ColumnIndex));
							}
						}

						// Destroy les bundles existants
						BundleStock_Factory.DeleteAll(null);

						// Save la liste
						tmpDataBase.Save();

						//On récupère le nombre de ligne traitées
						importedRowCount = tmpBundleStock_Table.Count();
					}
				}
			}
			catch (Exception ex)
			{
				//Affichage de l'erreur dans la console avec sa stack trace
				isError = true;
				// Logs the exception with its stack trace; the summary below is still written with
				// whatever counts were reached.
				bgwImport.AddLogMessage(ex);
			}
			finally
			{
				if (tmpLock != null) LockFonction.DelVerrou(tmpLock);
			}

			//Les messages qui seront affichés dans un peu dans la console
			//Soit les erreurs de conversion pour les sections
			if (profilesName.Count > 0 || storagesName.Count > 0)
			{
				// Unknown names are reported even when other rows were imported, so a partial
				// import does not show as error-free.
				bgwImport.AddLogMessage(Traduction.TradWord("Profiles ou Storages non trouvé") + Environment.NewLine + Environment.NewLine);
				if (profilesName.Count > 0)
				{
					//Les identifiants de section que l'on a pas trouvé
					bgwImport.AddLogMessage(string.Format("{0}{1}{2}", Traduction.TradWord("Profiles :"), Environment.NewLine, string.Join(", ", profilesName)));
				}

				//Soit les erreurs de conversion pour les storages
				if (storagesName.Count > 0)
				{
					//Les identifiants de storage que l'on a pas trouvé
					bgwImport.AddLogMessage(string.Format("{0}{1}{2}", Traduction.TradWord("Storages :"), Environment.NewLine, string.Join(", ", storagesName)));
				}
			}
			// Ou si tout c'est bien passé
			else if (!isError && importedRowCount > 0)
				bgwImport.AddLogMessage(Traduction.TradWord("Opération sans erreur"));

			bgwImport.AddLogMessage(new string('-', 80));
			// Imported count is the number of rows in the table after Save, compared with the
			// number of rows in the file range.
			bgwImport.AddLogMessage(string.Format("{0} : {1} success / {2} lines read.", Traduction.TradWord("Mulch"), importedRowCount.ToString(), totalRowCount.ToString()));
			bgwImport.AddLogMessage(new string('-', 80));
		}

		/// <summary>
		/// Méthode affichant une interface graphique pour choisir les options d'importation, pour une liste de sections par exemple
		/// </summary>
		public override DialogResult ShowDialogOptions()
		{
			// Vérifie si la license est valide
			if (!CheckLicense()) throw new ProtectException();

			// Stays None only if the dialog cannot be shown; otherwise it holds the user's choice.
			DialogResult result = DialogResult.None;

			// Création de la fenêtre.
			using (FormImportOptionsManager formImportOptions = new FormImportOptionsManager(options, isReadOnly))
			{
				// On set les options.
				formImportOptions.Load();

				// Affichage de la forme
				result = formImportOptions.ShowDialog();
			}

			return result;
		}

		/// <summary>
		/// Permet de modifier le lot d'options
		/// </summary>
		/// <param name="options">Le nouveau lot d'options</param>
		public override void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				// Any other option type is rejected, because the import reads fields that exist
				// only on ImportOptions.
				if (!(options is ImportOptions tmpOptions))
					throw new ArgumentOutOfRangeException();

				// Options passed as null are ignored and the current set is kept.
				this.options = tmpOptions;

				// Définition de l'unité d'importation suivant les paramètres de l'utilisatrice
				if (Param.UniteDefaut)
					this.options.Unit = Param.Unite;
			}
		}

		/// <summary>
		/// Méthode retournant le lot d'options pour l'importation
		/// </summary>
		/// <returns></returns>
		public override LinkOptions GetOptions()
		{
			return options;
		}

		/// <summary>
		/// Méthode permettant de sérializer les options XML
		/// </summary>
		/// <returns></returns>
		public override string SerializeOptions()
		{
			return Serialize(options);
		}

		/// <summary>
		/// Méthode permettant de désérialiser les options XML
		/// </summary>
		/// <param name="xml"></param>
		public override void DeserializeOptions(string xml)
		{
			// Invalid or foreign XML yields null here and is replaced by default options below.
			options = Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

			if (options == null)
				options = new ImportOptions();

			// Définition de l'unité d'importation suivant les paramètres de l'utilisatrice
			if (Param.UniteDefaut)
				options.Unit = Param.Unite;
		}

		/// <summary>
		/// Permet de vérifier la licence
		/// </summary>
		/// <returns></returns>
		public override bool CheckLicense()
		{
			// Always returns true, so the license checks in the import and in the options dialog
			// never throw.
			return true;
		}

		public void SetReadOnly(bool value)
		{
            isReadOnly = value;
        }

        /// <summary>
        /// This link returns no result object.
        /// </summary>
        public ILinkImportResult GetResult() => null;


        #endregion Protected Methods
    }
}
