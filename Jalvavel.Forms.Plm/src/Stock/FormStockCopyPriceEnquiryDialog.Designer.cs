#region using

using ElnoRa;
using ValvoNia.Base;

#endregion using

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockCopyPriceEnquiryDialog : FormBaseDialog
    {
        #region Constructeurs

        public FormStockCopyPriceEnquiryDialog()
        {
            InitializeComponent();

            Text = Traduction.TradWord(Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #endregion Constructeurs

        #region Méthodes privées

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockCopyPriceEnquiryDialog));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.tbxPriceEnquiryNumber = new ElnoRa.SPTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.suppliersSelectorControl = new Jalvavel.Forms.Plm.Stock.MultiSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 393);
            this.stateBar.Size = new System.Drawing.Size(881, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbxPriceEnquiryNumber);
            this.pnlPrincipal.Controls.Add(this.labelX12);
            this.pnlPrincipal.Controls.Add(this.suppliersSelectorControl);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 393);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "_Class.FormBaseDialog::fd8cab3258614dcc84e7b3dc752cb934";
            // 
            // tbxPriceEnquiryNumber
            // 
            this.tbxPriceEnquiryNumber.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxPriceEnquiryNumber.FocusHighlightEnabled = true;
            this.tbxPriceEnquiryNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxPriceEnquiryNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxPriceEnquiryNumber.Location = new System.Drawing.Point(147, 25);
            this.tbxPriceEnquiryNumber.MaxLength = 80;
            this.tbxPriceEnquiryNumber.Name = "tbxPriceEnquiryNumber";
            this.tbxPriceEnquiryNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxPriceEnquiryNumber.TabIndex = 54;
            this.tbxPriceEnquiryNumber.Border.Class = "TextBoxBorder";
            this.tbxPriceEnquiryNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPriceEnquiryNumber.DisabledBackColor = System.Drawing.Color.White;
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(25, 24);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(118, 23);
            this.labelX12.TabIndex = 55;
            this.labelX12.Text = "Number";
            // 
            // suppliersSelectorControl
            // 
            this.suppliersSelectorControl.AvailableItemsKeyTrad = "";
            this.suppliersSelectorControl.ChosenItemsKeyTrad = "";
            this.suppliersSelectorControl.Location = new System.Drawing.Point(25, 50);
            this.suppliersSelectorControl.Name = "suppliersSelectorControl";
            this.suppliersSelectorControl.Size = new System.Drawing.Size(852, 324);
            this.suppliersSelectorControl.TabIndex = 56;
            // 
            // FormStockCopyPriceEnquiryDialog
            // 
            this.ClientSize = new System.Drawing.Size(881, 435);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.DoubleBuffered = true;
            this.Name = "FormStockCopyPriceEnquiryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "_Class.FormStockCopyPriceEnquiryDialog::9FB58FA8336F4ffa8ED9E7BB1598488C";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Méthodes privées

        #region Attributs

        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SPTextBox tbxPriceEnquiryNumber;
        private DevComponents.DotNetBar.LabelX labelX12;
        internal MultiSelectorControl suppliersSelectorControl;

        #endregion Attributs
    }
}
