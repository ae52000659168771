using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Garvevan.Sap.OdPImport
{
    partial class FormAdditionalOptions
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal ValvoNia.UI.SpDateTimeInput dtiImportStartDate;
        internal DevComponents.DotNetBar.PanelEx pnlDateRange;
        internal DevComponents.DotNetBar.LabelX lblStartDate;
        internal DevComponents.DotNetBar.PanelEx pnlProject;
        internal SPTextBox tbProject;
        internal DevComponents.DotNetBar.LabelX lblProject;
        internal ElnoRa.ErrorProvider errorProviderForm;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dtiImportStartDate = new ValvoNia.UI.SpDateTimeInput();
            this.lblStartDate = new DevComponents.DotNetBar.LabelX();
            this.pnlDateRange = new DevComponents.DotNetBar.PanelEx();
            this.pnlProject = new DevComponents.DotNetBar.PanelEx();
            this.tbProject = new ElnoRa.SPTextBox();
            this.lblProject = new DevComponents.DotNetBar.LabelX();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiImportStartDate)).BeginInit();
            this.pnlDateRange.SuspendLayout();
            this.pnlProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            //
            // stateBar
            //
            this.stateBar.Location = new System.Drawing.Point(0, 112);
            this.stateBar.Size = new System.Drawing.Size(313, 42);
            //
            // pnlPrincipal
            //
            this.pnlPrincipal.Controls.Add(this.pnlProject);
            this.pnlPrincipal.Controls.Add(this.pnlDateRange);
            this.pnlPrincipal.Size = new System.Drawing.Size(313, 112);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            //
            // dtiImportStartDate
            //
            this.dtiImportStartDate.BackgroundStyle.Class = "TextBoxBorder";
            this.dtiImportStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiImportStartDate.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiImportStartDate.ButtonDropDown.Visible = true;
            this.dtiImportStartDate.IsPopupCalendarOpen = false;
            this.dtiImportStartDate.Location = new System.Drawing.Point(78, 16);
            this.dtiImportStartDate.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiImportStartDate.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiImportStartDate.MonthCalendar.ClearButtonVisible = true;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiImportStartDate.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiImportStartDate.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.dtiImportStartDate.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dtiImportStartDate.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiImportStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiImportStartDate.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiImportStartDate.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiImportStartDate.MonthCalendar.TodayButtonVisible = true;
            this.dtiImportStartDate.Name = "dtiImportStartDate";
            this.dtiImportStartDate.Size = new System.Drawing.Size(181, 20);
            this.dtiImportStartDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dtiImportStartDate.TabIndex = 1;
            //
            // pnlDateRange
            //
            this.pnlDateRange.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDateRange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDateRange.Controls.Add(this.dtiImportStartDate);
            this.pnlDateRange.Controls.Add(this.lblStartDate);
            this.pnlDateRange.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDateRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDateRange.Location = new System.Drawing.Point(0, 0);
            this.pnlDateRange.Name = "pnlDateRange";
            this.pnlDateRange.Size = new System.Drawing.Size(313, 56);
            this.pnlDateRange.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDateRange.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDateRange.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlDateRange.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDateRange.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDateRange.Style.GradientAngle = 90;
            this.pnlDateRange.TabIndex = 0;
            //
            // lblStartDate
            //
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStartDate.Location = new System.Drawing.Point(17, 19);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(32, 15);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Date :";
            //
            // pnlProject
            //
            this.pnlProject.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlProject.Controls.Add(this.tbProject);
            this.pnlProject.Controls.Add(this.lblProject);
            this.pnlProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProject.Location = new System.Drawing.Point(0, 56);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new System.Drawing.Size(313, 56);
            this.pnlProject.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProject.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProject.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlProject.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProject.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProject.Style.GradientAngle = 90;
            this.pnlProject.TabIndex = 1;
            //
            // tbProject
            //
            this.tbProject.Border.Class = "TextBoxBorder";
            this.tbProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProject.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbProject.Location = new System.Drawing.Point(74, 19);
            this.tbProject.MaxLength = 10;
            this.tbProject.Name = "tbProject";
            this.tbProject.PreventEnterBeep = true;
            this.tbProject.Size = new System.Drawing.Size(181, 20);
            this.tbProject.TabIndex = 1;
            //
            // lblProject
            //
            this.lblProject.AutoSize = true;
            this.lblProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProject.Location = new System.Drawing.Point(17, 22);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(34, 15);
            this.lblProject.TabIndex = 0;
            this.lblProject.Text = "Projet :";
            //
            // errorProviderForm
            //
            this.errorProviderForm.ContainerControl = this;
            //
            // FormAdditionalOptions
            //
            this.ClientSize = new System.Drawing.Size(313, 154);
            this.Name = "FormAdditionalOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiImportStartDate)).EndInit();
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
            this.pnlProject.ResumeLayout(false);
            this.pnlProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
