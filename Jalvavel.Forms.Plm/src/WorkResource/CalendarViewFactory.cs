/*
 * Paints weekday time ranges as day-slot backgrounds on a DotNetBar CalendarView and adjusts the
 * calendar colors of the global Office2007 renderer. ShowWorkingHours loads a schedule's detail
 * rows, darkens the shared background colors, clears every slot background, then adds one
 * available range per row, or a full-day range for each weekday when asked and no rows exist. Each
 * background carries a calendar id so RemoveAllCalendarBGSlots can drop just that calendar's
 * ranges. The color methods write into the renderer's color table, so their effect reaches
 * anything drawn with that renderer.
 */
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;

using ElnoRa;
using ValvoNia.UI;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.ScheduleDet;

using System;
using System.Linq;

namespace Jalvavel.Forms.Plm.WorkResource
{
	internal static class CalendarViewFactory
	{
		/// <summary>
		/// Takes its colors from the week view's CalendarColor, so calView.WeekView must be set;
		/// the fill uses the dynamic background color, which sets these ranges apart from available
		/// ones.
		/// </summary>
		internal static void AddUnavailRange(CalendarView calView, DayOfWeek wd, WorkTime starTime, WorkTime endTime, int calId)
		{
			NormeLin.Plm.WorkResource.SpDaySlotBackground daySlotBackground;
            CalendarWeekDayColor
            _workWeekViewColorSlot = new CalendarWeekDayColor(((BaseView)calView.WeekView).CalendarColor);
			
			daySlotBackground = new NormeLin.Plm.WorkResource.SpDaySlotBackground(wd,
			new DaySlotAppearance(starTime, endTime,
				_workWeekViewColorSlot.GetColor((int)CalendarViewColors.DynamicBackgroundBackground),
				_workWeekViewColorSlot.GetColor((int)CalendarViewColors.DynamicBackgroundHourBorder),
				_workWeekViewColorSlot.GetColor((int)CalendarViewColors.DynamicBackgroundHalfHourBorder)),
			calId);

			calView.ViewDisplayCustomizations.DaySlotBackgrounds.Add(daySlotBackground);
		}

		/// <summary>
		/// Prefers the week view's color scheme and falls back to the timeline view's; one of the
		/// two must be set, since the color object is used unconditionally below. Only the fill
		/// differs from AddUnavailRange: it uses the plain Background color, while both borders use
		/// the same dynamic border colors.
		/// </summary>
		internal static void AddAvailRange(CalendarView calView, DayOfWeek wd, WorkTime starTime, WorkTime endTime, int calId)
		{
            CalendarWeekDayColor _workWeekViewColorSlot = null;

            if (calView.WeekView != null)
            {
                _workWeekViewColorSlot = new CalendarWeekDayColor(((BaseView)calView.WeekView).CalendarColor);
            }
            else if (calView.TimeLineView != null)
            {
                _workWeekViewColorSlot = new CalendarWeekDayColor(((BaseView)calView.TimeLineView).CalendarColor);
            }


            var daySlotBackground = new NormeLin.Plm.WorkResource.SpDaySlotBackground(wd,
			
			new DaySlotAppearance(starTime, endTime,
				_workWeekViewColorSlot.GetColor((int)CalendarViewColors.Background),
				_workWeekViewColorSlot.GetColor((int)CalendarViewColors.DynamicBackgroundHourBorder),
				_workWeekViewColorSlot.GetColor((int)CalendarViewColors.DynamicBackgroundHalfHourBorder)),
			calId);

			calView.ViewDisplayCustomizations.DaySlotBackgrounds.Add(daySlotBackground);
		}
		/// <summary>
		/// Recolors every slot background whatever its CalId, including ranges added as available;
		/// each entry must be an SpDaySlotBackground, since the cast result is used directly.
		/// </summary>
		internal static void ChangeAllCalendarUnavailRangesColor(CalendarView calView, eCalendarColor newCol)
		{
			var cal = new CalendarWeekDayColor(newCol);
			for (int i = calView.ViewDisplayCustomizations.DaySlotBackgrounds.Count - 1; i >= 0; i--)
			{
                var sp = calView.ViewDisplayCustomizations.DaySlotBackgrounds[i] as SpDaySlotBackground;
                sp.Appearance.BackColor = cal.GetColor((int)CalendarViewColors.DynamicBackgroundBackground);
                sp.Appearance.HourBorderColor = cal.GetColor((int)CalendarViewColors.DynamicBackgroundHourBorder);
                sp.Appearance.HalfHourBorderColor = cal.GetColor((int)CalendarViewColors.DynamicBackgroundHalfHourBorder);
            }
		}
		internal static void RemoveAllCalendarBGSlots(CalendarView calView, int calId)
		{
			// Walks from the end so that RemoveAt only shifts entries already visited; removing
			// index 3 moves index 4 down to 3, which the loop has passed.
			for (int i = calView.ViewDisplayCustomizations.DaySlotBackgrounds.Count - 1; i >= 0; i--)
			{
				if ((calView.ViewDisplayCustomizations.DaySlotBackgrounds[i] as SpDaySlotBackground).CalId == calId)
				{
					calView.ViewDisplayCustomizations.DaySlotBackgrounds.RemoveAt(i);
				}
			}
		}
		internal static void RemoveAllBGSlots(CalendarView calView)
		{
			for (int i = calView.ViewDisplayCustomizations.DaySlotBackgrounds.Count - 1; i >= 0; i--)
			{
				// Empties the collection from the end; with zero entries the loop body never runs.
				calView.ViewDisplayCustomizations.DaySlotBackgrounds.RemoveAt(i);
			}
		}

		/// <summary>
		/// Rewrites the first color of the renderer's Background and WorkingTime entries from a
		/// freshly built color table: invert crosses the two over, false restores each to its own.
		/// Does nothing if the renderer is not an Office2007Renderer.
		/// </summary>
		internal static void SwapBackgroudColors(bool invert)
		{
			Office2007Renderer rend = GlobalManager.Renderer as Office2007Renderer;
			if (rend != null)
			{
				Office2007ColorTable colors = ValvoNia.UI.Variables.GetNewColorTable();

				ColorDef workspace, today;

				workspace = rend.ColorTable.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background];
				today = rend.ColorTable.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime];

				if (invert)
				{
					today.Colors[0] = colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background].Colors[0];
					workspace.Colors[0] = colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime].Colors[0];
				}
				else
				{
					workspace.Colors[0] = colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background].Colors[0];
					today.Colors[0] = colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime].Colors[0];
				}

			}

		}

		/// <summary>
		/// Both branches start from a fresh color table, so repeated calls do not compound:
		/// working-time luminosity 0.8 always becomes 0.6 (times 0.75) and background 0.8 becomes
		/// 0.88 (times 1.10). revert copies both fresh colors back unchanged.
		/// </summary>
		internal static void DarkenBackgroudColor(bool revert = false)
		{
			Office2007Renderer rend = GlobalManager.Renderer as Office2007Renderer;
			if (rend != null)
			{
				Office2007ColorTable colors = ValvoNia.UI.Variables.GetNewColorTable();

				ColorDef today, workspace;

                ValvoNia.Base.Tools.HSLColor officialBackground;

                if (revert)
				{
					today = rend.ColorTable.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime];
					workspace = rend.ColorTable.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background];

					today.Colors[0] = colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime].Colors[0];
					workspace.Colors[0] = colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background].Colors[0];
				}
				else
				{
					today = rend.ColorTable.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime];
					workspace = rend.ColorTable.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background];

					officialBackground = new ValvoNia.Base.Tools.HSLColor(colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.WorkingTime].Colors[0]);


					officialBackground.Luminosity = officialBackground.Luminosity * 0.75;
					today.Colors[0] = (System.Drawing.Color)officialBackground;

					var reverseBkg = new ValvoNia.Base.Tools.HSLColor(colors.CalendarView.WeekDayViewColors[(int)CalendarViewColors.Background].Colors[0]);
					reverseBkg.Luminosity = reverseBkg.Luminosity * 1.10;

					workspace.Colors[0] = (System.Drawing.Color)reverseBkg;
				}
			}
		}

		/// <summary>
		/// Shows the working hours in the CalendarView given as parameter
		/// </summary>
		public static void ShowWorkingHours(CalendarView cView, int scdId, bool forceAllAvailableIfNull = false)
		{
			var wkDaysList = ScheduleDet_Factory.GetBySCD_ID(scdId);
			var timeSec = new ScheduleDet_ViewModel(wkDaysList);

			// Darkens the shared renderer colors on every call, before any range is drawn.
			CalendarViewFactory.DarkenBackgroudColor();

			// Clears all backgrounds, including those of other calendar ids, so the view shows
			// only this schedule.
			CalendarViewFactory.RemoveAllBGSlots(cView);

			// The full-day fallback applies only when the schedule has no rows and the flag is
			// set; with no rows and the flag off, the view is left with no ranges at all.
			if (timeSec.ScheduleDetItemList.Count() == 0 && forceAllAvailableIfNull == true)
			{
				// 0:00 to 23:59 covers the whole day, and Enum.GetValues yields all seven
				// DayOfWeek values, giving seven ranges tagged with scdId.
				WorkTime startTimeFrom = new WorkTime(0, 0);
				WorkTime endTimeTO = new WorkTime(23, 59);
				foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
				{
					AddAvailRange(cView, dayOfWeek, startTimeFrom, endTimeTO, scdId);

				}
			}
			else
			{
				// Each row gives one range; a day with several rows gets several backgrounds.
				foreach (var item in timeSec.ScheduleDetItemList)
				{
					AddAvailRange(cView, item.DayOfWeek, item.StartWorkTime, item.EndWorkTime, scdId);
				}
			}

		}

	}
}
