/*
 * Lays out a planning screen on the FormStandard base: a calendar docked left, a side panel of
 * calendar items filling the rest, and a top strip with a period toolbar, a grouping dropdown and
 * a criteria token box. It sets layout and appearance and attaches no event handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    [DesignTimeVisible(false)]
    public class FormShpPlanning : FormStandard
    {
        private IContainer components;
        private PanelEx pnlPlanning;
        private PanelEx pnlTop;
        private PanelEx pnlSynthese;
        internal ElnoRa.Data.Alridex.Ship.CalendarShpPlanning CalendarShpPlanning;
        internal ButtonItem btnStatut;
        internal ButtonItem btnVehicle;
        /// <summary>
        /// Read-only, with check boxes; tokens split on ";" or ",".
        /// </summary>
        internal TokenEditor tokenEditor1;
        internal CalendarShpItemComp calendarShpItemComp1;
        internal ButtonItem btnRefresh;
        /// <summary>
        /// Expands on click into btnStatut, btnVehicle and btnCategory.
        /// </summary>
        internal ButtonX btnGroup;
        private PanelEx pnlCriteria;
        internal ButtonItem btnCategory;
        /// <summary>
        /// Sits in the tsBtnTools menu next to btnRefresh (F5); periodToolBar1.PeriodSelector stays
        /// null, so the two are not linked.
        /// </summary>
        internal PeriodSelector periodSelector;
        internal PeriodToolBar periodToolBar1;
        private PanelEx pnlToolbar;
        /// <summary>
        /// Added to pnlPlanning before the calendar, so it lies on top, anchored over the
        /// calendar's top 21 pixels and showing lbDate.
        /// </summary>
        internal PanelEx pnlHideHeader;
        internal LabelX lbDate;
        public FormShpPlanning() { InitializeComponent(); }
        /// <summary>
        /// Releases only the designer container; the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing) { if (components != null) { components.Dispose(); } } base.Dispose(disposing); }
        /// <summary>
        /// Panels are added to pnlPrincipal in reverse dock order: pnlTop docks top first, then
        /// pnlPlanning docks left, and pnlSynthese fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShpPlanning));
            this.pnlTop = new PanelEx();
            this.pnlCriteria = new PanelEx();
            this.tokenEditor1 = new TokenEditor();
            this.pnlToolbar = new PanelEx();
            this.btnGroup = new ButtonX();
            this.btnStatut = new ButtonItem();
            this.btnVehicle = new ButtonItem();
            this.btnCategory = new ButtonItem();
            this.periodToolBar1 = new PeriodToolBar();
            this.pnlPlanning = new PanelEx();
            this.pnlHideHeader = new PanelEx();
            this.lbDate = new LabelX();
            this.CalendarShpPlanning = new ElnoRa.Data.Alridex.Ship.CalendarShpPlanning();
            this.pnlSynthese = new PanelEx();
            this.calendarShpItemComp1 = new CalendarShpItemComp();
            this.btnRefresh = new ButtonItem();
            this.periodSelector = new PeriodSelector();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlCriteria.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodToolBar1)).BeginInit();
            this.pnlPlanning.SuspendLayout();
            this.pnlHideHeader.SuspendLayout();
            this.pnlSynthese.SuspendLayout();
            this.SuspendLayout();
            // tsButtonBar
            this.tsButtonBar.Margin = new System.Windows.Forms.Padding(4);
            this.tsButtonBar.Size = new System.Drawing.Size(1577, 43);
            // pnlRecherche
            this.pnlRecherche.Margin = new System.Windows.Forms.Padding(4, 4, 12, 4);
            this.pnlRecherche.MaximumSize = new System.Drawing.Size(0, 38);
            this.pnlRecherche.MinimumSize = new System.Drawing.Size(0, 38);
            this.pnlRecherche.Padding = new System.Windows.Forms.Padding(0, 4, 8, 4);
            this.pnlRecherche.Size = new System.Drawing.Size(1143, 38);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlSynthese);
            this.pnlPrincipal.Controls.Add(this.pnlPlanning);
            this.pnlPrincipal.Controls.Add(this.pnlTop);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(1577, 442);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(8, 4);
            this.lblCle0.Margin = new System.Windows.Forms.Padding(4);
            this.lblCle0.MaximumSize = new System.Drawing.Size(125, 30);
            this.lblCle0.MinimumSize = new System.Drawing.Size(125, 30);
            this.lblCle0.Size = new System.Drawing.Size(125, 30);
            // tsBtnTools
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRefresh,
            this.periodSelector});
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(441, 4);
            this.lblCle1.Margin = new System.Windows.Forms.Padding(4);
            this.lblCle1.MaximumSize = new System.Drawing.Size(125, 30);
            this.lblCle1.MinimumSize = new System.Drawing.Size(125, 30);
            this.lblCle1.Size = new System.Drawing.Size(125, 30);
            // ecCle1
            this.ecCle1.Location = new System.Drawing.Point(569, 6);
            this.ecCle1.Size = new System.Drawing.Size(288, 20);
            // dockSiteTop
            this.dockSiteTop.Margin = new System.Windows.Forms.Padding(4);
            this.dockSiteTop.Size = new System.Drawing.Size(1577, 0);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 485);
            this.dockSiteBottom.Margin = new System.Windows.Forms.Padding(4);
            this.dockSiteBottom.Size = new System.Drawing.Size(1577, 0);
            // dockSiteLeft
            this.dockSiteLeft.Margin = new System.Windows.Forms.Padding(4);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 485);
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(1577, 0);
            this.dockSiteRight.Margin = new System.Windows.Forms.Padding(4);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 485);
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Margin = new System.Windows.Forms.Padding(4);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 485);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1577, 0);
            this.toolBarDockSiteRight.Margin = new System.Windows.Forms.Padding(4);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 485);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Margin = new System.Windows.Forms.Padding(4);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1577, 0);
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 485);
            this.toolBarDockSiteBottom.Margin = new System.Windows.Forms.Padding(4);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1577, 0);
            // ecCle0
            this.ecCle0.Location = new System.Drawing.Point(139, 6);
            this.ecCle0.Size = new System.Drawing.Size(288, 20);
            // pnlTop
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTop.Controls.Add(this.pnlCriteria);
            this.pnlTop.Controls.Add(this.pnlToolbar);
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.Location = new System.Drawing.Point(1, 1);
            this.pnlTop.Name = "panelEx1";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTop.Size = new System.Drawing.Size(1575, 33);
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 0;
            // pnlCriteria
            this.pnlCriteria.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCriteria.Controls.Add(this.tokenEditor1);
            this.pnlCriteria.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria.Location = new System.Drawing.Point(664, 2);
            this.pnlCriteria.Name = "panelEx11";
            this.pnlCriteria.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCriteria.Size = new System.Drawing.Size(909, 29);
            this.pnlCriteria.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCriteria.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCriteria.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCriteria.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCriteria.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlCriteria.Style.GradientAngle = 90;
            this.pnlCriteria.TabIndex = 1;
            // tokenEditor1
            this.tokenEditor1.BackgroundStyle.Class = "TextBoxBorder";
            this.tokenEditor1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tokenEditor1.CheckBoxesVisible = true;
            this.tokenEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tokenEditor1.Location = new System.Drawing.Point(4, 4);
            this.tokenEditor1.Name = "edtCriteres";
            this.tokenEditor1.ReadOnly = true;
            this.tokenEditor1.Separators.Add(";");
            this.tokenEditor1.Separators.Add(",");
            this.tokenEditor1.Size = new System.Drawing.Size(901, 22);
            this.tokenEditor1.TabIndex = 7;
            // pnlToolbar
            this.pnlToolbar.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlToolbar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlToolbar.Controls.Add(this.btnGroup);
            this.pnlToolbar.Controls.Add(this.periodToolBar1);
            this.pnlToolbar.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlToolbar.Location = new System.Drawing.Point(2, 2);
            this.pnlToolbar.Name = "panelEx2";
            this.pnlToolbar.Size = new System.Drawing.Size(662, 29);
            this.pnlToolbar.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlToolbar.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlToolbar.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlToolbar.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlToolbar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlToolbar.Style.GradientAngle = 90;
            this.pnlToolbar.TabIndex = 2;
            // btnGroup
            this.btnGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.ListItem;
            this.btnGroup.AutoExpandOnClick = true;
            this.btnGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGroup.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGroup.Location = new System.Drawing.Point(561, 0);
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.Size = new System.Drawing.Size(97, 29);
            this.btnGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnStatut,
            this.btnVehicle,
            this.btnCategory});
            this.btnGroup.TabIndex = 6;
            this.btnGroup.Text = "Regrouper&par";
            // btnStatut
            this.btnStatut.GlobalItem = false;
            this.btnStatut.Name = "btnStatut";
            this.btnStatut.Text = "Chargement";
            // btnVehicle
            this.btnVehicle.GlobalItem = false;
            this.btnVehicle.Name = "btnVehicle";
            this.btnVehicle.Text = "Véhicule";
            // btnCategory
            this.btnCategory.GlobalItem = false;
            this.btnCategory.Name = "btnCategory";
            this.btnCategory.Text = "Catégorie";
            // periodToolBar1
            this.periodToolBar1.AntiAlias = true;
            this.periodToolBar1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.periodToolBar1.CanAutoHide = false;
            this.periodToolBar1.CanCustomize = false;
            this.periodToolBar1.CanUndock = false;
            this.periodToolBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.periodToolBar1.DockSide = DevComponents.DotNetBar.eDockSide.Left;
            this.periodToolBar1.Font = new System.Drawing.Font("Calibri", 9F);
            this.periodToolBar1.IsMaximized = false;
            this.periodToolBar1.Location = new System.Drawing.Point(0, 0);
            this.periodToolBar1.Name = "periodToolBar1";
            this.periodToolBar1.PaddingBottom = 3;
            this.periodToolBar1.PaddingTop = 3;
            this.periodToolBar1.PeriodSelector = null;
            this.periodToolBar1.RoundCorners = false;
            this.periodToolBar1.ShowCurrentButton = false;
            this.periodToolBar1.ShowFindButton = true;
            this.periodToolBar1.Size = new System.Drawing.Size(561, 32);
            this.periodToolBar1.Stretch = true;
            this.periodToolBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.periodToolBar1.TabIndex = 7;
            this.periodToolBar1.TabStop = false;
            this.periodToolBar1.View = ((ElnoRa.Data.Alridex.Plan.CalendarView)(-1));
            // pnlPlanning
            this.pnlPlanning.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPlanning.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPlanning.Controls.Add(this.pnlHideHeader);
            this.pnlPlanning.Controls.Add(this.CalendarShpPlanning);
            this.pnlPlanning.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPlanning.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPlanning.Location = new System.Drawing.Point(1, 34);
            this.pnlPlanning.Name = "pnlPlanning";
            this.pnlPlanning.Size = new System.Drawing.Size(1231, 407);
            this.pnlPlanning.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPlanning.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPlanning.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPlanning.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPlanning.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPlanning.Style.GradientAngle = 90;
            this.pnlPlanning.TabIndex = 4;
            // pnlHideHeader
            this.pnlHideHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlHideHeader.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHideHeader.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHideHeader.Controls.Add(this.lbDate);
            this.pnlHideHeader.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHideHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHideHeader.Name = "pnlHideHeader";
            this.pnlHideHeader.Size = new System.Drawing.Size(1214, 21);
            this.pnlHideHeader.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHideHeader.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHideHeader.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHideHeader.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHideHeader.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlHideHeader.Style.GradientAngle = 90;
            this.pnlHideHeader.TabIndex = 1;
            // lbDate
            this.lbDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDate.Location = new System.Drawing.Point(0, 0);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(1214, 21);
            this.lbDate.TabIndex = 11;
            this.lbDate.Text = "[DATE]";
            this.lbDate.TextAlignment = System.Drawing.StringAlignment.Center;
            // CalendarShpPlanning
            this.CalendarShpPlanning.AutoScroll = true;
            this.CalendarShpPlanning.AutoScrollMinSize = new System.Drawing.Size(252, 980);
            this.CalendarShpPlanning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.CalendarShpPlanning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalendarShpPlanning.ForeColor = System.Drawing.Color.Black;
            this.CalendarShpPlanning.Location = new System.Drawing.Point(0, 0);
            this.CalendarShpPlanning.Margin = new System.Windows.Forms.Padding(2);
            this.CalendarShpPlanning.Name = "CalendarShpPlanning";
            this.CalendarShpPlanning.Size = new System.Drawing.Size(1231, 407);
            this.CalendarShpPlanning.TabIndex = 0;
            // pnlSynthese
            this.pnlSynthese.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSynthese.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSynthese.Controls.Add(this.calendarShpItemComp1);
            this.pnlSynthese.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSynthese.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSynthese.Location = new System.Drawing.Point(1232, 34);
            this.pnlSynthese.Name = "pnlSynthese";
            this.pnlSynthese.Size = new System.Drawing.Size(344, 407);
            this.pnlSynthese.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSynthese.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSynthese.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSynthese.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSynthese.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSynthese.Style.GradientAngle = 90;
            this.pnlSynthese.StyleMouseDown.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.pnlSynthese.StyleMouseDown.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.pnlSynthese.StyleMouseDown.ForeColor.Color = System.Drawing.Color.White;
            this.pnlSynthese.StyleMouseOver.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlSynthese.StyleMouseOver.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlSynthese.StyleMouseOver.ForeColor.Color = System.Drawing.Color.Black;
            this.pnlSynthese.TabIndex = 8;
            this.pnlSynthese.Text = "Transporteur";
            // calendarShpItemComp1
            this.calendarShpItemComp1.AllowDrop = true;
            this.calendarShpItemComp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarShpItemComp1.Location = new System.Drawing.Point(0, 0);
            this.calendarShpItemComp1.Name = "calendarShpItemComp1";
            this.calendarShpItemComp1.Size = new System.Drawing.Size(344, 407);
            this.calendarShpItemComp1.TabIndex = 0;
            // btnRefresh
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Affichage";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Rafraîchir";
            this.btnRefresh.Tooltip = "Rafraîchir";
            // periodSelector
            this.periodSelector.GlobalItem = false;
            this.periodSelector.MultiSelection = false;
            this.periodSelector.Name = "edtPeriode";
            this.periodSelector.ReadOnly = false;
            this.periodSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.periodSelector.Value = ((ElnoRa.Data.Alridex.Plan.CalendarView)(-1));
            // FormShpPlanning
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(912, 250);
            this.Name = "FormShpPlanning";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.Size = new System.Drawing.Size(1577, 485);
            this.Titre = "Chargement de navette";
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
            this.pnlTop.ResumeLayout(false);
            this.pnlCriteria.ResumeLayout(false);
            this.pnlToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.periodToolBar1)).EndInit();
            this.pnlPlanning.ResumeLayout(false);
            this.pnlHideHeader.ResumeLayout(false);
            this.pnlSynthese.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
