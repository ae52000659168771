/*
 * Builds an import-options dialog with two side-by-side group panels. The left panel holds server,
 * database, integrated-security and credential fields plus a connection-check button; the right
 * holds a path, a parts-import toggle, a unit picker and a DSTV options control. Every input
 * control except the DSTV control binds through bsOptions, which is typed to ImportOptions.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data.Cad;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.FabtrolPro.Job
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private IContainer components;
        /// <summary>
        /// Created with the components container, so it is released when Dispose runs.
        /// </summary>
        internal BindingSource bsOptions;
        private GroupPanel gpConnection;
        internal ButtonX btnCheckConnection;
        private SPTextBox tbPassword;
        internal LabelX lblUserName;
        internal LabelX lblPassword;
        private SPTextBox tbUserName;
        private GroupPanel gpImport;
        internal CheckBoxX chbPartsImport;
        internal LabelX lblPartsImport;
        internal UnitPicker upImportUnit;
        private LabelX lblDataBaseName;
        private LabelX lblServerName;
        private GroupPanel gpPartsImport;
        internal CheckBoxX chbServerIntegretedSecurity;
        internal LabelX lblServerPassword;
        internal LabelX lblServerUserName;
        internal LabelX lblServerIntegretedSecurity;
        internal SPTextBox tbServerUserName;
        internal SPTextBox tbServerPassword;
        internal SPTextBox tbDataBaseName;
        internal SPTextBox tbServerName;
        internal GroupPanel gpDataBase;
        public GroupPanel gpFabtrol;
        internal DstvOptionsControl dstvOptionsControl1;
        private PathTextBox ptbPath;
        private LabelX lblPath;

        public FormImportOptions()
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

        /// <summary>
        /// Layout stays suspended and bsOptions stays in BeginInit until every property is set. The
        /// stateBar and pnlPrincipal controls come from the base form. The parts-import check box
        /// is the only binding without the OnPropertyChanged update mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImportOptions));
            this.gpConnection = new GroupPanel();
            this.gpFabtrol = new GroupPanel();
            this.lblUserName = new LabelX();
            this.tbUserName = new SPTextBox();
            this.bsOptions = new BindingSource(this.components);
            this.lblPassword = new LabelX();
            this.tbPassword = new SPTextBox();
            this.gpDataBase = new GroupPanel();
            this.chbServerIntegretedSecurity = new CheckBoxX();
            this.lblServerPassword = new LabelX();
            this.lblServerUserName = new LabelX();
            this.lblServerIntegretedSecurity = new LabelX();
            this.tbServerUserName = new SPTextBox();
            this.tbServerPassword = new SPTextBox();
            this.tbDataBaseName = new SPTextBox();
            this.tbServerName = new SPTextBox();
            this.lblDataBaseName = new LabelX();
            this.lblServerName = new LabelX();
            this.btnCheckConnection = new ButtonX();
            this.gpImport = new GroupPanel();
            this.gpPartsImport = new GroupPanel();
            this.dstvOptionsControl1 = new DstvOptionsControl();
            this.upImportUnit = new UnitPicker();
            this.chbPartsImport = new CheckBoxX();
            this.lblPartsImport = new LabelX();
            this.ptbPath = new PathTextBox();
            this.lblPath = new LabelX();
            ((ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.gpConnection.SuspendLayout();
            this.gpFabtrol.SuspendLayout();
            ((ISupportInitialize)this.bsOptions).BeginInit();
            this.gpDataBase.SuspendLayout();
            this.gpImport.SuspendLayout();
            this.gpPartsImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new Point(0, 438);
            this.stateBar.Size = new Size(902, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpImport);
            this.pnlPrincipal.Controls.Add(this.gpConnection);
            this.pnlPrincipal.Size = new Size(902, 438);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // gpConnection
            // 
            this.gpConnection.CanvasColor = SystemColors.Control;
            this.gpConnection.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpConnection.Controls.Add(this.gpFabtrol);
            this.gpConnection.Controls.Add(this.gpDataBase);
            this.gpConnection.Controls.Add(this.btnCheckConnection);
            this.gpConnection.DisabledBackColor = Color.Empty;
            this.gpConnection.Location = new Point(12, 12);
            this.gpConnection.Name = "gpConnection";
            this.gpConnection.Size = new Size(391, 420);
            this.gpConnection.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpConnection.Style.BackColorGradientAngle = 90;
            this.gpConnection.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpConnection.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpConnection.Style.BorderBottomWidth = 1;
            this.gpConnection.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpConnection.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpConnection.Style.BorderLeftWidth = 1;
            this.gpConnection.Style.BorderRight = eStyleBorderType.Solid;
            this.gpConnection.Style.BorderRightWidth = 1;
            this.gpConnection.Style.BorderTop = eStyleBorderType.Solid;
            this.gpConnection.Style.BorderTopWidth = 1;
            this.gpConnection.Style.CornerDiameter = 4;
            this.gpConnection.Style.CornerType = eCornerType.Rounded;
            this.gpConnection.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpConnection.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpConnection.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpConnection.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpConnection.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpConnection.TabIndex = 0;
            this.gpConnection.Text = "";
            // 
            // gpFabtrol
            // 
            this.gpFabtrol.CanvasColor = SystemColors.Control;
            this.gpFabtrol.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpFabtrol.Controls.Add(this.lblUserName);
            this.gpFabtrol.Controls.Add(this.tbUserName);
            this.gpFabtrol.Controls.Add(this.lblPassword);
            this.gpFabtrol.Controls.Add(this.tbPassword);
            this.gpFabtrol.DisabledBackColor = Color.Empty;
            this.gpFabtrol.DrawTitleBox = false;
            this.gpFabtrol.Location = new Point(14, 231);
            this.gpFabtrol.Name = "gpFabtrol";
            this.gpFabtrol.Size = new Size(358, 100);
            this.gpFabtrol.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpFabtrol.Style.BackColorGradientAngle = 90;
            this.gpFabtrol.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpFabtrol.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpFabtrol.Style.BorderBottomWidth = 1;
            this.gpFabtrol.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpFabtrol.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpFabtrol.Style.BorderLeftWidth = 1;
            this.gpFabtrol.Style.BorderRight = eStyleBorderType.Solid;
            this.gpFabtrol.Style.BorderRightWidth = 1;
            this.gpFabtrol.Style.BorderTop = eStyleBorderType.Solid;
            this.gpFabtrol.Style.BorderTopWidth = 1;
            this.gpFabtrol.Style.CornerDiameter = 4;
            this.gpFabtrol.Style.CornerType = eCornerType.Rounded;
            this.gpFabtrol.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpFabtrol.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpFabtrol.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpFabtrol.TabIndex = 2;
            this.gpFabtrol.Text = "";
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = Color.Transparent;
            this.lblUserName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblUserName.Location = new Point(16, 13);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(100, 18);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "";
            // 
            // tbUserName
            // 
            this.tbUserName.Border.Class = "";
            this.tbUserName.Border.CornerType = eCornerType.Square;
            this.tbUserName.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbUserName.Location = new Point(122, 13);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new Size(218, 20);
            this.tbUserName.TabIndex = 0;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = Color.Transparent;
            this.lblPassword.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPassword.Location = new Point(16, 48);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(100, 18);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "";
            // 
            // tbPassword
            // 
            this.tbPassword.Border.Class = "";
            this.tbPassword.Border.CornerType = eCornerType.Square;
            this.tbPassword.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbPassword.Location = new Point(122, 48);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new Size(218, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // gpDataBase
            // 
            this.gpDataBase.CanvasColor = SystemColors.Control;
            this.gpDataBase.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpDataBase.Controls.Add(this.chbServerIntegretedSecurity);
            this.gpDataBase.Controls.Add(this.lblServerPassword);
            this.gpDataBase.Controls.Add(this.lblServerUserName);
            this.gpDataBase.Controls.Add(this.lblServerIntegretedSecurity);
            this.gpDataBase.Controls.Add(this.tbServerUserName);
            this.gpDataBase.Controls.Add(this.tbServerPassword);
            this.gpDataBase.Controls.Add(this.tbDataBaseName);
            this.gpDataBase.Controls.Add(this.tbServerName);
            this.gpDataBase.Controls.Add(this.lblDataBaseName);
            this.gpDataBase.Controls.Add(this.lblServerName);
            this.gpDataBase.DisabledBackColor = Color.Empty;
            this.gpDataBase.DrawTitleBox = false;
            this.gpDataBase.Location = new Point(15, 41);
            this.gpDataBase.Name = "gpDataBase";
            this.gpDataBase.Size = new Size(358, 184);
            this.gpDataBase.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpDataBase.Style.BackColorGradientAngle = 90;
            this.gpDataBase.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpDataBase.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpDataBase.Style.BorderBottomWidth = 1;
            this.gpDataBase.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpDataBase.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpDataBase.Style.BorderLeftWidth = 1;
            this.gpDataBase.Style.BorderRight = eStyleBorderType.Solid;
            this.gpDataBase.Style.BorderRightWidth = 1;
            this.gpDataBase.Style.BorderTop = eStyleBorderType.Solid;
            this.gpDataBase.Style.BorderTopWidth = 1;
            this.gpDataBase.Style.CornerDiameter = 4;
            this.gpDataBase.Style.CornerType = eCornerType.Square;
            this.gpDataBase.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpDataBase.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpDataBase.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpDataBase.TabIndex = 1;
            this.gpDataBase.Text = "";
            // 
            // chbServerIntegretedSecurity
            // 
            this.chbServerIntegretedSecurity.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbServerIntegretedSecurity.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chbServerIntegretedSecurity.Location = new Point(122, 72);
            this.chbServerIntegretedSecurity.Name = "chbServerIntegretedSecurity";
            this.chbServerIntegretedSecurity.Size = new Size(18, 23);
            this.chbServerIntegretedSecurity.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbServerIntegretedSecurity.TabIndex = 3;
            // 
            // lblServerPassword
            // 
            this.lblServerPassword.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblServerPassword.Location = new Point(16, 135);
            this.lblServerPassword.Name = "lblServerPassword";
            this.lblServerPassword.Size = new Size(100, 23);
            this.lblServerPassword.TabIndex = 11;
            this.lblServerPassword.Text = "";
            // 
            // lblServerUserName
            // 
            this.lblServerUserName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblServerUserName.Location = new Point(16, 104);
            this.lblServerUserName.Name = "lblServerUserName";
            this.lblServerUserName.Size = new Size(100, 23);
            this.lblServerUserName.TabIndex = 10;
            this.lblServerUserName.Text = "";
            // 
            // lblServerIntegretedSecurity
            // 
            this.lblServerIntegretedSecurity.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblServerIntegretedSecurity.Location = new Point(16, 72);
            this.lblServerIntegretedSecurity.Name = "lblServerIntegretedSecurity";
            this.lblServerIntegretedSecurity.Size = new Size(100, 23);
            this.lblServerIntegretedSecurity.TabIndex = 9;
            this.lblServerIntegretedSecurity.Text = "";
            // 
            // tbServerUserName
            // 
            this.tbServerUserName.Border.Class = "";
            this.tbServerUserName.Border.CornerType = eCornerType.Square;
            this.tbServerUserName.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbServerUserName.Location = new Point(122, 107);
            this.tbServerUserName.Name = "tbServerUserName";
            this.tbServerUserName.Size = new Size(218, 20);
            this.tbServerUserName.TabIndex = 4;
            // 
            // tbServerPassword
            // 
            this.tbServerPassword.Border.Class = "";
            this.tbServerPassword.Border.CornerType = eCornerType.Square;
            this.tbServerPassword.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbServerPassword.Location = new Point(122, 138);
            this.tbServerPassword.Name = "tbServerPassword";
            this.tbServerPassword.Size = new Size(218, 20);
            this.tbServerPassword.TabIndex = 5;
            this.tbServerPassword.UseSystemPasswordChar = true;
            // 
            // tbDataBaseName
            // 
            this.tbDataBaseName.Border.Class = "";
            this.tbDataBaseName.Border.CornerType = eCornerType.Square;
            this.tbDataBaseName.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbDataBaseName.Location = new Point(122, 43);
            this.tbDataBaseName.Name = "tbDataBaseName";
            this.tbDataBaseName.Size = new Size(218, 20);
            this.tbDataBaseName.TabIndex = 2;
            // 
            // tbServerName
            // 
            this.tbServerName.Border.Class = "";
            this.tbServerName.Border.CornerType = eCornerType.Square;
            this.tbServerName.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbServerName.Location = new Point(122, 9);
            this.tbServerName.Name = "tbServerName";
            this.tbServerName.Size = new Size(218, 20);
            this.tbServerName.TabIndex = 1;
            // 
            // lblDataBaseName
            // 
            this.lblDataBaseName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblDataBaseName.Location = new Point(16, 40);
            this.lblDataBaseName.Name = "lblDataBaseName";
            this.lblDataBaseName.Size = new Size(75, 23);
            this.lblDataBaseName.TabIndex = 4;
            this.lblDataBaseName.Text = "";
            // 
            // lblServerName
            // 
            this.lblServerName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblServerName.Location = new Point(16, 9);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new Size(75, 23);
            this.lblServerName.TabIndex = 3;
            this.lblServerName.Text = "";
            // 
            // btnCheckConnection
            // 
            this.btnCheckConnection.AccessibleRole = AccessibleRole.PushButton;
            this.btnCheckConnection.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnCheckConnection.Location = new Point(292, 5);
            this.btnCheckConnection.Name = "btnCheckConnection";
            this.btnCheckConnection.Size = new Size(78, 23);
            this.btnCheckConnection.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCheckConnection.TabIndex = 0;
            this.btnCheckConnection.Text = "";
            // 
            // gpImport
            // 
            this.gpImport.CanvasColor = SystemColors.Control;
            this.gpImport.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpImport.Controls.Add(this.ptbPath);
            this.gpImport.Controls.Add(this.lblPath);
            this.gpImport.Controls.Add(this.gpPartsImport);
            this.gpImport.Controls.Add(this.chbPartsImport);
            this.gpImport.Controls.Add(this.lblPartsImport);
            this.gpImport.DisabledBackColor = Color.Empty;
            this.gpImport.Location = new Point(414, 12);
            this.gpImport.Name = "gpImport";
            this.gpImport.Size = new Size(476, 420);
            this.gpImport.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpImport.Style.BackColorGradientAngle = 90;
            this.gpImport.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpImport.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpImport.Style.BorderBottomWidth = 1;
            this.gpImport.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpImport.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpImport.Style.BorderLeftWidth = 1;
            this.gpImport.Style.BorderRight = eStyleBorderType.Solid;
            this.gpImport.Style.BorderRightWidth = 1;
            this.gpImport.Style.BorderTop = eStyleBorderType.Solid;
            this.gpImport.Style.BorderTopWidth = 1;
            this.gpImport.Style.CornerDiameter = 4;
            this.gpImport.Style.CornerType = eCornerType.Rounded;
            this.gpImport.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpImport.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpImport.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpImport.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpImport.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpImport.TabIndex = 1;
            this.gpImport.Text = "";
            // 
            // gpPartsImport
            // 
            this.gpPartsImport.CanvasColor = SystemColors.Control;
            this.gpPartsImport.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpPartsImport.Controls.Add(this.dstvOptionsControl1);
            this.gpPartsImport.Controls.Add(this.upImportUnit);
            this.gpPartsImport.DisabledBackColor = Color.Empty;
            this.gpPartsImport.DrawTitleBox = false;
            this.gpPartsImport.Location = new Point(15, 72);
            this.gpPartsImport.Name = "gpPartsImport";
            this.gpPartsImport.Size = new Size(441, 324);
            this.gpPartsImport.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpPartsImport.Style.BackColorGradientAngle = 90;
            this.gpPartsImport.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpPartsImport.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpPartsImport.Style.BorderBottomWidth = 1;
            this.gpPartsImport.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpPartsImport.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpPartsImport.Style.BorderLeftWidth = 1;
            this.gpPartsImport.Style.BorderRight = eStyleBorderType.Solid;
            this.gpPartsImport.Style.BorderRightWidth = 1;
            this.gpPartsImport.Style.BorderTop = eStyleBorderType.Solid;
            this.gpPartsImport.Style.BorderTopWidth = 1;
            this.gpPartsImport.Style.CornerDiameter = 4;
            this.gpPartsImport.Style.CornerType = eCornerType.Square;
            this.gpPartsImport.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpPartsImport.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpPartsImport.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpPartsImport.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpPartsImport.TabIndex = 2;
            this.gpPartsImport.Text = "";
            // 
            // dstvOptionsControl1
            // 
            this.dstvOptionsControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dstvOptionsControl1.BorderSide = eBorderSide.None;
            this.dstvOptionsControl1.DstvOptions = (DstvOptions)resources.GetObject("dstvOptionsControl1.DstvOptions");
            this.dstvOptionsControl1.IsTransparent = true;
            this.dstvOptionsControl1.Location = new Point(-1, 33);
            this.dstvOptionsControl1.MinimumSize = new Size(270, 70);
            this.dstvOptionsControl1.Name = "dstvOptionsControl1";
            this.dstvOptionsControl1.Size = new Size(441, 275);
            this.dstvOptionsControl1.TabIndex = 1;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new Point(9, 7);
            this.upImportUnit.MaximumSize = new Size(250, 20);
            this.upImportUnit.MinimumSize = new Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new Size(250, 20);
            this.upImportUnit.SP_Type = default(MeasurementType);
            this.upImportUnit.SP_Unite = default(Unite);
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.TabIndex = 0;
            // 
            // chbPartsImport
            // 
            this.chbPartsImport.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbPartsImport.DataBindings.Add(new Binding("", this.bsOptions, "", true));
            this.chbPartsImport.Location = new Point(92, 41);
            this.chbPartsImport.Name = "chbPartsImport";
            this.chbPartsImport.Size = new Size(15, 23);
            this.chbPartsImport.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbPartsImport.TabIndex = 1;
            // 
            // lblPartsImport
            // 
            this.lblPartsImport.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPartsImport.Location = new Point(3, 41);
            this.lblPartsImport.Name = "lblPartsImport";
            this.lblPartsImport.Size = new Size(75, 23);
            this.lblPartsImport.TabIndex = 4;
            this.lblPartsImport.Text = "";
            // 
            // ptbPath
            // 
            this.ptbPath.BackgroundStyle.Class = "";
            this.ptbPath.BackgroundStyle.CornerType = eCornerType.Square;
            this.ptbPath.DataBindings.Add(new Binding("", this.bsOptions, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.ptbPath.Location = new Point(92, 9);
            this.ptbPath.Name = "ptbPath";
            this.ptbPath.Size = new Size(363, 19);
            this.ptbPath.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ptbPath.TabIndex = 0;
            this.ptbPath.Text = "";
            // 
            // lblPath
            // 
            this.lblPath.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPath.Location = new Point(3, 7);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(75, 23);
            this.lblPath.TabIndex = 10;
            this.lblPath.Text = "";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new Size(902, 480);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.gpConnection.ResumeLayout(false);
            this.gpFabtrol.ResumeLayout(false);
            ((ISupportInitialize)this.bsOptions).EndInit();
            this.gpDataBase.ResumeLayout(false);
            this.gpImport.ResumeLayout(false);
            this.gpPartsImport.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
