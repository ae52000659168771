namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormNestingMonitor
    {
        #region Métodos

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNestingMonitor));
            this.bsViewFeedbackManPartTable = new System.Windows.Forms.BindingSource(this.components);
            this.dgvFbkManNesting = new ElnoRa.SP_DataGridView();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManPartTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManNesting)).BeginInit();
            this.SuspendLayout();

            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 476);
            this.stateBar.Size = new System.Drawing.Size(1007, 42);

            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvFbkManNesting);
            this.pnlPrincipal.Size = new System.Drawing.Size(1007, 476);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

            // 
            // dgvFbkManPartTable
            // 
            this.dgvFbkManNesting.AllowExpandButtons = false;
            this.dgvFbkManNesting.AllowUserToAddRows = false;
            this.dgvFbkManNesting.AllowUserToChangeEditGrid = true;
            this.dgvFbkManNesting.AllowUserToDeleteRows = false;
            this.dgvFbkManNesting.AllowUserToResizeColumns = true;
            this.dgvFbkManNesting.AllowUserToResizeRows = true;
            this.dgvFbkManNesting.AutoGenerateColumns = false;
            this.dgvFbkManNesting.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvFbkManNesting.CanEditGrid = true;
            this.dgvFbkManNesting.CanShowToolBar = true;
            this.dgvFbkManNesting.ColumnHeadersHeight = 18;
            this.dgvFbkManNesting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFbkManNesting.ColumnHeaderVisible = true;
            this.dgvFbkManNesting.DataMember = "";
            this.dgvFbkManNesting.DataSource = this.bsViewFeedbackManPartTable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFbkManNesting.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFbkManNesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFbkManNesting.EditGrid = true;
            this.dgvFbkManNesting.EnableButtonNewInBar = true;
            this.dgvFbkManNesting.EnableButtonSupprInBar = true;
            this.dgvFbkManNesting.EnableWaitAnim = false;
            this.dgvFbkManNesting.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvFbkManNesting.Location = new System.Drawing.Point(0, 0);
            this.dgvFbkManNesting.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFbkManNesting.MultiSelect = false;
            this.dgvFbkManNesting.Name = "dgvFbkManPartTable";
            this.dgvFbkManNesting.RowHeadersVisible = true;
            this.dgvFbkManNesting.SaveConfig = true;
            this.dgvFbkManNesting.ShowColumnContextMenu = true;
            this.dgvFbkManNesting.ShowToolBar = false;
            this.dgvFbkManNesting.Size = new System.Drawing.Size(1007, 476);
            this.dgvFbkManNesting.SortString = null;
            this.dgvFbkManNesting.StringAlphaNumeric = true;
            this.dgvFbkManNesting.SupportFiltering = false;
            this.dgvFbkManNesting.TabIndex = 6;
            this.dgvFbkManNesting.VirtualMode = false;

            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "&OK";

            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";

            // 
            // FormNestingMonitor
            // 
            this.ClientSize = new System.Drawing.Size(1007, 518);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "FormNestingMonitor";
            this.ShowInTaskbar = false;
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nesting Monitoring";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManPartTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManNesting)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Campos

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.BindingSource bsViewFeedbackManPartTable;
        internal ElnoRa.SP_DataGridView dgvFbkManNesting;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        #endregion
    }
}
