using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockCopyPurchaseRequestDialog
    {        
        private IContainer components;
        internal global::DevComponents.DotNetBar.ButtonItem btnOk;
        internal global::DevComponents.DotNetBar.ButtonItem btnCancel;
        internal global::ElnoRa.SPTextBox tbxPurchaseRequestNumber;
        private global::DevComponents.DotNetBar.LabelX lblPurchaseRequestNumber;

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

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockCopyPurchaseRequestDialog));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.tbxPurchaseRequestNumber = new ElnoRa.SPTextBox();
            this.lblPurchaseRequestNumber = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();            
            // 
            // lblPurchaseRequestNumber
            // 
            this.lblPurchaseRequestNumber.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.lblPurchaseRequestNumber.Location = new System.Drawing.Point(18, 11);
            this.lblPurchaseRequestNumber.Name = "lblPurchaseRequestNumber";
            this.lblPurchaseRequestNumber.Size = new System.Drawing.Size(118, 23);
            this.lblPurchaseRequestNumber.TabIndex = 51;
            this.lblPurchaseRequestNumber.Text = "Numéro";
			
            // 
            // tbxPurchaseRequestNumber
            // 
            this.tbxPurchaseRequestNumber.FocusHighlightColor = global::System.Drawing.SystemColors.Window;            
            this.tbxPurchaseRequestNumber.FocusHighlightEnabled = true;            

            this.tbxPurchaseRequestNumber.Location = new System.Drawing.Point(140, 12);
            this.tbxPurchaseRequestNumber.MaxLength = 80;
            this.tbxPurchaseRequestNumber.Name = "tbxPurchaseRequestNumber";
            this.tbxPurchaseRequestNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxPurchaseRequestNumber.TabIndex = 50;
            this.tbxPurchaseRequestNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;            
            this.tbxPurchaseRequestNumber.CharacterCasing = CharacterCasing.Upper;
            this.tbxPurchaseRequestNumber.DisabledBackColor = Color.White;
            this.tbxPurchaseRequestNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		
            // 
            // FormStockCopyPurchaseRequestDialog		            
            // 
            this.ClientSize = new System.Drawing.Size(359, 88);                        
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Name = "FormStockCopyPurchaseRequestDialog";
            this.DoubleBuffered = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Copier la demande d\'achat";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbxPurchaseRequestNumber);
            this.pnlPrincipal.Controls.Add(this.lblPurchaseRequestNumber);            
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 46);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;            
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "$E_Ok$";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "$E_Cancel$";
            // 
			// stateBar
            //            
            this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            btnOk,
            btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 46);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
