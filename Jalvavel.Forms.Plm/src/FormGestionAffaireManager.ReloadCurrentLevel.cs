using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		/// <summary>
		/// Rebuilds the grids for the current level (currentLevel): drops the previous level's event hooks
		/// and table, cancels every background load, then locks the chosen level and starts its
		/// loader, or ends loading at once when the lock cannot be taken.
		/// </summary>
		private void ReloadCurrentLevel()
		{
			if (!this.csl)
			{
				return;
			}
			if (Param.Contract)
			{
				this.InitDgvForms(this.form.dgvContract);
			}
			this.InitDgvForms(this.form.dgvProject);
			this.InitDgvForms(this.form.dgvDrawing);
			this.InitDgvForms(this.form.dgvAssembly);
			this.InitDgvForms(this.form.dgvPart);
			// The handlers come off before the tables are removed from SpDatabase. Otherwise the
			// removal and the later Clear would raise ListChanged and delete-row events into this
			// manager while it reloads.
			this.closingRequested = true;
			if (this.partViewTable != null)
			{
				this.partViewTable.MasterPartChanging -= new MasterPartChangingEventHandler(this.MasterPartChanging);
				this.partViewTable.RenameSubAssemblyElement -= new RenameSubAssemblyElementEventHandler(this.PartNeedsRenaming);
				this.partViewTable.SelectFlatStdSolution -= new FlatStdSelectSolutionEventHandler(this.FlatStdNeedSelectSolution);
				this.partViewTable.Products.ListChanged -= new ListChangedEventHandler(this.ItemChanged);
				this.partViewTable.ListChanged -= new ListChangedEventHandler(this.PartViewTable_ListChanged);
				this.partViewTable.GetPartTable().OnBeforeDeleteRow -= new BeforeDeleteRow(this.PartTable_OnBeforeDeleteRow);
			}
			if (this.partViewTable != null && this.partViewTable.IsOnDataBase)
			{
				this.partViewTable.RemoveFromDataBase();
			}
			if (this.assemblyViewTable != null)
			{
				this.assemblyViewTable.ListChanged -= new ListChangedEventHandler(this.AssemblyViewTable_ListChanged);
				this.assemblyViewTable.RemoveFromDataBase(this.SpDatabase);
				this.assemblyViewTable.GetKeyDwgTable().OnBeforeDeleteRow -= new BeforeDeleteRow(this.KeyDwgTable_OnBeforeDeleteRow);
			}
			if (this.drawingTable != null)
			{
				this.drawingTable.ListChanged -= new ListChangedEventHandler(this.DrawingTable_ListChanged);
				this.drawingTable.OnBeforeDeleteRow -= new BeforeDeleteRow(this.DrawingTable_OnBeforeDeleteRow);
			}
			// Clearing the database and its before and after hooks comes after each table's own
			// removal. This way the next level starts with no queued commands left from the
			// previous one.
			this.SpDatabase.Clear();
			this.SpDatabase.dbcExecAfterLastTable.Clear();
			this.SpDatabase.dbcExecBeforeFirstTable.Clear();
			// Only a cancel request is sent here. A worker that is still running can finish after
			// the new load has started.
			this.form.bgwLoadContract.CancelAsync(false);
			this.form.bgwLoadProject.CancelAsync(false);
			this.form.bgwLoadDrawing.CancelAsync(false);
			this.form.bgwLoadAssembly.CancelAsync(false);
			this.form.bgwLoadPart.CancelAsync(false);
			this.form.bgwLoadPhaseContract.CancelAsync(false);
			this.form.bgwLoadPhaseProject.CancelAsync(false);
			this.form.bgwLoadPhasePhase.CancelAsync(false);
			this.form.bgwLoadPhaseJob.CancelAsync(false);
			this.form.bgwLoadPhaseJobDet.CancelAsync(false);
			if (this.progressMonitor != null)
			{
				this.progressMonitor.AbordLoading();
			}
			this.activeGrid.EnableWaitAnim = true;
			this.OnStartProgressBar(eProgressItemType.Marquee);
			this.activeGrid.Cursor = Cursors.WaitCursor;
			if (this.form.dgvProduct.CurrentRow != null)
			{
				this.form.dgvProduct.CurrentRow.Selected = false;
			}
			this.form.dgvProduct.EnableWaitAnim = true;
			this.OnStartProgressBar(eProgressItemType.Marquee);
			this.form.dgvProduct.Cursor = Cursors.WaitCursor;
			this.gridEditing = true;
			// Each level keeps its name and ID but resets the project guid to ProjectGuid.Null.
			this.contractFilterElement.Set(this.contractElement.Name, ProjectGuid.Null, this.contractElement.ID);
			this.projectFilterElement.Set(this.projectElement.Name, ProjectGuid.Null, this.projectElement.ID);
			this.drawingFilterElement.Set(this.drawingElement.Name, ProjectGuid.Null, this.drawingElement.ID);
			this.assemblyFilterElement.Set(this.assemblyElement.Name, ProjectGuid.Null, this.assemblyElement.ID);
			this.partFilterElement.Set(this.partElement.Name, ProjectGuid.Null, this.partElement.ID);
			this.lastSearch = "";
			this.docking = false;
			if (this.lockManager != null)
			{
				this.lockManager.Clear();
			}
			switch (this.currentLevel)
			{
			default:
				break;
			case Level.Contract:
				// Only this level removes the previous lock visualisation before replacing lockManager. It
				// also starts loading without taking a lock of its own.
				this.filterText = global::aps.aicm(311893);
				this.sortText = global::aps.aicm(311974);
				if (this.lockManager != null)
				{
					this.lockManager.DeleteLockVisualisation();
				}
				this.lockManager = new LockManager(base.Name, global::aps.aicm(311982));
				this.lockManager.CanIgnore = false;
				this.form.bgwLoadContract.RunWorkerAsync();
				break;
			case Level.Project:
				this.filterText = global::aps.aicm(311991);
				this.sortText = global::aps.aicm(311998);
				this.lockManager = new LockManager(base.Name, global::aps.aicm(311942));
				this.lockManager.CanIgnore = false;
				if (this.lockManager.SetLockVisualisation(this.currentLevel, this.contractElement.ID, -1, -1, -1, -1, TopLevel.Assembly))
				{
					this.form.bgwLoadProject.RunWorkerAsync();
				}
				else
				{
					this.docking = true;
					this.form.bsProjectTable.DataSource = null;
					this.EndLoading();
				}
				break;
			case Level.Drawing:
				this.filterText = global::aps.aicm(311950);
				this.sortText = global::aps.aicm(311957);
				this.lockManager = new LockManager(base.Name, global::aps.aicm(311965));
				this.lockManager.CanIgnore = false;
				if (this.lockManager.SetLockVisualisation(this.currentLevel, this.contractElement.ID, this.projectElement.ID, -1, -1, -1, TopLevel.Assembly))
				{
					this.form.bgwLoadDrawing.RunWorkerAsync();
				}
				else
				{
					this.docking = true;
					this.form.bsDrawingTable.DataSource = null;
					this.EndLoading();
				}
				break;
			case Level.Assembly:
				this.activeGrid.EnableButtonNewInBar = (this.drawingElement.ID != -1);
				this.filterText = global::aps.aicm(312037);
				this.sortText = global::aps.aicm(312044);
				this.lockManager = new LockManager(base.Name, global::aps.aicm(312052));
				this.lockManager.CanIgnore = false;
				// The lock key carries the IDs down to the current level and -1 for each level
				// below it. When the lock fails, docking is set, the grid source is nulled and
				// EndLoading runs here, because no background worker will run to finish the load.
				if (this.lockManager.SetLockVisualisation(this.currentLevel, this.contractElement.ID, this.projectElement.ID, this.drawingElement.ID, -1, -1, TopLevel.Assembly))
				{
					this.InitAssemblyDefaultValues();
					this.form.bgwLoadAssembly.RunWorkerAsync();
				}
				else
				{
					this.docking = true;
					this.form.bsAssemblyViewTable.DataSource = null;
					this.EndLoading();
				}
				break;
			case Level.Part:
				if (this.activeGrid.Columns[global::aps.aicm(312061)] != null)
				{
					DataGridViewColumn dataGridViewColumn = this.activeGrid.Columns[global::aps.aicm(312061)];
					// The column is shown only when there is no assemblyElement or its ID is not positive. For
					// example, it is visible for ID 0 or -1 and hidden for ID 5.
					dataGridViewColumn.Visible = (this.assemblyElement == null || !(this.assemblyElement.ID > 0));
				}
				this.activeGrid.EnableButtonNewInBar = (this.assemblyElement.ID != -1);
				this.filterText = global::aps.aicm(312015);
				this.sortText = global::aps.aicm(315158);
				this.lockManager = new LockManager(base.Name, global::aps.aicm(311505));
				this.lockManager.CanIgnore = false;
				if (this.lockManager.SetLockVisualisation(this.currentLevel, this.contractElement.ID, this.projectElement.ID, this.drawingElement.ID, this.assemblyElement.ID, -1, TopLevel.Assembly))
				{
					// The project row is fetched only once. InitPartDefaultValues reads COM_UNI
					// from it, so it must be set before that call.
					if (this.currentProject == null)
					{
						// Taking the first project found for projectElement.ID assumes the lookup returns at
						// least one row.
						this.currentProject = Project_Factory.GetById(this.projectElement.ID, null, false, false).GetFirst();
					}
					this.InitPartDefaultValues();
					this.form.bgwLoadPart.RunWorkerAsync();
				}
				else
				{
					this.docking = true;
					this.form.bsPartViewTable.DataSource = null;
					this.form.bsProductViewTable.DataSource = null;
					this.EndLoading();
				}
				break;
			}
		}

		/// <summary>
		/// Each default is -1 when no assembly is selected (drawingElement.ID == -1) or the source column is
		/// DBNull. The unit comes from the project, with Param.Unite as the fallback.
		/// </summary>
		private void InitAssemblyDefaultValues()
		{
			int paintId = -1;
			int materialId = -1;
			int treatmentId = -1;
			Unite unite = this.currentProject.COM_UNI.ToEnumType(Param.Unite);
			if (this.drawingElement.ID != -1 && this.currentDrawing.PNT_ID != DBNull.Value)
			{
				paintId = Convert.ToInt32(this.currentDrawing.PNT_ID.ToString());
			}
			if (this.drawingElement.ID != -1 && this.currentDrawing.TRT_ID != DBNull.Value)
			{
				treatmentId = Convert.ToInt32(this.currentDrawing.TRT_ID.ToString());
			}
			if (this.drawingElement.ID != -1 && this.currentDrawing.MAT_ID != DBNull.Value)
			{
				materialId = Convert.ToInt32(this.currentDrawing.MAT_ID.ToString());
			}
			this.assemblyViewDefaults = new NormeLin.Plm.AssemblyView.AssemblyView_DefaultValues(materialId, treatmentId, paintId, unite);
		}

		/// <summary>
		/// Part defaults come from the parent assembly row when there is one, else from currentAssemblyView's own
		/// assembly row. With no part level (assemblyElement.ID == -1), everything stays at -1 and the unit
		/// stays in millimetres.
		/// </summary>
		private void InitPartDefaultValues()
		{
			int paintId = -1;
			int materialId = -1;
			int treatmentId = -1;
			int defaultId = -1;
			Unite unite = Unite.Millimeter;
			if (this.assemblyElement.ID != -1)
			{
				Assembly_Row assembly_Row = null;
				if (this.currentAssemblyView.AssemblyViewRowPere == null)
				{
					assembly_Row = this.currentAssemblyView.GetAssemblyRow();
				}
				else
				{
					assembly_Row = this.currentAssemblyView.AssemblyViewRowPere.GetAssemblyRow();
				}
				// The unit is cast straight from the stored integer here, with no fallback like
				// the one used for assemblies.
				unite = (Unite)Convert.ToInt32(this.currentProject.COM_UNI.ToString());
				if (assembly_Row.PNT_ID != DBNull.Value)
				{
					paintId = Convert.ToInt32(assembly_Row.PNT_ID.ToString());
				}
				if (assembly_Row.TRT_ID != DBNull.Value)
				{
					treatmentId = Convert.ToInt32(assembly_Row.TRT_ID.ToString());
				}
				if (assembly_Row.MAT_ID != DBNull.Value)
				{
					materialId = Convert.ToInt32(assembly_Row.MAT_ID.ToString());
				}
			}
			this.partViewDefaults = new PartView_DefaultValues(defaultId, materialId, treatmentId, paintId, unite);
		}

		/// <summary>
		/// For example, an assembly row with an empty name hides the parts grid. If product
		/// management is on, the products grid then fills the panel on its own.
		/// </summary>
		private void UpdatePartPanelLayout()
		{
			if (this.currentLevel == Level.Part)
			{
				this.form.pnlParts.SuspendLayout();
				bool hasAssembly = this.partViewTable.GetAssemblyRow() != null;
				Assembly_Row assembly_Row = this.partViewTable.GetAssemblyRow();
				// ASS_NAM becomes null when there is no row, so noAssemblyName is true both
				// without a row and with a blank name.
				string assemblyName = (assembly_Row == null) ? null : assembly_Row.ASS_NAM.ToStringValue("");
				bool noAssemblyName = string.IsNullOrEmpty(assemblyName);
				this.form.dgvProduct.CanEditGrid = !noAssemblyName || hasAssembly;
				bool showParts = !hasAssembly || !noAssemblyName;
				this.form.dgvPart.Visible = showParts;
				bool showProducts = Param.GestionProduit && (this.partViewTable.Products.Count > 0 || noAssemblyName);
				this.form.splitPnlPart.Visible = showProducts && showParts;
				this.form.dgvProduct.Visible = showProducts;
				this.form.dgvProduct.Dock = (showProducts && !showParts) ? DockStyle.Fill : DockStyle.Bottom;
				this.form.pnlParts.ResumeLayout();
			}
		}

		/// <summary>
		/// Shared completion path for the failed-lock branches and the loaders. It clears the
		/// loading flag closingRequested set in ReloadCurrentLevel and restores the cursors and wait animations
		/// on both grids.
		/// </summary>
		private void EndLoading()
		{
			GC.Collect();
			GC.Collect();
			this.closingRequested = false;
			this.UpdateMessageForState();
			this.activeGrid.EditGrid = false;
			this.activeGrid.Cursor = Cursors.Arrow;
			this.activeGrid.EnableWaitAnim = false;
			this.form.dgvProduct.EditGrid = false;
			this.form.dgvProduct.Cursor = Cursors.Arrow;
			this.form.dgvProduct.EnableWaitAnim = false;
			base.OnEndProgressBar();
			if (this.ddw())
			{
				this.form.Focus();
				this.drw();
			}
			else if (this.form.ParentForm != null && this.form.ParentForm.ActiveControl != null)
			{
				if (!this.form.ParentForm.ActiveControl.Focus())
				{
					this.form.ParentForm.ActiveControl.Select();
				}
			}
			this.activeGrid.Refresh();
			this.form.dgvProduct.Refresh();
			this.UpdateButtonStates();
			// A deferred rebuild flagged by searchPending, only for parts under an assembly top level.
			// Binding is suspended so the table swap out of and back into SpDatabase does not fire
			// grid updates halfway through.
			if (this.currentLevel == Level.Part && this.topLevel == TopLevel.Assembly && this.searchPending)
			{
				this.openedFormElement = Element.Null;
				base.SuspendBindingNormeLinBase = true;
				this.partViewTable.RemoveFromDataBase();
				this.OuvrirEditionPiece();
				this.partViewTable.AddToDatabase(this.SpDatabase);
				base.SuspendBindingNormeLinBase = false;
				this.searchPending = false;
			}
		}

		private void LoadContractsDoWork(object sender, DoWorkEventArgs e)
		{
			string filter = string.Empty;
			// The checked state is read from the project grid's button, but the filter value is
			// read from the contract grid.
			if (((ButtonItem)this.form.dgvProject.btnApplyFilter).Checked)
			{
				filter = this.form.dgvContract.btnApplyFilter.VirtualFilter.SqlValue;
			}
			// projectStatusFilter is prefixed to the user's filter. contractFilter keeps this version, without the
			// company clause, for the query.
			filter = StringFunctions.JoinIgnoreNull(global::aps.aicm(314466), new string[] { this.projectStatusFilter, filter });
			string contractFilter = filter;
			if (this.projectStatusFilter != null && this.projectStatusFilter.Length > 0)
			{
				// The company clause is added only when projectStatusFilter is set, and it goes only into the
				// VirtualFilter kept on the table, not into the query itself.
				filter = StringFunctions.JoinIgnoreNull(global::aps.aicm(314466), new string[] { string.Format(global::aps.aicm(314480), CurrentCompany.ID), filter });
			}
			Contract_Table contractTable = Contract_Factory.GetWithoutType1(CurrentCompany.ID, contractFilter, true, null);
			if (contractTable != null)
			{
				contractTable.VirtualFilter = filter;
			}
			e.Result = contractTable;
		}
	}
}
