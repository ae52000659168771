namespace Jalvavel.Interfaces.Plm.Step
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Jalvavel.Forms;

    /// <summary>
    /// The STEP import screen (in no part; written from FormImportStepManager, which fills and drives every control): a ribbon
    /// (tools tab: the options, analyse and 2D/3D switch buttons and the dimensioning toolbar), the file tree
    /// (StepTreeViewControl), the picked part's nomenclature (partNomenclatureControl) and profile-analyzer panel, the preview
    /// (previewControl), the docking extender the manager docks them with, the analysis worker and the OK and cancel buttons.
    /// </summary>
    public class FormImportStep : FormBaseDialog
    {
        private IContainer components = null;

        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ButtonItem btnOptions;
        internal ButtonItem btnAnalyze;
        internal ButtonItem btnSwitchView;
        internal RibbonControl ribbonControl;
        internal RibbonTabItem tabItemTools;
        internal RibbonBar rbGeneral;
        internal ElnoRa.Graphics.Dimensioning.ToolbarDimensioning toolbarDimensioning;
        internal ValvoNia.UI.Cad.Controls.CadTreeviewControl StepTreeViewControl;
        internal ElnoRa.Data.Alridex.Cad.CadNomenclatureControl partNomenclatureControl;
        internal ProfileAnalyzerControlPanel profileAnalyzerControlPanel;
        internal ElnoRa.Graphics.Preview.PreviewControl previewControl;
        internal ElnoRa.SpDockingExtender spDockingExtender;
        internal DotNetBarManager barManager;
        internal BackgroundWorker bgwfAnalysis;
        internal ImageList imageList;

        public FormImportStep()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.btnOptions = new ButtonItem();
            this.btnAnalyze = new ButtonItem();
            this.btnSwitchView = new ButtonItem();
            this.ribbonControl = new RibbonControl();
            this.tabItemTools = new RibbonTabItem();
            this.rbGeneral = new RibbonBar();
            this.toolbarDimensioning = new ElnoRa.Graphics.Dimensioning.ToolbarDimensioning();
            this.StepTreeViewControl = new ValvoNia.UI.Cad.Controls.CadTreeviewControl();
            this.partNomenclatureControl = new ElnoRa.Data.Alridex.Cad.CadNomenclatureControl();
            this.profileAnalyzerControlPanel = new ProfileAnalyzerControlPanel();
            this.previewControl = new ElnoRa.Graphics.Preview.PreviewControl();
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.barManager = new DotNetBarManager(this.components);
            this.bgwfAnalysis = new BackgroundWorker();
            this.imageList = new ImageList(this.components);
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new BaseItem[] {
            this.btnOk,
            this.btnCancel});
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // rbGeneral: the tools of the ribbon
            // 
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Text = "Analyze";
            this.btnSwitchView.Name = "btnSwitchView";
            this.btnSwitchView.Text = "2D";
            this.rbGeneral.Items.AddRange(new BaseItem[] {
            this.btnOptions,
            this.btnAnalyze,
            this.btnSwitchView,
            this.toolbarDimensioning});
            this.toolbarDimensioning.Name = "toolbarDimensioning";
            this.rbGeneral.Name = "rbGeneral";
            this.rbGeneral.Text = "General";
            // 
            // ribbonControl
            // 
            this.tabItemTools.Name = "tabItemTools";
            this.tabItemTools.Text = "Tools";
            this.ribbonControl.Items.Add(this.tabItemTools);
            this.ribbonControl.Controls.Add(this.rbGeneral);
            this.ribbonControl.Dock = DockStyle.Top;
            this.ribbonControl.Name = "ribbonControl";
            // 
            // the docked panels: file tree, nomenclature, profile analyzer; the preview fills the rest
            // 
            this.StepTreeViewControl.Dock = DockStyle.Left;
            this.StepTreeViewControl.Name = "StepTreeViewControl";
            this.partNomenclatureControl.Dock = DockStyle.Right;
            this.partNomenclatureControl.Name = "partNomenclatureControl";
            this.profileAnalyzerControlPanel.Dock = DockStyle.Bottom;
            this.profileAnalyzerControlPanel.Name = "profileAnalyzerControlPanel";
            this.previewControl.Dock = DockStyle.Fill;
            this.previewControl.Name = "previewControl";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.previewControl);
            this.pnlPrincipal.Controls.Add(this.profileAnalyzerControlPanel);
            this.pnlPrincipal.Controls.Add(this.partNomenclatureControl);
            this.pnlPrincipal.Controls.Add(this.StepTreeViewControl);
            this.pnlPrincipal.Controls.Add(this.ribbonControl);
            // 
            // barManager
            // 
            this.barManager.ParentForm = this;
            // 
            // FormImportStep
            // 
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.KeyPreview = true;
            this.Name = "FormImportStep";
            this.Text = "STEP";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
