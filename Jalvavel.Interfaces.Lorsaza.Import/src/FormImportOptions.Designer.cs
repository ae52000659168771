namespace Jalvavel.Interfaces.Lorsaza.Import
{
    public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.UnitPicker upImportUnit;
        private DevComponents.DotNetBar.PanelEx pnlCategories;
        private DevComponents.DotNetBar.PanelEx pnlOptions;
        internal DevComponents.DotNetBar.TabItem tiCategories;
        internal ElnoRa.Data.Cad.DstvOptionsControl dstvOptionsControl;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal Jalvavel.Interfaces.Plm.Dstv.Import.DstvGlobalOptionsControl dstvGlobalOptionsControl;
        private DevComponents.DotNetBar.PanelEx pnlPointing;
        internal DevComponents.DotNetBar.TabItem tiPointing;
        private DevComponents.DotNetBar.LabelX lblComment4;
        internal ElnoRa.SPTextBox tbxComment4;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDiameter;
        internal ElnoRa.SPTextBox tbxComment3;
        private DevComponents.DotNetBar.LabelX lblComment3;
        internal ElnoRa.SPTextBox tbxComment2;
        private DevComponents.DotNetBar.LabelX lblComment2;
        internal ElnoRa.SPTextBox tbxComment1;
        private DevComponents.DotNetBar.LabelX lblComment1;
        private DevComponents.DotNetBar.LabelX lblDiameterBF;
        private DevComponents.DotNetBar.LabelX lblDiameterTF;
        private DevComponents.DotNetBar.LabelX lblDiameterFW;
        private DevComponents.DotNetBar.LabelX lblDiameterBW;
        internal ElnoRa.SpDoubleInput diDiameterFW;
        internal ElnoRa.SpDoubleInput diDiameterBW;
        internal ElnoRa.SpDoubleInput diDiameterBF;
        internal ElnoRa.SpDoubleInput diDiameterTF;
        private DevComponents.DotNetBar.PanelEx pnlDrilling;
        internal DevComponents.DotNetBar.TabItem tiDrilling;
        internal Jalvavel.Interfaces.Plm.Dstv.Import.DstvDrillingOptionsControl dstvDrillingControl;

        public FormImportOptions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.dstvGlobalOptionsControl = new Jalvavel.Interfaces.Plm.Dstv.Import.DstvGlobalOptionsControl();
            this.pnlCategories = new DevComponents.DotNetBar.PanelEx();
            this.dstvOptionsControl = new ElnoRa.Data.Cad.DstvOptionsControl();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiPointing = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlPointing = new DevComponents.DotNetBar.PanelEx();
            this.tbxComment3 = new ElnoRa.SPTextBox();
            this.lblComment3 = new DevComponents.DotNetBar.LabelX();
            this.tbxComment2 = new ElnoRa.SPTextBox();
            this.lblComment2 = new DevComponents.DotNetBar.LabelX();
            this.tbxComment1 = new ElnoRa.SPTextBox();
            this.lblComment1 = new DevComponents.DotNetBar.LabelX();
            this.gpDiameter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.diDiameterBW = new ElnoRa.SpDoubleInput();
            this.diDiameterBF = new ElnoRa.SpDoubleInput();
            this.diDiameterTF = new ElnoRa.SpDoubleInput();
            this.diDiameterFW = new ElnoRa.SpDoubleInput();
            this.lblDiameterBW = new DevComponents.DotNetBar.LabelX();
            this.lblDiameterBF = new DevComponents.DotNetBar.LabelX();
            this.lblDiameterTF = new DevComponents.DotNetBar.LabelX();
            this.lblDiameterFW = new DevComponents.DotNetBar.LabelX();
            this.tbxComment4 = new ElnoRa.SPTextBox();
            this.lblComment4 = new DevComponents.DotNetBar.LabelX();
            this.tiCategories = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDrilling = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDrilling = new DevComponents.DotNetBar.PanelEx();
            this.dstvDrillingControl = new Jalvavel.Interfaces.Plm.Dstv.Import.DstvDrillingOptionsControl(); 
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.pnlCategories.SuspendLayout();
            this.pnlPointing.SuspendLayout();
            this.gpDiameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterBW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterBF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterTF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterFW)).BeginInit();
            this.pnlDrilling.SuspendLayout();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 478);
            this.stateBar.Size = new System.Drawing.Size(592, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlDrilling);
            this.pnlPrincipal.Controls.Add(this.pnlPointing);
            this.pnlPrincipal.Controls.Add(this.pnlCategories);
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.ts);
            
            this.pnlPrincipal.Size = new System.Drawing.Size(592, 478);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // upImportUnit
            //
            
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.LENGTH_MILLIMETER;

            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsOptions, "ImportUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.TabIndex = 0;
            this.upImportUnit.Location = new System.Drawing.Point(335, 13);
            
            //
            // bsOptions
            //
            this.bsOptions.DataSource = typeof(ImportOptions);
            //
            // pnlOptions
            //
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOptions.Controls.Add(this.dstvGlobalOptionsControl);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(592, 451);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 5;
            //
            // dstvGlobalOptionsControl
            //
            this.dstvGlobalOptionsControl.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.dstvGlobalOptionsControl.DstvOptions = null;
            this.dstvGlobalOptionsControl.IsTransparent = true;
            this.dstvGlobalOptionsControl.Location = new System.Drawing.Point(3, 39);
            this.dstvGlobalOptionsControl.Name = "dstvGlobalOptionsControl";
            this.dstvGlobalOptionsControl.Size = new System.Drawing.Size(582, 411);
            this.dstvGlobalOptionsControl.TabIndex = 3;
            //
            // pnlCategories
            //
            this.pnlCategories.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCategories.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCategories.Controls.Add(this.dstvOptionsControl);
            this.pnlCategories.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCategories.Location = new System.Drawing.Point(0, 27);
            this.pnlCategories.Name = "pnlCategories";
            this.pnlCategories.Size = new System.Drawing.Size(592, 340);
            this.pnlCategories.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCategories.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCategories.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCategories.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCategories.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCategories.Style.GradientAngle = 90;
            this.pnlCategories.TabIndex = 0;
            //
            // dstvOptionsControl
            //
            this.dstvOptionsControl.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.dstvOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvOptionsControl.IsTransparent = true;
            this.dstvOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.dstvOptionsControl.MinimumSize = new System.Drawing.Size(270, 70);
            this.dstvOptionsControl.Name = "dstvOptionsControl";
            this.dstvOptionsControl.Size = new System.Drawing.Size(592, 340);
            this.dstvOptionsControl.TabIndex = 5;

            
            //
            // ts
            //
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = true;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ts.Size = new System.Drawing.Size(592, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2003Document;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.ts.TabIndex = 0;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiPointing);
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Tabs.Add(this.tiCategories);
            this.ts.Tabs.Add(this.tiDrilling);
            this.ts.Text = "tabStrip1";
            //
            // tiOptions
            //
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            //
            // tiPointing
            //
            this.tiPointing.AttachedControl = this.pnlPointing;
            this.tiPointing.Name = "tiPointing";
            this.tiPointing.Text = "Calcul des points de filage";
            //
            // pnlPointing
            //
            this.pnlPointing.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPointing.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPointing.Controls.Add(this.tbxComment3);
            this.pnlPointing.Controls.Add(this.lblComment3);
            this.pnlPointing.Controls.Add(this.tbxComment2);
            this.pnlPointing.Controls.Add(this.lblComment2);
            this.pnlPointing.Controls.Add(this.tbxComment1);
            this.pnlPointing.Controls.Add(this.lblComment1);
            this.pnlPointing.Controls.Add(this.gpDiameter);
            this.pnlPointing.Controls.Add(this.tbxComment4);
            this.pnlPointing.Controls.Add(this.lblComment4);
            this.pnlPointing.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPointing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPointing.Location = new System.Drawing.Point(0, 27);
            this.pnlPointing.Name = "pnlPointing";
            this.pnlPointing.Size = new System.Drawing.Size(592, 340);
            this.pnlPointing.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPointing.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPointing.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPointing.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPointing.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPointing.Style.GradientAngle = 90;
            this.pnlPointing.TabIndex = 1;
            //
            // tbxComment3
            //
            this.tbxComment3.Border.Class = "TextBoxBorder";
            this.tbxComment3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxComment3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Comment3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxComment3.DisabledBackColor = System.Drawing.Color.White;
            this.tbxComment3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxComment3.FocusHighlightEnabled = true;
            this.tbxComment3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxComment3.Location = new System.Drawing.Point(180, 67);
            this.tbxComment3.MaxLength = 32;
            this.tbxComment3.Name = "tbxComment3";
            this.tbxComment3.PreventEnterBeep = true;
            this.tbxComment3.Size = new System.Drawing.Size(162, 20);
            this.tbxComment3.TabIndex = 5;
            //
            // lblComment3
            //
            this.lblComment3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment3.Location = new System.Drawing.Point(12, 64);
            this.lblComment3.Name = "lblComment3";
            this.lblComment3.Size = new System.Drawing.Size(164, 23);
            this.lblComment3.TabIndex = 4;
            this.lblComment3.Text = "Commentaire 3 (13-20)";
            //
            // tbxComment2
            //
            this.tbxComment2.Border.Class = "TextBoxBorder";
            this.tbxComment2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxComment2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Comment2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxComment2.DisabledBackColor = System.Drawing.Color.White;
            this.tbxComment2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxComment2.FocusHighlightEnabled = true;
            this.tbxComment2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxComment2.Location = new System.Drawing.Point(180, 38);
            this.tbxComment2.MaxLength = 32;
            this.tbxComment2.Name = "tbxComment2";
            this.tbxComment2.PreventEnterBeep = true;
            this.tbxComment2.Size = new System.Drawing.Size(162, 20);
            this.tbxComment2.TabIndex = 3;
            //
            // lblComment2
            //
            this.lblComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment2.Location = new System.Drawing.Point(12, 35);
            this.lblComment2.Name = "lblComment2";
            this.lblComment2.Size = new System.Drawing.Size(164, 23);
            this.lblComment2.TabIndex = 2;
            this.lblComment2.Text = "Commentaire 2 (06-11)";
            //
            // tbxComment1
            //
            this.tbxComment1.Border.Class = "TextBoxBorder";
            this.tbxComment1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxComment1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Comment1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxComment1.DisabledBackColor = System.Drawing.Color.White;
            this.tbxComment1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxComment1.FocusHighlightEnabled = true;
            this.tbxComment1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxComment1.Location = new System.Drawing.Point(180, 9);
            this.tbxComment1.MaxLength = 32;
            this.tbxComment1.Name = "tbxComment1";
            this.tbxComment1.PreventEnterBeep = true;
            this.tbxComment1.Size = new System.Drawing.Size(162, 20);
            this.tbxComment1.TabIndex = 1;
            //
            // lblComment1
            //
            this.lblComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment1.Location = new System.Drawing.Point(11, 6);
            this.lblComment1.Name = "lblComment1";
            this.lblComment1.Size = new System.Drawing.Size(164, 23);
            this.lblComment1.TabIndex = 0;
            this.lblComment1.Text = "Commentaire 1 (01-05)";
            //
            // gpDiameter
            //
            this.gpDiameter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpDiameter.Controls.Add(this.diDiameterBW);
            this.gpDiameter.Controls.Add(this.diDiameterBF);
            this.gpDiameter.Controls.Add(this.diDiameterTF);
            this.gpDiameter.Controls.Add(this.diDiameterFW);
            this.gpDiameter.Controls.Add(this.lblDiameterBW);
            this.gpDiameter.Controls.Add(this.lblDiameterBF);
            this.gpDiameter.Controls.Add(this.lblDiameterTF);
            this.gpDiameter.Controls.Add(this.lblDiameterFW);
            this.gpDiameter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDiameter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpDiameter.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDiameter.Location = new System.Drawing.Point(11, 134);
            this.gpDiameter.Name = "gpDiameter";
            this.gpDiameter.Size = new System.Drawing.Size(568, 149);
            this.gpDiameter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDiameter.Style.BackColorGradientAngle = 90;
            this.gpDiameter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDiameter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDiameter.Style.BorderBottomWidth = 1;
            this.gpDiameter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDiameter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDiameter.Style.BorderLeftWidth = 1;
            this.gpDiameter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDiameter.Style.BorderRightWidth = 1;
            this.gpDiameter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDiameter.Style.BorderTopWidth = 1;
            this.gpDiameter.Style.CornerDiameter = 4;
            this.gpDiameter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDiameter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDiameter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDiameter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDiameter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDiameter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDiameter.TabIndex = 8;
            this.gpDiameter.Text = "Diamètres";
            //
            // diDiameterBW
            //
            this.diDiameterBW.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDiameterBW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            
            this.diDiameterBW.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDiameterBW.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DiameterBW", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.diDiameterBW.DisplayFormat = "#0.0";
            this.diDiameterBW.Increment = 1D;
            this.diDiameterBW.Location = new System.Drawing.Point(166, 93);
            this.diDiameterBW.MaxValue = 99D;
            this.diDiameterBW.MinValue = 0D;
            this.diDiameterBW.Name = "diDiameterBW";
            this.diDiameterBW.ShowUpDown = true;
            this.diDiameterBW.Size = new System.Drawing.Size(80, 20);
            this.diDiameterBW.TabIndex = 7;
            // 
            // diDiameterBF
            //
            this.diDiameterBF.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDiameterBF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            
            this.diDiameterBF.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDiameterBF.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DiameterBF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.diDiameterBF.DisplayFormat = "#0.0";
            this.diDiameterBF.Increment = 1D;
            this.diDiameterBF.Location = new System.Drawing.Point(166, 64);
            this.diDiameterBF.MaxValue = 99D;
            this.diDiameterBF.MinValue = 0D;
            this.diDiameterBF.Name = "diDiameterBF";
            this.diDiameterBF.ShowUpDown = true;
            this.diDiameterBF.Size = new System.Drawing.Size(80, 20);
            this.diDiameterBF.TabIndex = 5;
            // 
            // diDiameterTF
            //
            this.diDiameterTF.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDiameterTF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            
            this.diDiameterTF.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDiameterTF.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DiameterTF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.diDiameterTF.DisplayFormat = "#0.0";
            this.diDiameterTF.Increment = 1D;
            this.diDiameterTF.Location = new System.Drawing.Point(166, 35);
            this.diDiameterTF.MaxValue = 99D;
            this.diDiameterTF.MinValue = 0D;
            this.diDiameterTF.Name = "diDiameterTF";
            this.diDiameterTF.ShowUpDown = true;
            this.diDiameterTF.Size = new System.Drawing.Size(80, 20);
            this.diDiameterTF.TabIndex = 3;
            // 
            // diDiameterFW
            //
            this.diDiameterFW.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDiameterFW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            
            this.diDiameterFW.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDiameterFW.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DiameterFW", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.diDiameterFW.DisplayFormat = "#0.0";
            this.diDiameterFW.Increment = 1D;
            this.diDiameterFW.Location = new System.Drawing.Point(166, 6);
            this.diDiameterFW.MaxValue = 99D;
            this.diDiameterFW.MinValue = 0D;
            this.diDiameterFW.Name = "diDiameterFW";
            this.diDiameterFW.ShowUpDown = true;
            this.diDiameterFW.Size = new System.Drawing.Size(80, 20);
            this.diDiameterFW.TabIndex = 1;
            //
            // lblDiameterBW
            //
            this.lblDiameterBW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiameterBW.Location = new System.Drawing.Point(4, 90);
            this.lblDiameterBW.Name = "lblDiameterBW";
            this.lblDiameterBW.Size = new System.Drawing.Size(157, 23);
            this.lblDiameterBW.TabIndex = 6;
            this.lblDiameterBW.Text = "Bord d\'impact (BW) :";
            //
            // lblDiameterBF
            //
            this.lblDiameterBF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiameterBF.Location = new System.Drawing.Point(3, 61);
            this.lblDiameterBF.Name = "lblDiameterBF";
            this.lblDiameterBF.Size = new System.Drawing.Size(157, 23);
            this.lblDiameterBF.TabIndex = 4;
            this.lblDiameterBF.Text = "Bord extérieur d\'aile (BF) :";
            //
            // lblDiameterTF
            //
            this.lblDiameterTF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiameterTF.Location = new System.Drawing.Point(4, 32);
            this.lblDiameterTF.Name = "lblDiameterTF";
            this.lblDiameterTF.Size = new System.Drawing.Size(157, 23);
            this.lblDiameterTF.TabIndex = 2;
            this.lblDiameterTF.Text = "Table intérieure d\'aile (TF) :";
            //
            // lblDiameterFW
            //
            this.lblDiameterFW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiameterFW.Location = new System.Drawing.Point(4, 3);
            this.lblDiameterFW.Name = "lblDiameterFW";
            this.lblDiameterFW.Size = new System.Drawing.Size(157, 23);
            this.lblDiameterFW.TabIndex = 0;
            this.lblDiameterFW.Text = "Ame (FW) :";
            //
            // tbxComment4
            //
            this.tbxComment4.Border.Class = "TextBoxBorder";
            this.tbxComment4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxComment4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Comment4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxComment4.DisabledBackColor = System.Drawing.Color.White;
            this.tbxComment4.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxComment4.FocusHighlightEnabled = true;
            this.tbxComment4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxComment4.Location = new System.Drawing.Point(180, 96);
            this.tbxComment4.MaxLength = 32;
            this.tbxComment4.Name = "tbxComment4";
            this.tbxComment4.PreventEnterBeep = true;
            this.tbxComment4.Size = new System.Drawing.Size(162, 20);
            this.tbxComment4.TabIndex = 7;
            //
            // lblComment4
            //
            this.lblComment4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment4.Location = new System.Drawing.Point(11, 93);
            this.lblComment4.Name = "lblComment4";
            this.lblComment4.Size = new System.Drawing.Size(164, 23);
            this.lblComment4.TabIndex = 6;
            this.lblComment4.Text = "Commentaire 4 (21-24)";
            //
            // tiCategories
            //
            this.tiCategories.AttachedControl = this.pnlCategories;
            this.tiCategories.Name = "tiCategories";
            this.tiCategories.Text = "Catégories";
            //
            // tiDrilling
            //
            this.tiDrilling.AttachedControl = this.pnlDrilling;
            this.tiDrilling.Name = "tiDrilling";
            this.tiDrilling.Text = "Options des perçages";
            //
            // pnlDrilling
            //
            this.pnlDrilling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrilling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDrilling.Controls.Add(this.dstvDrillingControl);
            this.pnlDrilling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDrilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrilling.Location = new System.Drawing.Point(0, 27);
            this.pnlDrilling.Name = "pnlDrilling";
            this.pnlDrilling.Size = new System.Drawing.Size(592, 340);
            this.pnlDrilling.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrilling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDrilling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrilling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDrilling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDrilling.Style.GradientAngle = 90;
            this.pnlDrilling.TabIndex = 11;
            //
            // dstvDrillingControl
            //
            this.dstvDrillingControl.DrillingMappingRules = null;
            this.dstvDrillingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvDrillingControl.Location = new System.Drawing.Point(0, 0);
            this.dstvDrillingControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.dstvDrillingControl.Name = "dstvDrillingControl";
            this.dstvDrillingControl.Size = new System.Drawing.Size(592, 340);
            this.dstvDrillingControl.TabIndex = 0;
            //
            // FormImportOptions
            //
            this.ClientSize = new System.Drawing.Size(592, 520);
            this.HelpId = 157;
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.pnlCategories.ResumeLayout(false);
            this.pnlPointing.ResumeLayout(false);
            this.gpDiameter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterBW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterBF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterTF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diDiameterFW)).EndInit();
            this.pnlDrilling.ResumeLayout(false);
            this.ResumeLayout(false);
        }



        #endregion
    }
}
