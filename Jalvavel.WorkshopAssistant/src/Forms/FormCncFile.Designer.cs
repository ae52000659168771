namespace Jalvavel.WorkshopAssistant.Forms
{
    partial class FormCncFile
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCncFile));
            this.tsCncFile = new DevComponents.DotNetBar.TabStrip();
            this.tabItemCncFile = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelExCncFile = new DevComponents.DotNetBar.PanelEx();
            this.richTextBoxEx2 = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.pnlMain.SuspendLayout();
            this.panelExCncFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panelExCncFile);
            this.pnlMain.Controls.Add(this.tsCncFile);
            this.pnlMain.Size = new System.Drawing.Size(1471, 465);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // tsCncFile
            // 
            this.tsCncFile.AutoHideSystemBox = true;
            this.tsCncFile.AutoSelectAttachedControl = true;
            this.tsCncFile.CanReorderTabs = false;
            this.tsCncFile.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tsCncFile.CloseButtonVisible = false;
            this.tsCncFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsCncFile.FixedTabSize = new System.Drawing.Size(0, 60);
            this.tsCncFile.ForeColor = System.Drawing.Color.Black;
            this.tsCncFile.Location = new System.Drawing.Point(0, 0);
            this.tsCncFile.Name = "tsCncFile";
            this.tsCncFile.SelectedTab = this.tabItemCncFile;
            this.tsCncFile.Size = new System.Drawing.Size(1471, 55);
            this.tsCncFile.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsCncFile.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsCncFile.TabIndex = 0;
            this.tsCncFile.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsCncFile.Tabs.Add(this.tabItemCncFile);
            // 
            // tabItemCncFile
            // 
            this.tabItemCncFile.Name = "tabItemCncFile";
            this.tabItemCncFile.Text = "CNC file";
            // 
            // panelExCncFile
            // 
            this.panelExCncFile.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExCncFile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExCncFile.Controls.Add(this.richTextBoxEx2);
            this.panelExCncFile.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExCncFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExCncFile.Location = new System.Drawing.Point(0, 55);
            this.panelExCncFile.Name = "panelExCncFile";
            this.panelExCncFile.Padding = new System.Windows.Forms.Padding(16);
            this.panelExCncFile.Size = new System.Drawing.Size(1471, 410);
            this.panelExCncFile.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExCncFile.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExCncFile.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExCncFile.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExCncFile.Style.GradientAngle = 90;
            this.panelExCncFile.TabIndex = 2;
            // 
            // richTextBoxEx2
            // 
            this.richTextBoxEx2.BackColor = System.Drawing.Color.White;
            this.richTextBoxEx2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.richTextBoxEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEx2.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxEx2.ForeColor = System.Drawing.Color.Black;
            this.richTextBoxEx2.Location = new System.Drawing.Point(16, 16);
            this.richTextBoxEx2.Name = "richTextBoxEx2";
            this.richTextBoxEx2.ReadOnly = true;
            this.richTextBoxEx2.Rtf = resources.GetString("richTextBoxEx2.Rtf");
            this.richTextBoxEx2.Size = new System.Drawing.Size(1439, 378);
            this.richTextBoxEx2.TabIndex = 2;
            this.richTextBoxEx2.Text = resources.GetString("richTextBoxEx2.Text");
            // 
            // FormCncFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonCancelVisible = false;
            this.Fill = true;
            this.Name = "FormCncFile";
            this.Size = new System.Drawing.Size(1475, 668);
            this.Title = "CNC file";
            this.pnlMain.ResumeLayout(false);
            this.panelExCncFile.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelExCncFile;
        private DevComponents.DotNetBar.TabItem tabItemCncFile;
        internal DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx2;
        internal DevComponents.DotNetBar.TabStrip tsCncFile;
    }
}
