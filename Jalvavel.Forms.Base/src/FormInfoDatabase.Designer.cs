namespace Jalvavel.Forms.Base
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormInfoDatabase : Jalvavel.Forms.Data.FormStandard
    {
        public FormInfoDatabase()
        {
            InitializeComponent();
        }

        //Form remplace la méthode Dispose pour nettoyer la liste des composants.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInfoDatabase));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiAdministration = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiInformation = new DevComponents.DotNetBar.TabItem(this.components);
            this.gpInformation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblCurrentServer = new DevComponents.DotNetBar.LabelX();
            this.tbCurrentServer = new ElnoRa.SPTextBox();
            this.lblSizeTemporaryTable = new DevComponents.DotNetBar.LabelX();
            this.lblStatOld = new DevComponents.DotNetBar.LabelX();
            this.dgvInfoBase = new ElnoRa.SP_DataGridView();
            this.tbDatabaseSize = new ElnoRa.SPTextBox();
            this.tbDatabase = new ElnoRa.SPTextBox();
            this.tbServer = new ElnoRa.SPTextBox();
            this.tbEdition = new ElnoRa.SPTextBox();
            this.lblEdition = new DevComponents.DotNetBar.LabelX();
            this.pgbExpress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblDatabaseSize = new DevComponents.DotNetBar.LabelX();
            this.lblDatabase = new DevComponents.DotNetBar.LabelX();
            this.lblServer = new DevComponents.DotNetBar.LabelX();
            this.tbVersion = new ElnoRa.SPTextBox();
            this.lblVersion = new DevComponents.DotNetBar.LabelX();
            this.pnlAdministration = new DevComponents.DotNetBar.PanelEx();
            this.gpUpdates = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnFetchLicenseUpdate = new DevComponents.DotNetBar.ButtonX();
            this.advModules = new ElnoRa.SpTreeView();
            this.chModule = new DevComponents.AdvTree.ColumnHeader();
            this.chVersion = new DevComponents.AdvTree.ColumnHeader();
            this.chDate = new DevComponents.AdvTree.ColumnHeader();
            this.esModuleNode = new DevComponents.DotNetBar.ElementStyle();
            this.btnClearAndUpdateUsedModule = new DevComponents.DotNetBar.ButtonX();
            this.gpActions = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnDeleteRevision = new DevComponents.DotNetBar.ButtonX();
            this.btnActivateCLR = new DevComponents.DotNetBar.ButtonX();
            this.btnUpdateTrad = new DevComponents.DotNetBar.ButtonX();
            this.btnShrinkLogFile = new DevComponents.DotNetBar.ButtonX();
            this.btnShrinkDb = new DevComponents.DotNetBar.ButtonX();
            this.btnReindex = new DevComponents.DotNetBar.ButtonX();
            this.btnTruncateTemporaryTable = new DevComponents.DotNetBar.ButtonX();
            this.ilFilestreamState = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlAdministration.SuspendLayout();
            this.gpUpdates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advModules)).BeginInit();
            this.gpActions.SuspendLayout();
            this.gpInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfoBase)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(881, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlAdministration);
            this.pnlPrincipal.Controls.Add(this.gpInformation);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 477);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 520);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 520);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(881, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 520);
            this.dockSiteBottom.Size = new System.Drawing.Size(881, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 520);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(881, 0);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(881, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 520);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(881, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 520);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(881, 0);
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tsGeneral.SelectedTab = this.tiAdministration;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(841, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 18;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiInformation);
            this.tsGeneral.Tabs.Add(this.tiAdministration);
            // 
            // tiAdministration
            // 
            this.tiAdministration.AttachedControl = this.pnlAdministration;
            this.tiAdministration.Name = "tiAdministration";
            this.tiAdministration.Text = "Actions";
            // 
            // tiInformation
            // 
            this.tiInformation.AttachedControl = this.gpInformation;
            this.tiInformation.Name = "tiInformation";
            this.tiInformation.Text = "Base de données";
            // 
            // gpInformation
            // 
            this.gpInformation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpInformation.Controls.Add(this.lblCurrentServer);
            this.gpInformation.Controls.Add(this.tbCurrentServer);
            this.gpInformation.Controls.Add(this.lblSizeTemporaryTable);
            this.gpInformation.Controls.Add(this.lblStatOld);
            this.gpInformation.Controls.Add(this.dgvInfoBase);
            this.gpInformation.Controls.Add(this.tbDatabaseSize);
            this.gpInformation.Controls.Add(this.tbDatabase);
            this.gpInformation.Controls.Add(this.tbServer);
            this.gpInformation.Controls.Add(this.tbEdition);
            this.gpInformation.Controls.Add(this.lblEdition);
            this.gpInformation.Controls.Add(this.pgbExpress);
            this.gpInformation.Controls.Add(this.lblDatabaseSize);
            this.gpInformation.Controls.Add(this.lblDatabase);
            this.gpInformation.Controls.Add(this.lblServer);
            this.gpInformation.Controls.Add(this.tbVersion);
            this.gpInformation.Controls.Add(this.lblVersion);
            this.gpInformation.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpInformation.Location = new System.Drawing.Point(20, 47);
            this.gpInformation.Name = "gpInformation";
            this.gpInformation.Size = new System.Drawing.Size(841, 410);
            this.gpInformation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpInformation.Style.BackColorGradientAngle = 90;
            this.gpInformation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpInformation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInformation.Style.BorderBottomWidth = 1;
            this.gpInformation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpInformation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInformation.Style.BorderLeftWidth = 1;
            this.gpInformation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpInformation.Style.BorderRightWidth = 1;
            this.gpInformation.Style.BorderTopWidth = 1;
            this.gpInformation.Style.CornerDiameter = 4;
            this.gpInformation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpInformation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpInformation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpInformation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpInformation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpInformation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpInformation.TabIndex = 19;
            // 
            // lblCurrentServer
            // 
            this.lblCurrentServer.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentServer.Location = new System.Drawing.Point(6, 130);
            this.lblCurrentServer.Name = "lblCurrentServer";
            this.lblCurrentServer.Size = new System.Drawing.Size(121, 23);
            this.lblCurrentServer.TabIndex = 8;
            this.lblCurrentServer.Text = "Serveur sqlexpress";
            // 
            // tbCurrentServer
            // 
            this.tbCurrentServer.Border.Class = "TextBoxBorder";
            this.tbCurrentServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCurrentServer.DisabledBackColor = System.Drawing.Color.White;
            this.tbCurrentServer.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbCurrentServer.FocusHighlightEnabled = true;
            this.tbCurrentServer.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentServer.Location = new System.Drawing.Point(133, 130);
            this.tbCurrentServer.Name = "tbCurrentServer";
            this.tbCurrentServer.ReadOnly = true;
            this.tbCurrentServer.Size = new System.Drawing.Size(227, 20);
            this.tbCurrentServer.TabIndex = 9;
            this.tbCurrentServer.TabStop = false;
            // 
            // lblSizeTemporaryTable
            // 
            this.lblSizeTemporaryTable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSizeTemporaryTable.Location = new System.Drawing.Point(6, 347);
            this.lblSizeTemporaryTable.Name = "lblSizeTemporaryTable";
            this.lblSizeTemporaryTable.Size = new System.Drawing.Size(565, 23);
            this.lblSizeTemporaryTable.TabIndex = 15;
            // 
            // lblStatOld
            // 
            this.lblStatOld.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatOld.Location = new System.Drawing.Point(6, 318);
            this.lblStatOld.Name = "lblStatOld";
            this.lblStatOld.Size = new System.Drawing.Size(536, 23);
            this.lblStatOld.TabIndex = 14;
            // 
            // dgvInfoBase
            // 
            this.dgvInfoBase.AllowExpandButtons = false;
            this.dgvInfoBase.AllowUserToAddRows = false;
            this.dgvInfoBase.AllowUserToChangeEditGrid = true;
            this.dgvInfoBase.AllowUserToDeleteRows = false;
            this.dgvInfoBase.AllowUserToResizeColumns = true;
            this.dgvInfoBase.AllowUserToResizeRows = true;
            this.dgvInfoBase.AutoGenerateColumns = true;
            this.dgvInfoBase.BackgroundColor = System.Drawing.Color.White;
            this.dgvInfoBase.CanEditGrid = false;
            this.dgvInfoBase.CanShowToolBar = true;
            this.dgvInfoBase.ColumnHeaderVisible = true;
            this.dgvInfoBase.DataMember = "";
            this.dgvInfoBase.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInfoBase.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInfoBase.EditGrid = false;
            this.dgvInfoBase.EnableButtonNewInBar = true;
            this.dgvInfoBase.EnableButtonSupprInBar = true;
            this.dgvInfoBase.EnableWaitAnim = false;
            this.dgvInfoBase.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvInfoBase.Location = new System.Drawing.Point(38, 192);
            this.dgvInfoBase.ManualConfigMode = false;
            this.dgvInfoBase.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvInfoBase.MultiSelect = true;
            this.dgvInfoBase.Name = "dgvInfoBase";
            this.dgvInfoBase.OverridedParent = null;
            this.dgvInfoBase.RowHeadersVisible = true;
            this.dgvInfoBase.SaveConfig = false;
            this.dgvInfoBase.ShowColumnContextMenu = true;
            this.dgvInfoBase.ShowToolBar = false;
            this.dgvInfoBase.Size = new System.Drawing.Size(644, 115);
            this.dgvInfoBase.SortString = null;
            this.dgvInfoBase.StringAlphaNumeric = true;
            this.dgvInfoBase.SupportFiltering = false;
            this.dgvInfoBase.SupportMove = false;
            this.dgvInfoBase.TabIndex = 13;
            this.dgvInfoBase.TabStop = false;
            this.dgvInfoBase.TradContext = 0;
            this.dgvInfoBase.VirtualMode = false;
            // 
            // tbDatabaseSize
            // 
            this.tbDatabaseSize.Border.Class = "TextBoxBorder";
            this.tbDatabaseSize.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatabaseSize.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatabaseSize.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatabaseSize.FocusHighlightEnabled = true;
            this.tbDatabaseSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatabaseSize.Location = new System.Drawing.Point(133, 163);
            this.tbDatabaseSize.Name = "tbDatabaseSize";
            this.tbDatabaseSize.ReadOnly = true;
            this.tbDatabaseSize.Size = new System.Drawing.Size(96, 20);
            this.tbDatabaseSize.TabIndex = 11;
            this.tbDatabaseSize.TabStop = false;
            // 
            // tbDatabase
            // 
            this.tbDatabase.Border.Class = "TextBoxBorder";
            this.tbDatabase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatabase.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatabase.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatabase.FocusHighlightEnabled = true;
            this.tbDatabase.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatabase.Location = new System.Drawing.Point(133, 100);
            this.tbDatabase.Name = "tbDatabase";
            this.tbDatabase.ReadOnly = true;
            this.tbDatabase.Size = new System.Drawing.Size(227, 20);
            this.tbDatabase.TabIndex = 7;
            this.tbDatabase.TabStop = false;
            // 
            // tbServer
            // 
            this.tbServer.Border.Class = "TextBoxBorder";
            this.tbServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbServer.DisabledBackColor = System.Drawing.Color.White;
            this.tbServer.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbServer.FocusHighlightEnabled = true;
            this.tbServer.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbServer.Location = new System.Drawing.Point(133, 70);
            this.tbServer.Name = "tbServer";
            this.tbServer.ReadOnly = true;
            this.tbServer.Size = new System.Drawing.Size(227, 20);
            this.tbServer.TabIndex = 5;
            this.tbServer.TabStop = false;
            // 
            // tbEdition
            // 
            this.tbEdition.Border.Class = "TextBoxBorder";
            this.tbEdition.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbEdition.DisabledBackColor = System.Drawing.Color.White;
            this.tbEdition.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbEdition.FocusHighlightEnabled = true;
            this.tbEdition.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEdition.Location = new System.Drawing.Point(133, 10);
            this.tbEdition.Name = "tbEdition";
            this.tbEdition.ReadOnly = true;
            this.tbEdition.Size = new System.Drawing.Size(227, 20);
            this.tbEdition.TabIndex = 1;
            this.tbEdition.TabStop = false;
            // 
            // lblEdition
            // 
            this.lblEdition.BackColor = System.Drawing.Color.Transparent;
            this.lblEdition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEdition.Location = new System.Drawing.Point(6, 9);
            this.lblEdition.Name = "lblEdition";
            this.lblEdition.Size = new System.Drawing.Size(121, 23);
            this.lblEdition.TabIndex = 0;
            this.lblEdition.Text = "Edition";
            // 
            // pgbExpress
            // 
            this.pgbExpress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pgbExpress.Location = new System.Drawing.Point(262, 162);
            this.pgbExpress.Name = "pgbExpress";
            this.pgbExpress.Size = new System.Drawing.Size(160, 23);
            this.pgbExpress.TabIndex = 12;
            this.pgbExpress.TabStop = false;
            this.pgbExpress.TextVisible = true;
            // 
            // lblDatabaseSize
            // 
            this.lblDatabaseSize.BackColor = System.Drawing.Color.Transparent;
            this.lblDatabaseSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDatabaseSize.Location = new System.Drawing.Point(6, 162);
            this.lblDatabaseSize.Name = "lblDatabaseSize";
            this.lblDatabaseSize.Size = new System.Drawing.Size(254, 23);
            this.lblDatabaseSize.TabIndex = 10;
            this.lblDatabaseSize.Text = "Main Database size";
            // 
            // lblDatabase
            // 
            this.lblDatabase.BackColor = System.Drawing.Color.Transparent;
            this.lblDatabase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDatabase.Location = new System.Drawing.Point(6, 99);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(121, 23);
            this.lblDatabase.TabIndex = 6;
            this.lblDatabase.Text = "Main Database";
            // 
            // lblServer
            // 
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServer.Location = new System.Drawing.Point(6, 69);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(121, 23);
            this.lblServer.TabIndex = 4;
            this.lblServer.Text = "Serveur";
            // 
            // tbVersion
            // 
            this.tbVersion.Border.Class = "TextBoxBorder";
            this.tbVersion.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbVersion.DisabledBackColor = System.Drawing.Color.White;
            this.tbVersion.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbVersion.FocusHighlightEnabled = true;
            this.tbVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbVersion.Location = new System.Drawing.Point(133, 40);
            this.tbVersion.Name = "tbVersion";
            this.tbVersion.ReadOnly = true;
            this.tbVersion.Size = new System.Drawing.Size(227, 20);
            this.tbVersion.TabIndex = 3;
            this.tbVersion.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVersion.Location = new System.Drawing.Point(6, 39);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(121, 23);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Version";
            // 
            // pnlAdministration
            // 
            this.pnlAdministration.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAdministration.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlAdministration.Controls.Add(this.gpUpdates);
            this.pnlAdministration.Controls.Add(this.gpActions);
            this.pnlAdministration.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAdministration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdministration.Location = new System.Drawing.Point(20, 47);
            this.pnlAdministration.Name = "pnlAdministration";
            this.pnlAdministration.Size = new System.Drawing.Size(841, 410);
            this.pnlAdministration.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAdministration.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAdministration.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAdministration.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAdministration.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlAdministration.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAdministration.Style.GradientAngle = 90;
            this.pnlAdministration.TabIndex = 20;
            // 
            // gpUpdates
            // 
            this.gpUpdates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpUpdates.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpUpdates.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpUpdates.Controls.Add(this.btnFetchLicenseUpdate);
            this.gpUpdates.Controls.Add(this.advModules);
            this.gpUpdates.Controls.Add(this.btnClearAndUpdateUsedModule);
            this.gpUpdates.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpUpdates.Location = new System.Drawing.Point(371, 10);
            this.gpUpdates.Name = "gpUpdates";
            this.gpUpdates.Size = new System.Drawing.Size(455, 380);
            this.gpUpdates.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpUpdates.Style.BackColorGradientAngle = 90;
            this.gpUpdates.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpUpdates.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpdates.Style.BorderBottomWidth = 1;
            this.gpUpdates.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpUpdates.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpdates.Style.BorderLeftWidth = 1;
            this.gpUpdates.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpdates.Style.BorderRightWidth = 1;
            this.gpUpdates.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpdates.Style.BorderTopWidth = 1;
            this.gpUpdates.Style.CornerDiameter = 4;
            this.gpUpdates.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpUpdates.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpUpdates.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpUpdates.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpUpdates.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUpdates.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUpdates.TabIndex = 2;
            this.gpUpdates.Text = "Mises à jour";
            // 
            // btnFetchLicenseUpdate
            // 
            this.btnFetchLicenseUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFetchLicenseUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFetchLicenseUpdate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnFetchLicenseUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnFetchLicenseUpdate.Image")));
            this.btnFetchLicenseUpdate.Location = new System.Drawing.Point(307, 10);
            this.btnFetchLicenseUpdate.Name = "btnFetchLicenseUpdate";
            this.btnFetchLicenseUpdate.Size = new System.Drawing.Size(86, 24);
            this.btnFetchLicenseUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnFetchLicenseUpdate.TabIndex = 2;
            this.btnFetchLicenseUpdate.Text = "Importer";
            // 
            // advModules
            // 
            this.advModules.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advModules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advModules.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.advModules.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.advModules.BackgroundStyle.Class = "TreeBorderKey";
            this.advModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advModules.Columns.Add(this.chModule);
            this.advModules.Columns.Add(this.chVersion);
            this.advModules.Columns.Add(this.chDate);
            this.advModules.DebugQuery = null;
            this.advModules.DragDropEnabled = false;
            this.advModules.DragDropNodeCopyEnabled = false;
            this.advModules.EnableMassageOverlay = false;
            this.advModules.EnableWaitAnim = false;
            this.advModules.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.advModules.ExpandLineColor = System.Drawing.Color.Black;
            this.advModules.ExpandNodeOnDoubleClick = true;
            this.advModules.ExpandWidth = 10;
            this.advModules.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advModules.Location = new System.Drawing.Point(19, 42);
            this.advModules.Menu = null;
            this.advModules.MessageOverlay = "";
            this.advModules.Name = "advModules";
            this.advModules.NodeStyle = this.esModuleNode;
            this.advModules.PathSeparator = ";";
            this.advModules.Size = new System.Drawing.Size(374, 304);
            this.advModules.Styles.Add(this.esModuleNode);
            this.advModules.SuspendExpandChanging = false;
            this.advModules.TabIndex = 1;
            this.advModules.UnfocusedSelectedNodeTextcolor = null;
            // 
            // chModule
            // 
            this.chModule.Name = "Module";
            this.chModule.Text = "Module";
            this.chModule.Width.Absolute = 225;
            // 
            // chVersion
            // 
            this.chVersion.Name = "Version";
            this.chVersion.Text = "Version";
            this.chVersion.Width.Absolute = 70;
            // 
            // chDate
            // 
            this.chDate.Name = "Date";
            this.chDate.Text = "Date";
            this.chDate.Width.Absolute = 95;
            // 
            // esModuleNode
            // 
            this.esModuleNode.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.esModuleNode.Name = "esModuleNode";
            this.esModuleNode.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // btnClearAndUpdateUsedModule
            // 
            this.btnClearAndUpdateUsedModule.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearAndUpdateUsedModule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearAndUpdateUsedModule.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnClearAndUpdateUsedModule.Location = new System.Drawing.Point(19, 10);
            this.btnClearAndUpdateUsedModule.Name = "btnClearAndUpdateUsedModule";
            this.btnClearAndUpdateUsedModule.Size = new System.Drawing.Size(282, 24);
            this.btnClearAndUpdateUsedModule.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnClearAndUpdateUsedModule.TabIndex = 0;
            this.btnClearAndUpdateUsedModule.Text = "Recalculer les modules utilisés";
            // 
            // gpActions
            // 
            this.gpActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpActions.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpActions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpActions.Controls.Add(this.btnDeleteRevision);
            this.gpActions.Controls.Add(this.btnActivateCLR);
            this.gpActions.Controls.Add(this.btnUpdateTrad);
            this.gpActions.Controls.Add(this.btnShrinkLogFile);
            this.gpActions.Controls.Add(this.btnShrinkDb);
            this.gpActions.Controls.Add(this.btnReindex);
            this.gpActions.Controls.Add(this.btnTruncateTemporaryTable);
            this.gpActions.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpActions.Location = new System.Drawing.Point(27, 10);
            this.gpActions.Name = "gpActions";
            this.gpActions.Size = new System.Drawing.Size(314, 380);
            this.gpActions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpActions.Style.BackColorGradientAngle = 90;
            this.gpActions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpActions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActions.Style.BorderBottomWidth = 1;
            this.gpActions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpActions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActions.Style.BorderLeftWidth = 1;
            this.gpActions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActions.Style.BorderRightWidth = 1;
            this.gpActions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpActions.Style.BorderTopWidth = 1;
            this.gpActions.Style.CornerDiameter = 4;
            this.gpActions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpActions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpActions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpActions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpActions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpActions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpActions.TabIndex = 0;
            this.gpActions.Text = "Actions";
            // 
            // btnDeleteRevision
            // 
            this.btnDeleteRevision.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeleteRevision.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnDeleteRevision.Location = new System.Drawing.Point(22, 300);
            this.btnDeleteRevision.Name = "btnDeleteRevision";
            this.btnDeleteRevision.Size = new System.Drawing.Size(264, 23);
            this.btnDeleteRevision.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnDeleteRevision.TabIndex = 6;
            this.btnDeleteRevision.Text = "Supprimer la revision";
            // 
            // btnActivateCLR
            // 
            this.btnActivateCLR.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnActivateCLR.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnActivateCLR.Location = new System.Drawing.Point(22, 254);
            this.btnActivateCLR.Name = "btnActivateCLR";
            this.btnActivateCLR.Size = new System.Drawing.Size(264, 23);
            this.btnActivateCLR.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnActivateCLR.TabIndex = 5;
            this.btnActivateCLR.Text = "Activer CLR";
            // 
            // btnUpdateTrad
            // 
            this.btnUpdateTrad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdateTrad.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnUpdateTrad.Location = new System.Drawing.Point(22, 208);
            this.btnUpdateTrad.Name = "btnUpdateTrad";
            this.btnUpdateTrad.Size = new System.Drawing.Size(264, 23);
            this.btnUpdateTrad.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnUpdateTrad.TabIndex = 4;
            this.btnUpdateTrad.Text = "Mise à jour des traductions";
            // 
            // btnShrinkLogFile
            // 
            this.btnShrinkLogFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShrinkLogFile.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnShrinkLogFile.Location = new System.Drawing.Point(22, 162);
            this.btnShrinkLogFile.Name = "btnShrinkLogFile";
            this.btnShrinkLogFile.Size = new System.Drawing.Size(264, 23);
            this.btnShrinkLogFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnShrinkLogFile.TabIndex = 3;
            this.btnShrinkLogFile.Text = "Compactage fichier de log";
            // 
            // btnShrinkDb
            // 
            this.btnShrinkDb.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShrinkDb.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnShrinkDb.Location = new System.Drawing.Point(22, 116);
            this.btnShrinkDb.Name = "btnShrinkDb";
            this.btnShrinkDb.Size = new System.Drawing.Size(264, 23);
            this.btnShrinkDb.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnShrinkDb.TabIndex = 2;
            this.btnShrinkDb.Text = "Compactage base de données";
            // 
            // btnReindex
            // 
            this.btnReindex.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReindex.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnReindex.Location = new System.Drawing.Point(22, 24);
            this.btnReindex.Name = "btnReindex";
            this.btnReindex.Size = new System.Drawing.Size(264, 23);
            this.btnReindex.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnReindex.TabIndex = 0;
            this.btnReindex.Text = "Reindexation base de données";
            // 
            // btnTruncateTemporaryTable
            // 
            this.btnTruncateTemporaryTable.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTruncateTemporaryTable.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnTruncateTemporaryTable.Location = new System.Drawing.Point(22, 70);
            this.btnTruncateTemporaryTable.Name = "btnTruncateTemporaryTable";
            this.btnTruncateTemporaryTable.Size = new System.Drawing.Size(264, 23);
            this.btnTruncateTemporaryTable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnTruncateTemporaryTable.TabIndex = 1;
            this.btnTruncateTemporaryTable.Text = "Vider les tables temporaires";
            // 
            // ilFilestreamState
            // 
            this.ilFilestreamState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFilestreamState.ImageStream")));
            this.ilFilestreamState.TransparentColor = System.Drawing.Color.Transparent;
            this.ilFilestreamState.Images.SetKeyName(0, "16x16_specialEmail.png");
            this.ilFilestreamState.Images.SetKeyName(1, "16x16_specialEmail.png");
            this.ilFilestreamState.Images.SetKeyName(2, "20094_(edit_white_frame)_2.ico");
            // 
            // FormInfoDatabase
            // 
            this.HelpId = 145;
            this.MinimumSize = new System.Drawing.Size(881, 520);
            this.Name = "FormInfoDatabase";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Beyond;
            this.Size = new System.Drawing.Size(881, 520);
            this.Titre = "Informations base de données";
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
            this.pnlAdministration.ResumeLayout(false);
            this.gpUpdates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advModules)).EndInit();
            this.gpActions.ResumeLayout(false);
            this.gpInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfoBase)).EndInit();
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;

        internal DevComponents.DotNetBar.TabStrip tsGeneral;

        internal DevComponents.DotNetBar.TabItem tiInformation;

        internal DevComponents.DotNetBar.TabItem tiAdministration;

        private DevComponents.DotNetBar.Controls.GroupPanel gpInformation;

        internal ElnoRa.SP_DataGridView dgvInfoBase;

        internal ElnoRa.SPTextBox tbDatabaseSize;

        internal ElnoRa.SPTextBox tbDatabase;

        internal ElnoRa.SPTextBox tbServer;

        internal ElnoRa.SPTextBox tbEdition;

        private DevComponents.DotNetBar.LabelX lblEdition;

        internal DevComponents.DotNetBar.Controls.ProgressBarX pgbExpress;

        private DevComponents.DotNetBar.LabelX lblDatabaseSize;

        private DevComponents.DotNetBar.LabelX lblDatabase;

        private DevComponents.DotNetBar.LabelX lblServer;

        internal ElnoRa.SPTextBox tbVersion;

        private DevComponents.DotNetBar.LabelX lblVersion;

        private DevComponents.DotNetBar.PanelEx pnlAdministration;

        internal DevComponents.DotNetBar.LabelX lblStatOld;

        internal DevComponents.DotNetBar.ButtonX btnReindex;

        internal DevComponents.DotNetBar.LabelX lblSizeTemporaryTable;

        internal DevComponents.DotNetBar.ButtonX btnTruncateTemporaryTable;

        internal DevComponents.DotNetBar.ButtonX btnClearAndUpdateUsedModule;

        private DevComponents.DotNetBar.Controls.GroupPanel gpUpdates;

        private DevComponents.DotNetBar.Controls.GroupPanel gpActions;

        internal System.Windows.Forms.ImageList ilFilestreamState;

        internal DevComponents.DotNetBar.ButtonX btnShrinkLogFile;

        internal DevComponents.DotNetBar.ButtonX btnShrinkDb;

        internal ElnoRa.SpTreeView advModules;

        private DevComponents.DotNetBar.ElementStyle esModuleNode;

        internal DevComponents.DotNetBar.ButtonX btnUpdateTrad;

        internal DevComponents.DotNetBar.ButtonX btnActivateCLR;

        internal DevComponents.DotNetBar.ButtonX btnDeleteRevision;

        private DevComponents.DotNetBar.LabelX lblCurrentServer;

        internal ElnoRa.SPTextBox tbCurrentServer;
        private DevComponents.AdvTree.ColumnHeader chModule;
        private DevComponents.AdvTree.ColumnHeader chVersion;
        private DevComponents.AdvTree.ColumnHeader chDate;
        internal DevComponents.DotNetBar.ButtonX btnFetchLicenseUpdate;
    }
}
