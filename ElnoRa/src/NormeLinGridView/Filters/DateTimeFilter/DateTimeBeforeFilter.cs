/*
 * Implements a grid column filter that keeps rows whose column value falls before a chosen day.
 * BuildEditors creates a date picker inside a ControlContainerItem and hands both to the base
 * class. Every picker change that differs from Date is copied into that field and announced
 * through OnFilterChanged. The two filter strings are built from Date trimmed to midnight.
 * SerializedFilterValue reads and writes the picker, so it yields null and ignores input until
 * BuildEditors has run.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ValvoNia.UI;

namespace ElnoRa.NormeLinGridView.Filters.DateTimeFilter
{
	public class DateTimeBeforeFilter : BaseFilter
	{
		public override string Name
		{
			get
			{
				return String.Format("Before");
			}
		}

		public override string StringFilter
		{
			get
			{
				// The readable form keeps the day only, in invariant yyyy-MM-dd form, whatever
				// time the picker holds.
				var tmpDateString =
					String.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0:yyyy-MM-dd}", Date.Date);
				return string.Format("{0} lesser than '{1}'", DataPropertyName, tmpDateString);
			}
		}

		public override string SqlStringFilter
		{
			// The test is against midnight of the chosen day, so that whole day is excluded: a row
			// at 09:00 on it fails, while 23:59 the day before passes. The date is formatted with
			// the current culture, unlike the readable form.
			get { return string.Format("{0} < '{1}'", DataPropertyName, Date.Date); }
		}

		/// <summary>
		/// Holds the construction moment until the ValueChanged handler replaces it, and both
		/// filter strings are built from it.
		/// </summary>
		private DateTime Date = DateTime.Now;

		private SpDateTimeInput _SpDateTimeInput;

		public DateTimeBeforeFilter(DataGridViewColumn column) : base(column)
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
			// Assigned before ValueChanged is hooked, so creating the editor does not announce a
			// filter change.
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
			// The container lets the picker be hosted as a DotNetBar item. Editor takes the
			// container, and ControlEditor the picker.
			_cci.Control = _SpDateTimeInput;

			Editor = _cci;

			ControlEditor = _SpDateTimeInput;
		}
		private void _SpDateTimeInput_ValueChanged(object sender, EventArgs e)
		{
			var temp = sender as DevComponents.Editors.DateTimeAdv.DateTimeInput;
			// Time of day counts here, so a change within the same day raises OnFilterChanged
			// although the filter strings stay the same. An identical value raises nothing.
			if (DateTime.Compare(temp.Value, Date) != 0)
			{
				Date = temp.Value;
				OnFilterChanged();
			}
		}
		private void _SpDateTimeInput_Click(object sender, EventArgs e)
		{
			var temp = sender as Control;
			// Clicking moves keyboard focus to the picker, so keys such as the drop-down shortcut
			// set above go to it.
			if (temp != null) temp.Focus();
		}
		public override string SerializedFilterValue
		{
			get
			{
				if (_SpDateTimeInput != null)
				{
					// The "datetime:" prefix marks the value. The invariant general pattern has no
					// fractional seconds, so milliseconds are lost when the value is read back.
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
						// Text with or without the prefix is accepted, since only a leading
						// ordinal match is stripped.
						var tempValue = value.StartsWith("datetime:", StringComparison.Ordinal)
							? value.Substring("datetime:".Length)
							: value;
						// Parsed with the same invariant format the getter writes, so the getter's
						// output round-trips to the second.
						if (DateTime.TryParse(tempValue, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None,
							out tempReturn))
						{
							_SpDateTimeInput.Value = tempReturn;
						}
						else
						{
							_SpDateTimeInput.Value = DateTime.Now;
						}
					}
					else
					{
						// A null value, like unparsable text above, resets the picker to now.
						_SpDateTimeInput.Value = DateTime.Now;
					}
				}
			}
		}
	}
}
