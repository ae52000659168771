namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import
{
    partial class FormInputReqName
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

        #region initialize
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputReqName));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblInputReqName = new DevComponents.DotNetBar.LabelX();
            this.tbReqName = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 106);
            this.stateBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stateBar.AccessibleDescription = "bar1 (stateBar)";
            this.stateBar.AccessibleName = "bar1";
            this.stateBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = (System.Drawing.Icon)(resources.GetObject("btnOk.Icon"));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (System.Drawing.Icon)(resources.GetObject("btnCancel.Icon"));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblInputReqName);
            this.pnlPrincipal.Controls.Add(this.tbReqName);
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 106);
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
            // lblInputReqName
            // 
            // 
            // 
            // 
            this.lblInputReqName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInputReqName.Location = new System.Drawing.Point(12, 12);
            this.lblInputReqName.Name = "lblInputReqName";
            this.lblInputReqName.Size = new System.Drawing.Size(335, 56);
            this.lblInputReqName.TabIndex = 1;
            this.lblInputReqName.Text = "SollaVio requisition name";
            this.lblInputReqName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tbReqName
            // 
            // 
            // 
            // 
            this.tbReqName.Border.Class = "TextBoxBorder";
            this.tbReqName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbReqName.Location = new System.Drawing.Point(12, 74);
            this.tbReqName.Name = "tbReqName";
            this.tbReqName.PreventEnterBeep = true;
            this.tbReqName.Size = new System.Drawing.Size(335, 20);
            this.tbReqName.TabIndex = 0;
            // 
            // FormInputReqName
            // 
            this.ClientSize = new System.Drawing.Size(359, 148);
            this.DoubleBuffered = true;
            this.Name = "FormInputReqName";
            this.Text = "Requisition name";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.LabelX lblInputReqName;
        internal ElnoRa.SPTextBox tbReqName;
        #endregion
    }
}
