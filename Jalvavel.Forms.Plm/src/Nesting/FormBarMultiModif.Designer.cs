using ElnoRa;

namespace Jalvavel.Forms.Plm.Nesting {
    /// <summary>
    /// Boîte de dialogue d'interface graphique pour la modification multiple de barres.
    /// </summary>
    public class FormBarMultiModif : FormBaseDialog {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe FormBarMultiModif.
        /// </summary>
        public FormBarMultiModif() {
            // Appel requis par le concepteur
            InitializeComponent();
        }
        #endregion

        #region Composants

        /// <summary>
        /// Libère toutes les ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées ; sinon false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SP_DataGridView dgvOptimizeCuttingRow;
        internal System.Windows.Forms.BindingSource bsOptimizeCuttingList;
        internal DevComponents.DotNetBar.LabelX lblSc;
        internal DevComponents.DotNetBar.LabelX lblSp;
        internal TexteBoxMesure tbmSc;
        internal DevComponents.DotNetBar.LabelX lblSrs;
        internal TexteBoxMesure tbmSL;
        internal DevComponents.DotNetBar.LabelX lblSl;
        internal TexteBoxMesure tbmSp;
        internal TexteBoxMesure tbmSrs;
        internal DevComponents.DotNetBar.LabelX lblTec;
        private ElnoRa.Data.DbEnumComboBox cbTec;
        private DevComponents.DotNetBar.PanelEx pnlHeader;
        internal System.Windows.Forms.BindingSource bsBarMultiModifManager;

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBarMultiModif));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dgvOptimizeCuttingRow = new SP_DataGridView();
            this.bsOptimizeCuttingList = new System.Windows.Forms.BindingSource(this.components);
            this.lblSc = new DevComponents.DotNetBar.LabelX();
            this.lblSp = new DevComponents.DotNetBar.LabelX();
            this.tbmSc = new TexteBoxMesure();
            this.bsBarMultiModifManager = new System.Windows.Forms.BindingSource(this.components);
            this.lblSrs = new DevComponents.DotNetBar.LabelX();
            this.tbmSL = new TexteBoxMesure();
            this.lblSl = new DevComponents.DotNetBar.LabelX();
            this.tbmSp = new TexteBoxMesure();
            this.tbmSrs = new TexteBoxMesure();
            this.lblTec = new DevComponents.DotNetBar.LabelX();
            this.cbTec = new ElnoRa.Data.DbEnumComboBox();
            this.pnlHeader = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptimizeCuttingRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptimizeCuttingList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBarMultiModifManager)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 396);
            this.stateBar.Size = new System.Drawing.Size(655, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dgvOptimizeCuttingRow);
            this.pnlPrincipal.Controls.Add(this.pnlHeader);
            this.pnlPrincipal.Size = new System.Drawing.Size(655, 396);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // dgvOptimizeCuttingRow
            // 
            this.dgvOptimizeCuttingRow.AllowExpandButtons = false;
            this.dgvOptimizeCuttingRow.AllowUserToAddRows = false;
            this.dgvOptimizeCuttingRow.AllowUserToChangeEditGrid = false;
            this.dgvOptimizeCuttingRow.AllowUserToDeleteRows = false;
            this.dgvOptimizeCuttingRow.AllowUserToResizeColumns = true;
            this.dgvOptimizeCuttingRow.AllowUserToResizeRows = true;
            this.dgvOptimizeCuttingRow.AutoGenerateColumns = false;
            this.dgvOptimizeCuttingRow.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvOptimizeCuttingRow.CanEditGrid = false;
            this.dgvOptimizeCuttingRow.CanShowToolBar = true;
            this.dgvOptimizeCuttingRow.ColumnHeaderVisible = true;
            this.dgvOptimizeCuttingRow.DataMember = "";
            this.dgvOptimizeCuttingRow.DataSource = this.bsOptimizeCuttingList;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOptimizeCuttingRow.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOptimizeCuttingRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOptimizeCuttingRow.EditGrid = false;
            this.dgvOptimizeCuttingRow.EnableButtonNewInBar = true;
            this.dgvOptimizeCuttingRow.EnableButtonSupprInBar = true;
            this.dgvOptimizeCuttingRow.EnableWaitAnim = false;
            this.dgvOptimizeCuttingRow.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvOptimizeCuttingRow.Location = new System.Drawing.Point(0, 164);
            this.dgvOptimizeCuttingRow.Margin = new System.Windows.Forms.Padding(4);
            this.dgvOptimizeCuttingRow.MultiSelect = true;
            this.dgvOptimizeCuttingRow.Name = "dgvOptimizeCuttingRow";
            this.dgvOptimizeCuttingRow.RowHeadersVisible = true;
            this.dgvOptimizeCuttingRow.SaveConfig = false;
            this.dgvOptimizeCuttingRow.ShowColumnContextMenu = true;
            this.dgvOptimizeCuttingRow.ShowToolBar = false;
            this.dgvOptimizeCuttingRow.Size = new System.Drawing.Size(655, 232);
            this.dgvOptimizeCuttingRow.SortString = null;
            this.dgvOptimizeCuttingRow.StringAlphaNumeric = true;
            this.dgvOptimizeCuttingRow.SupportFiltering = false;
            this.dgvOptimizeCuttingRow.TabIndex = 12;
            this.dgvOptimizeCuttingRow.VirtualMode = false;
            // 
            // bsOptimizeCuttingList
            // 
            this.bsOptimizeCuttingList.DataSource = typeof(NormeLin.Plm.OptimizeCuttingView.OptimizeCutting);
            // 
            // lblSc
            // 
            this.lblSc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSc.Location = new System.Drawing.Point(12, 12);
            this.lblSc.Name = "lblSc";
            this.lblSc.Size = new System.Drawing.Size(121, 23);
            this.lblSc.TabIndex = 74;
            this.lblSc.Text = "Longueur Utile";
            // 
            // lblSp
            // 
            this.lblSp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSp.Location = new System.Drawing.Point(12, 95);
            this.lblSp.Name = "lblSp";
            this.lblSp.Size = new System.Drawing.Size(121, 23);
            this.lblSp.TabIndex = 77;
            this.lblSp.Text = "de Poids";
            // 
            // cbTec
            // 
            this.cbTec.AddUndefined = false;
            this.cbTec.AllowTranslateElements = true;
            this.cbTec.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsBarMultiModifManager, "PartTecId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbTec.DisplayMember = "Name";
            this.cbTec.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTec.EnumId = ((ushort)(16));
            this.cbTec.EnumValue = ((int?)(-1));
            this.cbTec.ForeColor = System.Drawing.Color.Black;
            this.cbTec.FormattingEnabled = true;
            this.cbTec.ItemHeight = 14;
            this.cbTec.Location = new System.Drawing.Point(161, 124);
            this.cbTec.Name = "cbTec";
            this.cbTec.Size = new System.Drawing.Size(154, 20);
            this.cbTec.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cbTec.TabIndex = 78;
            // 
            // tbmSc
            // 
            this.tbmSc.BackColor = System.Drawing.Color.Transparent;
            this.tbmSc.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsBarMultiModifManager, "PartScValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSc.Location = new System.Drawing.Point(161, 15);
            this.tbmSc.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSc.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSc.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSc.Name = "tbmSc";
            this.tbmSc.Size = new System.Drawing.Size(134, 20);
            this.tbmSc.SupportNullValue = true;
            this.tbmSc.TabIndex = 70;
            this.tbmSc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSc.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsBarMultiModifManager
            // 
            this.bsBarMultiModifManager.DataSource = typeof(Jalvavel.Forms.Plm.Nesting.BarMultiModifManager);
            // 
            // lblSrs
            // 
            this.lblSrs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSrs.Location = new System.Drawing.Point(12, 67);
            this.lblSrs.Name = "lblSrs";
            this.lblSrs.Size = new System.Drawing.Size(121, 23);
            this.lblSrs.TabIndex = 76;
            this.lblSrs.Text = "Surface Réseau";
            // 
            // tbmSL
            // 
            this.tbmSL.BackColor = System.Drawing.Color.Transparent;
            this.tbmSL.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsBarMultiModifManager, "PartLsValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSL.Location = new System.Drawing.Point(161, 40);
            this.tbmSL.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSL.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSL.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSL.Name = "tbmSL";
            this.tbmSL.Size = new System.Drawing.Size(134, 20);
            this.tbmSL.SupportNullValue = true;
            this.tbmSL.TabIndex = 71;
            this.tbmSL.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSL.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblSl
            // 
            this.lblSl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSl.Location = new System.Drawing.Point(12, 38);
            this.lblSl.Name = "lblSl";
            this.lblSl.Size = new System.Drawing.Size(121, 23);
            this.lblSl.TabIndex = 75;
            this.lblSl.Text = "Longueur Projetée";
            // 
            // tbmSp
            // 
            this.tbmSp.BackColor = System.Drawing.Color.Transparent;
            this.tbmSp.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsBarMultiModifManager, "PartSpValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSp.Location = new System.Drawing.Point(161, 97);
            this.tbmSp.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSp.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSp.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSp.Name = "tbmSp";
            this.tbmSp.Size = new System.Drawing.Size(134, 20);
            this.tbmSp.SupportNullValue = true;
            this.tbmSp.TabIndex = 73;
            this.tbmSp.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSp.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmSrs
            // 
            this.tbmSrs.BackColor = System.Drawing.Color.Transparent;
            this.tbmSrs.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsBarMultiModifManager, "PartSrsValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSrs.Location = new System.Drawing.Point(161, 69);
            this.tbmSrs.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSrs.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSrs.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSrs.Name = "tbmSrs";
            this.tbmSrs.Size = new System.Drawing.Size(134, 20);
            this.tbmSrs.SupportNullValue = true;
            this.tbmSrs.TabIndex = 72;
            this.tbmSrs.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSrs.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblTec
            // 
            this.lblTec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTec.Location = new System.Drawing.Point(12, 124);
            this.lblTec.Name = "lblTec";
            this.lblTec.Size = new System.Drawing.Size(121, 23);
            this.lblTec.TabIndex = 79;
            this.lblTec.Text = "Traitement";
            // 
            // pnlHeader
            // 
            this.pnlHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlHeader.Controls.Add(this.lblSc);
            this.pnlHeader.Controls.Add(this.lblTec);
            this.pnlHeader.Controls.Add(this.tbmSrs);
            this.pnlHeader.Controls.Add(this.cbTec);
            this.pnlHeader.Controls.Add(this.tbmSp);
            this.pnlHeader.Controls.Add(this.lblSl);
            this.pnlHeader.Controls.Add(this.lblSp);
            this.pnlHeader.Controls.Add(this.tbmSL);
            this.pnlHeader.Controls.Add(this.tbmSc);
            this.pnlHeader.Controls.Add(this.lblSrs);
            this.pnlHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlPrincipal";
            this.pnlHeader.Size = new System.Drawing.Size(655, 164);
            this.pnlHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeader.Style.GradientAngle = 90;
            this.pnlHeader.TabIndex = 80;
            // 
            // FormBarMultiModif
            // 
            this.ClientSize = new System.Drawing.Size(655, 438);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(601, 472);
            this.Name = "FormBarMultiModif";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modification Multiple";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptimizeCuttingRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptimizeCuttingList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBarMultiModifManager)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
