using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public sealed class FormProjectType : Jalvavel.Forms.Data.FormStandard
    {
        private IContainer components;

        internal System.Windows.Forms.BindingSource projectTypeRowBindingSource;

        // Methods
        public FormProjectType()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectType));
            components = new Container();
            projectTypeRowBindingSource = new System.Windows.Forms.BindingSource(components);
            pnlGeneral = new PanelEx();
            groupPanelGeneral = new GroupPanel();
            chbPunch = new CheckBoxX();
            lblPunch = new LabelX();
            chbDrill = new CheckBoxX();
            lblDrill = new LabelX();
            tbTypeAffaire = new SPTextBox();
            lblDescription = new LabelX();
            tbDescription = new SPTextBox();
            lblTypeAffaire = new LabelX();
            tsPrincipal = new TabStrip();
            tiGeneral = new TabItem(components);
            ((System.ComponentModel.ISupportInitialize)(tsButtonBar)).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(projectTypeRowBindingSource)).BeginInit();
            pnlGeneral.SuspendLayout();
            groupPanelGeneral.SuspendLayout();
            SuspendLayout();
            //
            // tsButtonBar
            //
            tsButtonBar.Size = new System.Drawing.Size(950, 43);
            //
            // pnlRecherche
            //
            pnlRecherche.Size = new System.Drawing.Size(950, 30);
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(this.pnlGeneral);
            pnlPrincipal.Controls.Add(this.tsPrincipal);
            pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            pnlPrincipal.Size = new System.Drawing.Size(950, 318);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            //
            // lblCle0
            //
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle0.Text = "ProjectType :";
            //
            // lblCle1
            //
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle1.Text = "Project Type :";
            //
            // tsPrincipal
            //
            tsPrincipal.AutoSelectAttachedControl = true;
            tsPrincipal.CanReorderTabs = false;
            tsPrincipal.CloseButtonVisible = false;
            tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1f)});
            tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1f)});
            tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45f),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1f)});
            tsPrincipal.Cursor = System.Windows.Forms.Cursors.Default;
            tsPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            tsPrincipal.ForeColor = System.Drawing.Color.Black;
            tsPrincipal.Location = new System.Drawing.Point(20, 20);
            tsPrincipal.Name = "tsPrincipal";
            tsPrincipal.SelectedTab = tiGeneral;
            tsPrincipal.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            tsPrincipal.Size = new System.Drawing.Size(910, 27);
            tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            tsPrincipal.TabIndex = 20;
            tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tsPrincipal.Tabs.Add(tiGeneral);
            //
            // tiGeneral
            //
            tiGeneral.AttachedControl = pnlGeneral;
            tiGeneral.Name = "tiGeneral";
            tiGeneral.Text = "General";
            //
            // pnlGeneral
            //
            pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            pnlGeneral.Controls.Add(this.groupPanelGeneral);
            pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGeneral.Location = new System.Drawing.Point(20, 47);
            pnlGeneral.Name = "pnlGeneral";
            pnlGeneral.Padding = new System.Windows.Forms.Padding(15);
            pnlGeneral.Size = new System.Drawing.Size(910, 251);
            pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlGeneral.Style.GradientAngle = 90;
            pnlGeneral.TabIndex = 21;
            //
            // groupPanelGeneral
            //
            groupPanelGeneral.BackColor = System.Drawing.Color.Transparent;
            groupPanelGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanelGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            groupPanelGeneral.Controls.Add(this.chbPunch);
            groupPanelGeneral.Controls.Add(this.lblPunch);
            groupPanelGeneral.Controls.Add(this.chbDrill);
            groupPanelGeneral.Controls.Add(this.lblDrill);
            groupPanelGeneral.Controls.Add(this.tbTypeAffaire);
            groupPanelGeneral.Controls.Add(this.lblDescription);
            groupPanelGeneral.Controls.Add(this.tbDescription);
            groupPanelGeneral.Controls.Add(this.lblTypeAffaire);
            groupPanelGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            groupPanelGeneral.Location = new System.Drawing.Point(15, 15);
            groupPanelGeneral.MinimumSize = new System.Drawing.Size(669, 222);
            groupPanelGeneral.Name = "groupPanelGeneral";
            groupPanelGeneral.Size = new System.Drawing.Size(669, 222);
            groupPanelGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanelGeneral.Style.BackColorGradientAngle = 90;
            groupPanelGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanelGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelGeneral.Style.BorderBottomWidth = 1;
            groupPanelGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanelGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelGeneral.Style.BorderLeftWidth = 1;
            groupPanelGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelGeneral.Style.BorderRightWidth = 1;
            groupPanelGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanelGeneral.Style.BorderTopWidth = 1;
            groupPanelGeneral.Style.CornerDiameter = 4;
            groupPanelGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanelGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanelGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanelGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanelGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanelGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanelGeneral.TabIndex = 1;
            //
            // chbPunch
            //
            chbPunch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbPunch.CheckValue = "N";
            chbPunch.CheckValueChecked = "O";
            chbPunch.CheckValueUnchecked = "N";
            chbPunch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.projectTypeRowBindingSource, "punch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            chbPunch.Location = new System.Drawing.Point(212, 98);
            chbPunch.Name = "chbPunch";
            chbPunch.Size = new System.Drawing.Size(21, 23);
            chbPunch.TabIndex = 3;
            //
            // lblPunch
            //
            lblPunch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPunch.Location = new System.Drawing.Point(6, 98);
            lblPunch.Name = "lblPunch";
            lblPunch.Size = new System.Drawing.Size(125, 23);
            lblPunch.TabIndex = 39;
            lblPunch.Text = "Punch";
            //
            // chbDrill
            //
            chbDrill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbDrill.CheckValue = "N";
            chbDrill.CheckValueChecked = "O";
            chbDrill.CheckValueUnchecked = "N";
            chbDrill.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.projectTypeRowBindingSource, "drill", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            chbDrill.Location = new System.Drawing.Point(212, 69);
            chbDrill.Name = "chbDrill";
            chbDrill.Size = new System.Drawing.Size(21, 23);
            chbDrill.TabIndex = 2;
            //
            // lblDrill
            //
            lblDrill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDrill.Location = new System.Drawing.Point(6, 69);
            lblDrill.Name = "lblDrill";
            lblDrill.Size = new System.Drawing.Size(121, 23);
            lblDrill.TabIndex = 34;
            lblDrill.Text = "Drill";
            //
            // tbTypeAffaire
            //
            tbTypeAffaire.BackColor = System.Drawing.Color.White;
            tbTypeAffaire.Border.Class = "TextBoxBorder";
            tbTypeAffaire.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbTypeAffaire.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            tbTypeAffaire.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.projectTypeRowBindingSource, "project_type", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbTypeAffaire.DisabledBackColor = System.Drawing.Color.White;
            tbTypeAffaire.ForeColor = System.Drawing.Color.Black;
            tbTypeAffaire.Location = new System.Drawing.Point(140, 10);
            tbTypeAffaire.Name = "tbTypeAffaire";
            tbTypeAffaire.Size = new System.Drawing.Size(413, 20);
            tbTypeAffaire.TabIndex = 0;
            //
            // tbDescription
            //
            tbDescription.BackColor = System.Drawing.Color.White;
            tbDescription.Border.Class = "TextBoxBorder";
            tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.projectTypeRowBindingSource, "description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tbDescription.DisabledBackColor = System.Drawing.Color.White;
            tbDescription.ForeColor = System.Drawing.Color.Black;
            tbDescription.Location = new System.Drawing.Point(140, 40);
            tbDescription.Name = "tbDescription";
            tbDescription.Size = new System.Drawing.Size(413, 20);
            tbDescription.TabIndex = 1;
            //
            // lblDescription
            //
            lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDescription.Location = new System.Drawing.Point(6, 40);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(114, 23);
            lblDescription.TabIndex = 14;
            lblDescription.Text = "Description";
            //
            // lblTypeAffaire
            //
            lblTypeAffaire.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTypeAffaire.Location = new System.Drawing.Point(6, 10);
            lblTypeAffaire.Name = "lblTypeAffaire";
            lblTypeAffaire.Size = new System.Drawing.Size(114, 23);
            lblTypeAffaire.TabIndex = 12;
            lblTypeAffaire.Text = "Project Type";
            //
            // projectTypeRowBindingSource
            //
            projectTypeRowBindingSource.DataSource = typeof(NormeLin.Base.Project_Type.Project_Type_Row);
            //
            // ecCle0
            //
            ecCle0.Champ = "project_type";
            ecCle0.ChampCle = "key_project_type";
            ecCle0.ModeRequete = true;
            ecCle0.Table = "l_project_type";
            ecCle0.Titre = "ProjectType :";
            //
            // ecCle1
            //
            ecCle1.AutoCreation = true;
            ecCle1.Champ = "project_type";
            ecCle1.ChampCle = "key_project_type";
            ecCle1.ModeRequete = true;
            ecCle1.Table = "l_project_type";
            ecCle1.Titre = "Project Type :";
            //
            // dockSiteTop
            //
            dockSiteTop.Size = new System.Drawing.Size(950, 0);
            //
            // dockSiteBottom
            //
            dockSiteBottom.Location = new System.Drawing.Point(0, 391);
            dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            //
            // dockSiteLeft
            //
            dockSiteLeft.Size = new System.Drawing.Size(0, 391);
            //
            // dockSiteRight
            //
            dockSiteRight.Location = new System.Drawing.Point(950, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 391);
            //
            // toolBarDockSiteLeft
            //
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 391);
            //
            // toolBarDockSiteRight
            //
            toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 391);
            //
            // toolBarDockSiteTop
            //
            toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            //
            // toolBarDockSiteBottom
            //
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 391);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // FormProjectType
            // 
            this.HelpId = 58;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "ProjectType :";
            this.LabelKey2 = "Project Type :";
            this.MinimumSize = new System.Drawing.Size(950, 391);
            this.Name = "FormProjectType";
            this.Size = new System.Drawing.Size(950, 391);
            this.Titre = "Project Type :";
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
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeRowBindingSource)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.groupPanelGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal SPTextBox tbDescription;
        internal LabelX lblTypeAffaire;
        internal TabStrip tsPrincipal;
        internal TabItem tiGeneral;
        internal PanelEx pnlGeneral;
        internal GroupPanel groupPanelGeneral;
        internal CheckBoxX chbPunch;
        internal LabelX lblPunch;
        internal CheckBoxX chbDrill;
        internal LabelX lblDrill;
        internal SPTextBox tbTypeAffaire;
        internal LabelX lblDescription;
    }

}
