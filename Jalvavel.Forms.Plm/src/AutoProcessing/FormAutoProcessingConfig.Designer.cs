namespace Jalvavel.Forms.Plm.AutoProcessing
{
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public class FormAutoProcessingConfig : global::Jalvavel.Forms.Data.FormStandard
    {
        private global::System.ComponentModel.IContainer components;
        private global::DevComponents.DotNetBar.PanelEx pnlObject;
        internal global::DevComponents.DotNetBar.ButtonX btnAddValues;
        internal global::DevComponents.DotNetBar.ButtonX btnRemoveValues;
        internal global::DevComponents.DotNetBar.PanelEx pnlPartSelection;
        internal global::DevComponents.DotNetBar.Controls.CheckBoxX chbOthers;
        internal global::DevComponents.DotNetBar.Controls.CheckBoxX chbFinished;
        internal global::DevComponents.DotNetBar.Controls.CheckBoxX chbMaster;
        private global::DevComponents.DotNetBar.LabelX lblConfiguration;
        internal global::ValvoNia.UI.SpTextBox tbConfiguration;
        internal global::System.Windows.Forms.BindingSource bsConf;
        internal global::DevComponents.DotNetBar.Controls.ListViewEx bradavanAvailableProcessing;
        internal global::DevComponents.DotNetBar.Controls.ListViewEx bradavanActiveProcessing;
        private global::System.Windows.Forms.ColumnHeader columnHeader1;
        private global::System.Windows.Forms.ColumnHeader columnHeader2;
        internal global::System.Windows.Forms.BindingSource bsProcessingObject;

        public FormAutoProcessingConfig()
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormAutoProcessingConfig));
            this.components = new global::System.ComponentModel.Container();
            this.pnlObject = new global::DevComponents.DotNetBar.PanelEx();
            this.lblConfiguration = new global::DevComponents.DotNetBar.LabelX();
            this.tbConfiguration = new global::ValvoNia.UI.SpTextBox();
            this.bsConf = new global::System.Windows.Forms.BindingSource(this.components);
            this.pnlPartSelection = new global::DevComponents.DotNetBar.PanelEx();
            this.chbOthers = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsProcessingObject = new global::System.Windows.Forms.BindingSource(this.components);
            this.chbFinished = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMaster = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnAddValues = new global::DevComponents.DotNetBar.ButtonX();
            this.btnRemoveValues = new global::DevComponents.DotNetBar.ButtonX();
            this.bradavanActiveProcessing = new global::DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader2 = new global::System.Windows.Forms.ColumnHeader();
            this.bradavanAvailableProcessing = new global::DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new global::System.Windows.Forms.ColumnHeader();
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlObject.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsConf)).BeginInit();
            this.pnlPartSelection.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsProcessingObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlObject);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 509);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "WorkingOrder";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "Process";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "PPC_Nom";
            this.ecCle1.ChampCle = "";
            this.ecCle1.MaxLength = 15;
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Table = "";
            this.ecCle1.Titre = "Process";
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 582);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 582);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Size = new System.Drawing.Size(0, 582);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 582);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 582);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 582);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.MaxLength = 31;
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "WorkingOrder";
            // 
            // pnlObject
            // 
            this.pnlObject.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlObject.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlObject.Controls.Add(this.lblConfiguration);
            this.pnlObject.Controls.Add(this.tbConfiguration);
            this.pnlObject.Controls.Add(this.pnlPartSelection);
            this.pnlObject.Controls.Add(this.bradavanActiveProcessing);
            this.pnlObject.Controls.Add(this.btnRemoveValues);
            this.pnlObject.Controls.Add(this.btnAddValues);
            this.pnlObject.Controls.Add(this.bradavanAvailableProcessing);
            this.pnlObject.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlObject.Location = new System.Drawing.Point(21, 18);
            this.pnlObject.Name = "pnlObject";
            this.pnlObject.Size = new System.Drawing.Size(921, 475);
            this.pnlObject.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlObject.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlObject.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlObject.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlObject.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlObject.Style.GradientAngle = 90;
            this.pnlObject.TabIndex = 0;
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblConfiguration.Location = new System.Drawing.Point(29, 13);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(104, 23);
            this.lblConfiguration.TabIndex = 40;
            this.lblConfiguration.Text = "Configuration :";
            // 
            // tbConfiguration
            // 
            // 
            // 
            // 
            this.tbConfiguration.Border.Class = "TextBoxBorder";
            this.tbConfiguration.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tbConfiguration.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsConf, "PPC_Nom", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbConfiguration.DisabledBackColor = global::System.Drawing.Color.White;
            this.tbConfiguration.FocusHighlightColor = global::System.Drawing.SystemColors.Window;
            this.tbConfiguration.FocusHighlightEnabled = true;
            this.tbConfiguration.Font = new global::System.Drawing.Font("Arial Narrow", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbConfiguration.Location = new System.Drawing.Point(139, 15);
            this.tbConfiguration.MaxLength = 15;
            this.tbConfiguration.Name = "ecCle2";
            this.tbConfiguration.PreventEnterBeep = true;
            this.tbConfiguration.Size = new System.Drawing.Size(181, 20);
            this.tbConfiguration.TabIndex = 39;
            this.tbConfiguration.ToUpper = true;
            // 
            // bsConf
            // 
            this.bsConf.DataSource = typeof(NormeLin.Plm.PartProcesses.PartProcesses_Row);
            // 
            // pnlPartSelection
            // 
            this.pnlPartSelection.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.pnlPartSelection.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPartSelection.Controls.Add(this.chbOthers);
            this.pnlPartSelection.Controls.Add(this.chbFinished);
            this.pnlPartSelection.Controls.Add(this.chbMaster);
            this.pnlPartSelection.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.pnlPartSelection.Location = new System.Drawing.Point(660, 147);
            this.pnlPartSelection.Name = "pnlPartSelection";
            this.pnlPartSelection.Size = new System.Drawing.Size(220, 147);
            this.pnlPartSelection.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPartSelection.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPartSelection.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPartSelection.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPartSelection.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPartSelection.Style.GradientAngle = 90;
            this.pnlPartSelection.TabIndex = 35;
            this.pnlPartSelection.Visible = false;
            // 
            // chbOthers
            // 
            this.chbOthers.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chbOthers.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsProcessingObject, "IsAssembliesAndParts", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbOthers.Location = new System.Drawing.Point(11, 92);
            this.chbOthers.Name = "cbOthers";
            this.chbOthers.Size = new System.Drawing.Size(196, 30);
            this.chbOthers.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbOthers.TabIndex = 2;
            this.chbOthers.Text = "Assemblages et pièces";
            // 
            // bsProcessingObject
            // 
            this.bsProcessingObject.DataSource = typeof(Jalvavel.Processes.Plm.AutoProcessing.ProcessingObject);
            // 
            // chbFinished
            // 
            this.chbFinished.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chbFinished.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsProcessingObject, "IsAssembliesFinished", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbFinished.Location = new System.Drawing.Point(10, 53);
            this.chbFinished.Name = "cbFinished";
            this.chbFinished.Size = new System.Drawing.Size(196, 30);
            this.chbFinished.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbFinished.TabIndex = 1;
            this.chbFinished.Text = "Assemblages terminés";
            // 
            // chbMaster
            // 
            this.chbMaster.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chbMaster.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bsProcessingObject, "IsAssembliesFrozen", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbMaster.Location = new System.Drawing.Point(10, 17);
            this.chbMaster.Name = "cbMaster";
            this.chbMaster.Size = new System.Drawing.Size(196, 30);
            this.chbMaster.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbMaster.TabIndex = 0;
            this.chbMaster.Text = "Assemblages maîtres gelés";
            // 
            // btnAddValues
            // 
            this.btnAddValues.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddValues.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnAddValues.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddValues.Enabled = false;
            this.btnAddValues.Image = ((global::System.Drawing.Image)(resources.GetObject("btnAddValues.Image")));
            this.btnAddValues.Location = new System.Drawing.Point(294, 188);
            this.btnAddValues.Name = "btnAddValues";
            this.btnAddValues.Size = new System.Drawing.Size(45, 45);
            this.btnAddValues.TabIndex = 21;
            this.btnAddValues.TabStop = false;
            // 
            // btnRemoveValues
            // 
            this.btnRemoveValues.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveValues.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
            this.btnRemoveValues.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemoveValues.Enabled = false;
            this.btnRemoveValues.Image = ((global::System.Drawing.Image)(resources.GetObject("btnRemoveValues.Image")));
            this.btnRemoveValues.Location = new System.Drawing.Point(294, 239);
            this.btnRemoveValues.Name = "btnRemoveValues";
            this.btnRemoveValues.Size = new System.Drawing.Size(45, 45);
            this.btnRemoveValues.TabIndex = 22;
            this.btnRemoveValues.TabStop = false;
            // 
            // bradavanActiveProcessing
            // 
            this.bradavanActiveProcessing.AllowDrop = true;
            this.bradavanActiveProcessing.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.bradavanActiveProcessing.Border.Class = "ListViewBorder";
            this.bradavanActiveProcessing.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.bradavanActiveProcessing.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.bradavanActiveProcessing.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.bradavanActiveProcessing.ForeColor = global::System.Drawing.Color.Black;
            this.bradavanActiveProcessing.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.None;
            this.bradavanActiveProcessing.HideSelection = false;
            this.bradavanActiveProcessing.Location = new System.Drawing.Point(366, 47);
            this.bradavanActiveProcessing.Name = "listView2";
            this.bradavanActiveProcessing.Size = new System.Drawing.Size(235, 409);
            this.bradavanActiveProcessing.TabIndex = 23;
            this.bradavanActiveProcessing.TileSize = new System.Drawing.Size(230, 40);
            this.bradavanActiveProcessing.UseCompatibleStateImageBehavior = false;
            this.bradavanActiveProcessing.View = global::System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 230;
            // 
            // bradavanAvailableProcessing
            // 
            this.bradavanAvailableProcessing.AllowDrop = true;
            this.bradavanAvailableProcessing.BackColor = global::System.Drawing.Color.White;
            // 
            // 
            // 
            this.bradavanAvailableProcessing.Border.Class = "ListViewBorder";
            this.bradavanAvailableProcessing.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.bradavanAvailableProcessing.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.bradavanAvailableProcessing.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.bradavanAvailableProcessing.ForeColor = global::System.Drawing.Color.Black;
            this.bradavanAvailableProcessing.FullRowSelect = true;
            this.bradavanAvailableProcessing.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.None;
            this.bradavanAvailableProcessing.HideSelection = false;
            this.bradavanAvailableProcessing.Location = new System.Drawing.Point(29, 47);
            this.bradavanAvailableProcessing.Name = "listView1";
            this.bradavanAvailableProcessing.ShowGroups = false;
            this.bradavanAvailableProcessing.Size = new System.Drawing.Size(235, 409);
            this.bradavanAvailableProcessing.TabIndex = 0;
            this.bradavanAvailableProcessing.TileSize = new System.Drawing.Size(230, 30);
            this.bradavanAvailableProcessing.UseCompatibleStateImageBehavior = false;
            this.bradavanAvailableProcessing.View = global::System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 230;
            // 
            // FormAutoProcessingConfig
            // 
            this.LabelKey1 = "WorkingOrder";
            this.LabelKey2 = "Process";
            this.Name = "FormAutoProcessingConfig";
            this.Size = new System.Drawing.Size(1143, 582);
            this.Titre = "Assistant traitements automatiques";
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
            ((global::System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlObject.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bsConf)).EndInit();
            this.pnlPartSelection.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bsProcessingObject)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
