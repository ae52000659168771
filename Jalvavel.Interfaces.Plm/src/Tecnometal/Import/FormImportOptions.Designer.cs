using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
	public partial class FormImportOptions
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ts = new DevComponents.DotNetBar.TabStrip();
			this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
			this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
			this.upImportUnit = new ElnoRa.UnitPicker();
			this.tecnometalOptionControl = new TecnometalOptionControl();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Location = new System.Drawing.Point(0, 283);
			this.stateBar.Size = new System.Drawing.Size(429, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.pnlOptions);
			this.pnlPrincipal.Controls.Add(this.ts);
			this.pnlPrincipal.Size = new System.Drawing.Size(429, 283);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.TabIndex = 0;
			// 
			// ts
			// 
			this.ts.AutoSelectAttachedControl = true;
			this.ts.CanReorderTabs = false;
			this.ts.CloseButtonVisible = false;
			this.ts.Dock = System.Windows.Forms.DockStyle.Top;
			this.ts.ForeColor = System.Drawing.Color.Black;
			this.ts.Location = new System.Drawing.Point(0, 0);
			this.ts.Name = "ts";
			this.ts.SelectedTab = this.tiOptions;
			this.ts.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.ts.Size = new System.Drawing.Size(429, 27);
			this.ts.Style = eTabStripStyle.Metro;
			this.ts.TabAlignment = eTabStripAlignment.Left;
			this.ts.TabIndex = 11;
			this.ts.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
			this.ts.Tabs.Add(this.tiOptions);
			this.ts.Text = "Options";
			// 
			// tiOptions
			// 
			this.tiOptions.AttachedControl = this.pnlOptions;
			this.tiOptions.Name = "tiOptions";
			// 
			// pnlOptions
			// 
			this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlOptions.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.pnlOptions.Controls.Add(this.upImportUnit);
			this.pnlOptions.Controls.Add(this.tecnometalOptionControl);
			this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOptions.Location = new System.Drawing.Point(0, 27);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new System.Drawing.Size(429, 256);
			this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlOptions.Style.GradientAngle = 90;
			this.pnlOptions.TabIndex = 15;
			// 
			// upImportUnit
			// 
			this.upImportUnit.Location = new System.Drawing.Point(166, 3);
			this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.Name = "upImportUnit";
			this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Null;
			this.upImportUnit.SP_UniteObject = 0;
			this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Null;
			this.upImportUnit.Size = new System.Drawing.Size(250, 20);
			this.upImportUnit.TabIndex = 0;
			// 
			// tecnometalOptionControl
			// 
			this.tecnometalOptionControl.Location = new System.Drawing.Point(12, 29);
			this.tecnometalOptionControl.Name = "tecnometalOptionControl";
			this.tecnometalOptionControl.Size = new System.Drawing.Size(405, 215);
			this.tecnometalOptionControl.TabIndex = 1;
			// 
			// FormImportOptions
			// 
			this.ClientSize = new System.Drawing.Size(429, 325);
			this.Name = "FormImportOptions";
			this.ShowInTaskbar = false;
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.pnlOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		internal TabStrip ts;
		internal TabItem tiOptions;
		private PanelEx pnlOptions;
		internal ElnoRa.UnitPicker upImportUnit;
		internal TecnometalOptionControl tecnometalOptionControl;
		#endregion
	}
}
