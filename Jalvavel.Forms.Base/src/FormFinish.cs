/*
 * Lays out a single-tab form that edits one Finish_Row through bsFinishRow. The name and
 * description boxes bind to FINS_NAME and FINS_DES and push each change to the row as it is typed,
 * and the name is forced to upper case. The inherited key field ecCle0 looks up FINS_NAME in table
 * FINS_FINISH, with FINS_ID as its key.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using ElnoRa;
using Jalvavel.Forms.Data;
using NormeLin.Base;
using NormeLin.Base.Finish;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public class FormFinish : FormStandard
    {
        private System.ComponentModel.IContainer components;

        public FormFinish() => InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        internal GroupPanel gpGeneral;

        internal SPTextBox tbFinishName;

        internal LabelX lblDescription;

        internal SPTextBox tbFinishDes;

        internal LabelX lblFinishName;

        internal BindingSource bsFinishRow;

        internal TabStrip tabStrip;

        internal TabItem tiGeneral;

        internal PanelEx pnlGeneral;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFinish));
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbFinishName = new ElnoRa.SPTextBox();
            this.bsFinishRow = new System.Windows.Forms.BindingSource(this.components);
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.tbFinishDes = new ElnoRa.SPTextBox();
            this.lblFinishName = new DevComponents.DotNetBar.LabelX();
            this.tabStrip = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFinishRow)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(745, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(745, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tabStrip);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(745, 404);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // gpGeneral
            // 
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.lblDescription);
            this.gpGeneral.Controls.Add(this.tbFinishDes);
            this.gpGeneral.Controls.Add(this.lblFinishName);
            this.gpGeneral.Controls.Add(this.tbFinishName);
            // 
            // 
            // 
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(20, 20);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(367, 91);
            // 
            // 
            // 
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
            // 
            // tbFinishName
            // 
            this.tbFinishName.Border.Class = "TextBoxBorder";
            this.tbFinishName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFinishName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbFinishName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFinishRow, "FINS_NAME", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFinishName.Location = new System.Drawing.Point(134, 19);
            this.tbFinishName.Name = "tbFinishName";
            this.tbFinishName.Size = new System.Drawing.Size(209, 20);
            this.tbFinishName.TabIndex = 1;
            // 
            // bsFinishRow
            // 
            this.bsFinishRow.DataSource = typeof(NormeLin.Base.Finish.Finish_Row);
            // 
            // lblDescription
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(11, 47);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(121, 23);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // tbFinishDes
            // 
            this.tbFinishDes.Border.Class = "TextBoxBorder";
            this.tbFinishDes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFinishDes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsFinishRow, "FINS_DES", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFinishDes.Location = new System.Drawing.Point(134, 48);
            this.tbFinishDes.Name = "tbFinishDes";
            this.tbFinishDes.Size = new System.Drawing.Size(209, 20);
            this.tbFinishDes.TabIndex = 3;
            // 
            // lblFinishName
            // 
            this.lblFinishName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFinishName.Location = new System.Drawing.Point(11, 18);
            this.lblFinishName.Name = "lblFinishName";
            this.lblFinishName.Size = new System.Drawing.Size(121, 23);
            this.lblFinishName.TabIndex = 0;
            this.lblFinishName.Text = "Nom";
            // 
            // tabStrip
            // 
            this.tabStrip.AutoHideSystemBox = true;
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabStrip.CloseButtonVisible = false;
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
            this.tabStrip.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip.Location = new System.Drawing.Point(20, 20);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.SelectedTab = this.tiGeneral;
            this.tabStrip.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tabStrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip.TabIndex = 0;
            this.tabStrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip.Tabs.Add(this.tiGeneral);
            this.tabStrip.Size = new System.Drawing.Size(705, 22);
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 1;
            // 
            // FormFinish
            // 
            this.ActiveKey2 = false;
            this.DoubleBuffered = true;
            this.HelpId = 177;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Nom";
            this.MinimumSize = new System.Drawing.Size(745, 475);
            this.Name = "FormFinish";
            this.Size = new System.Drawing.Size(745, 475);
            this.Titre = "Nom";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsFinishRow)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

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
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "FINS_NAME";
            this.ecCle0.ChampCle = "FINS_ID";
            this.ecCle0.Table = "FINS_FINISH";
            this.ecCle0.Titre = "Nom";
            this.ecCle0.TabIndex = 1;

            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Nom";

            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        }
    }
}
