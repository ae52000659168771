/*
 * Shows workstation paths in a grid, one path per row with a checkbox, and keeps exactly one row
 * checked. The checked row's path becomes SelectedPath, which raises SelectedPathChanged. SetPaths
 * rebuilds the grid and checks one row to start with. BeforeCheck and AfterCheck work as a pair:
 * BeforeCheck blocks unchecking the current row, and AfterCheck clears the other rows while the
 * uncheckingOthers flag lets those changes through. While the wait animation is on, the grid is
 * disabled and the animation is drawn over it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using System.Linq;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector
{
	public class WorkstationPathSelector : SuperGridControl
	{
		public static readonly Size WsSize = new Size(200, 100);

		private WorkstationPath selectedPath;
		private bool enableWaitAnim;
		/// <summary>
		/// Set only while OnSuperGridAfterCheck clears the other rows, so that
		/// OnSuperGridBeforeCheck allows those unchecks.
		/// </summary>
		private bool uncheckingOthers;
		private WaitAnim waitAnim;

		public event EventHandler SelectedPathChanged;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnableWaitAnim
		{
			get
			{
				return this.enableWaitAnim;
			}
			set
			{
				if (this.enableWaitAnim != value)
				{
					this.enableWaitAnim = value;

					// Once Dispose has nulled waitAnim, only the flag changes and the grid's
					// Enabled state is left as it is.
					if (this.waitAnim != null)
					{
						base.Enabled = !value;
						this.waitAnim.Enabled = this.enableWaitAnim;
					}
				}
			}
		}

		public WorkstationPath SelectedPath
		{
			get
			{
				return this.selectedPath;
			}
			private set
			{
				// Assigning the path that is already selected raises no event.
				if (this.selectedPath != value)
				{
					this.selectedPath = value;

					this.OnSelectedPathChanged();
				}
			}
		}

		public WorkstationPathSelector()
		{
			this.waitAnim = new WaitAnim(this);

			base.PrimaryGrid.MultiSelect = false;
			base.PrimaryGrid.ShowCheckBox = true;
			base.PrimaryGrid.EnableCellMerging = false;
			base.PrimaryGrid.CellMergeMode = CellMergeMode.None;
			base.PrimaryGrid.RowHeaderWidth = 0;
			base.PrimaryGrid.GridLines = GridLines.Horizontal;
			base.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			base.PrimaryGrid.ColumnHeader.Visible = false;
			base.PrimaryGrid.CheckBoxes = true;

			base.AfterCheck += this.OnSuperGridAfterCheck;
			base.BeforeCheck += this.OnSuperGridBeforeCheck;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (this.waitAnim.Enabled)
			{
				this.waitAnim.Color = ColorStyle.Sp2025.DarkBlue;

				// For any scheme other than Dark, the dark-blue colour is replaced with plain blue
				// on every paint.
				if (ValvoNia.UI.Variables.SoftStyle != ColorSchemePlm.Dark)
				{
					this.waitAnim.Color = Color.Blue;
				}
			}

			this.waitAnim.Draw(e.Graphics);
		}

		private void OnSuperGridBeforeCheck(object sender, GridBeforeCheckEventArgs e)
		{
			// Cancels any attempt to uncheck the checked row, so a row can only lose its check
			// when another row is checked.
			if (!this.uncheckingOthers && e.Item is GridRow row && row.Checked)
			{
				e.Cancel = true;
			}
		}

		private void OnSuperGridAfterCheck(object sender, GridAfterCheckEventArgs e)
		{
			GridRow row = e.Item as GridRow;

			if (row != null && row.Checked)
			{
				this.uncheckingOthers = true;
				foreach (GridRow otherRow in base.PrimaryGrid.Rows)
				{
					if (row != otherRow)
					{
						otherRow.Checked = false;
					}
				}
				this.uncheckingOthers = false;
			}

			// Only a checked row sets SelectedPath; rows that were just unchecked leave it alone.
			if (row is WorkstationPathGridRow && row.Checked)
			{
				this.SelectedPath = ((WorkstationPathGridRow)row).Path;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (this.waitAnim != null)
			{
				// Setting the field to null afterwards makes a repeated Dispose skip this block
				// and stops EnableWaitAnim from touching the animation.
				this.waitAnim.Enabled = false;
				this.waitAnim.Dispose();
				this.waitAnim = null;
			}

			base.Dispose(disposing);
		}

		protected virtual void OnSelectedPathChanged()
		{
			this.SelectedPathChanged?.Invoke(this, new EventArgs());
		}

		public void SetPaths(IEnumerable<WorkstationPath> paths)
		{
			base.PrimaryGrid.Rows.Clear();
			base.PrimaryGrid.Columns.Clear();

			// An empty or null list clears the selection; otherwise SelectedPath changes only when
			// a row is checked below.
			if (paths == null || !paths.Any())
			{
				this.SelectedPath = null;
			}

			if (paths != null)
			{
				if (paths.Any())
				{
					// Adds one column for each workstation in the longest path; for example, paths
					// of 2 and 4 workstations give four columns, each 200 pixels wide.
					for (int i = 0; i < paths.Max(wsList => wsList.Count); i++)
					{
						GridColumn column = new GridColumn();
						column.Name = "column" + (i + 1);
						column.ColumnSortMode = ColumnSortMode.None;
						column.Width = WsSize.Width;
						base.PrimaryGrid.Columns.Add(column);
						column.HeaderText = string.Empty;
					}

					bool firstRow = true;

					WorkstationPathGridRow firstChecked = null;
					WorkstationPathGridRow defaultGridRow = null;

					foreach (WorkstationPath path in paths)
					{
						WorkstationPathGridRow row = new WorkstationPathGridRow(path);
						base.PrimaryGrid.Rows.Add(row);

						if (firstRow)
						{
							firstRow = false;
							firstChecked = row;
						}

						// A later Selected path replaces an earlier one, so the last Selected path
						// wins; if no path is Selected, the first row is kept.
						if (path.Selected)
						{
							firstChecked = row;
						}

						if (path.IsDefault)
						{
							defaultGridRow = row;
						}
					}

					if (firstChecked != null)
					{
						// Setting Checked runs the check handlers, which set SelectedPath from
						// this row's path.
						firstChecked.Checked = true;
					}

					if (defaultGridRow != null)
					{
						defaultGridRow.SetDefault();
					}
				}
			}
		}
	}
}
