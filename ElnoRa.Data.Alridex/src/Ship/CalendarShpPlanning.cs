/*
 * Lays out shipment-planning items in a DevComponents calendar by giving each carriage, shipment
 * and package a made-up start time, so that items of each type, sorted by their text, stack into
 * 10-minute rows. RefreshAndSortCalendar picks the layout. It can stack items per real date across
 * the visible range. Or, in the day view after SetVirtualDate, it can fill a fixed seven-column
 * grid that begins at currentDate. Items outside the range get DateTime.MinValue as their start
 * time. One info icon and tooltip per weekday is hidden on every view change and shown again only
 * by the header-render handler.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Schedule.Model;
using ElnoRa.Data.Alridex.Properties;
using ElnoRa.ZoneControl;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using ZalneBex.Enums;
using ZalneBex.Plm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core = ValvoNia;

namespace ElnoRa.Data.Alridex.Ship
{
    public partial class CalendarShpPlanning : UserControl
    {

        #region 字段

        DpiManager dpiManager = DpiManager.GetDefault();
        private ZoneControl.ZoneControlManager zoneManager;
        private SuperTooltip superTooltip;
        private CalendarModel calendarModel;
        /// <summary>
        /// Holds one icon zone and its tooltip info for each DayOfWeek; the constructor fills all
        /// seven keys, so lookups by any weekday succeed.
        /// </summary>
        Dictionary<DayOfWeek, Tuple<ElnoRa.ZoneControl.ZoneControl, SuperTooltipInfo>> dicDays = new Dictionary<DayOfWeek, Tuple<ElnoRa.ZoneControl.ZoneControl, SuperTooltipInfo>>();
        /// <summary>
        /// Holds 120 consecutive 10-minute slots built in the constructor, read through
        /// GetInterval.
        /// </summary>
        private Tuple<Time, Time>[] intervals;
        /// <summary>
        /// Holds the date that the day-view layout matches against. Until SetVirtualDate is called,
        /// only items whose DisplayDate equals DateTime.MinValue are placed.
        /// </summary>
        private DateTime virtualDate = DateTime.MinValue;

        #endregion 字段

        #region 静态方法

        //日历视图绑定日期
        private static readonly DateTime currentDate = new DateTime(2000, 1, 1);

        #endregion 静态方法

        #region 构造方法

        public CalendarShpPlanning()
        {
            InitializeComponent();

            superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            zoneManager = new ZoneControl.ZoneControlManager(calendarView1);

            // Each weekday gets its own icon zone, whose Provider carries the tooltip, so a caller
            // can fill a day's tooltip through GetWeekDayToolTipInfo.
            foreach (DayOfWeek item in System.Enum.GetValues(typeof(DayOfWeek)))
            {
                var zoneControl = new ZoneControl.IconZone(zoneManager);
                zoneControl.Icon = Resources.InfoIcon;

                var toolTpInfo = new SuperTooltipInfo();
                superTooltip.SetSuperTooltip(zoneControl.Provider, toolTpInfo);

                zoneManager.ZoneControleCollection.Add(zoneControl);
                dicDays.Add(item, new Tuple<ZoneControl.ZoneControl, SuperTooltipInfo>(zoneControl, toolTpInfo));
            }

            var endH = 4;
            calendarModel = new CalendarModel();
            // Saturday and Sunday are added here so that the indexers below can set hours for all
            // seven days.
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Saturday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Sunday));

            // Every day runs from 00:00 to endH (04:00). With ShowOnlyWorkDayHours, the view
            // therefore shows 24 ten-minute rows per day.
            var sH = 0;
            calendarModel.WorkDays[DayOfWeek.Monday].WorkStartTime = new WorkTime(sH, 0);
            calendarModel.WorkDays[DayOfWeek.Thursday].WorkStartTime = new WorkTime(sH, 0);
            calendarModel.WorkDays[DayOfWeek.Wednesday].WorkStartTime = new WorkTime(sH, 0);
            calendarModel.WorkDays[DayOfWeek.Tuesday].WorkStartTime = new WorkTime(sH, 0);
            calendarModel.WorkDays[DayOfWeek.Friday].WorkStartTime = new WorkTime(sH, 0);
            calendarModel.WorkDays[DayOfWeek.Saturday].WorkStartTime = new WorkTime(sH, 0);
            calendarModel.WorkDays[DayOfWeek.Sunday].WorkStartTime = new WorkTime(sH, 0);

            calendarModel.WorkDays[DayOfWeek.Tuesday].WorkEndTime = new WorkTime(endH, 0);
            calendarModel.WorkDays[DayOfWeek.Friday].WorkEndTime = new WorkTime(endH, 0);
            calendarModel.WorkDays[DayOfWeek.Monday].WorkEndTime = new WorkTime(endH, 0);
            calendarModel.WorkDays[DayOfWeek.Thursday].WorkEndTime = new WorkTime(endH, 0);
            calendarModel.WorkDays[DayOfWeek.Wednesday].WorkEndTime = new WorkTime(endH, 0);
            calendarModel.WorkDays[DayOfWeek.Saturday].WorkEndTime = new WorkTime(endH, 0);
            calendarModel.WorkDays[DayOfWeek.Sunday].WorkEndTime = new WorkTime(endH, 0);

            calendarView1.CalendarModel = calendarModel;
            biPackage.Visible = Core.Base.Param.PackageManagement;

            intervals = new Tuple<Time, Time>[120];
            var minutes = 10;
            calendarView1.TimeSlotDuration = minutes;
            calendarView1.MinimumTimeSlotHeight = 70;//1.10版本bug设置小于 60高时不显示横线
            calendarView1.ShowOnlyWorkDayHours = true;

            // Slot i spans i*10 to i*10+10 minutes, so index 5 is 0:50–1:00 and index 119 is
            // 19:50–20:00. Each entry's end Time is the same object as the next entry's start, so
            // changing its Hour or Minute changes both.
            var currTime = new Time() { Hour = sH, Minute = 0 };
            var nextTime = currTime.AddMinutes(minutes);
            for (int i = 0;i < intervals.Length;++i)
            {
                intervals[i] = new Tuple<Time, Time>(currTime, nextTime);
                currTime = nextTime;
                nextTime = currTime.AddMinutes(minutes);
            }

            calendarView1.TimeLineShowPeriodHeader = false;

            calendarView1.PostRenderWeekDayHeader += CalendarView1_PostRenderWeekDayHeader;
            calendarView1.SelectedViewChanged += CalendarView1_SelectedViewChanged;
        }
        /// <summary>
        /// Hides all seven weekday icons; CalendarView1_PostRenderWeekDayHeader decides again which
        /// ones to show when headers are drawn.
        /// </summary>
        private void CalendarView1_SelectedViewChanged(object sender, SelectedViewEventArgs e)
        {
            foreach (DayOfWeek item in System.Enum.GetValues(typeof(DayOfWeek)))
            {
                dicDays[item].Item1.Visible = false;
            }
        }

        #endregion 构造方法

        #region 属性

        /// <summary>
        /// Throws IndexOutOfRangeException for an index outside 0–119.
        /// </summary>
        public (Time, Time) GetInterval(int index)
        {
            return (intervals[index].Item1, intervals[index].Item2);
        }

        #endregion 属性

        #region 方法
        /// <summary>
        /// Setting non-blank BodyText on the returned info makes that weekday's icon visible at the
        /// next day-view header render.
        /// </summary>
        public SuperTooltipInfo GetWeekDayToolTipInfo(DayOfWeek day)
        {
            return dicDays[day].Item2;
        }

        /// <summary>
        /// Uses the month-view range by default and the week-view range in the day view. endDate is
        /// one day past the last shown day and is excluded from the per-day loop.
        /// </summary>
        public void RefreshAndSortCalendar()
        {
            var startDate = calendarView1.MonthViewStartDate.Date;
            var endDate = calendarView1.MonthViewEndDate.Date.AddDays(1);

            if (calendarView1.SelectedView == eCalendarView.Day)
            {
                startDate = calendarView1.WeekViewStartDate.Date;
                endDate = calendarView1.WeekViewEndDate.Date.AddDays(1);
            }

            //显示选择内容
            foreach (var item in calendarView1.CustomItems)
            {
                var customCalendarItem = (CalendarShpPlanItem)item;
                // This skips hiding only in the virtual day view, where
                // RefreshAndSortCalendarViewDay hides items itself. An item whose DisplayDate
                // equals endDate still passes the check. The cast throws if a custom item is not a
                // CalendarShpPlanItem.
                if (calendarView1.SelectedView != eCalendarView.Day || startDate != currentDate)
                {
                    if (customCalendarItem.DisplayDate < startDate || customCalendarItem.DisplayDate > endDate)
                    {
                        customCalendarItem.StartTime = DateTime.MinValue;
                    }
                }
            }
            // The virtual layout is chosen because SetVirtualDate put the week-view start at
            // currentDate.
            if (calendarView1.SelectedView == eCalendarView.Day && startDate == currentDate)
            {
                RefreshAndSortCalendarViewDay();
                return;
            }

            while (startDate != endDate)
            {
                RefreshAndSortCalendar(startDate);
                startDate = startDate.AddDays(1);
            }
        }

        /// <summary>
        /// Fills a grid of seven day columns, one per day from currentDate, and 10-minute rows.
        /// rowCount picks the column and count picks the row. After the seventh item in a row, both
        /// move on to the next row. The counters are shared, so shipments continue in the grid
        /// after carriages and packages after shipments. For example, with 9 carriages, carriages
        /// 1–7 fill row 0. Carriages 8 and 9 take columns 0 and 1 of row 1, and the first shipment
        /// takes column 2.
        /// </summary>
        public void RefreshAndSortCalendarViewDay()
        {
            var interval = 10;
            //10分钟间隔
            var offl = (interval / 100d) * 5d;

            var count = 0;
            var rowCount = 0;
            DateTime date = currentDate;

            //车厢按车厢名称排序，值排在前面
            foreach (var item in calendarView1.CustomItems.Where(c => ((CalendarShpPlanItem)c).ItemType == CalendarShpPlanItemType.Carriage).OrderBy(c => c.Text))
            {
                //没车厢
                if (((CalendarShpPlanItem)item).DisplayDate != virtualDate)
                {
                    item.StartTime = DateTime.MinValue;
                    continue;
                }
                // Rows past count 23 start at 04:00 or later, beyond the work hours the view
                // shows.
                item.StartTime = date.AddMinutes(interval * count).AddDays(rowCount).AddMinutes(offl);
                rowCount++;

                if (rowCount <= 6)
                    continue;

                rowCount = 0;
                count++;
            }
            //发运
            foreach (var item in calendarView1.CustomItems.Where(c => ((CalendarShpPlanItem)c).ItemType == CalendarShpPlanItemType.Shipment).OrderBy(c => c.Text))
            {

                //没发运日期
                if (((CalendarShpPlanItem)item).DisplayDate != virtualDate)
                {
                    item.StartTime = DateTime.MinValue;
                    continue;
                }
                item.StartTime = date.AddMinutes(interval * count).AddDays(rowCount).AddMinutes(offl);
                rowCount++;

                if (rowCount <= 6)
                    continue;

                rowCount = 0;
                count++;
            }

            //包装
            foreach (var item in calendarView1.CustomItems.Where(c => ((CalendarShpPlanItem)c).ItemType == CalendarShpPlanItemType.Package).OrderBy(c => c.Text))
            {
                //没发运日期
                if (((CalendarShpPlanItem)item).DisplayDate != virtualDate)
                {
                    item.StartTime = DateTime.MinValue;
                    continue;
                }
                item.StartTime = date.AddMinutes(interval * count).AddDays(rowCount).AddMinutes(offl);
                rowCount++;

                if (rowCount <= 6)
                    continue;

                rowCount = 0;
                count++;
            }
            calendarView1.Refresh();
        }
        /// <summary>
        /// Stacks one day's items from midnight in 10-minute steps: carriages first, then
        /// shipments, then packages, each group sorted by Text, with count shared across all three.
        /// Two carriages and one shipment start at 00:00:30, 00:10:30 and 00:20:30. Only items
        /// whose DisplayDate equals the date at midnight are moved. Items with a time of day never
        /// match, and items on other dates keep their start time.
        /// </summary>
        public void RefreshAndSortCalendar(DateTime date)
        {
            var interval = 10;
            //10分钟间隔
            var offl = (interval / 100d) * 5d;

            date = date.Date;

            var count = 0;
            //车厢按车厢名称排序，值排在前面
            foreach (var item in calendarView1.CustomItems.Where(c => ((CalendarShpPlanItem)c).ItemType == CalendarShpPlanItemType.Carriage)
                                                                  .OrderBy(c => c.Text))
            {
                //没车厢
                if (((CalendarShpPlanItem)item).DisplayDate != date)
                {
                    continue;
                }
                item.StartTime = date.AddMinutes(interval * count).AddMinutes(offl);
                count++;
            }

            //发运按发运名称排序，值排在后面
            foreach (var item in calendarView1.CustomItems.Where(c => ((CalendarShpPlanItem)c).ItemType == CalendarShpPlanItemType.Shipment)
                                             .OrderBy(c => c.Text))
            {
                //没发运日期
                if (((CalendarShpPlanItem)item).DisplayDate != date)
                {
                    continue;
                }
                item.StartTime = date.AddMinutes(interval * count).AddMinutes(offl);
                count++;
            }

            //包装
            foreach (var item in calendarView1.CustomItems.Where(c => ((CalendarShpPlanItem)c).ItemType == CalendarShpPlanItemType.Package)
                                            .OrderBy(c => c.Text))
            {
                //没发运日期
                if (((CalendarShpPlanItem)item).DisplayDate != date)
                {
                    continue;
                }
                item.StartTime = date.AddMinutes(interval * count).AddMinutes(offl);
                count++;
            }
            // This runs once per day when called from RefreshAndSortCalendar, so the view
            // refreshes once for every day in the range.
            calendarView1.Refresh();
        }
        /// <summary>
        /// Clicking the more-items indicator switches the calendar to the day view.
        /// </summary>
        private void calendarView1_MonthMoreItemsIndicatorClick(object sender, MonthMoreItemsIndicatorClickEventArgs e)
        {
            e.SelectView = eCalendarView.Day;
        }

        /// <summary>
        /// Places a 16×16 icon, scaled for DPI, at the right end of the header, 3 scaled pixels
        /// from the edge and centred vertically. A 24-pixel-high header puts it 4 pixels below the
        /// top. Zones are keyed by weekday, so columns sharing a weekday share one icon.
        /// </summary>
        private void CalendarView1_PostRenderWeekDayHeader(object sender, PostRenderWeekDayHeaderEventArgs e)
        {
            var date = e.View.DayColumns[e.ColumnIndex].Date.Date;
            var day = date.DayOfWeek;
            var bounds = e.Bounds;
            var size = dpiManager.Get(new Size(16, 16));
            var left = bounds.Right - size.Width - dpiManager.GetX(3);
            var top = bounds.Top + (int)(bounds.Height / 2f - size.Height / 2f);
            dicDays[day].Item1.Bound = new Rectangle(new Point(left, top), size);
            // The icon shows only in the day view and only when that weekday's tooltip has
            // non-blank body text.
            dicDays[day].Item1.Visible = calendarView1.SelectedView == eCalendarView.Day && !string.IsNullOrWhiteSpace(dicDays[day].Item2.BodyText);

        }

        /// <summary>
        /// Fixes the week range to the seven days from currentDate, which RefreshAndSortCalendar
        /// checks to choose the virtual day layout. The view itself is not switched here.
        /// </summary>
        internal void SetVirtualDate(DateTime date)
        {
            virtualDate = date;

            calendarView1.WeekViewStartDate = currentDate;
            calendarView1.WeekViewEndDate = currentDate.AddDays(6);
        }

        #endregion 方法

        #region 内部类

        public class Time
        {
            public int Hour { get; set; }
            public int Minute { get; set; }
            /// <summary>
            /// Adds minutes through a total minute count. Hours do not wrap, so 23:50 plus 10 gives
            /// Hour 24, Minute 0.
            /// </summary>
            public Time AddMinutes(int min)
            {
                var h = (Hour * 60 + Minute + min) / 60;
                var m = (Hour * 60 + Minute + min) % 60;
                return new Time { Hour = h, Minute = m };
            }
        }

        #endregion 内部类
    }
}
