/*
 * Recomputes whether the grid's toolbar buttons are visible and enabled, based on the permission
 * flags, ReadOnly, what the bound source supports and the current selection.
 * UpdateDataGridViewReadOnlyMode sets the grid's read-only state and then refreshes the delete,
 * clone, add and move buttons in that order. SetFilterSortButtonVisibility also refreshes the move
 * buttons and then redraws barnavigationred. The cbLines checkbox state is copied into the
 * sortable binding list both when the list is assigned and when the box changes.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Collections;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Input;

namespace ElnoRa
{	
	public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
	{		
		private void SetFilterSortButtonVisibility()
		{
			// Filtering needs a binding source that supports it plus _allowFilter, while sorting
			// only needs _sortable to report advanced sorting.
			var showFilter = _bindingSource != null && _bindingSource.SupportsFiltering && _allowFilter;
			var showSort = _sortable != null && _sortable.SupportsAdvancedSorting;
			itemContainerToolbarNav.Visible = showFilter || showSort;
			btnApplyMoveDown.Visible = _allowMove && _movable?.AllowMove == true;
			btnApplyMove.Visible = _allowMove && _movable?.AllowMove == true;
			UpdateMoveButtonsStatus();
			if (btnApplySort != null)
				btnApplySort.Visible = showSort;
			if (btnApplyFilter != null)
			{
				// When subItemsCol is set but filtering is unavailable, the button stays visible
				// but disabled.
				btnApplyFilter.Visible = subItemsCol != null || showFilter;
				btnApplyFilter.Enabled = showFilter;
			}
			if (barnavigationred != null)
			{
				// The layout is recalculated before Refresh so the repaint reflects the changed
				// visibility.
				barnavigationred.RecalcLayout();
				barnavigationred.Refresh();
			}
		}

		private void UpdateDataGridViewReadOnlyMode()
		{
			// For example, ReadOnly false with _allowAddUpdate false still gives a read-only grid.
			dgv.ReadOnly = ReadOnly || !_allowAddUpdate;
			UpdateChangeToolsStatus();
		}

		private void UpdateChangeToolsStatus()
		{
			UpdateDeleteButtonsStatus();
			UpdateCloneButtonStatus();
			UpdateAddButtonsStatus();
			UpdateMoveButtonsStatus();
		}

		private void UpdateAddButtonsStatus()
		{
			btnApplyCreate.Enabled = _allowAdd && !ReadOnly;
			btnApplyInsert.Enabled = _allowAdd && !ReadOnly;
		}

		private void UpdateCloneButtonStatus()
		{
			btnApplyClone.Enabled = _allowClone && !ReadOnly;
			btnApplyDuplicate.Enabled = _allowClone && !ReadOnly;
		}

		private bool UpdateDeleteButtonsStatus()
		{			
			// A single selected row counts only when it is not the new-row placeholder.
			if (dgv.SelectedRows.Count > 1 || (dgv.SelectedRows.Count == 1 && !dgv.SelectedRows[0].IsNewRow))
			{
				if(_allowDelete)
				{
					btnApplyDelete.Enabled = _deleteButtonsEnabled && !ReadOnly;
					btnApplyDeleteDown.Enabled = _deleteButtonsEnabled && !ReadOnly;
					// This returns !ReadOnly even when _deleteButtonsEnabled keeps the buttons
					// disabled.
					return !ReadOnly;
				}			
			}
			btnApplyDelete.Enabled = false;
			btnApplyDeleteDown.Enabled = false;
			return false;
		}

		private void UpdateMoveButtonsStatus()
		{
			if (SupportMove && Function != null && Function.bModification)
			{
				btnApplyMoveDown.Enabled = CurrentRow != null && CurrentRow.Index > 0;
				// A null CurrentRow makes the lifted comparison false. With 5 rows, the button is
				// enabled for indices 0 to 3.
				btnApplyMove.Enabled = CurrentRow?.Index < dgv.Rows.Count - 1;
				return;
			}
			btnApplyMoveDown.Enabled = false;
			btnApplyMove.Enabled = false;
		}

		#region Methods

		private void cbLines_CheckedChanged(object a, CheckBoxChangeEventArgs b)
		{
			if (sortableBindingList != null)
			{
				sortableBindingList.StringAlphaNumeric = cbLines.Checked;
				OnSorted(this, EventArgs.Empty);
			}
		}

		private void SetSortableBindingListParameter(ISortableBindingList isSortable)
		{
			this.sortableBindingList = isSortable;
			// A null list is stored as given and is only synced once a list is assigned.
			if(this.sortableBindingList != null)
				this.sortableBindingList.StringAlphaNumeric = cbLines.Checked;
		}

		private void btnReloadMoveEntry_Click(object sender, EventArgs e)
		{
		}
		#endregion		
	}
}
