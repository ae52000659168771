namespace Jalvavel.Interfaces.Bit.IxveNia
{
    public class FormImportStockOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.PanelEx pGeneral;
        internal DevComponents.DotNetBar.SuperTabControl superTabControl1;
        internal DevComponents.DotNetBar.SuperTabItem stiStockImpParam;
        private System.Windows.Forms.Label label3;
        private ElnoRa.SPTextBox tbLibrary;
        private System.Windows.Forms.Label label1;
        private ElnoRa.SPTextBox tbOdbc;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SpDateTimeInput dtLastRunDate;
        public DevComponents.DotNetBar.ButtonX btnInventory;
      

        public FormImportStockOptions():base()
        {
            InitializeComponent();
        }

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
            this.components = new System.ComponentModel.Container();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pGeneral = new DevComponents.DotNetBar.PanelEx();
            this.btnInventory = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dtLastRunDate = new ElnoRa.SpDateTimeInput();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tbOdbc = new ElnoRa.SPTextBox();
            this.tbLibrary = new ElnoRa.SPTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.stiStockImpParam = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.pGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastRunDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 139);
            this.stateBar.Size = new System.Drawing.Size(549, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 140);
            this.pnlPrincipal.Size = new System.Drawing.Size(549, 0);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Visible = false;
            // 
            // btnInventory
            // 
            this.btnInventory.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInventory.AutoCheckOnClick = true;
            this.btnInventory.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnInventory.Location = new System.Drawing.Point(411, 79);
            this.btnInventory.Name = "btnInventory";
            this.btnInventory.Size = new System.Drawing.Size(101, 22);
            this.btnInventory.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnInventory.TabIndex = 6;
            this.btnInventory.Text = "Inventaire";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 76);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(159, 23);
            this.labelX1.TabIndex = 4;
            this.labelX1.Text = "Date de la dernière importation :";
            // 
            // dtLastRunDate
            // 
            // 
            // 
            // 
            this.dtLastRunDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtLastRunDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastRunDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtLastRunDate.ButtonDropDown.Visible = true;
            this.dtLastRunDate.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.bsOptions, "LastRun", true));
            this.dtLastRunDate.IsPopupCalendarOpen = false;
            this.dtLastRunDate.Location = new System.Drawing.Point(180, 79);
            // 
            // 
            // 
            this.dtLastRunDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastRunDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtLastRunDate.MonthCalendar.ClearButtonVisible = true;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtLastRunDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastRunDate.MonthCalendar.DisplayMonth = new System.DateTime(2015, 10, 1, 0, 0, 0, 0);
            this.dtLastRunDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtLastRunDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtLastRunDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtLastRunDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtLastRunDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtLastRunDate.MonthCalendar.TodayButtonVisible = true;
            this.dtLastRunDate.Name = "dtLastRunDate";
            this.dtLastRunDate.Size = new System.Drawing.Size(148, 20);
            this.dtLastRunDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dtLastRunDate.TabIndex = 5;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Bit.IxveNia.ImportStockOptions);
            // 
            // tbOdbc
            // 
            // 
            // 
            // 
            this.tbOdbc.Border.Class = "TextBoxBorder";
            this.tbOdbc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOdbc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Directory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbOdbc.DisabledBackColor = System.Drawing.Color.White;
            this.tbOdbc.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOdbc.FocusHighlightEnabled = true;
            this.tbOdbc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOdbc.Location = new System.Drawing.Point(105, 12);
            this.tbOdbc.Name = "tbOdbc";
            this.tbOdbc.PreventEnterBeep = true;
            this.tbOdbc.Size = new System.Drawing.Size(100, 20);
            this.tbOdbc.TabIndex = 1;
            // 
            // tbLibrary
            // 
            // 
            // 
            // 
            this.tbLibrary.Border.Class = "TextBoxBorder";
            this.tbLibrary.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLibrary.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Library", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLibrary.DisabledBackColor = System.Drawing.Color.White;
            this.tbLibrary.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLibrary.FocusHighlightEnabled = true;
            this.tbLibrary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLibrary.Location = new System.Drawing.Point(105, 47);
            this.tbLibrary.Name = "tbLibrary";
            this.tbLibrary.PreventEnterBeep = true;
            this.tbLibrary.Size = new System.Drawing.Size(100, 20);
            this.tbLibrary.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Library";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Path:";
            // 
            // superTabControl1
            // 
            this.superTabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Size = new System.Drawing.Size(549, 140);
            this.superTabControl1.TabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.TabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiStockImpParam});
            this.superTabControl1.Text = "superTabControl1";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.pGeneral);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(549, 115);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.stiStockImpParam;
            // 
            // pGeneral
            // 
            this.pGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pGeneral.Controls.Add(this.btnInventory);
            this.pGeneral.Controls.Add(this.labelX1);
            this.pGeneral.Controls.Add(this.dtLastRunDate);
            this.pGeneral.Controls.Add(this.tbOdbc);
            this.pGeneral.Controls.Add(this.tbLibrary);
            this.pGeneral.Controls.Add(this.label1);
            this.pGeneral.Controls.Add(this.label3);
            this.pGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGeneral.Location = new System.Drawing.Point(0, 0);
            this.pGeneral.Name = "pGeneral";
            this.pGeneral.Size = new System.Drawing.Size(549, 115);
            this.pGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pGeneral.Style.GradientAngle = 90;
            this.pGeneral.TabIndex = 0;
            // 
            // stiStockImpParam
            // 
            this.stiStockImpParam.AttachedControl = this.superTabControlPanel1;
            this.stiStockImpParam.GlobalItem = false;
            this.stiStockImpParam.Name = "stiStockImpParam";
            this.stiStockImpParam.Text = "Paramètres d\'importation des stocks";
            // 
            // FormImportStockOptions
            // 
            this.ClientSize = new System.Drawing.Size(549, 181);
            this.Controls.Add(this.superTabControl1);
            this.Name = "FormImportStockOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.superTabControl1, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.pGeneral.ResumeLayout(false);
            this.pGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtLastRunDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
