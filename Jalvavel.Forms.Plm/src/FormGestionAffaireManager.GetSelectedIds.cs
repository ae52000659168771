/*
 * Helpers for a contract and phase management form. GetSelectedIds turns the rows selected in the
 * grid of the active tab into database IDs for a requested level. The PropertyChanged handlers
 * copy the name of the current contract, project or drawing onto its selector button. Other
 * members build the grid columns and lock the tree explorers while the save button is enabled.
 * IsAnyLoaderBusy checks every background loader, LoadToolingFlags caches per-company tooling
 * flags once, and LoadAdditionals sends loading of extra data to the handler for currentLevel.
 */
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Contract;
using NormeLin.Base.Painting_Tooling;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Plm;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Job;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Phase;
using NormeLin.Plm.ToolStd;
using Jalvavel.Edition;
using Jalvavel.Fnc;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Plan.TaskEditor;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Nesting;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
	{
		#region " Méthodes "

		/// <summary>
		/// The selected tab is checked first and the level then picks the grid. Each selected row's
		/// DataBoundItem is cast to that grid's row type, and its ID is added in SelectedRow order;
		/// rows that fail the cast are skipped. For example, three selected part rows where one is
		/// not a PartView_Row give two IDs. A level with no grid on the active tab returns an empty
		/// array, never null.
		/// </summary>
		private int[] GetSelectedIds(Level aIdex)
		{
			var functionReturnValue = default(int[]);
			var result = new List<int>();
			// The contract tab serves the contract, project, drawing, assembly and part levels,
			// each read from its own grid.
			if (base.Form.tabStripGeneral.SelectedTab == base.Form.ContratTabItem)
			{
				if ((base.Form.dgvContract.SelectedRow.Count > 0) & (aIdex == 0))
				{
					int i = 0;
					Contract_Row r = null;
					for (i = 0; i < base.Form.dgvContract.SelectedRow.Count; i++)
					{
						r = base.Form.dgvContract.SelectedRow[i].DataBoundItem as Contract_Row;
						if (r is not null)
						{
							// ObjectExtensions.ToInt32 converts the bound ID value, so the row
							// field does not need to be typed as int.
							result.Add(ObjectExtensions.ToInt32(r.CNT_ID));
						}
					}
				}
				else if (aIdex == Level.Project)
				{
					if (base.Form.dgvProject.SelectedRow.Count > 0)
					{
						for (int i = 0; i < base.Form.dgvProject.SelectedRow.Count; i++)
						{
							Project_Row r = base.Form.dgvProject.SelectedRow[i].DataBoundItem as Project_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.COM_ID));
							}
						}
					}
				}
				else if (aIdex == Level.Drawing)
				{
					if (base.Form.dgvDrawing.SelectedRow.Count > 0)
					{
						for (int i = 0; i < base.Form.dgvDrawing.SelectedRow.Count; i++)
						{
							Drawing_Row r = base.Form.dgvDrawing.SelectedRow[i].DataBoundItem as Drawing_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.DWG_ID));
							}
						}
					}
				}
				else if (aIdex == Level.Assembly)
				{
					if (base.Form.dgvAssembly.SelectedRow.Count > 0)
					{
						for (int i = 0, loopTo = base.Form.dgvAssembly.SelectedRow.Count - 1; i <= loopTo; i++)
						{
							var r = base.Form.dgvAssembly.SelectedRow[i].DataBoundItem as AssemblyView_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.ASS_ID));
							}
						}
					}
				}
				else if (aIdex == Level.Part)
				{
					if (base.Form.dgvPart.SelectedRow.Count > 0)
					{
						for (int i = 0, loopTo1 = base.Form.dgvPart.SelectedRow.Count - 1; i <= loopTo1; i++)
						{
							var r = base.Form.dgvPart.SelectedRow[i].DataBoundItem as PartView_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.PCE_ID));
							}
						}
					}
				}
			}
			else if (base.Form.tabStripGeneral.SelectedTab == base.Form.PhaseTabItem)
			{
				if (aIdex == Level.Contract)
				{
					for (int i = 0, loopTo2 = base.Form.dgvPhaseContract.SelectedRow.Count - 1; i <= loopTo2; i++)
					{
						var r = base.Form.dgvPhaseContract.SelectedRow[i].DataBoundItem as Contract_Row;
						if (r is not null)
						{
							result.Add(ObjectExtensions.ToInt32(r.CNT_ID));
						}
					}
				}
				else if (aIdex == Level.Project)
				{
					if (base.Form.dgvPhaseProject.SelectedRow.Count > 0)
					{
						for (int i = 0, loopTo3 = base.Form.dgvPhaseProject.SelectedRow.Count - 1; i <= loopTo3; i++)
						{
							Project_Row r = base.Form.dgvPhaseProject.SelectedRow[i].DataBoundItem as Project_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.COM_ID));
							}
						}
					}
				}
				else if (aIdex == Level.Phase)
				{
					if (base.Form.dgvPhasePhase.SelectedRow.Count > 0)
					{
						for (int i = 0, loopTo4 = base.Form.dgvPhasePhase.SelectedRow.Count - 1; i <= loopTo4; i++)
						{
							var r = base.Form.dgvPhasePhase.SelectedRow[i].DataBoundItem as NormeLin.Plm.Phase.Phase_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.FAS_ID));
							}
						}
					}
				}
				else if (aIdex == Level.Job)
				{
					if (base.Form.dgvPhaseJob.SelectedRow.Count > 0)
					{
						for (int i = 0, loopTo5 = base.Form.dgvPhaseJob.SelectedRow.Count - 1; i <= loopTo5; i++)
						{
							var r = base.Form.dgvPhaseJob.SelectedRow[i].DataBoundItem as Job_Row;
							if (r is not null)
							{
								result.Add(ObjectExtensions.ToInt32(r.JOB_ID));
							}
						}
					}
				}
			}

			// The list is copied to an array, so callers get a fixed snapshot of the selection.
			functionReturnValue = result.ToArray();
			return functionReturnValue;
		}

		/// <summary>
		/// Any property change refreshes the contract button caption. A name that is neither null
		/// nor DBNull is trimmed and shown, and return skips the fallback text. Otherwise the fixed
		/// text from aps.aicm is shown. When currentContract is null the caption is left as it was.
		/// </summary>
		private void Contract_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (currentContract is not null)
			{
				if (currentContract.CNT_NAM is not null && (object)currentContract.CNT_NAM != DBNull.Value)
				{
					base.Form.btnContract.SelectedElement = currentContract.CNT_NAM.ToString().Trim();
					return;
				}

				base.Form.btnContract.SelectedElement = global::aps.aicm(296134);
			}
		}

		/// <summary>
		/// Mirrors the contract handler for currentProject and btnProject, with the same fallback
		/// text.
		/// </summary>
		private void Project_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (currentProject is not null)
			{
				if (currentProject.COM_NAM is not null && (object)currentProject.COM_NAM != DBNull.Value)
				{
					base.Form.btnProject.SelectedElement = currentProject.COM_NAM.ToString().Trim();
					return;
				}

				base.Form.btnProject.SelectedElement = global::aps.aicm(296134);
			}
		}

		/// <summary>
		/// Mirrors the contract handler for currentDrawing and btnDrawing.
		/// </summary>
		private void Drawing_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (currentDrawing is not null)
			{
				if (currentDrawing.DWG_NAM is not null && (object)currentDrawing.DWG_NAM != DBNull.Value)
				{
					base.Form.btnDrawing.SelectedElement = currentDrawing.DWG_NAM.ToString().Trim();
					return;
				}

				base.Form.btnDrawing.SelectedElement = global::aps.aicm(296134);
			}
		}

		private void ContractExplorer_ContractChanged(object sender, ContractChangedEventArgs e)
		{
			// The form reselects at project level with the event's contract and project. Empty
			// elements clear the drawing, assembly and part positions, and false is passed as the
			// final flag.
			this.Select(Level.Project, e.Contract, e.Project, new Element(), new Element(), new Element(), false);
			// Blocks until the project loader finishes so that projectTable holds the projects of the new
			// contract before it is handed back as the result table.
			base.Form.bgwLoadProject.Join();
			e.ResultTable = projectTable;
		}

		private void SelectByName(Level aLevel, string aString)
		{
			// A name lookup carries no project identity, so ProjectGuid.Null is passed.
			this.Select(aLevel, aString, ProjectGuid.Null);
		}

		/// <summary>
		/// Each stored element field is paired with its level. The part slot holds
		/// currentProductElement when showLinkedPartInsteadOfPart is true, and partElement
		/// otherwise.
		/// </summary>
		private ContractElementDef GetContractElementDef(bool showLinkedPartInsteadOfPart = false)
		{
			var FromContract = new ContractElement(Level.Contract, contractElement);
			var FromProject = new ContractElement(Level.Project, projectElement);
			var FromDrawing = new ContractElement(Level.Drawing, drawingElement);
			var FromAssembly = new ContractElement(Level.Assembly, assemblyElement);
			ContractElement FromPart = null;
			if (currentLevel == Level.Part || currentLevel != Level.Part)
			{
				FromPart = new ContractElement(Level.Part, (showLinkedPartInsteadOfPart ? currentProductElement : partElement));
			}
			else
			{
				FromPart = new ContractElement(Level.Part, -1);
			}

			// currentLevel is passed as the current level so the definition knows which element is the
			// active one.
			return new ContractElementDef(FromContract, FromProject, FromDrawing, FromAssembly, FromPart, currentLevel);
		}

		private void BuildColumns()
		{
			// Contract-tab grids are always built. The visibility of the scheduling button is
			// passed to the project and drawing builders so they can match it.
			BuildViewColumns.Contract(base.Form.dgvContract, mode, false, true);
			BuildViewColumns.Project(base.Form.dgvProject, mode, false, true, base.Form.btnScheduling.Visible);
			BuildViewColumns.Drawing(base.Form.dgvDrawing, mode, true, base.Form.btnScheduling.Visible);
			BuildViewColumns.Assembly(base.Form.dgvAssembly, mode, true);
			BuildViewColumns.Part(base.Form.dgvPart, mode, true, base.Form.dgvProduct);
			// searchColumn is read only after the part columns exist. The as cast leaves it null
			// if that column is missing or is not a DbSearchTextBoxColumn.
			this.searchColumn = base.Form.dgvPart.Columns[global::aps.aicm(296061)] as DbSearchTextBoxColumn;
			// Phase-tab grids are only built when phases are enabled in Param.
			if (Param.bPhase)
			{
				BuildViewColumns.Contract(base.Form.dgvPhaseContract, mode, true, false);
				BuildViewColumns.Project(base.Form.dgvPhaseProject, mode, true, false, base.Form.btnScheduling.Visible);
				BuildViewColumns.Phase(base.Form.dgvPhasePhase, mode, true, base.Form.btnScheduling.Visible);
				BuildViewColumns.Job(base.Form.dgvPhaseJob, mode, true, base.Form.btnScheduling.Visible);
				BuildViewColumns.JobDet(base.Form.dgvPhaseJobDet, mode);
			}
		}

		private void SetContractTreeEnabled(bool value)
		{
			// An explorer may not exist, so it is only toggled when present.
			if (this.contractExplorer is not null)
			{
				this.contractExplorer.Enabled = value;
			}
		}

		private void SetPhaseTreeEnabled(bool value)
		{
			if (this.secondaryContractExplorer is not null)
			{
				this.secondaryContractExplorer.Enabled = value;
			}
		}

		/// <summary>
		/// An explorer that is still loading is skipped, so AfficheArbre does not redraw over a
		/// load in progress.
		/// </summary>
		private void RefreshTrees()
		{
			if (this.contractExplorer is not null)
			{
				if (!this.contractExplorer.IsLoading)
				{
					this.contractExplorer.AfficheArbre();
				}
			}

			if (this.secondaryContractExplorer is not null)
			{
				if (!this.secondaryContractExplorer.IsLoading)
				{
					this.secondaryContractExplorer.AfficheArbre();
				}
			}
		}

		/// <summary>
		/// The trees are disabled while the save button is enabled and re-enabled once it turns
		/// off. This keeps navigation from leaving pending edits behind. LoadRalColor runs after
		/// every change of the save button's state.
		/// </summary>
		private void tsBtnSave_EnabledChanged(object sender, EventArgs e)
		{
			// TreeViews Contrôles 
			if (base.Form.tabStripGeneral.SelectedTab == base.Form.PhaseTabItem)
			{
				// On the phase tab, the contract tree is only locked when the open level is
				// contract or project.
				if (openLevel == Level.Contract || openLevel == Level.Project)
				{
					this.SetContractTreeEnabled(!base.Form.tsBtnSave.Enabled);
				}
			}

			// TreeViews Phases
			if (base.Form.tabStripGeneral.SelectedTab == base.Form.PhaseTabItem)
			{
				this.SetPhaseTreeEnabled(!base.Form.tsBtnSave.Enabled);
			}
			else if (base.Form.tabStripGeneral.SelectedTab == base.Form.ContratTabItem)
			{
				SetContractTreeEnabled(!base.Form.tsBtnSave.Enabled);
				SetPhaseTreeEnabled(!base.Form.tsBtnSave.Enabled);
			}

			LoadRalColor();
		}

		/// <summary>
		/// Returns true if either loader group is busy. The phase group is only queried when the
		/// contract group is idle.
		/// </summary>
		private bool IsAnyLoaderBusy()
		{
			if (!IsContractLoaderBusy())
			{
				if (!IsPhaseLoaderBusy())
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The nested tests amount to an OR over five IsBusy flags. If only bgwLoadPart is busy,
		/// every outer test passes and its IsBusy value, true, is returned.
		/// </summary>
		private bool IsContractLoaderBusy()
		{
			if (!base.Form.bgwLoadContract.IsBusy)
			{
				if (!base.Form.bgwLoadProject.IsBusy)
				{
					if (!base.Form.bgwLoadDrawing.IsBusy)
					{
						if (!base.Form.bgwLoadAssembly.IsBusy)
						{
							return base.Form.bgwLoadPart.IsBusy;
						}
					}
				}
			}

			return true;
		}

		private bool IsPhaseLoaderBusy()
		{
			// Same OR pattern over the five phase loaders, ending with bgwLoadPhaseJobDet.
			if (!base.Form.bgwLoadPhaseContract.IsBusy)
			{
				if (!base.Form.bgwLoadPhaseProject.IsBusy)
				{
					if (!base.Form.bgwLoadPhasePhase.IsBusy)
					{
						if (!base.Form.bgwLoadPhaseJob.IsBusy)
						{
							return base.Form.bgwLoadPhaseJobDet.IsBusy;
						}
					}
				}
			}

			return true;
		}

		private void LoadToolingFlags()
		{
			// The factory queries run only on the first call. After that, toolingsLoaded keeps the
			// cached flags, even if CurrentCompany.ID changes later.
			if (!toolingsLoaded)
			{
				hasStandardToolings = NormeLin.Plm.ToolStd.ToolStd_Factory.HasRow(CurrentCompany.ID);
				hasTreatmentToolings = NormeLin.Base.Treatment_Tooling.Treatment_Tooling_Factory.HasRow(CurrentCompany.ID);
				hasPaintingToolings = NormeLin.Base.Painting_Tooling.Painting_Tooling_Factory.HasRow(CurrentCompany.ID);
				// This stores the tooling that the factory maps to laser cutting for the current
				// company.
				laserCuttingToolingId = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.DecoupeLaser);
				toolingsLoaded = true;
			}
		}

		private void LoadAdditionals()
		{
			// Levels without a case load nothing extra.
			switch (currentLevel)
			{
				case Level.Part:
					{
						LoadPartAdditionals();
						break;
					}

				case Level.Assembly:
					{
						LoadAssemblyAdditionals();
						break;
					}

				case Level.Drawing:
					{
						LoadDrawingAdditionals();
						break;
					}

				case Level.Project:
					{
						LoadProjectAdditionals();
						break;
					}

				case Level.Contract:
					{
						LoadContractAdditionals();
						break;
					}

				case Level.Phase:
					{
						LoadPhaseAdditionals();
						break;
					}

				case Level.Job:
					{
						LoadJobAdditionals();
						break;
					}
			}
		}

		private void LoadPartAdditionals()
		{
			// LOAD PART ADDITIONALS
			if (this.form.btnAdditionalsInformations.Checked)
			{
				if (partViewTable is not null)
				{
					if (partViewTable.Count > 0)
					{
						this.drawingLateLoading.StartLoading(partViewTable.GetPartTable());
					}
				}
			}
		}
		#endregion

	}
}
