namespace Jalvavel.Interfaces.Job.Fabtrol
{
    public class FormEditImbrication : Jalvavel.Forms.FormBase
    {
        #region Déclarations

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar barControle;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        public DevComponents.DotNetBar.PanelEx pnlPrincipal;
        internal ElnoRa.SP_DataGridView dgvImbrication;
        internal System.Windows.Forms.BindingSource bsNestBarTable;
        private DevComponents.DotNetBar.PanelEx PanelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.ButtonItem btnIgnore;
        internal ElnoRa.Data.DBSearchTextBox dbstbActWs;

        #endregion

        #region Constructeur et Destructeur

        public FormEditImbrication()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Libération des ressources utilisées.
        /// </summary>
        /// <param name="disposing">A la valeur true si les ressources managées et non managées sont supprimées, false si seules les ressources managées le sont.</param>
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

        #endregion

        #region Initialisation

        // REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        // Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        // Ne la modifiez pas en utilisant l'éditeur de code.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditImbrication));
            var DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barControle = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnIgnore = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.dgvImbrication = new ElnoRa.SP_DataGridView();
            this.bsNestBarTable = new System.Windows.Forms.BindingSource(this.components);
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbstbActWs = new ElnoRa.Data.DBSearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barControle)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImbrication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsNestBarTable)).BeginInit();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barControle
            // 
            this.barControle.AntiAlias = true;
            this.barControle.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barControle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barControle.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.barControle.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnIgnore});
            this.barControle.Location = new System.Drawing.Point(0, 444);
            this.barControle.Name = "barControle";
            this.barControle.RoundCorners = false;
            this.barControle.Size = new System.Drawing.Size(690, 42);
            this.barControle.Stretch = true;
            this.barControle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barControle.TabIndex = 6;
            this.barControle.TabStop = false;
            this.barControle.Text = "Bar1";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Accepter";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // btnIgnore
            // 
            this.btnIgnore.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnIgnore.Icon = ((System.Drawing.Icon)(resources.GetObject("btnIgnore.Icon")));
            this.btnIgnore.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Text = "Ignorer";
            this.btnIgnore.Visible = false;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipal.Controls.Add(this.dgvImbrication);
            this.pnlPrincipal.Controls.Add(this.PanelEx1);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(690, 444);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // dgvImbrication
            // 
            this.dgvImbrication.AllowUserToAddRows = false;
            this.dgvImbrication.AllowUserToChangeEditGrid = true;
            this.dgvImbrication.AllowUserToDeleteRows = false;
            this.dgvImbrication.AllowUserToResizeColumns = true;
            this.dgvImbrication.AllowUserToResizeRows = false;
            this.dgvImbrication.AutoGenerateColumns = false;
            this.dgvImbrication.BackgroundColor = System.Drawing.Color.White;
            this.dgvImbrication.CanEditGrid = false;
            this.dgvImbrication.CanShowToolBar = true;
            this.dgvImbrication.ColumnHeaderVisible = true;
            this.dgvImbrication.DataMember = "";
            this.dgvImbrication.DataSource = this.bsNestBarTable;
            DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvImbrication.DefaultCellStyle = DataGridViewCellStyle1;
            this.dgvImbrication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvImbrication.EditGrid = false;
            this.dgvImbrication.EnableButtonNewInBar = true;
            this.dgvImbrication.EnableButtonSupprInBar = true;
            this.dgvImbrication.EnableWaitAnim = false;
            this.dgvImbrication.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvImbrication.Location = new System.Drawing.Point(0, 42);
            this.dgvImbrication.MultiSelect = true;
            this.dgvImbrication.Name = "dgvImbrication";
            this.dgvImbrication.RowHeadersVisible = true;
            this.dgvImbrication.SaveConfig = false;
            this.dgvImbrication.ShowColumnContextMenu = true;
            this.dgvImbrication.ShowToolBar = false;
            this.dgvImbrication.Size = new System.Drawing.Size(690, 402);
            this.dgvImbrication.SortString = null;
            this.dgvImbrication.SupportFiltering = false;
            this.dgvImbrication.TabIndex = 1;
            this.dgvImbrication.VirtualMode = false;
            // 
            // bsNestBarTable
            // 
            this.bsNestBarTable.DataSource = typeof(NormeLin.Plm.NestBar.NestBar_Table);
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.labelX1);
            this.PanelEx1.Controls.Add(this.dbstbActWs);
            this.PanelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelEx1.Location = new System.Drawing.Point(0, 0);
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Size = new System.Drawing.Size(690, 42);
            this.PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            this.PanelEx1.TabIndex = 22;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 14);
            this.labelX1.Name = "labelX1";
            this.labelX1.PaddingRight = 10;
            this.labelX1.Size = new System.Drawing.Size(120, 16);
            this.labelX1.TabIndex = 21;
            this.labelX1.Text = "Feuille d\'impression";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // dbstbActWs
            // 
            this.dbstbActWs.AffichageIcone = true;
            this.dbstbActWs.AllowDBNull = true;
            this.dbstbActWs.AllowManualBackColor = false;
            this.dbstbActWs.AutoCreation = false;
            this.dbstbActWs.bConfirmeCreation = true;
            this.dbstbActWs.Champ = "CODE";
            this.dbstbActWs.ChampCle = "CODE";
            this.dbstbActWs.ChampDefaultSort = null;
            this.dbstbActWs.ForbiddenChar = null;
            this.dbstbActWs.HasEmptyRow = false;
            this.dbstbActWs.Location = new System.Drawing.Point(135, 12);
            this.dbstbActWs.MandatoryField = false;
            this.dbstbActWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbActWs.MaxLength = 32767;
            this.dbstbActWs.ModeRequete = true;
            this.dbstbActWs.Name = "dbstbActWs";
            this.dbstbActWs.ReadOnly = false;
            this.dbstbActWs.Requete = null;
            this.dbstbActWs.SelectionLength = 0;
            this.dbstbActWs.SelectionStart = 0;
            this.dbstbActWs.Size = new System.Drawing.Size(206, 20);
            this.dbstbActWs.TabIndex = 0;
            this.dbstbActWs.Table = "NEST_BAR";
            this.dbstbActWs.Titre = "Feuille d\'impression";
            // 
            // FormEditImbrication
            // 
            this.ClientSize = new System.Drawing.Size(690, 486);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.barControle);
            this.DoubleBuffered = true;
            this.HelpId = 153;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormEditImbrication";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edition du changement NEST_BAR";
            ((System.ComponentModel.ISupportInitialize)(this.barControle)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvImbrication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsNestBarTable)).EndInit();
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
