namespace Jalvavel.Forms.Plm.Feedback {
    using global::ElnoRa;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class FormConsolidEmployeeCsl : global::Jalvavel.Forms.FormBaseDialog {
        private global::System.ComponentModel.IContainer components = null;
        internal global::ElnoRa.SP_DataGridView dgvData;
        internal global::DevComponents.DotNetBar.ButtonItem btnOk;
        internal global::DevComponents.DotNetBar.ButtonItem btnCancel;
        internal global::System.ComponentModel.BackgroundWorker bgwLoad;

        public FormConsolidEmployeeCsl() {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if ((disposing == true) && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConsolidEmployeeCsl));
            this.dgvData = new ElnoRa.SP_DataGridView();
            this.btnOk = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
            this.bgwLoad = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.Windows.Forms.Form)this).SuspendLayout();
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Controls.Add(this.dgvData);
            this.pnlPrincipal.Size = new System.Drawing.Size(392, 268);
            this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Size = new System.Drawing.Size(392, 42);
            this.stateBar.Location = new System.Drawing.Point(0, 268);
            this.btnOk.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnCancel.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvData.Location = new System.Drawing.Point(0, 0);
            this.dgvData.Margin = new System.Windows.Forms.Padding(4);
            this.dgvData.Name = "dgvData";
            this.dgvData.AllowExpandButtons = false;
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToChangeEditGrid = true;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeColumns = true;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.MultiSelect = true;
            this.dgvData.RowHeadersVisible = true;
            this.dgvData.SaveConfig = false;
            this.dgvData.ShowColumnContextMenu = true;
            this.dgvData.AutoGenerateColumns = false;
            this.dgvData.BackgroundColor = System.Drawing.Color.White;
            this.dgvData.CanEditGrid = true;
            this.dgvData.CanShowToolBar = true;
            this.dgvData.ColumnHeaderVisible = true;
            this.dgvData.DataMember = "";
            this.dgvData.DataSource = null;
            this.dgvData.EditGrid = false;
            this.dgvData.EnableButtonNewInBar = true;
            this.dgvData.EnableButtonSupprInBar = true;
            this.dgvData.EnableWaitAnim = false;
            this.dgvData.Size = new System.Drawing.Size(392, 268);
            this.dgvData.ShowToolBar = false;
            this.dgvData.SortString = null;
            this.dgvData.SupportFiltering = false;
            this.dgvData.TabIndex = 0;
            this.dgvData.VirtualMode = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.bgwLoad.WorkerSupportsCancellation = true;
            this.Name = "FormConsolidEmployeeCsl";
            this.HelpId = 209;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Consolidations employé";
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(392, 310);
            this.DoubleBuffered = true;
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.stateBar, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.Windows.Forms.Form)this).ResumeLayout(false);
        }
    }
}
