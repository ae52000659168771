using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    public class FormImportOptions : FormBaseOptions
    {
        // Initializes all the fields of the form
        public FormImportOptions()
            : base()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        // Releases the resources that are been in use by the form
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

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ((System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpMain = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlImpOdpOpt = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.stiOdpMainOptionsPanel = new DevComponents.DotNetBar.SuperTabItem();
            this.rbpMode = new RadioButtonPanel();
            this.checkBoxX3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stiSapConnectionOtionsPanel = new DevComponents.DotNetBar.SuperTabItem();
            this.bsOptions = new BindingSource(this.components);
            this.tbDivision = new ElnoRa.SPTextBox();
            this.sapConnectionOptionsControl = new Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl();
            ((System.ComponentModel.ISupportInitialize)this.superTabControl1).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.stcpMain.SuspendLayout();
            this.pnlImpOdpOpt.SuspendLayout();
            this.rbpMode.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 292);
            this.stateBar.Size = new System.Drawing.Size(524, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.superTabControl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(524, 292);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // superTabControl1
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new BaseItem[] { this.superTabControl1.ControlBox.MenuBox, this.superTabControl1.ControlBox.CloseBox });
            this.superTabControl1.Controls.Add(this.stcpMain);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 1;
            this.superTabControl1.Size = new System.Drawing.Size(524, 292);
            this.superTabControl1.TabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new BaseItem[] { this.stiOdpMainOptionsPanel, this.stiSapConnectionOtionsPanel });
            this.superTabControl1.Text = "SuperTabControl1";
            this.superTabControl1.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // stcpMain
            // 
            this.stcpMain.Controls.Add(this.pnlImpOdpOpt);
            this.stcpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpMain.Location = new System.Drawing.Point(0, 25);
            this.stcpMain.Name = "stcpMain";
            this.stcpMain.Size = new System.Drawing.Size(524, 267);
            this.stcpMain.TabIndex = 1;
            this.stcpMain.TabItem = this.stiOdpMainOptionsPanel;
            // 
            // pnlImpOdpOpt
            // 
            this.pnlImpOdpOpt.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlImpOdpOpt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlImpOdpOpt.Controls.Add(this.rbpMode);
            this.pnlImpOdpOpt.Controls.Add(this.tbDivision);
            this.pnlImpOdpOpt.Controls.Add(this.labelX1);
            this.pnlImpOdpOpt.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlImpOdpOpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImpOdpOpt.Location = new System.Drawing.Point(0, 0);
            this.pnlImpOdpOpt.Name = "pnlImpOdpOpt";
            this.pnlImpOdpOpt.Size = new System.Drawing.Size(524, 267);
            this.pnlImpOdpOpt.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlImpOdpOpt.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlImpOdpOpt.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlImpOdpOpt.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlImpOdpOpt.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlImpOdpOpt.Style.GradientAngle = 90;
            this.pnlImpOdpOpt.TabIndex = 0;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(11, 14);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(64, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Division";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // stiOdpMainOptionsPanel
            // 
            this.stiOdpMainOptionsPanel.AttachedControl = this.stcpMain;
            this.stiOdpMainOptionsPanel.GlobalItem = false;
            this.stiOdpMainOptionsPanel.Name = "stiOdpMainOptionsPanel";
            this.stiOdpMainOptionsPanel.Text = "ODP di Lavoro";
            // 
            // rbpMode
            // 
            this.rbpMode.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpMode.Controls.Add(this.checkBoxX3);
            this.rbpMode.Controls.Add(this.checkBoxX2);
            this.rbpMode.Controls.Add(this.checkBoxX1);
            this.rbpMode.DataBindings.Add(new System.Windows.Forms.Binding("IsUpdateForced", this.bsOptions, "IsMaster", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpMode.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "IsMaster", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.rbpMode.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpMode.Location = new System.Drawing.Point(12, 58);
            this.rbpMode.Name = "rbpMode";
            this.rbpMode.Size = new System.Drawing.Size(200, 113);
            this.rbpMode.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.rbpMode.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpMode.Style.BackColorGradientAngle = 90;
            this.rbpMode.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpMode.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMode.Style.BorderBottomWidth = 1;
            this.rbpMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpMode.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMode.Style.BorderLeftWidth = 1;
            this.rbpMode.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMode.Style.BorderRightWidth = 1;
            this.rbpMode.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMode.Style.BorderTopWidth = 1;
            this.rbpMode.Style.CornerDiameter = 4;
            this.rbpMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpMode.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpMode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpMode.TabIndex = 0;
            this.rbpMode.Text = "Modalità";
            // the first button (TabIndex 0): the panel holds the selected button's TabIndex; Valori (another version) is in no part
            this.rbpMode.Value = 0;
            this.rbpMode.ValueObject = 0;
            // 
            // checkBoxX3
            // 
            this.checkBoxX3.BackColor = Color.Transparent;
            this.checkBoxX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX3.Location = new System.Drawing.Point(14, 61);
            this.checkBoxX3.Name = "checkBoxX3";
            this.checkBoxX3.Size = new System.Drawing.Size(162, 23);
            this.checkBoxX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX3.TabIndex = 2;
            this.checkBoxX3.TabStop = false;
            this.checkBoxX3.Text = "Forza aggiornamento ODP";
            // 
            // checkBoxX2
            // 
            this.checkBoxX2.BackColor = Color.Transparent;
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2.Location = new System.Drawing.Point(14, 32);
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.Size = new System.Drawing.Size(162, 23);
            this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX2.TabIndex = 1;
            this.checkBoxX2.TabStop = false;
            this.checkBoxX2.Text = "Detach ODP da lavoro";
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = Color.Transparent;
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.CheckValue = "Manutenzione";
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.Location = new System.Drawing.Point(14, 3);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(162, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 0;
            this.checkBoxX1.Text = "Ordine di manutenzione";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.sapConnectionOptionsControl);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(524, 267);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiSapConnectionOtionsPanel;
            // 
            // stiSapConnectionOtionsPanel
            // 
            this.stiSapConnectionOtionsPanel.AttachedControl = this.superTabControlPanel2;
            this.stiSapConnectionOtionsPanel.GlobalItem = false;
            this.stiSapConnectionOtionsPanel.Name = "stiSapConnectionOtionsPanel";
            this.stiSapConnectionOtionsPanel.Text = "Connessione SAP";
            // 
            // bsOptions
            // 
            this.bsOptions.AllowNew = false;
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // tbDivision
            // 
            this.tbDivision.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDivision.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Division", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDivision.Location = new System.Drawing.Point(82, 16);
            this.tbDivision.Name = "tbDivision";
            this.tbDivision.PreventEnterBeep = true;
            this.tbDivision.Size = new System.Drawing.Size(100, 20);
            this.tbDivision.TabIndex = 1;
            // 
            // sapConnectionOptionsControl
            // 
            this.sapConnectionOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sapConnectionOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.sapConnectionOptionsControl.Name = "sapConnectionOptionsControl";
            this.sapConnectionOptionsControl.Options = null;
            this.sapConnectionOptionsControl.Size = new System.Drawing.Size(524, 267);
            this.sapConnectionOptionsControl.TabIndex = 0;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(524, 334);
            this.Name = "FormImportOptions";
            this.Text = "Opzioni importazione manutenzione";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.superTabControl1).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.stcpMain.ResumeLayout(false);
            this.pnlImpOdpOpt.ResumeLayout(false);
            this.rbpMode.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).EndInit();
            this.ResumeLayout(false);
        }

        internal SuperTabControl superTabControl1;
        internal SuperTabItem stiOdpMainOptionsPanel;
        private SuperTabControlPanel superTabControlPanel2;
        internal SuperTabItem stiSapConnectionOtionsPanel;
        internal Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl sapConnectionOptionsControl;
        private ElnoRa.SPTextBox tbDivision;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.PanelEx pnlImpOdpOpt;
        internal SuperTabControlPanel stcpMain;
        internal RadioButtonPanel rbpMode;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
    }
}
