using ValvoNia.UI;

namespace ElnoRa
{
	partial class ExcelColumnSetting
	{
		private System.ComponentModel.IContainer components = null;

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
			this.treeColumns = new SpTreeView();
			this.columnName = new DevComponents.AdvTree.ColumnHeader();
			this.columnIndex = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.treeColumns)).BeginInit();
			this.SuspendLayout();
			// 
			// treeColumns
			// 
			this.treeColumns.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.treeColumns.AllowDrop = true;
			this.treeColumns.BackColor = System.Drawing.SystemColors.Window;
			this.treeColumns.BackgroundStyle.Class = "TreeBorderKey";
			this.treeColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treeColumns.Columns.Add(this.columnName);
			this.treeColumns.Columns.Add(this.columnIndex);
			this.treeColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeColumns.DragDropEnabled = false;
			this.treeColumns.DragDropNodeCopyEnabled = false;
			this.treeColumns.ExpandWidth = 0;
			this.treeColumns.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.treeColumns.Location = new System.Drawing.Point(0, 0);
			this.treeColumns.Name = "treeColumns";
			this.treeColumns.NodesConnector = this.nodeConnector1;
			this.treeColumns.NodeStyle = this.elementStyle1;
			this.treeColumns.PathSeparator = ";";
			this.treeColumns.Size = new System.Drawing.Size(301, 150);
			this.treeColumns.Styles.Add(this.elementStyle1);
			this.treeColumns.TabIndex = 0;
			// 
			// columnName
			// 
			this.columnName.Name = "columnName";
			this.columnName.Text = "Nom";
			this.columnName.Width.Absolute = 150;
			// 
			// columnIndex
			// 
			this.columnIndex.Name = "columnIndex";
			this.columnIndex.Text = "n°";
			this.columnIndex.Width.Absolute = 50;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// ExcelColumnSetting
			// 
			this.Controls.Add(this.treeColumns);
			this.Name = "ExcelColumnSetting";
			this.Size = new System.Drawing.Size(301, 150);
			((System.ComponentModel.ISupportInitialize)(this.treeColumns)).EndInit();
			this.ResumeLayout(false);
		}

		private SpTreeView treeColumns;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.ColumnHeader columnName;
		private DevComponents.AdvTree.ColumnHeader columnIndex;
	}
}
