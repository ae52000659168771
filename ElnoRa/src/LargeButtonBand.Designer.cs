namespace ElnoRa
{
    partial class LargeButtonBand
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LargeButtonBand));
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.flowLayoutPanel = new SP_FlowLayoutPanel();
            this.buttonItemAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonItemDelete = new DevComponents.DotNetBar.ButtonX();
            this.labelTitle = new DevComponents.DotNetBar.LabelX();
            this.panelEx.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.flowLayoutPanel);
            this.panelEx.Controls.Add(this.labelTitle);
            this.panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx.Location = new System.Drawing.Point(0, 0);
            this.panelEx.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx.Name = "panelEx";
            this.panelEx.Size = new System.Drawing.Size(660, 70);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            this.panelEx.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.flowLayoutPanel.Controls.Add(this.buttonItemAdd);
            this.flowLayoutPanel.Controls.Add(this.buttonItemDelete);
            this.flowLayoutPanel.Location = new System.Drawing.Point(5, 21);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(66, 29);
            this.flowLayoutPanel.TabIndex = 23;
            // 
            // buttonItemAdd
            // 
            this.buttonItemAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonItemAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonItemAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonItemAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemAdd.Image")));
            this.buttonItemAdd.ImageFixedSize = new System.Drawing.Size(22, 22);
            this.buttonItemAdd.Location = new System.Drawing.Point(0, 0);
            this.buttonItemAdd.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonItemAdd.Name = "buttonItemAdd";
            this.buttonItemAdd.Size = new System.Drawing.Size(28, 28);
            this.buttonItemAdd.TabIndex = 20;
            this.buttonItemAdd.Tooltip = "Ajouter";
            this.buttonItemAdd.Click += new System.EventHandler(this.RaiseAddButtonClick);
            // 
            // buttonItemDelete
            // 
            this.buttonItemDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonItemDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonItemDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDelete.Image")));
            this.buttonItemDelete.ImageFixedSize = new System.Drawing.Size(22, 22);
            this.buttonItemDelete.Location = new System.Drawing.Point(33, 0);
            this.buttonItemDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonItemDelete.Name = "buttonItemDelete";
            this.buttonItemDelete.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.buttonItemDelete.Size = new System.Drawing.Size(28, 28);
            this.buttonItemDelete.TabIndex = 21;
            this.buttonItemDelete.Tooltip = "Supprimer";
            this.buttonItemDelete.Click += new System.EventHandler(this.RaiseDeleteButtonClick);
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(5, 21);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(641, 28);
            this.labelTitle.TabIndex = 22;
            this.labelTitle.Text = "Titre";
            this.labelTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // LargeButtonBand
            // 
            this.Controls.Add(this.panelEx);
            this.MinimumSize = new System.Drawing.Size(70, 40);
            this.Name = "LargeButtonBand";
            this.Size = new System.Drawing.Size(660, 70);
            this.panelEx.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelEx;
        private DevComponents.DotNetBar.ButtonX buttonItemAdd;
        private DevComponents.DotNetBar.ButtonX buttonItemDelete;
        private DevComponents.DotNetBar.LabelX labelTitle;
        private SP_FlowLayoutPanel flowLayoutPanel;
    }
}
