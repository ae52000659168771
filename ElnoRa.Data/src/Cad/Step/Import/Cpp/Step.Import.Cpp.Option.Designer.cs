#pragma warning disable CA1416

using System.Windows.Forms;
using ValvoNia.UI;

namespace ElnoRa.Data.Cad.Step.Import.Cpp;

public class StepCPPOptionsControls : SpUserControl
{
    private System.ComponentModel.IContainer components;

    public StepCPPOptionsControls()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
         this.components = new System.ComponentModel.Container();
         this.panelEx = new DevComponents.DotNetBar.PanelEx();
         this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.labelX1 = new DevComponents.DotNetBar.LabelX();
         this.tbmDefaultScale = new ElnoRa.TexteBoxMesure();
         this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
         this.labelX4 = new DevComponents.DotNetBar.LabelX();
         this.lblDefaultScale = new DevComponents.DotNetBar.LabelX();
         this.tbMacroB = new ElnoRa.TexteBoxMesure();
         this.tbPreci = new ElnoRa.TexteBoxMesure();
         this.labelX3 = new DevComponents.DotNetBar.LabelX();
         this.lblNurbsLength = new DevComponents.DotNetBar.LabelX();
         this.tbMacroC = new ElnoRa.TexteBoxMesure();
         this.tbNurbs = new ElnoRa.TexteBoxMesure();
         this.cbTransformT = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.cbDrillTransform = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.lblMarkTransformDiam = new DevComponents.DotNetBar.LabelX();
         this.tbMarkTransformDiam = new ElnoRa.TexteBoxMesure();
         this.gp4003 = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.cb4003 = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.labelX2 = new DevComponents.DotNetBar.LabelX();
         this.cb4003Layer = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.sptbPrfx4003H = new ElnoRa.SPTextBox();
         this.sptbPrfx4003Tube = new ElnoRa.SPTextBox();
         this.lbl4003PrefixH = new DevComponents.DotNetBar.LabelX();
         this.panelEx.SuspendLayout();
         this.gpGeneral.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
         this.gp4003.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelEx
         // 
         this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
         this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.panelEx.Controls.Add(this.gpGeneral);
         this.panelEx.Controls.Add(this.gp4003);
         this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
         this.panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelEx.Location = new System.Drawing.Point(0, 0);
         this.panelEx.Name = "panelEx";
         this.panelEx.Size = new System.Drawing.Size(378, 444);
         this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
         this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
         this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.panelEx.Style.GradientAngle = 90;
         this.panelEx.TabIndex = 0;
         // 
         // gpGeneral
         // 
         this.gpGeneral.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
         this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gpGeneral.Controls.Add(this.labelX1);
         this.gpGeneral.Controls.Add(this.tbmDefaultScale);
         this.gpGeneral.Controls.Add(this.labelX4);
         this.gpGeneral.Controls.Add(this.lblDefaultScale);
         this.gpGeneral.Controls.Add(this.tbMacroB);
         this.gpGeneral.Controls.Add(this.tbPreci);
         this.gpGeneral.Controls.Add(this.labelX3);
         this.gpGeneral.Controls.Add(this.lblNurbsLength);
         this.gpGeneral.Controls.Add(this.tbMacroC);
         this.gpGeneral.Controls.Add(this.tbNurbs);
         this.gpGeneral.Controls.Add(this.cbTransformT);
         this.gpGeneral.Controls.Add(this.cbDrillTransform);
         this.gpGeneral.Controls.Add(this.lblMarkTransformDiam);
         this.gpGeneral.Controls.Add(this.tbMarkTransformDiam);
         this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
         this.gpGeneral.Location = new System.Drawing.Point(9, 7);
         this.gpGeneral.Name = "gpGeneral";
         this.gpGeneral.Size = new System.Drawing.Size(361, 303);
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
         // 
         // 
         // 
         this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gpGeneral.TabIndex = 32;
         this.gpGeneral.Text = "Options générales";
         // 
         // labelX1
         // 
         // 
         // 
         // 
         this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.labelX1.Location = new System.Drawing.Point(3, 3);
         this.labelX1.Name = "labelX1";
         this.labelX1.Size = new System.Drawing.Size(95, 23);
         this.labelX1.TabIndex = 17;
         this.labelX1.Text = "Précision";
         // 
         // tbmDefaultScale
         // 
         this.tbmDefaultScale.BackColor = System.Drawing.Color.Transparent;
         this.tbmDefaultScale.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "DefaultScale", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbmDefaultScale.Location = new System.Drawing.Point(101, 64);
         this.tbmDefaultScale.Margin = new System.Windows.Forms.Padding(0);
         this.tbmDefaultScale.MaximumSize = new System.Drawing.Size(1000, 20);
         this.tbmDefaultScale.MinimumSize = new System.Drawing.Size(60, 20);
         this.tbmDefaultScale.MinimumValue = 0D;
         this.tbmDefaultScale.Name = "tbmDefaultScale";
         this.tbmDefaultScale.ObjectValue = ((object)(1D));
         this.tbmDefaultScale.Size = new System.Drawing.Size(146, 20);
         this.tbmDefaultScale.SP_Type = ValvoNia.Base.Enums.MeasurementType.Unitaire;
         this.tbmDefaultScale.SP_Type_Int = 8;
         this.tbmDefaultScale.SP_Val = 1D;
         this.tbmDefaultScale.TabIndex = 3;
         this.tbmDefaultScale.TextBoxBackColor = System.Drawing.SystemColors.Window;
         this.tbmDefaultScale.TextBoxForeColor = System.Drawing.Color.Black;
         // 
         // bsOptions
         // 
         this.bsOptions.DataSource = typeof(ValvoNia.Cad.Step.CPP.StepCPPOptions);
         // 
         // labelX4
         // 
         this.labelX4.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "delegate_transform_T", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.labelX4.Location = new System.Drawing.Point(20, 207);
         this.labelX4.Name = "labelX4";
         this.labelX4.Size = new System.Drawing.Size(95, 23);
         this.labelX4.TabIndex = 29;
         this.labelX4.Text = "MacroB";
         // 
         // lblDefaultScale
         // 
         // 
         // 
         // 
         this.lblDefaultScale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblDefaultScale.Location = new System.Drawing.Point(3, 61);
         this.lblDefaultScale.Name = "lblDefaultScale";
         this.lblDefaultScale.Size = new System.Drawing.Size(95, 23);
         this.lblDefaultScale.TabIndex = 15;
         this.lblDefaultScale.Text = "Echelle";
         // 
         // tbMacroB
         // 
         this.tbMacroB.BackColor = System.Drawing.Color.Transparent;
         this.tbMacroB.DataBindings.Add(new System.Windows.Forms.Binding("Appearance", this.bsOptions, "macroApp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMacroB.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroBRatio", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMacroB.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "delegate_transform_T", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMacroB.Location = new System.Drawing.Point(128, 207);
         this.tbMacroB.Margin = new System.Windows.Forms.Padding(0);
         this.tbMacroB.MaximumSize = new System.Drawing.Size(1000, 20);
         this.tbMacroB.MinimumSize = new System.Drawing.Size(60, 20);
         this.tbMacroB.MinimumValue = 0D;
         this.tbMacroB.Name = "tbMacroB";
         this.tbMacroB.Size = new System.Drawing.Size(146, 20);
         this.tbMacroB.SP_Nb_Decimale = 4;
         this.tbMacroB.TabIndex = 6;
         this.tbMacroB.TextBoxBackColor = System.Drawing.SystemColors.Window;
         this.tbMacroB.TextBoxForeColor = System.Drawing.Color.Black;
         // 
         // tbPreci
         // 
         this.tbPreci.BackColor = System.Drawing.Color.Transparent;
         this.tbPreci.DataBindings.Add(new System.Windows.Forms.Binding("Appearance", this.bsOptions, "macroApp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbPreci.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "Précision", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbPreci.Location = new System.Drawing.Point(101, 6);
         this.tbPreci.Margin = new System.Windows.Forms.Padding(0);
         this.tbPreci.MaximumSize = new System.Drawing.Size(1000, 20);
         this.tbPreci.MinimumSize = new System.Drawing.Size(60, 20);
         this.tbPreci.MinimumValue = 0D;
         this.tbPreci.Name = "tbPreci";
         this.tbPreci.Size = new System.Drawing.Size(146, 20);
         this.tbPreci.SP_Nb_Decimale = 4;
         this.tbPreci.TabIndex = 1;
         this.tbPreci.TextBoxBackColor = System.Drawing.SystemColors.Window;
         this.tbPreci.TextBoxForeColor = System.Drawing.Color.Black;
         // 
         // labelX3
         // 
         // 
         // 
         // 
         this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.labelX3.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "delegate_transform_T", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.labelX3.Location = new System.Drawing.Point(20, 236);
         this.labelX3.Name = "labelX3";
         this.labelX3.Size = new System.Drawing.Size(95, 23);
         this.labelX3.TabIndex = 27;
         this.labelX3.Text = "MacroC";
         // 
         // lblNurbsLength
         // 
         // 
         // 
         // 
         this.lblNurbsLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblNurbsLength.Location = new System.Drawing.Point(3, 32);
         this.lblNurbsLength.Name = "lblNurbsLength";
         this.lblNurbsLength.Size = new System.Drawing.Size(95, 23);
         this.lblNurbsLength.TabIndex = 19;
         this.lblNurbsLength.Text = "Longueur des NURBS";
         // 
         // tbMacroC
         // 
         this.tbMacroC.BackColor = System.Drawing.Color.Transparent;
         this.tbMacroC.DataBindings.Add(new System.Windows.Forms.Binding("Appearance", this.bsOptions, "macroApp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMacroC.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "MacroCRatio", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMacroC.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "delegate_transform_T", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMacroC.Location = new System.Drawing.Point(128, 239);
         this.tbMacroC.Margin = new System.Windows.Forms.Padding(0);
         this.tbMacroC.MaximumSize = new System.Drawing.Size(1000, 20);
         this.tbMacroC.MinimumSize = new System.Drawing.Size(60, 20);
         this.tbMacroC.MinimumValue = 0D;
         this.tbMacroC.Name = "tbMacroC";
         this.tbMacroC.Size = new System.Drawing.Size(146, 20);
         this.tbMacroC.SP_Nb_Decimale = 4;
         this.tbMacroC.TabIndex = 7;
         this.tbMacroC.TextBoxBackColor = System.Drawing.SystemColors.Window;
         this.tbMacroC.TextBoxForeColor = System.Drawing.Color.Black;
         // 
         // tbNurbs
         // 
         this.tbNurbs.BackColor = System.Drawing.Color.Transparent;
         this.tbNurbs.DataBindings.Add(new System.Windows.Forms.Binding("Appearance", this.bsOptions, "macroApp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbNurbs.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "NurbsLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbNurbs.Location = new System.Drawing.Point(101, 35);
         this.tbNurbs.Margin = new System.Windows.Forms.Padding(0);
         this.tbNurbs.MaximumSize = new System.Drawing.Size(1000, 20);
         this.tbNurbs.MinimumSize = new System.Drawing.Size(60, 20);
         this.tbNurbs.MinimumValue = 0D;
         this.tbNurbs.Name = "tbNurbs";
         this.tbNurbs.ObjectValue = ((object)(1D));
         this.tbNurbs.Size = new System.Drawing.Size(146, 20);
         this.tbNurbs.SP_Nb_Decimale = 1;
         this.tbNurbs.SP_Val = 1D;
         this.tbNurbs.TabIndex = 2;
         this.tbNurbs.TextBoxBackColor = System.Drawing.SystemColors.Window;
         this.tbNurbs.TextBoxForeColor = System.Drawing.Color.Black;
         // 
         // cbTransformT
         // 
         // 
         // 
         // 
         this.cbTransformT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cbTransformT.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "delegate_transform_T", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbTransformT.Location = new System.Drawing.Point(3, 179);
         this.cbTransformT.Name = "cbTransformT";
         this.cbTransformT.Size = new System.Drawing.Size(223, 22);
         this.cbTransformT.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.cbTransformT.TabIndex = 26;
         this.cbTransformT.Text = "Délégation des transformations de T";
         // 
         // cbDrillTransform
         // 
         // 
         // 
         // 
         this.cbDrillTransform.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cbDrillTransform.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "propagate_transformations", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cbDrillTransform.Location = new System.Drawing.Point(3, 108);
         this.cbDrillTransform.Name = "cbDrillTransform";
         this.cbDrillTransform.Size = new System.Drawing.Size(198, 22);
         this.cbDrillTransform.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.cbDrillTransform.TabIndex = 4;
         this.cbDrillTransform.Text = "Drill les transformations";
         // 
         // lblMarkTransformDiam
         // 
         // 
         // 
         // 
         this.lblMarkTransformDiam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblMarkTransformDiam.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "propagate_transformations", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.lblMarkTransformDiam.Location = new System.Drawing.Point(20, 134);
         this.lblMarkTransformDiam.Name = "lblMarkTransformDiam";
         this.lblMarkTransformDiam.Size = new System.Drawing.Size(95, 23);
         this.lblMarkTransformDiam.TabIndex = 24;
         this.lblMarkTransformDiam.Text = "Kpi marque";
         // 
         // tbMarkTransformDiam
         // 
         this.tbMarkTransformDiam.BackColor = System.Drawing.Color.Transparent;
         this.tbMarkTransformDiam.DataBindings.Add(new System.Windows.Forms.Binding("Appearance", this.bsOptions, "macroApp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMarkTransformDiam.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "kpiDiall", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMarkTransformDiam.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "propagate_transformations", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.tbMarkTransformDiam.Location = new System.Drawing.Point(128, 137);
         this.tbMarkTransformDiam.Margin = new System.Windows.Forms.Padding(0);
         this.tbMarkTransformDiam.MaximumSize = new System.Drawing.Size(1000, 20);
         this.tbMarkTransformDiam.MinimumSize = new System.Drawing.Size(60, 20);
         this.tbMarkTransformDiam.MinimumValue = 0D;
         this.tbMarkTransformDiam.Name = "tbMarkTransformDiam";
         this.tbMarkTransformDiam.Size = new System.Drawing.Size(146, 20);
         this.tbMarkTransformDiam.SP_Nb_Decimale = 4;
         this.tbMarkTransformDiam.TabIndex = 5;
         this.tbMarkTransformDiam.TextBoxBackColor = System.Drawing.SystemColors.Window;
         this.tbMarkTransformDiam.TextBoxForeColor = System.Drawing.Color.Black;
         // 
         // gp4003
         // 
         this.gp4003.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
         this.gp4003.CanvasColor = System.Drawing.SystemColors.Control;
         this.gp4003.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gp4003.Controls.Add(this.cb4003);
         this.gp4003.Controls.Add(this.labelX2);
         this.gp4003.Controls.Add(this.cb4003Layer);
         this.gp4003.Controls.Add(this.sptbPrfx4003H);
         this.gp4003.Controls.Add(this.sptbPrfx4003Tube);
         this.gp4003.Controls.Add(this.lbl4003PrefixH);
         this.gp4003.DisabledBackColor = System.Drawing.Color.Empty;
         this.gp4003.Location = new System.Drawing.Point(9, 316);
         this.gp4003.Name = "gp4003";
         this.gp4003.Size = new System.Drawing.Size(361, 118);
         // 
         // 
         // 
         this.gp4003.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gp4003.Style.BackColorGradientAngle = 90;
         this.gp4003.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gp4003.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gp4003.Style.BorderBottomWidth = 1;
         this.gp4003.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gp4003.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gp4003.Style.BorderLeftWidth = 1;
         this.gp4003.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gp4003.Style.BorderRightWidth = 1;
         this.gp4003.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gp4003.Style.BorderTopWidth = 1;
         this.gp4003.Style.CornerDiameter = 4;
         this.gp4003.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gp4003.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gp4003.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gp4003.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         // 
         // 
         // 
         this.gp4003.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gp4003.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gp4003.TabIndex = 31;
         this.gp4003.Text = "Configuration ACIS 4003";
         // 
         // cb4003
         // 
         // 
         // 
         // 
         this.cb4003.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cb4003.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Git4003", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cb4003.Location = new System.Drawing.Point(3, 3);
         this.cb4003.Name = "cb4003";
         this.cb4003.Size = new System.Drawing.Size(100, 22);
         this.cb4003.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.cb4003.TabIndex = 8;
         this.cb4003.Text = "Configuration ACIS 4003";
         // 
         // labelX2
         // 
         this.labelX2.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Git4003", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.labelX2.Location = new System.Drawing.Point(101, 57);
         this.labelX2.Name = "labelX2";
         this.labelX2.Size = new System.Drawing.Size(128, 23);
         this.labelX2.TabIndex = 25;
         this.labelX2.Text = "NOM DES PREFIX";
         // 
         // cb4003Layer
         // 
         this.cb4003Layer.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "_4003Layer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.cb4003Layer.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Git4003", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.cb4003Layer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cb4003Layer.Location = new System.Drawing.Point(20, 25);
         this.cb4003Layer.Name = "cb4003Layer";
         this.cb4003Layer.Size = new System.Drawing.Size(75, 26);
         this.cb4003Layer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.cb4003Layer.TabIndex = 9;
         this.cb4003Layer.Text = "Layer";
         // 
         // sptbPrfx4003H
         // 
         this.sptbPrfx4003H.Border.Class = "TextBoxBorder";
         this.sptbPrfx4003H.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.sptbPrfx4003H.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "_4003PrefixH", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.sptbPrfx4003H.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Git4003", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.sptbPrfx4003H.DisabledBackColor = System.Drawing.Color.White;
         this.sptbPrfx4003H.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.sptbPrfx4003H.FocusHighlightEnabled = true;
         this.sptbPrfx4003H.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.sptbPrfx4003H.Location = new System.Drawing.Point(235, 31);
         this.sptbPrfx4003H.Name = "sptbPrfx4003H";
         this.sptbPrfx4003H.PreventEnterBeep = true;
         this.sptbPrfx4003H.Size = new System.Drawing.Size(98, 20);
         this.sptbPrfx4003H.TabIndex = 10;
         // 
         // sptbPrfx4003Tube
         // 
         this.sptbPrfx4003Tube.Border.Class = "TextBoxBorder";
         this.sptbPrfx4003Tube.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.sptbPrfx4003Tube.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "_4003Prefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.sptbPrfx4003Tube.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Git4003", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.sptbPrfx4003Tube.DisabledBackColor = System.Drawing.Color.White;
         this.sptbPrfx4003Tube.FocusHighlightColor = System.Drawing.SystemColors.Window;
         this.sptbPrfx4003Tube.FocusHighlightEnabled = true;
         this.sptbPrfx4003Tube.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.sptbPrfx4003Tube.Location = new System.Drawing.Point(235, 60);
         this.sptbPrfx4003Tube.Name = "sptbPrfx4003Tube";
         this.sptbPrfx4003Tube.PreventEnterBeep = true;
         this.sptbPrfx4003Tube.Size = new System.Drawing.Size(98, 20);
         this.sptbPrfx4003Tube.TabIndex = 11;
         // 
         // lbl4003PrefixH
         // 
         this.lbl4003PrefixH.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Git4003", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         // 
         // 
         // 
         this.lbl4003PrefixH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lbl4003PrefixH.Location = new System.Drawing.Point(101, 28);
         this.lbl4003PrefixH.Name = "lbl4003PrefixH";
         this.lbl4003PrefixH.Size = new System.Drawing.Size(128, 23);
         this.lbl4003PrefixH.TabIndex = 23;
         this.lbl4003PrefixH.Text = "Prefix H Method ";
         // 
         // StepCPPOptionsControls
         // 
         this.Controls.Add(this.panelEx);
         this.Name = "StepCPPOptionsControls";
         this.Size = new System.Drawing.Size(378, 444);
         this.panelEx.ResumeLayout(false);
         this.gpGeneral.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
         this.gp4003.ResumeLayout(false);
         this.ResumeLayout(false);

    }

    internal DevComponents.DotNetBar.PanelEx panelEx;
    internal TexteBoxMesure tbPreci;
    internal DevComponents.DotNetBar.LabelX labelX1;
    internal TexteBoxMesure tbmDefaultScale;
    internal DevComponents.DotNetBar.LabelX lblDefaultScale;
    internal TexteBoxMesure tbNurbs;
    internal DevComponents.DotNetBar.LabelX lblNurbsLength;
    internal DevComponents.DotNetBar.Controls.CheckBoxX cb4003;
    internal DevComponents.DotNetBar.Controls.CheckBoxX cb4003Layer;

    internal DevComponents.DotNetBar.LabelX lblMarkTransformDiam;
    internal TexteBoxMesure tbMarkTransformDiam;
    internal DevComponents.DotNetBar.Controls.CheckBoxX cbDrillTransform;
    internal DevComponents.DotNetBar.LabelX labelX4;
    internal TexteBoxMesure tbMacroB;
    internal DevComponents.DotNetBar.LabelX labelX3;
    internal TexteBoxMesure tbMacroC;

    internal DevComponents.DotNetBar.Controls.CheckBoxX cbTransformT;

    internal DevComponents.DotNetBar.LabelX labelX2;

    internal SPTextBox sptbPrfx4003Tube;
    internal SPTextBox sptbPrfx4003H;

    internal DevComponents.DotNetBar.LabelX lbl4003PrefixH;

    internal DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
    internal DevComponents.DotNetBar.Controls.GroupPanel gp4003;

    public BindingSource bsOptions;
}

#endregion
