/*
 * Deletes the files and records left behind by plate nesting runs. Each constructor picks one
 * selection (a MEF id or list, a nesting id or number, bar guids, or nestdet update infos) and a
 * set of flags. OnRun checks that a selection exists and calls Initialize to load the nestdet
 * rows. It then runs the dpr/material cleanup, the per-nesting and per-bar result cleanup, and
 * last the optional agi nest-result update, in that order. Under ActcutManager.DetectedVersion
 * Act2018, deletion goes through the drafter and agi proxies, and drafter work can be deferred
 * through pendingDrafterGuids until DeleteAgiNestingFiles runs; partSubDir is shared state read by
 * DeleteBarFiles.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.MaterialEquality;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsPlateGap;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.Met
{
	/// <summary>
	/// Runs as a cancellable application process; the deletion loops call IsCancelled after each
	/// file or item and stop as soon as it reports true.
	/// </summary>
	public class PlateNestingCleaner : ApplicationProcess, IDisposable
	{
		/// <summary>
		/// Loaded by Initialize from the selection and, when still null, by the agi update step of
		/// OnRun; its row ids give the dpr guids and its NES_BON values give the nesting numbers.
		/// </summary>
		private Nestdet_Table nestdetTable;

		/// <summary>
		/// Set only inside the CleanIniDpr branch of Initialize, so with CleanIniDpr false it stays
		/// false but nothing is loaded on later calls either.
		/// </summary>
		private bool isInitialized = false;

		/// <summary>
		/// Filled by CleanDprFiles under Act2018 when agi or nestdet-in-agi cleaning is also on, so
		/// those drafter parts are deleted later from DeleteAgiNestingFiles.
		/// </summary>
		private List<string> pendingDrafterGuids;

		/// <summary>
		/// Subfolder number passed to the ini and parts path helpers, 0 meaning the root folders;
		/// written by FindPartSubDir or SetPartSubDir and read by DeleteBarFiles.
		/// </summary>
		private int partSubDir = 0;

		public override string Name => "PlateNestingCleaner";

		public override string Text => "PlateNestingCleaner.Title";

		public bool CleanIniDpr
		{
			get;
			private set;
		}

		public bool CleanAgi
		{
			get;
			private set;
		}

		public bool CleanNestdetInAgi
		{
			get;
			private set;
		}

		public int MefId
		{
			get;
			private set;
		}

		public List<int> MefIds
		{
			get;
			private set;
		}

		public List<string> BarGuids
		{
			get;
			private set;
		}

		public int NestingId
		{
			get;
			private set;
		}

		/// <summary>
		/// -1 means no extra folder; any other value adds the results subfolder with that number to
		/// the searches in CollectResultFiles.
		/// </summary>
		public int MefIdFilter
		{
			get;
			set;
		} = -1;


		public int NestingNumber
		{
			get;
			private set;
		}

		public bool OnlyEmf
		{
			get;
			private set;
		}

		public List<NestdetUpdateInfo> NestdetUpdateInfos
		{
			get;
			private set;
		}

		public bool CleanAllExceptAgi
		{
			get;
			private set;
		}

		public MaterialEqualityList BradavanMaterialEquality
		{
			get;
			private set;
		}

		/// <summary>
		/// Selects by nesting number only; dpr and agi cleaning stay on from the chained
		/// constructor.
		/// </summary>
		public PlateNestingCleaner(int nestingNumber)
			: this(-1, -1, nestingNumber)
		{
		}

		/// <summary>
		/// Selects by a MEF list; Initialize then loads rows for those MEFs with NestingType.Plate.
		/// </summary>
		public PlateNestingCleaner(List<int> mefIds)
			: this(-1, -1, -1)
		{
			MefIds = mefIds;
		}

		/// <summary>
		/// Dpr cleanup is turned off, while CleanAgi stays true from the chained constructor.
		/// CleanAllExceptAgi can only hold when onlyEmf is false, so (onlyEmf true,
		/// cleanAllExceptAgi true) gives false.
		/// </summary>
		public PlateNestingCleaner(List<string> barGuids, bool onlyEmf = false, bool cleanAllExceptAgi = false)
			: this(-1, -1, -1)
		{
			CleanIniDpr = false;
			BarGuids = barGuids;
			OnlyEmf = onlyEmf;
			CleanAllExceptAgi = (!onlyEmf && cleanAllExceptAgi);
		}

		/// <summary>
		/// Turns agi cleaning off and the nestdet agi update on; with cleanIniDpr, only the guids
		/// whose NewQty is 0 get their dpr files deleted.
		/// </summary>
		public PlateNestingCleaner(List<NestdetUpdateInfo> nestdetUpdateInfos, MaterialEqualityList bradavanMaterialEquality, bool cleanIniDpr = true)
			: this(-1, -1, -1)
		{
			NestdetUpdateInfos = nestdetUpdateInfos;
			CleanAgi = false;
			CleanIniDpr = cleanIniDpr;
			CleanNestdetInAgi = true;
			BradavanMaterialEquality = bradavanMaterialEquality;
		}

		/// <summary>
		/// Every selector defaults to -1, meaning unset, and lookups use only positive values;
		/// OnRun rejects the run when no selector at all is given.
		/// </summary>
		public PlateNestingCleaner(int mefId = -1, int nestingId = -1, int nestingNumber = -1)
		{
			base.CanCancel = true;
			base.TradStatus = false;
			MefId = mefId;
			NestingNumber = nestingNumber;
			NestingId = nestingId;
			CleanAgi = true;
			CleanIniDpr = true;
		}

		/// <summary>
		/// Each call made while Cancel is set logs a warning and raises the cancelled event again,
		/// so callers stop right after the first true.
		/// </summary>
		private bool IsCancelled()
		{
			if (base.Cancel)
			{
				base.OnLog(LogEventType.Warning, Text + " Processus annulé", "");
				base.OnCancelled("");
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets NbTotal to the guid count. Under Act2018, drafter parts are deleted at once only
		/// when neither CleanAgi nor CleanNestdetInAgi is on, otherwise they are kept for
		/// DeleteAgiNestingFiles. Other versions delete the files per guid; blank guids are not
		/// counted but cancellation is still checked for them.
		/// </summary>
		private void CleanDprFiles(List<string> bradavanGuids)
		{
			base.NbTotal = bradavanGuids.Count;
			if (ActcutManager.DetectedVersion == ActcutVersion.Act2018)
			{
				if (!(CleanAgi || CleanNestdetInAgi))
				{
					DeleteDrafterParts(bradavanGuids);
					return;
				}
				pendingDrafterGuids = bradavanGuids;
				return;
			}
			foreach (string bradavanGuid in bradavanGuids)
			{
				if (!string.IsNullOrWhiteSpace(bradavanGuid))
				{
					DeleteBarFiles(bradavanGuid);
					base.NbProcessed++;
					base.OnProgressChanged(-1, $"'{bradavanGuid}' processed ({base.NbProcessed}/{base.NbTotal})", null);
				}
				if (IsCancelled())
				{
					break;
				}
			}
		}

		/// <summary>
		/// Under Act2018 an exception goes up to OnRun's catch and aborts the whole run; for other
		/// versions it is only logged and the caller moves on to the next nesting.
		/// </summary>
		private void CleanNesting(int nesBon)
		{
			if (ActcutManager.DetectedVersion == ActcutVersion.Act2018)
			{
				DeleteAgiNestingFiles(nesBon);
				return;
			}
			try
			{
				DeleteNestingFiles(nesBon);
			}
			catch (Exception exception)
			{
				base.OnLog(exception, "");
			}
		}

		/// <summary>
		/// Deletes the dpr from the ini folder and the .Material and .Material.temp files from the
		/// parts folder, both chosen through partSubDir. When the ori folder exists it also deletes
		/// the same two files there; for guid "abc" those are "abc.Material" and
		/// "abc.Material.temp". A failed delete is only logged.
		/// </summary>
		private void DeleteBarFiles(string barGuid)
		{
			List<string> filesToDelete = new List<string>();
			FindPartSubDir(barGuid);
			string dprPath = Path.Combine(SolrozoPathHelper.GetMetIniPath(partSubDir), barGuid + ".dpr");
			string materialPath = Path.Combine(SolrozoPathHelper.GetMetPartsPath(partSubDir), barGuid + ".Material");
			string tempPath = materialPath + ".temp";
			filesToDelete.AddRange(new string[3] { dprPath, materialPath, tempPath });
			if (Directory.Exists(SolrozoPathHelper.GetMetOriPath()))
			{
				string oriMaterialPath = Path.Combine(SolrozoPathHelper.GetMetOriPath(), barGuid + ".Material");
				string oriTempPath = oriMaterialPath + ".temp";
				filesToDelete.AddRange(new string[2] { oriMaterialPath, oriTempPath });
			}
			foreach (string item in filesToDelete)
			{
				base.OnLog(LogEventType.Trace, "  Delete File : " + item, "");
				if (!SolrozoHelper.TryDeleteFile(item))
				{
					base.OnLog(LogEventType.Debug, "  Can't delete File : " + item, "");
				}
				if (IsCancelled())
				{
					return;
				}
			}
			// Skipped for partSubDir 0 and when cancellation returned early; the parts subfolder
			// is removed only if the ini subfolder was empty and got deleted.
			if (partSubDir != 0 && DeleteEmptyFolder(SolrozoPathHelper.GetMetIniPath(0), partSubDir.ToString()))
			{
				DeleteEmptyFolder(SolrozoPathHelper.GetMetPartsPath(0), partSubDir.ToString());
			}
		}

		/// <summary>
		/// Acts only when MefIds is non-empty: it resets partSubDir to 0, then takes the first MEF
		/// id whose folder under the ini root holds "&lt;guid&gt;.dpr". Without MefIds the earlier
		/// value, from SetPartSubDir or a previous guid, is kept.
		/// </summary>
		private void FindPartSubDir(string barGuid)
		{
			if (MefIds != null && MefIds.Count > 0)
			{
				partSubDir = 0;
				string metIniPath = SolrozoPathHelper.GetMetIniPath(0);
				foreach (int mefId in MefIds)
				{
					if (Directory.Exists(Path.Combine(metIniPath, mefId.ToString())) && File.Exists(Path.Combine(metIniPath, mefId.ToString(), barGuid + ".dpr")))
					{
						partSubDir = mefId;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the folder existed, held no entries and was deleted; any delete
		/// error is swallowed and gives false.
		/// </summary>
		private bool DeleteEmptyFolder(string sRootPath, string sDir)
		{
			bool result = false;
			string path = Path.Combine(sRootPath, sDir);
			if (Directory.Exists(path) && !Directory.EnumerateFileSystemEntries(path).Any())
			{
				try
				{
					base.OnLog(LogEventType.Trace, "Delete folder : " + sDir, "");
					Directory.Delete(path);
					result = true;
				}
				catch
				{
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the pattern "&lt;nesBon&gt;.*", so 345 gives "345.*", across the results folders,
		/// the offcuts folder (when MetDeleteOffcuts is on), the CN folder and the work doc folder.
		/// After each deleted file, its folder is removed when it is empty and is not one of those
		/// four roots.
		/// </summary>
		private void DeleteNestingFiles(int nesBon)
		{
			List<string> filesToDelete = new List<string>();
			string nestingPattern = nesBon + ".*";
			List<string> resultFiles = new List<string>();
			CollectResultFiles(resultFiles, nestingPattern);
			// Takes the first .agi path out of the list so that file is kept.
			if (CleanAllExceptAgi)
			{
				resultFiles.Remove(resultFiles.First((string file) => file.EndsWith(".agi")));
			}
			filesToDelete.AddRange(resultFiles);
			if (Param.MetDeleteOffcuts)
			{
				filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), nestingPattern));
			}
			filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), nestingPattern));
			filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), nestingPattern));
			foreach (string file in filesToDelete)
			{
				if (SolrozoHelper.TryDeleteFile(file))
				{
					base.OnLog(LogEventType.Debug, "Delete File : " + file, "");
					FileInfo fileInfo = new FileInfo(file);
					string directoryName = fileInfo.DirectoryName;
					if (directoryName.Equals(SolrozoPathHelper.GetMetResulPath(), StringComparison.OrdinalIgnoreCase) || directoryName.Equals(SolrozoPathHelper.GetMetOffcutsPath(), StringComparison.OrdinalIgnoreCase) || directoryName.Equals(SolrozoPathHelper.GetMetCnPath(), StringComparison.OrdinalIgnoreCase) || directoryName.Equals(SolrozoPathHelper.GetMetWorkDocPath(), StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					if (!Directory.EnumerateFiles(directoryName).Any() && !Directory.EnumerateDirectories(directoryName).Any())
					{
						try
						{
							Directory.Delete(directoryName);
							base.OnLog(LogEventType.Debug, "Delete folder : " + directoryName, "");
						}
						catch
						{
						}
					}
				}
				if (IsCancelled())
				{
					return;
				}
			}
		}

		/// <summary>
		/// Searches the results root, its Nests subfolder, the MefIdFilter subfolder, the MefId
		/// subfolder and each MefIds subfolder, top level only; the second argument is used as the
		/// search pattern. If these ids overlap, the same folder is searched twice and the list can
		/// hold a path twice.
		/// </summary>
		private void CollectResultFiles(List<string> bradavanFilesToDelete, string nestingGuid)
		{
			string nestPath = SolrozoPathHelper.GetMetResulPath();
			string[] files = GetResultFiles(nestPath, nestingGuid);
			if (files != null && files.Length != 0)
			{
				bradavanFilesToDelete.AddRange(files);
			}
			nestPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), "Nests");
			files = GetResultFiles(nestPath, nestingGuid);
			if (files != null && files.Length != 0)
			{
				bradavanFilesToDelete.AddRange(files);
			}
			if (MefIdFilter != -1)
			{
				nestPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), MefIdFilter.ToString());
				files = GetResultFiles(nestPath, nestingGuid);
				if (files != null && files.Length != 0)
				{
					bradavanFilesToDelete.AddRange(files);
				}
			}
			if (MefId > 0)
			{
				nestPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), MefId.ToString());
				files = GetResultFiles(nestPath, nestingGuid);
				if (files != null && files.Length != 0)
				{
					bradavanFilesToDelete.AddRange(files);
				}
			}
			if (MefIds == null || MefIds.Count <= 0)
			{
				return;
			}
			foreach (int mefId in MefIds)
			{
				nestPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), mefId.ToString());
				files = GetResultFiles(nestPath, nestingGuid);
				if (files != null && files.Length != 0)
				{
					bradavanFilesToDelete.AddRange(files);
				}
			}
		}

		/// <summary>
		/// Returns null when the folder does not exist; with CleanAllExceptAgi, names ending in
		/// ".baa" (case-sensitive) are left out.
		/// </summary>
		private string[] GetResultFiles(string nestPath, string nestingGuid)
		{
			string[] result = null;
			if (Directory.Exists(nestPath))
			{
				if (CleanAllExceptAgi)
				{
					result = (from item in Directory.GetFiles(nestPath, nestingGuid, SearchOption.TopDirectoryOnly)
						where !item.EndsWith(".baa")
						select item).ToArray();
				}
				else
				{
					result = Directory.GetFiles(nestPath, nestingGuid, SearchOption.TopDirectoryOnly);
				}
			}
			return result;
		}

		/// <summary>
		/// The proxy is disposed at the end by the using declaration; blank guids are skipped, and
		/// progress counts against the NbTotal set by the caller.
		/// </summary>
		private void DeleteDrafterParts(List<string> bradavanGuidsAG)
		{
			using DrafterApplicationProxy drafterApplicationProxy = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance(null));
			if (drafterApplicationProxy != null)
			{
				foreach (string item in bradavanGuidsAG)
				{
					if (!string.IsNullOrWhiteSpace(item))
					{
						drafterApplicationProxy.Obj.DeletePart(item);
						base.NbProcessed++;
						base.OnProgressChanged(-1, $"DrafterDll : '{item}' processed ({base.NbProcessed}/{base.NbTotal})", null);
					}
					if (IsCancelled())
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// For each bar row of the nesting, it collects the result .baa named after BAR_GUID and
		/// asks the agi proxy to delete files for the text before ".dpr", so "X.dpr" gives "X";
		/// each BAR_GUID is expected to contain ".dpr". With no bar rows, it searches by pattern
		/// through all results subdirectories instead.
		/// </summary>
		private void DeleteAgiNestingFiles(int nesBon)
		{
			List<string> filesToDelete = new List<string>();
			NestBar_Table nestBars = NestBar_Factory.GetByNesBon(new List<int> { nesBon });
			AgiApplicationProxy agiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null));
			if (agiApplicationProxy != null)
			{
				if (nestBars != null && nestBars.Count > 0)
				{
					foreach (NestBar_Row row in nestBars)
					{
						string searchString = row.BAR_GUID.ToString();
						filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), searchString + ".baa").ToList());
						searchString = searchString.Substring(0, searchString.IndexOf(".dpr"));
						agiApplicationProxy.Obj.DeleteAgiFiles(searchString);
					}
				}
				else
				{
					string searchPattern = $"'*{nesBon}*.baa'";
					filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), searchPattern, SearchOption.AllDirectories).ToList());
					searchPattern = $"'*.{nesBon}.temp.*.zip'";
					agiApplicationProxy.Obj.DeleteAgiFiles(searchPattern);
				}
				// The offcut, CN and work doc lookups use the exact name "<nesBon>.baa", unlike
				// the bar-based lookups above.
				if (Param.MetDeleteOffcuts)
				{
					filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), nesBon + ".baa"));
				}
				filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), nesBon + ".baa"));
				filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), nesBon + ".baa"));
			}
			// Runs the drafter deletion deferred by CleanDprFiles, after the agi files for this
			// nesting have been requested.
			if (pendingDrafterGuids != null && pendingDrafterGuids.Count > 0)
			{
				DeleteDrafterParts(pendingDrafterGuids);
			}
			foreach (string file in filesToDelete)
			{
				// Names containing "NewName" are kept; a folder is removed only when it is empty
				// and is not one of the four root folders.
				if (!file.Contains("NewName") && SolrozoHelper.TryDeleteFile(file))
				{
					base.OnLog(LogEventType.Debug, "Delete File : " + file, "");
					FileInfo fileInfo = new FileInfo(file);
					string directoryName = fileInfo.DirectoryName;
					if (!directoryName.Equals(SolrozoPathHelper.GetMetResulPath(), StringComparison.OrdinalIgnoreCase) && !directoryName.Equals(SolrozoPathHelper.GetMetOffcutsPath(), StringComparison.OrdinalIgnoreCase) && !directoryName.Equals(SolrozoPathHelper.GetMetCnPath(), StringComparison.OrdinalIgnoreCase) && !directoryName.Equals(SolrozoPathHelper.GetMetWorkDocPath(), StringComparison.OrdinalIgnoreCase) && !Directory.EnumerateFiles(directoryName).Any() && !Directory.EnumerateDirectories(directoryName).Any())
					{
						try
						{
							Directory.Delete(directoryName);
							base.OnLog(LogEventType.Debug, "Delete folder : " + directoryName, "");
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Passes the text before the first "." to the agi proxy, so "abc.dpr" gives "abc"; the
		/// name must contain a dot.
		/// </summary>
		private void DeleteAgiFiles(string nestingGuid)
		{
			AgiApplicationProxy agiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null));
			if (agiApplicationProxy != null)
			{
				nestingGuid = nestingGuid.Substring(0, nestingGuid.IndexOf("."));
				agiApplicationProxy.Obj.DeleteAgiFiles(nestingGuid);
			}
		}

		/// <summary>
		/// Loads rows only when CleanIniDpr is on. A positive MefId wins over NestingId, then
		/// NestingNumber, then a non-empty MefIds; when none applies, nestdetTable stays null.
		/// </summary>
		public void Initialize()
		{
			if (isInitialized)
			{
				return;
			}
			base.NbProcessed = 0;
			if (CleanIniDpr)
			{
				if (MefId <= 0)
				{
					if (NestingId > 0)
					{
						nestdetTable = Nestdet_Factory.GetByNestingId(NestingId, false);
					}
					else if (NestingNumber > 0)
					{
						nestdetTable = Nestdet_Factory.GetByNesBon(NestingNumber);
					}
					else if (MefIds != null && MefIds.Count > 0)
					{
						nestdetTable = Nestdet_Factory.GetByMefIds(MefIds, NestingType.Plate);
					}
				}
				else
				{
					nestdetTable = Nestdet_Factory.GetByMefId(MefId);
				}
				isInitialized = true;
			}
		}

		/// <summary>
		/// A value set here is overwritten by FindPartSubDir whenever MefIds is non-empty.
		/// </summary>
		public void SetPartSubDir(int idPartSubDir)
		{
			partSubDir = idPartSubDir;
		}

		/// <summary>
		/// Raises started, then runs validation, dpr cleanup, nesting and bar cleanup, and the agi
		/// update, and ends with completed; any exception ends with aborted instead.
		/// </summary>
		protected override void OnRun(RunParam<object, object> param)
		{
			string[] nestFiles = null;
			List<string> filesToDelete = null;
			base.OnLog(LogEventType.Info, Text + " starting ...", "");
			base.OnStarted(Traduction.TradWord("Démarrage du processus"));
			try
			{
				base.OnInitializing(Traduction.TradWord("Préparation du processus"));
				// MefIdFilter is not a selector. With all others unset, the exception is caught
				// below and the run aborts.
				if (MefId < 0 && NestingId < 0 && NestingNumber < 0 && MefIds == null && BarGuids == null && NestdetUpdateInfos == null)
				{
					throw new ArgumentNullException();
				}
				Initialize();
				base.OnProgressChanged(-1, Traduction.TradWord(Text), null);
				// Logs only the first selector set, in the same order of precedence that
				// Initialize uses.
				if (MefId > 0)
				{
					base.OnLog(LogEventType.Debug, "MEF filter : " + MefId);
				}
				else if (NestingId > 0)
				{
					base.OnLog(LogEventType.Debug, "Nest filter : " + NestingId);
				}
				else if (NestingNumber > 0)
				{
					base.OnLog(LogEventType.Debug, "Número de imbricado : " + NestingNumber);
				}
				else if (MefIds != null)
				{
					base.OnLog(LogEventType.Debug, "List of MEF : " + string.Join(", ", MefIds.ToArray()));
				}
				else if (BarGuids != null)
				{
					base.OnLog(LogEventType.Debug, "List of Bar guids : " + string.Join(", ", BarGuids.ToArray()));
				}
				base.OnLog(LogEventType.Trace, "Cancel DprNames deletion : " + CleanIniDpr);
				base.OnLog(LogEventType.Trace, "Cancel Agi Deletion : " + CleanAgi);
				base.OnLog(LogEventType.Trace, "Cancel Nestdet update : " + CleanNestdetInAgi);
				if (CleanIniDpr)
				{
					List<string> dprGuids = new List<string>();
					// Without update infos the guids come from the nestdet row ids; with them,
					// only entries whose NewQty is 0 are kept.
					if (NestdetUpdateInfos == null)
					{
						if (nestdetTable != null && nestdetTable.Count > 0)
						{
							dprGuids = new List<string>();
							foreach (Nestdet_Row row in nestdetTable)
							{
								dprGuids.Add(row.GetId());
							}
						}
						else
						{
							base.OnLog(LogEventType.Warning, "Aucune nesting à traiter !");
						}
					}
					else
					{
						dprGuids = NestdetUpdateInfos.Where((NestdetUpdateInfo nci) => nci.NewQty == 0).Select((NestdetUpdateInfo nci) => nci.NedGuid).ToList();
					}
					if (dprGuids != null)
					{
						CleanDprFiles(dprGuids);
					}
					else
					{
						throw new ArgumentNullException("Aucun dpr à traiter");
					}
				}
				// Resets the counter so the next phase reports its own progress from zero.
				base.NbProcessed = 0;
				base.OnProgressChanged(-1, Traduction.TradWord(Text), null);
				if (CleanAgi || CleanAllExceptAgi)
				{
					// Uses the distinct NES_BON values of the loaded rows; NestingNumber is the
					// fallback only when no table was loaded, for example when CleanIniDpr is off.
					List<int> nestingNumbers = null;
					if (nestdetTable != null)
					{
						nestingNumbers = (from nd in nestdetTable
							select nd.NES_BON.ToInt32(0)).Distinct().ToList();
					}
					else if (NestingNumber > 0)
					{
						nestingNumbers = new List<int> { NestingNumber };
					}
					if (nestingNumbers != null && nestingNumbers.Count > 0)
					{
						base.NbTotal = nestingNumbers.Count;
						foreach (int nesBon in nestingNumbers)
						{
							CleanNesting(nesBon);
							base.NbProcessed++;
							base.OnProgressChanged(-1, $"{nesBon} cleaned  ({base.NbProcessed}/{base.NbTotal})", null);
						}
					}
					if (BarGuids != null && BarGuids.Count > 0)
					{
						base.NbTotal = BarGuids.Count;
						foreach (string barGuid in BarGuids)
						{
							filesToDelete = new List<string>();
							// For OnlyEmf the base name is the guid without its tmp extension and
							// ".dpr", plus ".Material". Otherwise it is the text before ".dpr"
							// plus ".", so "abc.dpr" gives "abc." and, after the "*" added below,
							// the second pair of searches uses "abc.*".
							if (Param.MetDeleteOffcuts)
							{
								string offcutPattern = null;
								if (OnlyEmf ? true : false)
								{
									offcutPattern = SolrozoHelper.RemoveTmpExtension(barGuid).Replace(".dpr", string.Empty) + ".Material";
								}
								else
								{
									offcutPattern = barGuid.SP_Substring(0, barGuid.IndexOf(".dpr")) + ".";
								}
								filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), offcutPattern + "*.igs"));
								filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), offcutPattern + "NewName.igs*"));
								if (!OnlyEmf)
								{
									offcutPattern += "*";
								}
								filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), offcutPattern + "*.igs"));
								filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), offcutPattern + "NewName.igs*"));
							}
							// For OnlyEmf, "abc.dpr" leads to results named "abc.igs", the CN file
							// "abc.nest" and work doc files "abc.igs*", plus the agi files under
							// Act2018. Otherwise every result file matching "abc.*" is collected.
							if (OnlyEmf ? true : false)
							{
								string emfName = Path.GetFileNameWithoutExtension(barGuid) + ".igs";
								CollectResultFiles(filesToDelete, emfName);
								emfName = Path.GetFileNameWithoutExtension(barGuid);
								nestFiles = Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), emfName + ".nest");
								filesToDelete.AddRange(nestFiles);
								nestFiles = Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), emfName + ".igs*");
								filesToDelete.AddRange(nestFiles);
								if (ActcutManager.DetectedVersion == ActcutVersion.Act2018)
								{
									DeleteAgiFiles(barGuid);
								}
							}
							else
							{
								string nestingGuid = barGuid.Replace(".dpr", "") + ".*";
								CollectResultFiles(filesToDelete, nestingGuid);
							}
							foreach (string file in filesToDelete)
							{
								// Files whose names contain "NewName" are collected above but
								// never deleted here.
								if (!file.Contains("NewName"))
								{
									if (SolrozoHelper.TryDeleteFile(file))
									{
										base.OnLog(LogEventType.Debug, "Delete File : " + file, "");
									}
									if (IsCancelled())
									{
										return;
									}
								}
							}
							base.NbProcessed++;
							base.OnProgressChanged(-1, $"{barGuid} cleaned  ({base.NbProcessed}/{base.NbTotal})", null);
						}
					}
				}
				// Runs only when CleanNestdetInAgi is on, update infos exist and
				// MetAutoCheckAgiFile is set; the proxy is disposed at the end of this block.
				if (CleanNestdetInAgi && NestdetUpdateInfos != null && Param.MetAutoCheckAgiFile)
				{
					using AgiApplicationProxy agiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(null));
					if (agiApplicationProxy != null)
					{
						List<MaterialData> materialDatas = null;
						Dictionary<int, List<string>> nestBars = null;
						int[] nestingNumbers = null;
						if (nestdetTable == null)
						{
							// Without NestingNumber, it takes the first distinct NesBon from the
							// infos: NesBon 7, 7, 9 gives [7, 9], and the table and bars are
							// loaded for 7 only. An empty info list fails the indexing and the run
							// aborts through the catch.
							int nestingNumber = NestingNumber;
							if (NestingNumber < 0)
							{
								nestingNumbers = NestdetUpdateInfos.Select((NestdetUpdateInfo nes) => nes.NesBon).Distinct().ToArray();
								nestingNumber = nestingNumbers[0];
							}
							nestdetTable = Nestdet_Factory.GetNestDetForCleaner(nestingNumber);
							nestBars = NestBar_Factory.GetByNestingNumber(nestingNumber);
							materialDatas = nestdetTable?.GetMaterialData(nestingNumber, null, BradavanMaterialEquality, nestBars);
							if (materialDatas != null)
							{
								// Entries that share a non-zero Index each receive the NedIds of
								// the others. For example, A(2, [1]) and B(2, [3]) end as A [1, 3]
								// and B [3, 1].
								foreach (MaterialData materialData in materialDatas)
								{
									if (materialData.Index == 0)
									{
										continue;
									}
									if (!materialDatas.Any((MaterialData item) => item.Index == materialData.Index && item != materialData))
									{
										continue;
									}
									foreach (MaterialData sameIndexData in materialDatas.Where((MaterialData item) => item.Index == materialData.Index && item != materialData))
									{
										materialData.NedIds.AddRange(sameIndexData.NedIds.Except(materialData.NedIds));
									}
								}
							}
						}
						// The ".baa" deletion per nesting runs only when no material data came
						// back but nesting numbers are known. Otherwise the proxy rewrites the
						// nest results; when nestdetTable was already loaded, materialDatas stays
						// null on that path.
						if (materialDatas == null && nestingNumbers != null)
						{
							base.NbTotal = nestingNumbers.Length;
							foreach (int nesBon in nestingNumbers)
							{
								filesToDelete = new List<string>();
								string[] resultFiles = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), nesBon + ".*.baa", SearchOption.AllDirectories).ToList().ToArray();
								filesToDelete.AddRange(resultFiles);
								if (Param.MetDeleteOffcuts)
								{
									filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), nesBon + ".*.baa"));
								}
								filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), nesBon + ".*.baa"));
								filesToDelete.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), nesBon + ".*.baa"));
								foreach (string file in filesToDelete)
								{
									if (SolrozoHelper.TryDeleteFile(file))
									{
										base.OnLog(LogEventType.Debug, "Delete File : " + file, "");
									}
									if (IsCancelled())
									{
										return;
									}
								}
								base.NbProcessed++;
								base.OnProgressChanged(-1, $"{nesBon} cleaned  ({base.NbProcessed}/{base.NbTotal})", null);
							}
						}
						else
						{
							agiApplicationProxy.Obj.UpdateNestResults(materialDatas, NestdetUpdateInfos, SolrozoPathHelper.GetMetResulPath());
						}
					}
				}
				base.OnLog(LogEventType.Info, Text + " completed !", "");
				base.OnCompleted(ValvoNia.Base.Traduction.TradWord("Processus terminé avec succès !"));
			}
			catch (Exception ex)
			{
				Exception exception = ex;
				base.OnLog(exception, "Error executing : " + Text + " !");
				base.OnAborted(exception);
			}
		}
	}
}
