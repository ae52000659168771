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

        /// <summary>Whether the input may hold no date (the clear button empties it).</summary>
        public bool AllowEmptyState { get; set; }

        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();

        public eDotNetBarStyle Style { get; set; }

        public eDateTimeSelectorVisibility DateTimeSelectorVisibility { get; set; }

        public bool IsInputReadOnly { get; set; }

        // Whether the watermark text shows while the input is empty (053's stock inventory dialogs turn it off); the stand-in draws no watermark.
        public bool WatermarkEnabled { get; set; } = true;

        // The back colour when disabled and the focus highlight (053's stock date filter criterion sets them): held, as VisualControlBase and TextBoxX hold theirs.
        public System.Drawing.Color DisabledBackColor { get; set; } = System.Drawing.Color.Empty;

        public bool FocusHighlightEnabled { get; set; }

        public System.Drawing.Color FocusHighlightColor { get; set; } = System.Drawing.Color.FromArgb(255, 255, 213);

        private bool _popupCalendarOpen;

        /// <summary>
        /// Whether the calendar drop-down is open; the Windows Forms picker opens and closes it only
        /// through the user, so setting it is kept but does not move the drop-down.
        /// </summary>
        public bool IsPopupCalendarOpen
        {
            get { return _popupCalendarOpen; }
            set { _popupCalendarOpen = value; }
        }

        protected override void OnDropDown(EventArgs eventargs)
        {
            _popupCalendarOpen = true;
            base.OnDropDown(eventargs);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            _popupCalendarOpen = false;
            base.OnCloseUp(eventargs);
        }

        /// <summary>The format of the picker, in DotNetBar's names.</summary>
        public new eDateTimePickerFormat Format
        {
            get { return base.Format == DateTimePickerFormat.Time ? eDateTimePickerFormat.Time : base.Format == DateTimePickerFormat.Short ? eDateTimePickerFormat.ShortDate : base.Format == DateTimePickerFormat.Long ? eDateTimePickerFormat.Long : eDateTimePickerFormat.Custom; }
            set { base.Format = value == eDateTimePickerFormat.Time ? DateTimePickerFormat.Time : value == eDateTimePickerFormat.ShortDate ? DateTimePickerFormat.Short : value == eDateTimePickerFormat.Long ? DateTimePickerFormat.Long : DateTimePickerFormat.Custom; }
        }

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
