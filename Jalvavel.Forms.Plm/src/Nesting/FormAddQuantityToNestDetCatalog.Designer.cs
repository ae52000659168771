namespace Jalvavel.Forms.Plm.Nesting
{
    partial class FormAddQuantityToNestDetCatalog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddQuantityToNestDetCatalog));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.iiAddedQuantity = new ElnoRa.SpIntegerInput();
            this.lblPartQuantity = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiAddedQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 113);
            this.stateBar.Size = new System.Drawing.Size(277, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblPartQuantity);
            this.pnlPrincipal.Controls.Add(this.iiAddedQuantity);
            this.pnlPrincipal.Size = new System.Drawing.Size(277, 113);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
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
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // iiAddedQuantity
            // 
            this.iiAddedQuantity.AllowEmptyState = false;
            this.iiAddedQuantity.BackgroundStyle.Class = "";
            this.iiAddedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAddedQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAddedQuantity.Location = new System.Drawing.Point(157, 44);
            this.iiAddedQuantity.MaxValue = 9999;
            this.iiAddedQuantity.MinValue = 1;
            this.iiAddedQuantity.Name = "iiAddedQuantity";
            this.iiAddedQuantity.ShowUpDown = true;
            this.iiAddedQuantity.Size = new System.Drawing.Size(83, 20);
            this.iiAddedQuantity.TabIndex = 4;
            this.iiAddedQuantity.Value = 1;
            // 
            // lblPartQuantity
            // 
            this.lblPartQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartQuantity.Location = new System.Drawing.Point(12, 44);
            this.lblPartQuantity.Name = "lblPartQuantity";
            this.lblPartQuantity.Size = new System.Drawing.Size(126, 23);
            this.lblPartQuantity.TabIndex = 6;
            this.lblPartQuantity.Text = "Nombre de pièces ajoutée :";
            // 
            // FormAddQuantityToNestDetCatalog
            // 
            this.ClientSize = new System.Drawing.Size(277, 155);
            this.DoubleBuffered = true;
            this.Name = "FormAddQuantityToNestDetCatalog";
            this.Text = "FormAddQuantityToNestDetCatalog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiAddedQuantity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.SpIntegerInput iiAddedQuantity;
        internal DevComponents.DotNetBar.LabelX lblPartQuantity;
    }
}
