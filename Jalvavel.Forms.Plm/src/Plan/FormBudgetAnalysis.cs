/*
 * Lays out a window with two charts, a standard one and a cumulative one, each filling a panel
 * under a bar that holds one combo box, and switches between them through a tab strip placed below
 * a year input. The constructor runs the layout code, which also configures panels, dock sites and
 * key editors inherited from the base form. Dispose releases the component container before the
 * base form.
 */
#region Using Directives
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Chart;
using ChartControl = ElnoRa.Chart.ChartControl;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;

#endregion

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Kept out of the designer toolbox; the class is a designer-built window whose controls are
    /// wired up only in InitializeComponent.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormBudgetAnalysis : FormStandard
    {
        #region Constructeur

        public FormBudgetAnalysis()
        {
            // Every control field stays null until this call assigns it.
            InitializeComponent();
        }

        #endregion // Constructeur

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check covers disposal reached when the layout code never created the
                // container.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion // Dispose

        #region Méthodes

        /// <summary>
        /// Inherited panels are laid out together with the two chart tab pages. Each tab item owns
        /// its panel through AttachedControl, so the strip shows only the selected chart.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBudgetAnalysis));
            this.components = new Container();
            this.chartStd = new ChartControl();
            this.chartCumul = new ChartControl();
            this.pnlChartStd = new PanelEx();
            this.barChart2 = new Bar();
            this.cbSdtGraphMode = new ComboBoxItem();
            this.pnlChartCumul = new PanelEx();
            this.barChart3 = new Bar();
            this.cbCumulGraphMode = new ComboBoxItem();
            this.pnlHeaderCle1 = new PanelEx();
            this.iiYear = new SpIntegerInput();
            this.lblYear = new LabelX();
            this.comboBoxItem1 = new ComboBoxItem();
            this.comboBoxItem2 = new ComboBoxItem();
            this.tsGraphMode = new TabStrip();
            this.tiAccrued = new TabItem(this.components);
            this.tiStandard = new TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlChartStd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barChart2)).BeginInit();
            this.pnlChartCumul.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barChart3)).BeginInit();
            this.pnlHeaderCle1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiYear)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(881, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 572);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 572);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 572);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 572);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 572);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "LIB_GRAPH";
            this.ecCle0.ChampCle = "GRAPH";
            this.ecCle0.Table = "GRAPH";
            this.ecCle0.Titre = "Graphe";
            // 
            // chartStd
            // 
            this.chartStd.Dock = DockStyle.Fill;
            this.chartStd.Location = new System.Drawing.Point(1, 33);
            this.chartStd.Name = "chartStd";
            this.chartStd.Size = new System.Drawing.Size(877, 410);
            this.chartStd.TabIndex = 0;
            this.chartStd.Text = "chartControl1";
            // 
            // chartCumul
            // 
            this.chartCumul.Dock = DockStyle.Fill;
            this.chartCumul.Location = new System.Drawing.Point(1, 33);
            this.chartCumul.Name = "chartCumul";
            this.chartCumul.Size = new System.Drawing.Size(877, 410);
            this.chartCumul.TabIndex = 1;
            this.chartCumul.Text = "chartControl1";
            // 
            // comboBoxItem2
            // 
            this.comboBoxItem2.ComboWidth = 120;
            this.comboBoxItem2.DropDownHeight = 106;
            this.comboBoxItem2.ItemHeight = 17;
            this.comboBoxItem2.Name = "comboBoxItem2";
            // 
            // tsGraphMode
            // 
            this.tsGraphMode.AutoSelectAttachedControl = true;
            this.tsGraphMode.CanReorderTabs = true;
            this.tsGraphMode.CloseButtonVisible = true;
            this.tsGraphMode.Dock = DockStyle.Top;
            this.tsGraphMode.Location = new System.Drawing.Point(1, 31);
            this.tsGraphMode.Name = "tsGraphMode";
            this.tsGraphMode.SelectedTab = this.tiStandard;
            this.tsGraphMode.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGraphMode.Size = new System.Drawing.Size(879, 25);
            this.tsGraphMode.Style = ((DevComponents.DotNetBar.eTabStripStyle)(11));
            this.tsGraphMode.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGraphMode.TabIndex = 11;
            this.tsGraphMode.TabLayoutType = ((DevComponents.DotNetBar.eTabLayoutType)(3));
            this.tsGraphMode.Tabs.Add(this.tiStandard);
            this.tsGraphMode.Tabs.Add(this.tiAccrued);
            this.tsGraphMode.Text = "tabStrip1";
            // 
            // tiAccrued
            // 
            this.tiAccrued.AttachedControl = this.pnlChartCumul;
            this.tiAccrued.Icon = ((System.Drawing.Icon)(resources.GetObject("tiAccrued.Icon")));
            this.tiAccrued.Name = "tiAccrued";
            this.tiAccrued.Text = "En Cumulé";
            // 
            // tiStandard
            // 
            this.tiStandard.AttachedControl = this.pnlChartStd;
            this.tiStandard.Icon = ((System.Drawing.Icon)(resources.GetObject("tiStandard.Icon")));
            this.tiStandard.Name = "tiStandard";
            this.tiStandard.Text = "En Standard";
            // 
            // pnlChartStd
            // 
            this.pnlChartStd.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChartStd.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.pnlChartStd.Controls.Add(this.chartStd);
            this.pnlChartStd.Controls.Add(this.barChart2);
            this.pnlChartStd.Dock = DockStyle.Fill;
            this.pnlChartStd.Location = new System.Drawing.Point(1, 56);
            this.pnlChartStd.Name = "pnlChartStd";
            this.pnlChartStd.Padding = new System.Windows.Forms.Padding(1);
            this.pnlChartStd.Size = new System.Drawing.Size(879, 444);
            this.pnlChartStd.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChartStd.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChartStd.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlChartStd.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChartStd.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChartStd.Style.GradientAngle = 90;
            this.pnlChartStd.TabIndex = 8;
            // 
            // barChart2
            // 
            this.barChart2.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barChart2.AntiAlias = true;
            this.barChart2.BarType = ((DevComponents.DotNetBar.eBarType)(1));
            this.barChart2.CanAutoHide = false;
            this.barChart2.CanCustomize = false;
            this.barChart2.CanUndock = false;
            this.barChart2.Dock = DockStyle.Top;
            this.barChart2.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barChart2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barChart2.Items.AddRange(new BaseItem[] {
            this.cbSdtGraphMode});
            this.barChart2.Location = new System.Drawing.Point(1, 1);
            this.barChart2.Name = "barChart2";
            this.barChart2.PaddingBottom = 3;
            this.barChart2.PaddingTop = 3;
            this.barChart2.RoundCorners = false;
            this.barChart2.Size = new System.Drawing.Size(877, 32);
            this.barChart2.Stretch = true;
            this.barChart2.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.barChart2.TabIndex = 0;
            this.barChart2.TabStop = false;
            // 
            // cbSdtGraphMode
            // 
            this.cbSdtGraphMode.ComboWidth = 120;
            this.cbSdtGraphMode.DropDownHeight = 106;
            this.cbSdtGraphMode.ItemHeight = 17;
            this.cbSdtGraphMode.Name = "cbSdtGraphMode";
            // 
            // pnlChartCumul
            // 
            this.pnlChartCumul.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlChartCumul.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.pnlChartCumul.Controls.Add(this.chartCumul);
            this.pnlChartCumul.Controls.Add(this.barChart3);
            this.pnlChartCumul.Dock = DockStyle.Fill;
            this.pnlChartCumul.Location = new System.Drawing.Point(1, 56);
            this.pnlChartCumul.Name = "pnlChartCumul";
            this.pnlChartCumul.Padding = new System.Windows.Forms.Padding(1);
            this.pnlChartCumul.Size = new System.Drawing.Size(879, 444);
            this.pnlChartCumul.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlChartCumul.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlChartCumul.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlChartCumul.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlChartCumul.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlChartCumul.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlChartCumul.Style.GradientAngle = 90;
            this.pnlChartCumul.TabIndex = 9;
            // 
            // barChart3
            // 
            this.barChart3.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barChart3.AntiAlias = true;
            this.barChart3.BarType = ((DevComponents.DotNetBar.eBarType)(1));
            this.barChart3.CanAutoHide = false;
            this.barChart3.CanCustomize = false;
            this.barChart3.CanUndock = false;
            this.barChart3.Dock = DockStyle.Top;
            this.barChart3.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barChart3.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barChart3.Items.AddRange(new BaseItem[] {
            this.cbCumulGraphMode});
            this.barChart3.Location = new System.Drawing.Point(1, 1);
            this.barChart3.Name = "barChart3";
            this.barChart3.PaddingBottom = 3;
            this.barChart3.PaddingTop = 3;
            this.barChart3.RoundCorners = false;
            this.barChart3.Size = new System.Drawing.Size(877, 32);
            this.barChart3.Stretch = true;
            this.barChart3.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.barChart3.TabIndex = 1;
            this.barChart3.TabStop = false;
            // 
            // cbCumulGraphMode
            // 
            this.cbCumulGraphMode.ComboWidth = 120;
            this.cbCumulGraphMode.DropDownHeight = 106;
            this.cbCumulGraphMode.ItemHeight = 17;
            this.cbCumulGraphMode.Name = "cbCumulGraphMode";
            // 
            // pnlHeaderCle1
            // 
            this.pnlHeaderCle1.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHeaderCle1.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.pnlHeaderCle1.Controls.Add(this.iiYear);
            this.pnlHeaderCle1.Controls.Add(this.lblYear);
            this.pnlHeaderCle1.Dock = DockStyle.Top;
            this.pnlHeaderCle1.Location = new System.Drawing.Point(1, 1);
            this.pnlHeaderCle1.Name = "pnlHeaderCle1";
            this.pnlHeaderCle1.Size = new System.Drawing.Size(879, 30);
            this.pnlHeaderCle1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHeaderCle1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlHeaderCle1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlHeaderCle1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHeaderCle1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHeaderCle1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlHeaderCle1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHeaderCle1.Style.GradientAngle = 90;
            this.pnlHeaderCle1.TabIndex = 10;
            // 
            // iiYear
            // 
            // 
            // 
            // 
            this.iiYear.BackgroundStyle.Class = "";
            this.iiYear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiYear.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiYear.Location = new System.Drawing.Point(110, 5);
            this.iiYear.Name = "iiYear";
            this.iiYear.ShowUpDown = true;
            this.iiYear.Size = new System.Drawing.Size(97, 20);
            this.iiYear.TabIndex = 1;
            // 
            // lblYear
            // 
            // 
            // 
            // 
            this.lblYear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblYear.Location = new System.Drawing.Point(30, 3);
            this.lblYear.Name = "lblCle1";
            this.lblYear.Size = new System.Drawing.Size(75, 23);
            this.lblYear.TabIndex = 0;
            this.lblYear.Text = "-Année-";
            this.lblYear.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // comboBoxItem1
            // 
            this.comboBoxItem1.ComboWidth = 120;
            this.comboBoxItem1.DropDownHeight = 106;
            this.comboBoxItem1.ItemHeight = 17;
            this.comboBoxItem1.Name = "comboBoxItem1";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlChartCumul);
            this.pnlPrincipal.Controls.Add(this.pnlChartStd);
            this.pnlPrincipal.Controls.Add(this.tsGraphMode);
            this.pnlPrincipal.Controls.Add(this.pnlHeaderCle1);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 501);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(1);
            // 
            // ecCle1
            // 
            this.ecCle1.Champ = "LIB_AN";
            this.ecCle1.ChampCle = "AN";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "BUDGET_ANALYSIS_AN";
            this.ecCle1.Titre = "-Année-";
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Graphe";
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 572);
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "-Année-";
            // 
            // FormBudgetAnalysis
            // 
            this.Size = new System.Drawing.Size(881, 572);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Graphe";
            this.LabelKey2 = "-Année-";
            this.Name = "FormBudgetAnalysis";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlChartStd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barChart2)).EndInit();
            this.pnlChartCumul.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barChart3)).EndInit();
            this.pnlHeaderCle1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiYear)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion // Méthodes

        #region Composants
        /// <summary>
        /// Owns both tab items, which receive it in their constructors, so Dispose frees them.
        /// </summary>
        private IContainer components;
        internal ChartControl chartStd;

        #endregion // Composants
        /// <summary>
        /// The internal fields let other classes in the assembly fill the charts and read the
        /// chosen year.
        /// </summary>
        internal ChartControl chartCumul;
        internal PanelEx pnlChartStd;
        internal Bar barChart2;
        internal ComboBoxItem cbSdtGraphMode;
        internal PanelEx pnlChartCumul;
        internal Bar barChart3;
        internal ComboBoxItem cbCumulGraphMode;
        private PanelEx pnlHeaderCle1;
        internal SpIntegerInput iiYear;
        private LabelX lblYear;
        internal ComboBoxItem comboBoxItem1;
        internal ComboBoxItem comboBoxItem2;
        internal TabItem tiAccrued;
        internal TabItem tiStandard;
        internal TabStrip tsGraphMode;
    }
}
