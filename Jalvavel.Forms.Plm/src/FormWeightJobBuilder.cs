/*
 * A modal dialog for adding a weight-based order. It collects an uppercase prefix, an increment
 * (minimum 0, default 1), a weight and a checkbox option, and shows a progress bar. Its input
 * controls, OK/Cancel buttons and background worker are internal, so other code in the assembly
 * reads the values and drives the work.
 */
namespace Jalvavel.Forms.Plm
{
    using ValvoNia.Base.Enums;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormWeightJobBuilder : FormBase
    {
        public FormWeightJobBuilder()
        {
            this.InitializeComponent();
        }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Set after base.OnShown so the close box is disabled only once the dialog is visible;
			// the user must then leave through the bar's OK or Cancel buttons.
			base.CloseEnabled = false;
		}

		protected override void Dispose(bool disposing)
        {
            // bar1 is disposed and nulled only when disposing is true, and the null check keeps a
            // second Dispose call from touching it again.
            if (disposing && (this.bar1 != null))
            {
                this.bar1.Dispose();
                this.bar1 = null;

            }
            // The components container may be null when nothing was registered in it, so it is
            // disposed only when present and disposing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and BeginInit is called first, then resumed once every property is
        /// set. Heights fit together: the panel's 156 (0x9c) plus the bar's 42 (0x2a) gives the 198
        /// (0xc6) client height, and the bar sits at y=156.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormWeightJobBuilder));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.tbmJobWeight = new ElnoRa.TexteBoxMesure();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.lblPrefix = new DevComponents.DotNetBar.LabelX();
            this.tbPrefix = new ElnoRa.SPTextBox();
            this.lblIncrement = new DevComponents.DotNetBar.LabelX();
            this.iiIncrement = new ElnoRa.SpIntegerInput();
            this.pbProcess = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.chbDescription = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bgwProcess = new System.ComponentModel.BackgroundWorker();
            this.bar1.BeginInit();
            this.pnlMain.SuspendLayout();
            this.iiIncrement.BeginInit();
            this.SuspendLayout();
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = AccessibleRole.ToolBar;
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = DockStyle.Bottom;
            this.bar1.Font = new Font("Segoe UI", 9f);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOk, this.btnCancel });
            this.bar1.Location = new Point(0, 156);
            this.bar1.Name = "DotNetBar Bar";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new Size(0x187, 0x2a);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "DotNetBar Bar";
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon) manager.GetObject("btnOk.Icon");
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon) manager.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.pnlMain.CanvasColor = SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.lblName);
            this.pnlMain.Controls.Add(this.tbmJobWeight);
            this.pnlMain.Controls.Add(this.lblWeight);
            this.pnlMain.Controls.Add(this.lblPrefix);
            this.pnlMain.Controls.Add(this.tbPrefix);
            this.pnlMain.Controls.Add(this.lblIncrement);
            this.pnlMain.Controls.Add(this.iiIncrement);
            this.pnlMain.Controls.Add(this.pbProcess);
            this.pnlMain.Controls.Add(this.chbDescription);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "panelEx1";
            this.pnlMain.Size = new Size(0x187, 0x9c);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new Point(12, 0x1b);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(0x7d, 0x17);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Peso de la Orden";
            this.tbmJobWeight.BackColor = Color.Transparent;
            this.tbmJobWeight.Location = new Point(0x93, 0x38);
            this.tbmJobWeight.Margin = new Padding(0);
            this.tbmJobWeight.MaximumSize = new Size(0x3e8, 100);
            this.tbmJobWeight.MinimumSize = new Size(0x3c, 20);
            this.tbmJobWeight.Name = "tbmJobWeight";
            this.tbmJobWeight.SP_Type = MeasurementType.Poids;
            this.tbmJobWeight.SP_Type_Int = 1;
            this.tbmJobWeight.Size = new Size(0x7a, 20);
            this.tbmJobWeight.TabIndex = 6;
            this.tbmJobWeight.TextBoxBackColor = SystemColors.Window;
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new Point(12, 0x36);
            this.lblWeight.Name = "labelX4";
            this.lblWeight.Size = new Size(0x7d, 0x17);
            this.lblWeight.TabIndex = 5;
            this.lblWeight.Text = "Peso (Kg)";
            this.lblPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrefix.Location = new Point(0x93, 6);
            this.lblPrefix.Name = "labelX1";
            this.lblPrefix.Size = new Size(0x6a, 0x17);
            this.lblPrefix.TabIndex = 1;
            this.lblPrefix.Text = "Prefijo";
            this.tbPrefix.Border.Class = "TextBoxBorder";
            this.tbPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPrefix.CharacterCasing = CharacterCasing.Upper;
            this.tbPrefix.Location = new Point(0x93, 30);
            this.tbPrefix.Name = "txtPrefijo";
            this.tbPrefix.Size = new Size(0x6b, 20);
            this.tbPrefix.TabIndex = 3;
            this.lblIncrement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIncrement.Location = new Point(260, 6);
            this.lblIncrement.Name = "labelXIncremento";
            this.lblIncrement.Size = new Size(0x6b, 0x17);
            this.lblIncrement.TabIndex = 0;
            this.lblIncrement.Text = "Incremento";
            this.iiIncrement.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiIncrement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiIncrement.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiIncrement.Location = new Point(260, 30);
            this.iiIncrement.MinValue = 0;
            this.iiIncrement.Name = "numIncremento";
            this.iiIncrement.ShowUpDown = true;
            this.iiIncrement.Size = new Size(0x6a, 20);
            this.iiIncrement.TabIndex = 4;
            this.iiIncrement.Value = 1;
            this.pbProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbProcess.Location = new Point(12, 0x73);
            this.pbProcess.Name = "progressBarX1";
            this.pbProcess.Size = new Size(0x162, 0x17);
            this.pbProcess.TabIndex = 9;
            this.pbProcess.TabStop = false;
            this.pbProcess.TextVisible = true;
            this.chbDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbDescription.Location = new Point(0x90, 0x55);
            this.chbDescription.Name = "chbDescrip";
            this.chbDescription.Size = new Size(120, 0x12);
            this.chbDescription.TabIndex = 7;
            this.chbDescription.Text = "Usar anterior";
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.WorkerSupportsCancellation = true;
            base.ClientSize = new Size(0x187, 0xc6);
            base.Controls.Add(this.pnlMain);
            base.Controls.Add(this.bar1);
            base.HelpId = 0x68;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            this.DoubleBuffered = true;
            base.KeyPreview = true;
            base.Name = "FormWeightJobBuilder";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Añadir Orden Peso";
            this.bar1.EndInit();
            this.pnlMain.ResumeLayout(false);
            this.iiIncrement.EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbDescription;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        /// <summary>
        /// It is set to report progress and allow cancellation, but nothing in this class starts it
        /// or handles its events.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bgwProcess;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.LabelX lblPrefix;
        private DevComponents.DotNetBar.LabelX lblIncrement;
        private DevComponents.DotNetBar.LabelX lblWeight;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbProcess;
        internal ElnoRa.SpIntegerInput iiIncrement;
        private DevComponents.DotNetBar.LabelX lblName;
        internal ElnoRa.TexteBoxMesure tbmJobWeight;
        internal ElnoRa.SPTextBox tbPrefix;
    }
}
