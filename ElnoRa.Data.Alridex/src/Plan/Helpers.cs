/*
 * Builds timeline settings for planning views from a view kind, a selected date and a period
 * count. GetTimeLineInterval maps the view kind to a page start and finish, and the Gantt overload
 * of UpdateControlTimeLinePage repeats the same mapping inline. Both updaters apply the range to
 * their control only when it differs from the current one, calling the optional changing callback
 * before the change and the changed callback after it. GetScale and the two text-format helpers
 * build the header rows shown above a Gantt chart for the same view kinds.
 * GetContiniousCalendarModel produces a model in which every day is fully worked.
 */
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Controls.Primitives;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan
{
    public class Helpers
    {      
        /// <summary>
        /// Throws ArgumentNullException when the view is null, then switches off every time
        /// indicator on it. Thickness is set to 2 and then to 1, so each indicator passes through a
        /// different value before ending at 1, whatever it held before.
        /// </summary>
        public static void DisposeCalendarView(DevComponents.DotNetBar.Schedule.CalendarView calendarView)
        {
            if (calendarView == null) throw new ArgumentNullException();
            foreach (TimeIndicator indicator in calendarView.TimeIndicators)
            {
                indicator.Enabled = false;
                indicator.Thickness = 2;
                indicator.Thickness = 1;
            }
        }

        /// <summary>
        /// Create continious calendar model
        /// </summary>
        /// <returns></returns>
        public static CalendarModel GetContiniousCalendarModel()
        {
            var calendarModel = new CalendarModel();

            // The model's default work days are cleared first, so the seven days added below are
            // the only entries and none is listed twice.
            calendarModel.WorkDays.Clear();
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Monday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Tuesday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Wednesday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Thursday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Friday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Saturday));
            calendarModel.WorkDays.Add(new WorkDay(DayOfWeek.Sunday));
            // Every day runs from 00:00 to 23:59, so no part of the week is treated as
            // non-working.
            foreach(var wd in calendarModel.WorkDays)
            {
                wd.WorkStartTime = new WorkTime(0, 0);
                wd.WorkEndTime = new WorkTime(23, 59);
            }
            // Appointments and owners are emptied so callers start from a model with no content.
            calendarModel.Appointments.Clear();
            calendarModel.Owners.Clear();
            return calendarModel;
        }

        /// <summary>
        /// Builds the header rows from coarsest to finest, and returns an empty collection for
        /// CalendarView.Null. Day gives months, weeks, days and hours (four rows). Week and Month
        /// give months, weeks and days, and Year gives months and weeks. A row with vertical bars
        /// draws separators down the chart at that row's unit.
        /// </summary>
        public static GanttChartViewScaleCollection GetScale(CalendarView view)
        {
            GanttChartViewScaleCollection answer = new GanttChartViewScaleCollection();
            if (view != CalendarView.Null)
            {
                //monthes
                GanttChartViewScale decadesScale = new GanttChartViewScale();
                decadesScale.TimeScale = TimeScale.Months;
                decadesScale.HeaderTextFormat = TimeScaleTextFormat.YearMonth;

                decadesScale.HeaderBorderBrush = SystemColors.ControlDarkBrush;
                // Borders go on the right and bottom edges of each header cell only, so
                // neighbouring cells share single lines.
                decadesScale.HeaderBorderThickness = new Thickness(0, 0, 1, 1);
                if (view == CalendarView.Month)
                {
                    decadesScale.AreVerticalBarsVisible = true;
                    decadesScale.VerticalBarBorderBrush = SystemColors.ControlDarkBrush;
                    // In Month view both the month and week rows draw bars. The month bar is three
                    // units thick, so month boundaries stand out against the one-unit week bars.
                    decadesScale.VerticalBarBorderThickness = new Thickness(0, 0, 3, 0);
                }
                else if (view == CalendarView.Year)
                {
                    decadesScale.AreVerticalBarsVisible = true;
                    decadesScale.VerticalBarBorderBrush = SystemColors.ControlDarkBrush;
                    decadesScale.VerticalBarBorderThickness = new Thickness(0, 0, 1, 0);
                }
                answer.Add(decadesScale);


                //weeks
                decadesScale = new GanttChartViewScale();
                decadesScale.TimeScale = TimeScale.Weeks;
                // Year view shows bare week numbers; the other views prefix the translated week
                // word.
                decadesScale.HeaderTextFormat = Helpers.GetWeekTextFormat(view != CalendarView.Year);
                decadesScale.HeaderBorderBrush = SystemColors.ControlDarkBrush;
                decadesScale.HeaderBorderThickness = new Thickness(0, 0, 1, 1);
                if (view == CalendarView.Week || view == CalendarView.Month)
                {
                    decadesScale.AreVerticalBarsVisible = true;
                    decadesScale.VerticalBarBorderBrush = SystemColors.ControlDarkBrush;
                    decadesScale.VerticalBarBorderThickness = new Thickness(0, 0, 1, 0);
                }
                answer.Add(decadesScale);

                //days
                if (view == CalendarView.Day || view == CalendarView.Week || view == CalendarView.Month)
                {
                    decadesScale = new GanttChartViewScale();
                    decadesScale.TimeScale = TimeScale.Days;
                    // Month view shows only the day number; Day and Week views use the
                    // weekday-and-day format from GetDayTextFormat.
                    if (view == CalendarView.Month)
                        decadesScale.HeaderTextFormat = TimeScaleTextFormat.Day;
                    else
                        decadesScale.HeaderTextFormat = Helpers.GetDayTextFormat();
                    decadesScale.HeaderBorderBrush = SystemColors.ControlDarkBrush;
                    decadesScale.HeaderBorderThickness = new Thickness(0, 0, 1, 1);
                    if (view == CalendarView.Day)
                    {
                        decadesScale.AreVerticalBarsVisible = true;
                        decadesScale.VerticalBarBorderBrush = SystemColors.ControlDarkBrush;
                        decadesScale.VerticalBarBorderThickness = new Thickness(0, 0, 1, 0);
                    }
                    answer.Add(decadesScale);
                }

                //hours
                if (view == CalendarView.Day)
                {
                    decadesScale = new GanttChartViewScale();
                    decadesScale.TimeScale = TimeScale.Hours;
                    decadesScale.HeaderTextFormat = TimeScaleTextFormat.Hour;
                    decadesScale.HeaderBorderBrush = SystemColors.ControlDarkBrush;
                    decadesScale.HeaderBorderThickness = new Thickness(0, 0, 1, 1);
                    answer.Add(decadesScale);
                }
            }
            return answer;

        }

        /// <summary>
        /// Labels each week cell with the number from DateTimeFunctions.GetWeekNumber. When
        /// withText is true, the translated word for "Sem" comes first with a space, so week 12
        /// shows as that word followed by " 12".
        /// </summary>
        public static TimeScaleTextFormat GetWeekTextFormat(bool withText)
        {
            if (withText)
            {
                return new TimeScaleTextFormat(new TimeScaleTextFormatProvider(delegate (DateTime dateTime)
                {
                    return string.Format("{0} {1}", Traduction.TradWord("Sem"), DateTimeFunctions.GetWeekNumber(dateTime));
                }));
            }
            else
            {
                return new TimeScaleTextFormat(new TimeScaleTextFormatProvider(delegate (DateTime dateTime)
                {
                    return string.Format("{0}", DateTimeFunctions.GetWeekNumber(dateTime));
                }));
            }
        }

        /// <summary>
        /// Formats with the current culture; under an English culture a Monday the 5th renders as
        /// "Mon 05".
        /// </summary>
        public static TimeScaleTextFormat GetDayTextFormat()
        {
            return new TimeScaleTextFormat(new TimeScaleTextFormatProvider(delegate (DateTime dateTime)
            {
                return dateTime.ToString("ddd dd");
            }));
        }

        /// <summary>
        /// Sets the hour width, moves the timeline page when its range differs from the computed
        /// one, and then sets the paging step. Hour widths are 150 for Day, 20 for Week, 5 for
        /// Month, 0.5 for Year and 3 otherwise, so a 24-hour day is 12 wide in Year view. For
        /// example, Week with period 2 starts at the week's first day and ends 14 days later.
        /// </summary>
        public static void UpdateControlTimeLinePage(IGanttChartViewBase timeLineControl, CalendarView view, DateTime selectedDate, uint period, TimeLinePageChangingEventHandler timeLinePageChanging = null, TimelinePageChangedEventHandler timeLinePageChanged = null)
        {
            double hourWidth;
            DateTime newTimeLinePageStart;
            DateTime newTimeLinePageFinish;
            TimeSpan timeSpan;
            switch(view)
            {
                case CalendarView.Day:
                    // Here period counts days: 3 gives midnight of the selected date through
                    // midnight three days later.
                    hourWidth = 150;
                    newTimeLinePageStart = selectedDate.Date;
                    timeSpan = TimeSpan.FromDays(period);
                    newTimeLinePageFinish = newTimeLinePageStart + timeSpan;
                    break;
                case CalendarView.Week:
                    hourWidth = 20;
                    newTimeLinePageStart = DateTimeFunctions.GetFirstDayOfWeek(selectedDate);
                    timeSpan = TimeSpan.FromDays(period * 7);
                    newTimeLinePageFinish = newTimeLinePageStart + timeSpan;
                    break;
                // For Month and Year the finish comes from DateTimeFunctions rather than a fixed
                // span, so month and year lengths follow the calendar. The period is cast to int
                // for those calls.
                case CalendarView.Month:
                    hourWidth = 5;
                    newTimeLinePageStart = DateTimeFunctions.GetFirstDayOfMonth(selectedDate);
                    newTimeLinePageFinish = DateTimeFunctions.GetFirstDayOfNextMonths(selectedDate, (int)period);
                    timeSpan = newTimeLinePageFinish - newTimeLinePageStart;
                    break;
                case CalendarView.Year:
                    hourWidth = 0.5;
                    newTimeLinePageStart = DateTimeFunctions.GetFirstDayOfYear(selectedDate);
                    newTimeLinePageFinish = DateTimeFunctions.GetFirstDayOfNextYears(selectedDate, (int)period);
                    timeSpan = newTimeLinePageFinish - newTimeLinePageStart;
                    break;
                // Any other view gets a one-hour page at DateTime.MinValue.
                default:
                    hourWidth = 3;
                    timeSpan = TimeSpan.FromHours(1);
                    newTimeLinePageStart = DateTime.MinValue;
                    newTimeLinePageFinish = DateTime.MinValue + timeSpan;
                    break;
            }

            // The hour width is applied even when the page range stays the same.
            timeLineControl.HourWidth = hourWidth;

            var oldTimelinePageStart = timeLineControl.TimelinePageStart;
            var oldTimelinePageFinish = timeLineControl.TimelinePageFinish;
            if ((oldTimelinePageStart != newTimeLinePageStart) || (oldTimelinePageFinish != newTimeLinePageFinish))
            {
                // The control still holds its old range at this point, so these arguments match
                // the saved old values.
                if(timeLinePageChanging != null)
                    timeLinePageChanging(timeLineControl, new TimeLinePageChangingEventArgs(timeLineControl.TimelinePageStart, timeLineControl.TimelinePageFinish, newTimeLinePageStart, newTimeLinePageFinish));
                // The empty handler is attached only while the page is reset. Removing it with a
                // new delegate instance works because delegates for the same static method compare
                // equal.
                timeLineControl.TimelinePageChanged += new TimelinePageChangedEventHandler(OnTimelinePageChanged);

                // The page is first collapsed to zero length at the new start, then given its full
                // length from start to finish in a separate step.
                timeLineControl.TimelinePageDuration = TimeSpan.Zero;
                timeLineControl.SetTimelinePage(newTimeLinePageStart, TimeSpan.Zero);
                timeLineControl.TimelinePageDuration = newTimeLinePageFinish - newTimeLinePageStart;
                timeLineControl.TimelinePageChanged -= new TimelinePageChangedEventHandler(OnTimelinePageChanged);

                // The changed callback receives the range saved before the update, not the
                // control's current values.
                if (timeLinePageChanged != null)
                    timeLinePageChanged(timeLineControl, new TimelinePageChangedEventArgs(oldTimelinePageStart, oldTimelinePageFinish, newTimeLinePageStart, newTimeLinePageFinish));
            }
            // This is skipped for Null, for which GetTimelinePageUpdateAmount would return
            // TimeSpan.MinValue.
            if (view != CalendarView.Null)
                timeLineControl.TimelinePageUpdateAmount = Helpers.GetTimelinePageUpdateAmount(view);
        }

        private static void OnTimelinePageChanged(object sender, TimelinePageChangedEventArgs e)
        {
        }

        /// <summary>
        /// Computes the same page ranges as the Gantt overload of UpdateControlTimeLinePage without
        /// touching any control, and every branch assigns both out values. firstDayOfWeek affects
        /// only Week view; when it is null, DateTimeFunctions picks the week start.
        /// </summary>
        public static void GetTimeLineInterval(CalendarView view, DateTime selectedDate, uint period,
            out DateTime timeLinePageStart, out DateTime timeLinePageFinish, DayOfWeek? firstDayOfWeek = null)
        {
            switch (view)
            {
                case CalendarView.Day:
                    timeLinePageStart = selectedDate.Date;
                    timeLinePageFinish = timeLinePageStart + TimeSpan.FromDays(period);
                    break;
                case CalendarView.Week:
                    if(!firstDayOfWeek.HasValue)
                        timeLinePageStart = DateTimeFunctions.GetFirstDayOfWeek(selectedDate);
                    else
                        timeLinePageStart = DateTimeFunctions.GetFirstDayOfWeek(selectedDate, firstDayOfWeek.Value);
                    timeLinePageFinish = timeLinePageStart + TimeSpan.FromDays(period * 7);
                    break;
                case CalendarView.Month:
                    timeLinePageStart = DateTimeFunctions.GetFirstDayOfMonth(selectedDate);
                    timeLinePageFinish = DateTimeFunctions.GetFirstDayOfNextMonths(selectedDate, (int)period);
                    break;
                case CalendarView.Year:
                    timeLinePageStart = DateTimeFunctions.GetFirstDayOfYear(selectedDate);
                    timeLinePageFinish = DateTimeFunctions.GetFirstDayOfNextYears(selectedDate, (int)period);
                    break;
                default:
                    timeLinePageStart = DateTime.MinValue;
                    timeLinePageFinish = DateTime.MinValue + TimeSpan.FromHours(1);
                    break;
            }
        }

        /// <summary>
        /// Applies the interval from GetTimeLineInterval to the calendar view's time-line start and
        /// end dates, calling the callbacks only when either date differs. Unlike the Gantt
        /// overload, it sets no hour width or paging step.
        /// </summary>
        public static void UpdateControlTimeLinePage(DevComponents.DotNetBar.Schedule.CalendarView calendarView, CalendarView view, DateTime selectedDate, uint period, TimeLinePageChangingEventHandler timeLinePageChanging = null, TimelinePageChangedEventHandler timeLinePageChanged = null, DayOfWeek? firstDayOfWeek = null)
        {
            GetTimeLineInterval(view, selectedDate, period, out DateTime newTimeLinePageStart, out DateTime newTimeLinePageFinish, firstDayOfWeek);

            var oldTimelinePageStart = calendarView.TimeLineViewStartDate;
            var oldTimelinePageFinish = calendarView.TimeLineViewEndDate;
            if ((oldTimelinePageStart != newTimeLinePageStart) || (oldTimelinePageFinish != newTimeLinePageFinish))
            {
                if(timeLinePageChanging != null) timeLinePageChanging(calendarView, new TimeLinePageChangingEventArgs(calendarView.TimeLineViewStartDate, calendarView.TimeLineViewEndDate, newTimeLinePageStart, newTimeLinePageFinish));
                calendarView.TimeLineViewStartDate = newTimeLinePageStart;
                calendarView.TimeLineViewEndDate = newTimeLinePageFinish;
                // The old range comes from the values saved before the assignments.
                if (timeLinePageChanged != null) timeLinePageChanged(calendarView, new TimelinePageChangedEventArgs(oldTimelinePageStart, oldTimelinePageFinish, 
                    newTimeLinePageStart, newTimeLinePageFinish));
            }
        }


        /// <summary>
        /// Returns the step used to page the Gantt timeline. Month and Year use fixed spans of 31
        /// and 366 days rather than calendar lengths, and any other view returns TimeSpan.MinValue.
        /// </summary>
        public static TimeSpan GetTimelinePageUpdateAmount(CalendarView view)
        {
            switch(view)
            {
                case CalendarView.Day: return TimeSpan.FromDays(1);
                case CalendarView.Week: return TimeSpan.FromDays(7);
                case CalendarView.Month: return TimeSpan.FromDays(31);
                case CalendarView.Year: return TimeSpan.FromDays(366);
                default: return TimeSpan.MinValue;
            }
        }
    }
}
