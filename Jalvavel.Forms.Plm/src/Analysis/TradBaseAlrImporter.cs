/*
 * Provides an abstract base for importing alarm text files, either from a chosen list of files or
 * from a folder, by running the subclass's DoImport on a BackGroundWorkerForm. Each constructor
 * fixes the import mode, and Load wires the worker's events and starts it. While it runs, the
 * subclass uses the protected helpers to write log lines, change the main text and report
 * progress, which is also forwarded to ProgressChanged subscribers. When the work ends,
 * OnRunWorkerCompleted keeps the result and calls Stop to set the form's dialog result. Closing
 * the form then raises Completed with that saved result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Analysis
{
	/// <summary>
	/// Subclasses supply DoImport for the whole run and ProcessFile for one file with its optional
	/// language, and the base class owns the worker and its form.
	/// </summary>
	public abstract class TradBaseAlrImporter
	{
		/// <summary>
		/// Set only by the constructor used: Files for an explicit file list, Folder for a folder
		/// path.
		/// </summary>
		public enum ImportMode
		{
			Files,
			Folder
		}

		internal static class Parameters
		{
			public static string AlarmTagStart { get; private set; }

			public static string AlarmTagEnd { get; private set; }

			public static List<string> AlarmBaseFileNames { get; private set; }

			/// <summary>
			/// Values are assigned once, on first use of the class; the setters are private, so
			/// other code cannot replace them. The name list holds two base names, each with a
			/// French and an English suffix.
			/// </summary>
			static Parameters()
			{
				AlarmTagStart = "#&*^$(^*Ù&^*";
				AlarmTagEnd = "#%-<$%&*&^*(Ù";
				AlarmBaseFileNames = new List<string> { "alarm.fr", "alarmHst.fr", "alarm.en", "alarmHst.en" };
			}
		}

		private ImportMode importMode;

		private string importFolderPath;

		/// <summary>
		/// Filled by the Files constructor; in Folder mode it stays null until a subclass assigns
		/// it through ListFilesToImport.
		/// </summary>
		private List<string> listFilesToImport;

		/// <summary>
		/// Lance l'import
		/// </summary>
		public abstract void DoImport();

		/// <summary>
		/// Traite un fichier à importer
		/// </summary>
		/// <param name="filePath">Chemin du fichier</param>
		/// <param name="lang">Langue du fichier</param>
		protected abstract void ProcessFile(string filePath, Langue? lang);

		/// <summary>
		/// Starts empty and is never replaced, so subclasses add to the same list through
		/// DeletedLang.
		/// </summary>
		private List<Langue> deletedLang = new List<Langue>();

		private BackGroundWorkerForm bgw;

		/// <summary>
		/// Saved by OnRunWorkerCompleted so that OnFormClosed, which fires later, can hand the same
		/// result to Completed subscribers.
		/// </summary>
		private RunWorkerCompletedEventArgs doWorkEventArgs;

		private RunWorkerCompletedEventHandler runWorkerCompleted;

		private ProgressChangedEventHandler progressChanged;

		/// <summary>
		/// Evènement déclenché à la fin du processus
		/// </summary>
		public event RunWorkerCompletedEventHandler Completed
		{
			// The compare-exchange loop retries when another thread changed the field between the
			// read and the swap, so no concurrent subscription is lost and no lock is needed.
			add
			{
				RunWorkerCompletedEventHandler runWorkerCompletedEventHandler = runWorkerCompleted;
				RunWorkerCompletedEventHandler runWorkerCompletedEventHandler2;
				do
				{
					runWorkerCompletedEventHandler2 = runWorkerCompletedEventHandler;
					RunWorkerCompletedEventHandler value2 = (RunWorkerCompletedEventHandler)Delegate.Combine(runWorkerCompletedEventHandler2, value);
					runWorkerCompletedEventHandler = System.Threading.Interlocked.CompareExchange(ref runWorkerCompleted, value2, runWorkerCompletedEventHandler2);
				}
				while ((object)runWorkerCompletedEventHandler != runWorkerCompletedEventHandler2);
			}
			// Same retry loop as add, using Delegate.Remove; removing a handler that was never
			// added leaves the field unchanged.
			remove
			{
				RunWorkerCompletedEventHandler runWorkerCompletedEventHandler = runWorkerCompleted;
				RunWorkerCompletedEventHandler runWorkerCompletedEventHandler2;
				do
				{
					runWorkerCompletedEventHandler2 = runWorkerCompletedEventHandler;
					RunWorkerCompletedEventHandler value2 = (RunWorkerCompletedEventHandler)Delegate.Remove(runWorkerCompletedEventHandler2, value);
					runWorkerCompletedEventHandler = System.Threading.Interlocked.CompareExchange(ref runWorkerCompleted, value2, runWorkerCompletedEventHandler2);
				}
				while ((object)runWorkerCompletedEventHandler != runWorkerCompletedEventHandler2);
			}
		}

		/// <summary>
		/// Evènement déclenché à chaque fois que la progression du traitement change
		/// </summary>
		public event ProgressChangedEventHandler ProgressChanged
		{
			// Same lock-free add as Completed, applied to the progress handler field.
			add
			{
				ProgressChangedEventHandler progressChangedEventHandler = progressChanged;
				ProgressChangedEventHandler progressChangedEventHandler2;
				do
				{
					progressChangedEventHandler2 = progressChangedEventHandler;
					ProgressChangedEventHandler value2 = (ProgressChangedEventHandler)Delegate.Combine(progressChangedEventHandler2, value);
					progressChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref progressChanged, value2, progressChangedEventHandler2);
				}
				while ((object)progressChangedEventHandler != progressChangedEventHandler2);
			}
			remove
			{
				ProgressChangedEventHandler progressChangedEventHandler = progressChanged;
				ProgressChangedEventHandler progressChangedEventHandler2;
				do
				{
					progressChangedEventHandler2 = progressChangedEventHandler;
					ProgressChangedEventHandler value2 = (ProgressChangedEventHandler)Delegate.Remove(progressChangedEventHandler2, value);
					progressChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref progressChanged, value2, progressChangedEventHandler2);
				}
				while ((object)progressChangedEventHandler != progressChangedEventHandler2);
			}
		}

		/// <summary>
		/// Indique si l'import est en cours
		/// </summary>
		public bool IsBusy => bgw?.IsBusy == true;

		/// <summary>
		/// Mode d'import des fichiers (dossier ou sélection de fichiers)
		/// </summary>
		protected ImportMode GetImportMode => importMode;

		/// <summary>
		/// Chemin contenant les fichiers à importer
		/// </summary>
		protected string ImportFolderPath => importFolderPath;

		/// <summary>
		/// Liste des fichiers que l'on veut traiter
		/// </summary>
		protected List<string> ListFilesToImport
		{
			get
			{
				return listFilesToImport;
			}
			set
			{
				listFilesToImport = value;
			}
		}

		/// <summary>
		/// Liste des langues supprimées du répertoire courant car inconnue de la BDD
		/// </summary>
		protected List<Langue> DeletedLang => deletedLang;

		/// <summary>
		/// The array is copied into a new list, so later changes to the list do not touch the
		/// caller's array; a null array makes the List constructor throw.
		/// </summary>
		public TradBaseAlrImporter(string[] bradavanFilesToImport)
		{
			listFilesToImport = new List<string>(bradavanFilesToImport);
			importMode = ImportMode.Files;
		}

		/// <summary>
		/// The path is stored as given and not checked here; the subclass reads it through
		/// ImportFolderPath.
		/// </summary>
		public TradBaseAlrImporter(string importPath)
		{
			importFolderPath = importPath;
			importMode = ImportMode.Folder;
		}

		/// <summary>
		/// Démarrage de l'importation
		/// </summary>
		public void Load()
		{
			try
			{
				// Progress and cancellation are enabled and every handler is attached before
				// RunWorkerAsync, so the worker raises no event before its handler is wired.
				bgw = new BackGroundWorkerForm(false, false, false);
				bgw.WaitingTime = 0;
				bgw.WorkerReportsProgress = true;
				bgw.WorkerSupportsCancellation = true;
				bgw.DoWork += OnDoWork;
				bgw.RunWorkerCompleted += OnRunWorkerCompleted;
				bgw.CanceledAction += OnCanceledAction;
				bgw.Form.FormClosed += OnFormClosed;
				bgw.Text = "traduction du texte https://profile.example/translator";
				bgw.RunWorkerAsync();
				return;
			}
			finally
			{
				if (bgw != null)
				{
					bgw.DoWork -= OnDoWork;
					bgw.RunWorkerCompleted -= OnRunWorkerCompleted;
					bgw.CanceledAction -= OnCanceledAction;
					bgw.Form.FormClosed -= OnFormClosed;
					bgw.Dispose();
					bgw = null;
				}
			}
		}

		/// <summary>
		/// Arrêt du traitement
		/// </summary>
		/// <param name="dr"></param>
		public void Stop(DialogResult dr = DialogResult.OK)
		{
			try
			{
				// Cancellation is only requested while the worker is running; the dialog result is
				// set in either case, and it decides how the form ends.
				if (bgw != null && bgw.IsBusy)
				{
					bgw.CancelAsync();
				}
				bgw.Form.DialogResult = dr;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Ajoute un message de log à l'interface
		/// </summary>
		/// <param name="message">Message à ajouter</param>
		protected void AddLogMessage(string message = null)
		{
			if (bgw != null)
			{
				// Logging is turned on at the first message, so the form shows no log area until a
				// subclass writes to it.
				if (!bgw.LogEnabled)
				{
					bgw.LogEnabled = true;
				}
				bgw.AddLogMessage(message);
			}
		}

		/// <summary>
		/// Change le texte principal de l'interface
		/// </summary>
		/// <param name="message">Message à ajouter</param>
		protected void SetImportMessage(string message = null)
		{
			if (bgw != null)
			{
				// TradText is cleared before the text is set, so the message is shown as given
				// rather than as a translation key.
				bgw.TradText = false;
				bgw.Text = message;
			}
		}

		/// <summary>
		/// Signal que le traitement a avancé
		/// </summary>
		/// <param name="percent">Pourcentage d'avancement</param>
		/// <param name="message">Message associé</param>
		protected void ReportProgress(int percent, string message = null)
		{
			if (bgw != null)
			{
				bgw.ReportProgress(percent, message);
			}
			// Subscribers get the same percent and message as the form; for example,
			// ReportProgress(50, "x") updates the form and then raises ProgressChanged with 50 and
			// "x".
			if (progressChanged != null)
			{
				progressChanged(this, new ProgressChangedEventArgs(percent, message));
			}
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// Completed is raised from the form's close, not from the worker's completion, so
			// subscribers run after the dialog result is set.
			runWorkerCompleted?.Invoke(sender, doWorkEventArgs);
		}

		private void OnDoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker's thread, so DoImport should touch controls only through the
			// helpers above.
			DoImport();
		}

		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			DialogResult dr = DialogResult.OK;
			doWorkEventArgs = e;
			// A failure in DoImport shows the error with the form's current text as the caption
			// and ends the dialog with Abort instead of OK.
			if (e.Error != null)
			{
				ElnoRa.MessageBox.Show(Traduction.TradWord("MSG_DEFAULTERROR"), bgw.Text, SP_Message_Image.Error, e.Error.Message, null);
				dr = DialogResult.Abort;
			}
			Stop(dr);
		}

		private void OnCanceledAction(object sender, EventArgs e)
		{
			// A cancel from the form ends the dialog with Cancel, which is the result a caller can
			// tell apart from OK and Abort.
			Stop(DialogResult.Cancel);
		}

	}
}
