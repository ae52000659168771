/*
 * Imports a Sicam data file as production feedback on a background worker. Run checks the license,
 * stores the paths and starts the worker. The worker sets the culture, clears LastException and
 * calls DoImport. DoImport reads the matching file into bars of parts and writes one feedback row
 * per part plus one summary row per bar. It saves them on the main connection and, if a database
 * name is set, also stores the raw records there, all under one transaction manager. The options
 * dialog, SetOptions and DeserializeOptions all replace or edit the shared _ImportOptions
 * instance.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Jalvavel.Forms;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using VelviLor;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ElnoRa.Link;
using Jalvavel.Interfaces.Feedback.Sicam.File;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Feedback.Sicam.Import
{
	[LinkObjectInfo(kLinkObjectType.PartFeedbackSend)]
	public class Import: IFeedbackDataImport
	{
		#region Fields
		/// <summary>
		/// Created on the first Run and reused by later runs. BackgroundWorker.RunWorkerAsync
		/// throws InvalidOperationException if the worker is still busy.
		/// </summary>
		private BackgroundWorker _BWDoImport;
		/// <summary>
		/// Only the first path whose file name matches SicamRaw.FileName, ignoring case, is
		/// imported.
		/// </summary>
		private string[] _Filepaths;
		private bool _ReadOnly;
		private FeatureInfo _FeatureInfo;
		private ImportOptions _ImportOptions;
		/// <summary>
		/// Built fresh for each non-empty file, disposed after the save and then set back to null.
		/// </summary>
		private Feedbacks LocalFeedback;
		private ILinkImportParameters _Parameters;
		private ILinkData _LinkData;
		/// <summary>
		/// Cleared at the start of each worker run and set only when DoImport catches an exception.
		/// After Completed it therefore reports whether the last run failed.
		/// </summary>
		private Exception _LastException;
		#endregion

		#region Properties
		// Cette méthode doit être implémentée pour les moulinettes (true) car elle lance DoLink en thread
		// Cette méthode doit être définie à 'false' pour les ExePrg, bien que renvoyée
		public bool UseThread { get { return true; } set{}}
		
		public bool HasOptions {get{return true;}}

		public ILinkData LinkData
		{
			get{ return _LinkData;} 
			set{ _LinkData = value;}
		}
		private Link_Row LinkRow
		{
			// Throws when LinkData is null and also when it is some other ILinkData type. Because
			// Completed uses it as the sender, LinkData must be a Link_Row before a run finishes.
			get	
			{
				if(LinkData !=null)
				{
					if(LinkData is Link_Row)
					{
						return (Link_Row)LinkData;
					}
				}
				throw new ArgumentNullException(/*Can't cast LinkData to Link_Row*/Variables.GetLanguageString(25294));
			}
		}
		public Exception LastException
		{
			get{ return _LastException;}
			
			private set{_LastException = value; }
		}

		public string Name 
		{
			get 
			{
				return /*Sicam import*/Variables.GetLanguageString(25142);
			}
		}

		public bool SingleFile { get { return false; } }

		public bool LookInSubFolders { get { return false; } }
		#endregion
		
		#region Overrides

		public event EventHandler Completed;

		public Import()
		{
			_ImportOptions = new ImportOptions();
			// When Manager is not initialized, _FeatureInfo stays null and CheckLicense receives
			// null.
			if(Manager.Initialized) 
			{
				_FeatureInfo = Manager.CompleteFeatureInfoList[Features.CntledAutomationExport];
			}
		}

		#endregion
		
		#region Private methods
		private void DoImport()
		{
			// Without a workstation name, DoImport logs an error and returns before touching any
			// connection, and LastException stays null.
			if (string.IsNullOrEmpty(_ImportOptions.WorkstationName) || string.IsNullOrWhiteSpace(_ImportOptions.WorkstationName))
			{
				/*Le nom de la station n'est pas correct*/
				Log.WriteLog(LogEventType.Error,Variables.GetLanguageString(25113), "", "");
				return;
			}

			ConnectionFlavorBase[] connexions = null;
			CustomConnection customConnection = null;
			// A database name adds a custom connection, checked first by SicamRaw.CheckDataBase,
			// ahead of the main one. Both connections then take part in the transaction manager.
			if (!string.IsNullOrEmpty(_ImportOptions.DataBaseName) && !string.IsNullOrWhiteSpace(_ImportOptions.DataBaseName))
			{
				customConnection = new CustomConnection(_ImportOptions.DataBaseName);
				SicamRaw.CheckDataBase(customConnection);
				connexions = new ConnectionFlavorBase[] {customConnection, ConnexionManager.PlmMain};
			}
			else
			{
				connexions = new ConnectionFlavorBase[] {ConnexionManager.PlmMain};
			}

			string filePath = null;
			if(_Filepaths != null)
			{
				// If no path matches, or no paths were given, nothing is imported and nothing is
				// logged.
				foreach (var item in _Filepaths)
				{
					if (Path.GetFileName(item).ToUpper() == SicamRaw.FileName.ToUpper())
					{
						filePath = item;
						break;
					}
				}
			}
			if (filePath != null)
			{
				try
				{
					// This second-resolution timestamp keys both the raw records read here and the
					// raw insert further down, which ties the two together. Two imports started
					// within the same second get the same key.
					string key = DateTime.Now.ToString("yyyyMMddHHmmss");
					SicamFile sicamFile = SicamFile.Read(SicamRaw.GetRawFromFile((_ImportOptions.WorkstationName), filePath, key));
					if (sicamFile != null)
					{
						using (DbTransactionManager tranManager = new DbTransactionManager(connexions))
						{
							// A file with no bars skips the feedback but still inserts the raws
							// and commits.
							if (sicamFile.Count > 0)
							{
								var sicamPartInfos = sicamFile.GetPartsInfo();
								LocalFeedback = new Feedbacks();
								LocalFeedback.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
								LocalFeedback.Feedback.DATCColumn.DefaultValue = DateTime.Now;
								LocalFeedback.Feedback.DATMColumn.DefaultValue = DateTime.Now;
								foreach (SicamBar sicamBar in sicamFile)
								{
									SicamPartItem partInfos = null;
									// These are per bar: partsLength sums the lengths of parts
									// that have looked-up info, and partInfos keeps the info of
									// the last such part.
									double partsLength = 0;
									string nest = Variables.GetLanguageString(25521);
									string equipmentName = !string.IsNullOrEmpty(_ImportOptions.WorkstationName) && !string.IsNullOrWhiteSpace(_ImportOptions.WorkstationName) ? _ImportOptions.WorkstationName : Variables.GetLanguageString(25506);
									foreach (SicamPart sicamPart in sicamBar)
									{
										var feedbackRow = LocalFeedback.Feedback.NewFeedbackRow();
										feedbackRow.nest = nest;
										// The time and date are stored as integers, made by
										// formatting the part end with localized format strings
										// and then converting the result.
										feedbackRow.tim = sicamPart.End.ToString(Variables.GetLanguageString(25556)).ToInt32();
										feedbackRow.dwg = sicamPart.DrawingName;
										feedbackRow.rs = sicamPart.PartKey.PartName;
										feedbackRow.FFR_MEF_MM = 0;
										feedbackRow.FFR_PRF_MM = 0;
										// Part duration in seconds; for example, start 10:00:00
										// and end 10:01:30 gives 90.
										feedbackRow.rmt1 = (sicamPart.End - sicamPart.Start).TotalSeconds;
										feedbackRow.FFR_ASS_MM = 0;
										feedbackRow.FFR_TRT_MM = 0;
										feedbackRow.FFR_MAT_MM = 0;
										feedbackRow.rp = string.Empty;
										feedbackRow.dat = sicamPart.End.ToString(Variables.GetLanguageString(25542)).ToInt32();
										feedbackRow.com = sicamPart.PartKey.ProjectName;
										feedbackRow.typ = Variables.GetLanguageString(25551);
										feedbackRow.cnc = equipmentName;
										// A part with no looked-up info keeps only the fields
										// taken from the file, is logged as information, and adds
										// nothing to partsLength.
										if (sicamPartInfos.Contains(sicamPart.PartKey))
										{
											SicamPartItem sicamPartInfo = sicamPartInfos[sicamPart.PartKey];

											partsLength += sicamPartInfo.PartLength;
											feedbackRow.prf = sicamPartInfo.ProfileName;
											feedbackRow.PRF_ID = sicamPartInfo.ProfileId;
											feedbackRow.mat = sicamPartInfo.MaterialName;
											feedbackRow.MAT_ID = sicamPartInfo.MaterialId;
											feedbackRow.cat = ((char)sicamPartInfo.ProfileCategory).ToString();
											feedbackRow.len = sicamPartInfo.PartLength;
											feedbackRow.COM_ID = sicamPartInfo.ProjectId;
											feedbackRow.PCE_ID = sicamPartInfo.PartId;
											feedbackRow.FFR_COM_MM = 0;
											feedbackRow.FFR_PCE_MM = 0;
											if (sicamPartInfo != null)
											{
												partInfos = sicamPartInfo;
											}
										}
										else
										{
											Log.WriteLog(LogEventType.Information, string.Format(Variables.GetLanguageString(25549), sicamPart.PartKey), "", "");
										}

										// An empty or missing drawing name zeroes the drawing
										// marker.
										if (CompareFunctions.NullOrDbNull(sicamPart.DrawingName) || feedbackRow.dwg.Length == 0)
										{
											feedbackRow.FFR_DWG_MM = 0;
										}
										LocalFeedback.Feedback.AddFeedbackRow(feedbackRow);
									}
									// One summary row per bar carries the bar end date and time,
									// its start in datd and timd, and the bar production time in
									// rmt1 and rmt7. For example, parts of 1200 and 800 plus one
									// unmatched part give a len of 2000. Profile and material are
									// copied from the last matched part.
									var otherFeeback = LocalFeedback.Feedback.NewFeedbackRow();
									otherFeeback.dat = sicamBar.End.ToString(Variables.GetLanguageString(25542)).ToInt32();
									otherFeeback.tim = sicamBar.End.ToString(Variables.GetLanguageString(25556)).ToInt32();
									otherFeeback.typ = Variables.GetLanguageString(25362);
									otherFeeback.rmt1 = sicamBar.ProductionTime.TotalSeconds;
									otherFeeback.rmt7 = otherFeeback.rmt1;
									if (partInfos != null)
									{
										otherFeeback.prf = partInfos.ProfileName;
										otherFeeback.PRF_ID = partInfos.ProfileId;
										otherFeeback.mat = partInfos.MaterialName;
										otherFeeback.MAT_ID = partInfos.MaterialId;
										otherFeeback.cat = ((char)partInfos.ProfileCategory).ToString();
									}
									otherFeeback.len = partsLength;
									otherFeeback.chu = 0;
									otherFeeback.cnc = equipmentName;
									otherFeeback.nest = nest;
									// Only the summary row's nest value is clipped to 16
									// characters.
									if (otherFeeback.nest.Length > 16)
									{
										otherFeeback.nest = otherFeeback.nest.Substring(0, 16);
									}
									otherFeeback.datd = sicamBar.Start.ToString(Variables.GetLanguageString(25542)).ToInt32();
									otherFeeback.timd = sicamBar.Start.ToString(Variables.GetLanguageString(25556)).ToInt32();
									otherFeeback.type_g = 95;
									otherFeeback.FFR_DWG_MM = 0;
									otherFeeback.FFR_PCE_MM = 0;
									otherFeeback.FFR_COM_MM = 0;
									otherFeeback.FFR_PRF_MM = 0;
									otherFeeback.FFR_MEF_MM = 0;
									otherFeeback.FFR_TRT_MM = 0;
									otherFeeback.FFR_MAT_MM = 0;
									otherFeeback.FFR_ASS_MM = 0;
									LocalFeedback.Feedback.AddFeedbackRow(otherFeeback);
								}
								if (LocalFeedback != null)
								{
									using (LocalFeedback)
									{
										try
										{
											Log.WriteLog(LogEventType.Information, string.Format(Variables.GetLanguageString(25639), LocalFeedback.Feedback.Rows.Count), this.Name, "");
											string msg = "";
											// Saved on the main connection with a 30 timeout
											// argument. A save error is logged here and passed
											// on, so the raw insert and the commit below are
											// skipped after a failed feedback save.
											if (LocalFeedback.UpdateDB(ref msg, ConnexionManager.PlmMain, 30) != UpdateError.Noerror)
											{
												throw new Exception(msg);
											}
										}
										catch (Exception e)
										{
											Log.WriteLog(e, string.Format(Variables.GetLanguageString(25639), LocalFeedback.Feedback.Rows.Count), this.Name, false);
											throw;
										}
									}
									LocalFeedback = null;
								}
							}
							// Raws are inserted after the feedback save and only when a database
							// name was given. They share the commit below, so either both are
							// committed or neither is.
							if (customConnection != null)
							{
								SicamRaw.InsertRaws(customConnection, sicamFile.Raws, key);
							}
							// Reached only when nothing above has thrown. Any exception skips the
							// commit, is written to the log and is kept in LastException.
							tranManager.Commit();
						}
					}
				}
				catch (Exception e)
				{
					// The exception is not rethrown, so the worker completes without an error in
					// RunWorkerCompletedEventArgs.Error. Callers must check LastException instead.
					LastException = e;
					Log.WriteLog(e, "", "", false);
				}
			}
		}
		private void _bwDoImport_DoWork(object sender, DoWorkEventArgs e)
		{
			// The worker thread takes Variables.Culture, so the date formatting and integer
			// conversion in DoImport use it rather than the thread default.
			Thread.CurrentThread.CurrentCulture = Variables.Culture;
			LastException = null;
			DoImport();
		}

		private void _bwDoImport_Completed(object sender, RunWorkerCompletedEventArgs e)
		{
			if (Completed != null)
			{
				// The link row is passed as the sender instead of this importer, together with the
				// worker's completion arguments.
				Completed(LinkRow, e);
			}
		}
		#endregion
		
		#region Public methods

		public string GetFileFilter()
		{
			return "(*.dat)|" + SicamRaw.FileName ;
		}

		public void Run(string[] filePath,ILinkImportParameters parameters)
		{
			// The license is checked before any path or parameter is stored.
			if (!CheckLicense()) throw new ProtectException((string)null);
			_Parameters = parameters;
			_Filepaths = filePath;
			if(_BWDoImport == null)
			{
				_BWDoImport = new BackgroundWorker();
				_BWDoImport.DoWork +=_bwDoImport_DoWork;
				_BWDoImport.WorkerReportsProgress = true;
				_BWDoImport.WorkerSupportsCancellation = false;
				_BWDoImport.RunWorkerCompleted += _bwDoImport_Completed;
			}
			_BWDoImport.RunWorkerAsync();
		}

		public System.Windows.Forms.DialogResult ShowDialogOptions()
		{
			if (!CheckLicense()) throw new ProtectException((string)null);
			DialogResult result = DialogResult.None;
			// The dialog receives the shared options instance and the flag set by SetReadOnly.
			using (FormImportOptionsManager form = new FormImportOptionsManager(_ImportOptions, _ReadOnly))
			{
				form.Load();
				result = form.ShowDialog();
			}
			return result;
		}

		public void SetOptions(LinkOptions options)
		{
			// Null keeps the current options. Any type other than ImportOptions throws.
			if (options != null)
			{
				ImportOptions importOptions = options as ImportOptions;
				if (importOptions == null) throw new ArgumentOutOfRangeException();
				_ImportOptions = importOptions;
				// When Param.UniteDefaut is set, the global unit overrides any unit carried in the
				// options. DeserializeOptions applies the same rule.
				if (Param.UniteDefaut)
				{
					_ImportOptions.Unit = Param.Unite;
				} 
			}
		}

		public LinkOptions GetOptions()
		{
			return _ImportOptions;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(_ImportOptions);
		}

		public void DeserializeOptions(string xml)
		{
			_ImportOptions = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			// A failed cast or empty result falls back to default options.
			if (_ImportOptions == null)
			{
				_ImportOptions = new ImportOptions();
			}
			if (Param.UniteDefaut)
			{
				_ImportOptions.Unit = Param.Unite;
			} 
		}
		
		public bool CheckLicense()
		{
			return LinkExtensions.CheckFeedbackDataExportLicense(_FeatureInfo);
		}

		public void SetReadOnly(bool value)
		{
			_ReadOnly = value;
		}

		#endregion
	}

	/// <summary>
	/// SQL Server connection whose database name is supplied by the caller. Everything else comes
	/// from ConnectionMsSql.
	/// </summary>
	public class CustomConnection : ConnectionMsSql
	{
		string dataBaseName;
		public CustomConnection(string dataBaseName)
		{
			this.dataBaseName = dataBaseName;
		}
		protected override string GetDataBaseName()
		{
			return dataBaseName;
		}
	}

	/// <summary>
	/// Param attendus par le plugin d'import
	/// </summary>
	[Serializable]
	public class ImportOptions:LinkImportFilesOptions
	{
		#region Constants
		public const string DefaultWorkstationName = "SICAM";
		#endregion
		#region Fields
	
		/// <summary>
		/// Taken from the global unit when the options object is constructed.
		/// </summary>
		Unite unit = Param.Unite;
		string dataBaseName = null;
		private DateTime lastPartImported = DateTime.MinValue;
		/// <summary>
		/// Starts empty rather than DefaultWorkstationName, so DoImport rejects these options until
		/// a name is set.
		/// </summary>
		string workstationName = "";
		#endregion
		#region Properties

		public string DataBaseName
		{
			get{return dataBaseName;}
			set{dataBaseName = value;}
		}
		public string WorkstationName 
		{ 
			get { return workstationName; }
			set { workstationName = value; }
		}

		public DateTime LastPartImported
		{
			get { return lastPartImported; }
			set{lastPartImported = value;}
		}
		/// <summary>
		/// Imported files are never offered for deletion.
		/// </summary>
		public override bool CanDeleteImportedFiles
		{
			get { return false; }
		}
		public Unite Unit
		{
			get{return unit;}
			set{unit = value;}
		}
		#endregion
	}
}
