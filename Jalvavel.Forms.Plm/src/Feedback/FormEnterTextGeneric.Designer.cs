namespace Jalvavel.Forms.Plm.Feedback {
    partial class FormEnterTextGeneric
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEnterTextGeneric));
            this.barBtnAction = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlTop = new DevComponents.DotNetBar.PanelEx();
            this.lblMessage = new DevComponents.DotNetBar.LabelX();
            this.tbText = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // barBtnAction
            // 
            this.barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barBtnAction.CloseSingleTab = true;
            this.barBtnAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBtnAction.Font = new System.Drawing.Font("Arial", 9F);
            this.barBtnAction.IsMaximized = false;
            this.barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.barBtnAction.ItemSpacing = 15;
            this.barBtnAction.Location = new System.Drawing.Point(0, 167);
            this.barBtnAction.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.barBtnAction.Name = "barBtnAction";
            this.barBtnAction.Size = new System.Drawing.Size(567, 44);
            this.barBtnAction.Stretch = true;
            this.barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barBtnAction.TabIndex = 11;
            this.barBtnAction.TabStop = false;
            this.barBtnAction.Text = "barBtnAction";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "btnCancel";
            // 
            // pnlTop
            // 
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTop.Controls.Add(this.tbText);
            this.pnlTop.Controls.Add(this.lblMessage);
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(567, 167);
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 13;
            // 
            // lblMessage
            // 
            this.lblMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblMessage.Location = new System.Drawing.Point(12, 55);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(171, 40);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.Text = "Message";
            this.lblMessage.WordWrap = true;
            // 
            // tbText
            // 
            // 
            // 
            // 
            this.tbText.Border.Class = "TextBoxBorder";
            this.tbText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tbText.DisabledBackColor = System.Drawing.Color.White;
            this.tbText.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbText.FocusHighlightEnabled = true;
            this.tbText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbText.Location = new System.Drawing.Point(189, 63);
            this.tbText.Name = "tbText";
            this.tbText.PreventEnterBeep = true;
            this.tbText.Size = new System.Drawing.Size(362, 27);
            this.tbText.TabIndex = 15;
            // 
            // FormEnterTextGeneric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(567, 211);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.barBtnAction);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpId = 213;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(580, 250);
            this.Name = "FormEnterTextGeneric";
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TitleText = "FormApEdit";
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public DevComponents.DotNetBar.Bar barBtnAction;
        internal DevComponents.DotNetBar.PanelEx pnlTop;
        public DevComponents.DotNetBar.ButtonItem btnOk;
        public DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.LabelX lblMessage;
        internal ElnoRa.SPTextBox tbText;
    }
}
