namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
	partial class FormSelectAppro
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectAppro));
			this.barSpExport = new DevComponents.DotNetBar.Bar();
			this.chbOnly = new DevComponents.DotNetBar.CheckBoxItem();
			this.btnOK = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.splvNestingAppro = new ElnoRa.SpListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.barSpExport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splvNestingAppro.WorkingArea)).BeginInit();
			this.SuspendLayout();
			// 
			// barSpExport
			// 
			this.barSpExport.AntiAlias = true;
			this.barSpExport.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barSpExport.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barSpExport.Font = new System.Drawing.Font("Trebuchet MS", 9F);
			this.barSpExport.IsMaximized = false;
			this.barSpExport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.chbOnly,
									this.btnOK,
									this.btnCancel});
			this.barSpExport.Location = new System.Drawing.Point(0, 218);
			this.barSpExport.Name = "barSpExport";
			this.barSpExport.RoundCorners = false;
			this.barSpExport.Size = new System.Drawing.Size(423, 44);
			this.barSpExport.Stretch = true;
			this.barSpExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.barSpExport.TabIndex = 2;
			this.barSpExport.TabStop = false;
			this.barSpExport.ItemSpacing = 15;
			// 
			// chbOnly
			// 
			this.chbOnly.Name = "chbOnly";
			this.chbOnly.Text = "catalogNoOnly";
			// 
			// btnOK
			// 
			this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("user-info.Icon")));
			this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "btnOK";
			this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			// 
			// btnCancel
			// 
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "buttonRemoveType";
			this.btnCancel.Text = "buttonRemoveType";
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			// 
			// splvNestingAppro
			// 
			this.splvNestingAppro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splvNestingAppro.Location = new System.Drawing.Point(0, 0);
			this.splvNestingAppro.MessageOverlay = "";
			this.splvNestingAppro.Name = "splvNestingAppro";
			this.splvNestingAppro.ShowUpdateButton = false;
			this.splvNestingAppro.Size = new System.Drawing.Size(423, 218);
			this.splvNestingAppro.SortColumn = 0;
			this.splvNestingAppro.SortColumnOrder = (int)System.Windows.Forms.SortOrder.None;
			this.splvNestingAppro.TabIndex = 3;
			// 
			// 
			// 
			this.splvNestingAppro.WorkingArea.AntiAlias = true;
			this.splvNestingAppro.WorkingArea.BackColor = System.Drawing.Color.Transparent;
			this.splvNestingAppro.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.splvNestingAppro.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.splvNestingAppro.WorkingArea.Font = new System.Drawing.Font("Trebuchet MS", 9F);
			this.splvNestingAppro.WorkingArea.IsMaximized = false;
			this.splvNestingAppro.WorkingArea.Location = new System.Drawing.Point(1, 1);
			this.splvNestingAppro.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
			this.splvNestingAppro.WorkingArea.Name = "";
			this.splvNestingAppro.WorkingArea.PaddingBottom = 0;
			this.splvNestingAppro.WorkingArea.RoundCorners = false;
			this.splvNestingAppro.WorkingArea.Size = new System.Drawing.Size(421, 26);
			this.splvNestingAppro.WorkingArea.Stretch = true;
			this.splvNestingAppro.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.splvNestingAppro.WorkingArea.TabIndex = 0;
			this.splvNestingAppro.WorkingArea.TabStop = false;
			this.splvNestingAppro.WorkingArea.Text = "dotNetBarManager1";
			// 
			// 
			// 
			this.splvNestingAppro.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader4,
									this.columnHeader1,
									this.columnHeader2,
									this.columnHeader3});
			this.splvNestingAppro.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splvNestingAppro.ListView.EnableMessageOverlay = false;
			this.splvNestingAppro.ListView.EnableWaitAnim = false;
			this.splvNestingAppro.ListView.Location = new System.Drawing.Point(0, 1);
			this.splvNestingAppro.ListView.MessageOverlay = "";
			this.splvNestingAppro.ListView.Name = "InspectionEditorError";
			this.splvNestingAppro.ListView.Size = new System.Drawing.Size(421, 189);
			this.splvNestingAppro.ListView.TabIndex = 1;
			this.splvNestingAppro.ListView.UseCompatibleStateImageBehavior = false;
			this.splvNestingAppro.ListView.View = System.Windows.Forms.View.Details;
			this.splvNestingAppro.ListView.CheckBoxes = true;
			this.splvNestingAppro.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;

			
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "";
			this.columnHeader4.Width = 20;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "article/reference";
			this.columnHeader1.Width = 150;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "fournisseurs";
			this.columnHeader2.Width = 250;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "clients";
			this.columnHeader3.Width = 250;
			// 
			// FormSelectAppro
			// 
			this.splvNestingAppro.EnableMessageOverlay = false; 
			this.splvNestingAppro.EnableWaitAnim = false;
			this.ButtonCloseEnabled = false;
			this.ClientSize = new System.Drawing.Size(423, 262);
			this.Controls.Add(this.splvNestingAppro);
			this.Controls.Add(this.barSpExport);
			this.DoubleBuffered = true;
			this.Name = "FormSelectAppro";
			this.ShowInTaskbar = false;
			this.Sizable = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormSelectAppro";
			((System.ComponentModel.ISupportInitialize)(this.barSpExport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splvNestingAppro.WorkingArea)).EndInit();
			this.ResumeLayout(false);
		}

		internal DevComponents.DotNetBar.Bar barSpExport;
		internal ElnoRa.SpListView splvNestingAppro;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal DevComponents.DotNetBar.ButtonItem btnOK;
		internal DevComponents.DotNetBar.CheckBoxItem chbOnly;
		private System.Windows.Forms.ColumnHeader columnHeader4;
	}
}
