/*
 * Builds a dialog, derived from FormBaseDialog, that lays out a multi-select tree view filling the
 * inherited main panel under a toolbar. The toolbar has select-all, deselect-all and
 * invert-selection buttons plus expand-all and collapse-all buttons. The inherited state bar holds
 * Ok and Cancel. A context menu repeats the three selection commands.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Import {
    public class FormPartSrcChanged : FormBaseDialog {
        
        /// <summary>
        /// Owns imageListTree, so disposing this container also releases the tree's images.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private ImageList imageListTree;
        
        private NodeConnector nodeConnector;
        
        private ElementStyle elementStyle1;
        
        internal ButtonItem btnOk;
        
        internal ButtonItem btnCancel;
        
        internal SpTreeView tvData;
        
        private Bar barTools;
        
        internal ButtonItem btnSelectAll;
        
        internal ButtonItem btnDeselectAll;
        
        private ContextMenuBar contextMenuBar;
        
        private ItemContainer itemContainerContext;
        
        internal ButtonItem btnCmbInvertSelect;
        
        internal ButtonItem btnInvertSelect;
        
        internal ButtonItem btnCmSelectAll;
        
        internal ButtonItem btnCmbDeselectAll;
        
        internal ButtonItem btnContextNode;
        
        private ItemContainer itemContainerSelection;
        
        private ItemContainer itemContainerExpand;
        
        internal ButtonItem btnExpand;
        
        internal ButtonItem btnCollapse;
        
        public FormPartSrcChanged() {
            this.InitializeComponent();
        }
        
        protected override void Dispose(bool disposing) {
            // The container is released only on explicit disposal, not during finalization.
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// stateBar and pnlPrincipal come from the base form. Their layout is suspended and
        /// BeginInit is called before configuration, with the matching resume and EndInit calls at
        /// the end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartSrcChanged));
            this.components = new System.ComponentModel.Container();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.tvData = new ElnoRa.SpTreeView();
            this.imageListTree = new ImageList(this.components);
            this.nodeConnector = new NodeConnector();
            this.elementStyle1 = new ElementStyle();
            this.barTools = new Bar();
            this.itemContainerSelection = new ItemContainer();
            this.btnSelectAll = new ButtonItem();
            this.btnDeselectAll = new ButtonItem();
            this.btnInvertSelect = new ButtonItem();
            this.itemContainerExpand = new ItemContainer();
            this.btnExpand = new ButtonItem();
            this.btnCollapse = new ButtonItem();
            this.contextMenuBar = new ContextMenuBar();
            this.btnContextNode = new ButtonItem();
            this.itemContainerContext = new ItemContainer();
            this.btnCmSelectAll = new ButtonItem();
            this.btnCmbDeselectAll = new ButtonItem();
            this.btnCmbInvertSelect = new ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.stateBar.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Controls.Add(this.contextMenuBar);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.btnOk,
                        this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 281);
            this.stateBar.Size = new System.Drawing.Size(438, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tvData);
            this.pnlPrincipal.Controls.Add(this.barTools);
            this.pnlPrincipal.Size = new System.Drawing.Size(438, 281);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tvData
            // 
            this.tvData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvData.AllowDrop = false;
            this.tvData.AllowExternalDrop = false;
            // 
            // 
            // 
            this.tvData.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvData.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvData.BackgroundStyle.Class = "TreeBorderKey";
            this.tvData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvData.DragDropEnabled = false;
            this.tvData.DragDropNodeCopyEnabled = false;
            this.tvData.EnableMassageOverlay = false;
            this.tvData.EnableWaitAnim = false;
            this.tvData.ExpandWidth = 26;
            this.tvData.ImageList = this.imageListTree;
            this.tvData.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE482C23F4D";
            this.tvData.Location = new System.Drawing.Point(0, 25);
            this.tvData.MessageOverlay = "";
            this.tvData.MultiNodeDragCountVisible = false;
            this.tvData.MultiNodeDragDropAllowed = false;
            this.tvData.MultiSelect = true;
            this.tvData.Name = "tvData";
            this.tvData.NodesConnector = this.nodeConnector;
            this.tvData.NodeStyle = this.elementStyle1;
            this.tvData.PathSeparator = ";";
            this.tvData.Size = new System.Drawing.Size(438, 256);
            this.tvData.Styles.Add(this.elementStyle1);
            this.tvData.SuspendExpandChanging = false;
            this.tvData.TabIndex = 0;
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("adag.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "document16.png");
            this.imageListTree.Images.SetKeyName(1, "itemNoChanged16.png");
            // 
            // nodeConnector
            // 
            this.nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // barTools
            // 
            this.barTools.AntiAlias = true;
            this.barTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTools.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.barTools.IsMaximized = false;
            this.barTools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.itemContainerSelection,
                        this.itemContainerExpand});
            this.barTools.Location = new System.Drawing.Point(0, 0);
            this.barTools.Name = "adai";
            this.barTools.RoundCorners = false;
            this.barTools.Size = new System.Drawing.Size(438, 25);
            this.barTools.Stretch = true;
            this.barTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barTools.TabIndex = 1;
            this.barTools.TabStop = false;
            // 
            // itemContainerSelection
            // 
            this.itemContainerSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSelection.BeginGroup = true;
            this.itemContainerSelection.Name = "adal";
            this.itemContainerSelection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.btnSelectAll,
                        this.btnDeselectAll,
                        this.btnInvertSelect});
            this.itemContainerSelection.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerSelection.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSelectAll.Icon")));
            this.btnSelectAll.Name = "btnSelectAll";
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDeselectAll.Icon")));
            this.btnDeselectAll.Name = "btnDeselectAll";
            // 
            // btnInvertSelect
            // 
            this.btnInvertSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInvertSelect.Icon")));
            this.btnInvertSelect.Name = "btnInvertSelect";
            // 
            // itemContainerExpand
            // 
            this.itemContainerExpand.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerExpand.BeginGroup = true;
            this.itemContainerExpand.Name = "adam";
            this.itemContainerExpand.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.btnExpand,
                        this.btnCollapse});
            this.itemContainerExpand.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerExpand.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnExpand
            // 
            this.btnExpand.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnExpand.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExpand.Icon")));
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Text = "Espandi Tutto";
            // 
            // btnCollapse
            // 
            this.btnCollapse.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCollapse.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCollapse.Icon")));
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Text = "Comprimi Tutto";
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.AntiAlias = true;
            this.contextMenuBar.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.contextMenuBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.contextMenuBar.IsMaximized = false;
            this.contextMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.btnContextNode});
            this.contextMenuBar.Location = new System.Drawing.Point(95, 7);
            this.contextMenuBar.Name = "adaj";
            this.contextMenuBar.Size = new System.Drawing.Size(75, 25);
            this.contextMenuBar.Stretch = true;
            this.contextMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar.TabIndex = 0;
            this.contextMenuBar.TabStop = false;
            // 
            // btnContextNode
            // 
            this.btnContextNode.AutoExpandOnClick = true;
            this.btnContextNode.Name = "btnContextNode";
            this.btnContextNode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.itemContainerContext});
            this.btnContextNode.Text = "Default";
            // 
            // itemContainerContext
            // 
            this.itemContainerContext.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerContext.BeginGroup = true;
            this.itemContainerContext.Name = "adak";
            this.itemContainerContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                        this.btnCmSelectAll,
                        this.btnCmbDeselectAll,
                        this.btnCmbInvertSelect});
            this.itemContainerContext.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerContext.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnCmSelectAll
            // 
            this.btnCmSelectAll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCmSelectAll.Icon")));
            this.btnCmSelectAll.Name = "btnCmSelectAll";
            // 
            // btnCmbDeselectAll
            // 
            this.btnCmbDeselectAll.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCmbDeselectAll.Icon")));
            this.btnCmbDeselectAll.Name = "btnCmbDeselectAll";
            // 
            // btnCmbInvertSelect
            // 
            this.btnCmbInvertSelect.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCmbInvertSelect.Icon")));
            this.btnCmbInvertSelect.Name = "btnCmbInvertSelect";
            // 
            // FormPartSrcChanged
            // 
            this.ClientSize = new System.Drawing.Size(438, 323);
            this.DoubleBuffered = true;
            this.Name = "FormPartSrcChanged";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parti di origine modificate";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.stateBar.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
