namespace ElnoRa
{
	partial class CommentControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabStripCommentaire = new DevComponents.DotNetBar.TabStrip();
			this.tabItemCommentaire2 = new DevComponents.DotNetBar.TabItem(this.components);
			this.txtCommentaire2 = new SPTextBox();
			this.tabItemCommentaire1 = new DevComponents.DotNetBar.TabItem(this.components);
			this.txtCommentaire1 = new SPTextBox();
			this.tabItemCommentaire3 = new DevComponents.DotNetBar.TabItem(this.components);
			this.txtCommentaire3 = new SPTextBox();
			this.tabItemCommentaire4 = new DevComponents.DotNetBar.TabItem(this.components);
			this.txtCommentaire4 = new SPTextBox();
			this.groupPanelCommentaire = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanelCommentaire.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabStripCommentaire
			// 
			this.tabStripCommentaire.AutoSelectAttachedControl = true;
			this.tabStripCommentaire.CanReorderTabs = false;
			this.tabStripCommentaire.CloseButtonVisible = true;
			this.tabStripCommentaire.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tabStripCommentaire.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 1F)});
			this.tabStripCommentaire.ColorScheme.TabItemBorder = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tabStripCommentaire.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(21, 102, 181), 0F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 1F)});
			this.tabStripCommentaire.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(0, 76, 151), 0F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 0.45F),
				new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.Empty, 1F)});
			this.tabStripCommentaire.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tabStripCommentaire.ColorScheme.TabPanelBorder = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tabStripCommentaire.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabStripCommentaire.ForeColor = System.Drawing.Color.Black;
			this.tabStripCommentaire.Location = new System.Drawing.Point(0, 0);
			this.tabStripCommentaire.Name = "tabStripCommentaire";
			this.tabStripCommentaire.SelectedTab = this.tabItemCommentaire2;
			this.tabStripCommentaire.Size = new System.Drawing.Size(366, 25);
			this.tabStripCommentaire.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
			this.tabStripCommentaire.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tabStripCommentaire.TabIndex = 0;
			this.tabStripCommentaire.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineFitContainer;
			this.tabStripCommentaire.Tabs.Add(this.tabItemCommentaire1);
			this.tabStripCommentaire.Tabs.Add(this.tabItemCommentaire2);
			this.tabStripCommentaire.Tabs.Add(this.tabItemCommentaire3);
			this.tabStripCommentaire.Tabs.Add(this.tabItemCommentaire4);
			// 
			// tabItemCommentaire2
			// 
			this.tabItemCommentaire2.AttachedControl = this.txtCommentaire2;
			this.tabItemCommentaire2.Name = "tabItemCommentaire2";
			this.tabItemCommentaire2.Text = "Commentaire 2";
			// 
			// txtCommentaire2
			// 
			this.txtCommentaire2.BackColor = System.Drawing.Color.White;
			this.txtCommentaire2.Border.BorderBottomWidth = 1;
			this.txtCommentaire2.Border.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.txtCommentaire2.Border.BorderLeftWidth = 1;
			this.txtCommentaire2.Border.BorderRightWidth = 1;
			this.txtCommentaire2.Border.BorderTopColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.txtCommentaire2.Border.BorderTopWidth = 1;
			this.txtCommentaire2.Border.Class = "TextBoxBorder";
			this.txtCommentaire2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtCommentaire2.DisabledBackColor = System.Drawing.Color.White;
			this.txtCommentaire2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCommentaire2.ForeColor = System.Drawing.Color.Black;
			this.txtCommentaire2.Location = new System.Drawing.Point(2, 2);
			this.txtCommentaire2.Multiline = true;
			this.txtCommentaire2.Name = "txtCommentaire2";
			this.txtCommentaire2.PreventEnterBeep = true;
			this.txtCommentaire2.Size = new System.Drawing.Size(356, 70);
			this.txtCommentaire2.TabIndex = 2;
			this.txtCommentaire2.TextChanged += new System.EventHandler(this.onTextChanged2);
			// 
			// tabItemCommentaire1
			// 
			this.tabItemCommentaire1.AttachedControl = this.txtCommentaire1;
			this.tabItemCommentaire1.Name = "tabItemCommentaire1";
			this.tabItemCommentaire1.Text = "Commentaire 1";
			// 
			// txtCommentaire1
			// 
			this.txtCommentaire1.BackColor = System.Drawing.Color.White;
			this.txtCommentaire1.Border.BorderBottomWidth = 1;
			this.txtCommentaire1.Border.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.txtCommentaire1.Border.BorderLeftWidth = 1;
			this.txtCommentaire1.Border.BorderRightWidth = 1;
			this.txtCommentaire1.Border.BorderTopColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.txtCommentaire1.Border.BorderTopWidth = 1;
			this.txtCommentaire1.Border.Class = "TextBoxBorder";
			this.txtCommentaire1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtCommentaire1.DisabledBackColor = System.Drawing.Color.White;
			this.txtCommentaire1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCommentaire1.ForeColor = System.Drawing.Color.Black;
			this.txtCommentaire1.Location = new System.Drawing.Point(2, 2);
			this.txtCommentaire1.Multiline = true;
			this.txtCommentaire1.Name = "txtCommentaire1";
			this.txtCommentaire1.PreventEnterBeep = true;
			this.txtCommentaire1.Size = new System.Drawing.Size(356, 70);
			this.txtCommentaire1.TabIndex = 1;
			this.txtCommentaire1.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// tabItemCommentaire3
			// 
			this.tabItemCommentaire3.AttachedControl = this.txtCommentaire3;
			this.tabItemCommentaire3.Name = "tabItemCommentaire3";
			this.tabItemCommentaire3.Text = "Commentaire 3";
			// 
			// txtCommentaire3
			// 
			this.txtCommentaire3.BackColor = System.Drawing.Color.White;
			this.txtCommentaire3.Border.BorderBottomWidth = 1;
			this.txtCommentaire3.Border.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.txtCommentaire3.Border.BorderLeftWidth = 1;
			this.txtCommentaire3.Border.BorderRightWidth = 1;
			this.txtCommentaire3.Border.BorderTopColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.txtCommentaire3.Border.BorderTopWidth = 1;
			this.txtCommentaire3.Border.Class = "TextBoxBorder";
			this.txtCommentaire3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtCommentaire3.DisabledBackColor = System.Drawing.Color.White;
			this.txtCommentaire3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCommentaire3.ForeColor = System.Drawing.Color.Black;
			this.txtCommentaire3.Location = new System.Drawing.Point(2, 2);
			this.txtCommentaire3.Multiline = true;
			this.txtCommentaire3.Name = "txtCommentaire3";
			this.txtCommentaire3.PreventEnterBeep = true;
			this.txtCommentaire3.Size = new System.Drawing.Size(356, 70);
			this.txtCommentaire3.TabIndex = 3;
			this.txtCommentaire3.TextChanged += new System.EventHandler(this.onTextChanged3);
			// 
			// tabItemCommentaire4
			// 
			this.tabItemCommentaire4.AttachedControl = this.txtCommentaire4;
			this.tabItemCommentaire4.Name = "tabItemCommentaire4";
			this.tabItemCommentaire4.Text = "Commentaire 4";
			// 
			// txtCommentaire4
			// 
			this.txtCommentaire4.BackColor = System.Drawing.Color.White;
			this.txtCommentaire4.Border.BorderBottomWidth = 1;
			this.txtCommentaire4.Border.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.txtCommentaire4.Border.BorderLeftWidth = 1;
			this.txtCommentaire4.Border.BorderRightWidth = 1;
			this.txtCommentaire4.Border.BorderTopColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.txtCommentaire4.Border.BorderTopWidth = 1;
			this.txtCommentaire4.Border.Class = "TextBoxBorder";
			this.txtCommentaire4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtCommentaire4.DisabledBackColor = System.Drawing.Color.White;
			this.txtCommentaire4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCommentaire4.ForeColor = System.Drawing.Color.Black;
			this.txtCommentaire4.Location = new System.Drawing.Point(2, 2);
			this.txtCommentaire4.Multiline = true;
			this.txtCommentaire4.Name = "txtCommentaire4";
			this.txtCommentaire4.PreventEnterBeep = true;
			this.txtCommentaire4.Size = new System.Drawing.Size(356, 70);
			this.txtCommentaire4.TabIndex = 4;
			this.txtCommentaire4.TextChanged += new System.EventHandler(this.onTextChanged4);
			// 
			// groupPanelCommentaire
			// 
			this.groupPanelCommentaire.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.groupPanelCommentaire.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanelCommentaire.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanelCommentaire.Controls.Add(this.txtCommentaire1);
			this.groupPanelCommentaire.Controls.Add(this.txtCommentaire3);
			this.groupPanelCommentaire.Controls.Add(this.txtCommentaire4);
			this.groupPanelCommentaire.Controls.Add(this.txtCommentaire2);
			this.groupPanelCommentaire.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanelCommentaire.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupPanelCommentaire.Location = new System.Drawing.Point(0, 25);
			this.groupPanelCommentaire.Name = "groupPanelCommentaire";
			this.groupPanelCommentaire.Padding = new System.Windows.Forms.Padding(2);
			this.groupPanelCommentaire.Size = new System.Drawing.Size(366, 77);
			this.groupPanelCommentaire.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanelCommentaire.Style.BackColorGradientAngle = 90;
			this.groupPanelCommentaire.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanelCommentaire.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCommentaire.Style.BorderBottomWidth = 1;
			this.groupPanelCommentaire.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanelCommentaire.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCommentaire.Style.BorderLeftWidth = 1;
			this.groupPanelCommentaire.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanelCommentaire.Style.BorderRightWidth = 1;
			this.groupPanelCommentaire.Style.BorderTopWidth = 1;
			this.groupPanelCommentaire.Style.CornerDiameter = 4;
			this.groupPanelCommentaire.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanelCommentaire.Style.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanelCommentaire.Style.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanelCommentaire.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanelCommentaire.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanelCommentaire.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanelCommentaire.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanelCommentaire.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanelCommentaire.TabIndex = 5;
			// 
			// CommentControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupPanelCommentaire);
			this.Controls.Add(this.tabStripCommentaire);
			this.MinimumSize = new System.Drawing.Size(100, 52);
			this.Name = "CommentControl";
			this.Size = new System.Drawing.Size(366, 102);
			this.groupPanelCommentaire.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private SPTextBox txtCommentaire1;
		private DevComponents.DotNetBar.TabStrip tabStripCommentaire;
		private DevComponents.DotNetBar.TabItem tabItemCommentaire1;
		private DevComponents.DotNetBar.TabItem tabItemCommentaire2;
		private DevComponents.DotNetBar.TabItem tabItemCommentaire3;
		private SPTextBox txtCommentaire3;
		private SPTextBox txtCommentaire2;
		private DevComponents.DotNetBar.TabItem tabItemCommentaire4;
		private SPTextBox txtCommentaire4;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanelCommentaire;
	}
}
