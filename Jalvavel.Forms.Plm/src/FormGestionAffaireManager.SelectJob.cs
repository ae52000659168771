/*
 * Handles selection, editing, deletion and drag-and-drop for a cascade of phase grids (contract,
 * project, phase, job, job line) on this form. SelectJob and SelectJobDet store the chosen job and
 * job line in toolingElement and statusViewElement and reload the dependent phase element;
 * choosing a new job also clears the job-line selection. Add, edit and double-click handlers route
 * to ModifArborescence, but only while the save button is disabled. Row-count changes call
 * UpdateMessageForState unless the saving flag is set, and deletions are vetoed through
 * lockManager. Drawings, assemblies or parts dragged from a phase grid can be dropped on the
 * job-line grid, where DragOver filters what is accepted and DragDrop creates or updates JobDet
 * rows.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Lock;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm;

public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
{
	/// <summary>
	/// Selecting the job that is already current does nothing, so nothing reloads and dhp is not
	/// called; jobId -1 means no job, and extra is passed straight to toolingElement.Set.
	/// </summary>
	private void SelectJob(int jobId, string jobName, int extra = -1)
	{
		if (toolingElement.ID != jobId)
		{
			// The element is updated before the reload so that RetrieveSelectedPhaseElement and
			// dhp see the new job.
			toolingElement.Set(jobName, ProjectGuid.Null, jobId, extra);
			if (jobId == -1)
			{
				// With no job, only the job-level phase element is cleared; the job-line selection
				// is left as it was.
				RetrieveSelectedPhaseElement(Level.Job, null);
			}
			else
			{
				// A new job invalidates the previous job line. Calling SelectJobDet(-1, "") resets
				// statusViewElement and its phase element before the job grid's binding source is
				// emptied.
				SelectJobDet(-1, "");
				base.Form.bsPhaseJobDet.DataSource = null;
				RetrieveSelectedPhaseElement(Level.Job, jobName);
			}
			dhp();
		}
	}

	/// <summary>
	/// Uses the same ID guard as SelectJob, so re-selecting the current job line is a no-op; -1
	/// means no job line.
	/// </summary>
	private void SelectJobDet(int jobDetId, string jobDetName)
	{
		if (statusViewElement.ID != jobDetId)
		{
			statusViewElement.Set(jobDetName, ProjectGuid.Null, jobDetId);
			if (jobDetId == -1)
			{
				RetrieveSelectedPhaseElement(Level.JobDet, null);
			}
			else
			{
				RetrieveSelectedPhaseElement(Level.JobDet, jobDetName);
			}
			dhp();
		}
	}

	/// <summary>
	/// Starts a copy drag of the selected phase elements only while the save button is disabled and
	/// the last-used grid has at least one selected row; the payload is the
	/// ContractElementDefCollection that the job-line grid's DragOver and DragDrop read.
	/// </summary>
	private void PhaseGrid_StartDrag(object sender, EventArgs e)
	{
		if (!((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			// The collection is built before the selection check, so it is also built when no drag
			// follows.
			ContractElementDefCollection elementsPhaseData = GetElementsPhaseData();
			if (lastGrid.SelectedRow.Count > 0)
			{
				ShowSelectionPanel();
				lastGrid.DoDragDrop(elementsPhaseData, DragDropEffects.Copy);
			}
		}
	}

	/// <summary>
	/// saving suppresses the refresh while grids are filled programmatically, so only user-driven row
	/// changes trigger dmm.
	/// </summary>
	private void dgvPhaseContract_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	/// <summary>
	/// Contract rights come from the user's FormContractManager function, not from the grid's own
	/// Function as in the phase, job and job-line grids. Edits are blocked while the save button is
	/// enabled.
	/// </summary>
	private void dgvPhaseContract_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		if (CurrentUser.GetFunctionByType(typeof(FormContractManager)).bModification && !((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			// Each grid passes a different element to ModifArborescence: contract gets
			// phaseViewElement, project jobViewElement, phase jobDetViewElement, job
			// toolingElement and job line statusViewElement.
			ModifArborescence(Level.Contract, phaseViewElement);
		}
	}

	private void dgvPhaseContract_AddClick(object sender, EventArgs e)
	{
		if (!((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Contract);
		}
	}

	private void dgvPhaseContract_EditClick(object sender, EventArgs e)
	{
		// Like the other Edit handlers this one does nothing when the grid has no current cell.
		if (base.Form.dgvPhaseContract.CurrentCell != null)
		{
			// Builds synthetic double-click arguments from the current cell, so editing from the
			// toolbar goes through the same rights check and save-button check as a double-click.
			dgvPhaseContract_CellDoubleClick(sender, new DataGridViewCellEventArgs(base.Form.dgvPhaseContract.CurrentCell.ColumnIndex, base.Form.dgvPhaseContract.CurrentCell.RowIndex));
		}
	}

	/// <summary>
	/// A row that is not bound to a Contract_Row is never deletable. Otherwise lockManager decides
	/// from the contract id, and the row stays when it refuses.
	/// </summary>
	private void dgvPhaseContract_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
	{
		NormeLin.Base.Contract.Contract_Row contract_Row = e.Row.DataBoundItem as NormeLin.Base.Contract.Contract_Row;
		if (contract_Row != null)
		{
			// CNT_ID is converted with Convert.ToInt32 because the row exposes it as a loosely
			// typed value; the same pattern is used for COM_ID, FAS_ID, JOB_ID and LAN_ID below.
			e.Cancel = !lockManager.CanDeletePhaseElement(Level.Contract, System.Convert.ToInt32(contract_Row.CNT_ID));
		}
		else
		{
			e.Cancel = true;
		}
	}

	private void dgvPhaseContract_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhaseProject_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhaseProject_AddClick(object sender, EventArgs e)
	{
		if (!((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Project);
		}
	}

	private void dgvPhaseProject_EditClick(object sender, EventArgs e)
	{
		if (base.Form.dgvPhaseProject.CurrentCell != null)
		{
			dgvPhaseProject_CellDoubleClick(sender, new DataGridViewCellEventArgs(base.Form.dgvPhaseProject.CurrentCell.ColumnIndex, base.Form.dgvPhaseProject.CurrentCell.RowIndex));
		}
	}

	private void dgvPhaseProject_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		// Project rights are read from the user's FormProjectManager function, like the contract
		// grid.
		if (CurrentUser.GetFunctionByType(typeof(FormProjectManager)).bModification && !((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Project, jobViewElement);
		}
	}

	/// <summary>
	/// Same veto rule as the contract grid, keyed on the project's COM_ID.
	/// </summary>
	private void dgvPhaseProject_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
	{
		NormeLin.Base.Project.Project_Row project_Row = e.Row.DataBoundItem as NormeLin.Base.Project.Project_Row;
		if (project_Row != null)
		{
			e.Cancel = !lockManager.CanDeletePhaseElement(Level.Project, System.Convert.ToInt32(project_Row.COM_ID));
		}
		else
		{
			e.Cancel = true;
		}
	}

	private void dgvPhaseProject_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhasePhase_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhasePhase_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		// From this grid down, the modification right comes from the grid's own Function.
		if (base.Form.dgvPhasePhase.Function.bModification && !((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Phase, jobDetViewElement);
		}
	}

	private void dgvPhasePhase_EditClick(object sender, EventArgs e)
	{
		if (base.Form.dgvPhasePhase.CurrentRow != null)
		{
			dgvPhasePhase_CellDoubleClick(sender, new DataGridViewCellEventArgs(base.Form.dgvPhasePhase.CurrentCell.ColumnIndex, base.Form.dgvPhasePhase.CurrentCell.RowIndex));
		}
	}

	private void dgvPhasePhase_AddClick(object sender, EventArgs e)
	{
		if (!((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Phase);
		}
	}

	/// <summary>
	/// Deletion of a phase is cancelled unless the row is a Phase_Row and lockManager allows its
	/// FAS_ID.
	/// </summary>
	private void dgvPhasePhase_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
	{
		NormeLin.Plm.Phase.Phase_Row phase_Row = e.Row.DataBoundItem as NormeLin.Plm.Phase.Phase_Row;
		if (phase_Row != null)
		{
			e.Cancel = !lockManager.CanDeletePhaseElement(Level.Phase, System.Convert.ToInt32(phase_Row.FAS_ID));
		}
		else
		{
			e.Cancel = true;
		}
	}

	private void dgvPhasePhase_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhaseJob_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhaseJob_EditClick(object sender, EventArgs e)
	{
		if (base.Form.dgvPhaseJob.CurrentRow != null)
		{
			dgvPhaseJob_CellDoubleClick(sender, new DataGridViewCellEventArgs(base.Form.dgvPhaseJob.CurrentCell.ColumnIndex, base.Form.dgvPhaseJob.CurrentCell.RowIndex));
		}
	}

	private void dgvPhaseJob_AddClick(object sender, EventArgs e)
	{
		if (!((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Job);
		}
	}

	private void dgvPhaseJob_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		if (base.Form.dgvPhaseJob.Function.bModification && !((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.Job, toolingElement);
		}
	}

	/// <summary>
	/// Deletion of a job is cancelled unless the row is a Job_Row and lockManager allows its
	/// JOB_ID.
	/// </summary>
	private void dgvPhaseJob_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
	{
		NormeLin.Plm.Job.Job_Row job_Row = e.Row.DataBoundItem as NormeLin.Plm.Job.Job_Row;
		if (job_Row != null)
		{
			e.Cancel = !lockManager.CanDeletePhaseElement(Level.Job, System.Convert.ToInt32(job_Row.JOB_ID));
		}
		else
		{
			e.Cancel = true;
		}
	}

	private void dgvPhaseJob_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	private void dgvPhaseJobDet_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		if (base.Form.dgvPhaseJobDet.Function.bModification && !((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.JobDet, statusViewElement);
		}
	}

	private void dgvPhaseJobDet_AddClick(object sender, EventArgs e)
	{
		if (!((DevComponents.DotNetBar.BaseItem)base.Form.tsBtnSave).Enabled)
		{
			ModifArborescence(Level.JobDet);
		}
	}

	private void dgvPhaseJobDet_EditClick(object sender, EventArgs e)
	{
		if (base.Form.dgvPhaseJobDet.CurrentRow != null)
		{
			dgvPhaseJobDet_CellDoubleClick(this, new DataGridViewCellEventArgs(base.Form.dgvPhaseJobDet.CurrentCell.ColumnIndex, base.Form.dgvPhaseJobDet.CurrentCell.RowIndex));
		}
	}

	private void dgvPhaseJobDet_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}

	/// <summary>
	/// Drop is accepted only with creation rights, a non-empty selection all at one level, a level
	/// that is not Contract, Project, Phase, Job, JobDet or None, and items from the currently
	/// selected project (jobViewElement). Any failed check falls through to DragDropEffects.None.
	/// </summary>
	private void dgvPhaseJobDet_DragOver(object sender, DragEventArgs e)
	{
		if (base.Form.dgvPhaseJobDet.Function.bCreation && e.Data.GetDataPresent(typeof(ContractElementDefCollection)))
		{
			ContractElementDefCollection contractElementDefCollection = e.Data.GetData(typeof(ContractElementDefCollection)) as ContractElementDefCollection;
			if (contractElementDefCollection != null && contractElementDefCollection.HaveSameLevel() && contractElementDefCollection.Count > 0 && contractElementDefCollection[0].SelectedLevel != Level.Contract && contractElementDefCollection[0].SelectedLevel != Level.Project && contractElementDefCollection[0].SelectedLevel != Level.Job && contractElementDefCollection[0].SelectedLevel != Level.JobDet && contractElementDefCollection[0].SelectedLevel != Level.None && contractElementDefCollection[0].SelectedLevel != Level.Phase && contractElementDefCollection[0].Level2.ID == jobViewElement.ID)
			{
				// An empty job-line table accepts any level that passed the filter; otherwise row
				// 0 alone fixes the granularity that all lines of the job must share.
				if (jobDetTable.Count == 0)
				{
					e.Effect = DragDropEffects.All;
					return;
				}
				Level selectedLevel = contractElementDefCollection[0].SelectedLevel;
				JobDet_Row firstRow = jobDetTable[0];
				// A dropped assembly becomes lines carrying a piece id in DragDrop, so it fits
				// only if the first line has PCE_ID.
				if (selectedLevel == Level.Assembly)
				{
					if (firstRow.PCE_ID != DBNull.Value)
					{
						e.Effect = DragDropEffects.All;
						return;
					}
				}
				else if (selectedLevel == Level.Plain)
				{
					// A dropped Plain item becomes assembly-level lines, matching a first line
					// with ASS_ID but no PCE_ID.
					if (firstRow.ASS_ID != DBNull.Value && firstRow.PCE_ID == DBNull.Value)
					{
						e.Effect = DragDropEffects.All;
						return;
					}
				}
				else if (selectedLevel == Level.Model)
				{
					// A dropped Model becomes drawing-only lines, matching a first line with only
					// DWG_ID set.
					if (firstRow.ASS_ID == DBNull.Value && firstRow.PCE_ID == DBNull.Value && firstRow.DWG_ID != DBNull.Value)
					{
						e.Effect = DragDropEffects.All;
						return;
					}
				}
			}
		}
		e.Effect = DragDropEffects.None;
	}

	/// <summary>
	/// Drop handler: turns the dragged drawings, assemblies or parts into job lines of the selected
	/// job (toolingElement) under project jobViewElement. A line whose drawing, assembly and piece ids are already
	/// present only has its LAN_QTY overwritten with the proposed quantity, so dropping the same
	/// items twice never duplicates lines.
	/// </summary>
	private void dgvPhaseJobDet_DragDrop(object sender, DragEventArgs e)
	{
		// The ids stay -1 for the parts the chosen ParamLancement does not fill, and -1 is what
		// Find compares against for a missing assembly or piece.
		int drawingId = -1;
		int assemblyId = -1;
		int pieceId = -1;
		ParamLancement paramLancement = ParamLancement.Part;
		if (!e.Data.GetDataPresent(typeof(ContractElementDefCollection)))
		{
			return;
		}
		ContractElementDefCollection contractElementDefCollection = e.Data.GetData(typeof(ContractElementDefCollection)) as ContractElementDefCollection;
		if (contractElementDefCollection == null)
		{
			return;
		}
		System.Data.DataTable dataTable = null;
		// Only the first element's level is read; DragOver has already required all elements to
		// share one level.
		Level selectedLevel = contractElementDefCollection[0].SelectedLevel;
		// The mapping is Assembly to ParamLancement.Model (drawing, assembly and piece), Plain to
		// ParamLancement.Assembly (drawing and assembly), and anything else, including Model, to
		// ParamLancement.Part.
		if (selectedLevel != Level.Assembly)
		{
			if (selectedLevel != Level.Plain)
			{
				if (selectedLevel == Level.Model)
				{
					paramLancement = ParamLancement.Part;
				}
			}
			else
			{
				paramLancement = ParamLancement.Assembly;
			}
		}
		else
		{
			paramLancement = ParamLancement.Model;
		}
		// Asks the factory for the candidate job lines of project jobViewElement and job
		// toolingElement for the dropped elements; each returned row supplies DWG_ID, LAN_QTY and
		// RTG_NOM, plus ASS_* and PCE_* columns according to the launch type.
		dataTable = Job_Factory.GetJobDetPossible(jobViewElement.ID, toolingElement.ID, paramLancement, contractElementDefCollection, false, true);
		for (int i = 0; i < dataTable.Rows.Count; i++)
		{
			drawingId = System.Convert.ToInt32(dataTable.Rows[i]["DWG_ID"]);
			// Compares with the enum member whose value is zero. For that member assemblyId stays
			// -1; for any launch type other than ParamLancement.Model pieceId stays -1, so a
			// drawing 5 drop looks up Find(5, -1, -1).
			if (paramLancement != 0)
			{
				assemblyId = System.Convert.ToInt32(dataTable.Rows[i]["ASS_ID"]);
			}
			if (paramLancement == ParamLancement.Model)
			{
				pieceId = System.Convert.ToInt32(dataTable.Rows[i]["PCE_ID"]);
			}
			JobDet_Row jobDet_Row;
			if ((jobDet_Row = jobDetTable.Find(drawingId, assemblyId, pieceId)) == null)
			{
				// A new line starts from the table's schema and copies the display names (RTG_NOM,
				// ASS_NOM, PCE_NOM) along with the ids, so the grid can show it before any reload.
				jobDet_Row = new JobDet_Row(jobDetTable.GetTable());
				jobDet_Row.LAN_QTY = dataTable.Rows[i]["LAN_QTY"];
				jobDet_Row["RTG_NOM"] = dataTable.Rows[i]["RTG_NOM"];
				jobDet_Row.JOB_ID = toolingElement.ID;
				jobDet_Row.DWG_ID = drawingId;
				if (paramLancement != 0)
				{
					jobDet_Row.ASS_ID = assemblyId;
					jobDet_Row["ASS_NOM"] = dataTable.Rows[i]["ASS_NOM"];
				}
				if (paramLancement == ParamLancement.Model)
				{
					jobDet_Row.PCE_ID = pieceId;
					jobDet_Row["PCE_NOM"] = dataTable.Rows[i]["PCE_NOM"];
				}
				// The row is only added through jobDetTable here; nothing in this handler saves
				// it.
				jobDetTable.NewRow(jobDet_Row);
			}
			else
			{
				// The existing line's quantity is overwritten with the value converted to int,
				// while new lines take LAN_QTY as returned.
				jobDet_Row.LAN_QTY = System.Convert.ToInt32(dataTable.Rows[i]["LAN_QTY"]);
			}
		}
	}

	/// <summary>
	/// Deletion of a job line is cancelled unless the row is a JobDet_Row and lockManager allows
	/// its LAN_ID.
	/// </summary>
	private void dgvPhaseJobDet_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
	{
		NormeLin.Plm.JobDet.JobDet_Row jobDet_Row = e.Row.DataBoundItem as NormeLin.Plm.JobDet.JobDet_Row;
		if (jobDet_Row != null)
		{
			e.Cancel = !lockManager.CanDeletePhaseElement(Level.JobDet, System.Convert.ToInt32(jobDet_Row.LAN_ID));
		}
		else
		{
			e.Cancel = true;
		}
	}

	/// <summary>
	/// Applies the job-line read-only column rules to the grid's edit grid each time it is opened.
	/// </summary>
	private void dgvPhaseJobDet_EditGridClick(object sender, EventArgs e)
	{
		SetPhaseJobDetColumnsReadOnly(base.Form.dgvPhaseJobDet.EditGrid);
	}

	private void dgvPhaseJobDet_EndRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
	{
		if (!saving)
		{
			UpdateMessageForState();
		}
	}
}
