/*
 * Lays out a fixed-size dialog whose grid fills the area above a bottom-docked bar holding the OK
 * and Annuler buttons. It wires no events and defines no grid columns, leaving those and the
 * grid's data to FormToolingStrictManager.
 */
using ElnoRa;
using ElnoRa.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeLin;
using NormeLin.Base.Tooling;

namespace Jalvavel.Forms.Plm.Import
{
    public class FormToolingStrict : ValvoNia.UI.SpOffice2007Form
    {
        #region Form du designer
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        /// <summary>
        /// Internal, so FormToolingStrictManager can add the columns and set the data source from
        /// outside the form.
        /// </summary>
        internal SP_DataGridView dgvToolingStrict;

        public FormToolingStrict()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolingStrict));
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dgvToolingStrict = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToolingStrict)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barButton.ItemSpacing = 30;
            this.barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.barButton.Location = new System.Drawing.Point(0, 254);
            this.barButton.Name = "barButton";
            this.barButton.Size = new System.Drawing.Size(412, 41);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            this.barButton.TabIndex = 1;
            this.barButton.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // dgvToolingStrict
            // 
            this.dgvToolingStrict.AllowUserToAddRows = false;
            this.dgvToolingStrict.AllowUserToDeleteRows = false;
            this.dgvToolingStrict.AllowUserToResizeColumns = true;
            this.dgvToolingStrict.AllowUserToResizeRows = false;
            this.dgvToolingStrict.AutoGenerateColumns = false;
            this.dgvToolingStrict.BackgroundColor = System.Drawing.Color.White;
            this.dgvToolingStrict.CanEditGrid = true;
            this.dgvToolingStrict.CanShowToolBar = false;
            this.dgvToolingStrict.ColumnHeaderVisible = true;
            this.dgvToolingStrict.DataMember = "";
            this.dgvToolingStrict.DataSource = null;
            this.dgvToolingStrict.DataTable = null;
            this.dgvToolingStrict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvToolingStrict.EditGrid = true;
            this.dgvToolingStrict.EnableWaitAnim = false;
            this.dgvToolingStrict.Function = null;
            this.dgvToolingStrict.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvToolingStrict.Location = new System.Drawing.Point(0, 0);
            this.dgvToolingStrict.MultiSelect = false;
            this.dgvToolingStrict.Name = "dgvToolingStrict";
            this.dgvToolingStrict.RowHeadersVisible = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvToolingStrict.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvToolingStrict.SaveConfig = false;
            this.dgvToolingStrict.ShowColumnContextMenu = true;
            this.dgvToolingStrict.ShowToolBar = false;
            this.dgvToolingStrict.Size = new System.Drawing.Size(412, 254);
            this.dgvToolingStrict.SortString = null;
            this.dgvToolingStrict.SupportFiltering = false;
            this.dgvToolingStrict.TabIndex = 9;
            this.dgvToolingStrict.VirtualMode = false;
            // 
            // FormToolingStrict
            // 
            this.ClientSize = new System.Drawing.Size(412, 295);
            this.Controls.Add(this.dgvToolingStrict);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormToolingStrict";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration des outillages";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToolingStrict)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
