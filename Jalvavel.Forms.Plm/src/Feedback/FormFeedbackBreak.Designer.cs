using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    [DesignTimeVisible(false)]
    public sealed class FormFeedbackBreak : FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        internal ElnoRa.SPTextBox tbName;
        internal DevComponents.DotNetBar.LabelX lblName;
        internal System.Windows.Forms.BindingSource bsFeedbackBreakRow;
        internal DevComponents.DotNetBar.TabStrip tabStrip;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.LabelX lblActivated;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbActivated;

        public FormFeedbackBreak()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbActivated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblActivated = new DevComponents.DotNetBar.LabelX();
            this.tbName = new ElnoRa.SPTextBox();
            this.bsFeedbackBreakRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.tabStrip = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFeedbackBreakRow)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.SuspendLayout();
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 42);
            this.pnlGeneral.MinimumSize = new System.Drawing.Size(703, 167);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(705, 342);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 1;
            this.ActiveKey2 = false;
            this.HelpId = 231;
            this.LabelKey1 = "LI_BREAK";
            this.MinimumSize = new System.Drawing.Size(745, 475);
            this.Name = "FormFeedbackBreak";
            this.Size = new System.Drawing.Size(745, 475);
            this.Titre = "LI_BREAK";
            this.tabStrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStrip.TabIndex = 0;
            this.tabStrip.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip.Tabs.Add(this.tiGeneral);
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "TI_GENERAL";
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(20, 20);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(367, 109);
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 0;
            this.gpGeneral.Controls.Add(this.tbName);
            this.gpGeneral.Controls.Add(this.lblName);
            // 
            // tbName
            // 
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFeedbackBreakRow, "NAME", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.Location = new System.Drawing.Point(134, 19);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(209, 20);
            this.tbName.TabIndex = 0;
            // 
            // bsFeedbackBreakRow
            // 
            this.bsFeedbackBreakRow.DataSource = typeof(NormeLin.Plm.Feedback.FeedbackBreak_Row);
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(11, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(121, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "01010113";
            this.tabStrip.AutoHideSystemBox = true;
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CanReorderTabs = false;
            this.tabStrip.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabStrip.CloseButtonVisible = false;
            this.tabStrip.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip.Location = new System.Drawing.Point(20, 20);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.SelectedTab = this.tiGeneral;
            this.tabStrip.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip.Size = new System.Drawing.Size(705, 22);
            this.tabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            // 
            // lblActivated
            // 
            this.lblActivated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActivated.Location = new System.Drawing.Point(11, 47);
            this.lblActivated.Name = "lblActivated";
            this.lblActivated.Size = new System.Drawing.Size(121, 23);
            this.lblActivated.TabIndex = 2;
            this.lblActivated.Text = "0102082";
            // 
            // cbActivated
            // 
            this.cbActivated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbActivated.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsFeedbackBreakRow, "ACTIVATED", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbActivated.Location = new System.Drawing.Point(134, 48);
            this.cbActivated.Name = "cbActivated";
            this.cbActivated.Size = new System.Drawing.Size(100, 23);
            this.cbActivated.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            this.cbActivated.TabIndex = 1;
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "NAME";
            this.ecCle0.ChampCle = "FBB_CODE";
            this.ecCle0.TabIndex = 1;
            this.ecCle0.Table = "FCI_BREAK";
            this.ecCle0.Titre = "LI_BREAK";
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2013;
            this.gpGeneral.Controls.Add(this.cbActivated);
            this.gpGeneral.Controls.Add(this.lblActivated);
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "LI_BREAK";
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockSiteTop.Size = new System.Drawing.Size(745, 0);
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 475);
            this.dockSiteBottom.Size = new System.Drawing.Size(745, 0);
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 475);
            this.dockSiteRight.Location = new System.Drawing.Point(745, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 475);
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 475);
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(745, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 475);
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(745, 0);
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 475);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(745, 0);
            this.tsButtonBar.Size = new System.Drawing.Size(745, 41);
            this.pnlRecherche.Size = new System.Drawing.Size(745, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tabStrip);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(745, 404);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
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
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsFeedbackBreakRow)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
