/*
 * Defines a fixed-size dialog with a read-only grid above a bottom bar holding OK and Cancel
 * buttons; its title-bar close button is turned off once the form is shown.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;

namespace Jalvavel.Interfaces.Plm.NestDorrevik_Import
{
    public class FormStorageStrict : SpOffice2007Form
    {
        #region Déclarations

        private System.ComponentModel.IContainer components;
        internal ElnoRa.SP_DataGridView dgvStorageStrict;
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        #endregion

        #region Constructeur

        public FormStorageStrict()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ne pas permettre la fermeture du form par le bouton close.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // Switched off after the base OnShown has run, so the close button is disabled for as
            // long as the dialog is visible.
            CloseEnabled = false;
        }

        /// <summary>
        /// Libération des ressources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null when no designer component was registered in it, so it is
                // only disposed when present.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// The grid is added before the bar, so the bar docks to the bottom first and the grid
        /// fills the remaining 589 by 220 area.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStorageStrict));
            this.dgvStorageStrict = new ElnoRa.SP_DataGridView();
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStorageStrict)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvStorageStrict
            // 
            this.dgvStorageStrict.AllowUserToAddRows = false;
            this.dgvStorageStrict.AllowUserToDeleteRows = false;
            this.dgvStorageStrict.AllowUserToResizeColumns = true;
            this.dgvStorageStrict.AllowUserToResizeRows = false;
            this.dgvStorageStrict.AutoGenerateColumns = false;
            this.dgvStorageStrict.BackgroundColor = System.Drawing.Color.White;
            this.dgvStorageStrict.CanEditGrid = true;
            this.dgvStorageStrict.CanShowToolBar = false;
            this.dgvStorageStrict.ColumnHeaderVisible = true;
            this.dgvStorageStrict.CurrentCell = null;
            this.dgvStorageStrict.DataMember = "";
            this.dgvStorageStrict.DataSource = null;
            this.dgvStorageStrict.DataTable = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStorageStrict.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvStorageStrict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStorageStrict.EditGrid = true;
            this.dgvStorageStrict.EnableWaitAnim = false;
            this.dgvStorageStrict.Function = null; 
            this.dgvStorageStrict.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvStorageStrict.Location = new System.Drawing.Point(0, 0);
            this.dgvStorageStrict.MultiSelect = false;
            this.dgvStorageStrict.Name = "dgvStorageStrict";
            this.dgvStorageStrict.ReadOnly = true;
            this.dgvStorageStrict.RowHeadersVisible = true;
            this.dgvStorageStrict.SaveConfig = false;
            this.dgvStorageStrict.ShowColumnContextMenu = true;
            this.dgvStorageStrict.ShowToolBar = false;
            this.dgvStorageStrict.Size = new System.Drawing.Size(589, 220);
            this.dgvStorageStrict.SortString = null;
            this.dgvStorageStrict.SP_ContextMenuBar = null;
            this.dgvStorageStrict.SP_ContextMenuName = null;
            this.dgvStorageStrict.SupportFiltering = false;
            this.dgvStorageStrict.TabIndex = 9;
            this.dgvStorageStrict.VirtualMode = false;
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.MenuBar; 
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.barButton.ItemSpacing = 30;
            this.barButton.Location = new System.Drawing.Point(0, 220);
            this.barButton.Name = "barButton";
            this.barButton.Size = new System.Drawing.Size(589, 42);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.btnCancel.Text = "Cancel";
            // 
            // FormCalageStorageStrict
            // 
            this.ClientSize = new System.Drawing.Size(589, 262);
            this.Controls.Add(this.dgvStorageStrict);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalageStorageStrict";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Storge Strict";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStorageStrict)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
