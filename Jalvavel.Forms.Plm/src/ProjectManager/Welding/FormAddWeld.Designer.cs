using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NormeLin.Plm;
using ZalneBex.Enums;
using ValvoNia.Base;
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    partial class FormAddWeld
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddWeld));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.cbPart1 = new SpComboBox();
            this.cbPart2 = new SpComboBox();
            this.lblPart2 = new DevComponents.DotNetBar.LabelX();
            this.lblPart1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            // 
            // 
            // 
            this.stateBar.BackgroundStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.stateBar.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.stateBar.BackgroundStyle.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.stateBar.BackgroundStyle.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right));
            this.stateBar.BackgroundStyle.Class = "Bar";
            this.stateBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stateBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Lines;
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 117);
            this.stateBar.Name = "stateBar";
            this.stateBar.Size = new System.Drawing.Size(296, 42);
            this.stateBar.TabIndex = 55;
            this.stateBar.TabStop = false;
            this.stateBar.Text = "DotNetBarManager1";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblPart2);
            this.pnlPrincipal.Controls.Add(this.lblPart1);
            this.pnlPrincipal.Controls.Add(this.cbPart2);
            this.pnlPrincipal.Controls.Add(this.cbPart1);
            this.pnlPrincipal.Size = new System.Drawing.Size(296, 117);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // cbPart1
            // 
            this.cbPart1.DisplayMember = "Text";
            this.cbPart1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPart1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPart1.ForeColor = System.Drawing.Color.Black;
            this.cbPart1.FormattingEnabled = true;
            this.cbPart1.ItemHeight = 14;
            this.cbPart1.Location = new System.Drawing.Point(113, 30);
            this.cbPart1.Name = "cbPart1";
            this.cbPart1.Size = new System.Drawing.Size(150, 20);
            this.cbPart1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbPart1.TabIndex = 2;
            // 
            // cbPart2
            // 
            this.cbPart2.DisplayMember = "Text";
            this.cbPart2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPart2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPart2.ForeColor = System.Drawing.Color.Black;
            this.cbPart2.FormattingEnabled = true;
            this.cbPart2.ItemHeight = 14;
            this.cbPart2.Location = new System.Drawing.Point(113, 65);
            this.cbPart2.Name = "cbPart2";
            this.cbPart2.Size = new System.Drawing.Size(150, 20);
            this.cbPart2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbPart2.TabIndex = 4;
            // 
            // lblPart2
            // 
            // 
            // 
            // 
            this.lblPart2.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblPart2.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
            this.lblPart2.BackgroundStyle.CornerDiameter = 4;
            this.lblPart2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPart2.BackgroundStyle.PaddingBottom = 2;
            this.lblPart2.BackgroundStyle.PaddingLeft = 2;
            this.lblPart2.BackgroundStyle.PaddingRight = 2;
            this.lblPart2.BackgroundStyle.PaddingTop = 2;
            this.lblPart2.Location = new System.Drawing.Point(32, 63);
            this.lblPart2.Name = "lblPart2";
            this.lblPart2.Size = new System.Drawing.Size(75, 23);
            this.lblPart2.TabIndex = 3;
            this.lblPart2.Text = "Part 2";
            // 
            // lblPart1
            // 
            // 
            // 
            // 
            this.lblPart1.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblPart1.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
            this.lblPart1.BackgroundStyle.CornerDiameter = 4;
            this.lblPart1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPart1.BackgroundStyle.PaddingBottom = 2;
            this.lblPart1.BackgroundStyle.PaddingLeft = 2;
            this.lblPart1.BackgroundStyle.PaddingRight = 2;
            this.lblPart1.BackgroundStyle.PaddingTop = 2;
            this.lblPart1.Location = new System.Drawing.Point(32, 28);
            this.lblPart1.Name = "lblPart1";
            this.lblPart1.Size = new System.Drawing.Size(75, 23);
            this.lblPart1.TabIndex = 1;
            this.lblPart1.Text = "Part 1";
            // 
            // FormAddWeld
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(296, 159);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAddWeld";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add weld";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal SpComboBox cbPart1;
        internal SpComboBox cbPart2;
        internal DevComponents.DotNetBar.LabelX lblPart1;
        internal DevComponents.DotNetBar.LabelX lblPart2;
    }
}
