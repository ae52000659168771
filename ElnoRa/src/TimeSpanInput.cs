/*
 * Wraps a time-of-day editor from the DevComponents library in a fixed-height WinForms control
 * that stores its value as a TimeSpan and exposes it as a bindable number. The inner editor is
 * built on first use by Control(), which DefaultSize calls. From then on two paths keep
 * m_TimeSpanValue and the editor in step: the TimeSpanValue setter pushes values into the editor,
 * and onValueChanged pulls edits back. The Value property converts between the TimeSpan and a
 * double in the unit chosen by ValueType, using the static conversion helpers. Each change raises
 * PropertyChanged for TimeSpanValue and Value so data binding sees it.
 */
#region Usings

using ValvoNia.Base.Tools;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

#endregion

namespace ElnoRa
{
    /// <summary>
    /// Contrôle permettant d'étiter un temp.
    /// </summary>
    [DefaultBindingProperty("Value")]
    [Description("Contrôle permettant d'étiter un temp.")]
    public partial class TimeSpanInput : 
        
        Control, 
        
        INotifyPropertyChanged
        
    {
        /// <summary>
        /// Authoritative value of the control; the editor only displays it, and Value is derived
        /// from it on each read.
        /// </summary>
        private TimeSpan m_TimeSpanValue = TimeSpan.Zero;

        /// <summary>
        /// Unit used to turn m_TimeSpanValue into the bound number and back; Seconds unless
        /// changed.
        /// </summary>
        private ValueType m_ValueType = ValueType.Seconds;

        /// <summary>
        /// Inner editor, created lazily by Control() and set back to null in Dispose.
        /// </summary>
        private SpDateTimeInput m_Control;

        private bool m_EditSecond;

        private bool m_ReadOnly;

        /// <summary>
        /// Backing delegate for PropertyChanged, written only through the compare-exchange loops
        /// below.
        /// </summary>
        private PropertyChangedEventHandler m_PropertyChanged;

        #region Events

        /// <summary>
        /// Indique que la valeur d'une propriété à changé.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Indique que la valeur d'une propriété à changé.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Reads the current delegate, builds the combined one and swaps it in only if no other
            // thread replaced the field meanwhile; otherwise it retries with the fresh value.
            add
            {
                PropertyChangedEventHandler handlerProperties;
                PropertyChangedEventHandler newHandlerProperties;
                do
                {
                    handlerProperties = this.m_PropertyChanged;
                    newHandlerProperties = (PropertyChangedEventHandler)System.Delegate.Combine(handlerProperties, value);
                } while (
                    System.Threading.Interlocked.
                        CompareExchange(ref this.m_PropertyChanged, newHandlerProperties, handlerProperties)
                    != handlerProperties
                    );
            }
            // Same retry loop as add, using Delegate.Remove instead of Combine.
            remove
            {
                PropertyChangedEventHandler handlerProperties;
                PropertyChangedEventHandler newHandlerProperties;
                do
                {
                    handlerProperties = this.m_PropertyChanged;
                    newHandlerProperties = (PropertyChangedEventHandler)System.Delegate.Remove(handlerProperties, value);
                } while (
                    System.Threading.Interlocked.
                        CompareExchange(ref this.m_PropertyChanged, newHandlerProperties, handlerProperties)
                    != handlerProperties
                    );
            }
        }

        #endregion

        #region Propreties

        /// <summary>
        /// Reading DefaultSize calls Control(), so the inner editor exists once the base
        /// constructor has asked for the default size, and the control takes the editor's size.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(false)]
        protected override Size DefaultSize => Control().Size;

        /// <summary>
        /// Active l'édition des seconde.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Active l'édition des seconde.")]
        public bool EditSecond
        {
            get { return m_EditSecond; }
            // Switches the editor's display format between FormatsTime and
            // FormatsTimeWithoutMillisecond, then repaints so the new format shows at once.
            set
            {
                if (m_EditSecond != value)
                {
                    m_EditSecond = value;
                    m_Control.CustomFormat = m_EditSecond ? FormatsTime : FormatsTimeWithoutMillisecond;
                    m_Control.Refresh();
                    this.OnPropertyChanged(nameof(EditSecond));
                }
            }
        }

        /// <summary>
        /// Valeur du contrôle.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Valeur du contrôle.")]
        public TimeSpan TimeSpanValue
        {
            get { return m_TimeSpanValue; }
            // Copies only the Hours, Minutes, Seconds and Milliseconds parts into a DateTime on
            // 1/1/0001, so the Days part is not shown; for example 25 hours keeps m_TimeSpanValue
            // at 25 h while the editor displays 01:00.
            set
            {
                if (m_TimeSpanValue != value)
                {
                    m_TimeSpanValue = value;
                    // The field is already updated here, so if the editor raises ValueChanged,
                    // onValueChanged finds an equal TimeSpan and raises no second pair of events.
                    m_Control.Value =
                           new DateTime(1, 1, 1, m_TimeSpanValue.Hours, m_TimeSpanValue.Minutes,
                               m_TimeSpanValue.Seconds, m_TimeSpanValue.Milliseconds);
                    this.OnPropertyChanged(nameof(TimeSpanValue));
                    this.OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// Valeur du contrôle pouvant être Binder. (Dépend du paramètre ValueType).
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Valeur du contrôle pouvant être Binder. (Dépend du paramètre ValueType).")]
        [Bindable(true)]
        public object Value
        {
            // Returns null when the computed number is negative, which covers negative TimeSpans
            // and units TimeSpanToDouble does not handle.
            get { return TimeSpanToObject(m_TimeSpanValue, m_ValueType); }
            set
            {
                // Null and DBNull become TimeSpan.Zero, and the default abs argument turns
                // negative numbers positive.
                TimeSpanValue = ObjectToTimeSpan(value, m_ValueType);
            }
        }

        /// <summary>
        /// Type de la valeur Binder sur le paramètre Value.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Type de la valeur Binder sur le paramètre Value.")]
        public ValueType ValueType
        {
            get { return m_ValueType; }
            // Keeps the number and reinterprets it in the new unit: 90 under Seconds is read out,
            // the unit becomes Minutes, and 90 is written back, giving 90 minutes.
            set
            {
                if (m_ValueType != value)
                {
                    var time = TimeSpanToDouble(m_TimeSpanValue, m_ValueType);
                    this.OnPropertyChanged(nameof(ValueType));
                    m_ValueType = value;
                    this.Value = time;
                }
            }
        }

        /// <summary>
        /// Active le mode Lecture seule.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Active le mode Lecture seule.")]
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set
            {
                // Read-only hides the drop-down and spin buttons, blocks typing and greys the
                // background; clearing it restores all four.
                if (m_ReadOnly != value)
                {
                    this.m_ReadOnly = value;
                    this.m_Control.ButtonDropDown.Visible = !this.m_ReadOnly;
                    this.m_Control.ShowUpDown = !this.m_ReadOnly;
                    this.m_Control.IsInputReadOnly = this.m_ReadOnly;
                    this.m_Control.BackgroundStyle.BackColor = this.m_ReadOnly
                        ? Color.FromArgb(224, 224, 224)
                        : Color.White;
                    this.Refresh();
                }
            }
        }
        #endregion

        #region Constructor

        public TimeSpanInput()
        {
            // A fixed height together with SetBoundsCore lets the designer or layout resize only
            // the width.
            this.SetStyle(ControlStyles.FixedHeight, true);
        }
        #endregion

        #region Methods

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Replaces the requested height with the current one; x, y and width pass through
            // unchanged.
            base.SetBoundsCore(x, y, width, this.Size.Height, specified);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.m_PropertyChanged != null)
            {
                m_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (this.m_Control != null)
            {
                this.m_Control.Dispose();
                this.m_Control.ValueChanged -= this.onValueChanged;
                this.m_Control = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and configures the inner editor only once, then returns the same instance on
        /// every later call.
        /// </summary>
        private Control Control()
        {
            if (this.m_Control == null)
            {
                this.m_Control = new SpDateTimeInput();
                this.m_Control.Format = eDateTimePickerFormat.Custom;
                this.m_Control.ValueChanged += this.onValueChanged;
                // Min and Max dates limit input to one day, 00:00:00 to 23:59:59, so only the time
                // of day can be edited.
                this.m_Control.MinDate = new DateTime(1, 1, 1, 0, 0, 0);
                this.m_Control.MaxDate = new DateTime(1, 1, 1, 23, 59, 59);
                this.m_Control.CustomFormat = "HH:mm";
                this.m_Control.Style = eDotNetBarStyle.StyleManagerControlled;
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.BorderTop =
                    DevComponents.DotNetBar.eStyleBorderType.Solid;
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart =
                    DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart =
                    DevComponents.DotNetBar.eColorSchemePart.BarBackground;
                // The styling between BeginInit and EndInit is applied as one batch.
                this.m_Control.BeginInit();
                this.m_Control.BackgroundStyle.Class = "DateTimeInputBackground";
                this.m_Control.MonthCalendar.BackgroundStyle.CornerType =
                    DevComponents.DotNetBar.eCornerType.Square;
                this.m_Control.MonthCalendar.CalendarDimensions = new Size(1, 1);
                this.m_Control.MonthCalendar.DisplayMonth = new DateTime(2012, 4, 1, 0, 0, 0, 0);
                this.m_Control.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
                this.m_Control.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
                // Button, spin and input states are taken from m_ReadOnly so a ReadOnly value set
                // earlier is reflected.
                this.m_Control.ButtonDropDown.Visible = !this.m_ReadOnly;
                this.m_Control.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart =
                    DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                this.m_Control.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
                this.m_Control.Name = "m_Control";
                this.m_Control.TabIndex = 1;
                this.m_Control.ShowUpDown = !this.m_ReadOnly;
                this.m_Control.IsInputReadOnly = this.m_ReadOnly;
                this.m_Control.MonthCalendar.TodayButtonVisible = true;
                this.m_Control.MonthCalendar.WeeklyMarkedDays = new DayOfWeek[0];
                this.m_Control.BackgroundStyle.CornerType = eCornerType.Square;
                this.m_Control.MonthCalendar.AnnuallyMarkedDates = new DateTime[0];
                this.m_Control.MonthCalendar.MarkedDates = new DateTime[0];
                this.m_Control.MonthCalendar.MonthlyMarkedDates = new DateTime[0];
                this.m_Control.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart =
                    DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                this.m_Control.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
                // Only the time selector appears in the drop-down, not a month calendar.
                this.m_Control.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.TimeSelector;
                this.Controls.Add(this.m_Control);
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
                this.m_Control.MonthCalendar.ClearButtonVisible = true;
                this.m_Control.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart =
                    DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
                this.m_Control.IsPopupCalendarOpen = false;
                this.m_Control.Location = new System.Drawing.Point(124, 329);
                this.m_Control.Size = new System.Drawing.Size(173, 20);
                // Dock Fill makes the editor cover the whole control, so the Location and Size set
                // above are overridden by layout.
                this.m_Control.Dock = DockStyle.Fill;
                this.m_Control.EndInit();
            }
            return this.m_Control;
        }

        /// <summary>
        /// Pulls the edited time back into m_TimeSpanValue and raises the property events only when
        /// the value really changed.
        /// </summary>
        private void onValueChanged(
            object sender,
            EventArgs e)
        {
            // ValueObject is used when it holds a DateTime; otherwise the editor's Value is kept.
            var val = m_Control.Value;
            if (m_Control.ValueObject is DateTime)
            {
                val = (DateTime)m_Control.ValueObject;
            }

            // Days is always 0 here, so a value coming from the editor never exceeds one day.
            var timeSpan = new TimeSpan(0, val.Hour, val.Minute, val.Second, val.Millisecond);
            if (m_TimeSpanValue != timeSpan)
            {
                this.m_TimeSpanValue = timeSpan;
                this.OnPropertyChanged(nameof(TimeSpanValue));
                this.OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Converti un Time valie en object.
        /// </summary>
        public static object TimeSpanToObject(TimeSpan timeSpan, ValueType type)
        {
            // The -1 that TimeSpanToDouble returns for an unknown unit becomes null, as does any
            // negative span; 90 seconds under Seconds gives a boxed 90.0.
            var result = TimeSpanToDouble(timeSpan, type);
            return result < 0 ? null : (object)result;
        }

        /// <summary>
        /// Converti un Time value en Double.
        /// </summary>
        public static double TimeSpanToDouble(TimeSpan timeSpan, ValueType type)
        {
            // Total* properties include every component, so 1 min 30 s gives 90000, 90 or 1.5
            // depending on the unit.
            switch (type)
            {
                case ValueType.Milliseconds: return timeSpan.TotalMilliseconds;
                case ValueType.Seconds: return timeSpan.TotalSeconds;
                case ValueType.Minutes: return timeSpan.TotalMinutes;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Converti un objet en valeur Time.
        /// </summary>
        public static TimeSpan ObjectToTimeSpan(object objectvalue, ValueType type, bool abs = true)
        {
            // Null and DBNull give TimeSpan.Zero without parsing.
            if (CompareFunctions.NullOrDbNull(objectvalue))
            {
                return TimeSpan.Zero;
            }

            double doubleValue;
            // Parses the value's text with the current culture; if parsing fails, doubleValue is 0
            // and the result is TimeSpan.Zero.
            double.TryParse(objectvalue.ToString(), out doubleValue);
            return DoubleToTimeSpan(doubleValue, type, abs);
        }

        /// <summary>
        /// Converti un double en valeur Time.
        /// </summary>
        public static TimeSpan DoubleToTimeSpan(double doubleValue, ValueType type, bool abs = true)
        {
            // With abs left true the sign is dropped, so -30 seconds gives the same result as 30
            // seconds.
            if (abs)
            {
                doubleValue = System.Math.Abs(doubleValue);
            }

            TimeSpan timeSpanValue = TimeSpan.Zero;
            switch (type)
            {
                case ValueType.Milliseconds:
                    {
                        // Values at or above the largest representable span are pulled back one
                        // second (1000 ms) below it, because TimeSpan.FromMilliseconds throws
                        // OverflowException outside the TimeSpan range.
                        if (!(doubleValue < TimeSpan.MaxValue.TotalMilliseconds))
                        {
                            doubleValue = TimeSpan.MaxValue.TotalMilliseconds - 1000;
                        }
                        if (doubleValue <= TimeSpan.MinValue.TotalMilliseconds)
                        {
                            doubleValue = TimeSpan.MinValue.TotalMilliseconds - 1000;
                        }
                        timeSpanValue = TimeSpan.FromMilliseconds(doubleValue);
                        break;
                    }
                case ValueType.Seconds:
                    {
                        // Values at or above the maximum total seconds are replaced by that
                        // maximum less one second before calling FromSeconds.
                        if (!(doubleValue < TimeSpan.MaxValue.TotalSeconds))
                        {
                            doubleValue = TimeSpan.MaxValue.TotalSeconds - 1;
                        }
                        if (doubleValue <= TimeSpan.MinValue.TotalSeconds)
                        {
                            doubleValue = TimeSpan.MinValue.TotalSeconds - 1;
                        }
                        timeSpanValue = TimeSpan.FromSeconds(doubleValue);
                        break;
                    }
                case ValueType.Minutes:
                    {
                        // Values at or above the maximum total minutes are replaced by that
                        // maximum less one minute before calling FromMinutes.
                        if (!(doubleValue < TimeSpan.MaxValue.TotalMinutes))
                        {
                            doubleValue = TimeSpan.MaxValue.TotalMinutes - 1;
                        }
                        if (doubleValue <= TimeSpan.MinValue.TotalMinutes)
                        {
                            doubleValue = TimeSpan.MinValue.TotalMinutes - 1;
                        }
                        timeSpanValue = TimeSpan.FromMinutes(doubleValue);
                        break;
                    }

                // An unknown unit gives TimeSpan.Zero whatever the number was.
                default: timeSpanValue = TimeSpan.Zero; break;
            }

            return timeSpanValue;
        }
        #endregion
    }
}
