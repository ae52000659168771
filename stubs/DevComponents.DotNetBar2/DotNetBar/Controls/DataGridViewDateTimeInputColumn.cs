// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn of the DevComponents DotNetBar control library
// (not served by any registry): a grid column of dates; here a text box column whose calendar and format settings are
// those of the date-time input it keeps.
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewDateTimeInputColumn : DataGridViewTextBoxColumn
    {
        public DateTimeInput DateTimeInput { get; } = new DateTimeInput();

        public MonthCalendarItem MonthCalendar => DateTimeInput.MonthCalendar;

        public InputButtonSettings ButtonDropDown => DateTimeInput.ButtonDropDown;

        public ElementStyle BackgroundStyle => DateTimeInput.BackgroundStyle;

        public eDateTimePickerFormat Format
        {
            get => DateTimeInput.Format;
            set => DateTimeInput.Format = value;
        }

        public string CustomFormat
        {
            get => DateTimeInput.CustomFormat;
            set => DateTimeInput.CustomFormat = value;
        }

        public bool AllowEmptyState { get; set; }

        /// <summary>The earliest date the column's input takes.</summary>
        public System.DateTime MinDate
        {
            get => DateTimeInput.MinDate;
            set => DateTimeInput.MinDate = value;
        }

        /// <summary>The latest date the column's input takes.</summary>
        public System.DateTime MaxDate
        {
            get => DateTimeInput.MaxDate;
            set => DateTimeInput.MaxDate = value;
        }

        public eHorizontalAlignment InputHorizontalAlignment { get; set; }
    }
}
