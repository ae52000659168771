using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    partial class FormManualSetup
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
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualSetup));
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.cbDiameter1 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter2 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter3 = new ValvoNia.UI.SpComboBox();
            this.lvDiameters = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.gpProgram = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpCalc = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpSetup = new System.Windows.Forms.TableLayoutPanel();
            this.cbDiameter12 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter22 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter32 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter42 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter62 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter52 = new ValvoNia.UI.SpComboBox();
            this.ballTopBottomMaterialUp = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialLow = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialDown = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomPVDUp = new DevComponents.DotNetBar.LabelX();
            this.labelDiameter = new DevComponents.DotNetBar.LabelX();
            this.cbDiameter6 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter5 = new ValvoNia.UI.SpComboBox();
            this.cbDiameter4 = new ValvoNia.UI.SpComboBox();
            this.ballTopBottomMaterialUp2 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialUp3 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialUp4 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialUp5 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialUp6 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialUp7 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialLow1 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialDown1 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialLow2 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomMaterialDown2 = new DevComponents.DotNetBar.LabelX();
            this.ballTopBottomPVDUp2 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.gpProgram.SuspendLayout();
            this.gpCalc.SuspendLayout();
            this.tlpSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 306);
            this.stateBar.Size = new System.Drawing.Size(722, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpCalc);
            this.pnlPrincipal.Controls.Add(this.gpProgram);
            this.pnlPrincipal.Size = new System.Drawing.Size(722, 306);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // cbDiameter1
            // 
            this.cbDiameter1.DisplayMember = "Value";
            this.cbDiameter1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter1.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter1.FormattingEnabled = true;
            this.cbDiameter1.ItemHeight = 18;
            this.cbDiameter1.Location = new System.Drawing.Point(211, 38);
            this.cbDiameter1.Name = "cbDiameter1";
            this.cbDiameter1.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter1.TabIndex = 8;
            // 
            // cbDiameter2
            // 
            this.cbDiameter2.DisplayMember = "Value";
            this.cbDiameter2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter2.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter2.FormattingEnabled = true;
            this.cbDiameter2.ItemHeight = 18;
            this.cbDiameter2.Location = new System.Drawing.Point(211, 73);
            this.cbDiameter2.Name = "cbDiameter2";
            this.cbDiameter2.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter2.TabIndex = 9;
            // 
            // cbDiameter3
            // 
            this.cbDiameter3.DisplayMember = "Value";
            this.cbDiameter3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter3.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter3.FormattingEnabled = true;
            this.cbDiameter3.ItemHeight = 18;
            this.cbDiameter3.Location = new System.Drawing.Point(211, 108);
            this.cbDiameter3.Name = "cbDiameter3";
            this.cbDiameter3.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter3.TabIndex = 10;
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
            this.lvDiameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDiameters.ForeColor = System.Drawing.Color.Black;
            this.lvDiameters.HideSelection = false;
            this.lvDiameters.Location = new System.Drawing.Point(0, 0);
            this.lvDiameters.Name = "lvDiameters";
            this.lvDiameters.Size = new System.Drawing.Size(216, 248);
            this.lvDiameters.TabIndex = 11;
            this.lvDiameters.UseCompatibleStateImageBehavior = false;
            this.lvDiameters.View = System.Windows.Forms.View.Details;
            // 
            // gpProgram
            // 
            this.gpProgram.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.gpProgram.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpProgram.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpProgram.Controls.Add(this.lvDiameters);
            this.gpProgram.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpProgram.Location = new System.Drawing.Point(472, 12);
            this.gpProgram.Name = "gpProgram";
            this.gpProgram.Size = new System.Drawing.Size(222, 272);
            // 
            // 
            // 
            this.gpProgram.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpProgram.Style.BackColorGradientAngle = 90;
            this.gpProgram.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpProgram.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderBottomWidth = 1;
            this.gpProgram.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpProgram.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderLeftWidth = 1;
            this.gpProgram.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderRightWidth = 1;
            this.gpProgram.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpProgram.Style.BorderTopWidth = 1;
            this.gpProgram.Style.CornerDiameter = 4;
            this.gpProgram.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpProgram.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpProgram.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpProgram.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpProgram.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProgram.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpProgram.TabIndex = 16;
            this.gpProgram.Text = "Programs";
            // 
            // gpCalc
            // 
            this.gpCalc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.gpCalc.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCalc.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpCalc.Controls.Add(this.tlpSetup);
            this.gpCalc.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpCalc.Location = new System.Drawing.Point(12, 12);
            this.gpCalc.Name = "gpCalc";
            this.gpCalc.Size = new System.Drawing.Size(424, 272);
            // 
            // 
            // 
            this.gpCalc.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCalc.Style.BackColorGradientAngle = 90;
            this.gpCalc.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCalc.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCalc.Style.BorderBottomWidth = 1;
            this.gpCalc.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCalc.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCalc.Style.BorderLeftWidth = 1;
            this.gpCalc.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCalc.Style.BorderRightWidth = 1;
            this.gpCalc.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCalc.Style.BorderTopWidth = 1;
            this.gpCalc.Style.CornerDiameter = 4;
            this.gpCalc.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCalc.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpCalc.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCalc.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpCalc.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCalc.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpCalc.TabIndex = 17;
            this.gpCalc.Text = "Settings";
            // 
            // tlpSetup
            // 
            this.tlpSetup.ColumnCount = 4;
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSetup.Controls.Add(this.cbDiameter12, 3, 1);
            this.tlpSetup.Controls.Add(this.cbDiameter22, 3, 2);
            this.tlpSetup.Controls.Add(this.cbDiameter32, 3, 3);
            this.tlpSetup.Controls.Add(this.cbDiameter42, 3, 4);
            this.tlpSetup.Controls.Add(this.cbDiameter62, 3, 6);
            this.tlpSetup.Controls.Add(this.cbDiameter52, 3, 5);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp, 2, 0);
            this.tlpSetup.Controls.Add(this.cbDiameter6, 2, 6);
            this.tlpSetup.Controls.Add(this.ballTopBottomPVDUp, 1, 0);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialDown2, 1, 6);
            this.tlpSetup.Controls.Add(this.labelDiameter, 0, 0);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialLow2, 0, 6);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialLow1, 0, 5);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialDown1, 1, 5);
            this.tlpSetup.Controls.Add(this.cbDiameter5, 2, 5);
            this.tlpSetup.Controls.Add(this.cbDiameter4, 2, 4);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialDown, 1, 4);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialLow, 0, 4);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp6, 0, 3);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp7, 1, 3);
            this.tlpSetup.Controls.Add(this.cbDiameter3, 2, 3);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp4, 0, 2);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp5, 1, 2);
            this.tlpSetup.Controls.Add(this.cbDiameter2, 2, 2);
            this.tlpSetup.Controls.Add(this.cbDiameter1, 2, 1);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp3, 1, 1);
            this.tlpSetup.Controls.Add(this.ballTopBottomMaterialUp2, 0, 1);
            this.tlpSetup.Controls.Add(this.ballTopBottomPVDUp2, 3, 0);
            this.tlpSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSetup.Location = new System.Drawing.Point(0, 0);
            this.tlpSetup.Name = "tlpSetup";
            this.tlpSetup.RowCount = 7;
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28592F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28592F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28592F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28592F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28592F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28592F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28449F));
            this.tlpSetup.Size = new System.Drawing.Size(418, 248);
            this.tlpSetup.TabIndex = 18;
            // 
            // cbDiameter12
            // 
            this.cbDiameter12.DisplayMember = "Value";
            this.cbDiameter12.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter12.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter12.FormattingEnabled = true;
            this.cbDiameter12.ItemHeight = 18;
            this.cbDiameter12.Location = new System.Drawing.Point(315, 38);
            this.cbDiameter12.Name = "cbDiameter12";
            this.cbDiameter12.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter12.TabIndex = 41;
            // 
            // cbDiameter22
            // 
            this.cbDiameter22.DisplayMember = "Value";
            this.cbDiameter22.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter22.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter22.FormattingEnabled = true;
            this.cbDiameter22.ItemHeight = 18;
            this.cbDiameter22.Location = new System.Drawing.Point(315, 73);
            this.cbDiameter22.Name = "cbDiameter22";
            this.cbDiameter22.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter22.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter22.TabIndex = 40;
            // 
            // cbDiameter32
            // 
            this.cbDiameter32.DisplayMember = "Value";
            this.cbDiameter32.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter32.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter32.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter32.FormattingEnabled = true;
            this.cbDiameter32.ItemHeight = 18;
            this.cbDiameter32.Location = new System.Drawing.Point(315, 108);
            this.cbDiameter32.Name = "cbDiameter32";
            this.cbDiameter32.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter32.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter32.TabIndex = 39;
            // 
            // cbDiameter42
            // 
            this.cbDiameter42.DisplayMember = "Value";
            this.cbDiameter42.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter42.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter42.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter42.FormattingEnabled = true;
            this.cbDiameter42.ItemHeight = 18;
            this.cbDiameter42.Location = new System.Drawing.Point(315, 143);
            this.cbDiameter42.Name = "cbDiameter42";
            this.cbDiameter42.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter42.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter42.TabIndex = 38;
            // 
            // cbDiameter62
            // 
            this.cbDiameter62.DisplayMember = "Value";
            this.cbDiameter62.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter62.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter62.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter62.FormattingEnabled = true;
            this.cbDiameter62.ItemHeight = 18;
            this.cbDiameter62.Location = new System.Drawing.Point(315, 213);
            this.cbDiameter62.Name = "cbDiameter62";
            this.cbDiameter62.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter62.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter62.TabIndex = 37;
            // 
            // cbDiameter52
            // 
            this.cbDiameter52.DisplayMember = "Value";
            this.cbDiameter52.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter52.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter52.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter52.FormattingEnabled = true;
            this.cbDiameter52.ItemHeight = 18;
            this.cbDiameter52.Location = new System.Drawing.Point(315, 178);
            this.cbDiameter52.Name = "cbDiameter52";
            this.cbDiameter52.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter52.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter52.TabIndex = 36;
            // 
            // ballTopBottomMaterialUp
            // 
            this.ballTopBottomMaterialUp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp.Location = new System.Drawing.Point(211, 3);
            this.ballTopBottomMaterialUp.Name = "ballTopBottomMaterialUp";
            this.ballTopBottomMaterialUp.Size = new System.Drawing.Size(95, 23);
            this.ballTopBottomMaterialUp.TabIndex = 28;
            this.ballTopBottomMaterialUp.Text = "Material Top";
            // 
            // ballTopBottomMaterialLow
            // 
            this.ballTopBottomMaterialLow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialLow.Location = new System.Drawing.Point(3, 143);
            this.ballTopBottomMaterialLow.Name = "ballTopBottomMaterialLow";
            this.ballTopBottomMaterialLow.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomMaterialLow.TabIndex = 20;
            this.ballTopBottomMaterialLow.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialDown
            // 
            this.ballTopBottomMaterialDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialDown.Location = new System.Drawing.Point(107, 143);
            this.ballTopBottomMaterialDown.Name = "ballTopBottomMaterialDown";
            this.ballTopBottomMaterialDown.Size = new System.Drawing.Size(98, 23);
            this.ballTopBottomMaterialDown.TabIndex = 21;
            this.ballTopBottomMaterialDown.Text = "Material Bottom";
            // 
            // ballTopBottomPVDUp
            // 
            this.ballTopBottomPVDUp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomPVDUp.Location = new System.Drawing.Point(107, 3);
            this.ballTopBottomPVDUp.Name = "ballTopBottomPVDUp";
            this.ballTopBottomPVDUp.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomPVDUp.TabIndex = 27;
            this.ballTopBottomPVDUp.Text = "PVD Top";
            // 
            // labelDiameter
            // 
            this.labelDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelDiameter.Location = new System.Drawing.Point(3, 3);
            this.labelDiameter.Name = "labelDiameter";
            this.labelDiameter.Size = new System.Drawing.Size(75, 23);
            this.labelDiameter.TabIndex = 26;
            this.labelDiameter.Text = "Diameter";
            // 
            // cbDiameter6
            // 
            this.cbDiameter6.DisplayMember = "Value";
            this.cbDiameter6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter6.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter6.FormattingEnabled = true;
            this.cbDiameter6.ItemHeight = 18;
            this.cbDiameter6.Location = new System.Drawing.Point(211, 213);
            this.cbDiameter6.Name = "cbDiameter6";
            this.cbDiameter6.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter6.TabIndex = 13;
            // 
            // cbDiameter5
            // 
            this.cbDiameter5.DisplayMember = "Value";
            this.cbDiameter5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter5.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter5.FormattingEnabled = true;
            this.cbDiameter5.ItemHeight = 18;
            this.cbDiameter5.Location = new System.Drawing.Point(211, 178);
            this.cbDiameter5.Name = "cbDiameter5";
            this.cbDiameter5.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter5.TabIndex = 12;
            // 
            // cbDiameter4
            // 
            this.cbDiameter4.DisplayMember = "Value";
            this.cbDiameter4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDiameter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter4.ForeColor = System.Drawing.Color.Black;
            this.cbDiameter4.FormattingEnabled = true;
            this.cbDiameter4.ItemHeight = 18;
            this.cbDiameter4.Location = new System.Drawing.Point(211, 143);
            this.cbDiameter4.Name = "cbDiameter4";
            this.cbDiameter4.Size = new System.Drawing.Size(75, 24);
            this.cbDiameter4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbDiameter4.TabIndex = 11;
            // 
            // ballTopBottomMaterialUp2
            // 
            this.ballTopBottomMaterialUp2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp2.Location = new System.Drawing.Point(3, 38);
            this.ballTopBottomMaterialUp2.Name = "ballTopBottomMaterialUp2";
            this.ballTopBottomMaterialUp2.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomMaterialUp2.TabIndex = 14;
            this.ballTopBottomMaterialUp2.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialUp3
            // 
            this.ballTopBottomMaterialUp3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp3.Location = new System.Drawing.Point(107, 38);
            this.ballTopBottomMaterialUp3.Name = "ballTopBottomMaterialUp3";
            this.ballTopBottomMaterialUp3.Size = new System.Drawing.Size(98, 23);
            this.ballTopBottomMaterialUp3.TabIndex = 15;
            this.ballTopBottomMaterialUp3.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialUp4
            // 
            this.ballTopBottomMaterialUp4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp4.Location = new System.Drawing.Point(3, 73);
            this.ballTopBottomMaterialUp4.Name = "ballTopBottomMaterialUp4";
            this.ballTopBottomMaterialUp4.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomMaterialUp4.TabIndex = 16;
            this.ballTopBottomMaterialUp4.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialUp5
            // 
            this.ballTopBottomMaterialUp5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp5.Location = new System.Drawing.Point(107, 73);
            this.ballTopBottomMaterialUp5.Name = "ballTopBottomMaterialUp5";
            this.ballTopBottomMaterialUp5.Size = new System.Drawing.Size(98, 23);
            this.ballTopBottomMaterialUp5.TabIndex = 17;
            this.ballTopBottomMaterialUp5.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialUp6
            // 
            this.ballTopBottomMaterialUp6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp6.Location = new System.Drawing.Point(3, 108);
            this.ballTopBottomMaterialUp6.Name = "ballTopBottomMaterialUp6";
            this.ballTopBottomMaterialUp6.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomMaterialUp6.TabIndex = 18;
            this.ballTopBottomMaterialUp6.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialUp7
            // 
            this.ballTopBottomMaterialUp7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialUp7.Location = new System.Drawing.Point(107, 108);
            this.ballTopBottomMaterialUp7.Name = "ballTopBottomMaterialUp7";
            this.ballTopBottomMaterialUp7.Size = new System.Drawing.Size(98, 23);
            this.ballTopBottomMaterialUp7.TabIndex = 19;
            this.ballTopBottomMaterialUp7.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialLow1
            // 
            this.ballTopBottomMaterialLow1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialLow1.Location = new System.Drawing.Point(3, 178);
            this.ballTopBottomMaterialLow1.Name = "ballTopBottomMaterialLow1";
            this.ballTopBottomMaterialLow1.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomMaterialLow1.TabIndex = 22;
            this.ballTopBottomMaterialLow1.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialDown1
            // 
            this.ballTopBottomMaterialDown1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialDown1.Location = new System.Drawing.Point(107, 178);
            this.ballTopBottomMaterialDown1.Name = "ballTopBottomMaterialDown1";
            this.ballTopBottomMaterialDown1.Size = new System.Drawing.Size(98, 23);
            this.ballTopBottomMaterialDown1.TabIndex = 23;
            this.ballTopBottomMaterialDown1.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialLow2
            // 
            this.ballTopBottomMaterialLow2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialLow2.Location = new System.Drawing.Point(3, 213);
            this.ballTopBottomMaterialLow2.Name = "ballTopBottomMaterialLow2";
            this.ballTopBottomMaterialLow2.Size = new System.Drawing.Size(75, 23);
            this.ballTopBottomMaterialLow2.TabIndex = 24;
            this.ballTopBottomMaterialLow2.Text = "Material Bottom";
            // 
            // ballTopBottomMaterialDown2
            // 
            this.ballTopBottomMaterialDown2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomMaterialDown2.Location = new System.Drawing.Point(107, 213);
            this.ballTopBottomMaterialDown2.Name = "ballTopBottomMaterialDown2";
            this.ballTopBottomMaterialDown2.Size = new System.Drawing.Size(98, 23);
            this.ballTopBottomMaterialDown2.TabIndex = 25;
            this.ballTopBottomMaterialDown2.Text = "Material Bottom";
            // 
            // ballTopBottomPVDUp2
            // 
            this.ballTopBottomPVDUp2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ballTopBottomPVDUp2.Location = new System.Drawing.Point(315, 3);
            this.ballTopBottomPVDUp2.Name = "ballTopBottomPVDUp2";
            this.ballTopBottomPVDUp2.Size = new System.Drawing.Size(95, 23);
            this.ballTopBottomPVDUp2.TabIndex = 29;
            this.ballTopBottomPVDUp2.Text = "PVD Top";
            // 
            // FormManualSetup
            // 
            this.ClientSize = new System.Drawing.Size(722, 348);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormManualSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manual Setup";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.gpProgram.ResumeLayout(false);
            this.gpCalc.ResumeLayout(false);
            this.tlpSetup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal ButtonItem btnOK;
        internal ButtonItem btnCancel;
        internal SpComboBox cbDiameter1;
        internal SpComboBox cbDiameter2;
        internal SpComboBox cbDiameter3;
        internal DevComponents.DotNetBar.Controls.ListViewEx lvDiameters;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpProgram;
        private DevComponents.DotNetBar.Controls.GroupPanel gpCalc;
        internal SpComboBox cbDiameter6;
        internal SpComboBox cbDiameter5;
        internal SpComboBox cbDiameter4;
        private LabelX ballTopBottomMaterialUp;
        private LabelX ballTopBottomPVDUp;
        private LabelX labelDiameter;
        private LabelX ballTopBottomMaterialDown2;
        private LabelX ballTopBottomMaterialLow2;
        private LabelX ballTopBottomMaterialDown1;
        private LabelX ballTopBottomMaterialLow1;
        private LabelX ballTopBottomMaterialDown;
        private LabelX ballTopBottomMaterialLow;
        private LabelX ballTopBottomMaterialUp7;
        private LabelX ballTopBottomMaterialUp6;
        private LabelX ballTopBottomMaterialUp5;
        private LabelX ballTopBottomMaterialUp4;
        private LabelX ballTopBottomMaterialUp3;
        private LabelX ballTopBottomMaterialUp2;
        internal System.Windows.Forms.TableLayoutPanel tlpSetup;
        internal SpComboBox cbDiameter12;
        internal SpComboBox cbDiameter22;
        internal SpComboBox cbDiameter32;
        internal SpComboBox cbDiameter42;
        internal SpComboBox cbDiameter62;
        internal SpComboBox cbDiameter52;
        private LabelX ballTopBottomPVDUp2;
    }
}
