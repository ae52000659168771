// Stand-in for DevComponents.Editors.DateTimeAdv.DateTimeInput of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms date picker; IsEmpty (shown as an unticked check box) means
// no value, and ValueObject reads null for it.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();

        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();

        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();

        public eDotNetBarStyle Style { get; set; }

        public eDateTimeSelectorVisibility DateTimeSelectorVisibility { get; set; }

        public bool IsInputReadOnly { get; set; }

        public bool IsPopupCalendarOpen => false;

        public bool IsEmpty
        {
            get { return ShowCheckBox && !Checked; }
            set
            {
                if (value)
                    ShowCheckBox = true;
                Checked = !value;
            }
        }

        public object ValueObject
        {
            get { return IsEmpty ? null : (object)Value; }
            set
            {
                if (value is DateTime date)
                {
                    Value = date;
                    IsEmpty = false;
                }
                else
                {
                    IsEmpty = true;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
