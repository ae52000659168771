namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
	partial class FormSelectProductionControlJobs
	{
		/// <summary>
		///   Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///   Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///   Required method for Designer support - do not modify
		///   the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormSelectProductionControlJobs));
			this.lvProductionControlJobs = new global::ElnoRa.SpListView();
			this.btnOk = new global::DevComponents.DotNetBar.ButtonItem();
			((global::System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.lvProductionControlJobs.WorkingArea)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.lvProductionControlJobs);
			this.pnlPrincipal.Size = new global::System.Drawing.Size(512, 303);
			this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)((((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Top))));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// lvProductionControlJobs
			// 
			this.lvProductionControlJobs.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.lvProductionControlJobs.EnableWaitAnim = false;
			this.lvProductionControlJobs.Location = new global::System.Drawing.Point(0, 0);
			this.lvProductionControlJobs.MessageOverlay = "";
			this.lvProductionControlJobs.Name = "lvProductionControlJobs";
			this.lvProductionControlJobs.ShowInvertButton = false;
			this.lvProductionControlJobs.ShowUpdateButton = false;
			this.lvProductionControlJobs.Size = new global::System.Drawing.Size(512, 303);
			this.lvProductionControlJobs.TabIndex = 0;
			this.lvProductionControlJobs.EnableMessageOverlay = false;
			// 
			// lvProductionControlJobs.WorkingArea
			// 
			this.lvProductionControlJobs.WorkingArea.AntiAlias = true;
			this.lvProductionControlJobs.WorkingArea.BackColor = global::System.Drawing.Color.Transparent;
			this.lvProductionControlJobs.WorkingArea.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.lvProductionControlJobs.WorkingArea.DockSide = global::DevComponents.DotNetBar.eDockSide.Document;
			this.lvProductionControlJobs.WorkingArea.Font = new global::System.Drawing.Font("Segoe UI", 9F);
			this.lvProductionControlJobs.WorkingArea.Location = new global::System.Drawing.Point(1, 1);
			this.lvProductionControlJobs.WorkingArea.Margin = new global::System.Windows.Forms.Padding(0);
			this.lvProductionControlJobs.WorkingArea.Name = "WorkingArea";
			this.lvProductionControlJobs.WorkingArea.RoundCorners = false;
			this.lvProductionControlJobs.WorkingArea.Size = new global::System.Drawing.Size(510, 25);
			this.lvProductionControlJobs.WorkingArea.Stretch = true;
			this.lvProductionControlJobs.WorkingArea.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lvProductionControlJobs.WorkingArea.TabIndex = 0;
			this.lvProductionControlJobs.WorkingArea.TabStop = false;
			this.lvProductionControlJobs.WorkingArea.Text = "bar1";
			// 
			// lvProductionControlJobs.ListView
			// 
			this.lvProductionControlJobs.ListView.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			this.lvProductionControlJobs.ListView.CheckBoxes = true;
			this.lvProductionControlJobs.ListView.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.lvProductionControlJobs.ListView.EnableMessageOverlay = false;
			this.lvProductionControlJobs.ListView.EnableWaitAnim = false;
			this.lvProductionControlJobs.ListView.Location = new global::System.Drawing.Point(0, 1);
			this.lvProductionControlJobs.ListView.MessageOverlay = "";
			this.lvProductionControlJobs.ListView.Name = "listView";
			this.lvProductionControlJobs.ListView.Size = new global::System.Drawing.Size(510, 275);
			this.lvProductionControlJobs.ListView.TabIndex = 1;
			this.lvProductionControlJobs.ListView.UseCompatibleStateImageBehavior = false;
			this.lvProductionControlJobs.ListView.View = global::System.Windows.Forms.View.Details;
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "Ok";
			// 
			// FormSelectProductionControlJobs
			// 
			this.ClientSize = new global::System.Drawing.Size(512, 345);
			this.DoubleBuffered = true;
			this.Name = "FormSelectProductionControlJobs";
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			((global::System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnOk});
			this.stateBar.Location = new global::System.Drawing.Point(0, 303);
			this.stateBar.Size = new global::System.Drawing.Size(512, 42);
			this.pnlPrincipal.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.lvProductionControlJobs.WorkingArea)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		internal global::DevComponents.DotNetBar.ButtonItem btnOk;
		internal ElnoRa.SpListView lvProductionControlJobs;

	}
}
