namespace Jalvavel.Forms.Printing {
    partial class FormPrintPreview {
        private System.ComponentModel.IContainer components;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintPreview));
            this.btnPrint = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.printerSelector = new ElnoRa.Printing.PrinterSelector();
            this.btnPrinterConfig = new DevComponents.DotNetBar.ButtonX();
            this.pnlToolbar = new DevComponents.DotNetBar.PanelEx();
            this.grpMarges = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnApplyMarges = new DevComponents.DotNetBar.ButtonX();
            this.diMargesRight = new ElnoRa.SpDoubleInput();
            this.diMargesLeft = new ElnoRa.SpDoubleInput();
            this.diMargesBottom = new ElnoRa.SpDoubleInput();
            this.diMargesTop = new ElnoRa.SpDoubleInput();
            this.lblRight = new DevComponents.DotNetBar.LabelX();
            this.lblLeft = new DevComponents.DotNetBar.LabelX();
            this.lblBottom = new DevComponents.DotNetBar.LabelX();
            this.lblTop = new DevComponents.DotNetBar.LabelX();
            this.grpPrinter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbCopies = new ElnoRa.SPTextBox();
            this.lblCopies = new DevComponents.DotNetBar.LabelX();
            this.tbOriantation = new ElnoRa.SPTextBox();
            this.lblOrientation = new DevComponents.DotNetBar.LabelX();
            this.xpsViewer = new ElnoRa.DocViewer.XpsViewer.XpsViewer();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            this.grpMarges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesTop)).BeginInit();
            this.grpPrinter.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPrint,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 407);
            this.stateBar.Size = new System.Drawing.Size(667, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.xpsViewer);
            this.pnlPrincipal.Controls.Add(this.pnlToolbar);
            this.pnlPrincipal.Size = new System.Drawing.Size(667, 407);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnPrint
            // 
            this.btnPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnPrint.Icon = ((System.Drawing.Icon)(resources.GetObject(ah.xt(3945))));
            this.btnPrint.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnPrint.Name = ah.xt(3831);
            this.btnPrint.Text = ah.xt(3822);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject(ah.xt(3809))));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = ah.xt(3606);
            this.btnCancel.Text = ah.xt(3592);
            // 
            // printerSelector
            // 
            this.printerSelector.Location = new System.Drawing.Point(9, 14);
            this.printerSelector.MaximumSize = new System.Drawing.Size(1000, 46);
            this.printerSelector.MinimumSize = new System.Drawing.Size(100, 46);
            this.printerSelector.Name = ah.xt(3584);
            this.printerSelector.Size = new System.Drawing.Size(186, 46);
            this.printerSelector.TabIndex = 3;
            // 
            // btnPrinterConfig
            // 
            this.btnPrinterConfig.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrinterConfig.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPrinterConfig.Location = new System.Drawing.Point(89, 75);
            this.btnPrinterConfig.Name = ah.xt(12365);
            this.btnPrinterConfig.Size = new System.Drawing.Size(105, 23);
            this.btnPrinterConfig.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPrinterConfig.TabIndex = 2;
            this.btnPrinterConfig.Text = ah.xt(12714);
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.AutoScrollMargin = new System.Drawing.Size(7, 7);
            this.pnlToolbar.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlToolbar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlToolbar.Controls.Add(this.grpMarges);
            this.pnlToolbar.Controls.Add(this.grpPrinter);
            this.pnlToolbar.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlToolbar.Location = new System.Drawing.Point(0, 0);
            this.pnlToolbar.Name = ah.xt(12780);
            this.pnlToolbar.Padding = new System.Windows.Forms.Padding(7, 16, 27, 7);
            this.pnlToolbar.Size = new System.Drawing.Size(228, 407);
            // 
            // 
            // 
            this.pnlToolbar.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlToolbar.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlToolbar.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlToolbar.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlToolbar.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlToolbar.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlToolbar.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlToolbar.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlToolbar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlToolbar.Style.GradientAngle = 90;
            this.pnlToolbar.TabIndex = 2;
            // 
            // grpMarges
            // 
            this.grpMarges.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMarges.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpMarges.Controls.Add(this.btnApplyMarges);
            this.grpMarges.Controls.Add(this.diMargesRight);
            this.grpMarges.Controls.Add(this.diMargesLeft);
            this.grpMarges.Controls.Add(this.diMargesBottom);
            this.grpMarges.Controls.Add(this.diMargesTop);
            this.grpMarges.Controls.Add(this.lblRight);
            this.grpMarges.Controls.Add(this.lblLeft);
            this.grpMarges.Controls.Add(this.lblBottom);
            this.grpMarges.Controls.Add(this.lblTop);
            this.grpMarges.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpMarges.Location = new System.Drawing.Point(7, 218);
            this.grpMarges.Name = ah.xt(3882);
            this.grpMarges.Size = new System.Drawing.Size(214, 181);
            // 
            // 
            // 
            this.grpMarges.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMarges.Style.BackColorGradientAngle = 90;
            this.grpMarges.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMarges.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarges.Style.BorderBottomWidth = 1;
            this.grpMarges.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMarges.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarges.Style.BorderLeftWidth = 1;
            this.grpMarges.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarges.Style.BorderRightWidth = 1;
            this.grpMarges.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMarges.Style.BorderTopWidth = 1;
            this.grpMarges.Style.CornerDiameter = 4;
            this.grpMarges.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMarges.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMarges.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMarges.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMarges.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMarges.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMarges.TabIndex = 6;
            this.grpMarges.Text = ah.xt(3142);
            // 
            // btnApplyMarges
            // 
            this.btnApplyMarges.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyMarges.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApplyMarges.Location = new System.Drawing.Point(89, 125);
            this.btnApplyMarges.Name = ah.xt(3199);
            this.btnApplyMarges.Size = new System.Drawing.Size(105, 23);
            this.btnApplyMarges.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApplyMarges.TabIndex = 8;
            this.btnApplyMarges.Text = ah.xt(4005);
            // 
            // diMargesRight
            // 
            this.diMargesRight.AllowEmptyState = false;
            // 
            // 
            // 
            this.diMargesRight.BackgroundStyle.Class = ah.xt(13781);
            this.diMargesRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diMargesRight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diMargesRight.Increment = 1D;
            this.diMargesRight.Location = new System.Drawing.Point(133, 92);
            this.diMargesRight.MinValue = 0D;
            this.diMargesRight.Name = ah.xt(4084);
            this.diMargesRight.ShowUpDown = true;
            this.diMargesRight.Size = new System.Drawing.Size(62, 20);
            this.diMargesRight.TabIndex = 7;
            this.diMargesRight.Value = 16D;
            // 
            // diMargesLeft
            // 
            this.diMargesLeft.AllowEmptyState = false;
            // 
            // 
            // 
            this.diMargesLeft.BackgroundStyle.Class = ah.xt(13781);
            this.diMargesLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diMargesLeft.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diMargesLeft.Increment = 1D;
            this.diMargesLeft.Location = new System.Drawing.Point(133, 66);
            this.diMargesLeft.MinValue = 0D;
            this.diMargesLeft.Name = ah.xt(3281);
            this.diMargesLeft.ShowUpDown = true;
            this.diMargesLeft.Size = new System.Drawing.Size(62, 20);
            this.diMargesLeft.TabIndex = 6;
            this.diMargesLeft.Value = 16D;
            // 
            // diMargesBottom
            // 
            this.diMargesBottom.AllowEmptyState = false;
            // 
            // 
            // 
            this.diMargesBottom.BackgroundStyle.Class = ah.xt(13781);
            this.diMargesBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diMargesBottom.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diMargesBottom.Increment = 1D;
            this.diMargesBottom.Location = new System.Drawing.Point(133, 40);
            this.diMargesBottom.MinValue = 0D;
            this.diMargesBottom.Name = ah.xt(3153);
            this.diMargesBottom.ShowUpDown = true;
            this.diMargesBottom.Size = new System.Drawing.Size(62, 20);
            this.diMargesBottom.TabIndex = 5;
            this.diMargesBottom.Value = 16D;
            // 
            // diMargesTop
            // 
            this.diMargesTop.AllowEmptyState = false;
            // 
            // 
            // 
            this.diMargesTop.BackgroundStyle.Class = ah.xt(13781);
            this.diMargesTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diMargesTop.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diMargesTop.Increment = 1D;
            this.diMargesTop.Location = new System.Drawing.Point(133, 14);
            this.diMargesTop.MinValue = 0D;
            this.diMargesTop.Name = ah.xt(13075);
            this.diMargesTop.ShowUpDown = true;
            this.diMargesTop.Size = new System.Drawing.Size(62, 20);
            this.diMargesTop.TabIndex = 4;
            this.diMargesTop.Value = 16D;
            // 
            // lblRight
            // 
            // 
            // 
            // 
            this.lblRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRight.Location = new System.Drawing.Point(9, 92);
            this.lblRight.Name = ah.xt(13113);
            this.lblRight.Size = new System.Drawing.Size(54, 23);
            this.lblRight.TabIndex = 3;
            this.lblRight.Text = ah.xt(13102);
            // 
            // lblLeft
            // 
            // 
            // 
            // 
            this.lblLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLeft.Location = new System.Drawing.Point(9, 66);
            this.lblLeft.Name = ah.xt(13176);
            this.lblLeft.Size = new System.Drawing.Size(54, 23);
            this.lblLeft.TabIndex = 2;
            this.lblLeft.Text = ah.xt(12635);
            // 
            // lblBottom
            // 
            // 
            // 
            // 
            this.lblBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBottom.Location = new System.Drawing.Point(9, 40);
            this.lblBottom.Name = ah.xt(3719);
            this.lblBottom.Size = new System.Drawing.Size(49, 23);
            this.lblBottom.TabIndex = 1;
            this.lblBottom.Text = ah.xt(3793);
            // 
            // lblTop
            // 
            // 
            // 
            // 
            this.lblTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTop.Location = new System.Drawing.Point(9, 14);
            this.lblTop.Name = ah.xt(3776);
            this.lblTop.Size = new System.Drawing.Size(49, 23);
            this.lblTop.TabIndex = 0;
            this.lblTop.Text = ah.xt(13058);
            // 
            // grpPrinter
            // 
            this.grpPrinter.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPrinter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpPrinter.Controls.Add(this.tbCopies);
            this.grpPrinter.Controls.Add(this.lblCopies);
            this.grpPrinter.Controls.Add(this.tbOriantation);
            this.grpPrinter.Controls.Add(this.lblOrientation);
            this.grpPrinter.Controls.Add(this.printerSelector);
            this.grpPrinter.Controls.Add(this.btnPrinterConfig);
            this.grpPrinter.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPrinter.Location = new System.Drawing.Point(7, 16);
            this.grpPrinter.Name = ah.xt(3180);
            this.grpPrinter.Size = new System.Drawing.Size(214, 193);
            // 
            // 
            // 
            this.grpPrinter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPrinter.Style.BackColorGradientAngle = 90;
            this.grpPrinter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPrinter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrinter.Style.BorderBottomWidth = 1;
            this.grpPrinter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPrinter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrinter.Style.BorderLeftWidth = 1;
            this.grpPrinter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrinter.Style.BorderRightWidth = 1;
            this.grpPrinter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPrinter.Style.BorderTopWidth = 1;
            this.grpPrinter.Style.CornerDiameter = 4;
            this.grpPrinter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPrinter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPrinter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPrinter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPrinter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPrinter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPrinter.TabIndex = 4;
            this.grpPrinter.Text = ah.xt(12795);
            // 
            // tbCopies
            // 
            // 
            // 
            // 
            this.tbCopies.Border.Class = ah.xt(12760);
            this.tbCopies.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCopies.Location = new System.Drawing.Point(118, 141);
            this.tbCopies.Name = ah.xt(12750);
            this.tbCopies.ReadOnly = true;
            this.tbCopies.Size = new System.Drawing.Size(36, 20);
            this.tbCopies.TabIndex = 7;
            // 
            // lblCopies
            // 
            // 
            // 
            // 
            this.lblCopies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCopies.Location = new System.Drawing.Point(9, 138);
            this.lblCopies.Name = ah.xt(12737);
            this.lblCopies.Size = new System.Drawing.Size(75, 23);
            this.lblCopies.TabIndex = 6;
            this.lblCopies.Text = ah.xt(3205);
            // 
            // tbOriantation
            // 
            // 
            // 
            // 
            this.tbOriantation.Border.Class = ah.xt(12760);
            this.tbOriantation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOriantation.Location = new System.Drawing.Point(118, 112);
            this.tbOriantation.Name = ah.xt(3250);
            this.tbOriantation.ReadOnly = true;
            this.tbOriantation.Size = new System.Drawing.Size(77, 20);
            this.tbOriantation.TabIndex = 5;
            // 
            // lblOrientation
            // 
            // 
            // 
            // 
            this.lblOrientation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrientation.Location = new System.Drawing.Point(9, 109);
            this.lblOrientation.Name = ah.xt(3232);
            this.lblOrientation.Size = new System.Drawing.Size(75, 23);
            this.lblOrientation.TabIndex = 4;
            this.lblOrientation.Text = ah.xt(3131);
            // 
            // xpsViewer
            // 
            this.xpsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpsViewer.Location = new System.Drawing.Point(228, 0);
            this.xpsViewer.Name = ah.xt(3112);
            this.xpsViewer.Size = new System.Drawing.Size(439, 407);
            this.xpsViewer.TabIndex = 7;
            // 
            // FormPrintPreview
            // 
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(667, 449);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ah.xt(3164))));
            this.MinimumSize = new System.Drawing.Size(683, 487);
            this.Name = ah.xt(3231);
            this.Sizable = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ah.xt(3822);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlToolbar.ResumeLayout(false);
            this.grpMarges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diMargesRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diMargesTop)).EndInit();
            this.grpPrinter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal DevComponents.DotNetBar.ButtonItem btnPrint;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.Printing.PrinterSelector printerSelector;
        internal DevComponents.DotNetBar.ButtonX btnPrinterConfig;
        private DevComponents.DotNetBar.PanelEx pnlToolbar;
        private DevComponents.DotNetBar.Controls.GroupPanel grpMarges;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPrinter;
        private DevComponents.DotNetBar.LabelX lblRight;
        private DevComponents.DotNetBar.LabelX lblLeft;
        private DevComponents.DotNetBar.LabelX lblBottom;
        private DevComponents.DotNetBar.LabelX lblTop;
        internal ElnoRa.SpDoubleInput diMargesRight;
        internal ElnoRa.SpDoubleInput diMargesLeft;
        internal ElnoRa.SpDoubleInput diMargesBottom;
        internal ElnoRa.SpDoubleInput diMargesTop;
        internal DevComponents.DotNetBar.ButtonX btnApplyMarges;
        private DevComponents.DotNetBar.LabelX lblCopies;
        private DevComponents.DotNetBar.LabelX lblOrientation;
        internal ElnoRa.SPTextBox tbCopies;
        internal ElnoRa.SPTextBox tbOriantation;
        internal ElnoRa.DocViewer.XpsViewer.XpsViewer xpsViewer;
    }
}
