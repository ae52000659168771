/*
 * Fills a DevComponents CalendarModel from database tables and keeps each event appointment and
 * its ResourceEvent row linked in both directions. LoadWorkDays marks the whole week as working
 * time. LoadHolidays removes unlocked appointments tagged "API" and adds one locked "API"
 * appointment for each holiday row in the date range. LoadEventsToModelFromTable and
 * AddEventToModelAndTable build SpAppointments through CreateEvent, which calls UpdateEventRecur
 * to set the colour and recurrence from a recur code and a frequency. RemoveEventFromModelAndTable
 * undoes the link and deletes both sides.
 */
using System;
using System.Linq;
using DevComponents.Schedule.Model;
using ValvoNia.Base.Calendar;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Holidays;
using NormeLin.Plm.WorkResource.ResourceEvent;
using NormeLin.Plm.WorkResource.ScheduleDet;

namespace NormeLin.Plm.WorkResource
{
    public class ScheduleModelFactory
    {
        public static void LoadWorkDays(CalendarModel calModel, ScheduleDet_Table calDetTable)
        {
            // i runs from 1 to 7 alongside j and maps 1 to Monday through 7 to Sunday, so the days
            // are added Monday first; a direct cast from DayOfWeek would start at Sunday, which is
            // 0.
            int i = 1;
            DayOfWeek d = DayOfWeek.Monday;
            calModel.WorkDays.Clear();
            for (int j = 0; j < 7; j++)
            {
                switch (i)
                {
                    case 1:
                        d = DayOfWeek.Monday;
                        break;
                    case 2:
                        d = DayOfWeek.Tuesday;
                        break;
                    case 3:
                        d = DayOfWeek.Wednesday;
                        break;
                    case 4:
                        d = DayOfWeek.Thursday;
                        break;
                    case 5:
                        d = DayOfWeek.Friday;
                        break;
                    case 6:
                        d = DayOfWeek.Saturday;
                        break;
                    case 7:
                        d = DayOfWeek.Sunday;
                        break;
                }
                // Every day gets the same span, from 00:00 to 23:59, so no hour of the week is
                // outside working time.
                var w = new WorkDay(d, new WorkTime(0, 0), new WorkTime(23, 59));
                calModel.WorkDays.Add(w);
                i += 1;
            }
        }

        /// <summary>
        /// A negative cpyDefaultCalendar, the default, turns off the fallback to the company's
        /// holidays.
        /// </summary>
        public static void LoadHolidays(CalendarModel calModel, int calId, DateTime startDate, DateTime endDate, int cpyDefaultCalendar = -1)
        {
            DateTime dStart;
            DateTime dEnd;
            int startYear = 0, endYear = 0;
            calModel.BeginUpdate();
            // Walks backwards so that RemoveAt does not shift entries not yet visited.
            // Appointments this method adds are Locked, so they survive this pass and are caught
            // by the duplicate check below instead.
            for (var i = calModel.Appointments.Count - 1; i >= 0; i--)
            {
                if (!calModel.Appointments[i].Locked && (calModel.Appointments[i].Tag != null && calModel.Appointments[i].Tag.ToString() == "API"))
                {
                    calModel.Appointments.RemoveAt(i);
                }
            }

            // Holidays come from the calendar calId first, and from the company calendar only when
            // calId yields no rows.
            var bh = Holidays_Factory.GetByScdIdBetweenDates(calId, startDate, endDate);
            /*
                * For the customer entreprise: use the calendar defined for the enterprise (if calendar not found)
                */
            if (bh.Count() == 0 && cpyDefaultCalendar >= 0)
            {
                bh = Holidays_Factory.GetByCpyIdBetweenDates(cpyDefaultCalendar, startDate, endDate);
            }
            foreach (Holidays_Row row in bh)
            {
                var tt = row.HLD_NAM.ToString();
                // Rows with HLD_NAT 1 and HLD_TYP 0 or 1 recur every year, so their year is taken
                // from the requested range rather than from HLD_YEAR.
                if (row.HLD_NAT.ToInt32(0) == 1 && row.HLD_TYP.ToInt32(0) < 2)
                {
                    var tempDate = startDate.Date;
                    startYear = tempDate.Year;
                    tempDate = endDate.Date;
                    endYear = tempDate.Year;

                    if (row.HLD_TYP.ToInt32(0) == 0)
                    {
                        // Tries startYear first and falls back to endYear if the date is outside
                        // the range. For example, with the range 2023-12-01 to 2024-01-31 and
                        // month 1, day 1, 2023-01-01 is too early, so 2024-01-01 is used. If
                        // neither year fits, the endYear date is kept anyway. A month and day that
                        // do not exist in that year make the DateTime constructor throw.
                        dStart = new DateTime(startYear, row.HLD_MON.ToInt32(0), row.HLD_DAY.ToInt32(0));
                        if (startDate > dStart || dStart > endDate)
                        {
                            dStart = new DateTime(endYear, row.HLD_MON.ToInt32(0), row.HLD_DAY.ToInt32(0));
                        }
                    }
                    else
                    {
                        // HLD_OFS is passed as the offset from Easter, and the same retry with
                        // endYear applies.
                        dStart = Easter.EasterRelativeHoliday(startYear,
                            row.HLD_OFS.ToInt32(0));
                        if (startDate > dStart || dStart > endDate)
                        {
                            dStart = Easter.EasterRelativeHoliday(endYear, row.HLD_OFS.ToInt32(0));
                        }
                    }

                    // Yearly holidays always span one day, ending at midnight of the next day.
                    dEnd = dStart.AddDays(1);
                }
                else
                {
                    // All other rows use their stored year, month and day.
                    dStart = new DateTime(row.HLD_YEAR.ToInt32(0),
                        row.HLD_MON.ToInt32(0),
                        row.HLD_DAY.ToInt32(0));

                    if (row.HLD_NAT.ToInt32(0) != 1)
                    {
                        // When HLD_NAT is not 1, HLD_OFS holds extra days. For example, a start on
                        // the 10th with HLD_OFS 2 ends at midnight on the 13th, covering the 10th,
                        // 11th and 12th.
                        dEnd = dStart.AddDays(row.HLD_OFS.ToInt32(0) + 1);
                    }
                    else
                    {
                        // Rows with HLD_NAT 1 and HLD_TYP of 2 or more get a single day.
                        dEnd = dStart.AddDays(1);
                    }
                }

                // A holiday that an earlier load already put in the model is not added again.
                if (calModel.Appointments.Any(a => a.Tag != null && a.Tag.ToString() == "API" && a.Id == row.HLD_ID.ToInt32(0) && a.StartTime == dStart))
                    continue;

                var hApt = new Appointment();

                hApt.Subject = tt;
                hApt.StartTime = dStart;
                hApt.EndTime = dEnd;

                // HLD_NAT 1 rows are shown in orange and all others in yellow.
                if (row.HLD_NAT.ToInt32(0) != 1)
                {
                    hApt.CategoryColor = Appointment.CategoryYellow;
                }
                else
                {
                    hApt.CategoryColor = Appointment.CategoryOrange;
                }

                // Id holds the holiday id, and together with the start time it forms the key the
                // duplicate check compares.
                hApt.Id = (row.HLD_ID.ToInt32(0));
                // Locked and the "API" tag together mark the appointment as a loaded holiday for
                // later calls of this method.
                hApt.Locked = true;

                hApt.Tag = "API";

                calModel.Appointments.Add(hApt);
            }
            calModel.EndUpdate();
        }

        /// <summary>
        /// With clear set, only untagged SpAppointments are removed first, so holidays and other
        /// tagged appointments stay. Without it, rows already loaded are added again.
        /// </summary>
        public static void LoadEventsToModelFromTable(CalendarModel calModel, ResourceEvent_Table eventTable, bool clear = false)
        {
            SpAppointment appt = null;
            if (clear)
            {//loop backwards because the collection changes below
                for (var i = calModel.Appointments.Count - 1; i >= 0; i--)
                {
                    if (calModel.Appointments[i].Tag == null)
                    {//a SpAppointment is an appointment created from an event(evtId) - it can have no tag if the calendar was not created with appointment in the designer
                        if (calModel.Appointments[i] is SpAppointment)
                        {
                            calModel.Appointments.RemoveAt(i);
                        }
                    }
                }
            }

            for (var i = 0; i < eventTable.Count; i++)
            {
                ResourceEvent_Row row = eventTable[i];
                // Each row's start and end pass through Convert.ToDateTime, and its recur code and
                // frequency go to CreateEvent.
                appt = CreateEvent(row.REV_NAM.ToString(), Convert.ToDateTime(row.REV_DTE_DEB), Convert.ToDateTime(row.REV_DTE_FIN), row.REV_REC.ToInt32(0), row.REV_FRQ.ToInt32(0));
                appt.DataRow = row;
                // The appointment and the row point at each other, and
                // RemoveEventFromModelAndTable depends on this two-way link.
                row.CalendarEvent = appt;
                calModel.Appointments.Add(appt);
            }
        }

        public static SpAppointment AddEventToModelAndTable(CalendarModel calModel, ResourceEvent_Table eventTable, string evtName, int rscId, DateTime startTime, DateTime endTime, int recur = (int)RecurType.NONE, int frq = 1)
        {//frq used to know how many days between repeat event
            // A recurring event with a zero or negative frequency is given a frequency of 1 before
            // the appointment is built. The stored row receives the same value.
            if (recur > 0)
            {
                if (frq <= 0) { frq = 1; }
            }

            SpAppointment appt = CreateEvent(evtName, startTime, endTime, recur, frq);

            calModel.Appointments.Add(appt);
            // With no table, the appointment is added only to the model and has no DataRow.
            if (eventTable != null)
            {
                var row = new ResourceEvent_Row(eventTable.GetTable());
                row.REV_NAM = evtName;
                row.REV_REC = recur;
                row.REV_FRQ = frq;
                row.REV_DTE_DEB = startTime;
                row.REV_DTE_FIN = endTime;
                // The all-day flag is read from the appointment CreateEvent built, rather than
                // from the arguments.
                row.REV_BOO_CPLT = appt.IsMultiDayOrAllDayEvent;
                row.RSC_ID = rscId;
                row.CalendarEvent = appt;
                eventTable.NewRow(row);
                // The link back from the appointment is set only after the row has been added
                // through NewRow.
                appt.DataRow = row;
            }
            return appt;
        }

        public static SpAppointment CreateEvent(string evtName, DateTime startTime, DateTime endTime, int recur, int frq)
        {
            SpAppointment calendarEvent = new SpAppointment
            {
                Subject = evtName,
                StartTime = startTime,
                EndTime = endTime,
                CategoryColor = Appointment.CategoryRed
            };
            // Red is only the default: UpdateEventRecur changes it to purple for any daily, weekly
            // or monthly code.
            UpdateEventRecur(calendarEvent, recur, frq, startTime);
            return calendarEvent;
        }

        /// <summary>
        /// An existing Recurrence object is reused and only its fields are overwritten. A rec value
        /// matching no case leaves the event unchanged.
        /// </summary>
        public static void UpdateEventRecur(SpAppointment calendarEvent, int rec, int frq, DateTime dteDeb)
        {
            switch ((RecurType)rec)
            {
                case RecurType.NONE:
                    calendarEvent.CategoryColor = Appointment.CategoryRed;
                    calendarEvent.Recurrence = null;

                    break;
                case RecurType.DAILY:
                    if (calendarEvent.Recurrence == null) { calendarEvent.Recurrence = new AppointmentRecurrence(); }
                    calendarEvent.CategoryColor = Appointment.CategoryPurple;
                    calendarEvent.Recurrence.RecurrenceType = eRecurrencePatternType.Daily;
                    // The recurrence starts frq days after dteDeb; for example, a start of 1 March
                    // with frq 3 gives 4 March.
                    calendarEvent.Recurrence.RecurrenceStartDate = dteDeb.AddDays(frq);

                    if (calendarEvent.IsMultiDayOrAllDayEvent)
                    {
                        // Multi-day or all-day events use an interval one smaller than frq, so frq
                        // 3 becomes 2 and frq 1 becomes 0.
                        calendarEvent.Recurrence.Daily.RepeatInterval = frq - 1;
                    }
                    else
                    {
                        calendarEvent.Recurrence.Daily.RepeatInterval = frq;
                    }
                    break;
                case RecurType.WEEKLY:
                    if (calendarEvent.Recurrence == null) { calendarEvent.Recurrence = new AppointmentRecurrence(); }
                    calendarEvent.CategoryColor = Appointment.CategoryPurple;
                    calendarEvent.Recurrence.RecurrenceType = eRecurrencePatternType.Weekly;
                    // The weekly pattern repeats only on the weekday of dteDeb.
                    switch (dteDeb.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Sunday;
                            break;
                        case DayOfWeek.Monday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Monday;
                            break;
                        case DayOfWeek.Tuesday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Tuesday;
                            break;
                        case DayOfWeek.Wednesday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Wednesday;
                            break;
                        case DayOfWeek.Thursday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Thursday;
                            break;
                        case DayOfWeek.Friday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Friday;
                            break;
                        case DayOfWeek.Saturday:
                            calendarEvent.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Saturday;
                            break;
                    }
                    calendarEvent.Recurrence.Weekly.RepeatInterval = frq;
                    // The first repeat falls frq weeks later; for example, a Monday 4 March start
                    // with frq 2 gives 18 March.
                    calendarEvent.Recurrence.RecurrenceStartDate = dteDeb.AddDays(7 * frq);
                    break;
                case RecurType.MONTHLY:
                    if (calendarEvent.Recurrence == null) { calendarEvent.Recurrence = new AppointmentRecurrence(); }
                    calendarEvent.CategoryColor = Appointment.CategoryPurple;
                    calendarEvent.Recurrence.RecurrenceType = eRecurrencePatternType.Monthly;

                    calendarEvent.Recurrence.Monthly.RepeatInterval = frq;
                    // Repeats on dteDeb's day of the month every frq months, with the recurrence
                    // starting on the day after dteDeb.
                    calendarEvent.Recurrence.Monthly.RepeatOnDayOfMonth = dteDeb.Day;

                    calendarEvent.Recurrence.RecurrenceStartDate = dteDeb.AddDays(1);
                    break;
            }
        }

        /// <summary>
        /// The event must have a DataRow, because it is dereferenced at once. Both sides of the
        /// link are cleared before the row is removed from the table and the appointment from the
        /// model.
        /// </summary>
        public static void RemoveEventFromModelAndTable(CalendarModel calModel, ResourceEvent_Table eventTable, SpAppointment calendarEvent)
        {
            var dataRow = calendarEvent.DataRow;
            dataRow.CalendarEvent = null;
            calendarEvent.DataRow = null;
            eventTable.Remove(dataRow);
            calModel.BeginUpdate();
            calModel.Appointments.Remove(calendarEvent);
            calModel.EndUpdate();
        }
    }
}
