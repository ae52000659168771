/*
 * A date-time input that acts as a cell editor. BeginEdit allows drops and shows the drop-down
 * button, and EndEdit turns drops off again. Losing focus raises EditComplete, and ResetText
 * raises CancelEdit, each only when a handler is attached.
 */
using DevComponents.AdvTree;
using ValvoNia.UI;
using System;
using System.Windows.Forms;
namespace ElnoRa.Data
{
    public class DateTimeEditControl : SpDateTimeInput, ICellEditControl
    {
        private EventHandler _editComplete;
        private EventHandler _cancelEdit;
        private bool _editWordWrap;

        public void BeginEdit()
        {
            this.AllowDrop = true;
            base.ButtonDropDown.Visible = true;
        }

        public void EndEdit()
        {
            this.AllowDrop = false;
        }

        /// <summary>
        /// Reading gives the string form of Value, while writing goes through ValueObject, so a
        /// caller that sets a date and reads it back gets text rather than the object it set.
        /// </summary>
        public object CurrentValue
        {
            get
            {
                return this.Value.ToString();
            }
            set
            {
                base.ValueObject = value;
            }
        }

        public event EventHandler EditComplete
        {
            add
            {
                _editComplete += value;
            }
            remove
            {
                _editComplete -= value;
            }
        }

        public event EventHandler CancelEdit
        {
            add
            {
                _cancelEdit += value;
            }
            remove
            {
                _cancelEdit -= value;
            }
        }

        public bool EditWordWrap
        {
            get
            {
                return this._editWordWrap;
            }
            set
            {
                this._editWordWrap = value;
            }
        }

        /// <summary>
        /// The base handler runs first, so EditComplete handlers that read CurrentValue see the
        /// value as the base control left it on leaving.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (_editComplete != null)
                _editComplete(this, new EventArgs());
        }

        /// <summary>
        /// Clearing the text also counts as cancelling the edit, and the base reset finishes before
        /// CancelEdit is raised.
        /// </summary>
        public override void ResetText()
        {
            base.ResetText();
            if (_cancelEdit != null)
                _cancelEdit(this, new EventArgs());
        }
    }
}
