/*
 * Declares a fixed-size licence dialog with a read-only, non-editable grid filling the window
 * above a bottom status bar. The bar holds retry, light and cancel buttons, which other code in
 * the assembly can reach.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElnoRa;
using DevComponents.DotNetBar;
using ValvoNia.UI;

namespace Jalvavel.Forms.Data
{
    public class FormLockLicence : SpOffice2007Form
    {
        private System.ComponentModel.IContainer components;
        private Bar tosLockLicence;
        internal ButtonItem btnCancel;
        internal ButtonItem btnRetry;
        internal SP_DataGridView dgvLock;
        internal ButtonItem btnLight;

        public FormLockLicence()
        {
            this.InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // CloseEnabled is turned off only after the base OnShown has run.
            base.CloseEnabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLockLicence));
            this.tosLockLicence = new Bar();
            this.btnRetry = new ButtonItem();
            this.btnLight = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.dgvLock = new SP_DataGridView();
            this.tosLockLicence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvLock).BeginInit();
            this.SuspendLayout();
            this.tosLockLicence.AntiAlias = true;
            this.tosLockLicence.Stretch = true;
            this.tosLockLicence.Style = eDotNetBarStyle.StyleManagerControlled;
            this.tosLockLicence.TabIndex = 0;
            this.tosLockLicence.TabStop = false;
            this.btnRetry.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnLight.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnLight.Icon = (System.Drawing.Icon)resources.GetObject("btnLight.Icon");
            this.btnLight.ImageFixedSize = new Size(32, 32);
            btnLight.Name = "btnLight";
            btnLight.Text = "btnLight";
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.Controls.Add(this.dgvLock);
            this.Controls.Add(this.tosLockLicence);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Licence";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.dgvLock.Name = "dgvLock";
            this.dgvLock.OverridedParent = (Control)null;
            this.dgvLock.RowHeadersVisible = true;
            this.dgvLock.SaveConfig = false;
            this.dgvLock.ShowColumnContextMenu = true;
            this.dgvLock.Dock = DockStyle.Fill;
            this.dgvLock.EditGrid = false;
            this.dgvLock.EnableButtonNewInBar = true;
            this.dgvLock.EnableButtonSupprInBar = true;
            this.dgvLock.EnableWaitAnim = false;
            this.tosLockLicence.BarType = eBarType.StatusBar;
            this.tosLockLicence.Dock = DockStyle.Bottom;
            this.tosLockLicence.Font = new Font("Segoe UI", 9f);
            this.tosLockLicence.Items.AddRange(new BaseItem[3]
            {this.btnRetry, this.btnLight, this.btnCancel});
            this.tosLockLicence.ItemSpacing = 30;
            this.tosLockLicence.Location = new Point(0, 247);
            this.tosLockLicence.Name = "tosLockLicence";
            this.tosLockLicence.IsMaximized = false;
            this.tosLockLicence.RoundCorners = false;
            this.tosLockLicence.Size = new Size(662, 44);
            this.btnRetry.Icon = (Icon)resources.GetObject("btnRetry.Icon");
            this.btnRetry.ItemAlignment = eItemAlignment.Center;
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Text = "btnRetry";
            btnCancel.Icon = (Icon)resources.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "btnCancel";
            this.dgvLock.AllowExpandButtons = false;
            this.dgvLock.AutoGenerateColumns = false;
            this.dgvLock.BackgroundColor = Color.White;
            this.dgvLock.CanEditGrid = false;
            this.dgvLock.CanShowToolBar = true;
            this.dgvLock.ColumnHeaderVisible = true;
            this.dgvLock.DataMember = "";
            this.dgvLock.DataSource = (object)null;
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = SystemColors.Window;
            dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvLock.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvLock.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvLock.Location = new Point(0, 0);
            this.dgvLock.Margin = new Padding(4);
            this.dgvLock.ManualConfigMode = false;
            this.dgvLock.MultiSelect = false;
            this.dgvLock.ShowToolBar = false;
            this.dgvLock.Size = new Size(662, 247);
            this.dgvLock.SortString = (string)null;
            this.dgvLock.StringAlphaNumeric = true;
            this.dgvLock.SupportFiltering = false;
            this.dgvLock.AllowUserToAddRows = false;
            this.dgvLock.AllowUserToChangeEditGrid = true;
            this.dgvLock.AllowUserToDeleteRows = false;
            this.dgvLock.AllowUserToResizeColumns = true;
            this.dgvLock.AllowUserToResizeRows = true;
            this.dgvLock.SupportMove = false;
            this.dgvLock.TabIndex = 1;
            this.dgvLock.TradContext = 0;
            this.dgvLock.VirtualMode = false;
            this.ClientSize = new Size(662, 291);
            this.Text = "Licence";
            this.tosLockLicence.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvLock).EndInit();
            this.ResumeLayout(false);
        }
    }
}
