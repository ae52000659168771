namespace Jalvavel.Interfaces.Plm.Common
{
    partial class DrivingQuadrant
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.rbpDrivingQuadrant = new ElnoRa.RadioButtonPanel();
            this.rbQ1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlCenter = new DevComponents.DotNetBar.PanelEx();
            this.pnlCenterInner = new DevComponents.DotNetBar.PanelEx();
            this.pnlVertical = new DevComponents.DotNetBar.PanelEx();
            this.pnlVerticalInner = new DevComponents.DotNetBar.PanelEx();
            this.pnlHorizontal = new DevComponents.DotNetBar.PanelEx();
            this.pnlHorizontalInner = new DevComponents.DotNetBar.PanelEx();
            this.rbQ2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbQ3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbQ4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbpDrivingQuadrant.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.pnlVertical.SuspendLayout();
            this.pnlHorizontal.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbpDrivingQuadrant
            // 
            this.rbpDrivingQuadrant.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rbpDrivingQuadrant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbpDrivingQuadrant.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpDrivingQuadrant.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpDrivingQuadrant.Controls.Add(this.rbQ4);
            this.rbpDrivingQuadrant.Controls.Add(this.rbQ3);
            this.rbpDrivingQuadrant.Controls.Add(this.rbQ2);
            this.rbpDrivingQuadrant.Controls.Add(this.rbQ1);
            this.rbpDrivingQuadrant.Controls.Add(this.pnlCenter);
            this.rbpDrivingQuadrant.Controls.Add(this.pnlVertical);
            this.rbpDrivingQuadrant.Controls.Add(this.pnlHorizontal);
            this.rbpDrivingQuadrant.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpDrivingQuadrant.Location = new System.Drawing.Point(0, 0);
            this.rbpDrivingQuadrant.Name = "rbpDrivingQuadrant";
            this.rbpDrivingQuadrant.Size = new System.Drawing.Size(105, 80);
            this.rbpDrivingQuadrant.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpDrivingQuadrant.Style.BackColorGradientAngle = 90;
            this.rbpDrivingQuadrant.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpDrivingQuadrant.Style.BorderBottomWidth = 1;
            this.rbpDrivingQuadrant.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpDrivingQuadrant.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpDrivingQuadrant.Style.BorderLeftWidth = 1;
            this.rbpDrivingQuadrant.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpDrivingQuadrant.Style.BorderRightWidth = 1;
            this.rbpDrivingQuadrant.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpDrivingQuadrant.Style.BorderTopWidth = 1;
            this.rbpDrivingQuadrant.Style.CornerDiameter = 4;
            this.rbpDrivingQuadrant.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpDrivingQuadrant.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpDrivingQuadrant.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpDrivingQuadrant.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpDrivingQuadrant.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpDrivingQuadrant.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpDrivingQuadrant.TabIndex = 0;
            this.rbpDrivingQuadrant.Text = "";
            this.rbpDrivingQuadrant.Value = 0;
            this.rbpDrivingQuadrant.ValueObject = 0;
            // 
            // rbQ1
            // 
            this.rbQ1.BackColor = System.Drawing.Color.Transparent;
            this.rbQ1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbQ1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbQ1.Checked = true;
            this.rbQ1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbQ1.CheckValue = "Y";
            this.rbQ1.Location = new System.Drawing.Point(66, -3);
            this.rbQ1.Name = "rbQ1";
            this.rbQ1.Size = new System.Drawing.Size(30, 23);
            this.rbQ1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbQ1.TabIndex = 0;
            this.rbQ1.Text = "";
            // 
            // pnlCenter
            // 
            this.pnlCenter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCenter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCenter.Controls.Add(this.pnlCenterInner);
            this.pnlCenter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCenter.Location = new System.Drawing.Point(45, 24);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(10, 10);
            this.pnlCenter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCenter.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlCenter.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlCenter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCenter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCenter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCenter.Style.GradientAngle = 90;
            this.pnlCenter.TabIndex = 34;
            // 
            // pnlCenterInner
            // 
            this.pnlCenterInner.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCenterInner.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCenterInner.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCenterInner.Location = new System.Drawing.Point(35, 86);
            this.pnlCenterInner.Name = "pnlCenterInner";
            this.pnlCenterInner.Size = new System.Drawing.Size(101, 19);
            this.pnlCenterInner.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCenterInner.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlCenterInner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCenterInner.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCenterInner.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCenterInner.Style.GradientAngle = 90;
            this.pnlCenterInner.TabIndex = 15;
            this.pnlCenterInner.Text = "pnlCenterInner";
            // 
            // pnlVertical
            // 
            this.pnlVertical.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlVertical.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlVertical.Controls.Add(this.pnlVerticalInner);
            this.pnlVertical.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlVertical.Location = new System.Drawing.Point(45, 3);
            this.pnlVertical.Name = "pnlVertical";
            this.pnlVertical.Size = new System.Drawing.Size(10, 54);
            this.pnlVertical.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlVertical.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlVertical.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlVertical.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlVertical.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlVertical.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlVertical.Style.GradientAngle = 90;
            this.pnlVertical.TabIndex = 30;
            // 
            // pnlVerticalInner
            // 
            this.pnlVerticalInner.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlVerticalInner.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlVerticalInner.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlVerticalInner.Location = new System.Drawing.Point(35, 86);
            this.pnlVerticalInner.Name = "pnlVerticalInner";
            this.pnlVerticalInner.Size = new System.Drawing.Size(101, 19);
            this.pnlVerticalInner.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlVerticalInner.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlVerticalInner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlVerticalInner.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlVerticalInner.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlVerticalInner.Style.GradientAngle = 90;
            this.pnlVerticalInner.TabIndex = 15;
            this.pnlVerticalInner.Text = "pnlVerticalInner";
            // 
            // pnlHorizontal
            // 
            this.pnlHorizontal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHorizontal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHorizontal.Controls.Add(this.pnlHorizontalInner);
            this.pnlHorizontal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHorizontal.Location = new System.Drawing.Point(2, 24);
            this.pnlHorizontal.Name = "pnlHorizontal";
            this.pnlHorizontal.Size = new System.Drawing.Size(95, 10);
            this.pnlHorizontal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHorizontal.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlHorizontal.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlHorizontal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHorizontal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHorizontal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHorizontal.Style.GradientAngle = 90;
            this.pnlHorizontal.TabIndex = 26;
            // 
            // pnlHorizontalInner
            // 
            this.pnlHorizontalInner.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlHorizontalInner.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHorizontalInner.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHorizontalInner.Location = new System.Drawing.Point(35, 86);
            this.pnlHorizontalInner.Name = "pnlHorizontalInner";
            this.pnlHorizontalInner.Size = new System.Drawing.Size(101, 19);
            this.pnlHorizontalInner.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHorizontalInner.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlHorizontalInner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlHorizontalInner.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlHorizontalInner.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlHorizontalInner.Style.GradientAngle = 90;
            this.pnlHorizontalInner.TabIndex = 15;
            this.pnlHorizontalInner.Text = "pnlHorizontalInner";
            // 
            // rbQ2
            // 
            this.rbQ2.BackColor = System.Drawing.Color.Transparent;
            this.rbQ2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbQ2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbQ2.Location = new System.Drawing.Point(10, -3);
            this.rbQ2.Name = "rbQ2";
            this.rbQ2.Size = new System.Drawing.Size(30, 23);
            this.rbQ2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbQ2.TabIndex = 1;
            this.rbQ2.TabStop = false;
            this.rbQ2.Text = "";
            // 
            // rbQ3
            // 
            this.rbQ3.BackColor = System.Drawing.Color.Transparent;
            this.rbQ3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbQ3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbQ3.Location = new System.Drawing.Point(10, 36);
            this.rbQ3.Name = "rbQ3";
            this.rbQ3.Size = new System.Drawing.Size(30, 23);
            this.rbQ3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbQ3.TabIndex = 2;
            this.rbQ3.TabStop = false;
            this.rbQ3.Text = "";
            // 
            // rbQ4
            // 
            this.rbQ4.BackColor = System.Drawing.Color.Transparent;
            this.rbQ4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbQ4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbQ4.Location = new System.Drawing.Point(66, 36);
            this.rbQ4.Name = "rbQ4";
            this.rbQ4.Size = new System.Drawing.Size(30, 23);
            this.rbQ4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbQ4.TabIndex = 3;
            this.rbQ4.TabStop = false;
            this.rbQ4.Text = "";
            // 
            // DrivingQuadrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbpDrivingQuadrant);
            this.MaximumSize = new System.Drawing.Size(105, 80);
            this.MinimumSize = new System.Drawing.Size(105, 80);
            this.Name = "DrivingQuadrant";
            this.Size = new System.Drawing.Size(105, 80);
            this.rbpDrivingQuadrant.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            this.pnlVertical.ResumeLayout(false);
            this.pnlHorizontal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal ElnoRa.RadioButtonPanel rbpDrivingQuadrant;
        private DevComponents.DotNetBar.PanelEx pnlVertical;
        private DevComponents.DotNetBar.PanelEx pnlVerticalInner;
        private DevComponents.DotNetBar.PanelEx pnlHorizontal;
        private DevComponents.DotNetBar.PanelEx pnlHorizontalInner;
        private DevComponents.DotNetBar.PanelEx pnlCenter;
        private DevComponents.DotNetBar.PanelEx pnlCenterInner;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbQ3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbQ2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbQ1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbQ4;
    }
}
