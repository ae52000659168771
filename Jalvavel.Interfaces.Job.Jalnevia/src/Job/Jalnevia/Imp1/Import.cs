/*
 * Turns each selected file, read through IpsFile, into a new fabrication job with its nestings,
 * stock rows, fabrication and nesting details, and, if the option is set, bars with their items,
 * all written by a single SP_Database save per file. BgwImportDoWork runs the per-file loop on the
 * background worker and calls InitializeTables before each file, which builds a fresh database
 * unit whose declared dependencies link the new rows to their parents. Profile, material, project,
 * drawing, assembly, part and workstation lookups decide which stocks and pieces are kept, and
 * each rejection is logged. A file is deleted afterwards only when the option asks for it and
 * nothing was logged while it was processed. Options live in an ImportOptions instance, and both
 * the import run and the options dialog require a valid license feature.
 */
namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;

	using ValvoNia.Base;
	using ValvoNia.Base.Attributes;
	using ValvoNia.Base.Extensions;
	using ValvoNia.Base.Tools;
	using NormeLin;
	using NormeLin.Base.Link;
	using NormeLin.Base.Material;
	using NormeLin.Base.Param;
	using NormeLin.Base.Profile;
	using NormeLin.Base.Project;
	using NormeLin.Plm.Assembly;
	using NormeLin.Plm.Drawing;
	using NormeLin.Plm.Fabdet;
	using NormeLin.Plm.Fabjob;
	using NormeLin.Plm.GrpFab;
	using NormeLin.Plm.Grp_Ws_Way;
	using NormeLin.Plm.Nesting;
	using NormeLin.Plm.NestBar;
	using NormeLin.Plm.NestItem;
	using NormeLin.Plm.Nestdet;
	using NormeLin.Plm.Neststk;
	using NormeLin.Plm.Part;
	using Jalvavel.Forms;
	using Jalvavel.Forms.Data.Link;
	using Jalvavel.Forms.Data.Link.Exceptions;
	using VelviLor;
	using Jalvavel.Processes.Api.Link;
	using Jalvavel.Processes.Api.Model.Link;
	using Jalvavel.Processes.Base.Link;

	[LinkObjectInfo(0)]
	public class Import : BackgroundImport, IFabricationJobImport {
		#region Fields

		/// <summary>
		/// Unit of work that holds the target tables for the current file; InitializeTables
		/// replaces it for each file, and it is disposed on cancellation and at the end of the run.
		/// </summary>
		SP_Database spDatabase;
		/// <summary>
		/// Table de recherche des travaux
		/// </summary>
		Fabjob_Table fabjobNamesTable;

		/// <summary>
		/// Loaded with id -1 so it starts empty, then receives the one new job row; the maximum
		/// length of one of its columns also limits the job name.
		/// </summary>
		Fabjob_Table fabjobTable;

		Fabdet_Table fabdetTable;

		/// <summary>
		/// Holds both the job-level nesting and the stock nesting of the file; each insert into the
		/// database raises NestingTableOnAfterInsertRowInDatabase.
		/// </summary>
		Nesting_Table nestingTable;

		Nestdet_Table nestdetTable;

		NestItem_Table nestItemTable;

		/// <summary>
		/// nestBarTable and nestItemTable are only rebuilt when ImportBars is set, and are used
		/// only under that same option.
		/// </summary>
		NestBar_Table nestBarTable;

		/// <summary>
		/// Table de recherche des affaires
		/// </summary>
		Project_Table projectNamesTable;

		Grp_Ws_Way_Table grpWsWayTable;

		/// <summary>
		/// Given a one-column primary key in InitializeTables, so FindPrimaryKey can match the
		/// profile text read from the file.
		/// </summary>
		Profile_Table profiletable;

		Material_Table materialtable;

		Neststk_Table neststkTable;

		/// <summary>
		/// Existing stock rows of the current company, loaded once per run and searched by NST_CST
		/// to report stock ids that were already imported.
		/// </summary>
		DataTable dorrevikInfo;

		#endregion



		#region Constructors and Destructors

		/// <summary>
		/// The license feature is only taken when Manager is initialized; otherwise softProtect
		/// stays null and CheckLicense returns false.
		/// </summary>
		public Import()
		{
			if (Manager.Initialized)
				this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

			this.options = new ImportOptions();
		}

		#endregion



		#region Events handlers

		/// <summary>
		/// Rethrowing makes a failed save surface from Save, where the per-file catch logs it, so
		/// that file is never deleted.
		/// </summary>
		private void SpDatabaseOnSaveError(object sender, NormeLinBaseSaveErrorEventArgs e) {
			throw e.Exception;
		}

		/// <summary>
		/// Once a nesting row has its database id, queues a command built for that one id, which
		/// spDatabase runs after the last table is saved; rows of any other type are ignored.
		/// </summary>
		private void NestingTableOnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e) {
			Nesting_Row row = e.Row as Nesting_Row;
			if (row != null) {
				var cmmand = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(new List<int>() { Convert.ToInt32(row.NES_ID) });

				this.spDatabase.dbcExecAfterLastTable.Add(cmmand);
			}
		}

		#endregion

		#region Methods

		public override string GetFileFilter()
		{
			return StringTableDecoder.GetString(15729);
		}

		/// <summary>
		/// Checks the license, then for each path reads the file, builds all rows in memory, and
		/// saves them at once, logging per-file errors without stopping the run.
		/// </summary>
		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
		{
			this.bgwImport.LogEnabled = true;

			if (!this.CheckLicense())
				throw new ProtectException();

			// Read before the loop, so stocks saved by earlier files of the same run are not part
			// of this lookup.
			dorrevikInfo = Neststk_Factory.GetExistingForJalneviaImport(CurrentCompany.ID);

			for (int fileIndex = 0; fileIndex < filePath.Length; fileIndex++) {
				// Cancellation is only checked between files, so a file already started always
				// runs to its save.
				if (this.bgwImport.CancellationPending) {
					e.Cancel = true;

					if (this.spDatabase != null)
						this.spDatabase.Dispose();
					this.spDatabase = null;

					return;
				}

				string fileName = Path.GetFileName(this.filePath[fileIndex]);

				try {
					// Length of the log before this file; compared after the save to tell whether
					// this file added any message.
					int logWithNoError = this.bgwImport.Form.LogText.Length;

					var file = new IpsFile(this.filePath[fileIndex]);
					file.ReadFile();

					// Fresh tables for every file, so rows of a failed file are never saved
					// together with the next one.
					this.InitializeTables();

					object userId = this.LinkRow.GetUserId();

					int maxLength = this.fabjobTable.GetTable().Columns[StringTableDecoder.GetString(15724)].MaxLength;
					// The job name is the file name without extension, cut to the column size:
					// with a maximum of 10, "ABCDEFGHIJKL.ips" gives "ABCDEFGHIJ".
					string fabjobName = Path.GetFileNameWithoutExtension(this.filePath[fileIndex]).SP_Substring(0, maxLength);

					if (string.IsNullOrEmpty(fabjobName)) {
						this.bgwImport.AddLogMessage(new ElementImportException(fabjobName, StringTableDecoder.GetString(15716)));
						continue;
					}

					fabjobName = fabjobName.Trim();

					// vérifier si le travail existe dans la base de données
					Fabjob_Row fabjob = Fabjob_Factory.GetByNam(fabjobName, -1).GetFirst();
					Nesting_Row nesting = null;

					int barIndex = 1;

					// A file whose job name already exists is logged and skipped entirely, so it
					// is neither saved nor deleted.
					if (fabjob != null) {
						this.bgwImport.AddLogMessage(new ElementImportException(fabjobName, StringTableDecoder.GetString(15759)));
						continue;
					}

					// Child rows below copy MEF_ID from this unsaved row; the dependencies
					// declared in InitializeTables tie them to it on that column for the save.
					fabjob = new Fabjob_Row(this.fabjobTable.GetTable());
					fabjob.MEF_NAM = fabjobName;
					fabjob.MEF_USI = 1;
					fabjob.USR_IDC = userId;
					fabjob.USR_IDM = userId;
					fabjob.CPY_ID = CurrentCompany.ID;

					this.fabjobTable.NewRow(fabjob);

					// Job-level nesting with type 0 and no number, created for every new job
					// whether or not any stock is kept.
					Nesting_Row jobNesting = new Nesting_Row(this.nestingTable.GetTable());
					jobNesting.MEF_ID = fabjob.MEF_ID;
					jobNesting.NES_BON = DBNull.Value;
					jobNesting.NES_TYP = 0;
					jobNesting.NES_STA = 0;
					jobNesting.USR_IDC = userId;
					jobNesting.USR_IDM = userId;

					this.nestingTable.NewRow(jobNesting);

					// Profile and material names already reported, so each missing one is logged
					// only once per file.
					var bahh = new List<string>();
					var bahhh = new List<string>();

					// The first pass resolves profile ids; a stock with an unknown profile is
					// marked Ignore and skipped by the stock loop below.
					foreach (var stock in file.StockCollection) {
						Profile_Row prfIdRow = this.profiletable.FindPrimaryKey(stock.Profil);
						if (prfIdRow != null) {
							stock.ProfilId = prfIdRow.PRF_ID.ToInt32();
						}
						else {
							stock.Ignore = true;

							if (!bahh.Contains(stock.Profil)) {
								bahh.Add(stock.Profil);
								this.bgwImport.AddLogMessage(new ElementImportException(stock.Profil, StringTableDecoder.GetString(15819)));
							}
						}
					}

					// Independent of the profile pass, so one stock can be reported for both a
					// missing profile and a missing material.
					foreach (var stock in file.StockCollection) {
						Material_Row nuanceIdRow = this.materialtable.FindPrimaryKey(stock.Nuance);
						if (nuanceIdRow != null) {
							stock.NuanceId = nuanceIdRow.MAT_ID.ToInt32();
						}
						else {
							stock.Ignore = true;

							if (!bahhh.Contains(stock.Nuance)) {
								bahhh.Add(stock.Nuance);
								this.bgwImport.AddLogMessage(new ElementImportException(stock.Nuance, StringTableDecoder.GetString(15489)));
							}
						}
					}

					foreach (var stock in file.StockCollection) {
						if (stock.Ignore)
							continue;

						Neststk_Row stockRow = null;

						System.Data.DataRow[] dataRow = null;
						if (!string.IsNullOrWhiteSpace(stock.Id)) {
							// Quotes are doubled for the DataTable filter syntax: an id O'1 gives
							// the filter NST_CST = 'O''1'.
							dataRow = this.dorrevikInfo.Select(string.Format("NST_CST = '{0}'", stock.Id.Replace("'", "''")));
						}

						// A match only produces a log message, and only when DeleteImportedFiles
						// is off; the stock is still imported.
						if (dataRow != null && dataRow.Length >= 1) {
							if (!this.options.DeleteImportedFiles) {
								string impoButMissing = string.Empty;

								foreach (var stck in dataRow) {
									if (impoButMissing != string.Empty)
										impoButMissing += "\n";

									impoButMissing += string.Format("\t{0} : {1} , {2} : {3}", Traduction.TradWord(StringTableDecoder.GetString(15148)), stck[StringTableDecoder.GetString(15724)].ToString().Trim(), Traduction.TradWord(StringTableDecoder.GetString(15133)), stck["NST_STR"].ToString().Trim());
								}

								this.bgwImport.AddLogMessage(string.Format("{0} :{1}, {2} : {3}", Traduction.TradWord(StringTableDecoder.GetString(15236)), stock.Id, Traduction.TradWord(StringTableDecoder.GetString(15358)), impoButMissing));
							}
						}

						// Only one stock nesting is created per file, at the first kept stock, and
						// its type comes from that stock alone; an unknown type throws, which
						// aborts the whole file.
						if (nesting == null) {
							nesting = new Nesting_Row(this.nestingTable.GetTable());

							switch (stock.Type) {
								case "DEBIT":
									nesting.NES_TYP = 1;
									break;
								case "CHUTES":
									nesting.NES_TYP = 2;
									break;
								default:
									throw new InvalidDataException(Traduction.TradWord(StringTableDecoder.GetString(15342)));
							}

							nesting.MEF_ID = fabjob.MEF_ID;
							nesting.NES_BON = Param_Factory.UpdateCompteurParam(CurrentCompany.ID, StringTableDecoder.GetString(14972));
							nesting.NES_STA = (int)ValvoNia.Base.Enums.DrawingStatus.AProduire;
							nesting.USR_IDC = userId;
							nesting.USR_IDM = userId;

							this.nestingTable.NewRow(nesting);
						}

						// Each stock line becomes one stock row with quantity 1; length and width
						// are parsed from the file text.
						stockRow = new Neststk_Row(this.neststkTable.GetTable()) {
							NST_STR = stock.Entrepot,
							NST_LOC = stock.Stockage,
							NST_LEN = stock.Longueur.StringToDouble(),
							NST_WDT = stock.Largeur.StringToDouble(),
							NST_QTY = 1,
							NST_CST = stock.Id,
							PRF_ID = stock.ProfilId,
							MAT_ID = stock.NuanceId,
							USR_IDC = userId,
							USR_IDM = userId,
							NES_ID = nesting.NES_ID,
						};

						// An order number that matches a project of the company sets COM_ID;
						// otherwise the raw text is kept in NST_CMT2.
						if (!string.IsNullOrWhiteSpace(stock.NumCommande)) {
							Project_Row prjRow = this.projectNamesTable.FindNameForCompany(stock.NumCommande, CurrentCompany.ID);
							if (prjRow != null) {
								stockRow.COM_ID = prjRow.COM_ID;
							}
							else {
								stockRow.NST_CMT2 = stock.NumCommande;
							}
						}

						// GetStockType returns null for unknown text, leaving the stock type
						// empty.
						stockRow.NST_TYP = this.GetStockType(stock.StockType);
						stockRow.NST_CMT1 = stock.Optimization;

						if (!string.IsNullOrWhiteSpace(stock.Codechute)) {
							// Every "cp" in the code is removed to form the GUID, so "cp123" gives
							// "123", while the full code is kept as the file name.
							string stockGuid = stock.Codechute.Replace("cp", string.Empty);
							stockRow.NST_GUID = stockGuid;
							stockRow.NST_FILENAME = stock.Codechute;
						}

						this.neststkTable.NewRow(stockRow);

						// At most one bar per stock, created at the first piece that reaches the
						// bar step; pieceIndex orders the items on that bar from 1.
						NestBar_Row currentBarRow = null;
						int pieceIndex = 1;

						// A piece needs a project, drawing, assembly, part, part placement and
						// workstation; a missing one logs the value and skips only this piece.
						foreach (var piece in stock.Pieces) {
							int comId = -1;

							Project_Row projectRow = this.projectNamesTable.FindNameForCompany(piece.Affaire, CurrentCompany.ID);
							if (projectRow != null) {
								comId = projectRow.COM_ID.ToInt32();
							}
							else {
								this.bgwImport.AddLogMessage(new ElementImportException(piece.Affaire, StringTableDecoder.GetString(14945)));

								continue;
							}

							int dwgId = -1;

							Drawing_Row drawingRow = Drawing_Factory.GetByProjectIdAndNam(comId, piece.Plan);
							if (drawingRow != null) {
								dwgId = drawingRow.DWG_ID.ToInt32();
							}
							else {
								this.bgwImport.AddLogMessage(new ElementImportException(piece.Plan, StringTableDecoder.GetString(14933)));

								continue;
							}

							int assId = -1;

							Assembly_Row assemblyRow = Assembly_Factory.GetByAssNamAndComId(piece.Assemblage, comId).GetFirst();
							if (assemblyRow != null) {
								assId = assemblyRow.ASS_ID.ToInt32();
							}
							else {
								this.bgwImport.AddLogMessage(new ElementImportException(piece.Assemblage, StringTableDecoder.GetString(14917)));

								continue;
							}

							int pceId = -1;

							Part_Row partRow = Part_Factory.GetByPceNamAndComId(piece.Piece, comId).GetFirst();
							if (partRow != null) {
								pceId = partRow.PCE_ID.ToInt32();
							}
							else {
								this.bgwImport.AddLogMessage(new ElementImportException(piece.Piece, StringTableDecoder.GetString(15019)));

								continue;
							}

							// The second lookup checks that the part belongs to this drawing and
							// assembly inside the project.
							partRow = Part_Factory.GetPartInProject(comId, dwgId, assId).FindPrimaryKey(pceId);
							if (partRow == null) {
								this.bgwImport.AddLogMessage(new ElementImportException(piece.Piece, StringTableDecoder.GetString(15019)));
								continue;
							}

							// Added before the workstation check, so a piece later rejected for
							// lack of a workstation still keeps its fabrication detail row.
							Fabdet_Row fabdetRow = new Fabdet_Row(this.fabdetTable.GetTable());

							fabdetRow.MEF_ID = fabjob.MEF_ID;
							fabdetRow.DWG_ID = dwgId;
							fabdetRow.ASS_ID = assId;
							fabdetRow.PCE_ID = pceId;
							fabdetRow.LMF_QTY = piece.Qty.ToInt32();
							fabdetRow.USR_IDC = userId;
							fabdetRow.USR_IDM = userId;

							this.fabdetTable.NewRow(fabdetRow);

							int wksId = -1;
							int recWksId = -1;

							if (partRow != null) {
								int grpId = partRow.GRP_ID.ToInt32(-1);
								if (grpId != -1) {
									var gwkRow = GrpFab_Factory.GetById(grpId).GetFirst();
									if (gwkRow != null) {
										wksId = gwkRow.WS_ID.ToInt32(-1);

										// The routing table is used as a fallback only when the
										// group has no workstation and the part is flagged with
										// PCE_DORREVIK = 1.
										if (wksId == -1 && partRow.PCE_DORREVIK.ToInt32() == 1) {
											recWksId = this.GetGrpWsWayWsId(grpId);
										}
									}
								}
							}

							if (wksId == -1 && recWksId == -1) {
								this.bgwImport.AddLogMessage(new ElementImportException(piece.Piece, StringTableDecoder.GetString(15053)));
								continue;
							}

							Nestdet_Row nestdetRow = new Nestdet_Row(this.nestdetTable.GetTable());

							nestdetRow.NES_ID = nesting.NES_ID;

							// When only the routing workstation was found, the nesting detail gets
							// no workstation while the bar, below, uses the routing one.
							if (wksId == -1) {
								nestdetRow.WS_ID = DBNull.Value;
							}
							else {
								nestdetRow.WS_ID = wksId;
							}

							nestdetRow.DWG_ID = dwgId;
							nestdetRow.ASS_ID = assId;
							nestdetRow.PCE_ID = pceId;
							// Unlike the ToInt32 calls, int.Parse throws on non-numeric text,
							// which aborts the whole file through the catch below.
							nestdetRow.NED_QTY = int.Parse(piece.Qty);
							nestdetRow.USR_IDC = userId;
							nestdetRow.USR_IDM = userId;

							// Priority is only stored when it is positive; zero or less leaves the
							// column unset.
							if (piece.Priority.ToInt32() > 0) {
								nestdetRow.NED_PRI = piece.Priority.ToInt32();
							}

							this.nestdetTable.NewRow(nestdetRow);

							if (recWksId > -1) {
								wksId = recWksId;
							}

							// The bar takes its workstation from the first piece placed on it;
							// later pieces do not change it.
							if (this.options.ImportBars) {
								if (currentBarRow == null) {
									currentBarRow = new NestBar_Row(this.nestBarTable.GetTable());
									currentBarRow.NES_ID = nesting.NES_ID;
									currentBarRow.NST_ID = stockRow.NST_ID;
									currentBarRow.BAR_IDT = barIndex++;
									currentBarRow.WS_ID = wksId;
									currentBarRow.BAR_NEED_RECALC = (int)ZalneBex.Enums.Nesting.NestingBarNeedRecalc.AfterImport;

									this.nestBarTable.NewRow(currentBarRow);
								}

								NestItem_Row nestItemRow = new NestItem_Row(this.nestItemTable.GetTable());
								nestItemRow.BAR_ID = currentBarRow.BAR_ID;
								nestItemRow.ITM_ORD = pieceIndex++;
								nestItemRow.NED_ID = nestdetRow.NED_ID;
								nestItemRow.ITM_QTY = piece.Qty.ToInt32();

								this.nestItemTable.NewRow(nestItemRow);
							}
						}
					}

					// Saves as the import user: CurrentUser.ID is switched to userId, falling back
					// to the current id if it cannot convert, and always restored.
					int previousUserId = CurrentUser.ID;

					try {
						CurrentUser.ID = userId.ToInt32(previousUserId);

						this.spDatabase.Save((IDataBaseInvoker)null);

						// Deletion needs a successful save and an unchanged log length; any
						// message logged for this file keeps it on disk.
						if (this.options.DeleteImportedFiles && this.bgwImport.Form.LogText.Length == logWithNoError) {
							File.Delete(this.filePath[fileIndex]);
						}
					}
					finally {
						CurrentUser.ID = previousUserId;
					}
				}
				catch (Exception e2) {
					this.bgwImport.AddLogMessage(e2);
				}

				// Progress is reported as 100 with the file name after each file, whether it
				// succeeded or not.
				this.bgwImport.ReportProgress(100, fileName);

			}

			if (this.spDatabase != null)
				this.spDatabase.Dispose();
			this.spDatabase = null;
		}

		/// <summary>
		/// Compares the upper-cased text with each decoded string in turn and returns the matching
		/// code, or null if none matches; a null argument throws.
		/// </summary>
		private Nullable<int> GetStockType(string stockType) {
			string upperStockType = stockType.ToUpperInvariant();

			if (upperStockType == StringTableDecoder.GetString(14682))
				return 2;

			if (upperStockType == StringTableDecoder.GetString(14684))
				return 1;

			if (upperStockType == StringTableDecoder.GetString(14678))
				return 3;

			if (upperStockType == StringTableDecoder.GetString(14663))
				return 5;

			if (upperStockType == StringTableDecoder.GetString(14762))
				return 6;

			if (upperStockType == StringTableDecoder.GetString(14748))
				return 4;

			if (upperStockType == StringTableDecoder.GetString(14734))
				return 0;

			return null;
		}

		/// <summary>
		/// Loads the company routing table once per instance, filters it on the group, and returns
		/// its workstation only when exactly one row matches; zero or several rows give -1.
		/// </summary>
		private int GetGrpWsWayWsId(int grpId) {
			int wsId = -1;
			if (this.grpWsWayTable == null) {
				this.grpWsWayTable = Grp_Ws_Way_Factory.GetByCpyId(CurrentCompany.ID);
			}
			this.grpWsWayTable.Filter = string.Format("GRP_ID = {0}", grpId);
			if (this.grpWsWayTable.Count == 1) {
				wsId = this.grpWsWayTable.GetFirst().WS_ID.ToInt32();
			}
			return wsId;
		}

		/// <summary>
		/// Builds a new SP_Database for one file: empty tables loaded with id -1, the dependencies
		/// that say which child column refers to which parent, and the lookup tables used while
		/// reading.
		/// </summary>
		private void InitializeTables() {
			if (this.spDatabase != null)
				this.spDatabase.Dispose();

			this.spDatabase = new SP_Database();

			this.spDatabase.OnSaveError += this.SpDatabaseOnSaveError;

			this.fabjobNamesTable = Fabjob_Factory.GetOnlyNameIdAndCpyId();

			this.fabjobTable = Fabjob_Factory.GetById(-1);
			this.fabdetTable = Fabdet_Factory.GetById(-1);
			this.nestingTable = Nesting_Factory.GetById(-1);
			this.nestdetTable = Nestdet_Factory.GetById(-1);

			this.spDatabase.Add(this.fabjobTable);
			this.spDatabase.Add(this.fabdetTable);
			this.spDatabase.Add(this.nestingTable);
			this.spDatabase.Add(this.nestdetTable);

			this.spDatabase.AddDependency(this.fabdetTable, new string[] { StringTableDecoder.GetString(14806) }, this.fabjobTable, new string[] { StringTableDecoder.GetString(14806) }, @"FK_FABDET_MEF");
			this.spDatabase.AddDependency(this.nestingTable, new string[] { StringTableDecoder.GetString(14806) }, this.fabjobTable, new string[] { StringTableDecoder.GetString(14806) }, @"FK_NESTING_MEF");

			this.spDatabase.AddDependency(this.nestdetTable, new string[] { StringTableDecoder.GetString(14374) }, this.nestingTable, new string[] { StringTableDecoder.GetString(14374) }, @"FK_NESTDET_NESTING");

			this.neststkTable = Neststk_Factory.GetById(-1);

			this.spDatabase.Add(this.neststkTable);

			this.spDatabase.AddDependency(this.neststkTable, new string[] { StringTableDecoder.GetString(14374) }, this.nestingTable, new string[] { StringTableDecoder.GetString(14374) }, @"FK_NeststK_NESTING_NST_NES");

			// Bar and bar item tables, with their links to nesting, stock, bar and nesting detail,
			// are only added when bars are imported.
			if (this.options.ImportBars) {
				this.nestBarTable = NestBar_Factory.GetById(-1, false);

				this.spDatabase.Add(this.nestBarTable);

				this.spDatabase.AddDependency(this.nestBarTable, new string[] { StringTableDecoder.GetString(14374) }, this.nestingTable, new string[] { StringTableDecoder.GetString(14374) }, @"FK_NestBar_NESTING");
				this.spDatabase.AddDependency(this.nestBarTable, new string[] { StringTableDecoder.GetString(14429) }, this.neststkTable, new string[] { StringTableDecoder.GetString(14429) }, @"FK_NestBar_NeststK_NESTING_NST_ME");

				this.nestItemTable = NestItem_Factory.GetByBarId(-1);

				this.spDatabase.Add(this.nestItemTable);

				this.spDatabase.AddDependency(this.nestItemTable, new string[] { StringTableDecoder.GetString(14520) }, this.nestBarTable, new string[] { StringTableDecoder.GetString(14520) }, @"FK_NestItem_NestBar");
				this.spDatabase.AddDependency(this.nestItemTable, new string[] { StringTableDecoder.GetString(14490) }, this.nestdetTable, new string[] { StringTableDecoder.GetString(14490) }, @"FK_NestItem_NestDet");
			}
			this.projectNamesTable = Project_Factory.GetOnlyNameIdAndCpyId();

			this.profiletable = Profile_Factory.GetAll();
			this.materialtable = Material_Factory.GetAll();

			// Keys are set on name columns so FindPrimaryKey can look up profiles and materials by
			// the text from the file.
			this.profiletable.SetPrimaryKey(new string[] { StringTableDecoder.GetString(14468) });
			this.materialtable.SetPrimaryKey(new string[] { StringTableDecoder.GetString(14588) });

			// Subscribed on the new nesting table each time, since the previous table is replaced.
			this.nestingTable.OnAfterInsertRowInDatabase += this.NestingTableOnAfterInsertRowInDatabase;
		}

		/// <summary>
		/// Shows the options form on the current options and read-only flag after the license
		/// check, and returns the dialog result.
		/// </summary>
		public override DialogResult ShowDialogOptions()
		{
			if (!this.CheckLicense())
				throw new ProtectException();

			var res = DialogResult.None;

			using (var form = new FormImportOptionsManager(this.options, this.readOnly)) {
				form.Load();
				res = form.ShowDialog();
			}

			return res;
		}

		/// <summary>
		/// Null options are ignored and keep the current ones; options of another type throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public override void SetOptions(LinkOptions options)
		{
			if (options != null) {
				var optionsTyped = options as ImportOptions;

				if (optionsTyped == null)
					throw new ArgumentOutOfRangeException();

				this.options = optionsTyped;
			}
		}

		public override LinkOptions GetOptions()
		{
			return this.options;
		}

		public override string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.options);
		}

		public override void DeserializeOptions(string xml)
		{
			// A string that does not deserialize into ImportOptions falls back to default options,
			// so options is never left null.
			this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

			if (options == null)
				this.options = new ImportOptions();
		}

		public override bool CheckLicense()
		{
			// Valid only when the feature was found at construction and reports itself valid.
			return this.softProtect != null && this.softProtect.IsValid;
		}

		public void SetReadOnly(bool value) {
			this.readOnly = value;
		}

		#endregion



		#region Properties Implementation of IImport and BackgroundImport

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
				return StringTableDecoder.GetString(16204);
			}
		}

		/// <summary>
		/// False lets several files be selected, which BgwImportDoWork walks through filePath one
		/// by one.
		/// </summary>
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



		#region Fields

		private FeatureInfo softProtect;

		private bool readOnly;

		private ImportOptions options;

		#endregion
	}
}
