using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Jalvavel.Forms;
using ValvoNia.UI;
using ValvoNia.UI.Cad.Controls;
using ElnoRa;
using ValvoNia.Cad.Cam3D;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data.Link;
using SpDoubleInput = ValvoNia.UI.SpDoubleInput;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
	[Serializable]
	public class FormExportOptions : FormBaseExportOptions
	{
		// Form overrides dispose to clean up the component list.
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

        public FormExportOptions()
            : base()
        {
            InitializeComponent();
        }
        void FormExportOptions_Load(object sender, System.EventArgs e)
        {
            tsOptions.SelectedTab = tiGeneral;
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal TabStrip tsOptions;
        internal TabItem tiGeneral;
        internal TabItem tiMark;
        internal TabItem tiProfilesAFPS;

        private PanelEx pnlProfilesAFPS;


        internal SymmetriesExportControl dstvSymmetriesExportOptionsAFPS;
        private PanelEx pnlMark;

        private SpDoubleInput spDblInSRS;
        private PanelEx pnlGeneral;
        internal TabItem tiOffsetAFPS;
        internal PanelEx pnlOffsetAFPS;

        private SpDoubleInput spDi1;

        private LabelX labelX9;
        private LabelX labelX10;
        private LabelX labelX7;
        private LabelX labelX8;
        private LabelX labelX6;
        private LabelX labelX5;
        private LabelX lblOffsetsMarking;
        private LabelX lblOffsetsCutting;
        private SpDoubleInput spDiMarking;
        private SpDoubleInput spDiCutting;
        private SpDoubleInput spDi6;
        private SpDoubleInput spDi5;
        private SpDoubleInput spDi4;
        private SpDoubleInput spDi3;
        private SpDoubleInput spDi2;
        internal GroupPanel gpOffsets;
        internal GroupPanel gpXPunching;
        internal AutoMarkProfileOptions autoMarkProfileOptions;
        internal System.Windows.Forms.BindingSource bsOptions;
        private System.Windows.Forms.BindingSource ofsPunchesBindingSource;
        internal PanelEx pnlGenAFPS;
        internal RadioButtonPanel pnlUnit;
        internal CheckBoxX cbInch;
        internal CheckBoxX cbMilimeter;
        internal GroupPanel gpPunchingDevice;
        internal TableLayoutPanel tlpPunchingDevice;
        private TextBoxX tbYcode6;
        private TextBoxX tbLev6;
        private TextBoxX tbYcode5;
        private TextBoxX tbLev5;
        private TextBoxX tbYcode4;
        private TextBoxX tbLev4;
        private TextBoxX tbYcode3;
        private TextBoxX tbLev3;
        private TextBoxX tbYcode2;
        private TextBoxX tbLev2;
        private TextBoxX tbYcode1;
        private LabelX lblLevel;
        private LabelX lblYcode;
        private TextBoxX tbLev1;
        private LabelX lblDiameter;
        private TextBoxX tbDiameter1;
        private TextBoxX tbDiameter2;
        private TextBoxX tbDiameter3;
        private TextBoxX tbDiameter4;
        private TextBoxX tbDiameter5;
        private TextBoxX tbDiameter6;
        private LabelX lbl6;
        private LabelX lbl1;
        private LabelX lbl2;
        private LabelX lbl3;
        private LabelX lbl4;
        private LabelX lbl5;
        private GroupPanel gpExportPath;
        private PathTextBox ptbExportPath;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            SymmetriesExportControl.SymmetriesControlRow symmetriesControlRow1 = new SymmetriesExportControl.SymmetriesControlRow();
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlGenAFPS = new DevComponents.DotNetBar.PanelEx();
            this.gpExportPath = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.ptbExportPath = new ElnoRa.PathTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlUnit = new ElnoRa.RadioButtonPanel();
            this.cbInch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbMilimeter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPunchingDevice = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpPunchingDevice = new System.Windows.Forms.TableLayoutPanel();
            this.lbl6 = new DevComponents.DotNetBar.LabelX();
            this.lblDiameter = new DevComponents.DotNetBar.LabelX();
            this.tbDiameter1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbDiameter2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbDiameter3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbDiameter4 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbDiameter5 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbDiameter6 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblYcode = new DevComponents.DotNetBar.LabelX();
            this.tbYcode1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbYcode2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbYcode3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbYcode4 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbYcode5 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbYcode6 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbLev6 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbLev5 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbLev4 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbLev3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbLev2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbLev1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblLevel = new DevComponents.DotNetBar.LabelX();
            this.lbl1 = new DevComponents.DotNetBar.LabelX();
            this.lbl2 = new DevComponents.DotNetBar.LabelX();
            this.lbl3 = new DevComponents.DotNetBar.LabelX();
            this.lbl4 = new DevComponents.DotNetBar.LabelX();
            this.lbl5 = new DevComponents.DotNetBar.LabelX();
            this.tiOffsetAFPS = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOffsetAFPS = new DevComponents.DotNetBar.PanelEx();
            this.gpOffsets = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblOffsetsMarking = new DevComponents.DotNetBar.LabelX();
            this.lblOffsetsCutting = new DevComponents.DotNetBar.LabelX();
            this.spDiMarking = new ValvoNia.UI.SpDoubleInput();
            this.spDiCutting = new ValvoNia.UI.SpDoubleInput();
            this.gpXPunching = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.spDi6 = new ValvoNia.UI.SpDoubleInput();
            this.spDi5 = new ValvoNia.UI.SpDoubleInput();
            this.spDi4 = new ValvoNia.UI.SpDoubleInput();
            this.spDi3 = new ValvoNia.UI.SpDoubleInput();
            this.spDi2 = new ValvoNia.UI.SpDoubleInput();
            this.spDi1 = new ValvoNia.UI.SpDoubleInput();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.tiMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlMark = new DevComponents.DotNetBar.PanelEx();
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            this.tiProfilesAFPS = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlProfilesAFPS = new DevComponents.DotNetBar.PanelEx();
            this.dstvSymmetriesExportOptionsAFPS = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.ofsPunchesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.spDblInSRS = new ValvoNia.UI.SpDoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.pnlGenAFPS.SuspendLayout();
            this.gpExportPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlUnit.SuspendLayout();
            this.gpPunchingDevice.SuspendLayout();
            this.tlpPunchingDevice.SuspendLayout();
            this.pnlOffsetAFPS.SuspendLayout();
            this.gpOffsets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDiMarking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiCutting)).BeginInit();
            this.gpXPunching.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDi6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi1)).BeginInit();
            this.pnlMark.SuspendLayout();
            this.pnlProfilesAFPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ofsPunchesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 467);
            this.stateBar.Margin = new System.Windows.Forms.Padding(4);
            this.stateBar.MaximumSize = new System.Drawing.Size(0, 52);
            this.stateBar.MinimumSize = new System.Drawing.Size(0, 52);
            this.stateBar.Size = new System.Drawing.Size(624, 52);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlPrincipal.Location = new System.Drawing.Point(667, 628);
            this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(25, 23);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tsOptions
            // 
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = EmbeddedStringTable.GetString(26017);
            this.tsOptions.SelectedTab = this.tiProfilesAFPS;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font(EmbeddedStringTable.GetString(26075), 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(624, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.OutlookPanel;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsOptions.TabIndex = 7;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineAutoSize;
            this.tsOptions.Tabs.Add(this.tiGeneral);
            this.tsOptions.Tabs.Add(this.tiOffsetAFPS);
            this.tsOptions.Tabs.Add(this.tiMark);
            this.tsOptions.Tabs.Add(this.tiProfilesAFPS);
            this.tsOptions.Text = EmbeddedStringTable.GetString(26054);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = EmbeddedStringTable.GetString(26106);
            this.tiGeneral.Text = EmbeddedStringTable.GetString(26092);
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.pnlGenAFPS);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = EmbeddedStringTable.GetString(26084);
            this.pnlGeneral.Size = new System.Drawing.Size(624, 492);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = (29);
            // 
            // pnlGenAFPS
            // 
            this.pnlGenAFPS.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGenAFPS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGenAFPS.Controls.Add(this.gpExportPath);
            this.pnlGenAFPS.Controls.Add(this.pnlUnit);
            this.pnlGenAFPS.Controls.Add(this.gpPunchingDevice);
            this.pnlGenAFPS.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGenAFPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGenAFPS.Location = new System.Drawing.Point(0, 0);
            this.pnlGenAFPS.Name = EmbeddedStringTable.GetString(27570);
            this.pnlGenAFPS.Size = new System.Drawing.Size(624, 492);
            this.pnlGenAFPS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGenAFPS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGenAFPS.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGenAFPS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGenAFPS.Style.GradientAngle = 90;
            this.pnlGenAFPS.TabIndex = (79);
            // 
            // gpExportPath
            // 
            this.gpExportPath.BackColor = System.Drawing.Color.White;
            this.gpExportPath.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpExportPath.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpExportPath.Controls.Add(this.ptbExportPath);
            this.gpExportPath.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpExportPath.Location = new System.Drawing.Point(155, 18);
            this.gpExportPath.Name = EmbeddedStringTable.GetString(27559);
            this.gpExportPath.Size = new System.Drawing.Size(263, 80);
            this.gpExportPath.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpExportPath.Style.BackColorGradientAngle = 90;
            this.gpExportPath.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpExportPath.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExportPath.Style.BorderBottomWidth = (1);
            this.gpExportPath.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpExportPath.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExportPath.Style.BorderLeftWidth = (1);
            this.gpExportPath.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExportPath.Style.BorderRightWidth = (1);
            this.gpExportPath.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpExportPath.Style.BorderTopWidth = (1);
            this.gpExportPath.Style.CornerDiameter = (4);
            this.gpExportPath.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpExportPath.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpExportPath.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpExportPath.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpExportPath.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpExportPath.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpExportPath.TabIndex = 78;
            this.gpExportPath.Text = EmbeddedStringTable.GetString(25165);
            // 
            // ptbExportPath
            // 
            this.ptbExportPath.BackgroundStyle.Class = EmbeddedStringTable.GetString(25153);
            this.ptbExportPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbExportPath.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(25497), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ptbExportPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbExportPath.Location = new System.Drawing.Point(14, 17);
            this.ptbExportPath.MandatoryField = false;
            this.ptbExportPath.Name = EmbeddedStringTable.GetString(25490);
            this.ptbExportPath.ShowNewFolderButton = false;
            this.ptbExportPath.Size = new System.Drawing.Size(230, 19);
            this.ptbExportPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ptbExportPath.TabIndex = 77;
            this.ptbExportPath.Text = "";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // pnlUnit
            // 
            this.pnlUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlUnit.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUnit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlUnit.Controls.Add(this.cbInch);
            this.pnlUnit.Controls.Add(this.cbMilimeter);
            this.pnlUnit.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25523), this.bsOptions, EmbeddedStringTable.GetString(25513), true));
            this.pnlUnit.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUnit.Location = new System.Drawing.Point(36, 18);
            this.pnlUnit.Name = EmbeddedStringTable.GetString(25505);
            this.pnlUnit.ShowFocusRectangle = true;
            this.pnlUnit.Size = new System.Drawing.Size(107, 80);
            this.pnlUnit.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlUnit.Style.BackColorGradientAngle = 90;
            this.pnlUnit.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUnit.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderBottomWidth = (1);
            this.pnlUnit.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUnit.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderLeftWidth = (1);
            this.pnlUnit.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderRightWidth = (1);
            this.pnlUnit.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlUnit.Style.BorderTopWidth = (1);
            this.pnlUnit.Style.CornerDiameter = (4);
            this.pnlUnit.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlUnit.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnlUnit.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlUnit.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.pnlUnit.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlUnit.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlUnit.TabIndex = (75);
            this.pnlUnit.Text = EmbeddedStringTable.GetString(27259);
            this.pnlUnit.Value = ((int)(0));
            this.pnlUnit.ValueObject = 0;
            // 
            // cbInch
            // 
            this.cbInch.BackColor = System.Drawing.Color.Transparent;
            this.cbInch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbInch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbInch.Location = new System.Drawing.Point(11, 26);
            this.cbInch.Name = EmbeddedStringTable.GetString(27249);
            this.cbInch.Size = new System.Drawing.Size(99, 23);
            this.cbInch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbInch.TabIndex = (1);
            this.cbInch.TabStop = false;
            this.cbInch.Text = EmbeddedStringTable.GetString(27246);
            // 
            // cbMilimeter
            // 
            this.cbMilimeter.BackColor = System.Drawing.Color.Transparent;
            this.cbMilimeter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMilimeter.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbMilimeter.Checked = true;
            this.cbMilimeter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMilimeter.CheckValue = EmbeddedStringTable.GetString(27236);
            this.cbMilimeter.Location = new System.Drawing.Point(11, 2);
            this.cbMilimeter.Name = EmbeddedStringTable.GetString(27238);
            this.cbMilimeter.Size = new System.Drawing.Size(99, 23);
            this.cbMilimeter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMilimeter.TabIndex = (0);
            this.cbMilimeter.Text = EmbeddedStringTable.GetString(27546);
            // 
            // gpPunchingDevice
            // 
            this.gpPunchingDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpPunchingDevice.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPunchingDevice.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPunchingDevice.Controls.Add(this.tlpPunchingDevice);
            this.gpPunchingDevice.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpPunchingDevice.Location = new System.Drawing.Point(36, 113);
            this.gpPunchingDevice.Name = EmbeddedStringTable.GetString(25134);
            this.gpPunchingDevice.Size = new System.Drawing.Size(385, 311);
            this.gpPunchingDevice.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPunchingDevice.Style.BackColorGradientAngle = (90);
            this.gpPunchingDevice.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPunchingDevice.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderBottomWidth = (1);
            this.gpPunchingDevice.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPunchingDevice.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderLeftWidth = (1);
            this.gpPunchingDevice.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderRightWidth = (1);
            this.gpPunchingDevice.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPunchingDevice.Style.BorderTopWidth = (1);
            this.gpPunchingDevice.Style.CornerDiameter = (4);
            this.gpPunchingDevice.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPunchingDevice.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpPunchingDevice.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPunchingDevice.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPunchingDevice.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPunchingDevice.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPunchingDevice.TabIndex = (74);
            this.gpPunchingDevice.Text = EmbeddedStringTable.GetString(25177);
            // 
            // tlpPunchingDevice
            // 
            this.tlpPunchingDevice.ColumnCount = 4;
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.0f));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.0f));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.0f));
            this.tlpPunchingDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.0f));
            this.tlpPunchingDevice.Controls.Add(this.lbl6, 0, 6);
            this.tlpPunchingDevice.Controls.Add(this.lblDiameter, 3, 0);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter1, 3, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter2, 3, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter3, 3, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter4, 3, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter5, 3, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbDiameter6, 3, 6);
            this.tlpPunchingDevice.Controls.Add(this.lblYcode, 2, 0);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode1, 2, 1);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode2, 2, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode3, 2, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode4, 2, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode5, 2, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbYcode6, 2, 6);
            this.tlpPunchingDevice.Controls.Add(this.tbLev6, 1, 6);
            this.tlpPunchingDevice.Controls.Add(this.tbLev5, 1, 5);
            this.tlpPunchingDevice.Controls.Add(this.tbLev4, 1, 4);
            this.tlpPunchingDevice.Controls.Add(this.tbLev3, 1, 3);
            this.tlpPunchingDevice.Controls.Add(this.tbLev2, 1, 2);
            this.tlpPunchingDevice.Controls.Add(this.tbLev1, 1, 1);
            this.tlpPunchingDevice.Controls.Add(this.lblLevel, 1, 0);
            this.tlpPunchingDevice.Controls.Add(this.lbl1, 0, 1);
            this.tlpPunchingDevice.Controls.Add(this.lbl2, 0, 2);
            this.tlpPunchingDevice.Controls.Add(this.lbl3, 0, 3);
            this.tlpPunchingDevice.Controls.Add(this.lbl4, 0, 4);
            this.tlpPunchingDevice.Controls.Add(this.lbl5, 0, 5);
            this.tlpPunchingDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPunchingDevice.Location = new System.Drawing.Point(0, 0);
            this.tlpPunchingDevice.Name = EmbeddedStringTable.GetString(26206);
            this.tlpPunchingDevice.RowCount = 7;
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28531F));
            this.tlpPunchingDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28816F));
            this.tlpPunchingDevice.Size = new System.Drawing.Size(379, 290);
            this.tlpPunchingDevice.TabIndex = (76);
            // 
            // lbl6
            // 
            this.lbl6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl6.Location = new System.Drawing.Point(3, 249);
            this.lbl6.Name = EmbeddedStringTable.GetString(26156);
            this.lbl6.Size = new System.Drawing.Size(31, 23);
            this.lbl6.TabIndex = (107);
            this.lbl6.Text = EmbeddedStringTable.GetString(26236);
            // 
            // lblDiameter
            // 
            this.lblDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDiameter.Location = new System.Drawing.Point(266, 3);
            this.lblDiameter.Name = EmbeddedStringTable.GetString(27356);
            this.lblDiameter.Size = new System.Drawing.Size(91, 23);
            this.lblDiameter.TabIndex = (76);
            this.lblDiameter.Text = EmbeddedStringTable.GetString(27344);
            // 
            // tbDiameter1
            // 
            this.tbDiameter1.BackColor = System.Drawing.Color.White;
            this.tbDiameter1.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbDiameter1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter1.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27339), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDiameter1.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter1.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter1.Location = new System.Drawing.Point(266, 44);
            this.tbDiameter1.Name = EmbeddedStringTable.GetString(27390);
            this.tbDiameter1.PreventEnterBeep = true;
            this.tbDiameter1.Size = new System.Drawing.Size(88, 20);
            this.tbDiameter1.TabIndex = (80);
            // 
            // tbDiameter2
            // 
            this.tbDiameter2.BackColor = System.Drawing.Color.White;
            this.tbDiameter2.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbDiameter2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter2.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27378), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDiameter2.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter2.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter2.Location = new System.Drawing.Point(266, 85);
            this.tbDiameter2.Name = EmbeddedStringTable.GetString(27361);
            this.tbDiameter2.PreventEnterBeep = true;
            this.tbDiameter2.Size = new System.Drawing.Size(88, 20);
            this.tbDiameter2.TabIndex = (84);
            // 
            // tbDiameter3
            // 
            this.tbDiameter3.BackColor = System.Drawing.Color.White;
            this.tbDiameter3.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbDiameter3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter3.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27157), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDiameter3.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter3.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter3.Location = new System.Drawing.Point(266, 126);
            this.tbDiameter3.Name = EmbeddedStringTable.GetString(27144);
            this.tbDiameter3.PreventEnterBeep = true;
            this.tbDiameter3.Size = new System.Drawing.Size(88, 20);
            this.tbDiameter3.TabIndex = (88);
            // 
            // tbDiameter4
            // 
            this.tbDiameter4.BackColor = System.Drawing.Color.White;
            this.tbDiameter4.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbDiameter4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter4.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(24679), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDiameter4.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter4.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter4.Location = new System.Drawing.Point(266, 167);
            this.tbDiameter4.Name = EmbeddedStringTable.GetString(24972);
            this.tbDiameter4.PreventEnterBeep = true;
            this.tbDiameter4.Size = new System.Drawing.Size(88, 20);
            this.tbDiameter4.TabIndex = (92);
            // 
            // tbDiameter5
            // 
            this.tbDiameter5.BackColor = System.Drawing.Color.White;
            this.tbDiameter5.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbDiameter5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter5.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(25001), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDiameter5.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter5.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter5.Location = new System.Drawing.Point(266, 208);
            this.tbDiameter5.Name = EmbeddedStringTable.GetString(25040);
            this.tbDiameter5.PreventEnterBeep = true;
            this.tbDiameter5.Size = new System.Drawing.Size(88, 20);
            this.tbDiameter5.TabIndex = (96);
            // 
            // tbDiameter6
            // 
            this.tbDiameter6.BackColor = System.Drawing.Color.White;
            this.tbDiameter6.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbDiameter6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter6.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(25084), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDiameter6.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter6.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter6.Location = new System.Drawing.Point(266, 249);
            this.tbDiameter6.Name = EmbeddedStringTable.GetString(25064);
            this.tbDiameter6.PreventEnterBeep = true;
            this.tbDiameter6.Size = new System.Drawing.Size(88, 20);
            this.tbDiameter6.TabIndex = (100);
            // 
            // lblYcode
            // 
            this.lblYcode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblYcode.Location = new System.Drawing.Point(153, 3);
            this.lblYcode.Name = EmbeddedStringTable.GetString(24855);
            this.lblYcode.Size = new System.Drawing.Size(88, 23);
            this.lblYcode.TabIndex = (73);
            this.lblYcode.Text = EmbeddedStringTable.GetString(24846);
            // 
            // tbYcode1
            // 
            this.tbYcode1.BackColor = System.Drawing.Color.White;
            this.tbYcode1.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbYcode1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbYcode1.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(25731), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbYcode1.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode1.ForeColor = System.Drawing.Color.Black;
            this.tbYcode1.Location = new System.Drawing.Point(153, 44);
            this.tbYcode1.MaxLength = 2;
            this.tbYcode1.Name = EmbeddedStringTable.GetString(25777);
            this.tbYcode1.PreventEnterBeep = true;
            this.tbYcode1.Size = new System.Drawing.Size(88, 20);
            this.tbYcode1.TabIndex = (78);
            // 
            // tbYcode2
            // 
            this.tbYcode2.BackColor = System.Drawing.Color.White;
            this.tbYcode2.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbYcode2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbYcode2.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(25768), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbYcode2.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode2.ForeColor = System.Drawing.Color.Black;
            this.tbYcode2.Location = new System.Drawing.Point(153, 85);
            this.tbYcode2.MaxLength = 2;
            this.tbYcode2.Name = EmbeddedStringTable.GetString(25822);
            this.tbYcode2.PreventEnterBeep = true;
            this.tbYcode2.Size = new System.Drawing.Size(88, 20);
            this.tbYcode2.TabIndex = (82);
            // 
            // tbYcode3
            // 
            this.tbYcode3.BackColor = System.Drawing.Color.White;
            this.tbYcode3.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbYcode3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbYcode3.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(25809), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbYcode3.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode3.ForeColor = System.Drawing.Color.Black;
            this.tbYcode3.Location = new System.Drawing.Point(153, 126);
            this.tbYcode3.MaxLength = 2;
            this.tbYcode3.Name = EmbeddedStringTable.GetString(25840);
            this.tbYcode3.PreventEnterBeep = true;
            this.tbYcode3.Size = new System.Drawing.Size(88, 20);
            this.tbYcode3.TabIndex = (86);
            // 
            // tbYcode4
            // 
            this.tbYcode4.BackColor = System.Drawing.Color.White;
            this.tbYcode4.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbYcode4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbYcode4.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27196), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbYcode4.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode4.ForeColor = System.Drawing.Color.Black;
            this.tbYcode4.Location = new System.Drawing.Point(153, 167);
            this.tbYcode4.MaxLength = 2;
            this.tbYcode4.Name = EmbeddedStringTable.GetString(27186);
            this.tbYcode4.PreventEnterBeep = true;
            this.tbYcode4.Size = new System.Drawing.Size(88, 20);
            this.tbYcode4.TabIndex = (90);
            // 
            // tbYcode5
            // 
            this.tbYcode5.BackColor = System.Drawing.Color.White;
            this.tbYcode5.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbYcode5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbYcode5.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27173), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbYcode5.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode5.ForeColor = System.Drawing.Color.Black;
            this.tbYcode5.Location = new System.Drawing.Point(153, 208);
            this.tbYcode5.MaxLength = 2;
            this.tbYcode5.Name = EmbeddedStringTable.GetString(27227);
            this.tbYcode5.PreventEnterBeep = true;
            this.tbYcode5.Size = new System.Drawing.Size(88, 20);
            this.tbYcode5.TabIndex = (94);
            // 
            // tbYcode6
            // 
            this.tbYcode6.BackColor = System.Drawing.Color.White;
            this.tbYcode6.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbYcode6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbYcode6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbYcode6.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27218), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbYcode6.DisabledBackColor = System.Drawing.Color.White;
            this.tbYcode6.ForeColor = System.Drawing.Color.Black;
            this.tbYcode6.Location = new System.Drawing.Point(153, 249);
            this.tbYcode6.MaxLength = 2;
            this.tbYcode6.Name = EmbeddedStringTable.GetString(27200);
            this.tbYcode6.PreventEnterBeep = true;
            this.tbYcode6.Size = new System.Drawing.Size(88, 20);
            this.tbYcode6.TabIndex = (98);
            // 
            // tbLev6
            // 
            this.tbLev6.BackColor = System.Drawing.Color.White;
            this.tbLev6.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbLev6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev6.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(26281), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLev6.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev6.ForeColor = System.Drawing.Color.Black;
            this.tbLev6.Location = new System.Drawing.Point(40, 249);
            this.tbLev6.MaxLength = 1;
            this.tbLev6.Name = EmbeddedStringTable.GetString(26335);
            this.tbLev6.PreventEnterBeep = true;
            this.tbLev6.Size = new System.Drawing.Size(88, 20);
            this.tbLev6.TabIndex = (97);
            // 
            // tbLev5
            // 
            this.tbLev5.BackColor = System.Drawing.Color.White;
            this.tbLev5.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbLev5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev5.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(26350), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLev5.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev5.ForeColor = System.Drawing.Color.Black;
            this.tbLev5.Location = new System.Drawing.Point(40, 208);
            this.tbLev5.MaxLength = 1;
            this.tbLev5.Name = EmbeddedStringTable.GetString(26140);
            this.tbLev5.PreventEnterBeep = true;
            this.tbLev5.Size = new System.Drawing.Size(88, 20);
            this.tbLev5.TabIndex = (93);
            // 
            // tbLev4
            // 
            this.tbLev4.BackColor = System.Drawing.Color.White;
            this.tbLev4.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbLev4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev4.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(26125), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLev4.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev4.ForeColor = System.Drawing.Color.Black;
            this.tbLev4.Location = new System.Drawing.Point(40, 167);
            this.tbLev4.MaxLength = 1;
            this.tbLev4.Name = EmbeddedStringTable.GetString(26167);
            this.tbLev4.PreventEnterBeep = true;
            this.tbLev4.Size = new System.Drawing.Size(88, 20);
            this.tbLev4.TabIndex = (89);
            // 
            // tbLev3
            // 
            this.tbLev3.BackColor = System.Drawing.Color.White;
            this.tbLev3.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbLev3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev3.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27295), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLev3.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev3.ForeColor = System.Drawing.Color.Black;
            this.tbLev3.Location = new System.Drawing.Point(40, 126);
            this.tbLev3.MaxLength = 1;
            this.tbLev3.Name = EmbeddedStringTable.GetString(27277);
            this.tbLev3.PreventEnterBeep = true;
            this.tbLev3.Size = new System.Drawing.Size(88, 20);
            this.tbLev3.TabIndex = (85);
            // 
            // tbLev2
            // 
            this.tbLev2.BackColor = System.Drawing.Color.White;
            this.tbLev2.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbLev2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev2.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27274), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLev2.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev2.ForeColor = System.Drawing.Color.Black;
            this.tbLev2.Location = new System.Drawing.Point(40, 85);
            this.tbLev2.MaxLength = 1;
            this.tbLev2.Name = EmbeddedStringTable.GetString(27320);
            this.tbLev2.PreventEnterBeep = true;
            this.tbLev2.Size = new System.Drawing.Size(88, 20);
            this.tbLev2.TabIndex = (81);
            // 
            // tbLev1
            // 
            this.tbLev1.BackColor = System.Drawing.Color.White;
            this.tbLev1.Border.Class = EmbeddedStringTable.GetString(25153);
            this.tbLev1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLev1.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(25193), this.bsOptions, EmbeddedStringTable.GetString(27313), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLev1.DisabledBackColor = System.Drawing.Color.White;
            this.tbLev1.ForeColor = System.Drawing.Color.Black;
            this.tbLev1.Location = new System.Drawing.Point(40, 44);
            this.tbLev1.MaxLength = 1;
            this.tbLev1.Name = EmbeddedStringTable.GetString(27303);
            this.tbLev1.PreventEnterBeep = true;
            this.tbLev1.Size = new System.Drawing.Size(88, 20);
            this.tbLev1.TabIndex = (77);
            // 
            // lblLevel
            // 
            this.lblLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLevel.Location = new System.Drawing.Point(40, 3);
            this.lblLevel.Name = EmbeddedStringTable.GetString(26224);
            this.lblLevel.Size = new System.Drawing.Size(88, 23);
            this.lblLevel.TabIndex = (72);
            this.lblLevel.Text = EmbeddedStringTable.GetString(26209);
            // 
            // lbl1
            // 
            this.lbl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl1.Location = new System.Drawing.Point(3, 44);
            this.lbl1.Name = EmbeddedStringTable.GetString(26501);
            this.lbl1.Size = new System.Drawing.Size(31, 23);
            this.lbl1.TabIndex = (102);
            this.lbl1.Text = EmbeddedStringTable.GetString(26544);
            // 
            // lbl2
            // 
            this.lbl2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl2.Location = new System.Drawing.Point(3, 85);
            this.lbl2.Name = EmbeddedStringTable.GetString(26539);
            this.lbl2.Size = new System.Drawing.Size(31, 23);
            this.lbl2.TabIndex = (103);
            this.lbl2.Text = EmbeddedStringTable.GetString(26534);
            // 
            // lbl3
            // 
            this.lbl3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl3.Location = new System.Drawing.Point(3, 126);
            this.lbl3.Name = EmbeddedStringTable.GetString(26528);
            this.lbl3.Size = new System.Drawing.Size(31, 23);
            this.lbl3.TabIndex = (104);
            this.lbl3.Text = EmbeddedStringTable.GetString(26591);
            // 
            // lbl4
            // 
            this.lbl4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl4.Location = new System.Drawing.Point(3, 167);
            this.lbl4.Name = EmbeddedStringTable.GetString(26585);
            this.lbl4.Size = new System.Drawing.Size(31, 23);
            this.lbl4.TabIndex = (105);
            this.lbl4.Text = EmbeddedStringTable.GetString(26580);
            // 
            // lbl5
            // 
            this.lbl5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbl5.Location = new System.Drawing.Point(3, 208);
            this.lbl5.Name = EmbeddedStringTable.GetString(26566);
            this.lbl5.Size = new System.Drawing.Size(31, 23);
            this.lbl5.TabIndex = (106);
            this.lbl5.Text = EmbeddedStringTable.GetString(26622);
            // 
            // tiOffsetAFPS
            // 
            this.tiOffsetAFPS.AttachedControl = this.pnlOffsetAFPS;
            this.tiOffsetAFPS.Name = EmbeddedStringTable.GetString(26601);
            this.tiOffsetAFPS.Text = EmbeddedStringTable.GetString(26392);
            // 
            // pnlOffsetAFPS
            // 
            this.pnlOffsetAFPS.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOffsetAFPS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOffsetAFPS.Controls.Add(this.gpOffsets);
            this.pnlOffsetAFPS.Controls.Add(this.gpXPunching);
            this.pnlOffsetAFPS.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOffsetAFPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOffsetAFPS.Location = new System.Drawing.Point(0, 27);
            this.pnlOffsetAFPS.Name = EmbeddedStringTable.GetString(26483);
            this.pnlOffsetAFPS.Size = new System.Drawing.Size(624, 492);
            this.pnlOffsetAFPS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOffsetAFPS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOffsetAFPS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOffsetAFPS.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOffsetAFPS.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlOffsetAFPS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOffsetAFPS.Style.GradientAngle = 90;
            this.pnlOffsetAFPS.TabIndex = (46);
            // 
            // gpOffsets
            // 
            this.gpOffsets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOffsets.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpOffsets.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpOffsets.Controls.Add(this.lblOffsetsMarking);
            this.gpOffsets.Controls.Add(this.lblOffsetsCutting);
            this.gpOffsets.Controls.Add(this.spDiMarking);
            this.gpOffsets.Controls.Add(this.spDiCutting);
            this.gpOffsets.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpOffsets.Location = new System.Drawing.Point(17, 278);
            this.gpOffsets.Name = EmbeddedStringTable.GetString(26465);
            this.gpOffsets.Size = new System.Drawing.Size(178, 96);
            this.gpOffsets.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOffsets.Style.BackColorGradientAngle = 90;
            this.gpOffsets.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOffsets.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderBottomWidth = (1);
            this.gpOffsets.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOffsets.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderLeftWidth = (1);
            this.gpOffsets.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderRightWidth = (1);
            this.gpOffsets.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOffsets.Style.BorderTopWidth = (1);
            this.gpOffsets.Style.CornerDiameter = (4);
            this.gpOffsets.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOffsets.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpOffsets.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOffsets.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpOffsets.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOffsets.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOffsets.TabIndex = (1);
            this.gpOffsets.Text = EmbeddedStringTable.GetString(26392);
            // 
            // lblOffsetsMarking
            // 
            this.lblOffsetsMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOffsetsMarking.Location = new System.Drawing.Point(7, 42);
            this.lblOffsetsMarking.Name = EmbeddedStringTable.GetString(25907);
            this.lblOffsetsMarking.Size = new System.Drawing.Size(73, 23);
            this.lblOffsetsMarking.TabIndex = (69);
            this.lblOffsetsMarking.Text = EmbeddedStringTable.GetString(24668);
            // 
            // lblOffsetsCutting
            // 
            this.lblOffsetsCutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOffsetsCutting.Location = new System.Drawing.Point(7, 13);
            this.lblOffsetsCutting.Name = EmbeddedStringTable.GetString(25949);
            this.lblOffsetsCutting.Size = new System.Drawing.Size(73, 23);
            this.lblOffsetsCutting.TabIndex = (68);
            this.lblOffsetsCutting.Text = EmbeddedStringTable.GetString(25935);
            // 
            // spDiMarking
            // 
            this.spDiMarking.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDiMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDiMarking.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDiMarking.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(25927), true));
            this.spDiMarking.Increment = (1.0);
            this.spDiMarking.Location = new System.Drawing.Point(86, 45);
            this.spDiMarking.Name = EmbeddedStringTable.GetString(25973);
            this.spDiMarking.ShowUpDown = true;
            this.spDiMarking.Size = new System.Drawing.Size(80, 20);
            this.spDiMarking.TabIndex = (67);
            // 
            // spDiCutting
            // 
            this.spDiCutting.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDiCutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDiCutting.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDiCutting.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(25961), true));
            this.spDiCutting.Increment = (1.0);
            this.spDiCutting.Location = new System.Drawing.Point(86, 16);
            this.spDiCutting.Name = EmbeddedStringTable.GetString(25755);
            this.spDiCutting.ShowUpDown = true;
            this.spDiCutting.Size = new System.Drawing.Size(80, 20);
            this.spDiCutting.TabIndex = (66);
            // 
            // gpXPunching
            // 
            this.gpXPunching.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpXPunching.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpXPunching.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpXPunching.Controls.Add(this.spDi6);
            this.gpXPunching.Controls.Add(this.spDi5);
            this.gpXPunching.Controls.Add(this.spDi4);
            this.gpXPunching.Controls.Add(this.spDi3);
            this.gpXPunching.Controls.Add(this.spDi2);
            this.gpXPunching.Controls.Add(this.spDi1);
            this.gpXPunching.Controls.Add(this.labelX9);
            this.gpXPunching.Controls.Add(this.labelX10);
            this.gpXPunching.Controls.Add(this.labelX7);
            this.gpXPunching.Controls.Add(this.labelX8);
            this.gpXPunching.Controls.Add(this.labelX6);
            this.gpXPunching.Controls.Add(this.labelX5);
            this.gpXPunching.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpXPunching.Location = new System.Drawing.Point(17, 30);
            this.gpXPunching.Name = EmbeddedStringTable.GetString(25743);
            this.gpXPunching.Size = new System.Drawing.Size(178, 230);
            this.gpXPunching.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpXPunching.Style.BackColorGradientAngle = 90;
            this.gpXPunching.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpXPunching.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderBottomWidth = (1);
            this.gpXPunching.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpXPunching.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderLeftWidth = (1);
            this.gpXPunching.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderRightWidth = (1);
            this.gpXPunching.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpXPunching.Style.BorderTopWidth = (1);
            this.gpXPunching.Style.CornerDiameter = (4);
            this.gpXPunching.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpXPunching.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpXPunching.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpXPunching.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpXPunching.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpXPunching.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpXPunching.TabIndex = (0);
            this.gpXPunching.Text = EmbeddedStringTable.GetString(25177);
            // 
            // spDi6
            // 
            this.spDi6.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDi6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi6.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(25881), true));
            this.spDi6.Increment = (1.0);
            this.spDi6.Location = new System.Drawing.Point(59, 156);
            this.spDi6.Name = EmbeddedStringTable.GetString(25873);
            this.spDi6.ShowUpDown = true;
            this.spDi6.Size = new System.Drawing.Size(106, 20);
            this.spDi6.TabIndex = (65);
            // 
            // spDi5
            // 
            this.spDi5.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDi5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi5.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(25871), true));
            this.spDi5.Increment = (1.0);
            this.spDi5.Location = new System.Drawing.Point(59, 127);
            this.spDi5.Name = EmbeddedStringTable.GetString(25863);
            this.spDi5.ShowUpDown = true;
            this.spDi5.Size = new System.Drawing.Size(106, 20);
            this.spDi5.TabIndex = (64);
            // 
            // spDi4
            // 
            this.spDi4.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDi4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi4.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(25917), true));
            this.spDi4.Increment = (1.0);
            this.spDi4.Location = new System.Drawing.Point(59, 98);
            this.spDi4.Name = EmbeddedStringTable.GetString(25909);
            this.spDi4.ShowUpDown = true;
            this.spDi4.Size = new System.Drawing.Size(106, 20);
            this.spDi4.TabIndex = (63);
            // 
            // spDi3
            // 
            this.spDi3.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDi3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi3.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(26373), true));
            this.spDi3.Increment = (1.0);
            this.spDi3.Location = new System.Drawing.Point(59, 72);
            this.spDi3.Name = EmbeddedStringTable.GetString(26429);
            this.spDi3.ShowUpDown = true;
            this.spDi3.Size = new System.Drawing.Size(106, 20);
            this.spDi3.TabIndex = (62);
            // 
            // spDi2
            // 
            this.spDi2.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDi2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi2.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(26403), true));
            this.spDi2.Increment = (1.0);
            this.spDi2.Location = new System.Drawing.Point(59, 43);
            this.spDi2.Name = EmbeddedStringTable.GetString(26459);
            this.spDi2.ShowUpDown = true;
            this.spDi2.Size = new System.Drawing.Size(106, 20);
            this.spDi2.TabIndex = (61);
            // 
            // spDi1
            // 
            this.spDi1.BackgroundStyle.Class = EmbeddedStringTable.GetString(26427);
            this.spDi1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDi1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDi1.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedStringTable.GetString(26385), this.bsOptions, EmbeddedStringTable.GetString(26449), true));
            this.spDi1.Increment = (1.0);
            this.spDi1.Location = new System.Drawing.Point(59, 14);
            this.spDi1.Name = EmbeddedStringTable.GetString(26441);
            this.spDi1.ShowUpDown = true;
            this.spDi1.Size = new System.Drawing.Size(106, 20);
            this.spDi1.TabIndex = (60);
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(16, 156);
            this.labelX9.Name = EmbeddedStringTable.GetString(26439);
            this.labelX9.Size = new System.Drawing.Size(27, 23);
            this.labelX9.TabIndex = (59);
            this.labelX9.Text = EmbeddedStringTable.GetString(26495);
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(16, 127);
            this.labelX10.Name = EmbeddedStringTable.GetString(26488);
            this.labelX10.Size = new System.Drawing.Size(27, 23);
            this.labelX10.TabIndex = (58);
            this.labelX10.Text = EmbeddedStringTable.GetString(25561);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(16, 98);
            this.labelX7.Name = EmbeddedStringTable.GetString(25562);
            this.labelX7.Size = new System.Drawing.Size(27, 23);
            this.labelX7.TabIndex = 57;
            this.labelX7.Text = EmbeddedStringTable.GetString(25554);
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(16, 69);
            this.labelX8.Name = EmbeddedStringTable.GetString(25551);
            this.labelX8.Size = new System.Drawing.Size(27, 23);
            this.labelX8.TabIndex = 56;
            this.labelX8.Text = EmbeddedStringTable.GetString(25543);
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(16, 40);
            this.labelX6.Name = EmbeddedStringTable.GetString(24579);
            this.labelX6.Size = new System.Drawing.Size(27, 23);
            this.labelX6.TabIndex = 55;
            this.labelX6.Text = EmbeddedStringTable.GetString(24625);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(16, 11);
            this.labelX5.Name = EmbeddedStringTable.GetString(24626);
            this.labelX5.Size = new System.Drawing.Size(27, 23);
            this.labelX5.TabIndex = 54;
            this.labelX5.Text = EmbeddedStringTable.GetString(24618);
            // 
            // tiMark
            // 
            this.tiMark.AttachedControl = this.pnlMark;
            this.tiMark.Name = EmbeddedStringTable.GetString(24615);
            this.tiMark.Text = EmbeddedStringTable.GetString(24668);
            // 
            // pnlMark
            // 
            this.pnlMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMark.Controls.Add(this.autoMarkProfileOptions);
            this.pnlMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMark.Location = new System.Drawing.Point(0, 27);
            this.pnlMark.Name = EmbeddedStringTable.GetString(24659);
            this.pnlMark.Size = new System.Drawing.Size(624, 492);
            this.pnlMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMark.Style.GradientAngle = 90;
            this.pnlMark.TabIndex = (12);
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(0, 0);
            this.autoMarkProfileOptions.Margin = new System.Windows.Forms.Padding(4);
            this.autoMarkProfileOptions.Name = EmbeddedStringTable.GetString(24894);
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(624, 492);
            this.autoMarkProfileOptions.TabIndex = (3);
            // 
            // tiProfilesAFPS
            // 
            this.tiProfilesAFPS.AttachedControl = this.pnlProfilesAFPS;
            this.tiProfilesAFPS.Name = EmbeddedStringTable.GetString(24922);
            this.tiProfilesAFPS.Text = EmbeddedStringTable.GetString(24907);
            // 
            // pnlProfilesAFPS
            // 
            this.pnlProfilesAFPS.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProfilesAFPS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlProfilesAFPS.Controls.Add(this.dstvSymmetriesExportOptionsAFPS);
            this.pnlProfilesAFPS.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProfilesAFPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProfilesAFPS.Location = new System.Drawing.Point(0, 27);
            this.pnlProfilesAFPS.Name = EmbeddedStringTable.GetString(24950);
            this.pnlProfilesAFPS.Size = new System.Drawing.Size(624, 492);
            this.pnlProfilesAFPS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProfilesAFPS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProfilesAFPS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProfilesAFPS.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProfilesAFPS.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlProfilesAFPS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProfilesAFPS.Style.GradientAngle = 90;
            this.pnlProfilesAFPS.TabIndex = (19);
            // 
            // dstvSymmetriesExportOptionsAFPS
            // 
            this.dstvSymmetriesExportOptionsAFPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvSymmetriesExportOptionsAFPS.Location = new System.Drawing.Point(0, 0);
            this.dstvSymmetriesExportOptionsAFPS.Margin = new System.Windows.Forms.Padding(4);
            this.dstvSymmetriesExportOptionsAFPS.Name = EmbeddedStringTable.GetString(24934);
            this.dstvSymmetriesExportOptionsAFPS.Options = null;
            symmetriesControlRow1.AuthorizeNone = true;
            symmetriesControlRow1.AuthorizeRotation = true;
            symmetriesControlRow1.AuthorizeSymmetryX = true;
            symmetriesControlRow1.AuthorizeSymmetryY = true;
            symmetriesControlRow1.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Circular;
            this.dstvSymmetriesExportOptionsAFPS.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {symmetriesControlRow1};
            this.dstvSymmetriesExportOptionsAFPS.Size = new System.Drawing.Size(624, 492);
            this.dstvSymmetriesExportOptionsAFPS.TabIndex = (0);
            // 
            // spDblInSRS
            // 
            this.spDblInSRS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDblInSRS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDblInSRS.Increment = (1.0);
            this.spDblInSRS.Location = new System.Drawing.Point(81, 101);
            this.spDblInSRS.Name = EmbeddedStringTable.GetString(27535);
            this.spDblInSRS.Size = new System.Drawing.Size(80, 20);
            this.spDblInSRS.TabIndex = (3);
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(624, 519);
            this.Controls.Add(this.pnlOffsetAFPS);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.pnlProfilesAFPS);
            this.Controls.Add(this.pnlMark);
            this.Controls.Add(this.tsOptions);
            this.HelpId = 154;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = EmbeddedStringTable.GetString(27520);
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormExportOptions_Load);
            this.Controls.SetChildIndex(this.tsOptions, 0);
            this.Controls.SetChildIndex(this.pnlMark, 0);
            this.Controls.SetChildIndex(this.pnlProfilesAFPS, 0);
            this.Controls.SetChildIndex(this.pnlGeneral, 0);
            this.Controls.SetChildIndex(this.pnlOffsetAFPS, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGenAFPS.ResumeLayout(false);
            this.gpExportPath.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlUnit.ResumeLayout(false);
            this.gpPunchingDevice.ResumeLayout(false);
            this.tlpPunchingDevice.ResumeLayout(false);
            this.pnlOffsetAFPS.ResumeLayout(false);
            this.gpOffsets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDiMarking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDiCutting)).EndInit();
            this.gpXPunching.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDi6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDi1)).EndInit();
            this.pnlMark.ResumeLayout(false);
            this.pnlProfilesAFPS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ofsPunchesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDblInSRS)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
