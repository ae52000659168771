namespace Jalvavel.Forms.Plm.Blueprint
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormTransmittal : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormTransmittal()
        {
            InitializeComponent();
        }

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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransmittal));
            this.tbNum = new ElnoRa.SPTextBox();
            this.bsTransmittalRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblNum = new DevComponents.DotNetBar.LabelX();
            this.cbStatus = new ElnoRa.SpComboBox();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.stcStatus = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tbResponse = new ElnoRa.SPTextBox();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.epDest = new DevComponents.DotNetBar.ExpandablePanel();
            this.lblCci = new DevComponents.DotNetBar.LabelX();
            this.lblCc = new DevComponents.DotNetBar.LabelX();
            this.lblTo = new DevComponents.DotNetBar.LabelX();
            this.teCci = new ValvoNia.UI.SpTokenEditor();
            this.teCc = new ValvoNia.UI.SpTokenEditor();
            this.teTo = new ValvoNia.UI.SpTokenEditor();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.lblExpectedDate = new DevComponents.DotNetBar.LabelX();
            this.dtExpectedDate = new ElnoRa.SpDateTimeInput();
            this.stiSent = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpResponse = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tbResponseDetail = new ElnoRa.SPTextBox();
            this.stiResponse = new DevComponents.DotNetBar.SuperTabItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.gpDate = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbstbUsrM = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbUsrC = new ElnoRa.Data.DBSearchTextBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.tbDatM = new ElnoRa.SPTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.tbDatC = new ElnoRa.SPTextBox();
            this.backGroundWorkerForm1 = new Jalvavel.Forms.BackGroundWorkerForm(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalRow)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stcStatus)).BeginInit();
            this.stcStatus.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.epDest.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtExpectedDate)).BeginInit();
            this.stcpResponse.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.gpDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(937, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(937, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.panelEx6);
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(937, 407);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Transmittal";
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Titre";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "NUM";
            this.ecCle1.ChampCle = "IDENT_";
            this.ecCle1.Table = "TRANSMITTAL";
            this.ecCle1.Titre = "Titre";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(937, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 480);
            this.dockSiteBottom.Size = new System.Drawing.Size(937, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 480);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(937, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 480);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 480);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(937, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 480);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(937, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 480);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(937, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "NAME";
            this.ecCle0.ChampCle = "IDENT_";
            this.ecCle0.Table = "TBLISTCODE";
            this.ecCle0.Titre = "Transmittal";
            // 
            // tbNum
            // 
            this.tbNum.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbNum.Border.Class = "TextBoxBorder";
            this.tbNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "NUM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbNum.DisabledBackColor = System.Drawing.Color.White;
            this.tbNum.ForeColor = System.Drawing.Color.Black;
            this.tbNum.Location = new System.Drawing.Point(137, 20);
            this.tbNum.Name = "tbNum";
            this.tbNum.PreventEnterBeep = true;
            this.tbNum.Size = new System.Drawing.Size(125, 20);
            this.tbNum.TabIndex = 0;
            // 
            // bsTransmittalRow
            // 
            this.bsTransmittalRow.DataSource = typeof(NormeLin.Plm.Transmittal.Transmittal_Row);
            // 
            // lblNum
            // 
            // 
            // 
            // 
            this.lblNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNum.Location = new System.Drawing.Point(20, 17);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(111, 23);
            this.lblNum.TabIndex = 1;
            this.lblNum.Text = "Numéro transmittal";
            // 
            // cbStatus
            // 
            this.cbStatus.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsTransmittalRow, "LV2_CODE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbStatus.DisplayMember = "Text";
            this.cbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cbStatus.Enabled = false;
            this.cbStatus.ForeColor = System.Drawing.Color.Black;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.ItemHeight = 15;
            this.cbStatus.Location = new System.Drawing.Point(137, 51);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(125, 21);
            this.cbStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbStatus.TabIndex = 1;
            // 
            // lblStatus
            // 
            // 
            // 
            // 
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(20, 49);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(111, 23);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status du transmittal";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.Size = new System.Drawing.Size(897, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.panelEx1;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.stcStatus);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(20, 47);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(20);
            this.panelEx1.Size = new System.Drawing.Size(897, 340);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.lblNum);
            this.panelEx2.Controls.Add(this.lblStatus);
            this.panelEx2.Controls.Add(this.cbStatus);
            this.panelEx2.Controls.Add(this.tbNum);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(23, 20);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(290, 298);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            // 
            // stcStatus
            // 
            this.stcStatus.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            // 
            // 
            // 
            this.stcStatus.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcStatus.ControlBox.MenuBox.Name = "";
            this.stcStatus.ControlBox.Name = "";
            this.stcStatus.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcStatus.ControlBox.MenuBox,
            this.stcStatus.ControlBox.CloseBox});
            this.stcStatus.ControlBox.Visible = false;
            this.stcStatus.Controls.Add(this.superTabControlPanel1);
            this.stcStatus.Controls.Add(this.stcpResponse);
            this.stcStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.stcStatus.ForeColor = System.Drawing.Color.Black;
            this.stcStatus.ImageList = this.imageList1;
            this.stcStatus.Location = new System.Drawing.Point(333, 20);
            this.stcStatus.Name = "stcStatus";
            this.stcStatus.ReorderTabsEnabled = true;
            this.stcStatus.SelectedTabFont = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold);
            this.stcStatus.SelectedTabIndex = 1;
            this.stcStatus.Size = new System.Drawing.Size(544, 300);
            this.stcStatus.TabFont = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcStatus.TabIndex = 2;
            this.stcStatus.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.SingleLineFit;
            this.stcStatus.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiSent,
            this.stiResponse});
            this.stcStatus.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Document;
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.tbResponse);
            this.superTabControlPanel1.Controls.Add(this.panelEx3);
            this.superTabControlPanel1.Controls.Add(this.epDest);
            this.superTabControlPanel1.Controls.Add(this.panelEx4);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 64);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Padding = new System.Windows.Forms.Padding(20);
            this.superTabControlPanel1.Size = new System.Drawing.Size(544, 236);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.stiSent;
            // 
            // tbResponse
            // 
            this.tbResponse.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbResponse.Border.Class = "TextBoxBorder";
            this.tbResponse.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbResponse.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "RESPONSE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbResponse.DisabledBackColor = System.Drawing.Color.White;
            this.tbResponse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbResponse.ForeColor = System.Drawing.Color.Black;
            this.tbResponse.Location = new System.Drawing.Point(20, 138);
            this.tbResponse.Multiline = true;
            this.tbResponse.Name = "tbResponse";
            this.tbResponse.PreventEnterBeep = true;
            this.tbResponse.ReadOnly = true;
            this.tbResponse.Size = new System.Drawing.Size(504, 48);
            this.tbResponse.TabIndex = 2;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(20, 128);
            this.panelEx3.MaximumSize = new System.Drawing.Size(0, 10);
            this.panelEx3.MinimumSize = new System.Drawing.Size(0, 10);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(504, 10);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 4;
            // 
            // epDest
            // 
            this.epDest.CanvasColor = System.Drawing.SystemColors.Control;
            this.epDest.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.epDest.Controls.Add(this.lblCci);
            this.epDest.Controls.Add(this.lblCc);
            this.epDest.Controls.Add(this.lblTo);
            this.epDest.Controls.Add(this.teCci);
            this.epDest.Controls.Add(this.teCc);
            this.epDest.Controls.Add(this.teTo);
            this.epDest.DisabledBackColor = System.Drawing.Color.Empty;
            this.epDest.Dock = System.Windows.Forms.DockStyle.Top;
            this.epDest.HideControlsWhenCollapsed = true;
            this.epDest.Location = new System.Drawing.Point(20, 20);
            this.epDest.Name = "epDest";
            this.epDest.Size = new System.Drawing.Size(504, 108);
            this.epDest.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epDest.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epDest.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epDest.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epDest.Style.GradientAngle = 90;
            this.epDest.TabIndex = 1;
            this.epDest.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epDest.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epDest.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epDest.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epDest.TitleStyle.GradientAngle = 90;
            this.epDest.TitleText = "Voir les destinataires";
            // 
            // lblCci
            // 
            this.lblCci.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCci.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCci.Location = new System.Drawing.Point(17, 84);
            this.lblCci.Name = "lblCci";
            this.lblCci.Size = new System.Drawing.Size(49, 23);
            this.lblCci.TabIndex = 5;
            this.lblCci.Text = "Cci";
            // 
            // lblCc
            // 
            this.lblCc.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCc.Location = new System.Drawing.Point(17, 58);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new System.Drawing.Size(49, 23);
            this.lblCc.TabIndex = 3;
            this.lblCc.Text = "Cc";
            // 
            // lblTo
            // 
            this.lblTo.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTo.Location = new System.Drawing.Point(17, 31);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(49, 23);
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "À";
            // 
            // teCci
            // 
            // 
            // 
            // 
            this.teCci.BackgroundStyle.Class = "DateTimeInputBackground";
            this.teCci.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teCci.Location = new System.Drawing.Point(72, 86);
            this.teCci.Name = "tbCci";
            this.teCci.ReadOnly = true;
            this.teCci.Separators.Add(",");
            this.teCci.Separators.Add(";");
            this.teCci.Size = new System.Drawing.Size(432, 21);
            this.teCci.TabIndex = 6;
            // 
            // teCc
            // 
            // 
            // 
            // 
            this.teCc.BackgroundStyle.Class = "DateTimeInputBackground";
            this.teCc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teCc.Location = new System.Drawing.Point(72, 59);
            this.teCc.Name = "tbCc";
            this.teCc.ReadOnly = true;
            this.teCc.Separators.Add(",");
            this.teCc.Separators.Add(";");
            this.teCc.Size = new System.Drawing.Size(432, 21);
            this.teCc.TabIndex = 4;
            // 
            // teTo
            // 
            // 
            // 
            // 
            this.teTo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.teTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.teTo.Location = new System.Drawing.Point(72, 32);
            this.teTo.Name = "tbTo";
            this.teTo.ReadOnly = true;
            this.teTo.Separators.Add(",");
            this.teTo.Separators.Add(";");
            this.teTo.Size = new System.Drawing.Size(432, 21);
            this.teTo.TabIndex = 2;
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx4.Controls.Add(this.panelEx5);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Location = new System.Drawing.Point(20, 186);
            this.panelEx4.MaximumSize = new System.Drawing.Size(0, 30);
            this.panelEx4.MinimumSize = new System.Drawing.Size(0, 30);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(504, 30);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 10;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx5.Controls.Add(this.lblExpectedDate);
            this.panelEx5.Controls.Add(this.dtExpectedDate);
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx5.Location = new System.Drawing.Point(0, 10);
            this.panelEx5.MaximumSize = new System.Drawing.Size(0, 20);
            this.panelEx5.MinimumSize = new System.Drawing.Size(0, 20);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(504, 20);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 6;
            // 
            // lblExpectedDate
            // 
            // 
            // 
            // 
            this.lblExpectedDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExpectedDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExpectedDate.Location = new System.Drawing.Point(0, 0);
            this.lblExpectedDate.Name = "lblExpectedDate";
            this.lblExpectedDate.Size = new System.Drawing.Size(304, 20);
            this.lblExpectedDate.TabIndex = 3;
            this.lblExpectedDate.Text = "Date de réponse souhaitée";
            // 
            // dtExpectedDate
            // 
            // 
            // 
            // 
            this.dtExpectedDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtExpectedDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtExpectedDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtExpectedDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsTransmittalRow, "DAT_WANT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtExpectedDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.dtExpectedDate.IsInputReadOnly = true;
            this.dtExpectedDate.IsPopupCalendarOpen = false;
            this.dtExpectedDate.Location = new System.Drawing.Point(304, 0);
            // 
            // 
            // 
            this.dtExpectedDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtExpectedDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtExpectedDate.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtExpectedDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtExpectedDate.MonthCalendar.DisplayMonth = new System.DateTime(2020, 8, 1, 0, 0, 0, 0);
            this.dtExpectedDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtExpectedDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtExpectedDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtExpectedDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtExpectedDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtExpectedDate.MonthCalendar.TodayButtonVisible = true;
            this.dtExpectedDate.Name = "dtExpectedDate";
            this.dtExpectedDate.Size = new System.Drawing.Size(200, 20);
            this.dtExpectedDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtExpectedDate.TabIndex = 4;
            // 
            // stiSent
            // 
            this.stiSent.AttachedControl = this.superTabControlPanel1;
            this.stiSent.GlobalItem = false;
            this.stiSent.ImageIndex = 1;
            this.stiSent.Name = "stiSent";
            this.stiSent.Text = "Envoi";
            // 
            // stcpResponse
            // 
            this.stcpResponse.Controls.Add(this.tbResponseDetail);
            this.stcpResponse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpResponse.Location = new System.Drawing.Point(0, 64);
            this.stcpResponse.Name = "stcpResponse";
            this.stcpResponse.Padding = new System.Windows.Forms.Padding(20);
            this.stcpResponse.Size = new System.Drawing.Size(544, 236);
            this.stcpResponse.TabIndex = 2;
            this.stcpResponse.TabItem = this.stiResponse;
            // 
            // tbResponseDetail
            // 
            this.tbResponseDetail.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbResponseDetail.Border.Class = "TextBoxBorder";
            this.tbResponseDetail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbResponseDetail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "RESPONSE_DETAIL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbResponseDetail.DisabledBackColor = System.Drawing.Color.White;
            this.tbResponseDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbResponseDetail.ForeColor = System.Drawing.Color.Black;
            this.tbResponseDetail.Location = new System.Drawing.Point(20, 20);
            this.tbResponseDetail.Multiline = true;
            this.tbResponseDetail.Name = "tbResponseDetail";
            this.tbResponseDetail.PreventEnterBeep = true;
            this.tbResponseDetail.ReadOnly = true;
            this.tbResponseDetail.Size = new System.Drawing.Size(504, 196);
            this.tbResponseDetail.TabIndex = 1;
            // 
            // stiResponse
            // 
            this.stiResponse.AttachedControl = this.stcpResponse;
            this.stiResponse.GlobalItem = false;
            this.stiResponse.ImageIndex = 2;
            this.stiResponse.Name = "stiResponse";
            this.stiResponse.Text = "Réponse";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Info3.gif");
            this.imageList1.Images.SetKeyName(1, "Email_Go.png");
            this.imageList1.Images.SetKeyName(2, "log_in.ico");
            this.imageList1.Images.SetKeyName(3, "attachmentblue-32.png");
            this.imageList1.Images.SetKeyName(4, "Blueprint_fond_bleu.jpg");
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.panelEx6;
            this.tiInfo.Name = "tiInfo";
            this.tiInfo.Text = "Informations";
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx6.Controls.Add(this.gpDate);
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Location = new System.Drawing.Point(20, 47);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(897, 340);
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 2;
            // 
            // gpDate
            // 
            this.gpDate.BackColor = System.Drawing.Color.Transparent;
            this.gpDate.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDate.Controls.Add(this.labelX13);
            this.gpDate.Controls.Add(this.labelX5);
            this.gpDate.Controls.Add(this.dbstbUsrM);
            this.gpDate.Controls.Add(this.dbstbUsrC);
            this.gpDate.Controls.Add(this.labelX14);
            this.gpDate.Controls.Add(this.tbDatM);
            this.gpDate.Controls.Add(this.labelX12);
            this.gpDate.Controls.Add(this.tbDatC);
            this.gpDate.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDate.Location = new System.Drawing.Point(22, 19);
            this.gpDate.Name = "gpDate";
            this.gpDate.Size = new System.Drawing.Size(850, 62);
            // 
            // 
            // 
            this.gpDate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDate.Style.BackColorGradientAngle = 90;
            this.gpDate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderBottomWidth = 1;
            this.gpDate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderLeftWidth = 1;
            this.gpDate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderRightWidth = 1;
            this.gpDate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDate.Style.BorderTopWidth = 1;
            this.gpDate.Style.CornerDiameter = 4;
            this.gpDate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpDate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpDate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDate.TabIndex = 1;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(345, 29);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(75, 23);
            this.labelX13.TabIndex = 6;
            this.labelX13.Text = "Modifié par";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(345, 2);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 2;
            this.labelX5.Text = "Créé par";
            // 
            // dbstbUsrM
            // 
            this.dbstbUsrM.AffichageIcone = true;
            this.dbstbUsrM.AllowDBNull = true;
            this.dbstbUsrM.AllowManualBackColor = false;
            this.dbstbUsrM.AutoCreation = false;
            this.dbstbUsrM.bConfirmeCreation = true;
            this.dbstbUsrM.Champ = "NAME";
            this.dbstbUsrM.ChampCle = "IDENT_";
            this.dbstbUsrM.ChampDefaultSort = null;
            this.dbstbUsrM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "NAM_UOP", true));
            this.dbstbUsrM.ForbiddenChar = null;
            this.dbstbUsrM.GetValRequete = false;
            this.dbstbUsrM.HasEmptyRow = false;
            this.dbstbUsrM.Location = new System.Drawing.Point(423, 32);
            this.dbstbUsrM.MandatoryField = false;
            this.dbstbUsrM.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrM.MaxLength = 32767;
            this.dbstbUsrM.ModeRequete = false;
            this.dbstbUsrM.Name = "dbstbUsrM";
            this.dbstbUsrM.ReadOnly = true;
            this.dbstbUsrM.Requete = null;
            this.dbstbUsrM.SelectionLength = 0;
            this.dbstbUsrM.SelectionStart = 0;
            this.dbstbUsrM.SelectProfileAuto = false;
            this.dbstbUsrM.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrM.TabIndex = 7;
            this.dbstbUsrM.Table = "TBLIST";
            this.dbstbUsrM.Titre = "TBLIST";
            // 
            // dbstbUsrC
            // 
            this.dbstbUsrC.AffichageIcone = true;
            this.dbstbUsrC.AllowDBNull = true;
            this.dbstbUsrC.AllowManualBackColor = false;
            this.dbstbUsrC.AutoCreation = false;
            this.dbstbUsrC.bConfirmeCreation = true;
            this.dbstbUsrC.Champ = "NAME";
            this.dbstbUsrC.ChampCle = "IDENT_";
            this.dbstbUsrC.ChampDefaultSort = null;
            this.dbstbUsrC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "NAM_UO", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrC.ForbiddenChar = null;
            this.dbstbUsrC.GetValRequete = false;
            this.dbstbUsrC.HasEmptyRow = false;
            this.dbstbUsrC.Location = new System.Drawing.Point(423, 5);
            this.dbstbUsrC.MandatoryField = false;
            this.dbstbUsrC.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrC.MaxLength = 32767;
            this.dbstbUsrC.ModeRequete = false;
            this.dbstbUsrC.Name = "dbstbUsrC";
            this.dbstbUsrC.ReadOnly = true;
            this.dbstbUsrC.Requete = null;
            this.dbstbUsrC.SelectionLength = 0;
            this.dbstbUsrC.SelectionStart = 0;
            this.dbstbUsrC.SelectProfileAuto = false;
            this.dbstbUsrC.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrC.TabIndex = 3;
            this.dbstbUsrC.Table = "TBLIST";
            this.dbstbUsrC.Titre = "TBLIST";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(7, 29);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(121, 23);
            this.labelX14.TabIndex = 4;
            this.labelX14.Text = "Date de modification";
            // 
            // tbDatM
            // 
            this.tbDatM.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "DAT_RECORD", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatM.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatM.ForeColor = System.Drawing.Color.Black;
            this.tbDatM.Location = new System.Drawing.Point(130, 32);
            this.tbDatM.Name = "tbDatM";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new System.Drawing.Size(209, 20);
            this.tbDatM.TabIndex = 5;
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(7, 2);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(121, 23);
            this.labelX12.TabIndex = 0;
            this.labelX12.Text = "Date de création";
            // 
            // tbDatC
            // 
            this.tbDatC.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDatC.Border.Class = "TextBoxBorder";
            this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsTransmittalRow, "DAT_CREAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatC.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatC.ForeColor = System.Drawing.Color.Black;
            this.tbDatC.Location = new System.Drawing.Point(130, 5);
            this.tbDatC.Name = "tbDatC";
            this.tbDatC.ReadOnly = true;
            this.tbDatC.Size = new System.Drawing.Size(209, 20);
            this.tbDatC.TabIndex = 1;
            // 
            // backGroundWorkerForm1
            // 
            this.backGroundWorkerForm1.ButtomCustomIcon = ((System.Drawing.Icon)(resources.GetObject("backGroundWorkerForm1.ButtomCustomIcon")));
            this.backGroundWorkerForm1.LogEnabled = false;
            this.backGroundWorkerForm1.LogFilePath = null;
            this.backGroundWorkerForm1.LogModeAutoClose = true;
            this.backGroundWorkerForm1.Text = "";
            this.backGroundWorkerForm1.TradStatusText = true;
            this.backGroundWorkerForm1.TradText = true;
            this.backGroundWorkerForm1.WaitingTime = 50;
            this.backGroundWorkerForm1.WorkerReportsProgress = true;
            // 
            // FormTransmittal
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Transmittal";
            this.LabelKey2 = "Titre";
            this.MinimumSize = new System.Drawing.Size(937, 480);
            this.Name = "FormTransmittal";
            this.Size = new System.Drawing.Size(937, 480);
            this.Titre = "Titre";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalRow)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stcStatus)).EndInit();
            this.stcStatus.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.epDest.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtExpectedDate)).EndInit();
            this.stcpResponse.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.gpDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblNum;
        internal System.Windows.Forms.BindingSource bsTransmittalRow;
        private DevComponents.DotNetBar.LabelX lblStatus;
        internal ElnoRa.SpComboBox cbStatus;
        internal ElnoRa.SPTextBox tbNum;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpDate;
        internal DevComponents.DotNetBar.LabelX labelX13;
        internal DevComponents.DotNetBar.LabelX labelX5;
        internal ElnoRa.Data.DBSearchTextBox dbstbUsrM;
        internal ElnoRa.Data.DBSearchTextBox dbstbUsrC;
        internal DevComponents.DotNetBar.LabelX labelX14;
        internal ElnoRa.SPTextBox tbDatM;
        internal DevComponents.DotNetBar.LabelX labelX12;
        internal ElnoRa.SPTextBox tbDatC;
        private Jalvavel.Forms.BackGroundWorkerForm backGroundWorkerForm1;
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiInfo;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpResponse;
        private ElnoRa.SPTextBox tbResponseDetail;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.LabelX lblExpectedDate;
        private ElnoRa.SpDateTimeInput dtExpectedDate;
        private ElnoRa.SPTextBox tbResponse;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        public DevComponents.DotNetBar.SuperTabItem stiResponse;
        public DevComponents.DotNetBar.SuperTabItem stiSent;
        internal DevComponents.DotNetBar.SuperTabControl stcStatus;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.LabelX lblCci;
        private DevComponents.DotNetBar.LabelX lblCc;
        private DevComponents.DotNetBar.LabelX lblTo;
        internal ValvoNia.UI.SpTokenEditor teCci;
        internal ValvoNia.UI.SpTokenEditor teCc;
        internal ValvoNia.UI.SpTokenEditor teTo;
        internal DevComponents.DotNetBar.ExpandablePanel epDest;
    }
}
