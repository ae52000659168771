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

		/// <summary>
		/// Releases the selection hook of the level that was edited, refreshes the dependent views
		/// and applies pending template updates for drawings, assemblies and parts, then clears
		/// shared edit state.
		/// </summary>
		protected override void AfterSave()
		{
			switch (topLevel)
			{
				case Enums.TopLevel.PEntity:
					switch (currentLevel)
					{
						case Enums.Level.Project:

							if (projectTable != null)
							{
								if (cpd)
								{
									// Each level detaches dqu only while cpd is set, then clears
									// cpd, so a second save never removes the handler twice and
									// the flag stays in step with the subscription.
									projectTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							cwj();
							break;

						case Enums.Level.Drawing:

							if (drawingTable != null)
							{
								if (cpd)
								{
									drawingTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							cwj();
							// The master list takes precedence: when both master and assembly
							// lists hold entries, only the master update runs.
							if (cuu != null && cuu.Count > 0)
							{
								dse(cuu, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Master);
							}
							else if (cut != null && cut.Count > 0)
							{
								dse(cut, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Assembly);
							}

							break;

						case Enums.Level.Assembly:

							if (assemblyViewTable != null)
							{
								if (cpd)
								{
									assemblyViewTable.DeleteNeedUpdate();
									assemblyViewTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							dgu();

							if (currentAssemblyView != null)
							{
								// An ID of -1 marks an unsaved row, so the reference is refreshed
								// only for rows that hold a real ID.
								if (Convert.ToInt32(currentAssemblyView.ASS_ID.ToString()) != -1)
								{
									assemblyElement.Set(currentAssemblyView.ASS_NAM.ToString(), Core.Base.ProjectGuid.Null, Convert.ToInt32(currentAssemblyView.ASS_ID.ToString()));
								}
							}

							if (cuo != null && cuo.Count > 0)
							{
								dsf(cuo, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Master, -1, false);
							}
							else if (cun != null && cun.Count > 0)
							{
								// When no assembly reference is held, -1 is passed in place of an
								// ID.
								dsf(cun, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Assembly, drawingElement?.ID ?? -1, false);
							}

							break;

						case Enums.Level.Part:
							if (partViewTable != null)
							{
								if (cpd)
								{
									partViewTable.DeleteNeedUpdate();
									partViewTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							if (Param.AlertPartProduction)
							{
								// Guarded by the same setting as the subscription, so the handler
								// is removed only when the production alert is enabled; cpo is
								// dereferenced here without the null check used above.
								partViewTable.GetPartTable().PartUpdateProduction -= dqv;
							}
							// The assembly lock is marked dirty only when a real assembly is
							// selected and no other lock type is already set, so an existing lock
							// is never downgraded.
							if (assemblyElement.ID != -1)
							{
								if (lockManager.AssemblyLock.LockType == LockType.None)
								{
									lockManager.AssemblyLock.SetTypeLock(LockType.SetDirty);
								}
							}

							if (dataSetLoaded)
							{
								// Cached usage lists on each part row are dropped so they are
								// rebuilt after the save.
								foreach (PartView_Row pr in partViewTable)
								{
									if (pr.GetPartRow().BradavanUsi != null)
									{
										pr.GetPartRow().BradavanUsi = null;
									}
								}
							}
							dgt();
							if (currentPartView != null)
							{
								if (Convert.ToInt32(currentPartView.PCE_ID.ToString()) != -1)
								{
									partElement.Set(currentPartView.PCE_NAM.ToString(), Core.Base.ProjectGuid.Null, Convert.ToInt32(currentPartView.PCE_ID.ToString()));
								}
							}
							if (cul != null && cul.Count > 0)
							{
								dsg(cul, -1, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Master);
							}
							else if (cuk != null && cuk.Count > 0)
							{
								// A list holding only null entries is skipped, so a non-empty list
								// of nulls does not start an assembly update.
								if (!cuk.All(pr => pr == null))
								{
									dsg(cuk, assemblyElement?.ID ?? -1, Processes.Plm.TemplatedEntities.TemplatedUpdateMode.Assembly);
								}
							}
							dnr();
							break;
					}
					break;

				case Enums.TopLevel.Phase:
					switch (openLevel)
					{
						case Enums.Level.Phase:

							if (phaseTable != null)
							{
								if (cpd)
								{
									phaseTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							break;

						case Enums.Level.Job:
							if (jobTable != null)
							{
								if (cpd)
								{
									jobTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							break;

						case Enums.Level.JobDet:

							if (jobDetTable != null)
							{
								if (cpd)
								{
									jobDetTable.NeedUpdateSelection -= dqu;
									cpd = false;
								}
							}
							break;
					}
					break;
			}
			// Shared cleanup for every level runs after the per-level switch, so the hooks are
			// already detached before the pending edits and locks are cleared.
			cuv = null;
			crb.Clear();
			lockManager.Clear();
			dnk();
			Form.Focus();
			drw();
		}

		/// <summary>
		/// Remembers the grid row index before the cancel so Cancel can restore the selection.
		/// </summary>
		protected override void BeforeCancel()
		{
			switch (currentLevel)
			{
				case Enums.Level.Contract:

					if (Form.dgvContract.CurrentRow != null)
					{
						cqs = Form.dgvContract.CurrentRow.Index;
					}
					break;

				case Enums.Level.Project:

					if (Form.dgvProject.CurrentRow != null)
					{
						cqs = Form.dgvProject.CurrentRow.Index;
					}

					break;

				case Enums.Level.Drawing:

					if (Form.dgvDrawing.CurrentRow != null)
					{
						cqs = Form.dgvDrawing.CurrentRow.Index;
					}

					break;

				case Enums.Level.Assembly:

					if (Form.dgvAssembly.CurrentRow != null)
					{
						cqs = Form.dgvAssembly.CurrentRow.Index;
					}
					break;

				case Enums.Level.Part:

					if (Form.dgvPart.CurrentRow != null)
					{
						if (Form.dgvPart.CurrentRow.DataBoundItem is PartView_Row)
						{
							// Rows belonging to a sub-assembly keep the previous index, so the
							// selection is not restored onto a child row.
							if (((PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem).RowIsPartOfSubAssembly)
							{
								break;
							}
						}

						cqs = Form.dgvPart.CurrentRow.Index;
					}
					break;
			}
		}

		/// <summary>
		/// Restores the selection saved in BeforeCancel. A saved index larger than the row count
		/// falls back to the last row. Index 0 is never restored for contract, project, drawing and
		/// assembly, because those checks need it to be greater than 0; parts accept 0.
		/// </summary>
		protected override void Cancel()
		{
			switch (currentLevel)
			{
				case Enums.Level.Contract:

					Form.bsContractTable.ResetBindings(false);
					if (Form.dgvContract.Rows.Count > cqs && cqs > 0)
					{
						Form.dgvContract.CurrentCell = Form.dgvContract.Rows[cqs].Cells["csInfoContract"];
					}
					else if (Form.dgvContract.Rows.Count <= cqs && Form.dgvContract.Rows.Count > 0)
					{
						Form.dgvContract.CurrentCell = Form.dgvContract.Rows[Form.dgvContract.Rows.Count - 1].Cells["csInfoContract"];
					}
					break;

				case Enums.Level.Project:

					Form.bsProjectTable.ResetBindings(false);
					if (Form.dgvProject.Rows.Count > cqs && cqs > 0)
					{
						Form.dgvProject.CurrentCell = Form.dgvProject.Rows[cqs].Cells["csInfoProject"];
					}
					else if (Form.dgvProject.Rows.Count <= cqs && Form.dgvProject.Rows.Count > 0)
					{
						Form.dgvProject.CurrentCell = Form.dgvProject.Rows[Form.dgvProject.Rows.Count - 1].Cells["csInfoProject"];
					}

					cwj();
					break;

				case Enums.Level.Drawing:
					Form.bsDrawingTable.ResetBindings(false);
					if (Form.dgvDrawing.Rows.Count > cqs && cqs > 0)
					{
						Form.dgvDrawing.CurrentCell = Form.dgvDrawing.Rows[cqs].Cells["csInfoDrawing"];
					}
					else if (Form.dgvDrawing.Rows.Count <= cqs && Form.dgvDrawing.Rows.Count > 0)
					{
						Form.dgvDrawing.CurrentCell = Form.dgvDrawing.Rows[Form.dgvDrawing.Rows.Count - 1].Cells["csInfoDrawing"];
					}
					cwj();
					break;

				case Enums.Level.Assembly:
					// Unlike the contract, project and drawing levels, assembly and part do not
					// reset their binding source before the selection is restored.
					if (Form.dgvAssembly.Rows.Count > cqs && cqs > 0)
					{
						Form.dgvAssembly.CurrentCell = Form.dgvAssembly.Rows[cqs].Cells["csInfoAssemblyFirst"];
					}
					else if (Form.dgvAssembly.Rows.Count <= cqs && Form.dgvAssembly.Rows.Count > 0)
					{
						Form.dgvAssembly.CurrentCell = Form.dgvAssembly.Rows[Form.dgvAssembly.Rows.Count - 1].Cells["csInfoAssemblyFirst"];
					}
					break;

				case Enums.Level.Part:
					if (Form.dgvPart.Rows.Count > cqs && cqs >= 0)
					{
						Form.dgvPart.CurrentCell = Form.dgvPart.Rows[cqs].Cells["csInfoPartFirst"];
					}
					else if (Form.dgvPart.Rows.Count <= cqs && Form.dgvPart.Rows.Count > 0)
					{
						Form.dgvPart.CurrentCell = Form.dgvPart.Rows[Form.dgvPart.Rows.Count - 1].Cells["csInfoPartFirst"];
					}
					if (lockManager.AssemblyLock != null)
					{
						if (lockManager.AssemblyLock.LockType == LockType.None)
						{
							lockManager.AssemblyLock.SetTypeLock(LockType.SetDirty);
						}
					}
					dgt();
					break;
			}
			// The phase binding is reset independently of the top-level grid, using the phase
			// level held in cre.
			switch (openLevel)
			{
				case Enums.Level.Contract:
					Form.bsPhaseContract.ResetBindings(false);
					break;

				case Enums.Level.Project:
					Form.bsPhaseProject.ResetBindings(false);
					break;

				case Enums.Level.Phase:
					Form.bsPhasePhase.ResetBindings(false);
					break;

				case Enums.Level.Job:
					Form.bsPhaseJob.ResetBindings(false);
					break;

				case Enums.Level.JobDet:
					Form.bsPhaseJobDet.ResetBindings(false);
					break;
			}

			selectedProjects = null;
			crb.Clear();
			lockManager.Clear();
			cum = null;
			cuu = null;
			cuo = null;
			cus = null;
			cul = null;
			cun = null;
			cuk = null;
		}

		protected override void BeforeClose()
		{
			// Background 3D loads are aborted only when BReps are not used, and at most one of the
			// two is aborted.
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

			if (ctw != null)
			{
				ctw.Dispose();
				ctw = null;
			}

			dkw();

			if (partSelection != null)
			{
				partSelection.Dispose();
			}
			if (lockManager != null)
			{
				lockManager.Clear();
				lockManager.DeleteLockVisualisation();
			}

			// The background loaders are cancelled after the base close has run. CancelAsync only
			// requests cancellation, so the workers may still finish their current step.
			base.BeforeClose();

			Form.bgwLoadPart.CancelAsync();
			Form.bgwLoadAssembly.CancelAsync();
			Form.bgwLoadDrawing.CancelAsync();
			Form.bgwLoadProject.CancelAsync();
			Form.bgwLoadContract.CancelAsync();
		}

		/// <summary>
		/// Opening starts at the part level with the phase view on job details, and the top level
		/// starts at contract or project depending on ctg.
		/// </summary>
		protected override void FormVisible()
		{
			currentLevel = Enums.Level.Part;

			// csk and csl stay false while the starting views are built and are set to true once
			// that setup is done.
			csk = false;
			csl = false;
			openLevel = Enums.Level.JobDet;
			if (ctg)
			{
				dgw(Enums.Level.Contract, false);
				dny(Enums.Level.Contract);
				cpj = Enums.Level.Contract;
			}
			else
			{
				dgw(Enums.Level.Project, false);
				dny(Enums.Level.Project);
				cpj = Enums.Level.Project;
			}

			Form.btnCreationRevision.Visible = Param.GestionRevision;
			Form.btnCreationRevision.Enabled = projectFunction != null && projectFunction.bModification;
			csl = true;
			cui = Core.Base.Module.ModuleManager.Manager.HaveModule(Features.PlateNesting);
			csk = true;
			if (Param.bPhase)
			{
				cse = CurrentUser.GetFunctionByType(typeof(FormPhaseComposerManager));
				if (cse != null)
				{
					// The phase composer right is kept only when it allows creation; otherwise it
					// is cleared to null.
					if (!cse.bCreation)
					{
						cse = null;
					}
				}
			}
			// The project builder is shown only when every required function right exists and
			// grants modification or creation.
			Form.btnProjectBuilder.Visible = csf != null && projectFunction != null && drawingFunction != null &&
									  assemblyFunction != null && partFunction != null && projectFunction.bModification &&
									  drawingFunction.bCreation && assemblyFunction.bCreation && partFunction.bCreation;

			Form.btnPhaseBuilder.Visible = Form.btnShowPhases.Checked;
			Form.btnPhaseBuilder.Enabled = false;

			if (Core.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
			{
				csg = CurrentUser.GetFunctionByType(typeof(Forms.Plm.Production.FormSendToProductionManager));
			}

			dkx();

			dmn(Form.PhaseTabItem, Form.btnShowPhases.Checked);
			dnk();
			drw();
			// The filter handler is attached at the end of the method, so the setup above does not
			// trigger it. Each call adds another subscription, since nothing shown removes it.
			Form.dgvProject.BtnApplyFilter.CheckedChanged += dga;
		}

		#endregion " Private Methode "
	}

	#endregion "FormGestionAffaireManager"
}
