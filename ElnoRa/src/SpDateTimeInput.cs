/*
 * Adds a TimeValue property to a date-time input control that reads and sets only the hour and
 * minute of its value, and reports changes through INotifyPropertyChanged so data bindings can
 * follow it. Reading TimeValue copies the hour and minute from base.Value, or zeros when the
 * control is empty. Writing keeps the current date, or today's when the control is empty, and
 * replaces the time. Each change of the base value raises PropertyChanged for TimeValue.
 */
using System;
using System.ComponentModel;

using DevComponents.Schedule.Model;

namespace ElnoRa
{
    /// <summary>
    /// Represents time-aware version of date-time input control.
    /// </summary>
    public class SpDateTimeInput : ValvoNia.UI.SpDateTimeInput, INotifyPropertyChanged
    {
        /// <summary>
        /// Create a SpDateTimeInput instance
        /// </summary>
        public SpDateTimeInput()
            : base()
        {
            _TimeValue = new WorkTime();
        }
        #region Private variables
        private DevComponents.Schedule.Model.WorkTime _TimeValue;

        #endregion

        #region TimeValue property
        /// <summary>
        /// Indicates time value of the control.
        /// </summary>
        [Description("Indicates time value of the control")]
        [Bindable(BindableSupport.Yes)]
        public WorkTime TimeValue
        {
            get
            {
                if (base.IsEmpty)
                {
                    _TimeValue.Hour = 0;
                    _TimeValue.Minute = 0;
                }
                else
                {
                    _TimeValue.Hour = base.Value.Hour;
                    _TimeValue.Minute = base.Value.Minute;
                }
                return _TimeValue;
            }
            set
            {
                WorkTime CurrentValue = this.TimeValue;
                // The getter reports 00:00 for an empty control, so without the IsEmpty test,
                // setting midnight on an empty control would leave it empty.
                if (base.IsEmpty || CurrentValue.Hour != value.Hour || CurrentValue.Minute != value.Minute)
                {
                    DateTime val;
                    // The seconds are always set to 1. An hour or minute outside DateTime's ranges
                    // makes the constructor throw ArgumentOutOfRangeException before base.Value is
                    // touched.
                    if (!IsEmpty)
                        val = new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, value.Hour, value.Minute, 1);
                    else
                        val = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, value.Hour, value.Minute, 1);
                    base.Value = val;
                    // The emptiness flag is cleared only after the new value is in place.
                    base.IsEmpty = false;
                }
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // PropertyChanged is raised after the base handlers have run, so bound targets reading
            // TimeValue see the new value.
            OnPropertyChanged("TimeValue");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Releases the component container, if one was created, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;




    }
}
