/*
 * Implements a column filter that keeps rows whose date falls on one chosen calendar day.
 * BuildEditors creates a date editor and hosts it in a menu container item. The editor's
 * ValueChanged handler copies the chosen value into _targetDate and raises OnFilterChanged. Both
 * filter-string properties derive a one-day range from _targetDate. SerializedFilterValue saves
 * and restores the editor's value as invariant-culture text and does nothing until BuildEditors
 * has created the editor.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using System.Windows.Forms;
using System.Globalization;

namespace ElnoRa.NormeLinGridView.Filters.DateTimeFilter
{
    /// <summary>
    /// Filter on Date Time equal to a specified value
    /// </summary>
    public class DateTimeEqualFilter : BaseFilter
    {
        // date time editor
        private ValvoNia.UI.SpDateTimeInput _dateTimeEditor;

        // Target Date
        private DateTime _targetDate = DateTime.Now;

        #region Constructors

        /// <summary>
        /// Construct a default DateTimeEqualFilter
        /// </summary>
        /// <param name="column"></param>
        public DateTimeEqualFilter(DataGridViewColumn column) : base(column)
        {
        }

        #endregion

        #region BaseFilter overrides

        /// <summary>
        /// Filter name as displayed in the grid's columns filter drop down
        /// <seealso cref="BaseFilter"/>
        /// </summary>
        public override string Name => cp.eab(25859);

        /// <summary>
        /// Retreives the string that will be used for filtering (DataView implementation)
        /// </summary>
        public override string StringFilter
        {
            get {
                // The time part is dropped, so the range runs from the target day's midnight to
                // the next midnight; a target at 14:30 yields a lower bound at 00:00 that day and
                // an upper bound at 00:00 the following day.
                DateTime targetDay = _targetDate.Date;
                DateTime tmpDate = targetDay.AddDays(1);
                // Both bounds are formatted with the invariant culture and the same format, so the
                // text does not depend on the user's regional settings.
                string minDate = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, cp.eab(26093), _targetDate.Date);
                string maxDate = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, cp.eab(26093), tmpDate);
                // The column's DataPropertyName and the lower and upper bounds are substituted
                // into the filter format in that order.
                return string.Format(cp.eab(26101), DataPropertyName, minDate, maxDate);
            }
        }

        /// <summary>
        /// Retreives the string that will be used for filtering (SQL implementation)
        /// </summary>
        public override string SqlStringFilter
        {
            get {
                // This is the same one-day range as StringFilter, but here the bounds go in as
                // DateTime values and are formatted with the current culture, since no format
                // provider is passed.
                DateTime minDate = _targetDate.Date;
                DateTime maxDate = minDate.AddDays(1);
                return string.Format(cp.eab(26023), DataPropertyName, _targetDate.Date, maxDate);
            }
        }

        /// <summary>
        /// Serialized filter value (backup)
        /// </summary>
        public override string SerializedFilterValue
        {
            get {
                // This returns null until BuildEditors has created the editor; afterwards the
                // editor's value, not _targetDate, is what gets saved.
                if (_dateTimeEditor != null)
                    return string.Format(CultureInfo.InvariantCulture.DateTimeFormat, cp.eab(25701), _dateTimeEditor.Value);
                return null;
            }
            set {
                // When the editor does not exist yet, the incoming value is dropped rather than
                // kept for later.
                if (_dateTimeEditor != null)
                {
                    // Parsing uses the same invariant culture as the getter, so a saved value
                    // reads back the same; null or unparsable text falls through to the current
                    // time.
                    if (value != null && DateTime.TryParse(value, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out var dateTime))
                    {
                        // The restored date reaches _targetDate only through
                        // DateTimeInput_ValueChanged, when the editor raises that event for this
                        // assignment.
                        _dateTimeEditor.Value = dateTime;
                        return;
                    }
                    _dateTimeEditor.Value = DateTime.Now;
                }
            }
        }
        #endregion

        #region Build controls

        /// <summary>
        /// The raw control is assigned to ControlEditor and its ControlContainerItem wrapper to
        /// Editor, and both handlers are attached before the initial Value is set.
        /// </summary>
        protected override void BuildEditors()
        {
            _dateTimeEditor = new ValvoNia.UI.SpDateTimeInput();
            _dateTimeEditor.Click += DateTimeInput_Click;
            _dateTimeEditor.ValueChanged += DateTimeInput_ValueChanged;
            _dateTimeEditor.BackgroundStyle.Class = cp.eab(25712);
            _dateTimeEditor.BackgroundStyle.CornerType = eCornerType.Square;
            _dateTimeEditor.ButtonDropDown.Shortcut = eShortcut.AltDown;
            _dateTimeEditor.ButtonDropDown.Visible = true;
            _dateTimeEditor.Location = new System.Drawing.Point(306, 317);
            // Empty arrays leave no days highlighted in the drop-down calendar.
            _dateTimeEditor.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
            _dateTimeEditor.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            _dateTimeEditor.MonthCalendar.BackgroundStyle.Class = string.Empty;
            _dateTimeEditor.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            _dateTimeEditor.MonthCalendar.ClearButtonVisible = true;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.Class = string.Empty;
            _dateTimeEditor.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            _dateTimeEditor.MonthCalendar.DisplayMonth = new DateTime(2011, 1, 1, 0, 0, 0, 0);
            // Weeks in the drop-down calendar start on Monday.
            _dateTimeEditor.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            _dateTimeEditor.MonthCalendar.MarkedDates = new DateTime[0];
            _dateTimeEditor.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
            _dateTimeEditor.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            _dateTimeEditor.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            _dateTimeEditor.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            _dateTimeEditor.MonthCalendar.NavigationBackgroundStyle.Class = string.Empty;
            _dateTimeEditor.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            _dateTimeEditor.MonthCalendar.TodayButtonVisible = true;
            _dateTimeEditor.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
            _dateTimeEditor.Name = cp.eab(25642);
            _dateTimeEditor.Size = new System.Drawing.Size(180, 21);
            _dateTimeEditor.Style = eDotNetBarStyle.StyleManagerControlled;
            // The editor starts at the current time, as _targetDate does when the field is
            // initialised.
            _dateTimeEditor.Value = DateTime.Now;
            ControlEditor = _dateTimeEditor;

            ControlContainerItem controlContainerItem;
            controlContainerItem = new ControlContainerItem();
            // The container keeps the editor's width and always stays visible in the menu.
            controlContainerItem.AllowItemResize = false;
            controlContainerItem.MenuVisibility = eMenuVisibility.VisibleAlways;
            controlContainerItem.Name = cp.eab(25688);
            controlContainerItem.Size = new System.Drawing.Size(180, 20);
            controlContainerItem.Control = _dateTimeEditor;
            Editor = controlContainerItem;
        }

        #endregion

        #region Control's events

        // Change the target date from the date time editor
        private void DateTimeInput_ValueChanged(object sender, EventArgs e)
        {
            DateTimeInput dti = sender as DateTimeInput;
            // The comparison includes the time of day, so a change of time alone raises
            // OnFilterChanged even though both filter strings use only the date; an unchanged
            // value raises nothing.
            if (DateTime.Compare(dti.Value, _targetDate) != 0)
            {
                _targetDate = dti.Value;
                OnFilterChanged();
            }
        }

        // make sure to grab the focus when clicking the date time input, in order to let the user set a different value
        // using the keyboard
        private void DateTimeInput_Click(object sender, EventArgs e)
        {
            // The cast is checked, so a sender that is not a Control is ignored instead of
            // throwing.
            Control dateTimeInput = sender as Control;
            if (dateTimeInput != null)
                dateTimeInput.Focus();
        }
        #endregion
    }
}
