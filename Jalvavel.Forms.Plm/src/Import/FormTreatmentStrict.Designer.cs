using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;


namespace Jalvavel.Forms.Plm.Import
{
public class FormTreatmentStrict : SpOffice2007Form
{
    private System.ComponentModel.IContainer components;
        internal Bar barButton;
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        internal SP_DataGridView dgvTreatmentStrict;

        public FormTreatmentStrict()
        {
            InitializeComponent();
        }



        /// <inheritdoc />
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CloseEnabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTreatmentStrict));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            barButton = new Bar();
            btnOK = new ButtonItem();
            btnCancel = new ButtonItem();
            dgvTreatmentStrict = new SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvTreatmentStrict)).BeginInit();
            SuspendLayout();
            // 
            // barButton
            // 
            barButton.AntiAlias = true;
            barButton.BarType = eBarType.StatusBar;
            barButton.Items.AddRange(new BaseItem[] { btnOK, btnCancel });
            barButton.Dock = DockStyle.Bottom;
            barButton.Font = new Font("Segoe UI", 9F);
            barButton.ItemSpacing = 30;
            barButton.Location = new Point(0, 254);
            barButton.Name = "barButton";
            barButton.Size = new Size(412, 41);
            barButton.Stretch = true;
            barButton.Style = eDotNetBarStyle.OfficeMobile2014;
            barButton.TabIndex = 2;
            barButton.TabStop = false;
            // 
            // btnOK
            // 
            btnOK.ButtonStyle = eButtonStyle.ImageAndText;
            btnOK.Icon = (Icon)resources.GetObject("btnOK.Icon");
            btnOK.ItemAlignment = eItemAlignment.Far;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
            btnCancel.ItemAlignment = eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            // 
            // dgvTreatmentStrict
            // 
            dgvTreatmentStrict.AllowUserToAddRows = false;
            dgvTreatmentStrict.AllowUserToDeleteRows = false;
            dgvTreatmentStrict.AllowUserToResizeColumns = true;
            dgvTreatmentStrict.AllowUserToResizeRows = false;
            dgvTreatmentStrict.AutoGenerateColumns = false;
            dgvTreatmentStrict.BackgroundColor = Color.White;
            dgvTreatmentStrict.CanEditGrid = true;
            dgvTreatmentStrict.CanShowToolBar = false;
            dgvTreatmentStrict.ColumnHeaderVisible = true;
            dgvTreatmentStrict.CurrentCell = null;
            dgvTreatmentStrict.DataMember = "";
            dgvTreatmentStrict.DataSource = null;
            dgvTreatmentStrict.DataTable = null;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvTreatmentStrict.DefaultCellStyle = dataGridViewCellStyle1;
            dgvTreatmentStrict.Dock = DockStyle.Fill;
            dgvTreatmentStrict.EditGrid = true;
            dgvTreatmentStrict.EnableWaitAnim = false;
            dgvTreatmentStrict.Function = null;
            dgvTreatmentStrict.GridColor = Color.FromArgb(208, 215, 229);
            dgvTreatmentStrict.Location = new Point(0, 0);
            dgvTreatmentStrict.MultiSelect = false;
            dgvTreatmentStrict.Name = "dgvTreatmentStrict";
            dgvTreatmentStrict.RowHeadersVisible = true;
            dgvTreatmentStrict.SaveConfig = false;
            dgvTreatmentStrict.ShowColumnContextMenu = true;
            dgvTreatmentStrict.ShowToolBar = false;
            dgvTreatmentStrict.Size = new Size(412, 254);
            dgvTreatmentStrict.SortString = null;
            dgvTreatmentStrict.SupportFiltering = false;
            dgvTreatmentStrict.TabIndex = 10;
            dgvTreatmentStrict.VirtualMode = false;
            // 
            // FormTreatmentStrict
            // 
            ClientSize = new Size(412, 295);
            Controls.Add(dgvTreatmentStrict);
            Controls.Add(barButton);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormTreatmentStrict";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Treatment";
            ((System.ComponentModel.ISupportInitialize)(barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvTreatmentStrict)).EndInit();
            ResumeLayout(false);
        }
}
}
