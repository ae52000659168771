namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
	public partial class FormSplitPart : Jalvavel.Forms.FormBaseDialog
	{
		#region Constructors/Destructors

		public FormSplitPart()
		{
			Fnf();
		}

		#endregion

		#region Methods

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

		private void Fnf()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplitPart));
			this.slCutLocation = new DevComponents.DotNetBar.Controls.Slider();
			this.tbmCutlocation = new ElnoRa.TexteBoxMesure();
			this.lblOri = new DevComponents.DotNetBar.LabelX();
			this.lblLength = new DevComponents.DotNetBar.LabelX();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.btn1r4 = new DevComponents.DotNetBar.ButtonX();
			this.btn1r2 = new DevComponents.DotNetBar.ButtonX();
			this.btn3r4 = new DevComponents.DotNetBar.ButtonX();
			this.tbmWeld = new ElnoRa.TexteBoxMesure();
			this.lbWeldSpace = new DevComponents.DotNetBar.LabelX();
			this.cutCheckingZoneViewer = new ElnoRa.Data.Alridex.CutCheckingZone.CutCheckingZoneViewer();
			this.chkCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.iiQuantity = new ElnoRa.SpIntegerInput();
			this.lblQuantity = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
									this.btnOk,
									this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 178);
			this.stateBar.Size = new System.Drawing.Size(678, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.lblQuantity);
			this.pnlPrincipal.Controls.Add(this.iiQuantity);
			this.pnlPrincipal.Controls.Add(this.labelX2);
			this.pnlPrincipal.Controls.Add(this.chkCheck);
			this.pnlPrincipal.Controls.Add(this.cutCheckingZoneViewer);
			this.pnlPrincipal.Controls.Add(this.lbWeldSpace);
			this.pnlPrincipal.Controls.Add(this.tbmWeld);
			this.pnlPrincipal.Controls.Add(this.btn3r4);
			this.pnlPrincipal.Controls.Add(this.btn1r2);
			this.pnlPrincipal.Controls.Add(this.btn1r4);
			this.pnlPrincipal.Controls.Add(this.lblLength);
			this.pnlPrincipal.Controls.Add(this.lblOri);
			this.pnlPrincipal.Controls.Add(this.tbmCutlocation);
			this.pnlPrincipal.Controls.Add(this.slCutLocation);
			this.pnlPrincipal.Size = new System.Drawing.Size(678, 178);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left)
						| DevComponents.DotNetBar.eBorderSide.Right));
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// slCutLocation
			// 
			this.slCutLocation.BackgroundStyle.BackColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
									new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Transparent, 0F)});
			this.slCutLocation.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
			this.slCutLocation.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
			this.slCutLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.slCutLocation.LabelVisible = false;
			this.slCutLocation.Location = new System.Drawing.Point(40, 108);
			this.slCutLocation.Maximum = 1000;
			this.slCutLocation.Name = "";
			this.slCutLocation.Size = new System.Drawing.Size(600, 23);
			this.slCutLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.slCutLocation.TabIndex = 2;
			this.slCutLocation.Value = 1000;
			// 
			// tbmCutlocation
			// 
			this.tbmCutlocation.BackColor = System.Drawing.Color.Transparent;
			this.tbmCutlocation.Location = new System.Drawing.Point(280, 83);
			this.tbmCutlocation.Margin = new System.Windows.Forms.Padding(0);
			this.tbmCutlocation.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmCutlocation.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmCutlocation.Name = "";
			this.tbmCutlocation.Size = new System.Drawing.Size(114, 20);
			this.tbmCutlocation.TabIndex = 1;
			this.tbmCutlocation.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmCutlocation.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lblOri
			// 
			this.lblOri.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblOri.Location = new System.Drawing.Point(40, 83);
			this.lblOri.Name = "";
			this.lblOri.PaddingLeft = 5;
			this.lblOri.Size = new System.Drawing.Size(32, 23);
			this.lblOri.TabIndex = 2;
			this.lblOri.Text = "";
			// 
			// lblLength
			// 
			this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLength.Location = new System.Drawing.Point(470, 83);
			this.lblLength.Name = "";
			this.lblLength.PaddingRight = 5;
			this.lblLength.Size = new System.Drawing.Size(170, 23);
			this.lblLength.TabIndex = 3;
			this.lblLength.Text = "";
			this.lblLength.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "";
			this.btnOk.Text = "";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "";
			this.btnCancel.Text = "";
			// 
			// btn1r4
			// 
			this.btn1r4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btn1r4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btn1r4.Location = new System.Drawing.Point(186, 137);
			this.btn1r4.Name = "";
			this.btn1r4.Size = new System.Drawing.Size(30, 26);
			this.btn1r4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btn1r4.TabIndex = 3;
			this.btn1r4.Text = "";
			// 
			// btn1r2
			// 
			this.btn1r2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btn1r2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btn1r2.Location = new System.Drawing.Point(325, 137);
			this.btn1r2.Name = "";
			this.btn1r2.Size = new System.Drawing.Size(30, 26);
			this.btn1r2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btn1r2.TabIndex = 4;
			this.btn1r2.Text = "";
			// 
			// btn3r4
			// 
			this.btn3r4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btn3r4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btn3r4.Location = new System.Drawing.Point(463, 137);
			this.btn3r4.Name = "";
			this.btn3r4.Size = new System.Drawing.Size(30, 26);
			this.btn3r4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btn3r4.TabIndex = 5;
			this.btn3r4.Text = "";
			// 
			// tbmWeld
			// 
			this.tbmWeld.BackColor = System.Drawing.Color.Transparent;
			this.tbmWeld.Location = new System.Drawing.Point(280, 19);
			this.tbmWeld.Margin = new System.Windows.Forms.Padding(0);
			this.tbmWeld.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmWeld.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmWeld.Name = "";
			this.tbmWeld.Size = new System.Drawing.Size(114, 20);
			this.tbmWeld.TabIndex = 0;
			this.tbmWeld.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmWeld.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// lbWeldSpace
			// 
			this.lbWeldSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lbWeldSpace.Location = new System.Drawing.Point(40, 17);
			this.lbWeldSpace.Name = "";
			this.lbWeldSpace.Size = new System.Drawing.Size(227, 23);
			this.lbWeldSpace.TabIndex = 8;
			this.lbWeldSpace.Text = "";
			// 
			// cutCheckingZoneViewer
			// 
			this.cutCheckingZoneViewer.BackColor = System.Drawing.Color.White;
			this.cutCheckingZoneViewer.DrawBorder = false;
			this.cutCheckingZoneViewer.Location = new System.Drawing.Point(63, 125);
			this.cutCheckingZoneViewer.Name = "";
			this.cutCheckingZoneViewer.Size = new System.Drawing.Size(554, 3);
			this.cutCheckingZoneViewer.TabIndex = 9;
			this.cutCheckingZoneViewer.Text = "";
			// 
			// chkCheck
			// 
			this.chkCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkCheck.Location = new System.Drawing.Point(108, 47);
			this.chkCheck.Name = "";
			this.chkCheck.Size = new System.Drawing.Size(13, 23);
			this.chkCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkCheck.TabIndex = 10;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(40, 46);
			this.labelX2.Name = "";
			this.labelX2.Size = new System.Drawing.Size(62, 23);
			this.labelX2.TabIndex = 11;
			this.labelX2.Text = "";
			// 
			// iiQuantity
			// 
			this.iiQuantity.Location = new System.Drawing.Point(560, 19);
			this.iiQuantity.LockUpdateCheckedObject = true;
			this.iiQuantity.Name = "";
			this.iiQuantity.Size = new System.Drawing.Size(80, 20);
			this.iiQuantity.TabIndex = 12;
			this.iiQuantity.BackgroundStyle.Class = "";
			this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.iiQuantity.ShowUpDown = true;
			// 
			// lblQuantity
			// 
			this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblQuantity.Location = new System.Drawing.Point(476, 17);
			this.lblQuantity.Name = "";
			this.lblQuantity.Size = new System.Drawing.Size(78, 23);
			this.lblQuantity.TabIndex = 13;
			this.lblQuantity.Text = "";
			// 
			// FormSplitPart
			// 
			this.ClientSize = new System.Drawing.Size(678, 220);
			this.DoubleBuffered = true;
			this.HelpId = 237;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Fields

		protected internal DevComponents.DotNetBar.Controls.Slider slCutLocation;
		protected internal DevComponents.DotNetBar.LabelX lblLength;
		protected internal DevComponents.DotNetBar.LabelX lblOri;
		protected internal ElnoRa.TexteBoxMesure tbmCutlocation;
		protected internal DevComponents.DotNetBar.ButtonItem btnOk;
		protected internal DevComponents.DotNetBar.ButtonItem btnCancel;
		protected internal DevComponents.DotNetBar.ButtonX btn3r4;
		protected internal DevComponents.DotNetBar.ButtonX btn1r2;
		protected internal DevComponents.DotNetBar.ButtonX btn1r4;

		private System.ComponentModel.IContainer components;
		protected internal DevComponents.DotNetBar.LabelX lbWeldSpace;
		protected internal ElnoRa.TexteBoxMesure tbmWeld;
		internal ElnoRa.Data.Alridex.CutCheckingZone.CutCheckingZoneViewer cutCheckingZoneViewer;
		internal DevComponents.DotNetBar.Controls.CheckBoxX chkCheck;
		private DevComponents.DotNetBar.LabelX labelX2;
		internal ElnoRa.SpIntegerInput iiQuantity;
		internal DevComponents.DotNetBar.LabelX lblQuantity;

		#endregion
	}
}
