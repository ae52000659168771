/*
 * A dialog form with a tree view between two button bars: the top bar holds three selection
 * buttons and the bottom bar holds OK and Cancel. The tree has an unlabeled narrow first column
 * followed by PROJECT and DATE columns. InitializeComponent builds every control, and the buttons
 * and tree are internal so a manager class in the same assembly can attach handlers and fill the
 * tree.
 */
using System.ComponentModel;
using System.Drawing;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
namespace Jalvavel.Forms.Plm.Import
{
	public class FormSelectRevision : SpOffice2007Form
	{
		#region Constructeur - Destructeur
		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public FormSelectRevision()
		{
			this.InitializeComponent();

		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Owns components created with it, such as the image list, so that Dispose releases them
		/// together.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectRevision));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.btnNoneRevision = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllRevision = new DevComponents.DotNetBar.ButtonItem();
            this.btnInversRevision = new DevComponents.DotNetBar.ButtonItem();
            this.tvSelect = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.node1 = new DevComponents.AdvTree.Node();
            this.node2 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.bar1.ItemSpacing = 15;
            this.bar1.Location = new System.Drawing.Point(0, 277);
            this.bar1.Name = "Bottombar";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(456, 44);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "button1";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "button2";
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.CanAutoHide = false;
            this.bar2.CanReorderTabs = false;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar2.IsMaximized = false;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoneRevision,
            this.btnAllRevision,
            this.btnInversRevision});
            this.bar2.Location = new System.Drawing.Point(0, 0);
            this.bar2.Name = "topbar";
            this.bar2.RoundCorners = false;
            this.bar2.Size = new System.Drawing.Size(456, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 4;
            this.bar2.TabStop = false;
            // 
            // btnNoneRevision
            // 
            this.btnNoneRevision.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoneRevision.Icon")));
            this.btnNoneRevision.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneRevision.Name = "btnNoneRevision";
            // 
            // btnAllRevision
            // 
            this.btnAllRevision.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllRevision.Icon")));
            this.btnAllRevision.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllRevision.Name = "btnAllRevision";
            // 
            // btnInversRevision
            // 
            this.btnInversRevision.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInversRevision.Icon")));
            this.btnInversRevision.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInversRevision.Name = "btnInversRevision";
            // 
            // tvSelect
            // 
            this.tvSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvSelect.BackgroundStyle.Class = "TreeBorderKey";
            this.tvSelect.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvSelect.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvSelect.CellEdit = true;
            this.tvSelect.Columns.Add(this.columnHeader1);
            this.tvSelect.Columns.Add(this.columnHeader2);
            this.tvSelect.Columns.Add(this.columnHeader3);
            this.tvSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSelect.DoubleClickTogglesNode = false;
            this.tvSelect.DragDropEnabled = false;
            this.tvSelect.DragDropNodeCopyEnabled = false;
            this.tvSelect.EnableMassageOverlay = false;
            this.tvSelect.EnableWaitAnim = false;
            this.tvSelect.ExpandLineColor = System.Drawing.Color.Black;
            this.tvSelect.ExpandNodeOnDoubleClick = true;
            this.tvSelect.ExpandWidth = 0;
            this.tvSelect.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tvSelect.GridRowLines = true;
            this.tvSelect.ImageList = this.imageList1;
            this.tvSelect.KeyboardSearchEnabled = false;
            this.tvSelect.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvSelect.Location = new System.Drawing.Point(0, 27);
            this.tvSelect.Menu = null;
            this.tvSelect.MessageOverlay = "";
            this.tvSelect.Name = "tvSelect";
            this.tvSelect.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node2});
            this.tvSelect.NodeStyle = this.elementStyle1;
            this.tvSelect.NodesConnector = this.nodeConnector1;
            this.tvSelect.PathSeparator = ";";
            this.tvSelect.SuspendExpandChanging = false;
            this.tvSelect.Size = new System.Drawing.Size(456, 250);
            this.tvSelect.Styles.Add(this.elementStyle1);
            this.tvSelect.TabIndex = 7;
            this.tvSelect.UnfocusedSelectedNodeTextcolor = null;
            // 
            // columnHeader1
            // 
            this.columnHeader1.MinimumWidth = 27;
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.Width.Absolute = 27;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "PROJECT";
            this.columnHeader2.Width.Absolute = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "DATE";
            this.columnHeader3.Width.Absolute = 200;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.ImageIndex = 6;
            this.node1.Name = "node1";
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.ImageIndex = 2;
            this.node2.Name = "node2";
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Table2.png");
            this.imageList1.Images.SetKeyName(1, "Table_16xSM.png");
            // 
            // FormSelectRevision
            // 
            this.ClientSize = new System.Drawing.Size(456, 321);
            this.Controls.Add(this.tvSelect);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectRevision";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Revision dates";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvSelect)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private Bar bar1;
		private Bar bar2;
		internal ButtonItem btnOK;
		internal ButtonItem btnCancel;
		internal ButtonItem btnInversRevision;
		internal ButtonItem btnAllRevision;
		internal ButtonItem btnNoneRevision;
		internal SpTreeView tvSelect;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.AdvTree.ColumnHeader columnHeader2;
		private DevComponents.AdvTree.ColumnHeader columnHeader3;
		private Node node1;
		private Node node2;
		private NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private System.Windows.Forms.ImageList imageList1;
	}
}
