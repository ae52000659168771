/*
 * Moves pending profile and material equivalence rows from two edit tables into the strict profile
 * and material tables, and handles the event wiring, layout and reloads of the feedback form's raw
 * grid. The two Apply methods follow the same pattern. They take a snapshot of the rows that
 * changed, register a strict entry when no entry with that name exists yet, and then drop the
 * pending row. The refresh button, the workstation-change handler and the filter buttons all end
 * by calling LoadDataAuto on dgvRawFeedback. SubscribeEvents and UnsubscribeEvents attach and
 * detach the same handler set, so the two calls have to be paired.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material_Strict;
using NormeLin.Base.Profile_Strict;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// Turns each pending profile equivalence into a registered entry in profileStrictTable, then takes the
        /// pending row out of the grid's change set. Only rows added or modified since the last
        /// accept are examined.
        /// </summary>
        private void ApplyProfileEquivalences() {
			DataRow row;
			Profile_Strict_Row prf;
			// Only Added and ModifiedCurrent rows come back, so unchanged and deleted rows are
			// skipped. The result is an array snapshot, which matters because the loop removes
			// rows or marks them deleted as it goes.
			DataRow[] array = equivProfileTable.SelectDataRows(global::aps.aicm(486659), global::aps.aicm(486645), DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
			for (int i = 0; i < array.Length; i++)
			{
				row = array[i];
				// A row is applied only when the first column converts to a value above 0 and the
				// id column is filled. For example, a value of 1 with id 42 is applied, while a
				// value of 0 with id 42 is left untouched and stays pending.
				if (row[global::aps.aicm(487416)].ToInt32(0) > 0 && row[global::aps.aicm(487320)] != DBNull.Value)
				{
					// The name lookup keeps a second strict entry from being created for a name
					// already registered. When a match exists, nothing is added, but the pending
					// row is still cleared below.
					if (this.profileStrictTable.FindPrfName(row[global::aps.aicm(487408)].ToString()) == null)
					{
						prf = new Profile_Strict_Row(this.profileStrictTable.GetTable());
						prf.PRS_NAM = row[global::aps.aicm(487408)].ToString();
						prf.PRF_ID = row[global::aps.aicm(487320)].ToInt32(0);
						prf.DATC = DateTime.Now;
						prf.DATM = DateTime.Now;
						this.profileStrictTable.NewRow(prf);
					}
					// RejectChanges on an Added row removes the row from the table, because it has
					// no original version to return to. A Modified row is marked Deleted instead,
					// so a later update also removes it from storage.
					if (row.RowState == DataRowState.Added)
					{
						row.RejectChanges();
					}
					else
					{
						row.Delete();
					}
				}
				else if (row[global::aps.aicm(487416)].ToInt32(0) > 0 && row[global::aps.aicm(487320)] == DBNull.Value)
				{
					// The row qualifies but has no id, so another column is reset to 0 and the row
					// stays as a pending change. For example, a value of 1 with a DBNull id keeps
					// the row and writes 0.
					row[global::aps.aicm(487378)] = 0;
				}
			}
		}

		/// <summary>
		/// Same flow as ApplyProfileEquivalences, applied to material equivalences and materialStrictTable.
		/// </summary>
		private void ApplyMaterialEquivalences() {
			DataRow row;
			Material_Strict_Row mat;
			// Same snapshot and row-state filter as the profile pass, here over the material edit
			// table.
			DataRow[] array = equivMaterialTable.SelectDataRows(global::aps.aicm(486662), global::aps.aicm(436962), DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
			for (int i = 0; i < array.Length; i++)
			{
				row = array[i];
				if (row[global::aps.aicm(486931)].ToInt32(0) > 0 && row[global::aps.aicm(486967)] != DBNull.Value)
				{
					// An existing material name blocks a duplicate entry, yet the pending row is
					// still removed or deleted below.
					if (this.materialStrictTable.FindMatName(row[global::aps.aicm(486923)].ToString()) == null)
					{
						mat = new Material_Strict_Row(this.materialStrictTable.GetTable());
						mat.MAT_ID = row[global::aps.aicm(486967)].ToInt32(0);
						mat.MAS_NAM = row[global::aps.aicm(486923)].ToString();
						mat.DATC = DateTime.Now;
						mat.DATM = DateTime.Now;
						this.materialStrictTable.NewRow(mat);
					}
					if (row.RowState == DataRowState.Added)
					{
						row.RejectChanges();
					}
					else
					{
						row.Delete();
					}
				}
				else if (row[global::aps.aicm(486931)].ToInt32(0) > 0 && row[global::aps.aicm(486967)] == DBNull.Value)
				{
					// Qualifying material rows without an id stay pending, with this column reset
					// to 0.
					row[global::aps.aicm(486942)] = 0;
				}
			}
		}

		/// <summary>
		/// All three filter buttons share OnFilterButtonClick, which tells them apart by the
		/// sender's Name. Each call adds another copy of every handler, so it must be matched by
		/// exactly one UnsubscribeEvents call.
		/// </summary>
		private void SubscribeEvents() {
			base.Form.dbstbWsWithQrt.PropertyChanged += new PropertyChangedEventHandler(OnWorkstationPropertyChanged);
			base.Form.dgvRawFeedback.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(On_HighLighterNestingAnalyseDataGridViewCellFormatting);
			base.Form.pnlMainGrid.Resize += new EventHandler(OnMainGridResize);
			base.Form.dgvRawFeedback.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(Feedback_HistoryLoadDataAutoCompleted);
			base.Form.btnRefresh.Click += new EventHandler(OnRefreshClick);
			base.Form.btnShowGood.Click += new EventHandler(OnFilterButtonClick);
			base.Form.btnShowErrors.Click += new EventHandler(OnFilterButtonClick);
			this.form.btnBuildBar.Click += new EventHandler(On_ClickBtnBuildBar);
			base.Form.btnValManBar.Click += new EventHandler(On_ClickBtnManualFix);
			base.Form.btnFixPrfMat.Click += new EventHandler(On_ClickfeedbackBarDetailViewer);
			base.Form.btnIgnoreBar.Click += new EventHandler(On_ClickBtnIgnoreBar);
			base.Form.dgvRawFeedback.SelectionChanged += new DataGridViewSelectionChangedEventHandler(On_ClickSelect);
			base.Form.dgvRawFeedback.LoadingDataAuto += new LoadingDataAutoEventHandler(Feedback_HistoryLoadingDataAuto);
			base.Form.dgvRawFeedback.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(Feedback_HistoryBeginLoadDataAuto);
			this.form.btnAssignNesting.Click += new EventHandler(On_ClickfeedbackDetailsButtonOpenWiewCfgManager);
			base.Form.btnShowManual.Click += new EventHandler(OnFilterButtonClick);
			base.Form.btnMakeManual.Click += new EventHandler(On_ClickBtnManualMake);
		}

		/// <summary>
		/// Removal works with freshly created delegates because C# delegates to the same method on
		/// the same target compare equal.
		/// </summary>
		private void UnsubscribeEvents() {
			base.Form.dbstbWsWithQrt.PropertyChanged -= new PropertyChangedEventHandler(OnWorkstationPropertyChanged);
			base.Form.dgvRawFeedback.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(On_HighLighterNestingAnalyseDataGridViewCellFormatting);
			base.Form.pnlMainGrid.Resize -= new EventHandler(OnMainGridResize);
			base.Form.dgvRawFeedback.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(Feedback_HistoryLoadDataAutoCompleted);
			base.Form.btnRefresh.Click -= new EventHandler(OnRefreshClick);
			base.Form.btnShowGood.Click -= new EventHandler(OnFilterButtonClick);
			base.Form.btnShowErrors.Click -= new EventHandler(OnFilterButtonClick);
			this.form.btnBuildBar.Click -= new EventHandler(On_ClickBtnBuildBar);
			base.Form.btnValManBar.Click -= new EventHandler(On_ClickBtnManualFix);
			base.Form.btnFixPrfMat.Click -= new EventHandler(On_ClickfeedbackBarDetailViewer);
			base.Form.btnIgnoreBar.Click -= new EventHandler(On_ClickBtnIgnoreBar);
			base.Form.dgvRawFeedback.SelectionChanged -= new DataGridViewSelectionChangedEventHandler(On_ClickSelect);
			base.Form.dgvRawFeedback.LoadingDataAuto -= new LoadingDataAutoEventHandler(Feedback_HistoryLoadingDataAuto);
			base.Form.dgvRawFeedback.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(Feedback_HistoryBeginLoadDataAuto);
			this.form.btnAssignNesting.Click -= new EventHandler(On_ClickfeedbackDetailsButtonOpenWiewCfgManager);
			base.Form.btnShowManual.Click -= new EventHandler(OnFilterButtonClick);
			base.Form.btnMakeManual.Click -= new EventHandler(On_ClickBtnManualMake);
		}

		/// <summary>
		/// The second splitter panel starts collapsed, and HideAllPanel runs only after the grid is
		/// loaded.
		/// </summary>
		private void InitializeLayout() {
			base.Form.collapsibleSplitContainer1.Panel2Collapsed = true;
			SetWorkshopQuery();
			LoadGrid();
			HideAllPanel();
		}

		private void OnMainGridResize(object sender, EventArgs e) {
			// The grid width is the main panel width minus the detail panel's minimum width,
			// capped at the grid's maximum width. For example, 1200 − 300 = 900, which becomes 800
			// if MaximumSize.Width is 800.
			int width = 0;
			Size size = base.Form.pnlMainGrid.Size;
			width = size.Width;
			size = base.Form.pnlBarDetails.MinimumSize;
			width = width - size.Width;
			size = base.Form.dgvRawFeedback.MaximumSize;
			if (width > size.Width)
			{
				size = base.Form.dgvRawFeedback.MaximumSize;
				width = size.Width;
			}
			size = base.Form.dgvRawFeedback.Size;
			if (width != size.Width)
			{
				// Only the width is changed, and only when it differs; the grid keeps its current
				// height.
				base.Form.dgvRawFeedback.Size = new Size(width, base.Form.dgvRawFeedback.Size.Height);
			}
		}

		private void OnRefreshClick(object sender, EventArgs e) {
			// ClearDataGridView runs before LoadDataAuto, the same order used when the workstation
			// changes.
			ClearDataGridView();
			base.Form.dgvRawFeedback.LoadDataAuto();
		}

		private void OnWorkstationPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// Only this one property name triggers a reload; every other property change is
			// ignored.
			if (e.PropertyName == global::aps.aicm(487033))
			{
				// ffeFlag1 is set before LoadGrid and the reload run.
				ffeFlag1 = true;
				LoadGrid();
				ClearDataGridView();
				base.Form.dgvRawFeedback.LoadDataAuto();
			}
		}

		/// <summary>
		/// The selection is cleared first because the filtered rows may no longer contain the
		/// selected bar. The toggling below is skipped while ffeFlag2 is set, but the reload at the end
		/// always runs.
		/// </summary>
		private void OnFilterButtonClick(object sender, EventArgs e) {
			CurrentSelectedBar = null;
			CalculateMatIcon();
			ButtonItem btn = sender as ButtonItem;
			if (btn != null && !ffeFlag2)
			{
				// All three checked states are read before any change, so each branch decides from
				// the state at click time.
				bool errors = base.Form.btnShowErrors.Checked;
				bool ok = base.Form.btnShowGood.Checked;
				bool manual = base.Form.btnShowManual.Checked;
				string name = btn.Name;
				// An unchecked error button becomes checked. If both it and the manual button are
				// checked, it is unchecked. If it alone is checked, the check moves to the manual
				// button. So this branch never leaves both buttons unchecked.
				if (name == global::aps.aicm(487047))
				{
					if (!errors)
					{
						base.Form.btnShowErrors.Checked = true;
					}
					else if (manual)
					{
						base.Form.btnShowErrors.Checked = false;
					}
					else
					{
						base.Form.btnShowManual.Checked = true;
						base.Form.btnShowErrors.Checked = false;
					}
				}
				else if (name == global::aps.aicm(487068))
				{
					// Mirror of the branch above, with the roles of the manual and error buttons
					// swapped.
					if (!manual)
					{
						base.Form.btnShowManual.Checked = true;
					}
					else if (errors)
					{
						base.Form.btnShowManual.Checked = false;
					}
					else
					{
						base.Form.btnShowErrors.Checked = true;
						base.Form.btnShowManual.Checked = false;
					}
				}
				else if (name == global::aps.aicm(487146))
				{
					// The good button can always be unchecked, but it is checked only while the
					// error or manual button is checked; with neither checked, the click changes
					// nothing.
					if (ok)
					{
						base.Form.btnShowGood.Checked = false;
					}
					else if (errors | manual)
					{
						base.Form.btnShowGood.Checked = true;
					}
				}
			}
			// UpdateOnly is set right before the reload starts, on every path through this
			// handler.
			UpdateOnly = true;
			base.Form.dgvRawFeedback.LoadDataAuto();
		}
    }
}
