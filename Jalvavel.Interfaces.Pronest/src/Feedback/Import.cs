/*
 * Imports a Pronest feedback file for one bar into the database on a background worker, then
 * raises Completed. Run checks the license, stores the candidate paths and starts the worker.
 * DoWork sets the thread culture and calls Start, which checks the options, picks the path whose
 * file name matches the configured one and parses it with FeedbackFile.Build. If the parsed
 * timestamp is newer than the last import and bar rows exist for the parsed file name, one
 * Feedback row is written through PlmMain inside one transaction. When a database name is
 * configured, detail rows go to that extra database in the same transaction. The options object is
 * shared state: SetOptions, DeserializeOptions or the dialog set it, and Start reads it and writes
 * back LastPartImported and SaveAfterRun.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.NestBar;
using Jalvavel.Forms.Data;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Interfaces.Pronest.Feedback.File;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Pronest.Feedback
{
    using Enums = ValvoNia.Base.Enums;

    public class Import : IFeedbackDataImport
    {
        #region Highlite Event 
        /// <summary>
        /// Adds and removes handlers without a lock. Each accessor reads the delegate, builds the
        /// combined or reduced one and swaps it in with CompareExchange, retrying if another thread
        /// changed the field in between.
        /// </summary>
        public event EventHandler Completed
        {
            add
            {
                EventHandler eventHandler = this.m_Completed;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.m_Completed, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = this.m_Completed;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.m_Completed, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		#endregion
		public bool UseThread
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		public bool HasOptions=> true;

		public ILinkData LinkData
		{
			get
			{
				return this.m_linkData;
			}
			set
			{
				this.m_linkData = value;
			}
		}
		/// <summary>
		/// Narrows LinkData to Link_Row. Any other value, including null, throws
		/// ArgumentNullException, so Start and the completion handler need a Link_Row assigned
		/// first.
		/// </summary>
		private Link_Row LinkRow { get => this.LinkData is Link_Row ? (Link_Row)this.LinkData : throw new ArgumentNullException("Donne de liaison null"); }

		public Exception LastException
		{
			get
			{
				return this.m_lastException;
			}
			private set
			{
				this.m_lastException = value;
			}
		}
		public string Name => "Pronest stat. feedback file";

        public bool SingleFile => false;
        public bool LookInSubFolders => false;

        /// <summary>
        /// Starts with default options. The feature info used by CheckLicense is fetched only when
        /// Manager is initialized, and stays null otherwise.
        /// </summary>
        public Import()
		{
			this.m_options = new ImportOptions();
			bool initialized = Manager.Initialized;
			if (initialized)
            {
				FeatureInfo featureInfo = Manager.CompleteFeatureInfoList[Features.PronestInterface];
				this.m_feartureInfo = featureInfo;
			}
		}
		/// <summary>
		/// Runs on the worker thread. An empty or whitespace FileName or WorkstationName logs an
		/// error and returns without importing. An unusable backup directory only logs and turns
		/// off the backup copy.
		/// </summary>
		private void Start()
		{
			bool flag = string.IsNullOrEmpty(this.m_options.FileName) || string.IsNullOrWhiteSpace(this.m_options.FileName);
			if (flag)
            {
				Log.WriteLog(Enums.LogEventType.Error, "Nom de fichier de sortie.", this.Name, "");
			}
            else
            {
				bool flag2 = string.IsNullOrEmpty(this.m_options.WorkstationName) || string.IsNullOrWhiteSpace(this.m_options.WorkstationName);
				if (flag2)
                {
					Log.WriteLog(Enums.LogEventType.Error, "Nom de la machine.", this.Name, "");
				}
                else
                {
					bool flag3 = false;
					string backupDirectory = this.m_options.BackupDirectory;
					// flag3 decides the later backup copy: it is true only when BackupDirectory is
					// non-empty, has no invalid path characters and exists.
					bool flag4 = !string.IsNullOrEmpty(backupDirectory);
					if (flag4)
					{
						flag3 = this.CheckValidDirectory(this.m_options.BackupDirectory);
						bool flag5 = !flag3;
						if (flag5)
                        {
							Log.WriteLog(Enums.LogEventType.Error, "Le format du dossier : {0}.", backupDirectory, "");
						}
                    }
					// With a database name, the extra connection is enlisted alongside PlmMain, so
					// the Raw inserts and the Feedback update share one transaction. Without it
					// only PlmMain takes part and no Raw rows are built.
					ConnectionFlavorBase[] aConnexion;
					CustomConnection customConnection = null;
					bool flag6 = !string.IsNullOrEmpty(this.m_options.DataBaseName) && !string.IsNullOrWhiteSpace(this.m_options.DataBaseName);
					if (flag6)
					{
						customConnection = new CustomConnection(this.m_options.DataBaseName);
						// This check runs outside the try below. An exception from it is not
						// logged here and reaches the BackgroundWorker, which reports it in
						// RunWorkerCompleted's e.Error.
						Raw.CheckDataBase(customConnection);
						aConnexion = new ConnectionFlavorBase[]
						{
							customConnection,
							ConnexionManager.PlmMain
						};
					}
					else
                    {
						aConnexion = new ConnectionFlavorBase[]
						{
							ConnexionManager.PlmMain
						};
					}
					// Picks the first passed path whose file name equals the configured FileName,
					// compared upper-cased so case is ignored; a path ending in STAT.SDI matches
					// FileName stat.sdi. No match, or no paths at all, logs a warning.
					string text = null;
					bool flag7 = this.m_fileNames != null;
					if (flag7)
					{
						string[] fileNames = this.m_fileNames;
						for (int i = 0; i < fileNames.Length; i++)
						{
							string path = fileNames[i];
							bool flag8 = Path.GetFileName(path).ToUpper() == this.m_options.FileName.ToUpper();
							if (flag8)
							{
								text = path;
								break;
							}
						}
					}
					bool flag9 = text != null;
					if (flag9)
					{
						try
						{
							Log.WriteLog(Enums.LogEventType.Info, "Traitement du fichier \"" + text + "\"", this.Name, "");
							// A null result, or an empty FileName in the parsed file, ends the run
							// with nothing logged.
							FeedbackFile feedbackFile = FeedbackFile.Build(text);
							bool flag10 = feedbackFile == null;
							if (!flag10)
							{
								bool flag11 = !string.IsNullOrEmpty(feedbackFile.FileName);
								if (flag11)
                                {
									// Only files more than five seconds newer than the last import
									// go on. With LastPartImported at 10:00:00, a file stamped
									// 10:00:04 is skipped without a log entry and one stamped
									// 10:00:06 is imported.
									bool flag12 = feedbackFile.TimeStamp > this.m_options.LastPartImported + TimeSpan.FromSeconds(5.0);
									if (flag12)
									{
										// The parsed file name is the lookup key. The first
										// returned row supplies the profile, width, length and
										// material values below, and no rows logs a warning.
										DataTable barInfosForBarGuid = NestBar_Factory.GetBarInfosForBarGuid(feedbackFile.FileName);
										bool flag13 = barInfosForBarGuid != null && barInfosForBarGuid.Rows.Count > 0;
										if (flag13)
										{
											DateTime timeStamp = feedbackFile.TimeStamp;
											// time is always one minute after the file timestamp,
											// so rmt1 below is always 60 seconds and dat and tim
											// carry the shifted time.
											DateTime time = timeStamp + TimeSpan.FromMinutes(1.0);
											using (DbTransactionManager dbTransactionManager = new DbTransactionManager(aConnexion))
											{
												List<Raw> list = new List<Raw>();
												bool flag14 = customConnection != null;
												if (flag14)
                                                {
													// Builds one Raw per bar detail row, each tagged
													// with the configured workstation, the file
													// timestamp and the profile of the first bar row.
													// Missing values fall back to empty strings or zero.
													DataTable barDetailsInfosForBarGuid = NestBar_Factory.GetBarDetailsInfosForBarGuid(feedbackFile.FileName);
													bool flag15 = barDetailsInfosForBarGuid != null && barDetailsInfosForBarGuid.Rows.Count > 0;
													if (flag15)
													{
														foreach (DataRow dataRow in (InternalDataCollectionBase)barDetailsInfosForBarGuid.Rows)
														{
															Raw raw = new Raw
															{
																PartName = dataRow["PART_NAME"].ToStringValue(string.Empty).Trim(),
																PartQuantity = dataRow["PART_QUANTITY"].ToInt32(0),
																Workstation = this.m_options.WorkstationName,
																ProjectName = dataRow["PROJECT_NAME"].ToStringValue(string.Empty).Trim(),
																AssemblyName = dataRow["ASSEMBLY_NAME"].ToStringValue(string.Empty).Trim(),
																Length = dataRow["LENGTH"].ToDouble(0.0),
																NestingName = feedbackFile.FileName,
																DrawingName = dataRow["DRAWING_NAME"].ToStringValue(string.Empty).Trim(),
																Profile = barInfosForBarGuid.Rows[0]["PROFILE_NAME"].ToStringValue(string.Empty).Trim(),
																TimeStamp = timeStamp,
																Width = dataRow["WIDTH"].ToDouble(0.0)
															};
															list.Add(raw);
														}
													}
												}
												// Column defaults are set before NewFeedbackRow, so
												// the new row takes the current company and the
												// current creation and modification times.
												this.feedbacks = new Feedbacks();
												this.feedbacks.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
												this.feedbacks.Feedback.DATCColumn.DefaultValue = DateTime.Now;
												this.feedbacks.Feedback.DATMColumn.DefaultValue = DateTime.Now;
												Feedbacks.FeedbackRow feedbackRow = this.feedbacks.Feedback.NewFeedbackRow();
												feedbackRow.FFR_DWG_MM = 0;
												feedbackRow.FFR_TRT_MM = 0;
												feedbackRow.FFR_ASS_MM = 0;
												feedbackRow.FFR_COM_MM = 0;
												feedbackRow.FFR_PCE_MM = 0;
												feedbackRow.wdt = barInfosForBarGuid.Rows[0]["WIDTH"].ToDouble(0.0);
												feedbackRow.FFR_MEF_MM = 0;
												feedbackRow.rmt1 = (time - timeStamp).TotalSeconds;
												feedbackRow.cnc = this.m_options.WorkstationName;
												feedbackRow.MAT_ID = barInfosForBarGuid.Rows[0]["RAW_MATERIAL_ID"].ToInt32(0);
												feedbackRow.len = barInfosForBarGuid.Rows[0]["LENGTH"].ToDouble(0.0);
												feedbackRow.FFR_PRF_MM = 0;
												feedbackRow.FFR_MAT_MM = 0;
												feedbackRow.rp = feedbackFile.FileName;
												feedbackRow.prf = barInfosForBarGuid.Rows[0]["PROFILE_NAME"].ToStringValue(string.Empty).Trim();
												feedbackRow.PRF_ID = barInfosForBarGuid.Rows[0]["PROFILE_ID"].ToInt32(0);
												feedbackRow.mat = barInfosForBarGuid.Rows[0]["RAW_MATERIAL_NAME"].ToStringValue(string.Empty).Trim();
												feedbackRow.typ = "multi";
												feedbackRow.cat = "multi";
												// The shifted time is formatted as digits and parsed
												// to integers: 14:05:09 gives tim 140509, and dat
												// holds the yyyyMMdd digits of the same time.
												feedbackRow.dat = time.ToString("yyyyMMdd").ToInt32(0);
												feedbackRow.tim = time.ToString("HHmmss").ToInt32(0);
												this.feedbacks.Feedback.AddFeedbackRow(feedbackRow);
												bool flag16 = this.feedbacks != null;
												if (flag16)
												{
													// The using disposes the Feedbacks set after the
													// update. The field is then cleared, so the next run
													// builds a new set.
													using (Feedbacks feedbacks = this.feedbacks)
													{
														try
														{
															Log.WriteLog(Enums.LogEventType.Info, string.Format("Mise à jour du plat ({0})", this.feedbacks.Feedback.Rows.Count), this.Name, "");
															string message = "";
															// A failed update is logged and rethrown, so the
															// steps below, including the commit, are skipped.
															bool flag17 = this.feedbacks.UpdateDB(ref message, ConnexionManager.PlmMain, 30) != UpdateError.None;
															if (flag17)
																throw new Exception(message);
														}
														catch (Exception exception)
														{
															Log.WriteLog(exception, string.Format("Mise à jour du plat ({0})", this.feedbacks.Feedback.Rows.Count), this.Name, false);
															throw;
														}
													}
													this.feedbacks = null;
												}
												bool flag18 = customConnection != null && list.Count > 0;
												if (flag18)
												{
													// Raw rows are inserted only after the Feedback
													// update succeeded, still inside the open
													// transaction.
													Raw.InsertRaws(customConnection, list);
												}
												// LastPartImported moves to the file timestamp
												// before the options are serialized, so the saved
												// options already hold the new value.
												this.m_options.LastPartImported = feedbackFile.TimeStamp;
												// The options are saved into the link row within
												// this transaction only when its table uses PlmMain.
												// Otherwise SaveAfterRun is set to true instead.
												bool flag19 = this.LinkRow.Table.ConnectionObject == ConnexionManager.PlmMain;
												if (flag19)
												{
													this.LinkRow.LNK_OPT = this.SerializeOptions();
													this.LinkRow.Table.FactorySave();
													this.m_options.SaveAfterRun = false;
												}
                                                else
                                                {
													this.m_options.SaveAfterRun = true;
												}
												// Commit comes after the Feedback update, the Raw
												// inserts and the option save. An exception before
												// it leaves the transaction uncommitted when the
												// using ends.
												dbTransactionManager.Commit();
												bool saveFileAfterImported = flag3;
												if (saveFileAfterImported)
                                                {
													// The backup copy is made only after the commit. It
													// goes into the backup directory under the parsed
													// file name with its extension replaced by
													// Raw.Extension.
													string destFileName = Path.ChangeExtension(Path.Combine(backupDirectory, feedbackFile.FileName ?? ""), Raw.Extension);
													System.IO.File.Copy(text, destFileName);
												}
											}
										}
										else
										{
											Log.WriteLog(Enums.LogEventType.Warning, "Plat introuvable dans la base de donnée.", this.Name, "");
										}
									}
								}
							}
						}
						catch (Exception exception2)
                        {
							// Any failure is logged and kept in LastException.
							Log.WriteLog(exception2, "", this.Name, false);
							this.LastException = exception2;
						}
					}
					else
                    {
						Log.WriteLog(Enums.LogEventType.Warning, "Le fichier n'a pas été trouvé.", this.Name, "");
					}
				}
			}
		}
		/// <summary>
		/// Sets the worker thread's culture from Variables.Culture before Start, so formatting and
		/// parsing in Start use that culture rather than the thread's default.
		/// </summary>
		private void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.CurrentCulture = Variables.Culture;
			this.Start();
		}
		/// <summary>
		/// Raises Completed with the link row as sender. Errors caught inside Start do not appear
		/// in e.Error and must be read from LastException.
		/// </summary>
		private void m_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			bool flag = this.m_Completed != null;
			if (flag)
            {
				this.m_Completed(this.LinkRow, e);
			}
		}
		/// <summary>
		/// Returns false for null or empty text, for text containing any character from
		/// Path.GetInvalidPathChars, or for a directory that does not exist.
		/// </summary>
		private bool CheckValidDirectory(string sDir)
		{
			bool flag = string.IsNullOrEmpty(sDir);
			bool result;
			if (flag)
            {
				result = false;
			}
			else
			{
				char[] invalidPathChars = Path.GetInvalidPathChars();
				bool flag2 = sDir.Any((char c) => invalidPathChars.Contains(c));
				bool flag3 = flag2;
				if (flag3)
                {
					result = false;
				}
				else
				{
					result = System.IO.Directory.Exists(sDir);
				}
			}
			return result;
		}
		/// <summary>
		/// Builds the file dialog filter from the extension of the configured FileName: stat.csv
		/// gives Raw Pronest Worksheet|*.csv. Without options, a name or an extension it falls back
		/// to *.sdi.
		/// </summary>
		public string GetFileFilter()
		{
			string result;
			bool flag = this.m_options != null;
			if (flag)
			{
				bool flag2 = !string.IsNullOrEmpty(this.m_options.FileName);
				if (flag2)
				{
					string extension = Path.GetExtension(this.m_options.FileName);
					bool flag3 = !string.IsNullOrEmpty(extension);
					if (flag3)
					{
						result = "Raw Pronest Worksheet|*" + extension;
						return result;
					}
				}
			}
			result = "Raw Pronest Worksheet|*.sdi";
			return result;
		}
		/// <summary>
		/// Throws ProtectException when the license check fails. The worker is created once and
		/// reused, and calling Run again while it is busy makes RunWorkerAsync throw
		/// InvalidOperationException. LastException is cleared first so an earlier run's error is
		/// not reported for this one.
		/// </summary>
		public void Run(string[] filePath, ILinkImportParameters parameters)
		{
			bool flag = !this.CheckLicense();
			if (flag)
				throw new ProtectException((string)null);
			this.m_parameters = parameters;
			this.m_fileNames = filePath;
			this.LastException = null;
			bool flag2 = this.m_backgroundWorker == null;
			if (flag2)
            {
				this.m_backgroundWorker = new BackgroundWorker();
				this.m_backgroundWorker.DoWork += this.m_backgroundWorker_DoWork;
				this.m_backgroundWorker.RunWorkerCompleted += this.m_backgroundWorker_RunWorkerCompleted;
				this.m_backgroundWorker.WorkerReportsProgress = true;
				this.m_backgroundWorker.WorkerSupportsCancellation = false;
			}
			this.m_backgroundWorker.RunWorkerAsync();
		}
		/// <summary>
		/// Needs a valid license, like Run. The form edits the current options object and follows
		/// the read-only flag from SetReadOnly, and its manager is disposed even if Load or
		/// ShowDialog throws.
		/// </summary>
		public DialogResult ShowDialogOptions()
        {
			bool flag = !this.CheckLicense();
			bool flag2 = flag;
			if (flag2)
				throw new ProtectException((string)null);
			DialogResult result = DialogResult.None;
			FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(this.m_options, this.m_isReadOnly);
			try
			{
				((Jalvavel.Forms.ObjectManager<FormImportOptions>)formImportOptionsManager).Load();
				result = ((Jalvavel.Forms.FormManager<FormImportOptions>)formImportOptionsManager).ShowDialog();
			}
			finally
			{
				bool flag3 = formImportOptionsManager != null;
				bool flag4 = flag3;
				if (flag4)
				{
					((IDisposable)formImportOptionsManager).Dispose();
				}
			}
			return result;
		}
		/// <summary>
		/// Null leaves the current options in place, and any type other than ImportOptions throws.
		/// When Param.UniteDefaut is set, the unit is overwritten with Param.Unite, as
		/// DeserializeOptions also does.
		/// </summary>
		public void SetOptions(LinkOptions options)
		{
			bool flag = options != null;
			if (flag)
            {
				ImportOptions o = options as ImportOptions;
				bool flag2 = o == null;
				if (flag2)
					throw new ArgumentOutOfRangeException();
				this.m_options = o;
				bool flag4 = Param.UniteDefaut;
				if (flag4)
                {
					this.m_options.Unit = Param.Unite;
				}
			}
		}
		public LinkOptions GetOptions()
		{
			return this.m_options;
		}
		public string SerializeOptions() => LinkDllLoader.Serialize(this.m_options);

        /// <summary>
        /// A null or non-ImportOptions result from deserialization falls back to default options,
        /// so m_options is not null after this method.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            this.m_options = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            bool flag = this.m_options == null;
            if (flag)
            {
                this.m_options = new ImportOptions();
            }
            bool flag2 = Param.UniteDefaut;
            if (flag2)
            {
                this.m_options.Unit = Param.Unite;
            }
        }

        public bool CheckLicense() => LinkExtensions.CheckFeedbackDataExportLicense(this.m_feartureInfo);
		public void SetReadOnly(bool value) => this.m_isReadOnly = value;

        #region Champs privés
        private BackgroundWorker m_backgroundWorker;
		/// <summary>
		/// Set by Run on the calling thread and read by Start on the worker thread.
		/// </summary>
		private string[] m_fileNames;
		private bool m_isReadOnly;
		private FeatureInfo m_feartureInfo;
		private ImportOptions m_options;
		private Feedbacks feedbacks;
		private ILinkImportParameters m_parameters;
		private ILinkData m_linkData;
		private Exception m_lastException;
		private EventHandler m_Completed;
		#endregion
    }
}
