/*
 * Connects the manual-feedback form's three grids (nesting, bundle, part) to their load,
 * selection, formatting and filter handlers, and disconnects them again. Each grid loads in three
 * steps: BeginLoadDataAuto updates which controls are enabled, LoadingDataAuto supplies a new
 * table from the matching Create...Table method, and LoadDataAutoCompleted registers the returned
 * table in SpDatabase, rebinds and updates the status text. The completed handler reports to
 * OnLoadCompleted from a finally block. A filter box reloads its grid only when its key value
 * becomes positive. Saving is cancelled while any grid reports row errors, and showing the form or
 * refreshing loads data only while save is disabled.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base.Tools;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Feedback
{
	public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual>
	{

		#region Protected Methods

		/// <summary>
		/// Each handler is detached from the same event it was attached to with +=. The two
		/// collections are cleared and _isProcessingLoad is set before the form's controls are released by the
		/// base class.
		/// </summary>
		protected override void UnhandleEvents()
		{
			this._isProcessingLoad = true;
			this._pendingLoads.Clear();
			this._pendingLoadSet.Clear();

			// Each removal builds a new delegate instance. This still works because delegate
			// removal matches on target and method, not on the instance.
			this.form.dgvFbkManNesting.LoadDataAutoCompleted -= new ElnoRa.LoadDataAutoCompletedEventHandler(this.OnNestingLoadDataAutoCompleted);
			this.form.dgvFbkManNesting.LoadingDataAuto -= new ElnoRa.LoadingDataAutoEventHandler(this.OnNestingLoadingDataAuto);
			// The same OnCancelThreadLoading handler is attached to all three grids, so it is
			// removed once from each of them.
			this.form.dgvFbkManNesting.CancelThreadLoading -= new ElnoRa.NormeLinGridView.CancelThreadLoadingEventHandler(this.OnCancelThreadLoading);
			this.form.dgvFbkManNesting.SelectionChanged -= new ElnoRa.DataGridViewSelectionChangedEventHandler(this.OnNestingSelectionChanged);
			this.form.dgvFbkManNesting.CellFormatting -= new ElnoRa.NormeLinGridViewCellFormattingEventHandler(this.OnFeedbackCellFormatting);
			this.form.dgvFbkManNesting.BeginLoadDataAuto -= new ElnoRa.BeginLoadDataAutoEventHandler(this.OnNestingBeginLoadDataAuto);
            ((BaseItem)this.form.dgvFbkManNesting.btnApplyFilter).Click -= new EventHandler(this.OnNestingApplyFilter);
            ((PopupItem)this.form.dgvFbkManNesting.btnApplyFilter).PopupClose -= new EventHandler(this.OnNestingApplyFilter);
            ((Control)this.form.btnClearFilterNesting).Click -= new EventHandler(this.dbstbWsNesting_ValeurChange);
			// All four nesting filter boxes share one handler, so each must be detached
			// separately. A box left attached could still start LoadNesting after the base class
			// releases the controls.
			this.form.dbstbNestingNesting.PropertyChanged -= new PropertyChangedEventHandler(this.OnNestingFilterPropertyChanged);
			this.form.dbstbSubContractorNesting.PropertyChanged -= new PropertyChangedEventHandler(this.OnNestingFilterPropertyChanged);
			this.form.dbstbWsNesting.PropertyChanged -= new PropertyChangedEventHandler(this.OnNestingFilterPropertyChanged);
			this.form.dbstbFabJobNesting.PropertyChanged -= new PropertyChangedEventHandler(this.OnNestingFilterPropertyChanged);

			// The bundle section has three filter boxes, while the nesting and part sections each
			// have four.
			this.form.dgvFbkManBundle.LoadDataAutoCompleted -= new ElnoRa.LoadDataAutoCompletedEventHandler(this.OnBundleLoadDataAutoCompleted);
			this.form.dgvFbkManBundle.LoadingDataAuto -= new ElnoRa.LoadingDataAutoEventHandler(this.OnBundleLoadingDataAuto);
			this.form.dgvFbkManBundle.CancelThreadLoading -= new ElnoRa.NormeLinGridView.CancelThreadLoadingEventHandler(this.OnCancelThreadLoading);
			this.form.dgvFbkManBundle.SelectionChanged -= new ElnoRa.DataGridViewSelectionChangedEventHandler(this.OnBundleSelectionChanged);
			this.form.dgvFbkManBundle.CellFormatting -= new ElnoRa.NormeLinGridViewCellFormattingEventHandler(this.OnFeedbackCellFormatting);
			this.form.dgvFbkManBundle.BeginLoadDataAuto -= new ElnoRa.BeginLoadDataAutoEventHandler(this.OnBundleBeginLoadDataAuto);
            ((BaseItem)this.form.dgvFbkManBundle.btnApplyFilter).Click -= new EventHandler(this.OnBundleApplyFilter);
            ((PopupItem)this.form.dgvFbkManBundle.btnApplyFilter).PopupClose -= new EventHandler(this.OnBundleApplyFilter);
			((Control)base.Form.btnClearFilterBundle).Click -= new EventHandler(this.dbstbWsBundle_ValeurChange);
			this.form.dbstbFabJobBundle.PropertyChanged -= new PropertyChangedEventHandler(this.OnBundleFilterPropertyChanged);
			this.form.dbstbNestingBundle.PropertyChanged -= new PropertyChangedEventHandler(this.OnBundleFilterPropertyChanged);
			this.form.dbstbWsBundle.PropertyChanged -= new PropertyChangedEventHandler(this.OnBundleFilterPropertyChanged);

			this.form.dgvFbkManPart.LoadDataAutoCompleted -= new ElnoRa.LoadDataAutoCompletedEventHandler(this.OnPartLoadDataAutoCompleted);
			this.form.dgvFbkManPart.LoadingDataAuto -= new ElnoRa.LoadingDataAutoEventHandler(this.OnPartLoadingDataAuto);
			this.form.dgvFbkManPart.CancelThreadLoading -= new ElnoRa.NormeLinGridView.CancelThreadLoadingEventHandler(this.OnCancelThreadLoading);
			this.form.dgvFbkManPart.SelectionChanged -= new ElnoRa.DataGridViewSelectionChangedEventHandler(this.OnPartSelectionChanged);
			this.form.dgvFbkManPart.CellFormatting -= new ElnoRa.NormeLinGridViewCellFormattingEventHandler(this.OnFeedbackCellFormatting);
			this.form.dgvFbkManPart.BeginLoadDataAuto -= new ElnoRa.BeginLoadDataAutoEventHandler(this.OnPartBeginLoadDataAuto);
			((BaseItem)this.form.dgvFbkManPart.btnApplyFilter).Click -= new EventHandler(this.OnPartApplyFilter);
			((PopupItem)this.form.dgvFbkManPart.btnApplyFilter).PopupClose -= new EventHandler(this.OnPartApplyFilter);

			((Control)base.Form.btnClearFilterPart).Click -= new EventHandler(this.dbstbWsPart_ValeurChange);
			base.Form.dbstbProjectPart.PropertyChanged -= new PropertyChangedEventHandler(this.OnPartFilterPropertyChanged);
			base.Form.dbstbWsPart.PropertyChanged -= new PropertyChangedEventHandler(this.OnPartFilterPropertyChanged);
			base.Form.dbstbFabJobPart.PropertyChanged -= new PropertyChangedEventHandler(this.OnPartFilterPropertyChanged);
			base.Form.dbstbSubContractorPart.PropertyChanged -= new PropertyChangedEventHandler(this.OnPartFilterPropertyChanged);

			((BaseItem)base.Form.btnImport).Click -= new EventHandler(this.btnImportPartNesting_Click);


			((BaseItem)this.form.btnActualiser).Click -= new EventHandler(this.OnRefreshClick);
			((Control)this.form.btnDispatch).Click -= new EventHandler(this.btnNewProd_Click);
			base.Form.stcGeneral.SelectedTabChanged -= new EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this._stcGeneral_SelectedTabChanged);
			base.UnhandleEvents();
		}

		protected override void Initialize()
		{
			// base.Initialize runs before everything below, which reads this.form controls and
			// fills DefaultControlbyTabControl.
			base.Initialize();

			// The "PARAM_NAME" parameter is looked up once and kept in _dbsWsParam for the rest of
			// the form's life.
			this._dbsWsParam = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetParamNam("PARAM_NAME");
			this.aeqv();
			// CreateGrid and ConfigureBundleGrid run before the three ManualConfig calls, so the
			// grids are created and configured first.
			this.CreateGrid();
			this.ConfigureBundleGrid();
			this.form.dgvFbkManPart.ManualConfig();
			this.form.dgvFbkManNesting.ManualConfig();
			this.form.dgvFbkManBundle.ManualConfig();

			IEditControl[] controls17;

			// DefaultControlbyTabControl maps each tab item to its edit controls. Every array is
			// sized exactly to its entries: 4 for stiGivePack, 7 for nesting, 5 for part and 6 for
			// bundle.
			controls17 = new IEditControl[4];
			controls17[0] = this.form.ckbTvaPack;
			controls17[1] = this.form.dbstbSubContractorPack;
			controls17[2] = this.form.dbstbCMD;
			controls17[3] = this.form.dbstbPortGive;
			this.DefaultControlbyTabControl.Add(this.form.stiGivePack, controls17);

			IEditControl[] controls16;
			controls16 = new IEditControl[7];
			// dbstbPackReceive, ckbTva and dbstbPortReceive also appear in the bundle array below,
			// so the same controls are registered under two tabs.
			controls16[0] = this.form.dbstbPackReceive;
			controls16[1] = this.form.ckbTva;
			controls16[2] = this.form.dbstbSubContractorNesting;
			controls16[3] = this.form.dbstbNestingNesting;
			controls16[4] = this.form.dbstbFabJobNesting;
			controls16[5] = this.form.dbstbWsNesting;
			controls16[6] = this.form.dbstbPortReceive;
			this.DefaultControlbyTabControl.Add(this.form.stiFbkManNesting, controls16);

			IEditControl[] controls15;
			controls15 = new IEditControl[5];
			controls15[0] = this.form.ckbTvaPart;
			controls15[1] = this.form.dbstbSubContractorPart;
			controls15[2] = this.form.dbstbWsPart;
			controls15[3] = this.form.dbstbFabJobPart;
			controls15[4] = this.form.dbstbProjectPart;
			this.DefaultControlbyTabControl.Add(this.form.stiFbkManPart, controls15);

			IEditControl[] controls14;
			controls14 = new IEditControl[6];
			controls14[0] = this.form.dbstbPackReceive;
			controls14[1] = this.form.ckbTva;
			controls14[2] = this.form.dbstbFabJobBundle;
			controls14[3] = this.form.dbstbWsBundle;
			controls14[4] = this.form.dbstbNestingBundle;
			controls14[5] = this.form.dbstbPortReceive;
			this.DefaultControlbyTabControl.Add(this.form.stiFbkManBundle, controls14);

		}

		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);

			// Row errors are checked only if the base class did not already cancel. Because ||
			// short-circuits, later grids are not checked once one grid has errors. For example,
			// nesting with 0 errors and part with 2 gives Cancel = true, and HaveRowError is never
			// called on the bundle grid.
			if (!e.Cancel)
				e.Cancel = this.form.dgvFbkManNesting.HaveRowError().Count > 0 || this.form.dgvFbkManPart.HaveRowError().Count > 0 ||
						   this.form.dgvFbkManBundle.HaveRowError().Count > 0;
		}

		protected override void FormVisible()
		{
			base.FormVisible();

			// The selected tab is reset on every show, whether or not a load follows.
			this.ResetAndUpdateSelectedTab();

			// The lists load on show only while save is disabled. The _comId check comes first and
			// returns early so that LoadSelectedTab runs at most once.
			if (!this.form.tsBtnSave.Enabled)
			{
				if (this._comId > 0)
				{
					this.LoadSelectedTab();
					return;
				}

				// For example, _comId 0 with _mefId 5 loads once. When both are 0 nothing is
				// loaded.
				if (this._mefId > 0)
					this.LoadSelectedTab();
			}
		}


		#endregion Protected Methods

		#region Private Methods

		private void OnPartBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			// The part grid only updates control enabling here. Unlike nesting, it sets no loading
			// flag, so part selection events are not suppressed during a load.
			this.UpdateEnableControlContext();
		}

		private void OnCancelThreadLoading(object sender, ElnoRa.NormeLinGridView.CancelThreadLoadingEventArgs e)
		{
			// The grid's worker thread is handed to PlmMain.CancelThreadCommand. All three grids
			// route their cancellations through this one handler.
			NormeLin.ConnexionManager.PlmMain.CancelThreadCommand(e.Thread);
		}

		private void OnNestingBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			// While nestingGridLoading is true, OnNestingSelectionChanged ignores every event.
			// OnNestingLoadDataAutoCompleted clears the flag.
			this.nestingGridLoading = true;
			this.UpdateEnableControlContext();
		}

		private void OnPartLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			// A fresh table is handed to the grid to fill. The completed handler later receives it
			// back as e.DataSource.
			e.DataSource = this.CreatePartTable();
		}

		private void OnPartLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			try
			{
				// The as cast gives null when DataSource is not a View_Feedback_Man_Table.
				// Registration and binding are then skipped, but enabling, status and the
				// selection refresh still run.
				this._dbsFeedbackPart = e.DataSource as View_Feedback_Man_Table;
				if(this._dbsFeedbackPart != null)
				{
					// Removing before adding keeps a single SpDatabase entry per table instance,
					// even when a reload hands back an instance that is already registered.
					if(SpDatabase.Contains(this._dbsFeedbackPart))
						SpDatabase.Remove(this._dbsFeedbackPart);
					SpDatabase.Add(this._dbsFeedbackPart);
					this.BindTables();
				}
				this.UpdateEnableControlContext();
				this.UpdateStatusText();
				// BeginInvoke queues RefreshPartSelection on the form's message loop, so it runs
				// after this handler returns and binding has finished.
				this.form.BeginInvoke(new MethodInvoker(this.RefreshPartSelection));
			}
			finally
			{
				// The finally block reports the completed part load even if binding or status
				// updates throw.
				this.OnLoadCompleted(LoadRequest.Parts);
			}
		}

		private void OnNestingLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			e.DataSource = this.CreateNestingTable();
		}

		private void OnNestingLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			try
			{
				// The flag is cleared before anything else, so a failure later in this block still
				// leaves nesting selection events handled.
				this.nestingGridLoading = false;

				this._dbsFeedbackNesting = e.DataSource as View_Feedback_Man_Table;
				if(this._dbsFeedbackNesting != null)
				{
					if(SpDatabase.Contains(this._dbsFeedbackNesting))
						SpDatabase.Remove(this._dbsFeedbackNesting);
					SpDatabase.Add(this._dbsFeedbackNesting);
					this.BindTables();
				}
				this.UpdateEnableControlContext();
				this.UpdateStatusText();
				// The nesting selection is not handled here. It is posted to
				// UpdateNestingSelection, which waits until pending updates and the wait animation
				// have cleared.
				this.form.BeginInvoke(new MethodInvoker(this.UpdateNestingSelection));
			}
			finally
			{
				this.OnLoadCompleted(LoadRequest.Nesting);
			}
		}

		private void UpdateNestingSelection()
		{
			// The selection is handled at once only when UpdatePendingExists() is false and the grid is not
			// showing its wait animation. Otherwise the work is deferred through BeginInvoke.
			if(!this.UpdatePendingExists() && !this.form.dgvFbkManNesting.EnableWaitAnim)
			{
				this.UpdateEnableControlContext();
				this.DeleteRow();
				return;
			}
			// There is no retry limit. The method re-posts itself on each pass of the message loop
			// until both conditions clear.
			this.form.BeginInvoke(new MethodInvoker(this.UpdateNestingSelection));
		}

		private void OnBundleBeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			this.UpdateEnableControlContext();
		}

		private void OnBundleLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			e.DataSource = this.CreateBundleTable();
		}

		private void OnBundleLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			try
			{
				this._dbsFeedbackBundle = e.DataSource as View_Feedback_Man_Table;
				if(this._dbsFeedbackBundle != null)
				{
					if(SpDatabase.Contains(this._dbsFeedbackBundle))
						SpDatabase.Remove(this._dbsFeedbackBundle);
					SpDatabase.Add(this._dbsFeedbackBundle);
					this.BindTables();
				}
				// Unlike the part and nesting handlers, no selection refresh is posted after a
				// bundle load.
				this.UpdateEnableControlContext();
				this.UpdateStatusText();
			}
			finally
			{
				this.OnLoadCompleted(LoadRequest.Bundles);
			}
		}

		private void OnPartFilterPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to ValeurCleInt count, and other property notifications are ignored. A
			// value that converts to 0 or a negative number does not reload.
			if(e.PropertyName == nameof(DBSearchTextBox.ValeurCleInt))
			{
				if(sender is DBSearchTextBox stbx && stbx.ValeurCleInt.ToInt32(0) > 0)
					this.LoadParts();
			}
		}

		private void OnNestingFilterPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == nameof(DBSearchTextBox.ValeurCleInt))
			{
				// Same rule as the part filter, but a positive key reloads the nesting grid.
				if(sender is DBSearchTextBox stbx && stbx.ValeurCleInt.ToInt32(0) > 0)
					this.LoadNesting();
			}
		}

		private void OnBundleFilterPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == nameof(DBSearchTextBox.ValeurCleInt))
			{
				// Same rule again, reloading the bundle grid.
				if(sender is DBSearchTextBox stbx && stbx.ValeurCleInt.ToInt32(0) > 0)
					this.LoadBundles();
			}
		}

		private void OnPartSelectionChanged(object sender, EventArgs e)
		{
			// Part selection is refreshed directly, with none of the loading, pending-update or
			// wait-animation guards used for nesting.
			this.RefreshPartSelection();
		}

		/// <summary>
		/// The selection is ignored during a load, while UpdatePendingExists() is true, during the wait animation,
		/// or when no row is selected, so DeleteRow only runs for a settled, real selection.
		/// </summary>
		private void OnNestingSelectionChanged(object sender, EventArgs e)
		{
			if(this.nestingGridLoading)
				return;
			if(this.UpdatePendingExists())
				return;
			if(this.form.dgvFbkManNesting.EnableWaitAnim)
				return;

			if(this.form.dgvFbkManNesting.SelectedRow.Count == 0)
				return;
			this.DeleteRow();
		}

		private void OnBundleSelectionChanged(object sender, EventArgs e)
		{
			// Bundle selection goes straight to UpdateBundleSelection without the nesting guards.
			this.UpdateBundleSelection();
		}

		private void OnFeedbackCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
		{
			// NormeLinGridViewCellFormattingEventArgs is cast to the WinForms
			// DataGridViewCellFormattingEventArgs so the standard CellStyle can be changed; the
			// same handler serves all three grids.
			System.Windows.Forms.DataGridViewCellFormattingEventArgs e1 = (System.Windows.Forms.DataGridViewCellFormattingEventArgs)e;

			// Cells keep their default style when the sender is not an SP_DataGridView or the row
			// is not bound to a View_Feedback_Man_Row.
			if(sender is SP_DataGridView grid && grid.Rows[e1.RowIndex].DataBoundItem is View_Feedback_Man_Row row)
			{
				// A row with INPUT_QTY 0 is never coloured. For example, input 3 with remaining 10
				// gets hue 150. Input 10 with remaining 10, or input 12 with remaining 10, gets
				// hue 100.
				if(row.INPUT_QTY.ToInt32(0) != 0)
				{
					if(row.INPUT_QTY.ToInt32(0) < row.REMAINING_QTY.ToInt32(0))
					{
						// Partially entered rows are coloured only in the DataView cell state. Any
						// other state returns without touching the style.
						if(e.CellDataState != NormeLinGridViewCellDataState.DataView)
							return;

						// The colour is built from the current renderer's normal row background:
						// the hue is replaced, saturation goes up by 20 and luminosity down by 10,
						// so the tint follows the active colour table.
						var color = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
						color.Hue = 150;
						color.Saturation += 20;
						color.Luminosity -= 10;
						e1.CellStyle.BackColor = color;

						return;
					}
					if(e.CellDataState == NormeLinGridViewCellDataState.DataView)
					{
						var color = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
						color.Hue = 100;
						color.Saturation += 20;
						color.Luminosity -= 10;
						e1.CellStyle.BackColor = color;
					}
				}
			}
		}

		private void OnPartApplyFilter(object sender, EventArgs e)
		{
			// Both Click and PopupClose of the grid's apply-filter button route here, so closing
			// the filter popup also applies the filter.
			this.ApplyPartFilter(false);
		}

		private void OnNestingApplyFilter(object sender, EventArgs e)
		{
			// Nesting applies its filter with false, like the part grid, while bundle calls
			// RefreshFilter instead.
			this.ApplyFilter(false);
		}

		private void OnBundleApplyFilter(object sender, EventArgs e)
		{
			this.RefreshFilter();
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			// A refresh is ignored while save is enabled, the same condition FormVisible uses
			// before loading.
			if(!this.form.tsBtnSave.Enabled)
				this.LoadSelectedTab();
		}

		#endregion Private Methods
	}
}
