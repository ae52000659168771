using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    public class FormManualSetup : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;
        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        internal TextBoxX tbCustomerCode;
        internal TextBoxX tbDeliveryDate;
        internal TextBoxX tbOrderDate;
        internal TextBoxX tbOrderNumber;
        internal TextBoxX tbJobName;
        internal TextBoxX tbArchive;
        internal LabelX lblCustomerCode;
        internal LabelX lblDeliveryDate;
        internal LabelX lblOrderDate;
        internal LabelX lblOrderNumber;
        internal LabelX lblJobName;
        internal LabelX lblArchive;

        public FormManualSetup()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualSetup));
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblArchive = new DevComponents.DotNetBar.LabelX();
            this.lblJobName = new DevComponents.DotNetBar.LabelX();
            this.lblOrderDate = new DevComponents.DotNetBar.LabelX();
            this.lblOrderNumber = new DevComponents.DotNetBar.LabelX();
            this.lblCustomerCode = new DevComponents.DotNetBar.LabelX();
            this.lblDeliveryDate = new DevComponents.DotNetBar.LabelX();
            this.tbArchive = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbJobName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbOrderNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbOrderDate = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbDeliveryDate = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbCustomerCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 205);
            this.stateBar.Size = new System.Drawing.Size(309, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbCustomerCode);
            this.pnlPrincipal.Controls.Add(this.tbDeliveryDate);
            this.pnlPrincipal.Controls.Add(this.tbOrderDate);
            this.pnlPrincipal.Controls.Add(this.tbOrderNumber);
            this.pnlPrincipal.Controls.Add(this.tbJobName);
            this.pnlPrincipal.Controls.Add(this.tbArchive);
            this.pnlPrincipal.Controls.Add(this.lblCustomerCode);
            this.pnlPrincipal.Controls.Add(this.lblDeliveryDate);
            this.pnlPrincipal.Controls.Add(this.lblOrderDate);
            this.pnlPrincipal.Controls.Add(this.lblOrderNumber);
            this.pnlPrincipal.Controls.Add(this.lblJobName);
            this.pnlPrincipal.Controls.Add(this.lblArchive);
            this.pnlPrincipal.Size = new System.Drawing.Size(309, 205);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annulla";
            // 
            // lblArchive
            // 
            this.lblArchive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblArchive.Location = new System.Drawing.Point(30, 18);
            this.lblArchive.Name = "lblArchive";
            this.lblArchive.Size = new System.Drawing.Size(102, 17);
            this.lblArchive.TabIndex = 11;
            this.lblArchive.Text = "Archivio";
            // 
            // lblJobName
            // 
            this.lblJobName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblJobName.Location = new System.Drawing.Point(30, 47);
            this.lblJobName.Name = "lblJobName";
            this.lblJobName.Size = new System.Drawing.Size(102, 17);
            this.lblJobName.TabIndex = 12;
            this.lblJobName.Text = "Nome job";
            // 
            // lblOrderDate
            // 
            this.lblOrderDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderDate.Location = new System.Drawing.Point(30, 105);
            this.lblOrderDate.Name = "lblOrderDate";
            this.lblOrderDate.Size = new System.Drawing.Size(102, 17);
            this.lblOrderDate.TabIndex = 14;
            this.lblOrderDate.Text = "Data ordine";
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderNumber.Location = new System.Drawing.Point(30, 76);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Size = new System.Drawing.Size(102, 17);
            this.lblOrderNumber.TabIndex = 13;
            this.lblOrderNumber.Text = "Numero ordine";
            // 
            // lblCustomerCode
            // 
            this.lblCustomerCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCustomerCode.Location = new System.Drawing.Point(30, 163);
            this.lblCustomerCode.Name = "lblCustomerCode";
            this.lblCustomerCode.Size = new System.Drawing.Size(102, 17);
            this.lblCustomerCode.TabIndex = 16;
            this.lblCustomerCode.Text = "Codice cliente";
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryDate.Location = new System.Drawing.Point(30, 134);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(102, 17);
            this.lblDeliveryDate.TabIndex = 15;
            this.lblDeliveryDate.Text = "Data consegna";
            // 
            // tbArchive
            // 
            this.tbArchive.BackColor = System.Drawing.Color.White;
            this.tbArchive.Border.Class = "TextBoxBorder";
            this.tbArchive.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbArchive.DisabledBackColor = System.Drawing.Color.White;
            this.tbArchive.ForeColor = System.Drawing.Color.Black;
            this.tbArchive.Location = new System.Drawing.Point(156, 16);
            this.tbArchive.Name = "tbArchive";
            this.tbArchive.PreventEnterBeep = true;
            this.tbArchive.Size = new System.Drawing.Size(117, 23);
            this.tbArchive.TabIndex = 1;
            // 
            // tbJobName
            // 
            this.tbJobName.BackColor = System.Drawing.Color.White;
            this.tbJobName.Border.Class = "TextBoxBorder";
            this.tbJobName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbJobName.DisabledBackColor = System.Drawing.Color.White;
            this.tbJobName.ForeColor = System.Drawing.Color.Black;
            this.tbJobName.Location = new System.Drawing.Point(156, 45);
            this.tbJobName.Name = "tbJobName";
            this.tbJobName.PreventEnterBeep = true;
            this.tbJobName.Size = new System.Drawing.Size(117, 23);
            this.tbJobName.TabIndex = 2;
            // 
            // tbOrderNumber
            // 
            this.tbOrderNumber.BackColor = System.Drawing.Color.White;
            this.tbOrderNumber.Border.Class = "TextBoxBorder";
            this.tbOrderNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrderNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrderNumber.ForeColor = System.Drawing.Color.Black;
            this.tbOrderNumber.Location = new System.Drawing.Point(156, 74);
            this.tbOrderNumber.Name = "tbOrderNumber";
            this.tbOrderNumber.PreventEnterBeep = true;
            this.tbOrderNumber.Size = new System.Drawing.Size(117, 23);
            this.tbOrderNumber.TabIndex = 3;
            // 
            // tbOrderDate
            // 
            this.tbOrderDate.BackColor = System.Drawing.Color.White;
            this.tbOrderDate.Border.Class = "TextBoxBorder";
            this.tbOrderDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOrderDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbOrderDate.ForeColor = System.Drawing.Color.Black;
            this.tbOrderDate.Location = new System.Drawing.Point(156, 103);
            this.tbOrderDate.Name = "tbOrderDate";
            this.tbOrderDate.PreventEnterBeep = true;
            this.tbOrderDate.Size = new System.Drawing.Size(117, 23);
            this.tbOrderDate.TabIndex = 4;
            // 
            // tbDeliveryDate
            // 
            this.tbDeliveryDate.BackColor = System.Drawing.Color.White;
            this.tbDeliveryDate.Border.Class = "TextBoxBorder";
            this.tbDeliveryDate.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDeliveryDate.DisabledBackColor = System.Drawing.Color.White;
            this.tbDeliveryDate.ForeColor = System.Drawing.Color.Black;
            this.tbDeliveryDate.Location = new System.Drawing.Point(156, 132);
            this.tbDeliveryDate.Name = "tbDeliveryDate";
            this.tbDeliveryDate.PreventEnterBeep = true;
            this.tbDeliveryDate.Size = new System.Drawing.Size(117, 23);
            this.tbDeliveryDate.TabIndex = 5;
            // 
            // tbCustomerCode
            // 
            this.tbCustomerCode.BackColor = System.Drawing.Color.White;
            this.tbCustomerCode.Border.Class = "TextBoxBorder";
            this.tbCustomerCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCustomerCode.DisabledBackColor = System.Drawing.Color.White;
            this.tbCustomerCode.ForeColor = System.Drawing.Color.Black;
            this.tbCustomerCode.Location = new System.Drawing.Point(156, 161);
            this.tbCustomerCode.Name = "tbCustomerCode";
            this.tbCustomerCode.PreventEnterBeep = true;
            this.tbCustomerCode.Size = new System.Drawing.Size(117, 23);
            this.tbCustomerCode.TabIndex = 6;
            // 
            // FormManualSetup
            // 
            this.ClientSize = new System.Drawing.Size(309, 247);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormManualSetup";
            this.Text = "Setup manuale";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
