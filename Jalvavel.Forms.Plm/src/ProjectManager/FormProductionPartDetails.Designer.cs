namespace Jalvavel.Forms.Plm.ProjectManager
{
    partial class FormProductionPartDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        internal System.ComponentModel.BackgroundWorker bgwLoading;
        private DevComponents.AdvTree.ColumnHeader colName;
        private DevComponents.AdvTree.ColumnHeader colNC;
        private DevComponents.AdvTree.ColumnHeader quantityColumn;
        private DevComponents.AdvTree.ColumnHeader colQt;
        private DevComponents.AdvTree.Node node51;
        private DevComponents.AdvTree.Cell cellProject;
        private DevComponents.AdvTree.Cell cell12;
        private DevComponents.AdvTree.Cell cell14;
        private DevComponents.AdvTree.Cell cell16;
        private DevComponents.AdvTree.Node node8;
        private DevComponents.AdvTree.Cell cell9;
        private DevComponents.AdvTree.Cell cell11;
        private DevComponents.AdvTree.Cell cell13;
        private DevComponents.AdvTree.Cell cell15;
        private DevComponents.AdvTree.Node node11;
        private DevComponents.AdvTree.Node node9;
        private DevComponents.AdvTree.Node node5;
        private DevComponents.AdvTree.Node node6;
        private DevComponents.AdvTree.Node node13;
        internal ElnoRa.SpTreeView tvData;
        private System.Windows.Forms.ImageList imgListIcons;
        private DevComponents.AdvTree.Node node10;
        private DevComponents.AdvTree.Node node12;
        private DevComponents.AdvTree.Node node7;
        private DevComponents.AdvTree.Node node15;
        private DevComponents.AdvTree.ColumnHeader colOrdini;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProductionPartDetails));
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.tvData = new ElnoRa.SpTreeView();
            this.colName = new DevComponents.AdvTree.ColumnHeader();
            this.quantityColumn = new DevComponents.AdvTree.ColumnHeader();
            this.colOrdini = new DevComponents.AdvTree.ColumnHeader();
            this.colNC = new DevComponents.AdvTree.ColumnHeader();
            this.colQt = new DevComponents.AdvTree.ColumnHeader();
            this.imgListIcons = new System.Windows.Forms.ImageList(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            this.node51 = new DevComponents.AdvTree.Node();
            this.cellProject = new DevComponents.AdvTree.Cell();
            this.cell12 = new DevComponents.AdvTree.Cell();
            this.cell14 = new DevComponents.AdvTree.Cell();
            this.cell16 = new DevComponents.AdvTree.Cell();
            this.node8 = new DevComponents.AdvTree.Node();
            this.cell9 = new DevComponents.AdvTree.Cell();
            this.cell11 = new DevComponents.AdvTree.Cell();
            this.cell13 = new DevComponents.AdvTree.Cell();
            this.cell15 = new DevComponents.AdvTree.Cell();
            this.node11 = new DevComponents.AdvTree.Node();
            this.node10 = new DevComponents.AdvTree.Node();
            this.node12 = new DevComponents.AdvTree.Node();
            this.node9 = new DevComponents.AdvTree.Node();
            this.node5 = new DevComponents.AdvTree.Node();
            this.node6 = new DevComponents.AdvTree.Node();
            this.node13 = new DevComponents.AdvTree.Node();
            this.node7 = new DevComponents.AdvTree.Node();
            this.node15 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.bgwLoading = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvData)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
            this.stateBar.Location = new System.Drawing.Point(0, 400);
            this.stateBar.Size = new System.Drawing.Size(742, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tvData);
            this.pnlPrincipal.Size = new System.Drawing.Size(742, 400);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Chiudi";
            // 
            // tvData
            // 
            this.tvData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvData.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvData.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvData.BackgroundStyle.Class = "TreeBorderKey";
            this.tvData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvData.Columns.Add(this.colName);
            this.tvData.Columns.Add(this.quantityColumn);
            this.tvData.Columns.Add(this.colOrdini);
            this.tvData.Columns.Add(this.colNC);
            this.tvData.Columns.Add(this.colQt);
            this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvData.DoubleClickTogglesNode = false;
            this.tvData.DragDropEnabled = false;
            this.tvData.DragDropNodeCopyEnabled = false;
            this.tvData.EnableMassageOverlay = false;
            this.tvData.EnableWaitAnim = false;
            this.tvData.ExpandLineColor = System.Drawing.Color.Black;
            this.tvData.ExpandNodeOnDoubleClick = true;
            this.tvData.ImageList = this.imgListIcons;
            this.tvData.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
            this.tvData.Location = new System.Drawing.Point(0, 0);
            this.tvData.Menu = null;
            this.tvData.MessageOverlay = "";
            this.tvData.Name = "tvData";
            this.tvData.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node9});
            this.tvData.NodesConnector = this.nodeConnector1;
            this.tvData.NodeStyle = this.elementStyle1;
            this.tvData.PathSeparator = ";";
            this.tvData.Size = new System.Drawing.Size(742, 400);
            this.tvData.Styles.Add(this.elementStyle1);
            this.tvData.SuspendExpandChanging = false;
            this.tvData.TabIndex = 0;
            this.tvData.UnfocusedSelectedNodeTextcolor = null;
            // 
            // colName
            // 
            this.colName.Name = "colName";
            this.colName.SortingEnabled = false;
            this.colName.Text = "Nome";
            this.colName.Width.Absolute = 250;
            // 
            // quantityColumn
            // 
            this.quantityColumn.Name = "quantityColumn";
            this.quantityColumn.SortingEnabled = false;
            this.quantityColumn.Text = "Valore";
            this.quantityColumn.Width.Absolute = 70;
            // 
            // colOrdini
            // 
            this.colOrdini.Name = "colOrdini";
            this.colOrdini.SortingEnabled = false;
            this.colOrdini.Text = "Ordine";
            this.colOrdini.Width.Absolute = 100;
            // 
            // colNC
            // 
            this.colNC.Name = "colNC";
            this.colNC.SortingEnabled = false;
            this.colNC.Text = "Tags";
            this.colNC.Width.Absolute = 150;
            // 
            // colQt
            // 
            this.colQt.Name = "colQt";
            this.colQt.SortingEnabled = false;
            this.colQt.Text = "Note";
            this.colQt.Width.Absolute = 150;
            // 
            // imgListIcons
            // 
            this.imgListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListIcons.ImageStream")));
            this.imgListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListIcons.Images.SetKeyName(0, "");
            this.imgListIcons.Images.SetKeyName(1, "");
            this.imgListIcons.Images.SetKeyName(2, "");
            this.imgListIcons.Images.SetKeyName(3, "Item");
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.ImageIndex = 0;
            this.node1.Name = "node1";
            this.node1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node51});
            this.node1.Text = "Struttura";
            // 
            // node51
            // 
            this.node51.Cells.Add(this.cellProject);
            this.node51.Cells.Add(this.cell12);
            this.node51.Cells.Add(this.cell14);
            this.node51.Cells.Add(this.cell16);
            this.node51.Expanded = true;
            this.node51.ImageIndex = 1;
            this.node51.Name = "node51";
            this.node51.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node8,
            this.node11});
            this.node51.Text = "Codici";
            // 
            // cellProject
            // 
            this.cellProject.Name = "cellProject";
            this.cellProject.StyleMouseOver = null;
            // 
            // cell12
            // 
            this.cell12.Name = "cell12";
            this.cell12.StyleMouseOver = null;
            // 
            // cell14
            // 
            this.cell14.Name = "cell14";
            this.cell14.StyleMouseOver = null;
            // 
            // cell16
            // 
            this.cell16.Name = "cell16";
            this.cell16.StyleMouseOver = null;
            // 
            // node8
            // 
            this.node8.Cells.Add(this.cell9);
            this.node8.Cells.Add(this.cell11);
            this.node8.Cells.Add(this.cell13);
            this.node8.Cells.Add(this.cell15);
            this.node8.Expanded = true;
            this.node8.ImageIndex = 3;
            this.node8.Name = "node8";
            this.node8.Text = "Child";
            // 
            // cell9
            // 
            this.cell9.Name = "cell9";
            this.cell9.StyleMouseOver = null;
            // 
            // cell11
            // 
            this.cell11.Name = "cell11";
            this.cell11.StyleMouseOver = null;
            // 
            // cell13
            // 
            this.cell13.Name = "cell13";
            this.cell13.StyleMouseOver = null;
            // 
            // cell15
            // 
            this.cell15.Name = "cell15";
            this.cell15.StyleMouseOver = null;
            // 
            // node11
            // 
            this.node11.Expanded = true;
            this.node11.ImageIndex = 2;
            this.node11.Name = "node11";
            this.node11.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node10,
            this.node12});
            this.node11.Text = "@ORDER@";
            // 
            // node10
            // 
            this.node10.Expanded = true;
            this.node10.ImageIndex = 3;
            this.node10.Name = "node10";
            this.node10.Text = "Ordini collegati";
            // 
            // node12
            // 
            this.node12.Expanded = true;
            this.node12.ImageIndex = 3;
            this.node12.Name = "node12";
            this.node12.Text = "Consumo in piano di produzione";
            // 
            // node9
            // 
            this.node9.Expanded = true;
            this.node9.ImageIndex = 0;
            this.node9.Name = "node9";
            this.node9.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node5});
            this.node9.Text = "Usages";
            // 
            // node5
            // 
            this.node5.Expanded = true;
            this.node5.ImageIndex = 1;
            this.node5.Name = "node5";
            this.node5.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node6,
            this.node13});
            this.node5.Text = "Uso in Piano di Produzione";
            // 
            // node6
            // 
            this.node6.Expanded = true;
            this.node6.ImageIndex = 1;
            this.node6.Name = "node6";
            this.node6.Text = "Derivazioni";
            // 
            // node13
            // 
            this.node13.Expanded = true;
            this.node13.ImageIndex = 2;
            this.node13.Name = "node13";
            this.node13.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node7,
            this.node15});
            this.node13.Text = "Piani come derivati";
            // 
            // node7
            // 
            this.node7.Expanded = true;
            this.node7.ImageIndex = 3;
            this.node7.Name = "node7";
            this.node7.Text = "Allineamento piano";
            // 
            // node15
            // 
            this.node15.Expanded = true;
            this.node15.ImageIndex = 3;
            this.node15.Name = "node15";
            this.node15.Text = "Rilascio Permessi";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // FormProductionPartDetails
            // 
            this.ClientSize = new System.Drawing.Size(742, 442);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(758, 481);
            this.Name = "FormProductionPartDetails";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dettagli posizione produzione";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
