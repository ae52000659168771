// What the nesting preview (CurrentNestingPreview, its pieces .cs, .2-.ControlAppearanceMediator and .axaml.cs) calls and no piece holds, written from
// its callers: the constructor and the designer routine (no piece holds them; the controls are the .cs piece's fields, laid out
// as the pieces use them: the drop panel, the navigation pane with its composition, general, tools and monitor pages), the two
// quantity buttons of its item mediator that the field list lacks, the closure classes of bindingSource_ListChanged (abn, abo),
// and the routines no piece shows, which throw.
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using SpIntegerInput = ElnoRa.SpIntegerInput;
using SpComboBox = ElnoRa.SpComboBox;
using ErrorProvider = ElnoRa.ErrorProvider;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class CurrentNestingPreview
    {
        // The increase-to-maximum and explode buttons the item mediator (.ControlAppearanceMediator) takes beside the increase and decrease buttons.
        private ButtonItem btnIncreaseMaxQuantity;
        private ButtonItem btnExplodeQuantity;

        public CurrentNestingPreview()
        {
            InitializeComponent();
            dpiManager = DpiManager.GetDefault();
            unitConverter = new UnitConverter();
            unitConverter.SP_Unite = GetCurrentUnit;
            displayedUnit = GetCurrentUnit;
            nestingPreviewHelper = new ControlAppearanceMediator(btnIncreaseQuantity, btnDecreaseQuantity, btnIncreaseMaxQuantity, btnExplodeQuantity);
            // Dispose (.UpdateTvOutils) takes this handler off again.
            dbstbWorkstation.Enter += dbstbWorkstation_Enter;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlDrop = new PanelEx();
            imageList = new ImageList(components);
            imageList2 = new ImageList(components);
            node1 = new Node();
            node2 = new Node();
            nodeConnector1 = new NodeConnector();
            nodeConnector2 = new NodeConnector();
            nodeConnector3 = new NodeConnector();
            elementStyle1 = new ElementStyle();
            elementStyle2 = new ElementStyle();
            elementStyle3 = new ElementStyle();
            bsNestingBar = new BindingSource(components);
            bsAileSup = new BindingSource(components);
            bsAileInf = new BindingSource(components);
            bsMonitorRows = new BindingSource(components);
            bsKerf = new BindingSource(components);
            errorProvider = new ErrorProvider(components);
            superTooltip = new SuperTooltip();
            navigationPane = new NavigationPane();
            navigationPanePanel1 = new NavigationPanePanel();
            navigationPanePanel2 = new NavigationPanePanel();
            navigationPanePanel3 = new NavigationPanePanel();
            navigationPanePanel4 = new NavigationPanePanel();
            navigationPanePanel5 = new NavigationPanePanel();
            navigationPanePanel6 = new NavigationPanePanel();
            navigationPanePanel7 = new NavigationPanePanel();
            buttonItem1 = new ButtonItem();
            buttonItem2 = new ButtonItem();
            buttonItem3 = new ButtonItem();
            buttonItem4 = new ButtonItem();
            buttonItem5 = new ButtonItem();
            buttonItem6 = new ButtonItem();
            btnNestingParameters = new ButtonItem();
            btnIncreaseQuantity = new ButtonItem();
            btnDecreaseQuantity = new ButtonItem();
            btnIncreaseMaxQuantity = new ButtonItem();
            btnExplodeQuantity = new ButtonItem();
            btnMoveUp = new ButtonItem();
            btnMoveDown = new ButtonItem();
            itemContainer1 = new ItemContainer();
            labelItem1 = new LabelItem();
            lblScrap = new LabelItem();
            toolBar = new Bar();
            groupPanel1 = new GroupPanel();
            groupPanel2 = new GroupPanel();
            groupPanel3 = new GroupPanel();
            grpPnlNotch = new GroupPanel();
            gpPacket = new GroupPanel();
            panelEx1 = new PanelEx();
            panelEx2 = new PanelEx();
            panelEx3 = new PanelEx();
            panelEx4 = new PanelEx();
            panelEx5 = new PanelEx();
            panelEx6 = new PanelEx();
            panelEx7 = new PanelEx();
            pnlGeneralSecondaryWorkstation = new PanelEx();
            pnlTrimCutMode = new PanelEx();
            splitContainerComposition = new SplitContainer();
            tvChildRows = new SpTreeView();
            tvChildRowsAileInf = new SpTreeView();
            tvOutils = new SpTreeView();
            tvChildRowsConfig = new TreeViewConfigManager();
            tvChildRowsAileInfConfig = new TreeViewConfigManager();
            columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            dgvSuiviProd = new SP_DataGridView();
            partRetPicker = new PartRetPicker();
            partCommonCutPicker = new PartCommonCutPicker();
            iiQuantity = new SpIntegerInput();
            iiSupn = new SpIntegerInput();
            iiNbBarMaxPacket = new SpIntegerInput();
            iiNbBar = new SpIntegerInput();
            iiColPacket = new SpIntegerInput();
            iiLgPacket = new SpIntegerInput();
            tbmSrs = new TexteBoxMesure();
            tbmSL = new TexteBoxMesure();
            tbmSc = new TexteBoxMesure();
            tbmSp = new TexteBoxMesure();
            tbmLength = new TexteBoxMesure();
            tbmWidth = new TexteBoxMesure();
            tbmRibMax = new TexteBoxMesure();
            tbmRub = new TexteBoxMesure();
            tbmSbut = new TexteBoxMesure();
            tbmdminstz = new TexteBoxMesure();
            tbmLur = new TexteBoxMesure();
            tbDistMacroMilling = new TexteBoxMesure();
            tbHeightPacket = new TexteBoxMesure();
            tbWidthPacket = new TexteBoxMesure();
            tbComment = new SPTextBox();
            tbStorage = new SPTextBox();
            tbLocation = new SPTextBox();
            tbTreatment = new SPTextBox();
            tbMaterial = new SPTextBox();
            tbProfile = new SPTextBox();
            tbIDTracability = new SPTextBox();
            tbIdentScrap = new SPTextBox();
            dbEnumComboBox1 = new DbEnumComboBox();
            dbecbUManagement = new DbEnumComboBox();
            cbR90 = new CheckBoxX();
            checkBoxX1 = new CheckBoxX();
            cbForcPrm = new CheckBoxX();
            dbstbWorkstation = new DBSearchTextBox();
            dbstbSecondaryWorkstation = new DBSearchTextBox();
            dbTypologie = new DBSearchTextBox();
            cbTechno = new SpComboBox();
            CbAmperage = new SpComboBox();
            cbTrimCutMode = new SpComboboxEnumBinded();
            tsiBarTime = new LongTimeSpanEdit();
            buttonX1 = new ButtonX();
            buttonX2 = new ButtonX();
            buttonX3 = new ButtonX();
            btnUpdateDimPacket = new ButtonX();
            pictureBox1 = new PictureBox();
            flyout = new Flyout();
            lblQuantity = new LabelX();
            lblcommentary = new LabelX();
            lblSrs = new LabelX();
            lblSl = new LabelX();
            lblSc = new LabelX();
            lblR90 = new LabelX();
            lblTec = new LabelX();
            lblAsl = new LabelX();
            lblSp = new LabelX();
            lblProfile = new LabelX();
            lblLength = new LabelX();
            lblTreatment = new LabelX();
            lblWidth = new LabelX();
            lblMaterial = new LabelX();
            lblWorkstation = new LabelX();
            lblRibMax = new LabelX();
            lblBarTime = new LabelX();
            lblStorage = new LabelX();
            lblLocation = new LabelX();
            lblTechnologie = new LabelX();
            lblCncRub = new LabelX();
            lblCncdminstz = new LabelX();
            lblCncLur = new LabelX();
            lblCncSbut = new LabelX();
            lblSupn = new LabelX();
            lblPrmForc = new LabelX();
            lblDistMacroMilling = new LabelX();
            lblHeightPacket = new LabelX();
            lblWidthPacket = new LabelX();
            lblNbBarPacket = new LabelX();
            lblQtyMaxPacket = new LabelX();
            lblAmperage = new LabelX();
            lblIDTracability = new LabelX();
            lblIdentScrap = new LabelX();
            lblTypologie = new LabelX();
            lblUManagement = new LabelX();
            lblTrimCutMode = new LabelX();
            labelX1 = new LabelX();

            SuspendLayout();
            // The composition page: the tool bar over the two part lists (upper and lower flange).
            toolBar.Dock = DockStyle.Top;
            itemContainer1.SubItems.Add(btnDecreaseQuantity);
            itemContainer1.SubItems.Add(btnIncreaseQuantity);
            itemContainer1.SubItems.Add(btnIncreaseMaxQuantity);
            itemContainer1.SubItems.Add(btnExplodeQuantity);
            toolBar.Items.Add(btnMoveUp);
            toolBar.Items.Add(btnMoveDown);
            toolBar.Items.Add(itemContainer1);
            toolBar.Items.Add(partRetPicker);
            toolBar.Items.Add(partCommonCutPicker);
            toolBar.Items.Add(labelItem1);
            toolBar.Items.Add(lblScrap);
            toolBar.Items.Add(buttonItem5);
            toolBar.Items.Add(buttonItem6);
            tvChildRows.Dock = DockStyle.Fill;
            tvChildRowsAileInf.Dock = DockStyle.Fill;
            panelEx1.Dock = DockStyle.Top;
            splitContainerComposition.Dock = DockStyle.Fill;
            splitContainerComposition.Orientation = Orientation.Horizontal;
            splitContainerComposition.Panel1.Controls.Add(tvChildRows);
            splitContainerComposition.Panel2.Controls.Add(tvChildRowsAileInf);
            splitContainerComposition.Panel2.Controls.Add(panelEx1);
            navigationPanePanel1.Controls.Add(splitContainerComposition);
            navigationPanePanel1.Controls.Add(toolBar);
            // The general page: the stock, the workstation, the quantity and the cutting parameters.
            groupPanel1.Dock = DockStyle.Fill;
            groupPanel1.Controls.AddRange(new Control[] { lblProfile, tbProfile, lblMaterial, tbMaterial, lblTreatment, tbTreatment,
                lblLength, tbmLength, lblWidth, tbmWidth, lblIdentScrap, tbIdentScrap, lblStorage, tbStorage, lblLocation, tbLocation,
                lblIDTracability, tbIDTracability, lblTypologie, dbTypologie, lblWorkstation, dbstbWorkstation, pnlGeneralSecondaryWorkstation,
                lblQuantity, iiQuantity, buttonX1, lblcommentary, tbComment, lblUManagement, dbecbUManagement, pnlTrimCutMode });
            pnlGeneralSecondaryWorkstation.Controls.Add(dbstbSecondaryWorkstation);
            pnlTrimCutMode.Controls.Add(lblTrimCutMode);
            pnlTrimCutMode.Controls.Add(cbTrimCutMode);
            groupPanel2.Dock = DockStyle.Top;
            groupPanel2.Controls.AddRange(new Control[] { lblSc, tbmSc, lblSl, tbmSL, lblSp, tbmSp, lblSrs, tbmSrs, lblRibMax, tbmRibMax, buttonX2,
                lblR90, cbR90, lblAsl, checkBoxX1, lblTec, dbEnumComboBox1, lblPrmForc, cbForcPrm, lblTechnologie, cbTechno, lblAmperage, CbAmperage,
                lblDistMacroMilling, tbDistMacroMilling });
            grpPnlNotch.Dock = DockStyle.Top;
            grpPnlNotch.Controls.AddRange(new Control[] { lblCncRub, tbmRub, lblCncSbut, tbmSbut, lblCncLur, tbmLur, lblCncdminstz, tbmdminstz, lblSupn, iiSupn });
            gpPacket.Dock = DockStyle.Top;
            panelEx2.Controls.AddRange(new Control[] { iiColPacket, iiLgPacket, buttonX3, btnUpdateDimPacket, pictureBox1 });
            gpPacket.Controls.AddRange(new Control[] { lblWidthPacket, tbWidthPacket, lblHeightPacket, tbHeightPacket, lblNbBarPacket, iiNbBar,
                lblQtyMaxPacket, iiNbBarMaxPacket, panelEx2 });
            navigationPanePanel2.Controls.Add(groupPanel1);
            navigationPanePanel3.Controls.Add(groupPanel2);
            navigationPanePanel3.Controls.Add(grpPnlNotch);
            navigationPanePanel3.Controls.Add(gpPacket);
            // The tools page, the monitor page (production follow-up) and the bar time.
            tvOutils.Dock = DockStyle.Fill;
            tvOutils.Columns.Add(columnHeader1);
            tvOutils.Columns.Add(columnHeader2);
            tvOutils.Columns.Add(columnHeader3);
            tvOutils.Columns.Add(columnHeader4);
            navigationPanePanel6.Controls.Add(tvOutils);
            dgvSuiviProd.Dock = DockStyle.Fill;
            navigationPanePanel5.Controls.Add(dgvSuiviProd);
            navigationPanePanel5.Controls.Add(lblBarTime);
            navigationPanePanel5.Controls.Add(tsiBarTime);
            groupPanel3.Dock = DockStyle.Fill;
            navigationPanePanel7.Controls.Add(groupPanel3);
            navigationPanePanel4.Controls.Add(labelX1);
            navigationPane.Dock = DockStyle.Fill;
            navigationPane.Controls.AddRange(new Control[] { navigationPanePanel1, navigationPanePanel2, navigationPanePanel3, navigationPanePanel4,
                navigationPanePanel5, navigationPanePanel6, navigationPanePanel7 });
            pnlDrop.Dock = DockStyle.Fill;
            pnlDrop.AllowDrop = true;
            pnlDrop.Controls.Add(navigationPane);
            Controls.Add(pnlDrop);

            // The handlers the pieces hold, on the controls and events their names and arguments give.
            pnlDrop.Paint += OnPanelPaint;
            pnlDrop.DragDrop += OnPanelDragDrop;
            pnlDrop.DragOver += OnPanelDragOver;
            pnlDrop.DragLeave += OnPanelDragLeave;
            pnlDrop.DragEnter += OnCurrentDrgend;
            bsAileSup.CurrentChanged += bindingSource_CurrentChanged;
            bsAileSup.ListChanged += bindingSource_ListChanged;
            bsAileInf.ListChanged += bindingSource_ListChanged;
            iiQuantity.ValueChanged += iiQuantity_ValueChanged;
            tbWidthPacket.TextChanged += OnDimChanged;
            tbHeightPacket.TextChanged += OnDimChanged;
            buttonX3.Click += OnClickSaisiePointUneFois;
            btnUpdateDimPacket.Click += btnValidePointUneFois_Click;
            buttonX1.Click += btnChangeStock_Click;
            buttonX2.Click += btnResetRib_Click;
            tvChildRows.BeforeNodeDrop += tvChildRows_PartDragDrop;
            tvChildRowsAileInf.BeforeNodeDrop += tvChildRows_PartDragDrop;
            tvChildRows.AfterNodeDrop += tvChildRows_NodeDragDropped;
            tvChildRowsAileInf.AfterNodeDrop += tvChildRows_NodeDragDropped;
            tvChildRows.NodeDragFeedback += OnTreeViewDragValidate;
            tvChildRowsAileInf.NodeDragFeedback += OnTreeViewIntertiaDragValidate;
            tvChildRows.KeyDown += tvChildRows_KeyDown;
            tvChildRows.DataColumnCreated += tvChildRows_ColumnCreated;
            tvChildRows.DataNodeCreated += tvChildRows_NodeCreated;
            tvChildRows.ProvideCustomCellEditor += tvChildRows_CustomCellEditNeeded;
            tvChildRows.Format += OnTvOutilDrag;
            tvChildRows.SelectionChanged += advTreeParts_SelectionChanged;
            tvChildRowsAileInf.SelectionChanged += advTreeStock_SelectionChanged;
            tvChildRows.BeforeCellEdit += advTree_BeforeCellEdit;
            tvChildRows.AfterCellEdit += advTree_AfterCellEdit;
            tvChildRows.AfterCellEditComplete += advTree_AfterCellEditComplete;
            ResumeLayout(false);
        }

        /// <summary>Compiler-made closure of bindingSource_ListChanged (.advTree_AfterCellEdit): the preview and the packet flag.</summary>
        private sealed class abn
        {
            public CurrentNestingPreview ykl;
            public bool gestPacket;

            public void ykm() { throw new NotImplementedException("CurrentNestingPreview: the list-changed refresh is in no piece"); }
            public void ykn() { throw new NotImplementedException("CurrentNestingPreview: the action once nothing is left to nest is in no piece"); }
            public void yko() { throw new NotImplementedException("CurrentNestingPreview: the packet display step is in no piece"); }
        }

        /// <summary>Compiler-made closure of bindingSource_ListChanged (.advTree_AfterCellEdit): the first item that picks the workstation.</summary>
        private sealed class abo
        {
            public abn ykp;
            public OptimizeCuttingItem item;

            public void ykq() { throw new NotImplementedException("CurrentNestingPreview: the workstation choice from the first item is in no piece"); }
        }

        public void UpdateCompositionToolbar(OptimizeCuttingItem item) { throw new NotImplementedException("CurrentNestingPreview.UpdateCompositionToolbar: no piece shows it"); }
        private void UpdateDecimals(Control control) { throw new NotImplementedException("CurrentNestingPreview.UpdateDecimals: no piece shows it"); }
        private void RefreshComposition() { throw new NotImplementedException("CurrentNestingPreview.RefreshComposition: no piece shows it"); }
        private void RefreshCharacteristics() { throw new NotImplementedException("CurrentNestingPreview.RefreshCharacteristics: no piece shows it"); }
        private void RefreshLowerFlange() { throw new NotImplementedException("CurrentNestingPreview.RefreshLowerFlange: no piece shows it"); }
        private void SetDefaultValuePartCommonDistance(bool value) { throw new NotImplementedException("CurrentNestingPreview.SetDefaultValuePartCommonDistance: no piece shows it"); }
        private void SetIncDecValues() { throw new NotImplementedException("CurrentNestingPreview.SetIncDecValues: no piece shows it"); }
        private void RefreshChildRowsState() { throw new NotImplementedException("CurrentNestingPreview.RefreshChildRowsState: no piece shows it"); }
        private void UpdateVisibleBySystemMode() { throw new NotImplementedException("CurrentNestingPreview.UpdateVisibleBySystemMode: no piece shows it"); }
        private void UpdateBarReleaseDate() { throw new NotImplementedException("CurrentNestingPreview.UpdateBarReleaseDate: no piece shows it"); }
        private void SetBarTimeSumTextboxValue() { throw new NotImplementedException("CurrentNestingPreview.SetBarTimeSumTextboxValue: no piece shows it"); }
        private void RefreshSecondaryParameters() { throw new NotImplementedException("CurrentNestingPreview.RefreshSecondaryParameters: no piece shows it"); }
        // The enable/disable buttons' routine (.advTree_AfterCellEdit's btnEnable_Click/btnDisable_Click).
        private void yjj(bool enable) { throw new NotImplementedException("CurrentNestingPreview: the enable/disable routine is in no piece"); }
        // Whether an item belongs to a package (the item mediator of .ControlAppearanceMediator keeps its quantity buttons off for them).
        private static bool IsPackageElements(OptimizeCuttingItem item) { throw new NotImplementedException("CurrentNestingPreview.IsPackageElements: no piece shows it"); }
    }
}
