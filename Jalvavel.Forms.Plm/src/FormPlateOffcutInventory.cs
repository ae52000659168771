/*
 * Lays out a fixed-size dialog that shows a plate offcut inventory grid above a bar docked at the
 * bottom, with Valider and Fermer buttons. The grid and buttons are internal fields, so other code
 * in the assembly fills the grid and handles the clicks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.UI;
using System.Drawing;

namespace Jalvavel.Forms.Plm
{
    public class FormPlateOffcutInventory : SpOffice2007Form
    {
        //-------------------------------------------------------------------------      
        public FormPlateOffcutInventory()
        {
            InitializeComponent(); // Required for Windows Form Designer support			
        }
        //-------------------------------------------------------------------------      
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // CloseEnabled is set after base.OnShown, so it takes effect once the form is on
            // screen.
            CloseEnabled = false;
        }
        //-------------------------------------------------------------------------      
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //-------------------------------------------------------------------------
        #region Code généré par le Concepteur Windows Form

        //---------------------------------------------------------------------
        private IContainer components;
        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SP_DataGridView dgvInventory;
        /// <summary>
        /// The 219-pixel grid and the 42-pixel bar add up to the 261-pixel client height.
        /// AutoGenerateColumns is false, so the grid shows only columns that code adds.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateOffcutInventory));
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dgvInventory = new SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.barButton.IsMaximized = false;
            this.barButton.ItemSpacing = 30;
            this.barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.barButton.Location = new System.Drawing.Point(0, 219);
            this.barButton.Name = "barButton";
            this.barButton.Size = new System.Drawing.Size(582, 42);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barButton.TabIndex = 1;
            this.barButton.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Valider";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Fermer";
            // 
            // dgvInventory
            // 
            this.dgvInventory.AllowExpandButtons = false;
            this.dgvInventory.AllowUserToAddRows = false;
            this.dgvInventory.AllowUserToChangeEditGrid = true;
            this.dgvInventory.AllowUserToDeleteRows = false;
            this.dgvInventory.AllowUserToResizeColumns = true;
            this.dgvInventory.AllowUserToResizeRows = false;
            this.dgvInventory.AutoGenerateColumns = false;
            this.dgvInventory.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventory.CanEditGrid = true;
            this.dgvInventory.CanShowToolBar = false;
            this.dgvInventory.ColumnHeaderVisible = true;
            this.dgvInventory.DataMember = "";
            this.dgvInventory.DataSource = null;
            this.dgvInventory.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInventory.EditGrid = true;
            this.dgvInventory.EnableButtonNewInBar = true;
            this.dgvInventory.EnableButtonSupprInBar = true;
            this.dgvInventory.EnableWaitAnim = false;
            this.dgvInventory.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvInventory.Location = new System.Drawing.Point(0, 0);
            this.dgvInventory.Margin = new System.Windows.Forms.Padding(4);
            this.dgvInventory.MultiSelect = false;
            this.dgvInventory.Name = "dgvInventory";
            this.dgvInventory.RowHeadersVisible = true;
            this.dgvInventory.SaveConfig = false;
            this.dgvInventory.ShowColumnContextMenu = true;
            this.dgvInventory.ShowToolBar = false;
            this.dgvInventory.Size = new System.Drawing.Size(582, 219);
            this.dgvInventory.SortString = null;
            this.dgvInventory.SupportFiltering = false;
            this.dgvInventory.TabIndex = 9;
            this.dgvInventory.VirtualMode = false;
            // 
            // FormPlateOffcutInventory
            // 
            this.ClientSize = new System.Drawing.Size(582, 261);
            this.Controls.Add(this.dgvInventory);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPlateOffcutInventory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventaire Chute plaque";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
