/*
 * Collects offcut file paths and turns each one into a DprOffcutInfo, merging equal entries by
 * raising their Quantity. The paths come from a list given to the constructor or, when none is
 * given, from SolrozoHelper: the files of one NesBon when Filter is Only with a non-zero NesBon,
 * otherwise every file under CompanyMetPath or a default offcuts path. Unless Filter is None, each
 * file name must start with a positive number before a dash, which Only and Exclude compare to
 * NesBon. OnRun calls ReadPlateOffcuts once and stores the result in OffcutInfosList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;

namespace Jalvavel.Processes.Plm.Met
{
	public class PlateOffcutsReader : ApplicationProcess
	{
		private List<DprOffcutInfo> _offcutInfosList;

		private int _nesBon;

		private int _mefId;

		private PlateOffcutsReader.NesBonFilter _nesBonFilter;

		private readonly string _companyMetPath;

		private List<string> _plateOffcutList;

		private string _plateRootName;

		public override string Name
		{
			get
			{
				return "PlateOffcutReader";
			}
		}

		public override string Text
		{
			get
			{
				return "Offcut Archive Read";
			}
		}

		public int NesBon
		{
			get
			{
				return _nesBon;
			}
			private set
			{
				_nesBon = value;
			}
		}

		public int MefId
		{
			get
			{
				return _mefId;
			}
			private set
			{
				_mefId = value;
			}
		}

		public PlateOffcutsReader.NesBonFilter Filter
		{
			get
			{
				return _nesBonFilter;
			}
			set
			{
				_nesBonFilter = value;
			}
		}

		public string CompanyMetPath
		{
			get
			{
				return _companyMetPath;
			}
		}

		public List<DprOffcutInfo> OffcutInfosList
		{
			get
			{
				return _offcutInfosList;
			}
		}

		public List<string> PlateOffcutToLoad
		{
			get
			{
				return _plateOffcutList;
			}
			private set
			{
				_plateOffcutList = value;
			}
		}

		public string PlateRootName
		{
			get
			{
				return _plateRootName;
			}
			set
			{
				_plateRootName = value;
			}
		}

		/// <summary>
		/// With the defaults, NesBon is -1 and Filter is None, so every file under the path is read
		/// without name checks.
		/// </summary>
		public PlateOffcutsReader(int nesBon = -1, PlateOffcutsReader.NesBonFilter nesBonFilter = PlateOffcutsReader.NesBonFilter.None, string companyMetPath = null, int mefId = -1)
		{
			CanCancel = true;
			TradStatus = false;
			NesBon = nesBon;
			Filter = nesBonFilter;
			_companyMetPath = companyMetPath;
			MefId = mefId;
		}

		/// <summary>
		/// Filter starts as None, so the given paths are read as they are; setting Filter to
		/// FileList and PlateRootName afterwards enables the plate lookup and the name checks.
		/// </summary>
		public PlateOffcutsReader(List<string> plateOffcutList)
		{
			CanCancel = false;
			TradStatus = false;
			PlateOffcutToLoad = plateOffcutList;
			Filter = PlateOffcutsReader.NesBonFilter.None;
		}

		private bool CheckCancel()
		{
			if (Cancel)
			{
				OnLog(LogEventType.Info, this.Text + "........... canceled!");
				OnCancelled();
				return true;
			}
			return false;
		}

		private List<DprOffcutInfo> ReadPlateOffcuts()
		{
			// Stays null when no file path is found, so OffcutInfosList can be null rather than
			// empty after a run.
			List<DprOffcutInfo> bradavan = null;
			string fullOffcutProfilesPath = this.CompanyMetPath;
			if (string.IsNullOrEmpty(fullOffcutProfilesPath))
			{
				fullOffcutProfilesPath = SolrozoPathHelper.GetMetOffcutsPath(-1);
			}
			OnLog(LogEventType.Debug, "FullOffcutProfilesPath =", new object[] { fullOffcutProfilesPath });
			Dictionary<string, string> plateSetPerOffcut = new Dictionary<string, string>();
			if (PlateOffcutToLoad == null || PlateOffcutToLoad.Count == 0)
			{
				// Only with a NesBon of 0 falls to the else branch and reads all files, while the
				// default NesBon of -1 takes this branch.
				if (this.Filter == PlateOffcutsReader.NesBonFilter.Only && this.NesBon != 0)
				{
					int _nesBon = this.NesBon;
					PlateOffcutToLoad = SolrozoHelper.GetDprOffcutsFiles(_nesBon.ToString()).ToList();
					// The offcut-to-plate map is built only when ActcutManager.DetectedVersion is
					// known; otherwise bar ids keep the folder name.
					if (ActcutManager.DetectedVersion != ActcutVersion.Unknown)
					{
						var files = SolrozoHelper.GetDictionnaryPlateWithOffcut(this.NesBon, this.MefId, ActcutManager.DetectedVersion);
						plateSetPerOffcut = new Dictionary<string, string>();
						foreach (KeyValuePair<string, List<string>> item in files)
						{
							foreach (string offcut in item.Value)
							{
								// The map is inverted to offcut key to plate key, so an offcut
								// listed under several plates keeps the last one.
								plateSetPerOffcut[offcut] = item.Key;
							}
						}
					}
				}
				else
				{
					PlateOffcutToLoad = SolrozoHelper.GetAllDprOffcutsFiles(fullOffcutProfilesPath).ToList();
				}
			}
			else if (Filter == PlateOffcutsReader.NesBonFilter.FileList)
			{
				var files = SolrozoHelper.GetDictionnaryPlateWithOffcutFileList(this.PlateRootName, PlateOffcutToLoad);
				plateSetPerOffcut = new Dictionary<string, string>();
				foreach (KeyValuePair<string, List<string>> item1 in files)
				{
					foreach (string offcut1 in item1.Value)
					{
						plateSetPerOffcut[offcut1] = item1.Key;
					}
				}
			}
			if (this.PlateOffcutToLoad.Count > 0)
			{
				NbTotal = this.PlateOffcutToLoad.Count;
				NbProcessed = 0;
				bradavan = new List<DprOffcutInfo>();
				foreach (string offcut2 in PlateOffcutToLoad)
				{
					if (!File.Exists(offcut2))
					{
						OnLog(LogEventType.Important, string.Format("L'OFFCUT \"{0}\" est introuvable!", offcut2), "");
					}
					else
					{
						// Name of the file's parent folder, e.g. "P12" for a path ending in
						// \P12\123-a.dpr; it becomes the bar id, possibly replaced by the plate
						// key from the map.
						string offcutFileName = Path.GetFileName(Path.GetDirectoryName(offcut2));
						OnLog(LogEventType.Debug, "Lecture des calepinages pour l'offcut...", new object[] { offcut2 });
						if (this.Filter != PlateOffcutsReader.NesBonFilter.None)
						{
							if (plateSetPerOffcut.ContainsKey(offcutFileName))
							{
								offcutFileName = plateSetPerOffcut[offcutFileName];
							}
							bool invalidName = false;
							string text = Path.GetFileName(offcut2);
							// For "123-a.dpr" the dash is at index 3 and the prefix "123" gives
							// bon 123; a missing dash, a leading dash or a prefix that yields zero
							// or less marks the name invalid.
							int num = text.IndexOf("-");
							if (num > 0)
							{
								int offcutNesBon = text.Substring(0, num).ToInt32(-1);
								if (offcutNesBon > 0)
								{
									// FileList has no case here, so for it only a valid name is
									// required.
									switch (Filter)
									{
										case PlateOffcutsReader.NesBonFilter.Only:
										{
											// A NesBon of 0 keeps every bon; skipped files do not
											// advance NbProcessed, so the progress count can end
											// below NbTotal.
											if (NesBon != 0 && offcutNesBon != NesBon)
											{
												OnLog(LogEventType.Important, string.Format("L'offcut \"{0}\" est ignoré (bon {1}).", offcut2, offcutNesBon), "");
												continue;
											}
											break;
										}
										case PlateOffcutsReader.NesBonFilter.Exclude:
										{
											if (offcutNesBon == NesBon)
											{
												OnLog(LogEventType.Important, string.Format("L'offcut \"{0}\" est ignoré (bon {1}).", offcut2, offcutNesBon), "");
												continue;
											}
											break;
										}
									}
								}
								else
								{
									invalidName = true;
								}
							}
							else
							{
								invalidName = true;
							}
							if (invalidName)
							{
								OnLog(LogEventType.Important, string.Format("Le nom de l'offcut \"{0}\" est invalide!", offcut2), "");
								continue;
							}
						}
						DprOffcutInfo info = SolrozoHelper.GetOffcutInfo(offcut2, false, false);
						if (info != null)
						{
							info.SetBarId(offcutFileName);
							// Entries are compared with the == operator of DprOffcutInfo after the
							// bar id is set; a match gains one Quantity instead of a second list
							// entry.
							DprOffcutInfo existingOffcut = bradavan.Find((DprOffcutInfo match) => match == info);
							if (existingOffcut != null)
							{
								existingOffcut.Quantity++;
							}
							else
							{
								bradavan.Add(info);
							}
							OnLog(LogEventType.Debug, "offcut ajouté: {0}", new object[] { info });
						}
						// Progress advances for every existing file that passes the filters, even
						// when GetOffcutInfo returned null.
						OnProgressChanged(-1, string.Format("Read offcut {0}: <{1}/{2}>...", info?.Id, ++NbProcessed, NbTotal), null);
					}
				}
			}
			return bradavan;
		}

		private void Init()
		{
			NbProcessed = 0;
		}

		protected override void OnRun(RunParam<object, object> param)
		{
			OnLog(LogEventType.Debug, this.Text + "........... start!");
			base.OnStarted(Traduction.TradWord("StartProcessingOffcut"));
			try
			{
				base.OnInitializing(Traduction.TradWord("Initializing processing"));
				Init();
				// Cancellation is checked only once the whole read has finished, so a cancelled
				// run still leaves the list in place.
				_offcutInfosList = ReadPlateOffcuts();
				if (CheckCancel())
				{
					return;
				}
				OnLog(LogEventType.Debug, this.Text + "........... completed!");
				base.OnCompleted(Traduction.TradWord("finished processing"));
			}
			catch (Exception e)
			{
				OnLog(e, "Un problème est survenu pendant le traitement de " + this.Text + "...");
				OnAborted(e);
			}
		}

		/// <summary>
		/// None skips name checks and plate lookup; Only and Exclude keep or drop files whose name
		/// prefix equals NesBon; FileList builds the plate map from PlateRootName and the given
		/// paths.
		/// </summary>
		public enum NesBonFilter
		{
			None,
			Only,
			Exclude,
			FileList
		}
	}
}
