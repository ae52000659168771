/*
 * Builds a fixed-size dialog: a four-column tree fills the top of the inherited main panel, a
 * preview control docks beneath it, and OK and Cancel buttons sit on the inherited state bar.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormSelectPlateRotationPossibilitie : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.Graphics.Preview.PreviewControl preview;
        internal ElnoRa.SpTreeView tvData;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.ColumnHeader columnHeader4;

        public FormSelectPlateRotationPossibilitie()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes add up. The 419-pixel client height is the 377-pixel panel plus the 42-pixel state
        /// bar, and the panel holds the 163-pixel tree above the 214-pixel preview. Layout stays
        /// suspended until every setting is applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectPlateRotationPossibilitie));

            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            preview = new ElnoRa.Graphics.Preview.PreviewControl();
            tvData = new ElnoRa.SpTreeView();
            columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tvData)).BeginInit();
            SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            stateBar.Location = new System.Drawing.Point(0, 377);
            stateBar.Size = new System.Drawing.Size(745, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(tvData);
            pnlPrincipal.Controls.Add(preview);
            pnlPrincipal.Size = new System.Drawing.Size(745, 377);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = (System.Drawing.Icon)resources.GetObject(aps.aicm(351054));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = aps.aicm(351078);
            btnOk.Text = aps.aicm(351084);
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = (System.Drawing.Icon)resources.GetObject(aps.aicm(351087));
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = aps.aicm(351769);
            btnCancel.Text = aps.aicm(351843);
            // 
            // preview
            // 
            preview.Dock = System.Windows.Forms.DockStyle.Bottom;
            preview.ForeColor = System.Drawing.Color.Silver;
            preview.Location = new System.Drawing.Point(0, 163);
            preview.Margin = new System.Windows.Forms.Padding(0);
            preview.Name = aps.aicm(350982);
            preview.Size = new System.Drawing.Size(745, 214);
            preview.TabIndex = 5;
            // 
            // tvData
            // 
            tvData.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            tvData.AllowDrop = false;
            tvData.AllowExternalDrop = false;
            tvData.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            tvData.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            tvData.BackgroundStyle.Class = aps.aicm(351040);
            tvData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tvData.Columns.Add(columnHeader1);
            tvData.Columns.Add(columnHeader2);
            tvData.Columns.Add(columnHeader3);
            tvData.Columns.Add(columnHeader4);
            tvData.Dock = System.Windows.Forms.DockStyle.Fill;
            tvData.DragDropEnabled = false;
            tvData.DragDropNodeCopyEnabled = false;
            tvData.EnableMassageOverlay = false;
            tvData.EnableWaitAnim = false;
            tvData.ExpandLineColor = System.Drawing.Color.Black;
            tvData.ExpandNodeOnDoubleClick = true;
            tvData.ExpandWidth = 0;
            tvData.LicenseKey = aps.aicm(351136);
            tvData.Location = new System.Drawing.Point(0, 0);
            tvData.Menu = null;
            tvData.MessageOverlay = "";
            tvData.Name = aps.aicm(351065);
            tvData.NodesConnector = nodeConnector1;
            tvData.NodeStyle = elementStyle1;
            tvData.PathSeparator = aps.aicm(351102);
            tvData.Size = new System.Drawing.Size(745, 163);
            tvData.Styles.Add(elementStyle1);
            tvData.SuspendExpandChanging = false;
            tvData.TabIndex = 6;
            tvData.UnfocusedSelectedNodeTextcolor = null;
            // 
            // columnHeader1
            // 
            columnHeader1.Name = aps.aicm(350755);
            columnHeader1.Width.Absolute = 25;
            // 
            // columnHeader2
            // 
            columnHeader2.Name = aps.aicm(350789);
            columnHeader2.Text = aps.aicm(350798);
            columnHeader2.Width.Absolute = 70;
            // 
            // columnHeader3
            // 
            columnHeader3.Name = aps.aicm(351109);
            columnHeader3.Text = aps.aicm(351117);
            columnHeader3.Width.Absolute = 100;
            // 
            // columnHeader4
            // 
            columnHeader4.Name = aps.aicm(351134);
            columnHeader4.Text = aps.aicm(352223);
            columnHeader4.Width.Absolute = 100;
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle1.Name = aps.aicm(351755);
            elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // FormSelectPlateRotationPossibilitie
            // 
            ClientSize = new System.Drawing.Size(745, 419);
            DoubleBuffered = true;
            Icon = (System.Drawing.Icon)resources.GetObject(aps.aicm(350806));
            Name = aps.aicm(350881);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = aps.aicm(352247);
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tvData)).EndInit();
            ResumeLayout(false);
        }
    }
}
