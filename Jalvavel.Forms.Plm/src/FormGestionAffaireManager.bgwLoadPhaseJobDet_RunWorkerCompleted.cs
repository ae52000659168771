/*
 * Drives the phase tab of the form: it applies a contract, project, phase, job and job-detail
 * selection level by level, binds the job-detail table once its background load ends, builds
 * selection definitions from grid rows, and keeps the explorer filter strings in step with the
 * grid filter buttons. Node clicks from the phase and contract explorers both end in SelectPhase,
 * which pushes the chosen elements down the hierarchy and reloads the level data. The fields
 * phaseViewElement, jobViewElement, jobDetViewElement, toolingElement and statusViewElement hold
 * the current selection per level and are read by SelectPhase and GetElementsPhaseData. The filter
 * handlers either reapply a filter string or, when a grid's virtual filter no longer matches its
 * loaded table, reload the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Import;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.TemplatedEntities;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
	{
		private void bgwLoadPhaseJobDet_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The contract, project, phase and job tables are released once the job-detail result
			// arrives, so PhaseProjectApplyFilter_PopupClose does nothing while projectLookupTable
			// stays null.
			contractLookupTable = null;
			projectLookupTable = null;
			phaseTable = null;
			jobTable = null;
			// e.Result must be a JobDet_Table or the cast throws, and per BackgroundWorker,
			// reading Result throws when the worker ended with an error or was cancelled.
			jobDetTable = (JobDet_Table)e.Result;
			SpDatabase.Add(jobDetTable);
			// The job-detail ID is read before the grid is rebound, and
			// JobDet_LocalOnNumItemChanged then receives it once the new table is bound.
			int jobDetId = statusViewElement.ID;
			base.Form.bsPhaseJobDet.DataSource = jobDetTable;
			JobDet_LocalOnNumItemChanged(jobDetId);
			lastGrid.SetColumnRecherche(base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(303503)]);
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(303584)].Visible = false;
			// PostloadingPhase runs last, after the binding, the search column and the column
			// visibility are all set.
			PostloadingPhase();
		}

		/// <summary>
		/// Eight of the ten columns are always read-only. Only the two set from !editable follow
		/// the parameter, so passing true unlocks exactly those two.
		/// </summary>
		private void SetPhaseJobDetColumnsReadOnly(bool editable)
		{
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(303136)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346041)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346010)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346082)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346106)].ReadOnly = !editable;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(345985)].ReadOnly = !editable;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(345951)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346002)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346098)].ReadOnly = true;
			base.Form.dgvPhaseJobDet.Columns[global::aps.aicm(346090)].ReadOnly = true;
		}

		/// <summary>
		/// level decides which level's additional data is reloaded and which current row may be
		/// restored. The elements above and below that level are still updated in every case.
		/// </summary>
		public void SelectPhase(Level level, Element Contract, Element Project, Element Phase, Element Job, Element JobDet)
		{
			// Each non-null argument is replaced by its Clone() and each null one by a new
			// Element(). The rest of the method can then read ID and Name without null checks, and
			// reassigning the parameters leaves the caller's variables untouched.
			if (Contract != null)
			{
				Contract = Contract.Clone();
			}
			else
			{
				Contract = new Element();
			}
			if (Project != null)
			{
				Project = Project.Clone();
			}
			else
			{
				Project = new Element();
			}
			if (Phase != null)
			{
				Phase = Phase.Clone();
			}
			else
			{
				Phase = new Element();
			}
			if (Job != null)
			{
				Job = Job.Clone();
			}
			else
			{
				Job = new Element();
			}
			if (JobDet != null)
			{
				JobDet = JobDet.Clone();
			}
			else
			{
				JobDet = new Element();
			}
			// These are captured before the do* calls, because those calls can change openLevel and
			// phaseViewElement..toolingElement. The comparisons below need the values from before this selection.
			Level previousLevel = openLevel;
			Element previousContract = phaseViewElement;
			Element previousProject = jobViewElement;
			Element previousPhase = jobDetViewElement;
			Element previousJob = toolingElement;
			// Layout is suspended for the whole cascade of updates and resumed after the try,
			// including when the catch has run.
			base.Form.SuspendLayout();
			try
			{
				// Each case updates the levels from contract down to the selected one, calls
				// RetrieveAdditionalLevelDataJobDet for that level, then updates the lower levels.
				// The current row is restored only when the open level is unchanged and every
				// higher element compares equal to its prior value. For example, going from Job to
				// Job under the same contract, project and phase restores the row for Job.ID,
				// while a changed phase skips the restore.
				switch (level)
				{
				case Level.Contract:
					DoUpdateContract(Contract.ID, Contract.Name);
					RetrieveAdditionalLevelDataJobDet(level);
					if (previousLevel == Level.Contract)
					{
						RetrieveCurrentRowPhaseContractValid(Contract.ID);
					}
					DoUpdateProject(Project.ID, Project.Name);
					DoUpdatePhase(Phase.ID, Phase.Name);
					SelectJob(Job.ID, Job.Name, -1);
					SelectJobDet(JobDet.ID, JobDet.Name);
					break;
				case Level.Project:
					DoUpdateContract(Contract.ID, Contract.Name);
					DoUpdateProject(Project.ID, Project.Name);
					RetrieveAdditionalLevelDataJobDet(level);
					if (previousLevel == Level.Project && previousContract == phaseViewElement)
					{
						RetrieveCurrentRowPhaseProjectValid(Project.ID);
					}
					DoUpdatePhase(Phase.ID, Phase.Name);
					SelectJob(Job.ID, Job.Name, -1);
					SelectJobDet(JobDet.ID, JobDet.Name);
					break;
				case Level.Phase:
					DoUpdateContract(Contract.ID, Contract.Name);
					DoUpdateProject(Project.ID, Project.Name);
					DoUpdatePhase(Phase.ID, Phase.Name);
					RetrieveAdditionalLevelDataJobDet(level);
					if (previousLevel == Level.Phase && previousContract == phaseViewElement && previousProject == jobViewElement)
					{
						RetrieveCurrentRowPhasePhaseValid(Phase.ID);
					}
					SelectJob(Job.ID, Job.Name, -1);
					SelectJobDet(JobDet.ID, JobDet.Name);
					break;
				case Level.Job:
					DoUpdateContract(Contract.ID, Contract.Name);
					DoUpdateProject(Project.ID, Project.Name);
					DoUpdatePhase(Phase.ID, Phase.Name);
					SelectJob(Job.ID, Job.Name, -1);
					RetrieveAdditionalLevelDataJobDet(level);
					if (previousLevel == Level.Job && previousContract == phaseViewElement && previousProject == jobViewElement && previousPhase == jobDetViewElement)
					{
						RetrieveCurrentRowPhaseJobValid(Job.ID);
					}
					SelectJobDet(JobDet.ID, JobDet.Name);
					break;
				case Level.JobDet:
					DoUpdateContract(Contract.ID, Contract.Name);
					DoUpdateProject(Project.ID, Project.Name);
					DoUpdatePhase(Phase.ID, Phase.Name);
					SelectJob(Job.ID, Job.Name, -1);
					SelectJobDet(JobDet.ID, JobDet.Name);
					RetrieveAdditionalLevelDataJobDet(level);
					// At the job-detail level the restore goes through
					// JobDet_LocalOnNumItemChanged instead of a RetrieveCurrentRow method.
					if (previousLevel == Level.JobDet && previousContract == phaseViewElement && previousProject == jobViewElement && previousPhase == jobDetViewElement && previousJob == toolingElement)
					{
						JobDet_LocalOnNumItemChanged(JobDet.ID);
					}
					break;
				}
			}
			catch
			{
				// Any exception from the cascade is swallowed and only the additional data for the
				// level open before is reloaded. Fields already set by the update calls that ran
				// are not rolled back.
				RetrieveAdditionalLevelDataJobDet(previousLevel);
			}
			base.Form.ResumeLayout();
		}

		/// <summary>
		/// This only acts while the phase tab is shown and IsPhaseLoaderBusy() is false. A click on a contract or
		/// phase node can be moved to another level before the selection is applied.
		/// </summary>
		private void PhaseExplorer_NodeClick(object sender, NodeClickEventArgs e)
		{
			// Clicks are ignored while another tab is shown or the phase loader is busy, so a
			// click during a load does not start a second selection.
			if (base.Form.tabStripGeneral.SelectedTab == base.Form.PhaseTabItem && !IsPhaseLoaderBusy())
			{
				Level level = openLevel;
				if (e.SelectedLevel == Level.Contract && (openLevel != Level.Project || openLevel != Level.Contract))
				{
					level = Level.Project;
				}
				// A phase node clicked while the job-detail level is open opens the job level
				// instead.
				if (e.SelectedLevel == Level.Phase && openLevel == Level.JobDet)
				{
					level = Level.Job;
				}
				// The level passed is the current open level unless one of the rules above changed
				// it, not the clicked node's level. Each element is built from the event's name
				// and ID with ProjectGuid.Null.
				SelectPhase(level, new Element(e.SelectedContractName, ProjectGuid.Null, e.SelectedContractID), new Element(e.SelectedProjectName, ProjectGuid.Null, e.SelectedProjectID), new Element(e.SelectedDrawingName, ProjectGuid.Null, e.SelectedDrawingID), new Element(e.SelectedAssemblyName, ProjectGuid.Null, e.SelectedAssemblyID), new Element(e.SelectedPartName, ProjectGuid.Null, e.SelectedPartID));
			}
		}

		private void ContractExplorer_PhaseNodeClick(object sender, NodeClickEventArgs e)
		{
			// Unlike PhaseExplorer_NodeClick, this handler switches to the phase tab first, uses
			// the clicked node's level directly and has no busy check.
			base.Form.tabStripGeneral.SelectedTab = base.Form.PhaseTabItem;
			SelectPhase(e.SelectedLevel, new Element(e.SelectedContractName, ProjectGuid.Null, e.SelectedContractID), new Element(e.SelectedProjectName, ProjectGuid.Null, e.SelectedProjectID), new Element(e.SelectedDrawingName, ProjectGuid.Null, e.SelectedDrawingID), new Element(e.SelectedAssemblyName, ProjectGuid.Null, e.SelectedAssemblyID), new Element(e.SelectedPartName, ProjectGuid.Null, e.SelectedPartID));
		}

		public ContractElementDefCollection GetElementsPhaseData()
		{
			// The current per-level selection is wrapped once before the loop and shared by every
			// definition built from the rows.
			ContractElement contract = new ContractElement(Level.Contract, phaseViewElement.ID, ProjectGuid.Null, phaseViewElement.Name);
			ContractElement project = new ContractElement(Level.Project, jobViewElement.ID, ProjectGuid.Null, jobViewElement.Name);
			ContractElement phase = new ContractElement(Level.Phase, jobDetViewElement.ID, ProjectGuid.Null, jobDetViewElement.Name);
			ContractElement job = new ContractElement(Level.Job, toolingElement.ID, ProjectGuid.Null, toolingElement.Name);
			ContractElement jobDet = new ContractElement(Level.JobDet, statusViewElement.ID, ProjectGuid.Null, statusViewElement.Name);
			ContractElementDef item = null;
			ContractElementDefCollection collection = new ContractElementDefCollection();
			// One definition is built per selected grid row. The row's element replaces the
			// element at the current level openLevel, and the other levels keep the current selection.
			foreach (DataGridViewRow row in lastGrid.SelectedRow)
			{
				// The ID is read from column selectionGridCode and the name from the formatted value of column
				// selectionGridTitle.
				ContractElement selected = new ContractElement(openLevel, Convert.ToInt32(row.Cells[selectionGridCode].Value), ProjectGuid.Null, row.Cells[selectionGridTitle].FormattedValue.ToString());
				// With openLevel Job and two selected rows, two definitions are returned. Each has
				// the current contract, project, phase and job detail, with its own row as the
				// job, and all use TopLevel.Phase.
				Level level = openLevel;
				switch (level)
				{
				case Level.Project:
					item = new ContractElementDef(contract, selected, phase, job, jobDet, openLevel, TopLevel.Phase);
					break;
				case Level.Phase:
					item = new ContractElementDef(contract, project, selected, job, jobDet, openLevel, TopLevel.Phase);
					break;
				case Level.Job:
					item = new ContractElementDef(contract, project, phase, selected, jobDet, openLevel, TopLevel.Phase);
					break;
				case Level.JobDet:
					item = new ContractElementDef(contract, project, phase, job, selected, openLevel, TopLevel.Phase);
					break;
				}
				collection.Add(item);
			}
			return collection;
		}

		private ContractElementDef GetOpenLevelContractElementDef()
		{
			// Unlike GetElementsPhaseData, this reads the contract, project, drawing, assembly and
			// part fields and tags the single definition with TopLevel.Contract.
			ContractElement contract = new ContractElement(Level.Contract, contractElement);
			ContractElement project = new ContractElement(Level.Project, projectElement);
			ContractElement drawing = new ContractElement(Level.Drawing, drawingElement);
			ContractElement assembly = new ContractElement(Level.Assembly, assemblyElement);
			ContractElement part = new ContractElement(Level.Part, partElement);
			return new ContractElementDef(contract, project, drawing, assembly, part, openLevel, TopLevel.Contract);
		}

		/// <summary>
		/// The selection update is invoked through MultiThreading on partSelection, because the event can be
		/// raised off the UI thread. The closure carries the event arguments.
		/// </summary>
		private void OnNeedUpdateSelection(object sender, NeedSelectionUpdateEventArgs e)
		{
			dq closure = new dq();
			closure.dwj = this;
			closure.e = e;
			new MultiThreading(partSelection).InvokeMethod(new MethodInvoker(closure.dwk));
		}

		private void PartTable_PartUpdateProduction(object sender, PartUpdateProductionEventArgs e)
		{
			// The part IDs carried by the event are turned into a production reader and shown
			// through AdvertPartProduction, with no filtering here.
			AdvertPartProduction.ShowAdvertPartProduction(NormeLin.Plm.Fabjob.Fabjob_Factory.GetReaderPartProduction(e.UpdatePartProductionCollection));
		}

		private void sP_Dessin1_CamChanged(object sender, CamChangedEventArgs e)
		{
			// Both checks require a positive part ID. The templated update runs for a template
			// part whatever the alert setting, and the production alert runs for any part when
			// Param.AlertPartProduction is set.
			if (e.SelectedPart.ID > 0 && base.Form.sP_Dessin1.PartViewRow.IsTemplatePart())
			{
				// The set holds only the current part row converted to a project entity, passed
				// with -1 and TemplatedUpdateMode.Default.
				UpdateGrpsPrtls(new HashSet<Jalvavel.Processes.Base.Nesting.ProjectEntity>
				{
					TemplatedEntitiesExtensions.ToProjectEntity(base.Form.sP_Dessin1.PartViewRow.GetPartRow(), false)
				}, -1, TemplatedUpdateMode.Default);
			}
			if (Param.AlertPartProduction && e.SelectedPart.ID > 0)
			{
				AdvertPartProduction.ShowAdvertPartProduction(NormeLin.Plm.Fabjob.Fabjob_Factory.GetReaderPartProduction(new List<int> { e.SelectedPart.ID }));
			}
		}

		/// <summary>
		/// When the grid filter is unchecked, only projectStatusFilter is applied. The user filter and the virtual
		/// filter are dropped, and nothing is cleared from projectStatusFilter.
		/// </summary>
		private void ApplyContractExplorerFilter()
		{
			BarFilterItem filterItem = base.Form.dgvProject.btnApplyFilter;
			// Nothing is applied while contractExplorer is null.
			if (contractExplorer != null)
			{
				string text = string.Empty;
				if (filterItem.Checked)
				{
					// The grid's filter, its virtual filter and projectStatusFilter are combined
					// by StringFunctions.JoinIgnoreNull. Its first argument here differs from the
					// one used in ApplySecondaryContractExplorerFilter.
					text = StringFunctions.JoinIgnoreNull(global::aps.aicm(345611), filterItem.Filter.SqlValue, filterItem.VirtualFilter.SqlValue, projectStatusFilter);
				}
				else
				{
					text = projectStatusFilter;
				}
				contractExplorer.Filter = text;
			}
		}

		/// <summary>
		/// A change in a virtual filter needs a full reload through ReloadCurrentLevel. Otherwise only the filter
		/// string is reapplied on the existing data through ApplyContractExplorerFilter.
		/// </summary>
		private void OnApplyFilterChanged(object sender, EventArgs e)
		{
			// flag becomes true when any checked grid among contract, drawing and project has a
			// loaded table whose VirtualFilter differs from the button's, so unchecked grids and
			// unloaded tables never force a reload. For example, with project checked and a
			// matching virtual filter, and nothing else differing, flag stays false and
			// ApplyContractExplorerFilter runs both inside the project check and again at the end.
			bool flag = false;
			if (base.Form.dgvContract.btnApplyFilter.Checked && contractTable != null && contractTable.VirtualFilter != base.Form.dgvContract.btnApplyFilter.VirtualFilter.SqlValue)
			{
				flag = true;
			}
			if (base.Form.dgvDrawing.btnApplyFilter.Checked && drawingTable != null && drawingTable.VirtualFilter != base.Form.dgvDrawing.btnApplyFilter.VirtualFilter.SqlValue)
			{
				flag = true;
			}
			if (base.Form.dgvProject.btnApplyFilter.Checked && projectTable != null)
			{
				// The explorer filter is applied before the comparison, so it is in place even
				// when ReloadCurrentLevel follows.
				ApplyContractExplorerFilter();
				if (projectTable.VirtualFilter != base.Form.dgvProject.btnApplyFilter.VirtualFilter.SqlValue)
				{
					flag = true;
				}
			}
			if (flag)
			{
				ReloadCurrentLevel();
			}
			else
			{
				ApplyContractExplorerFilter();
			}
		}

		private void ApplySecondaryContractExplorerFilter()
		{
			BarFilterItem filterItem = base.Form.dgvPhaseProject.btnApplyFilter;
			// The filter is built the same way as in ApplyContractExplorerFilter, but for
			// dgvPhaseProject and secondaryContractExplorer, and nothing happens while
			// secondaryContractExplorer is null.
			if (secondaryContractExplorer != null)
			{
				string text = string.Empty;
				if (filterItem.Checked)
				{
					text = StringFunctions.JoinIgnoreNull(global::aps.aicm(345791), filterItem.Filter.SqlValue, filterItem.VirtualFilter.SqlValue, projectStatusFilter);
				}
				else
				{
					text = projectStatusFilter;
				}
				secondaryContractExplorer.Filter = text;
			}
		}

		/// <summary>
		/// The phase filter string is always reapplied. The phase project data is only reloaded
		/// through PreselectionPhase when its virtual filter differs from the one on the grid.
		/// </summary>
		private void PhaseProjectApplyFilter_PopupClose(object sender, EventArgs e)
		{
			// With no project lookup table loaded, closing the popup changes nothing. That is the
			// state right after bgwLoadPhaseJobDet_RunWorkerCompleted clears the table.
			if (projectLookupTable != null)
			{
				ApplySecondaryContractExplorerFilter();
				if (projectLookupTable.VirtualFilter != base.Form.dgvPhaseProject.btnApplyFilter.VirtualFilter.SqlValue)
				{
					PreselectionPhase();
				}
			}
		}
	}
}
