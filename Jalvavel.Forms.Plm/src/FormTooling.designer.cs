namespace Jalvavel.Forms.Plm
{
    partial class FormTooling
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormTooling));
            this.components = new System.ComponentModel.Container();
            groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            tOL_CODextBoxX = new ElnoRa.SPTextBox();
            tooling_RowBindingSource = new System.Windows.Forms.BindingSource(components);
            lblShortCode = new DevComponents.DotNetBar.LabelX();
            tOL_DESTextBoxX = new ElnoRa.SPTextBox();
            tOL_NAMTextBoxX = new ElnoRa.SPTextBox();
            labelX27 = new DevComponents.DotNetBar.LabelX();
            labelX26 = new DevComponents.DotNetBar.LabelX();
            PnlUsinageMaitreManquant = new DevComponents.DotNetBar.Controls.GroupPanel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            LblUsinageManquant = new DevComponents.DotNetBar.LabelX();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            tOL_CORSP_UsinageCorrespondancePicker = new ElnoRa.Data.UsinageCorrespondancePicker();
            toolTipUsinageManquant = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            groupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tooling_RowBindingSource).BeginInit();
            PnlUsinageMaitreManquant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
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
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.PnlUsinageMaitreManquant);
            this.pnlPrincipal.Controls.Add(this.tOL_CORSP_UsinageCorrespondancePicker);
            this.pnlPrincipal.Controls.Add(this.groupPanel);
            this.pnlPrincipal.Size = new System.Drawing.Size(950, 558);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Outillage";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            this.lblCle1.Text = "Code";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "Code";
            this.ecCle1.ChampCle = "";
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "";
            this.ecCle1.Titre = "Code";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 631);
            this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 631);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 631);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 631);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 631);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 631);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "Outillage";
            // 
            // groupPanel
            // 
            this.groupPanel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel.Controls.Add(this.tOL_CODextBoxX);
            this.groupPanel.Controls.Add(this.lblShortCode);
            this.groupPanel.Controls.Add(this.tOL_DESTextBoxX);
            this.groupPanel.Controls.Add(this.tOL_NAMTextBoxX);
            this.groupPanel.Controls.Add(this.labelX27);
            this.groupPanel.Controls.Add(this.labelX26);
            this.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel.Location = new System.Drawing.Point(9, 9);
            this.groupPanel.MinimumSize = new System.Drawing.Size(520, 86);
            this.groupPanel.Name = "groupPanel";
            this.groupPanel.Size = new System.Drawing.Size(520, 110);
            this.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel.Style.BackColorGradientAngle = 90;
            this.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderBottomWidth = 1;
            this.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderLeftWidth = 1;
            this.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderRightWidth = 1;
            this.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel.Style.BorderTopWidth = 1;
            this.groupPanel.Style.CornerDiameter = 4;
            this.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel.TabIndex = 1;
            // 
            // tOL_CODextBoxX
            // 
            this.tOL_CODextBoxX.BackColor = System.Drawing.Color.White;
            this.tOL_CODextBoxX.Border.Class = "TextBoxBorder";
            this.tOL_CODextBoxX.Border.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.tOL_CODextBoxX.CharacterCasing =
                System.Windows.Forms.CharacterCasing.Upper;
            this.tOL_CODextBoxX.DataBindings.Add(
                new System.Windows.Forms.Binding("Text", tooling_RowBindingSource,
                    "Abrege",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tOL_CODextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.tOL_CODextBoxX.ForeColor = System.Drawing.Color.Black;
            this.tOL_CODextBoxX.Location = new System.Drawing.Point(128, 69);
            this.tOL_CODextBoxX.MaxLength = 15;
            this.tOL_CODextBoxX.Name = "tOL_CODextBoxX";
            this.tOL_CODextBoxX.Size = new System.Drawing.Size(209, 20);
            this.tOL_CODextBoxX.TabIndex = 44;
            // 
            // tooling_RowBindingSource
            // 
            this.tooling_RowBindingSource.DataSource = typeof(NormeLin.Base.Tooling.Tooling_Row);
            // 
            // lblShortCode
            // 
            this.lblShortCode.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.lblShortCode.Location = new System.Drawing.Point(26, 68);
            this.lblShortCode.Name = "lblShortCode";
            this.lblShortCode.Size = new System.Drawing.Size(96, 23);
            this.lblShortCode.TabIndex = 43;
            this.lblShortCode.Text = "Code Abrégé";
            // 
            // tOL_DESTextBoxX
            // 
            this.tOL_DESTextBoxX.BackColor = System.Drawing.Color.White;
            this.tOL_DESTextBoxX.Border.Class = "TextBoxBorder";
            this.tOL_DESTextBoxX.Border.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.tOL_DESTextBoxX.DataBindings.Add(
                new System.Windows.Forms.Binding("Text", tooling_RowBindingSource,
                    "Descriptif",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tOL_DESTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.tOL_DESTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.tOL_DESTextBoxX.Location = new System.Drawing.Point(128, 43);
            this.tOL_DESTextBoxX.MaxLength = 30;
            this.tOL_DESTextBoxX.Name = "tOL_DESTextBoxX";
            this.tOL_DESTextBoxX.Size = new System.Drawing.Size(365, 20);
            this.tOL_DESTextBoxX.TabIndex = 42;
            // 
            // tOL_NAMTextBoxX
            // 
            this.tOL_NAMTextBoxX.BackColor = System.Drawing.Color.White;
            this.tOL_NAMTextBoxX.Border.Class = "TextBoxBorder";
            this.tOL_NAMTextBoxX.Border.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.tOL_NAMTextBoxX.CharacterCasing =
                System.Windows.Forms.CharacterCasing.Upper;
            this.tOL_NAMTextBoxX.DataBindings.Add(
                new System.Windows.Forms.Binding("Text", tooling_RowBindingSource,
                    "Code",
                    true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tOL_NAMTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.tOL_NAMTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.tOL_NAMTextBoxX.Location = new System.Drawing.Point(128, 17);
            this.tOL_NAMTextBoxX.Name = "tOL_NAMTextBoxX";
            this.tOL_NAMTextBoxX.Size = new System.Drawing.Size(170, 20);
            this.tOL_NAMTextBoxX.TabIndex = 41;
            // 
            // labelX27
            // 
            this.labelX27.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.Location = new System.Drawing.Point(26, 40);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(96, 23);
            this.labelX27.TabIndex = 39;
            this.labelX27.Text = "Descriptif";
            // 
            // labelX26
            // 
            this.labelX26.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.Location = new System.Drawing.Point(26, 14);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(96, 23);
            this.labelX26.TabIndex = 38;
            this.labelX26.Text = "Code";
            // 
            // PnlUsinageMaitreManquant
            // 
            this.PnlUsinageMaitreManquant.BackColor =
                System.Drawing.Color.FromArgb(255, 255, 255);
            this.PnlUsinageMaitreManquant.CanvasColor =
                System.Drawing.SystemColors.Control;
            this.PnlUsinageMaitreManquant.ColorSchemeStyle =
                DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlUsinageMaitreManquant.Controls.Add(this.pictureBox2);
            this.PnlUsinageMaitreManquant.Controls.Add(this.LblUsinageManquant);
            this.PnlUsinageMaitreManquant.Controls.Add(this.pictureBox1);
            this
                .PnlUsinageMaitreManquant.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlUsinageMaitreManquant.Location = new System.Drawing.Point(9, 503);
            this.PnlUsinageMaitreManquant.Name = "PnlUsinageMaitreManquant";
            this.PnlUsinageMaitreManquant.Size = new System.Drawing.Size(520, 51);
            this.PnlUsinageMaitreManquant.Style.BackColor2SchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlUsinageMaitreManquant.Style.BackColorGradientAngle = 90;
            this.PnlUsinageMaitreManquant.Style.BackColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlUsinageMaitreManquant.Style.BorderBottom =
                DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlUsinageMaitreManquant.Style.BorderBottomWidth = 1;
            this.PnlUsinageMaitreManquant.Style.BorderColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlUsinageMaitreManquant.Style.BorderLeft =
                DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlUsinageMaitreManquant.Style.BorderLeftWidth = 1;
            this.PnlUsinageMaitreManquant.Style.BorderRight =
                DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlUsinageMaitreManquant.Style.BorderRightWidth = 1;
            this.PnlUsinageMaitreManquant.Style.BorderTop =
                DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlUsinageMaitreManquant.Style.BorderTopWidth = 1;
            this.PnlUsinageMaitreManquant.Style.CornerDiameter = 4;
            this.PnlUsinageMaitreManquant.Style.CornerType =
                DevComponents.DotNetBar.eCornerType.Rounded;
            this.PnlUsinageMaitreManquant.Style.TextAlignment =
                DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PnlUsinageMaitreManquant.Style.TextColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.PnlUsinageMaitreManquant.Style.TextLineAlignment =
                DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.PnlUsinageMaitreManquant.StyleMouseDown.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.PnlUsinageMaitreManquant.StyleMouseOver.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.PnlUsinageMaitreManquant.TabIndex = 45;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(471, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 39);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 40;
            this.pictureBox2.TabStop = false;
            // 
            // LblUsinageManquant
            // 
            this.LblUsinageManquant.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.LblUsinageManquant.Location = new System.Drawing.Point(49, 11);
            this.LblUsinageManquant.Name = "LblUsinageManquant";
            this.LblUsinageManquant.Size = new System.Drawing.Size(416, 23);
            this.LblUsinageManquant.TabIndex = 39;
            this.LblUsinageManquant.Text = "Aucun usinage maître de correspondance n'est défini.";
            this.LblUsinageManquant.TextAlignment = System.Drawing.StringAlignment.Center;
            this
                .toolTipUsinageManquant.SetSuperTooltip(this.LblUsinageManquant,
                    new DevComponents.DotNetBar.SuperTooltipInfo("", "", "",
                        null, null,
                        DevComponents.DotNetBar.eTooltipColor.White, true,
                        false, new System.Drawing.Size(0, 0)));
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tOL_CORSP_UsinageCorrespondancePicker
            // 
            this.tOL_CORSP_UsinageCorrespondancePicker.BackColor =
                System.Drawing.Color.Transparent;
            this.tOL_CORSP_UsinageCorrespondancePicker.DataBindings.Add(
                new System.Windows.Forms.Binding("SP_Val",
                    this.tooling_RowBindingSource,
                    "USI_UID_CORSP", true,
                    System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tOL_CORSP_UsinageCorrespondancePicker.iIDCompany = -1;
            this.tOL_CORSP_UsinageCorrespondancePicker.Location = new System.Drawing.Point(9, 125);
            this.tOL_CORSP_UsinageCorrespondancePicker.Name =
                "tOL_CORSP_UsinageCorrespondancePicker";
            this.tOL_CORSP_UsinageCorrespondancePicker.SP_Val = -1;
            this.tOL_CORSP_UsinageCorrespondancePicker.Size = new System.Drawing.Size(520, 372);
            this.tOL_CORSP_UsinageCorrespondancePicker.TabIndex = 2;
            // 
            // FormTooling
            // 
            this.MinimumSize = new System.Drawing.Size(950, 575);
            this.AutoScroll = true;
            this.Size = new System.Drawing.Size(950, 631);
            this.HelpId = 51;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Outillage";
            this.LabelKey2 = "Tous les outils (outillages)";
            this.Name = "FormTooling";
            this.Titre = "Outillages";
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
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm)
                .EndInit();
            groupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tooling_RowBindingSource).EndInit();
            PnlUsinageMaitreManquant.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            toolTipUsinageManquant.DefaultTooltipSettings =
                new DevComponents.DotNetBar.SuperTooltipInfo("", "", "",
                    null, null,
                    DevComponents.DotNetBar.eTooltipColor.White);
            toolTipUsinageManquant.LicenseKey =
                "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.DotNetBar.LabelX labelX26;
        internal ElnoRa.SPTextBox tOL_DESTextBoxX;
        internal System.Windows.Forms.BindingSource tooling_RowBindingSource;
        internal ElnoRa.SPTextBox tOL_NAMTextBoxX;
        internal ElnoRa.Data.UsinageCorrespondancePicker
            tOL_CORSP_UsinageCorrespondancePicker;
        internal DevComponents.DotNetBar.Controls.GroupPanel
            PnlUsinageMaitreManquant;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal DevComponents.DotNetBar.LabelX LblUsinageManquant;
        private System.Windows.Forms.PictureBox pictureBox2;
        internal DevComponents.DotNetBar.SuperTooltip toolTipUsinageManquant;
        internal ElnoRa.SPTextBox tOL_CODextBoxX;
        internal DevComponents.DotNetBar.LabelX lblShortCode;
    }
}
