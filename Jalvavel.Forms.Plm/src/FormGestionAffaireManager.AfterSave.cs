/*
 * Runs the after-save, before-cancel, cancel, before-close and first-show steps of the form
 * manager, all driven by the shared level fields topLevel, currentLevel and openLevel. After a
 * save, the branch for the active level detaches the selection-update handler if a refresh was
 * running, adjusts locks, refreshes the selected row and pushes any pending entity lists to
 * UpdateFabEnvGroups or UpdateGrpsPrtls, before a shared cleanup clears lock state and redraws.
 * BeforeCancel stores the current grid row in savedRowIndex, which Cancel reads after rebinding to
 * put the cursor back, clamped to the last row. BeforeClose aborts previews, disposes helpers,
 * saves the selection and cancels the background loaders.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Microsoft.Win32;
using Enums = ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
	#region " FormGestionAffaireManager "

	/// <summary>Represents the class responsible to manager the form <see cref="FormGestionAffaire"/>.</summary>
	public sealed partial class FormGestionAffaireManager : Data.FormStandardManager<FormGestionAffaire>, Processes.Plm.PartAction.IPartActionContext, Processes.Plm.AssemblyAction.IAssemblyActionContext
	{
		#region " Private Methode "

		protected override void AfterSave()
		{
			// A Contract top level dispatches on currentLevel and a Phase top level on openLevel;
			// any other top level goes straight to the shared cleanup at the end.
			switch (topLevel)
			{
				case ValvoNia.Base.Enums.TopLevel.Contract:
					switch (currentLevel)
					{
						case ValvoNia.Base.Enums.Level.Project:

							if (projectTable != null)
							{
								if (refreshing)
								{
									// Each level detaches OnNeedUpdateSelection only while refreshing is set, then clears
									// refreshing, so a second save never removes the handler twice and
									// the flag stays in step with the subscription.
									projectTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							ReleaseActionLocks();
							break;

						case ValvoNia.Base.Enums.Level.Drawing:

							if (drawingTable != null)
							{
								if (refreshing)
								{
									drawingTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							ReleaseActionLocks();
							// Pending statuses take precedence and go through in Master mode;
							// pending job details go through in Assembly mode only when no
							// statuses are pending, so one save never pushes both lists.
							if (pendingStatuses != null && pendingStatuses.Count > 0)
							{
								UpdateFabEnvGroups(pendingStatuses, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Master);
							}
							else if (pendingJobDets != null && pendingJobDets.Count > 0)
							{
								UpdateFabEnvGroups(pendingJobDets, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Assembly);
							}

							break;

						case ValvoNia.Base.Enums.Level.Assembly:

							if (assemblyViewTable != null)
							{
								if (refreshing)
								{
									assemblyViewTable.DeleteNeedUpdate();
									assemblyViewTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							RefreshSelectedAssemblyRow();

							if (currentAssemblyView != null)
							{
								// The ID is turned into text and then parsed with Convert.ToInt32,
								// and an ID of -1 skips the Set, so assemblyElement keeps whatever
								// it held before.
								if (Convert.ToInt32(currentAssemblyView.ASS_ID.ToString()) != -1)
								{
									assemblyElement.Set(currentAssemblyView.ASS_NAM.ToString(), ValvoNia.Base.ProjectGuid.Null, Convert.ToInt32(currentAssemblyView.ASS_ID.ToString()));
								}
							}

							// Assemblies are pushed in Master mode with -1 as the scope; drawings
							// are pushed only when no assemblies are pending, in Assembly mode,
							// scoped to drawingElement's ID or to -1 when drawingElement is null.
							if (pendingAssemblies != null && pendingAssemblies.Count > 0)
							{
								UpdateFabEnvGroups(pendingAssemblies, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Master, -1, false);
							}
							else if (pendingDrawings != null && pendingDrawings.Count > 0)
							{
								UpdateFabEnvGroups(pendingDrawings, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Assembly, drawingElement?.ID ?? -1, false);
							}

							break;

						case ValvoNia.Base.Enums.Level.Part:
							if (partViewTable != null)
							{
								if (refreshing)
								{
									partViewTable.DeleteNeedUpdate();
									partViewTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							if (Param.AlertPartProduction)
							{
								// Guarded by the same setting as the subscription, so the handler
								// is removed only when the production alert is enabled; partViewTable is
								// dereferenced here without the null check used above.
								partViewTable.GetPartTable().PartUpdateProduction -= PartTable_PartUpdateProduction;
							}
							// When an assembly is selected (ID not -1) and its lock is free, the
							// lock is marked SetDirty; a lock that already has another type is
							// left unchanged.
							if (assemblyElement.ID != -1)
							{
								if (lockManager.AssemblyLock.LockType == LockType.None)
								{
									lockManager.AssemblyLock.SetTypeLock(LockType.SetDirty);
								}
							}

							// After a save with the data set loaded, BradavanUsi is reset to null
							// on the part row behind every part view row; rows where it is already
							// null are skipped.
							if (dataSetLoaded)
							{
								foreach (PartView_Row pr in partViewTable)
								{
									if (pr.GetPartRow().BradavanUsi != null)
									{
										pr.GetPartRow().BradavanUsi = null;
									}
								}
							}
							RefreshSelectedPartRow();
							if (currentPartView != null)
							{
								if (Convert.ToInt32(currentPartView.PCE_ID.ToString()) != -1)
								{
									partElement.Set(currentPartView.PCE_NAM.ToString(), ValvoNia.Base.ProjectGuid.Null, Convert.ToInt32(currentPartView.PCE_ID.ToString()));
								}
							}
							// Pending projects take precedence with -1 as the scope; contracts are
							// used only when the list holds at least one non-null entry, so a list
							// of two nulls is skipped, and they are scoped to assemblyElement's
							// ID.
							if (pendingProjects != null && pendingProjects.Count > 0)
							{
								UpdateGrpsPrtls(pendingProjects, -1, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Master);
							}
							else if (pendingContracts != null && pendingContracts.Count > 0)
							{
								if (!pendingContracts.All(pr => pr == null))
								{
									UpdateGrpsPrtls(pendingContracts, assemblyElement?.ID ?? -1, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Assembly);
								}
							}
							LoadPartAdditionals();
							break;
					}
					break;

				case ValvoNia.Base.Enums.TopLevel.Phase:
					switch (openLevel)
					{
						case ValvoNia.Base.Enums.Level.Phase:

							if (phaseTable != null)
							{
								if (refreshing)
								{
									phaseTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							break;

						case ValvoNia.Base.Enums.Level.Job:
							if (jobTable != null)
							{
								if (refreshing)
								{
									jobTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							break;

						case ValvoNia.Base.Enums.Level.JobDet:

							if (jobDetTable != null)
							{
								if (refreshing)
								{
									jobDetTable.NeedUpdateSelection -= OnNeedUpdateSelection;
									refreshing = false;
								}
							}
							break;
					}
					break;
			}
			// Shared cleanup for every branch: the drawing lookup is dropped, edit lock IDs and
			// the lock manager are cleared, the trees are rebuilt and focus returns to the form.
			drawingLookupTable = null;
			editLockIds.Clear();
			lockManager.Clear();
			RefreshTrees();
			Form.Focus();
			drw();
		}

		protected override void BeforeCancel()
		{
			// Records the index of the current row of the active level's grid in savedRowIndex for
			// Cancel; when no row is current, savedRowIndex keeps its earlier value.
			switch (currentLevel)
			{
				case ValvoNia.Base.Enums.Level.Contract:

					if (Form.dgvContract.CurrentRow != null)
					{
						savedRowIndex = Form.dgvContract.CurrentRow.Index;
					}
					break;

				case ValvoNia.Base.Enums.Level.Project:

					if (Form.dgvProject.CurrentRow != null)
					{
						savedRowIndex = Form.dgvProject.CurrentRow.Index;
					}

					break;

				case ValvoNia.Base.Enums.Level.Drawing:

					if (Form.dgvDrawing.CurrentRow != null)
					{
						savedRowIndex = Form.dgvDrawing.CurrentRow.Index;
					}

					break;

				case ValvoNia.Base.Enums.Level.Assembly:

					if (Form.dgvAssembly.CurrentRow != null)
					{
						savedRowIndex = Form.dgvAssembly.CurrentRow.Index;
					}
					break;

				case ValvoNia.Base.Enums.Level.Part:

					if (Form.dgvPart.CurrentRow != null)
					{
						if (Form.dgvPart.CurrentRow.DataBoundItem is PartView_Row)
						{
							// This break leaves the switch, so a part row that belongs to a
							// sub-assembly does not overwrite savedRowIndex.
							if (((PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem).RowIsPartOfSubAssembly)
							{
								break;
							}
						}

						savedRowIndex = Form.dgvPart.CurrentRow.Index;
					}
					break;
			}
		}

		protected override void Cancel()
		{
			switch (currentLevel)
			{
				case ValvoNia.Base.Enums.Level.Contract:

					Form.bsContractTable.ResetBindings(false);
					// The saved row is selected when it is in range and above 0; an index past the
					// end selects the last row. For example, with 5 rows and savedRowIndex 7, row
					// 4 becomes current, while savedRowIndex 0 matches neither branch and leaves
					// the current cell as it is.
					if (Form.dgvContract.Rows.Count > savedRowIndex && savedRowIndex > 0)
					{
						Form.dgvContract.CurrentCell = Form.dgvContract.Rows[savedRowIndex].Cells["csInfoContract"];
					}
					else if (Form.dgvContract.Rows.Count <= savedRowIndex && Form.dgvContract.Rows.Count > 0)
					{
						Form.dgvContract.CurrentCell = Form.dgvContract.Rows[Form.dgvContract.Rows.Count - 1].Cells["csInfoContract"];
					}
					break;

				case ValvoNia.Base.Enums.Level.Project:

					Form.bsProjectTable.ResetBindings(false);
					if (Form.dgvProject.Rows.Count > savedRowIndex && savedRowIndex > 0)
					{
						Form.dgvProject.CurrentCell = Form.dgvProject.Rows[savedRowIndex].Cells["csInfoProject"];
					}
					else if (Form.dgvProject.Rows.Count <= savedRowIndex && Form.dgvProject.Rows.Count > 0)
					{
						Form.dgvProject.CurrentCell = Form.dgvProject.Rows[Form.dgvProject.Rows.Count - 1].Cells["csInfoProject"];
					}

					ReleaseActionLocks();
					break;

				case ValvoNia.Base.Enums.Level.Drawing:
					Form.bsDrawingTable.ResetBindings(false);
					if (Form.dgvDrawing.Rows.Count > savedRowIndex && savedRowIndex > 0)
					{
						Form.dgvDrawing.CurrentCell = Form.dgvDrawing.Rows[savedRowIndex].Cells["csInfoDrawing"];
					}
					else if (Form.dgvDrawing.Rows.Count <= savedRowIndex && Form.dgvDrawing.Rows.Count > 0)
					{
						Form.dgvDrawing.CurrentCell = Form.dgvDrawing.Rows[Form.dgvDrawing.Rows.Count - 1].Cells["csInfoDrawing"];
					}
					ReleaseActionLocks();
					break;

				case ValvoNia.Base.Enums.Level.Assembly:
					// The assembly grid is only repositioned here, not rebound.
					if (Form.dgvAssembly.Rows.Count > savedRowIndex && savedRowIndex > 0)
					{
						Form.dgvAssembly.CurrentCell = Form.dgvAssembly.Rows[savedRowIndex].Cells["csInfoAssemblyFirst"];
					}
					else if (Form.dgvAssembly.Rows.Count <= savedRowIndex && Form.dgvAssembly.Rows.Count > 0)
					{
						Form.dgvAssembly.CurrentCell = Form.dgvAssembly.Rows[Form.dgvAssembly.Rows.Count - 1].Cells["csInfoAssemblyFirst"];
					}
					break;

				case ValvoNia.Base.Enums.Level.Part:
					// Unlike the other levels, the part grid also restores row 0, because the test
					// is savedRowIndex >= 0.
					if (Form.dgvPart.Rows.Count > savedRowIndex && savedRowIndex >= 0)
					{
						Form.dgvPart.CurrentCell = Form.dgvPart.Rows[savedRowIndex].Cells["csInfoPartFirst"];
					}
					else if (Form.dgvPart.Rows.Count <= savedRowIndex && Form.dgvPart.Rows.Count > 0)
					{
						Form.dgvPart.CurrentCell = Form.dgvPart.Rows[Form.dgvPart.Rows.Count - 1].Cells["csInfoPartFirst"];
					}
					// As after a save, a free assembly lock is marked SetDirty; here the lock is
					// null-checked first.
					if (lockManager.AssemblyLock != null)
					{
						if (lockManager.AssemblyLock.LockType == LockType.None)
						{
							lockManager.AssemblyLock.SetTypeLock(LockType.SetDirty);
						}
					}
					RefreshSelectedPartRow();
					break;
			}
			// The phase binding is reset independently of the top-level grid, using the phase
			// level held in openLevel.
			switch (openLevel)
			{
				case ValvoNia.Base.Enums.Level.Contract:
					Form.bsPhaseContract.ResetBindings(false);
					break;

				case ValvoNia.Base.Enums.Level.Project:
					Form.bsPhaseProject.ResetBindings(false);
					break;

				case ValvoNia.Base.Enums.Level.Phase:
					Form.bsPhasePhase.ResetBindings(false);
					break;

				case ValvoNia.Base.Enums.Level.Job:
					Form.bsPhaseJob.ResetBindings(false);
					break;

				case ValvoNia.Base.Enums.Level.JobDet:
					Form.bsPhaseJobDet.ResetBindings(false);
					break;
			}

			// Clears the selection, locks, cached tables and pending lists so that entities queued
			// before the cancel are not pushed by a later AfterSave.
			selectedProjects = null;
			editLockIds.Clear();
			lockManager.Clear();
			partTable = null;
			pendingStatuses = null;
			pendingAssemblies = null;
			assemblyTable = null;
			pendingProjects = null;
			pendingDrawings = null;
			pendingContracts = null;
		}

		protected override void BeforeClose()
		{
			// A preview is aborted only when Display3DUseBReps is off; preview takes precedence
			// over cadPreview, so at most one of them is aborted.
			if (!Param.Display3DUseBReps)
			{
				if (preview != null)
				{
					preview.Abort();
				}
				else if (cadPreview != null)
				{
					cadPreview.Abort();
				}
			}

			// progressMonitor is set to null after disposal so that no later code uses or disposes
			// it again.
			if (progressMonitor != null)
			{
				progressMonitor.Dispose();
				progressMonitor = null;
			}

			// SaveSelection runs before partSelection is disposed, while the selection is still
			// available.
			SaveSelection();

			if (partSelection != null)
			{
				partSelection.Dispose();
			}
			if (lockManager != null)
			{
				lockManager.Clear();
				lockManager.DeleteLockVisualisation();
			}

			// The base close logic runs after local cleanup, then each loader worker is asked to
			// stop; CancelAsync only sets a cancellation request that the worker has to check.
			base.BeforeClose();

			Form.bgwLoadPart.CancelAsync();
			Form.bgwLoadAssembly.CancelAsync();
			Form.bgwLoadDrawing.CancelAsync();
			Form.bgwLoadProject.CancelAsync();
			Form.bgwLoadContract.CancelAsync();
		}

		/// <summary>
		/// Opening starts at the part level with the phase view on job details, and the top level
		/// starts at contract or project depending on previewLoaded.
		/// </summary>
		protected override void FormVisible()
		{
			currentLevel = ValvoNia.Base.Enums.Level.Part;

			csk = false;
			csl = false;
			openLevel = ValvoNia.Base.Enums.Level.JobDet;
			if (previewLoaded)
			{
				OnLevelChangedEvent(ValvoNia.Base.Enums.Level.Contract, false);
				RetrieveAdditionalLevelDataJobDet(ValvoNia.Base.Enums.Level.Contract);
				previousLevel = ValvoNia.Base.Enums.Level.Contract;
			}
			else
			{
				OnLevelChangedEvent(ValvoNia.Base.Enums.Level.Project, false);
				RetrieveAdditionalLevelDataJobDet(ValvoNia.Base.Enums.Level.Project);
				previousLevel = ValvoNia.Base.Enums.Level.Project;
			}

			// The revision button is shown according to GestionRevision and is enabled only when
			// the user has the project modification right.
			Form.btnCreationRevision.Visible = Param.GestionRevision;
			Form.btnCreationRevision.Enabled = projectFunction != null && projectFunction.bModification;
			// csl and csk stay false while the starting level is applied and its data retrieved,
			// and are set to true only afterwards.
			csl = true;
			toolingLoaded = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.PlateNesting);
			csk = true;
			// The phase composer function is kept only when the user holds its creation right;
			// otherwise it is cleared to null.
			if (Param.bPhase)
			{
				phaseComposerFunction = CurrentUser.GetFunctionByType(typeof(FormPhaseComposerManager));
				if (phaseComposerFunction != null)
				{
					if (!phaseComposerFunction.bCreation)
					{
						phaseComposerFunction = null;
					}
				}
			}
			// The project builder is shown only when all five functions exist, project
			// modification is granted, and drawing, assembly and part creation are granted.
			Form.btnProjectBuilder.Visible = projectComposerFunction != null && projectFunction != null && drawingFunction != null &&
									  assemblyFunction != null && partFunction != null && projectFunction.bModification &&
									  drawingFunction.bCreation && assemblyFunction.bCreation && partFunction.bCreation;

			// The phase builder follows the show-phases toggle but always starts disabled.
			Form.btnPhaseBuilder.Visible = Form.btnShowPhases.Checked;
			Form.btnPhaseBuilder.Enabled = false;

			if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
			{
				sendToProductionFunction = CurrentUser.GetFunctionByType(typeof(Forms.Plm.Production.FormSendToProductionManager));
			}

			InitializeSelection();

			ProcessColoringTabFill(Form.PhaseTabItem, Form.btnShowPhases.Checked);
			RefreshTrees();
			drw();
			// The project grid's apply-filter toggle is wired to BarSearchStudyID_ItemEdited only
			// after the starting levels, the selection and the trees are set up.
			Form.dgvProject.btnApplyFilter.CheckedChanged += BarSearchStudyID_ItemEdited;
		}

		#endregion " Private Methode "
	}

	#endregion "FormGestionAffaireManager"
}
