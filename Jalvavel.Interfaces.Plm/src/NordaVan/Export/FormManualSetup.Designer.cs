namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    partial class FormManualSetup
    {

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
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

        /// <summary>
        /// Required by the Windows Form Designer
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX LabelX1;
        private DevComponents.DotNetBar.LabelX LabelX2;
        private DevComponents.DotNetBar.LabelX LabelX3;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ValvoNia.UI.SpComboBox spComboBoxT4;
        internal ValvoNia.UI.SpComboBox spComboBoxT3;
        internal ValvoNia.UI.SpComboBox spComboBoxT2;
        internal DevComponents.DotNetBar.Controls.ListViewEx lvDiameters;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label lblTool4;
        internal System.Windows.Forms.Label lblTool3;
        internal System.Windows.Forms.Label lblTool2;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualSetup));
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.spComboBoxT4 = new ValvoNia.UI.SpComboBox();
            this.spComboBoxT3 = new ValvoNia.UI.SpComboBox();
            this.spComboBoxT2 = new ValvoNia.UI.SpComboBox();
            this.lvDiameters = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.label1 = new System.Windows.Forms.Label();
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            this.LabelX2 = new DevComponents.DotNetBar.LabelX();
            this.LabelX3 = new DevComponents.DotNetBar.LabelX();
            this.lblTool2 = new System.Windows.Forms.Label();
            this.lblTool3 = new System.Windows.Forms.Label();
            this.lblTool4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 208);
            this.stateBar.Size = new System.Drawing.Size(504, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblTool4);
            this.pnlPrincipal.Controls.Add(this.lblTool3);
            this.pnlPrincipal.Controls.Add(this.lblTool2);
            this.pnlPrincipal.Controls.Add(this.label1);
            this.pnlPrincipal.Controls.Add(this.lvDiameters);
            this.pnlPrincipal.Controls.Add(this.spComboBoxT4);
            this.pnlPrincipal.Controls.Add(this.spComboBoxT3);
            this.pnlPrincipal.Controls.Add(this.spComboBoxT2);
            this.pnlPrincipal.Controls.Add(this.LabelX1);
            this.pnlPrincipal.Controls.Add(this.LabelX2);
            this.pnlPrincipal.Controls.Add(this.LabelX3);
            this.pnlPrincipal.Size = new System.Drawing.Size(504, 208);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top);
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Conferma";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Chiudi";
            // 
            // spComboBoxT4
            // 
            this.spComboBoxT4.DisplayMember = "Text";
            this.spComboBoxT4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboBoxT4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spComboBoxT4.ForeColor = System.Drawing.Color.Black;
            this.spComboBoxT4.FormattingEnabled = true;
            this.spComboBoxT4.ItemHeight = 18;
            this.spComboBoxT4.Location = new System.Drawing.Point(342, 40);
            this.spComboBoxT4.Name = "spComboBoxT4";
            this.spComboBoxT4.Size = new System.Drawing.Size(75, 24);
            this.spComboBoxT4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboBoxT4.TabIndex = 8;
            // 
            // spComboBoxT3
            // 
            this.spComboBoxT3.DisplayMember = "Text";
            this.spComboBoxT3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboBoxT3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spComboBoxT3.ForeColor = System.Drawing.Color.Black;
            this.spComboBoxT3.FormattingEnabled = true;
            this.spComboBoxT3.ItemHeight = 18;
            this.spComboBoxT3.Location = new System.Drawing.Point(261, 40);
            this.spComboBoxT3.Name = "spComboBoxT3";
            this.spComboBoxT3.Size = new System.Drawing.Size(75, 24);
            this.spComboBoxT3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboBoxT3.TabIndex = 9;
            // 
            // spComboBoxT2
            // 
            this.spComboBoxT2.DisplayMember = "Text";
            this.spComboBoxT2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboBoxT2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spComboBoxT2.ForeColor = System.Drawing.Color.Black;
            this.spComboBoxT2.FormattingEnabled = true;
            this.spComboBoxT2.ItemHeight = 18;
            this.spComboBoxT2.Location = new System.Drawing.Point(180, 40);
            this.spComboBoxT2.Name = "spComboBoxT2";
            this.spComboBoxT2.Size = new System.Drawing.Size(75, 24);
            this.spComboBoxT2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboBoxT2.TabIndex = 10;
            // 
            // lvDiameters
            // 
            this.lvDiameters.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lvDiameters.Border.Class = "ListViewBorder";
            this.lvDiameters.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvDiameters.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvDiameters.ForeColor = System.Drawing.Color.Black;
            this.lvDiameters.HideSelection = false;
            this.lvDiameters.Location = new System.Drawing.Point(421, 40);
            this.lvDiameters.Name = "lvDiameters";
            this.lvDiameters.Size = new System.Drawing.Size(65, 155);
            this.lvDiameters.TabIndex = 11;
            this.lvDiameters.UseCompatibleStateImageBehavior = false;
            this.lvDiameters.View = System.Windows.Forms.View.List;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Elenco Diametri BTN";
            // 
            // LabelX1
            // 
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Location = new System.Drawing.Point(366, 11);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(75, 23);
            this.LabelX1.TabIndex = 5;
            this.LabelX1.Text = "Tool 4";
            // 
            // LabelX2
            // 
            this.LabelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX2.Location = new System.Drawing.Point(285, 11);
            this.LabelX2.Name = "LabelX2";
            this.LabelX2.Size = new System.Drawing.Size(75, 23);
            this.LabelX2.TabIndex = 6;
            this.LabelX2.Text = "Tool 3";
            // 
            // LabelX3
            // 
            this.LabelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX3.Location = new System.Drawing.Point(204, 11);
            this.LabelX3.Name = "LabelX3";
            this.LabelX3.Size = new System.Drawing.Size(75, 23);
            this.LabelX3.TabIndex = 7;
            this.LabelX3.Text = "Tool 2";
            // 
            // lblTool2
            // 
            this.lblTool2.AutoSize = true;
            this.lblTool2.Location = new System.Drawing.Point(201, 78);
            this.lblTool2.Name = "lblTool2";
            this.lblTool2.Size = new System.Drawing.Size(18, 17);
            this.lblTool2.TabIndex = 13;
            this.lblTool2.Text = "--";
            // 
            // lblTool3
            // 
            this.lblTool3.AutoSize = true;
            this.lblTool3.Location = new System.Drawing.Point(284, 78);
            this.lblTool3.Name = "lblTool3";
            this.lblTool3.Size = new System.Drawing.Size(18, 17);
            this.lblTool3.TabIndex = 14;
            this.lblTool3.Text = "--";
            // 
            // lblTool4
            // 
            this.lblTool4.AutoSize = true;
            this.lblTool4.Location = new System.Drawing.Point(365, 78);
            this.lblTool4.Name = "lblTool4";
            this.lblTool4.Size = new System.Drawing.Size(18, 17);
            this.lblTool4.TabIndex = 15;
            this.lblTool4.Text = "--";
            // 
            // FormManualSetup
            // 
            this.ClientSize = new System.Drawing.Size(504, 250);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormManualSetup";
            this.Text = "Attenzione";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlPrincipal.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
