/*
 * Imports machine feedback files into the feedback table, as a link object that runs its work on a
 * background thread. Run checks the license, stores the file list and starts a BackgroundWorker,
 * and that worker's handler runs the Dalvezo import when the Dalvezo option is set and then always
 * runs the Mivifen import on the same list. Each import matches the rows it reads against nest
 * bar, nesting, profile, material and workstation data and fills the shared m_feedbacks set, which
 * is written with UpdateDB and then cleared. When the worker finishes, Completed is raised with
 * the current link row as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using Jalvavel.Interfaces.Mivifen.Import;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using FeedbacksDataRow = NormeLin.Plm.Feedback.Feedbacks.FeedbackRow;
using Licensing = VelviLor;
using Directory = System.IO.Directory;
using Math = System.Math;


namespace Jalvavel.Interfaces.Feedback.Mivifen
{
	[LinkObjectInfo(6)]
	public class Import : Jalvavel.Processes.Base.Link.IFeedbackDataImport
	{
		#region Fields
		/// <summary>
		/// Created on the first Run and reused by later runs, so its two handlers are attached only
		/// once.
		/// </summary>
		private BackgroundWorker m_bwProcess;
		/// <summary>
		/// Set by Run just before the worker starts, and read by both import methods on the worker
		/// thread.
		/// </summary>
		private string[] m_filePath;
		private bool m_readonly;
		/// <summary>
		/// Stays null when the license manager was not initialized at construction, and is passed
		/// as is to CheckLicense.
		/// </summary>
		private FeatureInfo m_featureInfo;
		private ImportOptions m_importOption;
		/// <summary>
		/// Holds the rows being built for one Dalvezo batch or one Mivifen file, and is set back to
		/// null after each database update.
		/// </summary>
		private Feedbacks m_feedbacks;
		private ILinkData m_linkData;
		private Exception m_lastException;

		public event EventHandler Completed;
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

		public bool HasOptions
		{
			get
			{
				return true;
			}
		}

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
		/// Throws ArgumentNullException when LinkData is null and also when it is not a Link_Row,
		/// so raising Completed fails in both cases.
		/// </summary>
		private Link_Row oLinkData
		{
			get
			{
				if (this.LinkData != null && this.LinkData is Link_Row)
				{
					return (Link_Row)(this.LinkData);
				}
				else
				{
					throw new ArgumentNullException("LinkData");
				}
			}
		}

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

		public string Name
		{
			get
			{
				return "Mivifen.Import";
			}
		}

		public bool SingleFile
		{
			get
			{
				return false;
			}
		}

		public bool LookInSubFolders
		{
			get
			{
				return false;
			}
		}

		public Import()
		{
			// The feature entry is looked up only after licensing is ready, so an instance built
			// before that fails CheckLicense unless the license helper accepts a null feature.
			if (Licensing.Manager.Initialized)
			{
				this.m_featureInfo = Licensing.Manager.CompleteFeatureInfoList[Features.MivifenInterface];
			}
			this.m_importOption = new ImportOptions();
		}

		private void ImportDalvezo()
		{
			// A null or empty file list makes the whole Dalvezo import a no-op.
			if (this.m_filePath != null && this.m_filePath.Length > 0)
			{
				string basepath;
				try
				{
					// The org and con folders are created beside the first file. If either cannot
					// be created, the whole Dalvezo import stops before reading any file.
					basepath = Path.GetDirectoryName(Path.GetFullPath(this.m_filePath[0])) + "\\org";
					Directory.CreateDirectory(basepath);
					Directory.CreateDirectory(Path.GetDirectoryName(basepath) + "\\con");

				}
				catch (Exception ex)
				{
					Log.WriteLog(LogEventType.Information, "Error", ex.Message);
					return;
				}

				List<BhDataElement> lFeedBack = new List<BhDataElement>();
				foreach (string sFile in this.m_filePath)
				{
					Log.WriteLog(LogEventType.Information, "Start Item " + sFile, this.Name);
					using (DalvezoFile bhFile = new DalvezoFile())
					{
						Log.WriteLog(LogEventType.Information, sFile + " : Geting Dalvezo", this.Name);
						bhFile.CncCode = this.m_importOption.Machine;
						bhFile.ReadFile(sFile);
						// Elements with no NestingID, BarOrder or MefName are renamed as having no
						// valid data, and the rest are queued for the database pass; both branches
						// skip the End Item log line.
						if (bhFile.BarElement != null)
						{
							//Renomage des fichier	
							if (bhFile.BarElement.NestingID <= 0 || bhFile.BarElement.BarOrder <= 0 || string.IsNullOrEmpty(bhFile.BarElement.MefName))
							{
								bhFile.BarElement.RenameFileAsResult(RenameFileFlag.ThisMachineButNoValidData);
								continue;
							}
							else
							{
								lFeedBack.Add(bhFile.BarElement);

								continue;
							}
						}

						Log.WriteLog(LogEventType.Information, sFile + " : End Item", this.Name);
					}
				}

				Log.WriteLog(LogEventType.Information, "Total " + lFeedBack.Count + " Items importer", "");

				if (lFeedBack.Count > 0)
				{
					#region Traitement database

					// Profiles, materials and this company's workstations are loaded once for the
					// whole batch and then searched with DataTable.Select filters for each
					// element.
					Profile_Table pt = Profile_Factory.GetAllIdAndName();
					Material_Table mft = Material_Factory.GetAll();
					Ws_Table wt = Ws_Factory.GetByCompany(CurrentCompany.ID, true);

					// Only nest bars whose NES_BON occurs among the queued elements are loaded,
					// and their BAR_IDs then select every detail row needed in one query.
					NestBar_Table nbt = NestBar_Factory.GetByNesBon(lFeedBack.Where(b => b.NestingID > 0).Select(b => b.NestingID).Distinct().ToList(), false);
					HashSet<int> hBarId = new HashSet<int>();
					foreach (NestBar_Row nb in nbt)
					{
						hBarId.Add(nb.BAR_ID.ToInt32(0));
					}
					DataTable dtBardetails = NestBar_Factory.GetDetailsBars(hBarId);

					this.m_feedbacks = new Feedbacks();
					DateTime nd = DateTime.Now;

					FeedbacksDataRow newfb;
					FeedbacksDataRow detailFb;
					int cpt;
					double timePerPart;
					double totalSeconds;
					int startDate;
					int startTime;
					int endDate;
					int endTime;
					foreach (var bhElem in lFeedBack)
					{
						// An element is written only when its nest bar, at least one bar detail
						// row and the profile, material and workstation of that bar are all found;
						// otherwise its file is renamed as having no valid data.
						NormeLin.Plm.NestBar.NestBar_Row rNb = nbt.Select(string.Format("[NES_BON] = {0} AND [BAR_BON] = {1}", bhElem.NestingID, bhElem.BarOrder)).FirstOrDefault();

						if (rNb == null)
						{
							bhElem.RenameFileAsResult(RenameFileFlag.ThisMachineButNoValidData);
							continue;
						}

						DataRow[] drBarDetails = dtBardetails.Select(string.Format("[BAR_ID] = {0}", rNb.BAR_ID.ToInt32(0)));
						if (drBarDetails == null || drBarDetails.Length == 0)
						{
							bhElem.RenameFileAsResult(RenameFileFlag.ThisMachineButNoValidData);
							continue;
						}

						// Profile and material come from the first detail row only, so every part
						// row of this bar shares them.
						Profile_Row pr = pt.Select(string.Format("[PRF_ID] = {0}", drBarDetails[0]["BAD_PRF"].ToInt32(0))).FirstOrDefault();
						NormeLin.Base.Material.Material_Row mr = mft.Select(string.Format("[MAT_ID] = {0}", drBarDetails[0]["BAD_MAT"].ToInt32(0))).FirstOrDefault();
						NormeLin.Plm.Ws.Ws_Row wr = wt.Select(string.Format("[WS_ID] = {0}", rNb.WS_ID.ToInt32(0))).FirstOrDefault();

						if (pr == null || mr == null || wr == null)
						{
							bhElem.RenameFileAsResult(RenameFileFlag.ThisMachineButNoValidData);
							continue;
						}

						// The bar row uses type_g 95 and takes its run time, rmt1, as the seconds
						// between the element's start and end values.
						newfb = this.m_feedbacks.Feedback.NewFeedbackRow();
						newfb.typ = "MIVIFEN";
						newfb.CPY_ID = CurrentCompany.ID;
						newfb.DATC = nd;
						newfb.DATM = nd;
						newfb.dat = bhElem.EndDate;
						newfb.tim = bhElem.EndTime;
						newfb.datd = bhElem.StartDate;
						newfb.timd = bhElem.StartTime;
						newfb.nest = bhElem.BarId;
						newfb.rmt1 = (bhElem.xlsDateEnd - bhElem.xlsDateStart).TotalSeconds;
						newfb.type_g = 95;
						newfb.prf = pr.PRF_NAM.ToString();
						newfb.len = drBarDetails[0]["BAD_LE1"].ToDouble(0.0);
						newfb.chu = drBarDetails[0]["BAD_LET"].ToDouble(0.0);
						newfb.cnc = wr.WS_NAM.ToString();
						newfb.cl = string.Empty;
						newfb.np = 0;
						// The part count np is the sum of BAD_NUM over all detail rows, for
						// example 3 and 7 give 10.
						foreach (DataRow cptRow in drBarDetails)
						{
							newfb.np += cptRow["BAD_NUM"].ToInt32(0);
						}
						// Weight is length divided by 1000 times the material density, rounded to
						// two places; a length of 6000 and a density of 7.85 give 47.1.
						newfb.pds = Math.Round(newfb.len / 1000.0 * (mr.MAT_DENS).ToDouble(0.0), 2);
						newfb.FFR_COM_MM = 0;
						newfb.FFR_DWG_MM = 0;
						newfb.FFR_ASS_MM = 0;
						newfb.FFR_PCE_MM = 0;
						newfb.FFR_TRT_MM = 0;
						newfb.FFR_MEF_MM = 0;
						newfb.WS_ID = rNb.WS_ID.ToInt32(0);
						newfb.NES_ID = rNb.NES_ID.ToInt32(0);
						newfb.BAR_ID = rNb.BAR_ID.ToInt32(0);
						newfb.FFR_BAR_MM = 0;
						newfb.MEF_ID = rNb["MEF_ID"].ToInt32(0);
						newfb.MAT_ID = mr.MAT_ID.ToInt32(0);
						newfb.FFR_MAT_MM = 0;
						newfb.mat = mr.MAT_NAM.ToString();

						this.m_feedbacks.Feedback.AddFeedbackRow(newfb);
						// The file is renamed as successful here, before UpdateDB runs, so a later
						// database error does not undo the rename.
						bhElem.RenameFileAsResult(RenameFileFlag.ThisMachineOk);

						// Run time is split across the detail rows in proportion to BAD_NUM; with
						// rmt1 600 and np 10 each part gets 60 seconds, so rows with 3 and 7 parts
						// get 180 and 420.
						timePerPart = newfb.rmt1 / newfb.np;
						totalSeconds = 0.0;
						startDate = newfb.datd;
						startTime = newfb.timd;
						for (cpt = 0; cpt < drBarDetails.Length; ++cpt)
						{
							DataRow item = drBarDetails[cpt];
							detailFb = this.m_feedbacks.Feedback.NewFeedbackRow();

							detailFb.CPY_ID = CurrentCompany.ID;
							detailFb.DATC = nd;
							detailFb.DATM = nd;
							detailFb.typ = "MIVIFEN";
							detailFb.type_g = 0;
							detailFb.rmt1 = timePerPart * item["BAD_NUM"].ToInt32(0);
							totalSeconds += detailFb.rmt1;
							// Each row starts where the previous one ended, and totalSeconds is
							// the running total passed to AddSecondAndSplitDate, so the first row
							// above ends 180 seconds after the element start.
							detailFb.datd = startDate;
							detailFb.timd = startTime;
							if (cpt < drBarDetails.Length - 1)
							{
								bhElem.AddSecondAndSplitDate(totalSeconds, out endDate, out endTime);
								detailFb.dat = endDate;
								detailFb.tim = endTime;
								startDate = endDate;
								startTime = endTime;
							}
							else
							{
								// The last row takes the element's own end date and time, so the
								// chain of rows ends exactly at the recorded end.
								detailFb.dat = bhElem.EndDate;
								detailFb.tim = bhElem.EndTime;
							}

							detailFb.prf = pr.PRF_NAM.ToString();
							detailFb.len = item["BAD_LEU"].ToDouble(0.0);
							detailFb.cnc = wr.WS_NAM.ToString();
							detailFb.com = item["BAD_NOM"].ToString();
							detailFb.rp = item["BAD_NOP"].ToString();
							detailFb.rs = item["BAD_REF"].ToString();
							detailFb.nest = bhElem.BarId;
							detailFb.pds = Math.Round(detailFb.len / 1000.0 * (mr.MAT_DENS).ToDouble(0.0), 2);
							detailFb.FFR_TRT_MM = 0;
							detailFb.FFR_MEF_MM = 0;
							detailFb.FFR_DWG_MM = 0;
							detailFb.FFR_ASS_MM = 0;
							detailFb.WS_ID = rNb.WS_ID.ToInt32(0);
							detailFb.BAR_ID = rNb.BAR_ID.ToInt32(0);
							detailFb.FFR_BAR_MM = 0;
							detailFb.MEF_ID = rNb["MEF_ID"].ToInt32(0);
							detailFb.FFR_MEF_MM = 0;
							detailFb.MAT_ID = mr.MAT_ID.ToInt32(0);
							detailFb.FFR_MAT_MM = 0;
							detailFb.mat = mr.MAT_NAM.ToString();
							detailFb.rmt11 = 0;
							detailFb.per = 0;
							detailFb.pun = 0;
							detailFb.rmt8 = 0;
							detailFb.rmt19 = 0;
							detailFb.mar = 0;
							detailFb.rmt12 = 0;
							detailFb.rmt13 = 0;
							detailFb.cl = string.Empty;

							this.m_feedbacks.Feedback.AddFeedbackRow(detailFb);
						}
					}

					if (this.m_feedbacks != null)
					{
						string error = "";
						try
						{
							// The using disposes the feedback set after the update; a failed
							// update is only logged here and the Dalvezo batch is not retried.
							using (Feedbacks fb = this.m_feedbacks)
							{
								Log.WriteLog(LogEventType.Information, string.Format("Updating {0} rows", fb.Feedback.Rows.Count), this.Name);
								if (fb.UpdateDB(ref error) != UpdateError.None)
								{
									throw new Exception(error);
								}
							}
						}
						catch (Exception e)
						{
							// This reads Rows.Count from the feedback set that the using block has
							// already disposed.
							Log.WriteLog(e, string.Format("Updating {0} rows", this.m_feedbacks.Feedback.Rows.Count), this.Name);
						}
						this.m_feedbacks = null;
					}
					#endregion
					Log.WriteLog(LogEventType.Information, string.Format("Total {0} Items traité", lFeedBack.Count), this.Name);
				}
			}
		}

		private void m_bwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.Completed != null)
			{
				// The sender passed to subscribers is the link row, not the worker, and any
				// exception from the work is available as e.Error in the event args.
				this.Completed((Link_Row)this.oLinkData, e);
			}
		}

		public string GetFileFilter()
		{
			// The file filter follows the Dalvezo option, so the options must be set before the
			// caller asks for the filter.
			if (m_importOption.IsDalvezo)
			{
				return "Dalvezo files (*_O_001.txt)|~*_O_*.txt";
			}
			else
			{
				return "Mivifen files (*.txt)|*.txt";
			}
		}

		public void Run(string[] filePath, ILinkImportParameters parameters)
		{
			if (!this.CheckLicense())
			{
				throw new VelviLor.ProtectException((string)null);
			}
			this.m_filePath = filePath;
			// BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker is
			// still busy, so Run must not be called again before Completed fires.
			if (this.m_bwProcess == null)
			{
				this.m_bwProcess = new BackgroundWorker();
				this.m_bwProcess.WorkerReportsProgress = true;
				this.m_bwProcess.WorkerSupportsCancellation = false;
				this.m_bwProcess.DoWork += new DoWorkEventHandler(this.m_bwProcess_DoWork);
				this.m_bwProcess.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_bwProcess_RunWorkerCompleted);
			}
			this.m_bwProcess.RunWorkerAsync();
		}

		public DialogResult ShowDialogOptions()
		{
			if (!this.CheckLicense())
			{
				throw new VelviLor.ProtectException((string)null);
			}
			DialogResult dialogResult = DialogResult.None;
			// The current options object and the read-only flag set by SetReadOnly are handed to
			// the options form.
			using (FormImportOptionsManager fm = new FormImportOptionsManager(this.m_importOption, m_readonly))
			{
				fm.Load();
				dialogResult = fm.ShowDialog();
			}
			return dialogResult;
		}

		public void SetOptions(LinkOptions options)
		{
			// A null argument leaves the current options unchanged, while options of any other
			// type throw ArgumentOutOfRangeException.
			if (options != null)
			{
				ImportOptions o = options as ImportOptions;
				if (o == null)
				{
					throw new ArgumentOutOfRangeException();
				}
				this.m_importOption = o;
				bool p = Param.UniteDefaut;
			}
		}

		public LinkOptions GetOptions()
		{
			return this.m_importOption;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.m_importOption);
		}

		public void DeserializeOptions(string xml)
		{
			// XML that does not deserialize to ImportOptions falls back to default options rather
			// than leaving the field null.
			this.m_importOption = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			if (this.m_importOption == null)
			{
				this.m_importOption = new ImportOptions();
			}
			bool p = Param.UniteDefaut;
		}

		public bool CheckLicense()
		{
			return LinkExtensions.CheckFeedbackDataExportLicense(this.m_featureInfo);
		}

		public void SetReadOnly(bool value)
		{
			this.m_readonly = value;
		}

		void m_bwProcess_DoWork(object sender, DoWorkEventArgs e)
		{
			// The application culture is set on the worker thread, where parsing and formatting of
			// the import run.
			System.Threading.Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;

			// When the Dalvezo option is set, the Dalvezo import runs first and the Mivifen
			// import still runs on the same file list.
			if (m_importOption.IsDalvezo)
			{
				this.ImportDalvezo();
			}

			ImportMivifen();
		}

		private void ImportMivifen()
		{
			if (this.m_filePath != null && this.m_filePath.Length > 0)
			{
				Nesting_Factory.GetByCpyId(CurrentCompany.ID, true);

				foreach (string stTmpLinkDataFile in this.m_filePath)
				{
					bool isDayFile = false;
					Log.WriteLog(LogEventType.Information, @"****************************************************************************************************************************" + Environment.NewLine + "Get File : " + stTmpLinkDataFile + @"" + Environment.NewLine + "****************************************************************************************************************************", this.Name);

					string fileName = Path.GetFileNameWithoutExtension(stTmpLinkDataFile);
					DateTime fileDate;
					try
					{
						// Names longer than 10 characters must start with a yyyyMMddHH stamp;
						// shorter names must be exactly yyyyMMdd and are treated as day files.
						if (fileName.Length > 10)
						{
							fileDate = DateTime.ParseExact(fileName.Left(10), "yyyyMMddHH", Variables.Culture);
						}
						else
						{
							fileDate = DateTime.ParseExact(fileName, "yyyyMMdd", Variables.Culture);
							isDayFile = true;
							// Today's day file is skipped and left in place, so it is picked up on
							// a later run.
							if (fileDate.Date == DateTime.Now.Date)
							{
								continue;
							}
						}
					}
					catch (Exception)
					{
						// A name that does not parse as a date skips the file without any log
						// entry and leaves it untouched.
						continue;
					}

					#region Copie fichier temp
					string tempFile = string.Empty;
					try
					{
						var dir = Path.GetDirectoryName(stTmpLinkDataFile);
						int cpt = 0;
						// The temp name is the file name plus the first unused counter, so with
						// name-0.tmp already present the copy becomes name-1.tmp.
						while (File.Exists(Path.Combine(dir, fileName + "-" + cpt + ".tmp")))
						{
							cpt++;
						}
						tempFile = Path.Combine(dir, fileName + "-" + cpt + ".tmp");

						File.Copy(stTmpLinkDataFile, tempFile);
					}
					catch (Exception ex)
					{
						Log.WriteLog(LogEventType.Information, "Copy temp " + stTmpLinkDataFile + Environment.NewLine + ex.Message, this.Name);
						continue;
					}
					#endregion

					bool fileOk = false;
					try
					{
						// Only hour-stamped files get the content checks; day files go straight to
						// reading.
						if (!isDayFile)
						{
							string[] lines = File.ReadAllLines(tempFile);
							// An empty file removes only its temp copy, so the original stays and
							// is read again on the next run.
							if (lines.Count() == 0)
							{
								Log.WriteLog(LogEventType.Information, "End File : [" + stTmpLinkDataFile + "]", this.Name);
								File.Delete(tempFile);
								continue;
							}

							if (!lines[0].StartsWith("BET"))
							{
								// A file whose first line does not start with BET is put off while
								// its stamp is less than five days old; a file stamped three days
								// ago is skipped and kept, one stamped six days ago is imported
								// anyway.
								if (fileDate.AddDays(5) > DateTime.Now.Date)
								{
									File.Delete(tempFile);
									continue;
								}
							}

							// The same five-day delay applies when the number of lines starting
							// with BET differs from the number starting with BAR.
							if (lines.Count(l => l.StartsWith("BET")) != lines.Count(l => l.StartsWith("BAR")))
							{
								if (fileDate.AddDays(5) > DateTime.Now.Date)
								{
									File.Delete(tempFile);
									continue;
								}
							}
						}

						// The original is deleted before parsing, so from here on the temp copy is
						// the only copy of the data.
						File.Delete(stTmpLinkDataFile);
						MivifenFile mivifenFile = MivifenFile.Read(tempFile, this.m_importOption);
						if (mivifenFile.ProdBars.Count > 0)
						{
							Nesting_Row nesting = null;
							// Nest bars are loaded once per file for every positive NesBon, and
							// the non-plate branch then searches this table by NesBon and BarIdt.
							NestBar_Table nbt = NestBar_Factory.GetByNesBon(mivifenFile.ProdBars.Where(b => b.NesBon > 0).Select(b => b.NesBon).Distinct().ToList(), false);
							this.m_feedbacks = new Feedbacks();
							DateTime now = DateTime.Now;
							List<string> barGuids = new List<string>();

							foreach (ProdBar prodBar in mivifenFile.ProdBars)
							{
								NestBar_Row nb = null;
								if (mivifenFile.IsPlateNesting)
								{
									string sGuid = prodBar.GUID;
									// In plate nesting each GUID is handled once per file, and a
									// null GUID is skipped.
									if (sGuid == null || barGuids.Contains(sGuid))
									{
										continue;
									}
									barGuids.Add(sGuid);
									// The GUID must be at least seven characters and contain both
									// a dash and a semicolon before it is split.
									if (sGuid.Length < 7)
									{
										continue;
									}
									if (!sGuid.Contains("-"))
									{
										continue;
									}
									if (!sGuid.Contains(";"))
									{
										continue;
									}

									// The nest number is the text before the first dash, the bar
									// number is what SP_Substring returns from just after the dash
									// with every zero removed, so 03 becomes 3, and the last two
									// characters give idt.
									int nest = sGuid.Left(sGuid.IndexOf("-")).ToInt32(0);
									int bar = StringFunctions.SP_Substring(sGuid, sGuid.IndexOf("-") + 1, 2).Replace("0", "").ToInt32(0);
									int idt = sGuid.Right(2).ToInt32(0);

									if (nest <= 0 || bar <= 0 || idt <= 0)
									{
										continue;
									}

									// The nesting row is reloaded only when the nest number
									// changes, so consecutive bars of the same nest reuse one
									// lookup.
									if (nesting == null || nesting.NES_BON.ToInt32(0) != nest)
									{
										nesting = Nesting_Factory.GetByNesBon(nest).FirstOrDefault();
									}

									nb = NestBar_Factory.GetBarByGuid(sGuid).FirstOrDefault();
									if (nb == null || nesting == null)
									{
										Log.WriteLog(LogEventType.Warning, "Line Ignored. File :[" + stTmpLinkDataFile + "], No Nbon - Idt in ERP. Nbon Read :(" + sGuid + ")", this.Name);
										continue;
									}
								}

								int barId = -1;
								int mefId = -1;
								int nesId = -1;
								int matId = -1;
								string matName = string.Empty;

								FeedbacksDataRow newfb = this.m_feedbacks.Feedback.NewFeedbackRow();
								newfb.CPY_ID = CurrentCompany.ID;
								newfb.DATC = now;
								newfb.DATM = now;
								newfb.dat = prodBar.EndDate;
								newfb.tim = prodBar.EndTime;
								newfb.nest = prodBar.FfrNest;
								newfb.rmt1 = prodBar.Rmt1;
								newfb.rmt7 = prodBar.Rmt7;
								newfb.type_g = 95;
								newfb.prf = prodBar.Profil;
								newfb.len = prodBar.Length;
								newfb.chu = prodBar.RemnantLength;
								newfb.cnc = this.m_importOption.Machine;
								newfb.datd = prodBar.StartDate;
								newfb.timd = prodBar.StartTime;
								newfb.np = prodBar.NbPart;
								newfb.pds = (double)prodBar.Pds;
								newfb.FFR_COM_MM = 0;
								newfb.FFR_DWG_MM = 0;
								newfb.FFR_ASS_MM = 0;
								newfb.FFR_PCE_MM = 0;
								newfb.FFR_TRT_MM = 0;
								newfb.FFR_MEF_MM = 0;
								newfb.cl = prodBar.Cast;

								// Plate bars take their link ids from the nesting and the nest bar
								// found by GUID; other bars are typed VI and are linked only when
								// a matching nest bar with a positive material id is found.
								if (mivifenFile.IsPlateNesting)
								{
									newfb.typ = "MIVIFEN";
									newfb.cat = "MIVIFEN";
									newfb.BAR_ID = nb.BAR_ID.ToInt32(0);
									newfb.MEF_ID = nesting.MEF_ID.ToInt32(0);
									newfb.NES_ID = nesting.NES_ID.ToInt32(0);
									newfb.FFR_PRF_MM = 0;
									newfb.FFR_MAT_MM = 0;
									newfb.FFR_WS_MM = 0;
									newfb.FFR_BAR_MM = 0;
									newfb.WS_ID = nb.WS_ID.ToInt32(0);
								}
								else
								{
									newfb.typ = "VI";
									if (prodBar.NesBon > 0)
									{
										NestBar_Row rNb = nbt.Where(b => b["NES_BON"] != null && b["NES_BON"].ToInt32(0) == prodBar.NesBon && b.BAR_IDT.ToInt32(0) == prodBar.BarIdt).FirstOrDefault();
										if (rNb != null)
										{
											barId = rNb.BAR_ID.ToInt32(0);
											mefId = rNb["MEF_ID"].ToInt32(0);
											nesId = rNb.NES_ID.ToInt32(0);
											matId = rNb["MAT_ID"].ToInt32(0);
											matName = rNb["MAT_NAM"].ToString();
										}
									}

									if (matId > 0)
									{
										newfb.NES_ID = nesId;
										newfb.BAR_ID = barId;
										newfb.FFR_BAR_MM = 0;
										newfb.MEF_ID = mefId;
										newfb.FFR_MEF_MM = 0;
										newfb.MAT_ID = matId;
										newfb.FFR_MAT_MM = 0;
										newfb.mat = matName;
									}
								}

								this.m_feedbacks.Feedback.AddFeedbackRow(newfb);
								// Plate nesting bars get only the bar row, with no part rows.
								if (mivifenFile.IsPlateNesting)
								{
									continue;
								}

								foreach (Part part in prodBar.Parts)
								{
									FeedbacksDataRow fb = this.m_feedbacks.Feedback.NewFeedbackRow();
									fb.CPY_ID = CurrentCompany.ID;
									fb.DATC = now;
									fb.DATM = now;
									fb.dat = part.EndDate;
									fb.tim = part.EndTime;
									fb.typ = "MIVIFEN";
									fb.type_g = 0;
									fb.rmt1 = part.Rmt1;
									fb.prf = part.Profil;
									fb.len = part.Length;
									fb.cnc = this.m_importOption.Machine;
									fb.com = part.Project;
									fb.rp = part.Assembly;
									fb.rs = part.PartName;
									// Each part row carries the nest value of its bar row and,
									// when the bar was matched, the same bar, nesting method and
									// material ids.
									fb.nest = newfb.nest;
									fb.pds = part.Pds;
									fb.rmt11 = part.Rmt11;
									fb.per = part.Per;
									fb.pun = part.Pun;
									fb.rmt8 = part.Rmt8;
									fb.rmt19 = part.Rmt19;
									fb.mar = part.Mar;
									fb.rmt12 = part.Rmt12;
									fb.rmt13 = part.Rmt13;
									fb.FFR_TRT_MM = 0;
									fb.FFR_MEF_MM = 0;
									fb.FFR_DWG_MM = 0;
									fb.FFR_ASS_MM = 0;
									fb.cl = part.Cast;

									if (matId > 0)
									{
										fb.BAR_ID = barId;
										fb.FFR_BAR_MM = 0;
										fb.MEF_ID = mefId;
										fb.FFR_MEF_MM = 0;
										fb.MAT_ID = matId;
										fb.FFR_MAT_MM = 0;
										fb.mat = matName;
									}

									this.m_feedbacks.Feedback.AddFeedbackRow(fb);
								}
							}

							if (this.m_feedbacks != null)
							{
								using (Feedbacks oFeedback = this.m_feedbacks)
								{
									try
									{
										Log.WriteLog(LogEventType.Information, string.Format("Updating {0} rows", oFeedback.Feedback.Rows.Count), this.Name);
										string error = "";
										if (oFeedback.UpdateDB(ref error) != UpdateError.None)
										{
											throw new Exception(error);
										}
									}
									catch (Exception exUpdate)
									{
										Log.WriteLog(exUpdate, string.Format("Updating {0} rows", oFeedback.Feedback.Rows.Count), this.Name);
										// The rethrow reaches the outer catch, which logs again
										// and leaves fileOk false, so the temp copy is renamed as
										// a bad file.
										throw;
									}
								}
								this.m_feedbacks = null;
							}
							Log.WriteLog(LogEventType.Information, "End File : [" + stTmpLinkDataFile + "]", this.Name);
						}
						fileOk = true;
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}

					// Any failure after the temp copy was made, including one in UpdateDB, keeps
					// the data by renaming the temp copy to the BAD_OR_UNKNOW_FILE extension,
					// while the loop goes on to the next file.
					if (!fileOk)
					{
						File.Move(tempFile, Path.ChangeExtension(tempFile, "BAD_OR_UNKNOW_FILE"));
					}
				}
			}
		}
	}
}
