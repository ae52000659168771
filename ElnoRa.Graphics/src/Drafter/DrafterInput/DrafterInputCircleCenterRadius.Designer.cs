using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    public partial class DrafterInputCircleCenterRadius : DrafterInputBase
    {
        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrafterInputCircleCenterRadius));
            _ButtonPointInput = new DevComponents.DotNetBar.ButtonX();
            _TextBoxYInput = new SpMeasureInput();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            _TextBoxXInput = new SpMeasureInput();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            _TextBoxRadiusInput = new SpMeasureInput();
            _ButtonRadiusOk = new DevComponents.DotNetBar.ButtonX();
            _ButtonRadiusInput = new DevComponents.DotNetBar.ButtonX();
            panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.Controls.Add(_ButtonRadiusInput);
            panelEx1.Controls.Add(_ButtonRadiusOk);
            panelEx1.Controls.Add(labelX1);
            panelEx1.Controls.Add(_TextBoxRadiusInput);
            panelEx1.Controls.Add(labelX2);
            panelEx1.Controls.Add(_ButtonPointInput);
            panelEx1.Controls.Add(labelX4);
            panelEx1.Controls.Add(_TextBoxYInput);
            panelEx1.Controls.Add(_TextBoxXInput);
            panelEx1.Controls.Add(labelX5);
            panelEx1.Size = new Size(225, 194);
            // 
            // panelEx1.Style
            // 
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlText;
            panelEx1.Style.GradientAngle = 90;
            // 
            // _ButtonPointInput
            // 
            _ButtonPointInput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            _ButtonPointInput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            _ButtonPointInput.Image = (System.Drawing.Image)resources.GetObject("_ButtonPointInput.Image");
            _ButtonPointInput.Location = new System.Drawing.Point(156, 81);
            _ButtonPointInput.Name = "_ButtonPointInput";
            _ButtonPointInput.Size = new System.Drawing.Size(20, 20);
            _ButtonPointInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _ButtonPointInput.TabIndex = 9;
            _ButtonPointInput.Tooltip = "";
            // 
            // _TextBoxYInput
            // 
            _TextBoxYInput.AllowNegative = true;
            _TextBoxYInput.BackColor = System.Drawing.Color.Transparent;
            _TextBoxYInput.Location = new System.Drawing.Point(46, 58);
            _TextBoxYInput.Margin = new System.Windows.Forms.Padding(0);
            _TextBoxYInput.MaximumSize = new System.Drawing.Size(1000, 20);
            _TextBoxYInput.MinimumSize = new System.Drawing.Size(60, 20);
            _TextBoxYInput.Name = "_TextBoxYInput";
            _TextBoxYInput.Size = new System.Drawing.Size(156, 20);
            _TextBoxYInput.TabIndex = 8;
            _TextBoxYInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            _TextBoxYInput.Value = null;
            // 
            // labelX5
            // 
            // 
            // 
            // 
            labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX5.Location = new System.Drawing.Point(28, 55);
            labelX5.Name = "labelX5";
            labelX5.Size = new System.Drawing.Size(22, 23);
            labelX5.TabIndex = 10;
            labelX5.Text = "y";
            // 
            // _TextBoxXInput
            // 
            _TextBoxXInput.AllowNegative = true;
            _TextBoxXInput.BackColor = System.Drawing.Color.Transparent;
            _TextBoxXInput.Location = new System.Drawing.Point(46, 32);
            _TextBoxXInput.Margin = new System.Windows.Forms.Padding(0);
            _TextBoxXInput.MaximumSize = new System.Drawing.Size(1000, 20);
            _TextBoxXInput.MinimumSize = new System.Drawing.Size(60, 20);
            _TextBoxXInput.Name = "_TextBoxXInput";
            _TextBoxXInput.Size = new System.Drawing.Size(156, 20);
            _TextBoxXInput.TabIndex = 6;
            _TextBoxXInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            _TextBoxXInput.Value = null;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.Location = new System.Drawing.Point(28, 32);
            labelX4.Name = "labelX4";
            labelX4.Size = new System.Drawing.Size(15, 23);
            labelX4.TabIndex = 7;
            labelX4.Text = "x";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(3, 3);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(75, 23);
            labelX2.TabIndex = 5;
            labelX2.Text = "";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(3, 110);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(79, 23);
            labelX1.TabIndex = 14;
            labelX1.Text = "Measure : ";
            // 
            // _TextBoxRadiusInput
            // 
            _TextBoxRadiusInput.AllowNegative = true;
            _TextBoxRadiusInput.BackColor = System.Drawing.Color.Transparent;
            _TextBoxRadiusInput.Location = new System.Drawing.Point(46, 136);
            _TextBoxRadiusInput.Margin = new System.Windows.Forms.Padding(0);
            _TextBoxRadiusInput.MaximumSize = new System.Drawing.Size(1000, 20);
            _TextBoxRadiusInput.MinimumSize = new System.Drawing.Size(60, 20);
            _TextBoxRadiusInput.Name = "_TextBoxRadiusInput";
            _TextBoxRadiusInput.Size = new System.Drawing.Size(130, 20);
            _TextBoxRadiusInput.TabIndex = 13;
            _TextBoxRadiusInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            _TextBoxRadiusInput.Value = null;
            // 
            // _ButtonRadiusOk
            // 
            _ButtonRadiusOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            _ButtonRadiusOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            _ButtonRadiusOk.Image = (System.Drawing.Image)resources.GetObject("_ButtonRadiusOk.Image");
            _ButtonRadiusOk.Location = new System.Drawing.Point(156, 136);
            _ButtonRadiusOk.Name = "_ButtonRadiusOk";
            _ButtonRadiusOk.Size = new System.Drawing.Size(20, 20);
            _ButtonRadiusOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _ButtonRadiusOk.TabIndex = 15;
            _ButtonRadiusOk.Tooltip = "";
            _ButtonRadiusOk.Visible = false;
            // 
            // _ButtonRadiusInput
            // 
            _ButtonRadiusInput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            _ButtonRadiusInput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            _ButtonRadiusInput.Image = (System.Drawing.Image)resources.GetObject("_ButtonRadiusInput.Image");
            _ButtonRadiusInput.Location = new System.Drawing.Point(182, 136);
            _ButtonRadiusInput.Name = "_ButtonRadiusInput";
            _ButtonRadiusInput.Size = new System.Drawing.Size(20, 20);
            _ButtonRadiusInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _ButtonRadiusInput.TabIndex = 16;
            _ButtonRadiusInput.Tooltip = "Click to take this radius";
            _ButtonRadiusInput.Visible = false;
            // 
            // DrafterInputCircleCenterRadius
            // 
            MaximumSize = new Size(225, 194);
            MinimumSize = new Size(225, 194);
            Name = "DrafterInputCircleCenterRadius";
            Size = new Size(225, 194);
            Controls.SetChildIndex(panelEx1, 0);
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Members Variables
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX _ButtonPointInput;
        private DevComponents.DotNetBar.LabelX labelX4;
        private SpMeasureInput _TextBoxYInput;
        private SpMeasureInput _TextBoxXInput;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX1;
        private SpMeasureInput _TextBoxRadiusInput;
        private DevComponents.DotNetBar.ButtonX _ButtonRadiusOk;
        private DevComponents.DotNetBar.ButtonX _ButtonRadiusInput;
        #endregion
    } // class DrafterInputCircleCenterRadius
} // namespace ElnoRa.Graphics.Drafter.DrafterInput
