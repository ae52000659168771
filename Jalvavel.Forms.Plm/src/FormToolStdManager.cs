/*
 * Lists the tool standards of the company chosen in ecCle0 in a read-only grid and hands editing
 * of a single standard to a modal FormToolStdEditManager. The constructor builds the grid columns
 * once. The rows are reloaded from ToolStd_Factory after each open and after each edit dialog
 * closes. Double click, the Enter key, the context menu and the grid's new button each set
 * selectedToolStdId before calling EditStd, with -1 meaning a new standard. Editing and reloading
 * both stop while the save button is enabled, so unsaved changes are not replaced.
 */
using System;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using ElnoRa;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using NormeLin.Plm.ToolStd;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Enums;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm
{
    public sealed class FormToolStdManager : FormStandardManager<FormToolStd>
    {
        #region  private

        /// <summary>
        /// Table currently bound to the grid. RefreshGrid replaces it and clears SpDatabase before
        /// adding it, so SpDatabase only holds the latest table.
        /// </summary>
        private ToolStd_Table toolStdTable;

        /// <summary>
        /// Id of the row to edit, set just before each EditStd call. The value -1 asks for a new
        /// standard, which EditStd passes to the dialog as key "0".
        /// </summary>
        private int selectedToolStdId = 0;
        #endregion
        #region builders
        
        public FormToolStdManager()
            : base()
        {
            // The base new and delete buttons stay off; new standards go through the grid's own
            // new button, which opens the edit dialog.
            DisableBtnNew = true;
            DisableBtnDelete = true;

            // The Id column must stay at index 0, because the edit handlers read the id from
            // Cells[0]. RefreshGrid hides it by the name "Id".
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Id", ToolStd_Cols.Id, true, false, false));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("reference", ToolStd_Cols.Reference, true));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("libelle", ToolStd_Cols.DESIGNATION, true, Traduction.TradWord("libelle")));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("table", ToolStd_Cols.Table, true));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("file", ToolStd_Cols.File, true, Traduction.TradWord("dessin dessin de definition de l'outil")));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("keyS", ToolStd_Cols.Id, true));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("keyP", ToolStd_Cols.Id, true));
            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("keyE", ToolStd_Cols.Id, true));

            Form.dgvToolStd.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("dessin", ToolStd_Cols.Drawing, true));

            // Part tooling is shown as a read-only drop-down list that displays each item's Text
            // for the matching Value stored in the column.
            DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn ctPartTooling = new DataGridViewComboBoxExColumn();
            ctPartTooling.HeaderText = Traduction.TradWord(ToolStd_Cols.PartTooling);
            ctPartTooling.DataPropertyName = ToolStd_Cols.PartTooling;
            ctPartTooling.Name = ToolStd_Cols.PartTooling;
            ctPartTooling.ReadOnly = true;
            ctPartTooling.SortMode = DataGridViewColumnSortMode.NotSortable;
            ctPartTooling.MinimumWidth = 90;
            ctPartTooling.DisplayMember = "Text";
            ctPartTooling.ValueMember = "Value";
            ctPartTooling.DropDownStyle = ComboBoxStyle.DropDownList;

            TradComboList<TradComboListItem> tooltyle = TradComboListHelper.GetAll<PartToolings>();
            // When subcontracting is off, the list is rebuilt with PartToolings.SubContract passed
            // to GetAll. DoTrad then translates whichever list was kept.
            if (!Param.SubContracting)
                tooltyle = TradComboListHelper.GetAll<PartToolings>(PartToolings.SubContract);

            tooltyle.DoTrad();
            ctPartTooling.DataSource = tooltyle;
            this.Form.dgvToolStd.Columns.Add(ctPartTooling);


            // Cycle time is edited as hours, minutes and seconds, but the column is read-only
            // because values change only in the edit dialog.
            LongTimeSpanEditColumn ttsCycletime = new LongTimeSpanEditColumn();
            ttsCycletime.CellValueType = ElnoRa.ValueType.TimeOnly;
            ttsCycletime.EditSecond = true;
            ttsCycletime.HeaderText = Traduction.TradWord("cyle time");
            ttsCycletime.DataPropertyName = ToolStd_Cols.CycleTime;
            ttsCycletime.Name = "CycleTimeHH:MM:SS";
            ttsCycletime.ReadOnly = true;
            this.Form.dgvToolStd.Columns.Add(ttsCycletime);
            if (!Param.SubContracting)
            {
                // The provider column is added only when subcontracting is off.
                DataGridViewComboBoxColumn ctPartProvider = ElnoRa.SP_DataGridViewColumn.AddTradComboBoxColumn("provider", ToolStd_Cols.Id,
                                                                                                      ValvoNia.Base.TradCombos.ToolStdSubContractPartCollection.GetAll(),
                                                                                                      DataGridViewComboBoxDisplayStyle.Nothing);
                ctPartProvider.HeaderText = Traduction.TradWord("provider");
                ctPartProvider.ReadOnly = true;
                this.Form.dgvToolStd.Columns.Add(ctPartProvider);
            }
            // Links the grid to the form's context menu bar; that menu's edit button is handled by
            // btnContextEditer_Click.
            Form.dgvToolStd.SP_ContextMenuBar = Form.contextMenuBar1;
            this.Form.dgvToolStd.SP_ContextMenuName = "contextMenuBtnToolStd";

            // The lock is created on this form's name with "Id"; BeforeOpenAndNew gives it a key
            // per company.
            LockStandard = new LockStandard(this.Name, "Id");

        }
        #endregion

        #region protected
        protected override void FormVisible()
        {
            base.FormVisible();
            // When the data is locked for writing, all three rights are dropped and the grid is
            // made read-only. EditStd copies these same fields into the dialog, so the dialog
            // opens read-only too.
            if (Verrou == Verrou.BloqueEnEcriture)
            {
                this.bDroitModification = false;
                this.bDroitCreation = false;
                this.bDroitSuppression = false;

                this.Form.dgvToolStd.AllowUserToDeleteRows = this.bDroitSuppression;
                this.Form.dgvToolStd.AllowUserToAddRows = this.bDroitCreation;
                this.Form.dgvToolStd.AllowUserToChangeEditGrid = this.bDroitModification;
            }

        }
        void HandleBtnNewClick(object sender, EventArgs e)
        {
            selectedToolStdId = -1;
            this.EditStd();
        }

        void HandleCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                selectedToolStdId = Convert.ToInt32(this.Form.dgvToolStd.Rows[e.RowIndex].Cells[0].Value);
                EditStd();
            }
        }

        void dgvToolStd_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string sName = this.Form.dgvToolStd.Columns[e.ColumnIndex].DataPropertyName;

            // Only the table, key and file columns are rewritten; every other column keeps its
            // normal formatting.
            if (sName != ToolStd_Cols.Table &&
                sName != ToolStd_Cols.KEYS &&
                sName != ToolStd_Cols.KEYP &&
                sName != ToolStd_Cols.KEYE &&
                sName != ToolStd_Cols.File)
                return;

            // Reads the row bound to the grid row, so the display follows the grid order, and the
            // new-row placeholder, which has no bound row, is skipped.
            ToolStd_Row boundRow = this.Form.dgvToolStd.Rows[e.RowIndex].DataBoundItem as ToolStd_Row;
            if (boundRow == null)
                return;
            // Shows the data row's raw column value passed through ToTrim instead of the value the
            // grid would format.
            e.Value = boundRow.DataRow[sName].ToTrim();

        }

        private void dgvToolStd_DataGridViewKeyPressEnter(object sender, System.EventArgs e)
        {
            // Enter reuses the double-click path with the current cell's position, so it edits the
            // current row.
            if (Form.dgvToolStd.CurrentCell == null)
                return;
            this.HandleCellDoubleClick(this,
                new DataGridViewCellEventArgs(Form.dgvToolStd.CurrentCell.ColumnIndex,
                                              Form.dgvToolStd.CurrentCell.RowIndex));
        }

        private void btnContextEditer_Click(object sender, EventArgs e)
        {
            if (Form.dgvToolStd.CurrentRow != null)
            {
                selectedToolStdId = Convert.ToInt32(Form.dgvToolStd.CurrentRow.Cells[0].Value);
                this.EditStd();
            }
        }

        private void ecCle0_Enter(object sender, EventArgs e)
        {
            Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void EditStd()
        {
            // An enabled save button means unsaved changes. The user is asked to save, and if the
            // button is still enabled afterwards, because they declined or saving failed, the edit
            // is abandoned.
            if (Form.tsBtnSave.Enabled)
                this.AskUserToSave();

            if (Form.tsBtnSave.Enabled)
                return;

            using (FormToolStdEditManager frm = new FormToolStdEditManager())
            {
                // The dialog gets this form's rights and the current company id.
                frm.bDroitCreation = bDroitCreation;
                frm.bDroitModification = bDroitModification;
                frm.bDroitSuppression = bDroitSuppression;
                frm.IdCompany = Convert.ToInt32(Form.ecCle0.ValeurCle);
                // Id -1 opens the dialog with key "0"; any other id opens that standard under the
                // translated title.
                if (selectedToolStdId == -1)
                    frm.ecCle0_KeySelected(this, new ElnoRa.Data.KeySelectedEventArgs("0"));
                else
                    frm.ecCle0_KeySelected(this, new ElnoRa.Data.KeySelectedEventArgs(Traduction.TradWord(Titre), selectedToolStdId.ToString()));

                this.OpenModalManagedForm(frm, false, ValvoNia.Base.Traduction.TradWord(Titre));
                // Reloads after the modal dialog closes so its changes show, and it runs before
                // the dialog is disposed.
                this.RefreshGrid();
            }
        }

        private void RefreshGrid()
        {

            // Skipped while changes are unsaved, so a reload does not discard them.
            if (this.Form.tsBtnSave.Enabled)
                return;

            // The binding source is pointed at the row type before the old table is cleared, then
            // bound to the newly fetched table.
            this.Form.toolStdTableBindingSource.DataSource = typeof(ToolStd_Row);
            this.SpDatabase.Clear();
            this.toolStdTable = ToolStd_Factory.GetAllToolStdDetailleForCompany(Convert.ToInt32(Form.ecCle0.ValeurCle));

            this.SpDatabase.Add(this.toolStdTable);
            this.Form.toolStdTableBindingSource.DataSource = this.toolStdTable;

            this.Form.dgvToolStd.Columns["Id"].Visible = false;

            // Column 2 is the libelle column, in the constructor's order, and it is used for grid
            // searches.
            this.Form.dgvToolStd.SetColumnRecherche(this.Form.dgvToolStd.Columns[2]);

            this.Form.dgvToolStd.Focus();
        }

        protected override void BeforeOpenAndNew()
        {
            base.BeforeOpenAndNew();
            // The lock key follows the selected company, so the lock covers that company's
            // standards.
            this.LockStandard.Key = LockKey.Key(Form.ecCle0.ValeurCle);
        }

        /// ydescription('Méthode appelée après chargement ou création d''un nouveau' )
        protected override void AfterOpenAndNew()
        {
            // Reloads first, then sets add and delete permission on the grid from the current
            // rights.
            this.RefreshGrid();
            this.Form.dgvToolStd.AllowUserToAddRows = this.bDroitCreation;
            this.Form.dgvToolStd.AllowUserToDeleteRows = this.bDroitSuppression;
        }

        //ydescription('Methode d''annulation declanchée par le ManagedForm')
        protected override void Cancel()
        {
            // Only rebinds the grid to the current table's values; no data is fetched again.
            Form.toolStdTableBindingSource.ResetBindings(false);
        }


        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.dgvToolStd.ClickBtnNew += new BtnNewClickEventHandler(HandleBtnNewClick);
            this.Form.dgvToolStd.CellDoubleClick += HandleCellDoubleClick;
            Form.dgvToolStd.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvToolStd_CellFormatting);
            Form.ecCle0.Enter += new System.EventHandler(this.ecCle0_Enter);
            Form.btnContextEditer.Click += new System.EventHandler(this.btnContextEditer_Click);
            Form.dgvToolStd.DataGridViewKeyPressEnter += dgvToolStd_DataGridViewKeyPressEnter;

        }

        protected override void UnhandleEvents()
        {
            // Detaches each handler attached in HandleEvents, so reopening the form does not
            // subscribe twice.
            base.UnhandleEvents();
            this.Form.dgvToolStd.CellFormatting -= dgvToolStd_CellFormatting;
            this.Form.dgvToolStd.ClickBtnNew -= HandleBtnNewClick;
            this.Form.dgvToolStd.CellDoubleClick -= HandleCellDoubleClick;
            Form.btnContextEditer.Click -= new System.EventHandler(this.btnContextEditer_Click);
            Form.ecCle0.Enter -= new System.EventHandler(this.ecCle0_Enter);
            Form.dgvToolStd.DataGridViewKeyPressEnter -= dgvToolStd_DataGridViewKeyPressEnter;
        }
        #endregion

    }
}
