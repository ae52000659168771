namespace Jalvavel.Forms.Plm.Ship {
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormShipmentCategory : global::Jalvavel.Forms.Data.FormStandard {
        public FormShipmentCategory() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShipmentCategory));
            this.components = new System.ComponentModel.Container();
            this.plpPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.gpPrincipale = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cPColor = new ElnoRa.SpColorPicker();
            this.bsShipmentCategory = new System.Windows.Forms.BindingSource(this.components);
            this.lbColor = new DevComponents.DotNetBar.LabelX();
            this.tbDescription = new ElnoRa.SPTextBox();
            this.tbName = new ElnoRa.SPTextBox();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.plpPrincipal.SuspendLayout();
            this.gpPrincipale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentCategory)).BeginInit();
            this.SuspendLayout();
            // tsButtonBar
            this.tsButtonBar.Size = new System.Drawing.Size(780, 43);
            // pnlRecherche
            this.pnlRecherche.Size = new System.Drawing.Size(780, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom))));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.plpPrincipal);
            this.pnlPrincipal.Size = new System.Drawing.Size(780, 192);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom))));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // lblCle0
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Name";
            // lblCle1
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // dockSiteTop
            this.dockSiteTop.Size = new System.Drawing.Size(780, 0);
            // dockSiteBottom
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 265);
            this.dockSiteBottom.Size = new System.Drawing.Size(780, 0);
            // dockSiteLeft
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 265);
            // dockSiteRight
            this.dockSiteRight.Location = new System.Drawing.Point(780, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 265);
            // toolBarDockSiteLeft
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 265);
            // toolBarDockSiteRight
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(780, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 265);
            // toolBarDockSiteTop
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(780, 0);
            // toolBarDockSiteBottom
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 265);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(780, 0);
            // ecCle0
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "Name";
            this.ecCle0.ChampCle = "Id";
            this.ecCle0.Table = "Shipment_Category";
            this.ecCle0.Titre = "Description";
            // plpPrincipal
            this.plpPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.plpPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.plpPrincipal.Controls.Add(this.gpPrincipale);
            this.plpPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.plpPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plpPrincipal.Location = new System.Drawing.Point(1, 1);
            this.plpPrincipal.Name = "plpPrincipal";
            this.plpPrincipal.Size = new System.Drawing.Size(778, 190);
            this.plpPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.plpPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.plpPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.plpPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.plpPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.plpPrincipal.Style.GradientAngle = 90;
            this.plpPrincipal.TabIndex = 0;
            // gpPrincipale
            this.gpPrincipale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpPrincipale.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPrincipale.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpPrincipale.Controls.Add(this.cPColor);
            this.gpPrincipale.Controls.Add(this.lbColor);
            this.gpPrincipale.Controls.Add(this.tbDescription);
            this.gpPrincipale.Controls.Add(this.tbName);
            this.gpPrincipale.Controls.Add(this.lblDescription);
            this.gpPrincipale.Controls.Add(this.lblName);
            this.gpPrincipale.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPrincipale.Location = new System.Drawing.Point(20, 20);
            this.gpPrincipale.Name = "gpPrincipale";
            this.gpPrincipale.Size = new System.Drawing.Size(370, 151);
            this.gpPrincipale.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPrincipale.Style.BackColorGradientAngle = 90;
            this.gpPrincipale.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPrincipale.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrincipale.Style.BorderBottomWidth = 1;
            this.gpPrincipale.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPrincipale.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrincipale.Style.BorderLeftWidth = 1;
            this.gpPrincipale.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrincipale.Style.BorderRightWidth = 1;
            this.gpPrincipale.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPrincipale.Style.BorderTopWidth = 1;
            this.gpPrincipale.Style.CornerDiameter = 4;
            this.gpPrincipale.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPrincipale.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPrincipale.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPrincipale.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPrincipale.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPrincipale.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPrincipale.TabIndex = 0;
            // cPColor
            this.cPColor.BackgroundStyle.Class = "TextBoxBorder";
            this.cPColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cPColor.ButtonDropDown.Visible = true;
            this.cPColor.CanClear = false;
            this.cPColor.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsShipmentCategory, "Color", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cPColor.Location = new System.Drawing.Point(133, 99);
            this.cPColor.Margin = new System.Windows.Forms.Padding(0);
            this.cPColor.Name = "cPColor";
            this.cPColor.ReadOnly = true;
            this.cPColor.Size = new System.Drawing.Size(55, 19);
            this.cPColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cPColor.TabIndex = 6;
            this.cPColor.Text = "";
            this.cPColor.Value = 0;
            // bsShipmentCategory
            this.bsShipmentCategory.DataSource = typeof(NormeLin.Plm.Ship.Shipment_Category.Shipment_Category_Row);
            // lbColor
            this.lbColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbColor.Location = new System.Drawing.Point(20, 96);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(118, 23);
            this.lbColor.TabIndex = 7;
            this.lbColor.Text = "Color";
            // tbDescription
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipmentCategory, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(133, 61);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(207, 20);
            this.tbDescription.TabIndex = 3;
            // tbName
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipmentCategory, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbName.DisabledBackColor = System.Drawing.Color.White;
            this.tbName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbName.FocusHighlightEnabled = true;
            this.tbName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbName.Location = new System.Drawing.Point(133, 23);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(207, 20);
            this.tbName.TabIndex = 1;
            // lblDescription
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(20, 58);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(118, 23);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // lblName
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(20, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(118, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // FormShipmentCategory
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Name";
            this.MinimumSize = new System.Drawing.Size(780, 265);
            this.Name = "FormShipmentCategory";
            this.Size = new System.Drawing.Size(780, 265);
            this.Titre = "Name";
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
            this.plpPrincipal.ResumeLayout(false);
            this.gpPrincipale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentCategory)).EndInit();
            this.ResumeLayout(false);

        }
        
        private global::System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx plpPrincipal;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpPrincipale;
        internal global::ElnoRa.SPTextBox tbDescription;
        internal global::ElnoRa.SPTextBox tbName;
        private global::DevComponents.DotNetBar.LabelX lblDescription;
        private global::DevComponents.DotNetBar.LabelX lblName;
        internal global::System.Windows.Forms.BindingSource bsShipmentCategory;
        private global::DevComponents.DotNetBar.LabelX lbColor;
        internal global::ElnoRa.SpColorPicker cPColor;
	}
}
