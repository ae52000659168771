using ElnoRa.Graphics;
using System.Drawing;
using NormeLin.Base;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using ValvoNia.Cad;
namespace ElnoRa.Data.Cad
{
    partial class MacroParamsControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.chkRobot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblRobot = new DevComponents.DotNetBar.LabelX();
            this.chkTelsazo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chkRobotFenlavan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblRobotFenlavan = new DevComponents.DotNetBar.LabelX();
            this.chkNotchAngles = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblNotchAngles = new DevComponents.DotNetBar.LabelX();
            this.chkNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblNotch = new DevComponents.DotNetBar.LabelX();
            this.chkMiling = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMilling = new DevComponents.DotNetBar.LabelX();
            this.chkRobotPlasma = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkRobotOxycutting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.lblRobotOxycutting = new DevComponents.DotNetBar.LabelX();
            this.chkNotchFlats = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblNotchFlats = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.chkNotchFlats);
            this.panelEx1.Controls.Add(this.lblNotchFlats);
            this.panelEx1.Controls.Add(this.chkNotchAngles);
            this.panelEx1.Controls.Add(this.lblNotchAngles);
            this.panelEx1.Controls.Add(this.chkNotch);
            this.panelEx1.Controls.Add(this.lblNotch);
            this.panelEx1.Controls.Add(this.chkMiling);
            this.panelEx1.Controls.Add(this.lblMilling);
            this.panelEx1.Controls.Add(this.chkRobotPlasma);
            this.panelEx1.Controls.Add(this.chkRobotOxycutting);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.lblRobotOxycutting);
            this.panelEx1.Controls.Add(this.chkRobotFenlavan);
            this.panelEx1.Controls.Add(this.lblRobotFenlavan);
            this.panelEx1.Controls.Add(this.chkRobot);
            this.panelEx1.Controls.Add(this.lblRobot);
            this.panelEx1.Controls.Add(this.chkTelsazo);
            this.panelEx1.Controls.Add(this.labelX6);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(350, 334);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // chkRobot
            // 
            this.chkRobot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkRobot.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Robot", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobot.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Telsazo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobot.Location = new System.Drawing.Point(220, 40);
            this.chkRobot.Name = "chkRobot";
            this.chkRobot.Size = new System.Drawing.Size(100, 23);
            this.chkRobot.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkRobot.TabIndex = 3;
            // 
            // lblRobot
            // 
            this.lblRobot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRobot.Location = new System.Drawing.Point(34, 40);
            this.lblRobot.Name = "lblRobot";
            this.lblRobot.Size = new System.Drawing.Size(150, 23);
            this.lblRobot.TabIndex = 2;
            this.lblRobot.Text = "Robot";
            // 
            // chkTelsazo
            // 
            this.chkTelsazo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkTelsazo.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Telsazo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkTelsazo.Location = new System.Drawing.Point(220, 11);
            this.chkTelsazo.Name = "chkTelsazo";
            this.chkTelsazo.Size = new System.Drawing.Size(100, 23);
            this.chkTelsazo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkTelsazo.TabIndex = 1;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(4, 11);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(150, 23);
            this.labelX6.TabIndex = 0;
            this.labelX6.Text = "Telsazo";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(MacroParamsOptions);
            // 
            // chkRobotFenlavan
            // 
            this.chkRobotFenlavan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkRobotFenlavan.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RobotFenlavan", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobotFenlavan.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Robot", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobotFenlavan.Location = new System.Drawing.Point(220, 69);
            this.chkRobotFenlavan.Name = "chkRobotFenlavan";
            this.chkRobotFenlavan.Size = new System.Drawing.Size(100, 23);
            this.chkRobotFenlavan.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkRobotFenlavan.TabIndex = 5;
            // 
            // lblRobotFenlavan
            // 
            this.lblRobotFenlavan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRobotFenlavan.Location = new System.Drawing.Point(64, 69);
            this.lblRobotFenlavan.Name = "lblRobotFenlavan";
            this.lblRobotFenlavan.Size = new System.Drawing.Size(150, 23);
            this.lblRobotFenlavan.TabIndex = 4;
            this.lblRobotFenlavan.Text = "Робот Церутол";
            // 
            // chkNotchAngles
            // 
            this.chkNotchAngles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkNotchAngles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "NotchAngles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNotchAngles.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Notch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNotchAngles.Location = new System.Drawing.Point(220, 214);
            this.chkNotchAngles.Name = "chkNotchAngles";
            this.chkNotchAngles.Size = new System.Drawing.Size(100, 23);
            this.chkNotchAngles.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkNotchAngles.TabIndex = 15;
            // 
            // lblNotchAngles
            // 
            this.lblNotchAngles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNotchAngles.Location = new System.Drawing.Point(64, 214);
            this.lblNotchAngles.Name = "lblNotchAngles";
            this.lblNotchAngles.Size = new System.Drawing.Size(150, 23);
            this.lblNotchAngles.TabIndex = 14;
            this.lblNotchAngles.Text = "Вырез углов";
            // 
            // chkNotch
            // 
            this.chkNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkNotch.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Notch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNotch.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Telsazo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNotch.Location = new System.Drawing.Point(220, 185);
            this.chkNotch.Name = "chkNotch";
            this.chkNotch.Size = new System.Drawing.Size(100, 23);
            this.chkNotch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkNotch.TabIndex = 13;
            // 
            // lblNotch
            // 
            this.lblNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNotch.Location = new System.Drawing.Point(34, 185);
            this.lblNotch.Name = "lblNotch";
            this.lblNotch.Size = new System.Drawing.Size(150, 23);
            this.lblNotch.TabIndex = 12;
            this.lblNotch.Text = "Notch";
            // 
            // chkMiling
            // 
            this.chkMiling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkMiling.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Milling", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMiling.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Telsazo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMiling.Location = new System.Drawing.Point(220, 156);
            this.chkMiling.Name = "chkMiling";
            this.chkMiling.Size = new System.Drawing.Size(100, 23);
            this.chkMiling.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkMiling.TabIndex = 11;
            // 
            // lblMilling
            // 
            this.lblMilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMilling.Location = new System.Drawing.Point(34, 156);
            this.lblMilling.Name = "lblMilling";
            this.lblMilling.Size = new System.Drawing.Size(150, 23);
            this.lblMilling.TabIndex = 10;
            this.lblMilling.Text = "Фрезерный центр";
            // 
            // chkRobotPlasma
            // 
            this.chkRobotPlasma.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkRobotPlasma.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RobotPlasma", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobotPlasma.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Robot", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobotPlasma.Location = new System.Drawing.Point(220, 127);
            this.chkRobotPlasma.Name = "chkRobotPlasma";
            this.chkRobotPlasma.Size = new System.Drawing.Size(100, 23);
            this.chkRobotPlasma.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkRobotPlasma.TabIndex = 9;
            // 
            // chkRobotOxycutting
            // 
            this.chkRobotOxycutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkRobotOxycutting.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RobotOxyCutting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobotOxycutting.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Robot", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRobotOxycutting.Location = new System.Drawing.Point(220, 98);
            this.chkRobotOxycutting.Name = "chkRobotOxycutting";
            this.chkRobotOxycutting.Size = new System.Drawing.Size(100, 23);
            this.chkRobotOxycutting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkRobotOxycutting.TabIndex = 7;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(64, 127);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(150, 23);
            this.labelX4.TabIndex = 8;
            this.labelX4.Text = "Плазменный робот";
            // 
            // lblRobotOxycutting
            // 
            this.lblRobotOxycutting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRobotOxycutting.Location = new System.Drawing.Point(64, 98);
            this.lblRobotOxycutting.Name = "lblRobotOxycutting";
            this.lblRobotOxycutting.Size = new System.Drawing.Size(150, 23);
            this.lblRobotOxycutting.TabIndex = 6;
            this.lblRobotOxycutting.Text = "Газорезательный робот";
            // 
            // chkNotchFlats
            // 
            this.chkNotchFlats.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkNotchFlats.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "NotchFlats", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNotchFlats.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsOptions, "Notch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNotchFlats.Location = new System.Drawing.Point(220, 243);
            this.chkNotchFlats.Name = "chkNotchFlats";
            this.chkNotchFlats.Size = new System.Drawing.Size(100, 23);
            this.chkNotchFlats.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chkNotchFlats.TabIndex = 17;
            // 
            // lblNotchFlats
            // 
            this.lblNotchFlats.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNotchFlats.Location = new System.Drawing.Point(64, 243);
            this.lblNotchFlats.Name = "lblNotchFlats";
            this.lblNotchFlats.Size = new System.Drawing.Size(150, 23);
            this.lblNotchFlats.TabIndex = 16;
            this.lblNotchFlats.Text = "Вырез листов";
            // 
            // MacroParamsControl
            // 
            this.Controls.Add(this.panelEx1);
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "MacroParamsControl";
            this.Size = new System.Drawing.Size(350, 334);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX6;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkTelsazo;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkRobot;
        private DevComponents.DotNetBar.LabelX lblRobot;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkRobotFenlavan;
        private DevComponents.DotNetBar.LabelX lblRobotFenlavan;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkNotchAngles;
        private DevComponents.DotNetBar.LabelX lblNotchAngles;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkNotch;
        private DevComponents.DotNetBar.LabelX lblNotch;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMiling;
        private DevComponents.DotNetBar.LabelX lblMilling;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkRobotPlasma;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkRobotOxycutting;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX lblRobotOxycutting;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkNotchFlats;
        private DevComponents.DotNetBar.LabelX lblNotchFlats;
        internal System.Windows.Forms.BindingSource bsOptions;
    }
}
