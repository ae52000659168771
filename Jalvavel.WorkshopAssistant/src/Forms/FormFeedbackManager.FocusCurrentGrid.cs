/*
 * Handles UI events for the feedback screens: focusing and re-sorting the grid of the selected
 * tab, reading bar codes typed between '*' characters, switching the on-screen keyboard size,
 * setting the parts-grid cursor, routing grid button clicks, advancing the checking timer and
 * re-applying filters when checkboxes change. Bar-code reading relies on state shared across key
 * presses: Form.DecodingBarCode says whether characters are being collected and _currentText holds
 * them. The timer tick reads checkingTimer, _currentCheckingJob and _operations.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms;

internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
{
	/// <summary>
	/// Picks the grid that matches the selected tab and focuses it. For the parts, bars and bundles
	/// tabs, the bound list is first sorted descending by a property looked up by name, but only
	/// when LockCheckInProduction() is true and some row in _feedbackView qualifies. If no known
	/// tab is selected, grid stays null and nothing is focused.
	/// </summary>
	private void FocusCurrentGrid()
	{
		if (base.Form != null)
		{
			SP_DataGridView grid = null;
			if (base.Form.tsModeChoser.SelectedTab == base.Form.tiParts)
			{
				grid = base.Form.dgvParts;
				// A parts row qualifies when PDE_TYP converts to 2 and its CheckingState is
				// Pending, InProgress or Valid. _primaryView must really be a SortableBindingList,
				// or the cast throws.
				if (LockCheckInProduction() && _feedbackView.Where(row => row.PDE_TYP.ToInt32(0) == 2 && (row.CheckingState == CheckingState.Pending || row.CheckingState == CheckingState.InProgress || row.CheckingState == CheckingState.Valid)).ToList().Any())
				{
					PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(View_Feedback_Man_Row))[dv.ceo(65065)];
					((SortableBindingList<View_Feedback_Man_Row>)_primaryView).Sort(property, ListSortDirection.Descending);
				}
			}
			else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiBars)
			{
				grid = base.Form.dgvBars;
				if (LockCheckInProduction() && _feedbackView.Where(IsSortedCheckingBarRow).ToList().Any())
				{
					PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(View_Feedback_Man_Row))[dv.ceo(65065)];
					((SortableBindingList<View_Feedback_Man_Row>)_secondaryView).Sort(property, ListSortDirection.Descending);
				}
			}
			else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiBundle)
			{
				grid = base.Form.dgvBundles;
				if (LockCheckInProduction() && _feedbackView.Where(IsSortedCheckingBundleRow).ToList().Any())
				{
					PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(View_Feedback_Man_Row))[dv.ceo(65065)];
					((SortableBindingList<View_Feedback_Man_Row>)_tertiaryView).Sort(property, ListSortDirection.Descending);
				}
			}
			else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiPlates)
			{
				grid = base.Form.dgvPlates;
			}
			else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiOpsApi)
			{
				grid = base.Form.dgvOpsApi;
			}
			// Focus is skipped while a cell editor holds focus, so a call during an edit doesn't
			// pull focus away from the editor.
			if (grid != null && (grid.EditingControl == null || !grid.EditingControl.ContainsFocus))
			{
				grid.Focus();
			}
		}
	}

	/// <summary>
	/// '*' acts as a toggle. Outside decoding it starts a bar code; during decoding every other key
	/// is swallowed and appended to _currentText. For example, '*', 'A', '1', '*' passes "A1" to
	/// ProcessBarCode.
	/// </summary>
	private void OnKeyboardKeyPress(object sender, KeyPressEventArgs e)
	{
		Console.WriteLine("Keyboard pressed " + ((e.KeyChar == '\r') ? ("(" + ((int)e.KeyChar).ToString() + ")Return") : e.KeyChar.ToString()));
		if (base.Form.DecodingBarCode)
		{
			if (e.KeyChar == '*')
			{
				e.Handled = true;
				// An empty buffer just ends decoding without processing or alerting. An alert
				// appears only when ProcessBarCode returns false.
				if (!string.IsNullOrEmpty(_currentText) && !ProcessBarCode(_currentText))
				{
					Helper.AlertInvalidBarCode(_currentText, base.Context.FormMainManager.Form);
				}
				base.Form.DecodingBarCode = false;
				_currentText = null;
				return;
			}
			Console.WriteLine("Decoding code : " + e.KeyChar.ToString());
			e.Handled = true;
			_currentText += e.KeyChar.ToString();
			return;
		}
		if (e.KeyChar == '*')
		{
			base.Form.DecodingBarCode = true;
			((Control)base.Form.tsModeChoser).Focus();
			Console.WriteLine("End decoding code");
			_currentText = null;
			e.Handled = true;
		}
		else if (e.KeyChar == ']')
		{
			// ']' switches the keyboard and its panel to 350×350 and selects layout 2. '[' widens
			// both to 650 without changing the layout. Other keys outside decoding are left
			// unhandled.
			_keyboard.Size = new System.Drawing.Size(350, 350);
			_slidePanel.Size = new System.Drawing.Size(350, 350);
			e.Handled = true;
			_keyboard.Keyboard.CurrentLayoutIndex = 2;
		}
		else if (e.KeyChar == '[')
		{
			_keyboard.Size = new System.Drawing.Size(650, 350);
			_slidePanel.Size = new System.Drawing.Size(650, 350);
			e.Handled = true;
		}
	}

	private void OnPartsCellMouseLeave(object sender, DataGridViewCellEventArgs e)
	{
		((Control)base.Form.dgvParts).Cursor = null;
	}

	private void OnPartsCellMouseEnter(object sender, DataGridViewCellEventArgs e)
	{
		// The help cursor shows only when _isLoading is set, the approval column exists, and the hovered
		// cell holds non-blank text.
		if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && _isLoading && base.Form.dgvParts.Columns["PDE_ApprovalCheckBoxColumn"] != null && e.ColumnIndex == base.Form.dgvParts.Columns["PDE_ApprovalCheckBoxColumn"].Index && !string.IsNullOrWhiteSpace(base.Form.dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToStringValue(null)))
		{
			((Control)base.Form.dgvParts).Cursor = System.Windows.Forms.Cursors.Help;
		}
		else
		{
			((Control)base.Form.dgvParts).Cursor = null;
		}
	}

	private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
	{
		// Header row and column clicks have negative indices and are ignored.
		if (e.ColumnIndex < 0 || e.RowIndex < 0)
		{
			return;
		}
		bool isPrevious = false;
		if (!(sender is SP_DataGridView grid))
		{
			return;
		}
		isPrevious = grid.Columns[e.ColumnIndex].Name == "PDE_Previous";
		if (grid.Columns[e.ColumnIndex].Name == "PDE_Next" || grid.Columns[e.ColumnIndex].Name == "PDE_Previous")
		{
			View_Feedback_Man_Row row = grid.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row;
			// Indications open only when the matching count (NB_PREVIOUS or NB_NEXT) converts to a
			// number above zero.
			if (isPrevious ? row.NB_PREVIOUS.ToInt32(0) > 0 : row.NB_NEXT.ToInt32(0) > 0)
			{
				ShowWsIndications(row, isPrevious);
			}
		}
		else if (grid == base.Form.dgvParts && grid.Columns[e.ColumnIndex].Name == "PDE_Approval")
		{
			ManagerPieceOrAssembly(false);
		}
		// The button checks below run no matter which branch ran above. Each check sits in a try
		// block, so a failure shows in a message box instead of escaping the event handler.
		try
		{
			View_Feedback_Man_Row row = grid.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row;
			if (row != null && grid.Columns[e.ColumnIndex].Name == "Select_Button")
			{
				int workingPosition = row.PCS_ID.ToInt32(0);
				int preAssemblyEntityKeyRi = row.PART_KEYRI_ID.ToInt32(0);
				int preAssemblyEntityKeyDi = row.PART_KEYDI_ID.ToInt32(0);
				// A null PART_PREASSI_ID becomes 0 before conversion. The same four keys go to
				// each of the three views.
				ShowCheckingProductionJobs(workingPosition, preAssemblyEntityKeyRi, preAssemblyEntityKeyDi, (row.PART_PREASSI_ID ?? (object)0).ToInt32(0));
			}
			else if (row != null && grid.Columns[e.ColumnIndex].Name == "Open_EDM")
			{
				// The jobs log opens only in debug mode; otherwise clicking Open_EDM does nothing.
				if (Variables.IsModeDebug)
				{
					int workingPosition = row.PCS_ID.ToInt32(0);
					int preAssemblyEntityKeyRi = row.PART_KEYRI_ID.ToInt32(0);
					int preAssemblyEntityKeyDi = row.PART_KEYDI_ID.ToInt32(0);
					ShowJobsLog(workingPosition, preAssemblyEntityKeyRi, preAssemblyEntityKeyDi, (row.PART_PREASSI_ID ?? (object)0).ToInt32(0));
				}
			}
		}
		catch (Exception ex)
		{
			ElnoRa.MessageBox.Show(ex);
		}
		try
		{
			View_Feedback_Man_Row row = grid.Rows[e.RowIndex].DataBoundItem as View_Feedback_Man_Row;
			if (row != null && grid.Columns[e.ColumnIndex].Name == "DetailsButton")
			{
				int workingPosition = row.PCS_ID.ToInt32(0);
				int preAssemblyEntityKeyRi = row.PART_KEYRI_ID.ToInt32(0);
				int preAssemblyEntityKeyDi = row.PART_KEYDI_ID.ToInt32(0);
				ShowPartialProductionJobs(workingPosition, preAssemblyEntityKeyRi, preAssemblyEntityKeyDi, (row.PART_PREASSI_ID ?? (object)0).ToInt32(0));
			}
		}
		catch (Exception ex)
		{
			ElnoRa.MessageBox.Show(ex);
		}
	}

	/// <summary>
	/// Does nothing unless the checking-time label is visible and checkingTimer is already above
	/// zero, so counting can't begin from zero here. With an active checking job, the tick
	/// refreshes the views for the first detail row's PCS_ID with zero keys. Otherwise it adds one
	/// second per tick while an operation is in checking progress.
	/// </summary>
	private void OnCheckingTimerTick(object sender, EventArgs e)
	{
		if (base.Form.lblCheckingTime.Visible && checkingTimer.TotalSeconds > 0.0)
		{
			if (_currentCheckingJob != null)
			{
				CheckingProductionDetail_Row checkingProductionDetail_Row = _currentCheckingJob.GetCheckingProductionDetailTable().FirstOrDefault();
				if (checkingProductionDetail_Row != null)
				{
					ShowCheckingProductionJobs(checkingProductionDetail_Row.PCS_ID.ToInt32(0), 0, 0, 0);
					if (Variables.IsModeDebug)
					{
						ShowJobsLog(checkingProductionDetail_Row.PCS_ID.ToInt32(0), 0, 0, 0);
					}
				}
			}
			else if (_operations != null && _operations.Count > 0 && _operations.HasOperationInCheckingProgress())
			{
				checkingTimer += TimeSpan.FromSeconds(1.0);
				UpdateCheckingTimeLabel();
			}
		}
	}

	/// <summary>
	/// beg runs only while the checkbox is both visible and checked. The filters are re-applied in
	/// every case.
	/// </summary>
	private void OnPartialPreviousChanged(object sender, EventArgs e)
	{
		if (base.Form.chbPartialPrevious.Visible && base.Form.chbPartialPrevious.Checked)
		{
			beg();
		}
		AddFilters(ProductionEntityType.None);
	}

	private void OnDayScheduleChanged(object sender, EventArgs e)
	{
		// Unlike the partial-previous handler, this handler doesn't look at Checked: visibility
		// alone decides whether beg runs.
		if (base.Form.chbDaySchedule.Visible)
		{
			beg();
		}
		AddFilters(ProductionEntityType.None);
	}
}
