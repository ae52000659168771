namespace Jalvavel.Forms.Plm.ProjectManager
{
	using DevComponents.AdvTree;
	using DevComponents.DotNetBar;
	
	
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using ElnoRa;
    using ElnoRa.Graphics.Preview;
	
	public class FormSelectFlatStdSolution : FormBaseDialog
	{		
		private IContainer components;  
		internal ButtonItem btnOk; 
		internal ButtonItem btnCancel; 					
		internal PreviewControl preview;
		internal SpTreeView tvData;		
		private NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.AdvTree.ColumnHeader colAlgo;
		private DevComponents.AdvTree.ColumnHeader colQte;
		private DevComponents.AdvTree.ColumnHeader columnHeader3;
		
		public FormSelectFlatStdSolution()
		{
		   InitializeComponent();
		}
		
    	protected override void Dispose(bool disposing)
    	{
    	   if (disposing)
    			
    		{
    	      if (components != null)
    	         components.Dispose();
    	   }
    	   base.Dispose(disposing);
    	}
    	
    	private void InitializeComponent()
    	{
    	   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectFlatStdSolution));
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.preview = new ElnoRa.Graphics.Preview.PreviewControl();
			this.tvData = new ElnoRa.SpTreeView();
			this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
			this.colAlgo = new DevComponents.AdvTree.ColumnHeader();
			this.colQte = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tvData)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
			this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 377);
			this.stateBar.Size = new System.Drawing.Size(745, 42);			
			
			//
			//PreviewControl Properties
			//
			this.preview.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.preview.ForeColor = Color.Silver;
			this.preview.Location = new System.Drawing.Point(0, 163);
			this.preview.Margin = new System.Windows.Forms.Padding(0);
			this.preview.Name = "preview";  
			this.preview.Size = new System.Drawing.Size(745, 214);
			this.preview.TabIndex = 5;			
			//
			//btnOk Properties
			//			
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;                          			
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "&Confimer";
			//
			//btnCancel Properties
			//			
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;                          			
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Annuler";			
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
			| DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.Size = new System.Drawing.Size(745, 377);						
			this.pnlPrincipal.Controls.Add(tvData);
			this.pnlPrincipal.Controls.Add(preview);
	        //
	        //tvData Properties
	        //		
			this.tvData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.tvData.AllowDrop = false;
			this.tvData.AllowExternalDrop = false;			
			this.tvData.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			this.tvData.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
			this.tvData.BackgroundStyle.Class = "TreeBorderKey";
			this.tvData.BackgroundStyle.CornerType = ((DevComponents.DotNetBar.eCornerType)(DevComponents.DotNetBar.eCornerType.Square));
			this.tvData.Columns.Add(this.columnHeader1);
			this.tvData.Columns.Add(this.colAlgo);
			this.tvData.Columns.Add(this.colQte);
			this.tvData.Columns.Add(this.columnHeader3);
			this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvData.DragDropEnabled = false;
			this.tvData.DragDropNodeCopyEnabled = false;
			this.tvData.EnableMassageOverlay = false;
			this.tvData.EnableWaitAnim = false;
			this.tvData.ExpandLineColor = System.Drawing.Color.Black;
			this.tvData.ExpandNodeOnDoubleClick = true;
			this.tvData.ExpandWidth = 0;
			this.tvData.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.tvData.Location = new System.Drawing.Point(0, 0);
			this.tvData.Menu = null;
			this.tvData.MessageOverlay = "";
			this.tvData.Name = "tvData";
			this.tvData.NodesConnector = this.nodeConnector1;
			this.tvData.NodeStyle = this.elementStyle1;
			this.tvData.PathSeparator = ";";
			this.tvData.Size = new System.Drawing.Size(745, 163);
			this.tvData.Styles.Add(this.elementStyle1);
			this.tvData.SuspendExpandChanging = false;
			this.tvData.TabIndex = 6;			
	        //
	        //columnHeader1
	        //
			this.columnHeader1.Name = "colTexture";
			this.columnHeader1.Width.Absolute = 25;
	        //
	        //colAlgo
	        //
			this.colAlgo.Name = "colAlgo";
			this.colAlgo.Text = "Algorithme";
			this.colAlgo.Width.Absolute = 70;
	        //		
	        //colQte
	        //
			this.colQte.Name = "colQte";
			this.colQte.Text = "Qte";
			this.colQte.Width.Absolute = 100;
	        //			
	        //columnHeader3
	        //
			this.columnHeader3.Name = "columnHeader3";
			this.columnHeader3.Text = "Resultat";
			this.columnHeader3.Width.Absolute = 100;
	        //				
	        //nodeConnector1
	        //
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
	        //			
	        //elementStyle1
	        //
			this.elementStyle1.CornerType = ((DevComponents.DotNetBar.eCornerType)(DevComponents.DotNetBar.eCornerType.Square));
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// FormSelectFlatStdSolution
			// 
			this.ClientSize = new System.Drawing.Size(745, 419);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPreviewFlatStdSolution";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Selection des contours 2D";			
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);			
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tvData)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
