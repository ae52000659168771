/*
 * Connects a FormTreatmentStrict dialog to a treatment-strict process object. The constructor adds
 * three grid columns, HandleEvents subscribes the load, formatting and button handlers, and
 * UnhandleEvents removes them again. On load the grid binds to the process's list, and TRT_NUI
 * cells show the matching treatment name from the process's treatment table. OK closes the dialog
 * only when both the form's and the process's validation pass.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using Process = Jalvavel.Processes.Plm.Import.ImportManager.TreatmentStrictManager;

namespace Jalvavel.Forms.Plm.Import
{
    internal class FormTreatmentStrictManager : FormManager<FormTreatmentStrict>
    {
        private readonly Process _manager;

        internal FormTreatmentStrictManager(Process manager)
        {
            // Null is rejected here because the column setup and every handler read _manager.
            if (manager == null) throw new ArgumentNullException(nameof(manager));
            _manager = manager;
            Form.Text = Traduction.TradWord(Form.Text);

        Form.dgvTreatmentStrict.Columns.Add(
                ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("TRT_NOM", "TRT_NOM", true, 165));

            var c = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TRT_NUI", "TRT_NOM", "TRT_NOM", false, 165);
            // The search column takes its choices from the same treatment table that FormatDgvCell
            // uses to turn ids into names.
            c.SPTable = _manager.TreatmentTable;
            c.HeaderText = Traduction.TradWord(c.HeaderText);
            c.ForceSearchButton = true;
            Form.dgvTreatmentStrict.Columns.Add(c);

            var col = new ElnoRa.SP_ButtonDataGridViewColumn();
            col.ico = Resources.New;
            col.Width = 30;
            col.ActionClick += col_ActionClick;
            Form.dgvTreatmentStrict.Columns.Add(col);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If either the form-level check or the process's Validate fails, DialogResult stays
            // unset and the dialog remains open.
            if (!Form.Validate()) return;
            if (_manager.Validate())
                Form.DialogResult = DialogResult.OK;
        }

        private void col_ActionClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only rows bound to a Treatment_Strict are passed to Add; any other bound item is
            // ignored.
            var tmpStrict = Form.dgvTreatmentStrict.Rows[e.RowIndex].DataBoundItem as Jalvavel.Processes.Plm.Import.Objects.Treatment_Strict;
            if (tmpStrict != null)
                _manager.Add(tmpStrict);
        }

        private void fm_Load(object sender, EventArgs e)
        {
            // Binding is deferred until Load, after the constructor has added the columns.
            Form.dgvTreatmentStrict.DataSource = _manager.TreatmentStrictList;
        }

        private void FormatDgvCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The index check skips row-header cells, whose column index is -1. For example, a
            // stored value of 12 is shown as the name of treatment 12, or as blank if the table
            // has no such key.
            if (e.ColumnIndex >= 0 && Form.dgvTreatmentStrict.Columns[e.ColumnIndex].Name == "TRT_NUI")
            {
                var tmpTreatment = _manager.TreatmentTable.FindPrimaryKey(Convert.ToInt32(e.Value));

                if (tmpTreatment != null)
                {
                    e.Value = tmpTreatment.TRT_NOM;
                    e.FormattingApplied = true;
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.dgvTreatmentStrict.CellFormatting += FormatDgvCell;
            Form.Load += fm_Load;
            Form.btnOK.Click += btnOK_Click;
            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOK.Click -= btnOK_Click;
            Form.dgvTreatmentStrict.CellFormatting -= FormatDgvCell;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.Load -= fm_Load;
        }
    }
}
