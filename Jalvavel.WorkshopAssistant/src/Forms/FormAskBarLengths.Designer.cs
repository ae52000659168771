namespace Jalvavel.WorkshopAssistant.Forms
{
    partial class FormAskBarLengths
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
            this.components = new System.ComponentModel.Container();
            this.spIntegerInput1 = new ElnoRa.SpIntegerInput();
            this.buttonPlus = new DevComponents.DotNetBar.ButtonX();
            this.node6 = new DevComponents.AdvTree.Node();
            this.cell33 = new DevComponents.AdvTree.Cell();
            this.cell34 = new DevComponents.AdvTree.Cell();
            this.cell35 = new DevComponents.AdvTree.Cell();
            this.cell36 = new DevComponents.AdvTree.Cell();
            this.cell37 = new DevComponents.AdvTree.Cell();
            this.cell38 = new DevComponents.AdvTree.Cell();
            this.lbWidth = new DevComponents.DotNetBar.LabelX();
            this.lbLenght = new DevComponents.DotNetBar.LabelX();
            this.lbProfilType = new DevComponents.DotNetBar.LabelX();
            this.lbDesignation = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbMaterialGrade = new DevComponents.DotNetBar.LabelX();
            this.lbbarWidth = new DevComponents.DotNetBar.LabelX();
            this.lbProfil = new DevComponents.DotNetBar.LabelX();
            this.lbNestBon = new DevComponents.DotNetBar.LabelX();
            this.lbBarNo = new DevComponents.DotNetBar.LabelX();
            this.lbBarType = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.tbmRemnantLength = new ElnoRa.TexteBoxMesure();
            this.tbmBarLength = new ElnoRa.TexteBoxMesure();
            this.tbIdentification = new ElnoRa.SPTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new ElnoRa.ErrorProvider(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntegerInput1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.labelX1);
            this.pnlMain.Controls.Add(this.labelX7);
            this.pnlMain.Controls.Add(this.tbmBarLength);
            this.pnlMain.Controls.Add(this.tbmRemnantLength);
            this.pnlMain.Controls.Add(this.groupPanel1);
            this.pnlMain.Size = new System.Drawing.Size(695, 244);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // spIntegerInput1
            // 
            this.spIntegerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spIntegerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spIntegerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spIntegerInput1.Location = new System.Drawing.Point(708, 36);
            this.spIntegerInput1.Name = "spIntegerInput1";
            this.spIntegerInput1.ShowUpDown = true;
            this.spIntegerInput1.Size = new System.Drawing.Size(60, 20);
            this.spIntegerInput1.TabIndex = 0;
            // 
            // buttonPlus
            // 
            this.buttonPlus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPlus.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonPlus.Location = new System.Drawing.Point(775, 29);
            this.buttonPlus.Name = "buttonPlus";
            this.buttonPlus.Size = new System.Drawing.Size(35, 35);
            this.buttonPlus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonPlus.Symbol = "61543";
            this.buttonPlus.SymbolSize = 16F;
            this.buttonPlus.TabIndex = 1;
            // 
            // node6
            // 
            this.node6.Name = "node6";
            // 
            // cell33
            // 
            this.cell33.Name = "cell33";
            this.cell33.StyleMouseOver = null;
            // 
            // cell34
            // 
            this.cell34.Name = "cell34";
            this.cell34.StyleMouseOver = null;
            // 
            // cell35
            // 
            this.cell35.Name = "cell35";
            this.cell35.StyleMouseOver = null;
            // 
            // cell36
            // 
            this.cell36.Name = "cell36";
            this.cell36.StyleMouseOver = null;
            // 
            // cell37
            // 
            this.cell37.Name = "cell37";
            this.cell37.StyleMouseOver = null;
            // 
            // cell38
            // 
            this.cell38.Name = "cell38";
            this.cell38.StyleMouseOver = null;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.lbBarNo);
            this.groupPanel1.Controls.Add(this.lbBarType);
            this.groupPanel1.Controls.Add(this.lbMaterialGrade);
            this.groupPanel1.Controls.Add(this.lbbarWidth);
            this.groupPanel1.Controls.Add(this.lbProfil);
            this.groupPanel1.Controls.Add(this.lbNestBon);
            this.groupPanel1.Controls.Add(this.lbWidth);
            this.groupPanel1.Controls.Add(this.lbLenght);
            this.groupPanel1.Controls.Add(this.lbProfilType);
            this.groupPanel1.Controls.Add(this.lbDesignation);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(25, 102);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(647, 122);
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
            this.groupPanel1.TabIndex = 4;
            this.groupPanel1.Text = "";
            // 
            // lbBarNo
            // 
            this.lbBarNo.AutoSize = true;
            this.lbBarNo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbBarNo.Location = new System.Drawing.Point(475, 3);
            this.lbBarNo.Name = "lbBarNo";
            this.lbBarNo.Size = new System.Drawing.Size(0, 0);
            this.lbBarNo.TabIndex = 5;
            // 
            // lbBarType
            // 
            this.lbBarType.AutoSize = true;
            this.lbBarType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbBarType.Location = new System.Drawing.Point(328, 3);
            this.lbBarType.Name = "lbBarType";
            this.lbBarType.Size = new System.Drawing.Size(80, 21);
            this.lbBarType.TabIndex = 4;
            this.lbBarType.Text = "Bar position in profil :";
            // 
            // lbMaterialGrade
            // 
            this.lbMaterialGrade.AutoSize = true;
            this.lbMaterialGrade.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbMaterialGrade.Location = new System.Drawing.Point(475, 32);
            this.lbMaterialGrade.Name = "lbMaterialGrade";
            this.lbMaterialGrade.Size = new System.Drawing.Size(0, 0);
            this.lbMaterialGrade.TabIndex = 7;
            // 
            // lbbarWidth
            // 
            this.lbbarWidth.AutoSize = true;
            this.lbbarWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbbarWidth.Location = new System.Drawing.Point(475, 61);
            this.lbbarWidth.Name = "lbbarWidth";
            this.lbbarWidth.Size = new System.Drawing.Size(0, 0);
            this.lbbarWidth.TabIndex = 9;
            // 
            // lbProfil
            // 
            this.lbProfil.AutoSize = true;
            this.lbProfil.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbProfil.Location = new System.Drawing.Point(151, 32);
            this.lbProfil.Name = "lbProfil";
            this.lbProfil.Size = new System.Drawing.Size(0, 0);
            this.lbProfil.TabIndex = 3;
            // 
            // lbNestBon
            // 
            this.lbNestBon.AutoSize = true;
            this.lbNestBon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbNestBon.Location = new System.Drawing.Point(151, 3);
            this.lbNestBon.Name = "lbNestBon";
            this.lbNestBon.Size = new System.Drawing.Size(0, 0);
            this.lbNestBon.TabIndex = 1;
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbWidth.Location = new System.Drawing.Point(328, 61);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(58, 21);
            this.lbWidth.TabIndex = 8;
            this.lbWidth.Text = "Width :";
            // 
            // lbLenght
            // 
            this.lbLenght.AutoSize = true;
            this.lbLenght.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbLenght.Location = new System.Drawing.Point(328, 32);
            this.lbLenght.Name = "lbLenght";
            this.lbLenght.Size = new System.Drawing.Size(58, 21);
            this.lbLenght.TabIndex = 6;
            this.lbLenght.Text = "Lenght :";
            // 
            // lbProfilType
            // 
            this.lbProfilType.AutoSize = true;
            this.lbProfilType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbProfilType.Location = new System.Drawing.Point(3, 32);
            this.lbProfilType.Name = "lbProfilType";
            this.lbProfilType.Size = new System.Drawing.Size(39, 21);
            this.lbProfilType.TabIndex = 2;
            this.lbProfilType.Text = "Profil :";
            // 
            // lbDesignation
            // 
            this.lbDesignation.AutoSize = true;
            this.lbDesignation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbDesignation.Location = new System.Drawing.Point(3, 3);
            this.lbDesignation.Name = "lbDesignation";
            this.lbDesignation.Size = new System.Drawing.Size(89, 21);
            this.lbDesignation.TabIndex = 0;
            this.lbDesignation.Text = "Designation :";
            // 
            // tbmRemnantLength
            // 
            this.tbmRemnantLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmRemnantLength.Location = new System.Drawing.Point(260, 20);
            this.tbmRemnantLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmRemnantLength.MaximumSize = new System.Drawing.Size(1000, 30);
            this.tbmRemnantLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmRemnantLength.Name = "tbmCutOperation";
            this.tbmRemnantLength.Size = new System.Drawing.Size(240, 30);
            this.tbmRemnantLength.TabIndex = 1;
            this.tbmRemnantLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmRemnantLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmBarLength
            // 
            this.tbmBarLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmBarLength.Location = new System.Drawing.Point(260, 63);
            this.tbmBarLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmBarLength.MaximumSize = new System.Drawing.Size(1000, 30);
            this.tbmBarLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmBarLength.Name = "tbmBarLength";
            this.tbmBarLength.Size = new System.Drawing.Size(240, 30);
            this.tbmBarLength.TabIndex = 3;
            this.tbmBarLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmBarLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbIdentification
            // 
            this.tbIdentification.AllowManualBackColor = true;
            this.tbIdentification.BackColor = System.Drawing.Color.White;
            this.tbIdentification.Border.Class = "TextBoxBorder";
            this.tbIdentification.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbIdentification.DisabledBackColor = System.Drawing.Color.White;
            this.tbIdentification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbIdentification.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbIdentification.ForbiddenChar = null;
            this.tbIdentification.ForeColor = System.Drawing.Color.Black;
            this.tbIdentification.Location = new System.Drawing.Point(0, 0);
            this.tbIdentification.MandatoryField = false;
            this.tbIdentification.Margin = new System.Windows.Forms.Padding(0);
            this.tbIdentification.Name = "tbIdentification";
            this.tbIdentification.Size = new System.Drawing.Size(190, 26);
            this.tbIdentification.TabIndex = 0;
            this.tbIdentification.Text = "ok";
            this.tbIdentification.ToUpper = false;
            // 
            // labelX7
            // 
            this.labelX7.AutoSize = true;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(25, 25);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(179, 21);
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "Cut operation left over(optional):";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(25, 68);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(153, 21);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Barre lenght(optional) :";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FormAskBarLengths
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormAskBarLengths";
            this.Size = new System.Drawing.Size(699, 447);
            this.Title = "Ask cut to length";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntegerInput1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ElnoRa.SpIntegerInput spIntegerInput1;
        private DevComponents.DotNetBar.ButtonX buttonPlus;
        private DevComponents.AdvTree.Node node6;
        private DevComponents.AdvTree.Cell cell33;
        private DevComponents.AdvTree.Cell cell34;
        private DevComponents.AdvTree.Cell cell35;
        private DevComponents.AdvTree.Cell cell36;
        private DevComponents.AdvTree.Cell cell37;
        private DevComponents.AdvTree.Cell cell38;
        internal DevComponents.DotNetBar.LabelX lbWidth;
        private DevComponents.DotNetBar.LabelX lbLenght;
        private DevComponents.DotNetBar.LabelX lbProfilType;
        private DevComponents.DotNetBar.LabelX lbDesignation;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal DevComponents.DotNetBar.LabelX lbMaterialGrade;
        internal DevComponents.DotNetBar.LabelX lbbarWidth;
        internal DevComponents.DotNetBar.LabelX lbProfil;
        internal DevComponents.DotNetBar.LabelX lbNestBon;
        internal ElnoRa.TexteBoxMesure tbmRemnantLength;
        internal ElnoRa.TexteBoxMesure tbmBarLength;
        private ElnoRa.SPTextBox tbIdentification;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.LabelX lbBarNo;
        private DevComponents.DotNetBar.LabelX lbBarType;
        private DevComponents.DotNetBar.LabelX labelX7;
        internal ElnoRa.ErrorProvider errorProvider1;
    }
}
