namespace Jalvavel.Forms.Plm.Nesting
{
    partial class FormAnomalyStock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAnomalyStock));
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.dgvAnomaly = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnomaly)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK});
            this.stateBar.Location = new System.Drawing.Point(0, 215);
            this.stateBar.Size = new System.Drawing.Size(1139, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvAnomaly);
            this.pnlPrincipal.Size = new System.Drawing.Size(1139, 215);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = nameof(btnOK);
            this.btnOK.Text = "OK";
            // 
            // dgvAnomaly
            // 
            this.dgvAnomaly.AllowExpandButtons = false;
            this.dgvAnomaly.AllowUserToAddRows = false;
            this.dgvAnomaly.AllowUserToChangeEditGrid = true;
            this.dgvAnomaly.AllowUserToDeleteRows = false;
            this.dgvAnomaly.AllowUserToResizeColumns = true;
            this.dgvAnomaly.AllowUserToResizeRows = false;
            this.dgvAnomaly.AutoGenerateColumns = false;
            this.dgvAnomaly.BackgroundColor = System.Drawing.Color.White;
            this.dgvAnomaly.CanEditGrid = true;
            this.dgvAnomaly.CanShowToolBar = true;
            this.dgvAnomaly.ColumnHeaderVisible = true;
            this.dgvAnomaly.DataMember = "";
            this.dgvAnomaly.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAnomaly.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAnomaly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAnomaly.EditGrid = false;
            this.dgvAnomaly.EnableButtonNewInBar = true;
            this.dgvAnomaly.EnableButtonSupprInBar = true;
            this.dgvAnomaly.EnableWaitAnim = false;
            this.dgvAnomaly.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvAnomaly.Location = new System.Drawing.Point(0, 0);
            this.dgvAnomaly.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAnomaly.MultiSelect = true;
            this.dgvAnomaly.Name = nameof(dgvAnomaly);
            this.dgvAnomaly.RowHeadersVisible = true;
            this.dgvAnomaly.SaveConfig = false;
            this.dgvAnomaly.ShowColumnContextMenu = true;
            this.dgvAnomaly.ShowToolBar = false;
            this.dgvAnomaly.Size = new System.Drawing.Size(1139, 215);
            this.dgvAnomaly.SortString = null;
            this.dgvAnomaly.SupportFiltering = false;
            this.dgvAnomaly.TabIndex = 0;
            this.dgvAnomaly.VirtualMode = false;
            // 
            // FormAnomalyStock
            // 
            this.ClientSize = new System.Drawing.Size(1139, 257);
            this.Name = nameof(FormAnomalyStock);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stock anomalies";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnomaly)).EndInit();
            this.ResumeLayout(false);
        }

        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal ElnoRa.SP_DataGridView dgvAnomaly;
    }
}
