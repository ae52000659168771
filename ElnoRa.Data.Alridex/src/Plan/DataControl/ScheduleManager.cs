/*
 * Works out, for each resource, the working time intervals left on a given day. The constructor
 * loads resource, schedule-detail, company-schedule, holiday and event tables, either for one
 * resource type, one resource id or the whole current company. LoadResource then builds a main
 * schedule and one ResourceSchedule per resource, each with a calendar of that resource's events.
 * Day lookups flow from GetResourceDayInterval to GetApplicableScheduleTimeIntervalFor, which
 * checks the holiday rows and otherwise stamps the weekday's hour ranges onto the date. Any events
 * on that day are then cut out with Substract. Results are cached per schedule id, and the shared
 * DataViews are re-filtered on every query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevComponents.Schedule.Model;
using DlhSoft.Windows.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Calendar;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ScheduleDet;
using NormeLin.Plm.WorkResource.ScheduleHoliday;
using NormeLin.Plm.WorkResource.ResourceEvent;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
	/// <summary>
	/// Owns the loaded tables, their views and two caches keyed by schedule id; the schedules it
	/// creates call back into it for day intervals.
	/// </summary>
	public class ScheduleManager : IDisposable
	{
		#region DayOfWeekInterval

		/// <summary>
		/// One working range within a weekday, held as bare hour and minute so it can be stamped
		/// onto any date of that weekday.
		/// </summary>
		private class DayOfWeekInterval
		{
			private HourMinute start;
			private HourMinute end;

			public HourMinute Start { get { return start; } }
			public HourMinute End { get { return end; } }

			public DayOfWeekInterval(HourMinute start, HourMinute end)
			{
				this.start=start; this.end=end;
			}
		}

		/// <summary>
		/// Holds the ranges read for one schedule and weekday.
		/// </summary>
		private class DayOfWeekIntervalSet : HashSet<DayOfWeekInterval>
		{
		}

		/// <summary>
		/// Only negative values are rejected here; an hour above 23 or a minute above 59 passes and
		/// makes the DateTime constructor throw later in GetPersonalizedTimeInterval.
		/// </summary>
		private class HourMinute
		{
			private int hour;
			private int minute;

			public int Hour { get { return hour; } }
			public int Minute { get { return minute; } }

			public HourMinute(int hour, int minute)
			{
				if (hour<0) throw new ArgumentOutOfRangeException(global::cx.dmd(17233));
				if (minute<0) throw new ArgumentOutOfRangeException(global::cx.dmd(17238));
				this.hour=hour; this.minute=minute;
			}
		}

		#endregion

		#region Public properties

		private ResourceType? rscType;
		// We use the resource type to determine the schedule for a resource: company-generic, resource type generic, actual resource.
		public ResourceSchedule this[int rscId]
		{
			// Returns null for an id that was skipped or never loaded, so callers must check for
			// null.
			get { return resourceSchedules.ContainsKey(rscId)?resourceSchedules[rscId]:null; }
		}

		private Resource_Table resources = null;
		private ScheduleDet_Table scheduleDets = null;
		private DataTable companySchedules;
		private DataTable holidays;
		private DataTable events;
		private DataView scheduleDetView;
		private DataView companyScheduleView;
		private DataView holidayView;
		private DataView eventView;
		/// <summary>
		/// Keyed by resource id; LoadResource keeps the first schedule for an id and ignores later
		/// duplicates.
		/// </summary>
		private Dictionary<int, ResourceSchedule> resourceSchedules;
		private MainSchedule mainSchedule;
		public MainSchedule MainSchedule { get { return mainSchedule; } }

		#endregion

		/// <summary>
		/// Per schedule id, the finished intervals for each date; a null entry marks a holiday, so
		/// that date is not looked up again.
		/// </summary>
		private SortedDictionary<int, SortedDictionary<DlhSoft.Windows.Data.Date, TimeIntervalCollection>> dayIntervals = new SortedDictionary<int, SortedDictionary<DlhSoft.Windows.Data.Date, TimeIntervalCollection>>();
		/// <summary>
		/// Per schedule id, the ranges read for each weekday, reused for every date that falls on
		/// that weekday.
		/// </summary>
		private SortedDictionary<int, SortedDictionary<DayOfWeek, DayOfWeekIntervalSet>> weekIntervals = new SortedDictionary<int, SortedDictionary<DayOfWeek, DayOfWeekIntervalSet>>();

		/// <summary>
		/// A resource type takes precedence over rscId; with no type, an id of zero or less loads
		/// every resource of the current company.
		/// </summary>
		public ScheduleManager(ResourceType? resourceType = null, int rscId = -1)
		{
			resourceSchedules = new Dictionary<int, ResourceSchedule>();
			if (resourceType != null)
			{
				rscType = resourceType;
				resources = Resource_Factory.GetByCpyIdAndType(CurrentCompany.ID, resourceType.Value);
				scheduleDets = ScheduleDet_Factory.GetByCpyIdAndRscTyp(CurrentCompany.ID, resourceType.Value);
				companySchedules = ResourceCompanySchedule_Factory.GetDataTableByCpyIdAndRscTyp(ValvoNia.Base.CurrentCompany.ID, resourceType.Value);
			}
			else if (rscId <= 0)
			{
				resources = Resource_Factory.GetByCpyId(CurrentCompany.ID);
				scheduleDets = ScheduleDet_Factory.GetByCpyId(CurrentCompany.ID);
				companySchedules = ResourceCompanySchedule_Factory.GetDataTableByCpyId(CurrentCompany.ID);
			}
			else
			{
				resources = Resource_Factory.GetById(rscId);
				scheduleDets = ScheduleDet_Factory.GetByCpyIdAndRscId(CurrentCompany.ID, rscId);
				companySchedules = ResourceCompanySchedule_Factory.GetDataTableByCpyIdAndRscId(ValvoNia.Base.CurrentCompany.ID, rscId);
			}

			// Holidays and events are always loaded for the whole company; the rows are narrowed
			// later by view filters.
			holidays = ScheduleHoliday_Factory.GetHolidaysForScheduleByCpyId(CurrentCompany.ID);
			events = NormeLin.Plm.WorkResource.ResourceEvent.ResourceEvent_Factory.GetDataTableByCpyId(CurrentCompany.ID);

			// These views are shared by all lookups, and each lookup overwrites RowFilter, so a
			// view's rows hold only until the next filter is set.
			scheduleDetView = new DataView(scheduleDets.GetTable());
			companyScheduleView = new DataView(companySchedules);
			holidayView = new DataView(holidays);
			eventView = new DataView(events);

			LoadResource();
		}

		private void LoadResource()
		{
			// The main schedule takes its id from the first filtered detail row, or -1 when no row
			// matches.
			scheduleDetView.RowFilter = global::cx.dmd(17724);
			if (scheduleDetView.Count > 0)
			{
				int scdId = scheduleDetView[0][global::cx.dmd(17691)].ToInt32(-1);
				mainSchedule = new MainSchedule(this, scdId);
			}
			else mainSchedule = new MainSchedule(this, -1);

			// Clearing first means a repeated call rebuilds the dictionary rather than adding to
			// it.
			resourceSchedules.Clear();
			foreach (Resource_Row r in resources)
			{
				companyScheduleView.RowFilter = string.Format(global::cx.dmd(17680), r.RSC_ID);
				// Resources with no company-schedule row get no ResourceSchedule, so the indexer
				// returns null for them.
				if (companyScheduleView.Count <= 0) continue;
				int scdId = companyScheduleView[0][global::cx.dmd(17691)].ToInt32(-1);

				CalendarModel calendar = new CalendarModel();
				eventView.RowFilter = string.Format(global::cx.dmd(17775), r.RSC_ID);
				foreach (DataRowView drv in eventView)
				{
					DevComponents.Schedule.Model.Appointment appointment = ScheduleModelFactory.CreateEvent(drv[global::cx.dmd(17778)].ToString(), drv[global::cx.dmd(17937)].ToDateTime(true), drv[global::cx.dmd(18020)].ToDateTime(true), drv[global::cx.dmd(16766)].ToInt32(0), drv[global::cx.dmd(16705)].ToInt32(0));
					calendar.Appointments.Add(appointment);
				}

				ResourceSchedule rscSchedule = new ResourceSchedule(this, r, scdId, calendar);
				if (!resourceSchedules.ContainsKey(rscSchedule.RscId)) resourceSchedules.Add(rscSchedule.RscId, rscSchedule);
			}
		}

		// Determines the work personalized schedule for a specific day of week in 24-hour format
		private TimeIntervalCollection GetPersonalizedTimeInterval(int scdId, DlhSoft.Windows.Data.Date day)
		{
			// The weekday ranges are cached once per schedule and weekday; the date is applied
			// fresh on each call, so every call returns a new collection.
			DateTime d = day.ToDateTime();
			DayOfWeek dayOfWeek = d.DayOfWeek;
			SortedDictionary<DayOfWeek, DayOfWeekIntervalSet> e;
			DayOfWeekIntervalSet intervals;
			if (weekIntervals.ContainsKey(scdId)) e = weekIntervals[scdId];
			else
			{
				e = new SortedDictionary<DayOfWeek, DayOfWeekIntervalSet>();
				weekIntervals.Add(scdId, e);
			}

			// On a cache miss, the detail view is filtered for this schedule and weekday, and
			// every matching row becomes one range.
			intervals = null;
			if (e.ContainsKey(dayOfWeek)) intervals = e[dayOfWeek];
			else
			{
				intervals = new DayOfWeekIntervalSet();
				scheduleDetView.RowFilter = string.Format(global::cx.dmd(17029), scdId, (int)dayOfWeek);
				foreach (DataRowView drv in scheduleDetView)
				{
					HourMinute start = new HourMinute(drv[global::cx.dmd(17098)].ToInt32(0), drv[global::cx.dmd(16940)].ToInt32(0));
					HourMinute end = new HourMinute(drv[global::cx.dmd(16955)].ToInt32(0), drv[global::cx.dmd(16950)].ToInt32(0));
					DayOfWeekInterval dayOfWeekInterval = new DayOfWeekInterval(start, end);
					intervals.Add(dayOfWeekInterval);
				}
				e.Add(dayOfWeek, intervals);
			}

			// For example, a Monday row of 8:00 to 12:00 asked for any Monday date gives one
			// interval from 8:00 to 12:00 on that date.
			var timeInterval = new TimeIntervalCollection();
			foreach (DayOfWeekInterval dayOfWeekInterval in intervals)
			{
				DateTime start = new DateTime(d.Year, d.Month, d.Day, dayOfWeekInterval.Start.Hour, dayOfWeekInterval.Start.Minute, 0);
				DateTime end = new DateTime(d.Year, d.Month, d.Day, dayOfWeekInterval.End.Hour, dayOfWeekInterval.End.Minute, 0);
				timeInterval.Add(new TimeInterval(start, end));
			}

			return timeInterval;
		}

		/// <summary>
		/// Only rows whose fixed flag converts to 1 are checked; the first match returns true, and
		/// with no match the day is a working day.
		/// </summary>
		private bool IsHoliday(int scdId, DlhSoft.Windows.Data.Date day)
		{
			holidayView.RowFilter = string.Format(global::cx.dmd(16970), scdId);
			foreach (DataRowView drv in holidayView)
			{
				int fixedDt = drv[global::cx.dmd(17314)].ToInt32(-1);
				// The kind code picks the rule: 0 is a month and day repeated every year, 1 is an
				// offset from Easter in the day's year, 2 is a span starting on a full date, and
				// any other code throws.
				if (fixedDt == 1)
				{
					int hd = drv[global::cx.dmd(17283)].ToInt32(-1);
					if (hd == 0)
					{
						// A missing month or day converts to -1, and then the DateTime constructor
						// throws.
						DateTime date = new DateTime(day.Year, drv[global::cx.dmd(17307)].ToInt32(-1), drv[global::cx.dmd(17299)].ToInt32(-1));

						if (date.Date == day.ToDateTime().Date) return true;
					}
					else if (hd == 1)
					{
						DateTime easter = Easter.EasterRelativeHoliday(day.Year, drv[global::cx.dmd(17387)].ToInt32(0));
						if (easter.Date == day.ToDateTime().Date) return true;
					}
					else if (hd == 2)
					{
						// The span is inclusive at both ends: a start date with a count of 2
						// covers the start day and the next two days.
						DateTime fromDate = new DateTime(drv[global::cx.dmd(17379)].ToInt32(-1), drv[global::cx.dmd(17307)].ToInt32(-1), drv[global::cx.dmd(17299)].ToInt32(-1));
						if (day.ToDateTime().Date >= fromDate)
						{
							DateTime toDate = fromDate.AddDays(drv[global::cx.dmd(17387)].ToInt32(0));
							if (day.ToDateTime().Date <= toDate) return true;
						}
					}
					else throw new InvalidOperationException();
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null on a holiday, otherwise the day's intervals, and stores either result so
		/// repeated lookups of the same date skip the holiday and weekday work.
		/// </summary>
		private TimeIntervalCollection GetApplicableScheduleTimeIntervalFor(int scdId, DlhSoft.Windows.Data.Date day)
		{
			SortedDictionary<DlhSoft.Windows.Data.Date, TimeIntervalCollection> e;
			if (dayIntervals.ContainsKey(scdId)) e = dayIntervals[scdId];
			else
			{
				e = new SortedDictionary<DlhSoft.Windows.Data.Date, TimeIntervalCollection>();
				dayIntervals.Add(scdId, e);
			}

			if (e.ContainsKey(day)) return e[day];

			TimeIntervalCollection timeInterval = null;
			if (!IsHoliday(scdId, day))
			{
				timeInterval = GetPersonalizedTimeInterval(scdId, day);
			}

			// The collection stored here is the same object that is returned, so callers that
			// change it would change the cache.
			e.Add(day, timeInterval);
			return timeInterval;
		}

		internal TimeIntervalCollection GetResourceDayInterval(int rscId, int scdId, DlhSoft.Windows.Data.Date day, CalendarModel calendarModel)
		{
			return GetResourceDayInterval(rscId, scdId, day, calendarModel, true);
		}

		/// <summary>
		/// With no calendar passed, the resource's own calendar is used when the resource is
		/// loaded; events are subtracted only when includeEvents is true.
		/// </summary>
		internal TimeIntervalCollection GetResourceDayInterval(int rscId, int scdId, DlhSoft.Windows.Data.Date day, CalendarModel calendarModel, bool includeEvents = true)
		{
			var timeInterval = GetApplicableScheduleTimeIntervalFor(scdId, day);
			if (timeInterval != null && timeInterval.Count > 0)
			{
				if (calendarModel == null)
				{
					ResourceSchedule rscSchedule = this[rscId];
					if (rscSchedule != null) calendarModel = rscSchedule.CalendarModel;
				}
				if (calendarModel != null && includeEvents)
				{
					// Each Substract call builds a new collection, so cutting out events leaves
					// the cached day collection unchanged.
					foreach (DevComponents.Schedule.Model.Appointment ev in calendarModel.GetDay(day.ToDateTime().Date).Appointments)
					{
						var tiEvent = new TimeInterval(ev.StartTime, ev.EndTime);
						timeInterval = Substract(timeInterval, tiEvent);
					}
				}
			}
			return timeInterval;
		}

		internal TimeIntervalCollection GetMainDayInterval(int scdId,  DlhSoft.Windows.Data.Date day)
		{
			return GetApplicableScheduleTimeIntervalFor(scdId, day);
		}

		#region IDisposable Members

		/// <summary>
		/// Drops the references to tables, views, schedules and caches; using the manager after
		/// this leads to null dereferences.
		/// </summary>
		public void Dispose()
		{
			resources = null;
			scheduleDets = null;
			companySchedules = null;
			holidays = null;
			scheduleDetView = null;
			companyScheduleView = null;
			holidayView = null;
			eventView = null;
			resourceSchedules = null;
			mainSchedule = null;
			dayIntervals = null;
			weekIntervals = null;
		}

		#endregion

		/// <summary>
		/// Cuts one event out of every interval and gathers what is left, so a fully covered
		/// interval drops out entirely.
		/// </summary>
		public static TimeIntervalCollection Substract(TimeIntervalCollection timeInterval, TimeInterval tiEvent)
		{
			var t = new TimeIntervalCollection();
			foreach (var ti in timeInterval)
			{
				// The pieces are added from last to first, so a split interval contributes its
				// later piece before its earlier one.
				var f = Substract(ti, tiEvent);
				if (f != null)
					for (int index = f.Count - 1; index >= 0; index--)
					{
						var l = f[index];
						t.Add(l);
					}
			}

			return t;
		}

		/// <summary>
		/// Returns zero, one or two intervals, depending on how the event overlaps the interval.
		/// </summary>
		public static TimeIntervalCollection Substract(TimeInterval timeInterval, TimeInterval tiEvent)
		{
			TimeInterval c = null;
			var t = new TimeIntervalCollection();

			// An event that only touches an edge, such as one ending exactly at the interval's
			// start, counts as no overlap.
			if (tiEvent.Finish <= timeInterval.Start || tiEvent.Start >= timeInterval.Finish)
			{
				t.Add(timeInterval);
				return t;
			}

			if (tiEvent.Start <= timeInterval.Start && tiEvent.Finish >= timeInterval.Finish) return t;

			// For example, an interval of 8:00 to 12:00 minus an event of 9:00 to 10:00 gives 8:00
			// to 9:00 and 10:00 to 12:00.
			if (tiEvent.Start > timeInterval.Start && tiEvent.Finish < timeInterval.Finish) // split
			{
				var b = new TimeInterval(timeInterval.Start, tiEvent.Start);
				t.Add(b);
				c = new TimeInterval(tiEvent.Finish, timeInterval.Finish);
				t.Add(c);
				return t;
			}

			// For example, an event of 7:00 to 9:00 against 8:00 to 12:00 leaves 9:00 to 12:00.
			if (tiEvent.Start <= timeInterval.Start && tiEvent.Finish < timeInterval.Finish) // start
			{
				var d = new TimeInterval(tiEvent.Finish, timeInterval.Finish);
				t.Add(d);
				return t;
			}

			// For example, an event of 11:00 to 13:00 against 8:00 to 12:00 leaves 8:00 to 11:00.
			if (tiEvent.Start > timeInterval.Start && tiEvent.Finish >= timeInterval.Finish) // end
			{
				var c2 = new TimeInterval(timeInterval.Start, tiEvent.Start);
				t.Add(c2);
				return t;
			}

			throw new InvalidOperationException();
		}
	}
}
