namespace Jalvavel.Interfaces.Alnelix.JobExport
{
	partial class FormExportOptions
	{
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.pnlNibbling.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsGeneral
			// 
			this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
			this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
			this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
			this.tsGeneral.SelectedTab = this.tiConnection;
			this.tsGeneral.Size = new System.Drawing.Size(405, 27);
			// 
			// grpNibbling
			// 
			this.grpNibbling.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpNibbling.Style.BackColorGradientAngle = 90;
			this.grpNibbling.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpNibbling.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNibbling.Style.BorderBottomWidth = 1;
			this.grpNibbling.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpNibbling.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNibbling.Style.BorderLeftWidth = 1;
			this.grpNibbling.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNibbling.Style.BorderRightWidth = 1;
			this.grpNibbling.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpNibbling.Style.BorderTopWidth = 1;
			this.grpNibbling.Style.CornerDiameter = 4;
			this.grpNibbling.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpNibbling.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpNibbling.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpNibbling.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpNibbling.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpNibbling.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// pnlNibbling
			// 
			this.pnlNibbling.Size = new System.Drawing.Size(760, 341);
			this.pnlNibbling.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlNibbling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlNibbling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlNibbling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlNibbling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlNibbling.Style.GradientAngle = 90;
			// 
			// stateBar
			// 
			this.stateBar.Location = new System.Drawing.Point(0, 299);
			this.stateBar.Size = new System.Drawing.Size(445, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.SetChildIndex( this.tsGeneral, 0 );
			this.pnlPrincipal.Controls.SetChildIndex( this.connectionOptionsControl1, 0 );
			this.pnlPrincipal.Controls.SetChildIndex( this.pnlNibbling, 0 );
			this.pnlPrincipal.Size = new System.Drawing.Size(445, 299);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// connectionOptionsControl1
			// 
			this.connectionOptionsControl1.Size = new System.Drawing.Size(405, 232);
			// 
			// FormExportOptions
			// 
			this.ClientSize = new System.Drawing.Size(445, 341);
			this.DoubleBuffered = true;
			this.Name = "FormExportOptions";
			this.Controls.SetChildIndex( this.stateBar, 0 );
			this.Controls.SetChildIndex( this.pnlPrincipal, 0 );
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.pnlNibbling.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
