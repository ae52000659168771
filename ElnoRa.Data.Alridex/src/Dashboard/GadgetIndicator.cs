/*
 * Shows indicators in a tree, each row pairing an indicator label with a value cell that holds its
 * percent text, an icon picked from the sign of its percent, and a tooltip. ShowIndicators clears
 * the tree, recreates one root legend node and passes each indicator to AddIndicatorNode, which
 * puts it under a named group child of the legend or directly under the legend. Previous and next
 * buttons sit on the tree, stay hidden until SetNavButtonsVisibility shows them, and their clicks
 * are re-raised as PreviousButtonClick and NextButtonClick. The tooltip component and the legend
 * node are recreated on demand after Clear disposes them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using NormeLin.Plm.Analysis.Gadget;
using System.ComponentModel;
using System.Drawing;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Base;

namespace ElnoRa.Data.Alridex.Dashboard
{
    /// <summary>  Indicator Control </summary>
    public class GadgetIndicator : ValvoNia.UI.SpUserControl {

        /// <summary>
        /// Style for indicator label nodes and for group nodes.
        /// </summary>
        private DevComponents.DotNetBar.ElementStyle indicatorStyle;
        
        /// <summary>
        /// Style for the value cell of each indicator row.
        /// </summary>
        private DevComponents.DotNetBar.ElementStyle valueStyle;
        
        private DevComponents.DotNetBar.ElementStyle legendStyle;
        
        /// <summary>
        /// Holds the tooltips of every value cell; created in InitializeStyles, disposed and nulled
        /// by Clear, then recreated by AddIndicatorNode on first use.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        
        /// <summary>
        /// Root node under which all indicator and group nodes go; null until EnsureLegendNode runs
        /// and again after Clear.
        /// </summary>
        private DevComponents.AdvTree.Node legendNode;
        
        /// <summary>
        /// Owns the image list, so disposing it in Dispose releases the images too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private ElnoRa.SpTreeView treeIndicators;
        
        private DevComponents.AdvTree.ColumnHeader chIndicator;
        
        private DevComponents.AdvTree.ColumnHeader chValue;
        
        private System.Windows.Forms.ImageList imageList;
        
        /// <summary>
        /// Design-time sample nodes placed in the tree by InitializeComponent.
        /// </summary>
        private DevComponents.AdvTree.Node nodeSample;
        
        private DevComponents.AdvTree.Cell cellSample;
        
        private DevComponents.DotNetBar.ElementStyle nodeStyle;
        
        private DevComponents.AdvTree.NodeConnector nodeConnector;
        
        private DevComponents.DotNetBar.ElementStyle headerStyle;
        
        private DevComponents.AdvTree.Node nodeGroup;
        
        private DevComponents.AdvTree.Node nodeSubGroup;
        
        private DevComponents.AdvTree.Node nodeSubItem;
        
        private DevComponents.DotNetBar.ButtonX btnPrevious;
        
        private DevComponents.DotNetBar.ButtonX btnNext;
        
        /// <summary>
        /// InitializeStyles must run second because it translates header texts and wires button
        /// handlers on controls that InitializeComponent creates.
        /// </summary>
        public GadgetIndicator() {
            this.InitializeComponent();
            this.InitializeStyles();
        }

        public event System.EventHandler NextButtonClick;
        
        public event System.EventHandler PreviousButtonClick;

        /// <summary>
        /// Gets or sets whether wait animation is displayed when inline editing requests data.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool EnableWaitAnim {
            // Delegates to the tree, so the value is whatever the tree last stored.
            get {
                return this.treeIndicators.EnableWaitAnim;
            }
            set {
                this.treeIndicators.EnableWaitAnim = value;
                // The navigation buttons are disabled while the wait animation is on and enabled
                // when it is turned off.
                this.btnPrevious.Enabled = !(value);
                this.btnNext.Enabled = !(value);
            }
        }

        private void InitializeStyles() {
            this.indicatorStyle = new DevComponents.DotNetBar.ElementStyle();
            this.valueStyle = new DevComponents.DotNetBar.ElementStyle();
            this.legendStyle = new DevComponents.DotNetBar.ElementStyle();
            this.indicatorStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.indicatorStyle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indicatorStyle.Name = "indicatorStyle";
            this.indicatorStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.valueStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.valueStyle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueStyle.Name = "valueStyle";
            this.valueStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.legendStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.legendStyle.BackColor = System.Drawing.Color.White;
            this.legendStyle.BackColor2 = System.Drawing.Color.FromArgb(228, 228, 240);
            this.legendStyle.BackColorGradientAngle = 90;
            this.legendStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.legendStyle.BorderBottomWidth = 1;
            this.legendStyle.BorderColor = System.Drawing.Color.DarkGray;
            this.legendStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.legendStyle.BorderLeftWidth = 1;
            this.legendStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.legendStyle.BorderRightWidth = 1;
            this.legendStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.legendStyle.BorderTopWidth = 1;
            this.legendStyle.CornerDiameter = 4;
            this.legendStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.legendStyle.Description = "Legend";
            this.legendStyle.Name = "legendStyle";
            this.legendStyle.TextColor = System.Drawing.Color.Black;
            this.legendStyle.Padding = 2;
            // The header texts set in InitializeComponent are used as keys for translation.
            this.chIndicator.Text = ValvoNia.Base.Traduction.TradWord(this.chIndicator.Text);
            this.chValue.Text = ValvoNia.Base.Traduction.TradWord(this.chValue.Text);
            this.btnPrevious.Click += new System.EventHandler(this.BtnPrevious_Click);
            this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // Both buttons start hidden; only SetNavButtonsVisibility shows them.
            this.btnNext.Visible = false;
            this.btnPrevious.Visible = false;
            // Created here so the control has a tooltip component before any indicator is added.
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
        }
        
        /// <summary>
        /// Creates and adds the legend node only when none exists, so repeated calls leave one
        /// legend in the tree.
        /// </summary>
        private void EnsureLegendNode() {
            if ((this.legendNode == null)) {
                this.legendNode = new DevComponents.AdvTree.Node();
                this.legendNode.NodesIndent = 50;
                this.legendNode.Style = this.legendStyle;
                this.treeIndicators.Nodes.Add(this.legendNode);
            }
        }
        
        private void BtnPrevious_Click(object sender, EventArgs e) {
            this.RaiseBtnPreviousClick();
        }
        
        private void BtnNext_Click(object sender, EventArgs e) {
            this.RaiseBtnNextClick();
        }
        
        /// <summary>
        /// Raises the NextButtonClick event.
        /// </summary>
        protected virtual void RaiseBtnNextClick() {
            // With no subscribers the click is ignored.
            if ((this.NextButtonClick != null)) {
                this.NextButtonClick(this, new System.EventArgs());
            }
        }
        
        /// <summary>
        /// Raises the PreviousButtonClick event.
        /// </summary>
        protected virtual void RaiseBtnPreviousClick() {
            if ((this.PreviousButtonClick != null)) {
                this.PreviousButtonClick(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Shows or hides both buttons together.
        /// </summary>
        public void SetNavButtonsVisibility(bool visible)
        {
            this.btnNext.Visible = visible;
            this.btnPrevious.Visible = visible;
            if (visible)
            {
                // The buttons are child controls of the tree, so bringing them to the front keeps
                // them on top of the tree's other children when shown.
                this.btnPrevious.BringToFront();
                this.btnNext.BringToFront();
            }
        }

        /// <summary>
        /// Disposes the tooltip component, every tree node and the legend node, leaving legendNode
        /// and superTooltip null; callers must go through EnsureLegendNode and AddIndicatorNode to
        /// rebuild them.
        /// </summary>
        public void Clear()
        {
            if (this.superTooltip != null)
            {
                this.superTooltip.Dispose();
                this.superTooltip = null;
            }

            this.treeIndicators.ClearAndDisposeAllNodes();
           
            if (this.legendNode != null)
            {
                this.legendNode.Dispose();
                this.legendNode = null;                
            }
            GC.Collect();
            GC.Collect();
        }

        /// <summary>
        /// A null list throws on Count; an empty list still leaves a visible, expanded legend with
        /// no children.
        /// </summary>
        public void ShowIndicators(List<Indicator> indicators)
        {        
            // Clear nulls legendNode, so EnsureLegendNode must follow before any indicator is
            // added.
            Clear();
            this.EnsureLegendNode();
            if (indicators.Count > 0)
            {                
                foreach (var indicator in indicators)
                    AddIndicatorNode(indicator);                
            }
            // Expanding after all indicators are added opens the new group nodes as well.
            legendNode.ExpandAll();
            if (!legendNode.Visible)
                legendNode.Visible = true;   
        }
        
        /// <summary>
        /// Requires legendNode to exist, since both the group lookup and the final add go through
        /// it; call EnsureLegendNode or ShowIndicators first.
        /// </summary>
        public void AddIndicatorNode(NormeLin.Plm.Analysis.Gadget.Indicator indicator) {
            DevComponents.AdvTree.Node groupNode = null;
            
            DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
            
            node.Style = this.indicatorStyle;
            node.Text = indicator.Label;
            
            // A blank or whitespace group puts the node directly under the legend at the end of
            // this method.
            if (!String.IsNullOrWhiteSpace(indicator.Group))
            {
                // Groups are matched by node name among the legend's direct children; only a
                // single match is reused, otherwise a new group node named after the group is
                // added.
                DevComponents.AdvTree.Node[] nodes = legendNode.Nodes.Find(indicator.Group, false);
                if (nodes.Length == 1)
                    groupNode = nodes[0];
                if (groupNode == null)
                {
                    groupNode = new DevComponents.AdvTree.Node(indicator.Group);
                    groupNode.Name = indicator.Group;
                    groupNode.NodesIndent = 20;
                    groupNode.Style = this.indicatorStyle;
                    legendNode.Nodes.Add(groupNode);
                }
                // The node joins its group here, so groupNode stays non-null and the final add is
                // skipped.
                groupNode.Nodes.Add(node);
            }

            
            ElnoRa.SpCell cell = new ElnoRa.SpCell();
            cell.ImageAlignment = DevComponents.AdvTree.eCellPartAlignment.NearCenter;
            double? percent = null;
            
            // The percent decides only the icon.
            percent = indicator.GetPercent();        
            // The cell text is the indicator's percent string, and the cell is rendered with text
            // markup enabled.
            cell.Text = indicator.GetPercentString();                 
            cell.StyleNormal = this.valueStyle;                   
            
            cell.TextMarkupEnabled = true;

            // The keys match the names given to the image list entries in InitializeComponent. For
            // example a percent of 12.5 shows thumbup.png, -3 shows thumbdown.png, and both 0 and
            // null show warning.png.
            if (percent != null)
            {
                if (percent > 0) cell.Images.ImageKey = "thumbup.png";
                else
                    if (percent < 0)
                        cell.Images.ImageKey = "thumbdown.png";
                    else
                        cell.Images.ImageKey = "warning.png";
            }
            else
                cell.Images.ImageKey = "warning.png";

            // Recreated here because Clear may have disposed it.
            if (this.superTooltip == null) this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            DevComponents.DotNetBar.SuperTooltipInfo tooltipInfo = new DevComponents.DotNetBar.SuperTooltipInfo();

            // The tooltip body comes from the indicator's GetTip with true passed.
            tooltipInfo.BodyText = indicator.GetTip(true);
            
            this.superTooltip.SetSuperTooltip(cell.CellSuperTooltipProvider, tooltipInfo);
            node.Cells.Add(cell);

            // Only ungrouped indicators are attached here, after their cell is in place.
            if (groupNode == null)
                this.legendNode.Nodes.Add(node);
        }
        
        /// <summary>
        /// Creates the legend node if needed, so the text can be set before or after
        /// ShowIndicators; the text is replaced on the next Clear.
        /// </summary>
        public void SetLegendText(string legend) {
            if ((this.legendNode == null)) {
                this.EnsureLegendNode();
            }
            if ((this.legendNode != null))
            {
                this.legendNode.Text = legend;
                this.legendNode.Expanded = true;
                if (!this.legendNode.Visible)
                    this.legendNode.Visible = true;
            }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The tooltip component is not in the components container, so it is disposed on its
            // own.
            if ((disposing == true)) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
                if ((this.superTooltip != null)) {
                    this.superTooltip.Dispose();
                    this.superTooltip = null;
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the tree with two columns sized 300 and 200, an image list with the thumbup.png,
        /// thumbdown.png and warning.png keys, design-time sample nodes, and the two 65 by 65
        /// buttons anchored left and right at y 108 inside the 526 by 280 tree with Ctrl+Left and
        /// Ctrl+Right shortcuts. BeginInit and SuspendLayout are paired with EndInit and
        /// ResumeLayout at the end, so layout runs once after all settings are made.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GadgetIndicator));
            this.treeIndicators = new ElnoRa.SpTreeView();
            this.chIndicator = new DevComponents.AdvTree.ColumnHeader();
            this.chValue = new DevComponents.AdvTree.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.nodeSample = new DevComponents.AdvTree.Node();
            this.cellSample = new DevComponents.AdvTree.Cell();
            this.headerStyle = new DevComponents.DotNetBar.ElementStyle();
            this.nodeStyle = new DevComponents.DotNetBar.ElementStyle();
            this.nodeGroup = new DevComponents.AdvTree.Node();
            this.nodeSubGroup = new DevComponents.AdvTree.Node();
            this.nodeSubItem = new DevComponents.AdvTree.Node();
            this.nodeConnector = new DevComponents.AdvTree.NodeConnector();
            this.btnPrevious = new DevComponents.DotNetBar.ButtonX();
            this.btnNext = new DevComponents.DotNetBar.ButtonX();
            this.treeIndicators.BeginInit();
            this.treeIndicators.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeIndicators
            // 
            this.treeIndicators.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeIndicators.AllowDrop = false;
            this.treeIndicators.AllowExternalDrop = false;
            this.treeIndicators.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.treeIndicators.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeIndicators.BackgroundStyle.Class = "";
            this.treeIndicators.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeIndicators.Columns.Add(this.chIndicator);
            this.treeIndicators.Columns.Add(this.chValue);
            this.treeIndicators.Controls.Add(this.btnNext);
            this.treeIndicators.Controls.Add(this.btnPrevious);
            this.treeIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeIndicators.EnableMassageOverlay = false;
            this.treeIndicators.EnableWaitAnim = false;
            this.treeIndicators.ExpandLineColor = System.Drawing.Color.Black;
            this.treeIndicators.ImageList = this.imageList;
            this.treeIndicators.LicenseKey = "<license-key>";
            this.treeIndicators.Location = new System.Drawing.Point(0, 0);
            this.treeIndicators.Menu = null;
            this.treeIndicators.MessageOverlay = "";
            this.treeIndicators.Name = "csa";
            this.treeIndicators.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeSample,
            this.nodeGroup});
            this.treeIndicators.NodesConnector = this.nodeConnector;
            this.treeIndicators.NodeStyle = this.nodeStyle;
            this.treeIndicators.PathSeparator = ";";
            this.treeIndicators.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.NodeMarker;
            this.treeIndicators.Size = new System.Drawing.Size(526, 280);
            this.treeIndicators.Styles.Add(this.nodeStyle);
            this.treeIndicators.Styles.Add(this.headerStyle);
            this.treeIndicators.SuspendExpandChanging = false;
            this.treeIndicators.TabIndex = 0;
            this.chIndicator.Name = "columnHeader1";
            this.chIndicator.Text = "Indicateurs";
            this.chIndicator.Width.Absolute = 300;
            this.chValue.Name = "chValue";
            this.chValue.Text = "Value";
            this.chValue.Width.Absolute = 200;
            // 
            // il1
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il1.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "thumbup.png");
            this.imageList.Images.SetKeyName(1, "thumbdown.png");
            this.imageList.Images.SetKeyName(2, "warning.png");
            // 
            // item15
            // 
            this.nodeSample.Cells.Add(this.cellSample);
            this.nodeSample.Name = "item15";
            this.nodeSample.Style = this.nodeStyle;
            this.nodeSample.Text = "Indicateur";
            // 
            // leafItem1
            // 
            this.cellSample.ImageAlignment = DevComponents.AdvTree.eCellPartAlignment.NearCenter;
            this.cellSample.Name = "leafItem1";
            this.cellSample.StyleMouseOver = null;
            this.cellSample.StyleNormal = this.headerStyle;
            this.cellSample.Text = "Valeur";
            // 
            // erformanceStyles
            // 
            this.headerStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.headerStyle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerStyle.Name = "erformanceStyles";
            // 
            // g
            // 
            this.nodeStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nodeStyle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeStyle.Name = "g";
            this.nodeStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // g2
            // 
            this.nodeGroup.Expanded = true;
            this.nodeGroup.Name = "g2";
            this.nodeGroup.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeSubGroup});
            this.nodeGroup.NodesIndent = 50;
            this.nodeGroup.Text = "Indicateurs supplémentaires";
            // 
            // g4
            // 
            this.nodeSubGroup.Expanded = true;
            this.nodeSubGroup.Name = "g4";
            this.nodeSubGroup.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeSubItem});
            this.nodeSubGroup.NodesIndent = 10;
            this.nodeSubGroup.Text = "Sous-groupe 1";
            // 
            // g5
            // 
            this.nodeSubItem.Name = "g5";
            // 
            // nodeConnector
            // 
            this.nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // btnPrevious
            // 
            this.btnPrevious.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.FadeEffect = false;
            this.btnPrevious.FocusCuesEnabled = false;
            this.btnPrevious.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.btnPrevious.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnPrevious.HoverImage")));
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.Location = new System.Drawing.Point(10, 108);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlLeft);
            this.btnPrevious.Size = new System.Drawing.Size(65, 65);
            this.btnPrevious.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnPrevious.TabIndex = 7;
            this.btnPrevious.Tooltip = "{}";
            // 
            // btnNext
            // 
            this.btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FadeEffect = false;
            this.btnNext.FocusCuesEnabled = false;
            this.btnNext.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.btnNext.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnNext.HoverImage")));
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Location = new System.Drawing.Point(451, 108);
            this.btnNext.Name = "btnNext";
            this.btnNext.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlRight);
            this.btnNext.Size = new System.Drawing.Size(65, 65);
            this.btnNext.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnNext.TabIndex = 8;
            this.btnNext.Tooltip = "{}";
            // 
            // GadgetIndicator
            // 
            this.Controls.Add(this.treeIndicators);
            this.Name = "GadgetIndicator";
            this.Size = new System.Drawing.Size(526, 280);
            this.treeIndicators.EndInit();
            this.treeIndicators.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
