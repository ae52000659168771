namespace ElnoRa.DocViewer.XpsViewer
{
    partial class XpsViewer
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XpsViewer));
            this.mToolbar = new DevComponents.DotNetBar.Bar();
            this.lblNbPages = new DevComponents.DotNetBar.LabelX();
            this.btnFirstPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnPreviousPage = new DevComponents.DotNetBar.ButtonItem();
            this.mTextContainer = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnNextPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnLastPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom10 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom25 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom50 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom100 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom200 = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoom300 = new DevComponents.DotNetBar.ButtonItem();
            this.siZoom = new DevComponents.DotNetBar.SliderItem();
            this.xpsDocumentViewer = new ElnoRa.Printing.DocumentViewer();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbar)).BeginInit();
            this.mToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolbar
            // 
            this.mToolbar.AntiAlias = true;
            this.mToolbar.Controls.Add(this.lblNbPages);
            this.mToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.mToolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.mToolbar.IsMaximized = false;
            this.mToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFirstPage,
            this.btnPreviousPage,
            this.mTextContainer,
            this.btnNextPage,
            this.btnLastPage,
            this.btnZoom,
            this.siZoom});
            this.mToolbar.Location = new System.Drawing.Point(0, 0);
            this.mToolbar.Name = "mToolbar";
            this.mToolbar.RoundCorners = false;
            this.mToolbar.Size = new System.Drawing.Size(445, 28);
            this.mToolbar.Stretch = true;
            this.mToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mToolbar.TabIndex = 4;
            this.mToolbar.TabStop = false;
            this.mToolbar.Text = "mToolbar";
            // 
            // lblNbPages
            // 
            this.lblNbPages.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNbPages.BackColor = System.Drawing.Color.Transparent;
            this.lblNbPages.Location = new System.Drawing.Point(51, 2);
            this.lblNbPages.Name = "lblNbPages";
            this.lblNbPages.Size = new System.Drawing.Size(35, 23);
            this.lblNbPages.TabIndex = 7;
            this.lblNbPages.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.BeginGroup = true;
            this.btnFirstPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFirstPage.Icon")));
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Text = "FirstPage";
            this.btnFirstPage.Tooltip = "FirstPage";
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPreviousPage.Icon")));
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnPreviousPage.Text = "PreviousPage";
            this.btnPreviousPage.Tooltip = "PreviousPage";
            // 
            // mTextContainer
            // 
            this.mTextContainer.AllowItemResize = false;
            this.mTextContainer.Control = this.lblNbPages;
            this.mTextContainer.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.mTextContainer.Name = "mTextContainer";
            // 
            // btnNextPage
            // 
            this.btnNextPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNextPage.Icon")));
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnNextPage.Text = "NextPage";
            this.btnNextPage.Tooltip = "NextPage";
            // 
            // btnLastPage
            // 
            this.btnLastPage.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLastPage.Icon")));
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Text = "LastPage";
            this.btnLastPage.Tooltip = "LastPage";
            // 
            // btnZoom
            // 
            this.btnZoom.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnZoom10,
            this.btnZoom25,
            this.btnZoom50,
            this.btnZoom100,
            this.btnZoom200,
            this.btnZoom300});
            this.btnZoom.Text = "Zoom...";
            // 
            // btnZoom10
            // 
            this.btnZoom10.Name = "btnZoom10";
            this.btnZoom10.Text = "10 %";
            // 
            // btnZoom25
            // 
            this.btnZoom25.Name = "btnZoom25";
            this.btnZoom25.Text = "25 %";
            // 
            // btnZoom50
            // 
            this.btnZoom50.Name = "btnZoom50";
            this.btnZoom50.Text = "50 %";
            // 
            // btnZoom100
            // 
            this.btnZoom100.Name = "btnZoom100";
            this.btnZoom100.Text = "100 %";
            // 
            // btnZoom200
            // 
            this.btnZoom200.Name = "btnZoom200";
            this.btnZoom200.Text = "200 %";
            // 
            // btnZoom300
            // 
            this.btnZoom300.Name = "btnZoom300";
            this.btnZoom300.Text = "300 %";
            // 
            // siZoom
            // 
            this.siZoom.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.siZoom.LabelVisible = false;
            this.siZoom.Maximum = 1000;
            this.siZoom.Name = "siZoom";
            this.siZoom.Step = 1000;
            this.siZoom.Value = 500;
            this.siZoom.Width = 250;
            // 
            // xpsDocumentViewer
            // 
            this.xpsDocumentViewer.AllowDrop = true;
            this.xpsDocumentViewer.BackColor = System.Drawing.Color.Transparent;
            this.xpsDocumentViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpsDocumentViewer.Location = new System.Drawing.Point(0, 0);
            this.xpsDocumentViewer.Name = "mDocumentViewer";
            this.xpsDocumentViewer.Size = new System.Drawing.Size(445, 447);
            this.xpsDocumentViewer.TabIndex = 5;
            this.xpsDocumentViewer.Zoom = 100;
            // 
            // XpsViewer
            // 
            this.Controls.Add(this.mToolbar);
            this.Controls.Add(this.xpsDocumentViewer);
            this.Name = "XpsViewer";
            this.Size = new System.Drawing.Size(445, 447);
            ((System.ComponentModel.ISupportInitialize)(this.mToolbar)).EndInit();
            this.mToolbar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar mToolbar;
        internal DevComponents.DotNetBar.LabelX lblNbPages;
        internal DevComponents.DotNetBar.ButtonItem btnFirstPage;
        internal DevComponents.DotNetBar.ButtonItem btnPreviousPage;
        private DevComponents.DotNetBar.ControlContainerItem mTextContainer;
        internal DevComponents.DotNetBar.ButtonItem btnNextPage;
        internal DevComponents.DotNetBar.ButtonItem btnLastPage;
        internal DevComponents.DotNetBar.ButtonItem btnZoom;
        internal DevComponents.DotNetBar.ButtonItem btnZoom10;
        internal DevComponents.DotNetBar.ButtonItem btnZoom25;
        internal DevComponents.DotNetBar.ButtonItem btnZoom50;
        internal DevComponents.DotNetBar.ButtonItem btnZoom100;
        internal DevComponents.DotNetBar.ButtonItem btnZoom200;
        internal DevComponents.DotNetBar.ButtonItem btnZoom300;
        internal DevComponents.DotNetBar.SliderItem siZoom;
        internal ElnoRa.Printing.DocumentViewer xpsDocumentViewer;
    }
}
