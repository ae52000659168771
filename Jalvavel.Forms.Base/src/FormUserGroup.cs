/*
 * Defines a user-group editing form on top of FormStandard, laid out as a left-aligned tab strip
 * whose tabs show a general panel, a rights panel, and report, dashboard and site panels. The
 * general panel's name, default module and approval amount controls bind to a BindingSource typed
 * to UserGroup_Row, so edits flow into whatever row is later assigned to it. The site and
 * dashboard tabs hand their list pairs and add/remove buttons to SrcDestListViewManager instances.
 * The constructor builds all controls first, then resizes the module-state image list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel.Design;


using SP = ElnoRa;
using ElnoRa.Data;
using ValvoNia.UI;
using ValvoNia.Base;
using ElnoRa.Graphics;
using NormeLin.Base;
using NormeLin.Base.UserGroup;

using DataS = NormeLin;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Base
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormUserGroup : FormStandard
    {

        #region declartion

        private IContainer components;
        private GroupPanel gpUtilisateur;
        internal SP.SPTextBox tbUGR_NAM;
        private LabelX labelX1;

        #endregion

        #region CODE USER

        #region DESIGN 

        public FormUserGroup()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates ilModuleState; the target size comes
            // from DpiManager applied to the list's designed ImageSize.
            System.Drawing.Size imageSize = DpiManager.GetDefault().Get(this.ilModuleState.ImageSize);
            ImageListHelper.ResizeImageList(this.ilModuleState, imageSize);
        }

        #endregion



        #endregion

        #region code concepteur

        /// <summary>
        /// Bindings on it use OnPropertyChanged, so each control change is written to the current
        /// row at once rather than on validation.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsUserGroup_Row;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        private PanelEx pnlGeneral;
        private PanelEx mPnlDroit;
        internal TabItem tiDroit;
        internal ButtonX btnAdd;
        internal ButtonX btnRemove;
        internal ListViewEx lstvFunction;
        internal ListViewEx lstvFunctionGroup;
        internal GroupPanel gPnlDroit;
        internal CheckBoxX chbDelete;
        internal CheckBoxX chbModification;
        internal CheckBoxX chbCreation;
        private System.Windows.Forms.ImageList ilFunction;
        private System.Windows.Forms.ColumnHeader chFunction;
        internal TabItem tiReports;
        internal PanelEx pnlReports;
        internal ButtonX btnRemoveReport;
        internal ButtonX btnAddReport;
        internal ListViewEx lvReports;
        internal System.Windows.Forms.ColumnHeader availRepOrig;
        private System.Windows.Forms.ColumnHeader availRepType;
        internal ListViewEx lvReportsGroup;
        internal System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        internal PanelEx pnlDashboard;
        internal ListViewEx lvDashboardGroup;
        internal System.Windows.Forms.ColumnHeader columnHeader3;
        internal ButtonX btnRemoveDashboard;
        internal ButtonX btnAddDashboard;
        internal ListViewEx lvDashboard;
        internal System.Windows.Forms.ColumnHeader columnHeader5;
        internal TabItem tabItem1;
        internal TabItem tiDashboard;
        internal PanelEx PnlSite;
        internal ListViewEx lvSitesGroup;
        internal System.Windows.Forms.ColumnHeader chSitesGroup;
        internal ButtonX btnRemoveSite;
        internal ButtonX btnAddSite;
        internal ListViewEx lvSites;
        internal System.Windows.Forms.ColumnHeader chSite;
        internal TabItem tiSite;
        /// <summary>
        /// Takes lvSites as source and lvSitesGroup as destination, with the add/remove site
        /// buttons and MoveOnDoubleClic enabled.
        /// </summary>
        internal SrcDestListViewManager siteListManager;
        internal SrcDestListViewManager dashBoardListManager;
        internal PictureBox pbModuleState;
        private LabelX lblDefaultModule;
        /// <summary>
        /// Holds two images keyed CheckOn at index 0 and CheckOff at index 1, rescaled in the
        /// constructor.
        /// </summary>
        internal ImageList ilModuleState;
        internal ElnoRa.SpComboBox cbDefaultModule;
        internal GroupPanel groupPanel2;
        internal LabelX lblApprovalAmount;
        internal ElnoRa.TexteBoxMesure tbApprovalAmount;

        /// <summary>
        /// Disposes the components container, which owns the BindingSource, image lists and tab
        /// items created with it, only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing
                && components != null
            ) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex call near the end moves its control to index 0, so pnlPrincipal, set
        /// last, ends first in the Controls collection.
        /// </summary>
        private void InitializeComponent()
        {
            

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserGroup));
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "UGR_NAM";
            this.ecCle0.ChampCle = "UGR_CLE";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "USR_GRP";
            this.ecCle0.Titre = "Titre";
            this.gpUtilisateur = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbDefaultModule = new ElnoRa.SpComboBox();
            this.bsUserGroup_Row = new System.Windows.Forms.BindingSource(this.components);
            this.pbModuleState = new System.Windows.Forms.PictureBox();
            this.lblDefaultModule = new DevComponents.DotNetBar.LabelX();
            this.tbUGR_NAM = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbApprovalAmount = new ElnoRa.TexteBoxMesure();
            this.lblApprovalAmount = new DevComponents.DotNetBar.LabelX();
            this.tiDroit = new DevComponents.DotNetBar.TabItem(this.components);
            this.mPnlDroit = new DevComponents.DotNetBar.PanelEx();
            this.gPnlDroit = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDelete = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbModification = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lstvFunctionGroup = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chFunction = new System.Windows.Forms.ColumnHeader();
            this.ilFunction = new System.Windows.Forms.ImageList(this.components);
            this.lstvFunction = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.tiReports = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlReports = new DevComponents.DotNetBar.PanelEx();
            this.lvReportsGroup = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveReport = new DevComponents.DotNetBar.ButtonX();
            this.btnAddReport = new DevComponents.DotNetBar.ButtonX();
            this.lvReports = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.availRepOrig = new System.Windows.Forms.ColumnHeader();
            this.availRepType = new System.Windows.Forms.ColumnHeader();
            this.tiDashboard = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDashboard = new DevComponents.DotNetBar.PanelEx();
            this.lvDashboardGroup = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveDashboard = new DevComponents.DotNetBar.ButtonX();
            this.btnAddDashboard = new DevComponents.DotNetBar.ButtonX();
            this.lvDashboard = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.tiSite = new DevComponents.DotNetBar.TabItem(this.components);
            this.PnlSite = new DevComponents.DotNetBar.PanelEx();
            this.lvSitesGroup = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chSitesGroup = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveSite = new DevComponents.DotNetBar.ButtonX();
            this.btnAddSite = new DevComponents.DotNetBar.ButtonX();
            this.lvSites = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chSite = new System.Windows.Forms.ColumnHeader();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.siteListManager = new ElnoRa.Data.SrcDestListViewManager();
            this.dashBoardListManager = new ElnoRa.Data.SrcDestListViewManager();
            this.ilModuleState = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpUtilisateur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserGroup_Row)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleState)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.mPnlDroit.SuspendLayout();
            this.gPnlDroit.SuspendLayout();
            this.pnlReports.SuspendLayout();
            this.pnlDashboard.SuspendLayout();
            this.PnlSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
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
            this.pnlPrincipal.Controls.Add(this.PnlSite);
            this.pnlPrincipal.Controls.Add(this.pnlDashboard);
            this.pnlPrincipal.Controls.Add(this.pnlReports);
            this.pnlPrincipal.Controls.Add(this.mPnlDroit);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(950, 487);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "UGR_CLE";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Titre";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "UGR_NAM";
            this.ecCle1.ChampCle = "UGR_CLE";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "USR_GRP";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 560);
            this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 560);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 560);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 560);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 560);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 560);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // gpUtilisateur
            // 
            this.gpUtilisateur.BackColor = System.Drawing.Color.White;
            this.gpUtilisateur.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpUtilisateur.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpUtilisateur.Controls.Add(this.cbDefaultModule);
            this.gpUtilisateur.Controls.Add(this.pbModuleState);
            this.gpUtilisateur.Controls.Add(this.lblDefaultModule);
            this.gpUtilisateur.Controls.Add(this.tbUGR_NAM);
            this.gpUtilisateur.Controls.Add(this.labelX1);
            this.gpUtilisateur.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpUtilisateur.Location = new System.Drawing.Point(21, 15);
            this.gpUtilisateur.Name = "gpUtilisateur";
            this.gpUtilisateur.Size = new System.Drawing.Size(385, 95);
            this.gpUtilisateur.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpUtilisateur.Style.BackColorGradientAngle = 90;
            this.gpUtilisateur.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpUtilisateur.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUtilisateur.Style.BorderBottomWidth = 1;
            this.gpUtilisateur.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpUtilisateur.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUtilisateur.Style.BorderLeftWidth = 1;
            this.gpUtilisateur.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUtilisateur.Style.BorderRightWidth = 1;
            this.gpUtilisateur.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUtilisateur.Style.BorderTopWidth = 1;
            this.gpUtilisateur.Style.CornerDiameter = 4;
            this.gpUtilisateur.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpUtilisateur.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpUtilisateur.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpUtilisateur.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpUtilisateur.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUtilisateur.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUtilisateur.TabIndex = 16;
            // 
            // cbDefaultModule
            // 
            this.cbDefaultModule.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsUserGroup_Row, "MOD_CDE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbDefaultModule.DisplayMember = "NAME";
            this.cbDefaultModule.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDefaultModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultModule.ForeColor = System.Drawing.Color.Black;
            this.cbDefaultModule.FormattingEnabled = true;
            this.cbDefaultModule.ItemHeight = 14;
            this.cbDefaultModule.Location = new System.Drawing.Point(134, 47);
            this.cbDefaultModule.Name = "cbDefaultModule";
            this.cbDefaultModule.Size = new System.Drawing.Size(209, 20);
            this.cbDefaultModule.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDefaultModule.TabIndex = 20;
            // 
            // bsUserGroup_Row
            // 
            this.bsUserGroup_Row.DataSource = typeof(NormeLin.Base.UserGroup.UserGroup_Row);
            // 
            // pbModuleState
            // 
            this.pbModuleState.Location = new System.Drawing.Point(349, 49);
            this.pbModuleState.Name = "pbModuleState";
            this.pbModuleState.Size = new System.Drawing.Size(16, 16);
            this.pbModuleState.TabIndex = 19;
            this.pbModuleState.TabStop = false;
            // 
            // lblDefaultModule
            // 
            this.lblDefaultModule.BackColor = System.Drawing.Color.Transparent;
            this.lblDefaultModule.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDefaultModule.Location = new System.Drawing.Point(11, 45);
            this.lblDefaultModule.Name = "lblDefaultModule";
            this.lblDefaultModule.Size = new System.Drawing.Size(121, 23);
            this.lblDefaultModule.TabIndex = 18;
            this.lblDefaultModule.Text = "DefaultModule";
            // 
            // tbUGR_NAM
            // 
            this.tbUGR_NAM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbUGR_NAM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUserGroup_Row, "UGR_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbUGR_NAM.Border.Class = "TextBoxBorder";
            this.tbUGR_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbUGR_NAM.DisabledBackColor = System.Drawing.Color.White;
            this.tbUGR_NAM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbUGR_NAM.FocusHighlightEnabled = true;
            this.tbUGR_NAM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUGR_NAM.Location = new System.Drawing.Point(134, 19);
            this.tbUGR_NAM.Name = "tbUGR_NAM";
            this.tbUGR_NAM.Size = new System.Drawing.Size(209, 20);
            this.tbUGR_NAM.TabIndex = 11;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(121, 23);
            this.labelX1.TabIndex = 12;
            this.labelX1.Text = "UGR_NAM";
            // 
            // tsGeneral
            // 
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235),0f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168),0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89),0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141),1f)});
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010Backstage;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiDroit);
            this.tsGeneral.Tabs.Add(this.tiReports);
            this.tsGeneral.Tabs.Add(this.tiDashboard);
            this.tsGeneral.Tabs.Add(this.tiSite);
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White,0f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247),0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247),0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247),1f)});
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(216, 220, 226),0f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(180, 189, 199),0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(212, 217, 223),0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(235, 235, 235),1f)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsGeneral.Size = new System.Drawing.Size(910, 27);
            this.tsGeneral.TabIndex = 17;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFixed;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "UGR_NAM";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.groupPanel2);
            this.pnlGeneral.Controls.Add(this.gpUtilisateur);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(910, 420);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 18;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.White;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.tbApprovalAmount);
            this.groupPanel2.Controls.Add(this.lblApprovalAmount);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(21, 128);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(385, 95);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 17;
            // 
            // tbApprovalAmount
            // 
            this.tbApprovalAmount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUserGroup_Row, "UGR_APPROVAL_LIMITA", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbApprovalAmount.BackColor = System.Drawing.Color.Transparent;
            this.tbApprovalAmount.Location = new System.Drawing.Point(184, 16);
            this.tbApprovalAmount.Margin = new System.Windows.Forms.Padding(0);
            this.tbApprovalAmount.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbApprovalAmount.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbApprovalAmount.Name = "tbApprovalAmount";
            this.tbApprovalAmount.Size = new System.Drawing.Size(159, 20);
            this.tbApprovalAmount.SP_Type = ValvoNia.Base.Enums.MeasurementType.Autre;
            this.tbApprovalAmount.SP_Type_Int = -1;
            this.tbApprovalAmount.TabIndex = 1;
            this.tbApprovalAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbApprovalAmount.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblApprovalAmount
            // 
            this.lblApprovalAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblApprovalAmount.Location = new System.Drawing.Point(11, 15);
            this.lblApprovalAmount.Name = "lblApprovalAmount";
            this.lblApprovalAmount.Size = new System.Drawing.Size(159, 23);
            this.lblApprovalAmount.TabIndex = 0;
            this.lblApprovalAmount.Text = "CURRENCY_LIMITER_APPROVAL";
            // 
            // tiDroit
            // 
            this.tiDroit.AttachedControl = this.mPnlDroit;
            this.tiDroit.Name = "tiDroit";
            this.tiDroit.Text = "Droits";
            // 
            // mPnlDroit
            // 
            this.mPnlDroit.CanvasColor = System.Drawing.SystemColors.Control;
            this.mPnlDroit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mPnlDroit.Controls.Add(this.gPnlDroit);
            this.mPnlDroit.Controls.Add(this.lstvFunctionGroup);
            this.mPnlDroit.Controls.Add(this.lstvFunction);
            this.mPnlDroit.Controls.Add(this.btnRemove);
            this.mPnlDroit.Controls.Add(this.btnAdd);
            this.mPnlDroit.DisabledBackColor = System.Drawing.Color.Empty;
            this.mPnlDroit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPnlDroit.Location = new System.Drawing.Point(20, 47);
            this.mPnlDroit.Name = "mPnlDroit";
            this.mPnlDroit.Size = new System.Drawing.Size(910, 420);
            this.mPnlDroit.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mPnlDroit.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mPnlDroit.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mPnlDroit.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mPnlDroit.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mPnlDroit.Style.GradientAngle = 90;
            this.mPnlDroit.TabIndex = 19;
            // 
            // gPnlDroit
            // 
            this.gPnlDroit.BackColor = System.Drawing.Color.White;
            this.gPnlDroit.CanvasColor = System.Drawing.SystemColors.Control;
            this.gPnlDroit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gPnlDroit.Controls.Add(this.chbDelete);
            this.gPnlDroit.Controls.Add(this.chbModification);
            this.gPnlDroit.Controls.Add(this.chbCreation);
            this.gPnlDroit.DisabledBackColor = System.Drawing.Color.Empty;
            this.gPnlDroit.Enabled = false;
            this.gPnlDroit.Location = new System.Drawing.Point(787, 22);
            this.gPnlDroit.Name = "gPnlDroit";
            this.gPnlDroit.Size = new System.Drawing.Size(112, 100);
            this.gPnlDroit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gPnlDroit.Style.BackColorGradientAngle = 90;
            this.gPnlDroit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gPnlDroit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPnlDroit.Style.BorderBottomWidth = 1;
            this.gPnlDroit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gPnlDroit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPnlDroit.Style.BorderLeftWidth = 1;
            this.gPnlDroit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPnlDroit.Style.BorderRightWidth = 1;
            this.gPnlDroit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gPnlDroit.Style.BorderTopWidth = 1;
            this.gPnlDroit.Style.CornerDiameter = 4;
            this.gPnlDroit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gPnlDroit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gPnlDroit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gPnlDroit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gPnlDroit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gPnlDroit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gPnlDroit.TabIndex = 12;
            // 
            // chbDelete
            // 
            this.chbDelete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDelete.Location = new System.Drawing.Point(4, 64);
            this.chbDelete.Name = "chbDelete";
            this.chbDelete.Size = new System.Drawing.Size(100, 23);
            this.chbDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDelete.TabIndex = 2;
            this.chbDelete.Text = "Suppression";
            // 
            // chbModification
            // 
            this.chbModification.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbModification.Location = new System.Drawing.Point(4, 35);
            this.chbModification.Name = "chbModification";
            this.chbModification.Size = new System.Drawing.Size(100, 23);
            this.chbModification.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbModification.TabIndex = 1;
            this.chbModification.Text = "Modification";
            // 
            // chbCreation
            // 
            this.chbCreation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreation.Location = new System.Drawing.Point(4, 6);
            this.chbCreation.Name = "chbCreation";
            this.chbCreation.Size = new System.Drawing.Size(100, 23);
            this.chbCreation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbCreation.TabIndex = 0;
            this.chbCreation.Text = "Création";
            // 
            // lstvFunctionGroup
            // 
            this.lstvFunctionGroup.BackColor = System.Drawing.Color.White;
            this.lstvFunctionGroup.Border.Class = "TextBoxBorder";
            this.lstvFunctionGroup.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvFunctionGroup.CheckBoxes = true;
            this.lstvFunctionGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFunction});
            this.lstvFunctionGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvFunctionGroup.ForeColor = System.Drawing.Color.Black;
            this.lstvFunctionGroup.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstvFunctionGroup.HideSelection = false;
            this.lstvFunctionGroup.Location = new System.Drawing.Point(460, 20);
            this.lstvFunctionGroup.Name = "lstvFunctionGroup";
            this.lstvFunctionGroup.ShowGroups = false;
            this.lstvFunctionGroup.Size = new System.Drawing.Size(316, 388);
            this.lstvFunctionGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstvFunctionGroup.StateImageList = this.ilFunction;
            this.lstvFunctionGroup.TabIndex = 11;
            this.lstvFunctionGroup.TileSize = new System.Drawing.Size(312, 20);
            this.lstvFunctionGroup.UseCompatibleStateImageBehavior = false;
            this.lstvFunctionGroup.View = System.Windows.Forms.View.Details;
            // 
            // chFunction
            // 
            this.chFunction.Text = "";
            this.chFunction.Width = 300;
            // 
            // ilFunction
            // 
            this.ilFunction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFunction.ImageStream")));
            this.ilFunction.TransparentColor = System.Drawing.Color.Transparent;
            this.ilFunction.Images.SetKeyName(0, "Off.png");
            this.ilFunction.Images.SetKeyName(1, "On.png");
            // 
            // lstvFunction
            // 
            this.lstvFunction.BackColor = System.Drawing.Color.White;
            this.lstvFunction.Border.Class = "TextBoxBorder";
            this.lstvFunction.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvFunction.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvFunction.ForeColor = System.Drawing.Color.Black;
            this.lstvFunction.HideSelection = false;
            this.lstvFunction.Location = new System.Drawing.Point(20, 20);
            this.lstvFunction.Name = "lstvFunction";
            this.lstvFunction.Size = new System.Drawing.Size(316, 388);
            this.lstvFunction.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstvFunction.TabIndex = 10;
            this.lstvFunction.TileSize = new System.Drawing.Size(316, 20);
            this.lstvFunction.UseCompatibleStateImageBehavior = false;
            this.lstvFunction.View = System.Windows.Forms.View.Tile;
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(376, 253);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(45, 45);
            this.btnRemove.TabIndex = 9;
            this.btnRemove.TabStop = false;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(376, 146);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 45);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.TabStop = false;
            // 
            // tiReports
            // 
            this.tiReports.AttachedControl = this.pnlReports;
            this.tiReports.Name = "tiReports";
            this.tiReports.Text = "Menu.Report";
            // 
            // pnlReports
            // 
            this.pnlReports.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlReports.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlReports.Controls.Add(this.lvReportsGroup);
            this.pnlReports.Controls.Add(this.btnRemoveReport);
            this.pnlReports.Controls.Add(this.btnAddReport);
            this.pnlReports.Controls.Add(this.lvReports);
            this.pnlReports.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReports.Location = new System.Drawing.Point(20, 47);
            this.pnlReports.Name = "pnlReports";
            this.pnlReports.Size = new System.Drawing.Size(910, 420);
            this.pnlReports.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlReports.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlReports.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlReports.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlReports.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlReports.Style.GradientAngle = 90;
            this.pnlReports.TabIndex = 20;
            // 
            // lvReportsGroup
            // 
            this.lvReportsGroup.AllowDrop = true;
            this.lvReportsGroup.BackColor = System.Drawing.Color.White;
            this.lvReportsGroup.Border.Class = "TextBoxBorder";
            this.lvReportsGroup.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvReportsGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvReportsGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvReportsGroup.ForeColor = System.Drawing.Color.Black;
            this.lvReportsGroup.FullRowSelect = true;
            this.lvReportsGroup.HideSelection = false;
            this.lvReportsGroup.Location = new System.Drawing.Point(460, 20);
            this.lvReportsGroup.Name = "lvReportsGroup";
            this.lvReportsGroup.ShowItemToolTips = true;
            this.lvReportsGroup.Size = new System.Drawing.Size(316, 388);
            this.lvReportsGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvReportsGroup.TabIndex = 14;
            this.lvReportsGroup.TileSize = new System.Drawing.Size(316, 20);
            this.lvReportsGroup.UseCompatibleStateImageBehavior = false;
            this.lvReportsGroup.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Menu.Report";
            this.columnHeader1.Width = 156;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Menu.Type";
            this.columnHeader2.Width = 156;
            // 
            // btnRemoveReport
            // 
            this.btnRemoveReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemoveReport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemoveReport.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveReport.Image")));
            this.btnRemoveReport.Location = new System.Drawing.Point(376, 253);
            this.btnRemoveReport.Name = "btnRemoveReport";
            this.btnRemoveReport.Size = new System.Drawing.Size(45, 45);
            this.btnRemoveReport.TabIndex = 13;
            this.btnRemoveReport.TabStop = false;
            // 
            // btnAddReport
            // 
            this.btnAddReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddReport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddReport.Image = ((System.Drawing.Image)(resources.GetObject("btnAddReport.Image")));
            this.btnAddReport.Location = new System.Drawing.Point(376, 146);
            this.btnAddReport.Name = "btnAddReport";
            this.btnAddReport.Size = new System.Drawing.Size(45, 45);
            this.btnAddReport.TabIndex = 12;
            this.btnAddReport.TabStop = false;
            // 
            // lvReports
            // 
            this.lvReports.AllowDrop = true;
            this.lvReports.BackColor = System.Drawing.Color.White;
            this.lvReports.Border.Class = "TextBoxBorder";
            this.lvReports.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.availRepOrig,
            this.availRepType});
            this.lvReports.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvReports.ForeColor = System.Drawing.Color.Black;
            this.lvReports.FullRowSelect = true;
            this.lvReports.HideSelection = false;
            this.lvReports.Location = new System.Drawing.Point(20, 20);
            this.lvReports.Name = "lvReports";
            this.lvReports.ShowItemToolTips = true;
            this.lvReports.Size = new System.Drawing.Size(316, 388);
            this.lvReports.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvReports.TabIndex = 11;
            this.lvReports.TileSize = new System.Drawing.Size(316, 20);
            this.lvReports.UseCompatibleStateImageBehavior = false;
            this.lvReports.View = System.Windows.Forms.View.Details;
            // 
            // availRepOrig
            // 
            this.availRepOrig.Text = "Menu.Report";
            this.availRepOrig.Width = 156;
            // 
            // availRepType
            // 
            this.availRepType.Text = "Menu.Type";
            this.availRepType.Width = 156;
            // 
            // tiDashboard
            // 
            this.tiDashboard.AttachedControl = this.pnlDashboard;
            this.tiDashboard.Name = "tiDashboard";
            this.tiDashboard.Text = "Dashboard";
            // 
            // pnlDashboard
            // 
            this.pnlDashboard.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDashboard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDashboard.Controls.Add(this.lvDashboardGroup);
            this.pnlDashboard.Controls.Add(this.btnRemoveDashboard);
            this.pnlDashboard.Controls.Add(this.btnAddDashboard);
            this.pnlDashboard.Controls.Add(this.lvDashboard);
            this.pnlDashboard.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDashboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDashboard.Location = new System.Drawing.Point(20, 47);
            this.pnlDashboard.Name = "pnlDashboard";
            this.pnlDashboard.Size = new System.Drawing.Size(910, 420);
            this.pnlDashboard.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDashboard.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDashboard.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDashboard.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDashboard.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDashboard.Style.GradientAngle = 90;
            this.pnlDashboard.TabIndex = 21;
            // 
            // lvDashboardGroup
            // 
            this.lvDashboardGroup.AllowDrop = true;
            this.lvDashboardGroup.BackColor = System.Drawing.Color.White;
            this.lvDashboardGroup.Border.Class = "TextBoxBorder";
            this.lvDashboardGroup.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvDashboardGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvDashboardGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvDashboardGroup.ForeColor = System.Drawing.Color.Black;
            this.lvDashboardGroup.FullRowSelect = true;
            this.lvDashboardGroup.HideSelection = false;
            this.lvDashboardGroup.Location = new System.Drawing.Point(460, 20);
            this.lvDashboardGroup.Name = "lvDashboardGroup";
            this.lvDashboardGroup.ShowItemToolTips = true;
            this.lvDashboardGroup.Size = new System.Drawing.Size(316, 388);
            this.lvDashboardGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvDashboardGroup.TabIndex = 14;
            this.lvDashboardGroup.TileSize = new System.Drawing.Size(316, 20);
            this.lvDashboardGroup.UseCompatibleStateImageBehavior = false;
            this.lvDashboardGroup.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Dashboard";
            this.columnHeader3.Width = 200;
            // 
            // btnRemoveDashboard
            // 
            this.btnRemoveDashboard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveDashboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemoveDashboard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemoveDashboard.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveDashboard.Image")));
            this.btnRemoveDashboard.Location = new System.Drawing.Point(376, 253);
            this.btnRemoveDashboard.Name = "btnRemoveDashboard";
            this.btnRemoveDashboard.Size = new System.Drawing.Size(45, 45);
            this.btnRemoveDashboard.TabIndex = 13;
            this.btnRemoveDashboard.TabStop = false;
            // 
            // btnAddDashboard
            // 
            this.btnAddDashboard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddDashboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddDashboard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddDashboard.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDashboard.Image")));
            this.btnAddDashboard.Location = new System.Drawing.Point(376, 146);
            this.btnAddDashboard.Name = "btnAddDashboard";
            this.btnAddDashboard.Size = new System.Drawing.Size(45, 45);
            this.btnAddDashboard.TabIndex = 12;
            this.btnAddDashboard.TabStop = false;
            // 
            // lvDashboard
            // 
            this.lvDashboard.AllowDrop = true;
            this.lvDashboard.BackColor = System.Drawing.Color.White;
            this.lvDashboard.Border.Class = "TextBoxBorder";
            this.lvDashboard.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvDashboard.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.lvDashboard.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvDashboard.ForeColor = System.Drawing.Color.Black;
            this.lvDashboard.FullRowSelect = true;
            this.lvDashboard.HideSelection = false;
            this.lvDashboard.Location = new System.Drawing.Point(20, 20);
            this.lvDashboard.Name = "lvDashboard";
            this.lvDashboard.ShowItemToolTips = true;
            this.lvDashboard.Size = new System.Drawing.Size(316, 388);
            this.lvDashboard.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvDashboard.TabIndex = 11;
            this.lvDashboard.TileSize = new System.Drawing.Size(316, 20);
            this.lvDashboard.UseCompatibleStateImageBehavior = false;
            this.lvDashboard.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Dashboard";
            this.columnHeader5.Width = 200;
            // 
            // tiSite
            // 
            this.tiSite.AttachedControl = this.PnlSite;
            this.tiSite.Name = "tiSite";
            this.tiSite.Text = "Sites";
            // 
            // PnlSite
            // 
            this.PnlSite.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlSite.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlSite.Controls.Add(this.lvSitesGroup);
            this.PnlSite.Controls.Add(this.btnRemoveSite);
            this.PnlSite.Controls.Add(this.btnAddSite);
            this.PnlSite.Controls.Add(this.lvSites);
            this.PnlSite.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlSite.Location = new System.Drawing.Point(20, 47);
            this.PnlSite.Name = "PnlSite";
            this.PnlSite.Size = new System.Drawing.Size(910, 420);
            this.PnlSite.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PnlSite.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlSite.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PnlSite.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlSite.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlSite.Style.GradientAngle = 90;
            this.PnlSite.TabIndex = 22;
            // 
            // lvSitesGroup
            // 
            this.lvSitesGroup.AllowDrop = true;
            this.lvSitesGroup.BackColor = System.Drawing.Color.White;
            this.lvSitesGroup.Border.Class = "TextBoxBorder";
            this.lvSitesGroup.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvSitesGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSitesGroup});
            this.lvSitesGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvSitesGroup.ForeColor = System.Drawing.Color.Black;
            this.lvSitesGroup.FullRowSelect = true;
            this.lvSitesGroup.HideSelection = false;
            this.lvSitesGroup.Location = new System.Drawing.Point(460, 20);
            this.lvSitesGroup.Name = "lvSitesGroup";
            this.lvSitesGroup.ShowItemToolTips = true;
            this.lvSitesGroup.Size = new System.Drawing.Size(316, 388);
            this.lvSitesGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSitesGroup.TabIndex = 14;
            this.lvSitesGroup.TileSize = new System.Drawing.Size(316, 20);
            this.lvSitesGroup.UseCompatibleStateImageBehavior = false;
            this.lvSitesGroup.View = System.Windows.Forms.View.Details;
            // 
            // chSitesGroup
            // 
            this.chSitesGroup.Text = "Sites";
            this.chSitesGroup.Width = 200;
            // 
            // btnRemoveSite
            // 
            this.btnRemoveSite.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveSite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemoveSite.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemoveSite.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveSite.Image")));
            this.btnRemoveSite.Location = new System.Drawing.Point(376, 253);
            this.btnRemoveSite.Name = "btnRemoveSite";
            this.btnRemoveSite.Size = new System.Drawing.Size(45, 45);
            this.btnRemoveSite.TabIndex = 13;
            this.btnRemoveSite.TabStop = false;
            // 
            // btnAddSite
            // 
            this.btnAddSite.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddSite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddSite.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddSite.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSite.Image")));
            this.btnAddSite.Location = new System.Drawing.Point(376, 146);
            this.btnAddSite.Name = "btnAddSite";
            this.btnAddSite.Size = new System.Drawing.Size(45, 45);
            this.btnAddSite.TabIndex = 12;
            this.btnAddSite.TabStop = false;
            // 
            // lvSites
            // 
            this.lvSites.AllowDrop = true;
            this.lvSites.BackColor = System.Drawing.Color.White;
            this.lvSites.Border.Class = "TextBoxBorder";
            this.lvSites.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvSites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSite});
            this.lvSites.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvSites.ForeColor = System.Drawing.Color.Black;
            this.lvSites.FullRowSelect = true;
            this.lvSites.HideSelection = false;
            this.lvSites.Location = new System.Drawing.Point(20, 20);
            this.lvSites.Name = "lvSites";
            this.lvSites.ShowItemToolTips = true;
            this.lvSites.Size = new System.Drawing.Size(316, 388);
            this.lvSites.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSites.TabIndex = 11;
            this.lvSites.TileSize = new System.Drawing.Size(316, 20);
            this.lvSites.UseCompatibleStateImageBehavior = false;
            this.lvSites.View = System.Windows.Forms.View.Details;
            // 
            // chSite
            // 
            this.chSite.Text = "Sites";
            this.chSite.Width = 200;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.pnlReports;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Menu.Report";
            // 
            // siteListManager
            // 
            this.siteListManager.BtnAdd = this.btnAddSite;
            this.siteListManager.BtnRemove = this.btnRemoveSite;
            this.siteListManager.LvDest = this.lvSitesGroup;
            this.siteListManager.LvSrc = this.lvSites;
            this.siteListManager.MoveOnDoubleClic = true;
            // 
            // dashBoardListManager
            // 
            this.dashBoardListManager.BtnAdd = this.btnAddDashboard;
            this.dashBoardListManager.BtnRemove = this.btnRemoveDashboard;
            this.dashBoardListManager.LvDest = this.lvDashboardGroup;
            this.dashBoardListManager.LvSrc = this.lvDashboard;
            this.dashBoardListManager.MoveOnDoubleClic = true;
            // 
            // ilModuleState
            // 
            this.ilModuleState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilModuleState.ImageStream")));
            this.ilModuleState.TransparentColor = System.Drawing.Color.Transparent;
            this.ilModuleState.Images.SetKeyName(0, "CheckOn.png");
            this.ilModuleState.Images.SetKeyName(1, "CheckOff.png");
            // 
            // FormUserGroup
            // 
            this.HelpId = 76;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "UGR_CLE";
            this.LabelKey2 = "Titre";
            this.MinimumSize = new System.Drawing.Size(950, 560);
            this.Name = "FormGroupUtilisateur";
            this.Size = new System.Drawing.Size(950, 560);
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
            this.gpUtilisateur.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsUserGroup_Row)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleState)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.mPnlDroit.ResumeLayout(false);
            this.gPnlDroit.ResumeLayout(false);
            this.pnlReports.ResumeLayout(false);
            this.pnlDashboard.ResumeLayout(false);
            this.PnlSite.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
