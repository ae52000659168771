namespace Jalvavel.WorkshopAssistant.Forms
{
    partial class FormSelectWorkstation
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectWorkstation));
            this.metroTilePanel = new DevComponents.DotNetBar.Metro.MetroTilePanel();
            this.metroTileItem1 = new DevComponents.DotNetBar.Metro.MetroTileItem();
            this.metroTileItem2 = new DevComponents.DotNetBar.Metro.MetroTileItem();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.metroTilePanel);
            this.pnlMain.Size = new System.Drawing.Size(996, 407);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            // 
            // metroTilePanel
            // 
            this.metroTilePanel.ContainerControlProcessDialogKey = true;
            this.metroTilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.metroTilePanel.BackgroundStyle.Class = "";
            this.metroTilePanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.metroTilePanel.DragDropSupport = true;
            this.metroTilePanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.metroTilePanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.metroTileItem1});
            this.metroTilePanel.ItemSpacing = 4;
            this.metroTilePanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.metroTilePanel.Location = new System.Drawing.Point(0, 0);
            this.metroTilePanel.MultiLine = true;
            this.metroTilePanel.Name = "metroTilePanel";
            this.metroTilePanel.ReserveLeftSpace = false;
            this.metroTilePanel.Size = new System.Drawing.Size(996, 407);
            this.metroTilePanel.TabIndex = 43;
            this.metroTilePanel.Text = "metroTilePanel1";
            // 
            // metroTileItem1
            // 
            this.metroTileItem1.CheckBehavior = DevComponents.DotNetBar.Metro.eMetroTileCheckBehavior.CheckOnClick;
            this.metroTileItem1.Image = ((System.Drawing.Image)(resources.GetObject("metroTileItem1.Image")));
            this.metroTileItem1.ImageIndent = new System.Drawing.Point(0, 15);
            this.metroTileItem1.ImageTextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.metroTileItem1.Name = "metroTileItem1";
            this.metroTileItem1.SymbolColor = System.Drawing.Color.Empty;
            this.metroTileItem1.Text = "metroTileItem1";
            this.metroTileItem1.TileColor = DevComponents.DotNetBar.Metro.eMetroTileColor.Green;
            this.metroTileItem1.TileStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.metroTileItem1.TileStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.metroTileItem1.TileStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.metroTileItem1.TileStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.metroTileItem1.TileStyle.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.metroTileItem1.TileStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.metroTileItem1.TileStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.metroTileItem1.TileStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.metroTileItem1.TileStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.metroTileItem1.TileStyle.PaddingBottom = 20;
            this.metroTileItem1.TileStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.metroTileItem1.TitleText = "|.";
            this.metroTileItem1.TitleTextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // metroTileItem2
            // 
            this.metroTileItem2.Name = "metroTileItem2";
            this.metroTileItem2.SymbolColor = System.Drawing.Color.Empty;
            this.metroTileItem2.TileColor = DevComponents.DotNetBar.Metro.eMetroTileColor.Default;
            this.metroTileItem2.TileStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FormSelectWorkstation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ButtonOkVisible = false;
            this.Name = "FormSelectWorkstation";
            this.Size = new System.Drawing.Size(1000, 610);
            this.Title = "Форма выбора рабочих постов |.ПИК.|";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.Metro.MetroTileItem metroTileItem1;
        internal DevComponents.DotNetBar.Metro.MetroTilePanel metroTilePanel;
        private DevComponents.DotNetBar.Metro.MetroTileItem metroTileItem2;
    }
}
