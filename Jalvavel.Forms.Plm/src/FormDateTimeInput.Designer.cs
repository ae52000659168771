namespace Jalvavel.Forms.Plm {
    partial class FormDateTimeInput {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDateTimeInput));
            this.wbMessage = new DevComponents.DotNetBar.Controls.WarningBox();
            this.dtiDate = new ValvoNia.UI.SpDateTimeInput();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dtiDate1 = new ValvoNia.UI.SpDateTimeInput();
            this.btnEmpCorrectError = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.btnEmpCorrectError);
            this.pnlPrincipal.Controls.Add(this.dtiDate1);
            this.pnlPrincipal.Controls.Add(this.dtiDate);
            this.pnlPrincipal.Controls.Add(this.wbMessage);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(5);
            this.pnlPrincipal.Size = new System.Drawing.Size(409, 144);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 144);
            this.stateBar.Size = new System.Drawing.Size(409, 42);
            // 
            // wbMessage
            // 
            this.wbMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wbMessage.CloseButtonTooltip = "";
            this.wbMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.wbMessage.CloseButtonVisible = false;
            this.wbMessage.ForeColor = System.Drawing.Color.Black;
            this.wbMessage.Location = new System.Drawing.Point(5, 5);
            this.wbMessage.Margin = new System.Windows.Forms.Padding(4);
            this.wbMessage.Name = "wbMessage";
            this.wbMessage.OptionsButtonVisible = false;
            this.wbMessage.Size = new System.Drawing.Size(399, 76);
            this.wbMessage.TabIndex = 1;
            // 
            // dtiDate
            // 
            this.dtiDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDate.ButtonDropDown.Visible = true;
            this.dtiDate.CustomFormat = "dd-MM-yyyy [ HH:mm:ss ]";
            this.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDate.IsPopupCalendarOpen = false;
            this.dtiDate.Location = new System.Drawing.Point(107, 90);
            this.dtiDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiDate.Name = "dtiDate";
            this.dtiDate.Size = new System.Drawing.Size(194, 20);
            this.dtiDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDate.TabIndex = 0;
            this.dtiDate.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "    Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "    Cancel";
            // 
            // dtiDate1
            // 
            this.dtiDate1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiDate1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiDate1.ButtonDropDown.Visible = true;
            this.dtiDate1.CustomFormat = "dd-MM-yyyy [ HH:mm:ss ]";
            this.dtiDate1.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtiDate1.IsPopupCalendarOpen = false;
            this.dtiDate1.Location = new System.Drawing.Point(107, 115);
            this.dtiDate1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiDate1.MonthCalendar.ClearButtonVisible = true;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiDate1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate1.MonthCalendar.DisplayMonth = new System.DateTime(2018, 5, 1, 0, 0, 0, 0);
            this.dtiDate1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiDate1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiDate1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiDate1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiDate1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiDate1.MonthCalendar.TodayButtonVisible = true;
            this.dtiDate1.Name = "dtiDate1";
            this.dtiDate1.Size = new System.Drawing.Size(194, 20);
            this.dtiDate1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiDate1.TabIndex = 1;
            this.dtiDate1.Value = new System.DateTime(2018, 5, 9, 16, 20, 56, 232);
            // 
            // btnEmpCorrectError
            // 
            this.btnEmpCorrectError.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEmpCorrectError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmpCorrectError.AutoCheckOnClick = true;
            this.btnEmpCorrectError.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnEmpCorrectError.Image = global::Jalvavel.Forms.Plm.Properties.Resources.CorrectError;
            this.btnEmpCorrectError.Location = new System.Drawing.Point(347, 96);
            this.btnEmpCorrectError.Name = "btnEmpCorrectError";
            this.btnEmpCorrectError.Size = new System.Drawing.Size(57, 39);
            this.btnEmpCorrectError.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEmpCorrectError.TabIndex = 2;
            this.btnEmpCorrectError.Tooltip = "Esegui una correzione in una ela da un giorno selezionato.";
            // 
            // FormDateTimeInput
            // 
            this.ClientSize = new System.Drawing.Size(409, 186);
            this.DoubleBuffered = true;
            this.Name = "FormDateTimeInput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TitleText = "Seleziona una data e un orario";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtiDate1)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        internal DevComponents.DotNetBar.Controls.WarningBox wbMessage;
        internal ValvoNia.UI.SpDateTimeInput dtiDate;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ValvoNia.UI.SpDateTimeInput dtiDate1;
        internal DevComponents.DotNetBar.ButtonX btnEmpCorrectError;
    }
}
