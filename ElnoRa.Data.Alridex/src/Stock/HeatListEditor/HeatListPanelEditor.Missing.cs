using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Stock.ViewModels;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Stock.HeatListEditor
{
    /// <summary>
    /// The drop-down panel of HeatListEditor: a grid of the heats (number, certificate number) of the list it is given, rows
    /// added and removed there unless the list is read only, with Ok and Cancel. Ok sets DialogResult to OK and closes the
    /// editor's drop-down, whose PopupClose then takes Value; Cancel (or closing the drop-down otherwise) leaves the editor's
    /// value as it was. Each new Value starts the panel over with no result. No part holds this panel; it is written from
    /// what HeatListEditor uses of it.
    /// </summary>
    public class HeatListPanelEditor : SpUserControl
    {
        HeatListEditor owner;
        HeatViewModelList value;

        System.ComponentModel.IContainer components;
        DataGridView dgvHeats;
        DataGridViewTextBoxColumn colNumber;
        DataGridViewTextBoxColumn colCheckNumber;
        Panel pnlAction;
        ButtonX btnOk;
        ButtonX btnCancel;

        public HeatListPanelEditor(HeatListEditor heatListEditor)
        {
            if (heatListEditor == null)
                throw new ArgumentNullException(nameof(heatListEditor));
            this.owner = heatListEditor;
            this.InitializeComponent();
        }

        /// <summary>How the panel was left: OK only after Ok was pressed since the last Value was given.</summary>
        [Browsable(false)]
        public DialogResult DialogResult { get; set; }

        /// <summary>The heats edited in the grid (the list itself, not a copy).</summary>
        [Browsable(false)]
        public HeatViewModelList Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
                this.DialogResult = DialogResult.None;
                bool readOnly = value == null || value.IsReadOnly;
                this.dgvHeats.ReadOnly = readOnly;
                this.dgvHeats.AllowUserToAddRows = !readOnly;
                this.dgvHeats.AllowUserToDeleteRows = !readOnly;
                // The grid is bound to the list itself (a BindingSource would set the list's Filter, which SortableBindingList refuses).
                this.dgvHeats.DataSource = value;
            }
        }

        /// <summary>Each text is translated from its current value, as the other drop-down panels do.</summary>
        public void DoTrad()
        {
            this.colNumber.HeaderText = Traduction.TradWord(this.colNumber.HeaderText);
            this.colCheckNumber.HeaderText = Traduction.TradWord(this.colCheckNumber.HeaderText);
            this.btnOk.Text = Traduction.TradWord(this.btnOk.Text);
            this.btnCancel.Text = Traduction.TradWord(this.btnCancel.Text);
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            this.dgvHeats.EndEdit();
            this.DialogResult = DialogResult.OK;
            this.owner.CloseDropDown();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.dgvHeats.CancelEdit();
            this.DialogResult = DialogResult.Cancel;
            this.owner.CloseDropDown();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.colNumber = new DataGridViewTextBoxColumn();
            this.colNumber.Name = "colNumber";
            this.colNumber.DataPropertyName = "Number";
            this.colNumber.HeaderText = "Coulee";
            this.colNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCheckNumber = new DataGridViewTextBoxColumn();
            this.colCheckNumber.Name = "colCheckNumber";
            this.colCheckNumber.DataPropertyName = "CheckNumber";
            this.colCheckNumber.HeaderText = "Certificat";
            this.colCheckNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvHeats = new DataGridView();
            this.dgvHeats.Name = "dgvHeats";
            this.dgvHeats.AutoGenerateColumns = false;
            this.dgvHeats.RowHeadersWidth = 24;
            this.dgvHeats.Columns.AddRange(new DataGridViewColumn[] { this.colNumber, this.colCheckNumber });
            this.dgvHeats.Dock = DockStyle.Fill;
            this.pnlAction = new Panel();
            this.pnlAction.Dock = DockStyle.Bottom;
            this.pnlAction.Padding = new Padding(10, 5, 10, 5);
            this.pnlAction.Size = new System.Drawing.Size(260, 30);
            this.btnOk = new ButtonX();
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Size = new System.Drawing.Size(60, 20);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = new ButtonX();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            this.btnCancel.Dock = DockStyle.Left;
            this.btnCancel.Size = new System.Drawing.Size(68, 20);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvHeats);
            this.Controls.Add(this.pnlAction);
            this.BackColor = System.Drawing.Color.White;
            this.Name = "HeatListPanelEditor";
            this.Size = new System.Drawing.Size(260, 200);
            this.ResumeLayout(false);
        }
    }
}
