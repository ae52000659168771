namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    partial class FormExportOptions
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow row6 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow row7 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow row8 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow row9 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow row10 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow row11 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            components = new System.ComponentModel.Container();
            tsOptions = new DevComponents.DotNetBar.TabStrip();
            tiGeneral = new DevComponents.DotNetBar.TabItem(components);
            pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            pnlGen = new DevComponents.DotNetBar.PanelEx();
            rbpFormat = new ElnoRa.RadioButtonPanel();
            cbF2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbF1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbF0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            bsOptions = new System.Windows.Forms.BindingSource(components);
            drivingQuadrant = new Jalvavel.Interfaces.Plm.Common.DrivingQuadrant();
            gpSpeed = new DevComponents.DotNetBar.Controls.GroupPanel();
            diCutting = new ValvoNia.UI.SpDoubleInput();
            diSensing = new ValvoNia.UI.SpDoubleInput();
            lblCutting = new DevComponents.DotNetBar.LabelX();
            lblSensing = new DevComponents.DotNetBar.LabelX();
            gpOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
            cbUnloading = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbSensing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpMinimum = new DevComponents.DotNetBar.Controls.GroupPanel();
            diMinimumY = new ValvoNia.UI.SpDoubleInput();
            diMinimumX = new ValvoNia.UI.SpDoubleInput();
            lblY = new DevComponents.DotNetBar.LabelX();
            lblX = new DevComponents.DotNetBar.LabelX();
            rbMove = new ElnoRa.RadioButtonPanel();
            cbRightToLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbLeftToRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tiOffset = new DevComponents.DotNetBar.TabItem(components);
            pnlOffsetAFPS = new DevComponents.DotNetBar.PanelEx();
            gpEncoders = new DevComponents.DotNetBar.Controls.GroupPanel();
            lblM92 = new DevComponents.DotNetBar.LabelX();
            lblM90 = new DevComponents.DotNetBar.LabelX();
            spDiM92 = new ValvoNia.UI.SpDoubleInput();
            spDiM90 = new ValvoNia.UI.SpDoubleInput();
            gpClampingRollers = new DevComponents.DotNetBar.Controls.GroupPanel();
            spDiM14 = new ValvoNia.UI.SpDoubleInput();
            spDiM13 = new ValvoNia.UI.SpDoubleInput();
            spDiM12 = new ValvoNia.UI.SpDoubleInput();
            spDiM11 = new ValvoNia.UI.SpDoubleInput();
            lblM14 = new DevComponents.DotNetBar.LabelX();
            lblM13 = new DevComponents.DotNetBar.LabelX();
            lblM12 = new DevComponents.DotNetBar.LabelX();
            lblM11 = new DevComponents.DotNetBar.LabelX();
            tiCutting = new DevComponents.DotNetBar.TabItem(components);
            pnlOffsetTDK = new DevComponents.DotNetBar.PanelEx();
            gpTimes = new DevComponents.DotNetBar.Controls.GroupPanel();
            spdgvTimes = new ElnoRa.SP_DataGridView();
            tempsBindingSource = new System.Windows.Forms.BindingSource(components);
            gpFlange = new DevComponents.DotNetBar.Controls.GroupPanel();
            diMaximum = new ValvoNia.UI.SpDoubleInput();
            lblMaximum = new DevComponents.DotNetBar.LabelX();
            cbAutomaticAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbSimultaneous = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gpOxygenPressure = new DevComponents.DotNetBar.Controls.GroupPanel();
            diOP4 = new ValvoNia.UI.SpDoubleInput();
            lblH14 = new DevComponents.DotNetBar.LabelX();
            diOP3 = new ValvoNia.UI.SpDoubleInput();
            diOP2 = new ValvoNia.UI.SpDoubleInput();
            diOP1 = new ValvoNia.UI.SpDoubleInput();
            diOP0 = new ValvoNia.UI.SpDoubleInput();
            lblH13 = new DevComponents.DotNetBar.LabelX();
            lblH12 = new DevComponents.DotNetBar.LabelX();
            lblH11 = new DevComponents.DotNetBar.LabelX();
            lblH10 = new DevComponents.DotNetBar.LabelX();
            gpParameters = new DevComponents.DotNetBar.Controls.GroupPanel();
            diMaxLength = new ValvoNia.UI.SpDoubleInput();
            diBridge = new ValvoNia.UI.SpDoubleInput();
            diSurplus = new ValvoNia.UI.SpDoubleInput();
            lblBridge = new DevComponents.DotNetBar.LabelX();
            lblMaxLength = new DevComponents.DotNetBar.LabelX();
            lblSurplus = new DevComponents.DotNetBar.LabelX();
            tiMark = new DevComponents.DotNetBar.TabItem(components);
            pnlMark = new DevComponents.DotNetBar.PanelEx();
            autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            tiProfilesTDK = new DevComponents.DotNetBar.TabItem(components);
            pnlProfilesTDK = new DevComponents.DotNetBar.PanelEx();
            symmetriesExportControl = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            speedsBindingSource = new System.Windows.Forms.BindingSource(components);
            spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlGeneral.SuspendLayout();
            pnlGen.SuspendLayout();
            rbpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).BeginInit();
            gpSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diCutting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diSensing)).BeginInit();
            gpOptions.SuspendLayout();
            gpMinimum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diMinimumY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diMinimumX)).BeginInit();
            rbMove.SuspendLayout();
            pnlOffsetAFPS.SuspendLayout();
            gpEncoders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spDiM92)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM90)).BeginInit();
            gpClampingRollers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spDiM14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM11)).BeginInit();
            pnlOffsetTDK.SuspendLayout();
            gpTimes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spdgvTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tempsBindingSource)).BeginInit();
            gpFlange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diMaximum)).BeginInit();
            gpOxygenPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diOP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diOP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diOP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diOP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diOP0)).BeginInit();
            gpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(diMaxLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diBridge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diSurplus)).BeginInit();
            pnlMark.SuspendLayout();
            pnlProfilesTDK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(speedsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spDblInSRS)).BeginInit();
            SuspendLayout();
            stateBar.Location = new System.Drawing.Point(0, 485);
            stateBar.Margin = new System.Windows.Forms.Padding(4);
            stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            stateBar.Size = new System.Drawing.Size(624, 52);
            pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tsOptions
            // 
            tsOptions.AutoSelectAttachedControl = true;
            tsOptions.CanReorderTabs = false;
            tsOptions.CloseButtonVisible = false;
            tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            tsOptions.ForeColor = System.Drawing.Color.Black;
            tsOptions.Location = new System.Drawing.Point(0, 0);
            tsOptions.Name = "tsOptions";
            tsOptions.SelectedTab = tiMark;
            tsOptions.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            tsOptions.Size = new System.Drawing.Size(624, 27);
            tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Document;
            tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            tsOptions.TabIndex = 7;
            tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tsOptions.Tabs.Add(tiGeneral);
            tsOptions.Tabs.Add(tiOffset);
            tsOptions.Tabs.Add(tiCutting);
            tsOptions.Tabs.Add(tiMark);
            tsOptions.Tabs.Add(tiProfilesTDK);
            tsOptions.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            tiGeneral.AttachedControl = pnlGeneral;
            tiGeneral.Name = "tiGeneral";
            tiGeneral.Text = "Général";
            // 
            // pnlGeneral
            // 
            pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            pnlGeneral.Controls.Add(pnlGen);
            pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGeneral.Location = new System.Drawing.Point(0, 27);
            pnlGeneral.Name = "pnlGeneral";
            pnlGeneral.Size = new System.Drawing.Size(458, 510);
            pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlGeneral.Style.GradientAngle = 90;
            pnlGeneral.TabIndex = 29;
            // 
            // pnlGen
            // 
            pnlGen.CanvasColor = System.Drawing.SystemColors.Control;
            pnlGen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            pnlGen.Controls.Add(rbpFormat);
            pnlGen.Controls.Add(drivingQuadrant);
            pnlGen.Controls.Add(gpSpeed);
            pnlGen.Controls.Add(gpOptions);
            pnlGen.Controls.Add(gpMinimum);
            pnlGen.Controls.Add(rbMove);
            pnlGen.DisabledBackColor = System.Drawing.Color.Empty;
            pnlGen.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlGen.Location = new System.Drawing.Point(0, 0);
            pnlGen.Name = "pnlGen";
            pnlGen.Size = new System.Drawing.Size(458, 510);
            pnlGen.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlGen.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlGen.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlGen.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlGen.Style.GradientAngle = 90;
            pnlGen.TabIndex = 75;
            // 
            // rbpFormat
            // 
            rbpFormat.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            rbpFormat.CanvasColor = System.Drawing.SystemColors.Control;
            rbpFormat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            rbpFormat.Controls.Add(cbF2);
            rbpFormat.Controls.Add(cbF1);
            rbpFormat.Controls.Add(cbF0);
            rbpFormat.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", bsOptions, "OutPutFormatTDK", true));
            rbpFormat.DisabledBackColor = System.Drawing.Color.Empty;
            rbpFormat.Location = new System.Drawing.Point(248, 129);
            rbpFormat.Name = "rbpFormat";
            rbpFormat.ShowFocusRectangle = true;
            rbpFormat.Size = new System.Drawing.Size(190, 61);
            // 
            // 
            // 
            rbpFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            rbpFormat.Style.BackColorGradientAngle = 90;
            rbpFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            rbpFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbpFormat.Style.BorderBottomWidth = 1;
            rbpFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            rbpFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbpFormat.Style.BorderLeftWidth = 1;
            rbpFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbpFormat.Style.BorderRightWidth = 1;
            rbpFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbpFormat.Style.BorderTopWidth = 1;
            rbpFormat.Style.CornerDiameter = 4;
            rbpFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            rbpFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            rbpFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            rbpFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            rbpFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            rbpFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rbpFormat.TabIndex = 111;
            rbpFormat.Text = "Mise en place";
            rbpFormat.Value = 0;
            rbpFormat.ValueObject = 0;
            // 
            // cbF2
            // 
            cbF2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            cbF2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbF2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbF2.Location = new System.Drawing.Point(143, 6);
            cbF2.Name = "cbF2";
            cbF2.Size = new System.Drawing.Size(40, 23);
            cbF2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbF2.TabIndex = 2;
            cbF2.TabStop = false;
            cbF2.Text = "F2";
            // 
            // cbF1
            // 
            cbF1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            cbF1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbF1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbF1.Location = new System.Drawing.Point(77, 6);
            cbF1.Name = "cbF1";
            cbF1.Size = new System.Drawing.Size(40, 23);
            cbF1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbF1.TabIndex = 1;
            cbF1.TabStop = false;
            cbF1.Text = "F1";
            // 
            // cbF0
            // 
            cbF0.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            cbF0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbF0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbF0.Checked = true;
            cbF0.CheckState = System.Windows.Forms.CheckState.Checked;
            cbF0.CheckValue = "1";
            cbF0.Location = new System.Drawing.Point(15, 6);
            cbF0.Name = "cbF0";
            cbF0.Size = new System.Drawing.Size(37, 23);
            cbF0.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbF0.TabIndex = 0;
            cbF0.Text = "F0";
            // 
            // bsOptions
            // 
            bsOptions.DataSource = typeof(ExportOptions);
            // 
            // drivingQuadrant
            // 
            drivingQuadrant.DataBindings.Add(new System.Windows.Forms.Binding("QuadrantObject", bsOptions, "DrivingQuadrant", true));
            drivingQuadrant.Location = new System.Drawing.Point(24, 361);
            drivingQuadrant.MaximumSize = new System.Drawing.Size(105, 80);
            drivingQuadrant.MinimumSize = new System.Drawing.Size(105, 80);
            drivingQuadrant.Name = "drivingQuadrant";
            drivingQuadrant.QuadrantObject = ((byte)(1));
            drivingQuadrant.Size = new System.Drawing.Size(105, 80);
            drivingQuadrant.TabIndex = 110;
            // 
            // gpSpeed
            // 
            gpSpeed.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpSpeed.CanvasColor = System.Drawing.SystemColors.Control;
            gpSpeed.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpSpeed.Controls.Add(diCutting);
            gpSpeed.Controls.Add(diSensing);
            gpSpeed.Controls.Add(lblCutting);
            gpSpeed.Controls.Add(lblSensing);
            gpSpeed.DisabledBackColor = System.Drawing.Color.Empty;
            gpSpeed.Location = new System.Drawing.Point(248, 16);
            gpSpeed.Name = "gpSpeed";
            gpSpeed.Size = new System.Drawing.Size(190, 97);
            // 
            // 
            // 
            gpSpeed.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpSpeed.Style.BackColorGradientAngle = 90;
            gpSpeed.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpSpeed.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpSpeed.Style.BorderBottomWidth = 1;
            gpSpeed.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpSpeed.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpSpeed.Style.BorderLeftWidth = 1;
            gpSpeed.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpSpeed.Style.BorderRightWidth = 1;
            gpSpeed.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpSpeed.Style.BorderTopWidth = 1;
            gpSpeed.Style.CornerDiameter = 4;
            gpSpeed.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpSpeed.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpSpeed.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpSpeed.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpSpeed.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpSpeed.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpSpeed.TabIndex = 78;
            gpSpeed.Text = "Vitesses";
            // 
            // diCutting
            // 
            // 
            // 
            // 
            diCutting.BackgroundStyle.Class = "DateTimeInputBackground";
            diCutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diCutting.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diCutting.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "ComautCuttingSpeed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diCutting.Increment = 1D;
            diCutting.Location = new System.Drawing.Point(86, 43);
            diCutting.Name = "diCutting";
            diCutting.ShowUpDown = true;
            diCutting.Size = new System.Drawing.Size(80, 20);
            diCutting.TabIndex = 14;
            diCutting.Value = 600D;
            // 
            // diSensing
            // 
            // 
            // 
            // 
            diSensing.BackgroundStyle.Class = "DateTimeInputBackground";
            diSensing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diSensing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diSensing.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "SensingSpeed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diSensing.Increment = 1D;
            diSensing.Location = new System.Drawing.Point(86, 14);
            diSensing.Name = "diSensing";
            diSensing.ShowUpDown = true;
            diSensing.Size = new System.Drawing.Size(80, 20);
            diSensing.TabIndex = 13;
            diSensing.Value = 1000D;
            // 
            // lblCutting
            // 
            // 
            // 
            // 
            lblCutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCutting.Location = new System.Drawing.Point(9, 40);
            lblCutting.Name = "lblCutting";
            lblCutting.Size = new System.Drawing.Size(71, 23);
            lblCutting.TabIndex = 55;
            lblCutting.Text = "Cutting :";
            // 
            // lblSensing
            // 
            // 
            // 
            // 
            lblSensing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSensing.Location = new System.Drawing.Point(9, 11);
            lblSensing.Name = "lblSensing";
            lblSensing.Size = new System.Drawing.Size(71, 23);
            lblSensing.TabIndex = 54;
            lblSensing.Text = "Sensing :";
            // 
            // gpOptions
            // 
            gpOptions.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpOptions.CanvasColor = System.Drawing.SystemColors.Control;
            gpOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpOptions.Controls.Add(cbUnloading);
            gpOptions.Controls.Add(cbSensing);
            gpOptions.DisabledBackColor = System.Drawing.Color.Empty;
            gpOptions.Location = new System.Drawing.Point(24, 129);
            gpOptions.Name = "gpOptions";
            gpOptions.Size = new System.Drawing.Size(190, 93);
            // 
            // 
            // 
            gpOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpOptions.Style.BackColorGradientAngle = 90;
            gpOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOptions.Style.BorderBottomWidth = 1;
            gpOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOptions.Style.BorderLeftWidth = 1;
            gpOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOptions.Style.BorderRightWidth = 1;
            gpOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOptions.Style.BorderTopWidth = 1;
            gpOptions.Style.CornerDiameter = 4;
            gpOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpOptions.TabIndex = 79;
            gpOptions.Text = "Options";
            // 
            // cbUnloading
            // 
            // 
            // 
            // 
            cbUnloading.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbUnloading.Checked = true;
            cbUnloading.CheckState = System.Windows.Forms.CheckState.Checked;
            cbUnloading.CheckValue = "1";
            cbUnloading.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", bsOptions, "UnloadingAndLoading", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbUnloading.Location = new System.Drawing.Point(9, 39);
            cbUnloading.Name = "cbUnloading";
            cbUnloading.Size = new System.Drawing.Size(110, 23);
            cbUnloading.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbUnloading.TabIndex = 67;
            cbUnloading.Text = "Déchargement :";
            // 
            // cbSensing
            // 
            // 
            // 
            // 
            cbSensing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbSensing.Checked = true;
            cbSensing.CheckState = System.Windows.Forms.CheckState.Checked;
            cbSensing.CheckValue = "1";
            cbSensing.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", bsOptions, "SensingZone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbSensing.Location = new System.Drawing.Point(9, 10);
            cbSensing.Name = "cbSensing";
            cbSensing.Size = new System.Drawing.Size(110, 23);
            cbSensing.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbSensing.TabIndex = 66;
            cbSensing.Text = "Zone de detection :";
            // 
            // gpMinimum
            // 
            gpMinimum.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpMinimum.CanvasColor = System.Drawing.SystemColors.Control;
            gpMinimum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpMinimum.Controls.Add(diMinimumY);
            gpMinimum.Controls.Add(diMinimumX);
            gpMinimum.Controls.Add(lblY);
            gpMinimum.Controls.Add(lblX);
            gpMinimum.DisabledBackColor = System.Drawing.Color.Empty;
            gpMinimum.Location = new System.Drawing.Point(24, 16);
            gpMinimum.Name = "gpMinimum";
            gpMinimum.Size = new System.Drawing.Size(190, 93);
            // 
            // 
            // 
            gpMinimum.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpMinimum.Style.BackColorGradientAngle = 90;
            gpMinimum.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpMinimum.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMinimum.Style.BorderBottomWidth = 1;
            gpMinimum.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpMinimum.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMinimum.Style.BorderLeftWidth = 1;
            gpMinimum.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMinimum.Style.BorderRightWidth = 1;
            gpMinimum.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpMinimum.Style.BorderTopWidth = 1;
            gpMinimum.Style.CornerDiameter = 4;
            gpMinimum.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpMinimum.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpMinimum.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpMinimum.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpMinimum.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpMinimum.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpMinimum.TabIndex = 77;
            gpMinimum.Text = "Mini";
            // 
            // diMinimumY
            // 
            // 
            // 
            // 
            diMinimumY.BackgroundStyle.Class = "DateTimeInputBackground";
            diMinimumY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diMinimumY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diMinimumY.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "MinimumY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diMinimumY.Increment = 1D;
            diMinimumY.Location = new System.Drawing.Point(86, 39);
            diMinimumY.Name = "diMinimumY";
            diMinimumY.ShowUpDown = true;
            diMinimumY.Size = new System.Drawing.Size(80, 20);
            diMinimumY.TabIndex = 14;
            // 
            // diMinimumX
            // 
            // 
            // 
            // 
            diMinimumX.BackgroundStyle.Class = "DateTimeInputBackground";
            diMinimumX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diMinimumX.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diMinimumX.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "MinimumX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diMinimumX.Increment = 1D;
            diMinimumX.Location = new System.Drawing.Point(86, 10);
            diMinimumX.Name = "diMinimumX";
            diMinimumX.ShowUpDown = true;
            diMinimumX.Size = new System.Drawing.Size(80, 20);
            diMinimumX.TabIndex = 13;
            diMinimumX.Value = 300D;
            // 
            // lblY
            // 
            // 
            // 
            // 
            lblY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblY.Location = new System.Drawing.Point(9, 36);
            lblY.Name = "lblY";
            lblY.Size = new System.Drawing.Size(71, 23);
            lblY.TabIndex = 55;
            lblY.Text = "Minimum Y :";
            // 
            // lblX
            // 
            // 
            // 
            // 
            lblX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblX.Location = new System.Drawing.Point(9, 7);
            lblX.Name = "lblX";
            lblX.Size = new System.Drawing.Size(23, 23);
            lblX.TabIndex = 54;
            lblX.Text = "X :";
            // 
            // rbMove
            // 
            rbMove.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            rbMove.CanvasColor = System.Drawing.SystemColors.Control;
            rbMove.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            rbMove.Controls.Add(cbRightToLeft);
            rbMove.Controls.Add(cbLeftToRight);
            rbMove.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", bsOptions, "MoveType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            rbMove.DisabledBackColor = System.Drawing.Color.Empty;
            rbMove.Location = new System.Drawing.Point(24, 246);
            rbMove.Name = "rbMove";
            rbMove.ShowFocusRectangle = true;
            rbMove.Size = new System.Drawing.Size(190, 93);
            // 
            // 
            // 
            rbMove.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            rbMove.Style.BackColorGradientAngle = 90;
            rbMove.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            rbMove.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbMove.Style.BorderBottomWidth = 1;
            rbMove.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            rbMove.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbMove.Style.BorderLeftWidth = 1;
            rbMove.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbMove.Style.BorderRightWidth = 1;
            rbMove.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            rbMove.Style.BorderTopWidth = 1;
            rbMove.Style.CornerDiameter = 4;
            rbMove.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            rbMove.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            rbMove.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            rbMove.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            rbMove.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            rbMove.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            rbMove.TabIndex = 75;
            rbMove.Text = "Direction";
            rbMove.Value = 0;
            rbMove.ValueObject = 0;
            // 
            // cbRightToLeft
            // 
            cbRightToLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            cbRightToLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbRightToLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbRightToLeft.Location = new System.Drawing.Point(9, 39);
            cbRightToLeft.Name = "cbRightToLeft";
            cbRightToLeft.Size = new System.Drawing.Size(110, 23);
            cbRightToLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbRightToLeft.TabIndex = 1;
            cbRightToLeft.TabStop = false;
            cbRightToLeft.Text = "Droite Gauche";
            // 
            // cbLeftToRight
            // 
            cbLeftToRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            cbLeftToRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbLeftToRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            cbLeftToRight.Checked = true;
            cbLeftToRight.CheckState = System.Windows.Forms.CheckState.Checked;
            cbLeftToRight.CheckValue = "1";
            cbLeftToRight.Location = new System.Drawing.Point(9, 10);
            cbLeftToRight.Name = "cbLeftToRight";
            cbLeftToRight.Size = new System.Drawing.Size(137, 23);
            cbLeftToRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbLeftToRight.TabIndex = 0;
            cbLeftToRight.Text = "Gauche Droite";
            // 
            // tiOffset
            // 
            tiOffset.AttachedControl = pnlOffsetAFPS;
            tiOffset.Name = "tiOffset";
            tiOffset.Text = "&AFPS";
            // 
            // pnlOffsetAFPS
            // 
            pnlOffsetAFPS.CanvasColor = System.Drawing.SystemColors.Control;
            pnlOffsetAFPS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            pnlOffsetAFPS.Controls.Add(gpEncoders);
            pnlOffsetAFPS.Controls.Add(gpClampingRollers);
            pnlOffsetAFPS.DisabledBackColor = System.Drawing.Color.Empty;
            pnlOffsetAFPS.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlOffsetAFPS.Location = new System.Drawing.Point(0, 27);
            pnlOffsetAFPS.Name = "pnlOffsetAFPS";
            pnlOffsetAFPS.Size = new System.Drawing.Size(458, 510);
            pnlOffsetAFPS.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlOffsetAFPS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlOffsetAFPS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlOffsetAFPS.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlOffsetAFPS.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlOffsetAFPS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlOffsetAFPS.Style.GradientAngle = 90;
            pnlOffsetAFPS.TabIndex = 46;
            // 
            // gpEncoders
            // 
            gpEncoders.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpEncoders.CanvasColor = System.Drawing.SystemColors.Control;
            gpEncoders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpEncoders.Controls.Add(lblM92);
            gpEncoders.Controls.Add(lblM90);
            gpEncoders.Controls.Add(spDiM92);
            gpEncoders.Controls.Add(spDiM90);
            gpEncoders.DisabledBackColor = System.Drawing.Color.Empty;
            gpEncoders.Location = new System.Drawing.Point(41, 193);
            gpEncoders.Name = "gpEncoders";
            gpEncoders.Size = new System.Drawing.Size(151, 95);
            // 
            // 
            // 
            gpEncoders.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpEncoders.Style.BackColorGradientAngle = 90;
            gpEncoders.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpEncoders.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpEncoders.Style.BorderBottomWidth = 1;
            gpEncoders.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpEncoders.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpEncoders.Style.BorderLeftWidth = 1;
            gpEncoders.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpEncoders.Style.BorderRightWidth = 1;
            gpEncoders.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpEncoders.Style.BorderTopWidth = 1;
            gpEncoders.Style.CornerDiameter = 4;
            gpEncoders.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpEncoders.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpEncoders.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpEncoders.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpEncoders.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpEncoders.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpEncoders.TabIndex = 1;
            gpEncoders.Text = "Encodeurs";
            // 
            // lblM92
            // 
            // 
            // 
            // 
            lblM92.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblM92.Location = new System.Drawing.Point(11, 37);
            lblM92.Name = "lblM92";
            lblM92.Size = new System.Drawing.Size(30, 23);
            lblM92.TabIndex = 69;
            lblM92.Text = "M92 :";
            // 
            // lblM90
            // 
            // 
            // 
            // 
            lblM90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblM90.Location = new System.Drawing.Point(11, 8);
            lblM90.Name = "lblM90";
            lblM90.Size = new System.Drawing.Size(30, 23);
            lblM90.TabIndex = 68;
            lblM90.Text = "M90 :";
            // 
            // spDiM92
            // 
            // 
            // 
            // 
            spDiM92.BackgroundStyle.Class = "DateTimeInputBackground";
            spDiM92.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDiM92.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDiM92.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "M92", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spDiM92.Increment = 1D;
            spDiM92.Location = new System.Drawing.Point(51, 40);
            spDiM92.Name = "spDiM92";
            spDiM92.ShowUpDown = true;
            spDiM92.Size = new System.Drawing.Size(80, 20);
            spDiM92.TabIndex = 67;
            // 
            // spDiM90
            // 
            // 
            // 
            // 
            spDiM90.BackgroundStyle.Class = "DateTimeInputBackground";
            spDiM90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDiM90.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDiM90.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "M90", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spDiM90.Increment = 1D;
            spDiM90.Location = new System.Drawing.Point(51, 11);
            spDiM90.Name = "spDiM90";
            spDiM90.ShowUpDown = true;
            spDiM90.Size = new System.Drawing.Size(80, 20);
            spDiM90.TabIndex = 66;
            // 
            // gpClampingRollers
            // 
            gpClampingRollers.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpClampingRollers.CanvasColor = System.Drawing.SystemColors.Control;
            gpClampingRollers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpClampingRollers.Controls.Add(spDiM14);
            gpClampingRollers.Controls.Add(spDiM13);
            gpClampingRollers.Controls.Add(spDiM12);
            gpClampingRollers.Controls.Add(spDiM11);
            gpClampingRollers.Controls.Add(lblM14);
            gpClampingRollers.Controls.Add(lblM13);
            gpClampingRollers.Controls.Add(lblM12);
            gpClampingRollers.Controls.Add(lblM11);
            gpClampingRollers.DisabledBackColor = System.Drawing.Color.Empty;
            gpClampingRollers.Location = new System.Drawing.Point(41, 18);
            gpClampingRollers.Name = "gpClampingRollers";
            gpClampingRollers.Size = new System.Drawing.Size(151, 153);
            // 
            // 
            // 
            gpClampingRollers.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpClampingRollers.Style.BackColorGradientAngle = 90;
            gpClampingRollers.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpClampingRollers.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpClampingRollers.Style.BorderBottomWidth = 1;
            gpClampingRollers.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpClampingRollers.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpClampingRollers.Style.BorderLeftWidth = 1;
            gpClampingRollers.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpClampingRollers.Style.BorderRightWidth = 1;
            gpClampingRollers.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpClampingRollers.Style.BorderTopWidth = 1;
            gpClampingRollers.Style.CornerDiameter = 4;
            gpClampingRollers.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpClampingRollers.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpClampingRollers.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpClampingRollers.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpClampingRollers.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpClampingRollers.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpClampingRollers.TabIndex = 0;
            gpClampingRollers.Text = "Rouleaux presseurs";
            // 
            // spDiM14
            // 
            // 
            // 
            // 
            spDiM14.BackgroundStyle.Class = "DateTimeInputBackground";
            spDiM14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDiM14.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDiM14.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "M14", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spDiM14.Increment = 1D;
            spDiM14.Location = new System.Drawing.Point(51, 97);
            spDiM14.Name = "spDiM14";
            spDiM14.ShowUpDown = true;
            spDiM14.Size = new System.Drawing.Size(80, 20);
            spDiM14.TabIndex = 63;
            // 
            // spDiM13
            // 
            // 
            // 
            // 
            spDiM13.BackgroundStyle.Class = "DateTimeInputBackground";
            spDiM13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDiM13.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDiM13.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "M13", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spDiM13.Increment = 1D;
            spDiM13.Location = new System.Drawing.Point(51, 71);
            spDiM13.Name = "spDiM13";
            spDiM13.ShowUpDown = true;
            spDiM13.Size = new System.Drawing.Size(80, 20);
            spDiM13.TabIndex = 62;
            // 
            // spDiM12
            // 
            // 
            // 
            // 
            spDiM12.BackgroundStyle.Class = "DateTimeInputBackground";
            spDiM12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDiM12.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDiM12.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "M12", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spDiM12.Increment = 1D;
            spDiM12.Location = new System.Drawing.Point(51, 42);
            spDiM12.Name = "spDiM12";
            spDiM12.ShowUpDown = true;
            spDiM12.Size = new System.Drawing.Size(80, 20);
            spDiM12.TabIndex = 61;
            // 
            // spDiM11
            // 
            // 
            // 
            // 
            spDiM11.BackgroundStyle.Class = "DateTimeInputBackground";
            spDiM11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDiM11.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDiM11.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "M11", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spDiM11.Increment = 1D;
            spDiM11.Location = new System.Drawing.Point(51, 13);
            spDiM11.Name = "spDiM11";
            spDiM11.ShowUpDown = true;
            spDiM11.Size = new System.Drawing.Size(80, 20);
            spDiM11.TabIndex = 60;
            // 
            // lblM14
            // 
            // 
            // 
            // 
            lblM14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblM14.Location = new System.Drawing.Point(14, 97);
            lblM14.Name = "lblM14";
            lblM14.Size = new System.Drawing.Size(44, 23);
            lblM14.TabIndex = 57;
            lblM14.Text = "M14 :";
            // 
            // lblM13
            // 
            // 
            // 
            // 
            lblM13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblM13.Location = new System.Drawing.Point(14, 68);
            lblM13.Name = "lblM13";
            lblM13.Size = new System.Drawing.Size(44, 23);
            lblM13.TabIndex = 56;
            lblM13.Text = "M13 :";
            // 
            // lblM12
            // 
            // 
            // 
            // 
            lblM12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblM12.Location = new System.Drawing.Point(14, 39);
            lblM12.Name = "lblM12";
            lblM12.Size = new System.Drawing.Size(44, 23);
            lblM12.TabIndex = 55;
            lblM12.Text = "M12 :";
            // 
            // lblM11
            // 
            // 
            // 
            // 
            lblM11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblM11.Location = new System.Drawing.Point(14, 10);
            lblM11.Name = "lblM11";
            lblM11.Size = new System.Drawing.Size(44, 23);
            lblM11.TabIndex = 54;
            lblM11.Text = "M11 :";
            // 
            // tiCutting
            // 
            tiCutting.AttachedControl = pnlOffsetTDK;
            tiCutting.Name = "tiCutting";
            tiCutting.Text = "Découpe";
            // 
            // pnlOffsetTDK
            // 
            pnlOffsetTDK.CanvasColor = System.Drawing.SystemColors.Control;
            pnlOffsetTDK.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            pnlOffsetTDK.Controls.Add(gpTimes);
            pnlOffsetTDK.Controls.Add(gpFlange);
            pnlOffsetTDK.Controls.Add(gpOxygenPressure);
            pnlOffsetTDK.Controls.Add(gpParameters);
            pnlOffsetTDK.DisabledBackColor = System.Drawing.Color.Empty;
            pnlOffsetTDK.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlOffsetTDK.Location = new System.Drawing.Point(0, 27);
            pnlOffsetTDK.Name = "pnlOffsetTDK";
            pnlOffsetTDK.Size = new System.Drawing.Size(458, 510);
            pnlOffsetTDK.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlOffsetTDK.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlOffsetTDK.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlOffsetTDK.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlOffsetTDK.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlOffsetTDK.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlOffsetTDK.Style.GradientAngle = 90;
            pnlOffsetTDK.TabIndex = 59;
            // 
            // gpTimes
            // 
            gpTimes.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpTimes.CanvasColor = System.Drawing.SystemColors.Control;
            gpTimes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpTimes.Controls.Add(spdgvTimes);
            gpTimes.DisabledBackColor = System.Drawing.Color.Empty;
            gpTimes.Dock = System.Windows.Forms.DockStyle.Top;
            gpTimes.Location = new System.Drawing.Point(0, 0);
            gpTimes.Name = "gpTimes";
            gpTimes.Size = new System.Drawing.Size(458, 190);
            // 
            // 
            // 
            gpTimes.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpTimes.Style.BackColorGradientAngle = 90;
            gpTimes.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpTimes.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpTimes.Style.BorderBottomWidth = 1;
            gpTimes.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpTimes.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpTimes.Style.BorderLeftWidth = 1;
            gpTimes.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpTimes.Style.BorderRightWidth = 1;
            gpTimes.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpTimes.Style.BorderTopWidth = 1;
            gpTimes.Style.CornerDiameter = 4;
            gpTimes.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpTimes.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpTimes.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpTimes.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpTimes.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpTimes.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpTimes.TabIndex = 76;
            gpTimes.Text = "Temps";
            // 
            // spdgvTimes
            // 
            spdgvTimes.AllowExpandButtons = false;
            spdgvTimes.AllowUserToAddRows = true;
            spdgvTimes.AllowUserToChangeEditGrid = true;
            spdgvTimes.AllowUserToDeleteRows = true;
            spdgvTimes.AllowUserToResizeColumns = true;
            spdgvTimes.AllowUserToResizeRows = true;
            spdgvTimes.AutoGenerateColumns = false;
            spdgvTimes.BackgroundColor = System.Drawing.Color.White;
            spdgvTimes.CanEditGrid = true;
            spdgvTimes.CanShowToolBar = true;
            spdgvTimes.ColumnHeaderVisible = true;
            spdgvTimes.DataMember = "";
            spdgvTimes.DataSource = tempsBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            spdgvTimes.DefaultCellStyle = dataGridViewCellStyle2;
            spdgvTimes.Dock = System.Windows.Forms.DockStyle.Fill;
            spdgvTimes.EditGrid = false;
            spdgvTimes.EnableButtonNewInBar = true;
            spdgvTimes.EnableButtonSupprInBar = true;
            spdgvTimes.EnableWaitAnim = false;
            spdgvTimes.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            spdgvTimes.Location = new System.Drawing.Point(0, 0);
            spdgvTimes.ManualConfigMode = false;
            spdgvTimes.Margin = new System.Windows.Forms.Padding(4);
            spdgvTimes.MultiSelect = false;
            spdgvTimes.Name = "spdgvTimes";
            spdgvTimes.OverridedParent = null;
            spdgvTimes.RowHeadersVisible = true;
            spdgvTimes.SaveConfig = false;
            spdgvTimes.ShowColumnContextMenu = true;
            spdgvTimes.ShowToolBar = true;
            spdgvTimes.Size = new System.Drawing.Size(452, 169);
            spdgvTimes.SortString = null;
            spdgvTimes.StringAlphaNumeric = true;
            spdgvTimes.SupportFiltering = false;
            spdgvTimes.SupportMove = false;
            spdgvTimes.TabIndex = 0;
            spdgvTimes.TradContext = 0;
            spdgvTimes.VirtualMode = false;
            // 
            // tempsBindingSource
            // 
            tempsBindingSource.DataMember = "Times";
            tempsBindingSource.DataSource = bsOptions;
            // 
            // gpFlange
            // 
            gpFlange.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpFlange.CanvasColor = System.Drawing.SystemColors.Control;
            gpFlange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpFlange.Controls.Add(diMaximum);
            gpFlange.Controls.Add(lblMaximum);
            gpFlange.Controls.Add(cbAutomaticAngle);
            gpFlange.Controls.Add(cbSimultaneous);
            gpFlange.DisabledBackColor = System.Drawing.Color.Empty;
            gpFlange.Location = new System.Drawing.Point(248, 329);
            gpFlange.Name = "gpFlange";
            gpFlange.Size = new System.Drawing.Size(188, 110);
            // 
            // 
            // 
            gpFlange.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpFlange.Style.BackColorGradientAngle = 90;
            gpFlange.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpFlange.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFlange.Style.BorderBottomWidth = 1;
            gpFlange.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpFlange.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFlange.Style.BorderLeftWidth = 1;
            gpFlange.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFlange.Style.BorderRightWidth = 1;
            gpFlange.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpFlange.Style.BorderTopWidth = 1;
            gpFlange.Style.CornerDiameter = 4;
            gpFlange.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpFlange.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpFlange.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpFlange.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpFlange.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpFlange.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpFlange.TabIndex = 75;
            gpFlange.Text = "Aile";
            // 
            // diMaximum
            // 
            // 
            // 
            // 
            diMaximum.BackgroundStyle.Class = "DateTimeInputBackground";
            diMaximum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diMaximum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diMaximum.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Maximum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diMaximum.Increment = 1D;
            diMaximum.Location = new System.Drawing.Point(99, 64);
            diMaximum.Name = "diMaximum";
            diMaximum.ShowUpDown = true;
            diMaximum.Size = new System.Drawing.Size(80, 20);
            diMaximum.TabIndex = 57;
            diMaximum.Value = 50D;
            // 
            // lblMaximum
            // 
            // 
            // 
            // 
            lblMaximum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMaximum.Location = new System.Drawing.Point(27, 61);
            lblMaximum.Name = "lblMaximum";
            lblMaximum.Size = new System.Drawing.Size(66, 23);
            lblMaximum.TabIndex = 58;
            lblMaximum.Text = "Maximum";
            // 
            // cbAutomaticAngle
            // 
            // 
            // 
            // 
            cbAutomaticAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbAutomaticAngle.Checked = true;
            cbAutomaticAngle.CheckState = System.Windows.Forms.CheckState.Checked;
            cbAutomaticAngle.CheckValue = "1";
            cbAutomaticAngle.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", bsOptions, "AutomaticAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbAutomaticAngle.Location = new System.Drawing.Point(27, 35);
            cbAutomaticAngle.Name = "cbAutomaticAngle";
            cbAutomaticAngle.Size = new System.Drawing.Size(105, 23);
            cbAutomaticAngle.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbAutomaticAngle.TabIndex = 34;
            cbAutomaticAngle.Text = "Angle automatique";
            // 
            // cbSimultaneous
            // 
            // 
            // 
            // 
            cbSimultaneous.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbSimultaneous.Checked = true;
            cbSimultaneous.CheckState = System.Windows.Forms.CheckState.Checked;
            cbSimultaneous.CheckValue = "1";
            cbSimultaneous.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", bsOptions, "Simultaneous", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbSimultaneous.Location = new System.Drawing.Point(27, 6);
            cbSimultaneous.Name = "cbSimultaneous";
            cbSimultaneous.Size = new System.Drawing.Size(105, 23);
            cbSimultaneous.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            cbSimultaneous.TabIndex = 33;
            cbSimultaneous.Text = "Simultaneous";
            // 
            // gpOxygenPressure
            // 
            gpOxygenPressure.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpOxygenPressure.CanvasColor = System.Drawing.SystemColors.Control;
            gpOxygenPressure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpOxygenPressure.Controls.Add(diOP4);
            gpOxygenPressure.Controls.Add(lblH14);
            gpOxygenPressure.Controls.Add(diOP3);
            gpOxygenPressure.Controls.Add(diOP2);
            gpOxygenPressure.Controls.Add(diOP1);
            gpOxygenPressure.Controls.Add(diOP0);
            gpOxygenPressure.Controls.Add(lblH13);
            gpOxygenPressure.Controls.Add(lblH12);
            gpOxygenPressure.Controls.Add(lblH11);
            gpOxygenPressure.Controls.Add(lblH10);
            gpOxygenPressure.DisabledBackColor = System.Drawing.Color.Empty;
            gpOxygenPressure.Location = new System.Drawing.Point(21, 198);
            gpOxygenPressure.Name = "gpOxygenPressure";
            gpOxygenPressure.Size = new System.Drawing.Size(188, 180);
            // 
            // 
            // 
            gpOxygenPressure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpOxygenPressure.Style.BackColorGradientAngle = 90;
            gpOxygenPressure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpOxygenPressure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOxygenPressure.Style.BorderBottomWidth = 1;
            gpOxygenPressure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpOxygenPressure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOxygenPressure.Style.BorderLeftWidth = 1;
            gpOxygenPressure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOxygenPressure.Style.BorderRightWidth = 1;
            gpOxygenPressure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpOxygenPressure.Style.BorderTopWidth = 1;
            gpOxygenPressure.Style.CornerDiameter = 4;
            gpOxygenPressure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpOxygenPressure.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpOxygenPressure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpOxygenPressure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpOxygenPressure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpOxygenPressure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpOxygenPressure.TabIndex = 71;
            gpOxygenPressure.Text = "Pression oxygène";
            // 
            // diOP4
            // 
            // 
            // 
            // 
            diOP4.BackgroundStyle.Class = "DateTimeInputBackground";
            diOP4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diOP4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diOP4.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "OxygenPressure4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diOP4.Increment = 1D;
            diOP4.Location = new System.Drawing.Point(80, 126);
            diOP4.Name = "diOP4";
            diOP4.ShowUpDown = true;
            diOP4.Size = new System.Drawing.Size(80, 20);
            diOP4.TabIndex = 26;
            diOP4.Value = 70D;
            // 
            // lblH14
            // 
            // 
            // 
            // 
            lblH14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblH14.Location = new System.Drawing.Point(17, 123);
            lblH14.Name = "lblH14";
            lblH14.Size = new System.Drawing.Size(38, 23);
            lblH14.TabIndex = 64;
            lblH14.Text = "H14 :";
            // 
            // diOP3
            // 
            // 
            // 
            // 
            diOP3.BackgroundStyle.Class = "DateTimeInputBackground";
            diOP3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diOP3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diOP3.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "OxygenPressure3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diOP3.Increment = 1D;
            diOP3.Location = new System.Drawing.Point(80, 97);
            diOP3.Name = "diOP3";
            diOP3.ShowUpDown = true;
            diOP3.Size = new System.Drawing.Size(80, 20);
            diOP3.TabIndex = 25;
            diOP3.Value = 95D;
            // 
            // diOP2
            // 
            // 
            // 
            // 
            diOP2.BackgroundStyle.Class = "DateTimeInputBackground";
            diOP2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diOP2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diOP2.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "OxygenPressure2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diOP2.Increment = 1D;
            diOP2.Location = new System.Drawing.Point(80, 71);
            diOP2.Name = "diOP2";
            diOP2.ShowUpDown = true;
            diOP2.Size = new System.Drawing.Size(80, 20);
            diOP2.TabIndex = 24;
            diOP2.Value = 120D;
            // 
            // diOP1
            // 
            // 
            // 
            // 
            diOP1.BackgroundStyle.Class = "DateTimeInputBackground";
            diOP1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diOP1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diOP1.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "OxygenPressure1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diOP1.Increment = 1D;
            diOP1.Location = new System.Drawing.Point(80, 42);
            diOP1.Name = "diOP1";
            diOP1.ShowUpDown = true;
            diOP1.Size = new System.Drawing.Size(80, 20);
            diOP1.TabIndex = 23;
            diOP1.Value = 145D;
            // 
            // diOP0
            // 
            // 
            // 
            // 
            diOP0.BackgroundStyle.Class = "DateTimeInputBackground";
            diOP0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diOP0.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diOP0.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "OxygenPressure0", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diOP0.Increment = 1D;
            diOP0.Location = new System.Drawing.Point(80, 13);
            diOP0.Name = "diOP0";
            diOP0.ShowUpDown = true;
            diOP0.Size = new System.Drawing.Size(80, 20);
            diOP0.TabIndex = 22;
            diOP0.Value = 180D;
            // 
            // lblH13
            // 
            // 
            // 
            // 
            lblH13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblH13.Location = new System.Drawing.Point(17, 97);
            lblH13.Name = "lblH13";
            lblH13.Size = new System.Drawing.Size(38, 23);
            lblH13.TabIndex = 57;
            lblH13.Text = "H13 :";
            // 
            // lblH12
            // 
            // 
            // 
            // 
            lblH12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblH12.Location = new System.Drawing.Point(17, 68);
            lblH12.Name = "lblH12";
            lblH12.Size = new System.Drawing.Size(38, 23);
            lblH12.TabIndex = 56;
            lblH12.Text = "H12 :";
            // 
            // lblH11
            // 
            // 
            // 
            // 
            lblH11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblH11.Location = new System.Drawing.Point(17, 39);
            lblH11.Name = "lblH11";
            lblH11.Size = new System.Drawing.Size(38, 23);
            lblH11.TabIndex = 55;
            lblH11.Text = "H11 :";
            // 
            // lblH10
            // 
            // 
            // 
            // 
            lblH10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblH10.Location = new System.Drawing.Point(17, 10);
            lblH10.Name = "lblH10";
            lblH10.Size = new System.Drawing.Size(38, 23);
            lblH10.TabIndex = 54;
            lblH10.Text = "H10 :";
            // 
            // gpParameters
            // 
            gpParameters.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gpParameters.CanvasColor = System.Drawing.SystemColors.Control;
            gpParameters.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            gpParameters.Controls.Add(diMaxLength);
            gpParameters.Controls.Add(diBridge);
            gpParameters.Controls.Add(diSurplus);
            gpParameters.Controls.Add(lblBridge);
            gpParameters.Controls.Add(lblMaxLength);
            gpParameters.Controls.Add(lblSurplus);
            gpParameters.DisabledBackColor = System.Drawing.Color.Empty;
            gpParameters.Location = new System.Drawing.Point(248, 198);
            gpParameters.Name = "gpParameters";
            gpParameters.Size = new System.Drawing.Size(188, 117);
            // 
            // 
            // 
            gpParameters.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            gpParameters.Style.BackColorGradientAngle = 90;
            gpParameters.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gpParameters.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpParameters.Style.BorderBottomWidth = 1;
            gpParameters.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gpParameters.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpParameters.Style.BorderLeftWidth = 1;
            gpParameters.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpParameters.Style.BorderRightWidth = 1;
            gpParameters.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            gpParameters.Style.BorderTopWidth = 1;
            gpParameters.Style.CornerDiameter = 4;
            gpParameters.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            gpParameters.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            gpParameters.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            gpParameters.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            gpParameters.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            gpParameters.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            gpParameters.TabIndex = 69;
            gpParameters.Text = "Paramètres";
            // 
            // diMaxLength
            // 
            // 
            // 
            // 
            diMaxLength.BackgroundStyle.Class = "DateTimeInputBackground";
            diMaxLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diMaxLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diMaxLength.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "MaxLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diMaxLength.Increment = 1D;
            diMaxLength.Location = new System.Drawing.Point(86, 42);
            diMaxLength.Name = "diMaxLength";
            diMaxLength.ShowUpDown = true;
            diMaxLength.Size = new System.Drawing.Size(80, 20);
            diMaxLength.TabIndex = 14;
            diMaxLength.Value = 70D;
            // 
            // diBridge
            // 
            // 
            // 
            // 
            diBridge.BackgroundStyle.Class = "DateTimeInputBackground";
            diBridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diBridge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diBridge.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Bridge", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diBridge.Increment = 1D;
            diBridge.Location = new System.Drawing.Point(86, 71);
            diBridge.Name = "diBridge";
            diBridge.ShowUpDown = true;
            diBridge.Size = new System.Drawing.Size(80, 20);
            diBridge.TabIndex = 15;
            diBridge.Value = 50D;
            // 
            // diSurplus
            // 
            // 
            // 
            // 
            diSurplus.BackgroundStyle.Class = "DateTimeInputBackground";
            diSurplus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diSurplus.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diSurplus.DataBindings.Add(new System.Windows.Forms.Binding("Value", bsOptions, "Surplus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            diSurplus.Increment = 1D;
            diSurplus.Location = new System.Drawing.Point(86, 13);
            diSurplus.Name = "diSurplus";
            diSurplus.ShowUpDown = true;
            diSurplus.Size = new System.Drawing.Size(80, 20);
            diSurplus.TabIndex = 13;
            diSurplus.Value = 50D;
            // 
            // lblBridge
            // 
            // 
            // 
            // 
            lblBridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblBridge.Location = new System.Drawing.Point(13, 68);
            lblBridge.Name = "lblBridge";
            lblBridge.Size = new System.Drawing.Size(65, 23);
            lblBridge.TabIndex = 56;
            lblBridge.Text = "Bridge";
            // 
            // lblMaxLength
            // 
            // 
            // 
            // 
            lblMaxLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMaxLength.Location = new System.Drawing.Point(13, 39);
            lblMaxLength.Name = "lblMaxLength";
            lblMaxLength.Size = new System.Drawing.Size(65, 23);
            lblMaxLength.TabIndex = 55;
            lblMaxLength.Text = "Longueur max :";
            // 
            // lblSurplus
            // 
            // 
            // 
            // 
            lblSurplus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSurplus.Location = new System.Drawing.Point(13, 10);
            lblSurplus.Name = "lblSurplus";
            lblSurplus.Size = new System.Drawing.Size(65, 23);
            lblSurplus.TabIndex = 54;
            lblSurplus.Text = "Surplus";
            // 
            // tiMark
            // 
            tiMark.AttachedControl = pnlMark;
            tiMark.Name = "tiMark";
            tiMark.Text = "Marquage";
            // 
            // pnlMark
            // 
            pnlMark.CanvasColor = System.Drawing.SystemColors.Control;
            pnlMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            pnlMark.Controls.Add(autoMarkProfileOptions);
            pnlMark.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMark.Location = new System.Drawing.Point(0, 27);
            pnlMark.Name = "pnlMark";
            pnlMark.Size = new System.Drawing.Size(624, 510);
            pnlMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlMark.Style.GradientAngle = 90;
            pnlMark.TabIndex = 12;
            // 
            // autoMarkProfileOptions
            // 
            autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            autoMarkProfileOptions.Location = new System.Drawing.Point(0, 0);
            autoMarkProfileOptions.Margin = new System.Windows.Forms.Padding(4);
            autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            autoMarkProfileOptions.Size = new System.Drawing.Size(624, 510);
            autoMarkProfileOptions.TabIndex = 0;
            // 
            // tiProfilesTDK
            // 
            tiProfilesTDK.AttachedControl = pnlProfilesTDK;
            tiProfilesTDK.Name = "tiProfilesTDK";
            tiProfilesTDK.Text = "Profils TDK";
            // 
            // pnlProfilesTDK
            // 
            pnlProfilesTDK.CanvasColor = System.Drawing.SystemColors.Control;
            pnlProfilesTDK.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            pnlProfilesTDK.Controls.Add(symmetriesExportControl);
            pnlProfilesTDK.DisabledBackColor = System.Drawing.Color.Empty;
            pnlProfilesTDK.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlProfilesTDK.Location = new System.Drawing.Point(0, 27);
            pnlProfilesTDK.Name = "pnlProfilesTDK";
            pnlProfilesTDK.Size = new System.Drawing.Size(458, 458);
            pnlProfilesTDK.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlProfilesTDK.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlProfilesTDK.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlProfilesTDK.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlProfilesTDK.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlProfilesTDK.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlProfilesTDK.Style.GradientAngle = 90;
            pnlProfilesTDK.TabIndex = 94;
            // 
            // symmetriesExportControl
            // 
            symmetriesExportControl.Dock = System.Windows.Forms.DockStyle.Fill;
            symmetriesExportControl.Location = new System.Drawing.Point(0, 0);
            symmetriesExportControl.Margin = new System.Windows.Forms.Padding(4);
            symmetriesExportControl.Name = "symmetriesExportControl";
            symmetriesExportControl.Options = null;
            row6.AuthorizeNone = true;
            row6.AuthorizeRotation = true;
            row6.AuthorizeSymmetryX = true;
            row6.AuthorizeSymmetryY = true;
            row6.ProfileType = ValvoNia.Cad.Cam3D.SectionType.I;
            row7.AuthorizeNone = true;
            row7.AuthorizeRotation = true;
            row7.AuthorizeSymmetryX = true;
            row7.AuthorizeSymmetryY = true;
            row7.ProfileType = ValvoNia.Cad.Cam3D.SectionType.U;
            row8.AuthorizeNone = true;
            row8.AuthorizeRotation = true;
            row8.AuthorizeSymmetryX = true;
            row8.AuthorizeSymmetryY = true;
            row8.ProfileType = ValvoNia.Cad.Cam3D.SectionType.L;
            row9.AuthorizeNone = true;
            row9.AuthorizeRotation = true;
            row9.AuthorizeSymmetryX = true;
            row9.AuthorizeSymmetryY = true;
            row9.ProfileType = ValvoNia.Cad.Cam3D.SectionType.T;
            row10.AuthorizeNone = true;
            row10.AuthorizeRotation = true;
            row10.AuthorizeSymmetryX = true;
            row10.AuthorizeSymmetryY = true;
            row10.ProfileType = ValvoNia.Cad.Cam3D.SectionType.RectangularTube;
            row11.AuthorizeNone = true;
            row11.AuthorizeRotation = true;
            row11.AuthorizeSymmetryX = true;
            row11.AuthorizeSymmetryY = true;
            row11.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Flat;
            symmetriesExportControl.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        row6,
        row7,
        row8,
        row9,
        row10,
        row11};
            symmetriesExportControl.Size = new System.Drawing.Size(458, 458);
            symmetriesExportControl.TabIndex = 1;
            // 
            // speedsBindingSource
            // 
            speedsBindingSource.DataSource = bsOptions;
            // 
            // spDblInSRS
            // 
            // 
            // 
            // 
            spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            spDblInSRS.Increment = 1D;
            spDblInSRS.Location = new System.Drawing.Point(81, 101);
            spDblInSRS.Name = "spDblInSRS";
            spDblInSRS.Size = new System.Drawing.Size(80, 20);
            spDblInSRS.TabIndex = 3;
            // 
            // FormExportOptions
            // 
            ClientSize = new System.Drawing.Size(624, 537);
            Controls.Add(pnlProfilesTDK);
            Controls.Add(pnlOffsetTDK);
            Controls.Add(pnlOffsetAFPS);
            Controls.Add(pnlGeneral);
            Controls.Add(pnlMark);
            Controls.Add(tsOptions);
            HelpId = 154;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "FormExportOptions";
            ShowInTaskbar = false;
            Controls.SetChildIndex(tsOptions, 0);
            Controls.SetChildIndex(pnlMark, 0);
            Controls.SetChildIndex(pnlGeneral, 0);
            Controls.SetChildIndex(pnlOffsetAFPS, 0);
            Controls.SetChildIndex(pnlOffsetTDK, 0);
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            Controls.SetChildIndex(pnlProfilesTDK, 0);
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlGeneral.ResumeLayout(false);
            pnlGen.ResumeLayout(false);
            rbpFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bsOptions)).EndInit();
            gpSpeed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diCutting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diSensing)).EndInit();
            gpOptions.ResumeLayout(false);
            gpMinimum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diMinimumY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diMinimumX)).EndInit();
            rbMove.ResumeLayout(false);
            pnlOffsetAFPS.ResumeLayout(false);
            gpEncoders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spDiM92)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM90)).EndInit();
            gpClampingRollers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spDiM14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spDiM11)).EndInit();
            pnlOffsetTDK.ResumeLayout(false);
            gpTimes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(spdgvTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tempsBindingSource)).EndInit();
            gpFlange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diMaximum)).EndInit();
            gpOxygenPressure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diOP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diOP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diOP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diOP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diOP0)).EndInit();
            gpParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diMaxLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diBridge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(diSurplus)).EndInit();
            pnlMark.ResumeLayout(false);
            pnlProfilesTDK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(speedsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spDblInSRS)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiMark;
        private DevComponents.DotNetBar.PanelEx pnlMark;
        private ValvoNia.UI.SpDoubleInput spDblInSRS;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.TabItem tiOffset;
        internal DevComponents.DotNetBar.PanelEx pnlOffsetAFPS;
        private ValvoNia.UI.SpDoubleInput spDiM11;
        private DevComponents.DotNetBar.LabelX lblM14;
        private DevComponents.DotNetBar.LabelX lblM13;
        private DevComponents.DotNetBar.LabelX lblM12;
        private DevComponents.DotNetBar.LabelX lblM11;
        private DevComponents.DotNetBar.LabelX lblM92;
        private DevComponents.DotNetBar.LabelX lblM90;
        private ValvoNia.UI.SpDoubleInput spDiM92;
        private ValvoNia.UI.SpDoubleInput spDiM90;
        private ValvoNia.UI.SpDoubleInput spDiM14;
        private ValvoNia.UI.SpDoubleInput spDiM13;
        private ValvoNia.UI.SpDoubleInput spDiM12;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpEncoders;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpClampingRollers;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.RadioButtonPanel rbMove;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbRightToLeft;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbLeftToRight;
        private DevComponents.DotNetBar.PanelEx pnlOffsetTDK;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpOxygenPressure;
        private DevComponents.DotNetBar.LabelX lblH14;
        private DevComponents.DotNetBar.LabelX lblH13;
        private DevComponents.DotNetBar.LabelX lblH12;
        private DevComponents.DotNetBar.LabelX lblH11;
        private DevComponents.DotNetBar.LabelX lblH10;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpParameters;
        private DevComponents.DotNetBar.LabelX lblBridge;
        private DevComponents.DotNetBar.LabelX lblMaxLength;
        private DevComponents.DotNetBar.LabelX lblSurplus;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpFlange;
        internal DevComponents.DotNetBar.TabItem tiCutting;
        internal ValvoNia.UI.SpDoubleInput diOP4;
        internal ValvoNia.UI.SpDoubleInput diOP3;
        internal ValvoNia.UI.SpDoubleInput diOP2;
        internal ValvoNia.UI.SpDoubleInput diOP1;
        internal ValvoNia.UI.SpDoubleInput diOP0;
        internal ValvoNia.UI.SpDoubleInput diBridge;
        internal ValvoNia.UI.SpDoubleInput diSurplus;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbSimultaneous;
        internal ValvoNia.UI.SpDoubleInput diMaxLength;
        private DevComponents.DotNetBar.PanelEx pnlGen;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMinimum;
        internal ValvoNia.UI.SpDoubleInput diMinimumY;
        internal ValvoNia.UI.SpDoubleInput diMinimumX;
        internal DevComponents.DotNetBar.LabelX lblY;
        internal DevComponents.DotNetBar.LabelX lblX;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbUnloading;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbSensing;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpOptions;
        internal DevComponents.DotNetBar.TabItem tiProfilesTDK;
        private System.Windows.Forms.BindingSource speedsBindingSource;
        private DevComponents.DotNetBar.PanelEx pnlProfilesTDK;
        internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl symmetriesExportControl;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpSpeed;
        internal ValvoNia.UI.SpDoubleInput diCutting;
        internal ValvoNia.UI.SpDoubleInput diSensing;
        internal DevComponents.DotNetBar.LabelX lblCutting;
        internal DevComponents.DotNetBar.LabelX lblSensing;
        private DevComponents.DotNetBar.Controls.GroupPanel gpTimes;
        internal ValvoNia.UI.SpDoubleInput diMaximum;
        private DevComponents.DotNetBar.LabelX lblMaximum;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbAutomaticAngle;
        internal ElnoRa.SP_DataGridView spdgvTimes;
        private System.Windows.Forms.BindingSource tempsBindingSource;
        private Jalvavel.Interfaces.Plm.Common.DrivingQuadrant drivingQuadrant;
        internal ElnoRa.RadioButtonPanel rbpFormat;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbF1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbF0;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbF2;
    }
}
