/*
 * Builds a dialog whose panel stacks a hidden label, an upper column tree that fills the space, an
 * expandable splitter and a lower tree docked at the bottom. A status bar under the panel holds
 * OK, Cancel and a hidden Ignore button. Both trees share one image list, and a background worker
 * that reports progress and supports cancellation is created without handlers. Closing is turned
 * off once the form is shown.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FormAssociateMef : FormBase
    {

        private IContainer components;
        private Bar bar1;
        private PanelEx pnlMain;
        internal BackgroundWorker bgwProcess;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        protected internal ElnoRa.ErrorProvider errorProviderForm;
        internal ElnoRa.SpTreeView tvAssociateMef;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.ColumnHeader columnHeader4;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        internal LabelX lblName;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        internal ImageList ilNodes;
        internal ButtonItem btnIgnore;
        internal ElnoRa.SpTreeView tvAssociateMefErr;
        private DevComponents.AdvTree.ColumnHeader columnHeader5;
        private DevComponents.AdvTree.ColumnHeader columnHeader6;
        private DevComponents.AdvTree.ColumnHeader columnHeader7;
        private DevComponents.AdvTree.ColumnHeader columnHeader8;
        private NodeConnector nodeConnector2;
        private ElementStyle elementStyle2;
        internal ExpandableSplitter expandableSplitter1;

        public FormAssociateMef()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CloseEnabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // bar1 is disposed whatever the flag, then nulled so a second Dispose skips it.
            if(bar1 != null)
            {
                bar1.Dispose();
                bar1 = null;
            }
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }
                // Runs for both flag values, because only the inner if belongs to the outer one.
                base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs in reverse add order, so the label and lower tree dock before the splitter
        /// and the filling tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormAssociateMef));
            this.bar1 = new Bar();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.btnIgnore = new ButtonItem();
            this.pnlMain = new PanelEx();
            this.tvAssociateMef = new SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.ilNodes = new ImageList(this.components);
            this.nodeConnector1 = new NodeConnector();
            this.elementStyle1 = new ElementStyle();
            this.expandableSplitter1 = new ExpandableSplitter();
            this.tvAssociateMefErr = new SpTreeView();
            this.columnHeader5 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader6 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader7 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader8 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector2 = new NodeConnector();
            this.elementStyle2 = new ElementStyle();
            this.lblName = new LabelX();
            this.bgwProcess = new BackgroundWorker();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            ((ISupportInitialize)this.bar1).BeginInit();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)this.tvAssociateMef).BeginInit();
            ((ISupportInitialize)this.tvAssociateMefErr).BeginInit();
            ((ISupportInitialize)this.errorProviderForm).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = aps.aicm(243005);
            this.bar1.AccessibleName = aps.aicm(242953);
            this.bar1.AccessibleRole = AccessibleRole.ToolBar;
            this.bar1.AntiAlias = true;
            this.bar1.BarType = eBarType.StatusBar;
            this.bar1.Dock = DockStyle.Bottom;
            this.bar1.Font = new Font(aps.aicm(242996), 9f);
            this.bar1.Items.AddRange(new BaseItem[]
            {
                this.btnOk,
                this.btnCancel,
                this.btnIgnore
            });
            this.bar1.Location = new Point(0, 505);
            this.bar1.Name = aps.aicm(242953);
            this.bar1.RoundCorners = false;
            this.bar1.Size = new Size(776, 42);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = aps.aicm(242953);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(241940));
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = aps.aicm(242072);
            this.btnOk.Text = aps.aicm(245262);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(245350));
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = aps.aicm(245422);
            this.btnCancel.Text = aps.aicm(245386);
            // 
            // btnIgnore
            // 
            this.btnIgnore.BeginGroup = true;
            this.btnIgnore.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnIgnore.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(242025));
            this.btnIgnore.ItemAlignment = eItemAlignment.Far;
            this.btnIgnore.Name = aps.aicm(242040);
            this.btnIgnore.Text = aps.aicm(241994);
            this.btnIgnore.Visible = false;
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.tvAssociateMef);
            this.pnlMain.Controls.Add(this.expandableSplitter1);
            this.pnlMain.Controls.Add(this.tvAssociateMefErr);
            this.pnlMain.Controls.Add(this.lblName);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = aps.aicm(243051);
            this.pnlMain.Size = new Size(776, 505);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // 
            // tvAssociateMef
            // 
            this.tvAssociateMef.AllowDrop = true;
            this.tvAssociateMef.BackColor = SystemColors.Window;
            this.tvAssociateMef.BackgroundStyle.Class = aps.aicm(242982);
            this.tvAssociateMef.BackgroundStyle.CornerType = eCornerType.Square;
            this.tvAssociateMef.Columns.Add(this.columnHeader1);
            this.tvAssociateMef.Columns.Add(this.columnHeader2);
            this.tvAssociateMef.Columns.Add(this.columnHeader3);
            this.tvAssociateMef.Columns.Add(this.columnHeader4);
            this.tvAssociateMef.Dock = DockStyle.Fill;
            this.tvAssociateMef.DragDropEnabled = false;
            this.tvAssociateMef.DragDropNodeCopyEnabled = false;
            this.tvAssociateMef.EnableMassageOverlay = false;
            this.tvAssociateMef.EnableWaitAnim = false;
            this.tvAssociateMef.ExpandWidth = 15;
            this.tvAssociateMef.ImageList = this.ilNodes;
            this.tvAssociateMef.LicenseKey = aps.aicm(242702);
            this.tvAssociateMef.Location = new Point(0, 23);
            this.tvAssociateMef.MessageOverlay = "";
            this.tvAssociateMef.Name = aps.aicm(243322);
            this.tvAssociateMef.NodesConnector = this.nodeConnector1;
            this.tvAssociateMef.NodeStyle = this.elementStyle1;
            this.tvAssociateMef.PathSeparator = aps.aicm(243376);
            this.tvAssociateMef.Size = new Size(776, 302);
            this.tvAssociateMef.Styles.Add(this.elementStyle1);
            this.tvAssociateMef.SuspendExpandChanging = false;
            this.tvAssociateMef.TabIndex = 1;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = aps.aicm(243378);
            this.columnHeader1.SortingEnabled = false;
            this.columnHeader1.Text = aps.aicm(242390);
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = aps.aicm(241970);
            this.columnHeader2.SortingEnabled = false;
            this.columnHeader2.Text = aps.aicm(242853);
            this.columnHeader2.Width.Absolute = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = aps.aicm(241925);
            this.columnHeader3.SortingEnabled = false;
            this.columnHeader3.Text = aps.aicm(242425);
            this.columnHeader3.Width.Absolute = 140;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = aps.aicm(243064);
            this.columnHeader4.SortingEnabled = false;
            this.columnHeader4.Text = aps.aicm(243030);
            this.columnHeader4.Width.Absolute = 290;
            // 
            // ilNodes
            // 
            this.ilNodes.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(aps.aicm(243086));
            this.ilNodes.TransparentColor = Color.Transparent;
            this.ilNodes.Images.SetKeyName(0, aps.aicm(243170));
            this.ilNodes.Images.SetKeyName(1, aps.aicm(243175));
            this.ilNodes.Images.SetKeyName(2, aps.aicm(243184));
            this.ilNodes.Images.SetKeyName(3, aps.aicm(243188));
            this.ilNodes.Images.SetKeyName(4, aps.aicm(243138));
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = eCornerType.Square;
            this.elementStyle1.Name = aps.aicm(242688);
            this.elementStyle1.TextColor = SystemColors.ControlText;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.expandableSplitter1.Cursor = Cursors.HSplit;
            this.expandableSplitter1.Dock = DockStyle.Bottom;
            this.expandableSplitter1.ExpandableControl = this.tvAssociateMefErr;
            this.expandableSplitter1.ExpandFillColor = Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = Color.FromArgb(227, 239, 255);
            this.expandableSplitter1.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = Color.FromArgb(252, 151, 61);
            this.expandableSplitter1.HotBackColor2 = Color.FromArgb(255, 184, 94);
            this.expandableSplitter1.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = Color.FromArgb(227, 239, 255);
            this.expandableSplitter1.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new Point(0, 325);
            this.expandableSplitter1.MinExtra = 0;
            this.expandableSplitter1.MinSize = 100;
            this.expandableSplitter1.Name = aps.aicm(243388);
            this.expandableSplitter1.Size = new Size(776, 6);
            this.expandableSplitter1.Style = eSplitterStyle.Office2007;
            this.expandableSplitter1.TabIndex = 2;
            this.expandableSplitter1.TabStop = false;
            // 
            // tvAssociateMefErr
            // 
            this.tvAssociateMefErr.AllowDrop = true;
            this.tvAssociateMefErr.BackColor = SystemColors.Window;
            this.tvAssociateMefErr.BackgroundStyle.Class = aps.aicm(242982);
            this.tvAssociateMefErr.BackgroundStyle.CornerType = eCornerType.Square;
            this.tvAssociateMefErr.Columns.Add(this.columnHeader5);
            this.tvAssociateMefErr.Columns.Add(this.columnHeader6);
            this.tvAssociateMefErr.Columns.Add(this.columnHeader7);
            this.tvAssociateMefErr.Columns.Add(this.columnHeader8);
            this.tvAssociateMefErr.Dock = DockStyle.Bottom;
            this.tvAssociateMefErr.DragDropEnabled = false;
            this.tvAssociateMefErr.DragDropNodeCopyEnabled = false;
            this.tvAssociateMefErr.EnableMassageOverlay = false;
            this.tvAssociateMefErr.EnableWaitAnim = false;
            this.tvAssociateMefErr.ExpandWidth = 15;
            this.tvAssociateMefErr.ImageList = this.ilNodes;
            this.tvAssociateMefErr.LicenseKey = aps.aicm(242702);
            this.tvAssociateMefErr.Location = new Point(0, 331);
            this.tvAssociateMefErr.MessageOverlay = "";
            this.tvAssociateMefErr.Name = aps.aicm(242002);
            this.tvAssociateMefErr.NodesConnector = this.nodeConnector2;
            this.tvAssociateMefErr.NodeStyle = this.elementStyle2;
            this.tvAssociateMefErr.PathSeparator = aps.aicm(243376);
            this.tvAssociateMefErr.Size = new Size(776, 174);
            this.tvAssociateMefErr.Styles.Add(this.elementStyle2);
            this.tvAssociateMefErr.SuspendExpandChanging = false;
            this.tvAssociateMefErr.TabIndex = 3;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Name = aps.aicm(242109);
            this.columnHeader5.SortingEnabled = false;
            this.columnHeader5.Text = aps.aicm(242390);
            this.columnHeader5.Width.Absolute = 150;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Name = aps.aicm(242815);
            this.columnHeader6.SortingEnabled = false;
            this.columnHeader6.Text = aps.aicm(242853);
            this.columnHeader6.Width.Absolute = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Name = aps.aicm(242406);
            this.columnHeader7.SortingEnabled = false;
            this.columnHeader7.Text = aps.aicm(242425);
            this.columnHeader7.Width.Absolute = 140;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Name = aps.aicm(242431);
            this.columnHeader8.SortingEnabled = false;
            this.columnHeader8.Text = aps.aicm(242958);
            this.columnHeader8.Width.Absolute = 290;
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = eCornerType.Square;
            this.elementStyle2.Name = aps.aicm(242965);
            this.elementStyle2.TextColor = SystemColors.ControlText;
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblName.Dock = DockStyle.Top;
            this.lblName.Location = new Point(0, 0);
            this.lblName.Name = aps.aicm(243043);
            this.lblName.PaddingLeft = 5;
            this.lblName.Size = new Size(776, 23);
            this.lblName.TabIndex = 0;
            this.lblName.Visible = false;
            // 
            // bgwProcess
            // 
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.WorkerSupportsCancellation = true;
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // FormAssociateMef
            // 
            this.ClientSize = new Size(776, 547);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.HelpId = 172;
            this.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(243344));
            this.Name = aps.aicm(243357);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = aps.aicm(243401);
            ((ISupportInitialize)this.bar1).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)this.tvAssociateMef).EndInit();
            ((ISupportInitialize)this.tvAssociateMefErr).EndInit();
            ((ISupportInitialize)this.errorProviderForm).EndInit();
            this.ResumeLayout(false);
        }
    }
}
