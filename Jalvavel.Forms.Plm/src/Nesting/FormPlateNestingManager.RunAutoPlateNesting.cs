/*
 * Runs the external nesting engines for one material and folds their results back into the plate
 * nesting manager. RunAutoPlateNesting wraps an AutoPlateNesting job in a FormProcess worker and
 * returns the plate nestings held by its scope object. AutoBarExplosion and AutoManualNesting
 * launch the nester or path finder application, directly in a 32-bit process or through
 * WaitRunSolrozoProcess in a 64-bit one. Both compare nesting infos captured before the run with
 * the state after it: on a change or a forced run they back up the Agi file and save, otherwise
 * they restore the backup. They share the nesterRunning and optimisationMessages fields, which
 * each run resets and reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms.Base;
using Jalvavel.Processes.Plm.Met;
using MessageBox = ElnoRa.MessageBox;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.Forms.Plm.Nesting;

public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
{
	/// <summary>
	/// Returns null when the job throws before anything assigns plateNestings on the scope; the
	/// exception is shown to the user instead of propagating.
	/// </summary>
	private List<PlateNesting> RunAutoPlateNesting(List<MaterialData> materials, int processOption, bool processFlag)
	{
		// Owner, job and result live in one scope object, so the completion handler subscribed
		// below works on the same state this method returns from.
		AutoPlateNestingScope state = new AutoPlateNestingScope();
		state.owner = this;
		state.plateNestings = null;
		try
		{
			state.autoPlateNesting = new AutoPlateNesting(((Nesting_Base_Row)nestingRow).NES_ID.ToInt32(0), nestingRow.NES_BON.ToInt32(0), processOption, SolrozoPathHelper.GetMetResulPath(), materials, processFlag, bradavanMaterialEquality);
			try
			{
				FormProcess formProcess = new FormProcess(state.autoPlateNesting, false, true, false, false);
				try
				{
					formProcess.RunWorkerCompleted += state.OnAutoPlateNestingCompleted;
					formProcess.RunWorkerAsync();
					// Offcuts are copied from the job here, after RunWorkerAsync returns and
					// before the outer finally block disposes the job.
					autoNestingOffcuts = state.autoPlateNesting.SolrozoOffcutList;
				}
				finally
				{
					if (formProcess != null)
					{
						((IDisposable)formProcess).Dispose();
					}
				}
			}
			finally
			{
				if (state.autoPlateNesting != null)
				{
					((IDisposable)state.autoPlateNesting).Dispose();
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex);
		}
		return state.plateNestings;
	}

	/// <summary>
	/// Returns true only when an exception was caught, with cancellation logged and any other error
	/// shown; normal completion and a missing nest file both return false.
	/// </summary>
	private bool AutoBarExplosion(MaterialData materialData, bool force = false)
	{
		Log.WriteLog(LogEventType.Information, "Action_AutoBarExplosion", "");
		try
		{
			NesterApplicationProxy nesterApplicationProxy = new NesterApplicationProxy(ActcutManager.GetNesterApplicationInstance(materialData.WsName));
			string text = string.Empty;
			// On Solrozo12 the engine gets the material's base file name and the material object
			// itself; otherwise it needs the full nest file path under the Met result folder,
			// which must already exist.
			if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12)
			{
				text = materialData.GetFileBaseName();
				nesterApplicationProxy.Obj.MaterialData = materialData;
				optimisationMessages = string.Empty;
				nesterApplicationProxy.Error += AddDebugMessage;
			}
			else
			{
				text = Path.Combine(SolrozoPathHelper.GetMetResulPath(), materialData.GetFileName());
				if (!File.Exists(text))
				{
					MessageBox.Show(Traduction.TradWord("fichier Nest inexistant"), base.Form.Titre, SP_Message_Image.Warning, text);
					return false;
				}
			}
			// Built before the run so that IsEqual afterwards tells whether the engine changed the
			// nesting infos for this path.
			NestingInfosListComparer nestingInfosListComparer = new NestingInfosListComparer(text);
			// A 32-bit process calls the engine's Run directly, while a 64-bit process goes
			// through WaitRunSolrozoProcess with the same quoted path.
			if (!Environment.Is64BitProcess)
			{
				((IActcutBaseApplication)nesterApplicationProxy.Obj).Run(text.DoubleQuotes());
			}
			else
			{
				ActcutManager.WaitRunSolrozoProcess(text.DoubleQuotes(), true, nesterApplicationProxy);
			}
			// nesterRunning is cleared after the run and set again only when a change or a forced
			// run is processed.
			nesterRunning = false;
			if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12)
			{
				// Unsubscribing after the run keeps repeated calls from attaching AddDebugMessage
				// more than once.
				nesterApplicationProxy.Error -= AddDebugMessage;
			}
			if (!nestingInfosListComparer.IsEqual(text) || force)
			{
				nesterRunning = true;
				AgiApplicationProxy agiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(materialData.WsName));
				try
				{
					dgvOptimizeCutting.OnProcessStarting();
					_scrapValidation = true;
					List<MaterialData> list = new List<MaterialData> { materialData };
					Stopwatch stopwatch = new Stopwatch();
					stopwatch.Start();
					((IAgiApplication)agiApplicationProxy.Obj).ReadAgiFiles(list, SolrozoPathHelper.GetMetResulPath(), CurrentUser.Name.Trim(), true, SolrozoHelper.ForceBarExplosion());
					// The logged duration covers only ReadAgiFiles, since the stopwatch starts
					// just before it.
					Log.WriteLog(LogEventType.ApplicationEvent, $"Durée de la génération Agi : {stopwatch.Elapsed.TotalMilliseconds}ms", "");
					ApplyNestings(list);
					_scrapValidation = false;
					dgvOptimizeCutting.OnProcessEnding();
					FocusOptimizeCuttingTab();
					if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12 && force)
					{
						agiApplicationProxy.Obj.GenerateAgiPreview(list);
					}
				}
				finally
				{
					// _scrapValidation still being true means an exception left the try block
					// after OnProcessStarting and before the normal OnProcessEnding call, so the
					// grid's process state is ended here instead.
					if (_scrapValidation)
					{
						_scrapValidation = false;
						dgvOptimizeCutting.OnProcessEnding();
					}
					if (agiApplicationProxy != null)
					{
						((IDisposable)agiApplicationProxy).Dispose();
					}
				}
				// The modification date is stamped only when the Cancel button is disabled.
				if (!base.Form.tsBtnCancel.Enabled)
				{
					((Row)nestingRow).DATM = DateTime.Now;
				}
				this.agiFiManager.BackupAgiFile(materialData);
				if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12)
				{
					Action_Save();
				}
				else
				{
					// A second comparer is built from the same path after the run, so the set
					// difference in DeleteObsoleteNestFiles yields infos that existed before and
					// are gone now.
					DeleteObsoleteNestFiles(materialData, nestingInfosListComparer, new NestingInfosListComparer(text));
					List<PlateNesting> plateNestings = materialData.PlateNestings;
					if (plateNestings != null && plateNestings.Count > 0)
					{
						// The stage update runs only when at least one plate nesting has reached
						// DefinePieces or beyond, and it receives the NestBar row of every
						// optimize cutting row; the tool tree is refreshed only when it reports
						// true.
						if (materialData.PlateNestings.Any((PlateNesting pn) => pn.Stage >= NestingStage.DefinePieces))
						{
							if (PlateNestingHelper.UpdateStage(materialData, NestingStage.DefinePieces, optimizeCuttingViewTable.OptimizeCuttingList.Select((OptimizeCutting oc) => oc.NestBarRow).ToList(), nestbarToolTable, -1))
							{
								currentNestingPreviewPanel.UpdateTvOutils();
							}
						}
					}
				}
			}
			else
			{
				// When nothing changed, pending recalculation flags are cleared on rows whose Solrozo
				// bar id equals their own bar id.
				if (materialData.AgiSyncFileStatus == AgiFileStatus.WaitingAutoExplosion || materialData.AgiSyncFileStatus == AgiFileStatus.WaitingExplosionCheck)
				{
					foreach (OptimizeCutting item in optimizeCuttingViewTable.OptimizeCuttingList.Where((OptimizeCutting oc) => oc.DES_BARIDSolrozo == ((NestBar_Row)oc.NestBarRow).BAR_ID).ToList())
					{
						((OptimizeCuttingViewRow)item).BAR_NEED_RECALC = null;
						// The flag is cleared on both the view row, as null, and its NestBar row,
						// as 0.
						item.NestBarRow.BAR_NEED_RECALC = 0;
					}
				}
				// The unchanged branch restores the Agi backup, whereas the changed branch takes a
				// new one.
				this.agiFiManager.RestoreBackup(materialData);
			}
			// Messages gathered during the run are shown once and then cleared, so a later run
			// starts empty.
			if (optimisationMessages != string.Empty)
			{
				MessageBox.Show(optimisationMessages, Traduction.TradWord("Résultat de l'optimisation"));
				optimisationMessages = string.Empty;
			}
		}
		catch (OperationCanceledException ex)
		{
			Log.WriteLog(ex, "Action_AutoBarExplosion", "", false);
			return true;
		}
		catch (Exception ex2)
		{
			MessageBox.Show(ex2);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Failed deletions are logged one by one and then reported together in a single message
	/// listing the plate names.
	/// </summary>
	private void DeleteObsoleteNestFiles(MaterialData materialData, NestingInfosListComparer previousInfos, NestingInfosListComparer currentInfos)
	{
		string text = string.Empty;
		foreach (NestingInfos nestingInfo in previousInfos.CurrentInfos.Except(currentInfos.CurrentInfos))
		{
			if (materialData.PlateNestings != null)
			{
				PlateNesting plateNesting = materialData.PlateNestings.FirstOrDefault((PlateNesting p) => p.Key == nestingInfo.Code);
				if (plateNesting != null)
				{
					// The nest file name comes from the plate name with .vmt replaced by .nst, so
					// P1.vmt becomes P1.nst in the Met result folder.
					string path = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name.Replace(".vmt", ".nst"));
					if (!SolrozoHelper.TryDeleteFile(path))
					{
						text = text + plateNesting.Name + Environment.NewLine;
						Log.WriteLog(LogEventType.Information, "Erreur lors de suppression du fichier : " + path, "");
					}
				}
			}
		}
		if (!string.IsNullOrEmpty(text))
		{
			MessageBox.Show(Traduction.TradWord("Des fichiers n'ont pas pu être supprimés sur le serveur") + "," + Traduction.TradWord("ils ne sont plus utilisés mais il est recommandé de les supprimer manuellement") + Environment.NewLine + Environment.NewLine + text, Traduction.TradWord("Suppression de fichiers"));
		}
	}

	/// <summary>
	/// Unlike AutoBarExplosion it has no return value; any error is shown and swallowed.
	/// </summary>
	private void AutoManualNesting(MaterialData materialData, bool force = false)
	{
		Log.WriteLog(LogEventType.Information, "Action_AutoManualNesting", "");
		// Cleared before the run; it is set to true only in the changed or forced branch.
		nesterRunning = false;
		try
		{
			PathFinderApplicationProxy pathFinderApplicationProxy = new PathFinderApplicationProxy(ActcutManager.GetPathFinderApplicationInstance(materialData.WsName));
			string text = string.Empty;
			bool forceSave = false;
			bool flag = false;
			if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12)
			{
				autoNestingOffcuts = new List<string>();
				// On Solrozo12 both flags are set, so the change check at the next comparison is
				// always passed and a save always happens.
				forceSave = force = true;
				// On Solrozo12 the engine receives the selected bar Guids instead of a nest file
				// path.
				text = GetSelectedBarGuids(materialData);
				optimisationMessages = string.Empty;
				pathFinderApplicationProxy.Error += ShowDebug;
				pathFinderApplicationProxy.SolrozoMessage += TestMachineLoadingStatus;
			}
			else
			{
				text = Path.Combine(SolrozoPathHelper.GetMetResulPath(), materialData.GetFileName());
			}
			NestingInfosListComparer nestingInfosListComparer = new NestingInfosListComparer(text);
			if (!Environment.Is64BitProcess)
			{
				((IActcutBaseApplication)pathFinderApplicationProxy.Obj).Run(text.DoubleQuotes());
			}
			else
			{
				ActcutManager.WaitRunSolrozoProcess(text.DoubleQuotes(), true, pathFinderApplicationProxy);
			}
			if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12)
			{
				pathFinderApplicationProxy.SolrozoMessage -= TestMachineLoadingStatus;
				pathFinderApplicationProxy.Error -= ShowDebug;
			}
			if (!nestingInfosListComparer.IsEqual(text) || force)
			{
				nesterRunning = true;
				// On Solrozo12 forceSave makes this save happen whatever UpdateStage returns, and
				// the save inside the following Solrozo12 block runs as well, so Action_Save is
				// called twice there.
				if (UpdateStage(materialData, NestingStage.DefinePieces, -1) || forceSave)
				{
					Action_Save();
				}
				this.agiFiManager.BackupAgiFile(materialData);
				if (ActcutManager.DetectedVersion == ActcutVersion.Solrozo12)
				{
					flag = true;
					Action_Save();
				}
			}
			else
			{
				this.agiFiManager.RestoreBackup(materialData);
			}
			if (optimisationMessages != string.Empty)
			{
				MessageBox.Show(optimisationMessages, Traduction.TradWord("Résultat de l'optimisation"));
				optimisationMessages = string.Empty;
			}
			aboe();
			if (flag)
			{
				// flag is only set on the Solrozo12 path, so NestBar generation happens only there.
				if (materialData.PlateNestings.Any((PlateNesting pn) => pn.Stage == NestingStage.DefinePieces))
				{
					Log.WriteLog(LogEventType.Information, "Action_AutoManualNesting, generate NestBar : " + materialData.PlateNestings.Count, "");
					// NestBar generation passes autoNestingOffcuts, which was set to a new list at
					// the start of the Solrozo12 path, together with the material's root name.
					UpdateAgiFile(false, autoNestingOffcuts, nestBarTable, true, materialData.GetRootName());
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex);
		}
	}

	/// <summary>
	/// Only selected rows whose BAR_GUID text starts with the material's bar prefix are kept,
	/// joined with semicolons: two matching rows give "g1;g2", and no match gives an empty string.
	/// </summary>
	private string GetSelectedBarGuids(MaterialData materialData)
	{
		List<string> list = new List<string>();
		foreach (DataGridViewRow dataGridViewRow in dgvOptimizeCutting.Rows)
		{
			if (dataGridViewRow.Selected)
			{
				OptimizeCutting optimizeCutting = dataGridViewRow.DataBoundItem as OptimizeCutting;
				if (((OptimizeCuttingViewRow)optimizeCutting).BAR_GUID.ToString().StartsWith(materialData.GetBarPrefix()))
				{
					list.Add(((OptimizeCuttingViewRow)optimizeCutting).BAR_GUID.ToString());
				}
			}
		}
		return string.Join(";", list.ToArray());
	}
}
