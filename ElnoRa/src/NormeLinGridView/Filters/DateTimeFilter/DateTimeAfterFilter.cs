/*
 * Implements a grid column filter that keeps rows whose column value falls after a chosen day.
 * BuildEditors builds a date picker, wraps it in a ControlContainerItem and gives both to the base
 * class. The picker's ValueChanged handler copies its value into Date and raises OnFilterChanged.
 * StringFilter and SqlStringFilter read Date cut to midnight. SerializedFilterValue works on the
 * picker directly, so it returns null and ignores writes until BuildEditors has run.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ValvoNia.UI;

namespace ElnoRa.NormeLinGridView.Filters.DateTimeFilter
{
	public class DateTimeAfterFilter : BaseFilter
	{
		public override string Name
		{
			get
			{
				return String.Format("After");
			}
		}

		public override string StringFilter
		{
			get
			{
				// Only the day goes into the readable text, in invariant yyyy-MM-dd form, so a
				// value picked at 14:30 shows as that day alone.
				var tmpDateString =
					String.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0:yyyy-MM-dd}", Date.Date);
				return string.Format("{0} greater than '{1}'", DataPropertyName, tmpDateString);
			}
		}

		public override string SqlStringFilter
		{
			// Date.Date is midnight of the chosen day, and the test is strict. A row stamped
			// exactly at that midnight is dropped, while 00:01 the same day passes, so a column
			// holding bare days starts at the next day. The date is formatted with the current
			// culture, unlike StringFilter.
			get { return string.Format("{0} > '{1}'", DataPropertyName, Date.Date); }
		}

		/// <summary>
		/// Set when the filter is constructed and afterwards changed only by the ValueChanged
		/// handler. Both filter strings use this value.
		/// </summary>
		private DateTime Date = DateTime.Now;

		private SpDateTimeInput _SpDateTimeInput;

		public DateTimeAfterFilter(DataGridViewColumn column) : base(column)
		{
		}

		protected override void BuildEditors()
		{
			//
			// dateTimeInput
			//
			ControlContainerItem _cci;
			_SpDateTimeInput = new SpDateTimeInput();
			_SpDateTimeInput.BackgroundStyle.Class = "";
			_SpDateTimeInput.BackgroundStyle.CornerType = eCornerType.Square;
			_SpDateTimeInput.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
			_SpDateTimeInput.MonthCalendar.BackgroundStyle.Class = "";
			_SpDateTimeInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			_SpDateTimeInput.MonthCalendar.ClearButtonVisible = true;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart =
				eColorSchemePart.BarBackground2;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart =
				eColorSchemePart.BarBackground;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.Class = "";
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart =
				eColorSchemePart.BarDockedBorder;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			_SpDateTimeInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			_SpDateTimeInput.MonthCalendar.DisplayMonth = new DateTime(2011, 1, 1, 0, 0, 0, 0);
			_SpDateTimeInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
			_SpDateTimeInput.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
			_SpDateTimeInput.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
			_SpDateTimeInput.MonthCalendar.MarkedDates = new DateTime[0];
			_SpDateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart =
				eColorSchemePart.PanelBackground2;
			_SpDateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			_SpDateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart =
				eColorSchemePart.PanelBackground;
			_SpDateTimeInput.MonthCalendar.NavigationBackgroundStyle.Class = "";
			_SpDateTimeInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			_SpDateTimeInput.MonthCalendar.TodayButtonVisible = true;
			_SpDateTimeInput.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
			_SpDateTimeInput.Location = new System.Drawing.Point(306, 317);
			_SpDateTimeInput.Name = "dateTimeInput1";
			_SpDateTimeInput.Size = new System.Drawing.Size(180, 21);
			_SpDateTimeInput.Style = eDotNetBarStyle.StyleManagerControlled;
			_SpDateTimeInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			_SpDateTimeInput.ButtonDropDown.Visible = true;
			// The start value is assigned before the handler below is attached, so building the
			// editor raises no OnFilterChanged.
			_SpDateTimeInput.Value = DateTime.Now;
			_SpDateTimeInput.ValueChanged += _SpDateTimeInput_ValueChanged;
			_SpDateTimeInput.Click += _SpDateTimeInput_Click;

			//
			// controlContainerItem1
			//
			_cci = new ControlContainerItem();
			_cci.AllowItemResize = false;
			_cci.MenuVisibility = eMenuVisibility.VisibleAlways;
			_cci.Name = "controlContainerItem1";
			_cci.Size = new System.Drawing.Size(180, 20);

			// Editor receives the container and ControlEditor receives the picker itself.
			_cci.Control = _SpDateTimeInput;

			Editor = _cci;

			ControlEditor = _SpDateTimeInput;
		}

		private void _SpDateTimeInput_ValueChanged(object sender, EventArgs e)
		{
			var temp = sender as DevComponents.Editors.DateTimeAdv.DateTimeInput;
			// The comparison includes the time of day. Moving from 09:00 to 10:00 on one day still
			// raises OnFilterChanged, though both filter strings stay the same.
			if (DateTime.Compare(temp.Value, Date) != 0)
			{
				Date = temp.Value;
				OnFilterChanged();
			}
		}
		private void _SpDateTimeInput_Click(object sender, EventArgs e)
		{
			var temp = sender as Control;
			if (temp != null) temp.Focus();
		}
		public override string SerializedFilterValue
		{
			get
			{
				if (_SpDateTimeInput != null)
				{
					// Uses the invariant general pattern, which keeps seconds but not
					// milliseconds, so a round trip through the setter drops any milliseconds.
					return
						string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "datetime:{0}",
							_SpDateTimeInput.Value);
				}
				return null;
			}
			set
			{
				if (_SpDateTimeInput != null)
				{
					if (value != null)
					{
						DateTime tempReturn;
						// The prefix is optional, and bare text is parsed the same way.
						var tmpValue = value.StartsWith("datetime:", StringComparison.Ordinal)
							? value.Substring("datetime:".Length)
							: value;
						// Parsing uses the same invariant format the getter writes, so its output
						// restores the picker to the same second.
						if (DateTime.TryParse(tmpValue, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None,
							out tempReturn))
						{
							_SpDateTimeInput.Value = tempReturn;
						}
						else
						{
							// Unparsable text, like a null value below, resets the picker to the
							// current moment instead of keeping the earlier choice.
							_SpDateTimeInput.Value = DateTime.Now;
						}
					}
					else
					{
						_SpDateTimeInput.Value = DateTime.Now;
					}
				}
			}
		}
	}
}
