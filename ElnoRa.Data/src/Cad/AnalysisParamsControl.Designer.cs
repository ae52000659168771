namespace ElnoRa.Data.Cad
{
    partial class AnalysisParamsControl
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.

        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx_Params = new DevComponents.DotNetBar.PanelEx();
            this.chkComplexePart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblComplexPart = new DevComponents.DotNetBar.LabelX();
            this.chkSawOnStdFlats = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblStdFlat = new DevComponents.DotNetBar.LabelX();
            this.chkSawOnAngles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblAngles = new DevComponents.DotNetBar.LabelX();
            this.chkSawOnTube = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTube = new DevComponents.DotNetBar.LabelX();
            this.chkSawOnProfileU = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblProfileU = new DevComponents.DotNetBar.LabelX();
            this.chkSawOnProfileI = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblProfileI = new DevComponents.DotNetBar.LabelX();
            this.lblLeadcutAnalysis = new DevComponents.DotNetBar.LabelX();
            this.chkLeadcutAnalysis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboMacroSawOneCut = new ElnoRa.SpComboBox();
            this.bsMacroSawOneCut = new System.Windows.Forms.BindingSource(this.components);
            this.tbxFaceAnalysis = new ElnoRa.TexteBoxMesure();
            this.lblFaceAnalysis = new DevComponents.DotNetBar.LabelX();
            this.tbxLeadcutAngleMin = new ElnoRa.TexteBoxMesure();
            this.lblLeadcutAngleMin = new DevComponents.DotNetBar.LabelX();
            this.cboCutRound = new ElnoRa.SpComboBox();
            this.bsCutRound = new System.Windows.Forms.BindingSource(this.components);
            this.lblCutRound = new DevComponents.DotNetBar.LabelX();
            this.tbxCutPriorityRatio = new ElnoRa.TexteBoxMesure();
            this.lblCutPriorityRatio = new DevComponents.DotNetBar.LabelX();
            this.cboMacroCopingType = new ElnoRa.SpComboBox();
            this.bsMacroCopingType = new System.Windows.Forms.BindingSource(this.components);
            this.lblMacroCopingType = new DevComponents.DotNetBar.LabelX();
            this.chkFlatStadAnalysis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboLeadcut = new ElnoRa.SpComboBox();
            this.bsLeadcut = new System.Windows.Forms.BindingSource(this.components);
            this.lblFlatStadAnalysis = new DevComponents.DotNetBar.LabelX();
            this.lblCounterboreProcess = new DevComponents.DotNetBar.LabelX();
            this.cboCounterboreProcess = new ElnoRa.SpComboBox();
            this.bsCounterboreProcess = new System.Windows.Forms.BindingSource(this.components);
            this.tbxUnpolygonizeCurvePrecision = new ElnoRa.TexteBoxMesure();
            this.tbxUnpolygonizeArcChordal = new ElnoRa.TexteBoxMesure();
            this.lblUnpolygonizeCurvePrecision = new DevComponents.DotNetBar.LabelX();
            this.lblUnpolygonizeArcChordal = new DevComponents.DotNetBar.LabelX();
            this.chkUnpolygonize = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblUnpolygonize = new DevComponents.DotNetBar.LabelX();
            this.tbxCuttingMinLength = new ElnoRa.TexteBoxMesure();
            this.cboCutPriority = new ElnoRa.SpComboBox();
            this.bsCutSubstitutionPriority = new System.Windows.Forms.BindingSource(this.components);
            this.tbxCuttingMinDiameter = new ElnoRa.TexteBoxMesure();
            this.lblCuttingMinLength = new DevComponents.DotNetBar.LabelX();
            this.lblCuttingMinDiameter = new DevComponents.DotNetBar.LabelX();
            this.chkConvertHolesCutting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblConvertHolesCutting = new DevComponents.DotNetBar.LabelX();
            this.tbxLeadcutPrecision = new ElnoRa.TexteBoxMesure();
            this.lblLeadcutPrecision = new DevComponents.DotNetBar.LabelX();
            this.cboMacroCoping = new ElnoRa.SpComboBox();
            this.bsMacroCopingRadius = new System.Windows.Forms.BindingSource(this.components);
            this.tbxMacroCopingRadius = new ElnoRa.TexteBoxMesure();
            this.lblMacroCopingRadius = new DevComponents.DotNetBar.LabelX();
            this.lblLeadcut = new DevComponents.DotNetBar.LabelX();
            this.chkCutSubstitution = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCutOrder = new DevComponents.DotNetBar.LabelX();
            this.lblCutSubstitution = new DevComponents.DotNetBar.LabelX();
            this.tbxAngleMax = new ElnoRa.TexteBoxMesure();
            this.tbxAngleMin = new ElnoRa.TexteBoxMesure();
            this.lblCutAngleMax = new DevComponents.DotNetBar.LabelX();
            this.lblCutAngleMin = new DevComponents.DotNetBar.LabelX();
            this.chkCutAnalysis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblCutAnalysis = new DevComponents.DotNetBar.LabelX();
            this.chkMacroHaunch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMacroHaunch = new DevComponents.DotNetBar.LabelX();
            this.tbxMacroSawAngleMax = new ElnoRa.TexteBoxMesure();
            this.lblMacroMcut = new DevComponents.DotNetBar.LabelX();
            this.lblMacroSawAngleMax = new DevComponents.DotNetBar.LabelX();
            this.chkMacroSawMachine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMacroSawMachine = new DevComponents.DotNetBar.LabelX();
            this.tbxMacroNotchAngleMax = new ElnoRa.TexteBoxMesure();
            this.lblMacroNotchAngleMax = new DevComponents.DotNetBar.LabelX();
            this.tbxMacroMillingMaxLength = new ElnoRa.TexteBoxMesure();
            this.lblMacroMillingMaxLength = new DevComponents.DotNetBar.LabelX();
            this.lblMacroCoping = new DevComponents.DotNetBar.LabelX();
            this.tbxMacroAngle = new ElnoRa.TexteBoxMesure();
            this.lblMacroAngle = new DevComponents.DotNetBar.LabelX();
            this.tbxMacroPrecision = new ElnoRa.TexteBoxMesure();
            this.lblMacroPrecision = new DevComponents.DotNetBar.LabelX();
            this.chkMacroAnalysis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMacroAnalysis = new DevComponents.DotNetBar.LabelX();
            this.chkContourAnalysis = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblContourAnalysis = new DevComponents.DotNetBar.LabelX();
            this.cbMacroMCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMacroMcut1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx_Params.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroSawOneCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCutRound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroCopingType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLeadcut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCounterboreProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCutSubstitutionPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroCopingRadius)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx_Params
            // 
            this.panelEx_Params.AutoScroll = true;
            this.panelEx_Params.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_Params.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx_Params.Controls.Add(this.cbMacroMCut);
            this.panelEx_Params.Controls.Add(this.lblMacroMcut1);
            this.panelEx_Params.Controls.Add(this.chkComplexePart);
            this.panelEx_Params.Controls.Add(this.lblComplexPart);
            this.panelEx_Params.Controls.Add(this.chkSawOnStdFlats);
            this.panelEx_Params.Controls.Add(this.lblStdFlat);
            this.panelEx_Params.Controls.Add(this.chkSawOnAngles);
            this.panelEx_Params.Controls.Add(this.lblAngles);
            this.panelEx_Params.Controls.Add(this.chkSawOnTube);
            this.panelEx_Params.Controls.Add(this.lblTube);
            this.panelEx_Params.Controls.Add(this.chkSawOnProfileU);
            this.panelEx_Params.Controls.Add(this.lblProfileU);
            this.panelEx_Params.Controls.Add(this.chkSawOnProfileI);
            this.panelEx_Params.Controls.Add(this.lblProfileI);
            this.panelEx_Params.Controls.Add(this.lblLeadcutAnalysis);
            this.panelEx_Params.Controls.Add(this.chkLeadcutAnalysis);
            this.panelEx_Params.Controls.Add(this.cboMacroSawOneCut);
            this.panelEx_Params.Controls.Add(this.tbxFaceAnalysis);
            this.panelEx_Params.Controls.Add(this.lblFaceAnalysis);
            this.panelEx_Params.Controls.Add(this.tbxLeadcutAngleMin);
            this.panelEx_Params.Controls.Add(this.lblLeadcutAngleMin);
            this.panelEx_Params.Controls.Add(this.cboCutRound);
            this.panelEx_Params.Controls.Add(this.lblCutRound);
            this.panelEx_Params.Controls.Add(this.tbxCutPriorityRatio);
            this.panelEx_Params.Controls.Add(this.lblCutPriorityRatio);
            this.panelEx_Params.Controls.Add(this.cboMacroCopingType);
            this.panelEx_Params.Controls.Add(this.lblMacroCopingType);
            this.panelEx_Params.Controls.Add(this.chkFlatStadAnalysis);
            this.panelEx_Params.Controls.Add(this.cboLeadcut);
            this.panelEx_Params.Controls.Add(this.lblFlatStadAnalysis);
            this.panelEx_Params.Controls.Add(this.lblCounterboreProcess);
            this.panelEx_Params.Controls.Add(this.cboCounterboreProcess);
            this.panelEx_Params.Controls.Add(this.tbxUnpolygonizeCurvePrecision);
            this.panelEx_Params.Controls.Add(this.tbxUnpolygonizeArcChordal);
            this.panelEx_Params.Controls.Add(this.lblUnpolygonizeCurvePrecision);
            this.panelEx_Params.Controls.Add(this.lblUnpolygonizeArcChordal);
            this.panelEx_Params.Controls.Add(this.chkUnpolygonize);
            this.panelEx_Params.Controls.Add(this.lblUnpolygonize);
            this.panelEx_Params.Controls.Add(this.tbxCuttingMinLength);
            this.panelEx_Params.Controls.Add(this.cboCutPriority);
            this.panelEx_Params.Controls.Add(this.tbxCuttingMinDiameter);
            this.panelEx_Params.Controls.Add(this.lblCuttingMinLength);
            this.panelEx_Params.Controls.Add(this.lblCuttingMinDiameter);
            this.panelEx_Params.Controls.Add(this.chkConvertHolesCutting);
            this.panelEx_Params.Controls.Add(this.lblConvertHolesCutting);
            this.panelEx_Params.Controls.Add(this.tbxLeadcutPrecision);
            this.panelEx_Params.Controls.Add(this.lblLeadcutPrecision);
            this.panelEx_Params.Controls.Add(this.cboMacroCoping);
            this.panelEx_Params.Controls.Add(this.tbxMacroCopingRadius);
            this.panelEx_Params.Controls.Add(this.lblMacroCopingRadius);
            this.panelEx_Params.Controls.Add(this.lblLeadcut);
            this.panelEx_Params.Controls.Add(this.chkCutSubstitution);
            this.panelEx_Params.Controls.Add(this.lblCutOrder);
            this.panelEx_Params.Controls.Add(this.lblCutSubstitution);
            this.panelEx_Params.Controls.Add(this.tbxAngleMax);
            this.panelEx_Params.Controls.Add(this.tbxAngleMin);
            this.panelEx_Params.Controls.Add(this.lblCutAngleMax);
            this.panelEx_Params.Controls.Add(this.lblCutAngleMin);
            this.panelEx_Params.Controls.Add(this.chkCutAnalysis);
            this.panelEx_Params.Controls.Add(this.lblCutAnalysis);
            this.panelEx_Params.Controls.Add(this.chkMacroHaunch);
            this.panelEx_Params.Controls.Add(this.lblMacroHaunch);
            this.panelEx_Params.Controls.Add(this.tbxMacroSawAngleMax);
            this.panelEx_Params.Controls.Add(this.lblMacroMcut);
            this.panelEx_Params.Controls.Add(this.lblMacroSawAngleMax);
            this.panelEx_Params.Controls.Add(this.chkMacroSawMachine);
            this.panelEx_Params.Controls.Add(this.lblMacroSawMachine);
            this.panelEx_Params.Controls.Add(this.tbxMacroNotchAngleMax);
            this.panelEx_Params.Controls.Add(this.lblMacroNotchAngleMax);
            this.panelEx_Params.Controls.Add(this.tbxMacroMillingMaxLength);
            this.panelEx_Params.Controls.Add(this.lblMacroMillingMaxLength);
            this.panelEx_Params.Controls.Add(this.lblMacroCoping);
            this.panelEx_Params.Controls.Add(this.tbxMacroAngle);
            this.panelEx_Params.Controls.Add(this.lblMacroAngle);
            this.panelEx_Params.Controls.Add(this.tbxMacroPrecision);
            this.panelEx_Params.Controls.Add(this.lblMacroPrecision);
            this.panelEx_Params.Controls.Add(this.chkMacroAnalysis);
            this.panelEx_Params.Controls.Add(this.lblMacroAnalysis);
            this.panelEx_Params.Controls.Add(this.chkContourAnalysis);
            this.panelEx_Params.Controls.Add(this.lblContourAnalysis);
            this.panelEx_Params.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx_Params.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx_Params.Location = new System.Drawing.Point(0, 0);
            this.panelEx_Params.Name = "panelEx_Params";
            this.panelEx_Params.Size = new System.Drawing.Size(463, 1456);
            this.panelEx_Params.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_Params.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_Params.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_Params.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_Params.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_Params.Style.GradientAngle = 90;
            this.panelEx_Params.TabIndex = 0;
            // 
            // chkComplexePart
            // 
            this.chkComplexePart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkComplexePart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ComplexPartManagement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkComplexePart.Location = new System.Drawing.Point(219, 1150);
            this.chkComplexePart.Name = "chkComplexePart";
            this.chkComplexePart.Size = new System.Drawing.Size(100, 23);
            this.chkComplexePart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkComplexePart.TabIndex = 70;
            // 
            // lblComplexPart
            // 
            this.lblComplexPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComplexPart.Location = new System.Drawing.Point(3, 1150);
            this.lblComplexPart.Name = "lblComplexPart";
            this.lblComplexPart.Size = new System.Drawing.Size(150, 23);
            this.lblComplexPart.TabIndex = 69;
            this.lblComplexPart.Text = "PannelIsNotSimpleRect";
            // 
            // chkSawOnStdFlats
            // 
            this.chkSawOnStdFlats.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSawOnStdFlats.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroSawProfileFlat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnStdFlats.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnStdFlats.Location = new System.Drawing.Point(220, 475);
            this.chkSawOnStdFlats.Name = "chkSawOnStdFlats";
            this.chkSawOnStdFlats.Size = new System.Drawing.Size(100, 23);
            this.chkSawOnStdFlats.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkSawOnStdFlats.TabIndex = 78;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ElnoRa.Data.Cad.AnalysisParamsOptions);
            // 
            // lblStdFlat
            // 
            this.lblStdFlat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStdFlat.Location = new System.Drawing.Point(94, 475);
            this.lblStdFlat.Name = "lblStdFlat";
            this.lblStdFlat.Size = new System.Drawing.Size(120, 23);
            this.lblStdFlat.TabIndex = 77;
            this.lblStdFlat.Text = "binLblStdFlat";
            // 
            // chkSawOnAngles
            // 
            this.chkSawOnAngles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSawOnAngles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroSawProfileL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnAngles.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnAngles.Location = new System.Drawing.Point(220, 446);
            this.chkSawOnAngles.Name = "chkSawOnAngles";
            this.chkSawOnAngles.Size = new System.Drawing.Size(100, 23);
            this.chkSawOnAngles.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkSawOnAngles.TabIndex = 76;
            // 
            // lblAngles
            // 
            this.lblAngles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAngles.Location = new System.Drawing.Point(94, 446);
            this.lblAngles.Name = "lblAngles";
            this.lblAngles.Size = new System.Drawing.Size(120, 23);
            this.lblAngles.TabIndex = 75;
            this.lblAngles.Text = "PanelIsAngle";
            // 
            // chkSawOnTube
            // 
            this.chkSawOnTube.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSawOnTube.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroSawProfileTube", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnTube.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnTube.Location = new System.Drawing.Point(220, 417);
            this.chkSawOnTube.Name = "chkSawOnTube";
            this.chkSawOnTube.Size = new System.Drawing.Size(100, 23);
            this.chkSawOnTube.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkSawOnTube.TabIndex = 74;
            // 
            // lblTube
            // 
            this.lblTube.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTube.Location = new System.Drawing.Point(94, 417);
            this.lblTube.Name = "lblTube";
            this.lblTube.Size = new System.Drawing.Size(120, 23);
            this.lblTube.TabIndex = 73;
            this.lblTube.Text = "PanelIsTube";
            // 
            // chkSawOnProfileU
            // 
            this.chkSawOnProfileU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSawOnProfileU.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroSawProfileU", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnProfileU.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnProfileU.Location = new System.Drawing.Point(220, 388);
            this.chkSawOnProfileU.Name = "chkSawOnProfileU";
            this.chkSawOnProfileU.Size = new System.Drawing.Size(100, 23);
            this.chkSawOnProfileU.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkSawOnProfileU.TabIndex = 72;
            // 
            // lblProfileU
            // 
            this.lblProfileU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfileU.Location = new System.Drawing.Point(94, 388);
            this.lblProfileU.Name = "lblProfileU";
            this.lblProfileU.Size = new System.Drawing.Size(120, 23);
            this.lblProfileU.TabIndex = 71;
            this.lblProfileU.Text = "PanelIsProfileU";
            // 
            // chkSawOnProfileI
            // 
            this.chkSawOnProfileI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSawOnProfileI.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroSawProfileI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnProfileI.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSawOnProfileI.Location = new System.Drawing.Point(220, 359);
            this.chkSawOnProfileI.Name = "chkSawOnProfileI";
            this.chkSawOnProfileI.Size = new System.Drawing.Size(100, 23);
            this.chkSawOnProfileI.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkSawOnProfileI.TabIndex = 70;
            // 
            // lblProfileI
            // 
            this.lblProfileI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfileI.Location = new System.Drawing.Point(94, 359);
            this.lblProfileI.Name = "lblProfileI";
            this.lblProfileI.Size = new System.Drawing.Size(120, 23);
            this.lblProfileI.TabIndex = 69;
            this.lblProfileI.Text = "PanelIsProfileI";
            // 
            // lblLeadcutAnalysis
            // 
            this.lblLeadcutAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadcutAnalysis.Location = new System.Drawing.Point(64, 831);
            this.lblLeadcutAnalysis.Name = "lblLeadcutAnalysis";
            this.lblLeadcutAnalysis.Size = new System.Drawing.Size(120, 23);
            this.lblLeadcutAnalysis.TabIndex = 44;
            this.lblLeadcutAnalysis.Text = "containerControl1";
            // 
            // chkLeadcutAnalysis
            // 
            this.chkLeadcutAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkLeadcutAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "LeadcutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLeadcutAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLeadcutAnalysis.Location = new System.Drawing.Point(220, 831);
            this.chkLeadcutAnalysis.Name = "chkLeadcutAnalysis";
            this.chkLeadcutAnalysis.Size = new System.Drawing.Size(100, 23);
            this.chkLeadcutAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkLeadcutAnalysis.TabIndex = 45;
            // 
            // cboMacroSawOneCut
            // 
            this.cboMacroSawOneCut.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "MacroSawOneCutTypeValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMacroSawOneCut.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true));
            this.cboMacroSawOneCut.DataSource = this.bsMacroSawOneCut;
            this.cboMacroSawOneCut.DisplayMember = "Name";
            this.cboMacroSawOneCut.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMacroSawOneCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMacroSawOneCut.ForeColor = System.Drawing.Color.Black;
            this.cboMacroSawOneCut.FormattingEnabled = true;
            this.cboMacroSawOneCut.ItemHeight = 15;
            this.cboMacroSawOneCut.Location = new System.Drawing.Point(221, 332);
            this.cboMacroSawOneCut.Name = "cboMacroSawOneCut";
            this.cboMacroSawOneCut.Size = new System.Drawing.Size(121, 21);
            this.cboMacroSawOneCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboMacroSawOneCut.TabIndex = 68;
            this.cboMacroSawOneCut.ValueMember = "Value";
            // 
            // bsMacroSawOneCut
            // 
            this.bsMacroSawOneCut.DataSource = typeof(ElnoRa.Data.Cad.MacroSawOneCutCollection);
            // 
            // tbxFaceAnalysis
            // 
            this.tbxFaceAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.tbxFaceAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxFaceAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "FaceAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxFaceAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxFaceAnalysis.Location = new System.Drawing.Point(219, 892);
            this.tbxFaceAnalysis.Margin = new System.Windows.Forms.Padding(0);
            this.tbxFaceAnalysis.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxFaceAnalysis.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxFaceAnalysis.MinimumValue = 0D;
            this.tbxFaceAnalysis.Name = "tbxFaceAnalysis";
            this.tbxFaceAnalysis.Size = new System.Drawing.Size(116, 20);
            this.tbxFaceAnalysis.TabIndex = 49;
            this.tbxFaceAnalysis.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxFaceAnalysis.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblFaceAnalysis
            // 
            this.lblFaceAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFaceAnalysis.Location = new System.Drawing.Point(34, 889);
            this.lblFaceAnalysis.Name = "lblFaceAnalysis";
            this.lblFaceAnalysis.Size = new System.Drawing.Size(120, 23);
            this.lblFaceAnalysis.TabIndex = 48;
            this.lblFaceAnalysis.Text = "periAnaFace";
            // 
            // tbxLeadcutAngleMin
            // 
            this.tbxLeadcutAngleMin.BackColor = System.Drawing.Color.Transparent;
            this.tbxLeadcutAngleMin.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxLeadcutAngleMin.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "LeadcutAngleMin", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxLeadcutAngleMin.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "LeadcutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxLeadcutAngleMin.Location = new System.Drawing.Point(220, 863);
            this.tbxLeadcutAngleMin.Margin = new System.Windows.Forms.Padding(0);
            this.tbxLeadcutAngleMin.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxLeadcutAngleMin.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxLeadcutAngleMin.MinimumValue = 0D;
            this.tbxLeadcutAngleMin.Name = "tbxLeadcutAngleMin";
            this.tbxLeadcutAngleMin.Size = new System.Drawing.Size(116, 20);
            this.tbxLeadcutAngleMin.SP_Type = ValvoNia.Base.Enums.MeasurementType.angle2;
            this.tbxLeadcutAngleMin.SP_Type_Int = 13;
            this.tbxLeadcutAngleMin.TabIndex = 47;
            this.tbxLeadcutAngleMin.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxLeadcutAngleMin.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblLeadcutAngleMin
            // 
            this.lblLeadcutAngleMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadcutAngleMin.Location = new System.Drawing.Point(94, 860);
            this.lblLeadcutAngleMin.Name = "lblLeadcutAngleMin";
            this.lblLeadcutAngleMin.Size = new System.Drawing.Size(120, 23);
            this.lblLeadcutAngleMin.TabIndex = 46;
            this.lblLeadcutAngleMin.Text = "binPrmAngleMin";
            // 
            // cboCutRound
            // 
            this.cboCutRound.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "CutRoundValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCutRound.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "LeadcutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCutRound.DataSource = this.bsCutRound;
            this.cboCutRound.DisplayMember = "Name";
            this.cboCutRound.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCutRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCutRound.ForeColor = System.Drawing.Color.Black;
            this.cboCutRound.FormattingEnabled = true;
            this.cboCutRound.ItemHeight = 15;
            this.cboCutRound.Location = new System.Drawing.Point(220, 745);
            this.cboCutRound.Name = "cboCutRound";
            this.cboCutRound.Size = new System.Drawing.Size(121, 21);
            this.cboCutRound.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboCutRound.TabIndex = 39;
            this.cboCutRound.ValueMember = "Value";
            // 
            // bsCutRound
            // 
            this.bsCutRound.DataSource = typeof(ElnoRa.Data.Cad.CutRoundCollection);
            // 
            // lblCutRound
            // 
            this.lblCutRound.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutRound.Location = new System.Drawing.Point(64, 743);
            this.lblCutRound.Name = "lblCutRound";
            this.lblCutRound.Size = new System.Drawing.Size(120, 23);
            this.lblCutRound.TabIndex = 38;
            this.lblCutRound.Text = "labelX9";
            // 
            // tbxCutPriorityRatio
            // 
            this.tbxCutPriorityRatio.BackColor = System.Drawing.Color.Transparent;
            this.tbxCutPriorityRatio.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "CutPriorityRatio", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCutPriorityRatio.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "CutSubstitution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCutPriorityRatio.Location = new System.Drawing.Point(220, 717);
            this.tbxCutPriorityRatio.Margin = new System.Windows.Forms.Padding(0);
            this.tbxCutPriorityRatio.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxCutPriorityRatio.MaximumValue = 1D;
            this.tbxCutPriorityRatio.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxCutPriorityRatio.MinimumValue = 0D;
            this.tbxCutPriorityRatio.Name = "tbxCutPriorityRatio";
            this.tbxCutPriorityRatio.Size = new System.Drawing.Size(116, 20);
            this.tbxCutPriorityRatio.SP_Type = ValvoNia.Base.Enums.MeasurementType.Pourcentage;
            this.tbxCutPriorityRatio.SP_Type_Int = 8;
            this.tbxCutPriorityRatio.TabIndex = 37;
            this.tbxCutPriorityRatio.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxCutPriorityRatio.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCutPriorityRatio
            // 
            this.lblCutPriorityRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutPriorityRatio.Location = new System.Drawing.Point(113, 714);
            this.lblCutPriorityRatio.Name = "lblCutPriorityRatio";
            this.lblCutPriorityRatio.Size = new System.Drawing.Size(104, 23);
            this.lblCutPriorityRatio.TabIndex = 36;
            this.lblCutPriorityRatio.Text = "lblCutPriorityRatio";
            // 
            // cboMacroCopingType
            // 
            this.cboMacroCopingType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "MacroCopingTypeValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMacroCopingType.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMacroCopingType.DataSource = this.bsMacroCopingType;
            this.cboMacroCopingType.DisplayMember = "Name";
            this.cboMacroCopingType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMacroCopingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMacroCopingType.ForeColor = System.Drawing.Color.Black;
            this.cboMacroCopingType.FormattingEnabled = true;
            this.cboMacroCopingType.ItemHeight = 15;
            this.cboMacroCopingType.Location = new System.Drawing.Point(220, 158);
            this.cboMacroCopingType.Name = "cboMacroCopingType";
            this.cboMacroCopingType.Size = new System.Drawing.Size(121, 21);
            this.cboMacroCopingType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboMacroCopingType.TabIndex = 11;
            this.cboMacroCopingType.ValueMember = "Value";
            // 
            // bsMacroCopingType
            // 
            this.bsMacroCopingType.DataSource = typeof(ElnoRa.Data.Cad.MacroCopingTypeCollection);
            // 
            // lblMacroCopingType
            // 
            this.lblMacroCopingType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroCopingType.Location = new System.Drawing.Point(94, 156);
            this.lblMacroCopingType.Name = "lblMacroCopingType";
            this.lblMacroCopingType.Size = new System.Drawing.Size(120, 23);
            this.lblMacroCopingType.TabIndex = 10;
            this.lblMacroCopingType.Text = "binLblMacrType";
            // 
            // chkFlatStadAnalysis
            // 
            this.chkFlatStadAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkFlatStadAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "FlatStdAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkFlatStadAnalysis.Location = new System.Drawing.Point(219, 1121);
            this.chkFlatStadAnalysis.Name = "chkFlatStadAnalysis";
            this.chkFlatStadAnalysis.Size = new System.Drawing.Size(100, 23);
            this.chkFlatStadAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkFlatStadAnalysis.TabIndex = 65;
            // 
            // cboLeadcut
            // 
            this.cboLeadcut.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "LeadcutValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboLeadcut.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "LeadcutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboLeadcut.DataSource = this.bsLeadcut;
            this.cboLeadcut.DisplayMember = "Name";
            this.cboLeadcut.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLeadcut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeadcut.ForeColor = System.Drawing.Color.Black;
            this.cboLeadcut.FormattingEnabled = true;
            this.cboLeadcut.ItemHeight = 15;
            this.cboLeadcut.Location = new System.Drawing.Point(220, 773);
            this.cboLeadcut.Name = "cboLeadcut";
            this.cboLeadcut.Size = new System.Drawing.Size(121, 21);
            this.cboLeadcut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboLeadcut.TabIndex = 41;
            this.cboLeadcut.ValueMember = "Value";
            // 
            // bsLeadcut
            // 
            this.bsLeadcut.DataSource = typeof(ElnoRa.Data.Cad.LeadcutCollection);
            // 
            // lblFlatStadAnalysis
            // 
            this.lblFlatStadAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFlatStadAnalysis.Location = new System.Drawing.Point(3, 1121);
            this.lblFlatStadAnalysis.Name = "lblFlatStadAnalysis";
            this.lblFlatStadAnalysis.Size = new System.Drawing.Size(150, 23);
            this.lblFlatStadAnalysis.TabIndex = 64;
            this.lblFlatStadAnalysis.Text = "lblStdFlatAnalysis";
            // 
            // lblCounterboreProcess
            // 
            this.lblCounterboreProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCounterboreProcess.Location = new System.Drawing.Point(3, 1092);
            this.lblCounterboreProcess.Name = "lblCounterboreProcess";
            this.lblCounterboreProcess.Size = new System.Drawing.Size(150, 23);
            this.lblCounterboreProcess.TabIndex = 62;
            this.lblCounterboreProcess.Text = "labelX7";
            // 
            // cboCounterboreProcess
            // 
            this.cboCounterboreProcess.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "CounterboreProcessValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCounterboreProcess.DataSource = this.bsCounterboreProcess;
            this.cboCounterboreProcess.DisplayMember = "Name";
            this.cboCounterboreProcess.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounterboreProcess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounterboreProcess.ForeColor = System.Drawing.Color.Black;
            this.cboCounterboreProcess.FormattingEnabled = true;
            this.cboCounterboreProcess.ItemHeight = 15;
            this.cboCounterboreProcess.Location = new System.Drawing.Point(219, 1094);
            this.cboCounterboreProcess.Name = "cboCounterboreProcess";
            this.cboCounterboreProcess.Size = new System.Drawing.Size(121, 21);
            this.cboCounterboreProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboCounterboreProcess.TabIndex = 63;
            this.cboCounterboreProcess.ValueMember = "Value";
            // 
            // bsCounterboreProcess
            // 
            this.bsCounterboreProcess.DataSource = typeof(ElnoRa.Data.Cad.CounterboreProcessCollection);
            // 
            // tbxUnpolygonizeCurvePrecision
            // 
            this.tbxUnpolygonizeCurvePrecision.BackColor = System.Drawing.Color.Transparent;
            this.tbxUnpolygonizeCurvePrecision.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnpolygonizeCurvePrecision.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "UnpolygonizeCurvePrecision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnpolygonizeCurvePrecision.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Unpolygonize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnpolygonizeCurvePrecision.Location = new System.Drawing.Point(219, 1066);
            this.tbxUnpolygonizeCurvePrecision.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUnpolygonizeCurvePrecision.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxUnpolygonizeCurvePrecision.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxUnpolygonizeCurvePrecision.MinimumValue = 0D;
            this.tbxUnpolygonizeCurvePrecision.Name = "tbxUnpolygonizeCurvePrecision";
            this.tbxUnpolygonizeCurvePrecision.Size = new System.Drawing.Size(116, 20);
            this.tbxUnpolygonizeCurvePrecision.TabIndex = 61;
            this.tbxUnpolygonizeCurvePrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxUnpolygonizeCurvePrecision.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbxUnpolygonizeArcChordal
            // 
            this.tbxUnpolygonizeArcChordal.BackColor = System.Drawing.Color.Transparent;
            this.tbxUnpolygonizeArcChordal.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnpolygonizeArcChordal.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "UnpolygonizeArcChordal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnpolygonizeArcChordal.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Unpolygonize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxUnpolygonizeArcChordal.Location = new System.Drawing.Point(219, 1037);
            this.tbxUnpolygonizeArcChordal.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUnpolygonizeArcChordal.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxUnpolygonizeArcChordal.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxUnpolygonizeArcChordal.MinimumValue = 0D;
            this.tbxUnpolygonizeArcChordal.Name = "tbxUnpolygonizeArcChordal";
            this.tbxUnpolygonizeArcChordal.Size = new System.Drawing.Size(116, 20);
            this.tbxUnpolygonizeArcChordal.TabIndex = 59;
            this.tbxUnpolygonizeArcChordal.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxUnpolygonizeArcChordal.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblUnpolygonizeCurvePrecision
            // 
            this.lblUnpolygonizeCurvePrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnpolygonizeCurvePrecision.Location = new System.Drawing.Point(33, 1063);
            this.lblUnpolygonizeCurvePrecision.Name = "lblUnpolygonizeCurvePrecision";
            this.lblUnpolygonizeCurvePrecision.Size = new System.Drawing.Size(150, 23);
            this.lblUnpolygonizeCurvePrecision.TabIndex = 60;
            this.lblUnpolygonizeCurvePrecision.Text = "lblUnpolygonizeCurvePrecision";
            // 
            // lblLeadcutPrecision
            // 
            this.lblLeadcutPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadcutPrecision.Location = new System.Drawing.Point(64, 802);
            this.lblLeadcutPrecision.Name = "lblLeadcutPrecision";
            this.lblLeadcutPrecision.Size = new System.Drawing.Size(120, 23);
            this.lblLeadcutPrecision.TabIndex = 42;
            this.lblLeadcutPrecision.Text = "binPrmPrecision";
            // 
            // lblUnpolygonizeArcChordal
            // 
            this.lblUnpolygonizeArcChordal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnpolygonizeArcChordal.Location = new System.Drawing.Point(33, 1034);
            this.lblUnpolygonizeArcChordal.Name = "lblUnpolygonizeArcChordal";
            this.lblUnpolygonizeArcChordal.Size = new System.Drawing.Size(150, 23);
            this.lblUnpolygonizeArcChordal.TabIndex = 58;
            this.lblUnpolygonizeArcChordal.Text = "monoLblDécorde";
            // 
            // chkUnpolygonize
            // 
            this.chkUnpolygonize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkUnpolygonize.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Unpolygonize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkUnpolygonize.Location = new System.Drawing.Point(219, 1005);
            this.chkUnpolygonize.Name = "chkUnpolygonize";
            this.chkUnpolygonize.Size = new System.Drawing.Size(100, 23);
            this.chkUnpolygonize.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkUnpolygonize.TabIndex = 57;
            // 
            // lblUnpolygonize
            // 
            this.lblUnpolygonize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUnpolygonize.Location = new System.Drawing.Point(3, 1005);
            this.lblUnpolygonize.Name = "lblUnpolygonize";
            this.lblUnpolygonize.Size = new System.Drawing.Size(150, 23);
            this.lblUnpolygonize.TabIndex = 56;
            this.lblUnpolygonize.Text = "binLblUnpolygonizeCB";
            // 
            // tbxCuttingMinLength
            // 
            this.tbxCuttingMinLength.BackColor = System.Drawing.Color.Transparent;
            this.tbxCuttingMinLength.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCuttingMinLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "CuttingMinLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCuttingMinLength.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ConvertHolesCutting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCuttingMinLength.Location = new System.Drawing.Point(219, 979);
            this.tbxCuttingMinLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbxCuttingMinLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxCuttingMinLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxCuttingMinLength.MinimumValue = 0D;
            this.tbxCuttingMinLength.Name = "tbxCuttingMinLength";
            this.tbxCuttingMinLength.Size = new System.Drawing.Size(116, 20);
            this.tbxCuttingMinLength.TabIndex = 55;
            this.tbxCuttingMinLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxCuttingMinLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // cboCutPriority
            // 
            this.cboCutPriority.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "CutPriorityValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCutPriority.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "CutSubstitution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCutPriority.DataSource = this.bsCutSubstitutionPriority;
            this.cboCutPriority.DisplayMember = "Name";
            this.cboCutPriority.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCutPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCutPriority.ForeColor = System.Drawing.Color.Black;
            this.cboCutPriority.FormattingEnabled = true;
            this.cboCutPriority.ItemHeight = 15;
            this.cboCutPriority.Location = new System.Drawing.Point(220, 688);
            this.cboCutPriority.Name = "cboCutPriority";
            this.cboCutPriority.Size = new System.Drawing.Size(121, 21);
            this.cboCutPriority.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboCutPriority.TabIndex = 35;
            this.cboCutPriority.ValueMember = "Value";
            // 
            // bsCutSubstitutionPriority
            // 
            this.bsCutSubstitutionPriority.DataSource = typeof(ElnoRa.Data.Cad.CutSubstitutionPriorityCollection);
            // 
            // tbxCuttingMinDiameter
            // 
            this.tbxCuttingMinDiameter.BackColor = System.Drawing.Color.Transparent;
            this.tbxCuttingMinDiameter.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCuttingMinDiameter.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "CuttingMinDiameter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCuttingMinDiameter.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ConvertHolesCutting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxCuttingMinDiameter.Location = new System.Drawing.Point(219, 950);
            this.tbxCuttingMinDiameter.Margin = new System.Windows.Forms.Padding(0);
            this.tbxCuttingMinDiameter.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxCuttingMinDiameter.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxCuttingMinDiameter.MinimumValue = 0D;
            this.tbxCuttingMinDiameter.Name = "tbxCuttingMinDiameter";
            this.tbxCuttingMinDiameter.Size = new System.Drawing.Size(116, 20);
            this.tbxCuttingMinDiameter.TabIndex = 53;
            this.tbxCuttingMinDiameter.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxCuttingMinDiameter.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCuttingMinLength
            // 
            this.lblCuttingMinLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCuttingMinLength.Location = new System.Drawing.Point(33, 976);
            this.lblCuttingMinLength.Name = "lblCuttingMinLength";
            this.lblCuttingMinLength.Size = new System.Drawing.Size(150, 23);
            this.lblCuttingMinLength.TabIndex = 54;
            this.lblCuttingMinLength.Text = "binOuvLbMaxD";
            // 
            // lblCuttingMinDiameter
            // 
            this.lblCuttingMinDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCuttingMinDiameter.Location = new System.Drawing.Point(33, 947);
            this.lblCuttingMinDiameter.Name = "lblCuttingMinDiameter";
            this.lblCuttingMinDiameter.Size = new System.Drawing.Size(150, 23);
            this.lblCuttingMinDiameter.TabIndex = 52;
            this.lblCuttingMinDiameter.Text = "binOuvLbMinCercle";
            // 
            // chkConvertHolesCutting
            // 
            this.chkConvertHolesCutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkConvertHolesCutting.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ConvertHolesCutting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkConvertHolesCutting.Location = new System.Drawing.Point(219, 918);
            this.chkConvertHolesCutting.Name = "chkConvertHolesCutting";
            this.chkConvertHolesCutting.Size = new System.Drawing.Size(100, 23);
            this.chkConvertHolesCutting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkConvertHolesCutting.TabIndex = 51;
            // 
            // lblConvertHolesCutting
            // 
            this.lblConvertHolesCutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblConvertHolesCutting.Location = new System.Drawing.Point(3, 918);
            this.lblConvertHolesCutting.Name = "lblConvertHolesCutting";
            this.lblConvertHolesCutting.Size = new System.Drawing.Size(150, 23);
            this.lblConvertHolesCutting.TabIndex = 50;
            this.lblConvertHolesCutting.Text = "binConvGrPercages";
            // 
            // tbxLeadcutPrecision
            // 
            this.tbxLeadcutPrecision.BackColor = System.Drawing.Color.Transparent;
            this.tbxLeadcutPrecision.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxLeadcutPrecision.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "LeadcutPrecision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxLeadcutPrecision.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "LeadcutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxLeadcutPrecision.Location = new System.Drawing.Point(220, 805);
            this.tbxLeadcutPrecision.Margin = new System.Windows.Forms.Padding(0);
            this.tbxLeadcutPrecision.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxLeadcutPrecision.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxLeadcutPrecision.MinimumValue = 0D;
            this.tbxLeadcutPrecision.Name = "tbxLeadcutPrecision";
            this.tbxLeadcutPrecision.Size = new System.Drawing.Size(116, 20);
            this.tbxLeadcutPrecision.TabIndex = 43;
            this.tbxLeadcutPrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxLeadcutPrecision.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroCoping
            // 
            this.lblMacroCoping.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroCoping.Location = new System.Drawing.Point(64, 127);
            this.lblMacroCoping.Name = "lblMacroCoping";
            this.lblMacroCoping.Size = new System.Drawing.Size(150, 23);
            this.lblMacroCoping.TabIndex = 8;
            this.lblMacroCoping.Text = "binLblMacroRadGousset";
            // 
            // cboMacroCoping
            // 
            this.cboMacroCoping.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "MacroCopingValue", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMacroCoping.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboMacroCoping.DataSource = this.bsMacroCopingRadius;
            this.cboMacroCoping.DisplayMember = "Name";
            this.cboMacroCoping.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMacroCoping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMacroCoping.ForeColor = System.Drawing.Color.Black;
            this.cboMacroCoping.FormattingEnabled = true;
            this.cboMacroCoping.ItemHeight = 15;
            this.cboMacroCoping.Location = new System.Drawing.Point(221, 128);
            this.cboMacroCoping.Name = "cboMacroCoping";
            this.cboMacroCoping.Size = new System.Drawing.Size(121, 21);
            this.cboMacroCoping.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cboMacroCoping.TabIndex = 9;
            this.cboMacroCoping.ValueMember = "Value";
            // 
            // bsMacroCopingRadius
            // 
            this.bsMacroCopingRadius.DataSource = typeof(ElnoRa.Data.Cad.MacroCopingRadiusCollection);
            // 
            // tbxMacroCopingRadius
            // 
            this.tbxMacroCopingRadius.BackColor = System.Drawing.Color.Transparent;
            this.tbxMacroCopingRadius.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroCopingRadius.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroCopingRadius", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroCopingRadius.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "MacroCopingEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroCopingRadius.Location = new System.Drawing.Point(220, 188);
            this.tbxMacroCopingRadius.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMacroCopingRadius.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMacroCopingRadius.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMacroCopingRadius.MinimumValue = 0D;
            this.tbxMacroCopingRadius.Name = "tbxMacroCopingRadius";
            this.tbxMacroCopingRadius.Size = new System.Drawing.Size(116, 20);
            this.tbxMacroCopingRadius.TabIndex = 13;
            this.tbxMacroCopingRadius.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMacroCopingRadius.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroCopingRadius
            // 
            this.lblMacroCopingRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroCopingRadius.Location = new System.Drawing.Point(94, 185);
            this.lblMacroCopingRadius.Name = "lblMacroCopingRadius";
            this.lblMacroCopingRadius.Size = new System.Drawing.Size(120, 23);
            this.lblMacroCopingRadius.TabIndex = 12;
            this.lblMacroCopingRadius.Text = "binLblMacroRadGousset";
            // 
            // lblLeadcut
            // 
            this.lblLeadcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeadcut.Location = new System.Drawing.Point(34, 773);
            this.lblLeadcut.Name = "lblLeadcut";
            this.lblLeadcut.Size = new System.Drawing.Size(150, 23);
            this.lblLeadcut.TabIndex = 40;
            this.lblLeadcut.Text = "binLblCongesDecoup";
            // 
            // chkCutSubstitution
            // 
            this.chkCutSubstitution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCutSubstitution.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CutSubstitution", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCutSubstitution.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCutSubstitution.Location = new System.Drawing.Point(220, 657);
            this.chkCutSubstitution.Name = "chkCutSubstitution";
            this.chkCutSubstitution.Size = new System.Drawing.Size(100, 23);
            this.chkCutSubstitution.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkCutSubstitution.TabIndex = 33;
            // 
            // lblCutOrder
            // 
            this.lblCutOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutOrder.Location = new System.Drawing.Point(94, 686);
            this.lblCutOrder.Name = "lblCutOrder";
            this.lblCutOrder.Size = new System.Drawing.Size(120, 23);
            this.lblCutOrder.TabIndex = 34;
            this.lblCutOrder.Text = "lblCutOrder";
            // 
            // lblCutSubstitution
            // 
            this.lblCutSubstitution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutSubstitution.Location = new System.Drawing.Point(64, 657);
            this.lblCutSubstitution.Name = "lblCutSubstitution";
            this.lblCutSubstitution.Size = new System.Drawing.Size(150, 23);
            this.lblCutSubstitution.TabIndex = 32;
            this.lblCutSubstitution.Text = "binParamARemplacerC";
            // 
            // tbxAngleMax
            // 
            this.tbxAngleMax.BackColor = System.Drawing.Color.Transparent;
            this.tbxAngleMax.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "CutAngleMax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxAngleMax.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "CutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxAngleMax.Location = new System.Drawing.Point(220, 631);
            this.tbxAngleMax.Margin = new System.Windows.Forms.Padding(0);
            this.tbxAngleMax.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxAngleMax.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxAngleMax.MinimumValue = 0D;
            this.tbxAngleMax.Name = "tbxAngleMax";
            this.tbxAngleMax.Size = new System.Drawing.Size(116, 20);
            this.tbxAngleMax.SP_Type = ValvoNia.Base.Enums.MeasurementType.angle2;
            this.tbxAngleMax.SP_Type_Int = 13;
            this.tbxAngleMax.TabIndex = 31;
            this.tbxAngleMax.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxAngleMax.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbxAngleMin
            // 
            this.tbxAngleMin.BackColor = System.Drawing.Color.Transparent;
            this.tbxAngleMin.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "CutAngleMin", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxAngleMin.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "CutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxAngleMin.Location = new System.Drawing.Point(220, 602);
            this.tbxAngleMin.Margin = new System.Windows.Forms.Padding(0);
            this.tbxAngleMin.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxAngleMin.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxAngleMin.MinimumValue = 0D;
            this.tbxAngleMin.Name = "tbxAngleMin";
            this.tbxAngleMin.Size = new System.Drawing.Size(116, 20);
            this.tbxAngleMin.SP_Type = ValvoNia.Base.Enums.MeasurementType.angle2;
            this.tbxAngleMin.SP_Type_Int = 13;
            this.tbxAngleMin.TabIndex = 29;
            this.tbxAngleMin.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxAngleMin.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblCutAngleMax
            // 
            this.lblCutAngleMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutAngleMax.Location = new System.Drawing.Point(64, 628);
            this.lblCutAngleMax.Name = "lblCutAngleMax";
            this.lblCutAngleMax.Size = new System.Drawing.Size(150, 23);
            this.lblCutAngleMax.TabIndex = 30;
            this.lblCutAngleMax.Text = "binPrmAngleMax";
            // 
            // lblCutAngleMin
            // 
            this.lblCutAngleMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutAngleMin.Location = new System.Drawing.Point(64, 599);
            this.lblCutAngleMin.Name = "lblCutAngleMin";
            this.lblCutAngleMin.Size = new System.Drawing.Size(150, 23);
            this.lblCutAngleMin.TabIndex = 28;
            this.lblCutAngleMin.Text = "binPrmAngleMin";
            // 
            // chkCutAnalysis
            // 
            this.chkCutAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkCutAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CutAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCutAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCutAnalysis.Location = new System.Drawing.Point(220, 570);
            this.chkCutAnalysis.Name = "chkCutAnalysis";
            this.chkCutAnalysis.Size = new System.Drawing.Size(100, 23);
            this.chkCutAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkCutAnalysis.TabIndex = 27;
            // 
            // lblCutAnalysis
            // 
            this.lblCutAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCutAnalysis.Location = new System.Drawing.Point(34, 570);
            this.lblCutAnalysis.Name = "lblCutAnalysis";
            this.lblCutAnalysis.Size = new System.Drawing.Size(150, 23);
            this.lblCutAnalysis.TabIndex = 26;
            this.lblCutAnalysis.Text = "binAnaCoupes";
            // 
            // chkMacroHaunch
            // 
            this.chkMacroHaunch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMacroHaunch.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroHaunch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMacroHaunch.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMacroHaunch.Location = new System.Drawing.Point(220, 504);
            this.chkMacroHaunch.Name = "chkMacroHaunch";
            this.chkMacroHaunch.Size = new System.Drawing.Size(100, 23);
            this.chkMacroHaunch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkMacroHaunch.TabIndex = 25;
            // 
            // lblMacroHaunch
            // 
            this.lblMacroHaunch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroHaunch.Location = new System.Drawing.Point(64, 504);
            this.lblMacroHaunch.Name = "lblMacroHaunch";
            this.lblMacroHaunch.Size = new System.Drawing.Size(150, 23);
            this.lblMacroHaunch.TabIndex = 24;
            this.lblMacroHaunch.Text = "binMacroLBEclisse";
            // 
            // tbxMacroSawAngleMax
            // 
            this.tbxMacroSawAngleMax.BackColor = System.Drawing.Color.Transparent;
            this.tbxMacroSawAngleMax.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroSawAngleMax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroSawAngleMax.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "MacroSawMachine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroSawAngleMax.Location = new System.Drawing.Point(220, 304);
            this.tbxMacroSawAngleMax.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMacroSawAngleMax.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMacroSawAngleMax.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMacroSawAngleMax.MinimumValue = 0D;
            this.tbxMacroSawAngleMax.Name = "tbxMacroSawAngleMax";
            this.tbxMacroSawAngleMax.Size = new System.Drawing.Size(116, 20);
            this.tbxMacroSawAngleMax.SP_Type = ValvoNia.Base.Enums.MeasurementType.angle2;
            this.tbxMacroSawAngleMax.SP_Type_Int = 13;
            this.tbxMacroSawAngleMax.TabIndex = 21;
            this.tbxMacroSawAngleMax.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMacroSawAngleMax.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroMcut
            // 
            this.lblMacroMcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroMcut.Location = new System.Drawing.Point(94, 330);
            this.lblMacroMcut.Name = "lblMacroMcut";
            this.lblMacroMcut.Size = new System.Drawing.Size(120, 23);
            this.lblMacroMcut.TabIndex = 22;
            this.lblMacroMcut.Text = "binLbMaxAngleM";
            // 
            // lblMacroSawAngleMax
            // 
            this.lblMacroSawAngleMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroSawAngleMax.Location = new System.Drawing.Point(94, 301);
            this.lblMacroSawAngleMax.Name = "lblMacroSawAngleMax";
            this.lblMacroSawAngleMax.Size = new System.Drawing.Size(120, 23);
            this.lblMacroSawAngleMax.TabIndex = 20;
            this.lblMacroSawAngleMax.Text = "binPrmAngleMax";
            // 
            // chkMacroSawMachine
            // 
            this.chkMacroSawMachine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMacroSawMachine.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroSawMachine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMacroSawMachine.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMacroSawMachine.Location = new System.Drawing.Point(220, 272);
            this.chkMacroSawMachine.Name = "chkMacroSawMachine";
            this.chkMacroSawMachine.Size = new System.Drawing.Size(100, 23);
            this.chkMacroSawMachine.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkMacroSawMachine.TabIndex = 19;
            // 
            // lblMacroSawMachine
            // 
            this.lblMacroSawMachine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroSawMachine.Location = new System.Drawing.Point(64, 272);
            this.lblMacroSawMachine.Name = "lblMacroSawMachine";
            this.lblMacroSawMachine.Size = new System.Drawing.Size(150, 23);
            this.lblMacroSawMachine.TabIndex = 18;
            this.lblMacroSawMachine.Text = "binRecScieMachineMacro";
            // 
            // tbxMacroNotchAngleMax
            // 
            this.tbxMacroNotchAngleMax.BackColor = System.Drawing.Color.Transparent;
            this.tbxMacroNotchAngleMax.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroNotchAngleMax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroNotchAngleMax.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroNotchAngleMax.Location = new System.Drawing.Point(220, 243);
            this.tbxMacroNotchAngleMax.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMacroNotchAngleMax.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMacroNotchAngleMax.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMacroNotchAngleMax.MinimumValue = 0D;
            this.tbxMacroNotchAngleMax.Name = "tbxMacroNotchAngleMax";
            this.tbxMacroNotchAngleMax.Size = new System.Drawing.Size(116, 20);
            this.tbxMacroNotchAngleMax.SP_Type = ValvoNia.Base.Enums.MeasurementType.angle2;
            this.tbxMacroNotchAngleMax.SP_Type_Int = 13;
            this.tbxMacroNotchAngleMax.TabIndex = 17;
            this.tbxMacroNotchAngleMax.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMacroNotchAngleMax.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroNotchAngleMax
            // 
            this.lblMacroNotchAngleMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroNotchAngleMax.Location = new System.Drawing.Point(64, 243);
            this.lblMacroNotchAngleMax.Name = "lblMacroNotchAngleMax";
            this.lblMacroNotchAngleMax.Size = new System.Drawing.Size(150, 23);
            this.lblMacroNotchAngleMax.TabIndex = 16;
            this.lblMacroNotchAngleMax.Text = "binMacroAngleFrea";
            // 
            // tbxMacroMillingMaxLength
            // 
            this.tbxMacroMillingMaxLength.BackColor = System.Drawing.Color.Transparent;
            this.tbxMacroMillingMaxLength.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroMillingMaxLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroMillingMaxLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroMillingMaxLength.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true));
            this.tbxMacroMillingMaxLength.Location = new System.Drawing.Point(220, 217);
            this.tbxMacroMillingMaxLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMacroMillingMaxLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMacroMillingMaxLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMacroMillingMaxLength.MinimumValue = 0D;
            this.tbxMacroMillingMaxLength.Name = "tbxMacroMillingMaxLength";
            this.tbxMacroMillingMaxLength.Size = new System.Drawing.Size(116, 20);
            this.tbxMacroMillingMaxLength.TabIndex = 15;
            this.tbxMacroMillingMaxLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMacroMillingMaxLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroMillingMaxLength
            // 
            this.lblMacroMillingMaxLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroMillingMaxLength.Location = new System.Drawing.Point(64, 214);
            this.lblMacroMillingMaxLength.Name = "lblMacroMillingMaxLength";
            this.lblMacroMillingMaxLength.Size = new System.Drawing.Size(150, 23);
            this.lblMacroMillingMaxLength.TabIndex = 14;
            this.lblMacroMillingMaxLength.Text = "binLblMacroLbTolGousets";
            // 
            // tbxMacroAngle
            // 
            this.tbxMacroAngle.BackColor = System.Drawing.Color.Transparent;
            this.tbxMacroAngle.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroAngle.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroAngle.Location = new System.Drawing.Point(220, 101);
            this.tbxMacroAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMacroAngle.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMacroAngle.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMacroAngle.MinimumValue = 0D;
            this.tbxMacroAngle.Name = "tbxMacroAngle";
            this.tbxMacroAngle.Size = new System.Drawing.Size(116, 20);
            this.tbxMacroAngle.SP_Type = ValvoNia.Base.Enums.MeasurementType.angle2;
            this.tbxMacroAngle.SP_Type_Int = 13;
            this.tbxMacroAngle.TabIndex = 7;
            this.tbxMacroAngle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMacroAngle.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroAngle
            // 
            this.lblMacroAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroAngle.Location = new System.Drawing.Point(64, 98);
            this.lblMacroAngle.Name = "lblMacroAngle";
            this.lblMacroAngle.Size = new System.Drawing.Size(150, 23);
            this.lblMacroAngle.TabIndex = 6;
            this.lblMacroAngle.Text = "lblMacroAngle";
            // 
            // tbxMacroPrecision
            // 
            this.tbxMacroPrecision.BackColor = System.Drawing.Color.Transparent;
            this.tbxMacroPrecision.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.bsOptions, "ReadOnlyContour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroPrecision.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroPrecision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroPrecision.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxMacroPrecision.Location = new System.Drawing.Point(220, 72);
            this.tbxMacroPrecision.Margin = new System.Windows.Forms.Padding(0);
            this.tbxMacroPrecision.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbxMacroPrecision.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbxMacroPrecision.MinimumValue = 0D;
            this.tbxMacroPrecision.Name = "tbxMacroPrecision";
            this.tbxMacroPrecision.Size = new System.Drawing.Size(116, 20);
            this.tbxMacroPrecision.TabIndex = 5;
            this.tbxMacroPrecision.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbxMacroPrecision.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblMacroPrecision
            // 
            this.lblMacroPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroPrecision.Location = new System.Drawing.Point(64, 69);
            this.lblMacroPrecision.Name = "lblMacroPrecision";
            this.lblMacroPrecision.Size = new System.Drawing.Size(150, 23);
            this.lblMacroPrecision.TabIndex = 4;
            this.lblMacroPrecision.Text = "binPrmPrecision";
            // 
            // chkMacroAnalysis
            // 
            this.chkMacroAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMacroAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMacroAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMacroAnalysis.Location = new System.Drawing.Point(220, 40);
            this.chkMacroAnalysis.Name = "chkMacroAnalysis";
            this.chkMacroAnalysis.Size = new System.Drawing.Size(100, 23);
            this.chkMacroAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkMacroAnalysis.TabIndex = 3;
            // 
            // lblMacroAnalysis
            // 
            this.lblMacroAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroAnalysis.Location = new System.Drawing.Point(34, 40);
            this.lblMacroAnalysis.Name = "lblMacroAnalysis";
            this.lblMacroAnalysis.Size = new System.Drawing.Size(150, 23);
            this.lblMacroAnalysis.TabIndex = 2;
            this.lblMacroAnalysis.Text = "lblMacroAnalysis";
            // 
            // chkContourAnalysis
            // 
            this.chkContourAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkContourAnalysis.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkContourAnalysis.Location = new System.Drawing.Point(220, 11);
            this.chkContourAnalysis.Name = "chkContourAnalysis";
            this.chkContourAnalysis.Size = new System.Drawing.Size(100, 23);
            this.chkContourAnalysis.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkContourAnalysis.TabIndex = 1;
            // 
            // lblContourAnalysis
            // 
            this.lblContourAnalysis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContourAnalysis.Location = new System.Drawing.Point(4, 11);
            this.lblContourAnalysis.Name = "lblContourAnalysis";
            this.lblContourAnalysis.Size = new System.Drawing.Size(150, 23);
            this.lblContourAnalysis.TabIndex = 0;
            this.lblContourAnalysis.Text = "lblContourAnalysis";
            // 
            // cbMacroMCut
            // 
            this.cbMacroMCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMacroMCut.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MacroMCut", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMacroMCut.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "ContourAnalysis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMacroMCut.Location = new System.Drawing.Point(220, 533);
            this.cbMacroMCut.Name = "cbMacroMCut";
            this.cbMacroMCut.Size = new System.Drawing.Size(100, 23);
            this.cbMacroMCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbMacroMCut.TabIndex = 80;
            // 
            // lblMacroMcut1
            // 
            this.lblMacroMcut1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMacroMcut1.Location = new System.Drawing.Point(64, 533);
            this.lblMacroMcut1.Name = "lblMacroMcut1";
            this.lblMacroMcut1.Size = new System.Drawing.Size(150, 23);
            this.lblMacroMcut1.TabIndex = 79;
            this.lblMacroMcut1.Text = "lblMacroMcut1";
            // 
            // AnalysisParamsControl
            // 
            this.Controls.Add(this.panelEx_Params);
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "AnalysisParamsControl";
            this.Size = new System.Drawing.Size(463, 1456);
            this.panelEx_Params.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroSawOneCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCutRound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroCopingType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLeadcut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCounterboreProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCutSubstitutionPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMacroCopingRadius)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx_Params;
        internal TexteBoxMesure tbxMacroCopingRadius;
        private DevComponents.DotNetBar.LabelX lblMacroCopingRadius;
        private DevComponents.DotNetBar.LabelX lblMacroCoping;
        internal TexteBoxMesure tbxMacroAngle;
        private DevComponents.DotNetBar.LabelX lblMacroAngle;
        internal TexteBoxMesure tbxMacroPrecision;
        private DevComponents.DotNetBar.LabelX lblMacroPrecision;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMacroAnalysis;
        private DevComponents.DotNetBar.LabelX lblMacroAnalysis;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkContourAnalysis;
        private DevComponents.DotNetBar.LabelX lblContourAnalysis;
        private DevComponents.DotNetBar.LabelX lblMacroNotchAngleMax;
        internal TexteBoxMesure tbxMacroNotchAngleMax;
        private DevComponents.DotNetBar.LabelX lblMacroMillingMaxLength;
        internal TexteBoxMesure tbxMacroMillingMaxLength;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMacroSawMachine;
        private DevComponents.DotNetBar.LabelX lblMacroSawMachine;
        internal TexteBoxMesure tbxMacroSawAngleMax;
        private DevComponents.DotNetBar.LabelX lblMacroMcut;
        private DevComponents.DotNetBar.LabelX lblMacroSawAngleMax;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMacroHaunch;
        private DevComponents.DotNetBar.LabelX lblMacroHaunch;
        internal TexteBoxMesure tbxFaceAnalysis;
        private DevComponents.DotNetBar.LabelX lblFaceAnalysis;
        internal TexteBoxMesure tbxAngleMax;
        internal TexteBoxMesure tbxAngleMin;
        private DevComponents.DotNetBar.LabelX lblCutAngleMax;
        private DevComponents.DotNetBar.LabelX lblCutAngleMin;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCutAnalysis;
        private DevComponents.DotNetBar.LabelX lblCutAnalysis;
        private DevComponents.DotNetBar.LabelX lblLeadcut;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCutSubstitution;
        private DevComponents.DotNetBar.LabelX lblCutSubstitution;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkConvertHolesCutting;
        private DevComponents.DotNetBar.LabelX lblConvertHolesCutting;
        internal TexteBoxMesure tbxLeadcutPrecision;
        private DevComponents.DotNetBar.LabelX lblCutOrder;
        internal TexteBoxMesure tbxCuttingMinLength;
        internal TexteBoxMesure tbxCuttingMinDiameter;
        private DevComponents.DotNetBar.LabelX lblCuttingMinLength;
        private DevComponents.DotNetBar.LabelX lblCuttingMinDiameter;
        internal TexteBoxMesure tbxUnpolygonizeCurvePrecision;
        internal TexteBoxMesure tbxUnpolygonizeArcChordal;
        private DevComponents.DotNetBar.LabelX lblUnpolygonizeCurvePrecision;
        private DevComponents.DotNetBar.LabelX lblLeadcutPrecision;
        private DevComponents.DotNetBar.LabelX lblUnpolygonizeArcChordal;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkUnpolygonize;
        private DevComponents.DotNetBar.LabelX lblUnpolygonize;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkFlatStadAnalysis;
        private DevComponents.DotNetBar.LabelX lblFlatStadAnalysis;
        private DevComponents.DotNetBar.LabelX lblCounterboreProcess;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.SpComboBox cboMacroCoping;
        internal System.Windows.Forms.BindingSource bsMacroCopingRadius;
        internal ElnoRa.SpComboBox cboCutPriority;
        internal System.Windows.Forms.BindingSource bsCutSubstitutionPriority;
        internal ElnoRa.SpComboBox cboCounterboreProcess;
        internal System.Windows.Forms.BindingSource bsCounterboreProcess;
        internal ElnoRa.SpComboBox cboLeadcut;
        internal System.Windows.Forms.BindingSource bsLeadcut;
        private DevComponents.DotNetBar.LabelX lblLeadcutAnalysis;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkLeadcutAnalysis;
        internal ElnoRa.SpComboBox cboMacroCopingType;
        private DevComponents.DotNetBar.LabelX lblMacroCopingType;
        internal TexteBoxMesure tbxCutPriorityRatio;
        private DevComponents.DotNetBar.LabelX lblCutPriorityRatio;
        internal ElnoRa.SpComboBox cboCutRound;
        private DevComponents.DotNetBar.LabelX lblCutRound;
        internal System.Windows.Forms.BindingSource bsCutRound;
        internal System.Windows.Forms.BindingSource bsMacroCopingType;
        internal TexteBoxMesure tbxLeadcutAngleMin;
        private DevComponents.DotNetBar.LabelX lblLeadcutAngleMin;
        internal ElnoRa.SpComboBox cboMacroSawOneCut;
        internal System.Windows.Forms.BindingSource bsMacroSawOneCut;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkComplexePart;
        private DevComponents.DotNetBar.LabelX lblComplexPart;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkSawOnTube;
        private DevComponents.DotNetBar.LabelX lblTube;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkSawOnProfileU;
        private DevComponents.DotNetBar.LabelX lblProfileU;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkSawOnProfileI;
        private DevComponents.DotNetBar.LabelX lblProfileI;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkSawOnStdFlats;
        private DevComponents.DotNetBar.LabelX lblStdFlat;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkSawOnAngles;
        private DevComponents.DotNetBar.LabelX lblAngles;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbMacroMCut;
        private DevComponents.DotNetBar.LabelX lblMacroMcut1;
    }
}
