using System.Windows.Forms;

namespace Jalvavel.Forms.Base.WA
{
	public class FormStockRefSumm : FormDialog
	{
		private System.ComponentModel.IContainer components;

		internal DevComponents.DotNetBar.LabelX lblTitle;

		internal DevComponents.DotNetBar.LabelX lblError;

		internal DevComponents.DotNetBar.LabelX lblFoundLength;

		internal DevComponents.DotNetBar.LabelX lblFoundMaterial;

		internal DevComponents.DotNetBar.LabelX lblFoundProfile;

		internal DevComponents.DotNetBar.LabelX lblExpectedLength;

		internal DevComponents.DotNetBar.LabelX lblExpectedMaterial;

		internal DevComponents.DotNetBar.LabelX lblExpectedProfile;

		internal DevComponents.DotNetBar.LabelX lblErrorOther;

		internal DevComponents.DotNetBar.LabelX lblExpectedIdt;

		internal DevComponents.DotNetBar.LabelX lblExpectedNest;

		internal DevComponents.DotNetBar.LabelX lblExpectedJob;

		internal DevComponents.DotNetBar.LabelX lblPrf;

		internal DevComponents.DotNetBar.LabelX labelX1;

		internal DevComponents.DotNetBar.LabelX labelX2;

		internal DevComponents.DotNetBar.LabelX lblJob;

		internal DevComponents.DotNetBar.LabelX lblLen;

		internal DevComponents.DotNetBar.LabelX lblMaterial;

		internal DevComponents.DotNetBar.LabelX lblRemnant;

		internal DevComponents.DotNetBar.LabelX lblFoundRemnant;

		internal DevComponents.DotNetBar.LabelX lblExpectedRemnant;

		internal DevComponents.DotNetBar.Validator.Highlighter highlighter;

		internal DevComponents.DotNetBar.PanelEx pnlOtherErr;

		internal DevComponents.DotNetBar.PanelEx pnlDelta;

		internal DevComponents.DotNetBar.PanelEx pnlSum;

		internal DevComponents.DotNetBar.PanelEx pnlTrackId;

		internal DevComponents.DotNetBar.LabelX labelX4;

		internal DevComponents.DotNetBar.LabelX lblTrackId;

		public FormStockRefSumm()
			: base()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblTitle = new DevComponents.DotNetBar.LabelX();
			lblError = new DevComponents.DotNetBar.LabelX();
			lblExpectedProfile = new DevComponents.DotNetBar.LabelX();
			lblExpectedMaterial = new DevComponents.DotNetBar.LabelX();
			lblExpectedLength = new DevComponents.DotNetBar.LabelX();
			lblFoundLength = new DevComponents.DotNetBar.LabelX();
			lblFoundMaterial = new DevComponents.DotNetBar.LabelX();
			lblFoundProfile = new DevComponents.DotNetBar.LabelX();
			lblErrorOther = new DevComponents.DotNetBar.LabelX();
			lblExpectedIdt = new DevComponents.DotNetBar.LabelX();
			lblExpectedNest = new DevComponents.DotNetBar.LabelX();
			lblExpectedJob = new DevComponents.DotNetBar.LabelX();
			lblPrf = new DevComponents.DotNetBar.LabelX();
			lblMaterial = new DevComponents.DotNetBar.LabelX();
			lblLen = new DevComponents.DotNetBar.LabelX();
			labelX1 = new DevComponents.DotNetBar.LabelX();
			labelX2 = new DevComponents.DotNetBar.LabelX();
			lblJob = new DevComponents.DotNetBar.LabelX();
			lblRemnant = new DevComponents.DotNetBar.LabelX();
			lblFoundRemnant = new DevComponents.DotNetBar.LabelX();
			lblExpectedRemnant = new DevComponents.DotNetBar.LabelX();
			highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
			pnlSum = new DevComponents.DotNetBar.PanelEx();
			pnlDelta = new DevComponents.DotNetBar.PanelEx();
			pnlOtherErr = new DevComponents.DotNetBar.PanelEx();
			pnlTrackId = new DevComponents.DotNetBar.PanelEx();
			labelX4 = new DevComponents.DotNetBar.LabelX();
			lblTrackId = new DevComponents.DotNetBar.LabelX();
			pnlMain.SuspendLayout();
			pnlSum.SuspendLayout();
			pnlDelta.SuspendLayout();
			pnlOtherErr.SuspendLayout();
			pnlTrackId.SuspendLayout();
			this.SuspendLayout();
			pnlMain.Controls.Add(pnlOtherErr);
			pnlMain.Controls.Add(pnlDelta);
			pnlMain.Controls.Add(pnlTrackId);
			pnlMain.Controls.Add(pnlSum);
			pnlMain.Size = new System.Drawing.Size(855, 271);
			pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
			pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
			pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlMain.Style.GradientAngle = 90;
			layoutControl.Size = new System.Drawing.Size(817, 72);
			lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblTitle.Location = new System.Drawing.Point(58, 19);
			lblTitle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblTitle.Name = global::bl.bfi(63906);
			lblTitle.Size = new System.Drawing.Size(222, 43);
			lblTitle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblTitle.TabIndex = 0;
			lblTitle.Text = global::bl.bfi(63889);
			lblTitle.TextAlignment = System.Drawing.StringAlignment.Far;
			lblError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblError.ForeColor = System.Drawing.Color.DarkRed;
			lblError.Location = new System.Drawing.Point(58, 2);
			lblError.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblError.Name = global::bl.bfi(63827);
			lblError.Size = new System.Drawing.Size(222, 31);
			lblError.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblError.TabIndex = 2;
			lblError.Text = global::bl.bfi(63811);
			lblError.TextAlignment = System.Drawing.StringAlignment.Far;
			lblExpectedProfile.BackColor = System.Drawing.Color.Silver;
			lblExpectedProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedProfile.Location = new System.Drawing.Point(298, 82);
			lblExpectedProfile.Name = global::bl.bfi(63927);
			lblExpectedProfile.Size = new System.Drawing.Size(114, 23);
			lblExpectedProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedProfile.TabIndex = 3;
			lblExpectedProfile.UseWaitCursor = true;
			lblExpectedMaterial.BackColor = System.Drawing.Color.Silver;
			lblExpectedMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedMaterial.Location = new System.Drawing.Point(422, 82);
			lblExpectedMaterial.Name = global::bl.bfi(63750);
			lblExpectedMaterial.Size = new System.Drawing.Size(114, 23);
			lblExpectedMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedMaterial.TabIndex = 4;
			lblExpectedMaterial.UseWaitCursor = true;
			lblExpectedLength.BackColor = System.Drawing.Color.Silver;
			lblExpectedLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedLength.Location = new System.Drawing.Point(546, 82);
			lblExpectedLength.Name = global::bl.bfi(63858);
			lblExpectedLength.Size = new System.Drawing.Size(114, 23);
			lblExpectedLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedLength.TabIndex = 5;
			lblExpectedLength.TextAlignment = System.Drawing.StringAlignment.Far;
			lblExpectedLength.UseWaitCursor = true;
			lblFoundLength.BackColor = System.Drawing.Color.Silver;
			lblFoundLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundLength.Location = new System.Drawing.Point(546, 6);
			lblFoundLength.Name = global::bl.bfi(63791);
			lblFoundLength.Size = new System.Drawing.Size(114, 23);
			lblFoundLength.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundLength.TabIndex = 8;
			lblFoundLength.TextAlignment = System.Drawing.StringAlignment.Far;
			lblFoundLength.UseWaitCursor = true;
			lblFoundMaterial.BackColor = System.Drawing.Color.Silver;
			lblFoundMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundMaterial.Location = new System.Drawing.Point(422, 6);
			lblFoundMaterial.Name = global::bl.bfi(64028);
			lblFoundMaterial.Size = new System.Drawing.Size(114, 23);
			lblFoundMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundMaterial.TabIndex = 7;
			lblFoundMaterial.UseWaitCursor = true;
			lblFoundProfile.BackColor = System.Drawing.Color.Silver;
			lblFoundProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundProfile.Location = new System.Drawing.Point(298, 6);
			lblFoundProfile.Name = global::bl.bfi(64013);
			lblFoundProfile.Size = new System.Drawing.Size(114, 23);
			lblFoundProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundProfile.TabIndex = 6;
			lblFoundProfile.UseWaitCursor = true;
			lblErrorOther.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblErrorOther.Font = new System.Drawing.Font(global::bl.bfi(64071), 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblErrorOther.ForeColor = System.Drawing.Color.DarkRed;
			lblErrorOther.Location = new System.Drawing.Point(298, 5);
			lblErrorOther.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblErrorOther.Name = global::bl.bfi(64512);
			lblErrorOther.Size = new System.Drawing.Size(486, 51);
			lblErrorOther.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblErrorOther.TabIndex = 11;
			lblExpectedIdt.BackColor = System.Drawing.Color.Silver;
			lblExpectedIdt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedIdt.Location = new System.Drawing.Point(727, 29);
			lblExpectedIdt.Name = global::bl.bfi(64399);
			lblExpectedIdt.Size = new System.Drawing.Size(57, 23);
			lblExpectedIdt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedIdt.TabIndex = 14;
			lblExpectedIdt.TextAlignment = System.Drawing.StringAlignment.Far;
			lblExpectedIdt.UseWaitCursor = true;
			lblExpectedNest.BackColor = System.Drawing.Color.Silver;
			lblExpectedNest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedNest.Location = new System.Drawing.Point(603, 29);
			lblExpectedNest.Name = global::bl.bfi(64510);
			lblExpectedNest.Size = new System.Drawing.Size(114, 23);
			lblExpectedNest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedNest.TabIndex = 13;
			lblExpectedNest.UseWaitCursor = true;
			lblExpectedJob.BackColor = System.Drawing.Color.Silver;
			lblExpectedJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedJob.Location = new System.Drawing.Point(298, 29);
			lblExpectedJob.Name = global::bl.bfi(64932);
			lblExpectedJob.Size = new System.Drawing.Size(299, 23);
			lblExpectedJob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedJob.TabIndex = 12;
			lblExpectedJob.UseWaitCursor = true;
			lblPrf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblPrf.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblPrf.Location = new System.Drawing.Point(298, 58);
			lblPrf.Name = global::bl.bfi(64901);
			lblPrf.Size = new System.Drawing.Size(114, 18);
			lblPrf.TabIndex = 15;
			lblPrf.Text = global::bl.bfi(63962);
			lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblMaterial.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblMaterial.Location = new System.Drawing.Point(422, 58);
			lblMaterial.Name = global::bl.bfi(64769);
			lblMaterial.Size = new System.Drawing.Size(114, 18);
			lblMaterial.TabIndex = 16;
			lblMaterial.Text = global::bl.bfi(64868);
			lblLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblLen.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblLen.Location = new System.Drawing.Point(546, 58);
			lblLen.Name = global::bl.bfi(64867);
			lblLen.Size = new System.Drawing.Size(114, 18);
			lblLen.TabIndex = 17;
			lblLen.Text = global::bl.bfi(64094);
			lblLen.TextAlignment = System.Drawing.StringAlignment.Far;
			labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			labelX1.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			labelX1.Location = new System.Drawing.Point(727, 5);
			labelX1.Name = global::bl.bfi(64159);
			labelX1.Size = new System.Drawing.Size(57, 18);
			labelX1.TabIndex = 20;
			labelX1.Text = global::bl.bfi(64131);
			labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
			labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			labelX2.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			labelX2.Location = new System.Drawing.Point(603, 5);
			labelX2.Name = global::bl.bfi(63797);
			labelX2.Size = new System.Drawing.Size(114, 18);
			labelX2.TabIndex = 19;
			labelX2.Text = global::bl.bfi(64944);
			lblJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblJob.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblJob.Location = new System.Drawing.Point(298, 5);
			lblJob.Name = global::bl.bfi(64838);
			lblJob.Size = new System.Drawing.Size(171, 18);
			lblJob.TabIndex = 18;
			lblJob.Text = global::bl.bfi(64874);
			lblRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblRemnant.Font = new System.Drawing.Font(global::bl.bfi(64071), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblRemnant.Location = new System.Drawing.Point(672, 58);
			lblRemnant.Name = global::bl.bfi(64845);
			lblRemnant.Size = new System.Drawing.Size(114, 18);
			lblRemnant.TabIndex = 23;
			lblRemnant.Text = global::bl.bfi(64573);
			lblRemnant.TextAlignment = System.Drawing.StringAlignment.Far;
			lblFoundRemnant.BackColor = System.Drawing.Color.Silver;
			lblFoundRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblFoundRemnant.Location = new System.Drawing.Point(670, 6);
			lblFoundRemnant.Name = global::bl.bfi(64533);
			lblFoundRemnant.Size = new System.Drawing.Size(114, 23);
			lblFoundRemnant.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblFoundRemnant.TabIndex = 22;
			lblFoundRemnant.TextAlignment = System.Drawing.StringAlignment.Far;
			lblFoundRemnant.UseWaitCursor = true;
			lblExpectedRemnant.BackColor = System.Drawing.Color.Silver;
			lblExpectedRemnant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblExpectedRemnant.Location = new System.Drawing.Point(670, 82);
			lblExpectedRemnant.Name = global::bl.bfi(64349);
			lblExpectedRemnant.Size = new System.Drawing.Size(114, 23);
			lblExpectedRemnant.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			lblExpectedRemnant.TabIndex = 21;
			lblExpectedRemnant.TextAlignment = System.Drawing.StringAlignment.Far;
			lblExpectedRemnant.UseWaitCursor = true;
			highlighter.ContainerControl = this;
			highlighter.LicenseKey = global::bl.bfi(64447);
			pnlSum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlSum.Controls.Add(lblTitle);
			pnlSum.Controls.Add(lblRemnant);
			pnlSum.Controls.Add(lblExpectedProfile);
			pnlSum.Controls.Add(lblExpectedMaterial);
			pnlSum.Controls.Add(lblExpectedRemnant);
			pnlSum.Controls.Add(lblExpectedLength);
			pnlSum.Controls.Add(labelX1);
			pnlSum.Controls.Add(lblExpectedJob);
			pnlSum.Controls.Add(labelX2);
			pnlSum.Controls.Add(lblExpectedNest);
			pnlSum.Controls.Add(lblJob);
			pnlSum.Controls.Add(lblExpectedIdt);
			pnlSum.Controls.Add(lblLen);
			pnlSum.Controls.Add(lblPrf);
			pnlSum.Controls.Add(lblMaterial);
			pnlSum.DisabledBackColor = System.Drawing.Color.Empty;
			pnlSum.Dock = DockStyle.Top;
			pnlSum.Location = new System.Drawing.Point(0, 0);
			pnlSum.Name = global::bl.bfi(63828);
			pnlSum.Size = new System.Drawing.Size(855, 110);
			pnlSum.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlSum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlSum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlSum.Style.BorderWidth = 0;
			pnlSum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlSum.Style.GradientAngle = 90;
			pnlSum.TabIndex = 24;
			pnlDelta.CanvasColor = System.Drawing.SystemColors.Control;
			pnlDelta.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlDelta.Controls.Add(lblFoundRemnant);
			pnlDelta.Controls.Add(lblError);
			pnlDelta.Controls.Add(lblFoundProfile);
			pnlDelta.Controls.Add(lblFoundMaterial);
			pnlDelta.Controls.Add(lblFoundLength);
			pnlDelta.DisabledBackColor = System.Drawing.Color.Empty;
			pnlDelta.Dock = DockStyle.Top;
			pnlDelta.Location = new System.Drawing.Point(0, 174);
			pnlDelta.Name = global::bl.bfi(64101);
			pnlDelta.Size = new System.Drawing.Size(855, 36);
			pnlDelta.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlDelta.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlDelta.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlDelta.Style.BorderWidth = 0;
			pnlDelta.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlDelta.Style.GradientAngle = 90;
			pnlDelta.TabIndex = 28;
			pnlOtherErr.CanvasColor = System.Drawing.SystemColors.Control;
			pnlOtherErr.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlOtherErr.Controls.Add(lblErrorOther);
			pnlOtherErr.DisabledBackColor = System.Drawing.Color.Empty;
			pnlOtherErr.Dock = DockStyle.Top;
			pnlOtherErr.Location = new System.Drawing.Point(0, 210);
			pnlOtherErr.Name = global::bl.bfi(63876);
			pnlOtherErr.Size = new System.Drawing.Size(855, 64);
			pnlOtherErr.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlOtherErr.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlOtherErr.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlOtherErr.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlOtherErr.Style.BorderWidth = 0;
			pnlOtherErr.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlOtherErr.Style.GradientAngle = 90;
			pnlOtherErr.TabIndex = 32;
			pnlOtherErr.Visible = false;
			pnlTrackId.CanvasColor = System.Drawing.SystemColors.Control;
			pnlTrackId.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlTrackId.Controls.Add(labelX4);
			pnlTrackId.Controls.Add(lblTrackId);
			pnlTrackId.DisabledBackColor = System.Drawing.Color.Empty;
			pnlTrackId.Dock = DockStyle.Top;
			pnlTrackId.Location = new System.Drawing.Point(0, 110);
			pnlTrackId.Name = global::bl.bfi(64388);
			pnlTrackId.Size = new System.Drawing.Size(855, 64);
			pnlTrackId.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlTrackId.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlTrackId.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlTrackId.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlTrackId.Style.BorderWidth = 0;
			pnlTrackId.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlTrackId.Style.GradientAngle = 90;
			pnlTrackId.TabIndex = 39;
			labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			labelX4.Location = new System.Drawing.Point(58, 6);
			labelX4.Name = global::bl.bfi(64037);
			labelX4.Size = new System.Drawing.Size(222, 47);
			labelX4.TabIndex = 1;
			labelX4.Text = global::bl.bfi(64045);
			labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
			lblTrackId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lblTrackId.Font = new System.Drawing.Font(global::bl.bfi(64071), 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			lblTrackId.Location = new System.Drawing.Point(298, 6);
			lblTrackId.Name = global::bl.bfi(64905);
			lblTrackId.Size = new System.Drawing.Size(486, 47);
			lblTrackId.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.MinimumSize = new System.Drawing.Size(788, 474);
			this.Name = global::bl.bfi(65023);
			this.Size = new System.Drawing.Size(859, 474);
			Title = global::bl.bfi(64979);
			pnlMain.ResumeLayout(false);
			pnlSum.ResumeLayout(false);
			pnlDelta.ResumeLayout(false);
			pnlOtherErr.ResumeLayout(false);
			pnlTrackId.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
