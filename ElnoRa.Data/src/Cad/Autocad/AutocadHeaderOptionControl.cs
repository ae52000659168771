using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Cad.Autocad;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Cad.Autocad
{
    /// <summary>
    /// Editor of a drawing's title block (HeaderOptions): the block's name and, per header row, the block attribute
    /// it is read from or written to. No part held it; written from the import and export option screens that hold
    /// it (they bind bsOptions to a HeaderOptions and reload the rows on OnBtnResetClick).
    /// </summary>
    public class AutocadHeaderOptionControl : SpUserControl
    {
        private IContainer components;
        internal PanelEx pnlHeader;
        internal LabelX lblBlocName;
        internal TextBoxX tbBlocName;
        internal ButtonX btnReset;
        internal DataGridViewX dgvHeader;
        public BindingSource bsOptions;

        /// <summary>Raised when the user asks for the default rows back; the screen's manager reloads them.</summary>
        public event EventHandler OnBtnResetClick;

        public AutocadHeaderOptionControl()
        {
            InitializeComponent();
            InitializeGridColumns();
        }

        private void InitializeGridColumns()
        {
            dgvHeader.Columns.Clear();

            //Header (the label the rows are known by)
            DataGridViewTextBoxColumn hcol = new();
            {
                hcol.HeaderText = TradWord("Entete");
                hcol.DataPropertyName = "Header";
                hcol.ReadOnly = true;
                hcol.Width = 200;
                dgvHeader.Columns.Add(hcol);
            }

            //Value (the block attribute)
            DataGridViewTextBoxColumn vcol = new();
            {
                vcol.HeaderText = TradWord("Valeur");
                vcol.DataPropertyName = "Value";
                vcol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvHeader.Columns.Add(vcol);
            }
        }

        private void bsOptions_CurrentChanged(object sender, EventArgs e)
        {
            // The rows shown are the header table of the options bound (LoadHeader refills that table in place).
            dgvHeader.DataSource = (bsOptions.Current as HeaderOptions)?.HeaderTable;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            OnBtnResetClick?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region==============Code généré Concepteur Windows Form
        private void InitializeComponent()
        {
            components = new Container();
            pnlHeader = new PanelEx();
            lblBlocName = new LabelX();
            tbBlocName = new TextBoxX();
            btnReset = new ButtonX();
            dgvHeader = new DataGridViewX();
            bsOptions = new BindingSource(components);
            pnlHeader.SuspendLayout();
            ((ISupportInitialize)(dgvHeader)).BeginInit();
            ((ISupportInitialize)(bsOptions)).BeginInit();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.CanvasColor = System.Drawing.SystemColors.Control;
            pnlHeader.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlHeader.Controls.Add(lblBlocName);
            pnlHeader.Controls.Add(tbBlocName);
            pnlHeader.Controls.Add(btnReset);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new System.Drawing.Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(491, 32);
            pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlHeader.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlHeader.Style.Border = eBorderType.SingleLine;
            pnlHeader.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlHeader.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlHeader.Style.GradientAngle = 90;
            pnlHeader.TabIndex = 0;
            // 
            // lblBlocName
            // 
            lblBlocName.Location = new System.Drawing.Point(4, 5);
            lblBlocName.Name = "lblBlocName";
            lblBlocName.Size = new System.Drawing.Size(110, 23);
            lblBlocName.TabIndex = 0;
            lblBlocName.Text = TradWord("Nom du bloc");
            // 
            // tbBlocName
            // 
            tbBlocName.DataBindings.Add(new Binding("Text", bsOptions, "HeaderBlocName", true, DataSourceUpdateMode.OnPropertyChanged));
            tbBlocName.Location = new System.Drawing.Point(118, 6);
            tbBlocName.Name = "tbBlocName";
            tbBlocName.Size = new System.Drawing.Size(200, 20);
            tbBlocName.TabIndex = 1;
            // 
            // btnReset
            // 
            btnReset.ColorTable = eButtonColor.OrangeWithBackground;
            btnReset.Location = new System.Drawing.Point(330, 5);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(110, 23);
            btnReset.TabIndex = 2;
            btnReset.Text = TradWord("Reinitialiser");
            btnReset.Click += new EventHandler(btnReset_Click);
            // 
            // bsOptions
            // 
            bsOptions.CurrentChanged += new EventHandler(bsOptions_CurrentChanged);
            // 
            // dgvHeader
            // 
            dgvHeader.AllowUserToAddRows = false;
            dgvHeader.AllowUserToDeleteRows = false;
            dgvHeader.AutoGenerateColumns = false;
            dgvHeader.Dock = DockStyle.Fill;
            dgvHeader.Location = new System.Drawing.Point(0, 32);
            dgvHeader.MultiSelect = false;
            dgvHeader.Name = "dgvHeader";
            dgvHeader.Size = new System.Drawing.Size(491, 400);
            dgvHeader.TabIndex = 1;
            // 
            // AutocadHeaderOptionControl
            // 
            Controls.Add(dgvHeader);
            Controls.Add(pnlHeader);
            Name = "AutocadHeaderOptionControl";
            Size = new System.Drawing.Size(491, 432);
            pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)(dgvHeader)).EndInit();
            ((ISupportInitialize)(bsOptions)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
