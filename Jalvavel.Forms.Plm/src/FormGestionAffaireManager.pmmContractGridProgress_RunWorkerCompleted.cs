/*
 * Loads the contract, project, drawing, assembly and part-view grids of a hierarchical manager
 * through BackgroundWorker handlers. Each DoWork runs a factory query keyed by the currently
 * selected element IDs and returns the table in e.Result. Each completion handler keeps only its
 * own table among the five table fields, registers it with SpDatabase, rebinds the grid's binding
 * source, restores the previous selection by ID, sets the search column and non-editing mode,
 * adjusts column visibility, and starts monitoring. The completion handlers call
 * DecreaseTaskEnCours on every path, cancelled or not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ValvoNia.Single;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Forms.Plm.Ship;
using ZalneBex;
using Jalvavel.Pni;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.PartAction;
using TeldaRia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Collections;
using Jalvavel.Processes.Plm;
using Jalvavel.RabbitMQ;

namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		#region Contrats

		/// <summary>
		/// When the run is not cancelled, the contract table replaces the current data and the four
		/// lower-level tables are nulled. e.Result is cast with as, so a result of another type
		/// leaves contractTable null.
		/// </summary>
		private void pmmContractGridProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (!e.Cancelled)
			{
				contractTable = e.Result as Contract_Table;
				projectTable = null;
				drawingTable = null;
				assemblyViewTable = null;
				partViewTable = null;
				SpDatabase.Add(contractTable);
				// currentContract is reset before the rebind, and SelectContractRow then picks the
				// row again by its saved ID.
				currentContract = null;
				// The selected contract ID is read before rebinding, because changing the data
				// source can move the current row and change contractElement.
				int comId = contractElement.ID;
				Form.bsContractTable.DataSource = contractTable;
				ContractGridDataSourceChanged();
				// gridEditing is cleared before the row is restored, so the selection that follows is
				// handled as a normal selection.
				gridEditing = false;
				SelectContractRow(comId);
				// The search column and the non-editing mode go to activeGrid, whichever grid is
				// active at that moment, not necessarily dgvContract.
				activeGrid.SetColumnRecherche(activeGrid.Columns["col-luk_num"]);
				activeGrid.EditGrid = false;
				Form.dgvContract.Columns["col-cnt_ncl"].Visible = false;

				if (progressMonitor != null)
				{
					// The progress monitor receives the result as an IList, which is null if the
					// table is not a list.
					progressMonitor.SetProgress(e.Result as IList, false);
				}

				DisplayAdditionnalsInformations(Form.dgvContract, Form.btnAdditionalsInformations.Checked);
				ContractMonitoringInitialisation();
			}
			// The task counter is decremented outside the cancel check, so a cancelled run still
			// balances its count.
			DecreaseTaskEnCours();
		}

		#endregion

		#region Projets

		/// <summary>
		/// Runs on a worker thread; it builds the SQL filter from the fixed filter projectStatusFilter plus the
		/// grid's virtual filter, only when Apply Filter is checked, and keeps it on the table for
		/// later reloads.
		/// </summary>
		private void pmmProjectGridProgress_DoWork(object sender, DoWorkEventArgs e)
		{
			string vrfWhere = string.Empty;
			if (Form.dgvProject.btnApplyFilter.Checked)
			{
				vrfWhere = Form.dgvProject.btnApplyFilter.VirtualFilter.SqlValue;
			}
			// With a fixed status filter and an applied virtual filter, both parts are joined with
			// " AND " into one WHERE fragment.
			vrfWhere = StringFunctions.JoinIgnoreNull(" AND ", new string[] { projectStatusFilter, vrfWhere });
			Project_Table table = null;
			// Without a loaded preview, or with no contract selected (ID -1), -1 is passed as the
			// contract ID.
			if (previewLoaded && contractElement.ID != -1)
			{
				table = Project_Factory.GetByCntIdAndCpyId(CurrentCompany.ID, contractElement.ID, false, Form.btnArcdProjects.Checked, vrfWhere, Param.PartChecking, true, this.Form.btnNestingQuantity.Checked);
			}
			else
			{
				table = Project_Factory.GetByCntIdAndCpyId(CurrentCompany.ID, -1, false, Form.btnArcdProjects.Checked, vrfWhere, Param.PartChecking, true, this.Form.btnNestingQuantity.Checked);
			}
			// A null table skips the filter assignment and is returned as a null result.
			if (table != null)
			{
				table.VirtualFilter = vrfWhere;
			}
			e.Result = table;
		}

		/// <summary>
		/// Unlike the contract handler, this one also checks for a null result, and in that case
		/// leaves all tables and the grid unchanged.
		/// </summary>
		private void pmmProjectGridProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (!e.Cancelled)
			{
				if (e.Result != null)
				{
					contractTable = null;
					projectTable = e.Result as Project_Table;
					// ProjectTableLoaded runs right after projectTable is assigned, before the
					// other tables are nulled and before the grid is rebound.
					ProjectTableLoaded();
					drawingTable = null;
					assemblyViewTable = null;
					partViewTable = null;
					SpDatabase.Add(projectTable);
					currentProject = null;
					int comId = projectElement.ID;
					Form.bsProjectTable.DataSource = projectTable;
					ProjectGridDataSourceChanged();
					gridEditing = false;
					SelectProjectRow(comId);
					activeGrid.SetColumnRecherche(activeGrid.Columns["col-luk_num"]);
					activeGrid.EditGrid = false;
					// The phase column is hidden first and shown again only when Param.bPhase is
					// set and btnShowPhases is checked.
					Form.dgvProject.Columns["col-prj_boo_phase"].Visible = false;

					if (Param.bPhase)
					{
						Form.dgvProject.Columns["col-prj_boo_phase"].Visible = Form.btnShowPhases.Checked;
					}

					// Without the AnyNesting module, the nesting-quantity column's visibility is
					// not touched here.
					if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.AnyNesting))
						Form.dgvProject.Columns["col-prj_chk_nesting_qte"].Visible = Form.btnNestingQuantity.Checked;

					if (progressMonitor != null)
					{
						progressMonitor.SetProgress(e.Result as IList, false);
					}

					DisplayAdditionnalsInformations(Form.dgvProject, this.form.btnAdditionalsInformations.Checked);
					DisplaySchedulingPeriod(Form.dgvProject);
					ProjectMonitoringInitialisation();
					assemblyLateLoading.StartLoading(projectTable);

					// Part late loading starts only when GetSchedulingTarget's first item is true
					// and btnScheduling is checked.
					var results = this.GetSchedulingTarget();
					if (results.Item1)
					{
						if (Form.btnScheduling.Checked)
						{
							partLateLoading.StartLoading(projectTable);
						}
					}
				}
			}
			DecreaseTaskEnCours();
		}

		#endregion

		#region DrawingsGrid

		/// <summary>
		/// Loads the drawings of the selected project on the worker thread and, when
		/// Param.DrawingStatus is set, also fills the drawingStatusEvolTable field that the
		/// completion handler reads.
		/// </summary>
		private void pmmDrawingGridProgress_DoWork(object sender, DoWorkEventArgs e)
		{
			// A cancel when currentProject is null makes RunWorkerCompleted skip all rebinding; the drawing
			// query needs currentProject.ArcMoved.
			if (currentProject == null)
			{
				e.Cancel = true;
				return;
			}
			e.Result = Drawing_Factory.GetByProjectIdForProjectView(projectElement.ID, this.Form.btnShowPhases.Checked, Param.PartChecking, currentProject.ArcMoved);

			if (Param.DrawingStatus)
			{
				// When Param.DrawingStatus is false, this field is left unchanged by the run.
				drawingStatusEvolTable = Drawing_Status_Evol_Factory.GetByComId(projectElement.ID);
			}
		}

		private void pmmDrawingGridProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (!e.Cancelled)
			{
				contractTable = null;
				projectTable = null;
				drawingTable = e.Result as Drawing_Table;

				// The list-change and before-delete handlers are attached only when the result is
				// a Drawing_Table.
				if (drawingTable != null)
				{
					drawingTable.ListChanged += this.drwTable_ListChanged;
					drawingTable.OnBeforeDeleteRow += this.drwTable_OnBeforeDeleteRow;
				}

				assemblyViewTable = null;
				partViewTable = null;

				SpDatabase.Add(drawingTable);

				// The status evolution table is registered and attached to drawingTable only when
				// it has been loaded.
				if (drawingStatusEvolTable != null)
				{
					SpDatabase.Add(drawingStatusEvolTable);
					drawingTable.DrawingStatusEvolTable = drawingStatusEvolTable;
				}

				// The after-last-table command list is cleared on each reload, so only the current
				// project's cleanup is queued. The delete of unused parts and assemblies is added
				// only when the project is not ArcLocked.
				SpDatabase.dbcExecAfterLastTable.Clear();
				if (!currentProject.ArcLocked)
				{
					SpDatabase.dbcExecAfterLastTable.Add(Assembly_Factory.DeletePartAndAssemblyUnUsed(projectElement.ID));
				}

				currentDrawing = null;
				int comId = drawingElement.ID;
				Form.bsDrawingTable.DataSource = drawingTable;
				gridEditing = false;
				SelectDrawingRow(comId);
				activeGrid.SetColumnRecherche(activeGrid.Columns["col-luk_num_dwg"]);
				activeGrid.EditGrid = false;
				Form.dgvDrawing.Columns["col-drw_num_paq"].Visible = false;

				if (Param.bPhase)
				{
					System.Windows.Forms.DataGridViewColumn clmPhase = Form.dgvDrawing.Columns["col-drw_boo_phase"];

					// The phase column is shown only when btnShowPhases is checked and the
					// project's COM_BOO_PHASE converts to 1.
					clmPhase.Visible = this.Form.btnShowPhases.Checked && (Convert.ToInt32(currentProject.COM_BOO_PHASE) == 1);
				}

				if (progressMonitor != null)
				{
					progressMonitor.SetProgress(e.Result as IList, false);
				}

				DisplayAdditionnalsInformations(Form.dgvDrawing, this.form.btnAdditionalsInformations.Checked);
				DisplaySchedulingPeriod(Form.dgvDrawing);
				DrawingMonitoringInitialisation();
				// Assembly late loading is started from the drawing table, and part late loading
				// follows the same scheduling check as for projects.
				assemblyLateLoading.StartLoading(drawingTable);

				var results = this.GetSchedulingTarget();
				if (results.Item1)
				{
					if (Form.btnScheduling.Checked)
					{
						partLateLoading.StartLoading(drawingTable);
					}
				}
			}

			DecreaseTaskEnCours();
		}

		#endregion

		#region AssemblysGrid

		/// <summary>
		/// Cancels when no project is selected. Otherwise it loads the assembly view for the
		/// selected project and drawing, requesting key-drawing graphics only when
		/// Param.GestionProduit is set.
		/// </summary>
		private void pmmAssemblyGridProgress_DoWork(object sender, DoWorkEventArgs e)
		{
			if (currentProject == null)
			{
				e.Cancel = true;
				return;
			}
			bool vrecUseKdwGraphics = false;
			if (Param.GestionProduit)
			{
				vrecUseKdwGraphics = true;
			}
			e.Result = AssemblyView_Factory.GetAssemblyView(this.SpDatabase, projectElement.ID, drawingElement.ID, -1, assemblyViewDefaults, this.Form.btnShowPhases.Checked, Param.PartChecking, currentProject.ArcMoved, vrecUseKdwGraphics);
		}

		private void pmmAssemblyGridProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A worker error is shown in a message box, and the rebinding below is skipped.
			// DecreaseTaskEnCours still runs at the end.
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			if (e.Error == null)
			{
				if (!e.Cancelled)
				{
					contractTable = null;
					projectTable = null;
					drawingTable = null;
					assemblyViewTable = e.Result as AssemblyView_Table;
					// The standard-tooling flag and laser-cutting tooling ID are copied onto the
					// assembly table before it is bound.
					assemblyViewTable.GetAssemblyTable().UsinageStandard = hasStandardToolings;
					assemblyViewTable.GetAssemblyTable().UsinageAssemblage = laserCuttingToolingId;
					assemblyViewTable.ListChanged += this.asmTable_ListChanged;
					// The before-delete handler goes on the key-drawing table inside the assembly
					// view, while the list-change handler goes on the view itself.
					assemblyViewTable.GetKeyDwgTable().OnBeforeDeleteRow += this.kdwTable_OnBeforeDeleteRow;
					partViewTable = null;
					currentAssemblyView = null;
					Form.bsAssemblyViewTable.DataSource = assemblyViewTable;
					AssemblyGridDataSourceChanged();
					gridEditing = false;
					SelectAssemblyRow(assemblyElement.ID);
					activeGrid.SetColumnRecherche(activeGrid.Columns["col-luk_num_asm"]);

					if (Param.bPhase)
					{
						System.Windows.Forms.DataGridViewColumn clmPhase = Form.dgvAssembly.Columns["col-asm_boo_phase"];

						clmPhase.Visible = this.Form.btnShowPhases.Checked && (Convert.ToInt32(currentProject.COM_BOO_PHASE) == 1);
					}
					// The mass column is hidden on every successful load.
					Form.dgvAssembly.Columns["col-aga_mod_mass"].Visible = false;

					// With a non-default unit setting, the three centre-of-gravity columns take
					// the project's COM_UNI converted to Unite, with Param.Unite passed as the
					// default.
					if (!Param.UniteDefaut)
					{
						if (currentProject != null)
						{
							Unite unite = currentProject.COM_UNI.ToEnumType<Unite>(Param.Unite);

							(this.Form.dgvAssembly.Columns["col-gac_cog_x"] as SPTextBoxMesureColumn).Unite = unite;
							(this.Form.dgvAssembly.Columns["col-gac_cog_y"] as SPTextBoxMesureColumn).Unite = unite;
							(this.Form.dgvAssembly.Columns["col-gac_cog_z"] as SPTextBoxMesureColumn).Unite = unite;
						}
					}

					if (progressMonitor != null)
					{
						progressMonitor.SetProgress(e.Result as IList, false);
					}
					DisplayAdditionnalsInformations(Form.dgvAssembly, this.form.btnAdditionalsInformations.Checked);
					AssemblyMonitoringInitialisation();

					// Assembly late loading starts for the assembly view only when
					// Param.GestionProduit is set.
					if (Param.GestionProduit)
					{
						assemblyLateLoading.StartLoading(assemblyViewTable);
					}
				}
			}
			this.DecreaseTaskEnCours();
		}

		#endregion

		#region AssembliesOrParts

		private void pmmPartAssembliesGridProgress_DoWork(object sender, DoWorkEventArgs e)
		{
			// The part view needs currentProject.ArcMoved, so the load is cancelled when no project record is
			// selected.
			if (currentProject == null)
			{
				e.Cancel = true;
				return;
			}
			// The part view is narrowed by the selected project, drawing and assembly IDs plus
			// currentAssemblyGuid. The phase and nesting-quantity buttons are read here on the
			// worker thread at run time.
			e.Result = PartView_Factory.GetPartView(
				this.SpDatabase,
				projectElement.ID,
				drawingElement.ID,
				assemblyElement.ID,
				currentAssemblyGuid,
				partViewDefaults,
				this.Form.btnShowPhases.Checked,
				this.Form.btnNestingQuantity.Checked,
				currentProject.ArcMoved,
				Param.DisplayToolingCod);
		}

		#endregion
	}
}
