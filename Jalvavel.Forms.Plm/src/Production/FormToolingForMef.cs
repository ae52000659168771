/*
 * Lays out the tooling dialog: a close button in the state bar and a four-column tree view docked
 * to fill the main panel, with an image list, node style and a background worker. The form wires
 * no handlers itself; FormToolingForMefManager subscribes to its events and fills the tree.
 */
using System.Windows.Forms;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.Production
{
    public class FormToolingForMef : FormBaseDialog
    {
        //--- Constructor ---------------------------------------
        public FormToolingForMef() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only the components container is disposed here; it owns imageList1, the one component
        /// created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormToolingForMef));
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.tvData = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.bgwDataLoading = new System.ComponentModel.BackgroundWorker();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvData)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnClose });
            this.stateBar.Location = new System.Drawing.Point(0, 404);
            this.stateBar.Size = new System.Drawing.Size(650, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tvData);
            this.pnlPrincipal.Size = new System.Drawing.Size(650, 404);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnClose
            // 
            this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(378895))));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = global::aps.aicm(382329);
            this.btnClose.Text = global::aps.aicm(381021);
            // 
            // tvData
            // 
            this.tvData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvData.AllowDrop = true;
            this.tvData.BackColor = System.Drawing.SystemColors.Window;
            this.tvData.BackgroundStyle.Class = global::aps.aicm(382291);
            this.tvData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvData.Columns.Add(this.columnHeader1);
            this.tvData.Columns.Add(this.columnHeader2);
            this.tvData.Columns.Add(this.columnHeader3);
            this.tvData.Columns.Add(this.columnHeader4);
            this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvData.DragDropEnabled = false;
            this.tvData.DragDropNodeCopyEnabled = false;
            this.tvData.EnableMassageOverlay = false;
            this.tvData.EnableWaitAnim = false;
            this.tvData.ImageList = this.imageList1;
            this.tvData.LicenseKey = global::aps.aicm(380989);
            this.tvData.Location = new System.Drawing.Point(0, 0);
            this.tvData.MessageOverlay = "";
            this.tvData.Name = global::aps.aicm(381026);
            this.tvData.NodesConnector = this.nodeConnector1;
            this.tvData.NodeStyle = this.elementStyle1;
            this.tvData.PathSeparator = global::aps.aicm(381098);
            this.tvData.Size = new System.Drawing.Size(650, 404);
            this.tvData.Styles.Add(this.elementStyle1);
            this.tvData.SuspendExpandChanging = false;
            this.tvData.TabIndex = 0;
            this.tvData.Text = global::aps.aicm(381006);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = global::aps.aicm(381689);
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = global::aps.aicm(381657);
            this.columnHeader2.Width.Absolute = 250;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = global::aps.aicm(381060);
            this.columnHeader3.Text = global::aps.aicm(381074);
            this.columnHeader3.Width.Absolute = 70;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(global::aps.aicm(381083))));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, global::aps.aicm(381223));
            this.imageList1.Images.SetKeyName(1, global::aps.aicm(381194));
            this.imageList1.Images.SetKeyName(2, global::aps.aicm(381402));
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = global::aps.aicm(380901);
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = global::aps.aicm(381106);
            this.columnHeader4.Text = global::aps.aicm(381056);
            this.columnHeader4.Width.Absolute = 150;
            // 
            // FormToolingForMef
            // 
            this.ClientSize = new System.Drawing.Size(650, 446);
            this.DoubleBuffered = true;
            this.HelpId = 180;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(381041))));
            this.Name = global::aps.aicm(381052);
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::aps.aicm(381006);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvData)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.AdvTree.NodeConnector nodeConnector1;

        private DevComponents.DotNetBar.ElementStyle elementStyle1;

        internal DevComponents.DotNetBar.ButtonItem btnClose;

        /// <summary>
        /// Internal, like btnClose and bgwDataLoading, so the manager can fill the tree and hook
        /// its events.
        /// </summary>
        internal ElnoRa.SpTreeView tvData;

        private System.Windows.Forms.ImageList imageList1;

        internal System.ComponentModel.BackgroundWorker bgwDataLoading;

        private DevComponents.AdvTree.ColumnHeader columnHeader1;

        private DevComponents.AdvTree.ColumnHeader columnHeader3;

        private DevComponents.AdvTree.ColumnHeader columnHeader2;

        private DevComponents.AdvTree.ColumnHeader columnHeader4;

        private System.ComponentModel.IContainer components;
    }
}
