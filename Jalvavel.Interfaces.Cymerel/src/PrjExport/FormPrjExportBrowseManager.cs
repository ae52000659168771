/*
 * Runs the project browse dialog. The constructor adds one of two fixed column sets chosen by the
 * visualization type, title-cases every header and binds the given table through a BindingSource.
 * HandleEvents wires Ok, Cancel and cell double-click. A double-click stores that row's
 * UNIVERSAL_ID and raises Ok's click, while Ok with nothing stored reads the id from the selected
 * row. Callers read RetVal after the dialog closes, and Cancel resets it to null.
 */
namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using Jalvavel.Forms;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public sealed class FormPrjExportBrowseManager : FormBaseDialogManager<FormPrjExportBrowse>
    {
        /// <summary>
        /// Table shown in the grid; it may be null, in which case no data source is set.
        /// </summary>
        private DataTable dTable;
        /// <summary>
        /// UNIVERSAL_ID of the chosen row; null until Ok or a double-click sets it, and null again
        /// after Cancel.
        /// </summary>
        private string retVal;

        public FormPrjExportBrowseManager(DataTable dt, PrjVisualizationType tVis)
        {
            this.dTable = dt;
            // Any other visualization type adds no columns, so the header loop below has nothing
            // to rename.
            switch (tVis)
            {
                case PrjVisualizationType.visCLI:
                    this.BuildCLIColumn();
                    break;

                case PrjVisualizationType.visFIL:
                    this.BuildFILColumn();
                    break;
            }
            foreach (DataGridViewColumn col in base.Form.dgvBrowse.Columns)
            {
                col.HeaderText = this.ConvertToTitleCase(col.Name);
            }
            // With a null table the grid keeps the columns but shows no rows.
            if (dt != null)
            {
                BindingSource source = new BindingSource {
                    DataSource = this.dTable
                };
                base.Form.dgvBrowse.DataSource = source;
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.retVal = null;
            base.Form.DialogResult = DialogResult.Cancel;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // A value already stored by a double-click is accepted as is, so the selection is not
            // read again.
            if (!string.IsNullOrEmpty(this.retVal))
            {
                base.Form.DialogResult = DialogResult.OK;
            }
            else
            {
                DataGridViewSelectedRowCollection selectedRow = base.Form.dgvBrowse.SelectedRow;
                // With no selected row the dialog stays open and retVal keeps its value.
                if ((selectedRow != null) && (selectedRow.Count > 0))
                {
                    // Both column sets include UNIVERSAL_ID, which is why this lookup by name
                    // works in either view.
                    this.retVal = base.Form.dgvBrowse.SelectedRow[0].Cells["UNIVERSAL_ID"].Value.ToString();
                    base.Form.DialogResult = DialogResult.OK;
                }
            }
        }

        private void BuildCLIColumn()
        {
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("VERSION_DOC_CLI", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("COD_INST", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("COD_MODELE_CLIENT", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("COD_UNITE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("NUM_PHASE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("NUM_INDICE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("REMARQUE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DATE_EFFET", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("USERNAME", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("UNIVERSAL_ID", null));
        }

        /// <summary>
        /// Shares NUM_PHASE, NUM_INDICE, REMARQUE, USERNAME and UNIVERSAL_ID with the CLI set, but
        /// leads with design and affaire columns and has no DATE_EFFET.
        /// </summary>
        private void BuildFILColumn()
        {
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DESIGN_ID", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("LIB_AFFAIRE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("COD_AFFAIRE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("NUM_PHASE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("NUM_INDICE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("REMARQUE", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("USERNAME", null));
            base.Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("UNIVERSAL_ID", null));
        }

        /// <summary>
        /// Lowercases the whole string, then uppercases only its first character, and underscores
        /// are kept; for example COD_UNITE becomes Cod_unite. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private string ConvertToTitleCase(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }
            input = input.ToLower();
            return (char.ToUpper(input[0]).ToString() + input.Substring(1));
        }

        private void DgvBrowseCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was double-clicked, which is ignored.
            if (e.RowIndex >= 0)
            {
                this.retVal = base.Form.dgvBrowse.Rows[e.RowIndex].Cells["UNIVERSAL_ID"].Value.ToString();
                // Raising Ok's click sends the stored value through BtnOkClick, which closes with
                // OK when that value is non-empty.
                base.Form.btnOk.RaiseClick();
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.btnOk.Click += new EventHandler(this.BtnOkClick);
            base.Form.dgvBrowse.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvBrowseCellDoubleClick);
            base.Form.btnCancel.Click += new EventHandler(this.BtnCancelClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removes the same three handlers that HandleEvents adds.
            base.Form.dgvBrowse.CellDoubleClick -= new DataGridViewCellEventHandler(this.DgvBrowseCellDoubleClick);
            base.Form.btnOk.Click -= new EventHandler(this.BtnOkClick);
            base.Form.btnCancel.Click -= new EventHandler(this.BtnCancelClick);
        }

        /// <summary>
        /// Holds the chosen UNIVERSAL_ID. It is null after Cancel or when no row was chosen.
        /// </summary>
        public string RetVal
        {
            get
            {
                return this.retVal;
            }
        }
    }
}
