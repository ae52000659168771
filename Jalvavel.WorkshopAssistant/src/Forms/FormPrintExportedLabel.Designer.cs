namespace Jalvavel.WorkshopAssistant.Forms
{
	public class FormPrintExportedLabel : FormPrintLabel
	{
		private System.ComponentModel.IContainer components;
		internal DevComponents.DotNetBar.LabelX lblPartList;
		internal DevComponents.AdvTree.AdvTree tvProcessingBarList;
		private DevComponents.AdvTree.ColumnHeader columnHeader2;
		private DevComponents.AdvTree.ColumnHeader columnHeader3;
		private DevComponents.AdvTree.ColumnHeader columnHeader4;
		private DevComponents.AdvTree.Node node1;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.ElementStyle elementStyle2;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.DotNetBar.ButtonX buttonX1;
		private DevComponents.AdvTree.Cell cell1;
		private DevComponents.AdvTree.Cell cell2;
		private DevComponents.AdvTree.Cell cell3;
		private DevComponents.AdvTree.ColumnHeader columnHeader5;
		private DevComponents.AdvTree.Cell cell4;
		internal DevComponents.DotNetBar.ButtonX btnCheckAll;
		internal DevComponents.DotNetBar.ButtonX btnUncheckAll;
		private DevComponents.DotNetBar.ButtonX buttonX2;
		private DevComponents.DotNetBar.ButtonX buttonX3;
		private DevComponents.DotNetBar.ButtonX buttonX4;
		private DevComponents.AdvTree.Node node2;
		private DevComponents.AdvTree.Cell cell5;
		private DevComponents.AdvTree.Cell cell6;
		private DevComponents.AdvTree.Cell cell7;
		private DevComponents.AdvTree.Cell cell8;
		private DevComponents.AdvTree.Node node3;
		private DevComponents.AdvTree.Cell cell9;
		private DevComponents.AdvTree.Cell cell10;
		private DevComponents.AdvTree.Cell cell11;
		private DevComponents.AdvTree.Cell cell12;
		private DevComponents.AdvTree.Node node4;
		private DevComponents.AdvTree.Cell cell13;
		private DevComponents.AdvTree.Cell cell14;
		private DevComponents.AdvTree.Cell cell15;
		private DevComponents.AdvTree.Cell cell16;
		private DevComponents.DotNetBar.ButtonX buttonX5;
		private DevComponents.AdvTree.Node node5;
		private DevComponents.AdvTree.Cell cell17;
		private DevComponents.AdvTree.Cell cell18;
		private DevComponents.AdvTree.Cell cell19;
		private DevComponents.AdvTree.Cell cell20;

		public FormPrintExportedLabel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblPartList = new DevComponents.DotNetBar.LabelX();
			this.tvProcessingBarList = new DevComponents.AdvTree.AdvTree();
			this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader5 = new DevComponents.AdvTree.ColumnHeader();
			this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
			this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
			this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
			this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
			this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
			this.node1 = new DevComponents.AdvTree.Node();
			this.cell1 = new DevComponents.AdvTree.Cell();
			this.cell2 = new DevComponents.AdvTree.Cell();
			this.cell3 = new DevComponents.AdvTree.Cell();
			this.cell4 = new DevComponents.AdvTree.Cell();
			this.node2 = new DevComponents.AdvTree.Node();
			this.cell5 = new DevComponents.AdvTree.Cell();
			this.cell6 = new DevComponents.AdvTree.Cell();
			this.cell7 = new DevComponents.AdvTree.Cell();
			this.cell8 = new DevComponents.AdvTree.Cell();
			this.node3 = new DevComponents.AdvTree.Node();
			this.cell9 = new DevComponents.AdvTree.Cell();
			this.cell10 = new DevComponents.AdvTree.Cell();
			this.cell11 = new DevComponents.AdvTree.Cell();
			this.cell12 = new DevComponents.AdvTree.Cell();
			this.node4 = new DevComponents.AdvTree.Node();
			this.cell13 = new DevComponents.AdvTree.Cell();
			this.cell14 = new DevComponents.AdvTree.Cell();
			this.cell15 = new DevComponents.AdvTree.Cell();
			this.cell16 = new DevComponents.AdvTree.Cell();
			this.node5 = new DevComponents.AdvTree.Node();
			this.cell17 = new DevComponents.AdvTree.Cell();
			this.cell18 = new DevComponents.AdvTree.Cell();
			this.cell19 = new DevComponents.AdvTree.Cell();
			this.cell20 = new DevComponents.AdvTree.Cell();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.btnCheckAll = new DevComponents.DotNetBar.ButtonX();
			this.btnUncheckAll = new DevComponents.DotNetBar.ButtonX();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tvProcessingBarList)).BeginInit();
			this.tvProcessingBarList.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btnUncheckAll);
			this.pnlMain.Controls.Add(this.btnCheckAll);
			this.pnlMain.Controls.Add(this.tvProcessingBarList);
			this.pnlMain.Controls.Add(this.lblPartList);
			this.pnlMain.Size = new System.Drawing.Size(706, 284);
			this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
			this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
			this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			// 
			// lblPartList
			// 
			this.lblPartList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPartList.Location = new System.Drawing.Point(46, 12);
			this.lblPartList.Name = dv.ceo(50748);
			this.lblPartList.Size = new System.Drawing.Size(140, 23);
			this.lblPartList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lblPartList.TabIndex = 7;
			this.lblPartList.Text = dv.ceo(55469);
			// 
			// tvProcessingBarList
			// 
			this.tvProcessingBarList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.tvProcessingBarList.AllowUserToResizeColumns = false;
			this.tvProcessingBarList.BackColor = System.Drawing.SystemColors.Window;
			this.tvProcessingBarList.BackgroundStyle.Class = dv.ceo(55452);
			this.tvProcessingBarList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tvProcessingBarList.CellEdit = true;
			this.tvProcessingBarList.Columns.Add(this.columnHeader1);
			this.tvProcessingBarList.Columns.Add(this.columnHeader2);
			this.tvProcessingBarList.Columns.Add(this.columnHeader3);
			this.tvProcessingBarList.Columns.Add(this.columnHeader4);
			this.tvProcessingBarList.Columns.Add(this.columnHeader5);
			this.tvProcessingBarList.Controls.Add(this.buttonX1);
			this.tvProcessingBarList.Controls.Add(this.buttonX2);
			this.tvProcessingBarList.Controls.Add(this.buttonX3);
			this.tvProcessingBarList.Controls.Add(this.buttonX4);
			this.tvProcessingBarList.Controls.Add(this.buttonX5);
			this.tvProcessingBarList.DragDropEnabled = false;
			this.tvProcessingBarList.DragDropNodeCopyEnabled = false;
			this.tvProcessingBarList.ExpandWidth = 0;
			this.tvProcessingBarList.LicenseKey = dv.ceo(51049);
			this.tvProcessingBarList.Location = new System.Drawing.Point(46, 41);
			this.tvProcessingBarList.MultiNodeDragCountVisible = false;
			this.tvProcessingBarList.MultiNodeDragDropAllowed = false;
			this.tvProcessingBarList.Name = dv.ceo(50516);
			this.tvProcessingBarList.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
				this.node1,
				this.node2,
				this.node3,
				this.node4,
				this.node5});
			this.tvProcessingBarList.NodesConnector = this.nodeConnector1;
			this.tvProcessingBarList.NodeStyle = this.elementStyle1;
			this.tvProcessingBarList.PathSeparator = dv.ceo(50537);
			this.tvProcessingBarList.Size = new System.Drawing.Size(637, 222);
			this.tvProcessingBarList.Styles.Add(this.elementStyle1);
			this.tvProcessingBarList.Styles.Add(this.elementStyle2);
			this.tvProcessingBarList.TabIndex = 9;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Name = dv.ceo(50539);
			this.columnHeader1.SortingEnabled = false;
			this.columnHeader1.Width.Absolute = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Editable = false;
			this.columnHeader2.Name = dv.ceo(50640);
			this.columnHeader2.SortingEnabled = false;
			this.columnHeader2.Text = dv.ceo(50646);
			this.columnHeader2.Width.Absolute = 215;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Editable = false;
			this.columnHeader3.Name = dv.ceo(50621);
			this.columnHeader3.SortingEnabled = false;
			this.columnHeader3.Text = dv.ceo(50565);
			this.columnHeader3.Width.Absolute = 120;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Editable = false;
			this.columnHeader4.Name = dv.ceo(50504);
			this.columnHeader4.SortingEnabled = false;
			this.columnHeader4.Text = dv.ceo(50483);
			this.columnHeader4.Width.Absolute = 60;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Editable = false;
			this.columnHeader5.Name = dv.ceo(50487);
			this.columnHeader5.SortingEnabled = false;
			this.columnHeader5.Text = dv.ceo(50468);
			this.columnHeader5.Width.Absolute = 180;
			// 
			// buttonX1
			// 
			this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX1.Location = new System.Drawing.Point(3, 29);
			this.buttonX1.Name = dv.ceo(49410);
			this.buttonX1.Size = new System.Drawing.Size(35, 35);
			this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.Symbol = dv.ceo(49657);
			this.buttonX1.SymbolSize = 22F;
			this.buttonX1.TabIndex = 1;
			// 
			// buttonX2
			// 
			this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX2.Location = new System.Drawing.Point(3, 67);
			this.buttonX2.Name = dv.ceo(49661);
			this.buttonX2.Size = new System.Drawing.Size(35, 35);
			this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.Symbol = dv.ceo(49657);
			this.buttonX2.SymbolSize = 22F;
			this.buttonX2.TabIndex = 2;
			// 
			// buttonX3
			// 
			this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX3.Location = new System.Drawing.Point(3, 105);
			this.buttonX3.Name = dv.ceo(51062);
			this.buttonX3.Size = new System.Drawing.Size(35, 35);
			this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX3.Symbol = dv.ceo(49657);
			this.buttonX3.SymbolSize = 22F;
			this.buttonX3.TabIndex = 3;
			// 
			// buttonX4
			// 
			this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX4.Location = new System.Drawing.Point(3, 143);
			this.buttonX4.Name = dv.ceo(51179);
			this.buttonX4.Size = new System.Drawing.Size(35, 35);
			this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX4.Symbol = dv.ceo(49657);
			this.buttonX4.SymbolSize = 22F;
			this.buttonX4.TabIndex = 4;
			// 
			// buttonX5
			// 
			this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX5.Location = new System.Drawing.Point(3, 181);
			this.buttonX5.Name = dv.ceo(50945);
			this.buttonX5.Size = new System.Drawing.Size(35, 35);
			this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX5.Symbol = dv.ceo(49657);
			this.buttonX5.SymbolSize = 22F;
			this.buttonX5.TabIndex = 12;
			// 
			// node1
			// 
			this.node1.Cells.Add(this.cell1);
			this.node1.Cells.Add(this.cell2);
			this.node1.Cells.Add(this.cell3);
			this.node1.Cells.Add(this.cell4);
			this.node1.Expanded = true;
			this.node1.HostedControl = this.buttonX1;
			this.node1.Name = dv.ceo(50715);
			this.node1.Text = dv.ceo(50940);
			// 
			// cell1
			// 
			this.cell1.Name = dv.ceo(50897);
			this.cell1.StyleMouseOver = null;
			this.cell1.Text = dv.ceo(49589);
			// 
			// cell2
			// 
			this.cell2.Name = dv.ceo(50875);
			this.cell2.StyleMouseOver = null;
			this.cell2.Text = dv.ceo(49575);
			// 
			// cell3
			// 
			this.cell3.Name = dv.ceo(50861);
			this.cell3.StyleMouseOver = null;
			this.cell3.Text = dv.ceo(50819);
			// 
			// cell4
			// 
			this.cell4.Name = dv.ceo(49579);
			this.cell4.StyleMouseOver = null;
			this.cell4.Text = dv.ceo(49553);
			// 
			// node2
			// 
			this.node2.Cells.Add(this.cell5);
			this.node2.Cells.Add(this.cell6);
			this.node2.Cells.Add(this.cell7);
			this.node2.Cells.Add(this.cell8);
			this.node2.Expanded = true;
			this.node2.HostedControl = this.buttonX2;
			this.node2.Name = dv.ceo(49536);
			this.node2.Text = dv.ceo(49536);
			// 
			// cell5
			// 
			this.cell5.Name = dv.ceo(49788);
			this.cell5.StyleMouseOver = null;
			this.cell5.Text = dv.ceo(49589);
			// 
			// cell6
			// 
			this.cell6.Name = dv.ceo(55873);
			this.cell6.StyleMouseOver = null;
			this.cell6.Text = dv.ceo(49575);
			// 
			// cell7
			// 
			this.cell7.Name = dv.ceo(55879);
			this.cell7.StyleMouseOver = null;
			this.cell7.Text = dv.ceo(55885);
			// 
			// cell8
			// 
			this.cell8.Name = dv.ceo(55832);
			this.cell8.StyleMouseOver = null;
			// 
			// node3
			// 
			this.node3.Cells.Add(this.cell9);
			this.node3.Cells.Add(this.cell10);
			this.node3.Cells.Add(this.cell11);
			this.node3.Cells.Add(this.cell12);
			this.node3.Expanded = true;
			this.node3.HostedControl = this.buttonX3;
			this.node3.Name = dv.ceo(49609);
			this.node3.Text = dv.ceo(49609);
			// 
			// cell9
			// 
			this.cell9.Name = dv.ceo(49615);
			this.cell9.StyleMouseOver = null;
			this.cell9.Text = dv.ceo(49589);
			// 
			// cell10
			// 
			this.cell10.Name = dv.ceo(49598);
			this.cell10.StyleMouseOver = null;
			this.cell10.Text = dv.ceo(49575);
			// 
			// cell11
			// 
			this.cell11.Name = dv.ceo(49697);
			this.cell11.StyleMouseOver = null;
			this.cell11.Text = dv.ceo(49710);
			// 
			// cell12
			// 
			this.cell12.Name = dv.ceo(50554);
			this.cell12.StyleMouseOver = null;
			// 
			// node4
			// 
			this.node4.Cells.Add(this.cell13);
			this.node4.Cells.Add(this.cell14);
			this.node4.Cells.Add(this.cell15);
			this.node4.Cells.Add(this.cell16);
			this.node4.Expanded = true;
			this.node4.HostedControl = this.buttonX4;
			this.node4.Name = dv.ceo(50531);
			this.node4.Text = dv.ceo(50531);
			// 
			// cell13
			// 
			this.cell13.Name = dv.ceo(50475);
			this.cell13.StyleMouseOver = null;
			this.cell13.Text = dv.ceo(49589);
			// 
			// cell14
			// 
			this.cell14.Name = dv.ceo(50448);
			this.cell14.StyleMouseOver = null;
			this.cell14.Text = dv.ceo(49575);
			// 
			// cell15
			// 
			this.cell15.Name = dv.ceo(50433);
			this.cell15.StyleMouseOver = null;
			this.cell15.Text = dv.ceo(50680);
			// 
			// cell16
			// 
			this.cell16.Name = dv.ceo(50667);
			this.cell16.StyleMouseOver = null;
			// 
			// node5
			// 
			this.node5.Cells.Add(this.cell17);
			this.node5.Cells.Add(this.cell18);
			this.node5.Cells.Add(this.cell19);
			this.node5.Cells.Add(this.cell20);
			this.node5.Expanded = true;
			this.node5.HostedControl = this.buttonX5;
			this.node5.Name = dv.ceo(50785);
			this.node5.Text = dv.ceo(50785);
			// 
			// cell17
			// 
			this.cell17.Name = dv.ceo(50797);
			this.cell17.StyleMouseOver = null;
			this.cell17.Text = dv.ceo(49589);
			// 
			// cell18
			// 
			this.cell18.Name = dv.ceo(50757);
			this.cell18.StyleMouseOver = null;
			this.cell18.Text = dv.ceo(49575);
			// 
			// cell19
			// 
			this.cell19.Name = dv.ceo(56061);
			this.cell19.StyleMouseOver = null;
			this.cell19.Text = dv.ceo(56020);
			// 
			// cell20
			// 
			this.cell20.Name = dv.ceo(56022);
			this.cell20.StyleMouseOver = null;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = dv.ceo(56031);
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = dv.ceo(50996);
			// 
			// btnCheckAll
			// 
			this.btnCheckAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCheckAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCheckAll.Location = new System.Drawing.Point(607, 3);
			this.btnCheckAll.Name = dv.ceo(50978);
			this.btnCheckAll.Size = new System.Drawing.Size(35, 35);
			this.btnCheckAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCheckAll.Symbol = dv.ceo(49657);
			this.btnCheckAll.SymbolSize = 22F;
			this.btnCheckAll.TabIndex = 10;
			// 
			// btnUncheckAll
			// 
			this.btnUncheckAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnUncheckAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnUncheckAll.Location = new System.Drawing.Point(648, 3);
			this.btnUncheckAll.Name = dv.ceo(51084);
			this.btnUncheckAll.Size = new System.Drawing.Size(35, 35);
			this.btnUncheckAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnUncheckAll.Symbol = dv.ceo(55304);
			this.btnUncheckAll.SymbolSize = 22F;
			this.btnUncheckAll.TabIndex = 11;
			// 
			// FormPrintExportedLabel
			// 
			this.Name = dv.ceo(55540);
			this.Size = new System.Drawing.Size(710, 487);
			this.Title = dv.ceo(55517);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tvProcessingBarList)).EndInit();
			this.tvProcessingBarList.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
