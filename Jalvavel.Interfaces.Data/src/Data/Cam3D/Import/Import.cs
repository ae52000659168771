/*
 * Imports profiles, materials and folding-machine parameters from the CAM 3D (.c3z) files in
 * filePath into database tables, as a background worker job. BgwImportDoWork locks and loads each
 * table that _Options enables, merges every file that loads into those in-memory tables, and then
 * handles each table by its mode. In Add mode it reverts modified rows so only new rows remain; in
 * Comparaison mode it shows a comparison dialog where the user keeps or rejects the changes. All
 * tables are then written by a single SP_Database.Save, unless the job was cancelled. Progress and
 * results go both to the worker's log and to a text file, CAM3D.log, in the temp directory.
 */
using SP = ValvoNia.Base;
using Db = NormeLin;
using System;
using Base = NormeLin.Base;

namespace Jalvavel.Interfaces.Data.Cam3D.Import
{
	[ValvoNia.Base.Attributes.LinkObjectInfo(ValvoNia.Base.Attributes.LinkSystemKey.Import_Cam3D)]
	public class Import : Jalvavel.Forms.Data.Link.BackgroundImport, Jalvavel.Processes.Base.Link.IDataImport,
		Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
	{
		#region Champ Privé

		/// <summary>
		/// Passed to FormImportOptionsManager by ShowDialogOptions; only SetReadOnly changes it.
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// Decides which of the three tables are imported and in which mode. It is never null: the
		/// constructor creates it, SetOptions ignores null, and DeserializeOptions falls back to a
		/// new instance.
		/// </summary>
		private ImportOptions _Options;

		/// <summary>
		/// Collects every table touched by a run so that one Save call writes them all; a new
		/// instance is created at the start of each run of BgwImportDoWork.
		/// </summary>
		private Db.SP_Database _SaveData;

		/// <summary>
		/// The three tables are loaded only when their option is not None. The profile and material
		/// tables are also tested for null to decide whether the Matprofupd table has to be loaded.
		/// </summary>
		private Base.Profile.Profile_Table table;
		private Base.Material.Material_Table tableMaterial;
		private NormeLin.Plm.FoldingParameters.FoldingParameters_Table tableFoldingParameters;

		/// <summary>
		/// Loaded and translated just before the folding-parameters comparison dialog, because
		/// FoldingParameters_CellFormatting reads it while that dialog is showing.
		/// </summary>
		private ValvoNia.Cad.Cam3D.TradComboList.FoldTypeCollection foldtypes;

		/// <summary>
		/// Set to false at the start of each run and to true by bgwImport_ValidatedAction; the
		/// finally block of BgwImportDoWork waits until it is true.
		/// </summary>
		private bool isClosed;
		/// <summary>
		/// Full path of CAM3D.log in the temp directory, computed by CreateLogFile.
		/// </summary>
		private string logFile;
		#endregion

		#region Champs Public(s)

		/// <summary>
		/// Always true, because ShowDialogOptions supplies an options form.
		/// </summary>
		public override bool HasOptions
		{
			get { return true; }
		}

		public override string Name
		{
			get { return ValvoNia.Base.Traduction.TradWord("Profils et Matières (CAM 3D)"); }
		}
		/// <summary>
		/// False, so several files can be chosen; BgwImportDoWork processes each entry of filePath
		/// in turn.
		/// </summary>
		public override bool SingleFile
		{
			get { return false; }
		}
		public override bool LookInSubFolders
		{
			get { return false; }
		}
		#endregion

		#region Constructeur

		/// <summary>
		/// CreateLogFile computes logFile and deletes any earlier log, so it must run before
		/// logFile is handed to the worker. Log mode is switched on here and ended by EndLogMode in
		/// the finally block of BgwImportDoWork.
		/// </summary>
		public Import()
			: base()
		{
			_Options = new ImportOptions();
			CreateLogFile();
			this.bgwImport.StartLogMode(true);
			this.bgwImport.LogFilePath = logFile;
		}
		#endregion

			#region Fonction(s) Private(s)

		/// <summary>
		/// Rethrowing makes a save error raised inside SP_Database come out of Save, so the catch
		/// block of BgwImportDoWork writes it to the worker log.
		/// </summary>
		private void _SaveData_OnSaveError(object sender, Db.NormeLinBaseSaveErrorEventArgs e)
		{
			throw e.Exception;
		}
		#endregion

		#region Fonction(s) Public(s)

		/// <summary>
		/// Limits the file dialog to .c3z files.
		/// </summary>
		public override string GetFileFilter()
		{
			return "CAM 3D (*.c3z)|*.c3z";
		}

		/// <summary>
		/// Runs the whole import in this order: lock and load the tables, merge the files, resolve
		/// each table by its mode, then save. Cancellation is checked before each file, before each
		/// table step and before the save. Locks, the current user and the log file are restored or
		/// closed in the finally block, whatever happens.
		/// </summary>
		protected override void BgwImportDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Each lock stays null unless it is taken, so the finally block releases only the
			// locks that were acquired.
			Base.Lock.Lock verrouProfile = null;
			Base.Lock.Lock verrouMaterial = null;
			Base.Lock.Lock verrouFoldingParameters = null;

			this.isClosed = false;
			this.bgwImport.LogEnabled = true;
			// This handler is removed again at the end of the finally block, so repeated runs do
			// not stack subscriptions.
			this.bgwImport.ValidatedAction += bgwImport_ValidatedAction;
			// CheckLicense returns true in this class. The throw would happen before the try
			// block, so nothing would be locked or opened yet and the finally block would not run.
			if (!CheckLicense())
				throw new VelviLor.ProtectException("Données");

			//récupère l'Id de l'utilisateur courant
			int currentUserID = ValvoNia.Base.CurrentUser.ID;

			//Créer le fichier log
			System.IO.StreamWriter swLog;
			// CreateText overwrites any existing file. The writer stays open for the whole run and
			// is closed only in the finally block.
			swLog = System.IO.File.CreateText(logFile);

			try
			{
				// Ecrit le header du fichier log
				swLog.WriteLine("[ " + ValvoNia.Base.Traduction.TradWord("Traitement en cours") + " - " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString());

				//Gestion des erreurs de mise à jour avec SP 
				_SaveData = new Db.SP_Database();
				// Subscribed before any table is added, so that errors raised during the final
				// Save are caught.
				_SaveData.OnSaveError += new Db.SP_Database.SaveError(this._SaveData_OnSaveError);

				swLog.WriteLine("");

				// Each enabled table is locked, loaded and added to _SaveData. If a lock fails,
				// the exception goes to the catch block, and the finally block still releases any
				// locks taken before it.
				if (_Options.ImportProfile != ImportOptionValue.None)
				{
					if (Base.Lock.LockFonction.AddVerrou("Profil", "CHAM3DProThkL3D", out verrouProfile) != ValvoNia.Base.Enums.Verrou.LockOk)
						throw new Exception(ValvoNia.Base.Traduction.TradWord("Impossible de verrouiller la table Profil."));

					this.table = Base.Profile.Profile_Factory.GetAll();
					// Ajoute la clé de la table
					this.table.SetPrimaryKey("TPrflId");
					//Ajoute la table à SP_Database
					this._SaveData.Add(table);
				}

				if (_Options.ImportMaterial != ImportOptionValue.None)
				{
					if (Base.Lock.LockFonction.AddVerrou("Profil", "CMATMatCle", out verrouMaterial) != ValvoNia.Base.Enums.Verrou.LockOk)
						throw new Exception(ValvoNia.Base.Traduction.TradWord("Impossible de verrouiller la table Profil."));

					this.tableMaterial = Base.Material.Material_Factory.GetAll();
					// Ajoute la clé de la table
					this.tableMaterial.SetPrimaryKey("TMatCle");
					//Ajoute la table à SP_Database
					this._SaveData.Add(tableMaterial);
				}

				if (_Options.ImportFoldingParameters != ImportOptionValue.None)
				{
					if (Base.Lock.LockFonction.AddVerrou("Profil",
						"CFOLPRMId", out verrouFoldingParameters) != ValvoNia.Base.Enums.Verrou.LockOk)
                        throw new Exception(ValvoNia.Base.Traduction.TradWord("Impossible de verrouiller la table Profil."));

                    // Folding parameters are loaded only for the current company, and unlike the
                    // other two tables no primary key is set on them.
                    this.tableFoldingParameters = NormeLin.Plm.FoldingParameters.FoldingParameters_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);

					//Ajoute la table à SP_Database
					this._SaveData.Add(tableFoldingParameters);
				}

				//si une des deux tables a importer à son adresse
				if (tableMaterial != null || table != null)
				{
					//récupère la structure de la table Matprofupd et l'ajoute à la liste des tables à mettre a jour dans SP_Database
					Base.Matprofupd.Matprofupd_Table tableMatprofupd = null;
					// One Matprofupd table is loaded and shared by whichever of the profile and
					// material tables exists, so both record into the same table, and it is saved
					// along with them.
					tableMatprofupd = Base.Matprofupd.Matprofupd_Factory.GetAll();

					//ajoute la table à NormeLin
					_SaveData.Add(tableMatprofupd);

					//si la table Matière a son adresse
					if (tableMaterial != null)
						//met la table Matprofupd dans la table Matière
						tableMaterial.MatprofUpdTable = tableMatprofupd;
					//si la table Profil a son adresse
					if (table != null)
						//met la table Matprofupd dans la table Profil
						table.MatprofUpdTable = tableMatprofupd;
				}

				// Returning on cancellation still runs the finally block, so the locks are
				// released and nothing is saved.
				for (int i = 0; i < this.filePath.Length; i++)
				{
					if (this.bgwImport.CancellationPending == true)
					{
						e.Cancel = true;
						return;
					}

					// A new Cam3DFile is used for each path. A file that fails to load is logged
					// as a failure and skipped, and the remaining files are still processed.
					ValvoNia.Cad.Cam3D.File.Cam3DFile file1 = new ValvoNia.Cad.Cam3D.File.Cam3DFile();
					bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Traitement du fichier") + " ; " + this.filePath[i]);
					swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Traitement du fichier") + " ; " + this.filePath[i]);
					if (file1.LoadFrom(this.filePath[i]))
					{
						// Forwards the progress reported by UpdateWithCam3D to the worker, so the
						// UI shows the per-table progress.
						System.ComponentModel.ProgressChangedEventHandler handler = delegate (object senderArgs, System.ComponentModel.ProgressChangedEventArgs args)
						{
							this.bgwImport.ReportProgress(args.ProgressPercentage, args.UserState);
						};

						// Each loaded file is merged into the same in-memory tables; nothing
						// reaches the database until every file has been processed.
						if (_Options.ImportProfile != ImportOptionValue.None)
						{
							if (!this.bgwImport.CancellationPending)
							{
								//Indique la Tache en cours
								this.bgwImport.ReportProgress(0, ValvoNia.Base.Traduction.TradWord("Profil / Section"));
								//Met à jour les données de la table Profil
								this.table.UpdateWithCam3D(file1.Cam3D, handler);
							}
						}

						if (_Options.ImportMaterial != ImportOptionValue.None)
						{
							if (!this.bgwImport.CancellationPending)
							{
								//Indique la Tache en cours
								this.bgwImport.ReportProgress(0, ValvoNia.Base.Traduction.TradWord("Matériau"));
								//Met à jour les données de la table Matière
								this.tableMaterial.UpdateWithCam3D(file1.Cam3D, handler);
							}
						}

						if (_Options.ImportFoldingParameters != ImportOptionValue.None)
						{
							if (!this.bgwImport.CancellationPending)
							{
								//Indique la Tache en cours
								this.bgwImport.ReportProgress(0, ValvoNia.Base.Traduction.TradWord("Plieuse"));
								//Met à jour les données de la table des paramètres de plieuse
								this.tableFoldingParameters.UpdateWithCam3D(file1.Cam3D, handler);
							}
						}
					}
					else
					{
						bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Traitement du fichier") + " ; " + this.filePath[i] + " : " + ValvoNia.Base.Traduction.TradWord("Echec du chargement"));
						swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Traitement du fichier") + " ; " + this.filePath[i] + " : " + ValvoNia.Base.Traduction.TradWord("Echec du chargement"));
					}
				}
				swLog.WriteLine("");

				//Profil
				if (_Options.ImportProfile != ImportOptionValue.None)
				{
					if (!this.bgwImport.CancellationPending)
					{
						bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Profil / Section"));
						swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Profil / Section"));
						swLog.WriteLine("");

						// Any mode other than Add or Comparaison has no case here, so the merged
						// changes are left as they are and saved.
						switch (_Options.ImportProfile)
						{
							case ImportOptionValue.Add:
								{
									System.Data.DataRow[] drArr;

									#region Les Profils modifiés à l'inverse pour éviter les doublons
									// Reverting every modified row leaves existing profiles
									// untouched, so only Added rows are saved. For example, a file
									// with 3 known profiles carrying new values and 2 unknown ones
									// ends up saving just the 2 new profiles.
									drArr = this.table.SelectDataRows("", "", System.Data.DataViewRowState.ModifiedCurrent);
									foreach (System.Data.DataRow dr in drArr)
											dr.RejectChanges();
									#endregion

									// In Add mode the added profiles are logged by TPrflId, while
									// the comparison branch logs them by TPrflUtipLib.
									drArr = this.table.SelectDataRows("", "", System.Data.DataViewRowState.Added);
										if (drArr.Length > 0)
									{
										bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Profils Ajoutés") + " : " + drArr.Length.ToString());

										swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Profils Ajoutés"));
										swLog.WriteLine("");
										//Ecrit le fichier log
										foreach (System.Data.DataRow dr in drArr)
											swLog.WriteLine(dr["TPrflId"].ToString());
									}
								}break;
							// The dialog appears only when iNbRowModified reports more than zero;
							// otherwise it is skipped and the merged rows are saved without
							// review.
							case ImportOptionValue.Comparaison:
									{
										//Si on a des Profils modifiés
										if (this.table.iNbRowModified() > 0)
										{
											//Traitement du tableau pour affichage des éléments différents
											this.bgwImport.InvokMethod(delegate
											{
												// The whole dialog sequence, including the logging
												// after it, runs inside the delegate given to
												// bgwImport.InvokMethod.
												Jalvavel.Forms.Base.FormCompareImportManager f = new Jalvavel.Forms.Base.FormCompareImportManager();
												f.CategoryProfile = "$CAM_MODIFS_PROFIL";
												f.Table = table.GetTable();
												f.TableName = "CPRFLPrfl";
												f.PropertyId = "TPrflId";
												f.PropertySort = "TPrflUtipLib";
												// Columns shown side by side in the comparison view.
												f.AffColumn = new string[] {	"TPrflDesignation",
																		"TPrflDescr",
																		"TPrflLargeurItem",
																		"TPrflDia",
																		"TPrflHautItem",
																		"TPrflHaut",
																		"TPrflEpais",
																		"TPrflEpaisPlie",
																		"FPrflLong",
							                                            "TPrflPRCF",
							                                            "TPrflPRCFAA"};
												f.SetUseToolsMenu(false);
												f.Load();

												Jalvavel.Forms.SpFormManager<Jalvavel.Forms.SpForm> fMana = new Jalvavel.Forms.SpFormManager<Jalvavel.Forms.SpForm>();
												fMana.Load();
												fMana.PositionneEtAfficheFormCenterScreen(f, true);
												fMana.ShowDialog();
												// OK keeps the changes and logs the added and then
												// the modified profiles. Any other result calls
												// RejectChanges on the profile table and logs that
												// the changes were rejected.
												if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
												{
													//Profils ajoutés
													System.Data.DataRow[] drArr;
													drArr = this.table.SelectDataRows("", "", System.Data.DataViewRowState.Added);
													if (drArr.Length > 0)
													{
														bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Profils Ajoutés") + " : " + drArr.Length.ToString());

														//Ecrit le fichier log
														swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Profils Ajoutés"));
														swLog.WriteLine("");
														foreach (System.Data.DataRow dr in drArr)
															swLog.WriteLine(dr["TPrflUtipLib"].ToString());
														swLog.WriteLine("");
													}

													//Profils modifiés
													drArr = this.table.SelectDataRows("", "", System.Data.DataViewRowState.ModifiedCurrent);
													if (drArr.Length > 0)
													{
														bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Profils Modifiés") + " : " + drArr.Length.ToString());

														//Ecrit le fichier log
														swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Profils Modifiés"));
														swLog.WriteLine("");
														foreach (System.Data.DataRow dr in drArr)
															swLog.WriteLine(dr["TPrflUtipLib"].ToString());
														swLog.WriteLine("");
													}
												}
												else
												{
													// Décharge les modifications des profils différents 
													table.RejectChanges();

													//Ecriture dans le Log des profils traités
													bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Modifications Rejetées"));
													swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Modifications Rejetées"));
												}

												// Disposed only after DialogResult has been read.
												f.Dispose();
											});
										}
									}break;
						}
					}
				}

				// Materials follow the same Add and Comparaison handling as profiles, keyed on
				// TMatCle.
				if (_Options.ImportMaterial != ImportOptionValue.None)
				{
					//Matériaux
					if (!this.bgwImport.CancellationPending)
					{
						bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Matériaux"));
						swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Matériaux"));
						swLog.WriteLine("");

						switch (_Options.ImportMaterial)
						{
							case ImportOptionValue.Add:
								{
									System.Data.DataRow[] drArr;

									//Les Materiaux modifiés à l'inverse pour éviter les doublons
									drArr = this.tableMaterial.SelectDataRows("", "", System.Data.DataViewRowState.ModifiedCurrent);
									foreach (System.Data.DataRow dr in drArr)
										dr.RejectChanges();

									drArr = this.tableMaterial.SelectDataRows("", "", System.Data.DataViewRowState.Added);
									if (drArr.Length > 0)
									{
										bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Matériaux Ajoutés") + " : " + drArr.Length.ToString());

										swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Matériaux Ajoutés"));
										swLog.WriteLine("");
										//Ecrit le fichier log
										foreach (System.Data.DataRow dr in drArr)
											swLog.WriteLine(dr["TMatCle"].ToString());
									}
								}break;
							case ImportOptionValue.Comparaison:
								{
									//Si on a des Matériaux modifiés
									if (this.tableMaterial.iNbRowModified() > 0)
									{
										//Traiterment du tableau pour affichage des éléments différents
										this.bgwImport.InvokMethod(delegate
										{
											Jalvavel.Forms.Base.FormCompareImportManager f = new Jalvavel.Forms.Base.FormCompareImportManager();
											f.Table = tableMaterial.GetTable();
											f.TableName = "CMATMat";
											f.PropertyId = "TMatCle";
											f.PropertySort = "TMatLib";
											// Materials are compared on mass and TMatPT only, and
											// no CategoryProfile is set for this dialog.
											f.AffColumn = new string[] { "TMatMass", "TMatPT"};
											f.SetUseToolsMenu(false);
											f.Load();

											Jalvavel.Forms.SpFormManager<Jalvavel.Forms.SpForm> fMana = new Jalvavel.Forms.SpFormManager<Jalvavel.Forms.SpForm>();
											fMana.Load();
											fMana.PositionneEtAfficheFormCenterScreen(f, true);
											(sender as Jalvavel.Forms.BackGroundWorkerForm).InvokMethod(delegate
											{
												fMana.ShowDialog();
											});

											// OK logs the added and modified materials by TMatLib;
											// any other result calls RejectChanges on the material
											// table.
											if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
											{
												System.Data.DataRow[] drArr;
												drArr = this.tableMaterial.SelectDataRows("", "", System.Data.DataViewRowState.Added);
												if (drArr.Length > 0)
												{
													bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Matériaux Ajoutés") + " : " + drArr.Length.ToString());

													//Ecrit le fichier log
													swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Matériaux Ajoutés"));
													swLog.WriteLine("");
													foreach (System.Data.DataRow dr in drArr)
														swLog.WriteLine(dr["TMatLib"].ToString());
													swLog.WriteLine("");
												}

												//Matériaux modifiés
												drArr = this.tableMaterial.SelectDataRows("", "", System.Data.DataViewRowState.ModifiedCurrent);
												if (drArr.Length > 0)
												{
													bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Matériaux Modifiés") + " : " + drArr.Length.ToString());

													//Ecrit le fichier log
													swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Matériaux Modifiés"));
													swLog.WriteLine("");
													foreach (System.Data.DataRow dr in drArr)
														swLog.WriteLine(dr["TMatLib"].ToString());
													swLog.WriteLine("");
												}
											}
											else
											{
												//Décharge les modifications des matériaux différents
												tableMaterial.RejectChanges();
												bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Modifications Rejetées"));
												swLog.WriteLine(ValvoNia.Base.Traduction.TradWord("Modifications Rejetées"));
											}

											f.Dispose();
										});
									}
									break;
								}
						}
					}
				}

				// Folding parameters report only counts, and only to the worker log; nothing about
				// them is written to the log file.
				if (_Options.ImportFoldingParameters != ImportOptionValue.None)
				{
					//Plieuses
					if (!this.bgwImport.CancellationPending)
					{
						bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Plieuses"));
						switch (_Options.ImportFoldingParameters)
						{
							case ImportOptionValue.Add:
								{
									System.Data.DataRow[] drArr;

									//Les Paramètes de plieuse modifiés à l'inverse pour éviter les doublons
									drArr = this.tableFoldingParameters.SelectDataRows("", "", System.Data.DataViewRowState.ModifiedCurrent);
									// As for profiles, reverting modified rows keeps existing
									// machine parameters and saves only the added ones.
									foreach (System.Data.DataRow dr in drArr)
										dr.RejectChanges();

									drArr = this.tableFoldingParameters.SelectDataRows("", "", System.Data.DataViewRowState.Added);
									if (drArr.Length > 0)
									{
										bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Plieuses Ajoutés") + " : " + drArr.Length.ToString());
									}
								}
								break;
							case ImportOptionValue.Comparaison:
								{
									//Si on a des Plieuses modifiés
									if (this.tableFoldingParameters.iNbRowModified() > 0)
									{
										// The fold types are loaded and translated before the
										// dialog opens, because the CellFormatting handler uses
										// them for every TFolPrmTypeBridage cell.
										foldtypes = ValvoNia.Cad.Cam3D.TradComboList.FoldTypeCollection.GetAll();
										foldtypes.DoTrad();
										//Traiterment du tableau pour affichage des éléments différents
										this.bgwImport.InvokMethod(delegate
										{
											Jalvavel.Forms.Base.FormCompareImportManager f = new Jalvavel.Forms.Base.FormCompareImportManager();
											f.CategoryProfile = "$CAM_MODIFS_PLIEUSE";
											f.Table = tableFoldingParameters.GetTable();
											f.TableName = "CFOLPrm";
											f.PropertyId = "TFolPrmPlieuse";
											f.PropertySort = "TFolPrmPlieuse";
											f.AffColumn = new string[] { "TFolPrmBridage", "TFolPrmTypeBridage" };
											// Replaces the numeric clamping type with its
											// translated text in the comparison view.
											f.CellFormatting += FoldingParameters_CellFormatting;
											f.SetUseToolsMenu(false);
											f.Load();

											Jalvavel.Forms.SpFormManager<Jalvavel.Forms.SpForm> fMana = new Jalvavel.Forms.SpFormManager<Jalvavel.Forms.SpForm>();
											fMana.Load();
											fMana.PositionneEtAfficheFormCenterScreen(f, true);
											(sender as Jalvavel.Forms.BackGroundWorkerForm).InvokMethod(delegate
											{
												fMana.ShowDialog();
											});

											// OK logs the counts of added and modified rows; any
											// other result calls RejectChanges on the
											// folding-parameters table.
											if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
											{
												//paramètres des plieuses
												System.Data.DataRow[] drArr;
												drArr = this.tableFoldingParameters.SelectDataRows("", "", System.Data.DataViewRowState.Added);
												if (drArr.Length > 0)
												{
													this.bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Plieuses Ajoutés") + " : " + drArr.Length.ToString());
												}

												//paramètres des plieuses
												drArr = this.tableFoldingParameters.SelectDataRows("", "", System.Data.DataViewRowState.ModifiedCurrent);
												if (drArr.Length > 0)
												{
													this.bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Plieuses Modifiés") + " : " + drArr.Length.ToString());
												}
											}
											else
											{
												//Décharge les modifications des paramètres plieuses différents
												this.tableFoldingParameters.RejectChanges();
												this.bgwImport.AddLogMessage(ValvoNia.Base.Traduction.TradWord("Modifications Rejetées"));
											}

											f.Dispose();
										});
									}
									break;
								}
						}
					}
				}

				//si on a fini l'import et si NormeLin sache mis a jour
				if (!this.bgwImport.CancellationPending)
				{
					//Récupère l'utilisateur de la tache d'import
					ValvoNia.Base.CurrentUser.ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Base.Link.LinkExtensions.GetUserId(LinkRow),
							ValvoNia.Base.CurrentUser.ID);

					// The current user is switched to the user id of the link row, with the
					// current ID passed as the fallback, so the save runs under the task's user;
					// the finally block restores the original ID.
					this.bgwImport.ReportProgress(0, ValvoNia.Base.Traduction.TradWord("Mise à jour de la base de donnée."));
					// Fait la mise à jour de la base de donnée
					_SaveData.Save();
					// Save writes every table added to _SaveData in one call. If a save error is
					// rethrown, this 100% report and the closing line of the log are skipped.
					this.bgwImport.ReportProgress(100, ValvoNia.Base.Traduction.TradWord("Mise à jour de la base de donnée."));

					//Ecrit la date de fin de traitement dans le fichier log
					swLog.WriteLine("[ " + ValvoNia.Base.Traduction.TradWord("Fin du Traitement") + " - " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString());
				}
			}
			catch (Exception ex) 
			{
				// Any exception, including lock failures and save errors, is written to the worker
				// log and not rethrown, so DoWork ends normally.
				bgwImport.AddLogMessage(ex);
			}
			finally 
			{
				// Each lock taken earlier is released whether the run finished, failed or was
				// cancelled.
				if (verrouProfile != null)
					Base.Lock.LockFonction.DelVerrou(verrouProfile);
				if (verrouMaterial != null)
					Base.Lock.LockFonction.DelVerrou(verrouMaterial);
				if (verrouFoldingParameters != null)
					Base.Lock.LockFonction.DelVerrou(verrouFoldingParameters);

				//remmet l'utilisateur d'origine de la tache d'import
				ValvoNia.Base.CurrentUser.ID = currentUserID;

				//freme le fichier log en écriture pour l'affichage
				swLog.Close();
				// The log file is closed before log mode ends, so the file is complete when the
				// log is displayed.
				bgwImport.EndLogMode();

				// Pumps window messages and blocks here until bgwImport_ValidatedAction sets
				// isClosed; only then is the handler removed.
				while (!this.isClosed)
					System.Windows.Forms.Application.DoEvents();

				this.bgwImport.ValidatedAction -= bgwImport_ValidatedAction;
			}
		}

		/// <summary>
		/// Hands the current _Options instance and the readOnly flag to the options form and
		/// returns the form's dialog result. The form is disposed even if Load or ShowDialog
		/// throws.
		/// </summary>
		public override System.Windows.Forms.DialogResult ShowDialogOptions()
		{
			if (!CheckLicense())
			{
				throw new VelviLor.ProtectException((string)null);
			}

			System.Windows.Forms.DialogResult retValue = System.Windows.Forms.DialogResult.None;

			FormImportOptionsManager fme = new FormImportOptionsManager(_Options, this.readOnly);
			try
			{
				fme.Load();
				retValue = fme.ShowDialog();

			}
			finally
			{
				if (fme != null)
                    fme.Dispose();
            }
			return retValue;
		}
		/// <summary>
		/// Null leaves the current options unchanged, and any object that is not an ImportOptions
		/// is refused with ArgumentOutOfRangeException.
		/// </summary>
		public override void SetOptions(Processes.Api.Model.Link.LinkOptions options)
		{
			if (options != null)
			{
				ImportOptions fsimport = options as ImportOptions;
				if (fsimport == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				_Options = fsimport;
			}
			
		}
		/// <summary>
		/// Returns the same instance the class uses, not a copy.
		/// </summary>
		public override Processes.Api.Model.Link.LinkOptions GetOptions()
		{
			return _Options;
		}

		public override string SerializeOptions()
		{
			return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(_Options);
		}
		/// <summary>
		/// A null result from Deserialize, including a result that is not an ImportOptions, is
		/// replaced with default options, so _Options is never null.
		/// </summary>
		public override void DeserializeOptions(string xml)
		{
			_Options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

			if (_Options == null)
				  _Options = new ImportOptions();
		}

		/// <summary>
		/// Always returns true in this class, so the license checks in BgwImportDoWork and
		/// ShowDialogOptions never throw.
		/// </summary>
		public override bool CheckLicense()
		{
			return true;
		}
		/// <summary>
		/// Takes effect the next time ShowDialogOptions opens the form.
		/// </summary>
		public void SetReadOnly(bool value)
		{
			this.readOnly = value;
		}
		#endregion

		#region Fonction(s) Protected(s)
		/// <summary>
		/// Virtual, so a derived class can choose another log location. A failed delete is ignored,
		/// which is harmless because File.CreateText in BgwImportDoWork overwrites the file anyway.
		/// </summary>
		protected virtual void CreateLogFile()
		{
			logFile = System.IO.Path.Combine(SP.Variables.TempDirectory, @"CAM3D.log");
            try
            {
                if (System.IO.File.Exists(logFile))
                    System.IO.File.Delete(logFile);
            }
            catch { }

            this.bgwImport.LogFilePath = logFile;
		}
		#endregion

		#region Fonction(s) Event
		/// <summary>
		/// Converts the cell value with 0 as the fallback, then shows the TradText of the matching
		/// fold type from foldtypes.
		/// </summary>
		private void FoldingParameters_CellFormatting(object sender, Jalvavel.Forms.Base.TreeViewCompareCellFormattingEventArgs e)
		{
			if (e.PropertyName == "TFolPrmTypeBridage")
			{
				e.Value = foldtypes.GetByValue(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(e.Value, 0)).TradText;
			}
		}

		/// <summary>
		/// Releases the wait loop at the end of BgwImportDoWork.
		/// </summary>
		private void bgwImport_ValidatedAction(object sender, EventArgs e)
		{
			this.isClosed = true;
		}
		#endregion
	}

}
