namespace Jalvavel.WorkshopAssistant.Forms
{
    partial class FormAskCasting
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

        #region Windows Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbData = new ElnoRa.SPTextBox();
            this.lbBarNo = new DevComponents.DotNetBar.LabelX();
            this.lblWidthCaption = new DevComponents.DotNetBar.LabelX();
            this.lblNestCodeCaption = new DevComponents.DotNetBar.LabelX();
            this.lblBarNoCaption = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbMaterialGrade = new DevComponents.DotNetBar.LabelX();
            this.lbbarWidth = new DevComponents.DotNetBar.LabelX();
            this.lbLengh = new DevComponents.DotNetBar.LabelX();
            this.lbProfil = new DevComponents.DotNetBar.LabelX();
            this.lbNestBon = new DevComponents.DotNetBar.LabelX();
            this.lbWidth = new DevComponents.DotNetBar.LabelX();
            this.lblWeightCaption = new DevComponents.DotNetBar.LabelX();
            this.lblLengthCaption = new DevComponents.DotNetBar.LabelX();
            this.intInput = new ElnoRa.SpIntegerInput();
            this.btnAction = new DevComponents.DotNetBar.ButtonX();
            this.node1 = new DevComponents.AdvTree.Node();
            this.cellMaterialGrade = new DevComponents.AdvTree.Cell();
            this.cellProfile = new DevComponents.AdvTree.Cell();
            this.cellLength = new DevComponents.AdvTree.Cell();
            this.cellNest = new DevComponents.AdvTree.Cell();
            this.cellPrint = new DevComponents.AdvTree.Cell();
            this.cellData = new DevComponents.AdvTree.Cell();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intInput)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupPanel1);
            this.pnlMain.Controls.Add(this.tbData);
            // 
            // tbData
            // 
            this.tbData.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbData.Border.Class = "TextBoxBorder";
            this.tbData.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbData.DisabledBackColor = System.Drawing.Color.White;
            this.tbData.ForeColor = System.Drawing.Color.Black;
            this.tbData.Location = new System.Drawing.Point(25, 20);
            this.tbData.Name = "tbData";
            this.tbData.PreventEnterBeep = true;
            this.tbData.Size = new System.Drawing.Size(647, 26);
            this.tbData.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(695, 195);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // lbBarNo
            // 
            this.lbBarNo.AutoSize = true;
            this.lbBarNo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbBarNo.Location = new System.Drawing.Point(475, 3);
            this.lbBarNo.Name = "lbBarNo";
            this.lbBarNo.Size = new System.Drawing.Size(25, 21);
            this.lbBarNo.TabIndex = 11;
            // 
            // lblWidthCaption
            // 
            this.lblWidthCaption.AutoSize = true;
            this.lblWidthCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidthCaption.Location = new System.Drawing.Point(3, 32);
            this.lblWidthCaption.Name = "lblWidthCaption";
            this.lblWidthCaption.Size = new System.Drawing.Size(39, 21);
            this.lblWidthCaption.TabIndex = 1;
            this.lblWidthCaption.Text = "Genişlik: ";
            // 
            // lblNestCodeCaption
            // 
            this.lblNestCodeCaption.AutoSize = true;
            this.lblNestCodeCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNestCodeCaption.Location = new System.Drawing.Point(3, 3);
            this.lblNestCodeCaption.Name = "lblNestCodeCaption";
            this.lblNestCodeCaption.Size = new System.Drawing.Size(89, 21);
            this.lblNestCodeCaption.TabIndex = 0;
            this.lblNestCodeCaption.Text = "Nest Kodu: ";
            // 
            // lblBarNoCaption
            // 
            this.lblBarNoCaption.AutoSize = true;
            this.lblBarNoCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarNoCaption.Location = new System.Drawing.Point(328, 3);
            this.lblBarNoCaption.Name = "lblBarNoCaption";
            this.lblBarNoCaption.Size = new System.Drawing.Size(80, 21);
            this.lblBarNoCaption.TabIndex = 10;
            this.lblBarNoCaption.Text = "Bar Numarası:";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.lbBarNo);
            this.groupPanel1.Controls.Add(this.lblBarNoCaption);
            this.groupPanel1.Controls.Add(this.lbMaterialGrade);
            this.groupPanel1.Controls.Add(this.lbbarWidth);
            this.groupPanel1.Controls.Add(this.lbLengh);
            this.groupPanel1.Controls.Add(this.lbProfil);
            this.groupPanel1.Controls.Add(this.lbNestBon);
            this.groupPanel1.Controls.Add(this.lbWidth);
            this.groupPanel1.Controls.Add(this.lblWeightCaption);
            this.groupPanel1.Controls.Add(this.lblLengthCaption);
            this.groupPanel1.Controls.Add(this.lblWidthCaption);
            this.groupPanel1.Controls.Add(this.lblNestCodeCaption);
            // 
            // 
            // 
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(25, 53);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(647, 122);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 6;
            this.groupPanel1.Text = "Bilgiler";
            // 
            // lbMaterialGrade
            // 
            this.lbMaterialGrade.AutoSize = true;
            this.lbMaterialGrade.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbMaterialGrade.Location = new System.Drawing.Point(475, 32);
            this.lbMaterialGrade.Name = "lbMaterialGrade";
            this.lbMaterialGrade.Size = new System.Drawing.Size(0, 0);
            this.lbMaterialGrade.TabIndex = 9;
            // 
            // lbbarWidth
            // 
            this.lbbarWidth.AutoSize = true;
            this.lbbarWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbbarWidth.Location = new System.Drawing.Point(475, 61);
            this.lbbarWidth.Name = "lbbarWidth";
            this.lbbarWidth.Size = new System.Drawing.Size(0, 0);
            this.lbbarWidth.TabIndex = 8;
            // 
            // lbLengh
            // 
            this.lbLengh.AutoSize = true;
            this.lbLengh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbLengh.Location = new System.Drawing.Point(151, 61);
            this.lbLengh.Name = "lbLengh";
            this.lbLengh.Size = new System.Drawing.Size(0, 0);
            this.lbLengh.TabIndex = 7;
            // 
            // lbProfil
            // 
            this.lbProfil.AutoSize = true;
            this.lbProfil.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbProfil.Location = new System.Drawing.Point(151, 32);
            this.lbProfil.Name = "lbProfil";
            this.lbProfil.Size = new System.Drawing.Size(0, 0);
            this.lbProfil.TabIndex = 6;
            // 
            // lbNestBon
            // 
            this.lbNestBon.AutoSize = true;
            this.lbNestBon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbNestBon.Location = new System.Drawing.Point(151, 3);
            this.lbNestBon.Name = "lbNestBon";
            this.lbNestBon.Size = new System.Drawing.Size(0, 0);
            this.lbNestBon.TabIndex = 5;
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbWidth.Location = new System.Drawing.Point(328, 61);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(58, 21);
            this.lbWidth.TabIndex = 4;
            this.lbWidth.Text = "Kaynak: ";
            // 
            // lblWeightCaption
            // 
            this.lblWeightCaption.AutoSize = true;
            this.lblWeightCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeightCaption.Location = new System.Drawing.Point(328, 32);
            this.lblWeightCaption.Name = "lblWeightCaption";
            this.lblWeightCaption.Size = new System.Drawing.Size(58, 21);
            this.lblWeightCaption.TabIndex = 3;
            this.lblWeightCaption.Text = "Ağırlık:";
            // 
            // lblLengthCaption
            // 
            this.lblLengthCaption.AutoSize = true;
            this.lblLengthCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLengthCaption.Location = new System.Drawing.Point(3, 61);
            this.lblLengthCaption.Name = "lblLengthCaption";
            this.lblLengthCaption.Size = new System.Drawing.Size(70, 21);
            this.lblLengthCaption.TabIndex = 2;
            this.lblLengthCaption.Text = "Uzunluk: ";
            // 
            // intInput
            // 
            // 
            // 
            // 
            this.intInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.intInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intInput.Location = new System.Drawing.Point(708, 36);
            this.intInput.Name = "intInput";
            this.intInput.ShowUpDown = true;
            this.intInput.Size = new System.Drawing.Size(60, 20);
            this.intInput.TabIndex = 0;
            // 
            // btnAction
            // 
            this.btnAction.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAction.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnAction.Location = new System.Drawing.Point(775, 29);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(35, 35);
            this.btnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAction.Symbol = "";
            this.btnAction.SymbolSize = 16F;
            this.btnAction.TabIndex = 1;
            // 
            // node1
            // 
            this.node1.Name = "node1";
            // 
            // cellMaterialGrade
            // 
            this.cellMaterialGrade.Name = "Material_Grade_text";
            this.cellMaterialGrade.StyleMouseOver = null;
            // 
            // cellProfile
            // 
            this.cellProfile.Name = "Profile_Text_Cell";
            this.cellProfile.StyleMouseOver = null;
            // 
            // cellLength
            // 
            this.cellLength.Name = "Length_Text_Cell";
            this.cellLength.StyleMouseOver = null;
            // 
            // cellNest
            // 
            this.cellNest.Name = "Nest_Text_Cell";
            this.cellNest.StyleMouseOver = null;
            // 
            // cellPrint
            // 
            this.cellPrint.Name = "Print_Text_Cell";
            this.cellPrint.StyleMouseOver = null;
            // 
            // cellData
            // 
            this.cellData.Name = "Data_Text_Cell";
            this.cellData.StyleMouseOver = null;
            // 
            // FormAskCasting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormAskCasting";
            this.Size = new System.Drawing.Size(699, 398);
            this.Title = "Döküm Sorgulama";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.intInput)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        DevComponents.AdvTree.Node node1;
        DevComponents.AdvTree.Cell cellMaterialGrade;
        DevComponents.AdvTree.Cell cellProfile;
        DevComponents.AdvTree.Cell cellLength;
        DevComponents.AdvTree.Cell cellNest;
        DevComponents.AdvTree.Cell cellPrint;
        DevComponents.AdvTree.Cell cellData;

        #endregion

        internal ElnoRa.SPTextBox tbData;
        internal DevComponents.DotNetBar.LabelX lbWidth;
        private DevComponents.DotNetBar.LabelX lblWeightCaption;
        private DevComponents.DotNetBar.LabelX lblLengthCaption;
        private DevComponents.DotNetBar.LabelX lblWidthCaption;
        private DevComponents.DotNetBar.LabelX lblNestCodeCaption;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal DevComponents.DotNetBar.LabelX lbMaterialGrade;
        internal DevComponents.DotNetBar.LabelX lbbarWidth;
        internal DevComponents.DotNetBar.LabelX lbLengh;
        internal DevComponents.DotNetBar.LabelX lbProfil;
        internal DevComponents.DotNetBar.LabelX lbNestBon;
        private DevComponents.DotNetBar.LabelX lblBarNoCaption;
        internal DevComponents.DotNetBar.LabelX lbBarNo;
        private ElnoRa.SpIntegerInput intInput;
        private DevComponents.DotNetBar.ButtonX btnAction;
    }
}
