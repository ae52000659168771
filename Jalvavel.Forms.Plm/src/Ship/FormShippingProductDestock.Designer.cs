using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    [System.ComponentModel.DesignTimeVisibleAttribute(false)]
    public class FormShippingProductDestock : FormBaseDialog
    {
        private System.ComponentModel.IContainer components = null;

        public FormShippingProductDestock()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShippingProductDestock));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblState = new DevComponents.DotNetBar.LabelItem();
            this.shippingProductDestockControl = new Jalvavel.Forms.Plm.Stock.ShippingProductDestockControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // FormShippingProductDestock
            // 
            this.Text = "Déstocké des produits";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.shippingProductDestockControl);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(4);
            this.pnlPrincipal.Size = new System.Drawing.Size(1284, 479);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // shippingProductDestockControl
            // 
            this.shippingProductDestockControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shippingProductDestockControl.Location = new System.Drawing.Point(4, 4);
            this.shippingProductDestockControl.Name = "shippingProductDestockControl";
            this.shippingProductDestockControl.Size = new System.Drawing.Size(1276, 471);
            this.shippingProductDestockControl.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblState,
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 479);
            this.stateBar.Size = new System.Drawing.Size(1284, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Valider";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            // 
            // lblState
            // 
            this.lblState.Name = "lblState";
            this.lblState.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // FormShippingProductDestock
            // 
            this.ClientSize = new System.Drawing.Size(1284, 521);
            this.DoubleBuffered = true;
            this.Name = "FormShippingProductDestock";
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal LabelItem lblState;
        internal Jalvavel.Forms.Plm.Stock.ShippingProductDestockControl shippingProductDestockControl;
    }
}
