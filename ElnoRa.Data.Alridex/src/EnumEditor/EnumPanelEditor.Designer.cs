using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Jalvavel;
namespace ElnoRa.Data.Alridex.EnumEditor
{
    partial class EnumPanelEditor
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnumPanelEditor));
			this.panelGlobal = new System.Windows.Forms.Panel();
			this.ColumnCancel = new DevComponents.DotNetBar.ButtonX();
			this.ColumnPadding = new System.Windows.Forms.Panel();
			this.btnOk = new DevComponents.DotNetBar.ButtonX();
			this.panelboutons = new System.Windows.Forms.Panel();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.panelMulti = new System.Windows.Forms.Panel();
			this.advTree1 = new ElnoRa.SpTreeView();
			this.chValue = new DevComponents.AdvTree.ColumnHeader();
			this.chText = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.btnAll = new DevComponents.DotNetBar.ButtonItem();
			this.btnNone = new DevComponents.DotNetBar.ButtonItem();
			this.btnInvert = new DevComponents.DotNetBar.ButtonItem();
			this.bs = new System.Windows.Forms.BindingSource(this.components);
			this.panelGlobal.SuspendLayout();
			this.panelMulti.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.SuspendLayout();
			// 
			// panelGlobal
			// 
			this.panelGlobal.Controls.Add(this.ColumnCancel);
			this.panelGlobal.Controls.Add(this.ColumnPadding);
			this.panelGlobal.Controls.Add(this.btnOk);
			this.panelGlobal.Controls.Add(this.panelboutons);
			this.panelGlobal.Controls.Add(this.btnCancel);
			this.panelGlobal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelGlobal.Location = new System.Drawing.Point(0, 220);
			this.panelGlobal.Name = "panelGlobal";
			this.panelGlobal.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
			this.panelGlobal.Size = new System.Drawing.Size(320, 30);
			this.panelGlobal.TabIndex = 1;
			// 
			// ColumnCancel
			// 
			this.ColumnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ColumnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.ColumnCancel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ColumnCancel.Location = new System.Drawing.Point(10, 0);
			this.ColumnCancel.Name = "ColumnCancel";
			this.ColumnCancel.Size = new System.Drawing.Size(60, 20);
			this.ColumnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.ColumnCancel.TabIndex = 0;
			this.ColumnCancel.Text = "&OK";
			this.ColumnCancel.Click += new System.EventHandler(this.ColumnCancel_Click);
			// 
			// ColumnPadding
			// 
			this.ColumnPadding.Dock = System.Windows.Forms.DockStyle.Left;
			this.ColumnPadding.Location = new System.Drawing.Point(0, 0);
			this.ColumnPadding.Name = "ColumnPadding";
			this.ColumnPadding.Size = new System.Drawing.Size(10, 20);
			this.ColumnPadding.TabIndex = 4;
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOk.Location = new System.Drawing.Point(180, 0);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(60, 20);
			this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "&OK";
			this.btnOk.Click += new System.EventHandler(this.OK_Click);
			// 
			// panelboutons
			// 
			this.panelboutons.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelboutons.Location = new System.Drawing.Point(240, 0);
			this.panelboutons.Name = "panelboutons";
			this.panelboutons.Size = new System.Drawing.Size(10, 20);
			this.panelboutons.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(250, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 20);
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Annuler";
			this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// panelMulti
			// 
			this.panelMulti.Controls.Add(this.advTree1);
			this.panelMulti.Controls.Add(this.bar1);
			this.panelMulti.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMulti.Location = new System.Drawing.Point(0, 0);
			this.panelMulti.Name = "panelMulti";
			this.panelMulti.Padding = new System.Windows.Forms.Padding(10);
			this.panelMulti.Size = new System.Drawing.Size(320, 220);
			this.panelMulti.TabIndex = 0;
			// 
			// advTree1
			// 
			this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTree1.AllowDrop = true;
			this.advTree1.AllowExternalDrop = false;
			this.advTree1.AllowUserToResizeColumns = false;
			this.advTree1.AlternateRowColor = System.Drawing.Color.AliceBlue;
			this.advTree1.BackColor = System.Drawing.SystemColors.Window;
			this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
			this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTree1.Columns.Add(this.chValue);
			this.advTree1.Columns.Add(this.chText);
			this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advTree1.DragDropEnabled = false;
			this.advTree1.DragDropNodeCopyEnabled = false;
			this.advTree1.ExpandWidth = 5;
			this.advTree1.Indent = 2;
			this.advTree1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.advTree1.Location = new System.Drawing.Point(10, 33);
			this.advTree1.MultiSelect = true;
			this.advTree1.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			this.advTree1.Name = "advTree1";
			this.advTree1.NodesConnector = this.nodeConnector1;
			this.advTree1.NodeStyle = this.elementStyle1;
			this.advTree1.PathSeparator = ",";
			this.advTree1.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
			this.advTree1.SelectionFocusAware = false;
			this.advTree1.ShowToolTips = false;
			this.advTree1.Size = new System.Drawing.Size(300, 177);
			this.advTree1.Styles.Add(this.elementStyle1);
			this.advTree1.TabIndex = 0;
			this.advTree1.DoubleClick += new System.EventHandler(this.advTree1_DoubleClick);
			this.advTree1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advTree1_KeyDown);
			// 
			// chValue
			// 
			this.chValue.DoubleClickAutoSize = false;
			this.chValue.Name = "chValue";
			this.chValue.Text = "CSP Pro";
			this.chValue.Width.Absolute = 70;
			// 
			// chText
			// 
			this.chText.DoubleClickAutoSize = false;
			this.chText.Name = "chText";
			this.chText.Text = "";
			this.chText.Width.Absolute = 200;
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
			// bar1
			// 
			this.bar1.CanAutoHide = false;
			this.bar1.CanReorderTabs = false;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.bar1.Font = new System.Drawing.Font("Arial", 9F);
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAll,
            this.btnNone,
            this.btnInvert});
			this.bar1.Location = new System.Drawing.Point(10, 10);
			this.bar1.Margin = new System.Windows.Forms.Padding(0);
			this.bar1.Name = "bar1";
			this.bar1.PaddingBottom = 0;
			this.bar1.PaddingLeft = 0;
			this.bar1.PaddingRight = 0;
			this.bar1.PaddingTop = 0;
			this.bar1.RoundCorners = false;
			this.bar1.Size = new System.Drawing.Size(300, 23);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.bar1.TabIndex = 16;
			this.bar1.TabStop = false;
			// 
			// btnAll
			// 
			this.btnAll.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnAll.Icon")));
			this.btnAll.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnAll.Name = "btnAll";
			this.btnAll.Text = "Tout s&électionner";
			this.btnAll.Tooltip = "Tout s&électionner";
			this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
			// 
			// btnNone
			// 
			this.btnNone.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnNone.Icon")));
			this.btnNone.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnNone.Name = "btnNone";
			this.btnNone.Text = "Tout dé&sélectionner";
			this.btnNone.Tooltip = "Tout dé&sélectionner";
			this.btnNone.Click += new System.EventHandler(this.btnNone_Click);
			// 
			// btnInvert
			// 
			this.btnInvert.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnInvert.Icon")));
			this.btnInvert.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnInvert.Name = "btnInvert";
			this.btnInvert.Text = "&Inverser la sélection";
			this.btnInvert.Tooltip = "&Inverser la sélection";
			this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
			// 
			// bs
			// 
			this.bs.DataSource = typeof(ValvoNia.Base.Collections.IEnumItem);
			// 
			// EnumPanelEditor
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelMulti);
			this.Controls.Add(this.panelGlobal);
			this.MaximumSize = new System.Drawing.Size(320, 250);
			this.MinimumSize = new System.Drawing.Size(320, 250);
			this.Name = "EnumPanelEditor";
			this.Size = new System.Drawing.Size(320, 250);
			this.panelGlobal.ResumeLayout(false);
			this.panelMulti.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.BindingSource bs;
		private System.Windows.Forms.Panel panelGlobal;
		private System.Windows.Forms.Panel panelboutons;
		private ButtonX ColumnCancel;
		private System.Windows.Forms.Panel ColumnPadding;
		private System.Windows.Forms.Panel panelMulti;
		private SpTreeView advTree1;
		private DevComponents.AdvTree.ColumnHeader chValue;
		private NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private Bar bar1;
		internal ButtonItem btnAll;
		internal ButtonItem btnNone;
		internal ButtonItem btnInvert;
		private DevComponents.AdvTree.ColumnHeader chText;
		private ButtonX btnOk;
		private ButtonX btnCancel;
	}
}
