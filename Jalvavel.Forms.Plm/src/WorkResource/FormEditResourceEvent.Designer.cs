using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Keyboard;
using ElnoRa;
using ValvoNia.UI;
using SpDateTimeInput = ElnoRa.SpDateTimeInput;
using SpComboBox = ElnoRa.SpComboBox;
using SpIntegerInput = ElnoRa.SpIntegerInput;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Forms.Plm.WorkResource
{
    partial class FormEditResourceEvent
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        internal LabelX  lblEventName;
        internal ButtonItem btnCancel;
        internal ButtonItem btnDelete;
        internal ButtonItem btnOK;
        internal Bar        barSpExport;
        internal LabelX  labelX1;
        internal LabelX  labelX2;
        internal LabelX  labelX3;
        private LabelX  lblRecur;
        internal SPTextBox        sptbEventName;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbEventAllDay;
        internal SpDateTimeInput  dtiEventStartDate;
        internal SpDateTimeInput  dtiEventEndDate;
        internal SpDateTimeInput  dtiEventStartHour;
        internal SpDateTimeInput  dtiEventEndHour;
        protected internal ElnoRa.ErrorProvider errorProvider1;
        internal SpIntegerInput     iiEventFreq;
        internal SpComboBox       cbbRecur;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblEventName = new DevComponents.DotNetBar.LabelX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            iiEventFreq = new SpIntegerInput();
            lblRecur = new LabelX();
            barSpExport = new Bar();
            btnOK = new ButtonItem();
            btnCancel = new ButtonItem();
            btnDelete = new ButtonItem();
            errorProvider1 = new ElnoRa.ErrorProvider(components);
            sptbEventName = new SPTextBox();
            dtiEventStartDate = new SpDateTimeInput();
            dtiEventEndDate = new SpDateTimeInput();
            dtiEventStartHour = new SpDateTimeInput();
            dtiEventEndHour = new SpDateTimeInput();
            cbEventAllDay = new DevComponents.DotNetBar.Controls.CheckBoxX();
            cbbRecur = new SpComboBox();

            ((ISupportInitialize)(dtiEventStartDate)).BeginInit();
            ((ISupportInitialize)(dtiEventEndDate)).BeginInit();
            ((ISupportInitialize)(dtiEventStartHour)).BeginInit();
            ((ISupportInitialize)(dtiEventEndHour)).BeginInit();
            ((ISupportInitialize)(iiEventFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSpExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            SuspendLayout();
            //
            // lblEventName
            //
            lblEventName.BackgroundStyle.CornerType = eCornerType.Square;
            lblEventName.Location = new Point(12, 12);
            lblEventName.Name = "lblEventName";
            lblEventName.Size = new Size(95, 23);
            lblEventName.TabIndex = 0;
            lblEventName.Text = "Event Name *";
            lblEventName.TextAlignment = StringAlignment.Far;
            //
            // labelX1
            //
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Location = new Point(12, 41);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(95, 23);
            labelX1.TabIndex = 1;
            labelX1.Text = "Event start date *";
            labelX1.TextAlignment = StringAlignment.Far;
            //
            // labelX2
            //
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            labelX2.Location = new Point(12, 70);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(95, 23);
            labelX2.TabIndex = 2;
            labelX2.Text = "Event end date *";
            labelX2.TextAlignment = StringAlignment.Far;
            //
            // labelX3
            //
            labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            labelX3.Location = new Point(12, 99);
            labelX3.Name = "labelX3";
            labelX3.Size = new Size(95, 23);
            labelX3.TabIndex = 3;
            labelX3.Text = "Recurrency freq.";
            labelX3.TextAlignment = StringAlignment.Far;
            //
            // sptbEventName
            //
            sptbEventName.BackColor = System.Drawing.SystemColors.Window;
            sptbEventName.Border.Class = "TextBoxBorder";
            sptbEventName.Border.CornerType = eCornerType.Square;
            sptbEventName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            sptbEventName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            sptbEventName.FocusHighlightEnabled = true;
            sptbEventName.ForbiddenChar = null;
            sptbEventName.Location = new System.Drawing.Point(113, 15);
            sptbEventName.MandatoryField = false;
            sptbEventName.MaxLength = 60;
            sptbEventName.Name = "sptbEventName";
            sptbEventName.Size = new System.Drawing.Size(379, 20);
            sptbEventName.TabIndex = 4;
            //
            // dtiEventStartDate
            //
            dtiEventStartDate.BackgroundStyle.Class = "DateTimeInputBackground";
            dtiEventStartDate.BackgroundStyle.CornerType = eCornerType.Square;
            dtiEventStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDownArrow;
            dtiEventStartDate.ButtonDropDown.Visible = true;
            dtiEventStartDate.IsPopupCalendarOpen = false;
            dtiEventStartDate.Location = new System.Drawing.Point(113, 44);
            dtiEventStartDate.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            dtiEventStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiEventStartDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dtiEventStartDate.MonthCalendar.ClearButtonVisible = true;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dtiEventStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventStartDate.MonthCalendar.DisplayMonth = new DateTime(2012, 11, 1, 0, 0, 0, 0);
            dtiEventStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            dtiEventStartDate.MonthCalendar.MarkedDates = new DateTime[0];
            dtiEventStartDate.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            dtiEventStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            dtiEventStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            dtiEventStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventStartDate.MonthCalendar.TodayButtonVisible = true;
            dtiEventStartDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            dtiEventStartDate.Name = "dtiEventStartDate";
            dtiEventStartDate.Size = new System.Drawing.Size(143, 20);
            dtiEventStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dtiEventStartDate.TabIndex = 5;
            //
            // dtiEventEndDate
            //
            dtiEventEndDate.BackgroundStyle.Class = "DateTimeInputBackground";
            dtiEventEndDate.BackgroundStyle.CornerType = eCornerType.Square;
            dtiEventEndDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDownArrow;
            dtiEventEndDate.ButtonDropDown.Visible = true;
            dtiEventEndDate.IsPopupCalendarOpen = false;
            dtiEventEndDate.Location = new System.Drawing.Point(113, 73);
            dtiEventEndDate.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            dtiEventEndDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiEventEndDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dtiEventEndDate.MonthCalendar.ClearButtonVisible = true;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dtiEventEndDate.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventEndDate.MonthCalendar.DisplayMonth = new DateTime(2012, 11, 1, 0, 0, 0, 0);
            dtiEventEndDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            dtiEventEndDate.MonthCalendar.MarkedDates = new DateTime[0];
            dtiEventEndDate.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            dtiEventEndDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            dtiEventEndDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventEndDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            dtiEventEndDate.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventEndDate.MonthCalendar.TodayButtonVisible = true;
            dtiEventEndDate.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            dtiEventEndDate.Name = "dtiEventEndDate";
            dtiEventEndDate.Size = new System.Drawing.Size(143, 20);
            dtiEventEndDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dtiEventEndDate.TabIndex = 5;
            //
            // dtiEventStartHour
            //
            dtiEventStartHour.BackgroundStyle.Class = "DateTimeInputBackground";
            dtiEventStartHour.BackgroundStyle.CornerType = eCornerType.Square;
            dtiEventStartHour.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDownArrow;
            dtiEventStartHour.ButtonDropDown.Visible = true;
            dtiEventStartHour.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            dtiEventStartHour.IsPopupCalendarOpen = false;
            dtiEventStartHour.Location = new System.Drawing.Point(262, 44);
            dtiEventStartHour.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            dtiEventStartHour.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiEventStartHour.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dtiEventStartHour.MonthCalendar.ClearButtonVisible = true;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dtiEventStartHour.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventStartHour.MonthCalendar.DisplayMonth = new DateTime(2012, 11, 1, 0, 0, 0, 0);
            dtiEventStartHour.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            dtiEventStartHour.MonthCalendar.MarkedDates = new DateTime[0];
            dtiEventStartHour.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            dtiEventStartHour.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            dtiEventStartHour.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventStartHour.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            dtiEventStartHour.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventStartHour.MonthCalendar.TodayButtonVisible = true;
            dtiEventStartHour.MonthCalendar.Visible = false;
            dtiEventStartHour.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            dtiEventStartHour.Name = "dtiEventStartHour";
            dtiEventStartHour.Size = new System.Drawing.Size(143, 20);
            dtiEventStartHour.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dtiEventStartHour.TabIndex = 5;
            //
            // dtiEventEndHour
            //
            dtiEventEndHour.BackgroundStyle.Class = "DateTimeInputBackground";
            dtiEventEndHour.BackgroundStyle.CornerType = eCornerType.Square;
            dtiEventEndHour.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDownArrow;
            dtiEventEndHour.ButtonDropDown.Visible = true;
            dtiEventEndHour.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            dtiEventEndHour.IsPopupCalendarOpen = false;
            dtiEventEndHour.Location = new System.Drawing.Point(262, 73);
            dtiEventEndHour.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            dtiEventEndHour.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dtiEventEndHour.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dtiEventEndHour.MonthCalendar.ClearButtonVisible = true;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dtiEventEndHour.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventEndHour.MonthCalendar.DisplayMonth = new DateTime(2012, 11, 1, 0, 0, 0, 0);
            dtiEventEndHour.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            dtiEventEndHour.MonthCalendar.MarkedDates = new DateTime[0];
            dtiEventEndHour.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            dtiEventEndHour.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            dtiEventEndHour.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dtiEventEndHour.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            dtiEventEndHour.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            dtiEventEndHour.MonthCalendar.TodayButtonVisible = true;
            dtiEventEndHour.MonthCalendar.Visible = false;
            dtiEventEndHour.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            dtiEventEndHour.Name = "dtiEventEndHour";
            dtiEventEndHour.Size = new System.Drawing.Size(143, 20);
            dtiEventEndHour.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dtiEventEndHour.TabIndex = 5;
            //
            // cbEventAllDay
            //
            cbEventAllDay.BackgroundStyle.CornerType = eCornerType.Square;
            cbEventAllDay.CheckValue = "";
            cbEventAllDay.CheckValueChecked = "1";
            cbEventAllDay.CheckValueUnchecked = "";
            cbEventAllDay.Location = new System.Drawing.Point(411, 44);
            cbEventAllDay.Name = "cbEventAllDay";
            cbEventAllDay.Size = new System.Drawing.Size(93, 23);
            cbEventAllDay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbEventAllDay.TabIndex = 6;
            cbEventAllDay.Text = "All day";
            //
            // cbbRecur
            //
            cbbRecur.DisplayMember = "Text";
            cbbRecur.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbbRecur.FormattingEnabled = true;
            cbbRecur.ItemHeight = 14;
            cbbRecur.Location = new System.Drawing.Point(113, 102);
            cbbRecur.Name = "cbbRecur";
            cbbRecur.Size = new System.Drawing.Size(143, 20);
            cbbRecur.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cbbRecur.TabIndex = 7;
            // 
            // iiEventFreq
            // 
            iiEventFreq.BackgroundStyle.Class = "DateTimeInputBackground";
            iiEventFreq.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            iiEventFreq.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            iiEventFreq.Location = new Point(348, 102);
            iiEventFreq.MinValue = 1;
            iiEventFreq.Name = "iiEventFreq";
            iiEventFreq.ShowUpDown = true;
            iiEventFreq.Size = new System.Drawing.Size(57, 20);
            iiEventFreq.TabIndex = 8;
            iiEventFreq.Value = 1;
            //
            // lblRecur
            //
            lblRecur.BackColor = Color.Transparent;
            lblRecur.BackgroundStyle.CornerType = eCornerType.Square;
            lblRecur.Location = new Point(262, 99);
            lblRecur.Name = "lblRecur";
            lblRecur.Size = new System.Drawing.Size(80, 23);
            lblRecur.TabIndex = 9;
            lblRecur.Text = "Every";
            lblRecur.TextAlignment = StringAlignment.Far;
            //
            // barSpExport
            //
            barSpExport.AntiAlias = true;
            barSpExport.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barSpExport.Dock = System.Windows.Forms.DockStyle.Bottom;
            barSpExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            barSpExport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel,
            this.btnDelete});
            barSpExport.ItemSpacing = 15;
            barSpExport.Location = new System.Drawing.Point(0, 155);
            barSpExport.Name = "barSpExport";
            barSpExport.RoundCorners = false;
            barSpExport.Size = new System.Drawing.Size(518, 42);
            barSpExport.Stretch = true;
            barSpExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            barSpExport.TabIndex = 10;
            barSpExport.TabStop = false;
            // 
            // btnOK
            // 
            btnOK.ButtonStyle = eButtonStyle.ImageAndText;
            btnOK.Icon = global::Jalvavel.Resources.SpResources.Ok_16x16;
            btnOK.ItemAlignment = eItemAlignment.Far;
            btnOK.Name = "btnOK";
            btnOK.Text = "&Ok";
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            btnCancel.Icon = global::Jalvavel.Resources.SpResources.Cancel_16x16;
            btnCancel.ItemAlignment = eItemAlignment.Far;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "&Cancel";
            // 
            // btnDelete
            // 
            btnDelete.ButtonStyle = eButtonStyle.ImageAndText;
            btnDelete.Icon = global::Jalvavel.Resources.SpResources.DeleteHS;
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "D&elete";
            //
            // errorProvider1
            //
            errorProvider1.ContainerControl = this;
            //
            // FormEditResourceEvent
            //
            ClientSize = new System.Drawing.Size(518, 197);
            Controls.Add(barSpExport);
            Controls.Add(iiEventFreq);
            Controls.Add(lblRecur);
            Controls.Add(cbbRecur);
            Controls.Add(cbEventAllDay);
            Controls.Add(dtiEventEndDate);
            Controls.Add(dtiEventEndHour);
            Controls.Add(dtiEventStartHour);
            Controls.Add(dtiEventStartDate);
            Controls.Add(sptbEventName);
            Controls.Add(labelX3);
            Controls.Add(labelX2);
            Controls.Add(labelX1);
            Controls.Add(lblEventName);

            DoubleBuffered = true;
            Icon = global::Jalvavel.Resources.SpResources.New16;
            Name = "FormEditResourceEvent";
            ShowInTaskbar = false;
            Sizable = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Edit event";

            ((ISupportInitialize)(dtiEventStartDate)).EndInit();
            ((ISupportInitialize)(dtiEventEndDate)).EndInit();
            ((ISupportInitialize)(dtiEventStartHour)).EndInit();
            ((ISupportInitialize)(dtiEventEndHour)).EndInit();
            ((ISupportInitialize)(iiEventFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barSpExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
