using Jalvavel.Solrozo.Base;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.UI;
using Jalvavel.Forms.Data.Properties;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    using DevComponents.Editors.DateTimeAdv;
    // ElnoRa and ValvoNia.UI both hold these inputs: the fields (FormServices.cs) are of these ones.
    using SpIntegerInput = ElnoRa.SpIntegerInput;
    using SpComboBox = ElnoRa.SpComboBox;
    using SpDateTimeInput = ValvoNia.UI.SpDateTimeInput;

    public partial class FormServices : FormStandard
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormServices));
            this.slvServices = new SpListView();
            this.statusImages = new ImageList(this.components);
            this.pnlConfigMaintenancePlan = new DevComponents.DotNetBar.PanelEx();
            this.iiMaxBackupDays = new SpIntegerInput();
            this.lblMaxBackupDays = new DevComponents.DotNetBar.LabelX();
            this.ptbBackupPath = new PathTextBox();
            this.lblPlanBackupPath = new DevComponents.DotNetBar.LabelX();
            this.pnlConfigBase = new DevComponents.DotNetBar.PanelEx();
            this.pnlRecurrence = new DevComponents.DotNetBar.PanelEx();
            this.pnlWeekRecurrence = new DevComponents.DotNetBar.PanelEx();
            this.dtiWeekRecurrenceHour = new SpDateTimeInput();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.chbSunday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMonday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSaturday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.labelX23 = new DevComponents.DotNetBar.LabelX();
            this.chbTuesday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFriday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX24 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.chbWednesday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbThursday = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX25 = new DevComponents.DotNetBar.LabelX();
            this.pnlMinutesRecurrence = new DevComponents.DotNetBar.PanelEx();
            this.lblRecintv = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.iiRecIntv = new SpIntegerInput();
            this.pnlRecurrenceType = new DevComponents.DotNetBar.PanelEx();
            this.chbRecurrenceTypeDisable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRecurrenceTypeWeeks = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRecurrenceTypeMinutes = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.pnlConfigConnection = new DevComponents.DotNetBar.PanelEx();
            this.pnlPlmValue = new DevComponents.DotNetBar.PanelEx();
            this.btnCopyPlmValues = new DevComponents.DotNetBar.ButtonX();
            this.pnlLicenceServer = new DevComponents.DotNetBar.PanelEx();
            this.lblProtKeySrv = new DevComponents.DotNetBar.LabelX();
            this.cbProtKeySrv = new SpComboBox();
            this.pnlDataBase = new DevComponents.DotNetBar.PanelEx();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.dbChooserControl = new ValvoNia.UI.DBChooserControl();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.btnSendParams = new DevComponents.DotNetBar.ButtonX();
            this.pnlRefresh3DBG = new DevComponents.DotNetBar.PanelEx();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.textBoxX7 = new SPTextBox();
            this.bsR3DStatusResp = new BindingSource(this.components);
            this.textBoxX6 = new SPTextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.diEnd = new SpDateTimeInput();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.diStart = new SpDateTimeInput();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX5 = new SPTextBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX4 = new SPTextBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX3 = new SPTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX2 = new SPTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX1 = new SPTextBox();
            this.pnlRefresh3DTitle = new DevComponents.DotNetBar.PanelEx();
            this.btnLogR3D = new DevComponents.DotNetBar.ButtonX();
            this.btnRunR3D = new DevComponents.DotNetBar.ButtonX();
            this.btnGetR3DStatus = new DevComponents.DotNetBar.ButtonX();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.tsBG = new DevComponents.DotNetBar.TabStrip();
            this.tiRefresh3DBG = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiEmptyBG = new DevComponents.DotNetBar.TabItem(this.components);
            this.stcServiceDetails = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpConfig = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlCncService = new DevComponents.DotNetBar.PanelEx();
            this.dbstbWs = new DBSearchTextBox();
            this.lblWs = new DevComponents.DotNetBar.LabelX();
            this.dbstbEmployee = new DBSearchTextBox();
            this.lblEmployee = new DevComponents.DotNetBar.LabelX();
            this.pnlItfService = new DevComponents.DotNetBar.PanelEx();
            this.advInterfaceServiceTree = new SpTreeView();
            this.chLink = new DevComponents.AdvTree.ColumnHeader();
            this.chOptions = new DevComponents.AdvTree.ColumnHeader();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.pnlConfigFeedback = new DevComponents.DotNetBar.PanelEx();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX28 = new DevComponents.DotNetBar.LabelX();
            this.tbProxyPassword = new SPTextBox();
            this.tbProxyUser = new SPTextBox();
            this.pnlConfigTop = new DevComponents.DotNetBar.PanelEx();
            this.tsConfigService = new DevComponents.DotNetBar.TabStrip();
            this.tiConfigInterfaceService = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiConfigMaintenancePlan = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiFeedbackContract = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiEmpty = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiConfigCncServiceContract = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiConfig = new DevComponents.DotNetBar.SuperTabItem();
            this.ps = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ipDiag = new DevComponents.DotNetBar.ItemPanel();
            this.tiDiag = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpNewConfig = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlMainNewConfig = new DevComponents.DotNetBar.PanelEx();
            this.pnlBtnsNewConfig = new DevComponents.DotNetBar.PanelEx();
            this.btnUseThisBE = new DevComponents.DotNetBar.ButtonX();
            this.btnUseThisBECustom = new DevComponents.DotNetBar.ButtonItem();
            this.btnNewSendParam = new DevComponents.DotNetBar.ButtonX();
            this.btnNewCopyPlmValues = new DevComponents.DotNetBar.ButtonX();
            this.pnlLicNewConfig = new DevComponents.DotNetBar.PanelEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.spcbNewLicServer = new SpComboBox();
            this.pnlDbParamsNewConfig = new DevComponents.DotNetBar.PanelEx();
            this.sptbNewDbPassword = new SPTextBox();
            this.sptbNewDbUser = new SPTextBox();
            this.labelX27 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX29 = new DevComponents.DotNetBar.LabelX();
            this.dbccNew = new DBChooserControl();
            this.labelX30 = new DevComponents.DotNetBar.LabelX();
            this.tiNewConfig = new DevComponents.DotNetBar.SuperTabItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tsServicesMain = new DevComponents.DotNetBar.TabStrip();
            this.tiServicesGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiServicesLocal = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlLocal = new DevComponents.DotNetBar.PanelEx();
            this.btnRefreshLocal = new DevComponents.DotNetBar.ButtonX();
            this.sgServiceApps = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.tiMessagerie = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnMessagerie = new DevComponents.DotNetBar.PanelEx();
            this.gpActiver = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnResetRabbit = new DevComponents.DotNetBar.ButtonX();
            this.btnResetServerName = new DevComponents.DotNetBar.ButtonX();
            this.txRabbitServerName = new SPTextBox();
            this.lblRabbitOptionInstalled = new DevComponents.DotNetBar.LabelX();
            this.btnRabbitInstall = new DevComponents.DotNetBar.ButtonX();
            this.lblRabbitOptionEnabled = new DevComponents.DotNetBar.LabelX();
            this.btnRabbitDeploy = new DevComponents.DotNetBar.ButtonX();
            this.gpMessagerieConfig = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblRabbitUsersReadyValue = new DevComponents.DotNetBar.LabelX();
            this.lblRabbitServiceRunningValue = new DevComponents.DotNetBar.LabelX();
            this.lblRabbitVersionValue = new DevComponents.DotNetBar.LabelX();
            this.lblServerEditionValue = new DevComponents.DotNetBar.LabelX();
            this.lblServerNameValue = new DevComponents.DotNetBar.LabelX();
            this.btnAdmin = new DevComponents.DotNetBar.ButtonX();
            this.lblServerName = new DevComponents.DotNetBar.LabelX();
            this.lblRabbitVersion = new DevComponents.DotNetBar.LabelX();
            this.lblRabbitUsersReady = new DevComponents.DotNetBar.LabelX();
            this.lblServerEdition = new DevComponents.DotNetBar.LabelX();
            this.lblRabbitServiceRunning = new DevComponents.DotNetBar.LabelX();
            this.ilColHeaders = new ImageList(this.components);
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.bsServiceAppList = new BindingSource(this.components);
            this.btnApiConfig = new DevComponents.DotNetBar.ButtonItem();
            this.btnBuildCertificate = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slvServices.WorkingArea)).BeginInit();
            this.pnlConfigMaintenancePlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiMaxBackupDays)).BeginInit();
            this.pnlConfigBase.SuspendLayout();
            this.pnlRecurrence.SuspendLayout();
            this.pnlWeekRecurrence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiWeekRecurrenceHour)).BeginInit();
            this.pnlMinutesRecurrence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiRecIntv)).BeginInit();
            this.pnlRecurrenceType.SuspendLayout();
            this.pnlConfigConnection.SuspendLayout();
            this.pnlPlmValue.SuspendLayout();
            this.pnlLicenceServer.SuspendLayout();
            this.pnlDataBase.SuspendLayout();
            this.pnlRefresh3DBG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsR3DStatusResp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diStart)).BeginInit();
            this.pnlRefresh3DTitle.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stcServiceDetails)).BeginInit();
            this.stcServiceDetails.SuspendLayout();
            this.stcpConfig.SuspendLayout();
            this.pnlCncService.SuspendLayout();
            this.pnlItfService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advInterfaceServiceTree)).BeginInit();
            this.pnlConfigFeedback.SuspendLayout();
            this.pnlConfigTop.SuspendLayout();
            this.ps.SuspendLayout();
            this.stcpNewConfig.SuspendLayout();
            this.pnlMainNewConfig.SuspendLayout();
            this.pnlBtnsNewConfig.SuspendLayout();
            this.pnlLicNewConfig.SuspendLayout();
            this.pnlDbParamsNewConfig.SuspendLayout();
            this.pnlLocal.SuspendLayout();
            this.pnMessagerie.SuspendLayout();
            this.gpActiver.SuspendLayout();
            this.gpMessagerieConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsServiceAppList)).BeginInit();
            this.SuspendLayout();
            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(1058, 43);
            // pnlRecherche
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnMessagerie);
            this.pnlPrincipal.Controls.Add(this.pnlLocal);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsServicesMain);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1058, 641);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // tsBtnTools
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnApiConfig,
            this.btnBuildCertificate});
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 684);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1058, 0);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1058, 0);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1058, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 684);
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 684);
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(1058, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 684);
            // dockSiteLeft
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 684);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 684);
            this.dockSiteBottom.Size = new System.Drawing.Size(1058, 0);
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(1058, 0);
            // slvServices
            this.slvServices.DefaultSelection = true;
            this.slvServices.Dock = System.Windows.Forms.DockStyle.Left;
            this.slvServices.EnableMessageOverlay = false;
            this.slvServices.EnableWaitAnim = false;
            this.slvServices.IsRefreshCancellable = true;
            // slvServices.ListView
            this.slvServices.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.slvServices.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slvServices.ListView.EnableMessageOverlay = false;
            this.slvServices.ListView.EnableWaitAnim = false;
            this.slvServices.ListView.Location = new System.Drawing.Point(0, 1);
            this.slvServices.ListView.MessageOverlay = "";
            this.slvServices.ListView.Name = "lvwElements";
            this.slvServices.ListView.Size = new System.Drawing.Size(291, 586);
            this.slvServices.ListView.SmallImageList = this.statusImages;
            this.slvServices.ListView.TabIndex = 1;
            this.slvServices.ListView.UseCompatibleStateImageBehavior = false;
            this.slvServices.ListView.View = System.Windows.Forms.View.Details;
            this.slvServices.Location = new System.Drawing.Point(0, 0);
            this.slvServices.MessageOverlay = "";
            this.slvServices.Name = "slvServices";
            this.slvServices.ShowCheckBoxes = false;
            this.slvServices.Size = new System.Drawing.Size(293, 616);
            this.slvServices.SortColumn = 0;
            this.slvServices.SortColumnOrder = 0;
            this.slvServices.TabIndex = 1;
            this.slvServices.WorkingArea.AntiAlias = true;
            this.slvServices.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.slvServices.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.slvServices.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.slvServices.WorkingArea.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.slvServices.WorkingArea.IsMaximized = false;
            this.slvServices.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.slvServices.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.slvServices.WorkingArea.Name = "";
            this.slvServices.WorkingArea.RoundCorners = false;
            this.slvServices.WorkingArea.Size = new System.Drawing.Size(291, 27);
            this.slvServices.WorkingArea.Stretch = true;
            this.slvServices.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slvServices.WorkingArea.TabIndex = 0;
            this.slvServices.WorkingArea.TabStop = false;
            this.slvServices.WorkingArea.Text = "Liste des service applicatifs";
            // statusImages
            this.statusImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImages.ImageStream")));
            this.statusImages.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImages.Images.SetKeyName(0, "success.bmp");
            this.statusImages.Images.SetKeyName(1, "inactif.png");
            this.statusImages.Images.SetKeyName(2, "about.png");
            this.statusImages.Images.SetKeyName(3, "changed.png");
            this.statusImages.Images.SetKeyName(4, "bouton_error.png");
            // pnlConfigMaintenancePlan
            this.pnlConfigMaintenancePlan.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConfigMaintenancePlan.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlConfigMaintenancePlan.Controls.Add(this.iiMaxBackupDays);
            this.pnlConfigMaintenancePlan.Controls.Add(this.lblMaxBackupDays);
            this.pnlConfigMaintenancePlan.Controls.Add(this.ptbBackupPath);
            this.pnlConfigMaintenancePlan.Controls.Add(this.lblPlanBackupPath);
            this.pnlConfigMaintenancePlan.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlConfigMaintenancePlan.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigMaintenancePlan.Location = new System.Drawing.Point(20, 441);
            this.pnlConfigMaintenancePlan.Name = "pnlConfigMaintenancePlan";
            this.pnlConfigMaintenancePlan.Size = new System.Drawing.Size(346, 82);
            this.pnlConfigMaintenancePlan.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConfigMaintenancePlan.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlConfigMaintenancePlan.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlConfigMaintenancePlan.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlConfigMaintenancePlan.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlConfigMaintenancePlan.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlConfigMaintenancePlan.Style.GradientAngle = 90;
            this.pnlConfigMaintenancePlan.TabIndex = 6;
            this.pnlConfigMaintenancePlan.Visible = false;
            // iiMaxBackupDays
            this.iiMaxBackupDays.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiMaxBackupDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiMaxBackupDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiMaxBackupDays.Location = new System.Drawing.Point(141, 47);
            this.iiMaxBackupDays.LockUpdateCheckedObject = true;
            this.iiMaxBackupDays.Name = "iiMaxBackupDays";
            this.iiMaxBackupDays.ShowUpDown = true;
            this.iiMaxBackupDays.Size = new System.Drawing.Size(80, 20);
            this.iiMaxBackupDays.TabIndex = 26;
            // lblMaxBackupDays
            this.lblMaxBackupDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxBackupDays.Location = new System.Drawing.Point(21, 45);
            this.lblMaxBackupDays.Name = "lblMaxBackupDays";
            this.lblMaxBackupDays.Size = new System.Drawing.Size(102, 23);
            this.lblMaxBackupDays.TabIndex = 25;
            this.lblMaxBackupDays.Text = "Nb jours sauvegarde :";
            // ptbBackupPath
            this.ptbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
            this.ptbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbBackupPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbBackupPath.Location = new System.Drawing.Point(141, 15);
            this.ptbBackupPath.MandatoryField = false;
            this.ptbBackupPath.Name = "ptbBackupPath";
            this.ptbBackupPath.ShowNewFolderButton = false;
            this.ptbBackupPath.Size = new System.Drawing.Size(197, 20);
            this.ptbBackupPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ptbBackupPath.TabIndex = 24;
            this.ptbBackupPath.Text = "";
            // lblPlanBackupPath
            this.lblPlanBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPlanBackupPath.Location = new System.Drawing.Point(21, 12);
            this.lblPlanBackupPath.Name = "lblPlanBackupPath";
            this.lblPlanBackupPath.Size = new System.Drawing.Size(102, 23);
            this.lblPlanBackupPath.TabIndex = 1;
            this.lblPlanBackupPath.Text = "Répertoire sauvegarde :";
            // pnlConfigBase
            this.pnlConfigBase.AutoSize = true;
            this.pnlConfigBase.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConfigBase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlConfigBase.Controls.Add(this.pnlRecurrence);
            this.pnlConfigBase.Controls.Add(this.pnlConfigConnection);
            this.pnlConfigBase.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlConfigBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigBase.Location = new System.Drawing.Point(20, 83);
            this.pnlConfigBase.Name = "pnlConfigBase";
            this.pnlConfigBase.Padding = new System.Windows.Forms.Padding(5, 2, 4, 2);
            this.pnlConfigBase.Size = new System.Drawing.Size(346, 358);
            this.pnlConfigBase.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConfigBase.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlConfigBase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlConfigBase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlConfigBase.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlConfigBase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlConfigBase.Style.GradientAngle = 90;
            this.pnlConfigBase.TabIndex = 3;
            // pnlRecurrence
            this.pnlRecurrence.AutoSize = true;
            this.pnlRecurrence.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRecurrence.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRecurrence.Controls.Add(this.pnlWeekRecurrence);
            this.pnlRecurrence.Controls.Add(this.pnlMinutesRecurrence);
            this.pnlRecurrence.Controls.Add(this.pnlRecurrenceType);
            this.pnlRecurrence.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRecurrence.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecurrence.Location = new System.Drawing.Point(5, 141);
            this.pnlRecurrence.Name = "pnlRecurrence";
            this.pnlRecurrence.Size = new System.Drawing.Size(337, 215);
            this.pnlRecurrence.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecurrence.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlRecurrence.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlRecurrence.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlRecurrence.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlRecurrence.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecurrence.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecurrence.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlRecurrence.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecurrence.Style.GradientAngle = 90;
            this.pnlRecurrence.TabIndex = 31;
            // pnlWeekRecurrence
            this.pnlWeekRecurrence.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlWeekRecurrence.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlWeekRecurrence.Controls.Add(this.dtiWeekRecurrenceHour);
            this.pnlWeekRecurrence.Controls.Add(this.labelX18);
            this.pnlWeekRecurrence.Controls.Add(this.labelX19);
            this.pnlWeekRecurrence.Controls.Add(this.labelX20);
            this.pnlWeekRecurrence.Controls.Add(this.labelX22);
            this.pnlWeekRecurrence.Controls.Add(this.chbSunday);
            this.pnlWeekRecurrence.Controls.Add(this.chbMonday);
            this.pnlWeekRecurrence.Controls.Add(this.chbSaturday);
            this.pnlWeekRecurrence.Controls.Add(this.labelX21);
            this.pnlWeekRecurrence.Controls.Add(this.labelX23);
            this.pnlWeekRecurrence.Controls.Add(this.chbTuesday);
            this.pnlWeekRecurrence.Controls.Add(this.chbFriday);
            this.pnlWeekRecurrence.Controls.Add(this.labelX24);
            this.pnlWeekRecurrence.Controls.Add(this.labelX15);
            this.pnlWeekRecurrence.Controls.Add(this.chbWednesday);
            this.pnlWeekRecurrence.Controls.Add(this.chbThursday);
            this.pnlWeekRecurrence.Controls.Add(this.labelX25);
            this.pnlWeekRecurrence.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlWeekRecurrence.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWeekRecurrence.Location = new System.Drawing.Point(0, 128);
            this.pnlWeekRecurrence.Name = "pnlWeekRecurrence";
            this.pnlWeekRecurrence.Size = new System.Drawing.Size(337, 87);
            this.pnlWeekRecurrence.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlWeekRecurrence.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlWeekRecurrence.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlWeekRecurrence.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlWeekRecurrence.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlWeekRecurrence.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlWeekRecurrence.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlWeekRecurrence.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlWeekRecurrence.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlWeekRecurrence.Style.GradientAngle = 90;
            this.pnlWeekRecurrence.TabIndex = 28;
            this.pnlWeekRecurrence.Visible = false;
            // dtiWeekRecurrenceHour
            this.dtiWeekRecurrenceHour.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiWeekRecurrenceHour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWeekRecurrenceHour.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiWeekRecurrenceHour.ButtonDropDown.Visible = true;
            this.dtiWeekRecurrenceHour.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            this.dtiWeekRecurrenceHour.IsPopupCalendarOpen = false;
            this.dtiWeekRecurrenceHour.Location = new System.Drawing.Point(136, 57);
            this.dtiWeekRecurrenceHour.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWeekRecurrenceHour.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiWeekRecurrenceHour.MonthCalendar.ClearButtonVisible = true;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiWeekRecurrenceHour.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWeekRecurrenceHour.MonthCalendar.DisplayMonth = new System.DateTime(2014, 4, 1, 0, 0, 0, 0);
            this.dtiWeekRecurrenceHour.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiWeekRecurrenceHour.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiWeekRecurrenceHour.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiWeekRecurrenceHour.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiWeekRecurrenceHour.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiWeekRecurrenceHour.MonthCalendar.TodayButtonVisible = true;
            this.dtiWeekRecurrenceHour.MonthCalendar.Visible = false;
            this.dtiWeekRecurrenceHour.Name = "dtiWeekRecurrenceHour";
            this.dtiWeekRecurrenceHour.Size = new System.Drawing.Size(100, 20);
            this.dtiWeekRecurrenceHour.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiWeekRecurrenceHour.TabIndex = 44;
            // labelX18
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(6, 54);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(109, 23);
            this.labelX18.TabIndex = 43;
            this.labelX18.Text = "Heure de répétition :";
            // labelX19
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(6, 24);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(109, 23);
            this.labelX19.TabIndex = 42;
            this.labelX19.Text = "Jours de répétition :";
            // labelX20
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(136, 3);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(28, 23);
            this.labelX20.TabIndex = 35;
            this.labelX20.Text = "Lun";
            // labelX22
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Location = new System.Drawing.Point(304, 3);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(28, 23);
            this.labelX22.TabIndex = 41;
            this.labelX22.Text = "Dim";
            // chbSunday
            this.chbSunday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSunday.Location = new System.Drawing.Point(304, 24);
            this.chbSunday.Name = "chbSunday";
            this.chbSunday.Size = new System.Drawing.Size(13, 23);
            this.chbSunday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSunday.TabIndex = 34;
            // chbMonday
            this.chbMonday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMonday.Location = new System.Drawing.Point(136, 24);
            this.chbMonday.Name = "chbMonday";
            this.chbMonday.Size = new System.Drawing.Size(13, 23);
            this.chbMonday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbMonday.TabIndex = 28;
            // chbSaturday
            this.chbSaturday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSaturday.Location = new System.Drawing.Point(276, 24);
            this.chbSaturday.Name = "chbSaturday";
            this.chbSaturday.Size = new System.Drawing.Size(13, 23);
            this.chbSaturday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSaturday.TabIndex = 33;
            // labelX21
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Location = new System.Drawing.Point(276, 3);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(28, 23);
            this.labelX21.TabIndex = 40;
            this.labelX21.Text = "Sam";
            // labelX23
            this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX23.Location = new System.Drawing.Point(164, 3);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(28, 23);
            this.labelX23.TabIndex = 36;
            this.labelX23.Text = "Mar";
            // chbTuesday
            this.chbTuesday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTuesday.Location = new System.Drawing.Point(164, 24);
            this.chbTuesday.Name = "chbTuesday";
            this.chbTuesday.Size = new System.Drawing.Size(13, 23);
            this.chbTuesday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTuesday.TabIndex = 29;
            // chbFriday
            this.chbFriday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFriday.Location = new System.Drawing.Point(248, 24);
            this.chbFriday.Name = "chbFriday";
            this.chbFriday.Size = new System.Drawing.Size(13, 23);
            this.chbFriday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbFriday.TabIndex = 32;
            // labelX24
            this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX24.Location = new System.Drawing.Point(248, 3);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(28, 23);
            this.labelX24.TabIndex = 39;
            this.labelX24.Text = "Ven";
            // labelX15
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(192, 3);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(28, 23);
            this.labelX15.TabIndex = 37;
            this.labelX15.Text = "Mer";
            // chbWednesday
            this.chbWednesday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbWednesday.Location = new System.Drawing.Point(192, 24);
            this.chbWednesday.Name = "chbWednesday";
            this.chbWednesday.Size = new System.Drawing.Size(13, 23);
            this.chbWednesday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbWednesday.TabIndex = 30;
            // chbThursday
            this.chbThursday.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbThursday.Location = new System.Drawing.Point(220, 24);
            this.chbThursday.Name = "chbThursday";
            this.chbThursday.Size = new System.Drawing.Size(13, 23);
            this.chbThursday.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbThursday.TabIndex = 31;
            // labelX25
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX25.Location = new System.Drawing.Point(220, 3);
            this.labelX25.Name = "labelX25";
            this.labelX25.Size = new System.Drawing.Size(28, 23);
            this.labelX25.TabIndex = 38;
            this.labelX25.Text = "Jeu";
            // pnlMinutesRecurrence
            this.pnlMinutesRecurrence.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMinutesRecurrence.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMinutesRecurrence.Controls.Add(this.lblRecintv);
            this.pnlMinutesRecurrence.Controls.Add(this.labelX1);
            this.pnlMinutesRecurrence.Controls.Add(this.iiRecIntv);
            this.pnlMinutesRecurrence.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMinutesRecurrence.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMinutesRecurrence.Location = new System.Drawing.Point(0, 85);
            this.pnlMinutesRecurrence.Name = "pnlMinutesRecurrence";
            this.pnlMinutesRecurrence.Size = new System.Drawing.Size(337, 43);
            this.pnlMinutesRecurrence.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMinutesRecurrence.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMinutesRecurrence.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMinutesRecurrence.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMinutesRecurrence.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMinutesRecurrence.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMinutesRecurrence.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMinutesRecurrence.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlMinutesRecurrence.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMinutesRecurrence.Style.GradientAngle = 90;
            this.pnlMinutesRecurrence.TabIndex = 29;
            // lblRecintv
            this.lblRecintv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRecintv.Location = new System.Drawing.Point(6, 9);
            this.lblRecintv.Name = "lblRecintv";
            this.lblRecintv.Size = new System.Drawing.Size(109, 23);
            this.lblRecintv.TabIndex = 3;
            this.lblRecintv.Text = "Intervalle répétition :";
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(241, 9);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(91, 23);
            this.labelX1.TabIndex = 13;
            this.labelX1.Text = "(en minutes)";
            // iiRecIntv
            this.iiRecIntv.AllowEmptyState = false;
            this.iiRecIntv.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiRecIntv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiRecIntv.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiRecIntv.Location = new System.Drawing.Point(136, 11);
            this.iiRecIntv.LockUpdateCheckedObject = true;
            this.iiRecIntv.Name = "iiRecIntv";
            this.iiRecIntv.ShowUpDown = true;
            this.iiRecIntv.Size = new System.Drawing.Size(100, 20);
            this.iiRecIntv.TabIndex = 7;
            // pnlRecurrenceType
            this.pnlRecurrenceType.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRecurrenceType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRecurrenceType.Controls.Add(this.chbRecurrenceTypeDisable);
            this.pnlRecurrenceType.Controls.Add(this.chbRecurrenceTypeWeeks);
            this.pnlRecurrenceType.Controls.Add(this.chbRecurrenceTypeMinutes);
            this.pnlRecurrenceType.Controls.Add(this.labelX12);
            this.pnlRecurrenceType.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRecurrenceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecurrenceType.Location = new System.Drawing.Point(0, 0);
            this.pnlRecurrenceType.Name = "pnlRecurrenceType";
            this.pnlRecurrenceType.Size = new System.Drawing.Size(337, 85);
            this.pnlRecurrenceType.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecurrenceType.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlRecurrenceType.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlRecurrenceType.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlRecurrenceType.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlRecurrenceType.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecurrenceType.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecurrenceType.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlRecurrenceType.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecurrenceType.Style.GradientAngle = 90;
            this.pnlRecurrenceType.TabIndex = 30;
            // chbRecurrenceTypeDisable
            this.chbRecurrenceTypeDisable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRecurrenceTypeDisable.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbRecurrenceTypeDisable.Location = new System.Drawing.Point(136, 7);
            this.chbRecurrenceTypeDisable.Name = "chbRecurrenceTypeDisable";
            this.chbRecurrenceTypeDisable.Size = new System.Drawing.Size(100, 23);
            this.chbRecurrenceTypeDisable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRecurrenceTypeDisable.TabIndex = 6;
            this.chbRecurrenceTypeDisable.Text = "Désactivé";
            // chbRecurrenceTypeWeeks
            this.chbRecurrenceTypeWeeks.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRecurrenceTypeWeeks.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbRecurrenceTypeWeeks.Location = new System.Drawing.Point(136, 54);
            this.chbRecurrenceTypeWeeks.Name = "chbRecurrenceTypeWeeks";
            this.chbRecurrenceTypeWeeks.Size = new System.Drawing.Size(100, 23);
            this.chbRecurrenceTypeWeeks.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRecurrenceTypeWeeks.TabIndex = 5;
            this.chbRecurrenceTypeWeeks.Text = "Hebdomadaire";
            // chbRecurrenceTypeMinutes
            this.chbRecurrenceTypeMinutes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRecurrenceTypeMinutes.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbRecurrenceTypeMinutes.Checked = true;
            this.chbRecurrenceTypeMinutes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRecurrenceTypeMinutes.CheckValue = "Y";
            this.chbRecurrenceTypeMinutes.Location = new System.Drawing.Point(136, 30);
            this.chbRecurrenceTypeMinutes.Name = "chbRecurrenceTypeMinutes";
            this.chbRecurrenceTypeMinutes.Size = new System.Drawing.Size(100, 23);
            this.chbRecurrenceTypeMinutes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRecurrenceTypeMinutes.TabIndex = 4;
            this.chbRecurrenceTypeMinutes.Text = "Intervalle (min)";
            // labelX12
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(6, 7);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(109, 23);
            this.labelX12.TabIndex = 3;
            this.labelX12.Text = "Type de répétition :";
            // pnlConfigConnection
            this.pnlConfigConnection.AutoSize = true;
            this.pnlConfigConnection.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConfigConnection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlConfigConnection.Controls.Add(this.pnlPlmValue);
            this.pnlConfigConnection.Controls.Add(this.pnlLicenceServer);
            this.pnlConfigConnection.Controls.Add(this.pnlDataBase);
            this.pnlConfigConnection.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlConfigConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigConnection.Location = new System.Drawing.Point(5, 2);
            this.pnlConfigConnection.Name = "pnlConfigConnection";
            this.pnlConfigConnection.Size = new System.Drawing.Size(337, 139);
            this.pnlConfigConnection.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConfigConnection.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlConfigConnection.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlConfigConnection.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlConfigConnection.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlConfigConnection.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlConfigConnection.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlConfigConnection.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlConfigConnection.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlConfigConnection.Style.GradientAngle = 90;
            this.pnlConfigConnection.TabIndex = 30;
            // pnlPlmValue
            this.pnlPlmValue.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPlmValue.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPlmValue.Controls.Add(this.btnCopyPlmValues);
            this.pnlPlmValue.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPlmValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPlmValue.Location = new System.Drawing.Point(0, 101);
            this.pnlPlmValue.Name = "pnlPlmValue";
            this.pnlPlmValue.Size = new System.Drawing.Size(337, 38);
            this.pnlPlmValue.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPlmValue.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlPlmValue.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlPlmValue.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlPlmValue.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlPlmValue.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPlmValue.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPlmValue.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlPlmValue.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPlmValue.Style.GradientAngle = 90;
            this.pnlPlmValue.TabIndex = 32;
            // btnCopyPlmValues
            this.btnCopyPlmValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCopyPlmValues.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCopyPlmValues.Location = new System.Drawing.Point(226, 3);
            this.btnCopyPlmValues.Name = "btnCopyPlmValues";
            this.btnCopyPlmValues.Size = new System.Drawing.Size(102, 23);
            this.btnCopyPlmValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCopyPlmValues.TabIndex = 11;
            this.btnCopyPlmValues.Text = "Dupliquer Valeurs";
            // pnlLicenceServer
            this.pnlLicenceServer.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLicenceServer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLicenceServer.Controls.Add(this.lblProtKeySrv);
            this.pnlLicenceServer.Controls.Add(this.cbProtKeySrv);
            this.pnlLicenceServer.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLicenceServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLicenceServer.Location = new System.Drawing.Point(0, 69);
            this.pnlLicenceServer.Name = "pnlLicenceServer";
            this.pnlLicenceServer.Size = new System.Drawing.Size(337, 32);
            this.pnlLicenceServer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLicenceServer.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlLicenceServer.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlLicenceServer.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlLicenceServer.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlLicenceServer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLicenceServer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLicenceServer.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlLicenceServer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLicenceServer.Style.GradientAngle = 90;
            this.pnlLicenceServer.TabIndex = 30;
            // lblProtKeySrv
            this.lblProtKeySrv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProtKeySrv.Location = new System.Drawing.Point(6, 2);
            this.lblProtKeySrv.Name = "lblProtKeySrv";
            this.lblProtKeySrv.Size = new System.Drawing.Size(109, 23);
            this.lblProtKeySrv.TabIndex = 2;
            this.lblProtKeySrv.Text = "Serveur de Licence :";
            // cbProtKeySrv
            this.cbProtKeySrv.DisplayMember = "Text";
            this.cbProtKeySrv.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbProtKeySrv.ForeColor = System.Drawing.Color.Black;
            this.cbProtKeySrv.FormattingEnabled = true;
            this.cbProtKeySrv.ItemHeight = 14;
            this.cbProtKeySrv.Location = new System.Drawing.Point(133, 5);
            this.cbProtKeySrv.Name = "cbProtKeySrv";
            this.cbProtKeySrv.Size = new System.Drawing.Size(197, 20);
            this.cbProtKeySrv.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbProtKeySrv.TabIndex = 12;
            // pnlDataBase
            this.pnlDataBase.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDataBase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDataBase.Controls.Add(this.labelX16);
            this.pnlDataBase.Controls.Add(this.dbChooserControl);
            this.pnlDataBase.Controls.Add(this.labelX17);
            this.pnlDataBase.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDataBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDataBase.Location = new System.Drawing.Point(0, 0);
            this.pnlDataBase.Name = "pnlDataBase";
            this.pnlDataBase.Size = new System.Drawing.Size(337, 69);
            this.pnlDataBase.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDataBase.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlDataBase.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlDataBase.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlDataBase.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlDataBase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDataBase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDataBase.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlDataBase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDataBase.Style.GradientAngle = 90;
            this.pnlDataBase.TabIndex = 31;
            // labelX16
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(6, 8);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(109, 23);
            this.labelX16.TabIndex = 0;
            this.labelX16.Text = "Base de données :";
            // dbChooserControl
            this.dbChooserControl.AllowNewDb = false;
            this.dbChooserControl.DatabaseName = "";
            this.dbChooserControl.Location = new System.Drawing.Point(130, 7);
            this.dbChooserControl.Name = "dbChooserControl";
            this.dbChooserControl.PassWord = null;
            this.dbChooserControl.Size = new System.Drawing.Size(207, 59);
            this.dbChooserControl.TabIndex = 10;
            this.dbChooserControl.UserName = null;
            // labelX17
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(6, 39);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(109, 23);
            this.labelX17.TabIndex = 1;
            this.labelX17.Text = "Envoi Paramètres :";
            // btnSendParams
            this.btnSendParams.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSendParams.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendParams.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSendParams.Location = new System.Drawing.Point(265, 8);
            this.btnSendParams.Name = "btnSendParams";
            this.btnSendParams.Size = new System.Drawing.Size(75, 23);
            this.btnSendParams.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSendParams.TabIndex = 9;
            this.btnSendParams.Text = "Envoyer";
            // pnlRefresh3DBG
            this.pnlRefresh3DBG.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRefresh3DBG.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRefresh3DBG.Controls.Add(this.labelX6);
            this.pnlRefresh3DBG.Controls.Add(this.progressBarX1);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX7);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX6);
            this.pnlRefresh3DBG.Controls.Add(this.labelX5);
            this.pnlRefresh3DBG.Controls.Add(this.labelX14);
            this.pnlRefresh3DBG.Controls.Add(this.diEnd);
            this.pnlRefresh3DBG.Controls.Add(this.labelX13);
            this.pnlRefresh3DBG.Controls.Add(this.diStart);
            this.pnlRefresh3DBG.Controls.Add(this.labelX26);
            this.pnlRefresh3DBG.Controls.Add(this.labelX11);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX5);
            this.pnlRefresh3DBG.Controls.Add(this.labelX10);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX4);
            this.pnlRefresh3DBG.Controls.Add(this.labelX9);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX3);
            this.pnlRefresh3DBG.Controls.Add(this.labelX8);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX2);
            this.pnlRefresh3DBG.Controls.Add(this.labelX7);
            this.pnlRefresh3DBG.Controls.Add(this.textBoxX1);
            this.pnlRefresh3DBG.Controls.Add(this.pnlRefresh3DTitle);
            this.pnlRefresh3DBG.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRefresh3DBG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRefresh3DBG.Location = new System.Drawing.Point(699, 0);
            this.pnlRefresh3DBG.Name = "pnlRefresh3DBG";
            this.pnlRefresh3DBG.Size = new System.Drawing.Size(357, 593);
            this.pnlRefresh3DBG.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRefresh3DBG.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRefresh3DBG.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRefresh3DBG.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRefresh3DBG.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRefresh3DBG.Style.GradientAngle = 90;
            this.pnlRefresh3DBG.TabIndex = 3;
            this.pnlRefresh3DBG.Visible = false;
            // labelX6
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(11, 107);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(137, 23);
            this.labelX6.TabIndex = 23;
            this.labelX6.Text = "Statut :";
            this.labelX6.TextAlignment = System.Drawing.StringAlignment.Far;
            // progressBarX1
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Location = new System.Drawing.Point(160, 108);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(189, 23);
            this.progressBarX1.TabIndex = 22;
            this.progressBarX1.Text = "0%";
            // textBoxX7
            this.textBoxX7.Border.Class = "TextBoxBorder";
            this.textBoxX7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "ext_ProcNumber", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX7.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX7.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX7.FocusHighlightEnabled = true;
            this.textBoxX7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX7.Location = new System.Drawing.Point(160, 293);
            this.textBoxX7.Name = "textBoxX7";
            this.textBoxX7.PreventEnterBeep = true;
            this.textBoxX7.ReadOnly = true;
            this.textBoxX7.Size = new System.Drawing.Size(189, 20);
            this.textBoxX7.TabIndex = 21;
            // bsR3DStatusResp
            this.bsR3DStatusResp.AllowNew = false;
            this.bsR3DStatusResp.DataSource = typeof(TeldaRia.ServiceContracts.Refresh3DGetStatusResponse);
            // textBoxX6
            this.textBoxX6.Border.Class = "TextBoxBorder";
            this.textBoxX6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "AvgMinutesByProc", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX6.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX6.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX6.FocusHighlightEnabled = true;
            this.textBoxX6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX6.Location = new System.Drawing.Point(160, 81);
            this.textBoxX6.Name = "textBoxX6";
            this.textBoxX6.PreventEnterBeep = true;
            this.textBoxX6.ReadOnly = true;
            this.textBoxX6.Size = new System.Drawing.Size(189, 20);
            this.textBoxX6.TabIndex = 20;
            // labelX5
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(11, 78);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(137, 23);
            this.labelX5.TabIndex = 19;
            this.labelX5.Text = "Temps moyen (min) :";
            this.labelX5.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelX14
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(11, 290);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(137, 23);
            this.labelX14.TabIndex = 16;
            this.labelX14.Text = "Heure fin :";
            this.labelX14.TextAlignment = System.Drawing.StringAlignment.Far;
            // diEnd
            this.diEnd.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diEnd.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.diEnd.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsR3DStatusResp, "DtEnd", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "dd/MM/yyyy HH:mm:ss"));
            this.diEnd.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.diEnd.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            this.diEnd.IsInputReadOnly = true;
            this.diEnd.IsPopupCalendarOpen = false;
            this.diEnd.Location = new System.Drawing.Point(160, 267);
            this.diEnd.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diEnd.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.diEnd.MonthCalendar.ClearButtonVisible = true;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.diEnd.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diEnd.MonthCalendar.DayClickAutoClosePopup = false;
            this.diEnd.MonthCalendar.DisplayMonth = new System.DateTime(2013, 12, 1, 0, 0, 0, 0);
            this.diEnd.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.diEnd.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.diEnd.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.diEnd.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.diEnd.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diEnd.MonthCalendar.TodayButtonVisible = true;
            this.diEnd.Name = "diEnd";
            this.diEnd.Size = new System.Drawing.Size(189, 20);
            this.diEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.diEnd.TabIndex = 15;
            // labelX13
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(11, 264);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(137, 23);
            this.labelX13.TabIndex = 14;
            this.labelX13.Text = "Heure Debut :";
            this.labelX13.TextAlignment = System.Drawing.StringAlignment.Far;
            // diStart
            this.diStart.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diStart.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.diStart.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsR3DStatusResp, "DtStart", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "dd/MM/yyyy HH:mm:ss"));
            this.diStart.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.diStart.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            this.diStart.IsInputReadOnly = true;
            this.diStart.IsPopupCalendarOpen = false;
            this.diStart.Location = new System.Drawing.Point(160, 241);
            this.diStart.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diStart.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.diStart.MonthCalendar.ClearButtonVisible = true;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.diStart.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diStart.MonthCalendar.DayClickAutoClosePopup = false;
            this.diStart.MonthCalendar.DisplayMonth = new System.DateTime(2013, 12, 1, 0, 0, 0, 0);
            this.diStart.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.diStart.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.diStart.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.diStart.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.diStart.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diStart.MonthCalendar.TodayButtonVisible = true;
            this.diStart.Name = "diStart";
            this.diStart.Size = new System.Drawing.Size(189, 20);
            this.diStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.diStart.TabIndex = 13;
            // labelX26
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.Location = new System.Drawing.Point(11, 238);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(137, 23);
            this.labelX26.TabIndex = 12;
            this.labelX26.Text = "Result start Date :";
            this.labelX26.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelX11
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(11, 52);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(137, 23);
            this.labelX11.TabIndex = 10;
            this.labelX11.Text = "Temps d\'execustion (s) :";
            this.labelX11.TextAlignment = System.Drawing.StringAlignment.Far;
            // textBoxX5
            this.textBoxX5.Border.Class = "TextBoxBorder";
            this.textBoxX5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "ExecutionTimeSec", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX5.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX5.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX5.FocusHighlightEnabled = true;
            this.textBoxX5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX5.Location = new System.Drawing.Point(160, 55);
            this.textBoxX5.Name = "textBoxX5";
            this.textBoxX5.PreventEnterBeep = true;
            this.textBoxX5.ReadOnly = true;
            this.textBoxX5.Size = new System.Drawing.Size(189, 20);
            this.textBoxX5.TabIndex = 9;
            // labelX10
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(11, 212);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(137, 23);
            this.labelX10.TabIndex = 8;
            this.labelX10.Text = "Result end Date :";
            this.labelX10.TextAlignment = System.Drawing.StringAlignment.Far;
            // textBoxX4
            this.textBoxX4.Border.Class = "TextBoxBorder";
            this.textBoxX4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "dtEnd", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX4.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX4.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX4.FocusHighlightEnabled = true;
            this.textBoxX4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX4.Location = new System.Drawing.Point(160, 215);
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.PreventEnterBeep = true;
            this.textBoxX4.ReadOnly = true;
            this.textBoxX4.Size = new System.Drawing.Size(189, 20);
            this.textBoxX4.TabIndex = 7;
            // labelX9
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(11, 186);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(137, 23);
            this.labelX9.TabIndex = 6;
            this.labelX9.Text = "Result start";
            this.labelX9.TextAlignment = System.Drawing.StringAlignment.Far;
            // textBoxX3
            this.textBoxX3.Border.Class = "TextBoxBorder";
            this.textBoxX3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "dtstart", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX3.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX3.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX3.FocusHighlightEnabled = true;
            this.textBoxX3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX3.Location = new System.Drawing.Point(160, 189);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.PreventEnterBeep = true;
            this.textBoxX3.ReadOnly = true;
            this.textBoxX3.Size = new System.Drawing.Size(189, 20);
            this.textBoxX3.TabIndex = 5;
            // labelX8
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(11, 160);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(137, 23);
            this.labelX8.TabIndex = 4;
            this.labelX8.Text = "IdMessage :";
            this.labelX8.TextAlignment = System.Drawing.StringAlignment.Far;
            // textBoxX2
            this.textBoxX2.Border.Class = "TextBoxBorder";
            this.textBoxX2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "IdMessage", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX2.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX2.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX2.FocusHighlightEnabled = true;
            this.textBoxX2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX2.Location = new System.Drawing.Point(160, 163);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.PreventEnterBeep = true;
            this.textBoxX2.ReadOnly = true;
            this.textBoxX2.Size = new System.Drawing.Size(189, 20);
            this.textBoxX2.TabIndex = 3;
            // labelX7
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(11, 134);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(137, 23);
            this.labelX7.TabIndex = 2;
            this.labelX7.Text = "TIMBRE :";
            this.labelX7.TextAlignment = System.Drawing.StringAlignment.Far;
            // textBoxX1
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsR3DStatusResp, "Timbre", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textBoxX1.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxX1.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.textBoxX1.FocusHighlightEnabled = true;
            this.textBoxX1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxX1.Location = new System.Drawing.Point(160, 137);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.PreventEnterBeep = true;
            this.textBoxX1.ReadOnly = true;
            this.textBoxX1.Size = new System.Drawing.Size(189, 20);
            this.textBoxX1.TabIndex = 1;
            // pnlRefresh3DTitle
            this.pnlRefresh3DTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRefresh3DTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRefresh3DTitle.Controls.Add(this.btnLogR3D);
            this.pnlRefresh3DTitle.Controls.Add(this.btnRunR3D);
            this.pnlRefresh3DTitle.Controls.Add(this.btnGetR3DStatus);
            this.pnlRefresh3DTitle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRefresh3DTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRefresh3DTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlRefresh3DTitle.Name = "pnlRefresh3DTitle";
            this.pnlRefresh3DTitle.Size = new System.Drawing.Size(357, 45);
            this.pnlRefresh3DTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRefresh3DTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRefresh3DTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRefresh3DTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRefresh3DTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRefresh3DTitle.Style.GradientAngle = 90;
            this.pnlRefresh3DTitle.TabIndex = 0;
            this.pnlRefresh3DTitle.Text = "Treatement refresh 3D";
            // btnLogR3D
            this.btnLogR3D.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLogR3D.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnLogR3D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLogR3D.Location = new System.Drawing.Point(306, 11);
            this.btnLogR3D.Name = "btnLogR3D";
            this.btnLogR3D.Size = new System.Drawing.Size(43, 23);
            this.btnLogR3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLogR3D.TabIndex = 4;
            this.btnLogR3D.Text = "✔";
            // btnRunR3D
            this.btnRunR3D.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRunR3D.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnRunR3D.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRunR3D.Location = new System.Drawing.Point(56, 11);
            this.btnRunR3D.Name = "btnRunR3D";
            this.btnRunR3D.Size = new System.Drawing.Size(43, 23);
            this.btnRunR3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRunR3D.TabIndex = 3;
            this.btnRunR3D.Text = "Run";
            // btnGetR3DStatus
            this.btnGetR3DStatus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGetR3DStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGetR3DStatus.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGetR3DStatus.Location = new System.Drawing.Point(7, 11);
            this.btnGetR3DStatus.Name = "btnGetR3DStatus";
            this.btnGetR3DStatus.Size = new System.Drawing.Size(43, 23);
            this.btnGetR3DStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGetR3DStatus.TabIndex = 2;
            this.btnGetR3DStatus.Text = "Get";
            // pnlGeneral
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlRefresh3DBG);
            this.pnlGeneral.Controls.Add(this.tsBG);
            this.pnlGeneral.Controls.Add(this.stcServiceDetails);
            this.pnlGeneral.Controls.Add(this.splitter1);
            this.pnlGeneral.Controls.Add(this.slvServices);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(1, 24);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(1056, 616);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 4;
            // tsBG
            this.tsBG.AutoSelectAttachedControl = true;
            this.tsBG.CanReorderTabs = true;
            this.tsBG.CloseButtonVisible = true;
            this.tsBG.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsBG.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBG.ForeColor = System.Drawing.Color.Black;
            this.tsBG.Location = new System.Drawing.Point(699, 593);
            this.tsBG.Name = "tsBG";
            this.tsBG.SelectedTab = this.tiRefresh3DBG;
            this.tsBG.Size = new System.Drawing.Size(357, 23);
            this.tsBG.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsBG.TabIndex = 6;
            this.tsBG.Tabs.Add(this.tiRefresh3DBG);
            this.tsBG.Tabs.Add(this.tiEmptyBG);
            this.tsBG.Text = "tabStrip4";
            this.tsBG.Visible = false;
            // tiRefresh3DBG
            this.tiRefresh3DBG.AttachedControl = this.pnlRefresh3DBG;
            this.tiRefresh3DBG.Name = "tiRefresh3DBG";
            this.tiRefresh3DBG.Text = "Refresh 3D";
            // tiEmptyBG
            this.tiEmptyBG.Name = "tiEmptyBG";
            this.tiEmptyBG.Text = "Vide";
            // stcServiceDetails
            this.stcServiceDetails.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.stcServiceDetails.ControlBox.CloseBox.Name = "";
            this.stcServiceDetails.ControlBox.MenuBox.Name = "";
            this.stcServiceDetails.ControlBox.Name = "";
            this.stcServiceDetails.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcServiceDetails.ControlBox.MenuBox,
            this.stcServiceDetails.ControlBox.CloseBox});
            this.stcServiceDetails.ControlBox.Visible = false;
            this.stcServiceDetails.Controls.Add(this.ps);
            this.stcServiceDetails.Controls.Add(this.stcpConfig);
            this.stcServiceDetails.Controls.Add(this.stcpNewConfig);
            this.stcServiceDetails.Dock = System.Windows.Forms.DockStyle.Left;
            this.stcServiceDetails.ForeColor = System.Drawing.Color.Black;
            this.stcServiceDetails.Location = new System.Drawing.Point(296, 0);
            this.stcServiceDetails.Name = "stcServiceDetails";
            this.stcServiceDetails.ReorderTabsEnabled = true;
            this.stcServiceDetails.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.stcServiceDetails.SelectedTabIndex = 1;
            this.stcServiceDetails.Size = new System.Drawing.Size(403, 616);
            this.stcServiceDetails.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcServiceDetails.TabIndex = 5;
            this.stcServiceDetails.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tiDiag,
            this.tiConfig,
            this.tiNewConfig});
            // stcpConfig
            this.stcpConfig.AutoScroll = true;
            this.stcpConfig.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.stcpConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.stcpConfig.Controls.Add(this.pnlCncService);
            this.stcpConfig.Controls.Add(this.pnlItfService);
            this.stcpConfig.Controls.Add(this.pnlConfigFeedback);
            this.stcpConfig.Controls.Add(this.pnlConfigMaintenancePlan);
            this.stcpConfig.Controls.Add(this.pnlConfigBase);
            this.stcpConfig.Controls.Add(this.pnlConfigTop);
            this.stcpConfig.Controls.Add(this.tsConfigService);
            this.stcpConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpConfig.Location = new System.Drawing.Point(0, 46);
            this.stcpConfig.Name = "stcpConfig";
            this.stcpConfig.Padding = new System.Windows.Forms.Padding(20);
            this.stcpConfig.Size = new System.Drawing.Size(403, 570);
            this.stcpConfig.TabIndex = 0;
            this.stcpConfig.TabItem = this.tiConfig;
            // pnlCncService
            this.pnlCncService.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCncService.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCncService.Controls.Add(this.dbstbWs);
            this.pnlCncService.Controls.Add(this.dbstbEmployee);
            this.pnlCncService.Controls.Add(this.lblWs);
            this.pnlCncService.Controls.Add(this.lblEmployee);
            this.pnlCncService.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCncService.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCncService.Location = new System.Drawing.Point(20, 927);
            this.pnlCncService.Name = "pnlCncService";
            this.pnlCncService.Size = new System.Drawing.Size(346, 71);
            this.pnlCncService.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCncService.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlCncService.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlCncService.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlCncService.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlCncService.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCncService.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCncService.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlCncService.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCncService.Style.GradientAngle = 90;
            this.pnlCncService.TabIndex = 62;
            // dbstbWs
            this.dbstbWs.AffichageIcone = true;
            this.dbstbWs.AllowDBNull = false;
            this.dbstbWs.AllowManualBackColor = false;
            this.dbstbWs.AutoCreation = false;
            this.dbstbWs.AutomaticSort = true;
            this.dbstbWs.bConfirmeCreation = true;
            this.dbstbWs.Champ = "WS_CODE";
            this.dbstbWs.ChampCle = "WS_ID";
            this.dbstbWs.ChampDefaultSort = null;
            this.dbstbWs.ForbiddenChar = null;
            this.dbstbWs.GetValRequete = false;
            this.dbstbWs.HasEmptyRow = false;
            this.dbstbWs.Location = new System.Drawing.Point(133, 9);
            this.dbstbWs.MandatoryField = false;
            this.dbstbWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWs.MaxLength = 32767;
            this.dbstbWs.ModeRequete = false;
            this.dbstbWs.Name = "dbstbWs";
            this.dbstbWs.ReadOnly = false;
            this.dbstbWs.Requete = null;
            this.dbstbWs.SelectionLength = 0;
            this.dbstbWs.SelectionStart = 0;
            this.dbstbWs.SelectProfileAuto = false;
            this.dbstbWs.Size = new System.Drawing.Size(197, 20);
            this.dbstbWs.Table = "TB_WORKSPACE";
            this.dbstbWs.TabIndex = 0;
            this.dbstbWs.Titre = null;
            // lblWs
            this.lblWs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWs.Location = new System.Drawing.Point(10, 8);
            this.lblWs.Name = "lblWs";
            this.lblWs.Size = new System.Drawing.Size(109, 23);
            this.lblWs.TabIndex = 4;
            this.lblWs.Text = "Workspace :";
            // dbstbEmployee
            this.dbstbEmployee.AffichageIcone = true;
            this.dbstbEmployee.AllowDBNull = false;
            this.dbstbEmployee.AllowManualBackColor = false;
            this.dbstbEmployee.AutoCreation = false;
            this.dbstbEmployee.AutomaticSort = true;
            this.dbstbEmployee.bConfirmeCreation = true;
            this.dbstbEmployee.Champ = "RESOURCE_CODE";
            this.dbstbEmployee.ChampCle = "RESOURCE_ID";
            this.dbstbEmployee.ChampDefaultSort = null;
            this.dbstbEmployee.ForbiddenChar = null;
            this.dbstbEmployee.GetValRequete = false;
            this.dbstbEmployee.HasEmptyRow = false;
            this.dbstbEmployee.Location = new System.Drawing.Point(133, 41);
            this.dbstbEmployee.MandatoryField = false;
            this.dbstbEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbEmployee.MaxLength = 32767;
            this.dbstbEmployee.ModeRequete = false;
            this.dbstbEmployee.Name = "dbstbEmployee";
            this.dbstbEmployee.ReadOnly = false;
            this.dbstbEmployee.Requete = null;
            this.dbstbEmployee.SelectionLength = 0;
            this.dbstbEmployee.SelectionStart = 0;
            this.dbstbEmployee.SelectProfileAuto = false;
            this.dbstbEmployee.Size = new System.Drawing.Size(197, 20);
            this.dbstbEmployee.Table = "TB_RESOURCE";
            this.dbstbEmployee.TabIndex = 1;
            this.dbstbEmployee.Titre = null;
            // lblEmployee
            this.lblEmployee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmployee.Location = new System.Drawing.Point(10, 40);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(109, 23);
            this.lblEmployee.TabIndex = 3;
            this.lblEmployee.Text = "Employee :";
            // pnlItfService
            this.pnlItfService.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlItfService.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlItfService.Controls.Add(this.advInterfaceServiceTree);
            this.pnlItfService.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlItfService.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItfService.Location = new System.Drawing.Point(20, 627);
            this.pnlItfService.Name = "pnlItfService";
            this.pnlItfService.Size = new System.Drawing.Size(346, 300);
            this.pnlItfService.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlItfService.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlItfService.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlItfService.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlItfService.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlItfService.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlItfService.Style.GradientAngle = 90;
            this.pnlItfService.TabIndex = 43;
            this.pnlItfService.Visible = false;
            // advInterfaceServiceTree
            this.advInterfaceServiceTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advInterfaceServiceTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advInterfaceServiceTree.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.advInterfaceServiceTree.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.advInterfaceServiceTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advInterfaceServiceTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advInterfaceServiceTree.Columns.Add(this.chLink);
            this.advInterfaceServiceTree.Columns.Add(this.chOptions);
            this.advInterfaceServiceTree.DebugQuery = null;
            this.advInterfaceServiceTree.EnableMassageOverlay = false;
            this.advInterfaceServiceTree.EnableWaitAnim = false;
            this.advInterfaceServiceTree.ExpandLineColor = System.Drawing.Color.Black;
            this.advInterfaceServiceTree.ExpandNodeOnDoubleClick = true;
            this.advInterfaceServiceTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advInterfaceServiceTree.Location = new System.Drawing.Point(11, 6);
            this.advInterfaceServiceTree.Menu = null;
            this.advInterfaceServiceTree.MessageOverlay = "";
            this.advInterfaceServiceTree.Name = "advInterfaceServiceTree";
            this.advInterfaceServiceTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advInterfaceServiceTree.NodesConnector = this.nodeConnector2;
            this.advInterfaceServiceTree.NodeStyle = this.elementStyle1;
            this.advInterfaceServiceTree.PathSeparator = ";";
            this.advInterfaceServiceTree.Size = new System.Drawing.Size(326, 284);
            this.advInterfaceServiceTree.Styles.Add(this.elementStyle1);
            this.advInterfaceServiceTree.SuspendExpandChanging = false;
            this.advInterfaceServiceTree.TabIndex = 2;
            this.advInterfaceServiceTree.UnfocusedSelectedNodeTextcolor = null;
            // chLink
            this.chLink.Name = "chLink";
            this.chLink.Text = "Lien";
            this.chLink.Width.Absolute = 190;
            // chOptions
            this.chOptions.Name = "chOptions";
            this.chOptions.Text = "Options";
            this.chOptions.Width.Absolute = 120;
            // node1
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // nodeConnector2
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // elementStyle1
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // pnlConfigFeedback
            this.pnlConfigFeedback.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConfigFeedback.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlConfigFeedback.Controls.Add(this.labelX3);
            this.pnlConfigFeedback.Controls.Add(this.labelX28);
            this.pnlConfigFeedback.Controls.Add(this.tbProxyPassword);
            this.pnlConfigFeedback.Controls.Add(this.tbProxyUser);
            this.pnlConfigFeedback.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlConfigFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigFeedback.Location = new System.Drawing.Point(20, 523);
            this.pnlConfigFeedback.Name = "pnlConfigFeedback";
            this.pnlConfigFeedback.Size = new System.Drawing.Size(346, 104);
            this.pnlConfigFeedback.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConfigFeedback.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlConfigFeedback.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlConfigFeedback.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlConfigFeedback.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlConfigFeedback.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlConfigFeedback.Style.GradientAngle = 90;
            this.pnlConfigFeedback.TabIndex = 19;
            this.pnlConfigFeedback.Visible = false;
            // labelX3
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(21, 64);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(142, 23);
            this.labelX3.TabIndex = 33;
            this.labelX3.Text = "Mot de passe compte FX :";
            // labelX28
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX28.Location = new System.Drawing.Point(21, 38);
            this.labelX28.Name = "labelX28";
            this.labelX28.Size = new System.Drawing.Size(142, 23);
            this.labelX28.TabIndex = 32;
            this.labelX28.Text = "Compte FX :";
            // tbProxyPassword
            this.tbProxyPassword.Border.Class = "TextBoxBorder";
            this.tbProxyPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProxyPassword.DisabledBackColor = System.Drawing.Color.White;
            this.tbProxyPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbProxyPassword.FocusHighlightEnabled = true;
            this.tbProxyPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProxyPassword.Location = new System.Drawing.Point(169, 67);
            this.tbProxyPassword.Name = "tbProxyPassword";
            this.tbProxyPassword.PasswordChar = '•';
            this.tbProxyPassword.PreventEnterBeep = true;
            this.tbProxyPassword.Size = new System.Drawing.Size(153, 20);
            this.tbProxyPassword.TabIndex = 31;
            // tbProxyUser
            this.tbProxyUser.Border.Class = "TextBoxBorder";
            this.tbProxyUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProxyUser.DisabledBackColor = System.Drawing.Color.White;
            this.tbProxyUser.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbProxyUser.FocusHighlightEnabled = true;
            this.tbProxyUser.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProxyUser.Location = new System.Drawing.Point(169, 41);
            this.tbProxyUser.Name = "tbProxyUser";
            this.tbProxyUser.PreventEnterBeep = true;
            this.tbProxyUser.Size = new System.Drawing.Size(153, 20);
            this.tbProxyUser.TabIndex = 30;
            // pnlConfigTop
            this.pnlConfigTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConfigTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlConfigTop.Controls.Add(this.btnSendParams);
            this.pnlConfigTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlConfigTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConfigTop.Location = new System.Drawing.Point(20, 43);
            this.pnlConfigTop.Name = "pnlConfigTop";
            this.pnlConfigTop.Size = new System.Drawing.Size(346, 40);
            this.pnlConfigTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConfigTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlConfigTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlConfigTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlConfigTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlConfigTop.Style.GradientAngle = 90;
            this.pnlConfigTop.TabIndex = 7;
            // tsConfigService
            this.tsConfigService.AutoSelectAttachedControl = true;
            this.tsConfigService.CanReorderTabs = true;
            this.tsConfigService.CloseButtonVisible = true;
            this.tsConfigService.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsConfigService.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsConfigService.ForeColor = System.Drawing.Color.Black;
            this.tsConfigService.Location = new System.Drawing.Point(20, 20);
            this.tsConfigService.Name = "tsConfigService";
            this.tsConfigService.SelectedTab = this.tiConfigInterfaceService;
            this.tsConfigService.Size = new System.Drawing.Size(346, 23);
            this.tsConfigService.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsConfigService.TabIndex = 8;
            this.tsConfigService.Tabs.Add(this.tiConfigMaintenancePlan);
            this.tsConfigService.Tabs.Add(this.tiFeedbackContract);
            this.tsConfigService.Tabs.Add(this.tiEmpty);
            this.tsConfigService.Tabs.Add(this.tiConfigInterfaceService);
            this.tsConfigService.Tabs.Add(this.tiConfigCncServiceContract);
            this.tsConfigService.Text = "tabStrip4";
            this.tsConfigService.Visible = false;
            // tiConfigInterfaceService
            this.tiConfigInterfaceService.AttachedControl = this.pnlItfService;
            this.tiConfigInterfaceService.Name = "tiConfigInterfaceService";
            this.tiConfigInterfaceService.Text = "Interface microSp";
            // tiConfigMaintenancePlan
            this.tiConfigMaintenancePlan.AttachedControl = this.pnlConfigMaintenancePlan;
            this.tiConfigMaintenancePlan.Name = "tiConfigMaintenancePlan";
            this.tiConfigMaintenancePlan.Text = "Plan de maintenance";
            // tiFeedbackContract
            this.tiFeedbackContract.AttachedControl = this.pnlConfigFeedback;
            this.tiFeedbackContract.Name = "tiFeedbackContract";
            this.tiFeedbackContract.Text = "Base feedback";
            // tiEmpty
            this.tiEmpty.Name = "tiEmpty";
            this.tiEmpty.Text = "Vide";
            // tiConfigCncServiceContract
            this.tiConfigCncServiceContract.AttachedControl = this.pnlCncService;
            this.tiConfigCncServiceContract.Name = "tiConfigCncServiceContract";
            this.tiConfigCncServiceContract.Text = "Service site";
            // tiConfig
            this.tiConfig.AttachedControl = this.stcpConfig;
            this.tiConfig.GlobalItem = false;
            this.tiConfig.Icon = ((System.Drawing.Icon)(resources.GetObject("tiConfig.Icon")));
            this.tiConfig.Name = "tiConfig";
            this.tiConfig.Text = "Détail";
            // ps
            this.ps.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ps.Controls.Add(this.ipDiag);
            this.ps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ps.Location = new System.Drawing.Point(0, 46);
            this.ps.Name = "ps";
            this.ps.Padding = new System.Windows.Forms.Padding(20);
            this.ps.Size = new System.Drawing.Size(403, 570);
            this.ps.TabIndex = 1;
            this.ps.TabItem = this.tiDiag;
            // ipDiag
            this.ipDiag.BackgroundStyle.Class = "DotNetBarStrip";
            this.ipDiag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipDiag.ContainerControlProcessDialogKey = true;
            this.ipDiag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipDiag.DragDropSupport = true;
            this.ipDiag.Images = this.statusImages;
            this.ipDiag.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ipDiag.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ipDiag.Location = new System.Drawing.Point(20, 20);
            this.ipDiag.Name = "ipDiag";
            this.ipDiag.ReserveLeftSpace = false;
            this.ipDiag.ResizeItemsToFit = false;
            this.ipDiag.Size = new System.Drawing.Size(363, 530);
            this.ipDiag.TabIndex = 0;
            // tiDiag
            this.tiDiag.AttachedControl = this.ps;
            this.tiDiag.GlobalItem = false;
            this.tiDiag.Image = ((System.Drawing.Image)(resources.GetObject("tiDiag.Image")));
            this.tiDiag.Name = "tiDiag";
            this.tiDiag.Text = "Diagnostique";
            // stcpNewConfig
            this.stcpNewConfig.Controls.Add(this.pnlMainNewConfig);
            this.stcpNewConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpNewConfig.Location = new System.Drawing.Point(0, 46);
            this.stcpNewConfig.Name = "stcpNewConfig";
            this.stcpNewConfig.Size = new System.Drawing.Size(403, 570);
            this.stcpNewConfig.TabIndex = 0;
            this.stcpNewConfig.TabItem = this.tiNewConfig;
            // pnlMainNewConfig
            this.pnlMainNewConfig.AutoSize = true;
            this.pnlMainNewConfig.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMainNewConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMainNewConfig.Controls.Add(this.pnlBtnsNewConfig);
            this.pnlMainNewConfig.Controls.Add(this.pnlLicNewConfig);
            this.pnlMainNewConfig.Controls.Add(this.pnlDbParamsNewConfig);
            this.pnlMainNewConfig.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMainNewConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMainNewConfig.Location = new System.Drawing.Point(0, 0);
            this.pnlMainNewConfig.Name = "pnlMainNewConfig";
            this.pnlMainNewConfig.Size = new System.Drawing.Size(403, 215);
            this.pnlMainNewConfig.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMainNewConfig.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMainNewConfig.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMainNewConfig.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMainNewConfig.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMainNewConfig.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMainNewConfig.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMainNewConfig.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlMainNewConfig.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMainNewConfig.Style.GradientAngle = 90;
            this.pnlMainNewConfig.TabIndex = 34;
            // pnlBtnsNewConfig
            this.pnlBtnsNewConfig.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBtnsNewConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBtnsNewConfig.Controls.Add(this.btnUseThisBE);
            this.pnlBtnsNewConfig.Controls.Add(this.btnNewSendParam);
            this.pnlBtnsNewConfig.Controls.Add(this.btnNewCopyPlmValues);
            this.pnlBtnsNewConfig.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBtnsNewConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBtnsNewConfig.Location = new System.Drawing.Point(0, 155);
            this.pnlBtnsNewConfig.Name = "pnlBtnsNewConfig";
            this.pnlBtnsNewConfig.Size = new System.Drawing.Size(403, 60);
            this.pnlBtnsNewConfig.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBtnsNewConfig.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlBtnsNewConfig.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlBtnsNewConfig.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlBtnsNewConfig.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlBtnsNewConfig.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBtnsNewConfig.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBtnsNewConfig.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlBtnsNewConfig.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBtnsNewConfig.Style.GradientAngle = 90;
            this.pnlBtnsNewConfig.TabIndex = 32;
            // btnUseThisBE
            this.btnUseThisBE.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUseThisBE.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUseThisBE.Location = new System.Drawing.Point(133, 32);
            this.btnUseThisBE.Name = "btnUseThisBE";
            this.btnUseThisBE.Size = new System.Drawing.Size(196, 23);
            this.btnUseThisBE.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnUseThisBE.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnUseThisBECustom});
            this.btnUseThisBE.TabIndex = 39;
            this.btnUseThisBE.Text = "Utiliser valeur du Back-End (Recommandé)";
            // btnUseThisBECustom
            this.btnUseThisBECustom.GlobalItem = false;
            this.btnUseThisBECustom.Name = "btnUseThisBECustom";
            this.btnUseThisBECustom.Text = "Ne tenir compte que des valeurs personnalisées";
            // btnNewSendParam
            this.btnNewSendParam.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewSendParam.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNewSendParam.Location = new System.Drawing.Point(235, 3);
            this.btnNewSendParam.Name = "btnNewSendParam";
            this.btnNewSendParam.Size = new System.Drawing.Size(94, 23);
            this.btnNewSendParam.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNewSendParam.TabIndex = 38;
            this.btnNewSendParam.Text = "Envoyer";
            // btnNewCopyPlmValues
            this.btnNewCopyPlmValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewCopyPlmValues.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNewCopyPlmValues.Location = new System.Drawing.Point(133, 3);
            this.btnNewCopyPlmValues.Name = "btnNewCopyPlmValues";
            this.btnNewCopyPlmValues.Size = new System.Drawing.Size(94, 23);
            this.btnNewCopyPlmValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNewCopyPlmValues.TabIndex = 11;
            this.btnNewCopyPlmValues.Text = "Dupliquer Valeurs";
            // pnlLicNewConfig
            this.pnlLicNewConfig.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLicNewConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLicNewConfig.Controls.Add(this.labelX4);
            this.pnlLicNewConfig.Controls.Add(this.spcbNewLicServer);
            this.pnlLicNewConfig.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLicNewConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLicNewConfig.Location = new System.Drawing.Point(0, 123);
            this.pnlLicNewConfig.Name = "pnlLicNewConfig";
            this.pnlLicNewConfig.Size = new System.Drawing.Size(403, 32);
            this.pnlLicNewConfig.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLicNewConfig.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlLicNewConfig.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlLicNewConfig.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlLicNewConfig.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlLicNewConfig.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLicNewConfig.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLicNewConfig.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlLicNewConfig.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLicNewConfig.Style.GradientAngle = 90;
            this.pnlLicNewConfig.TabIndex = 30;
            // labelX4
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(6, 2);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(109, 23);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "Serveur de Licence :";
            // spcbNewLicServer
            this.spcbNewLicServer.DisplayMember = "Text";
            this.spcbNewLicServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbNewLicServer.ForeColor = System.Drawing.Color.Black;
            this.spcbNewLicServer.FormattingEnabled = true;
            this.spcbNewLicServer.ItemHeight = 14;
            this.spcbNewLicServer.Location = new System.Drawing.Point(133, 5);
            this.spcbNewLicServer.Name = "spcbNewLicServer";
            this.spcbNewLicServer.Size = new System.Drawing.Size(197, 20);
            this.spcbNewLicServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbNewLicServer.TabIndex = 12;
            // pnlDbParamsNewConfig
            this.pnlDbParamsNewConfig.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDbParamsNewConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDbParamsNewConfig.Controls.Add(this.sptbNewDbPassword);
            this.pnlDbParamsNewConfig.Controls.Add(this.sptbNewDbUser);
            this.pnlDbParamsNewConfig.Controls.Add(this.labelX27);
            this.pnlDbParamsNewConfig.Controls.Add(this.labelX2);
            this.pnlDbParamsNewConfig.Controls.Add(this.labelX29);
            this.pnlDbParamsNewConfig.Controls.Add(this.dbccNew);
            this.pnlDbParamsNewConfig.Controls.Add(this.labelX30);
            this.pnlDbParamsNewConfig.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDbParamsNewConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDbParamsNewConfig.Location = new System.Drawing.Point(0, 0);
            this.pnlDbParamsNewConfig.Name = "pnlDbParamsNewConfig";
            this.pnlDbParamsNewConfig.Size = new System.Drawing.Size(403, 123);
            this.pnlDbParamsNewConfig.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDbParamsNewConfig.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlDbParamsNewConfig.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlDbParamsNewConfig.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlDbParamsNewConfig.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlDbParamsNewConfig.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDbParamsNewConfig.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDbParamsNewConfig.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlDbParamsNewConfig.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDbParamsNewConfig.Style.GradientAngle = 90;
            this.pnlDbParamsNewConfig.TabIndex = 31;
            // sptbNewDbPassword
            this.sptbNewDbPassword.Border.Class = "TextBoxBorder";
            this.sptbNewDbPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbNewDbPassword.DisabledBackColor = System.Drawing.Color.White;
            this.sptbNewDbPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbNewDbPassword.FocusHighlightEnabled = true;
            this.sptbNewDbPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sptbNewDbPassword.Location = new System.Drawing.Point(133, 100);
            this.sptbNewDbPassword.Name = "sptbNewDbPassword";
            this.sptbNewDbPassword.PasswordChar = '•';
            this.sptbNewDbPassword.PreventEnterBeep = true;
            this.sptbNewDbPassword.Size = new System.Drawing.Size(197, 20);
            this.sptbNewDbPassword.TabIndex = 32;
            // sptbNewDbUser
            this.sptbNewDbUser.Border.Class = "TextBoxBorder";
            this.sptbNewDbUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sptbNewDbUser.DisabledBackColor = System.Drawing.Color.White;
            this.sptbNewDbUser.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.sptbNewDbUser.FocusHighlightEnabled = true;
            this.sptbNewDbUser.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sptbNewDbUser.Location = new System.Drawing.Point(133, 72);
            this.sptbNewDbUser.Name = "sptbNewDbUser";
            this.sptbNewDbUser.PreventEnterBeep = true;
            this.sptbNewDbUser.Size = new System.Drawing.Size(197, 20);
            this.sptbNewDbUser.TabIndex = 31;
            // labelX27
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.Location = new System.Drawing.Point(6, 97);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(109, 23);
            this.labelX27.TabIndex = 12;
            this.labelX27.Text = "Label mot de passe :";
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(6, 68);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(109, 23);
            this.labelX2.TabIndex = 11;
            this.labelX2.Text = "Label utilisateur :";
            // labelX29
            this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX29.Location = new System.Drawing.Point(6, 8);
            this.labelX29.Name = "labelX29";
            this.labelX29.Size = new System.Drawing.Size(109, 23);
            this.labelX29.TabIndex = 0;
            this.labelX29.Text = "Base de données :";
            // dbccNew
            this.dbccNew.AllowNewDb = false;
            this.dbccNew.DatabaseName = "";
            this.dbccNew.Location = new System.Drawing.Point(130, 7);
            this.dbccNew.Name = "dbccNew";
            this.dbccNew.PassWord = null;
            this.dbccNew.Size = new System.Drawing.Size(207, 59);
            this.dbccNew.TabIndex = 10;
            this.dbccNew.UserName = null;
            // labelX30
            this.labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX30.Location = new System.Drawing.Point(6, 39);
            this.labelX30.Name = "labelX30";
            this.labelX30.Size = new System.Drawing.Size(109, 23);
            this.labelX30.TabIndex = 1;
            this.labelX30.Text = "Nom d\'hôte (serveur) :";
            // tiNewConfig
            this.tiNewConfig.AttachedControl = this.stcpNewConfig;
            this.tiNewConfig.GlobalItem = false;
            this.tiNewConfig.Icon = ((System.Drawing.Icon)(resources.GetObject("tiNewConfig.Icon")));
            this.tiNewConfig.Name = "tiNewConfig";
            this.tiNewConfig.Text = "Nouveau";
            // splitter1
            this.splitter1.Location = new System.Drawing.Point(293, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 616);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // tsServicesMain
            this.tsServicesMain.AutoSelectAttachedControl = true;
            this.tsServicesMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsServicesMain.CanReorderTabs = true;
            this.tsServicesMain.CloseButtonVisible = false;
            this.tsServicesMain.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsServicesMain.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsServicesMain.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsServicesMain.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsServicesMain.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsServicesMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsServicesMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsServicesMain.ForeColor = System.Drawing.Color.Black;
            this.tsServicesMain.Location = new System.Drawing.Point(1, 1);
            this.tsServicesMain.Name = "tsServicesMain";
            this.tsServicesMain.SelectedTab = this.tiServicesGeneral;
            this.tsServicesMain.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsServicesMain.Size = new System.Drawing.Size(1056, 23);
            this.tsServicesMain.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsServicesMain.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tsServicesMain.TabIndex = 5;
            this.tsServicesMain.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFixed;
            this.tsServicesMain.Tabs.Add(this.tiServicesGeneral);
            this.tsServicesMain.Tabs.Add(this.tiServicesLocal);
            this.tsServicesMain.Tabs.Add(this.tiMessagerie);
            // tiServicesGeneral
            this.tiServicesGeneral.AttachedControl = this.pnlGeneral;
            this.tiServicesGeneral.Name = "tiServicesGeneral";
            this.tiServicesGeneral.Text = "Général";
            // tiServicesLocal
            this.tiServicesLocal.AttachedControl = this.pnlLocal;
            this.tiServicesLocal.Name = "tiServicesLocal";
            this.tiServicesLocal.Text = "Depuis le poste Local";
            // pnlLocal
            this.pnlLocal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLocal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLocal.Controls.Add(this.btnRefreshLocal);
            this.pnlLocal.Controls.Add(this.sgServiceApps);
            this.pnlLocal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLocal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocal.Location = new System.Drawing.Point(1, 24);
            this.pnlLocal.Name = "pnlLocal";
            this.pnlLocal.Size = new System.Drawing.Size(1056, 616);
            this.pnlLocal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLocal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLocal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLocal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLocal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLocal.Style.GradientAngle = 90;
            this.pnlLocal.TabIndex = 6;
            // btnRefreshLocal
            this.btnRefreshLocal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRefreshLocal.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRefreshLocal.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshLocal.Image")));
            this.btnRefreshLocal.Location = new System.Drawing.Point(3, 2);
            this.btnRefreshLocal.Name = "btnRefreshLocal";
            this.btnRefreshLocal.Size = new System.Drawing.Size(23, 22);
            this.btnRefreshLocal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRefreshLocal.TabIndex = 3;
            // sgServiceApps
            this.sgServiceApps.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.sgServiceApps.Dock = System.Windows.Forms.DockStyle.Left;
            this.sgServiceApps.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.sgServiceApps.ForeColor = System.Drawing.Color.Black;
            this.sgServiceApps.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.sgServiceApps.Location = new System.Drawing.Point(0, 0);
            this.sgServiceApps.Name = "sgServiceApps";
            this.sgServiceApps.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.sgServiceApps.PrimaryGrid.AutoGenerateColumns = false;
            this.sgServiceApps.PrimaryGrid.Caption.AllowSelection = false;
            this.sgServiceApps.PrimaryGrid.Caption.RowHeight = 27;
            ((DevComponents.DotNetBar.SuperGrid.GridTextRow)(this.sgServiceApps.PrimaryGrid.Caption)).Text = "";
            this.sgServiceApps.PrimaryGrid.ColumnDragBehavior = DevComponents.DotNetBar.SuperGrid.ColumnDragBehavior.None;
            this.sgServiceApps.PrimaryGrid.ColumnGroupHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            this.sgServiceApps.PrimaryGrid.MultiSelect = false;
            this.sgServiceApps.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;
            this.sgServiceApps.Size = new System.Drawing.Size(885, 616);
            this.sgServiceApps.TabIndex = 2;
            this.sgServiceApps.Text = "superGridControl1";
            // tiMessagerie
            this.tiMessagerie.AttachedControl = this.pnMessagerie;
            this.tiMessagerie.Name = "tiMessagerie";
            this.tiMessagerie.Text = "File de messages";
            // pnMessagerie
            this.pnMessagerie.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnMessagerie.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnMessagerie.Controls.Add(this.gpActiver);
            this.pnMessagerie.Controls.Add(this.gpMessagerieConfig);
            this.pnMessagerie.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnMessagerie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMessagerie.Location = new System.Drawing.Point(1, 24);
            this.pnMessagerie.Name = "pnMessagerie";
            this.pnMessagerie.Size = new System.Drawing.Size(1056, 616);
            this.pnMessagerie.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnMessagerie.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnMessagerie.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnMessagerie.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnMessagerie.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnMessagerie.Style.GradientAngle = 90;
            this.pnMessagerie.TabIndex = 16;
            // gpActiver
            this.gpActiver.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpActiver.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpActiver.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpActiver.Controls.Add(this.btnResetRabbit);
            this.gpActiver.Controls.Add(this.btnResetServerName);
            this.gpActiver.Controls.Add(this.txRabbitServerName);
            this.gpActiver.Controls.Add(this.lblRabbitOptionInstalled);
            this.gpActiver.Controls.Add(this.btnRabbitInstall);
            this.gpActiver.Controls.Add(this.lblRabbitOptionEnabled);
            this.gpActiver.Controls.Add(this.btnRabbitDeploy);
            this.gpActiver.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpActiver.Location = new System.Drawing.Point(22, 17);
            this.gpActiver.Name = "gpActiver";
            this.gpActiver.Size = new System.Drawing.Size(501, 192);
            this.gpActiver.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpActiver.Style.BackColorGradientAngle = 90;
            this.gpActiver.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpActiver.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActiver.Style.BorderBottomWidth = 1;
            this.gpActiver.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpActiver.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActiver.Style.BorderLeftWidth = 1;
            this.gpActiver.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActiver.Style.BorderRightWidth = 1;
            this.gpActiver.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActiver.Style.BorderTopWidth = 1;
            this.gpActiver.Style.CornerDiameter = 4;
            this.gpActiver.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpActiver.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpActiver.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpActiver.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpActiver.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpActiver.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpActiver.TabIndex = 20;
            this.gpActiver.Text = "Installer";
            // btnResetRabbit
            this.btnResetRabbit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnResetRabbit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnResetRabbit.Location = new System.Drawing.Point(387, 130);
            this.btnResetRabbit.Name = "btnResetRabbit";
            this.btnResetRabbit.Size = new System.Drawing.Size(102, 22);
            this.btnResetRabbit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnResetRabbit.TabIndex = 24;
            this.btnResetRabbit.Text = "Demarrer Admin";
            this.btnResetRabbit.Visible = false;
            // btnResetServerName
            this.btnResetServerName.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnResetServerName.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnResetServerName.Enabled = false;
            this.btnResetServerName.Location = new System.Drawing.Point(387, 7);
            this.btnResetServerName.Name = "btnResetServerName";
            this.btnResetServerName.Size = new System.Drawing.Size(102, 23);
            this.btnResetServerName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnResetServerName.TabIndex = 23;
            this.btnResetServerName.Text = "Activer";
            // txRabbitServerName
            this.txRabbitServerName.Border.Class = "TextBoxBorder";
            this.txRabbitServerName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txRabbitServerName.DisabledBackColor = System.Drawing.Color.White;
            this.txRabbitServerName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txRabbitServerName.FocusHighlightEnabled = true;
            this.txRabbitServerName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txRabbitServerName.Location = new System.Drawing.Point(19, 8);
            this.txRabbitServerName.Name = "txRabbitServerName";
            this.txRabbitServerName.PreventEnterBeep = true;
            this.txRabbitServerName.Size = new System.Drawing.Size(340, 20);
            this.txRabbitServerName.TabIndex = 0;
            // lblRabbitOptionInstalled
            this.lblRabbitOptionInstalled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitOptionInstalled.Image = ((System.Drawing.Image)(resources.GetObject("lblRabbitOptionInstalled.Image")));
            this.lblRabbitOptionInstalled.Location = new System.Drawing.Point(19, 43);
            this.lblRabbitOptionInstalled.Name = "lblRabbitOptionInstalled";
            this.lblRabbitOptionInstalled.Size = new System.Drawing.Size(264, 23);
            this.lblRabbitOptionInstalled.TabIndex = 2;
            this.lblRabbitOptionInstalled.Text = "Service Messagerie installé";
            // btnRabbitInstall
            this.btnRabbitInstall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRabbitInstall.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRabbitInstall.Location = new System.Drawing.Point(19, 71);
            this.btnRabbitInstall.Name = "btnRabbitInstall";
            this.btnRabbitInstall.Size = new System.Drawing.Size(340, 24);
            this.btnRabbitInstall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRabbitInstall.TabIndex = 1;
            this.btnRabbitInstall.Text = "Installer le service messagerie";
            // lblRabbitOptionEnabled
            this.lblRabbitOptionEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitOptionEnabled.Image = ((System.Drawing.Image)(resources.GetObject("lblRabbitOptionEnabled.Image")));
            this.lblRabbitOptionEnabled.Location = new System.Drawing.Point(19, 102);
            this.lblRabbitOptionEnabled.Name = "lblRabbitOptionEnabled";
            this.lblRabbitOptionEnabled.Size = new System.Drawing.Size(264, 23);
            this.lblRabbitOptionEnabled.TabIndex = 0;
            this.lblRabbitOptionEnabled.Text = "Messagerie désactivée";
            // btnRabbitDeploy
            this.btnRabbitDeploy.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRabbitDeploy.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRabbitDeploy.Location = new System.Drawing.Point(19, 130);
            this.btnRabbitDeploy.Name = "btnRabbitDeploy";
            this.btnRabbitDeploy.Size = new System.Drawing.Size(340, 24);
            this.btnRabbitDeploy.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRabbitDeploy.TabIndex = 2;
            this.btnRabbitDeploy.Text = "Mettre en place le service messagerie";
            // gpMessagerieConfig
            this.gpMessagerieConfig.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpMessagerieConfig.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMessagerieConfig.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMessagerieConfig.Controls.Add(this.lblRabbitUsersReadyValue);
            this.gpMessagerieConfig.Controls.Add(this.lblRabbitServiceRunningValue);
            this.gpMessagerieConfig.Controls.Add(this.lblRabbitVersionValue);
            this.gpMessagerieConfig.Controls.Add(this.lblServerEditionValue);
            this.gpMessagerieConfig.Controls.Add(this.lblServerNameValue);
            this.gpMessagerieConfig.Controls.Add(this.btnAdmin);
            this.gpMessagerieConfig.Controls.Add(this.lblServerName);
            this.gpMessagerieConfig.Controls.Add(this.lblRabbitVersion);
            this.gpMessagerieConfig.Controls.Add(this.lblRabbitUsersReady);
            this.gpMessagerieConfig.Controls.Add(this.lblServerEdition);
            this.gpMessagerieConfig.Controls.Add(this.lblRabbitServiceRunning);
            this.gpMessagerieConfig.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMessagerieConfig.Location = new System.Drawing.Point(22, 215);
            this.gpMessagerieConfig.Name = "gpMessagerieConfig";
            this.gpMessagerieConfig.Size = new System.Drawing.Size(501, 189);
            this.gpMessagerieConfig.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMessagerieConfig.Style.BackColorGradientAngle = 90;
            this.gpMessagerieConfig.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMessagerieConfig.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessagerieConfig.Style.BorderBottomWidth = 1;
            this.gpMessagerieConfig.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMessagerieConfig.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessagerieConfig.Style.BorderLeftWidth = 1;
            this.gpMessagerieConfig.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessagerieConfig.Style.BorderRightWidth = 1;
            this.gpMessagerieConfig.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessagerieConfig.Style.BorderTopWidth = 1;
            this.gpMessagerieConfig.Style.CornerDiameter = 4;
            this.gpMessagerieConfig.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMessagerieConfig.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMessagerieConfig.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMessagerieConfig.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMessagerieConfig.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMessagerieConfig.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMessagerieConfig.TabIndex = 19;
            this.gpMessagerieConfig.Text = "Configurer";
            // lblRabbitUsersReadyValue
            this.lblRabbitUsersReadyValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitUsersReadyValue.Location = new System.Drawing.Point(169, 94);
            this.lblRabbitUsersReadyValue.Name = "lblRabbitUsersReadyValue";
            this.lblRabbitUsersReadyValue.Size = new System.Drawing.Size(190, 23);
            this.lblRabbitUsersReadyValue.TabIndex = 10;
            // lblRabbitServiceRunningValue
            this.lblRabbitServiceRunningValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitServiceRunningValue.Location = new System.Drawing.Point(169, 72);
            this.lblRabbitServiceRunningValue.Name = "lblRabbitServiceRunningValue";
            this.lblRabbitServiceRunningValue.Size = new System.Drawing.Size(190, 23);
            this.lblRabbitServiceRunningValue.TabIndex = 9;
            // lblRabbitVersionValue
            this.lblRabbitVersionValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitVersionValue.Location = new System.Drawing.Point(169, 49);
            this.lblRabbitVersionValue.Name = "lblRabbitVersionValue";
            this.lblRabbitVersionValue.Size = new System.Drawing.Size(190, 23);
            this.lblRabbitVersionValue.TabIndex = 8;
            // lblServerEditionValue
            this.lblServerEditionValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServerEditionValue.Location = new System.Drawing.Point(169, 26);
            this.lblServerEditionValue.Name = "lblServerEditionValue";
            this.lblServerEditionValue.Size = new System.Drawing.Size(190, 23);
            this.lblServerEditionValue.TabIndex = 7;
            // lblServerNameValue
            this.lblServerNameValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServerNameValue.Location = new System.Drawing.Point(169, 3);
            this.lblServerNameValue.Name = "lblServerNameValue";
            this.lblServerNameValue.Size = new System.Drawing.Size(190, 23);
            this.lblServerNameValue.TabIndex = 6;
            // btnAdmin
            this.btnAdmin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdmin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdmin.Image = global::Jalvavel.Forms.Data.Properties.Resources.rabbitmq;
            this.btnAdmin.Location = new System.Drawing.Point(19, 123);
            this.btnAdmin.Name = "btnAdmin";
            this.btnAdmin.Size = new System.Drawing.Size(340, 39);
            this.btnAdmin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdmin.TabIndex = 0;
            this.btnAdmin.Text = "Administrateur";
            this.btnAdmin.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            // lblServerName
            this.lblServerName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServerName.Image = ((System.Drawing.Image)(resources.GetObject("lblServerName.Image")));
            this.lblServerName.Location = new System.Drawing.Point(19, 3);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(144, 23);
            this.lblServerName.TabIndex = 5;
            this.lblServerName.Text = "Pas de connection serveur.";
            // lblRabbitVersion
            this.lblRabbitVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitVersion.Image = ((System.Drawing.Image)(resources.GetObject("lblRabbitVersion.Image")));
            this.lblRabbitVersion.Location = new System.Drawing.Point(19, 49);
            this.lblRabbitVersion.Name = "lblRabbitVersion";
            this.lblRabbitVersion.Size = new System.Drawing.Size(117, 23);
            this.lblRabbitVersion.TabIndex = 4;
            this.lblRabbitVersion.Text = "Version : ";
            // lblRabbitUsersReady
            this.lblRabbitUsersReady.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitUsersReady.Image = ((System.Drawing.Image)(resources.GetObject("lblRabbitUsersReady.Image")));
            this.lblRabbitUsersReady.Location = new System.Drawing.Point(19, 95);
            this.lblRabbitUsersReady.Name = "lblRabbitUsersReady";
            this.lblRabbitUsersReady.Size = new System.Drawing.Size(117, 23);
            this.lblRabbitUsersReady.TabIndex = 3;
            this.lblRabbitUsersReady.Text = "Utilisateurs prêts :";
            // lblServerEdition
            this.lblServerEdition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServerEdition.Image = ((System.Drawing.Image)(resources.GetObject("lblServerEdition.Image")));
            this.lblServerEdition.Location = new System.Drawing.Point(19, 26);
            this.lblServerEdition.Name = "lblServerEdition";
            this.lblServerEdition.Size = new System.Drawing.Size(117, 23);
            this.lblServerEdition.TabIndex = 2;
            this.lblServerEdition.Text = "Edition du serveur :";
            // lblRabbitServiceRunning
            this.lblRabbitServiceRunning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRabbitServiceRunning.Image = ((System.Drawing.Image)(resources.GetObject("lblRabbitServiceRunning.Image")));
            this.lblRabbitServiceRunning.Location = new System.Drawing.Point(19, 72);
            this.lblRabbitServiceRunning.Name = "lblRabbitServiceRunning";
            this.lblRabbitServiceRunning.Size = new System.Drawing.Size(117, 23);
            this.lblRabbitServiceRunning.TabIndex = 1;
            this.lblRabbitServiceRunning.Text = "Service démarré :";
            // ilColHeaders
            this.ilColHeaders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilColHeaders.ImageStream")));
            this.ilColHeaders.TransparentColor = System.Drawing.Color.Transparent;
            this.ilColHeaders.Images.SetKeyName(0, "BreadCrumbCollapsed.gif");
            this.ilColHeaders.Images.SetKeyName(1, "BreadCrumbSeparator.gif");
            // controlContainerItem1
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "ccMBTreeview";
            // controlContainerItem2
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "ContentForm";
            // bsServiceAppList
            this.bsServiceAppList.DataSource = typeof(TeldaRia.ServicesDescriptionList);
            // btnApiConfig
            this.btnApiConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnApiConfig.Image")));
            this.btnApiConfig.Name = "btnApiConfig";
            this.btnApiConfig.Text = "Configuration API";
            // btnBuildCertificate
            this.btnBuildCertificate.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBuildCertificate.Icon")));
            this.btnBuildCertificate.Name = "btnBuildCertificate";
            this.btnBuildCertificate.Text = "Générateur Certificat";
            // FormServices
            this.HelpId = 178;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormServices";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Collapsed;
            this.Size = new System.Drawing.Size(1058, 684);
            this.Titre = "Service";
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
            ((System.ComponentModel.ISupportInitialize)(this.slvServices.WorkingArea)).EndInit();
            this.pnlConfigMaintenancePlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiMaxBackupDays)).EndInit();
            this.pnlConfigBase.ResumeLayout(false);
            this.pnlConfigBase.PerformLayout();
            this.pnlRecurrence.ResumeLayout(false);
            this.pnlWeekRecurrence.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiWeekRecurrenceHour)).EndInit();
            this.pnlMinutesRecurrence.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiRecIntv)).EndInit();
            this.pnlRecurrenceType.ResumeLayout(false);
            this.pnlConfigConnection.ResumeLayout(false);
            this.pnlPlmValue.ResumeLayout(false);
            this.pnlLicenceServer.ResumeLayout(false);
            this.pnlDataBase.ResumeLayout(false);
            this.pnlRefresh3DBG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsR3DStatusResp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diStart)).EndInit();
            this.pnlRefresh3DTitle.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stcServiceDetails)).EndInit();
            this.stcServiceDetails.ResumeLayout(false);
            this.stcpConfig.ResumeLayout(false);
            this.stcpConfig.PerformLayout();
            this.pnlCncService.ResumeLayout(false);
            this.pnlItfService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advInterfaceServiceTree)).EndInit();
            this.pnlConfigFeedback.ResumeLayout(false);
            this.pnlConfigTop.ResumeLayout(false);
            this.ps.ResumeLayout(false);
            this.stcpNewConfig.ResumeLayout(false);
            this.stcpNewConfig.PerformLayout();
            this.pnlMainNewConfig.ResumeLayout(false);
            this.pnlBtnsNewConfig.ResumeLayout(false);
            this.pnlLicNewConfig.ResumeLayout(false);
            this.pnlDbParamsNewConfig.ResumeLayout(false);
            this.pnlLocal.ResumeLayout(false);
            this.pnMessagerie.ResumeLayout(false);
            this.gpActiver.ResumeLayout(false);
            this.gpMessagerieConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsServiceAppList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        // The other designer fields are declared once, in FormServices.cs (it held the same ones).

        #region Controles AdvTab Config
        private LabelX lblPlanBackupPath;
        private LabelX lblRecintv;
        private LabelX lblMaxBackupDays;
        private PanelEx pnlConfigConnection;

        #endregion
        #region Controls Config CNC
        #endregion Controles AdvTab Config
        #region Controle Messagerie
      
        #endregion Controle Messagerie

        private DevComponents.AdvTree.NodeConnector nodeConnector2;

        
        private SuperTabControlPanel ps;
    }
}
