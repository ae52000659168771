namespace Jalvavel.Forms.Plm.Welder
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormWelderApproval : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.Controls.GroupPanel grpSearch;
        private DevComponents.DotNetBar.LabelX labelX13;
        private ElnoRa.Data.DBSearchTextBox tbSearch;
        private DevComponents.DotNetBar.LabelX labelX12;
        private ElnoRa.Data.DBSearchTextBox tbCritere;
        private DevComponents.DotNetBar.LabelX labelX8;
        private ElnoRa.SPTextBox tbDatM;
        private DevComponents.DotNetBar.LabelX labelX2;
        private ElnoRa.SPTextBox tbUsrM;
        private DevComponents.DotNetBar.Controls.GroupPanel grpZoomCmt;
        internal ElnoRa.SPTextBox tbCmt3;
        internal ElnoRa.SPTextBox tbCmt2;
        internal ElnoRa.SPTextBox tbCmt1;
        internal ElnoRa.SPTextBox tbReference;
        internal ElnoRa.SPTextBox tbTestNumber;
        internal ElnoRa.SPTextBox tbOpeMod;
        internal ElnoRa.SPTextBox tbMatAux;
        internal ElnoRa.SPTextBox tbMatAuxValid;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiInfo;
        internal System.Windows.Forms.BindingSource bsWelderApprovalRow;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbNorm;
        internal DevComponents.DotNetBar.LabelX lblNorm;
        internal DevComponents.DotNetBar.LabelX lblReference;
        internal DevComponents.DotNetBar.LabelX lblTestNumber;
        internal DevComponents.DotNetBar.LabelX lblOpeMod;
        internal DevComponents.DotNetBar.LabelX lblValidItems;
        internal DevComponents.DotNetBar.LabelX lblTestItems;
        internal DevComponents.DotNetBar.LabelX lblMatThk;
        internal DevComponents.DotNetBar.LabelX lblMatAux;
        internal DevComponents.DotNetBar.LabelX lblShieldingGas;
        internal DevComponents.DotNetBar.LabelX lblMatType;
        internal DevComponents.DotNetBar.LabelX lblMatGrp;
        internal DevComponents.DotNetBar.LabelX lblJointType;
        internal DevComponents.DotNetBar.LabelX lblKind;
        internal DevComponents.DotNetBar.LabelX lblProcess;
        internal DevComponents.DotNetBar.LabelX lblWeldingDetail;
        internal DevComponents.DotNetBar.LabelX lblWeldingPosition;
        internal DevComponents.DotNetBar.LabelX lblPipeOutDiameter;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbProcessValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbProcess;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbKindValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbKind;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbJointTypeValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbJointType;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbMatGrpValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbMatGrp;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbMatTypValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbMatTyp;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbShieldingGasValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbShieldingGas;
        internal ElnoRa.TexteBoxMesure tbMatThkValid;
        internal ElnoRa.TexteBoxMesure tbMatThk;
        internal ElnoRa.TexteBoxMesure tbPipeOutDiameterValid;
        internal ElnoRa.TexteBoxMesure tbPipeOutDiameter;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbWeldingPositionValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbWeldingPosition;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbWeldingDetailValid;
        internal ElnoRa.Data.Alridex.EnumEditor.EnumEditor tbWeldingDetail;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpNorm;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpParameters;
        internal System.Windows.Forms.Panel pnlTestItems;
        internal System.Windows.Forms.Panel pnlValidItems;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpInfo;
        internal ElnoRa.SPTextBox tbInspector;
        internal DevComponents.DotNetBar.LabelX lblInspector;
        private DevComponents.DotNetBar.LabelX lblAddress;
        internal ElnoRa.Data.DBSearchTextBox tbAddress;
        private DevComponents.DotNetBar.Controls.GroupPanel grpZoomTest;
        internal ElnoRa.Data.Alridex.Welder.WelderApprovalTestTypeEditor welderApprovalTestTypeEditor1;
        internal System.Windows.Forms.BindingSource bsWelderApprovalDet;
        internal DevComponents.DotNetBar.TabItem tiTest;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        internal DevComponents.DotNetBar.TabItem tiRenewals;
        internal ElnoRa.SP_DataGridView dgvRenewals;
        internal System.Windows.Forms.BindingSource bsWelderApprovalRenewal;
        internal DevComponents.DotNetBar.LabelX lbDepositedThickness;
        internal ElnoRa.TexteBoxMesure tbDepositedThicknessValid;
        internal ElnoRa.TexteBoxMesure tbDepositedThickness;

        public FormWelderApproval()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWelderApproval));
            this.components = new System.ComponentModel.Container();
            this.grpNorm = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbNorm = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.bsWelderApprovalRow = new System.Windows.Forms.BindingSource(this.components);
            this.tbReference = new ElnoRa.SPTextBox();
            this.lblReference = new DevComponents.DotNetBar.LabelX();
            this.tbTestNumber = new ElnoRa.SPTextBox();
            this.lblTestNumber = new DevComponents.DotNetBar.LabelX();
            this.tbOpeMod = new ElnoRa.SPTextBox();
            this.lblOpeMod = new DevComponents.DotNetBar.LabelX();
            this.lblNorm = new DevComponents.DotNetBar.LabelX();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.grpParameters = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbDepositedThickness = new DevComponents.DotNetBar.LabelX();
            this.pnlValidItems = new System.Windows.Forms.Panel();
            this.tbDepositedThicknessValid = new ElnoRa.TexteBoxMesure();
            this.tbWeldingDetailValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbWeldingPositionValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbPipeOutDiameterValid = new ElnoRa.TexteBoxMesure();
            this.tbMatThkValid = new ElnoRa.TexteBoxMesure();
            this.tbShieldingGasValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbMatTypValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbMatGrpValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbJointTypeValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbKindValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbProcessValid = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbMatAuxValid = new ElnoRa.SPTextBox();
            this.pnlTestItems = new System.Windows.Forms.Panel();
            this.tbDepositedThickness = new ElnoRa.TexteBoxMesure();
            this.tbWeldingDetail = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbWeldingPosition = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbPipeOutDiameter = new ElnoRa.TexteBoxMesure();
            this.tbMatThk = new ElnoRa.TexteBoxMesure();
            this.tbShieldingGas = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbMatTyp = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbMatGrp = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbJointType = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbKind = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbProcess = new ElnoRa.Data.Alridex.EnumEditor.EnumEditor();
            this.tbMatAux = new ElnoRa.SPTextBox();
            this.lblWeldingDetail = new DevComponents.DotNetBar.LabelX();
            this.lblWeldingPosition = new DevComponents.DotNetBar.LabelX();
            this.lblPipeOutDiameter = new DevComponents.DotNetBar.LabelX();
            this.lblMatThk = new DevComponents.DotNetBar.LabelX();
            this.lblMatAux = new DevComponents.DotNetBar.LabelX();
            this.lblShieldingGas = new DevComponents.DotNetBar.LabelX();
            this.lblMatType = new DevComponents.DotNetBar.LabelX();
            this.lblMatGrp = new DevComponents.DotNetBar.LabelX();
            this.lblJointType = new DevComponents.DotNetBar.LabelX();
            this.lblKind = new DevComponents.DotNetBar.LabelX();
            this.lblValidItems = new DevComponents.DotNetBar.LabelX();
            this.lblProcess = new DevComponents.DotNetBar.LabelX();
            this.lblTestItems = new DevComponents.DotNetBar.LabelX();
            this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.grpZoomCmt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbCmt3 = new ElnoRa.SPTextBox();
            this.tbCmt2 = new ElnoRa.SPTextBox();
            this.tbCmt1 = new ElnoRa.SPTextBox();
            this.grpSearch = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.tbSearch = new ElnoRa.Data.DBSearchTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.tbCritere = new ElnoRa.Data.DBSearchTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.tbDatM = new ElnoRa.SPTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbUsrM = new ElnoRa.SPTextBox();
            this.tiTest = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.grpZoomTest = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.welderApprovalTestTypeEditor1 = new ElnoRa.Data.Alridex.Welder.WelderApprovalTestTypeEditor();
            this.bsWelderApprovalDet = new System.Windows.Forms.BindingSource(this.components);
            this.grpInfo = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblAddress = new DevComponents.DotNetBar.LabelX();
            this.tbAddress = new ElnoRa.Data.DBSearchTextBox();
            this.tbInspector = new ElnoRa.SPTextBox();
            this.lblInspector = new DevComponents.DotNetBar.LabelX();
            this.tiRenewals = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.dgvRenewals = new ElnoRa.SP_DataGridView();
            this.bsWelderApprovalRenewal = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.grpNorm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalRow)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.grpParameters.SuspendLayout();
            this.pnlValidItems.SuspendLayout();
            this.pnlTestItems.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.grpZoomCmt.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.grpZoomTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalDet)).BeginInit();
            this.grpInfo.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRenewals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalRenewal)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(796, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(796, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.panelEx2);
            this.pnlPrincipal.Controls.Add(this.panelEx4);
            this.pnlPrincipal.Controls.Add(this.panelEx3);
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(796, 579);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "KEY_1";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            this.lblCle1.Text = "Code PC";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "TestNumber";
            this.ecCle1.ChampCle = "WlaCode";
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "WLAbim";
            this.ecCle1.Titre = "Qualifications de soudeurs / TITRE";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(796, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 650);
            this.dockSiteBottom.Size = new System.Drawing.Size(796, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 650);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(796, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 650);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 650);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(796, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 650);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(796, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 650);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(796, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "CHAMP_CLE0";
            this.ecCle0.ChampCle = "CHAMPCLE_CLE0";
            this.ecCle0.Table = "TABLE_CLE0";
            this.ecCle0.Titre = "TITRE_CLE0";
            // 
            // grpNorm
            // 
            this.grpNorm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpNorm.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpNorm.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpNorm.Controls.Add(this.tbNorm);
            this.grpNorm.Controls.Add(this.tbReference);
            this.grpNorm.Controls.Add(this.lblReference);
            this.grpNorm.Controls.Add(this.tbTestNumber);
            this.grpNorm.Controls.Add(this.lblTestNumber);
            this.grpNorm.Controls.Add(this.tbOpeMod);
            this.grpNorm.Controls.Add(this.lblOpeMod);
            this.grpNorm.Controls.Add(this.lblNorm);
            this.grpNorm.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpNorm.Location = new System.Drawing.Point(10, 11);
            this.grpNorm.MinimumSize = new System.Drawing.Size(520, 86);
            this.grpNorm.Name = "grpNorm";
            this.grpNorm.Size = new System.Drawing.Size(736, 114);
            // 
            // 
            // 
            this.grpNorm.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpNorm.Style.BackColorGradientAngle = 90;
            this.grpNorm.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpNorm.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNorm.Style.BorderBottomWidth = 1;
            this.grpNorm.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpNorm.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNorm.Style.BorderLeftWidth = 1;
            this.grpNorm.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNorm.Style.BorderRightWidth = 1;
            this.grpNorm.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNorm.Style.BorderTopWidth = 1;
            this.grpNorm.Style.CornerDiameter = 4;
            this.grpNorm.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpNorm.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpNorm.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpNorm.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpNorm.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpNorm.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpNorm.TabIndex = 0;
            this.grpNorm.Text = "Norme(s)";
            // 
            // tbNorm
            // 
            // 
            // 
            // 
            this.tbNorm.BackgroundStyle.Class = "TextBoxBorder";
            this.tbNorm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNorm.ButtonDropDown.Visible = true;
            this.tbNorm.ColumnDisplay = ElnoRa.Data.Alridex.EnumEditor.ColumnDisplay.ValueAndText;
            this.tbNorm.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "Norm", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbNorm.Items = null;
            this.tbNorm.Location = new System.Drawing.Point(156, 66);
            this.tbNorm.Name = "tbNorm";
            this.tbNorm.SelectedItems = null;
            this.tbNorm.Size = new System.Drawing.Size(559, 20);
            this.tbNorm.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbNorm.TabIndex = 7;
            this.tbNorm.Text = "";
            // 
            // bsWelderApprovalRow
            // 
            this.bsWelderApprovalRow.DataSource = typeof(NormeLin.Plm.WelderApproval.WelderApproval_Row);
            // 
            // tbReference
            // 
            // 
            // 
            // 
            this.tbReference.Border.Class = "TextBoxBorder";
            this.tbReference.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbReference.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "Reference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbReference.Location = new System.Drawing.Point(443, 13);
            this.tbReference.MaxLength = 31;
            this.tbReference.Name = "tbReference";
            this.tbReference.Size = new System.Drawing.Size(272, 20);
            this.tbReference.TabIndex = 3;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReference.Location = new System.Drawing.Point(345, 16);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(53, 15);
            this.lblReference.TabIndex = 2;
            this.lblReference.Text = "Référence";
            // 
            // tbTestNumber
            // 
            // 
            // 
            // 
            this.tbTestNumber.Border.Class = "TextBoxBorder";
            this.tbTestNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTestNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTestNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "TestNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbTestNumber.Location = new System.Drawing.Point(156, 13);
            this.tbTestNumber.MaxLength = 31;
            this.tbTestNumber.Name = "tbTestNumber";
            this.tbTestNumber.Size = new System.Drawing.Size(168, 20);
            this.tbTestNumber.TabIndex = 1;
            // 
            // lblTestNumber
            // 
            this.lblTestNumber.AutoSize = true;
            this.lblTestNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTestNumber.Location = new System.Drawing.Point(10, 16);
            this.lblTestNumber.Name = "lblTestNumber";
            this.lblTestNumber.Size = new System.Drawing.Size(44, 15);
            this.lblTestNumber.TabIndex = 0;
            this.lblTestNumber.Text = "Code PC";
            // 
            // tbOpeMod
            // 
            // 
            // 
            // 
            this.tbOpeMod.Border.Class = "TextBoxBorder";
            this.tbOpeMod.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOpeMod.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "OpeOderPart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbOpeMod.Location = new System.Drawing.Point(156, 39);
            this.tbOpeMod.MaxLength = 31;
            this.tbOpeMod.Name = "tbOpeMod";
            this.tbOpeMod.Size = new System.Drawing.Size(559, 20);
            this.tbOpeMod.TabIndex = 5;
            // 
            // lblOpeMod
            // 
            this.lblOpeMod.AutoSize = true;
            this.lblOpeMod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOpeMod.Location = new System.Drawing.Point(10, 42);
            this.lblOpeMod.Name = "lblOpeMod";
            this.lblOpeMod.Size = new System.Drawing.Size(83, 15);
            this.lblOpeMod.TabIndex = 4;
            this.lblOpeMod.Text = "Opé mod / OF débit";
            // 
            // lblNorm
            // 
            this.lblNorm.AutoSize = true;
            this.lblNorm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNorm.Location = new System.Drawing.Point(10, 69);
            this.lblNorm.Name = "lblNorm";
            this.lblNorm.Size = new System.Drawing.Size(36, 15);
            this.lblNorm.TabIndex = 6;
            this.lblNorm.Text = "Norme(s)";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(756, 22);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiTest);
            this.tsGeneral.Tabs.Add(this.tiRenewals);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.panelEx1;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Qualification";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.grpParameters);
            this.panelEx1.Controls.Add(this.grpNorm);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(20, 42);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(10);
            this.panelEx1.Size = new System.Drawing.Size(756, 517);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // grpParameters
            // 
            this.grpParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParameters.BackColor = System.Drawing.Color.Transparent;
            this.grpParameters.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpParameters.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpParameters.Controls.Add(this.lbDepositedThickness);
            this.grpParameters.Controls.Add(this.pnlValidItems);
            this.grpParameters.Controls.Add(this.pnlTestItems);
            this.grpParameters.Controls.Add(this.lblWeldingDetail);
            this.grpParameters.Controls.Add(this.lblWeldingPosition);
            this.grpParameters.Controls.Add(this.lblPipeOutDiameter);
            this.grpParameters.Controls.Add(this.lblMatThk);
            this.grpParameters.Controls.Add(this.lblMatAux);
            this.grpParameters.Controls.Add(this.lblShieldingGas);
            this.grpParameters.Controls.Add(this.lblMatType);
            this.grpParameters.Controls.Add(this.lblMatGrp);
            this.grpParameters.Controls.Add(this.lblJointType);
            this.grpParameters.Controls.Add(this.lblKind);
            this.grpParameters.Controls.Add(this.lblValidItems);
            this.grpParameters.Controls.Add(this.lblProcess);
            this.grpParameters.Controls.Add(this.lblTestItems);
            this.grpParameters.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpParameters.Location = new System.Drawing.Point(10, 131);
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.Size = new System.Drawing.Size(736, 373);
            // 
            // 
            // 
            this.grpParameters.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpParameters.Style.BackColorGradientAngle = 90;
            this.grpParameters.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpParameters.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParameters.Style.BorderBottomWidth = 1;
            this.grpParameters.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpParameters.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParameters.Style.BorderLeftWidth = 1;
            this.grpParameters.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParameters.Style.BorderRightWidth = 1;
            this.grpParameters.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpParameters.Style.BorderTopWidth = 1;
            this.grpParameters.Style.CornerDiameter = 4;
            this.grpParameters.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpParameters.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpParameters.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpParameters.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpParameters.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpParameters.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpParameters.TabIndex = 1;
            this.grpParameters.Text = "Paramètres";
            // 
            // lbDepositedThickness
            // 
            this.lbDepositedThickness.AutoSize = true;
            this.lbDepositedThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbDepositedThickness.Location = new System.Drawing.Point(7, 250);
            this.lbDepositedThickness.Name = "lbDepositedThickness";
            this.lbDepositedThickness.Size = new System.Drawing.Size(112, 15);
            this.lbDepositedThickness.TabIndex = 33;
            this.lbDepositedThickness.Text = "Epaisseur densée 5";
            // 
            // pnlValidItems
            // 
            this.pnlValidItems.Controls.Add(this.tbDepositedThicknessValid);
            this.pnlValidItems.Controls.Add(this.tbWeldingDetailValid);
            this.pnlValidItems.Controls.Add(this.tbWeldingPositionValid);
            this.pnlValidItems.Controls.Add(this.tbPipeOutDiameterValid);
            this.pnlValidItems.Controls.Add(this.tbMatThkValid);
            this.pnlValidItems.Controls.Add(this.tbShieldingGasValid);
            this.pnlValidItems.Controls.Add(this.tbMatTypValid);
            this.pnlValidItems.Controls.Add(this.tbMatGrpValid);
            this.pnlValidItems.Controls.Add(this.tbJointTypeValid);
            this.pnlValidItems.Controls.Add(this.tbKindValid);
            this.pnlValidItems.Controls.Add(this.tbProcessValid);
            this.pnlValidItems.Controls.Add(this.tbMatAuxValid);
            this.pnlValidItems.Location = new System.Drawing.Point(441, 34);
            this.pnlValidItems.Name = "pnlValidItems";
            this.pnlValidItems.Size = new System.Drawing.Size(285, 331);
            this.pnlValidItems.TabIndex = 2;
            // 
            // tbDepositedThicknessValid
            // 
            this.tbDepositedThicknessValid.BackColor = System.Drawing.Color.Transparent;
            this.tbDepositedThicknessValid.DataBindings.Add(new System.Windows.Forms.Binding("DecimalSeparator", this.bsWelderApprovalRow, "DepositedThicknessValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDepositedThicknessValid.Location = new System.Drawing.Point(2, 213);
            this.tbDepositedThicknessValid.Margin = new System.Windows.Forms.Padding(0);
            this.tbDepositedThicknessValid.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbDepositedThicknessValid.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbDepositedThicknessValid.Name = "tbDepositedThicknessValid";
            this.tbDepositedThicknessValid.Size = new System.Drawing.Size(272, 20);
            this.tbDepositedThicknessValid.SupportNullValue = true;
            this.tbDepositedThicknessValid.TabIndex = 8;
            this.tbDepositedThicknessValid.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbWeldingDetailValid
            // 
            // 
            // 
            // 
            this.tbWeldingDetailValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbWeldingDetailValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWeldingDetailValid.ButtonDropDown.Visible = true;
            this.tbWeldingDetailValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "WeldingDetailValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbWeldingDetailValid.Items = null;
            this.tbWeldingDetailValid.Location = new System.Drawing.Point(2, 291);
            this.tbWeldingDetailValid.Name = "tbWeldingDetailValid";
            this.tbWeldingDetailValid.SelectedItems = null;
            this.tbWeldingDetailValid.Size = new System.Drawing.Size(272, 20);
            this.tbWeldingDetailValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbWeldingDetailValid.TabIndex = 11;
            this.tbWeldingDetailValid.Text = "";
            // 
            // tbWeldingPositionValid
            // 
            // 
            // 
            // 
            this.tbWeldingPositionValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbWeldingPositionValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWeldingPositionValid.ButtonDropDown.Visible = true;
            this.tbWeldingPositionValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "WeldingPositionValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbWeldingPositionValid.Items = null;
            this.tbWeldingPositionValid.Location = new System.Drawing.Point(2, 265);
            this.tbWeldingPositionValid.Name = "tbWeldingPositionValid";
            this.tbWeldingPositionValid.SelectedItems = null;
            this.tbWeldingPositionValid.Size = new System.Drawing.Size(272, 20);
            this.tbWeldingPositionValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbWeldingPositionValid.TabIndex = 10;
            this.tbWeldingPositionValid.Text = "";
            // 
            // tbPipeOutDiameterValid
            // 
            this.tbPipeOutDiameterValid.BackColor = System.Drawing.Color.Transparent;
            this.tbPipeOutDiameterValid.DataBindings.Add(new System.Windows.Forms.Binding("DecimalSeparator", this.bsWelderApprovalRow, "PipeOutDiameterValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPipeOutDiameterValid.Location = new System.Drawing.Point(2, 239);
            this.tbPipeOutDiameterValid.Margin = new System.Windows.Forms.Padding(0);
            this.tbPipeOutDiameterValid.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbPipeOutDiameterValid.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbPipeOutDiameterValid.Name = "tbPipeOutDiameterValid";
            this.tbPipeOutDiameterValid.Size = new System.Drawing.Size(272, 20);
            this.tbPipeOutDiameterValid.SupportNullValue = true;
            this.tbPipeOutDiameterValid.TabIndex = 9;
            this.tbPipeOutDiameterValid.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbMatThkValid
            // 
            this.tbMatThkValid.BackColor = System.Drawing.Color.Transparent;
            this.tbMatThkValid.DataBindings.Add(new System.Windows.Forms.Binding("DecimalSeparator", this.bsWelderApprovalRow, "MatThkValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbMatThkValid.Location = new System.Drawing.Point(2, 187);
            this.tbMatThkValid.Margin = new System.Windows.Forms.Padding(0);
            this.tbMatThkValid.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbMatThkValid.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbMatThkValid.Name = "tbMatThkValid";
            this.tbMatThkValid.Size = new System.Drawing.Size(272, 20);
            this.tbMatThkValid.SupportNullValue = true;
            this.tbMatThkValid.TabIndex = 7;
            this.tbMatThkValid.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbShieldingGasValid
            // 
            // 
            // 
            // 
            this.tbShieldingGasValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbShieldingGasValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbShieldingGasValid.ButtonDropDown.Visible = true;
            this.tbShieldingGasValid.ColumnDisplay = ElnoRa.Data.Alridex.EnumEditor.ColumnDisplay.ValueAndText;
            this.tbShieldingGasValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "ShieldingGasValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbShieldingGasValid.Items = null;
            this.tbShieldingGasValid.Location = new System.Drawing.Point(2, 135);
            this.tbShieldingGasValid.Name = "tbShieldingGasValid";
            this.tbShieldingGasValid.SelectedItems = null;
            this.tbShieldingGasValid.Size = new System.Drawing.Size(272, 20);
            this.tbShieldingGasValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbShieldingGasValid.TabIndex = 5;
            this.tbShieldingGasValid.Text = "";
            // 
            // tbMatTypValid
            // 
            // 
            // 
            // 
            this.tbMatTypValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbMatTypValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMatTypValid.ButtonDropDown.Visible = true;
            this.tbMatTypValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "MatTypeValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbMatTypValid.Items = null;
            this.tbMatTypValid.Location = new System.Drawing.Point(2, 109);
            this.tbMatTypValid.Name = "tbMatTypValid";
            this.tbMatTypValid.SelectedItems = null;
            this.tbMatTypValid.Size = new System.Drawing.Size(272, 20);
            this.tbMatTypValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbMatTypValid.TabIndex = 4;
            this.tbMatTypValid.Text = "";
            // 
            // tbMatGrpValid
            // 
            // 
            // 
            // 
            this.tbMatGrpValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbMatGrpValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMatGrpValid.ButtonDropDown.Visible = true;
            this.tbMatGrpValid.ColumnDisplay = ElnoRa.Data.Alridex.EnumEditor.ColumnDisplay.ValueAndText;
            this.tbMatGrpValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "MatGrpValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbMatGrpValid.Items = null;
            this.tbMatGrpValid.Location = new System.Drawing.Point(2, 83);
            this.tbMatGrpValid.Name = "tbMatGrpValid";
            this.tbMatGrpValid.SelectedItems = null;
            this.tbMatGrpValid.Size = new System.Drawing.Size(272, 20);
            this.tbMatGrpValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbMatGrpValid.TabIndex = 3;
            this.tbMatGrpValid.Text = "";
            // 
            // tbJointTypeValid
            // 
            // 
            // 
            // 
            this.tbJointTypeValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbJointTypeValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbJointTypeValid.ButtonDropDown.Visible = true;
            this.tbJointTypeValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "JointTypeValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbJointTypeValid.Items = null;
            this.tbJointTypeValid.Location = new System.Drawing.Point(2, 57);
            this.tbJointTypeValid.Name = "tbJointTypeValid";
            this.tbJointTypeValid.SelectedItems = null;
            this.tbJointTypeValid.Size = new System.Drawing.Size(272, 20);
            this.tbJointTypeValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbJointTypeValid.TabIndex = 2;
            this.tbJointTypeValid.Text = "";
            // 
            // tbKindValid
            // 
            // 
            // 
            // 
            this.tbKindValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbKindValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbKindValid.ButtonDropDown.Visible = true;
            this.tbKindValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "KindValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbKindValid.Items = null;
            this.tbKindValid.Location = new System.Drawing.Point(2, 31);
            this.tbKindValid.Name = "tbKindValid";
            this.tbKindValid.SelectedItems = null;
            this.tbKindValid.Size = new System.Drawing.Size(272, 20);
            this.tbKindValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbKindValid.TabIndex = 1;
            this.tbKindValid.Text = "";
            // 
            // tbProcessValid
            // 
            // 
            // 
            // 
            this.tbProcessValid.BackgroundStyle.Class = "TextBoxBorder";
            this.tbProcessValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProcessValid.ButtonDropDown.Visible = true;
            this.tbProcessValid.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "ProcessValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbProcessValid.Items = null;
            this.tbProcessValid.Location = new System.Drawing.Point(2, 5);
            this.tbProcessValid.Name = "tbProcessValid";
            this.tbProcessValid.SelectedItems = null;
            this.tbProcessValid.Size = new System.Drawing.Size(272, 20);
            this.tbProcessValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbProcessValid.TabIndex = 0;
            this.tbProcessValid.Text = "";
            // 
            // tbMatAuxValid
            // 
            // 
            // 
            // 
            this.tbMatAuxValid.Border.Class = "TextBoxBorder";
            this.tbMatAuxValid.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMatAuxValid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbMatAuxValid.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "MatAuxValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbMatAuxValid.Location = new System.Drawing.Point(2, 161);
            this.tbMatAuxValid.Name = "tbMatAuxValid";
            this.tbMatAuxValid.Size = new System.Drawing.Size(272, 20);
            this.tbMatAuxValid.TabIndex = 6;
            // 
            // pnlTestItems
            // 
            this.pnlTestItems.Controls.Add(this.tbDepositedThickness);
            this.pnlTestItems.Controls.Add(this.tbWeldingDetail);
            this.pnlTestItems.Controls.Add(this.tbWeldingPosition);
            this.pnlTestItems.Controls.Add(this.tbPipeOutDiameter);
            this.pnlTestItems.Controls.Add(this.tbMatThk);
            this.pnlTestItems.Controls.Add(this.tbShieldingGas);
            this.pnlTestItems.Controls.Add(this.tbMatTyp);
            this.pnlTestItems.Controls.Add(this.tbMatGrp);
            this.pnlTestItems.Controls.Add(this.tbJointType);
            this.pnlTestItems.Controls.Add(this.tbKind);
            this.pnlTestItems.Controls.Add(this.tbProcess);
            this.pnlTestItems.Controls.Add(this.tbMatAux);
            this.pnlTestItems.Location = new System.Drawing.Point(150, 34);
            this.pnlTestItems.Name = "pnlTestItems";
            this.pnlTestItems.Size = new System.Drawing.Size(285, 331);
            this.pnlTestItems.TabIndex = 1;
            // 
            // tbDepositedThickness
            // 
            this.tbDepositedThickness.BackColor = System.Drawing.Color.Transparent;
            this.tbDepositedThickness.DataBindings.Add(new System.Windows.Forms.Binding("DecimalSeparator", this.bsWelderApprovalRow, "DepositedThickness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDepositedThickness.Location = new System.Drawing.Point(6, 213);
            this.tbDepositedThickness.Margin = new System.Windows.Forms.Padding(0);
            this.tbDepositedThickness.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbDepositedThickness.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbDepositedThickness.Name = "tbDepositedThickness";
            this.tbDepositedThickness.Size = new System.Drawing.Size(272, 20);
            this.tbDepositedThickness.SupportNullValue = true;
            this.tbDepositedThickness.TabIndex = 9;
            this.tbDepositedThickness.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbWeldingDetail
            // 
            // 
            // 
            // 
            this.tbWeldingDetail.BackgroundStyle.Class = "TextBoxBorder";
            this.tbWeldingDetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWeldingDetail.ButtonDropDown.Visible = true;
            this.tbWeldingDetail.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "WeldingDetail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbWeldingDetail.Items = null;
            this.tbWeldingDetail.Location = new System.Drawing.Point(6, 291);
            this.tbWeldingDetail.Name = "tbWeldingDetail";
            this.tbWeldingDetail.SelectedItems = null;
            this.tbWeldingDetail.Size = new System.Drawing.Size(272, 20);
            this.tbWeldingDetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbWeldingDetail.TabIndex = 0;
            this.tbWeldingDetail.Text = "";
            // 
            // tbWeldingPosition
            // 
            // 
            // 
            // 
            this.tbWeldingPosition.BackgroundStyle.Class = "TextBoxBorder";
            this.tbWeldingPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWeldingPosition.ButtonDropDown.Visible = true;
            this.tbWeldingPosition.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "WeldingPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbWeldingPosition.Items = null;
            this.tbWeldingPosition.Location = new System.Drawing.Point(6, 265);
            this.tbWeldingPosition.Name = "tbWeldingPosition";
            this.tbWeldingPosition.SelectedItems = null;
            this.tbWeldingPosition.Size = new System.Drawing.Size(272, 20);
            this.tbWeldingPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbWeldingPosition.TabIndex = 11;
            this.tbWeldingPosition.Text = "";
            // 
            // tbPipeOutDiameter
            // 
            this.tbPipeOutDiameter.BackColor = System.Drawing.Color.Transparent;
            this.tbPipeOutDiameter.DataBindings.Add(new System.Windows.Forms.Binding("DecimalSeparator", this.bsWelderApprovalRow, "PipeOutDiameter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPipeOutDiameter.Location = new System.Drawing.Point(6, 239);
            this.tbPipeOutDiameter.Margin = new System.Windows.Forms.Padding(0);
            this.tbPipeOutDiameter.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbPipeOutDiameter.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbPipeOutDiameter.Name = "tbPipeOutDiameter";
            this.tbPipeOutDiameter.Size = new System.Drawing.Size(272, 20);
            this.tbPipeOutDiameter.SupportNullValue = true;
            this.tbPipeOutDiameter.TabIndex = 10;
            this.tbPipeOutDiameter.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbMatThk
            // 
            this.tbMatThk.BackColor = System.Drawing.Color.Transparent;
            this.tbMatThk.DataBindings.Add(new System.Windows.Forms.Binding("DecimalSeparator", this.bsWelderApprovalRow, "MatThk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbMatThk.Location = new System.Drawing.Point(6, 187);
            this.tbMatThk.Margin = new System.Windows.Forms.Padding(0);
            this.tbMatThk.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbMatThk.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbMatThk.Name = "tbMatThk";
            this.tbMatThk.Size = new System.Drawing.Size(272, 20);
            this.tbMatThk.SupportNullValue = true;
            this.tbMatThk.TabIndex = 8;
            this.tbMatThk.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbShieldingGas
            // 
            // 
            // 
            // 
            this.tbShieldingGas.BackgroundStyle.Class = "TextBoxBorder";
            this.tbShieldingGas.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbShieldingGas.ButtonDropDown.Visible = true;
            this.tbShieldingGas.ColumnDisplay = ElnoRa.Data.Alridex.EnumEditor.ColumnDisplay.ValueAndText;
            this.tbShieldingGas.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "ShieldingGas", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbShieldingGas.Items = null;
            this.tbShieldingGas.Location = new System.Drawing.Point(6, 135);
            this.tbShieldingGas.MultiSelect = false;
            this.tbShieldingGas.Name = "tbShieldingGas";
            this.tbShieldingGas.SelectedItems = null;
            this.tbShieldingGas.ShowText = true;
            this.tbShieldingGas.Size = new System.Drawing.Size(272, 20);
            this.tbShieldingGas.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbShieldingGas.TabIndex = 6;
            this.tbShieldingGas.Text = "";
            // 
            // tbMatTyp
            // 
            // 
            // 
            // 
            this.tbMatTyp.BackgroundStyle.Class = "TextBoxBorder";
            this.tbMatTyp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMatTyp.ButtonDropDown.Visible = true;
            this.tbMatTyp.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "MatTyp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbMatTyp.Items = null;
            this.tbMatTyp.Location = new System.Drawing.Point(6, 109);
            this.tbMatTyp.Name = "tbMatTyp";
            this.tbMatTyp.SelectedItems = null;
            this.tbMatTyp.Size = new System.Drawing.Size(272, 20);
            this.tbMatTyp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbMatTyp.TabIndex = 5;
            this.tbMatTyp.Text = "";
            // 
            // tbMatGrp
            // 
            // 
            // 
            // 
            this.tbMatGrp.BackgroundStyle.Class = "TextBoxBorder";
            this.tbMatGrp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMatGrp.ButtonDropDown.Visible = true;
            this.tbMatGrp.ColumnDisplay = ElnoRa.Data.Alridex.EnumEditor.ColumnDisplay.ValueAndText;
            this.tbMatGrp.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "MatGrp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbMatGrp.Items = null;
            this.tbMatGrp.Location = new System.Drawing.Point(6, 83);
            this.tbMatGrp.Name = "tbMatGrp";
            this.tbMatGrp.SelectedItems = null;
            this.tbMatGrp.Size = new System.Drawing.Size(272, 20);
            this.tbMatGrp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbMatGrp.TabIndex = 4;
            this.tbMatGrp.Text = "";
            // 
            // tbJointType
            // 
            // 
            // 
            // 
            this.tbJointType.BackgroundStyle.Class = "TextBoxBorder";
            this.tbJointType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbJointType.ButtonDropDown.Visible = true;
            this.tbJointType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "JointType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbJointType.Items = null;
            this.tbJointType.Location = new System.Drawing.Point(6, 57);
            this.tbJointType.MultiSelect = false;
            this.tbJointType.Name = "tbJointType";
            this.tbJointType.SelectedItems = null;
            this.tbJointType.Size = new System.Drawing.Size(272, 20);
            this.tbJointType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbJointType.TabIndex = 3;
            this.tbJointType.Text = "";
            // 
            // tbKind
            // 
            // 
            // 
            // 
            this.tbKind.BackgroundStyle.Class = "TextBoxBorder";
            this.tbKind.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbKind.ButtonDropDown.Visible = true;
            this.tbKind.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "Kind", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbKind.Items = null;
            this.tbKind.Location = new System.Drawing.Point(6, 31);
            this.tbKind.MultiSelect = false;
            this.tbKind.Name = "tbKind";
            this.tbKind.SelectedItems = null;
            this.tbKind.Size = new System.Drawing.Size(272, 20);
            this.tbKind.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbKind.TabIndex = 2;
            this.tbKind.Text = "";
            // 
            // tbProcess
            // 
            // 
            // 
            // 
            this.tbProcess.BackgroundStyle.Class = "TextBoxBorder";
            this.tbProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProcess.ButtonDropDown.Visible = true;
            this.tbProcess.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItems", this.bsWelderApprovalRow, "Process", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // 
            // 
            this.tbProcess.Items = null;
            this.tbProcess.Location = new System.Drawing.Point(6, 5);
            this.tbProcess.Name = "tbProcess";
            this.tbProcess.SelectedItems = null;
            this.tbProcess.Size = new System.Drawing.Size(272, 20);
            this.tbProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbProcess.TabIndex = 0;
            this.tbProcess.Text = "";
            // 
            // tbMatAux
            // 
            // 
            // 
            // 
            this.tbMatAux.Border.Class = "TextBoxBorder";
            this.tbMatAux.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMatAux.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbMatAux.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "MatAux", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbMatAux.Location = new System.Drawing.Point(6, 161);
            this.tbMatAux.Name = "tbMatAux";
            this.tbMatAux.Size = new System.Drawing.Size(272, 20);
            this.tbMatAux.TabIndex = 7;
            // 
            // lblWeldingDetail
            // 
            this.lblWeldingDetail.AutoSize = true;
            this.lblWeldingDetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeldingDetail.Location = new System.Drawing.Point(7, 328);
            this.lblWeldingDetail.Name = "lblWeldingDetail";
            this.lblWeldingDetail.Size = new System.Drawing.Size(92, 15);
            this.lblWeldingDetail.TabIndex = 32;
            this.lblWeldingDetail.Text = "Détail soudage 13";
            // 
            // lblWeldingPosition
            // 
            this.lblWeldingPosition.AutoSize = true;
            this.lblWeldingPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeldingPosition.Location = new System.Drawing.Point(7, 302);
            this.lblWeldingPosition.Name = "lblWeldingPosition";
            this.lblWeldingPosition.Size = new System.Drawing.Size(87, 15);
            this.lblWeldingPosition.TabIndex = 29;
            this.lblWeldingPosition.Text = "Position soudage 12";
            // 
            // lblPipeOutDiameter
            // 
            this.lblPipeOutDiameter.AutoSize = true;
            this.lblPipeOutDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPipeOutDiameter.Location = new System.Drawing.Point(7, 276);
            this.lblPipeOutDiameter.Name = "lblPipeOutDiameter";
            this.lblPipeOutDiameter.Size = new System.Drawing.Size(132, 15);
            this.lblPipeOutDiameter.TabIndex = 26;
            this.lblPipeOutDiameter.Text = "Diamètre Tube 11";
            // 
            // lblMatThk
            // 
            this.lblMatThk.AutoSize = true;
            this.lblMatThk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMatThk.Location = new System.Drawing.Point(7, 224);
            this.lblMatThk.Name = "lblMatThk";
            this.lblMatThk.Size = new System.Drawing.Size(107, 15);
            this.lblMatThk.TabIndex = 23;
            this.lblMatThk.Text = "Epaisseur Tôle 10";
            // 
            // lblMatAux
            // 
            this.lblMatAux.AutoSize = true;
            this.lblMatAux.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMatAux.Location = new System.Drawing.Point(7, 198);
            this.lblMatAux.Name = "lblMatAux";
            this.lblMatAux.Size = new System.Drawing.Size(103, 15);
            this.lblMatAux.TabIndex = 20;
            this.lblMatAux.Text = "Matériau auxil. 8";
            // 
            // lblShieldingGas
            // 
            this.lblShieldingGas.AutoSize = true;
            this.lblShieldingGas.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShieldingGas.Location = new System.Drawing.Point(7, 172);
            this.lblShieldingGas.Name = "lblShieldingGas";
            this.lblShieldingGas.Size = new System.Drawing.Size(74, 15);
            this.lblShieldingGas.TabIndex = 17;
            this.lblShieldingGas.Text = "Mélange 7";
            // 
            // lblMatType
            // 
            this.lblMatType.AutoSize = true;
            this.lblMatType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMatType.Location = new System.Drawing.Point(7, 146);
            this.lblMatType.Name = "lblMatType";
            this.lblMatType.Size = new System.Drawing.Size(79, 15);
            this.lblMatType.TabIndex = 14;
            this.lblMatType.Text = "Matériau 6";
            // 
            // lblMatGrp
            // 
            this.lblMatGrp.AutoSize = true;
            this.lblMatGrp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMatGrp.Location = new System.Drawing.Point(7, 120);
            this.lblMatGrp.Name = "lblMatGrp";
            this.lblMatGrp.Size = new System.Drawing.Size(90, 15);
            this.lblMatGrp.TabIndex = 11;
            this.lblMatGrp.Text = "Groupe Mat 5";
            // 
            // lblJointType
            // 
            this.lblJointType.AutoSize = true;
            this.lblJointType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblJointType.Location = new System.Drawing.Point(7, 94);
            this.lblJointType.Name = "lblJointType";
            this.lblJointType.Size = new System.Drawing.Size(70, 15);
            this.lblJointType.TabIndex = 8;
            this.lblJointType.Text = "Liaison 4";
            // 
            // lblKind
            // 
            this.lblKind.AutoSize = true;
            this.lblKind.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblKind.Location = new System.Drawing.Point(7, 68);
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new System.Drawing.Size(63, 15);
            this.lblKind.TabIndex = 5;
            this.lblKind.Text = "Norme 3 ";
            // 
            // lblValidItems
            // 
            this.lblValidItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblValidItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblValidItems.Location = new System.Drawing.Point(443, 14);
            this.lblValidItems.Name = "lblValidItems";
            this.lblValidItems.Size = new System.Drawing.Size(272, 15);
            this.lblValidItems.TabIndex = 1;
            this.lblValidItems.Text = "Valeurs validées";
            this.lblValidItems.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblProcess
            // 
            this.lblProcess.AutoSize = true;
            this.lblProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProcess.Location = new System.Drawing.Point(7, 42);
            this.lblProcess.Name = "lblProcess";
            this.lblProcess.Size = new System.Drawing.Size(43, 15);
            this.lblProcess.TabIndex = 2;
            this.lblProcess.Text = "Processus";
            // 
            // lblTestItems
            // 
            this.lblTestItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTestItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTestItems.Location = new System.Drawing.Point(156, 14);
            this.lblTestItems.Name = "lblTestItems";
            this.lblTestItems.Size = new System.Drawing.Size(272, 15);
            this.lblTestItems.TabIndex = 0;
            this.lblTestItems.Text = "Valeurs qualification";
            this.lblTestItems.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.panelEx3;
            this.tiInfo.Name = "tiInfo";
            this.tiInfo.Text = "Informations";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Controls.Add(this.grpZoomCmt);
            this.panelEx3.Controls.Add(this.grpSearch);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(20, 42);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(756, 533);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom)
            | DevComponents.DotNetBar.eBorderSide.Left)));
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 30;
            // 
            // grpZoomCmt
            // 
            this.grpZoomCmt.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpZoomCmt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpZoomCmt.Controls.Add(this.tbCmt3);
            this.grpZoomCmt.Controls.Add(this.tbCmt2);
            this.grpZoomCmt.Controls.Add(this.tbCmt1);
            this.grpZoomCmt.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpZoomCmt.Location = new System.Drawing.Point(15, 115);
            this.grpZoomCmt.Name = "grpZoomCmt";
            this.grpZoomCmt.Size = new System.Drawing.Size(658, 125);
            // 
            // 
            // 
            this.grpZoomCmt.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpZoomCmt.Style.BackColorGradientAngle = 90;
            this.grpZoomCmt.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpZoomCmt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomCmt.Style.BorderBottomWidth = 1;
            this.grpZoomCmt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpZoomCmt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomCmt.Style.BorderLeftWidth = 1;
            this.grpZoomCmt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomCmt.Style.BorderRightWidth = 1;
            this.grpZoomCmt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomCmt.Style.BorderTopWidth = 1;
            this.grpZoomCmt.Style.CornerDiameter = 4;
            this.grpZoomCmt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpZoomCmt.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpZoomCmt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpZoomCmt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpZoomCmt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpZoomCmt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpZoomCmt.TabIndex = 1;
            this.grpZoomCmt.Text = "Commentaire(s)";
            // 
            // tbCmt3
            // 
            // 
            // 
            // 
            this.tbCmt3.Border.Class = "TextBoxBorder";
            this.tbCmt3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCmt3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "Cmt3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCmt3.Location = new System.Drawing.Point(12, 69);
            this.tbCmt3.Name = "tbCmt3";
            this.tbCmt3.Size = new System.Drawing.Size(617, 20);
            this.tbCmt3.TabIndex = 2;
            // 
            // tbCmt2
            // 
            // 
            // 
            // 
            this.tbCmt2.Border.Class = "TextBoxBorder";
            this.tbCmt2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCmt2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "Cmt2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCmt2.Location = new System.Drawing.Point(12, 43);
            this.tbCmt2.Name = "tbCmt2";
            this.tbCmt2.Size = new System.Drawing.Size(617, 20);
            this.tbCmt2.TabIndex = 1;
            // 
            // tbCmt1
            // 
            // 
            // 
            // 
            this.tbCmt1.Border.Class = "TextBoxBorder";
            this.tbCmt1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCmt1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "Cmt1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCmt1.Location = new System.Drawing.Point(12, 17);
            this.tbCmt1.Name = "tbCmt1";
            this.tbCmt1.Size = new System.Drawing.Size(617, 20);
            this.tbCmt1.TabIndex = 0;
            // 
            // grpSearch
            // 
            this.grpSearch.BackColor = System.Drawing.Color.Transparent;
            this.grpSearch.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpSearch.Controls.Add(this.labelX13);
            this.grpSearch.Controls.Add(this.tbSearch);
            this.grpSearch.Controls.Add(this.labelX12);
            this.grpSearch.Controls.Add(this.tbCritere);
            this.grpSearch.Controls.Add(this.labelX8);
            this.grpSearch.Controls.Add(this.tbDatM);
            this.grpSearch.Controls.Add(this.labelX2);
            this.grpSearch.Controls.Add(this.tbUsrM);
            this.grpSearch.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpSearch.Location = new System.Drawing.Point(15, 15);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(658, 90);
            // 
            // 
            // 
            this.grpSearch.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpSearch.Style.BackColorGradientAngle = 90;
            this.grpSearch.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpSearch.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSearch.Style.BorderBottomWidth = 1;
            this.grpSearch.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpSearch.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSearch.Style.BorderLeftWidth = 1;
            this.grpSearch.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSearch.Style.BorderRightWidth = 1;
            this.grpSearch.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSearch.Style.BorderTopWidth = 1;
            this.grpSearch.Style.CornerDiameter = 4;
            this.grpSearch.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSearch.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSearch.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSearch.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSearch.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSearch.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSearch.TabIndex = 0;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(352, 47);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(93, 23);
            this.labelX13.TabIndex = 6;
            this.labelX13.Text = "Recherche";
            // 
            // tbSearch
            // 
            this.tbSearch.AffichageIcone = true;
            this.tbSearch.AllowDBNull = true;
            this.tbSearch.AllowManualBackColor = false;
            this.tbSearch.AutoCreation = false;
            this.tbSearch.bConfirmeCreation = true;
            this.tbSearch.Champ = "Fields";
            this.tbSearch.ChampCle = "OrgCode";
            this.tbSearch.ChampDefaultSort = null;
            this.tbSearch.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsWelderApprovalRow, "Search", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSearch.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbSearch.ForbiddenChar = null;
            this.tbSearch.HasEmptyRow = false;
            this.tbSearch.Location = new System.Drawing.Point(448, 48);
            this.tbSearch.MandatoryField = false;
            this.tbSearch.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearch.MaxLength = 32767;
            this.tbSearch.ModeRequete = false;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.ReadOnly = true;
            this.tbSearch.Requete = null;
            this.tbSearch.SelectionLength = 0;
            this.tbSearch.SelectionStart = 0;
            this.tbSearch.Size = new System.Drawing.Size(181, 20);
            this.tbSearch.TabIndex = 7;
            this.tbSearch.Table = "FRMSearch";
            this.tbSearch.Titre = "FRMSearch";
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(352, 12);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(93, 23);
            this.labelX12.TabIndex = 2;
            this.labelX12.Text = "Recherche";
            // 
            // tbCritere
            // 
            this.tbCritere.AffichageIcone = true;
            this.tbCritere.AllowDBNull = true;
            this.tbCritere.AllowManualBackColor = false;
            this.tbCritere.AutoCreation = false;
            this.tbCritere.bConfirmeCreation = true;
            this.tbCritere.Champ = "Fields";
            this.tbCritere.ChampCle = "OrgCode";
            this.tbCritere.ChampDefaultSort = null;
            this.tbCritere.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsWelderApprovalRow, "Criteria", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCritere.ForbiddenChar = null;
            this.tbCritere.HasEmptyRow = false;
            this.tbCritere.Location = new System.Drawing.Point(448, 13);
            this.tbCritere.MandatoryField = false;
            this.tbCritere.Margin = new System.Windows.Forms.Padding(0);
            this.tbCritere.MaxLength = 32767;
            this.tbCritere.ModeRequete = false;
            this.tbCritere.Name = "tbCritere";
            this.tbCritere.ReadOnly = true;
            this.tbCritere.Requete = null;
            this.tbCritere.SelectionLength = 0;
            this.tbCritere.SelectionStart = 0;
            this.tbCritere.Size = new System.Drawing.Size(181, 20);
            this.tbCritere.TabIndex = 3;
            this.tbCritere.Table = "FRMSearch";
            this.tbCritere.Titre = "FRMSearch";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(11, 47);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(92, 23);
            this.labelX8.TabIndex = 4;
            this.labelX8.Text = "Créé le";
            // 
            // tbDatM
            // 
            // 
            // 
            // 
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "DatM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatM.Location = new System.Drawing.Point(107, 48);
            this.tbDatM.Name = "tbDatM";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new System.Drawing.Size(209, 20);
            this.tbDatM.TabIndex = 5;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 12);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(91, 23);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Créé par";
            // 
            // tbUsrM
            // 
            // 
            // 
            // 
            this.tbUsrM.Border.Class = "TextBoxBorder";
            this.tbUsrM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUsrM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbUsrM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "UsrM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUsrM.Location = new System.Drawing.Point(107, 13);
            this.tbUsrM.Name = "tbUsrM";
            this.tbUsrM.ReadOnly = true;
            this.tbUsrM.Size = new System.Drawing.Size(209, 20);
            this.tbUsrM.TabIndex = 1;
            // 
            // tiTest
            // 
            this.tiTest.AttachedControl = this.panelEx4;
            this.tiTest.Name = "tiTest";
            this.tiTest.Text = "Domaine qualification";
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx4.Controls.Add(this.grpZoomTest);
            this.panelEx4.Controls.Add(this.grpInfo);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(20, 42);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(756, 533);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 31;
            // 
            // grpZoomTest
            // 
            this.grpZoomTest.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpZoomTest.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpZoomTest.Controls.Add(this.welderApprovalTestTypeEditor1);
            this.grpZoomTest.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpZoomTest.Location = new System.Drawing.Point(10, 131);
            this.grpZoomTest.Name = "grpZoomTest";
            this.grpZoomTest.Size = new System.Drawing.Size(736, 257);
            // 
            // 
            // 
            this.grpZoomTest.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpZoomTest.Style.BackColorGradientAngle = 90;
            this.grpZoomTest.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpZoomTest.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomTest.Style.BorderBottomWidth = 1;
            this.grpZoomTest.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpZoomTest.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomTest.Style.BorderLeftWidth = 1;
            this.grpZoomTest.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomTest.Style.BorderRightWidth = 1;
            this.grpZoomTest.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpZoomTest.Style.BorderTopWidth = 1;
            this.grpZoomTest.Style.CornerDiameter = 4;
            this.grpZoomTest.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpZoomTest.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpZoomTest.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpZoomTest.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpZoomTest.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpZoomTest.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpZoomTest.TabIndex = 1;
            this.grpZoomTest.Text = "Types de tests";
            // 
            // welderApprovalTestTypeEditor1
            // 
            this.welderApprovalTestTypeEditor1.DataSource = this.bsWelderApprovalDet;
            this.welderApprovalTestTypeEditor1.Location = new System.Drawing.Point(10, 14);
            this.welderApprovalTestTypeEditor1.Name = "welderApprovalTestTypeEditor1";
            this.welderApprovalTestTypeEditor1.Size = new System.Drawing.Size(443, 204);
            this.welderApprovalTestTypeEditor1.TabIndex = 0;
            // 
            // bsWelderApprovalDet
            // 
            this.bsWelderApprovalDet.DataSource = typeof(NormeLin.Plm.WelderApprovalDet.WelderApprovalDet_Table);
            // 
            // grpInfo
            // 
            this.grpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpInfo.Controls.Add(this.lblAddress);
            this.grpInfo.Controls.Add(this.tbAddress);
            this.grpInfo.Controls.Add(this.tbInspector);
            this.grpInfo.Controls.Add(this.lblInspector);
            this.grpInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpInfo.Location = new System.Drawing.Point(10, 11);
            this.grpInfo.MinimumSize = new System.Drawing.Size(520, 86);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(736, 114);
            // 
            // 
            // 
            this.grpInfo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpInfo.Style.BackColorGradientAngle = 90;
            this.grpInfo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpInfo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInfo.Style.BorderBottomWidth = 1;
            this.grpInfo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpInfo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInfo.Style.BorderLeftWidth = 1;
            this.grpInfo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInfo.Style.BorderRightWidth = 1;
            this.grpInfo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInfo.Style.BorderTopWidth = 1;
            this.grpInfo.Style.CornerDiameter = 4;
            this.grpInfo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpInfo.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpInfo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpInfo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpInfo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpInfo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpInfo.TabIndex = 0;
            this.grpInfo.Text = "Informations";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAddress.Location = new System.Drawing.Point(10, 51);
            this.lblAddress.Name = "labelX7";
            this.lblAddress.Size = new System.Drawing.Size(43, 15);
            this.lblAddress.TabIndex = 36;
            this.lblAddress.Text = "Adresse";
            // 
            // tbAddress
            // 
            this.tbAddress.AffichageIcone = true;
            this.tbAddress.AllowDBNull = true;
            this.tbAddress.AllowManualBackColor = false;
            this.tbAddress.AutoCreation = false;
            this.tbAddress.bConfirmeCreation = true;
            this.tbAddress.Champ = "GwrCode";
            this.tbAddress.ChampCle = "GwrCode";
            this.tbAddress.ChampDefaultSort = null;
            this.tbAddress.DataBindings.Add(new System.Windows.Forms.Binding("Code", this.bsWelderApprovalRow, "GwrCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbAddress.ForbiddenChar = null;
            this.tbAddress.HasEmptyRow = false;
            this.tbAddress.Location = new System.Drawing.Point(156, 48);
            this.tbAddress.MandatoryField = false;
            this.tbAddress.Margin = new System.Windows.Forms.Padding(0);
            this.tbAddress.MaxLength = 32767;
            this.tbAddress.ModeRequete = false;
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.OverrideSpTable = true;
            this.tbAddress.ReadOnly = false;
            this.tbAddress.Requete = null;
            this.tbAddress.SelectionLength = 0;
            this.tbAddress.SelectionStart = 0;
            this.tbAddress.Size = new System.Drawing.Size(559, 20);
            this.tbAddress.TabIndex = 35;
            this.tbAddress.Table = "Gsc2Real";
            this.tbAddress.Titre = "Adresse";
            // 
            // tbInspector
            // 
            // 
            // 
            // 
            this.tbInspector.Border.Class = "TextBoxBorder";
            this.tbInspector.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbInspector.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbInspector.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsWelderApprovalRow, "Inspector", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbInspector.Location = new System.Drawing.Point(156, 13);
            this.tbInspector.MaxLength = 31;
            this.tbInspector.Name = "tbInspector";
            this.tbInspector.Size = new System.Drawing.Size(559, 20);
            this.tbInspector.TabIndex = 0;
            // 
            // lblInspector
            // 
            this.lblInspector.AutoSize = true;
            this.lblInspector.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInspector.Location = new System.Drawing.Point(10, 16);
            this.lblInspector.Name = "lblInspector";
            this.lblInspector.Size = new System.Drawing.Size(54, 15);
            this.lblInspector.TabIndex = 0;
            this.lblInspector.Text = "Inspecteur";
            // 
            // tiRenewals
            // 
            this.tiRenewals.AttachedControl = this.panelEx2;
            this.tiRenewals.Name = "tiRenewals";
            this.tiRenewals.Text = "Renouvellement";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.dgvRenewals);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(20, 42);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(756, 533);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 32;
            // 
            // dgvRenewals
            // 
            this.dgvRenewals.AllowExpandButtons = false;
            this.dgvRenewals.AllowUserToAddRows = true;
            this.dgvRenewals.AllowUserToChangeEditGrid = true;
            this.dgvRenewals.AllowUserToDeleteRows = true;
            this.dgvRenewals.AllowUserToResizeColumns = true;
            this.dgvRenewals.AllowUserToResizeRows = false;
            this.dgvRenewals.AutoGenerateColumns = false;
            this.dgvRenewals.BackgroundColor = System.Drawing.Color.White;
            this.dgvRenewals.CanEditGrid = true;
            this.dgvRenewals.CanShowToolBar = true;
            this.dgvRenewals.ColumnHeaderVisible = true;
            this.dgvRenewals.DataMember = "";
            this.dgvRenewals.DataSource = this.bsWelderApprovalRenewal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRenewals.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRenewals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRenewals.EditGrid = false;
            this.dgvRenewals.EnableButtonNewInBar = true;
            this.dgvRenewals.EnableButtonSupprInBar = true;
            this.dgvRenewals.EnableWaitAnim = false;
            this.dgvRenewals.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvRenewals.Location = new System.Drawing.Point(0, 0);
            this.dgvRenewals.Margin = new System.Windows.Forms.Padding(4);
            this.dgvRenewals.MultiSelect = true;
            this.dgvRenewals.Name = "dgvRenewals";
            this.dgvRenewals.RowHeadersVisible = true;
            this.dgvRenewals.SaveConfig = true;
            this.dgvRenewals.ShowColumnContextMenu = true;
            this.dgvRenewals.ShowToolBar = true;
            this.dgvRenewals.Size = new System.Drawing.Size(756, 533);
            this.dgvRenewals.SortString = null;
            this.dgvRenewals.SupportFiltering = false;
            this.dgvRenewals.TabIndex = 0;
            this.dgvRenewals.VirtualMode = false;
            // 
            // bsWelderApprovalRenewal
            // 
            this.bsWelderApprovalRenewal.DataSource = typeof(NormeLin.Plm.WelderApprovalRenewal.WelderApprovalRenewal_Table);
            // 
            // Form_PRC_WelderApproval
            // 
            this.AutoScroll = true;
            this.HelpId = 191;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "KEY_1";
            this.LabelKey2 = "Code PC";
            this.MinimumSize = new System.Drawing.Size(796, 650);
            this.Name = "Form_PRC_WelderApproval";
            this.Size = new System.Drawing.Size(796, 650);
            this.Titre = "Qualifications de soudeurs / TITRE";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.grpNorm.ResumeLayout(false);
            this.grpNorm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalRow)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.grpParameters.ResumeLayout(false);
            this.grpParameters.PerformLayout();
            this.pnlValidItems.ResumeLayout(false);
            this.pnlTestItems.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.grpZoomCmt.ResumeLayout(false);
            this.grpSearch.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.grpZoomTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalDet)).EndInit();
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRenewals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApprovalRenewal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
