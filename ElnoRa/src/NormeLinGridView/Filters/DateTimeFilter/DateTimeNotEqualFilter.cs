/*
 * Excludes every row whose date column falls on one chosen calendar day. BuildEditors builds a
 * date picker whose ValueChanged event feeds ManageValueChanged, which stores the picked value in
 * mDateValue and raises OnFilterChanged. StringFilter and SqlStringFilter both turn that day into
 * the half-open range from its midnight to the next midnight, and keep only rows outside it.
 * SerializedFilterValue reads and writes the picker's value as invariant-culture text, so it
 * returns null and ignores assignments until BuildEditors has created the picker.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView;
using DevComponents.DotNetBar;

namespace ElnoRa.NormeLinGridView.Filters.DateTimeFilter
{
  public class DateTimeNotEqualFilter : BaseFilter
  {
    /// <summary>
    /// Stays null until BuildEditors runs; SerializedFilterValue checks for that.
    /// </summary>
    private ValvoNia.UI.SpDateTimeInput mDateTimeEditor;

    #region constructor
            public DateTimeNotEqualFilter(DataGridViewColumn column) : base(column)
            {
            }
            #endregion

    #region public properties
            public override string Name
            {
                get { return "N'est pas égal"; }
            }
            #endregion

    #region public methods

            public override string StringFilter
            {
                get
                {
                    // For a picked value at 14:30 on day D, the bounds are D 00:00 and D+1 00:00,
                    // so any time on D is excluded, not just the exact instant.
                    DateTime nextDay = mDateValue.Date.AddDays(1.0);
                    // Formatting with the invariant DateTimeFormat keeps the date text the same
                    // whatever the machine's regional settings.
                    string startDate = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0}", mDateValue.Date);
                    string endDate = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0}", nextDay);
                    // The expression keeps rows before the day's start or at or after the next
                    // midnight, which is the complement of the whole day.
                    return string.Format("({0} < '{1}' or {0} >= '{2}')", DataPropertyName, startDate, endDate);
                }
            }

            public override string SqlStringFilter
            {
                get
                {
                    // Same half-open day range as StringFilter, with the dates written in the
                    // unambiguous yyyyMMdd form so the database reads them the same on every machine.
                    DateTime v2 = mDateValue.Date.AddDays(1);
                    // Both bounds are midnights, because .Date drops the time and yyyyMMdd prints
                    // no time part; the column is always qualified with the [tblPersonne] table.
                    return string.Format(CultureInfo.InvariantCulture, "WHERE ([tblPersonne].[{0}] < '{1:yyyyMMdd}' or [tblPersonne].[{0}] >= '{2:yyyyMMdd}')", DataPropertyName, mDateValue.Date, v2);
                }
            }

            public override string SerializedFilterValue
            {
                // Reads the picker's current value rather than mDateValue, written in the
                // invariant culture so the setter can parse it back.
                get { return (mDateTimeEditor != null) ? string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "{0}", mDateTimeEditor.Value) : null; }
                set
                {
                    DateTime currentDate;
                    if (mDateTimeEditor == null)
                        return;
                    // Null or unparsable text falls back to the current time instead of keeping
                    // the previous value.
                    if ((value != null) && DateTime.TryParse(value, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out currentDate))
                        mDateTimeEditor.Value = currentDate;
                    else
                       mDateTimeEditor.Value = DateTime.Now;
                }
            }
            #endregion

            #region private members
            /// <summary>
            /// Starts at the construction time, so before any pick the filter targets the day the
            /// filter was created.
            /// </summary>
            private DateTime mDateValue = DateTime.Now;
            #endregion

            #region protected methods
            /// <summary>
            /// Creates a new picker on each call, attaches the click and value handlers, and hands
            /// the control to the base class twice: raw as ControlEditor and wrapped in a
            /// ControlContainerItem as Editor.
            /// </summary>
            protected override void BuildEditors()
            {
              ControlContainerItem cci;
              mDateTimeEditor = new ValvoNia.UI.SpDateTimeInput();
              mDateTimeEditor.Click += ManageClick;
              mDateTimeEditor.ValueChanged += ManageValueChanged;
              mDateTimeEditor.BackgroundStyle.Class = "";
              mDateTimeEditor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
              mDateTimeEditor.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
              mDateTimeEditor.ButtonDropDown.Visible = true;
              mDateTimeEditor.Location = new System.Drawing.Point(306, 317);
              mDateTimeEditor.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
              mDateTimeEditor.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
              mDateTimeEditor.MonthCalendar.BackgroundStyle.Class = "";
              mDateTimeEditor.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
              mDateTimeEditor.MonthCalendar.ClearButtonVisible = true;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.Class = "";
              mDateTimeEditor.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
              mDateTimeEditor.MonthCalendar.DisplayMonth = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
              mDateTimeEditor.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
              mDateTimeEditor.MonthCalendar.MarkedDates = new System.DateTime[0];
              mDateTimeEditor.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
              mDateTimeEditor.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              mDateTimeEditor.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
              mDateTimeEditor.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              mDateTimeEditor.MonthCalendar.NavigationBackgroundStyle.Class = "";
              mDateTimeEditor.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
              mDateTimeEditor.MonthCalendar.TodayButtonVisible = true;
              mDateTimeEditor.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
              mDateTimeEditor.Name = "DateTimeInputNotEqual";
              mDateTimeEditor.Size = new System.Drawing.Size(180, 21);
              mDateTimeEditor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
              // The handlers are attached before this assignment, so any ValueChanged it raises
              // already reaches ManageValueChanged.
              mDateTimeEditor.Value = System.DateTime.Now;
              ControlEditor = mDateTimeEditor;
              cci = new ControlContainerItem();
              cci.AllowItemResize = false;
              cci.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
              cci.Name = "ControlContainerDateTimeInputNotEqual";
              cci.Size = new System.Drawing.Size(180, 20);
              cci.Control = mDateTimeEditor;
              Editor = cci;
            }
            #endregion
    #region private methods
            /// <summary>
            /// Compares the full date and time, so a change of time alone still raises
            /// OnFilterChanged, even though both generated filters use only the date part.
            /// </summary>
            private void ManageValueChanged(object sender, System.EventArgs e)
            {
              DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput1 = sender as DevComponents.Editors.DateTimeAdv.DateTimeInput;
                if (System.DateTime.Compare(dateTimeInput1.Value, mDateValue) != 0)
                {
                  this.mDateValue = dateTimeInput1.Value;
                  this.OnFilterChanged();
                }
            }

            /// <summary>
            /// Moves keyboard focus to the clicked control; senders that are not Controls are
            /// ignored.
            /// </summary>
            private void ManageClick(object sender, EventArgs e)
            {
                Control c = sender as Control;
                if (c != null)
                  c.Focus();
            }
            #endregion
  }
}
