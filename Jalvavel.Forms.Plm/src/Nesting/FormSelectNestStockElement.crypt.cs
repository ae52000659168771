/*
 * Builds a dialog with a bottom status bar holding two right-aligned buttons and a panel that
 * fills the rest with a fifteen-column tree grid. The grid is preloaded with two expanded nodes of
 * four cells each. The buttons, the tree and the width and lock columns are internal, so other
 * code in the assembly can fill and read them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace Jalvavel.Forms.Plm.Nesting
{
	public sealed class FormSelectNestStockElement : SpOffice2007Form
	{
		public FormSelectNestStockElement()
		{
			// Creates every control, so no field may be used before this call.
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended until all properties are set. The Fill panel is added before the
		/// Bottom bar, so it takes only the space the bar leaves.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormSelectNestStockElement));
			this.bar1 = new Bar();
			this.btnOk = new ButtonItem();
			this.btnCancel = new ButtonItem();
			this.panelEx1 = new PanelEx();
			this.tvSelect = new SpTreeView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader5 = new ColumnHeader();
			this.widthColumn = new ColumnHeader();
			this.quantityColumn = new ColumnHeader();
			this.columnHeader6 = new ColumnHeader();
			this.columnHeader7 = new ColumnHeader();
			this.columnHeader8 = new ColumnHeader();
			this.columnHeader9 = new ColumnHeader();
			this.columnHeader10 = new ColumnHeader();
			this.columnHeader11 = new ColumnHeader();
			this.columnHeader12 = new ColumnHeader();
			this.imageList1 = new ImageList(this.components);
			this.node1 = new Node();
			this.cell1 = new Cell();
			this.cell2 = new Cell();
			this.cell3 = new Cell();
			this.cell4 = new Cell();
			this.node2 = new Node();
			this.cell5 = new Cell();
			this.cell6 = new Cell();
			this.cell7 = new Cell();
			this.cell8 = new Cell();
			this.nodeConnector1 = new NodeConnector();
			this.elementStyle1 = new ElementStyle();
			this.lockColumn = new ColumnHeader();
			((ISupportInitialize)this.bar1).BeginInit();
			this.panelEx1.SuspendLayout();
			((ISupportInitialize)this.tvSelect).BeginInit();
			base.SuspendLayout();
			this.bar1.AntiAlias = true;
			this.bar1.BarType = eBarType.StatusBar;
			this.bar1.Dock = DockStyle.Bottom;
			this.bar1.Font = new Font(aps.aicm(360821), 9f);
			this.bar1.IsMaximized = false;
			this.bar1.Items.AddRange(new BaseItem[]
			{
				this.btnOk,
				this.btnCancel
			});
			this.bar1.Location = new Point(0, 173);
			this.bar1.Name = aps.aicm(360830);
			this.bar1.Size = new Size(657, 44);
			this.bar1.Stretch = true;
			this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 0;
			this.bar1.TabStop = false;
			this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnOk.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(391266));
			this.btnOk.ItemAlignment = eItemAlignment.Far;
			this.btnOk.Name = aps.aicm(391277);
			this.btnOk.Text = aps.aicm(391234);
			this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(391237));
			this.btnCancel.ItemAlignment = eItemAlignment.Far;
			this.btnCancel.Name = aps.aicm(361595);
			this.btnCancel.Text = aps.aicm(360928);
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tvSelect);
			this.panelEx1.DisabledBackColor = Color.Empty;
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = aps.aicm(360936);
			this.panelEx1.Size = new Size(657, 173);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 1;
			this.tvSelect.AccessibleRole = AccessibleRole.Outline;
			this.tvSelect.BackgroundStyle.BackColor = SystemColors.Window;
			this.tvSelect.BackgroundStyle.BackColor2 = SystemColors.Window;
			this.tvSelect.BackgroundStyle.Class = aps.aicm(387476);
			this.tvSelect.BackgroundStyle.CornerType = eCornerType.Square;
			this.tvSelect.Columns.Add(this.columnHeader1);
			this.tvSelect.Columns.Add(this.lockColumn);
			this.tvSelect.Columns.Add(this.columnHeader2);
			this.tvSelect.Columns.Add(this.columnHeader4);
			this.tvSelect.Columns.Add(this.columnHeader3);
			this.tvSelect.Columns.Add(this.columnHeader5);
			this.tvSelect.Columns.Add(this.widthColumn);
			this.tvSelect.Columns.Add(this.quantityColumn);
			this.tvSelect.Columns.Add(this.columnHeader6);
			this.tvSelect.Columns.Add(this.columnHeader7);
			this.tvSelect.Columns.Add(this.columnHeader8);
			this.tvSelect.Columns.Add(this.columnHeader9);
			this.tvSelect.Columns.Add(this.columnHeader10);
			this.tvSelect.Columns.Add(this.columnHeader11);
			this.tvSelect.Columns.Add(this.columnHeader12);
			this.tvSelect.Dock = DockStyle.Fill;
			this.tvSelect.DoubleClickTogglesNode = false;
			this.tvSelect.DragDropEnabled = false;
			this.tvSelect.DragDropNodeCopyEnabled = false;
			this.tvSelect.EnableMassageOverlay = false;
			this.tvSelect.EnableWaitAnim = false;
			this.tvSelect.ExpandLineColor = Color.Black;
			this.tvSelect.ExpandNodeOnDoubleClick = true;
			this.tvSelect.ExpandWidth = 0;
			this.tvSelect.GridLinesColor = Color.FromArgb(224, 224, 224);
			this.tvSelect.GridRowLines = true;
			this.tvSelect.ImageList = this.imageList1;
			this.tvSelect.KeyboardSearchEnabled = false;
			this.tvSelect.LicenseKey = aps.aicm(361541);
			this.tvSelect.Location = new Point(0, 0);
			this.tvSelect.Menu = null;
			this.tvSelect.MessageOverlay = "";
			this.tvSelect.Name = aps.aicm(387577);
			this.tvSelect.Nodes.AddRange(new Node[]
			{
				this.node1,
				this.node2
			});
			this.tvSelect.NodesConnector = this.nodeConnector1;
			this.tvSelect.NodeStyle = this.elementStyle1;
			this.tvSelect.PathSeparator = aps.aicm(387522);
			this.tvSelect.Size = new Size(657, 173);
			this.tvSelect.Styles.Add(this.elementStyle1);
			this.tvSelect.SuspendExpandChanging = false;
			this.tvSelect.TabIndex = 0;
			this.tvSelect.UnfocusedSelectedNodeTextcolor = null;
			this.columnHeader1.MinimumWidth = 27;
			this.columnHeader1.Name = aps.aicm(361076);
			this.columnHeader1.Width.Absolute = 27;
			this.columnHeader2.Name = aps.aicm(361024);
			this.columnHeader2.Text = aps.aicm(361038);
			this.columnHeader2.Width.Absolute = 100;
			this.columnHeader4.Name = aps.aicm(361045);
			this.columnHeader4.Text = aps.aicm(361648);
			this.columnHeader4.Width.Absolute = 100;
			this.columnHeader3.Name = aps.aicm(361605);
			this.columnHeader3.Text = aps.aicm(361628);
			this.columnHeader3.Width.Absolute = 100;
			this.columnHeader5.Name = aps.aicm(361703);
			this.columnHeader5.Text = aps.aicm(361716);
			this.columnHeader5.Width.Absolute = 100;
			this.widthColumn.Name = aps.aicm(361675);
			this.widthColumn.Text = aps.aicm(361687);
			this.widthColumn.Width.Absolute = 100;
			this.quantityColumn.Name = aps.aicm(360776);
			this.quantityColumn.Text = aps.aicm(360791);
			this.quantityColumn.Width.Absolute = 100;
			this.columnHeader6.Name = aps.aicm(360864);
			this.columnHeader6.Text = aps.aicm(360883);
			this.columnHeader6.Width.Absolute = 100;
			this.columnHeader7.Name = aps.aicm(360837);
			this.columnHeader7.Text = aps.aicm(360847);
			this.columnHeader7.Width.Absolute = 150;
			this.columnHeader8.Name = aps.aicm(361695);
			this.columnHeader8.Text = aps.aicm(361341);
			this.columnHeader8.Width.Absolute = 150;
			this.columnHeader9.Name = aps.aicm(361308);
			this.columnHeader9.Text = aps.aicm(361353);
			this.columnHeader9.Width.Absolute = 150;
			this.columnHeader10.Name = aps.aicm(361367);
			this.columnHeader10.Text = aps.aicm(361457);
			this.columnHeader10.Width.Absolute = 150;
			this.columnHeader11.Name = aps.aicm(361471);
			this.columnHeader11.Text = aps.aicm(361124);
			this.columnHeader11.Width.Absolute = 150;
			this.columnHeader12.Name = aps.aicm(361210);
			this.columnHeader12.Text = aps.aicm(361166);
			this.columnHeader12.Width.Absolute = 150;
			this.imageList1.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(aps.aicm(361180));
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, aps.aicm(360752));
			this.imageList1.Images.SetKeyName(1, aps.aicm(360718));
			this.imageList1.Images.SetKeyName(2, aps.aicm(360803));
			this.imageList1.Images.SetKeyName(3, aps.aicm(361418));
			this.imageList1.Images.SetKeyName(4, aps.aicm(360993));
			this.imageList1.Images.SetKeyName(5, aps.aicm(361021));
			this.imageList1.Images.SetKeyName(6, aps.aicm(360982));
			this.node1.Cells.Add(this.cell1);
			this.node1.Cells.Add(this.cell2);
			this.node1.Cells.Add(this.cell3);
			this.node1.Cells.Add(this.cell4);
			this.node1.Expanded = true;
			this.node1.ImageIndex = 6;
			this.node1.Name = aps.aicm(387120);
			this.cell1.Name = aps.aicm(393062);
			this.cell1.StyleMouseOver = null;
			this.cell2.Name = aps.aicm(393084);
			this.cell2.StyleMouseOver = null;
			this.cell3.Name = aps.aicm(392346);
			this.cell3.StyleMouseOver = null;
			this.cell4.Name = aps.aicm(392434);
			this.cell4.StyleMouseOver = null;
			this.node2.Cells.Add(this.cell5);
			this.node2.Cells.Add(this.cell6);
			this.node2.Cells.Add(this.cell7);
			this.node2.Cells.Add(this.cell8);
			this.node2.Expanded = true;
			this.node2.ImageIndex = 2;
			this.node2.Name = aps.aicm(363977);
			this.cell5.Name = aps.aicm(363557);
			this.cell5.StyleMouseOver = null;
			this.cell6.Name = aps.aicm(363563);
			this.cell6.StyleMouseOver = null;
			this.cell7.Name = aps.aicm(360949);
			this.cell7.StyleMouseOver = null;
			this.cell8.Name = aps.aicm(360901);
			this.cell8.StyleMouseOver = null;
			this.nodeConnector1.LineColor = SystemColors.ControlText;
			this.elementStyle1.CornerType = eCornerType.Square;
			this.elementStyle1.Name = aps.aicm(360662);
			this.elementStyle1.TextColor = SystemColors.ControlText;
			this.lockColumn.MinimumWidth = 20;
			this.lockColumn.Name = aps.aicm(363853);
			this.lockColumn.Width.Absolute = 20;
			this.ClientSize = new Size(657, 217);
			base.Controls.Add(this.panelEx1);
			base.Controls.Add(this.bar1);
			this.DoubleBuffered = true;
			base.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(387524));
			base.KeyPreview = true;
			base.Name = aps.aicm(387535);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = aps.aicm(387114);
			((ISupportInitialize)this.bar1).EndInit();
			this.panelEx1.ResumeLayout(false);
			((ISupportInitialize)this.tvSelect).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Owns the image list and is disposed by Dispose.
		/// </summary>
		private IContainer components;

		private Bar bar1;

		internal ButtonItem btnOk;

		internal ButtonItem btnCancel;

		private PanelEx panelEx1;

		internal SpTreeView tvSelect;

		private NodeConnector nodeConnector1;

		private ElementStyle elementStyle1;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private ColumnHeader columnHeader5;

		private ImageList imageList1;

		private Node node1;

		private Cell cell1;

		private Cell cell2;

		private Cell cell3;

		private Node node2;

		private Cell cell4;

		private Cell cell5;

		private Cell cell6;

		private Cell cell7;

		private Cell cell8;

		private ColumnHeader quantityColumn;

		private ColumnHeader columnHeader6;

		private ColumnHeader columnHeader7;

		private ColumnHeader columnHeader8;

		private ColumnHeader columnHeader9;

		private ColumnHeader columnHeader10;

		private ColumnHeader columnHeader11;

		private ColumnHeader columnHeader12;

		internal ColumnHeader widthColumn;

		internal ColumnHeader lockColumn;
	}
}
