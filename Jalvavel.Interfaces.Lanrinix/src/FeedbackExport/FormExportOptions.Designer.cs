namespace Jalvavel.Interfaces.Lanrinix.FeedbackExport
{
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        public DevComponents.DotNetBar.ButtonX btnExport;
        public ElnoRa.UntradLabel lblExportDateInterval;
        public ValvoNia.UI.SpDateTimeInput dtpExportDate;
        public DevComponents.DotNetBar.LabelX lblExportDate;
        private DevComponents.DotNetBar.Controls.GroupPanel gpTest;
        public DevComponents.DotNetBar.Controls.GroupPanel gpDebug;
        public DevComponents.DotNetBar.LabelX lblExportDateDebug;
        public ValvoNia.UI.SpDateTimeInput dtpSelectExportDateDebug;
        public DevComponents.DotNetBar.ButtonX btnDebugMode;
        public ElnoRa.UntradLabel lblExportDateIntervalDebug;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.lblExportDate = new DevComponents.DotNetBar.LabelX();
            this.dtpExportDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblExportDateInterval = new ElnoRa.UntradLabel();
            this.btnExport = new DevComponents.DotNetBar.ButtonX();
            this.gpTest = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnDebugMode = new DevComponents.DotNetBar.ButtonX();
            this.gpDebug = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblExportDateDebug = new DevComponents.DotNetBar.LabelX();
            this.dtpSelectExportDateDebug = new ValvoNia.UI.SpDateTimeInput();
            this.lblExportDateIntervalDebug = new ElnoRa.UntradLabel();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpExportDate)).BeginInit();
            this.gpTest.SuspendLayout();
            this.gpDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSelectExportDateDebug)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 288);
            this.stateBar.Size = new System.Drawing.Size(474, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows2000;
            this.pnlPrincipal.Controls.Add(this.gpDebug);
            this.pnlPrincipal.Controls.Add(this.gpTest);
            this.pnlPrincipal.Size = new System.Drawing.Size(474, 288);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblExportDate
            // 
            this.lblExportDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExportDate.Location = new System.Drawing.Point(3, 3);
            this.lblExportDate.Name = "lblExportDate";
            this.lblExportDate.Size = new System.Drawing.Size(141, 23);
            this.lblExportDate.TabIndex = 2;
            this.lblExportDate.Text = "DLLSELECTEXPDATE";
            // 
            // dtpExportDate
            // 
            this.dtpExportDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtpExportDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExportDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtpExportDate.ButtonDropDown.Visible = true;
            this.dtpExportDate.IsPopupCalendarOpen = false;
            this.dtpExportDate.Location = new System.Drawing.Point(194, 6);
            // 
            // 
            // 
            this.dtpExportDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExportDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtpExportDate.MonthCalendar.ClearButtonVisible = true;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtpExportDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExportDate.MonthCalendar.DisplayMonth = new System.DateTime(2023, 11, 1, 0, 0, 0, 0);
            this.dtpExportDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtpExportDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtpExportDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtpExportDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtpExportDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpExportDate.MonthCalendar.TodayButtonVisible = true;
            this.dtpExportDate.Name = "dtpExportDate";
            this.dtpExportDate.Size = new System.Drawing.Size(247, 20);
            this.dtpExportDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtpExportDate.TabIndex = 3;
            // 
            // lblExportDateInterval
            // 
            this.lblExportDateInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExportDateInterval.Location = new System.Drawing.Point(3, 43);
            this.lblExportDateInterval.Name = "lblExportDateInterval";
            this.lblExportDateInterval.Size = new System.Drawing.Size(438, 23);
            this.lblExportDateInterval.TabIndex = 4;
            this.lblExportDateInterval.Text = "DLLEXPDATEINT";
            // 
            // btnExport
            // 
            this.btnExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnExport.Location = new System.Drawing.Point(283, 81);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(158, 23);
            this.btnExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "DLLBTNEXPORTFEEDBACK";
            // 
            // gpTest
            // 
            this.gpTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpTest.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpTest.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows2000;
            this.gpTest.Controls.Add(this.btnDebugMode);
            this.gpTest.Controls.Add(this.lblExportDate);
            this.gpTest.Controls.Add(this.btnExport);
            this.gpTest.Controls.Add(this.dtpExportDate);
            this.gpTest.Controls.Add(this.lblExportDateInterval);
            this.gpTest.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpTest.Location = new System.Drawing.Point(12, 10);
            this.gpTest.Name = "gpTest";
            this.gpTest.Size = new System.Drawing.Size(450, 128);
            // 
            // 
            // 
            this.gpTest.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpTest.Style.BackColorGradientAngle = 90;
            this.gpTest.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpTest.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTest.Style.BorderBottomWidth = 1;
            this.gpTest.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpTest.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTest.Style.BorderLeftWidth = 1;
            this.gpTest.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTest.Style.BorderRightWidth = 1;
            this.gpTest.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpTest.Style.BorderTopWidth = 1;
            this.gpTest.Style.CornerDiameter = 4;
            this.gpTest.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpTest.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpTest.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpTest.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpTest.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpTest.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpTest.TabIndex = 8;
            this.gpTest.Text = "DLLTESTVALIDATION";
            // 
            // btnDebugMode
            // 
            this.btnDebugMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDebugMode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDebugMode.Location = new System.Drawing.Point(194, 81);
            this.btnDebugMode.Name = "btnDebugMode";
            this.btnDebugMode.Size = new System.Drawing.Size(83, 23);
            this.btnDebugMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnDebugMode.TabIndex = 6;
            this.btnDebugMode.Text = "DEBUG";
            this.btnDebugMode.Visible = false;
            // 
            // gpDebug
            // 
            this.gpDebug.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpDebug.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDebug.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows2000;
            this.gpDebug.Controls.Add(this.lblExportDateIntervalDebug);
            this.gpDebug.Controls.Add(this.lblExportDateDebug);
            this.gpDebug.Controls.Add(this.dtpSelectExportDateDebug);
            this.gpDebug.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDebug.Enabled = false;
            this.gpDebug.Location = new System.Drawing.Point(12, 162);
            this.gpDebug.Name = "gpDebug";
            this.gpDebug.Size = new System.Drawing.Size(450, 102);
            // 
            // 
            // 
            this.gpDebug.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDebug.Style.BackColorGradientAngle = 90;
            this.gpDebug.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDebug.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDebug.Style.BorderBottomWidth = 1;
            this.gpDebug.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDebug.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDebug.Style.BorderLeftWidth = 1;
            this.gpDebug.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDebug.Style.BorderRightWidth = 1;
            this.gpDebug.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDebug.Style.BorderTopWidth = 1;
            this.gpDebug.Style.CornerDiameter = 4;
            this.gpDebug.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDebug.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDebug.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDebug.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpDebug.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpDebug.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDebug.TabIndex = 9;
            this.gpDebug.Text = "DEBUG";
            this.gpDebug.Visible = false;
            // 
            // lblExportDateDebug
            // 
            this.lblExportDateDebug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExportDateDebug.Location = new System.Drawing.Point(3, 3);
            this.lblExportDateDebug.Name = "lblExportDateDebug";
            this.lblExportDateDebug.Size = new System.Drawing.Size(141, 23);
            this.lblExportDateDebug.TabIndex = 2;
            this.lblExportDateDebug.Text = "DLLSELECTEXPDATE";
            // 
            // dtpSelectExportDateDebug
            // 
            this.dtpSelectExportDateDebug.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtpSelectExportDateDebug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpSelectExportDateDebug.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtpSelectExportDateDebug.ButtonDropDown.Visible = true;
            this.dtpSelectExportDateDebug.IsPopupCalendarOpen = false;
            this.dtpSelectExportDateDebug.Location = new System.Drawing.Point(194, 6);
            // 
            // 
            // 
            this.dtpSelectExportDateDebug.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpSelectExportDateDebug.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtpSelectExportDateDebug.MonthCalendar.ClearButtonVisible = true;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtpSelectExportDateDebug.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpSelectExportDateDebug.MonthCalendar.DisplayMonth = new System.DateTime(2023, 11, 1, 0, 0, 0, 0);
            this.dtpSelectExportDateDebug.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtpSelectExportDateDebug.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtpSelectExportDateDebug.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtpSelectExportDateDebug.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtpSelectExportDateDebug.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtpSelectExportDateDebug.MonthCalendar.TodayButtonVisible = true;
            this.dtpSelectExportDateDebug.Name = "dtpSelectExportDateDebug";
            this.dtpSelectExportDateDebug.Size = new System.Drawing.Size(247, 20);
            this.dtpSelectExportDateDebug.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtpSelectExportDateDebug.TabIndex = 3;
            // 
            // lblExportDateIntervalDebug
            // 
            this.lblExportDateIntervalDebug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExportDateIntervalDebug.Location = new System.Drawing.Point(3, 44);
            this.lblExportDateIntervalDebug.Name = "lblExportDateIntervalDebug";
            this.lblExportDateIntervalDebug.Size = new System.Drawing.Size(438, 23);
            this.lblExportDateIntervalDebug.TabIndex = 7;
            this.lblExportDateIntervalDebug.Text = "DLLEXPDATEINT";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(474, 330);
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpExportDate)).EndInit();
            this.gpTest.ResumeLayout(false);
            this.gpDebug.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpSelectExportDateDebug)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
