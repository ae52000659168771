/*
 * Handles the plate nesting form's toolbar actions: finding and opening the CNC program of the
 * selected cutting, queuing plate printing, opening a cutting result in the drafter, refreshing,
 * and editing a stock offcut. GetToolPath is shared by the tool path button's visibility check and
 * its click handler, so the button appears only when the program file exists. Most handlers first
 * call ForceUserToSave while the cancel button is enabled, then read that button again to see
 * whether edits are still pending. ValidateResultFilePath relies on IsFileInUse to build one
 * combined error message for a set of files.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.PlateScrap;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Plm.Nesting.Actcut;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Extensions;
using System.Linq;
using Jalvavel.Solrozo.Base.Interfaces;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Ce FormManager s'occupe de la gestion imbriquage plaque
	/// </summary>
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
	{
		/// <summary>
		/// Retourne le chemin vers le fichier Result
		/// </summary>
		/// <returns></returns>
		private string GetToolPath()
		{
			// Returns null when no cutting is selected, the program map is empty, no key matches,
			// or the file is missing on disk.
			if (selectedOptimizeCutting != null)
			{
				// The map goes from a bar GUID string to a program file name and is fetched for
				// this nesting's number, MEF id and the detected Actcut version.
				Dictionary<string, string> pgms = SolrozoHelper.GetPgmNames(nestingRow.NES_BON.ToInt32(), nestingRow.MEF_ID.ToInt32(), ActcutManager.DetectedVersion);
				if (pgms != null && pgms.Count > 0)
				{
					string barGuid = selectedOptimizeCutting.BAR_GUID.ToString();
					string pgmFile = null;
					if (pgms.ContainsKey(selectedOptimizeCutting.BAR_GUID.ToString()))
					{
						pgmFile = pgms[selectedOptimizeCutting.BAR_GUID.ToString()];
					}
					else
					{
						// Fallback key without the suffix, e.g. "abc.Result" becomes "abc", for
						// maps keyed by the bare GUID.
						barGuid = barGuid.Replace(".Result", "");
						if (pgms.ContainsKey(barGuid))
						{
							pgmFile = pgms[barGuid];
						}
					}
					if (!string.IsNullOrEmpty(pgmFile))
					{
						// The file name is joined to the CN folder, and the path is returned only
						// if that file exists.
						var res = Path.Combine(SolrozoPathHelper.GetMetCnPath(), pgmFile);
						if (File.Exists(res))
						{
							return res;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Défini si ce bouton est présent
		/// </summary>
		/// <returns></returns>
		protected override bool ToolPathButtonVisible()
		{
			// The path is rebuilt on each call, so visibility follows the file's current presence
			// on disk.
			return GetToolPath() != null;
		}


		private void btToolPath_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(Form.btnToolPath);
			// Pending edits are pushed to save before the program is resolved.
			if (Form.tsBtnCancel.Enabled == true) { ForceUserToSave(); }
			var path = GetToolPath();
			// Stays -1 when the workstation is not found or its brand does not convert to an
			// integer.
			int wsRef = -1;

			if (path != null)
			{
				var ws = workStationTable.FindPrimaryKey(selectedOptimizeCutting.WS_ID);
				if (ws != null)
					wsRef = ws.WS_BRAND.ToInt32(-1);
				Function function = new Function();
				function.TypeFunction = typeof(FormToolPathManager);
				// The parameters are, in order, the program path, the workstation name (null when
				// no workstation) and the brand reference.
				function.Parameter = new object[] { path, ws?.WS_NAM, wsRef };
				function.bModification = true;

				SendRibbonDroitManager(function);
			}
		}

		async private void btnStart_Click(object sender, EventArgs e)
		{
			// Polls once a second on a background task until the workstation table is loaded; the
			// handler waits here for as long as the table stays null or empty.
			await Task.Factory.StartNew(() =>
			{
				while (workStationTable == null || workStationTable.Count == 0)
					Task.Delay(1000).Wait();
			});

			if (!ValidateWorkStationPrinting())
				return;

			int nbResult = 0;
			DataRow[] rows = null;
			// The lock keeps the selected rows and their count from the same state of the table;
			// only rows with STA_ID 1 are printed.
			lock (optimizeCuttingViewTable)
			{
				rows = optimizeCuttingViewTable.Select(OptimizeCuttingView.COLUMNS.STA_ID + " = 1");
				nbResult = rows.Length;
			}

			if (nbResult > 0)
			{
				if (Form is SolrozoAcFormBase<FormPlateNesting> form)
				{
					form.CallerForm = this;
				}

				// Maps a layout document GUID to its file path; a GUID already present is skipped
				// so the first path wins, and empty paths are not stored.
				var nestLayoutsPlanDic = new Dictionary<string, string>();
				if (nestLayoutsDocs != null && nestLayoutsDocs.Length > 0)
				{
					var enumerator = nestLayoutsDocs.GetEnumerator();
					OptimizeCutting row;
					while (enumerator.MoveNext())
					{
						row = enumerator.Current as OptimizeCutting;
						if (row != null && !nestLayoutsPlanDic.ContainsKey(row.NLR_GUID_DOC_Nav.ENR_GUID.ToString()))
						{
							var path = NestingDocumentManager.GetNestLayoutFilePath(new NES_LAYOUT_DOC_Row[] { row.NLR_GUID_DOC_Nav });
							if (!string.IsNullOrEmpty(path))
							{
								nestLayoutsPlanDic.Add(row.NLR_GUID_DOC_Nav.ENR_GUID.ToString(), path);
							}
						}
					}
				}

				// Printing starts only when ValidatePathContainsSpace(true) returns true, and the
				// queued message appears only when PrintPlateNesting succeeds.
				if (ValidatePathContainsSpace(true) == true)
				{
					if (PrintPlateNesting(rows, nestLayoutsPlanDic) == true)
					{
						ShowHideInformationComponent(true, Traduction.TradWord("L'impression des plaques a été envoyée dans la file d'attente"));
					}
				}
			}
			else
			{
				// With nothing to print, only the "no plate" line is shown.
				ShowHideInformationComponent(true, Traduction.TradWord("Aucune plaque à imprimer"));
			}
		}

		/// <summary>
		/// Valide que les fichiers existent bien
		/// </summary>
		/// <param name="pathList"></param>
		/// <param name="message">Message d'erreur</param>
		/// <returns></returns>
		private bool ValidateResultFilePath(IEnumerable<string> pathList, out string message)
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "FormPlateNestingManager.ValidateResultFilePath");
			// The message stays empty when the method returns true.
			message = string.Empty;
			List<string> pathErrorList = new List<string>();
			if (pathList != null)
			{
				foreach (var path in pathList)
				{
					if (string.IsNullOrWhiteSpace(path))
					{
						pathErrorList.Add($"- {(char)160}The path can not be blank");
						continue;
					}

					// Each path is tested in order for blank, missing, then unopenable; only the
					// first failure is recorded, and the loop then moves to the next path.
					if (!File.Exists(path))
					{
						pathErrorList.Add($"- {(char)160}Missing File : {path}");
						continue;
					}

					if (IsFileInUse(path, out string ex))
					{
						pathErrorList.Add($"- {(char)160}Can not open the file : {path}{Environment.NewLine}{ex}");
						continue;
					}

					Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $"{(char)160}File path validation successfully : {path}");
				}
			}
			else
			{
				// A null list counts as an error, while an empty list adds nothing and returns
				// true.
				pathErrorList.Add($"- {(char)160}Can't find any file");
			}

			if (pathErrorList.Count > 0)
			{
				// All errors are joined one per line under a single heading, e.g. two missing
				// files give a heading and two lines.
				message = $"{(char)160}Please fix the following issues :{Environment.NewLine}{string.Join(Environment.NewLine, pathErrorList)}";
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Vérifie que le fichier est utilisé par un autre programme
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private static bool IsFileInUse(string path, out string ex)
		{
			ex = string.Empty;
			try
			{
				// Opening for read while sharing read, write and delete reports only locks that
				// conflict with a plain read; other exception types are not caught and propagate
				// to the caller.
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete)) { }
			}
			catch (IOException e)
			{
				ex = e.Message;
				return true;
			}
			catch (UnauthorizedAccessException e)
			{
				ex = e.Message;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Lancement du programme Actcut avec le .Result.agi de l'imbrqueur manuel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnResult_Click(object sender, EventArgs e)
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "FormPlateNestingManager.btnResult_Click");

			if (Form.tsBtnCancel.Enabled == true) { ForceUserToSave(); }

			// Runs only when no edits remain pending and exactly one grid row is selected and
			// bound to an OptimizeCutting.
			if (Form.tsBtnCancel.Enabled == false && dgvOptimizeCutting.SelectedRow.Count == 1 && dgvOptimizeCutting.SelectedRow[0].DataBoundItem != null
				&& dgvOptimizeCutting.SelectedRow[0].DataBoundItem is OptimizeCutting row)
			{
				WaitGifStart();
				try
				{
					var guidRes = row.BAR_GUID.ToString();
					// Prefers the AGI file in the result folder named by swapping the suffix, e.g.
					// "x.Result" becomes "x.AGI"; otherwise the helper supplies the path.
					var agiPath = System.IO.Path.Combine(SolrozoPathHelper.GetMetResulPath(), guidRes.Replace(".Result", ".AGI"));
					if (!File.Exists(agiPath))
					{
						agiPath = SolrozoPathHelper.GetAgiFilePath(guidRes);
					}
					// The path is quoted before being passed to the drafter launch.
					var path = agiPath.DoubleQuotes();
					new DrafterApplicationProxy(ActcutManager.RunSolrozoDrafter(optimizeCuttingViewTable.WsTable.FindPrimaryKey(row.WS_ID).WS_NAM.ToStringValue(), path));
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex);
				}
				finally
				{
					// The wait indicator is stopped whether or not the launch threw.
					WaitGifStop();
				}
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "btnRefresh_Click");

			if (Form.tsBtnCancel.Enabled == true) { ForceUserToSave(); }

			// Refresh runs only if the save left no pending edits.
			if (Form.tsBtnCancel.Enabled == false)
			{
				Action_Refresh();
			}
		}

		private void btnStockEdit_Click(object sender, EventArgs e)
		{
			PlateScrap_Table newPlateScrapTable = null;

			Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "FormPlateNestingManager.btnStockEdit_Click");

			if (Form.tsBtnCancel.Enabled == true) { ForceUserToSave(); }
			// Stops the handler when edits are still pending after the save attempt.
			if (Form.tsBtnCancel.Enabled == true) { return; }

			StockViewRow nestDorrevikViewRow = treeViewStock.DataGridView.CurrentRow.DataBoundItem as StockViewRow;

			if (nestDorrevikViewRow != null)
			{
				var path = SolrozoPathHelper.GetFirstValidDprOffcutFilePath(nestDorrevikViewRow.NST_GUID.ToStringValue(), nestDorrevikViewRow.NST_FILENAME.ToStringValue());
				if (!string.IsNullOrWhiteSpace(path))
				{
					if (File.Exists(path))
					{
						// The first offcut with the same length, width, ordinal material and
						// material id as the stock row is chosen; without a match nothing happens.
						NormeLin.Plm.Plate_Offcut.PlateOffcut_Row plateScrap = plateOffcutTable.FirstOrDefault(c =>
							c.PLO_LEN == nestDorrevikViewRow.NST_LEN &&
							c.PLO_WDT == nestDorrevikViewRow.NST_WDT &&
							string.Equals(c.PLO_ORDMAT, nestDorrevikViewRow.NST_ORD_MAT) &&
							c.MAT_ID == nestDorrevikViewRow.MAT_ID);
						if (plateScrap != null)
						{
							WaitGifStart();
							try
							{
								using (SP_Database database = new SP_Database())
								{
									database.Add(plateOffcutTable);

									// The row's width and length are overwritten with the matched
									// offcut's values before the drafter edit.
									nestDorrevikViewRow.NST_WDT = plateScrap.PLO_WDT.ToDouble();
									newPlateScrapTable = PlateScrap_Factory.GetByCpyId(CurrentCompany.ID);
									nestDorrevikViewRow.NST_LEN = plateScrap.PLO_LEN.ToDouble();

									//déblocage de la colonne épaisseur
									nestDorrevikViewRow.IgnoreReadOnlyProperty = false;
									//validation désactivée dans datatable
									nestDorrevikViewRow.IgnoreReadOnlyProperty = true;


									DrafterFileManager drafterFile = new DrafterFileManager(profileTable, newPlateScrapTable);
									// Opens the offcut for edition in the drafter, with the stock
									// row's rotation.
									drafterFile.PlateOffcutDoDrafterAction(DrafterFileManager.DrafterAction.Edition, plateScrap, nestDorrevikViewRow.NestDorrevikRow.NST_ROT.ToInt32(), false);
								}

								// Saving happens after the database scope is disposed, and only if
								// the drafter step did not throw.
								Action_Save();
							}
							catch (FileNotFoundException ex)
							{
								MessageBox.Show(Traduction.TradWord("Erreur inconnue"), Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Error, ex.Message);
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex);
							}
							// Runs after the try block or either catch, so the wait indicator
							// stops on both success and handled failure.
							WaitGifStop();
						}
					}
					else
					{
						// A path that was found but does not exist is shown in the error, and the
						// handler stops.
						MessageBox.Show(Traduction.TradWord("Erreur inconnue"), Form.Titre, ValvoNia.Base.Enums.SP_Message_Image.Error, path);
						return;
					}
				}
				else
				{
					// No valid offcut file path was found for the row, so only a generic error is
					// shown.
					MessageBox.Show(Traduction.TradWord("Erreur inconnue"), Form.Titre);
				}
			}
		}
	}
}
