namespace Jalvavel.Forms.Plm.Nesting
{
    partial class FormAddNestDet
    {
        private global::System.ComponentModel.IContainer components = null;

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
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Jalvavel.Forms.Plm.Nesting.FormAddNestDet));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            barBottom = new DevComponents.DotNetBar.Bar();
            btnAdd = new DevComponents.DotNetBar.ButtonItem();
            btnClose = new DevComponents.DotNetBar.ButtonItem();
            dgvPartProvisoire = new global::ElnoRa.SP_DataGridView();
            bsPart = new global::System.Windows.Forms.BindingSource(components);
            ((global::System.ComponentModel.ISupportInitialize)(barBottom)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(dgvPartProvisoire)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(bsPart)).BeginInit();
            SuspendLayout();
            barBottom.AntiAlias = true;
            barBottom.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            barBottom.Location = new global::System.Drawing.Point(0, 316);
            barBottom.Name = "aps.aicm(374825)";
            barBottom.RoundCorners = false;
            barBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            barBottom.TabIndex = 0;
            barBottom.TabStop = false;
            barBottom.Text = "aps.aicm(374834)";
            barBottom.Size = new global::System.Drawing.Size(978, 41);
            barBottom.Stretch = true;
            barBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            btnAdd,
            btnClose});
            dgvPartProvisoire.AllowUserToAddRows = false;
            dgvPartProvisoire.AllowUserToDeleteRows = false;
            dgvPartProvisoire.AllowUserToResizeColumns = true;
            dgvPartProvisoire.AllowUserToResizeRows = true;
            dgvPartProvisoire.BackgroundColor = global::System.Drawing.Color.White;
            dgvPartProvisoire.CanEditGrid = true;
            dgvPartProvisoire.CanShowToolBar = true;
            dgvPartProvisoire.TabIndex = 1;
            dgvPartProvisoire.VirtualMode = false;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("aps.aicm(375236)", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            bsPart.DataSource = typeof(global::NormeLin.Plm.Nestdet.Nestdet_Table);
            ClientSize = new global::System.Drawing.Size(978, 357);
            Controls.Add(dgvPartProvisoire);
            Controls.Add(barBottom);
            Icon = ((global::System.Drawing.Icon)(resources.GetObject("aps.aicm(374855)")));
            KeyPreview = true;
            Name = "aps.aicm(374791)";
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            dgvPartProvisoire.ShowToolBar = false;
            dgvPartProvisoire.Size = new global::System.Drawing.Size(978, 316);
            dgvPartProvisoire.SortString = null;
            dgvPartProvisoire.SupportFiltering = false;
            dgvPartProvisoire.AutoGenerateColumns = false;
            dgvPartProvisoire.ColumnHeaderVisible = true;
            dgvPartProvisoire.CurrentCell = null;
            dgvPartProvisoire.DataMember = "aps.aicm(374861)";
            dgvPartProvisoire.DataSource = bsPart;
            dgvPartProvisoire.DataTable = null;
            dgvPartProvisoire.DefaultCellStyle = dataGridViewCellStyle1;
            dgvPartProvisoire.Dock = global::System.Windows.Forms.DockStyle.Fill;
            dgvPartProvisoire.EditGrid = false;
            dgvPartProvisoire.EnableWaitAnim = false;
            dgvPartProvisoire.Function = null;
            dgvPartProvisoire.MultiSelect = true;
            dgvPartProvisoire.Name = "aps.aicm(374867)";
            dgvPartProvisoire.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            dgvPartProvisoire.Location = new global::System.Drawing.Point(0, 0);
            dgvPartProvisoire.RowHeadersVisible = true;
            dgvPartProvisoire.SaveConfig = false;
            dgvPartProvisoire.ShowColumnContextMenu = true;
            btnAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnAdd.Icon = ((global::System.Drawing.Icon)(resources.GetObject("aps.aicm(374945)")));
            btnAdd.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnAdd.Name = "aps.aicm(374975)";
            btnAdd.Text = "aps.aicm(374897)";
            btnAdd.Tooltip = "aps.aicm(374897)";
            btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnClose.Icon = ((global::System.Drawing.Icon)(resources.GetObject("aps.aicm(374905)")));
            btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnClose.Name = "aps.aicm(375257)";
            btnClose.Text = "aps.aicm(374818)";
            btnClose.Tooltip = "aps.aicm(374818)";
            ((global::System.ComponentModel.ISupportInitialize)(barBottom)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(dgvPartProvisoire)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(bsPart)).EndInit();
            ResumeLayout(false);
        }
        private global::DevComponents.DotNetBar.Bar barBottom;
        internal global::DevComponents.DotNetBar.ButtonItem btnAdd;
        internal global::DevComponents.DotNetBar.ButtonItem btnClose;
        internal global::ElnoRa.SP_DataGridView dgvPartProvisoire;
        internal global::System.Windows.Forms.BindingSource bsPart;
    }
}
