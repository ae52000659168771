namespace Jalvavel.Forms.Plm
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using ElnoRa.Data;
    using DevComponents.DotNetBar;
    
    
    [global::System.ComponentModel.DesignTimeVisibleAttribute(false)]
    public class FormToolStd : global::Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

        private DataGridViewTextBoxColumn tOL_IDDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn gRP_IDDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn tOS_TYPDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn tOS_QTYDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn tOS_DESDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn gRP_ABRDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn gRP_DESDataGridViewTextBoxColumn;

        internal ElnoRa.SP_DataGridView dgvToolStd;

        internal BindingSource toolStdTableBindingSource;

        internal ContextMenuBar contextMenuBar1;

        private ButtonItem btnContextEditor;

        internal ButtonItem btnContextEditer;

        public FormToolStd()
        {
            this.InitializeComponent();
        }
        
        /// <summary> 
        /// Clean up all resources used. 
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor. 
        /// </summary> 
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolStd));
            this.components = new System.ComponentModel.Container();
            this.dgvToolStd = new ElnoRa.SP_DataGridView();
            this.toolStdTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tOL_IDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gRP_IDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tOS_TYPDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tOS_QTYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tOS_DESDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gRP_ABRDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gRP_DESDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnContextEditor = new DevComponents.DotNetBar.ButtonItem();

            this.btnContextEditer = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToolStd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStdTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "SUP_LIB";
            this.ecCle0.ChampCle = "SUP_ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "MSF_SUP";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FormToolStd
            // 
            this.ActiveKey2 = false;
            this.HelpId = 52;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "SERVICIO";
            this.Name = "FormToolStd";
            this.Size = new System.Drawing.Size(815, 398);
            // 
            // dgvToolStd
            // 
            this.dgvToolStd.CanShowToolBar = true;
            this.dgvToolStd.ColumnHeaderVisible = true;
            this.dgvToolStd.DataMember = "";
            this.dgvToolStd.DataSource = this.toolStdTableBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            this.dgvToolStd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvToolStd.EditGrid = false;
            this.dgvToolStd.EnableButtonNewInBar = true;
            this.dgvToolStd.EnableButtonSupprInBar = true;
            this.dgvToolStd.EnableWaitAnim = false;
            this.dgvToolStd.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvToolStd.Location = new System.Drawing.Point(0, 0);
            this.dgvToolStd.MultiSelect = false;
            this.dgvToolStd.Name = "dgvToolStd";
            this.dgvToolStd.RowHeadersVisible = true;
            this.dgvToolStd.SaveConfig = true;
            this.dgvToolStd.ShowColumnContextMenu = true;
            this.dgvToolStd.ShowToolBar = true;
            this.dgvToolStd.Size = new System.Drawing.Size(815, 327);
            this.dgvToolStd.SortString = null;
            this.dgvToolStd.SupportFiltering = false;
            this.dgvToolStd.TabIndex = 0;
            this.dgvToolStd.VirtualMode = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvToolStd.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvToolStd.AllowUserToDeleteRows = true;
            this.dgvToolStd.AllowUserToResizeColumns = true;
            this.dgvToolStd.AllowUserToResizeRows = true;
            this.dgvToolStd.AutoGenerateColumns = false;
            this.dgvToolStd.BackgroundColor = System.Drawing.Color.White;
            this.dgvToolStd.CanEditGrid = false;
            this.dgvToolStd.AllowUserToAddRows = true;
            this.dgvToolStd.AllowUserToChangeEditGrid = true;
            // 
            // toolStdTableBindingSource
            // 
            this.toolStdTableBindingSource.DataSource = typeof(NormeLin.Plm.ToolStd.ToolStd_Table);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Name = "TOL_NOM";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.Name = "TOL_COD";
            // 
            // tOL_IDDataGridViewTextBoxColumn
            // 
            this.tOL_IDDataGridViewTextBoxColumn.Name = "TOL_ID";
            // 
            // gRP_IDDataGridViewTextBoxColumn
            // 
            this.gRP_IDDataGridViewTextBoxColumn.Name = "GRP_ID";
            // 
            // tOS_TYPDataGridViewTextBoxColumn
            // 
            this.tOS_TYPDataGridViewTextBoxColumn.Name = "TOS_TYP";
            // 
            // tOS_QTYDataGridViewTextBoxColumn
            // 
            this.tOS_QTYDataGridViewTextBoxColumn.Name = "TOS_QTY";
            // 
            // tOS_DESDataGridViewTextBoxColumn
            // 
            this.tOS_DESDataGridViewTextBoxColumn.Name = "TOS_DES";
            // 
            // gRP_ABRDataGridViewTextBoxColumn
            // 
            this.gRP_ABRDataGridViewTextBoxColumn.Name = "GRP_ABR";
            // 
            // gRP_DESDataGridViewTextBoxColumn
            // 
            this.gRP_DESDataGridViewTextBoxColumn.Name = "GRP_DES";
            // 
            // this.dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(815, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 398);
            // 
            // this.dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(815, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 398);
            // 
            // this.dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 398);
            this.dockSiteBottom.Size = new System.Drawing.Size(815, 0);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(815, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 398);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(815, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 398);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 398);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(815, 0);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnContextEditor});
            this.contextMenuBar1.Location = new System.Drawing.Point(216, 136);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(274, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 1;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // btnContextEditor
            // 
            this.btnContextEditor.AutoExpandOnClick = true;
            this.btnContextEditor.Name = "btnContextEditor";
            this.btnContextEditor.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnContextEditer});
            // 
            // btnContextEditer
            // 
            this.btnContextEditer.AlternateShortCutText = "€";
            this.btnContextEditer.BeginGroup = true;
            this.btnContextEditer.Icon = ((System.Drawing.Icon)(resources.GetObject("btnContextEditer.Icon")));
            this.btnContextEditer.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnContextEditer.Name = "btnContextEditer";
            this.btnContextEditer.Text = "&Editer";
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(815, 41);
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Enabled = false;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(815, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.contextMenuBar1);
            this.pnlPrincipal.Controls.Add(this.dgvToolStd);
            this.pnlPrincipal.Size = new System.Drawing.Size(815, 327);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "SERVICIO";
            // 
            // FormToolStd
            // 
            this.Titre = "SERVICIOS";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToolStd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolStdTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
