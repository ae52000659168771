/*
 * Builds an order-information dialog with two info fields capped at 20 characters, an order number
 * field, and an Options group holding one check box. InitializeComponent places these inside the
 * inherited pnlPrincipal and adds OK and Cancel to the inherited stateBar. The check box is bound
 * through bsOptions, whose data source is typed as ExportOptions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Graphics;
using Jalvavel.Forms;
namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export {
	public class FormOrderInformation : FormBaseDialog {
		protected override void Dispose(bool disposing)
		{
				if (disposing) {
					if (components != null)
						components.Dispose();
				}
			base.Dispose(disposing);
		}
		public FormOrderInformation()
					{
			InitializeComponent();
		}
		internal DevComponents.DotNetBar.ButtonItem btnOK;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		private DevComponents.DotNetBar.Controls.GroupPanel gpnl12;
		internal DevComponents.DotNetBar.Controls.GroupPanel gpnlOptions;
		private DevComponents.DotNetBar.LabelX lblLigne;
		/// <summary>
		/// Checked is bound to DrawFinition with OnPropertyChanged, so each toggle is written to
		/// the bound object at once rather than on validation.
		/// </summary>
		internal DevComponents.DotNetBar.Controls.CheckBoxX cbMicroSpray;
		private DevComponents.DotNetBar.LabelX lblNoCommand;
		private DevComponents.DotNetBar.LabelX lblInfo2;
		private DevComponents.DotNetBar.LabelX lblInfo1;
		private System.Windows.Forms.BindingSource bsOptions;
		internal ValvoNia.UI.SpTextBox tbInfo2;
		internal ValvoNia.UI.SpTextBox tbInfo1;
		internal ValvoNia.UI.SpTextBox tbOrderName;

		#region "Déclaration / Initialisation du formulaire"

		private System.ComponentModel.IContainer components = null;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
					{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderInformation));
			this.btnOK = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.gpnl12 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbOrderName = new ValvoNia.UI.SpTextBox();
			this.tbInfo2 = new ValvoNia.UI.SpTextBox();
			this.tbInfo1 = new ValvoNia.UI.SpTextBox();
			this.lblNoCommand = new DevComponents.DotNetBar.LabelX();
			this.lblInfo2 = new DevComponents.DotNetBar.LabelX();
			this.lblInfo1 = new DevComponents.DotNetBar.LabelX();
			this.gpnlOptions = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.lblLigne = new DevComponents.DotNetBar.LabelX();
			this.cbMicroSpray = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.gpnl12.SuspendLayout();
			this.gpnlOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.SuspendLayout();
			//stateBar
			this.stateBar.Location = new System.Drawing.Point(0, 288);
			//btnOK
			this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
			this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK /Validate";
			//btnCancel
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			//stateBar
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnOK,
			this.btnCancel});
			this.stateBar.Size = new System.Drawing.Size(331, 42);
			//gpnlOptions
			this.gpnlOptions.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpnlOptions.Controls.Add(this.lblLigne);
			this.gpnlOptions.Controls.Add(this.cbMicroSpray);
			this.gpnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpnlOptions.Location = new System.Drawing.Point(12, 204);
			this.gpnlOptions.Name = "gpnlOptions";
			this.gpnlOptions.Size = new System.Drawing.Size(261, 56);
			this.gpnlOptions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpnlOptions.Style.BackColorGradientAngle = 90;
			this.gpnlOptions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpnlOptions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnlOptions.Style.BorderBottomWidth = 1;
			this.gpnlOptions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpnlOptions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnlOptions.Style.BorderLeftWidth = 1;
			this.gpnlOptions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnlOptions.Style.BorderRightWidth = 1;
			this.gpnlOptions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnlOptions.Style.BorderTopWidth = 1;
			this.gpnlOptions.Style.CornerDiameter = 4;
			this.gpnlOptions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpnlOptions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpnlOptions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpnlOptions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpnlOptions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpnlOptions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpnlOptions.TabIndex = 6;
			this.gpnlOptions.Text = "Options";
			//pnlPrincipal
			this.pnlPrincipal.Controls.Add(this.gpnlOptions);
			this.pnlPrincipal.Controls.Add(this.gpnl12);
			this.pnlPrincipal.Size = new System.Drawing.Size(331, 288);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			//tbOrderName
			this.tbOrderName.Border.Class = "TextBoxBorder";
			this.tbOrderName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbOrderName.DisabledBackColor = System.Drawing.Color.White;
			this.tbOrderName.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbOrderName.FocusHighlightEnabled = true;
			this.tbOrderName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbOrderName.Location = new System.Drawing.Point(122, 94);
			this.tbOrderName.Name = "tbOrderName";
			this.tbOrderName.PreventEnterBeep = true;
			this.tbOrderName.Size = new System.Drawing.Size(118, 20);
			this.tbOrderName.TabIndex = 3;
			//tbInfo2
			this.tbInfo2.Border.Class = "TextBoxBorder";
			this.tbInfo2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbInfo2.DisabledBackColor = System.Drawing.Color.White;
			this.tbInfo2.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbInfo2.FocusHighlightEnabled = true;
			this.tbInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbInfo2.Location = new System.Drawing.Point(122, 59);
			this.tbInfo2.MaxLength = 20;
			this.tbInfo2.Name = "tbInfo2";
			this.tbInfo2.PreventEnterBeep = true;
			this.tbInfo2.Size = new System.Drawing.Size(118, 20);
			this.tbInfo2.TabIndex = 2;
			//tbInfo1
			this.tbInfo1.Border.Class = "TextBoxBorder";
			this.tbInfo1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbInfo1.DisabledBackColor = System.Drawing.Color.White;
			this.tbInfo1.FocusHighlightColor = System.Drawing.SystemColors.Window;
			this.tbInfo1.FocusHighlightEnabled = true;
			this.tbInfo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.tbInfo1.Location = new System.Drawing.Point(122, 18);
			this.tbInfo1.MaxLength = 20;
			this.tbInfo1.Name = "tbInfo1";
			this.tbInfo1.PreventEnterBeep = true;
			this.tbInfo1.Size = new System.Drawing.Size(118, 20);
			this.tbInfo1.TabIndex = 1;
			//lblInfo1
			this.lblInfo1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInfo1.Location = new System.Drawing.Point(9, 18);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(75, 23);
			this.lblInfo1.TabIndex = 8;
			this.lblInfo1.Text = "Info 1";
			//lblLigne
			this.lblLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLigne.Location = new System.Drawing.Point(9, 3);
			this.lblLigne.Name = "lblLigne";
			this.lblLigne.Size = new System.Drawing.Size(75, 23);
			this.lblLigne.TabIndex = 7;
			this.lblLigne.Text = "Draw as a line";
			//cbMicroSpray
			this.cbMicroSpray.BackColor = System.Drawing.Color.Transparent;
			this.cbMicroSpray.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbMicroSpray.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DrawFinition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbMicroSpray.Location = new System.Drawing.Point(208, 3);
			this.cbMicroSpray.Name = "cbMicroSpray";
			this.cbMicroSpray.Size = new System.Drawing.Size(35, 23);
			this.cbMicroSpray.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbMicroSpray.TabIndex = 4;
			this.cbMicroSpray.TabStop = false;
			//lblNoCommand
			this.lblNoCommand.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNoCommand.Location = new System.Drawing.Point(9, 94);
			this.lblNoCommand.Name = "lblNoCommand";
			this.lblNoCommand.Size = new System.Drawing.Size(75, 23);
			this.lblNoCommand.TabIndex = 10;
			this.lblNoCommand.Text = "Command #";
			//lblInfo2
			this.lblInfo2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInfo2.Location = new System.Drawing.Point(9, 56);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(75, 23);
			this.lblInfo2.TabIndex = 9;
			this.lblInfo2.Text = "Info 2";
			//bsOptions
			this.bsOptions.DataSource = typeof(ExportOptions);
			//gpnl12
			this.gpnl12.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.gpnl12.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpnl12.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpnl12.Controls.Add(this.tbOrderName);
			this.gpnl12.Controls.Add(this.tbInfo2);
			this.gpnl12.Controls.Add(this.tbInfo1);
			this.gpnl12.Controls.Add(this.lblNoCommand);
			this.gpnl12.Controls.Add(this.lblInfo2);
			this.gpnl12.Controls.Add(this.lblInfo1);
			this.gpnl12.DisabledBackColor = System.Drawing.Color.Empty;
			this.gpnl12.Location = new System.Drawing.Point(12, 12);
			this.gpnl12.Name = "gpnl12";
			this.gpnl12.Size = new System.Drawing.Size(261, 165);
			this.gpnl12.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpnl12.Style.BackColorGradientAngle = 90;
			this.gpnl12.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpnl12.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnl12.Style.BorderBottomWidth = 1;
			this.gpnl12.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpnl12.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnl12.Style.BorderLeftWidth = 1;
			this.gpnl12.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnl12.Style.BorderRightWidth = 1;
			this.gpnl12.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpnl12.Style.BorderTopWidth = 1;
			this.gpnl12.Style.CornerDiameter = 4;
			this.gpnl12.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpnl12.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpnl12.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpnl12.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpnl12.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpnl12.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpnl12.TabIndex = 17;
			this.gpnl12.Text = "Order information";
			//FormOrderInformation
			this.ClientSize = new System.Drawing.Size(331, 330);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Name = "FormOrderInformation";
			this.Text = "Special order";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.gpnl12.ResumeLayout(false);
			this.gpnlOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}

}
