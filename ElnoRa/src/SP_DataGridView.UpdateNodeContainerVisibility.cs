/*
 * These methods drive a grid control's optional parts: the expand/collapse container, four shared
 * context-menu items, edit mode, the toolbar and a one-column search. SetContextMenuBar and
 * SetContextMenuItemName both look up an item by name in the bar and pass it to
 * SetContextMenuItem, which moves the four items onto it. The bar's Disposed event routes back
 * through SetContextMenuBar(null). Withdrawing toolbar permission forces edit mode off through
 * SetEditMode. Search builds searchResults from one column and moves the current cell to a match.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;


namespace ElnoRa
{	


public partial class SP_DataGridView : 
		global::ValvoNia.UI.SpUserControl , 
		global::System.ComponentModel.INotifyPropertyChanged, 
		global::System.ComponentModel.ISupportInitialize, 
		global::System.IDisposable ,
		Jalvavel.Processes.Api.Model.SOLVEVANReadOnly 
	{
	#region 折叠代码
		private void UpdateNodeContainerVisibility() {
			// expandCollapseItemsContainer is visible only when allowExpandButtons is set and at least one column is a NodeColumn.
			if (!this.allowExpandButtons)
			{
				this.expandCollapseItemsContainer.Visible = false;
			}
			else
			{
				// The first NodeColumn found shows the container and returns; with no columns, or
				// none of that type, the loop falls through and hides it.
				foreach (DataGridViewColumn column in this.dataGridView.Columns)
				{
					if (column is NodeColumn)
					{
						this.expandCollapseItemsContainer.Visible = true;
						return;
					}
				}
				this.expandCollapseItemsContainer.Visible = false;
			}
		}

		private void SetContextMenuBar(ContextMenuBar contextMenuBar) {
			if (this.contextMenu != contextMenuBar)
			{
				if (this.contextMenu != null)
				{
					// The handler is unhooked before the bar is replaced, so a later disposal of
					// the old bar cannot call SetContextMenuBar(null) and clear the new bar.
					this.contextMenu.Disposed -= new global::System.EventHandler(this.OnContextMenuBarDisposed);
				}
				this.contextMenu = contextMenuBar;
				if (this.contextMenu != null)
				{
					global::DevComponents.DotNetBar.BaseItem item;
					// A name that is null or absent from the new bar gives a null item, which
					// strips the four items from the previous contextMenuItem without attaching
					// them anywhere.
					if (this.contextMenuItemName != null && this.contextMenu.Items.Contains(this.contextMenuItemName))
					{
						item = this.contextMenu.Items[this.contextMenuItemName];
					}
					else
					{
						item = null;
					}
					this.SetContextMenuItem(item);
					this.contextMenu.Disposed += new global::System.EventHandler(this.OnContextMenuBarDisposed);
					return;
				}
				// With no bar set, the items are detached from whatever item last held them.
				this.SetContextMenuItem(null);
			}
		}

		/// <summary>
		/// This uses the same name lookup as SetContextMenuBar, so the item is resolved again
		/// whenever either the bar or the name changes; assigning the same name does nothing.
		/// </summary>
		private void SetContextMenuItemName(global::System.String itemName) {
			if (this.contextMenuItemName != itemName)
			{
				this.contextMenuItemName = itemName;
				if (this.contextMenu != null)
				{
					global::DevComponents.DotNetBar.BaseItem item;
					if (this.contextMenuItemName != null && this.contextMenu.Items.Contains(this.contextMenuItemName))
					{
						item = this.contextMenu.Items[this.contextMenuItemName];
					}
					else
					{
						item = null;
					}
					this.SetContextMenuItem(item);
					return;
				}
				this.SetContextMenuItem(null);
			}
		}

		private void SetContextMenuItem(DevComponents.DotNetBar.BaseItem item) {
			if (this.contextMenuItem != item)
			{
				if (this.contextMenuItem != null)
				{
					// The same four item instances move between parents, so each is removed from
					// the old item, if it is present there, before being added to the new one.
					if (this.contextMenuItem.SubItems.Contains(this.alp))
					{
						this.contextMenuItem.SubItems.Remove(this.alp);
					}
					if (this.contextMenuItem.SubItems.Contains(this.editModeMenuItem))
					{
						this.contextMenuItem.SubItems.Remove(this.editModeMenuItem);
					}
					if (this.contextMenuItem.SubItems.Contains(this.aln))
					{
						this.contextMenuItem.SubItems.Remove(this.aln);
					}
					if (this.contextMenuItem.SubItems.Contains(this.showToolBarMenuItem))
					{
						this.contextMenuItem.SubItems.Remove(this.showToolBarMenuItem);
					}
				}
				this.contextMenuItem = item;
				if (this.contextMenuItem != null)
				{
					// Each Add inserts at index 0, so the final order is aln, editModeMenuItem, alp, showToolBarMenuItem ahead
					// of any existing sub-items, and index 3 (showToolBarMenuItem) starts a new group.
					this.contextMenuItem.SubItems.Add(this.showToolBarMenuItem, 0);
					this.contextMenuItem.SubItems.Add(this.alp, 0);
					this.contextMenuItem.SubItems.Add(this.editModeMenuItem, 0);
					this.contextMenuItem.SubItems.Add(this.aln, 0);
					if (this.contextMenuItem.SubItems.Count >= 4)
					{
						this.contextMenuItem.SubItems[3].BeginGroup = true;
					}
					// Every ButtonItem under the item gets a 16x16 image size, including sub-items
					// it held before the four were inserted.
					for (global::System.Int32 i = 0; i < this.contextMenuItem.SubItems.Count; i++)
					{
						global::DevComponents.DotNetBar.ButtonItem buttonItem = this.contextMenuItem.SubItems[i] as global::DevComponents.DotNetBar.ButtonItem;
						if (buttonItem != null)
						{
							buttonItem.ImageFixedSize = new global::System.Drawing.Size(16, 16);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clearing the bar here also takes the four items off the current item through
		/// SetContextMenuItem(null).
		/// </summary>
		private void OnContextMenuBarDisposed(object sender, global::System.EventArgs e) {
			this.SetContextMenuBar(null);
		}

		private void SetCanEditGrid(global::System.Boolean value) {
			this.canEditGrid = value;
			// Grid-level row deletion is recomputed from CanDeleteRows() each time edit permission
			// changes.
			this.dataGridView.AllowUserToDeleteRows = this.CanDeleteRows();
		}

		private void SetCanDeleteRows(global::System.Boolean value) {
			this.canDeleteRows = value;
			// Enabling delete still depends on enableButtonSupprInBar; disabling always turns both delete controls
			// off.
			if (this.canDeleteRows)
			{
				this.butNew.Enabled = this.enableButtonSupprInBar;
				this.aln.Enabled = this.enableButtonSupprInBar;
				return;
			}
			this.butNew.Enabled = false;
			this.aln.Enabled = false;
		}

		private void SetCanShowToolBar(global::System.Boolean value) {
			this.canShowToolBar = value;
			// Withdrawing toolbar permission forces edit mode off first; auy runs in both cases.
			if (!this.canShowToolBar)
			{
				this.SetEditMode(false);
			}
			this.auy();
		}

		private void SetEditMode(global::System.Boolean value) {
			// The whole method is ignored unless CanEditGrid is true, so editMode keeps its old
			// value.
			if (this.CanEditGrid)
			{
				this.editMode = value;
				if (this.barButtonItemEdit.Checked != this.editMode)
				{
					// This runs only on a real switch out of edit mode, meaning the checked state
					// differs from the new value. When the current cell sits on the last row, it
					// moves up one row in the same column. With 5 rows and the cell on row 4, it
					// goes to row 3. With a single row, the cell is cleared. This happens before
					// AllowUserToAddRows is set false further down, which makes DataGridView drop
					// its new-row placeholder.
					if (this.dataGridView.CurrentCell != null && !this.editMode)
					{
						if (this.dataGridView.CurrentCell.RowIndex == this.dataGridView.Rows.Count - 1)
						{
							if (this.dataGridView.Rows.Count > 1 && this.dataGridView.AllowUserToAddRows)
							{
								this.dataGridView.CurrentCell = this.dataGridView.Rows[this.dataGridView.CurrentCell.RowIndex - 1].Cells[this.dataGridView.CurrentCell.ColumnIndex];
							}
							else if (this.dataGridView.Rows.Count == 1)
							{
								this.dataGridView.CurrentCell = null;
							}
						}
					}
				}
				this.barButtonItemEdit.Checked = this.editMode;
				// Deleting is offered only outside edit mode, and only when enableButtonSupprInBar and canDeleteRows both allow
				// it.
				this.butNew.Enabled = (!this.editMode && this.enableButtonSupprInBar && this.canDeleteRows);
				this.editModeMenuItem.Checked = this.editMode;
				// Edit mode allows single selection through row headers only. View mode selects
				// full rows and restores the multiSelect setting.
				if (this.editMode)
				{
					this.dataGridView.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
					this.dataGridView.MultiSelect = false;
				}
				else
				{
					this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					this.dataGridView.MultiSelect = this.multiSelect;
				}
				if (this.dataGridView.CurrentCell != null)
				{
					this.reassigningCurrentCell = true;
					DataGridViewCell currentCell = this.dataGridView.CurrentCell;
					// Reassigning the same cell makes the grid re-apply the new selection mode to
					// it; reassigningCurrentCell is true only during this swap.
					this.dataGridView.CurrentCell = null;
					this.dataGridView.CurrentCell = currentCell;
					this.reassigningCurrentCell = false;
				}
				// The new-row placeholder appears only in edit mode, and only when the control's
				// AllowUserToAddRows permits it.
				if (this.AllowUserToAddRows)
				{
					this.dataGridView.AllowUserToAddRows = this.editMode;
				}
				else
				{
					this.dataGridView.AllowUserToAddRows = false;
				}
				this.auv();
				this.OnClickBtnNewInDataBase();
				// The VS2010 style and the black selection text are reapplied after the selection
				// mode changes, then the grid is repainted.
				this.dataGridView.StyleManagerStyleChanged(eDotNetBarStyle.VS2010);
				this.dataGridView.DefaultCellStyle.SelectionForeColor = global::System.Drawing.Color.Black;
				this.dataGridView.Refresh();
			}
		}

		private void SetCanOpenToolBar(global::System.Boolean value) {
			this.canOpenToolBar = value;
			if (!this.canOpenToolBar)
			{
				// SetShowToolBar acts only while CanShowToolBar is true, so this call may leave
				// the toolbar as it is even though apy is hidden.
				this.SetShowToolBar(false);
				this.apy.Visible = false;
			}
			else
			{
				this.apy.Visible = true;
			}
			this.showToolBarMenuItem.Visible = value;
		}

		private void SetShowToolBar(global::System.Boolean value) {
			if (this.CanShowToolBar)
			{
				// Nothing happens unless toolbar display is permitted and the value actually
				// changes, so OnShowToolBarChanged fires only on real transitions.
				if (this.showToolBar != value)
				{
					this.showToolBar = value;
					this.showToolBarMenuItem.Checked = value;
					if (value)
					{
						this.showToolBarMenuItem.Checked = true;
					}
					else
					{
						this.showToolBarMenuItem.Checked = false;
					}
					// toolBar and apy always show opposite visibility; suspending layout applies
					// both changes in one layout pass.
					base.SuspendLayout();
					this.toolBar.Visible = this.showToolBar;
					this.apy.Visible = !this.showToolBar;
					base.ResumeLayout();
					this.OnShowToolBarChanged();
				}
			}
		}

		private void Search() {
			string searchText = this.tbSearch.TextBox.Text.Trim();
			// Text that is empty after trimming skips the search, and only the refresh at the end
			// runs.
			if (!global::System.String.IsNullOrEmpty(searchText))
			{
				// Search text and cell text are both upper-cased when chkCaseSensitive is unchecked, which
				// makes matching case-insensitive.
				if (!this.chkCaseSensitive.Checked)
				{
					searchText = searchText.ToUpperInvariant();
				}
				global::ValvoNia.Base.Tools.SearchPattern searchPattern = global::ValvoNia.Base.Tools.SearchPattern.FromString(searchText);
				// A text that SearchPattern.FromString returns null for, or a grid with no
				// columns, leaves the previous results and the label unchanged.
				if (searchPattern != null && this.dataGridView.Columns.Count > 0)
				{
					// When no search column has been chosen yet, each visible column is offered in
					// turn to SetColumnRecherche.
					if (this.searchColumnIndex < 0)
					{
						// The loop ends as soon as searchColumnIndex becomes non-negative.
						for (global::System.Int32 columnIndex = 0; columnIndex < this.dataGridView.Columns.Count && this.searchColumnIndex < 0; columnIndex++)
						{
							if (this.dataGridView.Columns[columnIndex].Visible)
							{
								this.SetColumnRecherche(this.dataGridView.Columns[columnIndex]);
							}
						}
					}
					// The previous result list is dropped, so results always reflect only the
					// latest search.
					if (this.searchResults != null)
					{
						this.searchResults.Clear();
						this.searchResults = null;
					}
					this.searchResults = new global::System.Collections.Generic.List<global::System.Windows.Forms.DataGridViewCell>();
					for (global::System.Int32 i = 0; i < this.dataGridView.Rows.Count; i++)
					{
						// Cells whose formatted value is DBNull are skipped; the rest are trimmed
						// and compared in the same case as the search text.
						if (this.dataGridView.Rows[i].Cells[this.searchColumnIndex].FormattedValue != global::System.Convert.DBNull)
						{
							if (this.dataGridView.Rows[i].Cells[this.IndexColumnRecherche].FormattedValue != null)
							{
								global::System.String cellText = this.dataGridView.Rows[i].Cells[this.searchColumnIndex].FormattedValue.ToString().Trim();
								if (!this.chkCaseSensitive.Checked)
								{
									cellText = cellText.ToUpperInvariant();
								}
								if (searchPattern.Match(cellText))
								{
									this.searchResults.Add(this.dataGridView.Rows[i].Cells[this.searchColumnIndex]);
								}
							}
						}
					}
					if (this.searchResults != null)
					{
						// The label shows the match count followed by the translated word, for
						// example "3" plus the translation when three cells match.
						this.searchResultCountItem.Text = this.searchResults.Count + " " + global::ValvoNia.Base.Traduction.TradWord("résultats trouvé(s)");
						if (this.searchResults.Count >= 1)
						{
							// searchResultIndex carries over between searches; if it falls outside
							// the new list it resets to 0. An index of 5 with 3 results selects
							// the first match.
							if (this.searchResultIndex < 0 || this.searchResultIndex >= this.searchResults.Count)
							{
								this.searchResultIndex = 0;
							}
							this.dataGridView.CurrentCell = this.searchResults[this.searchResultIndex];
							this.dataGridView.Focus();
						}
						else
						{
							// With no match, focus returns to the search box so the text can be
							// edited.
							this.tbSearch.Focus();
						}
						this.toolBar.Refresh();
					}
				}
			}
			// The grid is repainted on every call, including an empty search.
			this.dataGridView.Refresh();
		}
#endregion
  }


}
