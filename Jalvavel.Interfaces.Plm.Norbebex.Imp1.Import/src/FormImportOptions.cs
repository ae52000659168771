/*
 * Builds a dialog whose three checkboxes and unit picker are bound through bsOptions to
 * ImportOptions properties; the binding source starts typed on the class and gets a live instance
 * later.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Plm.Norbebex.Imp1.Import {
	public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions {
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Symetry and MachineFlangeCut use the default update mode, writing back on validation;
		/// MachineWebDrillings and the unit picker write back on each property change.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
			this.grpDrillings = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chkSymetry = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkMachineWebDrillings = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.upImportUnit = new ElnoRa.UnitPicker();
			this.chkMachineFlangeCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.grpDrillings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Location = new System.Drawing.Point(0, 214);
			this.stateBar.Size = new System.Drawing.Size(443, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.grpDrillings);
			this.pnlPrincipal.Controls.Add(this.upImportUnit);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
			this.pnlPrincipal.Size = new System.Drawing.Size(443, 214);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// grpDrillings
			// 
			this.grpDrillings.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpDrillings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpDrillings.Controls.Add(this.chkSymetry);
			this.grpDrillings.Controls.Add(this.chkMachineFlangeCut);
			this.grpDrillings.Controls.Add(this.chkMachineWebDrillings);
			this.grpDrillings.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpDrillings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpDrillings.Location = new System.Drawing.Point(10, 10);
			this.grpDrillings.Name = "grpDrillings";
			this.grpDrillings.Size = new System.Drawing.Size(423, 194);
			// 
			// 
			// 
			this.grpDrillings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpDrillings.Style.BackColorGradientAngle = 90;
			this.grpDrillings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpDrillings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDrillings.Style.BorderBottomWidth = 1;
			this.grpDrillings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpDrillings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDrillings.Style.BorderLeftWidth = 1;
			this.grpDrillings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDrillings.Style.BorderRightWidth = 1;
			this.grpDrillings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDrillings.Style.BorderTopWidth = 1;
			this.grpDrillings.Style.CornerDiameter = 4;
			this.grpDrillings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpDrillings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpDrillings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpDrillings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpDrillings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpDrillings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpDrillings.TabIndex = 0;
			this.grpDrillings.Text = "ProxOptionsLibelle/OptionsDrilling";
			// 
			// chkSymetry
			// 
			this.chkSymetry.AutoSize = true;
			// 
			// 
			// 
			this.chkSymetry.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkSymetry.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Symetry", true));
			this.chkSymetry.Location = new System.Drawing.Point(18, 88);
			this.chkSymetry.Name = "chkSymetry";
			this.chkSymetry.Size = new System.Drawing.Size(66, 15);
			this.chkSymetry.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkSymetry.TabIndex = 2;
			this.chkSymetry.Text = "ProxOptionsLibelle/Symetry";
			// 
			// chkMachineWebDrillings
			// 
			this.chkMachineWebDrillings.AutoSize = true;
			// 
			// 
			// 
			this.chkMachineWebDrillings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkMachineWebDrillings.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MachineWebDrillings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkMachineWebDrillings.Location = new System.Drawing.Point(18, 19);
			this.chkMachineWebDrillings.Name = "chkMachineWebDrillings";
			this.chkMachineWebDrillings.Size = new System.Drawing.Size(148, 15);
			this.chkMachineWebDrillings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkMachineWebDrillings.TabIndex = 0;
			this.chkMachineWebDrillings.Text = "ProxOptionsLibelle/MachineWebDrillings";
			// 
			// upImportUnit
			// 
			this.upImportUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsOptions, "UniteObjetDefaut", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.upImportUnit.Location = new System.Drawing.Point(171, 22);
			this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.Name = "upImportUnit";
			this.upImportUnit.Size = new System.Drawing.Size(250, 20);
			this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Unknown;
			this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Millimeter;
			this.upImportUnit.SP_UniteObject = 0;
			this.upImportUnit.TabIndex = 0;
			// 
			// chkMachineFlangeCut
			// 
			this.chkMachineFlangeCut.AutoSize = true;
			// 
			// 
			// 
			this.chkMachineFlangeCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkMachineFlangeCut.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MachineFlangeCut", true));
			this.chkMachineFlangeCut.Location = new System.Drawing.Point(18, 53);
			this.chkMachineFlangeCut.Name = "chkMachineFlangeCut";
			this.chkMachineFlangeCut.Size = new System.Drawing.Size(144, 15);
			this.chkMachineFlangeCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkMachineFlangeCut.TabIndex = 1;
			this.chkMachineFlangeCut.Text = "ProxOptionsLibelle/MachineFlangeCut";
			// 
			// bsOptions
			// 
			this.bsOptions.DataSource = typeof(ImportOptions);
			// 
			// FormImportOptions
			// 
			this.ClientSize = new System.Drawing.Size(443, 256);
			this.Name = "FormImportOptions";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.grpDrillings.ResumeLayout(false);
			this.grpDrillings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.ResumeLayout(false);

		}

		internal ElnoRa.UnitPicker upImportUnit;
		/// <summary>
		/// Internal so a manager in this assembly can set DataSource to a live ImportOptions.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsOptions;
		#region Drillings Options
		private DevComponents.DotNetBar.Controls.GroupPanel grpDrillings;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkMachineWebDrillings;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkMachineFlangeCut;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkSymetry;
		#endregion
		public FormImportOptions() {
			InitializeComponent();
		}
	}
}
