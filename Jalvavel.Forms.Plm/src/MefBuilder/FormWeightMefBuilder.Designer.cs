using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.MefBuilder
{
    public partial class FormWeightMefBuilder
    {
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWeightMefBuilder));
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();

            Label4 = new DevComponents.DotNetBar.LabelX();

            chbNameAuto = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbNamePrefix = new DevComponents.DotNetBar.Controls.CheckBoxX();

            lblName = new DevComponents.DotNetBar.LabelX();
            tbmJobWeight = new ElnoRa.TexteBoxMesure();
            typeTextLabel = new DevComponents.DotNetBar.LabelX();
            Label3 = new DevComponents.DotNetBar.LabelX();
            tbPrefix = new ElnoRa.SPTextBox();
            LabelPrefix = new DevComponents.DotNetBar.LabelX();
            iiIncrement = new ElnoRa.SpIntegerInput();
            pbProcess = new DevComponents.DotNetBar.Controls.ProgressBarX();
            bgwProcess = new System.ComponentModel.BackgroundWorker();

            ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iiIncrement).BeginInit();
            SuspendLayout();
            //
            //stateBar
            //
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            stateBar.Location = new System.Drawing.Point(0, 160);
            stateBar.Size = new System.Drawing.Size(379, 42);
            //
            //btnOk
            //
            btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("ButtonItem1.Icon")));
            btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnOk.Name = "ButtonItem1";
            btnOk.Text = "OK";
            //
            //ButtonItem2
            //
            btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("ButtonItem2.Icon")));
            btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            btnCancel.Name = "ButtonItem2";
            btnCancel.Text = "Cancel";
            //
            //pnlPrincipal
            //
            pnlPrincipal.Controls.Add(Label4);
            pnlPrincipal.Controls.Add(chbNameAuto);
            pnlPrincipal.Controls.Add(chbNamePrefix);
            pnlPrincipal.Controls.Add(lblName);
            pnlPrincipal.Controls.Add(tbmJobWeight);
            pnlPrincipal.Controls.Add(typeTextLabel);
            pnlPrincipal.Controls.Add(Label3);
            pnlPrincipal.Controls.Add(tbPrefix);
            pnlPrincipal.Controls.Add(LabelPrefix);
            pnlPrincipal.Controls.Add(iiIncrement);
            pnlPrincipal.Controls.Add(pbProcess);
            pnlPrincipal.Size = new System.Drawing.Size(379, 160);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            pnlPrincipal.TabIndex = 0;
            //
            //LabelX6
            //
            LabelPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            LabelPrefix.Location = new System.Drawing.Point(147, 36);
            LabelPrefix.Name = "LabelX6";
            LabelPrefix.Size = new System.Drawing.Size(107, 23);
            LabelPrefix.TabIndex = 0;
            LabelPrefix.Text = "IFC Object Type";
            //
            //Label3
            //
            Label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Label3.Location = new System.Drawing.Point(260, 36);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(106, 23);
            Label3.TabIndex = 1;
            Label3.Text = "Increment";
            //
            //tbPrefix
            //
            tbPrefix.BackColor = System.Drawing.Color.White;
            tbPrefix.Border.Class = "TextBoxBorder";
            tbPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbPrefix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            tbPrefix.DisabledBackColor = System.Drawing.Color.White;
            tbPrefix.ForeColor = System.Drawing.Color.Black;
            tbPrefix.Location = new System.Drawing.Point(147, 60);
            tbPrefix.Name = "tbPrefix";
            tbPrefix.Size = new System.Drawing.Size(107, 20);
            tbPrefix.TabIndex = 3;
            //
            //LabelX7
            //
            Label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Label4.Location = new System.Drawing.Point(147, 12);
            Label4.Name = "LabelX7";
            Label4.Size = new System.Drawing.Size(107, 23);
            Label4.TabIndex = 12;
            Label4.Text = "Automatic";
            //
            //iiIncrement
            //
            iiIncrement.BackgroundStyle.Class = "TextBoxBorder";
            iiIncrement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiIncrement.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            iiIncrement.Location = new System.Drawing.Point(260, 60);
            iiIncrement.MinValue = 0;
            iiIncrement.Name = "iiIncrement";
            iiIncrement.Size = new System.Drawing.Size(106, 20);
            iiIncrement.ShowUpDown = true;
            iiIncrement.TabIndex = 4;
            iiIncrement.Value = 1;
            //
            //pbProcess
            //
            pbProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            pbProcess.Location = new System.Drawing.Point(12, 119);
            pbProcess.Name = "pbProcess";
            pbProcess.Size = new System.Drawing.Size(354, 23);
            pbProcess.TabIndex = 9;
            pbProcess.TabStop = false;
            pbProcess.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bgwProcess.WorkerReportsProgress = true;
            bgwProcess.WorkerSupportsCancellation = true;
            pbProcess.TextVisible = true;
            //
            //LabelX5
            //
            typeTextLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            typeTextLabel.Location = new System.Drawing.Point(12, 90);
            typeTextLabel.Name = "LabelX5";
            typeTextLabel.Size = new System.Drawing.Size(125, 23);
            typeTextLabel.TabIndex = 5;
            typeTextLabel.Text = "Transversal Weight";
            //
            //tbmJobWeight
            //
            tbmJobWeight.BackColor = System.Drawing.Color.Transparent;
            tbmJobWeight.Location = new System.Drawing.Point(147, 91);
            tbmJobWeight.Margin = new System.Windows.Forms.Padding(0);
            tbmJobWeight.MaximumSize = new System.Drawing.Size(1000, 100);
            tbmJobWeight.MinimumSize = new System.Drawing.Size(60, 20);
            tbmJobWeight.Name = "txbJobWeight";
            tbmJobWeight.Size = new System.Drawing.Size(122, 20);
            tbmJobWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            tbmJobWeight.SP_Type_Int = 1;
            tbmJobWeight.TabIndex = 6;
            tbmJobWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            tbmJobWeight.TextBoxForeColor = System.Drawing.Color.Black;
            //
            //chbNameAuto
            //
            chbNameAuto.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbNameAuto.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            chbNameAuto.Location = new System.Drawing.Point(124, 12);
            chbNameAuto.Name = "chbNameAuto";
            chbNameAuto.Size = new System.Drawing.Size(17, 23);
            chbNameAuto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbNameAuto.TabIndex = 11;
            //
            //chbNamePrefix
            //
            chbNamePrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chbNamePrefix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            chbNamePrefix.Checked = true;
            chbNamePrefix.CheckState = System.Windows.Forms.CheckState.Checked;
            chbNamePrefix.CheckValue = "Y";
            chbNamePrefix.Location = new System.Drawing.Point(124, 57);
            chbNamePrefix.Name = "chbNamePrefix";
            chbNamePrefix.Size = new System.Drawing.Size(17, 23);
            chbNamePrefix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chbNamePrefix.TabIndex = 10;
            //
            //lblName
            //
            lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblName.Location = new System.Drawing.Point(12, 12);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(106, 23);
            lblName.TabIndex = 2;
            lblName.Text = "Name";
            //
            //FormWeightMefBuilder
            //
            DoubleBuffered = true;
            ClientSize = new System.Drawing.Size(379, 202);
            HelpId = 104;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FormWeightMefBuilder";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Weight Structure Definition";
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)iiIncrement).EndInit();
            ResumeLayout(false);
        }
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbProcess;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        private DevComponents.DotNetBar.LabelX LabelPrefix;
        private DevComponents.DotNetBar.LabelX Label3;
        internal System.ComponentModel.BackgroundWorker bgwProcess;
        private DevComponents.DotNetBar.LabelX Label4;
        internal ElnoRa.SpIntegerInput iiIncrement;
        internal ElnoRa.TexteBoxMesure tbmJobWeight;
        private DevComponents.DotNetBar.LabelX typeTextLabel;
        internal ElnoRa.SPTextBox tbPrefix;
        private LabelX lblName;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbNameAuto;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbNamePrefix;
    }
}
