namespace ElnoRa.Data.Alridex.PartInfo
{
    partial class PartInfoControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Ag_Liste = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.bsPart = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Ag_Liste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPart)).BeginInit();
            this.SuspendLayout();
            // 
            // Ag_Liste
            // 
            this.Ag_Liste.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.Ag_Liste.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.Ag_Liste.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.Ag_Liste.BackgroundStyle.Class = global::cx.dmd(12021);
            this.Ag_Liste.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Ag_Liste.Columns.Add(this.columnHeader1);
            this.Ag_Liste.Columns.Add(this.columnHeader2);
            this.Ag_Liste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Ag_Liste.DragDropEnabled = false;
            this.Ag_Liste.DragDropNodeCopyEnabled = false;
            this.Ag_Liste.EnableMassageOverlay = false;
            this.Ag_Liste.EnableWaitAnim = false;
            this.Ag_Liste.ExpandWidth = 15;
            this.Ag_Liste.GridLinesColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Ag_Liste.GridRowLines = true;
            this.Ag_Liste.LicenseKey = global::cx.dmd(11919);
            this.Ag_Liste.Location = new System.Drawing.Point(0, 0);
            this.Ag_Liste.MessageOverlay = "";
            this.Ag_Liste.Name = global::cx.dmd(11600);
            this.Ag_Liste.NodesConnector = this.nodeConnector1;
            this.Ag_Liste.NodeStyle = this.elementStyle1;
            this.Ag_Liste.PathSeparator = global::cx.dmd(11971);
            this.Ag_Liste.Size = new System.Drawing.Size(338, 150);
            this.Ag_Liste.Styles.Add(this.elementStyle1);
            this.Ag_Liste.SuspendExpandChanging = false;
            this.Ag_Liste.TabIndex = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = global::cx.dmd(11961);
            this.columnHeader1.Text = global::cx.dmd(11640);
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = global::cx.dmd(11584);
            this.columnHeader2.StretchToFill = true;
            this.columnHeader2.Text = global::cx.dmd(11958);
            this.columnHeader2.Width.Absolute = 150;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = global::cx.dmd(11973);
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // bsPart
            // 
            this.bsPart.DataSource = typeof(ValvoNia.Cad.Cam3D.ProjectStructure.PartView);
            // 
            // PartInfoControl
            // 
            this.Controls.Add(this.Ag_Liste);
            this.Name = global::cx.dmd(11945);
            this.Size = new System.Drawing.Size(338, 150);
            ((System.ComponentModel.ISupportInitialize)(this.Ag_Liste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPart)).EndInit();
            this.ResumeLayout(false);
        }

        private ElnoRa.SpTreeView Ag_Liste;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        internal System.Windows.Forms.BindingSource bsPart;
    }
}
