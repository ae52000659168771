/*
 * A settings dialog built on FormBaseDialog: InitializeComponent fills the inherited pnlPrincipal
 * with three bordered panels and puts OK and Cancel items on the inherited stateBar. One panel
 * pairs a Generate check box with a diameter text box, and cbGenerate_CheckedChanged ties the text
 * box's enabled state to that check box. The other two panels hold radio-style check boxes, with
 * cbM14 and cbBottomFlange checked at start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin.Plm;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public class FormManualSetup :FormBaseDialog
    {
        /// <summary>
        /// Owns bsParams, so disposing this container also releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.RadioButtonPanel rbpViceHeight;
        internal ElnoRa.RadioButtonPanel rbpMeasure;
        private DevComponents.DotNetBar.Controls.GroupPanel gollis;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbGenerate;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbBottomFlange;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbTopFlange;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbM11;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbM12;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbM13;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbM14;
        private System.Windows.Forms.BindingSource bsParams;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbDiameter;

        public FormManualSetup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Copies cbGenerate's new checked state to tbDiameter each time it toggles.
        /// </summary>
        private void cbGenerate_CheckedChanged(object sender, EventArgs e)
        {
            tbDiameter.Enabled = cbGenerate.Checked;   
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout and begins initialization before setting properties, then resumes them
        /// in mirrored order, so the controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = default(System.ComponentModel.ComponentResourceManager);
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualSetup));
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.rbpViceHeight = new ElnoRa.RadioButtonPanel();
            this.cbM11 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbM12 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbM13 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbM14 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsParams = new System.Windows.Forms.BindingSource(this.components);
            this.rbpMeasure = new ElnoRa.RadioButtonPanel();
            this.cbBottomFlange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTopFlange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gollis = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbDiameter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbGenerate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.rbpViceHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsParams)).BeginInit();
            this.rbpMeasure.SuspendLayout();
            this.gollis.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 221);
            this.stateBar.Size = new System.Drawing.Size(373, 42);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gollis);
            this.pnlPrincipal.Controls.Add(this.rbpMeasure);
            this.pnlPrincipal.Controls.Add(this.rbpViceHeight);
            this.pnlPrincipal.Size = new System.Drawing.Size(373, 221);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | (DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "ОК";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Отмена";
            // 
            // rbpViceHeight
            // 
            this.rbpViceHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbpViceHeight.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpViceHeight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpViceHeight.Controls.Add(this.cbM11);
            this.rbpViceHeight.Controls.Add(this.cbM12);
            this.rbpViceHeight.Controls.Add(this.cbM13);
            this.rbpViceHeight.Controls.Add(this.cbM14);
            this.rbpViceHeight.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpViceHeight.Location = new System.Drawing.Point(250, 12);
            this.rbpViceHeight.Name = "rbpViceHeight";
            this.rbpViceHeight.Size = new System.Drawing.Size(105, 188);
            this.rbpViceHeight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpViceHeight.Style.BackColorGradientAngle = 90;
            this.rbpViceHeight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpViceHeight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpViceHeight.Style.BorderBottomWidth = 1;
            this.rbpViceHeight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpViceHeight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpViceHeight.Style.BorderLeftWidth = 1;
            this.rbpViceHeight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpViceHeight.Style.BorderRightWidth = 1;
            this.rbpViceHeight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpViceHeight.Style.BorderTopWidth = 1;
            this.rbpViceHeight.Style.CornerDiameter = 4;
            this.rbpViceHeight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpViceHeight.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpViceHeight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.rbpViceHeight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpViceHeight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpViceHeight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpViceHeight.TabIndex = 5;
            this.rbpViceHeight.Text = "Высота стенки";
            this.rbpViceHeight.Value = 0;
            this.rbpViceHeight.ValueObject = 0;
            // 
            // cbM11
            // 
            this.cbM11.BackColor = System.Drawing.Color.Transparent;
            this.cbM11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbM11.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbM11.Location = new System.Drawing.Point(19, 125);
            this.cbM11.Name = "cbM11";
            this.cbM11.Size = new System.Drawing.Size(62, 23);
            this.cbM11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbM11.TabIndex = 3;
            this.cbM11.TabStop = false;
            this.cbM11.Text = "M11";
            // 
            // cbM12
            // 
            this.cbM12.BackColor = System.Drawing.Color.Transparent;
            this.cbM12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbM12.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbM12.Location = new System.Drawing.Point(19, 88);
            this.cbM12.Name = "cbM12";
            this.cbM12.Size = new System.Drawing.Size(62, 23);
            this.cbM12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbM12.TabIndex = 2;
            this.cbM12.TabStop = false;
            this.cbM12.Text = "M12";
            // 
            // cbM13
            // 
            this.cbM13.BackColor = System.Drawing.Color.Transparent;
            this.cbM13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbM13.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbM13.Location = new System.Drawing.Point(19, 52);
            this.cbM13.Name = "cbM13";
            this.cbM13.Size = new System.Drawing.Size(62, 23);
            this.cbM13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbM13.TabIndex = 1;
            this.cbM13.TabStop = false;
            this.cbM13.Text = "M13";
            // 
            // cbM14
            // 
            this.cbM14.BackColor = System.Drawing.Color.Transparent;
            this.cbM14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbM14.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbM14.Checked = true;
            this.cbM14.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbM14.CheckValue = "Y";
            this.cbM14.Location = new System.Drawing.Point(19, 17);
            this.cbM14.Name = "cbM14";
            this.cbM14.Size = new System.Drawing.Size(62, 23);
            this.cbM14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbM14.TabIndex = 0;
            this.cbM14.Text = "M14";
            // 
            // bsParams
            // 
            this.bsParams.DataSource = typeof(Jalvavel.Interfaces.Plm.VelsatoABCM.Export.ExportOptions);
            // 
            // rbpMeasure
            // 
            this.rbpMeasure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbpMeasure.CanvasColor = System.Drawing.SystemColors.Control;
            this.rbpMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpMeasure.Controls.Add(this.cbBottomFlange);
            this.rbpMeasure.Controls.Add(this.cbTopFlange);
            this.rbpMeasure.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpMeasure.Location = new System.Drawing.Point(12, 109);
            this.rbpMeasure.Name = "rbpMeasure";
            this.rbpMeasure.Size = new System.Drawing.Size(221, 91);
            this.rbpMeasure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rbpMeasure.Style.BackColorGradientAngle = 90;
            this.rbpMeasure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rbpMeasure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMeasure.Style.BorderBottomWidth = 1;
            this.rbpMeasure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpMeasure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMeasure.Style.BorderLeftWidth = 1;
            this.rbpMeasure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMeasure.Style.BorderRightWidth = 1;
            this.rbpMeasure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.rbpMeasure.Style.BorderTopWidth = 1;
            this.rbpMeasure.Style.CornerDiameter = 4;
            this.rbpMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpMeasure.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpMeasure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.rbpMeasure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpMeasure.TabIndex = 6;
            this.rbpMeasure.Text = "Измерения";
            this.rbpMeasure.Value = 0;
            this.rbpMeasure.ValueObject = 0;
            // 
            // cbBottomFlange
            // 
            this.cbBottomFlange.BackColor = System.Drawing.Color.Transparent;
            this.cbBottomFlange.CheckValue = "Y";
            this.cbBottomFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBottomFlange.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbBottomFlange.Checked = true;
            this.cbBottomFlange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBottomFlange.Location = new System.Drawing.Point(14, 32);
            this.cbBottomFlange.Name = "cbBottomFlange";
            this.cbBottomFlange.Size = new System.Drawing.Size(110, 23);
            this.cbBottomFlange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbBottomFlange.TabIndex = 5;
            this.cbBottomFlange.Text = "От оси";


            // 
            // cbTopFlange
            // 
            this.cbTopFlange.BackColor = System.Drawing.Color.Transparent;
            this.cbTopFlange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTopFlange.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbTopFlange.Location = new System.Drawing.Point(14, 3);
            this.cbTopFlange.Name = "cbTopFlange";
            this.cbTopFlange.Size = new System.Drawing.Size(110, 23);
            this.cbTopFlange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbTopFlange.TabIndex = 4;
            this.cbTopFlange.TabStop = false;
            this.cbTopFlange.Text = "От корешка";
            // 
            // gollis
            // 
            this.gollis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gollis.CanvasColor = System.Drawing.SystemColors.Control;
            this.gollis.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gollis.Controls.Add(this.tbDiameter);
            this.gollis.Controls.Add(this.cbGenerate);
            this.gollis.DisabledBackColor = System.Drawing.Color.Empty;
            this.gollis.Location = new System.Drawing.Point(12, 12);
            this.gollis.Name = "gollis";
            this.gollis.Size = new System.Drawing.Size(221, 91);
            this.gollis.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gollis.Style.BackColorGradientAngle = 90;
            this.gollis.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gollis.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gollis.Style.BorderBottomWidth = 1;
            this.gollis.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gollis.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gollis.Style.BorderLeftWidth = 1;
            this.gollis.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gollis.Style.BorderRightWidth = 1;
            this.gollis.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gollis.Style.BorderTopWidth = 1;
            this.gollis.Style.CornerDiameter = 4;
            this.gollis.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gollis.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gollis.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gollis.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gollis.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gollis.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gollis.TabIndex = 8;
            this.gollis.Text = "Базовые измерения";
            // 
            // tbDiameter
            // 
            this.tbDiameter.BackColor = System.Drawing.Color.White;
            this.tbDiameter.Border.Class = "TextBoxBorder";
            this.tbDiameter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDiameter.DisabledBackColor = System.Drawing.Color.White;
            this.tbDiameter.ForeColor = System.Drawing.Color.Black;
            this.tbDiameter.Location = new System.Drawing.Point(128, 32);
            this.tbDiameter.Name = "tbDiameter";
            this.tbDiameter.PreventEnterBeep = true;
            this.tbDiameter.Size = new System.Drawing.Size(71, 23);
            this.tbDiameter.TabIndex = 5;
            // 
            // cbGenerate
            // 
            this.cbGenerate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbGenerate.Location = new System.Drawing.Point(15, 3);
            this.cbGenerate.Name = "cbGenerate";
            this.cbGenerate.Size = new System.Drawing.Size(100, 23);
            this.cbGenerate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbGenerate.TabIndex = 1;
            this.cbGenerate.Text = "Generate";
            this.cbGenerate.CheckedChanged += new System.EventHandler(this.cbGenerate_CheckedChanged);
            // 
            // FormManualSetup
            // 
            this.ClientSize = new System.Drawing.Size(373, 263);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormManualSetup";
            this.Text = "Настройки панелей";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.rbpViceHeight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsParams)).EndInit();
            this.rbpMeasure.ResumeLayout(false);
            this.gollis.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
