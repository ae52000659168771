/*
 * Applies nesting results to a list of materials, deletes their nesting files, and wires the
 * form's buttons to their handlers. ApplyNestingResults first applies the nestings. It then either
 * marks each material as nested, or, for results from AGI files, reconciles dates and runs
 * denesting for each material. DeleteNestingFiles picks its path from
 * ActcutManager.DetectedVersion: either a background worker that deletes AGI files per workstation
 * group, or a cleaner that runs over the collected nest file names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Processes.Plm.Met;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
	{
		/// <summary>
		/// ApplyNestings runs before any per-material step, so stage updates and date checks see
		/// the applied results; save adds one final Action_Save after all other work.
		/// </summary>
		private void ApplyNestingResults(List<MaterialData> materials, bool fromAgiFiles, bool save)
		{
			List<PlateNesting> plateNestings = null;
			ApplyNestings(materials);
			bool datesChanged = false;
			foreach (MaterialData material in materials)
			{
				if (!fromAgiFiles)
				{
					// Without AGI files, each material moves to the Nested stage using the
					// NestBarRow of every optimize-cutting entry.
					PlateNestingHelper.UpdateStage(material, SolrozoConstants.PlateNesting.NestingStage.Nested, optimizeCuttingViewTable.OptimizeCuttingList.Select(oc => oc.NestBarRow).ToList(), nestbarToolTable, -1);
				}
				else
				{
					// A new filter object per material carries that material's AGI file date into
					// both the Exists predicate and the ForEach action.
					FormPlateNestingManager.aho dateFilter = new FormPlateNestingManager.aho();
					dateFilter.agiDateModif = PlateNestingHelper.GetAgiFileDate(material);
					plateNestings = material.PlateNestings;
					if (plateNestings != null && plateNestings.Exists(dateFilter.acas))
					{
						plateNestings.ForEach(dateFilter.acat);
						datesChanged = true;
					}
				}
			}
			// The date update runs once for the whole list, and only if at least one material had
			// a matching nesting.
			if (datesChanged)
			{
				PlateNestingHelper.UpdateAgiFileDateUTC(materials, optimizeCuttingViewTable);
			}
			if (fromAgiFiles)
			{
				currentNestingPreviewPanel.UpdateTvOutils();
				// Denesting needs a non-empty autoNestingOffcuts set, and the logged count is the
				// number of offcuts, not of materials.
				if (autoNestingOffcuts != null && autoNestingOffcuts.Count > 0)
				{
					// Under V10000, a nestDorrevikTable row with a negative NST_ID makes the form
					// save before denesting starts.
					if (ActcutManager.DetectedVersion == ActcutVersion.V10000 && nestDorrevikTable.Any(item => item.NST_ID.ToInt32() < 0))
					{
						Action_Save();
					}
					Log.WriteLog(LogEventType.Message, global::aps.aicm(432248) + autoNestingOffcuts.Count, "", "");
					foreach (MaterialData material in materials)
					{
						// Denesting runs once for each material's root name, with the same autoNestingOffcuts
						// set and nestBarTable.
						UpdateAgiFile(false, autoNestingOffcuts, nestBarTable, applyDenesting: true, material.GetRootName());
					}
				}
				else
				{
					Log.WriteLog(LogEventType.Message, global::aps.aicm(432294), "", "");
				}
			}
			if (save)
			{
				Action_Save();
			}
		}

		private void DeleteNestingFiles(List<MaterialData> materials)
		{
			// This path returns after the worker, so the materials' PlateNestings lists are not
			// cleared here.
			if (ActcutManager.DetectedVersion == ActcutVersion.V10000)
			{
				BackGroundWorkerForm backGroundWorkerForm = new BackGroundWorkerForm(false, false, false)
				{
					LogModeAutoClose = true,
					Text = global::aps.aicm(436041),
					WorkerSupportsCancellation = false
				};
				// The handler is detached and the form disposed in finally, so an exception from
				// RunWorkerAsync still releases them.
				backGroundWorkerForm.DoWork += DeleteAgiFilesDoWork;
				try
				{
					backGroundWorkerForm.RunWorkerAsync(materials);
				}
				finally
				{
					if (backGroundWorkerForm != null)
					{
						backGroundWorkerForm.DoWork -= DeleteAgiFilesDoWork;
						backGroundWorkerForm.Dispose();
					}
				}
				return;
			}
			// Names are gathered before each list is cleared, since clearing first would leave
			// nothing to collect; Distinct works per material, so a name shared by two materials
			// is added twice.
			List<string> nestFileNames = new List<string>();
			foreach (MaterialData material in materials)
			{
				if (material.PlateNestings != null && material.PlateNestings.Count() > 0)
				{
					nestFileNames.AddRange(material.PlateNestings.Select(FormPlateNestingManager.afv.abqv.abxk).Distinct());
				}
				List<PlateNesting> plateNestings = material.PlateNestings;
				if (plateNestings != null)
				{
					plateNestings.Clear();
				}
			}
			PlateNestingCleaner cleaner = new PlateNestingCleaner(nestFileNames, false, false);
			try
			{
				// The cleaner's filter comes from nestingRow's MEF_ID and is set before Run.
				cleaner.MefIdFilter = nestingRow.MEF_ID.ToInt32();
				cleaner.Run();
			}
			finally
			{
				if (cleaner != null)
				{
					cleaner.Dispose();
				}
			}
		}

		private void DeleteAgiFilesDoWork(object sender, DoWorkEventArgs e)
		{
			// Any argument other than a List<MaterialData> ends the work without deleting
			// anything.
			List<MaterialData> materials = e.Argument as List<MaterialData>;
			if (materials != null)
			{
				BackGroundWorkerForm worker = (BackGroundWorkerForm)sender;
				// One proxy is built per WsId group from its first member's WsName, and every
				// material in that group is deleted through it.
				IEnumerable<IGrouping<int, MaterialData>> groups = materials.GroupBy(md => md.WsId);
				int progress = 1;
				foreach (IGrouping<int, MaterialData> group in groups)
				{
					if (worker.CancellationPending)
					{
						return;
					}
					AgiApplicationProxy proxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(group.First().WsName, null));
					if (proxy != null)
					{
						foreach (MaterialData material in group.ToList())
						{
							if (worker.CancellationPending)
							{
								// A cancel ends only the current group; the outer check then
								// returns before the next group starts.
								break;
							}
							proxy.Obj.DeleteAgiFiles(material.GetRootName());
							// progress counts across all groups, so with 3 materials the reports
							// are 33, 66 and 100 after integer division.
							worker.ReportProgress(100 * progress / materials.Count);
							progress++;
						}
					}
				}
			}
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.btnManageOffcuts.Click += btnOffCutsManager_Click;
			base.Form.btnToolPath.Click += btToolPath_Click;
			base.Form.btnPalletization.Click += btnPalletization_Click;
			base.Form.btnPlateOffcutsManager.Click += btnFolderManaging_Click;
			base.Form.btnUpdateReport.Click += btnUpdateReport_Click;
			base.Form.btnPartDrafter.Click += OnOpenIniFile;
			base.Form.btnDocViewerPrintAll.Click += btnDocViewerPrintAll_Click;
			base.Form.btnRegenerateDpr.Click += DgvPartRowActionDrafterAddSelectedRowButton;
			base.Form.btnStandardGaps.Click += btnStandardGaps_Click;
			base.Form.btnNestingDrafter.Click += btnNestingDrafter_Click;
			base.Form.btnDocViewer.Click += btnDocViewer_Click;
			base.Form.btnOpenIniFolder.Click += DgvPartRowActionOpenTreatmentRowButton;
			base.Form.bgwfLoad.RunWorkerCompleted += WorkQueue_RunWorkerCompleted;
			base.Form.btnImportOffcuts.Click += tsBtnUseOffCut_Click;
			base.Form.btnOpenDprFolder.Click += gDrdDetailEdit_Click;
			base.Form.btnPathFinder.Click += btnPathFinder_Click;
		}

		/// <summary>
		/// Handlers are detached after base.UnhandleEvents, in an order different from
		/// HandleEvents.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			base.Form.btnManageOffcuts.Click -= btnOffCutsManager_Click;
			base.Form.btnDocViewer.Click -= btnDocViewer_Click;
			base.Form.btnStandardGaps.Click -= btnStandardGaps_Click;
			base.Form.btnToolPath.Click -= btToolPath_Click;
			base.Form.btnRegenerateDpr.Click -= DgvPartRowActionDrafterAddSelectedRowButton;
			base.Form.btnNestingDrafter.Click -= btnNestingDrafter_Click;
			base.Form.btnUpdateReport.Click -= btnUpdateReport_Click;
			base.Form.btnImportOffcuts.Click -= tsBtnUseOffCut_Click;
			base.Form.bgwfLoad.RunWorkerCompleted -= WorkQueue_RunWorkerCompleted;
			base.Form.btnPathFinder.Click -= btnPathFinder_Click;
			base.Form.btnPlateOffcutsManager.Click -= btnFolderManaging_Click;
			base.Form.btnPalletization.Click -= btnPalletization_Click;
			base.Form.btnDocViewerPrintAll.Click -= btnDocViewerPrintAll_Click;
			base.Form.btnPartDrafter.Click -= OnOpenIniFile;
		}

		protected override void Open(string Key)
		{
			base.Open(Key);
			// abpi runs only after base.Open has handled Key.
			abpi();
		}
	}
}
