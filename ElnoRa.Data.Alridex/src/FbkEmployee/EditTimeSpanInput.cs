/*
 * Adapts a long time-span edit control to serve as an AdvTree cell editor, taking string cell
 * values in and handing back a TimeSpan. The lower-case and upper-case event pairs add to the same
 * two delegate fields, so a handler subscribed under either name joins one list. BeginEdit and
 * EndEdit only switch AllowDrop on and off.
 */
using DevComponents.AdvTree;
using System;

namespace ElnoRa.Data.Alridex.FbkEmployee
{
    public class EditTimeSpanInput : LongTimeSpanEdit, ICellEditControl
    {
        /// <summary>
        /// Shared by both editComplete and EditComplete, as cancelEditHandler is shared by both
        /// cancel events.
        /// </summary>
        private EventHandler editCompleteHandler;
        private EventHandler cancelEditHandler;
        /// <summary>
        /// Only stored and returned by EditWordWrap here.
        /// </summary>
        private bool editWordWrap;

        public event EventHandler editComplete
        {
            add
            {
                this.editCompleteHandler += value;
            }
            remove
            {
                this.editCompleteHandler -= value;
            }
        }

        public event EventHandler cancelEdit
        {
            add
            {
                this.cancelEditHandler += value;
            }
            remove
            {
                this.cancelEditHandler -= value;
            }
        }

        public object CurrentValue
        {
            get
            {
                return base.TimeSpanValue;
            }
            set
            {
                // A non-string value throws on this cast, and null or whitespace becomes zero;
                // "01:30" parses to one hour thirty minutes, while unparsable text makes
                // TimeSpan.Parse throw.
                if (string.IsNullOrWhiteSpace((string)value))
                    value = "00:00";

                base.TimeSpanValue = TimeSpan.Parse((string)value);
            }
        }

        public void BeginEdit()
        {
            this.AllowDrop = true;
        }

        public void EndEdit()
        {
            this.AllowDrop = false;
        }
        public event EventHandler EditComplete
        {
            add
            {
                this.editCompleteHandler += value;
            }
            remove
            {
                this.editCompleteHandler -= value;
            }
        }

        public event EventHandler CancelEdit
        {
            add
            {
                this.cancelEditHandler += value;
            }
            remove
            {
                this.cancelEditHandler -= value;
            }
        }
        public bool EditWordWrap
        {
            get
            {
                return this.editWordWrap;
            }
            set
            {
                this.editWordWrap = value;
            }
        }

    }
    
    
}
