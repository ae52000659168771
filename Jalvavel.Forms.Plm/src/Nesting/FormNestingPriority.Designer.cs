using System.Drawing;

using System.Windows.Forms;
using System.Collections.Generic;

using System.Drawing.Design;


using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormNestingPriority : FormBaseDialog
    {
        public FormNestingPriority()
        {
            InitializeComponent();
            Text = Traduction.TradWord("Parcours usinage");
        }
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNestingPriority));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvPriority = new ElnoRa.SP_DataGridView();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvPriority);
            this.pnlPrincipal.Size = new System.Drawing.Size(671, 300);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 300);
            this.stateBar.Size = new System.Drawing.Size(671, 42);
            // 
            // dgvPriority
            // 
            this.dgvPriority.AllowExpandButtons = false;
            this.dgvPriority.AllowUserToAddRows = false;
            this.dgvPriority.AllowUserToChangeEditGrid = false;
            this.dgvPriority.AllowUserToDeleteRows = false;
            this.dgvPriority.AllowUserToResizeColumns = true;
            this.dgvPriority.AllowUserToResizeRows = false;
            this.dgvPriority.AutoGenerateColumns = false;
            this.dgvPriority.BackgroundColor = System.Drawing.Color.White;
            this.dgvPriority.CanEditGrid = true;
            this.dgvPriority.CanShowToolBar = false;
            this.dgvPriority.ColumnHeaderVisible = true;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPriority.DefaultCellStyle = dataGridViewCellStyle;
            this.dgvPriority.DataMember = "";
            this.dgvPriority.DataSource = null;
            this.dgvPriority.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPriority.EditGrid = true;
            this.dgvPriority.EnableButtonNewInBar = false;
            this.dgvPriority.EnableButtonSupprInBar = false;
            this.dgvPriority.EnableWaitAnim = false;
            this.dgvPriority.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvPriority.Location = new System.Drawing.Point(0, 0);
            this.dgvPriority.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPriority.MultiSelect = false;
            this.dgvPriority.Name = "dgvPriority";
            this.dgvPriority.RowHeadersVisible = true;
            this.dgvPriority.SaveConfig = false;
            this.dgvPriority.ShowColumnContextMenu = true;
            this.dgvPriority.ShowToolBar = false;
            this.dgvPriority.SortString = null;
            this.dgvPriority.SupportFiltering = false;
            this.dgvPriority.Size = new System.Drawing.Size(671, 300);
            this.dgvPriority.TabIndex = 12;
            this.dgvPriority.VirtualMode = false;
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
            // FormNestingPriority
            // 
            this.DoubleBuffered = true;
            this.Name = "FormNestingPriority";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Priorite d\'usinage";
            this.ClientSize = new System.Drawing.Size(671, 342);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriority)).EndInit();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        internal ElnoRa.SP_DataGridView dgvPriority;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
    }
}
