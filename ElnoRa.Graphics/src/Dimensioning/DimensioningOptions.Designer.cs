using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Fnc;

namespace ElnoRa.Graphics.Dimensioning;

partial class DimensioningOptions
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

    #region Composant Designer généré

    /// <summary> 
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
    /// le contenu de cette méthode dans l'éditeur de code.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.unitPicker = new UnitPicker();
        this.bsDimensioningOptions = new System.Windows.Forms.BindingSource(this.components);
        this.groupPanelPrecision = new GroupPanel();
        this.integerInputRadial = new SpIntegerInput();
        this.integerInputAngular = new SpIntegerInput();
        this.integerInputLinear = new SpIntegerInput();
        this.labelX1 = new DevComponents.DotNetBar.LabelX();
        this.labelX3 = new DevComponents.DotNetBar.LabelX();
        this.labelX2 = new DevComponents.DotNetBar.LabelX();
        this.labelXYZ = new DevComponents.DotNetBar.LabelX();
        this.checkBoxXYZ = new CheckBoxX();
        this.groupPanelColors = new GroupPanel();
        this.groupPanel2 = new GroupPanel();
        this.colorPickerButtonRadialDark = new SpColorPicker();
        this.colorPickerButtonAngularDark = new SpColorPicker();
        this.colorPickerButtonLinearDark = new SpColorPicker();
        this.groupPanel1 = new GroupPanel();
        this.colorPickerRadial = new SpColorPicker();
        this.colorPickerButtonAngular = new SpColorPicker();
        this.colorPickerButtonLinear = new SpColorPicker();
        this.lblLinear = new DevComponents.DotNetBar.LabelX();
        this.lblRadial = new DevComponents.DotNetBar.LabelX();
        this.lblAngular = new DevComponents.DotNetBar.LabelX();
        this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
        this.groupPanelAdvanced = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.checkBoxShowPlanes = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.labelShowPlanes = new DevComponents.DotNetBar.LabelX();
        this.labelLocationSnap = new DevComponents.DotNetBar.LabelX();
        this.checkBoxDisplayLocationSnap = new DevComponents.DotNetBar.Controls.CheckBoxX();
        ((System.ComponentModel.ISupportInitialize)(this.bsDimensioningOptions)).BeginInit();
        this.groupPanelPrecision.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.integerInputRadial)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.integerInputAngular)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.integerInputLinear)).BeginInit();
        this.groupPanelColors.SuspendLayout();
        this.groupPanel2.SuspendLayout();
        this.groupPanel1.SuspendLayout();
        this.panelEx1.SuspendLayout();
        this.groupPanelAdvanced.SuspendLayout();
        this.SuspendLayout();
        // 
        // unitPicker
        // 
        this.unitPicker.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsDimensioningOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.unitPicker.Location = new System.Drawing.Point(223, 3);
        this.unitPicker.MaximumSize = new System.Drawing.Size(250, 20);
        this.unitPicker.MinimumSize = new System.Drawing.Size(250, 20);
        this.unitPicker.Name = "unitPicker";
        this.unitPicker.Size = new System.Drawing.Size(250, 20);
        this.unitPicker.SP_Type = MeasurementType.Distance;
        this.unitPicker.SP_Unite = Unite.Metrique;
        this.unitPicker.SP_UniteObject = 1;
        this.unitPicker.TabIndex = 2;
        // 
        // bsDimensioningOptions
        // 
        this.bsDimensioningOptions.DataSource = typeof(ElnoRa.Graphics.Options.DimensioningOptions);
        // 
        // groupPanelPrecision
        // 
        this.groupPanelPrecision.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.groupPanelPrecision.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanelPrecision.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanelPrecision.Controls.Add(this.integerInputRadial);
        this.groupPanelPrecision.Controls.Add(this.integerInputAngular);
        this.groupPanelPrecision.Controls.Add(this.integerInputLinear);
        this.groupPanelPrecision.Controls.Add(this.labelX1);
        this.groupPanelPrecision.Controls.Add(this.labelX3);
        this.groupPanelPrecision.Controls.Add(this.labelX2);
        this.groupPanelPrecision.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanelPrecision.Location = new System.Drawing.Point(273, 29);
        this.groupPanelPrecision.Name = "groupPanelPrecision";
        this.groupPanelPrecision.Size = new System.Drawing.Size(200, 135);
        // 
        // 
        // 
        this.groupPanelPrecision.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.groupPanelPrecision.Style.BackColorGradientAngle = 90;
        this.groupPanelPrecision.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.groupPanelPrecision.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelPrecision.Style.BorderBottomWidth = 1;
        this.groupPanelPrecision.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.groupPanelPrecision.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelPrecision.Style.BorderLeftWidth = 1;
        this.groupPanelPrecision.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelPrecision.Style.BorderRightWidth = 1;
        this.groupPanelPrecision.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelPrecision.Style.BorderTopWidth = 1;
        this.groupPanelPrecision.Style.CornerDiameter = 4;
        this.groupPanelPrecision.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanelPrecision.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanelPrecision.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.groupPanelPrecision.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.groupPanelPrecision.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.groupPanelPrecision.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanelPrecision.TabIndex = 5;
        this.groupPanelPrecision.Text = "Precision";
        // 
        // integerInputRadial
        // 
        // 
        // 
        // 
        this.integerInputRadial.BackgroundStyle.Class = "";
        this.integerInputRadial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.integerInputRadial.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        this.integerInputRadial.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "PrecisionRadial", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.integerInputRadial.Location = new System.Drawing.Point(154, 82);
        this.integerInputRadial.MinValue = 0;
        this.integerInputRadial.Name = "integerInputRadial";
        this.integerInputRadial.ShowUpDown = true;
        this.integerInputRadial.Size = new System.Drawing.Size(37, 20);
        this.integerInputRadial.TabIndex = 13;
        // 
        // integerInputAngular
        // 
        // 
        // 
        // 
        this.integerInputAngular.BackgroundStyle.Class = "";
        this.integerInputAngular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.integerInputAngular.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        this.integerInputAngular.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "PrecisionAngular", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.integerInputAngular.Location = new System.Drawing.Point(154, 57);
        this.integerInputAngular.MinValue = 0;
        this.integerInputAngular.Name = "integerInputAngular";
        this.integerInputAngular.ShowUpDown = true;
        this.integerInputAngular.Size = new System.Drawing.Size(37, 20);
        this.integerInputAngular.TabIndex = 12;
        // 
        // integerInputLinear
        // 
        // 
        // 
        // 
        this.integerInputLinear.BackgroundStyle.Class = "";
        this.integerInputLinear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.integerInputLinear.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        this.integerInputLinear.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsDimensioningOptions, "PrecisionLinear", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.integerInputLinear.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "PrecisionLinear", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.integerInputLinear.Location = new System.Drawing.Point(154, 32);
        this.integerInputLinear.MinValue = 0;
        this.integerInputLinear.Name = "integerInputLinear";
        this.integerInputLinear.ShowUpDown = true;
        this.integerInputLinear.Size = new System.Drawing.Size(37, 20);
        this.integerInputLinear.TabIndex = 11;
        // 
        // labelX1
        // 
        this.labelX1.AutoSize = true;
        // 
        // 
        // 
        this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX1.Location = new System.Drawing.Point(3, 37);
        this.labelX1.Name = "labelX1";
        this.labelX1.Size = new System.Drawing.Size(38, 15);
        this.labelX1.TabIndex = 8;
        this.labelX1.Text = "Linear:";
        // 
        // labelX3
        // 
        this.labelX3.AutoSize = true;
        // 
        // 
        // 
        this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX3.Location = new System.Drawing.Point(3, 62);
        this.labelX3.Name = "labelX3";
        this.labelX3.Size = new System.Drawing.Size(48, 15);
        this.labelX3.TabIndex = 9;
        this.labelX3.Text = "Angular:";
        // 
        // labelX2
        // 
        this.labelX2.AutoSize = true;
        // 
        // 
        // 
        this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX2.Location = new System.Drawing.Point(3, 87);
        this.labelX2.Name = "labelX2";
        this.labelX2.Size = new System.Drawing.Size(36, 15);
        this.labelX2.TabIndex = 10;
        this.labelX2.Text = "Arc:";
        // 
        // labelXYZ
        // 
        // 
        // 
        // 
        this.labelXYZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelXYZ.Location = new System.Drawing.Point(3, 32);
        this.labelXYZ.Name = "labelXYZ";
        this.labelXYZ.Size = new System.Drawing.Size(113, 19);
        this.labelXYZ.TabIndex = 15;
        this.labelXYZ.Text = "3D X, Y, Z coordinates";
        // 
        // checkBoxXYZ
        // 
        // 
        // 
        // 
        this.checkBoxXYZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.checkBoxXYZ.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDimensioningOptions, "UseXYZ", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxXYZ.Location = new System.Drawing.Point(238, 32);
        this.checkBoxXYZ.Name = "checkBoxXYZ";
        this.checkBoxXYZ.Size = new System.Drawing.Size(15, 19);
        this.checkBoxXYZ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.checkBoxXYZ.TabIndex = 14;
        // 
        // groupPanelColors
        // 
        this.groupPanelColors.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.groupPanelColors.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanelColors.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanelColors.Controls.Add(this.groupPanel2);
        this.groupPanelColors.Controls.Add(this.groupPanel1);
        this.groupPanelColors.Controls.Add(this.lblLinear);
        this.groupPanelColors.Controls.Add(this.lblRadial);
        this.groupPanelColors.Controls.Add(this.lblAngular);
        this.groupPanelColors.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanelColors.Location = new System.Drawing.Point(3, 29);
        this.groupPanelColors.Name = "groupPanelColors";
        this.groupPanelColors.Size = new System.Drawing.Size(264, 135);
        // 
        // 
        // 
        this.groupPanelColors.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.groupPanelColors.Style.BackColorGradientAngle = 90;
        this.groupPanelColors.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.groupPanelColors.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelColors.Style.BorderBottomWidth = 1;
        this.groupPanelColors.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.groupPanelColors.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelColors.Style.BorderLeftWidth = 1;
        this.groupPanelColors.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelColors.Style.BorderRightWidth = 1;
        this.groupPanelColors.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelColors.Style.BorderTopWidth = 1;
        this.groupPanelColors.Style.CornerDiameter = 4;
        this.groupPanelColors.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanelColors.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanelColors.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.groupPanelColors.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.groupPanelColors.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.groupPanelColors.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanelColors.TabIndex = 4;
        this.groupPanelColors.Text = "Colors";
        // 
        // groupPanel2
        // 
        this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanel2.Controls.Add(this.colorPickerButtonRadialDark);
        this.groupPanel2.Controls.Add(this.colorPickerButtonAngularDark);
        this.groupPanel2.Controls.Add(this.colorPickerButtonLinearDark);
        this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanel2.Location = new System.Drawing.Point(203, 13);
        this.groupPanel2.Name = "groupPanel2";
        this.groupPanel2.Size = new System.Drawing.Size(53, 92);
        // 
        // 
        // 
        this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.groupPanel2.Style.BackColorGradientAngle = 90;
        this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel2.Style.BorderBottomWidth = 1;
        this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel2.Style.BorderLeftWidth = 1;
        this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel2.Style.BorderRightWidth = 1;
        this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel2.Style.BorderTopWidth = 1;
        this.groupPanel2.Style.CornerDiameter = 4;
        this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel2.TabIndex = 4;
        this.groupPanel2.Text = "Dark";
        // 
        // colorPickerButtonRadialDark
        // 
        // 
        // 
        // 
        this.colorPickerButtonRadialDark.BackgroundStyle.Class = "";
        this.colorPickerButtonRadialDark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorPickerButtonRadialDark.ButtonDropDown.Visible = true;
        this.colorPickerButtonRadialDark.CanClear = false;
        this.colorPickerButtonRadialDark.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "RadialDarkColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.colorPickerButtonRadialDark.Location = new System.Drawing.Point(4, 52);
        this.colorPickerButtonRadialDark.Name = "colorPickerButtonRadialDark";
        this.colorPickerButtonRadialDark.ReadOnly = true;
        this.colorPickerButtonRadialDark.Size = new System.Drawing.Size(40, 19);
        this.colorPickerButtonRadialDark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.colorPickerButtonRadialDark.TabIndex = 6;
        this.colorPickerButtonRadialDark.Text = "";
        this.colorPickerButtonRadialDark.Value = 0;
        // 
        // colorPickerButtonAngularDark
        // 
        // 
        // 
        // 
        this.colorPickerButtonAngularDark.BackgroundStyle.Class = "";
        this.colorPickerButtonAngularDark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorPickerButtonAngularDark.ButtonDropDown.Visible = true;
        this.colorPickerButtonAngularDark.CanClear = false;
        this.colorPickerButtonAngularDark.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "AngularDarkColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.colorPickerButtonAngularDark.Location = new System.Drawing.Point(4, 27);
        this.colorPickerButtonAngularDark.Name = "colorPickerButtonAngularDark";
        this.colorPickerButtonAngularDark.ReadOnly = true;
        this.colorPickerButtonAngularDark.Size = new System.Drawing.Size(40, 19);
        this.colorPickerButtonAngularDark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.colorPickerButtonAngularDark.TabIndex = 7;
        this.colorPickerButtonAngularDark.Text = "";
        this.colorPickerButtonAngularDark.Value = 0;
        // 
        // colorPickerButtonLinearDark
        // 
        // 
        // 
        // 
        this.colorPickerButtonLinearDark.BackgroundStyle.Class = "";
        this.colorPickerButtonLinearDark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorPickerButtonLinearDark.ButtonDropDown.Visible = true;
        this.colorPickerButtonLinearDark.CanClear = false;
        this.colorPickerButtonLinearDark.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "LinearDarkColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.colorPickerButtonLinearDark.Location = new System.Drawing.Point(4, 2);
        this.colorPickerButtonLinearDark.Name = "colorPickerButtonLinearDark";
        this.colorPickerButtonLinearDark.ReadOnly = true;
        this.colorPickerButtonLinearDark.Size = new System.Drawing.Size(40, 19);
        this.colorPickerButtonLinearDark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.colorPickerButtonLinearDark.TabIndex = 8;
        this.colorPickerButtonLinearDark.Text = "";
        this.colorPickerButtonLinearDark.Value = 0;
        // 
        // groupPanel1
        // 
        this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanel1.Controls.Add(this.colorPickerRadial);
        this.groupPanel1.Controls.Add(this.colorPickerButtonAngular);
        this.groupPanel1.Controls.Add(this.colorPickerButtonLinear);
        this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanel1.Location = new System.Drawing.Point(149, 13);
        this.groupPanel1.Name = "groupPanel1";
        this.groupPanel1.Size = new System.Drawing.Size(48, 92);
        // 
        // 
        // 
        this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.groupPanel1.Style.BackColorGradientAngle = 90;
        this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderBottomWidth = 1;
        this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderLeftWidth = 1;
        this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderRightWidth = 1;
        this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderTopWidth = 1;
        this.groupPanel1.Style.CornerDiameter = 4;
        this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel1.TabIndex = 5;
        this.groupPanel1.Text = "Normal";
        // 
        // colorPickerRadial
        // 
        // 
        // 
        // 
        this.colorPickerRadial.BackgroundStyle.Class = "";
        this.colorPickerRadial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorPickerRadial.ButtonDropDown.Visible = true;
        this.colorPickerRadial.CanClear = false;
        this.colorPickerRadial.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "RadialColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.colorPickerRadial.Location = new System.Drawing.Point(3, 52);
        this.colorPickerRadial.Name = "colorPickerRadial";
        this.colorPickerRadial.ReadOnly = true;
        this.colorPickerRadial.Size = new System.Drawing.Size(36, 19);
        this.colorPickerRadial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.colorPickerRadial.TabIndex = 9;
        this.colorPickerRadial.Text = "";
        this.colorPickerRadial.Value = 0;
        // 
        // colorPickerButtonAngular
        // 
        // 
        // 
        // 
        this.colorPickerButtonAngular.BackgroundStyle.Class = "";
        this.colorPickerButtonAngular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorPickerButtonAngular.ButtonDropDown.Visible = true;
        this.colorPickerButtonAngular.CanClear = false;
        this.colorPickerButtonAngular.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "AngularColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.colorPickerButtonAngular.Location = new System.Drawing.Point(3, 27);
        this.colorPickerButtonAngular.Name = "colorPickerButtonAngular";
        this.colorPickerButtonAngular.ReadOnly = true;
        this.colorPickerButtonAngular.Size = new System.Drawing.Size(36, 19);
        this.colorPickerButtonAngular.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.colorPickerButtonAngular.TabIndex = 10;
        this.colorPickerButtonAngular.Text = "";
        this.colorPickerButtonAngular.Value = 0;
        // 
        // colorPickerButtonLinear
        // 
        // 
        // 
        // 
        this.colorPickerButtonLinear.BackgroundStyle.Class = "";
        this.colorPickerButtonLinear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorPickerButtonLinear.ButtonDropDown.Visible = true;
        this.colorPickerButtonLinear.CanClear = false;
        this.colorPickerButtonLinear.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsDimensioningOptions, "LinearColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.colorPickerButtonLinear.Location = new System.Drawing.Point(3, 2);
        this.colorPickerButtonLinear.Name = "colorPickerButtonLinear";
        this.colorPickerButtonLinear.ReadOnly = true;
        this.colorPickerButtonLinear.Size = new System.Drawing.Size(36, 19);
        this.colorPickerButtonLinear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.colorPickerButtonLinear.TabIndex = 5;
        this.colorPickerButtonLinear.Text = "";
        this.colorPickerButtonLinear.Value = 0;
        // 
        // lblLinear
        // 
        this.lblLinear.AutoSize = true;
        // 
        // 
        // 
        this.lblLinear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblLinear.Location = new System.Drawing.Point(3, 37);
        this.lblLinear.Name = "lblLinear";
        this.lblLinear.Size = new System.Drawing.Size(38, 15);
        this.lblLinear.TabIndex = 5;
        this.lblLinear.Text = "Linear:";
        // 
        // lblRadial
        // 
        this.lblRadial.AutoSize = true;
        // 
        // 
        // 
        this.lblRadial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblRadial.Location = new System.Drawing.Point(3, 87);
        this.lblRadial.Name = "lblRadial";
        this.lblRadial.Size = new System.Drawing.Size(36, 15);
        this.lblRadial.TabIndex = 7;
        this.lblRadial.Text = "Arc:";
        // 
        // lblAngular
        // 
        this.lblAngular.AutoSize = true;
        // 
        // 
        // 
        this.lblAngular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblAngular.Location = new System.Drawing.Point(3, 62);
        this.lblAngular.Name = "lblAngular";
        this.lblAngular.Size = new System.Drawing.Size(48, 15);
        this.lblAngular.TabIndex = 6;
        this.lblAngular.Text = "Angular:";
        // 
        // panelEx1
        // 
        this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
        this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.panelEx1.Controls.Add(this.groupPanelAdvanced);
        this.panelEx1.Controls.Add(this.unitPicker);
        this.panelEx1.Controls.Add(this.groupPanelColors);
        this.panelEx1.Controls.Add(this.groupPanelPrecision);
        this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
        this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelEx1.ImeMode = System.Windows.Forms.ImeMode.On;
        this.panelEx1.Location = new System.Drawing.Point(0, 0);
        this.panelEx1.Name = "panelEx1";
        this.panelEx1.Size = new System.Drawing.Size(482, 293);
        // 
        // 
        // 
        this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.panelEx1.Style.GradientAngle = 90;
        this.panelEx1.TabIndex = 7;
        this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
        // 
        // groupPanelAdvanced
        // 
        this.groupPanelAdvanced.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.groupPanelAdvanced.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanelAdvanced.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanelAdvanced.Controls.Add(this.checkBoxShowPlanes);
        this.groupPanelAdvanced.Controls.Add(this.labelShowPlanes);
        this.groupPanelAdvanced.Controls.Add(this.checkBoxXYZ);
        this.groupPanelAdvanced.Controls.Add(this.labelXYZ);
        this.groupPanelAdvanced.Controls.Add(this.labelLocationSnap);
        this.groupPanelAdvanced.Controls.Add(this.checkBoxDisplayLocationSnap);
        this.groupPanelAdvanced.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanelAdvanced.Location = new System.Drawing.Point(5, 170);
        this.groupPanelAdvanced.Name = "groupPanelAdvanced";
        this.groupPanelAdvanced.Size = new System.Drawing.Size(262, 106);
        // 
        // 
        // 
        this.groupPanelAdvanced.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.groupPanelAdvanced.Style.BackColorGradientAngle = 90;
        this.groupPanelAdvanced.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.groupPanelAdvanced.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelAdvanced.Style.BorderBottomWidth = 1;
        this.groupPanelAdvanced.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.groupPanelAdvanced.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelAdvanced.Style.BorderLeftWidth = 1;
        this.groupPanelAdvanced.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelAdvanced.Style.BorderRightWidth = 1;
        this.groupPanelAdvanced.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanelAdvanced.Style.BorderTopWidth = 1;
        this.groupPanelAdvanced.Style.CornerDiameter = 4;
        this.groupPanelAdvanced.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanelAdvanced.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanelAdvanced.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.groupPanelAdvanced.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        // 
        // 
        // 
        this.groupPanelAdvanced.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        // 
        // 
        // 
        this.groupPanelAdvanced.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanelAdvanced.TabIndex = 21;
        this.groupPanelAdvanced.Text = "Advanced";
        // 
        // checkBoxShowPlanes
        // 
        // 
        // 
        // 
        this.checkBoxShowPlanes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.checkBoxShowPlanes.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDimensioningOptions, "ShowPlanes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxShowPlanes.Location = new System.Drawing.Point(238, 57);
        this.checkBoxShowPlanes.Name = "checkBoxShowPlanes";
        this.checkBoxShowPlanes.Size = new System.Drawing.Size(15, 23);
        this.checkBoxShowPlanes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.checkBoxShowPlanes.TabIndex = 22;
        // 
        // labelShowPlanes
        // 
        // 
        // 
        // 
        this.labelShowPlanes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelShowPlanes.Location = new System.Drawing.Point(3, 57);
        this.labelShowPlanes.Name = "labelShowPlanes";
        this.labelShowPlanes.Size = new System.Drawing.Size(75, 23);
        this.labelShowPlanes.TabIndex = 22;
        this.labelShowPlanes.Text = "Show planes:";
        // 
        // labelLocationSnap
        // 
        // 
        // 
        // 
        this.labelLocationSnap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelLocationSnap.Location = new System.Drawing.Point(3, 3);
        this.labelLocationSnap.Name = "labelLocationSnap";
        this.labelLocationSnap.Size = new System.Drawing.Size(148, 23);
        this.labelLocationSnap.TabIndex = 16;
        this.labelLocationSnap.Text = "Display current snap point:";
        // 
        // checkBoxDisplayLocationSnap
        // 
        // 
        // 
        // 
        this.checkBoxDisplayLocationSnap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.checkBoxDisplayLocationSnap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsDimensioningOptions, "DisplayPoint", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxDisplayLocationSnap.Location = new System.Drawing.Point(238, 3);
        this.checkBoxDisplayLocationSnap.Name = "checkBoxDisplayLocationSnap";
        this.checkBoxDisplayLocationSnap.Size = new System.Drawing.Size(20, 23);
        this.checkBoxDisplayLocationSnap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.checkBoxDisplayLocationSnap.TabIndex = 6;
        // 
        // DimensioningOptions
        // 
        this.Controls.Add(this.panelEx1);
        this.Name = "DimensioningOptions";
        this.Size = new System.Drawing.Size(482, 293);
        ((System.ComponentModel.ISupportInitialize)(this.bsDimensioningOptions)).EndInit();
        this.groupPanelPrecision.ResumeLayout(false);
        this.groupPanelPrecision.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.integerInputRadial)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.integerInputAngular)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.integerInputLinear)).EndInit();
        this.groupPanelColors.ResumeLayout(false);
        this.groupPanelColors.PerformLayout();
        this.groupPanel2.ResumeLayout(false);
        this.groupPanel1.ResumeLayout(false);
        this.panelEx1.ResumeLayout(false);
        this.groupPanelAdvanced.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
    public UnitPicker unitPicker;
    internal BindingSource bsDimensioningOptions;
    internal DevComponents.DotNetBar.Controls.GroupPanel groupPanelPrecision;
    internal SpIntegerInput integerInputRadial;
    internal SpIntegerInput integerInputAngular;
    internal SpIntegerInput integerInputLinear;
    internal DevComponents.DotNetBar.LabelX labelX1;
    internal DevComponents.DotNetBar.LabelX labelX3;
    internal DevComponents.DotNetBar.LabelX labelX2;
    internal DevComponents.DotNetBar.Controls.GroupPanel groupPanelColors;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    internal DevComponents.DotNetBar.LabelX lblLinear;
    internal DevComponents.DotNetBar.LabelX lblRadial;
    internal DevComponents.DotNetBar.LabelX lblAngular;
    private DevComponents.DotNetBar.PanelEx panelEx1;
    internal SpColorPicker colorPickerButtonLinear;
    internal SpColorPicker colorPickerButtonRadialDark;
    internal SpColorPicker colorPickerButtonAngularDark;
    internal SpColorPicker colorPickerButtonLinearDark;
    internal SpColorPicker colorPickerRadial;
    internal SpColorPicker colorPickerButtonAngular;
    internal DevComponents.DotNetBar.LabelX labelXYZ;
    internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXYZ;
    internal DevComponents.DotNetBar.LabelX labelLocationSnap;
    internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxDisplayLocationSnap;
    internal DevComponents.DotNetBar.Controls.GroupPanel groupPanelAdvanced;
    public DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowPlanes;
    public DevComponents.DotNetBar.LabelX labelShowPlanes;
}
