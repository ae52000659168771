/*
 * Imports Tekla NC1 files into Cam3D models on a background worker. Each path in filePath is read
 * into a TeklaCam3DFile and converted with CreateCam3D, which receives TraitementMessageFile for
 * progress and errors and CancelPressed for cancellation. Models, log text and error state build
 * up in result, which GetResult returns. The options are held in one ImportOptions object that the
 * dialog receives and that SetOptions and DeserializeOptions replace. Both the worker and the
 * options dialog need a valid TEKLAImport license.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Tekla;
using ValvoNia.Cad.Tekla.Import;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Tekla.Import
{
	// the Cam3D model class, not the sibling namespace Jalvavel.Interfaces.Plm.Cam3D
	using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
	[LinkObjectInfo(31)]
	class Import : BackgroundImport, IProjectImport
	{
		private bool isReadOnly = false;
		private ImportOptions options;
		private ImportResult result;
		private FeatureInfo licInfo;
		private bool hasErrorMessage;

		#region BackgroundFeatureBase Overriden

		public override bool HasOptions
		{
			get
			{
				return true;
			}
		}

		public override string Name
		{
			get
			{
				return "Tekla CAMnc3 exporté avec un code (.nc1)";
			}
		}

		public override bool SingleFile
		{
			get
			{
				return false;
			}
		}

		public override bool LookInSubFolders
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region Construteur

		public Import()
		{
			// licInfo stays null when Manager is not initialized at construction, and CheckLicense
			// then always fails.
			if (Manager.Initialized)
				licInfo = Manager.CompleteFeatureInfoList[Features.TEKLAImport];
			options = new ImportOptions();
		}

		#endregion

		#region BackgroundImport Overriden

		public override string GetFileFilter()
		{
			return "Tekla CAMnc3.0 (*.nc1)|*.nc1*";
		}

		#endregion

		/// <summary>
		/// numThread counts progress messages within one file; it is reset to 1 for each file.
		/// </summary>
		private int numThread = 1;
		TeklaCam3DFile tekla = null;

		/// <summary>
		/// Gestionnaire d'évenement propre à BackgroundWorker
		/// Cette méthode est le corps du travail à effectué par le thread de fonds
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void BgwImportDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Without a valid license the work stops with ProtectException before result is
			// created.
			if (CheckLicense() == false)
				throw new ProtectException();

			result = new ImportResult();

			// Résultat
			bgwImport.Form.IsButtomCancelVisible = true;
			bgwImport.CanceledAction += Bgw_CanceledAction;

			bgwImport.StartLogMode(true);

			// A failure on one file is logged, and the loop moves on to the next path.
			for (int i = 0; i < filePath.Length; i++)
			{
				tekla = null;
				try
				{
					tekla = new TeklaCam3DFile(filePath[i], options.Import);
					if (tekla != null)
					{
						// Mise à jour de l'odomètre
						numThread = 1;

						var sw = new Stopwatch();
						sw.Start();

						// Création du Cam3D à partir du NCFile tekla
						Cam3D cam = tekla.CreateCam3D(TraitementMessageFile, options.Import, CancelPressed);

						sw.Stop();

						var logMode = Variables.LocalSettings != null && Variables.LocalSettings.GlobalOptions.WriteInLogFile;
						// Once any error message has been reported, the log window stays open
						// instead of closing itself.
						if (hasErrorMessage || (Variables.ProtectUserNameIsSelbeRel() && logMode))
							bgwImport.LogModeAutoClose = false;

						// Cancelling discards everything imported so far, including models from
						// earlier files, and stops the loop.
						if (bgwImport.CancellationPending)
						{
							e.Cancel = true;
							result = new ImportResult();
							return;
						}

						if (tekla.ErrorMessage != string.Empty)
							result.Log += ValvoNia.Base.Traduction.TradWord(tekla.ErrorMessage) + Environment.NewLine;

						// Milliseconds use the same 00 format, so an elapsed time of 1 min 5.042 s
						// prints as 00:01:05:42.
						var finTraitement = String.Format("Fin Traitement : {0:00}:{1:00}:{2:00}:{3:00}", sw.Elapsed.Hours, sw.Elapsed.Minutes, sw.Elapsed.Seconds, sw.Elapsed.Milliseconds);
						result.Log += finTraitement;
						Log.WriteLog(LogEventType.Info, finTraitement);
						result.Add(cam);
					}
				}
				catch (Exception ex)
				{
					bgwImport.LogModeAutoClose = false;
					bgwImport.AddLogMessage(ex);
					result.HasErrors = true;
					result.Log += ValvoNia.Base.Traduction.TradWord("Impossible d'importer le fichier ") +
						filePath[i] + ValvoNia.Base.Traduction.TradWord(" Erreur :") + Environment.NewLine;
				}
				System.IO.Path.GetFileName(filePath[i]);
			}

			if (!string.IsNullOrEmpty(result.Log))
				bgwImport.AddLogMessage(result.Log);
		}

		/// <summary>
		/// Resets result when the worker reports cancellation, so GetResult returns an empty
		/// result.
		/// </summary>
		private void Bgw_CanceledAction(object sender, EventArgs e)
		{
			result = new ImportResult();
		}
	    #region IFeatureCneOptions

	    /// <summary>
	    /// Affiche la boîte de dialogue des options de la Cne
	    /// </summary>
	    /// <returns></returns>
	    public override DialogResult ShowDialogOptions()
		{
			if (CheckLicense() == false)
				throw new ProtectException();

			var dialogResult = DialogResult.None;
			// isReadOnly must be set through SetReadOnly before this call for it to affect the
			// dialog.
			using (var fiom = new FormImportOptionsManager(options, isReadOnly))
			{
				fiom.Load();
				dialogResult = fiom.ShowDialog();
			}

			return dialogResult;
		}

		public override void SetOptions(LinkOptions options)
		{
			// A null argument is ignored and the current options are kept; an argument of any type
			// other than ImportOptions throws.
			if (options != null)
			{
				ImportOptions cneOptions = options as ImportOptions;

				if (cneOptions == null)
					throw new ArgumentOutOfRangeException();

				this.options = cneOptions;
			}
		}

		public override LinkOptions GetOptions()
		{
			return this.options;
		}

		public override string SerializeOptions()
		{
			return LinkDllLoader.Serialize(options);
		}

		public override void DeserializeOptions(string xml)
		{
			options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			// Falls back to default options when the XML does not yield an ImportOptions.
			if (options == null)
				options = new ImportOptions();
		}

		public override bool CheckLicense()
		{
			return licInfo != null && licInfo.IsValid;
		}

	    #endregion

	    #region IProjectReader

	    /// <summary>
	    /// The value is only read when the options dialog is opened.
	    /// </summary>
	    public void SetReadOnly(bool value)
		{
			this.isReadOnly = value;
		}

		public bool Restitution
		{
			get { return false; }
		}

		public ILinkImportResult GetResult()
		{
			return this.result;
		}
        #endregion

        #region Private Methods
        private void TraitementMessageFile(string message, string error = "")
		{
			if (message != "")
			{
				this.bgwImport.AddLogMessage(message);
				// Progress is numThread * 100 / 3 in integer math, so the first three messages of
				// a file report 33, 66 and 100.
				bgwImport.ReportProgress(numThread * 100 / 3, message);
				numThread++;
			}

			// hasErrorMessage is never cleared, so one error keeps the log open for every file
			// that follows in the run.
			if (error != "")
			{
				this.bgwImport.AddLogMessage(error);
				this.hasErrorMessage = true;
			}
		}
		/// <summary>
		/// Passed to CreateCam3D as its cancel check.
		/// </summary>
		private bool CancelPressed()
		{
			return this.bgwImport.CancellationPending;
		}
		#endregion

		private class ImportResult : LinkImportResult
		{
			public string Log { get; set; }
			public bool HasErrors { get; set; }

			public ImportResult()
			{
				Log = string.Empty;
				HasErrors = false;
			}

			/// <summary>
			/// Null models are skipped.
			/// </summary>
			public void Add(Cam3D cam3D)
			{
				if (cam3D != null)
					Cam3D.Add(cam3D);
			}

			public void SetUnitMode(LinkImportUnitMode unitMode)
			{
				UnitMode = unitMode;
			}
		}
	}

	/// <summary>
	/// Permet de sauvegarder les options de importation
	/// </summary>
	[Serializable]
	public class ImportOptions : LinkImportFilesOptions
	{
		#region Members

		/// <summary>
		/// Holds the Tekla conversion settings handed to TeklaCam3DFile and CreateCam3D; the
		/// constructor always creates an instance.
		/// </summary>
		private TeklaCam3DImportOptions import;
		public override bool CanDeleteImportedFiles
		{
			get { return false; }
		}

		#endregion

		#region Properties

		public TeklaCam3DImportOptions Import
		{
			get { return import; }
			set { import = value; }
		}

		#endregion

		public ImportOptions()
		{
			import = new TeklaCam3DImportOptions();
		}

	}
}
