using System.Collections.Generic;

using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    using ValvoNia.UI;
    using ValvoNia.UI.Cad;
    using Jalvavel.Forms;

    partial class FormManualSetup : FormBaseDialog
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualSetup));
            this.spComboBoxT4 = new SpComboBox();
            this.spComboBoxT3 = new SpComboBox();
            this.spComboBoxT2 = new SpComboBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lvDiameters = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.label1 = new System.Windows.Forms.Label();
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
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Size = new System.Drawing.Size(504, 208);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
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
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(366, 11);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "Mandrin 1";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(285, 11);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "Mandrin 2";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(204, 11);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "Mandrin 3";
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // lvDiameters
            // 
            this.lvDiameters.BackColor = System.Drawing.Color.White;
            this.lvDiameters.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvDiameters.ForeColor = System.Drawing.Color.Black;
            this.lvDiameters.HideSelection = false;
            this.lvDiameters.Location = new System.Drawing.Point(421, 40);
            this.lvDiameters.Name = "lvDiameters";
            this.lvDiameters.Size = new System.Drawing.Size(65, 155);
            this.lvDiameters.Border.Class = "ListViewBorder";
            this.lvDiameters.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            this.label1.Text = "Profils disponibles";
            // 
            // lblTool2
            // 
            this.lblTool2.AutoSize = true;
            this.lblTool2.Location = new System.Drawing.Point(201, 78);
            this.lblTool2.Name = "lblTool2";
            this.lblTool2.Size = new System.Drawing.Size(18, 17);
            this.lblTool2.TabIndex = 13;
            this.lblTool2.Text = "...";
            // 
            // lblTool3
            // 
            this.lblTool3.AutoSize = true;
            this.lblTool3.Location = new System.Drawing.Point(284, 78);
            this.lblTool3.Name = "lblTool3";
            this.lblTool3.Size = new System.Drawing.Size(18, 17);
            this.lblTool3.TabIndex = 14;
            this.lblTool3.Text = "...";
            // 
            // lblTool4
            // 
            this.lblTool4.AutoSize = true;
            this.lblTool4.Location = new System.Drawing.Point(365, 78);
            this.lblTool4.Name = "lblTool4";
            this.lblTool4.Size = new System.Drawing.Size(18, 17);
            this.lblTool4.TabIndex = 15;
            this.lblTool4.Text = "...";
            // 
            // FormManualSetup
            // 
            this.DoubleBuffered = true;
            this.ClientSize = new System.Drawing.Size(504, 250);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Name = "FormManualSetup";
            this.Text = "Préparer la machine";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlPrincipal.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SpComboBox spComboBoxT4;
        internal SpComboBox spComboBoxT3;
        internal SpComboBox spComboBoxT2;
        internal DevComponents.DotNetBar.Controls.ListViewEx lvDiameters;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label lblTool4;
        internal System.Windows.Forms.Label lblTool3;
        internal System.Windows.Forms.Label lblTool2;
    }
}
