/*
 * Builds a dialog, derived from FormDialog, that shows a tab strip above a multi-column tree. The
 * constructor runs InitializeComponent, which creates every control, docks the strip and the tree
 * inside the inherited pnlMain, and sets up three tab-strip entries, six tree columns and one
 * preset node with five cells. Layout and component initialization are suspended before any
 * property is set and resumed only at the end, so the controls are laid out once with their final
 * values. Dispose releases the components container, which owns the shared image list.
 * InitializeComponent attaches no event handlers.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    using Strings = dv;
    // The tree's columns (AdvTree), not the list view's.
    using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

    /// <summary>
    /// The text of the controls comes from Strings.ceo lookups keyed by number, so changing a
    /// caption means changing the key passed, not a literal.
    /// </summary>
    public class FormAskAssemblyGuid : FormDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Internal rather than private, so other code in this assembly can reach the tab strip and
        /// the tree directly.
        /// </summary>
        internal SuperTabStrip superTabStrip1;
        private SuperTabItem superTabItem1;
        private SuperTabItem superTabItem2;
        internal AdvTree advTree1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader6;
        /// <summary>
        /// The only node placed in the tree by InitializeComponent.
        /// </summary>
        private Node node1;
        private Cell cell5;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private LabelItem labelItem1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        /// <summary>
        /// One image list serves both the tab strip and the tree, so image indexes mean the same
        /// picture in both.
        /// </summary>
        private ImageList imageList1;
        private Cell cell1;
        private Cell cell2;
        private Cell cell3;
        private Cell cell4;

        /// <summary>
        /// Every control field is null until InitializeComponent runs, so it must be the first
        /// thing the constructor does.
        /// </summary>
        public FormAskAssemblyGuid ()
        {
            this.InitializeComponent();
        }

        protected override void Dispose (bool disposing)
        {
            // Only the managed components are released here, and only when disposing is true. The
            // null check covers a form whose initialization never created the container.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent ()
        {
            // The container is created first so that imageList1 at the next lines can register
            // with it, and that is what lets Dispose free the image list.
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAskAssemblyGuid));
            this.superTabStrip1 = new SuperTabStrip();
            this.imageList1 = new ImageList(this.components);
            this.labelItem1 = new LabelItem();
            this.superTabItem1 = new SuperTabItem();
            this.superTabItem2 = new SuperTabItem();
            this.advTree1 = new AdvTree();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.node1 = new Node();
            this.cell1 = new Cell();
            this.cell2 = new Cell();
            this.cell3 = new Cell();
            this.cell4 = new Cell();
            this.cell5 = new Cell();
            this.nodeConnector1 = new NodeConnector();
            this.elementStyle1 = new ElementStyle();
            // pnlMain is inherited from FormDialog.
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)this.superTabStrip1).BeginInit();
            ((ISupportInitialize)this.advTree1).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.advTree1);
            // The strip is added after the tree on purpose. WinForms docks the last-added control
            // first, so the Top strip claims its band and the Fill tree takes what is left.
            // Swapping the order would let the tree cover the whole panel.
            this.pnlMain.Controls.Add(this.superTabStrip1);
            // Worked sizes: the panel is 956 by 340 with 20 pixels of padding left, right and
            // bottom. That leaves 956 - 40 = 916 in width, which is why both children are 916
            // wide. The tree's height is 340 - 20 - 31 (the strip) = 289.
            this.pnlMain.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.pnlMain.Size = new System.Drawing.Size(956, 340);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // superTabStrip1
            // 
            this.superTabStrip1.AutoSelectAttachedControl = false;
            this.superTabStrip1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.superTabStrip1.BackgroundStyle.CornerType = eCornerType.Square;
            this.superTabStrip1.ContainerControlProcessDialogKey = true;
            this.superTabStrip1.ControlBox.CloseBox.Name = "";
            this.superTabStrip1.ControlBox.MenuBox.Name = "";
            this.superTabStrip1.ControlBox.Name = "";
            // The menu and close boxes are placed in the strip's control box in this order.
            this.superTabStrip1.ControlBox.SubItems.AddRange(new BaseItem[2]
            {
                this.superTabStrip1.ControlBox.MenuBox,
                this.superTabStrip1.ControlBox.CloseBox
            });
            this.superTabStrip1.Dock = DockStyle.Top;
            this.superTabStrip1.ForeColor = System.Drawing.Color.Black;
            this.superTabStrip1.ImageList = this.imageList1;
            // Both image properties point at the same list, so the tabs' ImageIndex values resolve
            // against imageList1.
            this.superTabStrip1.Images = this.imageList1;
            this.superTabStrip1.Location = new System.Drawing.Point(20, 0);
            this.superTabStrip1.Name = Strings.ceo(43807);
            this.superTabStrip1.ReorderTabsEnabled = false;
            this.superTabStrip1.SelectedTabFont = new System.Drawing.Font(Strings.ceo(43934), 12f, System.Drawing.FontStyle.Bold);
            // -1 means no tab is selected when the dialog first opens.
            this.superTabStrip1.SelectedTabIndex = -1;
            this.superTabStrip1.Size = new System.Drawing.Size(916, 31);
            this.superTabStrip1.TabCloseButtonHot = null;
            this.superTabStrip1.TabFont = new System.Drawing.Font(Strings.ceo(43934), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.superTabStrip1.TabIndex = 0;
            // The label is placed first in the strip, ahead of the two tab items.
            this.superTabStrip1.Tabs.AddRange(new BaseItem[3]
            {
                this.labelItem1,
                this.superTabItem1,
                this.superTabItem2
            });
            this.superTabStrip1.Text = Strings.ceo(43807);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject(Strings.ceo(43819));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, Strings.ceo(44027));
            this.imageList1.Images.SetKeyName(1, Strings.ceo(43788));
            // 
            // labelItem1
            // 
            this.labelItem1.Name = Strings.ceo(43839);
            this.labelItem1.Text = Strings.ceo(44130);
            // 
            // superTabItem1
            // 
            this.superTabItem1.GlobalItem = false;
            // Index 1 is the second image of imageList1, the one keyed at the second SetKeyName
            // call. Both tab items use it.
            this.superTabItem1.ImageIndex = 1;
            this.superTabItem1.Name = Strings.ceo(44116);
            this.superTabItem1.Text = Strings.ceo(44104);
            // 
            // superTabItem2
            // 
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.ImageIndex = 1;
            this.superTabItem2.Name = Strings.ceo(43670);
            this.superTabItem2.Text = Strings.ceo(43652);
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = AccessibleRole.Outline;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = Strings.ceo(43659);
            this.advTree1.BackgroundStyle.CornerType = eCornerType.Square;
            // Columns appear in the order they are added. Their widths, 200 + 120 + 120 + 80 + 80
            // + 250 = 850 pixels, fit inside the 916-pixel-wide tree with slack to spare.
            this.advTree1.Columns.Add(this.columnHeader1);
            this.advTree1.Columns.Add(this.columnHeader2);
            this.advTree1.Columns.Add(this.columnHeader3);
            this.advTree1.Columns.Add(this.columnHeader4);
            this.advTree1.Columns.Add(this.columnHeader5);
            this.advTree1.Columns.Add(this.columnHeader6);
            this.advTree1.Dock = DockStyle.Fill;
            this.advTree1.DragDropEnabled = false;
            // No width is reserved for expand buttons. The one node has no children to expand.
            this.advTree1.ExpandWidth = 0;
            this.advTree1.ImageList = this.imageList1;
            this.advTree1.LicenseKey = Strings.ceo(43030);
            this.advTree1.Location = new System.Drawing.Point(20, 31);
            this.advTree1.MultiNodeDragDropAllowed = false;
            this.advTree1.Name = Strings.ceo(43235);
            // The tree starts with exactly one top-level node and no child nodes.
            this.advTree1.Nodes.AddRange(new Node[1]
            {
                this.node1
            });
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            // The separator is used when the tree builds a node's full path from the texts along
            // its chain of parents.
            this.advTree1.PathSeparator = Strings.ceo(44087);
            this.advTree1.Size = new System.Drawing.Size(916, 289);
            // The same style object is both the default node style and a registered style of the
            // tree, so editing it affects every node that uses the default.
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 0;
            this.advTree1.Text = Strings.ceo(43235);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = Strings.ceo(43893);
            this.columnHeader1.Text = Strings.ceo(43902);
            this.columnHeader1.Width.Absolute = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = Strings.ceo(43876);
            this.columnHeader2.Text = Strings.ceo(43858);
            this.columnHeader2.Width.Absolute = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = Strings.ceo(43867);
            this.columnHeader3.Text = Strings.ceo(43719);
            this.columnHeader3.Width.Absolute = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = Strings.ceo(43724);
            this.columnHeader4.Text = Strings.ceo(43707);
            this.columnHeader4.Width.Absolute = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Name = Strings.ceo(43682);
            this.columnHeader5.Text = Strings.ceo(43694);
            this.columnHeader5.Width.Absolute = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Name = Strings.ceo(43769);
            this.columnHeader6.Text = Strings.ceo(43774);
            this.columnHeader6.Width.Absolute = 250;
            // 
            // node1
            // 
            this.node1.Cells.Add(this.cell1);
            this.node1.Cells.Add(this.cell2);
            this.node1.Cells.Add(this.cell3);
            this.node1.Cells.Add(this.cell4);
            this.node1.Cells.Add(this.cell5);
            // The node starts expanded.
            this.node1.Expanded = true;
            this.node1.Name = Strings.ceo(44149);
            this.node1.Text = Strings.ceo(44155);
            // 
            // cell1
            // 
            this.cell1.Name = Strings.ceo(44156);
            this.cell1.StyleMouseOver = null;
            this.cell1.Text = Strings.ceo(43991);
            // 
            // cell2
            // 
            this.cell2.Name = Strings.ceo(43941);
            this.cell2.StyleMouseOver = null;
            this.cell2.Text = Strings.ceo(43947);
            // 
            // cell3
            // 
            this.cell3.Name = Strings.ceo(43920);
            this.cell3.StyleMouseOver = null;
            this.cell3.Text = Strings.ceo(43926);
            // 
            // cell4
            // 
            this.cell4.Name = Strings.ceo(43848);
            // Unlike the other cells, cell4 is given no Text, so its column starts blank.
            this.cell4.StyleMouseOver = null;
            // 
            // cell5
            // 
            this.cell5.EditorType = (eCellEditorType)7;
            this.cell5.Name = Strings.ceo(43854);
            this.cell5.StyleMouseOver = null;
            this.cell5.Text = Strings.ceo(43828);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = eCornerType.Square;
            this.elementStyle1.Name = Strings.ceo(43749);
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // FormAskAssemblyGuid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = Strings.ceo(43731);
            this.Size = new System.Drawing.Size(960, 543);
            // Title belongs to FormDialog and is separate from the form's Name.
            this.Title = Strings.ceo(44072);
            // Resumes happen in the reverse order of the suspends, innermost first. Passing false
            // skips forcing an immediate layout pass at each step.
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)this.superTabStrip1).EndInit();
            ((ISupportInitialize)this.advTree1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
