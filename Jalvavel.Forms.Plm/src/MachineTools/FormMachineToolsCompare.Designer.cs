namespace Jalvavel.Forms.Plm.MachineTools
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;

    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormMachineToolsCompare : Jalvavel.Forms.Base.FormCompare
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.ImageList ilNodes;
        internal DevComponents.DotNetBar.ButtonItem btnBarUpdate;
        internal DevComponents.DotNetBar.ButtonItem btnBarAdd;

        public FormMachineToolsCompare()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMachineToolsCompare));
            this.ilNodes = new System.Windows.Forms.ImageList(this.components);
            this.btnBarUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.btnBarAdd = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).BeginInit();
            this.compareControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // AdvTreeLeft
            // 
            this.compareControl1.AdvTreeLeft.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeLeft.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeLeft.BackgroundStyle.Class = global::aps.aicm(155028);
            this.compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeLeft.Size = new System.Drawing.Size(383, 293);
            // 
            // AdvTreeRight
            // 
            this.compareControl1.AdvTreeRight.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeRight.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeRight.BackgroundStyle.Class = global::aps.aicm(155028);
            this.compareControl1.AdvTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeRight.Size = new System.Drawing.Size(383, 293);
            // 
            // BarComparaison
            // 
            this.compareControl1.BarComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBarAdd,
            this.btnBarUpdate});
            this.compareControl1.BarComparaison.Size = new System.Drawing.Size(798, 43);
            // 
            // compareControl1
            // 
            this.compareControl1.Location = new System.Drawing.Point(1, 1);
            this.compareControl1.Size = new System.Drawing.Size(798, 375);
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(800, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(800, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 73);
            this.pnlPrincipal.Size = new System.Drawing.Size(800, 377);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 450);
            this.dockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 450);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 450);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 450);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(800, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 450);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(800, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 450);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // ilNodes
            // 
            this.ilNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(global::aps.aicm(155008))));
            this.ilNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodes.Images.SetKeyName(0, global::aps.aicm(155043));
            this.ilNodes.Images.SetKeyName(1, global::aps.aicm(155046));
            this.ilNodes.Images.SetKeyName(2, global::aps.aicm(155054));
            this.ilNodes.Images.SetKeyName(3, global::aps.aicm(155059));
            this.ilNodes.Images.SetKeyName(4, global::aps.aicm(155085));
            this.ilNodes.Images.SetKeyName(5, global::aps.aicm(155095));
            this.ilNodes.Images.SetKeyName(6, global::aps.aicm(155102));
            this.ilNodes.Images.SetKeyName(7, global::aps.aicm(154663));
            // 
            // btnBarUpdate
            // 
            this.btnBarUpdate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarUpdate.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(155106))));
            this.btnBarUpdate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarUpdate.Name = global::aps.aicm(155124);
            this.btnBarUpdate.Text = global::aps.aicm(155073);
            // 
            // btnBarAdd
            // 
            this.btnBarAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarAdd.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(154979))));
            this.btnBarAdd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarAdd.Name = global::aps.aicm(155001);
            this.btnBarAdd.Text = global::aps.aicm(154947);
            // 
            // Form
            // 
            this.Name = global::aps.aicm(154955);
            this.Size = new System.Drawing.Size(800, 450);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).EndInit();
            this.compareControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
