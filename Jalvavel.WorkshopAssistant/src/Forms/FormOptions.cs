/*
 * Builds a fixed-size options dialog with General, Preview and Other tabs above a bottom bar
 * holding OK, Cancel and an install button. The three tab pages are panels placed at the same
 * location and size, so the tab strip shows one at a time through each tab's attached control. The
 * constructor only builds the controls and wires no event handlers.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormOptions : WaFormBase
    {
        public FormOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposing the components container also disposes the three TabItems, which were created
        /// with it as their owner.
        /// </summary>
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

        /// <summary>
        /// Each container is suspended or begun before its properties are set and resumed or ended
        /// afterwards, so layout runs once at the end rather than after every property. The Preview
        /// tab is selected at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOptions));
            this.barBtnAction = new Bar();
            this.btnInstallCR = new ButtonItem();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.pnlOptions = new PanelEx();
            this.panelEx1 = new PanelEx();
            this.gpPartPreview = new GroupPanel();
            this.chkPartPreviewUseMeshes = new CheckBoxX();
            this.chkPartPreviewUsePartialView = new CheckBoxX();
            this.gpAssemblyPreview = new GroupPanel();
            this.chkAssemblyPreviewShowWelds = new CheckBoxX();
            this.chkAssemblyPreviewUsePartialView = new CheckBoxX();
            this.chkAssemblyPreviewModelOriented = new CheckBoxX();
            this.gpAcceleration = new GroupPanel();
            this.chkUseHardwareAcceleration = new CheckBoxX();
            this.chkForceHardwareAcceleration = new CheckBoxX();
            this.chkAntialiasing = new CheckBoxX();
            this.pnlOther = new PanelEx();
            this.labelX2 = new LabelX();
            this.iiMaxLogSize = new SpIntegerInput();
            this.cbLogDetails = new SpComboBox();
            this.labelX1 = new LabelX();
            this.chkLog = new CheckBoxX();
            this.pnlGeneral = new PanelEx();
            this.gpGeneral = new GroupPanel();
            this.chbMenu = new CheckBoxX();
            this.lblPreviewMode = new LabelX();
            this.cbPreviewMode = new SpComboBox();
            this.chbCnc = new CheckBoxX();
            this.lblWorkstation = new LabelX();
            this.dbstbWorkstation = new ElnoRa.Data.DBSearchTextBox();
            this.lblDefaultModule = new LabelX();
            this.cbDefaultModule = new SpComboBox();
            this.chbTimeAttendanceMode = new CheckBoxX();
            this.cbScanIncreaseQty = new CheckBoxX();
            this.barBtnStyle = new Bar();
            this.buttonStyle = new StyleButtonItem();
            this.cbUnitaryQuantity = new CheckBoxX();
            this.lblKeyboard = new LabelX();
            this.cbKeyboard = new SpComboBox();
            this.cbLanguage = new SpComboBox();
            this.cbLogoutFeedback = new CheckBoxX();
            this.cbTouchScreen = new CheckBoxX();
            this.lblLanguage = new LabelX();
            this.rbpArrondis = new RadioButtonPanel();
            this.rdb1_64 = new CheckBoxX();
            this.rdbAucun = new CheckBoxX();
            this.rdb1_32 = new CheckBoxX();
            this.rdb1_8 = new CheckBoxX();
            this.rdb1_16 = new CheckBoxX();
            this.rbpUnite = new GroupPanel();
            this.rdbInch = new CheckBoxX();
            this.rdbMillimetre = new CheckBoxX();
            this.tsGeneral = new TabStrip();
            this.tiGeneral = new TabItem(this.components);
            this.tiPreview = new TabItem(this.components);
            this.tiOther = new TabItem(this.components);
            this.gpStyle = new GroupPanel();
            this.lbl2dStyle = new LabelX();
            this.cb2dStyle = new SpComboBox();
            this.lbl3dStyle = new LabelX();
            this.cb3dStyle = new SpComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.gpPartPreview.SuspendLayout();
            this.gpAssemblyPreview.SuspendLayout();
            this.gpAcceleration.SuspendLayout();
            this.pnlOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiMaxLogSize)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barBtnStyle)).BeginInit();
            this.rbpArrondis.SuspendLayout();
            this.rbpUnite.SuspendLayout();
            this.gpStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // barBtnAction
            // 
            this.barBtnAction.BarType = eBarType.StatusBar;
            this.barBtnAction.Dock = DockStyle.Bottom;
            this.barBtnAction.Font = new Font("Verdana", 12F);
            this.barBtnAction.IsMaximized = false;
            this.barBtnAction.Items.AddRange(new BaseItem[] {
            this.btnInstallCR,
            this.btnOk,
            this.btnCancel});
            this.barBtnAction.ItemSpacing = 15;
            this.barBtnAction.Location = new Point(0, 534);
            this.barBtnAction.Name = "barBtnAction";
            this.barBtnAction.Size = new Size(466, 44);
            this.barBtnAction.Stretch = true;
            this.barBtnAction.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barBtnAction.TabIndex = 11;
            this.barBtnAction.TabStop = false;
            this.barBtnAction.Text = "barBtnAction";
            // 
            // btnInstallCR
            // 
            this.btnInstallCR.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnInstallCR.Image = Jalvavel.WorkshopAssistant.Properties.Resources.btnInstallCR1;
            this.btnInstallCR.Name = "btnInstallCR";
            this.btnInstallCR.Text = "Install Crystal Reports";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&CANCEL";
            // 
            // pnlOptions
            // 
            this.pnlOptions.CanvasColor = SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlOptions.Controls.Add(this.panelEx1);
            this.pnlOptions.Controls.Add(this.pnlOther);
            this.pnlOptions.Controls.Add(this.pnlGeneral);
            this.pnlOptions.Controls.Add(this.tsGeneral);
            this.pnlOptions.DisabledBackColor = Color.Empty;
            this.pnlOptions.Dock = DockStyle.Fill;
            this.pnlOptions.Location = new Point(0, 0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new Size(466, 534);
            this.pnlOptions.Style.Alignment = StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = eBorderType.SingleLine;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.gpStyle);
            this.panelEx1.Controls.Add(this.gpPartPreview);
            this.panelEx1.Controls.Add(this.gpAssemblyPreview);
            this.panelEx1.Controls.Add(this.gpAcceleration);
            this.panelEx1.DisabledBackColor = Color.Empty;
            this.panelEx1.Location = new Point(3, 36);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(456, 487);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 50;
            // 
            // gpPartPreview
            // 
            this.gpPartPreview.BackColor = Color.FromArgb(255, 255, 255);
            this.gpPartPreview.CanvasColor = SystemColors.Control;
            this.gpPartPreview.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpPartPreview.Controls.Add(this.chkPartPreviewUseMeshes);
            this.gpPartPreview.Controls.Add(this.chkPartPreviewUsePartialView);
            this.gpPartPreview.DisabledBackColor = Color.Empty;
            this.gpPartPreview.Location = new Point(16, 260);
            this.gpPartPreview.Name = "cds";
            this.gpPartPreview.Size = new Size(424, 92);
            this.gpPartPreview.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpPartPreview.Style.BackColorGradientAngle = 90;
            this.gpPartPreview.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpPartPreview.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpPartPreview.Style.BorderBottomWidth = 1;
            this.gpPartPreview.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpPartPreview.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpPartPreview.Style.BorderLeftWidth = 1;
            this.gpPartPreview.Style.BorderRight = eStyleBorderType.Solid;
            this.gpPartPreview.Style.BorderRightWidth = 1;
            this.gpPartPreview.Style.BorderTop = eStyleBorderType.Solid;
            this.gpPartPreview.Style.BorderTopWidth = 1;
            this.gpPartPreview.Style.CornerDiameter = 4;
            this.gpPartPreview.Style.CornerType = eCornerType.Rounded;
            this.gpPartPreview.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpPartPreview.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpPartPreview.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpPartPreview.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpPartPreview.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpPartPreview.TabIndex = 8;
            this.gpPartPreview.Text = "Part";
            // 
            // chkPartPreviewUseMeshes
            // 
            this.chkPartPreviewUseMeshes.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkPartPreviewUseMeshes.Font = new Font("Verdana", 12F);
            this.chkPartPreviewUseMeshes.Location = new Point(3, 3);
            this.chkPartPreviewUseMeshes.Name = "chkPartPreviewUseMeshes";
            this.chkPartPreviewUseMeshes.Size = new Size(243, 23);
            this.chkPartPreviewUseMeshes.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkPartPreviewUseMeshes.TabIndex = 0;
            this.chkPartPreviewUseMeshes.Text = "Use multiple files";
            // 
            // chkPartPreviewUsePartialView
            // 
            this.chkPartPreviewUsePartialView.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkPartPreviewUsePartialView.Font = new Font("Verdana", 12F);
            this.chkPartPreviewUsePartialView.Location = new Point(3, 32);
            this.chkPartPreviewUsePartialView.Name = "chkPartPreviewUsePartialView";
            this.chkPartPreviewUsePartialView.Size = new Size(243, 23);
            this.chkPartPreviewUsePartialView.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkPartPreviewUsePartialView.TabIndex = 1;
            this.chkPartPreviewUsePartialView.Text = "Partial view";
            // 
            // gpAssemblyPreview
            // 
            this.gpAssemblyPreview.BackColor = Color.FromArgb(255, 255, 255);
            this.gpAssemblyPreview.CanvasColor = SystemColors.Control;
            this.gpAssemblyPreview.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpAssemblyPreview.Controls.Add(this.chkAssemblyPreviewShowWelds);
            this.gpAssemblyPreview.Controls.Add(this.chkAssemblyPreviewUsePartialView);
            this.gpAssemblyPreview.Controls.Add(this.chkAssemblyPreviewModelOriented);
            this.gpAssemblyPreview.DisabledBackColor = Color.Empty;
            this.gpAssemblyPreview.Location = new Point(16, 358);
            this.gpAssemblyPreview.Name = "cdr";
            this.gpAssemblyPreview.Size = new Size(424, 116);
            this.gpAssemblyPreview.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpAssemblyPreview.Style.BackColorGradientAngle = 90;
            this.gpAssemblyPreview.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpAssemblyPreview.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpAssemblyPreview.Style.BorderBottomWidth = 1;
            this.gpAssemblyPreview.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpAssemblyPreview.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpAssemblyPreview.Style.BorderLeftWidth = 1;
            this.gpAssemblyPreview.Style.BorderRight = eStyleBorderType.Solid;
            this.gpAssemblyPreview.Style.BorderRightWidth = 1;
            this.gpAssemblyPreview.Style.BorderTop = eStyleBorderType.Solid;
            this.gpAssemblyPreview.Style.BorderTopWidth = 1;
            this.gpAssemblyPreview.Style.CornerDiameter = 4;
            this.gpAssemblyPreview.Style.CornerType = eCornerType.Rounded;
            this.gpAssemblyPreview.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpAssemblyPreview.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpAssemblyPreview.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpAssemblyPreview.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpAssemblyPreview.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpAssemblyPreview.TabIndex = 7;
            this.gpAssemblyPreview.Text = "Assembly";
            // 
            // chkAssemblyPreviewShowWelds
            // 
            this.chkAssemblyPreviewShowWelds.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkAssemblyPreviewShowWelds.Font = new Font("Verdana", 12F);
            this.chkAssemblyPreviewShowWelds.Location = new Point(3, 61);
            this.chkAssemblyPreviewShowWelds.Name = "chkAssemblyPreviewShowWelds";
            this.chkAssemblyPreviewShowWelds.Size = new Size(243, 23);
            this.chkAssemblyPreviewShowWelds.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkAssemblyPreviewShowWelds.TabIndex = 2;
            this.chkAssemblyPreviewShowWelds.Text = "Force welds visibility";
            // 
            // chkAssemblyPreviewUsePartialView
            // 
            this.chkAssemblyPreviewUsePartialView.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkAssemblyPreviewUsePartialView.Font = new Font("Verdana", 12F);
            this.chkAssemblyPreviewUsePartialView.Location = new Point(3, 3);
            this.chkAssemblyPreviewUsePartialView.Name = "chkAssemblyPreviewUsePartialView";
            this.chkAssemblyPreviewUsePartialView.Size = new Size(243, 23);
            this.chkAssemblyPreviewUsePartialView.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkAssemblyPreviewUsePartialView.TabIndex = 0;
            this.chkAssemblyPreviewUsePartialView.Text = "Partial view";
            // 
            // chkAssemblyPreviewModelOriented
            // 
            this.chkAssemblyPreviewModelOriented.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkAssemblyPreviewModelOriented.Font = new Font("Verdana", 12F);
            this.chkAssemblyPreviewModelOriented.Location = new Point(3, 32);
            this.chkAssemblyPreviewModelOriented.Name = "chkAssemblyPreviewModelOriented";
            this.chkAssemblyPreviewModelOriented.Size = new Size(243, 23);
            this.chkAssemblyPreviewModelOriented.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkAssemblyPreviewModelOriented.TabIndex = 1;
            this.chkAssemblyPreviewModelOriented.Text = "Use model-oriented view";
            // 
            // gpAcceleration
            // 
            this.gpAcceleration.BackColor = Color.FromArgb(255, 255, 255);
            this.gpAcceleration.CanvasColor = SystemColors.Control;
            this.gpAcceleration.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpAcceleration.Controls.Add(this.chkUseHardwareAcceleration);
            this.gpAcceleration.Controls.Add(this.chkForceHardwareAcceleration);
            this.gpAcceleration.Controls.Add(this.chkAntialiasing);
            this.gpAcceleration.DisabledBackColor = Color.Empty;
            this.gpAcceleration.Location = new Point(16, 12);
            this.gpAcceleration.Name = "cdn";
            this.gpAcceleration.Size = new Size(424, 128);
            this.gpAcceleration.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpAcceleration.Style.BackColorGradientAngle = 90;
            this.gpAcceleration.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpAcceleration.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpAcceleration.Style.BorderBottomWidth = 1;
            this.gpAcceleration.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpAcceleration.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpAcceleration.Style.BorderLeftWidth = 1;
            this.gpAcceleration.Style.BorderRight = eStyleBorderType.Solid;
            this.gpAcceleration.Style.BorderRightWidth = 1;
            this.gpAcceleration.Style.BorderTop = eStyleBorderType.Solid;
            this.gpAcceleration.Style.BorderTopWidth = 1;
            this.gpAcceleration.Style.CornerDiameter = 4;
            this.gpAcceleration.Style.CornerType = eCornerType.Rounded;
            this.gpAcceleration.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpAcceleration.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpAcceleration.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpAcceleration.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpAcceleration.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpAcceleration.TabIndex = 5;
            this.gpAcceleration.Text = "OpenGl acceleration";
            // 
            // chkUseHardwareAcceleration
            // 
            this.chkUseHardwareAcceleration.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkUseHardwareAcceleration.Font = new Font("Verdana", 12F);
            this.chkUseHardwareAcceleration.Location = new Point(3, 9);
            this.chkUseHardwareAcceleration.Name = "chkUseHardwareAcceleration";
            this.chkUseHardwareAcceleration.Size = new Size(243, 23);
            this.chkUseHardwareAcceleration.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkUseHardwareAcceleration.TabIndex = 0;
            this.chkUseHardwareAcceleration.Text = "Use hardware acceleration";
            // 
            // chkForceHardwareAcceleration
            // 
            this.chkForceHardwareAcceleration.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkForceHardwareAcceleration.Font = new Font("Verdana", 12F);
            this.chkForceHardwareAcceleration.Location = new Point(3, 38);
            this.chkForceHardwareAcceleration.Name = "chkForceHardwareAcceleration";
            this.chkForceHardwareAcceleration.Size = new Size(243, 23);
            this.chkForceHardwareAcceleration.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkForceHardwareAcceleration.TabIndex = 1;
            this.chkForceHardwareAcceleration.Text = "Force hardware acceleration";
            // 
            // chkAntialiasing
            // 
            this.chkAntialiasing.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkAntialiasing.Font = new Font("Verdana", 12F);
            this.chkAntialiasing.Location = new Point(3, 67);
            this.chkAntialiasing.Name = "chkAntialiasing";
            this.chkAntialiasing.Size = new Size(243, 23);
            this.chkAntialiasing.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkAntialiasing.TabIndex = 2;
            this.chkAntialiasing.Text = "Antialiasing";
            // 
            // pnlOther
            // 
            this.pnlOther.CanvasColor = SystemColors.Control;
            this.pnlOther.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlOther.Controls.Add(this.labelX2);
            this.pnlOther.Controls.Add(this.iiMaxLogSize);
            this.pnlOther.Controls.Add(this.cbLogDetails);
            this.pnlOther.Controls.Add(this.labelX1);
            this.pnlOther.Controls.Add(this.chkLog);
            this.pnlOther.DisabledBackColor = Color.Empty;
            this.pnlOther.Location = new Point(3, 36);
            this.pnlOther.Name = "cdm";
            this.pnlOther.Size = new Size(456, 487);
            this.pnlOther.Style.Alignment = StringAlignment.Center;
            this.pnlOther.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlOther.Style.Border = eBorderType.SingleLine;
            this.pnlOther.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlOther.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlOther.Style.GradientAngle = 90;
            this.pnlOther.TabIndex = 33;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Font = new Font("Verdana", 12F);
            this.labelX2.Location = new Point(36, 56);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(202, 23);
            this.labelX2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "Maximal size:";
            // 
            // iiMaxLogSize
            // 
            this.iiMaxLogSize.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiMaxLogSize.BackgroundStyle.CornerType = eCornerType.Square;
            this.iiMaxLogSize.ButtonFreeText.Shortcut = eShortcut.F2;
            this.iiMaxLogSize.Location = new Point(254, 54);
            this.iiMaxLogSize.LockUpdateCheckedObject = true;
            this.iiMaxLogSize.MaxValue = 65536;
            this.iiMaxLogSize.MinValue = 0;
            this.iiMaxLogSize.Name = "iiMaxLogSize";
            this.iiMaxLogSize.ShowUpDown = true;
            this.iiMaxLogSize.Size = new Size(108, 20);
            this.iiMaxLogSize.TabIndex = 2;
            // 
            // cbLogDetails
            // 
            this.cbLogDetails.DisplayMember = "Text";
            this.cbLogDetails.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbLogDetails.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLogDetails.Font = new Font("Verdana", 12F);
            this.cbLogDetails.ForeColor = Color.Black;
            this.cbLogDetails.FormattingEnabled = true;
            this.cbLogDetails.ItemHeight = 21;
            this.cbLogDetails.Location = new Point(254, 96);
            this.cbLogDetails.Name = "cbLogDetails";
            this.cbLogDetails.Size = new Size(188, 27);
            this.cbLogDetails.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbLogDetails.TabIndex = 4;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Font = new Font("Verdana", 12F);
            this.labelX1.Location = new Point(36, 98);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(202, 23);
            this.labelX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "Log details level:";
            // 
            // chkLog
            // 
            this.chkLog.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkLog.Font = new Font("Verdana", 12F);
            this.chkLog.Location = new Point(19, 16);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new Size(243, 23);
            this.chkLog.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chkLog.TabIndex = 0;
            this.chkLog.Text = "Activate log";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpGeneral);
            this.pnlGeneral.Controls.Add(this.rbpArrondis);
            this.pnlGeneral.Controls.Add(this.rbpUnite);
            this.pnlGeneral.DisabledBackColor = Color.Empty;
            this.pnlGeneral.Location = new Point(3, 36);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new Size(456, 487);
            this.pnlGeneral.Style.Alignment = StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 29;
            // 
            // gpGeneral
            // 
            this.gpGeneral.BackColor = Color.White;
            this.gpGeneral.CanvasColor = SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpGeneral.Controls.Add(this.chbMenu);
            this.gpGeneral.Controls.Add(this.lblPreviewMode);
            this.gpGeneral.Controls.Add(this.cbPreviewMode);
            this.gpGeneral.Controls.Add(this.chbCnc);
            this.gpGeneral.Controls.Add(this.lblWorkstation);
            this.gpGeneral.Controls.Add(this.dbstbWorkstation);
            this.gpGeneral.Controls.Add(this.lblDefaultModule);
            this.gpGeneral.Controls.Add(this.cbDefaultModule);
            this.gpGeneral.Controls.Add(this.chbTimeAttendanceMode);
            this.gpGeneral.Controls.Add(this.cbScanIncreaseQty);
            this.gpGeneral.Controls.Add(this.barBtnStyle);
            this.gpGeneral.Controls.Add(this.cbUnitaryQuantity);
            this.gpGeneral.Controls.Add(this.lblKeyboard);
            this.gpGeneral.Controls.Add(this.cbKeyboard);
            this.gpGeneral.Controls.Add(this.cbLanguage);
            this.gpGeneral.Controls.Add(this.cbLogoutFeedback);
            this.gpGeneral.Controls.Add(this.cbTouchScreen);
            this.gpGeneral.Controls.Add(this.lblLanguage);
            this.gpGeneral.DisabledBackColor = Color.Empty;
            this.gpGeneral.Font = new Font("Verdana", 12F);
            this.gpGeneral.Location = new Point(16, 12);
            this.gpGeneral.Name = "cdo";
            this.gpGeneral.Size = new Size(424, 348);
            this.gpGeneral.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpGeneral.TabIndex = 1;
            // 
            // chbMenu
            // 
            this.chbMenu.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbMenu.Font = new Font("Verdana", 12F);
            this.chbMenu.Location = new Point(132, 221);
            this.chbMenu.Name = "chbMenu";
            this.chbMenu.Size = new Size(146, 24);
            this.chbMenu.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbMenu.TabIndex = 15;
            this.chbMenu.Text = "Menu on start";
            // 
            // lblPreviewMode
            // 
            this.lblPreviewMode.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPreviewMode.Font = new Font("Verdana", 12F);
            this.lblPreviewMode.Location = new Point(12, 170);
            this.lblPreviewMode.Name = "lblPreviewMode";
            this.lblPreviewMode.Size = new Size(180, 23);
            this.lblPreviewMode.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblPreviewMode.TabIndex = 10;
            this.lblPreviewMode.Text = "Preview mode";
            // 
            // cbPreviewMode
            // 
            this.cbPreviewMode.DisplayMember = "Text";
            this.cbPreviewMode.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbPreviewMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPreviewMode.Font = new Font("Verdana", 12F);
            this.cbPreviewMode.ForeColor = Color.Black;
            this.cbPreviewMode.FormattingEnabled = true;
            this.cbPreviewMode.ItemHeight = 21;
            this.cbPreviewMode.Location = new Point(205, 169);
            this.cbPreviewMode.Name = "cbPreviewMode";
            this.cbPreviewMode.Size = new Size(195, 27);
            this.cbPreviewMode.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbPreviewMode.TabIndex = 11;
            // 
            // chbCnc
            // 
            this.chbCnc.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbCnc.Font = new Font("Verdana", 12F);
            this.chbCnc.Location = new Point(11, 221);
            this.chbCnc.Name = "chbCnc";
            this.chbCnc.Size = new Size(91, 24);
            this.chbCnc.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbCnc.TabIndex = 12;
            this.chbCnc.Text = "CNC";
            // 
            // lblWorkstation
            // 
            this.lblWorkstation.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblWorkstation.Font = new Font("Verdana", 12F);
            this.lblWorkstation.Location = new Point(12, 135);
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.Size = new Size(180, 23);
            this.lblWorkstation.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblWorkstation.TabIndex = 8;
            this.lblWorkstation.Text = "Workstation";
            // 
            // dbstbWorkstation
            // 
            this.dbstbWorkstation.AffichageIcone = true;
            this.dbstbWorkstation.AllowDBNull = true;
            this.dbstbWorkstation.AllowManualBackColor = false;
            this.dbstbWorkstation.AutoCreation = false;
            this.dbstbWorkstation.bConfirmeCreation = true;
            this.dbstbWorkstation.Champ = "Designation";
            this.dbstbWorkstation.ChampCle = "ID";
            this.dbstbWorkstation.ChampDefaultSort = null;
            this.dbstbWorkstation.ForbiddenChar = null;
            this.dbstbWorkstation.GetValRequete = false;
            this.dbstbWorkstation.HasEmptyRow = true;
            this.dbstbWorkstation.Location = new Point(205, 135);
            this.dbstbWorkstation.MandatoryField = false;
            this.dbstbWorkstation.Margin = new Padding(0);
            this.dbstbWorkstation.MaxLength = 32767;
            this.dbstbWorkstation.ModeRequete = true;
            this.dbstbWorkstation.Name = "dbstbWorkstation";
            this.dbstbWorkstation.ReadOnly = false;
            this.dbstbWorkstation.Requete = null;
            this.dbstbWorkstation.SelectionLength = 0;
            this.dbstbWorkstation.SelectionStart = 0;
            this.dbstbWorkstation.SelectProfileAuto = false;
            this.dbstbWorkstation.Size = new Size(195, 27);
            this.dbstbWorkstation.TabIndex = 9;
            this.dbstbWorkstation.Table = "g_ptposte ORDER BY Designation";
            this.dbstbWorkstation.Titre = "";
            // 
            // lblDefaultModule
            // 
            this.lblDefaultModule.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDefaultModule.Font = new Font("Verdana", 12F);
            this.lblDefaultModule.Location = new Point(12, 103);
            this.lblDefaultModule.Name = "lblDefaultModule";
            this.lblDefaultModule.Size = new Size(180, 23);
            this.lblDefaultModule.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblDefaultModule.TabIndex = 6;
            this.lblDefaultModule.Text = "Default module";
            // 
            // cbDefaultModule
            // 
            this.cbDefaultModule.DisplayMember = "Text";
            this.cbDefaultModule.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbDefaultModule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDefaultModule.Font = new Font("Verdana", 12F);
            this.cbDefaultModule.ForeColor = Color.Black;
            this.cbDefaultModule.FormattingEnabled = true;
            this.cbDefaultModule.ItemHeight = 21;
            this.cbDefaultModule.Location = new Point(205, 102);
            this.cbDefaultModule.Name = "cbDefaultModule";
            this.cbDefaultModule.Size = new Size(195, 27);
            this.cbDefaultModule.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbDefaultModule.TabIndex = 7;
            // 
            // chbTimeAttendanceMode
            // 
            this.chbTimeAttendanceMode.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbTimeAttendanceMode.Font = new Font("Verdana", 12F);
            this.chbTimeAttendanceMode.Location = new Point(11, 308);
            this.chbTimeAttendanceMode.Name = "chbTimeAttendanceMode";
            this.chbTimeAttendanceMode.Size = new Size(312, 30);
            this.chbTimeAttendanceMode.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbTimeAttendanceMode.TabIndex = 15;
            this.chbTimeAttendanceMode.Text = "Time when planned quantity is reached";
            // 
            // cbScanIncreaseQty
            // 
            this.cbScanIncreaseQty.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbScanIncreaseQty.Font = new Font("Verdana", 12F);
            this.cbScanIncreaseQty.Location = new Point(11, 279);
            this.cbScanIncreaseQty.Name = "cbScanIncreaseQty";
            this.cbScanIncreaseQty.Size = new Size(312, 30);
            this.cbScanIncreaseQty.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbScanIncreaseQty.TabIndex = 14;
            this.cbScanIncreaseQty.Text = "+1 by scanning";
            // 
            // barBtnStyle
            // 
            this.barBtnStyle.AccessibleDescription = "DotNetBar Bar (barBtnStyle)";
            this.barBtnStyle.AccessibleName = "DotNetBar Bar";
            this.barBtnStyle.AccessibleRole = AccessibleRole.ToolBar;
            this.barBtnStyle.AntiAlias = true;
            this.barBtnStyle.DockOrientation = eOrientation.Vertical;
            this.barBtnStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.barBtnStyle.IsMaximized = false;
            this.barBtnStyle.Items.AddRange(new BaseItem[] {
            this.buttonStyle});
            this.barBtnStyle.LayoutType = eLayoutType.Toolbar;
            this.barBtnStyle.Location = new Point(329, 202);
            this.barBtnStyle.Name = "cdp";
            this.barBtnStyle.ShowToolTips = false;
            this.barBtnStyle.Size = new Size(85, 41);
            this.barBtnStyle.Stretch = true;
            this.barBtnStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barBtnStyle.TabIndex = 11;
            this.barBtnStyle.TabStop = false;
            this.barBtnStyle.Visible = false;
            // 
            // buttonStyle
            // 
            this.buttonStyle.AutoExpandOnClick = true;
            this.buttonStyle.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonStyle.CanCustomize = false;
            this.buttonStyle.GlobalItem = false;
            this.buttonStyle.Icon = ((Icon)(resources.GetObject("buttonStyle.Icon")));
            this.buttonStyle.ItemAlignment = eItemAlignment.Far;
            this.buttonStyle.Name = "buttonStyle";
            this.buttonStyle.Text = "<font size=\"+2\">&Style</font>";
            // 
            // cbUnitaryQuantity
            // 
            this.cbUnitaryQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbUnitaryQuantity.Font = new Font("Verdana", 12F);
            this.cbUnitaryQuantity.Location = new Point(11, 250);
            this.cbUnitaryQuantity.Name = "cbUnitaryQuantity";
            this.cbUnitaryQuantity.Size = new Size(312, 24);
            this.cbUnitaryQuantity.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbUnitaryQuantity.TabIndex = 13;
            this.cbUnitaryQuantity.Text = "Unit quantity";
            // 
            // lblKeyboard
            // 
            this.lblKeyboard.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblKeyboard.Font = new Font("Verdana", 12F);
            this.lblKeyboard.Location = new Point(12, 72);
            this.lblKeyboard.Name = "lblKeyboard";
            this.lblKeyboard.Size = new Size(180, 23);
            this.lblKeyboard.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblKeyboard.TabIndex = 4;
            this.lblKeyboard.Text = "Keyboard";
            // 
            // cbKeyboard
            // 
            this.cbKeyboard.DisplayMember = "Text";
            this.cbKeyboard.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbKeyboard.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbKeyboard.Font = new Font("Verdana", 12F);
            this.cbKeyboard.ForeColor = Color.Black;
            this.cbKeyboard.FormattingEnabled = true;
            this.cbKeyboard.ItemHeight = 21;
            this.cbKeyboard.Location = new Point(205, 71);
            this.cbKeyboard.Name = "cbKeyboard";
            this.cbKeyboard.Size = new Size(195, 27);
            this.cbKeyboard.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbKeyboard.TabIndex = 5;
            // 
            // cbLanguage
            // 
            this.cbLanguage.DisplayMember = "Text";
            this.cbLanguage.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLanguage.Font = new Font("Verdana", 12F);
            this.cbLanguage.ForeColor = Color.Black;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.ItemHeight = 21;
            this.cbLanguage.Location = new Point(205, 40);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new Size(195, 27);
            this.cbLanguage.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbLanguage.TabIndex = 3;
            // 
            // cbLogoutFeedback
            // 
            this.cbLogoutFeedback.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbLogoutFeedback.Font = new Font("Verdana", 12F);
            this.cbLogoutFeedback.Location = new Point(11, 13);
            this.cbLogoutFeedback.Name = "cbLogoutFeedback";
            this.cbLogoutFeedback.Size = new Size(243, 23);
            this.cbLogoutFeedback.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbLogoutFeedback.TabIndex = 0;
            this.cbLogoutFeedback.Text = "Get feedback on logout";
            // 
            // cbTouchScreen
            // 
            this.cbTouchScreen.BackgroundStyle.CornerType = eCornerType.Square;
            this.cbTouchScreen.Font = new Font("Verdana", 12F);
            this.cbTouchScreen.Location = new Point(260, 13);
            this.cbTouchScreen.Name = "cbTouchScreen";
            this.cbTouchScreen.Size = new Size(136, 23);
            this.cbTouchScreen.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbTouchScreen.TabIndex = 1;
            this.cbTouchScreen.Text = "Touch screen";
            // 
            // lblLanguage
            // 
            this.lblLanguage.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLanguage.Font = new Font("Verdana", 12F);
            this.lblLanguage.Location = new Point(12, 41);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(180, 23);
            this.lblLanguage.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lblLanguage.TabIndex = 2;
            this.lblLanguage.Text = "Language";
            // 
            // rbpArrondis
            // 
            this.rbpArrondis.BackColor = Color.White;
            this.rbpArrondis.CanvasColor = SystemColors.Control;
            this.rbpArrondis.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.rbpArrondis.Controls.Add(this.rdb1_64);
            this.rbpArrondis.Controls.Add(this.rdbAucun);
            this.rbpArrondis.Controls.Add(this.rdb1_32);
            this.rbpArrondis.Controls.Add(this.rdb1_8);
            this.rbpArrondis.Controls.Add(this.rdb1_16);
            this.rbpArrondis.DisabledBackColor = Color.Empty;
            this.rbpArrondis.Font = new Font("Verdana", 12F);
            this.rbpArrondis.Location = new Point(220, 366);
            this.rbpArrondis.Name = "rbpArrondis";
            this.rbpArrondis.Size = new Size(220, 107);
            this.rbpArrondis.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.rbpArrondis.Style.BackColorGradientAngle = 90;
            this.rbpArrondis.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.rbpArrondis.Style.BorderBottom = eStyleBorderType.Solid;
            this.rbpArrondis.Style.BorderBottomWidth = 1;
            this.rbpArrondis.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.rbpArrondis.Style.BorderLeft = eStyleBorderType.Solid;
            this.rbpArrondis.Style.BorderLeftWidth = 1;
            this.rbpArrondis.Style.BorderRight = eStyleBorderType.Solid;
            this.rbpArrondis.Style.BorderRightWidth = 1;
            this.rbpArrondis.Style.BorderTop = eStyleBorderType.Solid;
            this.rbpArrondis.Style.BorderTopWidth = 1;
            this.rbpArrondis.Style.CornerDiameter = 4;
            this.rbpArrondis.Style.CornerType = eCornerType.Rounded;
            this.rbpArrondis.Style.TextAlignment = eStyleTextAlignment.Center;
            this.rbpArrondis.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.rbpArrondis.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.rbpArrondis.StyleMouseDown.CornerType = eCornerType.Square;
            this.rbpArrondis.StyleMouseOver.CornerType = eCornerType.Square;
            this.rbpArrondis.TabIndex = 0;
            this.rbpArrondis.Text = " Get decimal places ";
            this.rbpArrondis.Value = 0;
            this.rbpArrondis.ValueObject = 0;
            // 
            // rdb1_64
            // 
            this.rdb1_64.BackColor = Color.Transparent;
            this.rdb1_64.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdb1_64.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdb1_64.Location = new Point(122, 30);
            this.rdb1_64.Name = "rdb1_64";
            this.rdb1_64.Size = new Size(70, 23);
            this.rdb1_64.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdb1_64.TabIndex = 3;
            this.rdb1_64.TabStop = false;
            this.rdb1_64.Text = "0.015625";
            // 
            // rdbAucun
            // 
            this.rdbAucun.BackColor = Color.Transparent;
            this.rdbAucun.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdbAucun.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdbAucun.Checked = true;
            this.rdbAucun.CheckState = CheckState.Checked;
            this.rdbAucun.CheckValue = "Y";
            this.rdbAucun.Location = new Point(14, 1);
            this.rdbAucun.Name = "rdbAucun";
            this.rdbAucun.Size = new Size(91, 23);
            this.rdbAucun.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdbAucun.TabIndex = 0;
            this.rdbAucun.Text = "Integer";
            // 
            // rdb1_32
            // 
            this.rdb1_32.BackColor = Color.Transparent;
            this.rdb1_32.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdb1_32.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdb1_32.Location = new Point(122, 1);
            this.rdb1_32.Name = "rdb1_32";
            this.rdb1_32.Size = new Size(70, 23);
            this.rdb1_32.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdb1_32.TabIndex = 1;
            this.rdb1_32.TabStop = false;
            this.rdb1_32.Text = "0.03125";
            // 
            // rdb1_8
            // 
            this.rdb1_8.BackColor = Color.Transparent;
            this.rdb1_8.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdb1_8.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdb1_8.Location = new Point(14, 29);
            this.rdb1_8.Name = "rdb1_8";
            this.rdb1_8.Size = new Size(91, 23);
            this.rdb1_8.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdb1_8.TabIndex = 2;
            this.rdb1_8.TabStop = false;
            this.rdb1_8.Text = "0.125";
            // 
            // rdb1_16
            // 
            this.rdb1_16.BackColor = Color.Transparent;
            this.rdb1_16.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdb1_16.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdb1_16.Location = new Point(14, 57);
            this.rdb1_16.Name = "rdb1_16";
            this.rdb1_16.Size = new Size(91, 23);
            this.rdb1_16.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdb1_16.TabIndex = 4;
            this.rdb1_16.TabStop = false;
            this.rdb1_16.Text = "0.0625";
            // 
            // rbpUnite
            // 
            this.rbpUnite.BackColor = Color.White;
            this.rbpUnite.CanvasColor = SystemColors.Control;
            this.rbpUnite.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.rbpUnite.Controls.Add(this.rdbInch);
            this.rbpUnite.Controls.Add(this.rdbMillimetre);
            this.rbpUnite.DisabledBackColor = Color.Empty;
            this.rbpUnite.Font = new Font("Verdana", 12F);
            this.rbpUnite.Location = new Point(16, 366);
            this.rbpUnite.Name = "rbpUnite";
            this.rbpUnite.Size = new Size(195, 107);
            this.rbpUnite.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.rbpUnite.Style.BackColorGradientAngle = 90;
            this.rbpUnite.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.rbpUnite.Style.BorderBottom = eStyleBorderType.Solid;
            this.rbpUnite.Style.BorderBottomWidth = 1;
            this.rbpUnite.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.rbpUnite.Style.BorderLeft = eStyleBorderType.Solid;
            this.rbpUnite.Style.BorderLeftWidth = 1;
            this.rbpUnite.Style.BorderRight = eStyleBorderType.Solid;
            this.rbpUnite.Style.BorderRightWidth = 1;
            this.rbpUnite.Style.BorderTop = eStyleBorderType.Solid;
            this.rbpUnite.Style.BorderTopWidth = 1;
            this.rbpUnite.Style.CornerDiameter = 4;
            this.rbpUnite.Style.CornerType = eCornerType.Rounded;
            this.rbpUnite.Style.TextAlignment = eStyleTextAlignment.Center;
            this.rbpUnite.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.rbpUnite.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.rbpUnite.StyleMouseDown.CornerType = eCornerType.Square;
            this.rbpUnite.StyleMouseOver.CornerType = eCornerType.Square;
            this.rbpUnite.TabIndex = 2;
            this.rbpUnite.Text = " Unit";
            // 
            // rdbInch
            // 
            this.rdbInch.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdbInch.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdbInch.Location = new Point(18, 46);
            this.rdbInch.Name = "rdbInch";
            this.rdbInch.Size = new Size(100, 23);
            this.rdbInch.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdbInch.TabIndex = 1;
            this.rdbInch.TabStop = false;
            this.rdbInch.Text = "inch";
            // 
            // rdbMillimetre
            // 
            this.rdbMillimetre.BackgroundStyle.CornerType = eCornerType.Square;
            this.rdbMillimetre.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rdbMillimetre.Checked = true;
            this.rdbMillimetre.CheckState = CheckState.Checked;
            this.rdbMillimetre.CheckValue = "Y";
            this.rdbMillimetre.Location = new Point(18, 12);
            this.rdbMillimetre.Name = "rdbMillimetre";
            this.rdbMillimetre.Size = new Size(100, 23);
            this.rdbMillimetre.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rdbMillimetre.TabIndex = 0;
            this.rdbMillimetre.Text = "mm";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.ColorScheme.TabBackground = Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0F),
            new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0F),
            new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(Color.White, 0F),
            new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = DockStyle.Top;
            this.tsGeneral.ForeColor = Color.Black;
            this.tsGeneral.Location = new Point(0, 0);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiPreview;
            this.tsGeneral.SelectedTabFont = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.tsGeneral.ShowFocusRectangle = false;
            this.tsGeneral.Size = new Size(466, 30);
            this.tsGeneral.Style = eTabStripStyle.Metro;
            this.tsGeneral.TabAlignment = eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 28;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiPreview);
            this.tsGeneral.Tabs.Add(this.tiOther);
            this.tsGeneral.TabLayoutType = eTabLayoutType.MultiLineFit;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // tiPreview
            // 
            this.tiPreview.AttachedControl = this.panelEx1;
            this.tiPreview.Name = "cdq";
            this.tiPreview.Text = "Preview";
            // 
            // tiOther
            // 
            this.tiOther.AttachedControl = this.pnlOther;
            this.tiOther.Name = "tiOther";
            this.tiOther.Text = "Other";
            // 
            // gpStyle
            // 
            this.gpStyle.BackColor = Color.FromArgb(255, 255, 255);
            this.gpStyle.CanvasColor = SystemColors.Control;
            this.gpStyle.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.gpStyle.Controls.Add(this.lbl3dStyle);
            this.gpStyle.Controls.Add(this.cb3dStyle);
            this.gpStyle.Controls.Add(this.lbl2dStyle);
            this.gpStyle.Controls.Add(this.cb2dStyle);
            this.gpStyle.DisabledBackColor = Color.Empty;
            this.gpStyle.Location = new Point(16, 150);
            this.gpStyle.Name = "cdt";
            this.gpStyle.Size = new Size(424, 104);
            this.gpStyle.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpStyle.Style.BackColorGradientAngle = 90;
            this.gpStyle.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpStyle.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpStyle.Style.BorderBottomWidth = 1;
            this.gpStyle.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpStyle.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpStyle.Style.BorderLeftWidth = 1;
            this.gpStyle.Style.BorderRight = eStyleBorderType.Solid;
            this.gpStyle.Style.BorderRightWidth = 1;
            this.gpStyle.Style.BorderTop = eStyleBorderType.Solid;
            this.gpStyle.Style.BorderTopWidth = 1;
            this.gpStyle.Style.CornerDiameter = 4;
            this.gpStyle.Style.CornerType = eCornerType.Rounded;
            this.gpStyle.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpStyle.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpStyle.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpStyle.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpStyle.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpStyle.TabIndex = 10;
            this.gpStyle.Text = "Style";
            // 
            // lbl2dStyle
            // 
            this.lbl2dStyle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbl2dStyle.Font = new Font("Verdana", 12F);
            this.lbl2dStyle.Location = new Point(3, 7);
            this.lbl2dStyle.Name = "lbl2dStyle";
            this.lbl2dStyle.Size = new Size(180, 23);
            this.lbl2dStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lbl2dStyle.TabIndex = 12;
            this.lbl2dStyle.Text = "2D style";
            // 
            // cb2dStyle
            // 
            this.cb2dStyle.DisplayMember = "Text";
            this.cb2dStyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cb2dStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb2dStyle.Font = new Font("Verdana", 12F);
            this.cb2dStyle.ForeColor = Color.Black;
            this.cb2dStyle.FormattingEnabled = true;
            this.cb2dStyle.ItemHeight = 21;
            this.cb2dStyle.Location = new Point(196, 6);
            this.cb2dStyle.Name = "cb2dStyle";
            this.cb2dStyle.Size = new Size(195, 27);
            this.cb2dStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cb2dStyle.TabIndex = 13;
            // 
            // lbl3dStyle
            // 
            this.lbl3dStyle.BackgroundStyle.CornerType = eCornerType.Square;
            this.lbl3dStyle.Font = new Font("Verdana", 12F);
            this.lbl3dStyle.Location = new Point(3, 36);
            this.lbl3dStyle.Name = "lbl3dStyle";
            this.lbl3dStyle.Size = new Size(180, 23);
            this.lbl3dStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.lbl3dStyle.TabIndex = 14;
            this.lbl3dStyle.Text = "3D style";
            // 
            // cb3dStyle
            // 
            this.cb3dStyle.DisplayMember = "Text";
            this.cb3dStyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cb3dStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb3dStyle.Font = new Font("Verdana", 12F);
            this.cb3dStyle.ForeColor = Color.Black;
            this.cb3dStyle.FormattingEnabled = true;
            this.cb3dStyle.ItemHeight = 21;
            this.cb3dStyle.Location = new Point(196, 35);
            this.cb3dStyle.Name = "cb3dStyle";
            this.cb3dStyle.Size = new Size(195, 27);
            this.cb3dStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cb3dStyle.TabIndex = 15;
            // 
            // FormOptions
            // 
            this.AutoSize = true;
            this.ClientSize = new Size(466, 578);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.barBtnAction);
            this.DoubleBuffered = true;
            this.Font = new Font("Verdana", 12F);
            this.HelpId = 211;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.gpPartPreview.ResumeLayout(false);
            this.gpAssemblyPreview.ResumeLayout(false);
            this.gpAcceleration.ResumeLayout(false);
            this.pnlOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiMaxLogSize)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.gpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barBtnStyle)).EndInit();
            this.rbpArrondis.ResumeLayout(false);
            this.rbpUnite.ResumeLayout(false);
            this.gpStyle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;
        public Bar barBtnAction;
        public PanelEx pnlOptions;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        private PanelEx pnlOther;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiOther;
        internal LabelX labelX2;
        internal SpComboBox cbLogDetails;
        internal LabelX labelX1;
        internal CheckBoxX chkLog;
        /// <summary>
        /// Accepts whole values from 0 to 65536, as set by MinValue and MaxValue.
        /// </summary>
        internal SpIntegerInput iiMaxLogSize;
        internal ButtonItem btnInstallCR;
        internal PanelEx panelEx1;
        private GroupPanel gpAcceleration;
        internal CheckBoxX chkUseHardwareAcceleration;
        internal CheckBoxX chkForceHardwareAcceleration;
        internal CheckBoxX chkAntialiasing;
        internal PanelEx pnlGeneral;
        private GroupPanel gpGeneral;
        internal CheckBoxX chbMenu;
        internal LabelX lblPreviewMode;
        internal SpComboBox cbPreviewMode;
        internal CheckBoxX chbCnc;
        internal LabelX lblWorkstation;
        internal ElnoRa.Data.DBSearchTextBox dbstbWorkstation;
        internal LabelX lblDefaultModule;
        internal SpComboBox cbDefaultModule;
        internal CheckBoxX chbTimeAttendanceMode;
        internal CheckBoxX cbScanIncreaseQty;
        /// <summary>
        /// Built with its Style button but hidden, since Visible is false.
        /// </summary>
        private Bar barBtnStyle;
        internal StyleButtonItem buttonStyle;
        internal CheckBoxX cbUnitaryQuantity;
        internal LabelX lblKeyboard;
        internal SpComboBox cbKeyboard;
        internal SpComboBox cbLanguage;
        internal CheckBoxX cbLogoutFeedback;
        internal CheckBoxX cbTouchScreen;
        internal LabelX lblLanguage;
        /// <summary>
        /// Holds five radio buttons labelled Integer, 0.125, 0.0625, 0.03125 and 0.015625, with
        /// Integer checked at start.
        /// </summary>
        internal RadioButtonPanel rbpArrondis;
        internal CheckBoxX rdb1_64;
        internal CheckBoxX rdbAucun;
        internal CheckBoxX rdb1_32;
        internal CheckBoxX rdb1_8;
        internal CheckBoxX rdb1_16;
        internal GroupPanel rbpUnite;
        internal CheckBoxX rdbInch;
        internal CheckBoxX rdbMillimetre;
        private TabItem tiPreview;
        private GroupPanel gpAssemblyPreview;
        internal CheckBoxX chkAssemblyPreviewShowWelds;
        internal CheckBoxX chkAssemblyPreviewUsePartialView;
        internal CheckBoxX chkAssemblyPreviewModelOriented;
        internal CheckBoxX chkPartPreviewUseMeshes;
        internal CheckBoxX chkPartPreviewUsePartialView;
        private GroupPanel gpPartPreview;
        private GroupPanel gpStyle;
        internal LabelX lbl3dStyle;
        internal SpComboBox cb3dStyle;
        internal LabelX lbl2dStyle;
        internal SpComboBox cb2dStyle;

        /// <summary>
        /// Seven keys: the first five end like the rounding radio buttons' names and the last two
        /// like the unit radio buttons' names.
        /// </summary>
        private string[] optionKeys = new string[] { "ArrondiAucun", "Arrondi1_8", "Arrondi1_16", "Arrondi1_32", "Arrondi1_64", "UniteMillimetre", "UniteInch" };
    }
}
