namespace Jalvavel.Forms.Plm.Stock
{
    partial class FormStockCopyOrderDialog
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockCopyOrderDialog));
            this.tbxOrderNumber = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.stbcSupplier = new ElnoRa.SelectTextBox.SelectTextBoxControl();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 83);
            this.stateBar.Size = new System.Drawing.Size(372, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.stbcSupplier);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.tbxOrderNumber);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(372, 83);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tbxOrderNumber
            // 
            // 
            // 
            // 
            this.tbxOrderNumber.Border.Class = "TextBoxBorder";
            this.tbxOrderNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxOrderNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxOrderNumber.DisabledBackColor = System.Drawing.Color.White;
            this.tbxOrderNumber.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxOrderNumber.FocusHighlightEnabled = true;
            this.tbxOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxOrderNumber.Location = new System.Drawing.Point(140, 12);
            this.tbxOrderNumber.MaxLength = 80;
            this.tbxOrderNumber.Name = "tbxOrderNumber";
            this.tbxOrderNumber.Size = new System.Drawing.Size(207, 20);
            this.tbxOrderNumber.TabIndex = 52;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(18, 11);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 23);
            this.labelX1.TabIndex = 53;
            this.labelX1.Text = "Numéro de commande";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // stbcSupplier
            // 
            this.stbcSupplier.BackColor = System.Drawing.Color.Transparent;
            this.stbcSupplier.DisplayButton = true;
            this.stbcSupplier.EnableButton = true;
            this.stbcSupplier.ForbiddenChars = null;
            this.stbcSupplier.Location = new System.Drawing.Point(140, 45);
            this.stbcSupplier.ManageCompany = false;
            this.stbcSupplier.MandatoryField = false;
            this.stbcSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.stbcSupplier.MaxLength = 32767;
            this.stbcSupplier.Name = "stbcSupplier";
            this.stbcSupplier.ReadOnly = false;
            this.stbcSupplier.Size = new System.Drawing.Size(207, 22);
            this.stbcSupplier.TabIndex = 54;
            this.stbcSupplier.TitleTradKey = "";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(18, 44);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(118, 23);
            this.labelX2.TabIndex = 55;
            this.labelX2.Text = "Fournisseur";
            // 
            // FormStockCopyOrderDialog
            // 
            this.ClientSize = new System.Drawing.Size(372, 125);
            this.DoubleBuffered = true;
            this.Name = "FormStockCopyOrderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copier Commande";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal ElnoRa.SPTextBox tbxOrderNumber;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.SelectTextBox.SelectTextBoxControl stbcSupplier;
        private DevComponents.DotNetBar.LabelX labelX2;
    }
}
