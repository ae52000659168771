namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormContourAnalysis : FormBaseDialog
    {

        #region "Windows Form Designer generated code "

        public FormContourAnalysis() : base()
        {

            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiAnalysis;
        internal DevComponents.DotNetBar.TabItem tiMacros;
        private DevComponents.DotNetBar.PanelEx pnlMacro;
        private DevComponents.DotNetBar.PanelEx pnlAnalysis;
        internal ElnoRa.Data.Cad.MacroParamsControl macroParamsControl;
        internal ElnoRa.Data.Cad.AnalysisParamsControl analysisParamsControl;
        private DevComponents.DotNetBar.PanelEx pnlProcess;
        internal DevComponents.DotNetBar.TabItem tiProcess;
        internal System.Windows.Forms.BindingSource bsAction;
        internal ElnoRa.SpTreeView tvPart;
		internal DevComponents.AdvTree.ColumnHeader chTooling;
		internal DevComponents.AdvTree.ColumnHeader chProcess;
        internal DevComponents.AdvTree.Node partNode;
        internal DevComponents.AdvTree.Node macrosNode;
        private DevComponents.AdvTree.Cell macrosCell1;
        internal DevComponents.AdvTree.Node leadcutsNode;
        private DevComponents.AdvTree.Cell cell4;
        internal DevComponents.AdvTree.NodeConnector nodeConnector1;
        internal DevComponents.DotNetBar.ElementStyle boldStyle;
        internal DevComponents.DotNetBar.ElementStyle normalStyle;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        internal DevComponents.AdvTree.Node macrosGroup1Node;
        internal DevComponents.AdvTree.Node macrosGroup2Node;
        internal DevComponents.AdvTree.Node macrosGroup3Node;
        internal DevComponents.AdvTree.Node macrosGroup4Node;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContourAnalysis));
            ElnoRa.Data.Cad.AnalysisParamsOptions analysisParamsOptions1 = new ElnoRa.Data.Cad.AnalysisParamsOptions();
            ElnoRa.Data.Cad.MacroParamsOptions macroParamsOptions1 = new ElnoRa.Data.Cad.MacroParamsOptions();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiProcess = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlProcess = new DevComponents.DotNetBar.PanelEx();
            this.tvPart = new ElnoRa.SpTreeView();
            this.chTooling = new DevComponents.AdvTree.ColumnHeader();
            this.chProcess = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
			this.partNode = new DevComponents.AdvTree.Node();
            this.macrosNode = new DevComponents.AdvTree.Node();
            this.macrosCell1 = new DevComponents.AdvTree.Cell();
            this.macrosGroup1Node = new DevComponents.AdvTree.Node();
            this.boldStyle = new DevComponents.DotNetBar.ElementStyle();
            this.macrosGroup2Node = new DevComponents.AdvTree.Node();
            this.macrosGroup3Node = new DevComponents.AdvTree.Node();
            this.macrosGroup4Node = new DevComponents.AdvTree.Node();
            this.leadcutsNode = new DevComponents.AdvTree.Node();
            this.cell4 = new DevComponents.AdvTree.Cell();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.normalStyle = new DevComponents.DotNetBar.ElementStyle();
            this.tiAnalysis = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlAnalysis = new DevComponents.DotNetBar.PanelEx();
            this.analysisParamsControl = new ElnoRa.Data.Cad.AnalysisParamsControl();
            this.tiMacros = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlMacro = new DevComponents.DotNetBar.PanelEx();
            this.macroParamsControl = new ElnoRa.Data.Cad.MacroParamsControl();
            this.bsAction = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvPart)).BeginInit();
            this.pnlAnalysis.SuspendLayout();
            this.pnlMacro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAction)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 370);
            this.stateBar.Size = new System.Drawing.Size(512, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlProcess);
            this.pnlPrincipal.Controls.Add(this.pnlMacro);
            this.pnlPrincipal.Controls.Add(this.pnlAnalysis);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(512, 370);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // ts
            // 
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiProcess;
            this.ts.Size = new System.Drawing.Size(512, 23);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ts.TabIndex = 0;
            this.ts.Tabs.Add(this.tiProcess);
            this.ts.Tabs.Add(this.tiAnalysis);
            this.ts.Tabs.Add(this.tiMacros);
            this.ts.Text = "tabStrip1";
            // 
            // tiProcess
            // 
            this.tiProcess.AttachedControl = this.pnlProcess;
            this.tiProcess.Name = "tiProcess";
            this.tiProcess.Text = "Process";
            // 
            // pnlProcess
            // 
            this.pnlProcess.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProcess.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlProcess.Controls.Add(this.tvPart);
            this.pnlProcess.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProcess.Location = new System.Drawing.Point(0, 23);
            this.pnlProcess.Name = "pnlProcess";
            this.pnlProcess.Size = new System.Drawing.Size(512, 347);
            this.pnlProcess.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProcess.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProcess.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProcess.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProcess.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProcess.Style.GradientAngle = 90;
            this.pnlProcess.TabIndex = 1;
            // 
            // tvPart
            // 
            this.tvPart.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvPart.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvPart.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvPart.BackgroundStyle.Class = "TreeBorderKey";
            this.tvPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvPart.Columns.Add(this.chTooling);
            this.tvPart.Columns.Add(this.chProcess);
			this.tvPart.Columns.Add(this.columnHeader1);
			this.tvPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPart.DragDropEnabled = false;
            this.tvPart.DragDropNodeCopyEnabled = false;
            this.tvPart.EnableMassageOverlay = false;
            this.tvPart.EnableWaitAnim = false;
            this.tvPart.ExpandLineColor = System.Drawing.Color.Black;
            this.tvPart.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvPart.Location = new System.Drawing.Point(0, 0);
            this.tvPart.Menu = null;
            this.tvPart.MessageOverlay = "";
            this.tvPart.Name = "tvPart";
            this.tvPart.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.partNode});
            this.tvPart.NodesConnector = this.nodeConnector1;
            this.tvPart.NodeStyle = this.normalStyle;
            this.tvPart.PathSeparator = ";";
            this.tvPart.Size = new System.Drawing.Size(512, 347);
            this.tvPart.Styles.Add(this.boldStyle);
            this.tvPart.Styles.Add(this.normalStyle);
            this.tvPart.SuspendExpandChanging = false;
            this.tvPart.TabIndex = 1;
            this.tvPart.Text = "Part";
            // 
            // chTooling
            // 
            this.chTooling.Name = "chTooling";
            this.chTooling.Text = "Tooling";
            this.chTooling.Width.Absolute = 120;
            // 
            // chProcess
            // 
            this.chProcess.Name = "chProcess";
            this.chProcess.Text = "Settings";
            this.chProcess.Width.Absolute = 120;
            // 
            // columnHeader1
            // 
            this.columnHeader1.MinimumWidth = 120;
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.StretchToFill = true;
            this.columnHeader1.Text = "Value";
            this.columnHeader1.Width.Absolute = 120;
            // 
            // partNode
            // 
            this.partNode.Expanded = true;
            this.partNode.Name = "partNode";
            this.partNode.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.macrosNode,
            this.leadcutsNode});
            this.partNode.Style = this.boldStyle;
            this.partNode.Text = "Part";
            // 
            // macrosNode
            // 
            this.macrosNode.Cells.Add(this.macrosCell1);
            this.macrosNode.Expanded = true;
            this.macrosNode.Name = "macrosNode";
            this.macrosNode.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.macrosGroup1Node,
            this.macrosGroup2Node,
            this.macrosGroup3Node,
            this.macrosGroup4Node});
            this.macrosNode.Style = this.boldStyle;
            this.macrosNode.Text = "Macros";
            // 
            // macrosCell1
            // 
            this.macrosCell1.Name = "macrosCell1";
            this.macrosCell1.StyleMouseOver = null;

            // 
            // macrosGroup1Node
            // 
            this.macrosGroup1Node.Expanded = true;
            this.macrosGroup1Node.Name = "macrosGroup1Node";
            this.macrosGroup1Node.Style = this.boldStyle;
            this.macrosGroup1Node.Text = "Telsazo";
            // 
            // boldStyle
            // 
            this.boldStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.boldStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boldStyle.Name = "boldStyle";
            this.boldStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // macrosGroup2Node
            // 
            this.macrosGroup2Node.Expanded = true;
            this.macrosGroup2Node.Name = "macrosGroup2Node";
            this.macrosGroup2Node.Style = this.boldStyle;
            this.macrosGroup2Node.Text = "Fournitures";
            // 
            // macrosGroup3Node
            // 
            this.macrosGroup3Node.Expanded = true;
            this.macrosGroup3Node.Name = "macrosGroup3Node";
            this.macrosGroup3Node.Style = this.boldStyle;
            this.macrosGroup3Node.Text = "Tools";
            // 
            // macrosGroup4Node
            // 
            this.macrosGroup4Node.Expanded = true;
            this.macrosGroup4Node.Name = "macrosGroup4Node";
            this.macrosGroup4Node.Style = this.boldStyle;
            this.macrosGroup4Node.Text = "Tools.net_macro_special_attach";
            // 
            // leadcutsNode
            // 
            this.leadcutsNode.Cells.Add(this.cell4);
            this.leadcutsNode.Expanded = true;
            this.leadcutsNode.Name = "leadcutsNode";
            this.leadcutsNode.Style = this.boldStyle;
            this.leadcutsNode.Text = "Cuts Parameters";

            // 
            // cell4
            // 
            this.cell4.Name = "cell4";
            this.cell4.StyleMouseOver = null;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // normalStyle
            // 
            this.normalStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.normalStyle.Name = "normalStyle";
            this.normalStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tiAnalysis
            // 
            this.tiAnalysis.AttachedControl = this.pnlAnalysis;
            this.tiAnalysis.Name = "tiAnalysis";
            this.tiAnalysis.Text = "Analysis";
            // 
            // pnlAnalysis
            // 
            this.pnlAnalysis.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAnalysis.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlAnalysis.Controls.Add(this.analysisParamsControl);
            this.pnlAnalysis.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAnalysis.Location = new System.Drawing.Point(0, 23);
            this.pnlAnalysis.Name = "pnlAnalysis";
            this.pnlAnalysis.Size = new System.Drawing.Size(512, 347);
            this.pnlAnalysis.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAnalysis.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAnalysis.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAnalysis.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAnalysis.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAnalysis.Style.GradientAngle = 90;
            this.pnlAnalysis.TabIndex = 1;
            // 
            // analysisParamsControl
            // 
            analysisParamsOptions1.ContourAnalysis = false;
            analysisParamsOptions1.ConvertHolesCutting = false;
            analysisParamsOptions1.CounterboreProcess = ValvoNia.Base.Enums.CounterboreProcess.Milling;
            analysisParamsOptions1.CounterboreProcessValue = 0;
            analysisParamsOptions1.CutAnalysis = false;
            analysisParamsOptions1.CutAngleMax = 0D;
            analysisParamsOptions1.CutAngleMin = 0D;
            analysisParamsOptions1.CutPriority = ValvoNia.Base.Enums.CutSubstitutionPriority.Macro;
            analysisParamsOptions1.CutPriorityValue = 0;
            analysisParamsOptions1.CutSubstitution = false;
            analysisParamsOptions1.CuttingMinDiameter = 0D;
            analysisParamsOptions1.CuttingMinLength = 0D;
            analysisParamsOptions1.FlatStdAnalysis = false;
            analysisParamsOptions1.Leadcut = ValvoNia.Base.Enums.Leadcut.None;
            analysisParamsOptions1.LeadcutAnalysis = false;
            analysisParamsOptions1.LeadcutPrecision = 0D;
            analysisParamsOptions1.LeadcutValue = 0;
            analysisParamsOptions1.MacroAnalysis = false;
            analysisParamsOptions1.MacroAngle = 0D;
            analysisParamsOptions1.MacroCoping = default(ValvoNia.Base.Enums.MacroCopingRadius);
            analysisParamsOptions1.MacroCopingRadius = 0D;
            analysisParamsOptions1.MacroCopingType = default(ValvoNia.Base.Enums.MacroCopingType);
            analysisParamsOptions1.MacroCopingTypeValue = 0;
            analysisParamsOptions1.MacroCopingValue = 0;
            analysisParamsOptions1.MacroHaunch = true;
            analysisParamsOptions1.MacroMCut = false;
            analysisParamsOptions1.MacroMillingMaxLength = 0D;
            analysisParamsOptions1.MacroNotchAngleMax = 0D;
            analysisParamsOptions1.MacroPrecision = 0D;
            analysisParamsOptions1.MacroSawAngleMax = 0D;
            analysisParamsOptions1.MacroSawMachine = false;
            analysisParamsOptions1.MacroSawOneCut = ValvoNia.Base.Enums.MacroSawOneCut.Both;
            analysisParamsOptions1.Unit = ValvoNia.Base.Enums.Unite.Metrique;
            analysisParamsOptions1.Unpolygonize = false;
            analysisParamsOptions1.UnpolygonizeArcChordal = 0D;
            this.analysisParamsControl.CadOptions = analysisParamsOptions1;
            this.analysisParamsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analysisParamsControl.Location = new System.Drawing.Point(0, 0);
            this.analysisParamsControl.MinimumSize = new System.Drawing.Size(350, 250);
            this.analysisParamsControl.Name = "analysisParamsControl";
            this.analysisParamsControl.Size = new System.Drawing.Size(512, 347);
            this.analysisParamsControl.TabIndex = 0;
            // 
            // tiMacros
            // 
            this.tiMacros.AttachedControl = this.pnlMacro;
            this.tiMacros.Name = "tiMacros";
            this.tiMacros.Text = "Macros";
            // 
            // pnlMacro
            // 
            this.pnlMacro.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMacro.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMacro.Controls.Add(this.macroParamsControl);
            this.pnlMacro.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMacro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMacro.Location = new System.Drawing.Point(0, 23);
            this.pnlMacro.Name = "pnlMacro";
            this.pnlMacro.Size = new System.Drawing.Size(512, 347);
            this.pnlMacro.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMacro.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMacro.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMacro.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMacro.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMacro.Style.GradientAngle = 90;
            this.pnlMacro.TabIndex = 5;
            // 
            // macroParamsControl
            // 
            this.macroParamsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.macroParamsControl.Location = new System.Drawing.Point(0, 0);
            macroParamsOptions1.Telsazo = false;
            macroParamsOptions1.Milling = false;
            macroParamsOptions1.Notch = false;
            macroParamsOptions1.NotchAngles = false;
            macroParamsOptions1.NotchFlats = false;
            macroParamsOptions1.Robot = false;
            macroParamsOptions1.RobotFenlavan = false;
            macroParamsOptions1.RobotOxycutting = false;
            macroParamsOptions1.RobotPlasma = false;
            this.macroParamsControl.MacroOptions = macroParamsOptions1;
            this.macroParamsControl.MinimumSize = new System.Drawing.Size(350, 250);
            this.macroParamsControl.Name = "macroParamsControl";
            this.macroParamsControl.Size = new System.Drawing.Size(512, 347);
            this.macroParamsControl.TabIndex = 0;
            // 
            // bsAction
            // 
            this.bsAction.DataSource = typeof(ValvoNia.Cad.Cam3D.TradComboList.ContourAnalysisActionCollection);
            // 
            // FormContourAnalysis
            // 
            this.ClientSize = new System.Drawing.Size(512, 412);
            this.DoubleBuffered = true;
            this.HelpId = 251;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormContourAnalysis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Process Parameters";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlProcess.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvPart)).EndInit();
            this.pnlAnalysis.ResumeLayout(false);
            this.pnlMacro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsAction)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
