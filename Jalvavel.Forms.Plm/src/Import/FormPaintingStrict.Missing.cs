namespace Jalvavel.Forms.Plm.Import
{
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Jalvavel.Processes.Plm.Import.Objects;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Dialog that pairs each imported paint name with a paint of the base. Written from its caller
    /// (ProjectImportManager.OnPaintingStrict) and its sibling strict dialogs (material, treatment):
    /// the grid lists 082's PaintingStrictManager entries; FormPaintingStrictManager builds the
    /// columns and wires the events.
    /// </summary>
    public class FormPaintingStrict : SpOffice2007Form
    {
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SP_DataGridView dgvPaintingStrict;

        public FormPaintingStrict()
        {
            barButton = new DevComponents.DotNetBar.Bar();
            btnOK = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            dgvPaintingStrict = new SP_DataGridView();
            SuspendLayout();
            barButton.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barButton.Dock = DockStyle.Bottom;
            barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOK, btnCancel });
            barButton.Name = "barButton";
            barButton.Size = new System.Drawing.Size(451, 44);
            btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Annuler";
            dgvPaintingStrict.AllowUserToAddRows = false;
            dgvPaintingStrict.AllowUserToDeleteRows = false;
            dgvPaintingStrict.AutoGenerateColumns = false;
            dgvPaintingStrict.Dock = DockStyle.Fill;
            dgvPaintingStrict.Name = "dgvPaintingStrict";
            ClientSize = new System.Drawing.Size(451, 295);
            Controls.Add(dgvPaintingStrict);
            Controls.Add(barButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormPaintingStrict";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Peinture imposée";
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Binds the import paint list to the dialog grid and routes its edits, new-paint clicks and
    /// confirmation to the import process manager (as its material and treatment siblings).
    /// </summary>
    internal class FormPaintingStrictManager : FormManager<FormPaintingStrict>
    {
        private readonly Jalvavel.Processes.Plm.Import.ImportManager.PaintingStrictManager manager;

        internal FormPaintingStrictManager(Jalvavel.Processes.Plm.Import.ImportManager.PaintingStrictManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException(nameof(manager));

            this.manager = manager;
            Form.Text = Traduction.TradWord(Form.Text);

            Form.dgvPaintingStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(Painting_Strict.PNT_NOM), nameof(Painting_Strict.PNT_NOM), true, 165));

            // Matching column: it stores the chosen PNT_ID and shows the paint's name.
            var c = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(nameof(Painting_Strict.PNT_ID), nameof(Painting_Strict.PNT_NOM), nameof(Painting_Strict.PNT_NOM), false, 165);
            c.SPTable = manager.PaintingTable;
            c.HeaderText = Traduction.TradWord(c.HeaderText);
            c.ForceSearchButton = true;
            Form.dgvPaintingStrict.Columns.Add(c);

            var bNew = new SP_ButtonDataGridViewColumn();
            bNew.ico = Resources.New;
            bNew.Width = 30;
            bNew.ActionClick += BNew_ActionClick;
            Form.dgvPaintingStrict.Columns.Add(bNew);
        }

        private void CancelForm(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void ValidateForm(object sender, EventArgs e)
        {
            // A pending cell edit is committed first; the dialog stays open while the manager
            // refuses the choices.
            if (Form.Validate() && manager.Validate())
                Form.DialogResult = DialogResult.OK;
        }

        private void BNew_ActionClick(object sender, DataGridViewCellEventArgs e)
        {
            var row = Form.dgvPaintingStrict.Rows[e.RowIndex].DataBoundItem as Painting_Strict;
            if (row != null)
                manager.Add(row);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            Form.dgvPaintingStrict.DataSource = manager.PaintingStrictList;
        }

        private void dgvPaintingStrict_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The matching column holds a paint id; the cell shows that paint's name (the paint
            // table's key is its name, so the row is found by its id).
            if (e.ColumnIndex >= 0 && Form.dgvPaintingStrict.Columns[e.ColumnIndex].Name == nameof(Painting_Strict.PNT_ID))
            {
                int id = Convert.ToInt32(e.Value);
                var row = manager.PaintingTable.Select(r => Convert.ToInt32(r.PNT_ID) == id).FirstOrDefault();
                e.Value = row != null ? Convert.ToString(row.PNT_NOM) : string.Empty;
                e.FormattingApplied = row != null;
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.Load += OnFormLoad;
            Form.dgvPaintingStrict.CellFormatting += dgvPaintingStrict_CellFormatting;
            Form.btnOK.Click += ValidateForm;
            Form.btnCancel.Click += CancelForm;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= CancelForm;
            Form.btnOK.Click -= ValidateForm;
            Form.Load -= OnFormLoad;
            Form.dgvPaintingStrict.CellFormatting -= dgvPaintingStrict_CellFormatting;
        }
    }
}
