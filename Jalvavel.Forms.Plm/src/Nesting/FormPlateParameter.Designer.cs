using ElnoRa;
using ElnoRa.Data.PlateBizLen;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormPlateParameter : FormBase
    {
        private System.ComponentModel.IContainer components = default;

        public FormPlateParameter()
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
            components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPlateParameter));

            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();

            this.panelGeneral = new DevComponents.DotNetBar.PanelEx();
            this.groupInformation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbPathFinder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPathFinder = new DevComponents.DotNetBar.LabelX();
            this.chbPrintShopDrawing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPrintShopDrawing = new DevComponents.DotNetBar.LabelX();
            this.chbShopDrawing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblShopDrawing = new DevComponents.DotNetBar.LabelX();
            this.lblTemps = new DevComponents.DotNetBar.LabelX();
            this.lblSecond = new DevComponents.DotNetBar.LabelX();
            this.iiSeconds = new ElnoRa.SpIntegerInput();
            this.barButtonBox = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.errorProvider = new ElnoRa.ErrorProvider(components);
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.panelBizLen = new DevComponents.DotNetBar.PanelEx();
            this.plateBizLenEditor1 = new PlateBizLenEditor();
            this.barBizLen = new DevComponents.DotNetBar.Bar();
            this.btnAllBizLen = new DevComponents.DotNetBar.ButtonItem();
            this.btnNoneBizLen = new DevComponents.DotNetBar.ButtonItem();
            this.btnInversBizLen = new DevComponents.DotNetBar.ButtonItem();
            this.panelProfiles = new DevComponents.DotNetBar.PanelEx();
            this.dgvProfile = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.barProfiles = new DevComponents.DotNetBar.Bar();
            this.btnAllProfile = new DevComponents.DotNetBar.ButtonItem();
            this.btnNoneProfile = new DevComponents.DotNetBar.ButtonItem();
            this.btnInversProfile = new DevComponents.DotNetBar.ButtonItem();
            this.tsPrincipal = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiPlateBizLen = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProfiles = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelGeneral.SuspendLayout();
            this.groupInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barButtonBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelBizLen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barBizLen)).BeginInit();
            this.panelProfiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barProfiles)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelGeneral.Controls.Add(this.groupInformation);
            this.panelGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Location = new System.Drawing.Point(20, 42);
            this.panelGeneral.Name = "ybb";
            this.panelGeneral.Padding = new System.Windows.Forms.Padding(20, 15, 20, 20);
            this.panelGeneral.Size = new System.Drawing.Size(749, 407);
            this.panelGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelGeneral.Style.GradientAngle = 90;
            this.panelGeneral.TabIndex = 0;
            // 
            // groupInformation
            // 
            this.groupInformation.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupInformation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupInformation.Controls.Add(this.chbPathFinder);
            this.groupInformation.Controls.Add(this.lblPathFinder);
            this.groupInformation.Controls.Add(this.chbPrintShopDrawing);
            this.groupInformation.Controls.Add(this.lblPrintShopDrawing);
            this.groupInformation.Controls.Add(this.chbShopDrawing);
            this.groupInformation.Controls.Add(this.lblShopDrawing);
            this.groupInformation.Controls.Add(this.lblTemps);
            this.groupInformation.Controls.Add(this.lblSecond);
            this.groupInformation.Controls.Add(this.iiSeconds);
            this.groupInformation.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupInformation.Location = new System.Drawing.Point(20, 15);
            this.groupInformation.Name = "ybd";
            this.groupInformation.Size = new System.Drawing.Size(709, 216);
            this.groupInformation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupInformation.Style.BackColorGradientAngle = 90;
            this.groupInformation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupInformation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupInformation.Style.BorderBottomWidth = 1;
            this.groupInformation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupInformation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupInformation.Style.BorderLeftWidth = 1;
            this.groupInformation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupInformation.Style.BorderRightWidth = 1;
            this.groupInformation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupInformation.Style.BorderTopWidth = 1;
            this.groupInformation.Style.CornerDiameter = 4;
            this.groupInformation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupInformation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupInformation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupInformation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupInformation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.groupInformation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.groupInformation.TabIndex = 0;
            this.groupInformation.Text = "Information";
            // 
            // chbPathFinder
            // 
            this.chbPathFinder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.chbPathFinder.Location = new System.Drawing.Point(126, 60);
            this.chbPathFinder.Name = "chbPathFinder";
            this.chbPathFinder.Size = new System.Drawing.Size(20, 23);
            this.chbPathFinder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbPathFinder.TabIndex = 4;
            // 
            // lblPathFinder
            // 
            this.lblPathFinder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblPathFinder.Location = new System.Drawing.Point(19, 60);
            this.lblPathFinder.Name = "lblPathFinder";
            this.lblPathFinder.Size = new System.Drawing.Size(75, 23);
            this.lblPathFinder.TabIndex = 3;
            this.lblPathFinder.Text = "Path Finder:";
            // 
            // chbPrintShopDrawing
            // 
            this.chbPrintShopDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.chbPrintShopDrawing.Location = new System.Drawing.Point(277, 150);
            this.chbPrintShopDrawing.Name = "chbPrintShopDrawing";
            this.chbPrintShopDrawing.Size = new System.Drawing.Size(20, 23);
            this.chbPrintShopDrawing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbPrintShopDrawing.TabIndex = 8;
            // 
            // lblPrintShopDrawing
            // 
            this.lblPrintShopDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblPrintShopDrawing.Location = new System.Drawing.Point(36, 150);
            this.lblPrintShopDrawing.Name = "lblPrintShopDrawing";
            this.lblPrintShopDrawing.Size = new System.Drawing.Size(211, 23);
            this.lblPrintShopDrawing.TabIndex = 7;
            this.lblPrintShopDrawing.Text = "Print manufacturing drawings automatically";
            // 
            // chbShopDrawing
            // 
            this.chbShopDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.chbShopDrawing.Location = new System.Drawing.Point(260, 123);
            this.chbShopDrawing.Name = "chbShopDrawing";
            this.chbShopDrawing.Size = new System.Drawing.Size(20, 23);
            this.chbShopDrawing.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbShopDrawing.TabIndex = 6;
            // 
            // lblShopDrawing
            // 
            this.lblShopDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblShopDrawing.Location = new System.Drawing.Point(19, 123);
            this.lblShopDrawing.Name = "lblShopDrawing";
            this.lblShopDrawing.Size = new System.Drawing.Size(196, 23);
            this.lblShopDrawing.TabIndex = 5;
            this.lblShopDrawing.Text = "Manufacturing drawing enabled :";
            // 
            // lblTemps
            // 
            this.lblTemps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblTemps.Location = new System.Drawing.Point(19, 22);
            this.lblTemps.Name = "lblTemps";
            this.lblTemps.Size = new System.Drawing.Size(75, 23);
            this.lblTemps.TabIndex = 0;
            this.lblTemps.Text = "Timeout :";
            // 
            // lblSecond
            // 
            this.lblSecond.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblSecond.Location = new System.Drawing.Point(196, 21);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(63, 23);
            this.lblSecond.TabIndex = 2;
            this.lblSecond.Text = "Second(s)";
            // 
            // iiSeconds
            // 
            this.iiSeconds.AllowEmptyState = false;
            this.iiSeconds.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSeconds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.iiSeconds.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiSeconds.Location = new System.Drawing.Point(126, 22);
            this.iiSeconds.MaxValue = 1800;
            this.iiSeconds.MinValue = 1;
            this.iiSeconds.Name = "iiSeconds";
            this.iiSeconds.ShowUpDown = true;
            this.iiSeconds.Size = new System.Drawing.Size(64, 20);
            this.iiSeconds.TabIndex = 1;
            this.iiSeconds.Value = 30;
            // 
            // barButtonBox
            // 
            this.barButtonBox.AntiAlias = true;
            this.barButtonBox.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barButtonBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButtonBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barButtonBox.IsMaximized = false;
            this.barButtonBox.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOK, this.btnCancel });
            this.barButtonBox.Location = new System.Drawing.Point(0, 469);
            this.barButtonBox.Name = "ybc";
            this.barButtonBox.RoundCorners = false;
            this.barButtonBox.Size = new System.Drawing.Size(789, 42);
            this.barButtonBox.Stretch = true;
            this.barButtonBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barButtonBox.TabIndex = 11;
            this.barButtonBox.TabStop = false;
            this.barButtonBox.Text = "barButtonBox";
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = (System.Drawing.Icon)(resources.GetObject("btnOK.Icon"));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (System.Drawing.Icon)(resources.GetObject("btnCancel.Icon"));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelMain.Controls.Add(this.panelBizLen);
            this.panelMain.Controls.Add(this.panelProfiles);
            this.panelMain.Controls.Add(this.panelGeneral);
            this.panelMain.Controls.Add(this.tsPrincipal);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "ybe";
            this.panelMain.Padding = new System.Windows.Forms.Padding(20);
            this.panelMain.Size = new System.Drawing.Size(789, 469);
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 12;
            // 
            // panelBizLen
            // 
            this.panelBizLen.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelBizLen.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelBizLen.Controls.Add(this.plateBizLenEditor1);
            this.panelBizLen.Controls.Add(this.barBizLen);
            this.panelBizLen.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelBizLen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBizLen.Location = new System.Drawing.Point(20, 42);
            this.panelBizLen.Name = "ybf";
            this.panelBizLen.Size = new System.Drawing.Size(749, 407);
            this.panelBizLen.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelBizLen.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelBizLen.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelBizLen.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelBizLen.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelBizLen.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelBizLen.Style.GradientAngle = 90;
            this.panelBizLen.TabIndex = 2;
            // 
            // plateBizLenEditor1
            // 
            this.plateBizLenEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plateBizLenEditor1.EditorMode = PlateBizLenEditorMode.Exclusion; // another version's Virtual: the formats are ticked in and out, not edited (chosen)
            this.plateBizLenEditor1.Location = new System.Drawing.Point(0, 25);
            this.plateBizLenEditor1.Name = "plateBizLenEditor1";
            this.plateBizLenEditor1.ShowBizLenCaptions = false;
            this.plateBizLenEditor1.ShowBizLenInputs = false;
            this.plateBizLenEditor1.ShowChkButtons = false;
            this.plateBizLenEditor1.Size = new System.Drawing.Size(749, 382);
            this.plateBizLenEditor1.SplitterEnabled = false;
            this.plateBizLenEditor1.TabIndex = 0;
            // 
            // barBizLen
            // 
            this.barBizLen.CanAutoHide = false;
            this.barBizLen.CanReorderTabs = false;
            this.barBizLen.Dock = System.Windows.Forms.DockStyle.Top;
            this.barBizLen.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barBizLen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barBizLen.IsMaximized = false;
            this.barBizLen.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnAllBizLen, this.btnNoneBizLen, this.btnInversBizLen });
            this.barBizLen.Location = new System.Drawing.Point(0, 0);
            this.barBizLen.Margin = new System.Windows.Forms.Padding(10);
            this.barBizLen.Name = "ybi";
            this.barBizLen.RoundCorners = false;
            this.barBizLen.Size = new System.Drawing.Size(749, 25);
            this.barBizLen.Stretch = true;
            this.barBizLen.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barBizLen.TabIndex = 15;
            this.barBizLen.TabStop = false;
            // 
            // btnAllBizLen
            // 
            this.btnAllBizLen.Icon = (System.Drawing.Icon)(resources.GetObject("btnAllBizLen.Icon"));
            this.btnAllBizLen.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllBizLen.Name = "btnAllBizLen";
            this.btnAllBizLen.Text = "Select All";
            this.btnAllBizLen.Tooltip = "Select All";
            // 
            // btnNoneBizLen
            // 
            this.btnNoneBizLen.Icon = (System.Drawing.Icon)(resources.GetObject("btnNoneBizLen.Icon"));
            this.btnNoneBizLen.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneBizLen.Name = "btnNoneBizLen";
            this.btnNoneBizLen.Text = "Select None";
            this.btnNoneBizLen.Tooltip = "Select None";
            // 
            // btnInversBizLen
            // 
            this.btnInversBizLen.Icon = (System.Drawing.Icon)(resources.GetObject("btnInversBizLen.Icon"));
            this.btnInversBizLen.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInversBizLen.Name = "btnInversBizLen";
            this.btnInversBizLen.Text = "Inverse Selection";
            this.btnInversBizLen.Tooltip = "Inverse Selection";
            // 
            // panelProfiles
            // 
            this.panelProfiles.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelProfiles.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelProfiles.Controls.Add(this.dgvProfile);
            this.panelProfiles.Controls.Add(this.barProfiles);
            this.panelProfiles.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProfiles.Location = new System.Drawing.Point(20, 42);
            this.panelProfiles.Name = "ybg";
            this.panelProfiles.Size = new System.Drawing.Size(749, 407);
            this.panelProfiles.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelProfiles.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelProfiles.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelProfiles.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelProfiles.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelProfiles.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelProfiles.Style.GradientAngle = 90;
            this.panelProfiles.TabIndex = 1;
            // 
            // dgvProfile
            // 
            this.dgvProfile.AllowUserToAddRows = false;
            this.dgvProfile.AllowUserToDeleteRows = false;
            this.dgvProfile.AllowUserToResizeRows = false;
            this.dgvProfile.BackgroundColor = System.Drawing.Color.White;
            this.dgvProfile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvProfile.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProfile.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvProfile.Location = new System.Drawing.Point(0, 25);
            this.dgvProfile.Name = "dgvProfile";
            this.dgvProfile.ReadOnly = true;
            this.dgvProfile.RowTemplate.Height = 40;
            this.dgvProfile.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvProfile.Size = new System.Drawing.Size(749, 382);
            this.dgvProfile.TabIndex = 0;
            // 
            // barProfiles
            // 
            this.barProfiles.CanAutoHide = false;
            this.barProfiles.CanReorderTabs = false;
            this.barProfiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.barProfiles.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barProfiles.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barProfiles.IsMaximized = false;
            this.barProfiles.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnAllProfile, this.btnNoneProfile, this.btnInversProfile });
            this.barProfiles.Location = new System.Drawing.Point(0, 0);
            this.barProfiles.Margin = new System.Windows.Forms.Padding(10);
            this.barProfiles.Name = "ybh";
            this.barProfiles.RoundCorners = false;
            this.barProfiles.Size = new System.Drawing.Size(749, 25);
            this.barProfiles.Stretch = true;
            this.barProfiles.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.barProfiles.TabIndex = 16;
            this.barProfiles.TabStop = false;
            // 
            // btnAllProfile
            // 
            this.btnAllProfile.Icon = (System.Drawing.Icon)(resources.GetObject("btnAllProfile.Icon"));
            this.btnAllProfile.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllProfile.Name = "btnAllProfile";
            this.btnAllProfile.Text = "Select All";
            this.btnAllProfile.Tooltip = "Select All";
            // 
            // btnNoneProfile
            // 
            this.btnNoneProfile.Icon = (System.Drawing.Icon)(resources.GetObject("btnNoneProfile.Icon"));
            this.btnNoneProfile.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneProfile.Name = "btnNoneProfile";
            this.btnNoneProfile.Text = "Select None";
            this.btnNoneProfile.Tooltip = "Select None";
            // 
            // btnInversProfile
            // 
            this.btnInversProfile.Icon = (System.Drawing.Icon)(resources.GetObject("btnInversProfile.Icon"));
            this.btnInversProfile.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInversProfile.Name = "btnInversProfile";
            this.btnInversProfile.Text = "Inverse Selection";
            this.btnInversProfile.Tooltip = "Inverse Selection";
            // 
            // tsPrincipal
            // 
            this.tsPrincipal.CloseButtonVisible = false;
            this.tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsPrincipal.Location = new System.Drawing.Point(20, 20);
            this.tsPrincipal.Name = "tsPrincipal";
            this.tsPrincipal.SelectedTab = this.tiGeneral;
            this.tsPrincipal.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsPrincipal.Size = new System.Drawing.Size(749, 22);
            this.tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsPrincipal.TabIndex = 0;
            this.tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLine;
            this.tsPrincipal.Tabs.Add(this.tiGeneral);
            this.tsPrincipal.Tabs.Add(this.tiPlateBizLen);
            this.tsPrincipal.Tabs.Add(this.tiProfiles);
            this.tsPrincipal.CanReorderTabs = false;
            this.tsPrincipal.AutoSelectAttachedControl = true;
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.panelGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Settings";
            // 
            // tiPlateBizLen
            // 
            this.tiPlateBizLen.AttachedControl = this.panelBizLen;
            this.tiPlateBizLen.Name = "tiPlateBizLen";
            this.tiPlateBizLen.Text = "Business Lengths";
            // 
            // tiProfiles
            // 
            this.tiProfiles.AttachedControl = this.panelProfiles;
            this.tiProfiles.Name = "tiProfiles";
            this.tiProfiles.Text = "Plates";
            // 
            // FormPlateParameter
            // 
            this.ClientSize = new System.Drawing.Size(789, 511);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.barButtonBox);
            this.DoubleBuffered = true;
            this.HelpId = 194;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.KeyPreview = true;
            this.Name = "FormPlateParameter";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameters";
            this.panelGeneral.ResumeLayout(false);
            this.groupInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barButtonBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelBizLen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barBizLen)).EndInit();
            this.panelProfiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barProfiles)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Bar barButtonBox;

        private DevComponents.DotNetBar.Controls.GroupPanel groupInformation;

        internal DevComponents.DotNetBar.LabelX lblSecond;

        internal DevComponents.DotNetBar.LabelX lblTemps;

        internal DevComponents.DotNetBar.LabelX lblShopDrawing;

        internal DevComponents.DotNetBar.LabelX lblPrintShopDrawing;

        internal ElnoRa.ErrorProvider errorProvider;

        private DevComponents.DotNetBar.PanelEx panelGeneral;

        private DevComponents.DotNetBar.PanelEx panelMain;

        internal DevComponents.DotNetBar.ButtonItem btnOK;

        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        internal SpIntegerInput iiSeconds;

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbShopDrawing;

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPrintShopDrawing;

        internal DevComponents.DotNetBar.TabStrip tsPrincipal;

        internal DevComponents.DotNetBar.TabItem tiGeneral;

        internal DevComponents.DotNetBar.TabItem tiProfiles;

        internal DevComponents.DotNetBar.TabItem tiPlateBizLen;

        private DevComponents.DotNetBar.PanelEx panelBizLen;

        private DevComponents.DotNetBar.PanelEx panelProfiles;

        private DevComponents.DotNetBar.Bar barProfiles;

        internal DevComponents.DotNetBar.ButtonItem btnNoneProfile;

        internal DevComponents.DotNetBar.ButtonItem btnAllProfile;

        internal DevComponents.DotNetBar.ButtonItem btnInversProfile;

        private DevComponents.DotNetBar.Bar barBizLen;

        internal DevComponents.DotNetBar.ButtonItem btnNoneBizLen;

        internal DevComponents.DotNetBar.ButtonItem btnAllBizLen;

        internal DevComponents.DotNetBar.ButtonItem btnInversBizLen;

        internal DevComponents.DotNetBar.Controls.DataGridViewX dgvProfile;

        internal PlateBizLenEditor plateBizLenEditor1;

        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPathFinder;

        internal DevComponents.DotNetBar.LabelX lblPathFinder;
    }
}
