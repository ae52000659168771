using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Schedule.Model;
using ElnoRa.Data.Alridex.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Ship
{
    public partial class CalendarShpPlanning
    {
        private IContainer components = null;
        internal DevComponents.DotNetBar.Schedule.CalendarView calendarView1;
        internal DevComponents.DotNetBar.ContextMenuBar cmbCalendar;
        internal DevComponents.DotNetBar.ButtonItem biCarriage;
        internal DevComponents.DotNetBar.ButtonItem biShipment;
        internal DevComponents.DotNetBar.ButtonItem biPackage;
        internal DevComponents.DotNetBar.ButtonItem biCalendar;
        internal DevComponents.DotNetBar.ContextMenuBar cmbItems;
        internal DevComponents.DotNetBar.ButtonItem biItems;
        internal DevComponents.DotNetBar.ButtonItem biEdit;
        internal DevComponents.DotNetBar.ButtonItem biComposition;

        internal ButtonItem biSup;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarShpPlanning));
            this.calendarView1 = new DevComponents.DotNetBar.Schedule.CalendarView();
            this.cmbCalendar = new DevComponents.DotNetBar.ContextMenuBar();
            this.biCalendar = new DevComponents.DotNetBar.ButtonItem();
            this.biCarriage = new DevComponents.DotNetBar.ButtonItem();
            this.biShipment = new DevComponents.DotNetBar.ButtonItem();
            this.biPackage = new DevComponents.DotNetBar.ButtonItem();
            this.cmbItems = new DevComponents.DotNetBar.ContextMenuBar();
            this.biItems = new DevComponents.DotNetBar.ButtonItem();
            this.biEdit = new DevComponents.DotNetBar.ButtonItem();
            this.biComposition = new DevComponents.DotNetBar.ButtonItem();
            this.biSup = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItems)).BeginInit();
            this.SuspendLayout();
            // 
            // calendarView1
            // 
            this.calendarView1.AllowDrop = true;
            this.calendarView1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.calendarView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.calendarView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.calendarView1.ContainerControlProcessDialogKey = true;
            this.calendarView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarView1.ForeColor = System.Drawing.Color.Black;
            this.cmbCalendar.SetContextMenuEx(this.calendarView1, this.biCalendar);
            this.calendarView1.IsMonthSideBarVisible = false;
            this.calendarView1.IsTimeRulerVisible = false;
            this.calendarView1.LabelTimeSlots = true;
            this.calendarView1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAAAA1C0FF4F";
            this.calendarView1.Location = new System.Drawing.Point(0, 0);
            this.calendarView1.Margin = new System.Windows.Forms.Padding(2);
            this.calendarView1.MultiUserTabHeight = 21;
            this.calendarView1.Name = "calendarView1";
            this.calendarView1.SelectedView = DevComponents.DotNetBar.Schedule.eCalendarView.Week;
            this.calendarView1.ShowToolTips = false;
            this.calendarView1.Size = new System.Drawing.Size(788, 438);
            this.calendarView1.TabIndex = 0;
            this.calendarView1.Text = "calendarView1";
            this.calendarView1.TimeIndicator.BorderColor = System.Drawing.Color.Empty;
            this.calendarView1.TimeIndicator.Tag = null;
            this.calendarView1.TimeSlotDuration = 30;
            this.calendarView1.WeekDayCanExtendRange = false;
            this.calendarView1.MonthMoreItemsIndicatorClick += new System.EventHandler<DevComponents.DotNetBar.Schedule.MonthMoreItemsIndicatorClickEventArgs>(this.calendarView1_MonthMoreItemsIndicatorClick);
            // 
            // cmbCalendar
            // 
            this.cmbCalendar.AntiAlias = true;
            this.cmbCalendar.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmbCalendar.IsMaximized = false;
            this.cmbCalendar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCalendar});
            this.cmbCalendar.Location = new System.Drawing.Point(137, 135);
            this.cmbCalendar.Name = "cmbCalendar";
            this.cmbCalendar.Size = new System.Drawing.Size(144, 27);
            this.cmbCalendar.Stretch = true;
            this.cmbCalendar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbCalendar.TabIndex = 1;
            this.cmbCalendar.TabStop = false;
            this.cmbCalendar.Text = "CalendarBar";
            // 
            // biCalendar
            // 
            this.biCalendar.AutoExpandOnClick = true;
            this.biCalendar.Name = "biCalendar";
            this.biCalendar.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCarriage,
            this.biShipment,
            this.biPackage});
            this.biCalendar.Text = "内容";
            // 
            // biCarriage
            // 
            this.biCarriage.Icon = ((System.Drawing.Icon)(resources.GetObject("biCarriage.Icon")));
            this.biCarriage.Name = "biCarriage";
            this.biCarriage.Text = "运输";
            // 
            // biShipment
            // 
            this.biShipment.Icon = ((System.Drawing.Icon)(resources.GetObject("biShipment.Icon")));
            this.biShipment.Name = "biShipment";
            this.biShipment.Text = "发运";
            // 
            // biPackage
            // 
            this.biPackage.Icon = ((System.Drawing.Icon)(resources.GetObject("biPackage.Icon")));
            this.biPackage.Name = "biPackage";
            this.biPackage.Text = "包装";
            // 
            // cmbItems
            // 
            this.cmbItems.AntiAlias = true;
            this.cmbItems.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmbItems.IsMaximized = false;
            this.cmbItems.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biItems});
            this.cmbItems.Location = new System.Drawing.Point(137, 229);
            this.cmbItems.Name = "cmbItems";
            this.cmbItems.Size = new System.Drawing.Size(144, 27);
            this.cmbItems.Stretch = true;
            this.cmbItems.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbItems.TabIndex = 2;
            this.cmbItems.TabStop = false;
            this.cmbItems.Text = "CalendarBar";
            // 
            // biItems
            // 
            this.biItems.AutoExpandOnClick = true;
            this.biItems.Name = "biItems";
            this.biItems.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biEdit,
            this.biComposition,
            this.biSup});
            this.biItems.Text = "选项";
            // 
            // biEdit
            // 
            this.biEdit.Name = "biEdit";
            this.biEdit.Text = "删除";
            // 
            // biComposition
            // 
            this.biComposition.Name = "biComposition";
            this.biComposition.Text = "查看零部件";

            // 
            // biSup
            // 
            this.biSup.Name = "biSup";
            this.biSup.Text = "交货供应商";
            // 
            // CalendarShpPlanning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbItems);
            this.Controls.Add(this.cmbCalendar);
            this.Controls.Add(this.calendarView1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CalendarShpPlanning";
            this.Size = new System.Drawing.Size(788, 438);
            ((System.ComponentModel.ISupportInitialize)(this.cmbCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
