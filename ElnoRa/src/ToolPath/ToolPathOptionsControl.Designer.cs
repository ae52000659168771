using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SX;

namespace ElnoRa.ToolPath
{
    public partial class ToolPathOptionsControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerMilling;
        private DevComponents.DotNetBar.LabelX labelMillingColor;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerTrueHole;
        private DevComponents.DotNetBar.LabelX labelTrueHoleColor;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerDrilling;
        private DevComponents.DotNetBar.LabelX labelDrillingColor;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerMark;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerMove;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerBackground;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerCut;
        private DevComponents.DotNetBar.LabelX labelBackgroundColor;
        private DevComponents.DotNetBar.LabelX labelRapidCrossingColor;
        private DevComponents.DotNetBar.LabelX labelCuttingColor;
        private DevComponents.DotNetBar.LabelX labelScribingColor;
        private ValvoNia.UI.SpTextBox textBoxEndMark;
        private ValvoNia.UI.SpTextBox textBoxEndCut;
        private ValvoNia.UI.SpTextBox textBoxStartCut;
        private ValvoNia.UI.SpTextBox textBoxStartMark;
        private DevComponents.DotNetBar.LabelX labelEndScribingCode;
        private DevComponents.DotNetBar.LabelX labelStartScribingCode;
        private DevComponents.DotNetBar.LabelX labelEndCutCode;
        private DevComponents.DotNetBar.LabelX labelStartCutCode;
        private DevComponents.DotNetBar.TabStrip tabStrip;
        private DevComponents.DotNetBar.TabItem tabItemColors;
        private DevComponents.DotNetBar.TabItem tabItemFile;
        private DevComponents.DotNetBar.PanelEx panelColors;
        private DevComponents.DotNetBar.PanelEx panelFile;
        private DevComponents.DotNetBar.TabItem tabItemMachine;
        private DevComponents.DotNetBar.PanelEx panelMachine;
        internal DevComponents.DotNetBar.Controls.GroupPanel rbpMachine;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbRightTipoG;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbUndefined;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbLeftTipoG;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rdbTipoB254;
        private ValvoNia.UI.SpTextBox textBoxEndCut2;
        private ValvoNia.UI.SpTextBox textBoxStartCut2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelMarking;
        private DevComponents.DotNetBar.LabelX labelMarkingSize;
        private ValvoNia.UI.SpTextBox textBoxMarkingSize;
        private DevComponents.DotNetBar.LabelX labelUnwinding;
        private DevComponents.DotNetBar.LabelX labelCharacterHeight;
        private ValvoNia.UI.SpTextBox textBoxCharacterHeight;
        private DevComponents.DotNetBar.LabelX labelSecondSwath;
        private DevComponents.DotNetBar.LabelX labelCharacterWidth;
        private ValvoNia.UI.SpTextBox textBoxCharacterWidth;
        private ValvoNia.UI.SpTextBox textBoxEndMill;
        private ValvoNia.UI.SpTextBox textBoxStartMill;
        private DevComponents.DotNetBar.LabelX labelEndMillCode;
        private DevComponents.DotNetBar.LabelX labelStartMillCode;
        private DevComponents.DotNetBar.LabelX labelHeightControlColor;
        private DevComponents.DotNetBar.ColorPickers.ColorCombControl colorCombControl1;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerHeightControl;
        private ValvoNia.UI.SpTextBox textBoxEndBlocking;
        private ValvoNia.UI.SpTextBox textBoxStartBlocking;
        private DevComponents.DotNetBar.LabelX labelStartBlocking;
        private DevComponents.DotNetBar.LabelX labelEndBlocking;
        internal ValvoNia.UI.SpComboBox spComboBoxName;
        private DevComponents.DotNetBar.LabelX labelMachine;
        internal ValvoNia.UI.SpComboBox spComboBoxBrand;
        private DevComponents.DotNetBar.LabelX labelBrand;
        private System.Windows.Forms.Button buttonDeleteTemplate;
        internal ValvoNia.UI.SpComboBox spComboBoxOrigin;
        private DevComponents.DotNetBar.LabelX labelOrigin;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolPathOptionsControl));
            this.colorPickerMilling = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.labelMillingColor = new global::DevComponents.DotNetBar.LabelX();
            this.colorPickerTrueHole = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.labelTrueHoleColor = new global::DevComponents.DotNetBar.LabelX();
            this.colorPickerDrilling = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.labelDrillingColor = new global::DevComponents.DotNetBar.LabelX();
            this.colorPickerMark = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerMove = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerBackground = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerCut = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.labelBackgroundColor = new global::DevComponents.DotNetBar.LabelX();
            this.labelRapidCrossingColor = new global::DevComponents.DotNetBar.LabelX();
            this.labelCuttingColor = new global::DevComponents.DotNetBar.LabelX();
            this.labelScribingColor = new global::DevComponents.DotNetBar.LabelX();
            this.textBoxEndMark = new global::ValvoNia.UI.SpTextBox();
            this.textBoxEndCut = new global::ValvoNia.UI.SpTextBox();
            this.textBoxStartCut = new global::ValvoNia.UI.SpTextBox();
            this.textBoxStartMark = new global::ValvoNia.UI.SpTextBox();
            this.labelEndScribingCode = new global::DevComponents.DotNetBar.LabelX();
            this.labelStartScribingCode = new global::DevComponents.DotNetBar.LabelX();
            this.labelEndCutCode = new global::DevComponents.DotNetBar.LabelX();
            this.labelStartCutCode = new global::DevComponents.DotNetBar.LabelX();
            this.tabStrip = new global::DevComponents.DotNetBar.TabStrip();
            this.tabItemFile = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.panelFile = new global::DevComponents.DotNetBar.PanelEx();
            this.labelOrigin = new global::DevComponents.DotNetBar.LabelX();
            this.spComboBoxOrigin = new global::ValvoNia.UI.SpComboBox();
            this.buttonDeleteTemplate = new global::System.Windows.Forms.Button();
            this.spComboBoxBrand = new global::ValvoNia.UI.SpComboBox();
            this.labelBrand = new global::DevComponents.DotNetBar.LabelX();
            this.labelMachine = new global::DevComponents.DotNetBar.LabelX();
            this.spComboBoxName = new global::ValvoNia.UI.SpComboBox();
            this.textBoxEndBlocking = new global::ValvoNia.UI.SpTextBox();
            this.textBoxStartBlocking = new global::ValvoNia.UI.SpTextBox();
            this.labelStartBlocking = new global::DevComponents.DotNetBar.LabelX();
            this.labelEndBlocking = new global::DevComponents.DotNetBar.LabelX();
            this.labelEndMillCode = new global::DevComponents.DotNetBar.LabelX();
            this.labelStartMillCode = new global::DevComponents.DotNetBar.LabelX();
            this.textBoxEndMill = new global::ValvoNia.UI.SpTextBox();
            this.textBoxStartMill = new global::ValvoNia.UI.SpTextBox();
            this.textBoxEndCut2 = new global::ValvoNia.UI.SpTextBox();
            this.textBoxStartCut2 = new global::ValvoNia.UI.SpTextBox();
            this.tabItemMachine = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.panelMachine = new global::DevComponents.DotNetBar.PanelEx();
            this.groupPanelMarking = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelMarkingSize = new global::DevComponents.DotNetBar.LabelX();
            this.textBoxMarkingSize = new global::ValvoNia.UI.SpTextBox();
            this.labelUnwinding = new global::DevComponents.DotNetBar.LabelX();
            this.labelCharacterHeight = new global::DevComponents.DotNetBar.LabelX();
            this.textBoxCharacterHeight = new global::ValvoNia.UI.SpTextBox();
            this.labelSecondSwath = new global::DevComponents.DotNetBar.LabelX();
            this.labelCharacterWidth = new global::DevComponents.DotNetBar.LabelX();
            this.textBoxCharacterWidth = new global::ValvoNia.UI.SpTextBox();
            this.rbpMachine = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbTipoB254 = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbLeftTipoG = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbRightTipoG = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbUndefined = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItemColors = new global::DevComponents.DotNetBar.TabItem(this.components);
            this.panelColors = new global::DevComponents.DotNetBar.PanelEx();
            this.colorCombControl1 = new global::DevComponents.DotNetBar.ColorPickers.ColorCombControl();
            this.colorPickerHeightControl = new global::DevComponents.DotNetBar.ColorPickerButton();
            this.labelHeightControlColor = new global::DevComponents.DotNetBar.LabelX();
            this.panelFile.SuspendLayout();
            this.panelMachine.SuspendLayout();
            this.groupPanelMarking.SuspendLayout();
            this.rbpMachine.SuspendLayout();
            this.panelColors.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorPickerMilling
            // 
            this.colorPickerMilling.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerMilling.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerMilling.Image = ((System.Drawing.Image)(resources.GetObject("czu.Image")));
            this.colorPickerMilling.Location = new System.Drawing.Point(341, 43);
            this.colorPickerMilling.Name = "colorPickerMilling";
            this.colorPickerMilling.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerMilling.Size = new System.Drawing.Size(42, 23);
            this.colorPickerMilling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerMilling.TabIndex = 19;
            // 
            // labelMillingColor
            // 
            this.labelMillingColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelMillingColor.BackgroundStyle
            // 
            this.labelMillingColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMillingColor.Location = new System.Drawing.Point(239, 43);
            this.labelMillingColor.Name = "labelMillingColor";
            this.labelMillingColor.Size = new System.Drawing.Size(96, 23);
            this.labelMillingColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelMillingColor.TabIndex = 21;
            this.labelMillingColor.Text = "Fraisage";
            // 
            // colorPickerTrueHole
            // 
            this.colorPickerTrueHole.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerTrueHole.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerTrueHole.Image = ((System.Drawing.Image)(resources.GetObject("czw.Image")));
            this.colorPickerTrueHole.Location = new System.Drawing.Point(341, 74);
            this.colorPickerTrueHole.Name = "colorPickerTrueHole";
            this.colorPickerTrueHole.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerTrueHole.Size = new System.Drawing.Size(42, 23);
            this.colorPickerTrueHole.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerTrueHole.TabIndex = 20;
            // 
            // labelTrueHoleColor
            // 
            this.labelTrueHoleColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelTrueHoleColor.BackgroundStyle
            // 
            this.labelTrueHoleColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelTrueHoleColor.Location = new System.Drawing.Point(239, 74);
            this.labelTrueHoleColor.Name = "labelTrueHoleColor";
            this.labelTrueHoleColor.Size = new System.Drawing.Size(96, 23);
            this.labelTrueHoleColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelTrueHoleColor.TabIndex = 19;
            this.labelTrueHoleColor.Text = "Troue";
            // 
            // colorPickerDrilling
            // 
            this.colorPickerDrilling.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerDrilling.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerDrilling.Image = ((System.Drawing.Image)(resources.GetObject("czy.Image")));
            this.colorPickerDrilling.Location = new System.Drawing.Point(341, 14);
            this.colorPickerDrilling.Name = "colorPickerDrilling";
            this.colorPickerDrilling.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerDrilling.Size = new System.Drawing.Size(42, 23);
            this.colorPickerDrilling.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerDrilling.TabIndex = 18;
            // 
            // labelDrillingColor
            // 
            this.labelDrillingColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelDrillingColor.BackgroundStyle
            // 
            this.labelDrillingColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelDrillingColor.Location = new System.Drawing.Point(239, 14);
            this.labelDrillingColor.Name = "labelDrillingColor";
            this.labelDrillingColor.Size = new System.Drawing.Size(96, 23);
            this.labelDrillingColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelDrillingColor.TabIndex = 17;
            this.labelDrillingColor.Text = "Percage";
            // 
            // colorPickerMark
            // 
            this.colorPickerMark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerMark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerMark.Image = ((System.Drawing.Image)(resources.GetObject("daa.Image")));
            this.colorPickerMark.Location = new System.Drawing.Point(132, 101);
            this.colorPickerMark.Name = "colorPickerMark";
            this.colorPickerMark.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerMark.Size = new System.Drawing.Size(42, 23);
            this.colorPickerMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerMark.TabIndex = 17;
            // 
            // colorPickerMove
            // 
            this.colorPickerMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerMove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerMove.Image = ((System.Drawing.Image)(resources.GetObject("dab.Image")));
            this.colorPickerMove.Location = new System.Drawing.Point(132, 43);
            this.colorPickerMove.Name = "colorPickerMove";
            this.colorPickerMove.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerMove.Size = new System.Drawing.Size(42, 23);
            this.colorPickerMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerMove.TabIndex = 15;
            // 
            // colorPickerBackground
            // 
            this.colorPickerBackground.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerBackground.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerBackground.Image = ((System.Drawing.Image)(resources.GetObject("dac.Image")));
            this.colorPickerBackground.Location = new System.Drawing.Point(132, 14);
            this.colorPickerBackground.Name = "colorPickerBackground";
            this.colorPickerBackground.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerBackground.Size = new System.Drawing.Size(42, 23);
            this.colorPickerBackground.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerBackground.TabIndex = 14;
            // 
            // colorPickerCut
            // 
            this.colorPickerCut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerCut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerCut.Image = ((System.Drawing.Image)(resources.GetObject("dad.Image")));
            this.colorPickerCut.Location = new System.Drawing.Point(132, 72);
            this.colorPickerCut.Name = "colorPickerCut";
            this.colorPickerCut.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerCut.Size = new System.Drawing.Size(42, 23);
            this.colorPickerCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerCut.TabIndex = 16;
            // 
            // labelBackgroundColor
            // 
            this.labelBackgroundColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelBackgroundColor.BackgroundStyle
            // 
            this.labelBackgroundColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBackgroundColor.Location = new System.Drawing.Point(20, 14);
            this.labelBackgroundColor.Name = "labelBackgroundColor";
            this.labelBackgroundColor.Size = new System.Drawing.Size(106, 23);
            this.labelBackgroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelBackgroundColor.TabIndex = 8;
            this.labelBackgroundColor.Text = "Fond";
            // 
            // labelRapidCrossingColor
            // 
            this.labelRapidCrossingColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelRapidCrossingColor.BackgroundStyle
            // 
            this.labelRapidCrossingColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelRapidCrossingColor.Location = new System.Drawing.Point(20, 43);
            this.labelRapidCrossingColor.Name = "labelRapidCrossingColor";
            this.labelRapidCrossingColor.Size = new System.Drawing.Size(106, 23);
            this.labelRapidCrossingColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelRapidCrossingColor.TabIndex = 9;
            this.labelRapidCrossingColor.Text = "Déplacement Rapid";
            // 
            // labelCuttingColor
            // 
            this.labelCuttingColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelCuttingColor.BackgroundStyle
            // 
            this.labelCuttingColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCuttingColor.Location = new System.Drawing.Point(20, 72);
            this.labelCuttingColor.Name = "labelCuttingColor";
            this.labelCuttingColor.Size = new System.Drawing.Size(106, 23);
            this.labelCuttingColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelCuttingColor.TabIndex = 10;
            this.labelCuttingColor.Text = "Coupe";
            // 
            // labelScribingColor
            // 
            this.labelScribingColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelScribingColor.BackgroundStyle
            // 
            this.labelScribingColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelScribingColor.Location = new System.Drawing.Point(20, 101);
            this.labelScribingColor.Name = "labelScribingColor";
            this.labelScribingColor.Size = new System.Drawing.Size(106, 23);
            this.labelScribingColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelScribingColor.TabIndex = 11;
            this.labelScribingColor.Text = "Scribing";
            // 
            // textBoxEndMark
            // 
            this.textBoxEndMark.Border.Class = "TextBoxBorder";
            this.textBoxEndMark.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEndMark.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxEndMark.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxEndMark.FocusHighlightEnabled = true;
            this.textBoxEndMark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEndMark.Location = new System.Drawing.Point(387, 91);
            this.textBoxEndMark.Name = "textBoxEndMark";
            this.textBoxEndMark.Size = new System.Drawing.Size(80, 20);
            this.textBoxEndMark.TabIndex = 16;
            // 
            // textBoxEndCut
            // 
            this.textBoxEndCut.Border.Class = "TextBoxBorder";
            this.textBoxEndCut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEndCut.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxEndCut.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxEndCut.FocusHighlightEnabled = true;
            this.textBoxEndCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEndCut.Location = new System.Drawing.Point(157, 64);
            this.textBoxEndCut.Name = "textBoxEndCut";
            this.textBoxEndCut.Size = new System.Drawing.Size(80, 20);
            this.textBoxEndCut.TabIndex = 8;
            // 
            // textBoxStartCut
            // 
            this.textBoxStartCut.Border.Class = "TextBoxBorder";
            this.textBoxStartCut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxStartCut.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxStartCut.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxStartCut.FocusHighlightEnabled = true;
            this.textBoxStartCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartCut.Location = new System.Drawing.Point(157, 37);
            this.textBoxStartCut.Name = "textBoxStartCut";
            this.textBoxStartCut.Size = new System.Drawing.Size(80, 20);
            this.textBoxStartCut.TabIndex = 6;
            // 
            // textBoxStartMark
            // 
            this.textBoxStartMark.Border.Class = "TextBoxBorder";
            this.textBoxStartMark.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxStartMark.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxStartMark.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxStartMark.FocusHighlightEnabled = true;
            this.textBoxStartMark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartMark.Location = new System.Drawing.Point(157, 91);
            this.textBoxStartMark.Name = "textBoxStartMark";
            this.textBoxStartMark.Size = new System.Drawing.Size(80, 20);
            this.textBoxStartMark.TabIndex = 14;
            // 
            // labelEndScribingCode
            // 
            this.labelEndScribingCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelEndScribingCode.BackgroundStyle
            // 
            this.labelEndScribingCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEndScribingCode.Location = new System.Drawing.Point(250, 91);
            this.labelEndScribingCode.Name = "labelEndScribingCode";
            this.labelEndScribingCode.Size = new System.Drawing.Size(132, 23);
            this.labelEndScribingCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelEndScribingCode.TabIndex = 15;
            this.labelEndScribingCode.Text = "Code de fin de scribing";
            // 
            // labelStartScribingCode
            // 
            this.labelStartScribingCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelStartScribingCode.BackgroundStyle
            // 
            this.labelStartScribingCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStartScribingCode.Location = new System.Drawing.Point(10, 89);
            this.labelStartScribingCode.Name = "labelStartScribingCode";
            this.labelStartScribingCode.Size = new System.Drawing.Size(132, 23);
            this.labelStartScribingCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelStartScribingCode.TabIndex = 13;
            this.labelStartScribingCode.Text = "Code de debut de scribing";
            // 
            // labelEndCutCode
            // 
            this.labelEndCutCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelEndCutCode.BackgroundStyle
            // 
            this.labelEndCutCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEndCutCode.Location = new System.Drawing.Point(10, 62);
            this.labelEndCutCode.Name = "labelEndCutCode";
            this.labelEndCutCode.Size = new System.Drawing.Size(132, 23);
            this.labelEndCutCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelEndCutCode.TabIndex = 7;
            this.labelEndCutCode.Text = "Code de fin de coupe";
            // 
            // labelStartCutCode
            // 
            this.labelStartCutCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelStartCutCode.BackgroundStyle
            // 
            this.labelStartCutCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStartCutCode.Location = new System.Drawing.Point(10, 36);
            this.labelStartCutCode.Name = "labelStartCutCode";
            this.labelStartCutCode.Size = new System.Drawing.Size(132, 23);
            this.labelStartCutCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelStartCutCode.TabIndex = 5;
            this.labelStartCutCode.Text = "Code de debut de coupe";
            // 
            // tabStrip
            // 
            this.tabStrip.AutoSelectAttachedControl = true;
            this.tabStrip.CanReorderTabs = true;
            this.tabStrip.CloseButtonVisible = true;
            this.tabStrip.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabStrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabStrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStrip.ColorScheme.TabItemHotText = System.Drawing.Color.Black;
            this.tabStrip.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStrip.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.tabStrip.ColorScheme.TabItemSelectedText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(76)))), ((int)(((byte)(151)))));
            this.tabStrip.ColorScheme.TabItemText = System.Drawing.Color.Black;
            this.tabStrip.ColorScheme.TabPanelBackground = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabPanelBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip.ColorScheme.TabPanelBorder = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip.ForeColor = System.Drawing.Color.Black;
            this.tabStrip.Location = new System.Drawing.Point(0, 0);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.SelectedTab = this.tabItemFile;
            this.tabStrip.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip.Size = new System.Drawing.Size(481, 27);
            this.tabStrip.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabStrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip.TabIndex = 4;
            this.tabStrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineFit;
            this.tabStrip.Tabs.Add(this.tabItemFile);
            this.tabStrip.Tabs.Add(this.tabItemMachine);
            this.tabStrip.Tabs.Add(this.tabItemColors);
            // 
            // tabItemFile
            // 
            this.tabItemFile.AttachedControl = this.panelFile;
            this.tabItemFile.Name = "tabItemFile";
            this.tabItemFile.Text = "Fichier";
            // 
            // panelFile
            // 
            this.panelFile.AutoSize = true;
            this.panelFile.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelFile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelFile.Controls.Add(this.labelOrigin);
            this.panelFile.Controls.Add(this.spComboBoxOrigin);
            this.panelFile.Controls.Add(this.buttonDeleteTemplate);
            this.panelFile.Controls.Add(this.spComboBoxBrand);
            this.panelFile.Controls.Add(this.labelBrand);
            this.panelFile.Controls.Add(this.labelMachine);
            this.panelFile.Controls.Add(this.spComboBoxName);
            this.panelFile.Controls.Add(this.textBoxEndBlocking);
            this.panelFile.Controls.Add(this.textBoxStartBlocking);
            this.panelFile.Controls.Add(this.labelStartBlocking);
            this.panelFile.Controls.Add(this.labelEndBlocking);
            this.panelFile.Controls.Add(this.labelEndMillCode);
            this.panelFile.Controls.Add(this.labelStartMillCode);
            this.panelFile.Controls.Add(this.textBoxEndMill);
            this.panelFile.Controls.Add(this.textBoxStartMill);
            this.panelFile.Controls.Add(this.textBoxEndCut2);
            this.panelFile.Controls.Add(this.textBoxStartCut2);
            this.panelFile.Controls.Add(this.textBoxEndMark);
            this.panelFile.Controls.Add(this.labelStartCutCode);
            this.panelFile.Controls.Add(this.textBoxEndCut);
            this.panelFile.Controls.Add(this.labelEndCutCode);
            this.panelFile.Controls.Add(this.textBoxStartCut);
            this.panelFile.Controls.Add(this.labelStartScribingCode);
            this.panelFile.Controls.Add(this.textBoxStartMark);
            this.panelFile.Controls.Add(this.labelEndScribingCode);
            this.panelFile.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelFile.Location = new System.Drawing.Point(0, 27);
            this.panelFile.Name = "panelFile";
            this.panelFile.Size = new System.Drawing.Size(481, 185);
            // 
            // panelFile.Style
            // 
            this.panelFile.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelFile.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelFile.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelFile.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelFile.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panelFile.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelFile.Style.GradientAngle = 90;
            this.panelFile.TabIndex = 0;
            // 
            // labelOrigin
            // 
            this.labelOrigin.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelOrigin.BackgroundStyle
            // 
            this.labelOrigin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelOrigin.Location = new System.Drawing.Point(336, 34);
            this.labelOrigin.Name = "labelOrigin";
            this.labelOrigin.Size = new System.Drawing.Size(46, 23);
            this.labelOrigin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelOrigin.TabIndex = 11;
            this.labelOrigin.Text = "Origine";
            // 
            // spComboBoxOrigin
            // 
            this.spComboBoxOrigin.DisplayMember = "Text";
            this.spComboBoxOrigin.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboBoxOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spComboBoxOrigin.ForeColor = System.Drawing.Color.Black;
            this.spComboBoxOrigin.FormattingEnabled = true;
            this.spComboBoxOrigin.ItemHeight = 15;
            this.spComboBoxOrigin.Location = new System.Drawing.Point(387, 36);
            this.spComboBoxOrigin.Name = "spComboBoxOrigin";
            this.spComboBoxOrigin.Size = new System.Drawing.Size(80, 21);
            this.spComboBoxOrigin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboBoxOrigin.TabIndex = 12;
            // 
            // buttonDeleteTemplate
            // 
            this.buttonDeleteTemplate.Image = ((System.Drawing.Image)(resources.GetObject("dbv.Image")));
            this.buttonDeleteTemplate.Location = new System.Drawing.Point(70, 6);
            this.buttonDeleteTemplate.Name = "buttonDeleteTemplate";
            this.buttonDeleteTemplate.Size = new System.Drawing.Size(21, 23);
            this.buttonDeleteTemplate.TabIndex = 1;
            this.buttonDeleteTemplate.UseVisualStyleBackColor = true;
            // 
            // spComboBoxBrand
            // 
            this.spComboBoxBrand.DisplayMember = "Text";
            this.spComboBoxBrand.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboBoxBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spComboBoxBrand.ForeColor = System.Drawing.Color.Black;
            this.spComboBoxBrand.FormattingEnabled = true;
            this.spComboBoxBrand.ItemHeight = 15;
            this.spComboBoxBrand.Location = new System.Drawing.Point(328, 8);
            this.spComboBoxBrand.Name = "spComboBoxBrand";
            this.spComboBoxBrand.Size = new System.Drawing.Size(139, 21);
            this.spComboBoxBrand.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboBoxBrand.TabIndex = 4;
            // 
            // labelBrand
            // 
            this.labelBrand.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelBrand.BackgroundStyle
            // 
            this.labelBrand.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelBrand.Location = new System.Drawing.Point(250, 6);
            this.labelBrand.Name = "labelBrand";
            this.labelBrand.Size = new System.Drawing.Size(66, 23);
            this.labelBrand.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelBrand.TabIndex = 3;
            this.labelBrand.Text = "Marqueage";
            // 
            // labelMachine
            // 
            this.labelMachine.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelMachine.BackgroundStyle
            // 
            this.labelMachine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMachine.Location = new System.Drawing.Point(10, 6);
            this.labelMachine.Name = "labelMachine";
            this.labelMachine.Size = new System.Drawing.Size(66, 23);
            this.labelMachine.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelMachine.TabIndex = 0;
            this.labelMachine.Text = "Machine";
            // 
            // spComboBoxName
            // 
            this.spComboBoxName.DisplayMember = "Text";
            this.spComboBoxName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboBoxName.ForeColor = System.Drawing.Color.Black;
            this.spComboBoxName.FormattingEnabled = true;
            this.spComboBoxName.ItemHeight = 14;
            this.spComboBoxName.Location = new System.Drawing.Point(97, 8);
            this.spComboBoxName.Name = "spComboBoxName";
            this.spComboBoxName.Size = new System.Drawing.Size(139, 20);
            this.spComboBoxName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboBoxName.TabIndex = 2;
            // 
            // textBoxEndBlocking
            // 
            this.textBoxEndBlocking.Border.Class = "TextBoxBorder";
            this.textBoxEndBlocking.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEndBlocking.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxEndBlocking.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxEndBlocking.FocusHighlightEnabled = true;
            this.textBoxEndBlocking.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEndBlocking.Location = new System.Drawing.Point(387, 146);
            this.textBoxEndBlocking.Name = "textBoxEndBlocking";
            this.textBoxEndBlocking.Size = new System.Drawing.Size(80, 20);
            this.textBoxEndBlocking.TabIndex = 24;
            // 
            // textBoxStartBlocking
            // 
            this.textBoxStartBlocking.Border.Class = "TextBoxBorder";
            this.textBoxStartBlocking.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxStartBlocking.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxStartBlocking.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxStartBlocking.FocusHighlightEnabled = true;
            this.textBoxStartBlocking.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartBlocking.Location = new System.Drawing.Point(157, 146);
            this.textBoxStartBlocking.Name = "textBoxStartBlocking";
            this.textBoxStartBlocking.Size = new System.Drawing.Size(80, 20);
            this.textBoxStartBlocking.TabIndex = 22;
            // 
            // labelStartBlocking
            // 
            this.labelStartBlocking.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelStartBlocking.BackgroundStyle
            // 
            this.labelStartBlocking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStartBlocking.Location = new System.Drawing.Point(10, 144);
            this.labelStartBlocking.Name = "labelStartBlocking";
            this.labelStartBlocking.Size = new System.Drawing.Size(132, 23);
            this.labelStartBlocking.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelStartBlocking.TabIndex = 21;
            this.labelStartBlocking.Text = "Blocking de debut de jointure";
            // 
            // labelEndBlocking
            // 
            this.labelEndBlocking.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelEndBlocking.BackgroundStyle
            // 
            this.labelEndBlocking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEndBlocking.Location = new System.Drawing.Point(249, 143);
            this.labelEndBlocking.Name = "labelEndBlocking";
            this.labelEndBlocking.Size = new System.Drawing.Size(132, 23);
            this.labelEndBlocking.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelEndBlocking.TabIndex = 23;
            this.labelEndBlocking.Text = "Blocking de fin de jointure";
            // 
            // labelEndMillCode
            // 
            this.labelEndMillCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelEndMillCode.BackgroundStyle
            // 
            this.labelEndMillCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelEndMillCode.Location = new System.Drawing.Point(250, 116);
            this.labelEndMillCode.Name = "labelEndMillCode";
            this.labelEndMillCode.Size = new System.Drawing.Size(131, 23);
            this.labelEndMillCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelEndMillCode.TabIndex = 19;
            this.labelEndMillCode.Text = "Code de fin de coupe";
            // 
            // labelStartMillCode
            // 
            this.labelStartMillCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelStartMillCode.BackgroundStyle
            // 
            this.labelStartMillCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStartMillCode.Location = new System.Drawing.Point(10, 117);
            this.labelStartMillCode.Name = "labelStartMillCode";
            this.labelStartMillCode.Size = new System.Drawing.Size(135, 23);
            this.labelStartMillCode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelStartMillCode.TabIndex = 17;
            this.labelStartMillCode.Text = "Code de fin de percage";
            // 
            // textBoxEndMill
            // 
            this.textBoxEndMill.Border.Class = "TextBoxBorder";
            this.textBoxEndMill.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEndMill.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxEndMill.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxEndMill.FocusHighlightEnabled = true;
            this.textBoxEndMill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEndMill.Location = new System.Drawing.Point(387, 119);
            this.textBoxEndMill.Name = "textBoxEndMill";
            this.textBoxEndMill.Size = new System.Drawing.Size(80, 20);
            this.textBoxEndMill.TabIndex = 20;
            // 
            // textBoxStartMill
            // 
            this.textBoxStartMill.Border.Class = "TextBoxBorder";
            this.textBoxStartMill.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxStartMill.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxStartMill.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxStartMill.FocusHighlightEnabled = true;
            this.textBoxStartMill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartMill.Location = new System.Drawing.Point(157, 119);
            this.textBoxStartMill.Name = "textBoxStartMill";
            this.textBoxStartMill.Size = new System.Drawing.Size(80, 20);
            this.textBoxStartMill.TabIndex = 18;
            // 
            // textBoxEndCut2
            // 
            this.textBoxEndCut2.Border.Class = "TextBoxBorder";
            this.textBoxEndCut2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxEndCut2.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxEndCut2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxEndCut2.FocusHighlightEnabled = true;
            this.textBoxEndCut2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEndCut2.Location = new System.Drawing.Point(250, 64);
            this.textBoxEndCut2.Name = "textBoxEndCut2";
            this.textBoxEndCut2.Size = new System.Drawing.Size(80, 20);
            this.textBoxEndCut2.TabIndex = 10;
            // 
            // textBoxStartCut2
            // 
            this.textBoxStartCut2.Border.Class = "TextBoxBorder";
            this.textBoxStartCut2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxStartCut2.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxStartCut2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxStartCut2.FocusHighlightEnabled = true;
            this.textBoxStartCut2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartCut2.Location = new System.Drawing.Point(250, 37);
            this.textBoxStartCut2.Name = "textBoxStartCut2";
            this.textBoxStartCut2.Size = new System.Drawing.Size(80, 20);
            this.textBoxStartCut2.TabIndex = 9;
            // 
            // tabItemMachine
            // 
            this.tabItemMachine.AttachedControl = this.panelMachine;
            this.tabItemMachine.Name = "tabItemMachine";
            this.tabItemMachine.Text = "Machine";
            // 
            // panelMachine
            // 
            this.panelMachine.AutoSize = true;
            this.panelMachine.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMachine.Controls.Add(this.groupPanelMarking);
            this.panelMachine.Controls.Add(this.rbpMachine);
            this.panelMachine.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelMachine.Location = new System.Drawing.Point(0, 27);
            this.panelMachine.Name = "panelMachine";
            this.panelMachine.Size = new System.Drawing.Size(481, 185);
            // 
            // panelMachine.Style
            // 
            this.panelMachine.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMachine.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMachine.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMachine.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMachine.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panelMachine.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMachine.Style.GradientAngle = 90;
            this.panelMachine.TabIndex = 16;
            // 
            // groupPanelMarking
            // 
            this.groupPanelMarking.BackColor = System.Drawing.Color.White;
            this.groupPanelMarking.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelMarking.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelMarking.Controls.Add(this.labelMarkingSize);
            this.groupPanelMarking.Controls.Add(this.textBoxMarkingSize);
            this.groupPanelMarking.Controls.Add(this.labelUnwinding);
            this.groupPanelMarking.Controls.Add(this.labelCharacterHeight);
            this.groupPanelMarking.Controls.Add(this.textBoxCharacterHeight);
            this.groupPanelMarking.Controls.Add(this.labelSecondSwath);
            this.groupPanelMarking.Controls.Add(this.labelCharacterWidth);
            this.groupPanelMarking.Controls.Add(this.textBoxCharacterWidth);
            this.groupPanelMarking.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelMarking.Location = new System.Drawing.Point(157, 6);
            this.groupPanelMarking.Name = "groupPanelMarking";
            this.groupPanelMarking.Size = new System.Drawing.Size(257, 111);
            // 
            // groupPanelMarking.Style
            // 
            this.groupPanelMarking.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelMarking.Style.BackColorGradientAngle = 90;
            this.groupPanelMarking.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelMarking.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelMarking.Style.BorderBottomWidth = 1;
            this.groupPanelMarking.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelMarking.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelMarking.Style.BorderLeftWidth = 1;
            this.groupPanelMarking.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelMarking.Style.BorderRightWidth = 1;
            this.groupPanelMarking.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelMarking.Style.BorderTopWidth = 1;
            this.groupPanelMarking.Style.CornerDiameter = 4;
            this.groupPanelMarking.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelMarking.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelMarking.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelMarking.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // groupPanelMarking.StyleMouseDown
            // 
            this.groupPanelMarking.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupPanelMarking.StyleMouseOver
            // 
            this.groupPanelMarking.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelMarking.TabIndex = 4;
            this.groupPanelMarking.Text = "Sécurité en X";
            // 
            // labelMarkingSize
            // 
            this.labelMarkingSize.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelMarkingSize.BackgroundStyle
            // 
            this.labelMarkingSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMarkingSize.Location = new System.Drawing.Point(3, 59);
            this.labelMarkingSize.Name = "labelMarkingSize";
            this.labelMarkingSize.Size = new System.Drawing.Size(83, 23);
            this.labelMarkingSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelMarkingSize.TabIndex = 32;
            this.labelMarkingSize.Text = "Taille en Y";
            // 
            // textBoxMarkingSize
            // 
            this.textBoxMarkingSize.Border.Class = "TextBoxBorder";
            this.textBoxMarkingSize.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxMarkingSize.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxMarkingSize.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxMarkingSize.FocusHighlightEnabled = true;
            this.textBoxMarkingSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMarkingSize.Location = new System.Drawing.Point(92, 62);
            this.textBoxMarkingSize.Name = "textBoxMarkingSize";
            this.textBoxMarkingSize.Size = new System.Drawing.Size(62, 20);
            this.textBoxMarkingSize.TabIndex = 33;
            // 
            // labelUnwinding
            // 
            this.labelUnwinding.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelUnwinding.BackgroundStyle
            // 
            this.labelUnwinding.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelUnwinding.Location = new System.Drawing.Point(160, 30);
            this.labelUnwinding.Name = "labelUnwinding";
            this.labelUnwinding.Size = new System.Drawing.Size(83, 23);
            this.labelUnwinding.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelUnwinding.TabIndex = 31;
            this.labelUnwinding.Text = "Dévidage";
            // 
            // labelCharacterHeight
            // 
            this.labelCharacterHeight.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelCharacterHeight.BackgroundStyle
            // 
            this.labelCharacterHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCharacterHeight.Location = new System.Drawing.Point(3, 30);
            this.labelCharacterHeight.Name = "labelCharacterHeight";
            this.labelCharacterHeight.Size = new System.Drawing.Size(83, 23);
            this.labelCharacterHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelCharacterHeight.TabIndex = 29;
            this.labelCharacterHeight.Text = "Taille en X";
            // 
            // textBoxCharacterHeight
            // 
            this.textBoxCharacterHeight.Border.Class = "TextBoxBorder";
            this.textBoxCharacterHeight.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxCharacterHeight.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxCharacterHeight.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxCharacterHeight.FocusHighlightEnabled = true;
            this.textBoxCharacterHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCharacterHeight.Location = new System.Drawing.Point(92, 33);
            this.textBoxCharacterHeight.Name = "textBoxCharacterHeight";
            this.textBoxCharacterHeight.Size = new System.Drawing.Size(62, 20);
            this.textBoxCharacterHeight.TabIndex = 30;
            // 
            // labelSecondSwath
            // 
            this.labelSecondSwath.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelSecondSwath.BackgroundStyle
            // 
            this.labelSecondSwath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSecondSwath.Location = new System.Drawing.Point(160, 3);
            this.labelSecondSwath.Name = "labelSecondSwath";
            this.labelSecondSwath.Size = new System.Drawing.Size(83, 23);
            this.labelSecondSwath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelSecondSwath.TabIndex = 28;
            this.labelSecondSwath.Text = "Deuxième Swath";
            // 
            // labelCharacterWidth
            // 
            this.labelCharacterWidth.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelCharacterWidth.BackgroundStyle
            // 
            this.labelCharacterWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCharacterWidth.Location = new System.Drawing.Point(3, 3);
            this.labelCharacterWidth.Name = "labelCharacterWidth";
            this.labelCharacterWidth.Size = new System.Drawing.Size(83, 23);
            this.labelCharacterWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.labelCharacterWidth.TabIndex = 26;
            this.labelCharacterWidth.Text = "Swath";
            // 
            // textBoxCharacterWidth
            // 
            this.textBoxCharacterWidth.Border.Class = "TextBoxBorder";
            this.textBoxCharacterWidth.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxCharacterWidth.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxCharacterWidth.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.textBoxCharacterWidth.FocusHighlightEnabled = true;
            this.textBoxCharacterWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCharacterWidth.Location = new System.Drawing.Point(92, 6);
            this.textBoxCharacterWidth.Name = "textBoxCharacterWidth";
            this.textBoxCharacterWidth.Size = new System.Drawing.Size(62, 20);
            this.textBoxCharacterWidth.TabIndex = 27;
            // 
            // rbpMachine
            // 
            this.rbpMachine.BackColor = System.Drawing.Color.White;
            this.rbpMachine.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbpMachine.Controls.Add(this.rdbTipoB254);
            this.rbpMachine.Controls.Add(this.rdbLeftTipoG);
            this.rbpMachine.Controls.Add(this.rdbRightTipoG);
            this.rbpMachine.Controls.Add(this.rdbUndefined);
            this.rbpMachine.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rbpMachine.Location = new System.Drawing.Point(13, 6);
            this.rbpMachine.Name = "rbpMachine";
            this.rbpMachine.Size = new System.Drawing.Size(138, 139);
            // 
            // rbpMachine.Style
            // 
            this.rbpMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpMachine.Style.BackColorGradientAngle = 90;
            this.rbpMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMachine.Style.BorderBottomWidth = 1;
            this.rbpMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMachine.Style.BorderLeftWidth = 1;
            this.rbpMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMachine.Style.BorderRightWidth = 1;
            this.rbpMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMachine.Style.BorderTopWidth = 1;
            this.rbpMachine.Style.CornerDiameter = 4;
            this.rbpMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpMachine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // rbpMachine.StyleMouseDown
            // 
            this.rbpMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbpMachine.StyleMouseOver
            // 
            this.rbpMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpMachine.TabIndex = 3;
            this.rbpMachine.Text = "Machine";
            // 
            // rdbTipoB254
            // 
            this.rdbTipoB254.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbTipoB254.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbTipoB254.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rdbTipoB254.Location = new System.Drawing.Point(18, 88);
            this.rdbTipoB254.Name = "rdbTipoB254";
            this.rdbTipoB254.Size = new System.Drawing.Size(100, 23);
            this.rdbTipoB254.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbTipoB254.TabIndex = 3;
            this.rdbTipoB254.TabStop = false;
            this.rdbTipoB254.Text = "TipoB254";
            // 
            // rdbLeftTipoG
            // 
            this.rdbLeftTipoG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbLeftTipoG.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbLeftTipoG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rdbLeftTipoG.Location = new System.Drawing.Point(18, 59);
            this.rdbLeftTipoG.Name = "rdbLeftTipoG";
            this.rdbLeftTipoG.Size = new System.Drawing.Size(100, 23);
            this.rdbLeftTipoG.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbLeftTipoG.TabIndex = 2;
            this.rdbLeftTipoG.TabStop = false;
            this.rdbLeftTipoG.Text = "TipoG gauche";
            // 
            // rdbRightTipoG
            // 
            this.rdbRightTipoG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbRightTipoG.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbRightTipoG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rdbRightTipoG.Location = new System.Drawing.Point(18, 30);
            this.rdbRightTipoG.Name = "rdbRightTipoG";
            this.rdbRightTipoG.Size = new System.Drawing.Size(100, 23);
            this.rdbRightTipoG.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbRightTipoG.TabIndex = 1;
            this.rdbRightTipoG.TabStop = false;
            this.rdbRightTipoG.Text = "TipoG droite";
            // 
            // rdbUndefined
            // 
            this.rdbUndefined.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbUndefined.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbUndefined.Checked = true;
            this.rdbUndefined.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbUndefined.CheckValue = "Y";
            this.rdbUndefined.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rdbUndefined.Location = new System.Drawing.Point(18, 3);
            this.rdbUndefined.Name = "rdbUndefined";
            this.rdbUndefined.Size = new System.Drawing.Size(100, 23);
            this.rdbUndefined.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbUndefined.TabIndex = 0;
            this.rdbUndefined.Text = "Indéfini";
            // 
            // tabItemColors
            // 
            this.tabItemColors.AttachedControl = this.panelColors;
            this.tabItemColors.Name = "tabItemColors";
            this.tabItemColors.Text = "Couleurs";
            // 
            // panelColors
            // 
            this.panelColors.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelColors.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelColors.Controls.Add(this.colorCombControl1);
            this.panelColors.Controls.Add(this.colorPickerHeightControl);
            this.panelColors.Controls.Add(this.labelHeightControlColor);
            this.panelColors.Controls.Add(this.colorPickerMilling);
            this.panelColors.Controls.Add(this.labelMillingColor);
            this.panelColors.Controls.Add(this.labelBackgroundColor);
            this.panelColors.Controls.Add(this.colorPickerTrueHole);
            this.panelColors.Controls.Add(this.labelScribingColor);
            this.panelColors.Controls.Add(this.labelTrueHoleColor);
            this.panelColors.Controls.Add(this.labelCuttingColor);
            this.panelColors.Controls.Add(this.colorPickerDrilling);
            this.panelColors.Controls.Add(this.labelRapidCrossingColor);
            this.panelColors.Controls.Add(this.labelDrillingColor);
            this.panelColors.Controls.Add(this.colorPickerCut);
            this.panelColors.Controls.Add(this.colorPickerMark);
            this.panelColors.Controls.Add(this.colorPickerBackground);
            this.panelColors.Controls.Add(this.colorPickerMove);
            this.panelColors.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelColors.Location = new System.Drawing.Point(0, 27);
            this.panelColors.Name = "panelColors";
            this.panelColors.Size = new System.Drawing.Size(481, 185);
            // 
            // panelColors.Style
            // 
            this.panelColors.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelColors.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelColors.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelColors.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelColors.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panelColors.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelColors.Style.GradientAngle = 90;
            this.panelColors.TabIndex = 5;
            // 
            // colorCombControl1
            // 
            this.colorCombControl1.Location = new System.Drawing.Point(427, 113);
            this.colorCombControl1.Name = "colorCombControl1";
            this.colorCombControl1.Size = new System.Drawing.Size(75, 23);
            this.colorCombControl1.TabIndex = 25;
            this.colorCombControl1.Text = "colorCombControl1";
            // 
            // colorPickerHeightControl
            // 
            this.colorPickerHeightControl.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerHeightControl.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerHeightControl.Image = ((System.Drawing.Image)(resources.GetObject("dbo.Image")));
            this.colorPickerHeightControl.Location = new System.Drawing.Point(343, 105);
            this.colorPickerHeightControl.Name = "colorPickerHeightControl";
            this.colorPickerHeightControl.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerHeightControl.Size = new System.Drawing.Size(37, 23);
            this.colorPickerHeightControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerHeightControl.TabIndex = 21;
            // 
            // labelHeightControlColor
            // 
            this.labelHeightControlColor.BackColor = System.Drawing.Color.Transparent;
            // 
            // labelHeightControlColor.BackgroundStyle
            // 
            this.labelHeightControlColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelHeightControlColor.Location = new System.Drawing.Point(239, 103);
            this.labelHeightControlColor.Name = "labelHeightControlColor";
            this.labelHeightControlColor.Size = new System.Drawing.Size(110, 23);
            this.labelHeightControlColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelHeightControlColor.TabIndex = 23;
            this.labelHeightControlColor.Text = "Contrôle de hauteur";
            // 
            // ToolPathOptionsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMachine);
            this.Controls.Add(this.panelFile);
            this.Controls.Add(this.panelColors);
            this.Controls.Add(this.tabStrip);
            this.Name = "ToolpathOptionsControl";
            this.Size = new System.Drawing.Size(481, 189);
            this.panelFile.ResumeLayout(false);
            this.panelMachine.ResumeLayout(false);
            this.groupPanelMarking.ResumeLayout(false);
            this.rbpMachine.ResumeLayout(false);
            this.panelColors.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
