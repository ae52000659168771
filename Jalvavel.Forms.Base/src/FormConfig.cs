/*
 * Provides a configuration editor form built on FormStandard, whose input controls are all bound
 * to one binding source typed as Link_Row, so editing a control writes straight into the current
 * row. The search keys look up records in PC_Link by Name (key LinkId) and in PC_LinkPath by Path
 * (key PathId). Two option panels sit at the same spot, and a hidden tab strip picks which one is
 * shown.
 */
namespace Jalvavel.Forms.Base {
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ElnoRa.Data;
    using Jalvavel.Forms.Data;
    using System.ComponentModel;

    /// <summary>
    /// Formulaire FormConfig
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class FormConfig : FormStandard {
        #region Constructeurs

        /// <summary>
        /// Initialisation des composants
        /// </summary>
        public FormConfig() {
            // Creates and binds every control; the control fields stay null until this has run.
            InitializeComponent();
        }

        #endregion Constructeurs

        #region Méthodes

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Components are disposed only on an explicit Dispose call, not on the finalizer path.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // The base cleanup runs after this form's own components are released.
            base.Dispose(disposing);
        }

        #endregion Méthodes


        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every binding uses OnPropertyChanged, so each edit reaches the row at once, not only
        /// when focus leaves the control.
        /// </summary>
        internal System.Windows.Forms.BindingSource link_RowBindingSource;
        private GroupPanel gpOption;
        private LabelX lblPath;
        internal SpComboBox cbSelectDll;
        private LabelX lblType;
        internal SPTextBox tbName;
        private LabelX lblDesignation;
        /// <summary>
        /// This panel and gpImexportParams share location 22,157 and size 797x172; the tab items
        /// attach them, so tsParams shows one at a time.
        /// </summary>
        internal GroupPanel gpProjectImportParams;
        internal CheckBoxX chbDrill;
        internal CheckBoxX chbVent;
        internal CheckBoxX chbGrp;
        internal CheckBoxX chbAuto;
        internal ButtonX btnOption;
        internal PathTextBox tbPath;
        internal LabelX lblDist;
        internal TexteBoxMesure tbDrill;
        internal LabelX lblCodePage;
        internal DbEnumComboBox cbCodePage;
        internal ButtonX btnRazCodePage;
        internal DevComponents.DotNetBar.ButtonItem btnLinkFabdetMonitor;
        internal LabelX lblCompare;
        /// <summary>
        /// Fills cbCompare with items shown by "text"; the selected "key" is written to
        /// ProjectCompareMode.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsProjectCompareModeCollection;
        internal SpComboBox cbCompare;
        internal CheckBoxX chbAutoComp;
        internal DevComponents.DotNetBar.ButtonItem btnOptionImport;
        internal DevComponents.DotNetBar.ButtonItem btnOptionExport;
        internal DBSearchTextBox dbstbConfiguration;
        internal LabelX lblConfiguration;
        internal DevComponents.DotNetBar.TabStrip tsParams;
        internal DevComponents.DotNetBar.TabItem tiProjectImportParams;
        internal DevComponents.DotNetBar.TabItem tiProjectExportParams;
        private GroupPanel gpImexportParams;
        internal DevComponents.DotNetBar.TabItem tiNoParams;
        internal CheckBoxX chbProjectManager;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.gpOption = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbPath = new ElnoRa.PathTextBox();
            this.btnOption = new DevComponents.DotNetBar.ButtonX();
            this.btnOptionImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnOptionExport = new DevComponents.DotNetBar.ButtonItem();
            this.lblPath = new DevComponents.DotNetBar.LabelX();
            this.cbSelectDll = new ElnoRa.SpComboBox();
            this.lblType = new DevComponents.DotNetBar.LabelX();
            this.tbName = new ElnoRa.SPTextBox();
            this.lblDesignation = new DevComponents.DotNetBar.LabelX();
            this.gpProjectImportParams = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblConfiguration = new DevComponents.DotNetBar.LabelX();
            this.dbstbConfiguration = new ElnoRa.Data.DBSearchTextBox();
            this.chbAutoComp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCompare = new ElnoRa.SpComboBox();
            this.bsProjectCompareModeCollection = new System.Windows.Forms.BindingSource(this.components);
            this.lblCompare = new DevComponents.DotNetBar.LabelX();
            this.lblDist = new DevComponents.DotNetBar.LabelX();
            this.tbDrill = new TexteBoxMesure();
            this.chbAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbGrp = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDrill = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbVent = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnRazCodePage = new DevComponents.DotNetBar.ButtonX();
            this.cbCodePage = new ElnoRa.Data.DbEnumComboBox();
            this.link_RowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblCodePage = new DevComponents.DotNetBar.LabelX();
            this.btnLinkFabdetMonitor = new DevComponents.DotNetBar.ButtonItem();
            this.gpImexportParams = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbProjectManager = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tsParams = new DevComponents.DotNetBar.TabStrip();
            this.tiProjectExportParams = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProjectImportParams = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiNoParams = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.link_RowBindingSource)).BeginInit();
            this.gpProjectImportParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsProjectCompareModeCollection)).BeginInit();
            this.gpImexportParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Controls.Add(this.tsParams);
            this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlRecherche.Controls.SetChildIndex(this.ecCle0, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.lblCle0, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.ecCle1, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.lblCle1, 0);
            this.pnlRecherche.Controls.SetChildIndex(this.tsParams, 0);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpImexportParams);
            this.pnlPrincipal.Controls.Add(this.gpProjectImportParams);
            this.pnlPrincipal.Controls.Add(this.gpOption);
            this.pnlPrincipal.DataBindings.Add(new System.Windows.Forms.Binding("LabelText", this.link_RowBindingSource, "exportauto", true));
            this.pnlPrincipal.Size = new System.Drawing.Size(950, 351);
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
            this.lblCle0.Text = "Nom";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLinkFabdetMonitor});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Chemin";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "Path";
            this.ecCle1.ChampCle = "PathId";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Requete = "";
            this.ecCle1.Table = "PC_LinkPath";
            this.ecCle1.Titre = "Chemins";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 424);
            this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 424);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 424);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 424);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 424);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 424);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Name";
            this.ecCle0.ChampCle = "LinkId";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "PC_Link";
            this.ecCle0.Titre = "Nom";
            // 
            // gpOption
            // 
            this.gpOption.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpOption.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOption.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpOption.Controls.Add(this.btnRazCodePage);
            this.gpOption.Controls.Add(this.cbCodePage);
            this.gpOption.Controls.Add(this.lblCodePage);
            this.gpOption.Controls.Add(this.tbPath);
            this.gpOption.Controls.Add(this.btnOption);
            this.gpOption.Controls.Add(this.lblPath);
            this.gpOption.Controls.Add(this.cbSelectDll);
            this.gpOption.Controls.Add(this.lblType);
            this.gpOption.Controls.Add(this.tbName);
            this.gpOption.Controls.Add(this.lblDesignation);
            this.gpOption.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOption.Location = new System.Drawing.Point(22, 21);
            this.gpOption.Name = "gpOption";
            this.gpOption.Size = new System.Drawing.Size(797, 126);
            // 
            // 
            // 
            this.gpOption.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOption.Style.BackColorGradientAngle = 90;
            this.gpOption.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOption.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderBottomWidth = 1;
            this.gpOption.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOption.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderLeftWidth = 1;
            this.gpOption.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderRightWidth = 1;
            this.gpOption.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOption.Style.BorderTopWidth = 1;
            this.gpOption.Style.CornerDiameter = 4;
            this.gpOption.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOption.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOption.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOption.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpOption.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpOption.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOption.TabIndex = 1;
            // 
            // tbPath
            // 
            // 
            // 
            // 
            this.tbPath.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.link_RowBindingSource, "Path", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbPath.Location = new System.Drawing.Point(146, 67);
            this.tbPath.MandatoryField = false;
            this.tbPath.Name = "tbPath";
            this.tbPath.ShowNewFolderButton = false;
            this.tbPath.Size = new System.Drawing.Size(514, 20);
            this.tbPath.SupportFilterExtension = true;
            this.tbPath.TabIndex = 4;
            this.tbPath.Text = "";
            // 
            // btnOption
            // 
            this.btnOption.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOption.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOption.Location = new System.Drawing.Point(397, 38);
            this.btnOption.Name = "btnOption";
            this.btnOption.Size = new System.Drawing.Size(75, 23);
            this.btnOption.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOptionImport,
            this.btnOptionExport});
            this.btnOption.TabIndex = 3;
            this.btnOption.Text = "Options";
            // 
            // btnOptionImport
            // 
            this.btnOptionImport.GlobalItem = false;
            this.btnOptionImport.Name = "btnOptionImport";
            this.btnOptionImport.Text = "Import";
            // 
            // btnOptionExport
            // 
            this.btnOptionExport.GlobalItem = false;
            this.btnOptionExport.Name = "btnOptionExport";
            this.btnOptionExport.Text = "Export";
            // 
            // lblPath
            // 
            this.lblPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPath.Location = new System.Drawing.Point(17, 67);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(123, 23);
            this.lblPath.TabIndex = 8;
            this.lblPath.Text = "Chemin d\'accès";
            // 
            // cbSelectDll
            // 
            this.cbSelectDll.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.link_RowBindingSource, "LinkDllId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSelectDll.DisplayMember = "Text";
            this.cbSelectDll.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSelectDll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectDll.ForeColor = System.Drawing.Color.Black;
            this.cbSelectDll.FormattingEnabled = true;
            this.cbSelectDll.ItemHeight = 14;
            this.cbSelectDll.Location = new System.Drawing.Point(146, 40);
            this.cbSelectDll.Margin = new System.Windows.Forms.Padding(0);
            this.cbSelectDll.Name = "cbSelectDll";
            this.cbSelectDll.Size = new System.Drawing.Size(228, 20);
            this.cbSelectDll.TabIndex = 2;
            // 
            // lblType
            // 
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Location = new System.Drawing.Point(17, 39);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(96, 23);
            this.lblType.TabIndex = 5;
            this.lblType.Text = "Plug-in";
            // 
            // tbName
            // 
            this.tbName.Border.Class = "DateTimeInputBackground";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.link_RowBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.DisabledBackColor = System.Drawing.Color.White;
            this.tbName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbName.FocusHighlightEnabled = true;
            this.tbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbName.Location = new System.Drawing.Point(146, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(176, 20);
            this.tbName.TabIndex = 1;
            // 
            // lblDesignation
            // 
            this.lblDesignation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDesignation.Location = new System.Drawing.Point(17, 11);
            this.lblDesignation.Name = "lblDesignation";
            this.lblDesignation.Size = new System.Drawing.Size(96, 23);
            this.lblDesignation.TabIndex = 2;
            this.lblDesignation.Text = "Nom";
            // 
            // gpProjectImportParams
            // 
            this.gpProjectImportParams.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gpProjectImportParams.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProjectImportParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpProjectImportParams.Controls.Add(this.lblConfiguration);
            this.gpProjectImportParams.Controls.Add(this.dbstbConfiguration);
            this.gpProjectImportParams.Controls.Add(this.chbAutoComp);
            this.gpProjectImportParams.Controls.Add(this.cbCompare);
            this.gpProjectImportParams.Controls.Add(this.lblCompare);
            this.gpProjectImportParams.Controls.Add(this.lblDist);
            this.gpProjectImportParams.Controls.Add(this.tbDrill);
            this.gpProjectImportParams.Controls.Add(this.chbAuto);
            this.gpProjectImportParams.Controls.Add(this.chbGrp);
            this.gpProjectImportParams.Controls.Add(this.chbDrill);
            this.gpProjectImportParams.Controls.Add(this.chbVent);
            this.gpProjectImportParams.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpProjectImportParams.Location = new System.Drawing.Point(22, 157);
            this.gpProjectImportParams.Name = "gpProjectImportParams";
            this.gpProjectImportParams.Size = new System.Drawing.Size(797, 172);
            // 
            // 
            // 
            this.gpProjectImportParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProjectImportParams.Style.BackColorGradientAngle = 90;
            this.gpProjectImportParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProjectImportParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectImportParams.Style.BorderBottomWidth = 1;
            this.gpProjectImportParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProjectImportParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectImportParams.Style.BorderLeftWidth = 1;
            this.gpProjectImportParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectImportParams.Style.BorderRightWidth = 1;
            this.gpProjectImportParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProjectImportParams.Style.BorderTopWidth = 1;
            this.gpProjectImportParams.Style.CornerDiameter = 4;
            this.gpProjectImportParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProjectImportParams.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProjectImportParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProjectImportParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpProjectImportParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpProjectImportParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProjectImportParams.TabIndex = 2;
            this.gpProjectImportParams.Text = "Options";
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblConfiguration.Location = new System.Drawing.Point(307, 118);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(148, 17);
            this.lblConfiguration.TabIndex = 16;
            this.lblConfiguration.Text = "Configuration";
            this.lblConfiguration.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lblConfiguration.Visible = false;
            // 
            // dbstbConfiguration
            // 
            this.dbstbConfiguration.AffichageIcone = true;
            this.dbstbConfiguration.AllowDBNull = true;
            this.dbstbConfiguration.AllowManualBackColor = false;
            this.dbstbConfiguration.AutoCreation = false;
            this.dbstbConfiguration.bConfirmeCreation = true;
            this.dbstbConfiguration.Champ = "Configuration";
            this.dbstbConfiguration.ChampCle = "Configuration";
            this.dbstbConfiguration.ChampDefaultSort = null;
            this.dbstbConfiguration.DataBindings.Add(new System.Windows.Forms.Binding("DbId", this.link_RowBindingSource, "Configuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbConfiguration.ForbiddenChar = null;
            this.dbstbConfiguration.GetValRequete = false;
            this.dbstbConfiguration.HasEmptyRow = false;
            this.dbstbConfiguration.Location = new System.Drawing.Point(472, 118);
            this.dbstbConfiguration.MandatoryField = false;
            this.dbstbConfiguration.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbConfiguration.MaxLength = 32767;
            this.dbstbConfiguration.ModeRequete = true;
            this.dbstbConfiguration.Name = "dbstbConfiguration";
            this.dbstbConfiguration.ReadOnly = false;
            this.dbstbConfiguration.Requete = null;
            this.dbstbConfiguration.SelectionLength = 0;
            this.dbstbConfiguration.SelectionStart = 0;
            this.dbstbConfiguration.SelectProfileAuto = false;
            this.dbstbConfiguration.Size = new System.Drawing.Size(186, 20);
            this.dbstbConfiguration.TabIndex = 8;
            this.dbstbConfiguration.Table = "PC_LinkParams";
            this.dbstbConfiguration.Titre = "Configuration";
            this.dbstbConfiguration.Visible = false;
            // 
            // chbAutoComp
            // 
            this.chbAutoComp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAutoComp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.link_RowBindingSource, "AutoCompare", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbAutoComp.Location = new System.Drawing.Point(665, 12);
            this.chbAutoComp.Name = "chbAutoComp";
            this.chbAutoComp.Size = new System.Drawing.Size(78, 23);
            this.chbAutoComp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbAutoComp.TabIndex = 6;
            this.chbAutoComp.Text = "Comparaison auto";
            // 
            // cbCompare
            // 
            this.cbCompare.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.link_RowBindingSource, "ProjectCompareMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbCompare.DataSource = this.bsProjectCompareModeCollection;
            this.cbCompare.DisplayMember = "text";
            this.cbCompare.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompare.ForeColor = System.Drawing.Color.Black;
            this.cbCompare.FormattingEnabled = true;
            this.cbCompare.ItemHeight = 15;
            this.cbCompare.Location = new System.Drawing.Point(472, 13);
            this.cbCompare.Name = "cbCompare";
            this.cbCompare.Size = new System.Drawing.Size(188, 21);
            this.cbCompare.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCompare.TabIndex = 5;
            this.cbCompare.ValueMember = "key";
            // 
            // bsProjectCompareModeCollection
            // 
            this.bsProjectCompareModeCollection.DataSource = typeof(ValvoNia.Base.TradCombos.ProjectCompareModeCollection);
            // 
            // lblCompare
            // 
            this.lblCompare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCompare.Location = new System.Drawing.Point(380, 13);
            this.lblCompare.Name = "lblCompare";
            this.lblCompare.Size = new System.Drawing.Size(75, 23);
            this.lblCompare.TabIndex = 12;
            this.lblCompare.Text = "Comparaison";
            this.lblCompare.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblDist
            // 
            this.lblDist.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDist.Location = new System.Drawing.Point(380, 91);
            this.lblDist.Name = "lblDist";
            this.lblDist.Size = new System.Drawing.Size(75, 23);
            this.lblDist.TabIndex = 11;
            this.lblDist.Text = "Mini alésage";
            this.lblDist.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tbDrill
            // 
            this.tbDrill.BackColor = System.Drawing.Color.Transparent;
            this.tbDrill.DataBindings.Add(new System.Windows.Forms.Binding("TextMesure", this.link_RowBindingSource, "MiniDrill", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDrill.Location = new System.Drawing.Point(472, 91);
            this.tbDrill.Margin = new System.Windows.Forms.Padding(0);
            this.tbDrill.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbDrill.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbDrill.Name = "tbDrill";
            this.tbDrill.Size = new System.Drawing.Size(139, 20);
            this.tbDrill.TabIndex = 7;
            this.tbDrill.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbDrill.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // chbAuto
            // 
            this.chbAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbAuto.CheckValue = "false";
            this.chbAuto.CheckValueChecked = "true";
            this.chbAuto.CheckValueUnchecked = "false";
            this.chbAuto.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.link_RowBindingSource, "exportauto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbAuto.Location = new System.Drawing.Point(17, 13);
            this.chbAuto.Name = "chbAuto";
            this.chbAuto.Size = new System.Drawing.Size(228, 23);
            this.chbAuto.TabIndex = 1;
            this.chbAuto.Tag = "bool";
            this.chbAuto.Text = "Export automatique associé à l\'assemblage";
            // 
            // chbGrp
            // 
            this.chbGrp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbGrp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.link_RowBindingSource, "exportgrp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbGrp.Location = new System.Drawing.Point(17, 39);
            this.chbGrp.Name = "chbGrp";
            this.chbGrp.Size = new System.Drawing.Size(228, 23);
            this.chbGrp.TabIndex = 2;
            this.chbGrp.Tag = "bool";
            this.chbGrp.Text = "Grouper les pièces";
            // 
            // chbDrill
            // 
            this.chbDrill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDrill.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.link_RowBindingSource, "bDrilling", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDrill.Location = new System.Drawing.Point(17, 91);
            this.chbDrill.Name = "chbDrill";
            this.chbDrill.Size = new System.Drawing.Size(228, 23);
            this.chbDrill.TabIndex = 4;
            this.chbDrill.Tag = "bool";
            this.chbDrill.Text = "Gestion des alésages";
            // 
            // chbVent
            // 
            this.chbVent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbVent.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.link_RowBindingSource, "bBimDetail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbVent.Location = new System.Drawing.Point(17, 65);
            this.chbVent.Name = "chbVent";
            this.chbVent.Size = new System.Drawing.Size(228, 23);
            this.chbVent.TabIndex = 3;
            this.chbVent.Tag = "bool";
            this.chbVent.Text = "Ventiler les détails fournis en sous produit";
            // 
            // btnRazCodePage
            // 
            this.btnRazCodePage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRazCodePage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRazCodePage.Image = global::Jalvavel.Forms.Base.Properties.Resources.refresh;
            this.btnRazCodePage.Location = new System.Drawing.Point(556, 95);
            this.btnRazCodePage.Name = "btnRazCodePage";
            this.btnRazCodePage.Size = new System.Drawing.Size(31, 23);
            this.btnRazCodePage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRazCodePage.TabIndex = 11;
            this.btnRazCodePage.Tooltip = "Supprimer l\'Encodage";
            // 
            // cbCodePage
            // 
            this.cbCodePage.AddUndefined = false;
            this.cbCodePage.AllowTranslateElements = true;
            this.cbCodePage.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.link_RowBindingSource, "TextEncodingWebName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbCodePage.DisplayMember = "Text";
            this.cbCodePage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCodePage.EnumId = 33;
            this.cbCodePage.EnumValue = -1;
            this.cbCodePage.ForeColor = System.Drawing.Color.Black;
            this.cbCodePage.FormattingEnabled = true;
            this.cbCodePage.ItemHeight = 14;
            this.cbCodePage.Location = new System.Drawing.Point(146, 97);
            this.cbCodePage.Name = "cbCodePage";
            this.cbCodePage.Size = new System.Drawing.Size(392, 20);
            this.cbCodePage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCodePage.TabIndex = 10;
            // 
            // link_RowBindingSource
            // 
            this.link_RowBindingSource.DataSource = typeof(NormeLin.Base.Link.Link_Row);
            // 
            // lblCodePage
            // 
            this.lblCodePage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCodePage.Location = new System.Drawing.Point(17, 95);
            this.lblCodePage.Name = "lblCodePage";
            this.lblCodePage.Size = new System.Drawing.Size(123, 23);
            this.lblCodePage.TabIndex = 9;
            this.lblCodePage.Text = "Encodage";
            // 
            // btnLinkFabdetMonitor
            // 
            this.btnLinkFabdetMonitor.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLinkFabdetMonitor.Icon")));
            this.btnLinkFabdetMonitor.Name = "btnLinkFabdetMonitor";
            this.btnLinkFabdetMonitor.Text = "LinkFabdetMonitor";
            // 
            // gpImexportParams
            // 
            this.gpImexportParams.BackColor = System.Drawing.Color.White;
            this.gpImexportParams.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpImexportParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpImexportParams.Controls.Add(this.chbProjectManager);
            this.gpImexportParams.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpImexportParams.Location = new System.Drawing.Point(22, 157);
            this.gpImexportParams.Name = "gpImexportParams";
            this.gpImexportParams.Size = new System.Drawing.Size(797, 172);
            // 
            // 
            // 
            this.gpImexportParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpImexportParams.Style.BackColorGradientAngle = 90;
            this.gpImexportParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpImexportParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImexportParams.Style.BorderBottomWidth = 1;
            this.gpImexportParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpImexportParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImexportParams.Style.BorderLeftWidth = 1;
            this.gpImexportParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImexportParams.Style.BorderRightWidth = 1;
            this.gpImexportParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImexportParams.Style.BorderTopWidth = 1;
            this.gpImexportParams.Style.CornerDiameter = 4;
            this.gpImexportParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpImexportParams.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpImexportParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpImexportParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpImexportParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpImexportParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpImexportParams.TabIndex = 3;
            this.gpImexportParams.Text = "Options";
            // 
            // chbProjectManager
            // 
            this.chbProjectManager.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbProjectManager.CheckValue = "false";
            this.chbProjectManager.CheckValueChecked = "true";
            this.chbProjectManager.CheckValueUnchecked = "false";
            this.chbProjectManager.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.link_RowBindingSource, "CreateIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbProjectManager.Location = new System.Drawing.Point(17, 13);
            this.chbProjectManager.Name = "chbProjectManager";
            this.chbProjectManager.Size = new System.Drawing.Size(228, 23);
            this.chbProjectManager.TabIndex = 12;
            this.chbProjectManager.Tag = "bool";
            this.chbProjectManager.Text = "Création des affaires";
            // 
            // tsParams
            // 
            this.tsParams.AutoSelectAttachedControl = true;
            this.tsParams.CanReorderTabs = true;
            this.tsParams.CloseButtonVisible = true;
            this.tsParams.ForeColor = System.Drawing.Color.Black;
            this.tsParams.Location = new System.Drawing.Point(786, 4);
            this.tsParams.Name = "tsParams";
            this.tsParams.SelectedTab = this.tiProjectExportParams;
            this.tsParams.Size = new System.Drawing.Size(124, 23);
            this.tsParams.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Document;
            this.tsParams.TabIndex = 8;
            this.tsParams.Tabs.Add(this.tiProjectImportParams);
            this.tsParams.Tabs.Add(this.tiProjectExportParams);
            this.tsParams.Tabs.Add(this.tiNoParams);
            this.tsParams.Text = "tabStrip1";
            this.tsParams.Visible = false;
            // 
            // tiProjectExportParams
            // 
            this.tiProjectExportParams.AttachedControl = this.gpImexportParams;
            this.tiProjectExportParams.Name = "tiProjectExportParams";
            this.tiProjectExportParams.Text = "Export";
            // 
            // tiProjectImportParams
            // 
            this.tiProjectImportParams.AttachedControl = this.gpProjectImportParams;
            this.tiProjectImportParams.Name = "tiProjectImportParams";
            this.tiProjectImportParams.Text = "Import";
            // 
            // tiNoParams
            // 
            this.tiNoParams.Name = "tiNoParams";
            this.tiNoParams.Text = "Options";
            // 
            // FormConfig
            // 
            this.LabelKey1 = "Nom";
            this.LabelKey2 = "Chemin";
            this.MinimumSize = new System.Drawing.Size(950, 424);
            this.Name = "FormConfig";
            this.Size = new System.Drawing.Size(950, 424);
            this.Titre = "Chemin";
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
            this.gpOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.link_RowBindingSource)).EndInit();
            this.gpProjectImportParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsProjectCompareModeCollection)).EndInit();
            this.gpImexportParams.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Code généré par le Concepteur Windows Form
    }
}
