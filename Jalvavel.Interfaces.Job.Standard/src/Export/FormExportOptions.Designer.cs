namespace Jalvavel.Interfaces.Job.Standard.Export
{
public class FormExportOptions : global::Jalvavel.Forms.Data.Link.FormBaseExportOptions
{
  #region Fields

  private global::System.ComponentModel.IContainer components;

  internal global::ElnoRa.UnitPicker upImportUnit;
  private global::DevComponents.DotNetBar.LabelX lblEncoding;
  private global::DevComponents.DotNetBar.LabelX lblCSVSeparator;
  internal global::ElnoRa.SpComboBox cbFormat;
  internal global::ElnoRa.SPTextBox tbCSVSeparator;

  internal global::System.Windows.Forms.BindingSource bsOptions;

  private global::DevComponents.DotNetBar.PanelEx pnlTabs;
  private global::DevComponents.DotNetBar.PanelEx pnlGeneral;
  internal global::DevComponents.DotNetBar.Controls.GroupPanel grpBarColumnIndex;

  internal global::ElnoRa.SpIntegerInput iiPart;
  private global::DevComponents.DotNetBar.LabelX lblPart;

  internal global::ElnoRa.SpIntegerInput iiAssembly;
  private global::DevComponents.DotNetBar.LabelX lblAssembly;

  internal global::ElnoRa.SpIntegerInput iiDrawing;
  private global::DevComponents.DotNetBar.LabelX lblDrawing;

  internal global::ElnoRa.SpIntegerInput iiProject;
  private global::DevComponents.DotNetBar.LabelX lblProject;

  internal global::ElnoRa.SpIntegerInput iiRemnant;
  private global::DevComponents.DotNetBar.LabelX lblRemnant;

  internal global::ElnoRa.SpIntegerInput iiBarQuantity;
  private global::DevComponents.DotNetBar.LabelX lblBarQuantity;

  internal global::ElnoRa.SpIntegerInput iiNestedQuantity;
  private global::DevComponents.DotNetBar.LabelX lblNestedQuantity;

  internal global::ElnoRa.SpIntegerInput iiPartLength;
  private global::DevComponents.DotNetBar.LabelX lblPartLength;

  internal global::ElnoRa.SpIntegerInput iiBarLength;
  private global::DevComponents.DotNetBar.LabelX lblBarLength;

  private global::DevComponents.DotNetBar.LabelX lblMaterial;
  internal global::ElnoRa.SpIntegerInput iiMaterial;

  private global::DevComponents.DotNetBar.LabelX lblProfile;

  private global::DevComponents.DotNetBar.LabelX lblBarNumber;
  internal global::ElnoRa.SpIntegerInput iiMefName;

  private global::DevComponents.DotNetBar.LabelX lblNestingNumber;
  internal global::ElnoRa.SpIntegerInput iiNestingNumber;

  private global::DevComponents.DotNetBar.LabelX lblMefName;

  internal global::ElnoRa.SpIntegerInput iiBarNumber;

  internal global::ElnoRa.SpIntegerInput iiProfile;

  internal global::DevComponents.DotNetBar.TabStrip tsPrincipal;

  internal global::DevComponents.DotNetBar.TabItem tiGeneral;
  private global::DevComponents.DotNetBar.LabelX lblExportMode;
  internal global::ElnoRa.SpComboBox cbExportMode;

  internal global::ElnoRa.SpIntegerInput iiComment2;
  private global::DevComponents.DotNetBar.LabelX lblComment2;

  internal global::ElnoRa.SpIntegerInput iiComment1;
  private global::DevComponents.DotNetBar.LabelX lblComment1;

  internal global::System.Windows.Forms.ToolTip toolTipMgr;

  private global::DevComponents.DotNetBar.PanelEx pnlExportProperties;
  private global::DevComponents.DotNetBar.Controls.GroupPanel grpStockColumnIndex;

  internal global::ElnoRa.SpIntegerInput iiStockCtl;

  internal global::ElnoRa.SpIntegerInput iiStockCmt2;
  private global::DevComponents.DotNetBar.LabelX lblStockCmt2;

  internal global::ElnoRa.SpIntegerInput iiStockCmt1;
  private global::DevComponents.DotNetBar.LabelX lblStockCmt1;

  internal global::ElnoRa.SpIntegerInput iiStockCst;
  private global::DevComponents.DotNetBar.LabelX lblStockCst;

  internal global::ElnoRa.SpIntegerInput iiStockStr;
  private global::DevComponents.DotNetBar.LabelX lblStockStr;

  internal global::ElnoRa.SpIntegerInput iiStockLoc;
  private global::DevComponents.DotNetBar.LabelX lblStockLoc;

  private global::DevComponents.DotNetBar.LabelX lblStockCtl;

  internal global::ElnoRa.SpIntegerInput iiStockType;
  private global::DevComponents.DotNetBar.LabelX lblStockType;

  internal global::ElnoRa.SpIntegerInput iiStockWidth;
  private global::DevComponents.DotNetBar.LabelX lblStockWidth;

  private global::DevComponents.DotNetBar.TabItem tiExportProperties;

  internal global::ElnoRa.SpIntegerInput iiContract;
  private global::DevComponents.DotNetBar.LabelX lblContract;

  internal global::ElnoRa.SpIntegerInput iiStockProject;
  private global::DevComponents.DotNetBar.LabelX labelX1;

  private global::ElnoRa.SpIntegerInput iiPrintLabelM;
  private global::DevComponents.DotNetBar.LabelX labelX8;

  private global::ElnoRa.SpIntegerInput iiLabelCountPerM;
  private global::DevComponents.DotNetBar.LabelX labelX7;

  private global::ElnoRa.SpIntegerInput iiPrintLabelP;
  private global::DevComponents.DotNetBar.LabelX labelX6;

  private global::ElnoRa.SpIntegerInput iiStockSupply;
  private global::DevComponents.DotNetBar.LabelX labelX5;

  internal global::ElnoRa.SpIntegerInput iisSourceProject;
  private global::DevComponents.DotNetBar.LabelX labelX3;

  internal global::ElnoRa.SpIntegerInput iiSourcePart;
  private global::DevComponents.DotNetBar.LabelX labelX2;

  internal global::ElnoRa.SpIntegerInput iiPartBarCode;
  private global::DevComponents.DotNetBar.LabelX lblCodeBarre;

  internal global::ElnoRa.RadioButtonPanel rbpEncoding;
  internal global::DevComponents.DotNetBar.Controls.CheckBoxX rbUTF8NoBom;
  internal global::DevComponents.DotNetBar.Controls.CheckBoxX rbUTF_Eight;
  internal global::DevComponents.DotNetBar.Controls.CheckBoxX rbUnicode;
  #endregion Fields

  #region Constructors (1)

  public FormExportOptions()
  {
    InitializeComponent();
  }

  #endregion Constructors

  #region Methods (2)

  // Protected Methods (1) 

  protected override void Dispose(bool disposing)
  {
    if (disposing && (this.components != null))
    {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  // Private Methods (1) 

  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    this.bsOptions = new global::System.Windows.Forms.BindingSource(this.components);
    this.lblExportMode = new global::DevComponents.DotNetBar.LabelX();
    this.cbExportMode = new global::ElnoRa.SpComboBox();
    this.pnlTabs = new global::DevComponents.DotNetBar.PanelEx();
    this.pnlExportProperties = new global::DevComponents.DotNetBar.PanelEx();
    this.grpStockColumnIndex = new global::DevComponents.DotNetBar.Controls.GroupPanel();
    this.iiPrintLabelM = new global::ElnoRa.SpIntegerInput();
    this.labelX8 = new global::DevComponents.DotNetBar.LabelX();
    this.iiLabelCountPerM = new global::ElnoRa.SpIntegerInput();
    this.labelX7 = new global::DevComponents.DotNetBar.LabelX();
    this.iiPrintLabelP = new global::ElnoRa.SpIntegerInput();
    this.labelX6 = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockSupply = new global::ElnoRa.SpIntegerInput();
    this.labelX5 = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockProject = new global::ElnoRa.SpIntegerInput();
    this.labelX1 = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockCtl = new global::ElnoRa.SpIntegerInput();
    this.iiStockCmt2 = new global::ElnoRa.SpIntegerInput();
    this.lblStockCmt2 = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockCmt1 = new global::ElnoRa.SpIntegerInput();
    this.lblStockCmt1 = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockCst = new global::ElnoRa.SpIntegerInput();
    this.lblStockCst = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockStr = new global::ElnoRa.SpIntegerInput();
    this.lblStockStr = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockLoc = new global::ElnoRa.SpIntegerInput();
    this.lblStockLoc = new global::DevComponents.DotNetBar.LabelX();
    this.lblStockCtl = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockType = new global::ElnoRa.SpIntegerInput();
    this.lblStockType = new global::DevComponents.DotNetBar.LabelX();
    this.iiStockWidth = new global::ElnoRa.SpIntegerInput();
    this.lblStockWidth = new global::DevComponents.DotNetBar.LabelX();
    this.pnlGeneral = new global::DevComponents.DotNetBar.PanelEx();
    this.grpBarColumnIndex = new global::DevComponents.DotNetBar.Controls.GroupPanel();
    this.iiPartBarCode = new global::ElnoRa.SpIntegerInput();
    this.lblCodeBarre = new global::DevComponents.DotNetBar.LabelX();
    this.iisSourceProject = new global::ElnoRa.SpIntegerInput();
    this.labelX3 = new global::DevComponents.DotNetBar.LabelX();
    this.iiSourcePart = new global::ElnoRa.SpIntegerInput();
    this.labelX2 = new global::DevComponents.DotNetBar.LabelX();
    this.iiContract = new global::ElnoRa.SpIntegerInput();
    this.lblContract = new global::DevComponents.DotNetBar.LabelX();
    this.iiComment2 = new global::ElnoRa.SpIntegerInput();
    this.lblComment2 = new global::DevComponents.DotNetBar.LabelX();
    this.iiComment1 = new global::ElnoRa.SpIntegerInput();
    this.lblComment1 = new global::DevComponents.DotNetBar.LabelX();
    this.iiPart = new global::ElnoRa.SpIntegerInput();
    this.lblPart = new global::DevComponents.DotNetBar.LabelX();
    this.iiAssembly = new global::ElnoRa.SpIntegerInput();
    this.lblAssembly = new global::DevComponents.DotNetBar.LabelX();
    this.iiDrawing = new global::ElnoRa.SpIntegerInput();
    this.lblDrawing = new global::DevComponents.DotNetBar.LabelX();
    this.iiProject = new global::ElnoRa.SpIntegerInput();
    this.lblProject = new global::DevComponents.DotNetBar.LabelX();
    this.iiRemnant = new global::ElnoRa.SpIntegerInput();
    this.lblRemnant = new global::DevComponents.DotNetBar.LabelX();
    this.iiBarQuantity = new global::ElnoRa.SpIntegerInput();
    this.lblBarQuantity = new global::DevComponents.DotNetBar.LabelX();
    this.iiNestedQuantity = new global::ElnoRa.SpIntegerInput();
    this.lblNestedQuantity = new global::DevComponents.DotNetBar.LabelX();
    this.iiPartLength = new global::ElnoRa.SpIntegerInput();
    this.lblPartLength = new global::DevComponents.DotNetBar.LabelX();
    this.iiBarLength = new global::ElnoRa.SpIntegerInput();
    this.lblBarLength = new global::DevComponents.DotNetBar.LabelX();
    this.lblMaterial = new global::DevComponents.DotNetBar.LabelX();
    this.iiMaterial = new global::ElnoRa.SpIntegerInput();
    this.lblProfile = new global::DevComponents.DotNetBar.LabelX();
    this.lblBarNumber = new global::DevComponents.DotNetBar.LabelX();
    this.iiMefName = new global::ElnoRa.SpIntegerInput();
    this.lblNestingNumber = new global::DevComponents.DotNetBar.LabelX();
    this.iiNestingNumber = new global::ElnoRa.SpIntegerInput();
    this.lblMefName = new global::DevComponents.DotNetBar.LabelX();
    this.iiBarNumber = new global::ElnoRa.SpIntegerInput();
    this.iiProfile = new global::ElnoRa.SpIntegerInput();
    this.tsPrincipal = new global::DevComponents.DotNetBar.TabStrip();
    this.tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);
    this.tiExportProperties = new global::DevComponents.DotNetBar.TabItem(this.components);
    this.lblCSVSeparator = new global::DevComponents.DotNetBar.LabelX();
    this.tbCSVSeparator = new global::ElnoRa.SPTextBox();
    this.lblEncoding = new global::DevComponents.DotNetBar.LabelX();
    this.cbFormat = new global::ElnoRa.SpComboBox();
    this.upImportUnit = new global::ElnoRa.UnitPicker();
    this.toolTipMgr = new global::System.Windows.Forms.ToolTip(this.components);
    this.rbpEncoding = new global::ElnoRa.RadioButtonPanel();
    this.rbUTF8NoBom = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
    this.rbUTF_Eight = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
    this.rbUnicode = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
    ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
    this.pnlPrincipal.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
    this.pnlTabs.SuspendLayout();
    this.pnlExportProperties.SuspendLayout();
    this.grpStockColumnIndex.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.iiPrintLabelM)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiLabelCountPerM)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiPrintLabelP)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockSupply)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockProject)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCtl)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCmt2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCmt1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCst)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockStr)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockLoc)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockType)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockWidth)).BeginInit();
    this.pnlGeneral.SuspendLayout();
    this.grpBarColumnIndex.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.iiPartBarCode)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iisSourceProject)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiSourcePart)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiContract)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiComment2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiComment1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiPart)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiProject)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiRemnant)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiBarQuantity)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiNestedQuantity)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiPartLength)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiBarLength)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiMaterial)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiMefName)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiNestingNumber)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiBarNumber)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).BeginInit();
    this.rbpEncoding.SuspendLayout();
    this.SuspendLayout();
    // stateBar
    this.stateBar.Location = new global::System.Drawing.Point(0, 445);
    this.stateBar.Size = new global::System.Drawing.Size(675, 42);
    // pnlPrincipal
    this.pnlPrincipal.Controls.Add(this.rbpEncoding);
    this.pnlPrincipal.Controls.Add(this.lblExportMode);
    this.pnlPrincipal.Controls.Add(this.cbExportMode);
    this.pnlPrincipal.Controls.Add(this.pnlTabs);
    this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
    this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
    this.pnlPrincipal.Controls.Add(this.lblEncoding);
    this.pnlPrincipal.Controls.Add(this.cbFormat);
    this.pnlPrincipal.Controls.Add(this.upImportUnit);
    this.pnlPrincipal.Size = new System.Drawing.Size(675, 445);
    this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
    this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
    this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right)
          | global::DevComponents.DotNetBar.eBorderSide.Top)));
    this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.pnlPrincipal.Style.GradientAngle = 90;
    this.pnlPrincipal.TabIndex = 0;
    // eb
    this.lblExportMode.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblExportMode.Location = new global::System.Drawing.Point(30, 13);
    this.lblExportMode.Name = "eb";
    this.lblExportMode.Size = new global::System.Drawing.Size(100, 23);
    this.lblExportMode.TabIndex = 2;
    this.lblExportMode.Text = "Format";
    // cbExportMode
    this.cbExportMode.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
    this.cbExportMode.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cbExportMode.FormattingEnabled = true;
    this.cbExportMode.ItemHeight = 14;
    this.cbExportMode.Location = new global::System.Drawing.Point(145, 14);
    this.cbExportMode.Name = "cbExportMode";
    this.cbExportMode.Size = new global::System.Drawing.Size(130, 20);
    this.cbExportMode.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.cbExportMode.TabIndex = 0;
    // panelEx4
    this.pnlTabs.CanvasColor = global::System.Drawing.SystemColors.Control;
    this.pnlTabs.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.pnlTabs.Controls.Add(this.pnlExportProperties);
    this.pnlTabs.Controls.Add(this.pnlGeneral);
    this.pnlTabs.Controls.Add(this.tsPrincipal);
    this.pnlTabs.DisabledBackColor = global::System.Drawing.Color.Empty;
    this.pnlTabs.Location = new global::System.Drawing.Point(13, 133);
    this.pnlTabs.Name = "panelEx4";
    this.pnlTabs.Size = new global::System.Drawing.Size(650, 303);
    this.pnlTabs.Style.Alignment = global::System.Drawing.StringAlignment.Center;
    this.pnlTabs.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.pnlTabs.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.pnlTabs.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.pnlTabs.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.pnlTabs.Style.GradientAngle = 90;
    this.pnlTabs.TabIndex = 11;
    // panelEx1
    this.pnlExportProperties.CanvasColor = global::System.Drawing.SystemColors.Control;
    this.pnlExportProperties.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.pnlExportProperties.Controls.Add(this.grpStockColumnIndex);
    this.pnlExportProperties.DisabledBackColor = global::System.Drawing.Color.Empty;
    this.pnlExportProperties.Dock = global::System.Windows.Forms.DockStyle.Fill;
    this.pnlExportProperties.Location = new global::System.Drawing.Point(0, 22);
    this.pnlExportProperties.Name = "panelEx1";
    this.pnlExportProperties.Size = new global::System.Drawing.Size(650, 281);
    this.pnlExportProperties.Style.Alignment = global::System.Drawing.StringAlignment.Center;
    this.pnlExportProperties.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.pnlExportProperties.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.pnlExportProperties.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
    this.pnlExportProperties.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.pnlExportProperties.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.pnlExportProperties.Style.GradientAngle = 90;
    this.pnlExportProperties.TabIndex = 9;
    // groupPanelExport
    this.grpStockColumnIndex.CanvasColor = global::System.Drawing.SystemColors.Control;
    this.grpStockColumnIndex.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.grpStockColumnIndex.Controls.Add(this.iiPrintLabelM);
    this.grpStockColumnIndex.Controls.Add(this.labelX8);
    this.grpStockColumnIndex.Controls.Add(this.iiLabelCountPerM);
    this.grpStockColumnIndex.Controls.Add(this.labelX7);
    this.grpStockColumnIndex.Controls.Add(this.iiPrintLabelP);
    this.grpStockColumnIndex.Controls.Add(this.labelX6);
    this.grpStockColumnIndex.Controls.Add(this.iiStockSupply);
    this.grpStockColumnIndex.Controls.Add(this.labelX5);
    this.grpStockColumnIndex.Controls.Add(this.iiStockProject);
    this.grpStockColumnIndex.Controls.Add(this.labelX1);
    this.grpStockColumnIndex.Controls.Add(this.iiStockCtl);
    this.grpStockColumnIndex.Controls.Add(this.iiStockCmt2);
    this.grpStockColumnIndex.Controls.Add(this.lblStockCmt2);
    this.grpStockColumnIndex.Controls.Add(this.iiStockCmt1);
    this.grpStockColumnIndex.Controls.Add(this.lblStockCmt1);
    this.grpStockColumnIndex.Controls.Add(this.iiStockCst);
    this.grpStockColumnIndex.Controls.Add(this.lblStockCst);
    this.grpStockColumnIndex.Controls.Add(this.iiStockStr);
    this.grpStockColumnIndex.Controls.Add(this.lblStockStr);
    this.grpStockColumnIndex.Controls.Add(this.iiStockLoc);
    this.grpStockColumnIndex.Controls.Add(this.lblStockLoc);
    this.grpStockColumnIndex.Controls.Add(this.lblStockCtl);
    this.grpStockColumnIndex.Controls.Add(this.iiStockType);
    this.grpStockColumnIndex.Controls.Add(this.lblStockType);
    this.grpStockColumnIndex.Controls.Add(this.iiStockWidth);
    this.grpStockColumnIndex.Controls.Add(this.lblStockWidth);
    this.grpStockColumnIndex.DisabledBackColor = global::System.Drawing.Color.Empty;
    this.grpStockColumnIndex.Location = new global::System.Drawing.Point(20, 20);
    this.grpStockColumnIndex.Name = "groupPanelExport";
    this.grpStockColumnIndex.Size = new global::System.Drawing.Size(611, 217);
    this.grpStockColumnIndex.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.grpStockColumnIndex.Style.BackColorGradientAngle = 90;
    this.grpStockColumnIndex.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.grpStockColumnIndex.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpStockColumnIndex.Style.BorderBottomWidth = 1;
    this.grpStockColumnIndex.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.grpStockColumnIndex.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpStockColumnIndex.Style.BorderLeftWidth = 1;
    this.grpStockColumnIndex.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpStockColumnIndex.Style.BorderRightWidth = 1;
    this.grpStockColumnIndex.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpStockColumnIndex.Style.BorderTopWidth = 1;
    this.grpStockColumnIndex.Style.CornerDiameter = 4;
    this.grpStockColumnIndex.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
    this.grpStockColumnIndex.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.grpStockColumnIndex.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.grpStockColumnIndex.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
    this.grpStockColumnIndex.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.grpStockColumnIndex.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.grpStockColumnIndex.TabIndex = 29;
    this.grpStockColumnIndex.Text = "Impression Etiquettes Stock";
    // iioCourant7
    this.iiPrintLabelM.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiPrintLabelM.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiPrintLabelM.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiPrintLabelM.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockCmt3", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiPrintLabelM.Location = new global::System.Drawing.Point(524, 75);
    this.iiPrintLabelM.MinValue = -1;
    this.iiPrintLabelM.Name = "iioCourant7";
    this.iiPrintLabelM.ShowUpDown = true;
    this.iiPrintLabelM.Size = new global::System.Drawing.Size(56, 20);
    this.iiPrintLabelM.TabIndex = 58;
    // labelX8
    this.labelX8.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX8.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX8.Location = new global::System.Drawing.Point(399, 77);
    this.labelX8.Name = "labelX8";
    this.labelX8.Size = new global::System.Drawing.Size(119, 18);
    this.labelX8.TabIndex = 59;
    this.labelX8.Text = "Impression Etiq. M";
    // iioCourant6
    this.iiLabelCountPerM.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiLabelCountPerM.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiLabelCountPerM.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiLabelCountPerM.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockNby", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiLabelCountPerM.Location = new global::System.Drawing.Point(524, 49);
    this.iiLabelCountPerM.MinValue = -1;
    this.iiLabelCountPerM.Name = "iioCourant6";
    this.iiLabelCountPerM.ShowUpDown = true;
    this.iiLabelCountPerM.Size = new global::System.Drawing.Size(56, 20);
    this.iiLabelCountPerM.TabIndex = 56;
    // labelX7
    this.labelX7.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX7.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX7.Location = new global::System.Drawing.Point(399, 51);
    this.labelX7.Name = "labelX7";
    this.labelX7.Size = new global::System.Drawing.Size(119, 18);
    this.labelX7.TabIndex = 57;
    this.labelX7.Text = "Nb Etiq./M.";
    // iioCourant5
    this.iiPrintLabelP.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiPrintLabelP.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiPrintLabelP.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiPrintLabelP.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockComment1", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiPrintLabelP.Location = new global::System.Drawing.Point(524, 23);
    this.iiPrintLabelP.MinValue = -1;
    this.iiPrintLabelP.Name = "iioCourant5";
    this.iiPrintLabelP.ShowUpDown = true;
    this.iiPrintLabelP.Size = new global::System.Drawing.Size(56, 20);
    this.iiPrintLabelP.TabIndex = 54;
    // labelX6
    this.labelX6.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX6.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX6.Location = new global::System.Drawing.Point(399, 25);
    this.labelX6.Name = "labelX6";
    this.labelX6.Size = new global::System.Drawing.Size(119, 18);
    this.labelX6.TabIndex = 55;
    this.labelX6.Text = "Impression Etiq. P";
    // iioCourant4
    this.iiStockSupply.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockSupply.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockSupply.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockSupply.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockCmt2", true));
    this.iiStockSupply.Location = new global::System.Drawing.Point(318, 133);
    this.iiStockSupply.MinValue = -1;
    this.iiStockSupply.Name = "iioCourant4";
    this.iiStockSupply.ShowUpDown = true;
    this.iiStockSupply.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockSupply.TabIndex = 52;
    // labelX5
    this.labelX5.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX5.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX5.Location = new global::System.Drawing.Point(206, 135);
    this.labelX5.Name = "labelX5";
    this.labelX5.Size = new global::System.Drawing.Size(119, 18);
    this.labelX5.TabIndex = 53;
    this.labelX5.Text = "Stock-Appro-Consom.";
    // iioCourant0
    this.iiStockProject.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockProject.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockProject.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockProject", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockProject.Location = new global::System.Drawing.Point(318, 107);
    this.iiStockProject.MinValue = -1;
    this.iiStockProject.Name = "iioCourant0";
    this.iiStockProject.ShowUpDown = true;
    this.iiStockProject.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockProject.TabIndex = 8;
    // labelX1
    this.labelX1.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX1.Location = new global::System.Drawing.Point(206, 109);
    this.labelX1.Name = "labelX1";
    this.labelX1.Size = new global::System.Drawing.Size(100, 18);
    this.labelX1.TabIndex = 18;
    this.labelX1.Text = "Stock - Chantier";
    // iioCourant1
    this.iiStockCtl.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockCtl.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockCtl.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockCtl.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockControl", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockCtl.Location = new global::System.Drawing.Point(122, 80);
    this.iiStockCtl.MinValue = -1;
    this.iiStockCtl.Name = "iioCourant1";
    this.iiStockCtl.ShowUpDown = true;
    this.iiStockCtl.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockCtl.TabIndex = 2;
    // iioCourant3
    this.iiStockCmt2.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockCmt2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockCmt2.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockCmt2.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockComment2", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockCmt2.Location = new global::System.Drawing.Point(318, 80);
    this.iiStockCmt2.MinValue = -1;
    this.iiStockCmt2.Name = "iioCourant3";
    this.iiStockCmt2.ShowUpDown = true;
    this.iiStockCmt2.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockCmt2.TabIndex = 7;
    // labelX11
    this.lblStockCmt2.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockCmt2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockCmt2.Location = new global::System.Drawing.Point(206, 81);
    this.lblStockCmt2.Name = "labelX11";
    this.lblStockCmt2.Size = new global::System.Drawing.Size(101, 18);
    this.lblStockCmt2.TabIndex = 14;
    this.lblStockCmt2.Text = "Commentaire 2";
    // iioCourant2
    this.iiStockCmt1.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockCmt1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockCmt1.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockCmt1.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockComment3", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockCmt1.Location = new global::System.Drawing.Point(318, 52);
    this.iiStockCmt1.MinValue = -1;
    this.iiStockCmt1.Name = "iioCourant2";
    this.iiStockCmt1.ShowUpDown = true;
    this.iiStockCmt1.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockCmt1.TabIndex = 6;
    // labelX9
    this.lblStockCmt1.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockCmt1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockCmt1.Location = new global::System.Drawing.Point(206, 54);
    this.lblStockCmt1.Name = "labelX9";
    this.lblStockCmt1.Size = new global::System.Drawing.Size(101, 18);
    this.lblStockCmt1.TabIndex = 12;
    this.lblStockCmt1.Text = "Commentaire 1";
    // iioCourant4
    this.iiStockCst.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockCst.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockCst.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockCst.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockComment2", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockCst.Location = new global::System.Drawing.Point(318, 25);
    this.iiStockCst.MinValue = -1;
    this.iiStockCst.Name = "iioCourant4";
    this.iiStockCst.ShowUpDown = true;
    this.iiStockCst.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockCst.TabIndex = 5;
    // lblStockCst
    this.lblStockCst.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockCst.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockCst.Location = new global::System.Drawing.Point(206, 27);
    this.lblStockCst.Name = "lblStockCst";
    this.lblStockCst.Size = new global::System.Drawing.Size(101, 18);
    this.lblStockCst.TabIndex = 10;
    this.lblStockCst.Text = "Imp. Etiquettes P.";
    // iioCourant3
    this.iiStockStr.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockStr.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockStr.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockStr.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockStructure", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockStr.Location = new global::System.Drawing.Point(122, 134);
    this.iiStockStr.MinValue = -1;
    this.iiStockStr.Name = "iioCourant3";
    this.iiStockStr.ShowUpDown = true;
    this.iiStockStr.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockStr.TabIndex = 4;
    // labelX4
    this.lblStockStr.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockStr.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockStr.Location = new global::System.Drawing.Point(13, 135);
    this.lblStockStr.Name = "labelX4";
    this.lblStockStr.Size = new global::System.Drawing.Size(101, 18);
    this.lblStockStr.TabIndex = 8;
    this.lblStockStr.Text = "Stock/Modèle";
    // iioCourant2
    this.iiStockLoc.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockLoc.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockLoc.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockLoc.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockLocal", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockLoc.Location = new global::System.Drawing.Point(122, 107);
    this.iiStockLoc.MinValue = -1;
    this.iiStockLoc.Name = "iioCourant2";
    this.iiStockLoc.ShowUpDown = true;
    this.iiStockLoc.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockLoc.TabIndex = 3;
    // lblStockLocal
    this.lblStockLoc.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockLoc.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockLoc.Location = new global::System.Drawing.Point(13, 108);
    this.lblStockLoc.Name = "lblStockLocal";
    this.lblStockLoc.Size = new global::System.Drawing.Size(101, 18);
    this.lblStockLoc.TabIndex = 6;
    this.lblStockLoc.Text = "Emplacement Stock";
    // labelX10
    this.lblStockCtl.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockCtl.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockCtl.Location = new global::System.Drawing.Point(13, 81);
    this.lblStockCtl.Name = "labelX10";
    this.lblStockCtl.Size = new global::System.Drawing.Size(101, 18);
    this.lblStockCtl.TabIndex = 4;
    this.lblStockCtl.Text = "Code Contrôle";
    // iioCourant0
    this.iiStockType.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockType.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockType.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockType.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "StockType", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockType.Location = new global::System.Drawing.Point(122, 53);
    this.iiStockType.MinValue = -1;
    this.iiStockType.Name = "iioCourant0";
    this.iiStockType.ShowUpDown = true;
    this.iiStockType.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockType.TabIndex = 1;
    // lblStockType
    this.lblStockType.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockType.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockType.Location = new global::System.Drawing.Point(13, 54);
    this.lblStockType.Name = "lblStockType";
    this.lblStockType.Size = new global::System.Drawing.Size(90, 18);
    this.lblStockType.TabIndex = 2;
    this.lblStockType.Text = "Type Stock";
    // iioCourant1
    this.iiStockWidth.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiStockWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiStockWidth.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiStockWidth.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "Width", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiStockWidth.Location = new global::System.Drawing.Point(122, 26);
    this.iiStockWidth.MinValue = -1;
    this.iiStockWidth.Name = "iioCourant1";
    this.iiStockWidth.ShowUpDown = true;
    this.iiStockWidth.Size = new global::System.Drawing.Size(56, 20);
    this.iiStockWidth.TabIndex = 0;
    // labelX2
    this.lblStockWidth.BackColor = global::System.Drawing.Color.Transparent;
    this.lblStockWidth.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblStockWidth.Location = new global::System.Drawing.Point(13, 27);
    this.lblStockWidth.Name = "labelX2";
    this.lblStockWidth.Size = new global::System.Drawing.Size(90, 18);
    this.lblStockWidth.TabIndex = 0;
    this.lblStockWidth.Text = "Largeur mm";
    // panelEx3
    this.pnlGeneral.CanvasColor = global::System.Drawing.SystemColors.Control;
    this.pnlGeneral.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.pnlGeneral.Controls.Add(this.grpBarColumnIndex);
    this.pnlGeneral.DisabledBackColor = global::System.Drawing.Color.Empty;
    this.pnlGeneral.Dock = global::System.Windows.Forms.DockStyle.Fill;
    this.pnlGeneral.Location = new global::System.Drawing.Point(0, 22);
    this.pnlGeneral.Name = "panelEx3";
    this.pnlGeneral.Padding = new global::System.Windows.Forms.Padding(20);
    this.pnlGeneral.Size = new global::System.Drawing.Size(650, 281);
    this.pnlGeneral.Style.Alignment = global::System.Drawing.StringAlignment.Center;
    this.pnlGeneral.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.pnlGeneral.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.pnlGeneral.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
    this.pnlGeneral.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.pnlGeneral.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.pnlGeneral.Style.GradientAngle = 90;
    this.pnlGeneral.TabIndex = 0;
    // grpBarColumnIndex
    this.grpBarColumnIndex.CanvasColor = global::System.Drawing.SystemColors.Control;
    this.grpBarColumnIndex.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.grpBarColumnIndex.Controls.Add(this.iiPartBarCode);
    this.grpBarColumnIndex.Controls.Add(this.lblCodeBarre);
    this.grpBarColumnIndex.Controls.Add(this.iisSourceProject);
    this.grpBarColumnIndex.Controls.Add(this.labelX3);
    this.grpBarColumnIndex.Controls.Add(this.iiSourcePart);
    this.grpBarColumnIndex.Controls.Add(this.labelX2);
    this.grpBarColumnIndex.Controls.Add(this.iiContract);
    this.grpBarColumnIndex.Controls.Add(this.lblContract);
    this.grpBarColumnIndex.Controls.Add(this.iiComment2);
    this.grpBarColumnIndex.Controls.Add(this.lblComment2);
    this.grpBarColumnIndex.Controls.Add(this.iiComment1);
    this.grpBarColumnIndex.Controls.Add(this.lblComment1);
    this.grpBarColumnIndex.Controls.Add(this.iiPart);
    this.grpBarColumnIndex.Controls.Add(this.lblPart);
    this.grpBarColumnIndex.Controls.Add(this.iiAssembly);
    this.grpBarColumnIndex.Controls.Add(this.lblAssembly);
    this.grpBarColumnIndex.Controls.Add(this.iiDrawing);
    this.grpBarColumnIndex.Controls.Add(this.lblDrawing);
    this.grpBarColumnIndex.Controls.Add(this.iiProject);
    this.grpBarColumnIndex.Controls.Add(this.lblProject);
    this.grpBarColumnIndex.Controls.Add(this.iiRemnant);
    this.grpBarColumnIndex.Controls.Add(this.lblRemnant);
    this.grpBarColumnIndex.Controls.Add(this.iiBarQuantity);
    this.grpBarColumnIndex.Controls.Add(this.lblBarQuantity);
    this.grpBarColumnIndex.Controls.Add(this.iiNestedQuantity);
    this.grpBarColumnIndex.Controls.Add(this.lblNestedQuantity);
    this.grpBarColumnIndex.Controls.Add(this.iiPartLength);
    this.grpBarColumnIndex.Controls.Add(this.lblPartLength);
    this.grpBarColumnIndex.Controls.Add(this.iiBarLength);
    this.grpBarColumnIndex.Controls.Add(this.lblBarLength);
    this.grpBarColumnIndex.Controls.Add(this.lblMaterial);
    this.grpBarColumnIndex.Controls.Add(this.iiMaterial);
    this.grpBarColumnIndex.Controls.Add(this.lblProfile);
    this.grpBarColumnIndex.Controls.Add(this.lblBarNumber);
    this.grpBarColumnIndex.Controls.Add(this.iiMefName);
    this.grpBarColumnIndex.Controls.Add(this.lblNestingNumber);
    this.grpBarColumnIndex.Controls.Add(this.iiNestingNumber);
    this.grpBarColumnIndex.Controls.Add(this.lblMefName);
    this.grpBarColumnIndex.Controls.Add(this.iiBarNumber);
    this.grpBarColumnIndex.Controls.Add(this.iiProfile);
    this.grpBarColumnIndex.DisabledBackColor = global::System.Drawing.Color.Empty;
    this.grpBarColumnIndex.Location = new global::System.Drawing.Point(20, 20);
    this.grpBarColumnIndex.Name = global::ResourceStringTable.GetString(35947);
    this.grpBarColumnIndex.Size = new global::System.Drawing.Size(611, 238);
    this.grpBarColumnIndex.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.grpBarColumnIndex.Style.BackColorGradientAngle = 90;
    this.grpBarColumnIndex.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.grpBarColumnIndex.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpBarColumnIndex.Style.BorderBottomWidth = 1;
    this.grpBarColumnIndex.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.grpBarColumnIndex.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpBarColumnIndex.Style.BorderLeftWidth = 1;
    this.grpBarColumnIndex.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpBarColumnIndex.Style.BorderRightWidth = 1;
    this.grpBarColumnIndex.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.grpBarColumnIndex.Style.BorderTopWidth = 1;
    this.grpBarColumnIndex.Style.CornerDiameter = 4;
    this.grpBarColumnIndex.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
    this.grpBarColumnIndex.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.grpBarColumnIndex.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.grpBarColumnIndex.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
    this.grpBarColumnIndex.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.grpBarColumnIndex.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.grpBarColumnIndex.TabIndex = 0;
    this.grpBarColumnIndex.Text = "Impression Etiquettes Stock";
    // iio8
    this.iiPartBarCode.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiPartBarCode.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiPartBarCode.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiPartBarCode.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "PartBarCodeIndex", true));
    this.iiPartBarCode.Location = new global::System.Drawing.Point(522, 163);
    this.iiPartBarCode.MinValue = -1;
    this.iiPartBarCode.Name = "iio8";
    this.iiPartBarCode.ShowUpDown = true;
    this.iiPartBarCode.Size = new global::System.Drawing.Size(56, 20);
    this.iiPartBarCode.TabIndex = 39;
    // lblCodeBarre
    this.lblCodeBarre.BackColor = global::System.Drawing.Color.Transparent;
    this.lblCodeBarre.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblCodeBarre.Location = new global::System.Drawing.Point(411, 164);
    this.lblCodeBarre.Name = "lblCodeBarre";
    this.lblCodeBarre.Size = new global::System.Drawing.Size(100, 18);
    this.lblCodeBarre.TabIndex = 38;
    this.lblCodeBarre.Text = "Code barre Pièce index";
    // iioCourant6
    this.iisSourceProject.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iisSourceProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iisSourceProject.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iisSourceProject.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "SourceProject", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iisSourceProject.Location = new global::System.Drawing.Point(522, 134);
    this.iisSourceProject.MinValue = -1;
    this.iisSourceProject.Name = "iioCourant6";
    this.iisSourceProject.ShowUpDown = true;
    this.iisSourceProject.Size = new global::System.Drawing.Size(56, 20);
    this.iisSourceProject.TabIndex = 37;
    // labelX3
    this.labelX3.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX3.Location = new global::System.Drawing.Point(411, 135);
    this.labelX3.Name = "labelX3";
    this.labelX3.Size = new global::System.Drawing.Size(100, 18);
    this.labelX3.TabIndex = 36;
    this.labelX3.Text = "Contrat temasPDF";
    // Sourcepartleftbar
    this.iiSourcePart.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiSourcePart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiSourcePart.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiSourcePart.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "SourcePart", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiSourcePart.Location = new global::System.Drawing.Point(522, 106);
    this.iiSourcePart.MinValue = -1;
    this.iiSourcePart.Name = "Sourcepartleftbar";
    this.iiSourcePart.ShowUpDown = true;
    this.iiSourcePart.Size = new global::System.Drawing.Size(56, 20);
    this.iiSourcePart.TabIndex = 35;
    // labelX2
    this.labelX2.BackColor = global::System.Drawing.Color.Transparent;
    this.labelX2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.labelX2.Location = new global::System.Drawing.Point(411, 107);
    this.labelX2.Name = "labelX2";
    this.labelX2.Size = new global::System.Drawing.Size(100, 18);
    this.labelX2.TabIndex = 34;
    this.labelX2.Text = "Source Pièce index";
    // Contractindex
    this.iiContract.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiContract.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiContract.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiContract.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "ContractIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiContract.Location = new global::System.Drawing.Point(522, 77);
    this.iiContract.MinValue = -1;
    this.iiContract.Name = "Contractindex";
    this.iiContract.ShowUpDown = true;
    this.iiContract.Size = new global::System.Drawing.Size(56, 20);
    this.iiContract.TabIndex = 33;
    // lblContract
    this.lblContract.BackColor = global::System.Drawing.Color.Transparent;
    this.lblContract.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblContract.Location = new global::System.Drawing.Point(411, 78);
    this.lblContract.Name = "lblContract";
    this.lblContract.Size = new global::System.Drawing.Size(100, 18);
    this.lblContract.TabIndex = 32;
    this.lblContract.Text = "Contrat index";
    // iioCourant1
    this.iiComment2.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiComment2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiComment2.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiComment2.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "CommentsIndex2", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiComment2.Location = new global::System.Drawing.Point(522, 51);
    this.iiComment2.MinValue = -1;
    this.iiComment2.Name = "iioCourant1";
    this.iiComment2.ShowUpDown = true;
    this.iiComment2.Size = new global::System.Drawing.Size(56, 20);
    this.iiComment2.TabIndex = 31;
    // labelX3
    this.lblComment2.BackColor = global::System.Drawing.Color.Transparent;
    this.lblComment2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblComment2.Location = new global::System.Drawing.Point(411, 52);
    this.lblComment2.Name = "labelX3";
    this.lblComment2.Size = new global::System.Drawing.Size(100, 18);
    this.lblComment2.TabIndex = 30;
    this.lblComment2.Text = "Commentaire 2";
    // iioCourant0
    this.iiComment1.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiComment1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiComment1.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiComment1.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "CommentsIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiComment1.Location = new global::System.Drawing.Point(522, 24);
    this.iiComment1.MinValue = -1;
    this.iiComment1.Name = "iioCourant0";
    this.iiComment1.ShowUpDown = true;
    this.iiComment1.Size = new global::System.Drawing.Size(56, 20);
    this.iiComment1.TabIndex = 29;
    // labelX0
    this.lblComment1.BackColor = global::System.Drawing.Color.Transparent;
    this.lblComment1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblComment1.Location = new global::System.Drawing.Point(411, 25);
    this.lblComment1.Name = "labelX0";
    this.lblComment1.Size = new global::System.Drawing.Size(90, 18);
    this.lblComment1.TabIndex = 28;
    this.lblComment1.Text = "Commentaire 1";
    // iioCourant5
    this.iiPart.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiPart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiPart.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiPart.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "PartIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiPart.Location = new global::System.Drawing.Point(317, 133);
    this.iiPart.MinValue = -1;
    this.iiPart.Name = "iioCourant5";
    this.iiPart.ShowUpDown = true;
    this.iiPart.Size = new global::System.Drawing.Size(56, 20);
    this.iiPart.TabIndex = 23;
    // labelX22
    this.lblPart.BackColor = global::System.Drawing.Color.Transparent;
    this.lblPart.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblPart.Location = new global::System.Drawing.Point(206, 134);
    this.lblPart.Name = "labelX22";
    this.lblPart.Size = new global::System.Drawing.Size(100, 18);
    this.lblPart.TabIndex = 22;
    this.lblPart.Text = "Piece index";
    // assembly
    this.iiAssembly.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiAssembly.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiAssembly.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiAssembly.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "AssemblyIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiAssembly.Location = new global::System.Drawing.Point(317, 106);
    this.iiAssembly.MinValue = -1;
    this.iiAssembly.Name = "assembly";
    this.iiAssembly.ShowUpDown = true;
    this.iiAssembly.Size = new global::System.Drawing.Size(56, 20);
    this.iiAssembly.TabIndex = 21;
    // labelX21
    this.lblAssembly.BackColor = global::System.Drawing.Color.Transparent;
    this.lblAssembly.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblAssembly.Location = new global::System.Drawing.Point(206, 107);
    this.lblAssembly.Name = "labelX21";
    this.lblAssembly.Size = new global::System.Drawing.Size(100, 18);
    this.lblAssembly.TabIndex = 20;
    this.lblAssembly.Text = "Assembly index";
    // drawingindex
    this.iiDrawing.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiDrawing.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiDrawing.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiDrawing.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "DrawingIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiDrawing.Location = new global::System.Drawing.Point(317, 79);
    this.iiDrawing.MinValue = -1;
    this.iiDrawing.Name = "drawingindex";
    this.iiDrawing.ShowUpDown = true;
    this.iiDrawing.Size = new global::System.Drawing.Size(56, 20);
    this.iiDrawing.TabIndex = 19;
    // labelX20
    this.lblDrawing.BackColor = global::System.Drawing.Color.Transparent;
    this.lblDrawing.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblDrawing.Location = new global::System.Drawing.Point(206, 80);
    this.lblDrawing.Name = "labelX20";
    this.lblDrawing.Size = new global::System.Drawing.Size(90, 18);
    this.lblDrawing.TabIndex = 18;
    this.lblDrawing.Text = "Drawing index";
    // projectindex
    this.iiProject.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiProject.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiProject.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "ProjectIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiProject.Location = new global::System.Drawing.Point(317, 52);
    this.iiProject.MinValue = -1;
    this.iiProject.Name = "projectindex";
    this.iiProject.ShowUpDown = true;
    this.iiProject.Size = new global::System.Drawing.Size(56, 20);
    this.iiProject.TabIndex = 17;
    // labelX19
    this.lblProject.BackColor = global::System.Drawing.Color.Transparent;
    this.lblProject.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblProject.Location = new global::System.Drawing.Point(206, 53);
    this.lblProject.Name = "labelX19";
    this.lblProject.Size = new global::System.Drawing.Size(100, 18);
    this.lblProject.TabIndex = 16;
    this.lblProject.Text = "Stock - Chantier";
    // remnantindex
    this.iiRemnant.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiRemnant.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiRemnant.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiRemnant.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "RemnantIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiRemnant.Location = new global::System.Drawing.Point(317, 25);
    this.iiRemnant.MinValue = -1;
    this.iiRemnant.Name = "remnantindex";
    this.iiRemnant.ShowUpDown = true;
    this.iiRemnant.Size = new global::System.Drawing.Size(56, 20);
    this.iiRemnant.TabIndex = 15;
    // labelX18
    this.lblRemnant.BackColor = global::System.Drawing.Color.Transparent;
    this.lblRemnant.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblRemnant.Location = new global::System.Drawing.Point(206, 26);
    this.lblRemnant.Name = "labelX18";
    this.lblRemnant.Size = new global::System.Drawing.Size(100, 18);
    this.lblRemnant.TabIndex = 14;
    this.lblRemnant.Text = "Barre index";
    // ocount
    this.iiBarQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiBarQuantity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiBarQuantity.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiBarQuantity.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "BarQuantityIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiBarQuantity.Location = new global::System.Drawing.Point(122, 187);
    this.iiBarQuantity.MinValue = -1;
    this.iiBarQuantity.Name = "ocount";
    this.iiBarQuantity.ShowUpDown = true;
    this.iiBarQuantity.Size = new global::System.Drawing.Size(56, 20);
    this.iiBarQuantity.TabIndex = 13;
    // labelX11
    this.lblBarQuantity.BackColor = global::System.Drawing.Color.Transparent;
    this.lblBarQuantity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblBarQuantity.Location = new global::System.Drawing.Point(15, 189);
    this.lblBarQuantity.Name = "labelX11";
    this.lblBarQuantity.Size = new global::System.Drawing.Size(90, 18);
    this.lblBarQuantity.TabIndex = 12;
    this.lblBarQuantity.Text = "No ordre de barre";
    // loterindex
    this.iiNestedQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiNestedQuantity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiNestedQuantity.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiNestedQuantity.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "NestedQuantityIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiNestedQuantity.Location = new global::System.Drawing.Point(317, 189);
    this.iiNestedQuantity.MinValue = -1;
    this.iiNestedQuantity.Name = "loterindex";
    this.iiNestedQuantity.ShowUpDown = true;
    this.iiNestedQuantity.Size = new global::System.Drawing.Size(56, 20);
    this.iiNestedQuantity.TabIndex = 27;
    // labelX14
    this.lblNestedQuantity.BackColor = global::System.Drawing.Color.Transparent;
    this.lblNestedQuantity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblNestedQuantity.Location = new global::System.Drawing.Point(206, 190);
    this.lblNestedQuantity.Name = "labelX14";
    this.lblNestedQuantity.Size = new global::System.Drawing.Size(100, 18);
    this.lblNestedQuantity.TabIndex = 26;
    this.lblNestedQuantity.Text = "No ordre loterie";
    // piecesindex
    this.iiPartLength.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiPartLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiPartLength.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiPartLength.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "PartLengthIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiPartLength.Location = new global::System.Drawing.Point(317, 162);
    this.iiPartLength.MinValue = -1;
    this.iiPartLength.Name = "piecesindex";
    this.iiPartLength.ShowUpDown = true;
    this.iiPartLength.Size = new global::System.Drawing.Size(56, 20);
    this.iiPartLength.TabIndex = 25;
    // labelX12
    this.lblPartLength.BackColor = global::System.Drawing.Color.Transparent;
    this.lblPartLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblPartLength.Location = new global::System.Drawing.Point(206, 163);
    this.lblPartLength.Name = "labelX12";
    this.lblPartLength.Size = new global::System.Drawing.Size(90, 18);
    this.lblPartLength.TabIndex = 24;
    this.lblPartLength.Text = "Longueur pièce";
    // lenindex
    this.iiBarLength.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiBarLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiBarLength.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiBarLength.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "BarLengthIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiBarLength.Location = new global::System.Drawing.Point(122, 161);
    this.iiBarLength.MinValue = -1;
    this.iiBarLength.Name = "lenindex";
    this.iiBarLength.ShowUpDown = true;
    this.iiBarLength.Size = new global::System.Drawing.Size(56, 20);
    this.iiBarLength.TabIndex = 11;
    // labelX10
    this.lblBarLength.BackColor = global::System.Drawing.Color.Transparent;
    this.lblBarLength.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblBarLength.Location = new global::System.Drawing.Point(15, 162);
    this.lblBarLength.Name = "labelX10";
    this.lblBarLength.Size = new global::System.Drawing.Size(90, 18);
    this.lblBarLength.TabIndex = 10;
    this.lblBarLength.Text = "Longueur barre";
    // labelX6
    this.lblMaterial.BackColor = global::System.Drawing.Color.Transparent;
    this.lblMaterial.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblMaterial.Location = new global::System.Drawing.Point(15, 135);
    this.lblMaterial.Name = "labelX6";
    this.lblMaterial.Size = new global::System.Drawing.Size(90, 18);
    this.lblMaterial.TabIndex = 8;
    this.lblMaterial.Text = "Matiere";
    // qualityindex
    this.iiMaterial.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiMaterial.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiMaterial.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiMaterial.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "MaterialIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiMaterial.Location = new global::System.Drawing.Point(122, 134);
    this.iiMaterial.MinValue = -1;
    this.iiMaterial.Name = "qualityindex";
    this.iiMaterial.ShowUpDown = true;
    this.iiMaterial.Size = new global::System.Drawing.Size(56, 20);
    this.iiMaterial.TabIndex = 9;
    // labelX5
    this.lblProfile.BackColor = global::System.Drawing.Color.Transparent;
    this.lblProfile.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblProfile.Location = new global::System.Drawing.Point(15, 108);
    this.lblProfile.Name = "labelX5";
    this.lblProfile.Size = new global::System.Drawing.Size(90, 18);
    this.lblProfile.TabIndex = 6;
    this.lblProfile.Text = "Profil";
    // labelX17
    this.lblBarNumber.BackColor = global::System.Drawing.Color.Transparent;
    this.lblBarNumber.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblBarNumber.Location = new global::System.Drawing.Point(15, 81);
    this.lblBarNumber.Name = "labelX17";
    this.lblBarNumber.Size = new global::System.Drawing.Size(90, 18);
    this.lblBarNumber.TabIndex = 4;
    this.lblBarNumber.Text = "No barre";
    // bartotalnum
    this.iiMefName.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiMefName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiMefName.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiMefName.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "BarTotalCountIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiMefName.Location = new global::System.Drawing.Point(122, 26);
    this.iiMefName.MinValue = -1;
    this.iiMefName.Name = "bartotalnum";
    this.iiMefName.ShowUpDown = true;
    this.iiMefName.Size = new global::System.Drawing.Size(56, 20);
    this.iiMefName.TabIndex = 1;
    // labelX16
    this.lblNestingNumber.BackColor = global::System.Drawing.Color.Transparent;
    this.lblNestingNumber.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblNestingNumber.Location = new global::System.Drawing.Point(15, 54);
    this.lblNestingNumber.Name = "labelX16";
    this.lblNestingNumber.Size = new global::System.Drawing.Size(90, 18);
    this.lblNestingNumber.TabIndex = 2;
    this.lblNestingNumber.Text = "No affaire";
    // nestingindex
    this.iiNestingNumber.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiNestingNumber.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiNestingNumber.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiNestingNumber.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "NestingIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiNestingNumber.Location = new global::System.Drawing.Point(122, 53);
    this.iiNestingNumber.MinValue = -1;
    this.iiNestingNumber.Name = "nestingindex";
    this.iiNestingNumber.ShowUpDown = true;
    this.iiNestingNumber.Size = new global::System.Drawing.Size(56, 20);
    this.iiNestingNumber.TabIndex = 3;
    // labelX15
    this.lblMefName.BackColor = global::System.Drawing.Color.Transparent;
    this.lblMefName.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblMefName.Location = new global::System.Drawing.Point(15, 27);
    this.lblMefName.Name = "labelX15";
    this.lblMefName.Size = new global::System.Drawing.Size(100, 18);
    this.lblMefName.TabIndex = 0;
    this.lblMefName.Text = "Nb Barres Total";
    // barnumberindex
    this.iiBarNumber.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiBarNumber.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiBarNumber.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiBarNumber.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "BarNumberIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiBarNumber.Location = new global::System.Drawing.Point(122, 80);
    this.iiBarNumber.MinValue = -1;
    this.iiBarNumber.Name = "barnumberindex";
    this.iiBarNumber.ShowUpDown = true;
    this.iiBarNumber.Size = new global::System.Drawing.Size(56, 20);
    this.iiBarNumber.TabIndex = 5;
    // qualitycolumnindex
    this.iiProfile.BackgroundStyle.Class = "DateTimeInputBackground";
    this.iiProfile.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.iiProfile.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
    this.iiProfile.DataBindings.Add(new global::System.Windows.Forms.Binding("Value", this.bsOptions, "ProfileIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.iiProfile.Location = new global::System.Drawing.Point(122, 107);
    this.iiProfile.MinValue = -1;
    this.iiProfile.Name = "qualitycolumnindex";
    this.iiProfile.ShowUpDown = true;
    this.iiProfile.Size = new global::System.Drawing.Size(56, 20);
    this.iiProfile.TabIndex = 7;
    // tabstrip
    this.tsPrincipal.AutoSelectAttachedControl = true;
    this.tsPrincipal.CanReorderTabs = false;
    this.tsPrincipal.CloseButtonVisible = false;
    this.tsPrincipal.ColorScheme.TabBackground = global::System.Drawing.Color.Transparent;
    this.tsPrincipal.ColorScheme.TabBackground2 = global::System.Drawing.Color.Transparent;
    this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
    this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
    this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new global::DevComponents.DotNetBar.BackgroundColorBlend[] {
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.White, 0F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new global::DevComponents.DotNetBar.BackgroundColorBlend(global::System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
    this.tsPrincipal.Cursor = global::System.Windows.Forms.Cursors.Default;
    this.tsPrincipal.Dock = global::System.Windows.Forms.DockStyle.Top;
    this.tsPrincipal.Location = new global::System.Drawing.Point(0, 0);
    this.tsPrincipal.Name = "tabstrip";
    this.tsPrincipal.SelectedTab = this.tiGeneral;
    this.tsPrincipal.SelectedTabFont = new global::System.Drawing.Font("Calibri", 8.25F, global::System.Drawing.FontStyle.Bold);
    this.tsPrincipal.Size = new global::System.Drawing.Size(650, 22);
    this.tsPrincipal.Style = global::DevComponents.DotNetBar.eTabStripStyle.Office2010BackstageBlue;
    this.tsPrincipal.TabAlignment = global::DevComponents.DotNetBar.eTabStripAlignment.Top;
    this.tsPrincipal.TabIndex = 8;
    this.tsPrincipal.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.MultiLineFit;
    this.tsPrincipal.Tabs.Add(this.tiGeneral);
    this.tsPrincipal.Tabs.Add(this.tiExportProperties);
    // tabItemGeneral
    this.tiGeneral.AttachedControl = this.pnlGeneral;
    this.tiGeneral.Name = "tabItemGeneral";
    this.tiGeneral.Text = "Paramètres d\'export";
    // tabItemProperties
    this.tiExportProperties.AttachedControl = this.pnlExportProperties;
    this.tiExportProperties.Name = "tabItemProperties";
    this.tiExportProperties.Text = "Options impression";
    // labelX3
    this.lblCSVSeparator.BackColor = global::System.Drawing.Color.Transparent;
    this.lblCSVSeparator.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblCSVSeparator.Location = new global::System.Drawing.Point(353, 41);
    this.lblCSVSeparator.Name = "labelX3";
    this.lblCSVSeparator.Size = new global::System.Drawing.Size(90, 18);
    this.lblCSVSeparator.TabIndex = 5;
    this.lblCSVSeparator.Text = "Séparateur";
    // tbCSVSeparator
    this.tbCSVSeparator.Border.Class = "TextBoxBorder";
    this.tbCSVSeparator.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.tbCSVSeparator.DataBindings.Add(new global::System.Windows.Forms.Binding("Text", this.bsOptions, "SeparatorCaracter", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.tbCSVSeparator.Enabled = false;
    this.tbCSVSeparator.Location = new global::System.Drawing.Point(459, 40);
    this.tbCSVSeparator.MaxLength = 1;
    this.tbCSVSeparator.Name = "tbCSVSeparator";
    this.tbCSVSeparator.Size = new global::System.Drawing.Size(25, 20);
    this.tbCSVSeparator.TabIndex = 3;
    this.tbCSVSeparator.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
    // labelX1
    this.lblEncoding.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.lblEncoding.Location = new global::System.Drawing.Point(30, 39);
    this.lblEncoding.Name = "labelX1";
    this.lblEncoding.Size = new global::System.Drawing.Size(100, 23);
    this.lblEncoding.TabIndex = 0;
    this.lblEncoding.Text = "Encodage";
    // format
    this.cbFormat.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
    this.cbFormat.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cbFormat.FormattingEnabled = true;
    this.cbFormat.ItemHeight = 14;
    this.cbFormat.Location = new global::System.Drawing.Point(145, 40);
    this.cbFormat.Name = "format";
    this.cbFormat.Size = new global::System.Drawing.Size(130, 20);
    this.cbFormat.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.cbFormat.TabIndex = 2;
    // upImportUnit
    this.upImportUnit.DataBindings.Add(new global::System.Windows.Forms.Binding("SP_Indice", this.bsOptions, "ImportUnitIndex", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
    this.upImportUnit.Location = new global::System.Drawing.Point(348, 14);
    this.upImportUnit.MaximumSize = new global::System.Drawing.Size(250, 20);
    this.upImportUnit.MinimumSize = new global::System.Drawing.Size(250, 20);
    this.upImportUnit.Name = "upImportUnit";
    this.upImportUnit.Size = new global::System.Drawing.Size(250, 20);
    this.upImportUnit.SP_Type = global::ValvoNia.Base.Enums.MeasurementType.Distance;
    this.upImportUnit.SP_Unite = global::ValvoNia.Base.Enums.Unite.Metrique;
    this.upImportUnit.SP_UniteObject = 1;
    this.upImportUnit.TabIndex = 1;
    // rbpEncoding
    this.rbpEncoding.CanvasColor = global::System.Drawing.SystemColors.Control;
    this.rbpEncoding.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.rbpEncoding.Controls.Add(this.rbUTF8NoBom);
    this.rbpEncoding.Controls.Add(this.rbUTF_Eight);
    this.rbpEncoding.Controls.Add(this.rbUnicode);
    this.rbpEncoding.DisabledBackColor = global::System.Drawing.Color.Empty;
    this.rbpEncoding.Location = new global::System.Drawing.Point(13, 68);
    this.rbpEncoding.Name = global::ResourceStringTable.GetString(40366);
    this.rbpEncoding.Size = new global::System.Drawing.Size(434, 51);
    this.rbpEncoding.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
    this.rbpEncoding.Style.BackColorGradientAngle = 90;
    this.rbpEncoding.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
    this.rbpEncoding.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.rbpEncoding.Style.BorderBottomWidth = 1;
    this.rbpEncoding.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
    this.rbpEncoding.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.rbpEncoding.Style.BorderLeftWidth = 1;
    this.rbpEncoding.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.rbpEncoding.Style.BorderRightWidth = 1;
    this.rbpEncoding.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
    this.rbpEncoding.Style.BorderTopWidth = 1;
    this.rbpEncoding.Style.CornerDiameter = 4;
    this.rbpEncoding.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
    this.rbpEncoding.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
    this.rbpEncoding.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
    this.rbpEncoding.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
    this.rbpEncoding.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.rbpEncoding.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.rbpEncoding.TabIndex = 15;
    this.rbpEncoding.Text = "Encodage";
    this.rbpEncoding.Value = 0;
    this.rbpEncoding.ValueObject = 0;
    // rbUTF8NoBom
    this.rbUTF8NoBom.BackColor = global::System.Drawing.Color.Transparent;
    this.rbUTF8NoBom.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.rbUTF8NoBom.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.rbUTF8NoBom.CheckValue = "";
    this.rbUTF8NoBom.CheckValueChecked = "";
    this.rbUTF8NoBom.CheckValueUnchecked = "";
    this.rbUTF8NoBom.Location = new global::System.Drawing.Point(226, 4);
    this.rbUTF8NoBom.Name = global::ResourceStringTable.GetString(40354);
    this.rbUTF8NoBom.Size = new global::System.Drawing.Size(122, 23);
    this.rbUTF8NoBom.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.rbUTF8NoBom.TabIndex = 2;
    this.rbUTF8NoBom.TabStop = false;
    this.rbUTF8NoBom.Text = global::ResourceStringTable.GetString(40342);
    // rbUTF_Eight
    this.rbUTF_Eight.BackColor = global::System.Drawing.Color.Transparent;
    this.rbUTF_Eight.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.rbUTF_Eight.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.rbUTF_Eight.CheckValue = "";
    this.rbUTF_Eight.CheckValueChecked = "";
    this.rbUTF_Eight.CheckValueUnchecked = "";
    this.rbUTF_Eight.Location = new global::System.Drawing.Point(122, 4);
    this.rbUTF_Eight.Name = global::ResourceStringTable.GetString(34728);
    this.rbUTF_Eight.Size = new global::System.Drawing.Size(80, 23);
    this.rbUTF_Eight.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.rbUTF_Eight.TabIndex = 1;
    this.rbUTF_Eight.TabStop = false;
    this.rbUTF_Eight.Text = global::ResourceStringTable.GetString(34716);
    // rbUnicode
    this.rbUnicode.BackColor = global::System.Drawing.Color.Transparent;
    this.rbUnicode.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
    this.rbUnicode.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
    this.rbUnicode.Checked = true;
    this.rbUnicode.CheckState = global::System.Windows.Forms.CheckState.Checked;
    this.rbUnicode.CheckValue = "";
    this.rbUnicode.CheckValueChecked = "";
    this.rbUnicode.CheckValueUnchecked = "";
    this.rbUnicode.Location = new global::System.Drawing.Point(18, 3);
    this.rbUnicode.Name = global::ResourceStringTable.GetString(34711);
    this.rbUnicode.Size = new global::System.Drawing.Size(65, 23);
    this.rbUnicode.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
    this.rbUnicode.TabIndex = 0;
    this.rbUnicode.Text = global::ResourceStringTable.GetString(34701);
    // FormExportOptions
    this.ClientSize = new global::System.Drawing.Size(675, 487);
    this.Name = "FormExportOptions";
    this.ShowInTaskbar = false;
    this.Controls.SetChildIndex(this.stateBar, 0);
    this.Controls.SetChildIndex(this.pnlPrincipal, 0);
    ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
    this.pnlPrincipal.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
    this.pnlTabs.ResumeLayout(false);
    this.pnlExportProperties.ResumeLayout(false);
    this.grpStockColumnIndex.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.iiPrintLabelM)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiLabelCountPerM)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiPrintLabelP)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockSupply)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockProject)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCtl)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCmt2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCmt1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockCst)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockStr)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockLoc)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockType)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiStockWidth)).EndInit();
    this.pnlGeneral.ResumeLayout(false);
    this.grpBarColumnIndex.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.iiPartBarCode)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iisSourceProject)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiSourcePart)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiContract)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiComment2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiComment1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiPart)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiProject)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiRemnant)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiBarQuantity)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiNestedQuantity)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiPartLength)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiBarLength)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiMaterial)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiMefName)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiNestingNumber)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiBarNumber)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).EndInit();
    this.rbpEncoding.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  #endregion Methods
}
}
