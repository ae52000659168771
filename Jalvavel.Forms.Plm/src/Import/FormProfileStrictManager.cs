/*
 * Runs FormProfileStrict as an editor for the Profile_Strict list held by a ProfileStrictManager.
 * The constructor translates the title and builds the grid columns. HandleEvents then wires the
 * grid's Load, which binds ProfilStrictList, along with cell entry and both buttons. Entering the
 * search column points its lookup at the row's category. Auto-creating a profile reloads the
 * manager's table into that column. OK closes the dialog only when the form and then the manager
 * both validate. OK and Cancel each detach the ProfileAutoCreate handler before setting
 * DialogResult.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Base.Profile;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Processes.Plm.Import.ImportManager;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Forms.Plm.Import
{
	public class FormProfileStrictManager : FormManager<FormProfileStrict>
	{
		public FormProfileStrictManager(ProfileStrictManager manager)
		{
			// Must be assigned before InitGrid runs, because InitGrid reads ProfileTable from the
			// manager.
			this.profileStrictManager = manager;
			base.Form.Text = Traduction.TradWord(base.Form.Text);
			this.InitGrid(base.Form.dgvProfilStrict);
		}

		/// <summary>
		/// Adds columns in a fixed order: category, text box, database search, then a narrow button
		/// column.
		/// </summary>
		protected virtual void InitGrid(SP_DataGridView dgvProfilStrict)
		{
			base.Form.dgvProfilStrict.RowTemplateHeight = 25;
			base.Form.dgvProfilStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddProfileCategoryColumn(global::aps.aicm(510909), global::aps.aicm(510894)));
			base.Form.dgvProfilStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(510886), global::aps.aicm(510894), true));
			// Count - 1 addresses the column that was just added, so the header and width apply to
			// the text box column.
			base.Form.dgvProfilStrict.Columns[base.Form.dgvProfilStrict.Columns.Count - 1].HeaderText = Traduction.TradWord(global::aps.aicm(510785));
			base.Form.dgvProfilStrict.Columns[base.Form.dgvProfilStrict.Columns.Count - 1].Width = 180;
			// Kept in a field so the handlers can later reassign its SPTable and unsubscribe
			// ProfileAutoCreate.
			this.dbSearchTextBoxColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(510902), global::aps.aicm(510886), global::aps.aicm(510894), "");
			this.dbSearchTextBoxColumn.ProfileAutoCreate += this.dbSearchTextBoxColumn_ProfileAutoCreate;
			this.dbSearchTextBoxColumn.SPTable = this.profileStrictManager.ProfileTable;
			((DataGridViewColumn)this.dbSearchTextBoxColumn).HeaderText = Traduction.TradWord(global::aps.aicm(510853));
			((DataGridViewColumn)this.dbSearchTextBoxColumn).Width = 180;
			this.dbSearchTextBoxColumn.ForceSearchButton = true;
			base.Form.dgvProfilStrict.Columns.Add(this.dbSearchTextBoxColumn);
			// Clicking this column's button adds that row's bound Profile_Strict to the manager.
			SP_ButtonDataGridViewColumn dataGridViewButtonColumn = new SP_ButtonDataGridViewColumn();
			dataGridViewButtonColumn.ico = Resources.New;
			dataGridViewButtonColumn.Width = 30;
			dataGridViewButtonColumn.ActionClick += this.dgvProfilStrict_AddNewClick;
			base.Form.dgvProfilStrict.Columns.Add(dataGridViewButtonColumn);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The && short-circuits, so the manager is only validated after form validation
			// passes. On failure the dialog stays open with no DialogResult set.
			if (base.Form.Validate() && this.profileStrictManager.Validate())
			{
				if (this.dbSearchTextBoxColumn != null)
				{
					// Detached before closing so later auto-creates no longer reload the manager's
					// table.
					this.dbSearchTextBoxColumn.ProfileAutoCreate -= this.dbSearchTextBoxColumn_ProfileAutoCreate;
				}
				base.Form.DialogResult = DialogResult.OK;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (this.dbSearchTextBoxColumn != null)
			{
				this.dbSearchTextBoxColumn.ProfileAutoCreate -= this.dbSearchTextBoxColumn_ProfileAutoCreate;
			}
			base.Form.DialogResult = DialogResult.Cancel;
		}

		private void dgvProfilStrict_AddNewClick(object sender, DataGridViewCellEventArgs e)
		{
			// For a row without a bound Profile_Strict, the as-cast yields null and nothing is
			// added.
			Profile_Strict profile_Strict = base.Form.dgvProfilStrict.Rows[e.RowIndex].DataBoundItem as Profile_Strict;
			if (profile_Strict != null)
			{
				this.profileStrictManager.Add(profile_Strict);
			}
		}

		private void Form_ProfileStrictManager_Load(object sender, EventArgs e)
		{
			base.Form.dgvProfilStrict.DataSource = this.profileStrictManager.ProfilStrictList;
		}

		private void dbSearchTextBoxColumn_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Acts only when the entered column has one fixed name and is a DbSearchTextBoxColumn;
			// all other cells are ignored.
			if (base.Form.dgvProfilStrict.Columns[e.ColumnIndex].Name == global::aps.aicm(510957))
			{
				DbSearchTextBoxColumn dbSearchTextBoxColumn = base.Form.dgvProfilStrict.Columns[e.ColumnIndex] as DbSearchTextBoxColumn;
				if (dbSearchTextBoxColumn != null)
				{
					SPProfileCategoryCell spprofileCategoryCell = base.Form.dgvProfilStrict.Rows[e.RowIndex].Cells[global::aps.aicm(510919)] as SPProfileCategoryCell;
					if (spprofileCategoryCell != null)
					{
						// Rebuilds the search command from the category text shown in the same
						// row, so lookups follow that row's category.
						dbSearchTextBoxColumn.Command = Profile_Factory.GetCommandPrfCategory(spprofileCategoryCell.FormattedValue.ToString(), null);
					}
				}
			}
		}

		private void dbSearchTextBoxColumn_ProfileAutoCreate(object sender, EventArgs e)
		{
			// Reloads first, then hands the column the manager's current ProfileTable so the newly
			// created profile can be found.
			this.profileStrictManager.ReloadTable();
			this.dbSearchTextBoxColumn.SPTable = this.profileStrictManager.ProfileTable;
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			// The data source is bound when the grid loads rather than in the constructor.
			base.Form.dgvProfilStrict.Load += this.Form_ProfileStrictManager_Load;
			base.Form.btnOK.Click += this.btnOK_Click;
			base.Form.btnCancel.Click += this.btnCancel_Click;
			base.Form.dgvProfilStrict.CellEnter += this.dbSearchTextBoxColumn_CellEnter;
		}

		protected override void UnhandleEvents()
		{
			// Removes each subscription that HandleEvents added.
			base.UnhandleEvents();
			base.Form.dgvProfilStrict.Load -= this.Form_ProfileStrictManager_Load;
			base.Form.btnOK.Click -= this.btnOK_Click;
			base.Form.btnCancel.Click -= this.btnCancel_Click;
			base.Form.dgvProfilStrict.CellEnter -= this.dbSearchTextBoxColumn_CellEnter;
		}

		private DbSearchTextBoxColumn dbSearchTextBoxColumn;

		private ProfileStrictManager profileStrictManager;
	}
}
