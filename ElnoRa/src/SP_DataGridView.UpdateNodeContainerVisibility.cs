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
			// aqo is visible only when ank is set and at least one column is a NodeColumn.
			if (!this.ank)
			{
				this.aqo.Visible = false;
			}
			else
			{
				foreach (DataGridViewColumn column in this.apx.Columns)
				{
					if (column is NodeColumn)
					{
						this.aqo.Visible = true;
						return;
					}
				}
				this.aqo.Visible = false;
			}
		}

		private void SetContextMenuBar(ContextMenuBar contextMenuBar) {
			if (this.als != contextMenuBar)
			{
				// The Disposed handler moves with the menu bar, so a disposed bar detaches itself
				// through SetContextMenuBar(null).
				if (this.als != null)
				{
					this.als.Disposed -= new global::System.EventHandler(this.OnContextMenuBarDisposed);
				}
				this.als = contextMenuBar;
				if (this.als != null)
				{
					global::DevComponents.DotNetBar.BaseItem item;
					// The item is looked up by name; an unset name or one missing from the bar
					// leaves no menu item attached.
					if (this.alr != null && this.als.Items.Contains(this.alr))
					{
						item = this.als.Items[this.alr];
					}
					else
					{
						item = null;
					}
					this.SetContextMenuItem(item);
					this.als.Disposed += new global::System.EventHandler(this.OnContextMenuBarDisposed);
					return;
				}
				this.SetContextMenuItem(null);
			}
		}

		private void SetContextMenuItemName(global::System.String itemName) {
			if (this.alr != itemName)
			{
				this.alr = itemName;
				if (this.als != null)
				{
					global::DevComponents.DotNetBar.BaseItem item;
					if (this.alr != null && this.als.Items.Contains(this.alr))
					{
						item = this.als.Items[this.alr];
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
			if (this.alt != item)
			{
				// The four items are removed from the old menu item first so they never belong to
				// two menus at once.
				if (this.alt != null)
				{
					if (this.alt.SubItems.Contains(this.alp))
					{
						this.alt.SubItems.Remove(this.alp);
					}
					if (this.alt.SubItems.Contains(this.alo))
					{
						this.alt.SubItems.Remove(this.alo);
					}
					if (this.alt.SubItems.Contains(this.aln))
					{
						this.alt.SubItems.Remove(this.aln);
					}
					if (this.alt.SubItems.Contains(this.alq))
					{
						this.alt.SubItems.Remove(this.alq);
					}
				}
				this.alt = item;
				if (this.alt != null)
				{
					// Each Add inserts at index 0, so the final order is aln, alo, alp, alq ahead
					// of any existing sub-items, and index 3 (alq) starts a new group.
					this.alt.SubItems.Add(this.alq, 0);
					this.alt.SubItems.Add(this.alp, 0);
					this.alt.SubItems.Add(this.alo, 0);
					this.alt.SubItems.Add(this.aln, 0);
					if (this.alt.SubItems.Count >= 4)
					{
						this.alt.SubItems[3].BeginGroup = true;
					}
					for (global::System.Int32 i = 0; i < this.alt.SubItems.Count; i++)
					{
						global::DevComponents.DotNetBar.ButtonItem buttonItem = this.alt.SubItems[i] as global::DevComponents.DotNetBar.ButtonItem;
						if (buttonItem != null)
						{
							buttonItem.ImageFixedSize = new global::System.Drawing.Size(16, 16);
						}
					}
				}
			}
		}

		private void OnContextMenuBarDisposed(object sender, global::System.EventArgs e) {
			this.SetContextMenuBar(null);
		}

		private void SetCanEditGrid(global::System.Boolean value) {
			this.alz = value;
			this.apx.AllowUserToDeleteRows = this.CanDeleteRows();
		}

		private void SetCanDeleteRows(global::System.Boolean value) {
			this.aly = value;
			// Enabling delete still depends on amk; disabling always turns both delete controls
			// off.
			if (this.aly)
			{
				this.aqh.Enabled = this.amk;
				this.aln.Enabled = this.amk;
				return;
			}
			this.aqh.Enabled = false;
			this.aln.Enabled = false;
		}

		private void SetCanShowToolBar(global::System.Boolean value) {
			this.amb = value;
			// Hiding the toolbar also leaves edit mode.
			if (!this.amb)
			{
				this.SetEditMode(false);
			}
			this.auy();
		}

		private void SetEditMode(global::System.Boolean value) {
			// Without CanEditGrid the call changes nothing, including the toolbar button and
			// selection mode.
			if (this.CanEditGrid)
			{
				this.ama = value;
				if (this.aqg.Checked != this.ama)
				{
					// When leaving edit mode on the last row, the current cell moves off that row:
					// up one row when the grid still shows an add row, or cleared when the grid
					// has a single row.
					if (this.apx.CurrentCell != null && !this.ama)
					{
						if (this.apx.CurrentCell.RowIndex == this.apx.Rows.Count - 1)
						{
							if (this.apx.Rows.Count > 1 && this.apx.AllowUserToAddRows)
							{
								this.apx.CurrentCell = this.apx.Rows[this.apx.CurrentCell.RowIndex - 1].Cells[this.apx.CurrentCell.ColumnIndex];
							}
							else if (this.apx.Rows.Count == 1)
							{
								this.apx.CurrentCell = null;
							}
						}
					}
				}
				this.aqg.Checked = this.ama;
				// Deleting is offered only outside edit mode, and only when amk and aly both allow
				// it.
				this.aqh.Enabled = (!this.ama && this.amk && this.aly);
				this.alo.Checked = this.ama;
				if (this.ama)
				{
					this.apx.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
					this.apx.MultiSelect = false;
				}
				else
				{
					this.apx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					this.apx.MultiSelect = this.amw;
				}
				if (this.apx.CurrentCell != null)
				{
					this.amx = true;
					DataGridViewCell currentCell = this.apx.CurrentCell;
					// Reassigning the same cell makes the grid re-apply the new selection mode to
					// it; amx is true only during this swap.
					this.apx.CurrentCell = null;
					this.apx.CurrentCell = currentCell;
					this.amx = false;
				}
				// New rows can be typed in only while in edit mode, and never when
				// AllowUserToAddRows is off.
				if (this.AllowUserToAddRows)
				{
					this.apx.AllowUserToAddRows = this.ama;
				}
				else
				{
					this.apx.AllowUserToAddRows = false;
				}
				this.auv();
				this.OnClickBtnNewInDataBase();
				this.apx.StyleManagerStyleChanged(eDotNetBarStyle.VS2010);
				this.apx.DefaultCellStyle.SelectionForeColor = global::System.Drawing.Color.Black;
				this.apx.Refresh();
			}
		}

		private void SetCanOpenToolBar(global::System.Boolean value) {
			this.amd = value;
			if (!this.amd)
			{
				// Forbidding the toolbar closes it and hides apy, so neither toolbar nor opener
				// stays visible.
				this.SetShowToolBar(false);
				this.apy.Visible = false;
			}
			else
			{
				this.apy.Visible = true;
			}
			this.alq.Visible = value;
		}

		private void SetShowToolBar(global::System.Boolean value) {
			if (this.CanShowToolBar)
			{
				if (this.amc != value)
				{
					this.amc = value;
					this.alq.Checked = value;
					if (value)
					{
						this.alq.Checked = true;
					}
					else
					{
						this.alq.Checked = false;
					}
					// Layout is suspended so the toolbar and its opener swap in one layout pass.
					base.SuspendLayout();
					this.apz.Visible = this.amc;
					this.apy.Visible = !this.amc;
					base.ResumeLayout();
					this.OnShowToolBarChanged();
				}
			}
		}

		private void Search() {
			string searchText = this.aqm.TextBox.Text.Trim();
			if (!global::System.String.IsNullOrEmpty(searchText))
			{
				// Search text and cell text are both upper-cased when aql is unchecked, which
				// makes matching case-insensitive.
				if (!this.aql.Checked)
				{
					searchText = searchText.ToUpperInvariant();
				}
				global::ValvoNia.Base.Tools.SearchPattern searchPattern = global::ValvoNia.Base.Tools.SearchPattern.FromString(searchText);
				if (searchPattern != null && this.apx.Columns.Count > 0)
				{
					if (this.alu < 0)
					{
						// The loop ends as soon as alu becomes non-negative.
						for (global::System.Int32 columnIndex = 0; columnIndex < this.apx.Columns.Count && this.alu < 0; columnIndex++)
						{
							if (this.apx.Columns[columnIndex].Visible)
							{
								this.SetColumnRecherche(this.apx.Columns[columnIndex]);
							}
						}
					}
					// Each search builds a fresh result list of matching cells in the search
					// column.
					if (this.alv != null)
					{
						this.alv.Clear();
						this.alv = null;
					}
					this.alv = new global::System.Collections.Generic.List<global::System.Windows.Forms.DataGridViewCell>();
					for (global::System.Int32 i = 0; i < this.apx.Rows.Count; i++)
					{
						if (this.apx.Rows[i].Cells[this.alu].FormattedValue != global::System.Convert.DBNull)
						{
							if (this.apx.Rows[i].Cells[this.IndexColumnRecherche].FormattedValue != null)
							{
								global::System.String cellText = this.apx.Rows[i].Cells[this.alu].FormattedValue.ToString().Trim();
								if (!this.aql.Checked)
								{
									cellText = cellText.ToUpperInvariant();
								}
								if (searchPattern.Match(cellText))
								{
									this.alv.Add(this.apx.Rows[i].Cells[this.alu]);
								}
							}
						}
					}
					if (this.alv != null)
					{
						this.aqk.Text = this.alv.Count + " " + global::ValvoNia.Base.Traduction.TradWord("résultats trouvé(s)");
						if (this.alv.Count >= 1)
						{
							// An out-of-range result position restarts at the first match, e.g.
							// position 5 with 3 matches becomes 0.
							if (this.alw < 0 || this.alw >= this.alv.Count)
							{
								this.alw = 0;
							}
							this.apx.CurrentCell = this.alv[this.alw];
							this.apx.Focus();
						}
						else
						{
							// With no match, focus returns to the search box so the user can edit
							// the text.
							this.aqm.Focus();
						}
						this.apz.Refresh();
					}
				}
			}
			this.apx.Refresh();
		}
#endregion
  }


}
