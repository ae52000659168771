// Written from its manager (FormImportAutocadManager, which fills and drives every control): the screen is in no part.
namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Jalvavel.Forms;

    /// <summary>
    /// The AutoCAD 2D (DXF) import screen, plain layout: a ribbon (tools tab: the general bar with the options, analyse,
    /// selection, explode, rotation and drawing buttons and the dimensioning toolbar; the toolings bar), the file tree
    /// (DxfTreeViewControl), the file's layers (ucFileLayers), the picked part's nomenclature (partNomenclatureControl), its
    /// toolings tree (tvPartToolings), the picked entity's panel (entityPanelInfo), the 2D viewport (vptAutocad), the docking
    /// extender the manager docks them with and the OK and cancel buttons.
    /// </summary>
    public class FormImportAutocad : FormBaseDialog
    {
        private IContainer components = null;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal ButtonItem btnOptions;
        internal ButtonItem btnAnalyze;
        internal ButtonItem btnSelectEntities;
        internal ButtonItem btnExplode;
        internal ButtonItem btnRotation;
        internal ButtonItem btnDrawLine;
        internal ButtonItem btnDrawArc;
        internal ButtonItem btnDrawArc3Points;
        internal ButtonItem btnDrawArcCenterStartEnd;
        internal ButtonItem btnDrawEraser;
        internal ButtonItem btnUsiNone;
        internal ButtonItem btnUsiClear;
        internal ButtonItem btnUsiCutWeb;
        internal ButtonItem btnUsiCutTopFlange;
        internal ButtonItem btnUsiCutBottomFlange;
        internal ButtonItem btnUsiCutBackWeb;
        internal ButtonItem btnUsiScribing;
        internal ButtonItem btnUsiMilling;
        internal ButtonItem btnUsiMarking;
        internal ButtonItem btnUsiDrilling;
        internal ButtonItem btnUsiSloppedHolePositiv;
        internal ButtonItem btnUsiSloppedHoleNegativ;
        internal ButtonItem btnUsiFolding;
        internal ButtonItem btnReverseAngles;
        internal ButtonItem btnExpandToolings;
        internal ButtonItem btnCollapseToolings;
        internal TextBoxItem tbRotationAngle;
        internal TextBoxItem tbFoldingAngle;
        internal LabelItem lblUsiSloppedHole;
        internal RibbonControl ribbonControl;
        internal RibbonTabItem tabItemTools;
        internal RibbonBar rbGeneral;
        internal RibbonBar rbToolings;
        internal ElnoRa.Graphics.Dimensioning.ToolbarDimensioning toolbarDimensioning;
        internal ValvoNia.UI.Cad.Controls.CadTreeviewControl DxfTreeViewControl;
        internal ElnoRa.Graphics.Cad.EyeshotLayerTreeView ucFileLayers;
        internal ElnoRa.Data.Alridex.Cad.CadNomenclatureControl partNomenclatureControl;
        internal DevComponents.AdvTree.AdvTree tvPartToolings;
        internal ElnoRa.Graphics.Cad.EyeshotEntityProperty entityPanelInfo;
        internal ElnoRa.Graphics.Autocad2D.Autocad2DControl vptAutocad;
        internal ElnoRa.SpDockingExtender spDockingExtender;
        internal DotNetBarManager barManager;
        internal SuperTooltip superTooltip;
        internal ImageList imageList;

        public FormImportAutocad()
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
            this.btnSelectEntities = new ButtonItem();
            this.btnExplode = new ButtonItem();
            this.btnRotation = new ButtonItem();
            this.btnDrawLine = new ButtonItem();
            this.btnDrawArc = new ButtonItem();
            this.btnDrawArc3Points = new ButtonItem();
            this.btnDrawArcCenterStartEnd = new ButtonItem();
            this.btnDrawEraser = new ButtonItem();
            this.btnUsiNone = new ButtonItem();
            this.btnUsiClear = new ButtonItem();
            this.btnUsiCutWeb = new ButtonItem();
            this.btnUsiCutTopFlange = new ButtonItem();
            this.btnUsiCutBottomFlange = new ButtonItem();
            this.btnUsiCutBackWeb = new ButtonItem();
            this.btnUsiScribing = new ButtonItem();
            this.btnUsiMilling = new ButtonItem();
            this.btnUsiMarking = new ButtonItem();
            this.btnUsiDrilling = new ButtonItem();
            this.btnUsiSloppedHolePositiv = new ButtonItem();
            this.btnUsiSloppedHoleNegativ = new ButtonItem();
            this.btnUsiFolding = new ButtonItem();
            this.btnReverseAngles = new ButtonItem();
            this.btnExpandToolings = new ButtonItem();
            this.btnCollapseToolings = new ButtonItem();
            this.tbRotationAngle = new TextBoxItem();
            this.tbFoldingAngle = new TextBoxItem();
            this.lblUsiSloppedHole = new LabelItem();
            this.ribbonControl = new RibbonControl();
            this.tabItemTools = new RibbonTabItem();
            this.rbGeneral = new RibbonBar();
            this.rbToolings = new RibbonBar();
            this.toolbarDimensioning = new ElnoRa.Graphics.Dimensioning.ToolbarDimensioning();
            this.DxfTreeViewControl = new ValvoNia.UI.Cad.Controls.CadTreeviewControl();
            this.ucFileLayers = new ElnoRa.Graphics.Cad.EyeshotLayerTreeView();
            this.partNomenclatureControl = new ElnoRa.Data.Alridex.Cad.CadNomenclatureControl();
            this.tvPartToolings = new DevComponents.AdvTree.AdvTree();
            this.entityPanelInfo = new ElnoRa.Graphics.Cad.EyeshotEntityProperty();
            this.vptAutocad = new ElnoRa.Graphics.Autocad2D.Autocad2DControl();
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.barManager = new DotNetBarManager(this.components);
            this.superTooltip = new SuperTooltip();
            this.imageList = new ImageList(this.components);
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            ((ISupportInitialize)(this.tvPartToolings)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Text = "Analyze";
            this.btnSelectEntities.Name = "btnSelectEntities";
            this.btnSelectEntities.Text = "SelectEntities";
            this.btnExplode.Name = "btnExplode";
            this.btnExplode.Text = "Explode";
            this.btnRotation.Name = "btnRotation";
            this.btnRotation.Text = "Rotation";
            this.btnDrawLine.Name = "btnDrawLine";
            this.btnDrawLine.Text = "DrawLine";
            this.btnDrawArc.Name = "btnDrawArc";
            this.btnDrawArc.Text = "DrawArc";
            this.btnDrawArc3Points.Name = "btnDrawArc3Points";
            this.btnDrawArc3Points.Text = "DrawArc3Points";
            this.btnDrawArcCenterStartEnd.Name = "btnDrawArcCenterStartEnd";
            this.btnDrawArcCenterStartEnd.Text = "DrawArcCenterStartEnd";
            this.btnDrawEraser.Name = "btnDrawEraser";
            this.btnDrawEraser.Text = "DrawEraser";
            this.btnUsiNone.Name = "btnUsiNone";
            this.btnUsiNone.Text = "None";
            this.btnUsiClear.Name = "btnUsiClear";
            this.btnUsiClear.Text = "Clear";
            this.btnUsiCutWeb.Name = "btnUsiCutWeb";
            this.btnUsiCutWeb.Text = "CutWeb";
            this.btnUsiCutTopFlange.Name = "btnUsiCutTopFlange";
            this.btnUsiCutTopFlange.Text = "CutTopFlange";
            this.btnUsiCutBottomFlange.Name = "btnUsiCutBottomFlange";
            this.btnUsiCutBottomFlange.Text = "CutBottomFlange";
            this.btnUsiCutBackWeb.Name = "btnUsiCutBackWeb";
            this.btnUsiCutBackWeb.Text = "CutBackWeb";
            this.btnUsiScribing.Name = "btnUsiScribing";
            this.btnUsiScribing.Text = "Scribing";
            this.btnUsiMilling.Name = "btnUsiMilling";
            this.btnUsiMilling.Text = "Milling";
            this.btnUsiMarking.Name = "btnUsiMarking";
            this.btnUsiMarking.Text = "Marking";
            this.btnUsiDrilling.Name = "btnUsiDrilling";
            this.btnUsiDrilling.Text = "Drilling";
            this.btnUsiSloppedHolePositiv.Name = "btnUsiSloppedHolePositiv";
            this.btnUsiSloppedHolePositiv.Text = "SloppedHolePositiv";
            this.btnUsiSloppedHoleNegativ.Name = "btnUsiSloppedHoleNegativ";
            this.btnUsiSloppedHoleNegativ.Text = "SloppedHoleNegativ";
            this.btnUsiFolding.Name = "btnUsiFolding";
            this.btnUsiFolding.Text = "Folding";
            this.btnReverseAngles.Name = "btnReverseAngles";
            this.btnReverseAngles.Text = "ReverseAngles";
            this.btnExpandToolings.Name = "btnExpandToolings";
            this.btnExpandToolings.Text = "ExpandToolings";
            this.btnCollapseToolings.Name = "btnCollapseToolings";
            this.btnCollapseToolings.Text = "CollapseToolings";
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.tbRotationAngle.Name = "tbRotationAngle";
            this.tbFoldingAngle.Name = "tbFoldingAngle";
            this.lblUsiSloppedHole.Name = "lblUsiSloppedHole";
            this.lblUsiSloppedHole.Text = "SlottedHole";
            this.toolbarDimensioning.Name = "toolbarDimensioning";
            // 
            // rbGeneral: the general tools; rbToolings: the tooling buttons
            // 
            this.rbGeneral.Items.AddRange(new BaseItem[] {
            this.btnOptions,
            this.btnAnalyze,
            this.btnSelectEntities,
            this.btnExplode,
            this.btnRotation,
            this.tbRotationAngle,
            this.btnDrawLine,
            this.btnDrawArc,
            this.btnDrawArc3Points,
            this.btnDrawArcCenterStartEnd,
            this.btnDrawEraser,
            this.toolbarDimensioning});
            this.rbGeneral.Name = "rbGeneral";
            this.rbGeneral.Text = "General";
            this.rbToolings.Items.AddRange(new BaseItem[] {
            this.btnUsiNone,
            this.btnUsiClear,
            this.btnUsiCutWeb,
            this.btnUsiCutTopFlange,
            this.btnUsiCutBottomFlange,
            this.btnUsiCutBackWeb,
            this.btnUsiScribing,
            this.btnUsiMilling,
            this.btnUsiMarking,
            this.btnUsiDrilling,
            this.lblUsiSloppedHole,
            this.btnUsiSloppedHolePositiv,
            this.btnUsiSloppedHoleNegativ,
            this.btnUsiFolding,
            this.tbFoldingAngle,
            this.btnReverseAngles,
            this.btnExpandToolings,
            this.btnCollapseToolings});
            this.rbToolings.Name = "rbToolings";
            this.rbToolings.Text = "Toolings";
            // 
            // ribbonControl
            // 
            this.tabItemTools.Name = "tabItemTools";
            this.tabItemTools.Text = "Tools";
            this.ribbonControl.Items.Add(this.tabItemTools);
            this.ribbonControl.Controls.Add(this.rbToolings);
            this.ribbonControl.Controls.Add(this.rbGeneral);
            this.ribbonControl.Dock = DockStyle.Top;
            this.ribbonControl.Name = "ribbonControl";
            // 
            // tvPartToolings: two node styles (face, tooling) and imageList's two images (face, tooling)
            // 
            this.tvPartToolings.Styles.Add(new DevComponents.DotNetBar.ElementStyle());
            this.tvPartToolings.Styles.Add(new DevComponents.DotNetBar.ElementStyle());
            this.tvPartToolings.Name = "tvPartToolings";
            this.imageList.Images.Add(new Bitmap(16, 16));
            this.imageList.Images.Add(new Bitmap(16, 16));
            // 
            // the docked panels: file tree and layers, nomenclature, toolings and entity panel; the viewport fills the rest
            // 
            this.DxfTreeViewControl.Dock = DockStyle.Left;
            this.DxfTreeViewControl.Name = "DxfTreeViewControl";
            this.ucFileLayers.Dock = DockStyle.Left;
            this.ucFileLayers.Name = "ucFileLayers";
            this.partNomenclatureControl.Dock = DockStyle.Right;
            this.partNomenclatureControl.Name = "partNomenclatureControl";
            this.tvPartToolings.Dock = DockStyle.Right;
            this.entityPanelInfo.Dock = DockStyle.Bottom;
            this.entityPanelInfo.Name = "entityPanelInfo";
            this.vptAutocad.Dock = DockStyle.Fill;
            this.vptAutocad.Name = "vptAutocad";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.vptAutocad);
            this.pnlPrincipal.Controls.Add(this.entityPanelInfo);
            this.pnlPrincipal.Controls.Add(this.tvPartToolings);
            this.pnlPrincipal.Controls.Add(this.partNomenclatureControl);
            this.pnlPrincipal.Controls.Add(this.ucFileLayers);
            this.pnlPrincipal.Controls.Add(this.DxfTreeViewControl);
            this.pnlPrincipal.Controls.Add(this.ribbonControl);
            // 
            // barManager
            // 
            this.barManager.ParentForm = this;
            // 
            // FormImportAutocad
            // 
            this.ClientSize = new Size(1200, 800);
            this.KeyPreview = true;
            this.Name = "FormImportAutocad";
            this.Text = "DXF";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.tvPartToolings)).EndInit();
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
