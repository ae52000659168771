/*
 * Drives a FormToolingStrict dialog on behalf of a ToolingStrictManager. The constructor adds four
 * grid columns: position text, a tooling search column, and add and remove buttons. The Load
 * handler binds the grid to sm.ToolingStrictList, and each button column passes the clicked row's
 * Tooling_Strict to sm.Add or sm.Remove. OK closes with DialogResult.OK only when both form and
 * manager validation pass, while Annuler always cancels.
 */
using ElnoRa.Data;
using NormeLin.Base.Tooling;
using Jalvavel.Processes.Plm.Import.ImportManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Import
{
    public class FormToolingStrictManager : FormManager<FormToolingStrict>
    {
        /// <summary>
        /// Shared by every handler. It is assigned before the columns are built because the tooling
        /// column reads sm.ToolingTable.
        /// </summary>
        ToolingStrictManager sm;

        public FormToolingStrictManager(ToolingStrictManager manager) : base()
        {
            this.sm = manager;

            Form.dgvToolingStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("POSITION",
                "POS", true, 165));

            // The search query is built for the current company's ID at construction, so the
            // choices reflect the company active when the dialog is created.
            Form.dgvToolingStrict.Columns.Add(SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TOOLING", "POSITION", "POS",
                Tooling_Factory.sRequeteToolingSansCorrespondanceForCompany(ValvoNia.Base.CurrentCompany.ID), sm.ToolingTable, 0));

            ElnoRa.SP_ButtonDataGridViewColumn btnNew = new ElnoRa.SP_ButtonDataGridViewColumn();
            btnNew.ico = Resources.New;
            btnNew.Width = 30;
            btnNew.ActionClick += new DataGridViewCellEventHandler(btnAdd_Click);
            Form.dgvToolingStrict.Columns.Add(btnNew);

            ElnoRa.SP_ButtonDataGridViewColumn btnRemove = new ElnoRa.SP_ButtonDataGridViewColumn();
            btnRemove.ico = Resources.Remove;
            btnRemove.Width = 30;
            btnRemove.ActionClick += new DataGridViewCellEventHandler(btnRemove_Click);
            Form.dgvToolingStrict.Columns.Add(btnRemove);
        }

        /// <summary>
        /// Rows whose bound item is not a Tooling_Strict, including unbound rows, are silently
        /// ignored; the same applies in btnRemove_Click.
        /// </summary>
        private void btnAdd_Click(object sender, DataGridViewCellEventArgs e)
        {
            Jalvavel.Processes.Plm.Import.Objects.Tooling_Strict row = Form.dgvToolingStrict.Rows[e.RowIndex].DataBoundItem as Jalvavel.Processes.Plm.Import.Objects.Tooling_Strict;
            if (row != null)
            {
                sm.Add(row);
            }
        }

        private void btnRemove_Click(object sender, DataGridViewCellEventArgs e)
        {
            Jalvavel.Processes.Plm.Import.Objects.Tooling_Strict row = Form.dgvToolingStrict.Rows[e.RowIndex].DataBoundItem as Jalvavel.Processes.Plm.Import.Objects.Tooling_Strict;
            if (row != null)
            {
                sm.Remove(row);
            }
        }

        void Event_btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            Form.DialogResult = DialogResult.Cancel;
        }

        private void Event_valider_Click(object sender, EventArgs e)
        {
            // If validation of the focused control fails, the dialog stays open and sm.Validate is
            // never called.
            if (Form.Validate())
            {
                if (sm.Validate())
                {
                    Form.DialogResult = DialogResult.OK;
                }
            }
        }

        private void FormToolingStrictManager_Load(object sender, EventArgs e)
        {
            // Binding happens at Load rather than in the constructor, so the grid shows the list
            // as it stands when the form is first shown.
            Form.dgvToolingStrict.DataSource = sm.ToolingStrictList;
        }

        #region Gestion évènements

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCancel.Click += new EventHandler(Event_btnCancel_Click);
            Form.Load += new EventHandler(FormToolingStrictManager_Load);
            Form.btnOK.Click += new EventHandler(Event_valider_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate instance still detaches the handler, because delegates compare equal
            // by target and method.
            Form.Load -= new EventHandler(FormToolingStrictManager_Load);
            Form.btnOK.Click -= new EventHandler(Event_valider_Click);
            Form.btnCancel.Click -= new EventHandler(Event_btnCancel_Click);
        }
        #endregion Gestion évènements
    }
}
