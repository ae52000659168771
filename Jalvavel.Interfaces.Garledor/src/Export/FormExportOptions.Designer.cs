namespace Jalvavel.Interfaces.Garledor.Export {
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions {
        private System.ComponentModel.IContainer components = null;
        internal DevComponents.DotNetBar.LabelX lblEntryPointInp;

        internal DevComponents.DotNetBar.LabelX lblPortNum;

        internal DevComponents.DotNetBar.LabelX lblPcName;

        internal ValvoNia.UI.SpComboBox cbComType;

        internal DevComponents.DotNetBar.LabelX lblComType;

        internal ValvoNia.UI.SpTextBox tbEntryPointInp;

        internal ElnoRa.SpIntegerInput iiPortNum;

        internal ValvoNia.UI.SpTextBox tbPcName;

        internal System.Windows.Forms.BindingSource exportOptionsBindingSource;

        private DevComponents.DotNetBar.Controls.CheckBoxX chkBgProcess;

        internal DevComponents.DotNetBar.LabelX labelX1;

        internal ValvoNia.UI.SpTextBox spUserName;

        internal DevComponents.DotNetBar.LabelX labelX2;

        internal ValvoNia.UI.SpTextBox spPassword;

        public FormExportOptions() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            lblEntryPointInp = new DevComponents.DotNetBar.LabelX();
            lblPortNum = new DevComponents.DotNetBar.LabelX();
            lblPcName = new DevComponents.DotNetBar.LabelX();
            cbComType = new ValvoNia.UI.SpComboBox();
            lblComType = new DevComponents.DotNetBar.LabelX();
            tbEntryPointInp = new ValvoNia.UI.SpTextBox();
            iiPortNum = new ElnoRa.SpIntegerInput();
            tbPcName = new ValvoNia.UI.SpTextBox();
            exportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            chkBgProcess = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            spUserName = new ValvoNia.UI.SpTextBox();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            spPassword = new ValvoNia.UI.SpTextBox();
            ((System.ComponentModel.ISupportInitialize)(stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(iiPortNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(exportOptionsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            stateBar.Location = new System.Drawing.Point(0, 171);
            stateBar.Size = new System.Drawing.Size(347, 42);
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(labelX2);
            pnlPrincipal.Controls.Add(spPassword);
            pnlPrincipal.Controls.Add(labelX1);
            pnlPrincipal.Controls.Add(spUserName);
            pnlPrincipal.Controls.Add(chkBgProcess);
            pnlPrincipal.Controls.Add(lblEntryPointInp);
            pnlPrincipal.Controls.Add(lblPortNum);
            pnlPrincipal.Controls.Add(lblPcName);
            pnlPrincipal.Controls.Add(cbComType);
            pnlPrincipal.Controls.Add(lblComType);
            pnlPrincipal.Controls.Add(tbEntryPointInp);
            pnlPrincipal.Controls.Add(iiPortNum);
            pnlPrincipal.Controls.Add(tbPcName);
            pnlPrincipal.Size = new System.Drawing.Size(347, 171);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblEntryPointInp
            // 
            // 
            // 
            // 
            this.lblEntryPointInp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblEntryPointInp.Location = new System.Drawing.Point(14, 60);
            lblEntryPointInp.Name = "lblEntryPointInp";
            lblEntryPointInp.Size = new System.Drawing.Size(75, 23);
            lblEntryPointInp.TabIndex = 4;
            lblEntryPointInp.Text = "Entry Point Type:";
            // 
            // lblPortNum
            // 
            // 
            // 
            // 
            this.lblPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPortNum.Location = new System.Drawing.Point(13, 37);
            lblPortNum.Name = "lblPortNum";
            lblPortNum.Size = new System.Drawing.Size(75, 23);
            lblPortNum.TabIndex = 2;
            lblPortNum.Text = "PortNum";
            // 
            // lblPcName
            // 
            // 
            // 
            // 
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblPcName.Location = new System.Drawing.Point(14, 8);
            lblPcName.Name = "lblPcName";
            lblPcName.Size = new System.Drawing.Size(75, 23);
            lblPcName.TabIndex = 0;
            lblPcName.Text = "PC Name:";
            // 
            // cbComType
            // 
            cbComType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.exportOptionsBindingSource, "CommType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            cbComType.DisplayMember = "Text";
            cbComType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbComType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbComType.ForeColor = System.Drawing.Color.Black;
            cbComType.FormattingEnabled = true;
            cbComType.ItemHeight = 15;
            cbComType.Location = new System.Drawing.Point(122, 141);
            cbComType.Name = "cbComType";
            cbComType.Size = new System.Drawing.Size(53, 21);
            cbComType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbComType.TabIndex = 1;
            cbComType.Visible = false;
            // 
            // lblComType
            // 
            // 
            // 
            // 
            this.lblComType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblComType.Location = new System.Drawing.Point(11, 140);
            lblComType.Name = "lblComType";
            lblComType.Size = new System.Drawing.Size(112, 23);
            lblComType.TabIndex = 0;
            lblComType.Text = "Communication Type";
            lblComType.Visible = false;
            // 
            // tbEntryPointInp
            // 
            // 
            // 
            // 
            this.tbEntryPointInp.Border.Class = "TextBoxBorder";
            this.tbEntryPointInp.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbEntryPointInp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "EntryPointInp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbEntryPointInp.DisabledBackColor = System.Drawing.Color.White;
            this.tbEntryPointInp.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbEntryPointInp.FocusHighlightEnabled = true;
            tbEntryPointInp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbEntryPointInp.Location = new System.Drawing.Point(124, 63);
            tbEntryPointInp.Name = "tbEntryPointInp";
            this.tbEntryPointInp.PreventEnterBeep = true;
            tbEntryPointInp.Size = new System.Drawing.Size(211, 20);
            tbEntryPointInp.TabIndex = 5;
            // 
            // iiPortNum
            // 
            // 
            // 
            // 
            this.iiPortNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPortNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            iiPortNum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.exportOptionsBindingSource, "PcPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            iiPortNum.LockUpdateCheckedObject = true;
            iiPortNum.Location = new System.Drawing.Point(124, 37);
            iiPortNum.MaxValue = 65535;
            iiPortNum.MinValue = 1;
            iiPortNum.Name = "iiPortNum";
            iiPortNum.ShowUpDown = true;
            iiPortNum.Size = new System.Drawing.Size(100, 20);
            iiPortNum.TabIndex = 3;
            iiPortNum.Value = 1;
            // 
            // tbPcName
            // 
            // 
            // 
            // 
            this.tbPcName.Border.Class = "TextBoxBorder";
            this.tbPcName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tbPcName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "PcName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPcName.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcName.FocusHighlightEnabled = true;
            tbPcName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbPcName.Location = new System.Drawing.Point(124, 11);
            tbPcName.Name = "tbPcName";
            this.tbPcName.PreventEnterBeep = true;
            tbPcName.Size = new System.Drawing.Size(100, 20);
            tbPcName.TabIndex = 1;
            // 
            // exportOptionsBindingSource
            // 
            exportOptionsBindingSource.DataSource = typeof(ExportOptions);
            // 
            // chkBgProcess
            // 
            // 
            // 
            // 
            this.chkBgProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkBgProcess.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.exportOptionsBindingSource, "BGProcess", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            chkBgProcess.Location = new System.Drawing.Point(181, 141);
            chkBgProcess.Name = "ds";
            chkBgProcess.Size = new System.Drawing.Size(114, 23);
            chkBgProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chkBgProcess.TabIndex = 8;
            chkBgProcess.Text = "Process in Background";
            chkBgProcess.Visible = false;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(14, 86);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(75, 23);
            labelX1.TabIndex = 6;
            labelX1.Text = "UserName";
            // 
            // spUserName
            // 
            // 
            // 
            // 
            this.spUserName.Border.Class = "TextBoxBorder";
            this.spUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "UserName", true));
            this.spUserName.DisabledBackColor = System.Drawing.Color.White;
            this.spUserName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.spUserName.FocusHighlightEnabled = true;
            spUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            spUserName.Location = new System.Drawing.Point(124, 89);
            spUserName.Name = "spUserName";
            this.spUserName.PreventEnterBeep = true;
            spUserName.Size = new System.Drawing.Size(211, 20);
            spUserName.TabIndex = 7;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(13, 112);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(75, 23);
            labelX2.TabIndex = 8;
            labelX2.Text = "Password";
            // 
            // spPassword
            // 
            // 
            // 
            // 
            this.spPassword.Border.Class = "TextBoxBorder";
            this.spPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            spPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.exportOptionsBindingSource, "UserPwd", true));
            this.spPassword.DisabledBackColor = System.Drawing.Color.White;
            this.spPassword.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.spPassword.FocusHighlightEnabled = true;
            spPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            spPassword.Location = new System.Drawing.Point(124, 115);
            spPassword.Name = "spPassword";
            this.spPassword.PreventEnterBeep = true;
            spPassword.Size = new System.Drawing.Size(211, 20);
            spPassword.TabIndex = 9;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(347, 213);
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(stateBar)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(iiPortNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(exportOptionsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
